using System;
using System.ComponentModel;
using System.Windows;
using GUI.Interface;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    /// <summary>
    /// Base view model of every widget: identity (document, title, workflow, category, type),
    /// hint handling, and stepping to the previous or next widget of the widget sequencer.
    /// </summary>
    public class BaseWidgetControlVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler ShowNextWidget;
        public event EventHandler ShowPrevWidget;
        public event EventHandler WidgetHeightChanged;

        private BaseWidgetSequencer widgetSequencer;
        private string title = string.Empty;
        private bool isNextWidgetViewAvailable;
        private bool isPrevWidgetViewAvailable;
        private bool widgetIsFloating;

        /// <summary>Set while a scrollbar is pressed, so the widget is not dragged out.</summary>
        public bool donotmove;

        public nuint DocID { get; private set; }
        public WidgetWorkflow Workflow { get; private set; }
        public WidgetCategory Category { get; private set; }
        public WidgetType Type { get; private set; }
        public int WidgetPositionIndex { get; set; }

        public string Title
        {
            get { return title; }
            set { title = value; NotifyPropertyChanged("Title"); }
        }

        public bool IsNextWidgetViewAvailable
        {
            get { return isNextWidgetViewAvailable && !widgetIsFloating; }
            set { isNextWidgetViewAvailable = value; NotifyPropertyChanged("IsNextWidgetViewAvailable"); }
        }

        public bool IsPrevWidgetViewAvailable
        {
            get { return isPrevWidgetViewAvailable && !widgetIsFloating; }
            set { isPrevWidgetViewAvailable = value; NotifyPropertyChanged("IsPrevWidgetViewAvailable"); }
        }

        public bool WidgetIsFloating
        {
            get { return widgetIsFloating; }
            set { widgetIsFloating = value; NotifyPropertyChanged("WidgetIsFloating"); }
        }

        public void InitializeParameters(nuint docID, string strTitle, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType)
        {
            DocID = docID;
            Title = strTitle;
            Workflow = wdWorkflow;
            Category = wdCategory;
            Type = wdType;
            UpdatePrevNextAvailability();
        }

        /// <summary>
        /// The sequencer tells which widget types come before and after this one; prev/next are
        /// offered only where it has one.
        /// </summary>
        public void SetWidgetSequencer(BaseWidgetSequencer sequencer)
        {
            widgetSequencer = sequencer;
            UpdatePrevNextAvailability();
        }

        private void UpdatePrevNextAvailability()
        {
            if (widgetSequencer == null)
                return;
            IsNextWidgetViewAvailable = widgetSequencer.GetWidgetType(Workflow, Category, Type, true) != WidgetType.WidgetType_Undefined;
            IsPrevWidgetViewAvailable = widgetSequencer.GetWidgetType(Workflow, Category, Type, false) != WidgetType.WidgetType_Undefined;
        }

        public void ShowPrevNext(bool showNext)
        {
            EventHandler handler = showNext ? ShowNextWidget : ShowPrevWidget;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public void OnWidgetHeightChanged()
        {
            if (WidgetHeightChanged != null)
                WidgetHeightChanged(this, EventArgs.Empty);
        }

        public virtual void OnUpdate(IHint hint, params object[] hintData)
        {
        }

        public virtual void Cleanup()
        {
        }

        public virtual void ShowHelp()
        {
        }

        public virtual void OnWidgetSizeChanged(object sender, SizeChangedEventArgs sizeArgs)
        {
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
