namespace JalviNor
{
    public static class EnumeratorHelper
    {
        public enum Constants { copyScriptLibrary, copyScriptSmart, copyScriptUser, tableTypeLibrary }
    }
}
