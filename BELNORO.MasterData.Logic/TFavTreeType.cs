namespace BELNORO.MasterData.Logic
{
    /// <summary>
    /// Tree type keys held as string constants; const values are compiled into calling assemblies,
    /// so changing one requires rebuilding them.
    /// </summary>
    public class TFavTreeType
    {
        /// <summary>
        /// Baum: Leistungsbereiche
        /// </summary>
        public const string LBTree = "LB";

        /// <summary>
        /// Baum: DIN276
        /// </summary>
        public const string DIN276Tree = "DIN276";

        /// <summary>
        /// Baum: Fremdbezeichner
        /// </summary>
        public const string DescriptorTree = "Descriptor";

        /// <summary>
        /// Baum: BELNORO-Empfehlung
        /// </summary>
        public const string BELNORODescriptorTree = "BELNORODescriptor";
    }
}
