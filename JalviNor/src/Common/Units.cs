namespace JalviNor
{
    public enum Units
    {
        Inch = 0,   // English units; 1 is metric
    }
}
