namespace Weltetro.Localisation.PriceCalculation
{
    /// <summary>
    /// Price level
    /// </summary>
    public enum PriceNiveau : int
    {
        /// <summary>
        /// Values ascend, so comparing as integers orders Min below Mid below Max.
        /// </summary>
        Min = 0,
        Mid = 1,
        Max = 2,
    }
}
