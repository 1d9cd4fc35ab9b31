/*
 * Docks a WPF main window beside the host CAD application's window, on that application's monitor.
 * SetWindowPositionOnDock reads the CAD main window's rectangle through GetOwnerRectangle. It
 * converts the monitor's working area from device pixels to WPF units, puts the window at the top
 * of that area, fills its height and, when needed, takes the width left beside the CAD window.
 * GetOwnerWindowWidth and GetOwnerWindowHeight fall back to the primary screen's working area when
 * the rectangle query fails.
 */
#region Using Directives

using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms.Integration;
using GuiFramework;

#endregion Using Directives

namespace GUI.HelperClasses
{
    public static class Docker
    {
        /// <summary>
        /// This controls the window's position and size("Docker")
        /// </summary>
        /// <param name="window"></param>
        public static void SetWindowPositionOnDock(GUI.View.BaseMainWindow window)
        {
            // Extra width in pixels for Catia, CATIAv6 and CreoSldWrks hosts; it is divided by the
            // scale factor below, so 18 becomes 12 at a factor of 1.5.
            int PADDING = 0;
            if ((GuiFramework.RefDefinitions.CADTypes.Catia == GUIApp.GetGuiAppInstance().CurrentCadType) || (GuiFramework.RefDefinitions.CADTypes.CATIAv6 == GUIApp.GetGuiAppInstance().CurrentCadType) ||
                            (GuiFramework.RefDefinitions.CADTypes.CreoSldWrks == GUIApp.GetGuiAppInstance().CurrentCadType))
                PADDING = 18;
            // Provisional height, replaced below by the monitor's working-area height when the
            // owner rectangle is found.
            window.Height = GetOwnerWindowHeight(window.DocID);


            // Pixels per WPF unit on the primary screen, e.g. 1920x1080 at 150% with a 40-pixel
            // taskbar gives 1920/1280 = 1.5 and 1040/720 ≈ 1.44, so 1.5 is used.
            double factor = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / System.Windows.SystemParameters.PrimaryScreenWidth,
                             System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / System.Windows.SystemParameters.PrimaryScreenHeight);

            // Working area of the monitor holding the owner window, converted with the primary
            // screen's factor.
            double screenWidth = System.Windows.Forms.Screen.FromHandle(OwnerAppWrapper.GetOwnerWndHandle(window.DocID)).WorkingArea.Width / factor;
            double screenHeight = System.Windows.Forms.Screen.FromHandle(OwnerAppWrapper.GetOwnerWndHandle(window.DocID)).WorkingArea.Height / factor;
            System.Windows.Forms.Screen OwnerScreen = System.Windows.Forms.Screen.FromHandle(OwnerAppWrapper.GetOwnerWndHandle(window.DocID));
            int dockerTop = OwnerScreen.WorkingArea.Top;

            double dpiFactor = PADDING / factor;
            System.Drawing.Rectangle rectOwner = GetOwnerRectangle(window.DocID);
            if (rectOwner != System.Drawing.Rectangle.Empty)
            {
                window.Top = dockerTop / factor;
                // The owner monitor's working width minus that width divided by
                // CatiaWindowMinFraction, shifted by the monitor's left bound so it lands on that
                // monitor, then converted to WPF units.
                window.Left = ((int)(OwnerScreen.WorkingArea.Width -
                              (OwnerScreen.WorkingArea.Width / GuiFramework.RefDefinitions.Constants.CatiaWindowMinFraction)) + OwnerScreen.Bounds.Left) / factor;
                window.MaxHeight = screenHeight + 7;
                window.Height = screenHeight;
                // Width is recomputed when the space the owner leaves is narrower than the window,
                // and always for CATIAv6 and CreoSldWrks.
                if (((screenWidth - rectOwner.Width) < window.Width) || (GuiFramework.RefDefinitions.CADTypes.CATIAv6 == GUIApp.GetGuiAppInstance().CurrentCadType) ||
                            (GuiFramework.RefDefinitions.CADTypes.CreoSldWrks == GUIApp.GetGuiAppInstance().CurrentCadType))
                {
                    double newWidth = screenWidth - rectOwner.Width + dpiFactor;
                    // MinWidth is lowered first, or WPF would keep the window at a MinWidth wider
                    // than the space left.
                    if (window.MinWidth > newWidth)
                        window.MinWidth = newWidth;

                    window.Width = screenWidth - rectOwner.Width + dpiFactor;
                }
            }
        }

