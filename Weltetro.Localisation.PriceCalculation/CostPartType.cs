namespace Weltetro.Localisation.PriceCalculation
{
    /// <summary>
    /// Kind of a cost part
    /// </summary>
    public enum CostPartType : int
    {
        /// <summary>
        /// Explicit values keep each member's integer fixed even if members are reordered.
        /// </summary>
        Wage = 0,
        Material = 1,
        Equipment = 2,
        Other = 3,
    }
}
