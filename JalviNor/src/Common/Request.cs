/*
 * Names of @-prefixed parameters for a changed date and for copy source, target and type.
 */
namespace JalviNor
{
    public static class Request
    {
        public const string ParameterDateChanged = "@DateChanged";
        public const string ParameterFrom = "@CopyFrom";
        public const string ParameterTo = "@CopyTo";
        public const string ParameterCopyType = "@CopyType";
    }
}
