using System;
using System.Windows;
using System.Windows.Controls;
using GUI.ViewModels;
using GuiFramework;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for RulesChart.xaml
    /// </summary>
    public partial class RulesChart : BaseWidgetControl
    {
        /// <summary>
        /// Rules Chart Parameterized constructor.
        /// </summary>
        /// <param name="docID">Document ID.</param>
        /// <param name="strTitle">Title.</param>
        /// <param name="parentWnd">Parent Window.</param>
        /// <param name="wdWorkflow">Workflow ID.</param>
        /// <param name="wdCategory">Category ID.</param>
        /// <param name="wdType">Type Id.</param>
        /// <param name="inViewModel">View Model.</param>
        public RulesChart(nuint docID, string strTitle, Window parentWnd, RefDefinitions.WidgetWorkflow wdWorkflow, RefDefinitions.WidgetCategory wdCategory, RefDefinitions.WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            // All setup, including document, title, parent window and widget classification, is
            // done in the BaseWidgetControl constructor before the XAML loads here.
            InitializeComponent();
        }
    }
}
