namespace JalviNor
{
    public static class ControlText
    {
        public const string FamilyNone = "FamilyNone";
    }
}
