/*
 * Runs the fixed-data imports in order, company policy first and then user roles, and returns
 * false at the first one that fails. A confirmation box appears only when both succeed and the
 * last Initialize call enabled messages.
 */
using System.Windows.Forms;

namespace JalviNor
{
    /// <summary>
    /// This class inserts data into the database.
    /// This data is required for all MIDAS modules.
    /// </summary>
    public class FixedDataSync
    {
        private bool showMessages = true;

        public FixedDataSync() { }

        public bool Initialize(bool setShowMessages = true)
        {
            showMessages = setShowMessages;

            if (!PerformSync())
            { return false; }

            return true;
        }

        private bool PerformSync()
        {
            var cs = new FixedDataSync_CompanyPolicy();
            if (!cs.RunSync())
            { return false; }

            var us = new FixedDataSync_UserRoles();
            if (!us.RunSync()) { return false; }

            if (showMessages)
            { ErrorCatch.ShowMessageBox("Fixed Data has been imported.", "", MessageBoxIcon.Asterisk); }

            return true;
        }
    }
}
