namespace JalviNor
{
    public enum RetrieveValueType
    {
        Inch,
    }
}
