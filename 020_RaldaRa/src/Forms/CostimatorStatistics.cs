using System;
using System.IO;

namespace MTImportExportNet
{
    /// <summary>
    /// Writes the usage-statistics file that AboutBox_Statistics names (local application data,
    /// one file per license serial number): the date and the number of parts in the database.
    /// </summary>
    public class CostimatorStatistics
    {
        public bool Run()
        {
            try
            {
                string serialNumber = new JalviNor.LicenseKey14(string.Empty, true).SerialNumber;
                string fileName = Path.Combine(JalviNor.MyRegistry.GetPathLocalUserAppData(), $"Costimator Statistics License-{serialNumber}.dat");
                long parts = new JalviNor.Table().GetSqlCountLong("tblPart");
                File.WriteAllLines(fileName, new[] { "Date=" + DateTime.Now.ToString("s"), "Parts=" + parts });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
