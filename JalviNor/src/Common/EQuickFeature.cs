namespace JalviNor
{
    public enum EQuickFeature
    {
        Prismatic,
        Cylinder,
        SheetMetal,
        Hole,
        LatheOp,
        CSheetMetal,
        FMaterial,
    }
}
