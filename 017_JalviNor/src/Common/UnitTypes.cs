namespace JalviNor
{
    public enum UnitTypes
    {
        Weight,
    }
}
