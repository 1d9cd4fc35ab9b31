/*
 * Builds the target-to-estimated widget and, during construction, copies the document's target
 * cost from its data model into the view model so the widget starts with that value.
 */
using System;
using GUI.HelperClasses;
using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.View
{
    /// <summary>
    ///Define Target Data widget Constructor and Target cost property
    /// </summary>
    public partial class TargetToEstimated : BaseWidgetControl
    {
	
        public TargetToEstimated(
            UIntPtr docID,
            string strTitle,
            System.Windows.Window parentWnd,
            WidgetWorkflow wdWorkflow,
            WidgetCategory wdCategory,
            WidgetType wdType,
            BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();

            GuiDataModel targetData = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;

            // Without a data model for this document, the view model's TargetCost is left as it
            // was.
            if (targetData == null)
                return;

            TargetToEstimatedVM inTargetVM = inViewModel as TargetToEstimatedVM;
            // Only a TargetToEstimatedVM gets the cost; any other view model type is left
            // untouched.
            if (inTargetVM != null)
                inTargetVM.TargetCost = targetData.TargetCost;
        }
    }
}
