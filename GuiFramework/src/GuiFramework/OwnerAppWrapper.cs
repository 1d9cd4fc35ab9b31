using System;
using System.Collections.Generic;

namespace GuiFramework
{
    /// <summary>
    /// Per document, the CAD host's window that owns the GUI and the CAD main window, as the host
    /// handed them to the main window.
    /// </summary>
    public static class OwnerAppWrapper
    {
        private class OwnerDetails
        {
            public IntPtr OwnerWndHandle;
            public IntPtr CADMainWndHandle;
        }

        private static readonly Dictionary<nuint, OwnerDetails> ownerDetails = new Dictionary<nuint, OwnerDetails>();

        /// <summary>True while the main window is docked to the CAD window.</summary>
        public static bool IsDocked { get; set; }

        public static void InitializeOwnerDetails(nuint docID, IntPtr ownerWndHandle, IntPtr cadMainWndHandle)
        {
            ownerDetails[docID] = new OwnerDetails { OwnerWndHandle = ownerWndHandle, CADMainWndHandle = cadMainWndHandle };
        }

        public static void RemoveOwnerDetails(nuint docID)
        {
            ownerDetails.Remove(docID);
        }

        public static IntPtr GetOwnerWndHandle(nuint docID)
        {
            OwnerDetails details;
            return ownerDetails.TryGetValue(docID, out details) ? details.OwnerWndHandle : IntPtr.Zero;
        }

        public static IntPtr GetCADMainWndHandle(nuint docID)
        {
            OwnerDetails details;
            return ownerDetails.TryGetValue(docID, out details) ? details.CADMainWndHandle : IntPtr.Zero;
        }

        /// <summary>
        /// The owner window's rectangle in device-independent units; empty when it is unknown.
        /// </summary>
        public static System.Drawing.Rectangle GetOwnerWindowRect(nuint docID)
        {
            IntPtr ownerWnd = GetOwnerWndHandle(docID);
            System.Drawing.Rectangle rect;
            if (ownerWnd == IntPtr.Zero || !Win32Utils.GetWindowRect(ownerWnd, out rect))
                return System.Drawing.Rectangle.Empty;
            return Win32Utils.AjustOwnerWindowRectWrtDpi(ownerWnd, GetCADMainWndHandle(docID), rect);
        }

        public static double GetOwnerWindowHeight(nuint docID)
        {
            return GetOwnerWindowRect(docID).Height;
        }

        public static double GetOwnerWindowWidth(nuint docID)
        {
            return GetOwnerWindowRect(docID).Width;
        }

        /// <summary>
        /// The screen the owner window is on (the primary screen when the owner is unknown).
        /// </summary>
        public static System.Windows.Forms.Screen GetOwnerAppHostScreen(nuint docID)
        {
            IntPtr ownerWnd = GetOwnerWndHandle(docID);
            return (ownerWnd != IntPtr.Zero) ? System.Windows.Forms.Screen.FromHandle(ownerWnd) : System.Windows.Forms.Screen.PrimaryScreen;
        }
    }
}
