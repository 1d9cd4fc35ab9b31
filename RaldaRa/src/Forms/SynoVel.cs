namespace SynoVel
{
    /// <summary>Registry section and company policy entries the report selection reads.</summary>
    public static class MyGlobal
    {
        public const string ApplicationName = "Reports";
        public const string SystemPolicy = "System";
        public const string CompanyPolicyHistoricalDataFlag = "HistoricalData";
    }

    /// <summary>
    /// Stand-in for the report viewer (a renderer, not rebuilt here): every report it is asked to
    /// show fails with ErrorMessage set.
    /// </summary>
    public class DatabaseReport
    {
        public string ErrorMessage { get; private set; }

        public bool ShowReport(int setDatabaseCode, string setReportName, int setExportType, string setItem1, string setItem2)
        {
            ErrorMessage = $"Report '{setReportName}' cannot be shown: no report viewer is installed.";
            return false;
        }
    }
}
