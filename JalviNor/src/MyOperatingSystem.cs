/*
 * Reports details of the host machine and its SQL Server. WMI queries give the Windows caption,
 * the server status and the serial of the first physical disk, Environment gives bitness and
 * version, and a SqlConnection reads the SQL Server product version. The constructor builds the
 * connection string once; passing another one to GetSqlServerVersion replaces it, and the new
 * string is kept for later calls.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Globalization;
using System.Management;

namespace JalviNor
{
    public class MyOperatingSystem
    {
        private string sqlConnectString;
        private readonly DatabaseInit databaseInit = new();

        public MyOperatingSystem()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql();
        }

        // Windows 11*, Windows Server 2008 R2
        public string GetWindowsName()
        {
            var productName = string.Empty;
            var csdVersion = string.Empty;

            //ManagementObjectSearcher is a query that cand get information about OS
            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");

            // If the query returns several objects, the values of the last one win. Example:
            // caption "Windows 7 Professional" with CSDVersion "Service Pack 1" becomes "Windows 7
            // Professional Service Pack 1.0".
            foreach (ManagementObject managementObject in mos.Get())
            {
                if (managementObject["Caption"] != null)
                    productName = managementObject["Caption"].ToString();
                if (managementObject["CSDVersion"] != null)
                {
                    //Service pack installed
                    csdVersion = managementObject["CSDVersion"].ToString();
                }
            }

            if (!string.IsNullOrEmpty(csdVersion))
            {
                productName = productName + " " + csdVersion + ".0";
            }

            return productName;
        }

        public string GetSqlServerVersion(string setConnectionString = "")
        {
            var versionNumber = string.Empty;
            if (!string.IsNullOrEmpty(setConnectionString))
            {
                // A non-empty argument overwrites the stored string for this call and all later
                // ones.
                sqlConnectString = setConnectionString;
            }

            if (string.IsNullOrEmpty(sqlConnectString))
            {
                return string.Empty;
            }

            try
            {
                using (var myConnection = new SqlConnection(sqlConnectString))
                {

                    using (var myCommand = new SqlCommand("SELECT SERVERPROPERTY('productversion')", myConnection))
                    {


                        myConnection.Open();

                        using (var myReader = myCommand.ExecuteReader())
                        {

                            // The query yields a single value such as "15.0.2000.5". On error the
                            // message is shown and an empty string is returned.
                            while (myReader.Read())
                            {
                                versionNumber = myReader[0].ToString();
                            }
                        }


                    }




                }


            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("SQL版本", "版本無法得知", e.Message);
            }

            return versionNumber;
        }

        public int GetSqlServerVersionNumber(string setConnectionString = "")
        {
            var sqlServerVersionNumber = GetSqlServerVersion(setConnectionString);

            // Takes the text before the first dot, so "15.0.2000.5" gives 15. Convert.ToInt16
            // throws if that part is not a number.
            var sqlServerVersionNumberSplit = sqlServerVersionNumber.Split(char.Parse("."));

            // If the version lookup failed (its error is shown), the string is empty and 0 is returned.
            return string.IsNullOrEmpty(sqlServerVersionNumber) ? 0 : Convert.ToInt16(sqlServerVersionNumberSplit[0]);
        }

        public bool Is64BitOS()
        {
            if (Environment.Is64BitOperatingSystem)
                return true;
            else
                return false;
        }

        public string GetDriveSerialNumber()
        {
            // Reads only PHYSICALDRIVE0; a missing SerialNumber property makes ToString throw.
            var diskDrive = new ManagementObject(@"Win32_DiskDrive.DeviceID=""\\.\PHYSICALDRIVE0""");
            diskDrive.Get();
            var hardDriveSerial = diskDrive["SerialNumber"].ToString();

            // The serial is wrapped in fixed prefix and suffix text and lowercased, so "AB12"
            // becomes "xbzab12app2004".
            var modifiedSerial = string.Format("XBZ{0}APP2004", hardDriveSerial);
            return modifiedSerial.ToLower();
        }

        public bool IsWindows8OrHigher()
        {
            var os = Environment.OSVersion;
            // Builds "major.minor" and compares it with 6.2, parsing with the invariant culture so
            // that a comma decimal separator cannot break it. For example, 6.1 gives false, while
            // 6.2 and 10.0 give true.
            if (Convert.ToDouble(string.Format("{0}.{1}", os.Version.Major, os.Version.Minor), CultureInfo.InvariantCulture) >= 6.2)
                return true;
            else
                return false;
        }

        public bool IsServerNew()
        {
            using (var mySearcher = new ManagementObjectSearcher("Select * From Win32_OperatingSystem"))
            {
                foreach (var managementObject in mySearcher.Get())
                {
                    // ProductType 3 is the WMI value for a server that is not a domain controller,
                    // so values 1 and 2 give false.
                    if ((uint)managementObject.GetPropertyValue("ProductType") == 3)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
