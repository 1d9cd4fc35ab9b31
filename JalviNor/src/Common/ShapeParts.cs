namespace JalviNor
{
    // The stock shapes priced by MaterialCalculatePrice, in the numbering of Shapes.
    public enum ShapeParts
    {
        RectangleBar = Shapes.Rectangular_Bar,
        RoundBar = Shapes.Round_Bar,
        RoundPipe = Shapes.Round_Tube,
        RectangleCast = Shapes.Casting,
    }
}
