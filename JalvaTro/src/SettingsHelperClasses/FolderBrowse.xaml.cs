/*
 * A user control that lets the user pick a folder or, when IsFileBrowse is true, a single file,
 * and exposes the chosen path through the BrowsedPath dependency property. The browse button opens
 * the matching dialog and, on OK, writes the result to both the text box and BrowsedPath. Typing
 * in the text box also pushes its text into BrowsedPath.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Forms;
using JalvaTro.View;

namespace JalvaTro.SettingsHelperClasses
{
    /// <summary>
    /// Interaction logic for FolderBrowse.xaml
    /// </summary>
    public partial class FolderBrowse : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Defaults to an empty string, for which Directory.Exists returns false, so the folder
        /// dialog gets no preselected path until one is set.
        /// </summary>
        public static DependencyProperty BrowsedPathProperty =
            DependencyProperty.RegisterAttached("BrowsedPath",
                        typeof(string),
                        typeof(FolderBrowse),
                        new PropertyMetadata(string.Empty));

        /// <summary>
        /// False by default, so the control browses folders unless file mode is switched on.
        /// </summary>
        public static DependencyProperty FileBrowseProperty =
            DependencyProperty.RegisterAttached("IsFileBrowse",
                        typeof(bool),
                        typeof(FolderBrowse),
                        new PropertyMetadata(false));

        public FolderBrowse()
        {
            InitializeComponent();
        }

        public string BrowsedPath
        {
            get { return (string)GetValue(BrowsedPathProperty); }
            set { SetValue(BrowsedPathProperty, value); }
        }

        public bool IsFileBrowse
        {
            get { return (bool)GetValue(FileBrowseProperty); }
            set { SetValue(FileBrowseProperty, value); }
        }

        private void OnBrowseButtonHandler(object sender, RoutedEventArgs e)
        {
            if (!IsFileBrowse)
            {
                var folderBrowser = new FolderBrowserDialogEx()
                {
                    ShowNewFolderButton = true,
                    ShowEditBox = true,
                    ShowFullPathInEditBox = true
                };

                // Only an existing folder is passed on as the dialog's starting selection.
                if (Directory.Exists(BrowsedPath))
                    folderBrowser.SelectedPath = BrowsedPath;

                DialogResult result = folderBrowser.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    FilePathTextBox.Text = folderBrowser.SelectedPath;
                    BrowsedPath = FilePathTextBox.Text;
                }
            }
            else
            {
                // File mode takes no starting location or filter from BrowsedPath.
                var fileBrowser = new OpenFileDialog();
                if (DialogResult.OK == fileBrowser.ShowDialog()) 
                {
                    BrowsedPath = fileBrowser.FileName;
                    FilePathTextBox.Text = fileBrowser.FileName;
                }
            }
        }

        private void OnFilePathChanged(object sender, TextChangedEventArgs e)
        {
            // Copies the typed text without checking it, so BrowsedPath can hold partial or
            // nonexistent paths while the user is typing.
            BrowsedPath = FilePathTextBox.Text;
        }
    }
}
