using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GuiFramework
{
    /// <summary>
    /// The user32 window functions and constants that the GUI uses on the CAD host's windows.
    /// </summary>
    public static class Win32Utils
    {
        public const int GWL_STYLE = -16;
        public const int GWL_EXSTYLE = -20;
        public const uint WS_MAXIMIZEBOX = 0x00010000;
        public const uint WS_MINIMIZEBOX = 0x00020000;
        public const uint WS_EX_CONTEXTHELP = 0x00000400;
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_NOZORDER = 0x0004;
        public const uint SWP_NOACTIVATE = 0x0010;
        public const uint SWP_FRAMECHANGED = 0x0020;
        public const int WM_CLOSE = 0x0010;
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;
        public const int SC_CONTEXTHELP = 0xF180;
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetWindowLongPtrA(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>The error code of the last Win32 call made here (SetLastError imports).</summary>
        public static int GetLastError()
        {
            return Marshal.GetLastWin32Error();
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowRect", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetWindowRectNative(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        [DllImport("user32.dll")]
        private static extern uint GetDpiForWindow(IntPtr hWnd);

        /// <summary>
        /// The window's screen rectangle in device pixels.
        /// </summary>
        public static bool GetWindowRect(IntPtr hWnd, out System.Drawing.Rectangle rect)
        {
            RECT nativeRect;
            bool result = GetWindowRectNative(hWnd, out nativeRect);
            rect = result ? System.Drawing.Rectangle.FromLTRB(nativeRect.Left, nativeRect.Top, nativeRect.Right, nativeRect.Bottom)
                          : System.Drawing.Rectangle.Empty;
            return result;
        }

        public static string GetWindowTitle(IntPtr hWnd)
        {
            int length = GetWindowTextLength(hWnd);
            if (length <= 0)
                return string.Empty;
            StringBuilder title = new StringBuilder(length + 1);
            GetWindowText(hWnd, title, title.Capacity);
            return title.ToString();
        }

        /// <summary>
        /// Greys out the Close item of the window's system menu, which disables the title bar's
        /// close button.
        /// </summary>
        public static void HideCloseButtonInWindowTitleBar(IntPtr hWnd)
        {
            IntPtr systemMenu = GetSystemMenu(hWnd, false);
            if (systemMenu != IntPtr.Zero)
                EnableMenuItem(systemMenu, SC_CLOSE, MF_BYCOMMAND | MF_GRAYED);
        }

        /// <summary>
        /// Converts the owner's rectangle from device pixels to device-independent units (1/96
        /// inch) at the DPI of the CAD main window: at 144 DPI a width of 1500 becomes 1000.
        /// </summary>
        public static System.Drawing.Rectangle AjustOwnerWindowRectWrtDpi(IntPtr ownerWndHandle, IntPtr cadMainWndHandle, System.Drawing.Rectangle ownerRect)
        {
            uint dpi = 0;
            try
            {
                dpi = GetDpiForWindow(cadMainWndHandle != IntPtr.Zero ? cadMainWndHandle : ownerWndHandle);
            }
            catch (EntryPointNotFoundException)
            {
            }
            if (dpi == 0 || dpi == 96)
                return ownerRect;
            double scale = dpi / 96.0;
            return new System.Drawing.Rectangle((int)(ownerRect.X / scale), (int)(ownerRect.Y / scale),
                (int)(ownerRect.Width / scale), (int)(ownerRect.Height / scale));
        }
    }
}
