using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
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
        /// An image compiled into the calling assembly, named as its views name it (relative to
        /// its View folder, e.g. "..\Images\X.png"); null for an empty name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageSource CreateImageSource(string imagePath)
        {
            if (string.IsNullOrEmpty(imagePath))
                return null;
            string assemblyName = Assembly.GetCallingAssembly().GetName().Name;
            return new BitmapImage(new Uri("pack://application:,,,/" + assemblyName + ";component/View/" + imagePath.Replace('\\', '/'), UriKind.Absolute));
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
        /// Opens the help file beside this assembly at the topic with the given id.
        /// </summary>
        public static void ShowHelp(string topicID)
        {
            System.Windows.Forms.Help.ShowHelp(null, Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), HelpFileName),
                System.Windows.Forms.HelpNavigator.TopicId, topicID);
        }

        /// <summary>
        /// Opens the help file at the topic's page.
        /// </summary>
        public static void OpenChmWithTopic(string topicID)
        {
            ShowHelp(topicID);
        }
    }
}
