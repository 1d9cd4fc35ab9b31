namespace JalviNor
{
    public enum PartCurrentState
    {
        Current = 1,
    }
}
