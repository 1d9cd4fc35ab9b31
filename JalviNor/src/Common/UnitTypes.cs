namespace JalviNor
{
    // The conversion row of UnitConversion used for weights.
    public enum UnitTypes
    {
        Weight = UnitConversion.Measure_lb_kg,
    }
}
