/*
 * Registers one ordered list of five cost-analysis widget types for the THIS_VS_BEST_VIEW workflow
 * through the sequencer base class.
 */
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Collections.Generic;

namespace GUI.HelperClasses
{

    class WidgetSeqManager : BaseWidgetSequencer
    {
        public override void InitializeWidgetSequences()
        {
            List<WidgetType> CostSeq = new List<WidgetType>();
            CostSeq.Add(WidgetType.FeatureCost); // feature widget
            CostSeq.Add(WidgetType.ComponentWiseCost); // component widget
            CostSeq.Add(WidgetType.ProcessAnalysis); // operation widget
            CostSeq.Add(WidgetType.Contribution);
            CostSeq.Add(WidgetType.EquipmentCost);
            // The list is complete before this call, with FeatureCost first and EquipmentCost
            // last.
            AddWidgetSeqToSeqList(WidgetWorkflow.THIS_VS_BEST_VIEW, WidgetCategory.COST_ANALYSIS, CostSeq);
        }
    }
}
