namespace JalviNor
{
    public enum ProcessType
    {
        CreateHole,
        Drill,
        Mill,
        Turn,
        CreateFeature,
    }
}
