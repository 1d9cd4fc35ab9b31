using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JalvaTro.SettingsHelperClasses
{
    /// <summary>A native window handle (the host's window) as a WinForms owner.</summary>
    public class Win32Window : IWin32Window
    {
        public Win32Window(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }

    /// <summary>The user32/shell32 functions the settings window uses to open help.</summary>
    public static class Win32Utils
    {
        public const uint WM_CLOSE = 0x0010;

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);
    }

    /// <summary>
    /// Folder picker with the options the settings pages set. The framework's dialog is sealed, so
    /// this one wraps it; it has no separate edit box, so ShowEditBox and ShowFullPathInEditBox
    /// are kept only as the callers' choice.
    /// </summary>
    public class FolderBrowserDialogEx : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public bool ShowNewFolderButton { get { return dialog.ShowNewFolderButton; } set { dialog.ShowNewFolderButton = value; } }
        public bool ShowEditBox { get; set; }
        public bool ShowFullPathInEditBox { get; set; }
        public string Description { get { return dialog.Description; } set { dialog.Description = value; } }
        public Environment.SpecialFolder RootFolder { get { return dialog.RootFolder; } set { dialog.RootFolder = value; } }
        public string SelectedPath { get { return dialog.SelectedPath; } set { dialog.SelectedPath = value; } }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return dialog.ShowDialog(owner);
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
