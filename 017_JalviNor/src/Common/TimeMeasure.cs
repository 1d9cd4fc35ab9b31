namespace JalviNor
{
    public enum TimeMeasure
    {
        Second,
        Min,
        Hour,
    }
}
