namespace JalviNor
{
    public enum HardMillCutType
    {
        Roughing,
    }
}
