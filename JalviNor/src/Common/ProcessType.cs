namespace JalviNor
{
    // Process codes of the template map: the machining ones are MyConstants' process codes.
    public enum ProcessType
    {
        CreateFeature = 1,
        CreateHole = 2,
        Drill = MyConstants.ProcessCode_Drill,
        Mill = MyConstants.ProcessCode_Mill,
        Turn = MyConstants.ProcessCode_Turn,
    }
}
