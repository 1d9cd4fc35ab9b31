/*
 * A widget control that passes its document, title, parent window and widget kind to the base
 * class, then sizes itself medium in the overview workflow and small in any other.
 */
namespace GUI.View
{
    using GUI.ViewModels;
    using GuiFramework;
    using GuiFramework.RefDefinitions;
    using System;
    using System.Windows;

    public partial class CostWarnings : BaseWidgetControl
    {
        public CostWarnings(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();

            // set height
            this.Height = (wdWorkflow == WidgetWorkflow.WORKFLOW_OVERVIEW) ? Constants.MediumWidgetHeight : Constants.SmallWidgetHeight;
        }

        /// <summary>
        /// Reports the small height whatever the workflow.
        /// </summary>
        public override double GetHeight()
        {
            return Constants.SmallWidgetHeight;
        }
    }
}
