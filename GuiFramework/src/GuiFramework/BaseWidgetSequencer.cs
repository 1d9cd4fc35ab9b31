using System.Collections.Generic;
using GuiFramework.RefDefinitions;

namespace GuiFramework
{
    /// <summary>
    /// Knows, per workflow and category, the order of widget types that a widget's previous and
    /// next buttons step through.
    /// </summary>
    public class BaseWidgetSequencer
    {
        private readonly Dictionary<KeyValuePair<WidgetWorkflow, WidgetCategory>, List<WidgetType>> widgetSequences =
            new Dictionary<KeyValuePair<WidgetWorkflow, WidgetCategory>, List<WidgetType>>();

        public BaseWidgetSequencer()
        {
            InitializeWidgetSequences();
        }

        public virtual void InitializeWidgetSequences()
        {
        }

        protected void AddWidgetSeqToSeqList(WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, List<WidgetType> widgetSequence)
        {
            widgetSequences[new KeyValuePair<WidgetWorkflow, WidgetCategory>(wdWorkflow, wdCategory)] = widgetSequence;
        }

        /// <summary>
        /// The type after (or before) the current one in its sequence; WidgetType_Undefined at
        /// either end or where there is no sequence.
        /// </summary>
        public WidgetType GetWidgetType(WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType currentType, bool next)
        {
            List<WidgetType> sequence;
            if (!widgetSequences.TryGetValue(new KeyValuePair<WidgetWorkflow, WidgetCategory>(wdWorkflow, wdCategory), out sequence) || sequence == null)
                return WidgetType.WidgetType_Undefined;

            int index = sequence.IndexOf(currentType);
            if (index < 0)
                return WidgetType.WidgetType_Undefined;

            index += next ? 1 : -1;
            if (index < 0 || index >= sequence.Count)
                return WidgetType.WidgetType_Undefined;
            return sequence[index];
        }
    }
}
