namespace JalviNor
{
    public enum TimeUnit
    {
        Minute,
        Second,
        Hour,
    }
}
