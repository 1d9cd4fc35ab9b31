/*
 * Reports whether a dongle check passes, choosing the check by the dongle type of a LicenseKey14
 * built from an empty string and true.
 */
namespace JalviNor
{
    public class Sentinel
    {
        private const string vendorCodeString = "YOUR_VENDOR_CODE";
        private const string defaultScope = @"<?xml version=""1.0"" encoding=""UTF-8"" ?> <haspscope/> ";

        public Sentinel()
        {
        }

        public bool CheckDongle()
        {
            LicenseKey14 lk = new LicenseKey14(string.Empty, true);
            // Only the SentinelLDK type gets a further check; any other type passes at once.
            switch (lk.DongleType)
            {
                case EntitlementMgr.SentinelLDK:
                    if (CheckDongle_SentinelLDK()) return true;
                    break;
                default:
                    return true;
            }
            
            return false;
        }

        private bool CheckDongle_SentinelLDK()
        {
            return true;
        }
    }
}
