/*
 * Builds the operation list for a part from its features: for each feature group it looks up the
 * template's rule operations per feature and adds those that have a work center, then, in a second
 * pass after all regular ones, adds the post-process ones under group id 32000. Only features with
 * ParentChildState 1 produce operations. For method type 1 operations come from the rule table and
 * then get operation group numbers that merge same-work-center operations within a group; any
 * other method type yields one operation per feature with no work center. The XmlData and the
 * distinct group ids are kept in fields so UpdateOperationNumbers can walk the groups in the same
 * order.
 */
using JalviNor;
using JalviNor.Tables;
using System.Collections.Generic;
using System.Linq;

namespace EldaFen
{
    public class PartCreate_GroupOperations
    {
        /// <summary>
        /// Stored by GroupOperations; its features drive both passes.
        /// </summary>
        private XmlData xmlData;
        /// <summary>
        /// Group ids in the order Feature_GetDistinctGroupId returned them; UpdateOperationNumbers
        /// numbers groups in this order, so it must run after GroupOperations sets the field.
        /// </summary>
        private List<int> listGroupId;

        //===========================================================================
        public bool GroupOperations(XmlData setXmlData, string setUserName, string setTemplateName, int setMethodType, int setPartType, ref PartCreate.PartCreateOperation listOperation)
        {
            this.xmlData = setXmlData;
            // The list is cleared first, so earlier contents are discarded even when no group
            // exists and the method returns at once.
            listOperation.MyOperationList.Clear();

            TableTemplateRuleOperation tableTemplateRuleOperation = new TableTemplateRuleOperation();
            
            //get distinct group id
            this.listGroupId = this.xmlData.Feature_GetDistinctGroupId();

            // No groups means an empty operation list and a result of true.
            if (this.listGroupId.Count == 0) { return true; }

            //transfer non-move rule operations to the operations list
            foreach (int groupId in this.listGroupId)
            {
                // Features are visited group by group in listGroupId order, and within a group in
                // MyFeature order.
                foreach (XmlData.Feature item in this.xmlData.MyFeature.Where(n => n.GroupId == groupId))
                {
                    var setFeatureIndex = item.FeatureIndex;
                    var setFeatureType = item.FeatureType;
                    var setRuleGroup = item.RuleGroup;
                    var setFeatureName = item.FeatureName;
                    var setParentChildState = item.ParentChildState;
                    var setParentIndex = item.ParentIndex;
                    var setCombineLikeCount = item.CombineLikeCount;

                    // Features with any other parent/child state add no operations in either pass.
                    if (setParentChildState != 1) { continue; }

                    if (setMethodType == 1)
                    {
                        // The table is refilled for each feature from template name, part type,
                        // the feature's type and its rule group, which ProcessRules evaluates onto
                        // the feature.
                        bool loaded = tableTemplateRuleOperation.FillArray(setTemplateName, setPartType, item.FeatureType, item.RuleGroup);

                        foreach (TableTemplateRuleOperation.RuleOperationList operationItem in tableTemplateRuleOperation.MyRuleOperationList)
                        {
                            var setOperationIndex = operationItem.OperationIndex;
                            var setWorkCenter = operationItem.WorkCenterNumber;
                            var moveOperation = operationItem.MoveToPostProcess;

                            //ignore postprocess operations
                            if (moveOperation) { continue; }

                            //reject if workcenter is blank
                            if (string.IsNullOrEmpty(setWorkCenter)) { continue; }

                            // Each kept operation is added in table order for this feature, under
                            // its feature's group id.
                            listOperation.Add(groupId, setFeatureIndex, setFeatureType, setRuleGroup, setOperationIndex, false, setFeatureName, setWorkCenter, 0, false, setParentChildState, setParentIndex, setCombineLikeCount);
                        }
                    }
                    else
                    {
                        //create one assembly operation
                        listOperation.Add(groupId, setFeatureIndex, setFeatureType, setRuleGroup, 0, false, setFeatureName, string.Empty, 1, false, setParentChildState, setParentIndex, setCombineLikeCount);
                    }
                }
            }

            //transfer move rule operations to the operations list
            foreach (int groupId in this.listGroupId)
            {
                // The second pass repeats the group walk but keeps only post-process operations,
                // so these are added only after every regular operation.
                foreach (XmlData.Feature item in this.xmlData.MyFeature.Where(n => n.GroupId == groupId))
                {
                    var setFeatureIndex = item.FeatureIndex;
                    var setFeatureType = item.FeatureType;
                    var setRuleGroup = item.RuleGroup;
                    var setFeatureName = item.FeatureName;
                    var setParentChildState = item.ParentChildState;
                    var setParentIndex = item.ParentIndex;
                    var setCombineLikeCount = item.CombineLikeCount;

                    // Only method type 1 has post-process operations; for other types this pass
                    // adds nothing.
                    if (setMethodType != 1) { continue; }

                    bool loaded = tableTemplateRuleOperation.FillArray(setTemplateName, setPartType, item.FeatureType, item.RuleGroup);

                    if (setParentChildState != 1) { continue; }

                    foreach (TableTemplateRuleOperation.RuleOperationList operationItem in tableTemplateRuleOperation.MyRuleOperationList)
                    {
                        var setOperationIndex = operationItem.OperationIndex;
                        var setWorkCenter = operationItem.WorkCenterNumber;
                        var moveOperation = operationItem.MoveToPostProcess;

                        //accept only postprocess operations
                        if (!moveOperation) { continue; }

                        //reject if workcenter is blank
                        if (string.IsNullOrEmpty(setWorkCenter)) { continue; }

                        // Post-process operations all share group id 32000 instead of their
                        // feature's group id, and pass true where regular operations pass false.
                        listOperation.Add(32000, setFeatureIndex, setFeatureType, setRuleGroup, setOperationIndex, false, setFeatureName, setWorkCenter, 0, true, setParentChildState, setParentIndex, setCombineLikeCount);
                    }
                }
            }

            // Numbering only applies to rule-table operations; for other method types the values
            // passed to Add stand.
            if (setMethodType == 1)
            {
                UpdateOperationNumbers(ref listOperation);
            }

            return true;
        }

