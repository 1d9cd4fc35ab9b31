namespace JalviNor
{
    public enum PartTypeEnum
    {
        Mill,
        SheetMetal,
        Turn,
    }
}
