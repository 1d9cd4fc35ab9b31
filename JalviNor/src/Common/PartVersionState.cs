namespace JalviNor
{
    public static class PartVersionState
    {
        public const int Quote = 1;
    }
}
