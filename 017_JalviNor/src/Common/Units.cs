namespace JalviNor
{
    public enum Units
    {
        Inch,
    }
}
