using System;
using System.Windows.Forms;

namespace GUI
{
    /// <summary>
    /// Folder picker for the report directory. Forms.FolderBrowserDialog is sealed, so this wraps it;
    /// the edit-box options are kept for callers but the standard dialog shows its own layout.
    /// </summary>
    public class FolderBrowserDialogEx : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public bool ShowEditBox { get; set; }
        public bool ShowFullPathInEditBox { get; set; }
        public bool ShowNewFolderButton { get { return dialog.ShowNewFolderButton; } set { dialog.ShowNewFolderButton = value; } }
        public string Description { get { return dialog.Description; } set { dialog.Description = value; } }
        public Environment.SpecialFolder RootFolder { get { return dialog.RootFolder; } set { dialog.RootFolder = value; } }
        public string SelectedPath { get { return dialog.SelectedPath; } set { dialog.SelectedPath = value; } }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
