using System;
using System.IO;

namespace MTImportExportNet
{
    /// <summary>
    /// Writes the usage-statistics file that AboutBox_Statistics names (local application data,
    /// one file per license serial number). The statistics format of the import/export library
    /// is not known here, so the file is created empty.
    /// </summary>
    public class CostimatorStatistics
    {
        public bool Run()
        {
            try
            {
                string serialNumber = new JalviNor.LicenseKey14(string.Empty, true).SerialNumber;
                File.WriteAllText(Path.Combine(JalviNor.MyRegistry.GetPathLocalUserAppData(), $"Costimator Statistics License-{serialNumber}.dat"), string.Empty);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
