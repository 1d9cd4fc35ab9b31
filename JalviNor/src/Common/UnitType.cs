namespace JalviNor
{
    public enum UnitType
    {
        Inch = 0,   // English units; 1 is metric
    }
}
