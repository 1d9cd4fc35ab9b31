namespace JalviNor
{
    public static class EnumRegistryNumber
    {
        public const string RADIOMETRIC_ELECTRIC_CONVERT = "RADIOMETRIC_ELECTRIC_CONVERT";
    }
}
