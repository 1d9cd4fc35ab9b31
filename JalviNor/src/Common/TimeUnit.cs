namespace JalviNor
{
    // The time codes of UnitConversion.GetTimeConvert: 0 hour, 1 minute, 2 second.
    public enum TimeUnit
    {
        Hour = 0,
        Minute = 1,
        Second = 2,
    }
}
