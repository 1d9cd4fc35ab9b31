using GUI.ViewModels;
using GuiFramework.RefDefinitions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace GUI.View
{
/// <summary>
/// Interaction logic for ProgressBarContinuous.xaml
/// </summary>
    public partial class ProgressBarContinuous : BaseWidgetControl
    {
        //NOTE1: to avoid method signatures getting longer, we changed this base class's signature to now pass the docId rather that the cadwindow!
        public ProgressBarContinuous(UIntPtr docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            // CanFloat is false, so the widget stays docked.
            this.InitializeComponent();
            
            //for mockup, nothing more
            this.CanFloat = false;
        }

        /// <summary>
        /// Returns the fixed small-widget height rather than a height measured from the content.
        /// </summary>
        public override double GetHeight()
        {
            return Constants.SmallWidgetHeight;
        }
    }
}
