namespace JalviNor
{
    public enum ShapeParts
    {
        RectangleBar,
        RoundBar,
        RoundPipe,
        RectangleCast,
    }
}