        /// <summary>
        ///This returns the rectangle of the owner window("Docker") is docked
        /// </summary>
        /// <param name="inDocID"></param>
        /// <returns></returns>
        private static System.Drawing.Rectangle GetOwnerRectangle(UIntPtr inDocID)
        {
            System.Drawing.Rectangle rectOwner = System.Drawing.Rectangle.Empty;
            IntPtr ownerWindowHandle = OwnerAppWrapper.GetOwnerWndHandle(inDocID);
            // The rectangle comes from the CAD main window; the owner handle is only passed to the
            // DPI adjustment.
            IntPtr hWnd = OwnerAppWrapper.GetCADMainWndHandle(inDocID);
            if (!Win32Utils.GetWindowRect(hWnd, out rectOwner))
            {
                Log.WriteLog(LogCategory.Error, "Error while querying owner window rectangle: " + Win32Utils.GetLastError());
                return rectOwner;
            }
            else
            {
                System.Drawing.Rectangle adjustedOwnerWindowRect = Win32Utils.AjustOwnerWindowRectWrtDpi(ownerWindowHandle, hWnd, rectOwner);
                return adjustedOwnerWindowRect;
            }
        }
        /// <summary>
        /// This returns the width of the owner window("Docker") width
        /// </summary>
        /// <param name="inDocID"></param>
        /// <returns></returns>
        public static double GetOwnerWindowWidth(UIntPtr inDocID)
        {
            double ownerWindowWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            System.Drawing.Rectangle rectOwner = GetOwnerRectangle(inDocID);
            if (rectOwner != System.Drawing.Rectangle.Empty)
            {
                System.Windows.Forms.Screen OwnerScreen = OwnerAppWrapper.GetOwnerAppHostScreen(inDocID);
                System.Drawing.Rectangle workingArea = OwnerScreen.WorkingArea;
                // Distance from the host monitor's working-area left edge to the owner's right
                // edge, e.g. Left 2020 and Width 1200 on a working area starting at X 1920 gives
                // 1300.
                ownerWindowWidth = (rectOwner.Left + rectOwner.Width) - workingArea.X;
            }
            return ownerWindowWidth;
        }
        /// <summary>
        /// This returns the height of the owner window("Docker") height
        /// </summary>
        /// <param name="inDocID"></param>
        /// <returns></returns>
        public static double GetOwnerWindowHeight(UIntPtr inDocID)
        {
            // Returned if the query fails or the adjusted rectangle is empty.
            double ownerWindowHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            System.Drawing.Rectangle rectOwner;
            IntPtr ownerWindowHandle = OwnerAppWrapper.GetOwnerWndHandle(inDocID);
            IntPtr hWnd = OwnerAppWrapper.GetCADMainWndHandle(inDocID);
            // Same query as GetOwnerRectangle, repeated so that a failure yields the primary
            // screen height rather than an empty rectangle.
            if (!Win32Utils.GetWindowRect(hWnd, out rectOwner))
            {
                Log.WriteLog(LogCategory.Error, "Error while querying owner window rectangle: " + Win32Utils.GetLastError());
                return ownerWindowHeight;
            }
            else
            {
                System.Drawing.Rectangle adjustedOwnerWindowRect = Win32Utils.AjustOwnerWindowRectWrtDpi(ownerWindowHandle, hWnd, rectOwner);

                if (adjustedOwnerWindowRect != System.Drawing.Rectangle.Empty)
                {
                    System.Windows.Forms.Screen OwnerScreen = OwnerAppWrapper.GetOwnerAppHostScreen(inDocID);
                    System.Drawing.Rectangle workingArea = OwnerScreen.WorkingArea;
                    ownerWindowHeight = (adjustedOwnerWindowRect.Height);
                }
                return ownerWindowHeight;
            }
        }
    }
}
