namespace JalviNor
{
    // Stock units as MaterialCalculate keeps them (0 inch/ft, 1 metric/kg), then the price units.
    public enum UnitCodes
    {
        Ft = 0,
        Kg = 1,
        OneFt,
        OneHundredKg,
    }
}