        //===========================================================================
        private void UpdateOperationNumbers(ref PartCreate.PartCreateOperation listOperation)
        {
            // The counter runs across all groups, so numbers are unique for the whole part rather
            // than restarting per group.
            int operationGroup = 0;

            //give unique number to each non-separate operation group
            foreach (int setGroupId in this.listGroupId)
            {
                // Each pass scans the whole list for operations of one group; operations whose
                // group id is not in listGroupId, such as those under 32000 unless a feature group
                // has that id, keep the operation group they were added with.
                for (int cindex = 0; cindex < listOperation.MyOperationList.Count; cindex++)
                {
                    var currGroupId = listOperation.MyOperationList[cindex].GroupId;
                    var currWorkCenter = listOperation.MyOperationList[cindex].WorkCenter;
                    var currKeepSeparate = listOperation.MyOperationList[cindex].KeepSeparate;

                    if (setGroupId != currGroupId) { continue; }

                    // A keep-separate operation always opens a new group.
                    if (currKeepSeparate)
                    {
                        ++operationGroup;
                        listOperation.MyOperationList[cindex].OperationGroup = operationGroup;
                    }
                    else
                    {
                        // Looks back for the first earlier operation in the same group with the
                        // same work center, ignoring case, that is not kept separate, and reuses
                        // its number; earlier operations of this group were numbered in this same
                        // pass. Example: work centers A, B, a in group 5 with the counter at 0 get
                        // 1, 2 and 1; an A in the next group gets 3.
                        for (int pindex = 0; pindex < cindex; pindex++)
                        {
                            var prevGroupId = listOperation.MyOperationList[pindex].GroupId;
                            var prevWorkCenter = listOperation.MyOperationList[pindex].WorkCenter;
                            var prevKeepSeparate = listOperation.MyOperationList[pindex].KeepSeparate;

                            var setOperationGroup = listOperation.MyOperationList[pindex].OperationGroup;

                            if (setGroupId != prevGroupId) { continue; }
                            if (string.Compare(currWorkCenter, prevWorkCenter, System.StringComparison.OrdinalIgnoreCase) != 0) { continue; }
                            if (prevKeepSeparate) { continue; }

                            listOperation.MyOperationList[cindex].OperationGroup = setOperationGroup;
                            break;
                        }

                        // A new number is taken only if the operation group is still 0, so this
                        // relies on operations arriving with 0 when no earlier match exists.
                        if (listOperation.MyOperationList[cindex].OperationGroup == 0)
                        {
                            ++operationGroup;
                            listOperation.MyOperationList[cindex].OperationGroup = operationGroup;
                        }
                    }
                }
            }
        }
    }
}
