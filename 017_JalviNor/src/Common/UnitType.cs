namespace JalviNor
{
    public enum UnitType
    {
        Inch,
    }
}
