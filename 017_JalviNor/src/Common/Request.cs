namespace JalviNor
{
    public static class Request
    {
        public const string ParameterDateChanged = "ParameterDateChanged";
        public const string ParameterFrom = "ParameterFrom";
        public const string ParameterTo = "ParameterTo";
        public const string ParameterCopyType = "ParameterCopyType";
    }
}
