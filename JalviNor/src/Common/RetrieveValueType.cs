namespace JalviNor
{
    public enum RetrieveValueType
    {
        Inch = 0,   // English units; 1 is metric
    }
}
