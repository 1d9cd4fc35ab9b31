using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GUI.View;

namespace GuiFramework
{
    /// <summary>
    /// Helpers of the views: visual tree searches, window ownership and theme, images and help.
    /// </summary>
    public static class ViewUtilities
    {
        private const string HelpFileName = "dfmpro.chm";

        /// <summary>
        /// The first element of the given type (or derived from it) below parent, depth first;
        /// null if there is none.
        /// </summary>
        public static DependencyObject FindChild(DependencyObject parent, Type childType)
        {
            if (parent == null || childType == null)
                return null;
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int index = 0; index < count; index++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, index);
                if (childType.IsInstanceOfType(child))
                    return child;
                DependencyObject found = FindChild(child, childType);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The element itself or its nearest visual ancestor of type T; null if there is none.
        /// </summary>
        public static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                T match = current as T;
                if (match != null)
                    return match;
                current = (current is Visual || current is System.Windows.Media.Media3D.Visual3D)
                    ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return null;
        }

        /// <summary>
        /// Makes the document's CAD owner window the owner of a child window, so it stays above
        /// the CAD window; falls back to the main window when no owner is known.
        /// </summary>
        public static void SetCadAppAsOwner(this Window childWindow, Window mainWindow)
        {
            if (childWindow == null)
                return;
            BaseMainWindow baseMainWindow = mainWindow as BaseMainWindow;
            IntPtr ownerHandle = (baseMainWindow != null) ? OwnerAppWrapper.GetOwnerWndHandle(baseMainWindow.DocID) : IntPtr.Zero;
            if (ownerHandle != IntPtr.Zero)
            {
                WindowInteropHelper helper = new WindowInteropHelper(childWindow);
                helper.Owner = ownerHandle;
            }
            else if (mainWindow != null && mainWindow != childWindow && childWindow.Owner == null && mainWindow.IsLoaded)
            {
                childWindow.Owner = mainWindow;
            }
        }

        /// <summary>
        /// Gives a child window the theme dictionaries of the main window.
        /// </summary>
        public static void ApplyThemeToChildWindow(this Window childWindow, Window mainWindow)
        {
            if (childWindow == null || mainWindow == null)
                return;
            foreach (ResourceDictionary dictionary in mainWindow.Resources.MergedDictionaries)
            {
                if (!childWindow.Resources.MergedDictionaries.Contains(dictionary))
                    childWindow.Resources.MergedDictionaries.Add(dictionary);
            }
        }

        /// <summary>
        /// An image from a pack URI, an absolute path, or a path relative to this assembly's
        /// folder; null where it cannot be read.
        /// </summary>
        public static ImageSource CreateImageSource(string imagePath)
        {
            if (string.IsNullOrEmpty(imagePath))
                return null;
            try
            {
                Uri uri;
                if (imagePath.StartsWith("pack:", StringComparison.OrdinalIgnoreCase))
                    uri = new Uri(imagePath, UriKind.Absolute);
                else
                {
                    string path = imagePath.Replace('\\', Path.DirectorySeparatorChar);
                    if (!Path.IsPathRooted(path))
                        path = Path.GetFullPath(Path.Combine(GetAssemblyDirectory(), path));
                    if (!File.Exists(path))
                        return null;
                    uri = new Uri(path, UriKind.Absolute);
                }
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.UriSource = uri;
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                image.Freeze();
                return image;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Image could not be loaded: " + imagePath + " ");
                return null;
            }
        }

        /// <summary>
        /// True when the point lies on the screen that holds the document's owner window.
        /// </summary>
        public static bool IsPointWithinScreenBounds(nuint docID, Point point)
        {
            System.Drawing.Rectangle bounds = OwnerAppWrapper.GetOwnerAppHostScreen(docID).Bounds;
            return point.X >= bounds.Left && point.X <= bounds.Right && point.Y >= bounds.Top && point.Y <= bounds.Bottom;
        }

        /// <summary>
        /// Opens the help file at the topic with the given id (context-sensitive help).
        /// </summary>
        public static void ShowHelp(string topicID)
        {
            string helpFile = GetHelpFilePath();
            if (string.IsNullOrEmpty(helpFile))
            {
                Log.WriteLog(LogCategory.ERROR, "Help file not found: " + HelpFileName);
                return;
            }
            System.Windows.Forms.Help.ShowHelp(null, helpFile, System.Windows.Forms.HelpNavigator.TopicId, topicID);
        }

        /// <summary>
        /// Opens the help file at the topic's page in the help viewer as a process of its own.
        /// </summary>
        public static void OpenChmWithTopic(string topicID)
        {
            string helpFile = GetHelpFilePath();
            if (string.IsNullOrEmpty(helpFile))
            {
                Log.WriteLog(LogCategory.ERROR, "Help file not found: " + HelpFileName);
                return;
            }
            try
            {
                Process.Start("hh.exe", string.Format("-mapid {0} \"{1}\"", topicID, helpFile));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Help could not be opened: ");
            }
        }

        private static string GetAssemblyDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// The help file in this assembly's folder or below it.
        /// </summary>
        private static string GetHelpFilePath()
        {
            try
            {
                return Directory.EnumerateFiles(GetAssemblyDirectory(), HelpFileName, SearchOption.AllDirectories).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Help file search failed: ");
                return null;
            }
        }
    }
}
