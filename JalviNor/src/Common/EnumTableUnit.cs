namespace JalviNor
{
    public enum EnumTableUnit
    {
        砼數,
        公斤,
        台斤,
        公噸,
        噸數,
        公尺,
        公分,
        公厘,
        米,
        分,
        平方公尺,
        平方公分,
        平方公厘,
        平方公里,
        平方尺,
    }
}
