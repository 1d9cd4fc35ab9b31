/*
 * Static bridge between a host and the hardware database window. The host creates the window from
 * a native owner handle, registers its callbacks, then launches the window modally with the
 * initial data. Each forwarding method calls its registered callback if one exists, and otherwise
 * returns false or does nothing. All state is static, so one window and one set of callbacks are
 * shared across the process.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Interop;

namespace VelnoRia
{
    public static class GUIApp
    {
        /// <summary>
        /// Set by CreateHardwareDBWindow; a later call replaces it, and every launch reuses
        /// whichever instance is current.
        /// </summary>
        private static DFMHardwareDBWindow mainWindow = null;
        private static GetHardwareDBListDelegate getHardwareDBListDelegate = null;
        private static GetRemoveHardwareDBListDelegate getRemoveHardwareDBListDelegate = null;
        private static GetInsertHardwareDBListDelegate getInsertHardwareDBListDelegate = null;
        private static GetAddNewHardwareDBListDelegate getAddNewHardwareDBListDelegate = null;
        private static GetUpdateNewHardwareDBListDelegate getUpdateNewHardwareDBListDelegate = null;
        private static OpenHelpDelegate openHelpDelegate = null;
        /// <summary>
        /// Must run before LaunchHardwareDBWindow, which does nothing while mainWindow is null.
        /// </summary>
        public static void CreateHardwareDBWindow(IntPtr iOwner)
        {
            mainWindow = new DFMHardwareDBWindow(iOwner);
        }

        /// <summary>
        /// Passes the data and the IsOlderDB flag to the window first, then blocks in ShowDialog
        /// until the window closes.
        /// </summary>
        public static void LaunchHardwareDBWindow(ObservableCollection<HardwareDBData> inHardwareDBData, bool IsOlderDB = false)
        {
            if (mainWindow != null)
            {
                mainWindow.IntialiseHardwareDBWindow(inHardwareDBData, IsOlderDB);
                mainWindow.ShowDialog();
            }
        }        
        /// <summary>
        /// A null argument is ignored, so any earlier callback stays registered; this holds for
        /// every setter here, and none of them can clear a callback.
        /// </summary>
        public static void SetHardwareDBDelegate(GetHardwareDBListDelegate inDelegate)
        {
            if (inDelegate != null)
                getHardwareDBListDelegate = inDelegate;
        }
        /// <summary>
        /// Returns false when no callback is registered and leaves the list untouched; otherwise
        /// returns the callback's result.
        /// </summary>
        public static bool GetHardwareDBList(ref List<HardwareDBData> hardwareDBDataList)
        {
            if (getHardwareDBListDelegate != null)
                return getHardwareDBListDelegate(ref hardwareDBDataList);
            else
                return false;
        }

        public static void SetRemoveHardwareDBListDelegate(GetRemoveHardwareDBListDelegate inDelegate)
        {
            if (inDelegate != null)
                getRemoveHardwareDBListDelegate = inDelegate;
        }
        /// <summary>
        /// A false result can mean either that no callback was registered or that the callback
        /// failed, and the caller cannot tell which.
        /// </summary>
        public static bool RemoveDeletedHardwareData(List<HardwareDBData> hardwareDBDataList)
        {
            if (getRemoveHardwareDBListDelegate != null)
                return getRemoveHardwareDBListDelegate(hardwareDBDataList);
            else
                return false;
        }

        public static void SetInsertHardwareDBListDelegate(GetInsertHardwareDBListDelegate inDelegate)
        {
            if (inDelegate != null)
                getInsertHardwareDBListDelegate = inDelegate;
        }
        public static bool InsertEditedHardware(List<HardwareDBData> hardwareDBDataList)
        {
            if (getInsertHardwareDBListDelegate != null)
                return getInsertHardwareDBListDelegate(hardwareDBDataList);
            else
                return false;
        }

        public static void SetAddNewHardwareDBListDelegate(GetAddNewHardwareDBListDelegate inDelegate)
        {
            if (inDelegate != null)
                getAddNewHardwareDBListDelegate = inDelegate;
        }
        public static bool AddNewHardware(List<HardwareDBData> hardwareDBDataList)
        {
            if (getAddNewHardwareDBListDelegate != null)
                return getAddNewHardwareDBListDelegate(hardwareDBDataList);
            else
                return false;
        }

        public static void SetUpdateNewHardwareDBListDelegate(GetUpdateNewHardwareDBListDelegate inDelegate)
        {
            if (inDelegate != null)
                getUpdateNewHardwareDBListDelegate = inDelegate;
        }
        /// <summary>
        /// Does nothing when no callback is registered, and has no return value to report that.
        /// </summary>
        public static void UpdateInitialList()
        {
            if (getUpdateNewHardwareDBListDelegate != null)
                getUpdateNewHardwareDBListDelegate();
        }

        /// <summary>
        /// Passes the help ID through unchanged, and returns false until SetHelpDelegate has
        /// supplied a handler.
        /// </summary>
        public static bool OpenHelp(int iHelpID)
        {
            if (openHelpDelegate != null)
                return openHelpDelegate(iHelpID);
            else
                return false;
        }

        public static void SetHelpDelegate(OpenHelpDelegate inDelegate)
        {
            if (inDelegate != null)
                openHelpDelegate = inDelegate;
        }
    }
}
