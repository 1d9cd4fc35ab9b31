using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GUI.Interface;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    /// <summary>
    /// Base view model of the main window of one document: the window bounds that BaseMainWindow
    /// binds (Title, Top, Left, Height, Width and their limits) and the widget collection, which
    /// follows the document's WidgetManager (added, removed and re-sequenced widgets).
    /// </summary>
    public abstract class BaseMainWindowVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Height of the window without widgets (header, tabs, status bar).</summary>
        protected double dMainWndHeightOffset;

        private string title = string.Empty;
        private double top, left, height, width, minHeight, minWidth;
        private double maxHeight = double.PositiveInfinity, maxWidth = double.PositiveInfinity;
        private WidgetManager observedWidgetManager;

        public nuint DocID { get; private set; }

        /// <summary>Height taken from a docked window while the user picks in the CAD window.</summary>
        public double HeighForCreoGraphicalSelWin { get; set; }

        protected BaseMainWindowVM(nuint docID)
        {
            DocID = docID;
            BaseGuiApp app = GetAppInstance();
            observedWidgetManager = (app != null) ? app.GetWidgetManager(docID) : null;
            if (observedWidgetManager != null)
            {
                observedWidgetManager.WidgetAdded += OnWidgetAdded;
                observedWidgetManager.WidgetRemoved += OnWidgetRemoved;
                observedWidgetManager.WidgetCollectionModified += OnWidgetCollectionModified;
            }
        }

        protected abstract BaseGuiApp GetAppInstance();

        #region Window bounds
        public string Title
        {
            get { return title; }
            set { title = value; NotifyPropertyChanged("Title"); }
        }

        public double Top
        {
            get { return top; }
            set { top = value; NotifyPropertyChanged("Top"); }
        }

        public double Left
        {
            get { return left; }
            set { left = value; NotifyPropertyChanged("Left"); }
        }

        public double Height
        {
            get { return height; }
            set { height = value; NotifyPropertyChanged("Height"); }
        }

        public double Width
        {
            get { return width; }
            set { width = value; NotifyPropertyChanged("Width"); }
        }

        public double MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; NotifyPropertyChanged("MinHeight"); }
        }

        public double MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; NotifyPropertyChanged("MinWidth"); }
        }

        public double MaxHeight
        {
            get { return maxHeight; }
            set { maxHeight = value; NotifyPropertyChanged("MaxHeight"); }
        }

        public double MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; NotifyPropertyChanged("MaxWidth"); }
        }

        /// <summary>
        /// Limits the window to the owner (CAD) window, and to the work area where the owner is
        /// unknown; an unset size starts at the minimum.
        /// </summary>
        public void SetWindowSizeBounds()
        {
            double ownerHeight = OwnerAppWrapper.GetOwnerWindowHeight(DocID);
            double ownerWidth = OwnerAppWrapper.GetOwnerWindowWidth(DocID);
            MaxHeight = (ownerHeight > 0) ? ownerHeight : SystemParameters.WorkArea.Height;
            MaxWidth = (ownerWidth > 0) ? ownerWidth : SystemParameters.WorkArea.Width;
            MinWidth = Math.Min(Constants.OptionWindowWidth, MaxWidth);
            MinHeight = Math.Min(Math.Max(dMainWndHeightOffset, Constants.StatusBarHeight), MaxHeight);
            if (double.IsNaN(Width) || Width < MinWidth)
                Width = MinWidth;
            if (double.IsNaN(Height) || Height < MinHeight)
                Height = MinHeight;
        }

        /// <summary>
        /// Keeps the height within its limits, less the margin given up for graphical selection.
        /// </summary>
        public virtual void AdjustWindowHeight()
        {
            double maxAllowed = MaxHeight - HeighForCreoGraphicalSelWin;
            double newHeight = Math.Max(MinHeight, Math.Min(Height, maxAllowed));
            if (newHeight != Height)
                Height = newHeight;
        }
        #endregion

        #region Widgets
        public virtual void AddWidget(IWidget inWidget, WidgetCollectionUpdateReason updateReason)
        {
        }

        public virtual void RemoveWidget(IWidget inWidget, WidgetCollectionUpdateReason updateReason)
        {
        }

        protected virtual void OnWidgetCollectionModified(object sender, WidgetCollectionModifiedEventArgs args)
        {
        }

        private void OnWidgetAdded(object sender, EventArgs e)
        {
            IWidget widget = sender as IWidget;
            if (widget != null && !widget.IsFloating)
                AddWidget(widget, WidgetCollectionUpdateReason.NEW_WIDGET_ADDED);
        }

        private void OnWidgetRemoved(object sender, EventArgs e)
        {
            IWidget widget = sender as IWidget;
            if (widget != null)
                RemoveWidget(widget, WidgetCollectionUpdateReason.WIDGET_REMOVED);
        }

        /// <summary>
        /// Collections are kept from high to low PositionIndex. A new widget goes below the ones
        /// already there; a docked-back widget keeps its index. Returns the list slot to insert at.
        /// </summary>
        protected int GetWidgetPositionIndex(IWidget inWidget, List<IWidget> widgetCollection, WidgetCollectionUpdateReason updateReason)
        {
            if (inWidget == null || widgetCollection == null)
                return -1;

            if (updateReason == WidgetCollectionUpdateReason.NEW_WIDGET_ADDED && widgetCollection.Count > 0
                && widgetCollection.Any(wd => wd != inWidget && wd.PositionIndex == inWidget.PositionIndex))
                inWidget.PositionIndex = widgetCollection.Min(wd => wd.PositionIndex) - 1;

            for (int index = 0; index < widgetCollection.Count; index++)
            {
                if (widgetCollection[index].PositionIndex < inWidget.PositionIndex)
                    return index;
            }
            return widgetCollection.Count;
        }

        /// <summary>
        /// Total height of the visible widgets of a collection.
        /// </summary>
        protected double GetContainerSize(IEnumerable<IWidget> widgetCollection)
        {
            double size = 0;
            if (widgetCollection == null)
                return size;
            foreach (IWidget widget in widgetCollection.Where(wd => !wd.IsHidden))
            {
                FrameworkElement element = widget as FrameworkElement;
                double widgetHeight = (element != null) ? element.ActualHeight : widget.WidgetHeight;
                if (!double.IsNaN(widgetHeight))
                    size += widgetHeight;
            }
            return size;
        }

        /// <summary>
        /// Makes the window lay out its widgets again (a widget added behind another one is
        /// drawn over it until the next layout pass).
        /// </summary>
        protected void ProvideWorkaroundForDistortedUIIssue()
        {
            NotifyPropertyChanged("Height");
            NotifyPropertyChanged("Width");
        }
        #endregion

        public virtual void OnUpdate(IHint hint, params object[] hintData)
        {
        }

        public virtual void Cleanup()
        {
            if (observedWidgetManager != null)
            {
                observedWidgetManager.WidgetAdded -= OnWidgetAdded;
                observedWidgetManager.WidgetRemoved -= OnWidgetRemoved;
                observedWidgetManager.WidgetCollectionModified -= OnWidgetCollectionModified;
                observedWidgetManager = null;
            }
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
