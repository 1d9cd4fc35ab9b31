namespace JalviNor
{
    public enum PropertyTypes
    {
        PElPartMaterialDetailDim,
    }
}
