namespace MTGlobals
{
    /// <summary>Company policy family and entry that hold the licensee name (AboutBox).</summary>
    public static class Tag_Policy
    {
        public const string Name = "System";
    }

    public static class Tag_SharedPolicy
    {
        public const string PolicyPackageName = "Licensee";
    }
}
