namespace JalviNor
{
    // The time codes of UnitConversion.GetTimeConvert: 0 hour, 1 minute, 2 second.
    public enum TimeMeasure
    {
        Hour = 0,
        Min = 1,
        Second = 2,
    }
}
