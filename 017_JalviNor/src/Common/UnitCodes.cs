namespace JalviNor
{
    public enum UnitCodes
    {
        OneHundredKg,
        Ft,
        Kg,
        OneFt,
    }
}
