namespace JalviNor
{
    public static class MyStrings
    {
        public const string resString4088 = "resString4088";
        public const string resString13057 = "resString13057";
        public const string resString18230 = "resString18230";
        public const string resString18320 = "resString18320";
        public const string resString78482 = "resString78482";
        public const string resString72325 = "resString72325";
        public const string resString76756 = "resString76756";
        public const string resString78491 = "resString78491";
        public const string resString78534 = "resString78534";
        public const string resString78577 = "resString78577";
        public const string resString78594 = "resString78594";
        public const string resString78619 = "resString78619";
        public const string resString78672 = "resString78672";
        public const string resString78703 = "resString78703";
        public const string resString78786 = "resString78786";
        public const string resString77904 = "resString77904";
        public const string resString48941 = "resString48941";
        public const string resString76955 = "resString76955";
        public const string resString11604 = "resString11604";
        public const string resString78795 = "resString78795";
        public const string resString78832 = "resString78832";
        public const string resString78889 = "resString78889";
        public const string resString78938 = "resString78938";
        public const string resString78987 = "resString78987";
        public const string resString79038 = "resString79038";
        public const string resString79065 = "resString79065";
        public const string resString79138 = "resString79138";
        public const string resString69301 = "resString69301";
        public const string resString79193 = "resString79193";
        public const string resString79226 = "resString79226";
        public const string resString79293 = "resString79293";
        public const string resString79330 = "resString79330";
        public const string resString79369 = "resString79369";
        public const string resString79404 = "resString79404";
        public const string resString79433 = "resString79433";
    }
}
