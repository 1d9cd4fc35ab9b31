/*
 * Keeps the instances of one analysed rule for a document and shows them two ways: as a tree of
 * heading roots (recommendation, alert, ignored) in `roots`, and as a flat filtered list built
 * from `instanceCollection`. Hints from the widget manager arrive through `OnUpdate`. A populate
 * hint rebuilds both lists through `PopulateInstances` and picks a selection, and ignore or
 * unignore hints change `IsIgnored`, make sure a matching root exists, prune empty roots and move
 * the selection on with `SelectNextInstance`. Selection is kept as `IsSelected` flags on shared
 * `Instance` objects plus `selectedinstance` and `LastUsedIndex`. Highlighting is never drawn
 * here; it is sent back to the widget manager as `HINT_HIGHLIGHT_ITEM_COMMAND` with parallel lists
 * of instance IDs and rule IDs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GUI.Interface;
using GUI.HelperClasses;
using GuiFramework.RefDefinitions;
using GUI.View;
using GUI.Properties;
namespace GUI.ViewModels
{
    /// <summary>
    /// View model for the instance list widget; `DocID` and `NotifyPropertyChanged` come from
    /// `BaseWidgetControlVM`, and every lookup of the app, widget manager or data model is keyed by
    /// that `DocID`.
    /// </summary>
    class InstancesListVM : BaseWidgetControlVM
    {
        /// <summary>
        /// Heading roots of the tree; the code treats `roots[0].GetOriginalList()` as the full,
        /// unfiltered instance list, so several methods need at least one root to exist.
        /// </summary>
        List<InstanceListRoot> roots;

        /// <summary>
        /// Backing field for `VMInstanceOption`.
        /// </summary>
        InstanceOptionsVM vminstanceOption;

        /// <summary>
        /// Options window made visible by `SelectInstancesOnShiftKey`; it is not assigned in this
        /// class, so it must be set from outside before a shift selection runs without an execution
        /// error.
        /// </summary>
        public GUI.View.InstanceOptions optionsWindow;

        /// <summary>
        /// Backing field of `selectedInstance`; `OnUpdate` writes it directly, which skips the
        /// change hint and the `LastUsedIndex` update that the property setter performs.
        /// </summary>
        Instance selectedinstance;
        /// <summary>
        /// Setting this stores the instance, tells other widgets its details through
        /// `HINT_INSTANCE_CHANGED`, and records its position in the filtered list as
        /// `LastUsedIndex`, which `SelectNextInstance` and shift selection use as their anchor.
        /// </summary>
        public Instance selectedInstance
        {
            get
            {
                return selectedinstance;
            }
            set
            {
                selectedinstance = value;

                // When no widget manager exists for the document, no hint is sent but the index
                // bookkeeping below still runs.
                GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

                if (widgetMgr != null && selectedInstance != null)
                {
                    // An unanalysed instance gets a fixed resource message instead of the text
                    // computed by `GetInstanceAdditionalInfo`.
                    if (selectedInstance.IsUnanalyzed)
                        widgetMgr.OnUpdate(new Hint(HintType.HINT_INSTANCE_CHANGED),
                                       new object[] { Resources.UnanalysedInstanceDetailsMsg, Resources.LabelFailedInstanceDesc });
                    else
                        widgetMgr.OnUpdate(new Hint(HintType.HINT_INSTANCE_CHANGED),
                                       new object[] { UtilityHelper.GetInstanceAdditionalInfo(selectedInstance), 
                                        Resources.LabelFailedInstanceDesc });
                }

                // `LastUsedIndex` only moves when the instance is in the current filtered list;
                // otherwise it keeps its previous value. Each read of `Instances` builds a new
                // list, so the index is a position in the recommended, alert, ignored order under
                // the current visibility flags.
                if(selectedinstance != null)
                {
                    if(Instances.Contains(selectedinstance))
                    {
                        LastUsedIndex = Instances.IndexOf(selectedinstance);
                    }
                }
            }
        }
        /// <summary>
        /// The getter returns a new list ordered recommendation, alert, then ignored (the last only
        /// when `IgnoreVisibility` is on) and leaves out roots with no instances, whatever order
        /// `roots` itself is in after `AddRootNode` sorts it.
        /// </summary>
        public List<InstanceListRoot> InstanceListRootNode
        {
            get
            {
                // Heading texts are looked up for this document on every read; here roots match
                // them by exact equality, while `RemoveEmptyRoot` compares them
                // case-insensitively.
                string recommendation = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Recommendation);
                string ignored = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Ignored_Rules);
                string alert = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Alert);
                List<InstanceListRoot> InstanceListTreeRoot = new List<InstanceListRoot>();
                // With no roots an empty list is returned, so bindings always get a non-null
                // value.
                if (roots.Count > 0)
                {
                    InstanceListTreeRoot.AddRange(roots.Where(item => item.NodeString == recommendation
                                                        && item.InstanceList.Count > 0));
                    InstanceListTreeRoot.AddRange(roots.Where(item => item.NodeString == alert
                                                        && item.InstanceList.Count > 0));

                    if (IgnoreVisibility)
                    {
                        InstanceListTreeRoot.AddRange(roots.Where(item => item.NodeString == ignored
                                                            && item.InstanceList.Count > 0));
                    }
                }
                return InstanceListTreeRoot;
            }
            // Clears the selection flag on the outgoing roots before the new list replaces them,
            // then notifies the view.
            set
            {
                roots.ForEach(instRoot => instRoot.IsSelected = false);
                roots = value;
                base.NotifyPropertyChanged("InstanceListRootNode");
            }
        }

        /// <summary>
        /// Unfiltered instances as last assigned through `Instances`; the getter filters a copy of
        /// this on every read.
        /// </summary>
        List<Instance> instanceCollection;

        /// <summary>
        /// Returns a fresh list on every read: visible recommended non-ignored instances, then
        /// visible alert non-ignored ones, then ignored ones, all limited to those passing
        /// `IsFilteredByRF`. For example, with `[A alert, B recommended, C ignored]` and everything
        /// visible it returns `[B, A, C]`, and with alerts hidden `[B, C]`. Flags set on elements
        /// stick because the objects are shared, but adding to or removing from the returned list
        /// changes nothing stored.
        /// </summary>
        public List<Instance> Instances
        {
            get
            {
                List<Instance> filteredInstances = new List<Instance>();
                {
                    if (instanceCollection.Count > 0)
                    {
                        if (RecommendationVisibility)
                        {
                            filteredInstances.AddRange(instanceCollection.Where(item => item.Filter == RuleFilters.Recommended
                                            && !item.IsIgnored && item.IsFilteredByRF));
                        }

                        if (AlertVisibility)
                        {
                            filteredInstances.AddRange(instanceCollection.Where(item => item.Filter == RuleFilters.Alert
                                            && !item.IsIgnored && item.IsFilteredByRF));
                        }

                        // Ignored instances are taken whatever their `Filter` value, so an ignored
                        // alert appears only in this group.
                        if (IgnoreVisibility)
                        {
                            filteredInstances.AddRange(
                                instanceCollection.Where(item => item.IsIgnored && item.IsFilteredByRF));
                        }
                    }

                    return filteredInstances;
                }
            }
            // Stores the given list reference itself, so later changes the caller makes to that
            // list show up in the next read.
            set
            {
                instanceCollection = value;
                base.NotifyPropertyChanged("Instances");
            }
        }

        /// <summary>
        /// Plain accessor; nothing in this class reads the options view model.
        /// </summary>
        public InstanceOptionsVM VMInstanceOption
        {
            get
            {
                return vminstanceOption;
            }
            set
            {
                vminstanceOption = value;
            }
        }
        bool bRecomVisibility;
        bool bAlertVisibility;
        bool bIgnoreVisibility;
        /// <summary>
        /// Backing field for `IsTreeView`.
        /// </summary>
        bool bIsTreeview;
        /// <summary>
        /// Index in the filtered `Instances` list of the last instance set through
        /// `selectedInstance`; `PopulateInstances` resets it to 0.
        /// </summary>
        int LastUsedIndex;
        /// <summary>
        /// Filter toggle for recommended instances; changing it re-raises both list properties and
        /// reselects.
        /// </summary>
        public bool RecommendationVisibility
        {
            get
            {
                return bRecomVisibility;
            }
            set
            {
                bRecomVisibility = value;
                base.NotifyPropertyChanged("InstanceListRootNode");
                base.NotifyPropertyChanged("Instances");
                // `HighlightFirstInstance` clears every selection and selects the first visible
                // instance, so toggling a filter drops the user's current selection.
                HighlightFirstInstance();
            }
        }
        public bool AlertVisibility
        {
            get
            {
                return bAlertVisibility;
            }
            set
            {
                bAlertVisibility = value;
                base.NotifyPropertyChanged("AlertVisibility");
                base.NotifyPropertyChanged("InstanceListRootNode");
                base.NotifyPropertyChanged("Instances");
                HighlightFirstInstance();
            }
        }
        /// <summary>
        /// Affects both views: the tree gains or loses the ignored root, and the flat list gains or
        /// loses ignored instances.
        /// </summary>
        public bool IgnoreVisibility
        {
            get
            {
                return bIgnoreVisibility;
            }
            set
            {
                bIgnoreVisibility = value;
                base.NotifyPropertyChanged("IgnoreVisibility");
                base.NotifyPropertyChanged("InstanceListRootNode");
                base.NotifyPropertyChanged("Instances");
                HighlightFirstInstance();
            }

        }
        /// <summary>
        /// Returns early when the value is unchanged, so setting the same mode again raises no
        /// notifications.
        /// </summary>
        public bool IsTreeView
        {
            get
            {
                return bIsTreeview;
            }
            set
            {
                if (bIsTreeview == value)
                    return;
                bIsTreeview = value;
                base.NotifyPropertyChanged("InstanceListRootNode");
                base.NotifyPropertyChanged("Instances");
                base.NotifyPropertyChanged("IsTreeView");
            }
        }

        /// <summary>
        /// Set from the rule's execution status when a populate hint arrives; while true, shift
        /// selection does not show the options window.
        /// </summary>
        private bool isExecutionError;
        public bool IsExecutionError
        {
            get
            {
                return isExecutionError;
            }
            set
            {
                isExecutionError = value;
            }
        }
        /// <summary>
        /// The two lists must exist before the visibility setters run, because each setter calls
        /// `HighlightFirstInstance`, which reads `Instances` and can clear flags on
        /// `instanceCollection` and `roots`.
        /// </summary>
        public InstancesListVM()
            : base()
        {
            roots = new List<InstanceListRoot>();
            instanceCollection = new List<Instance>();
            RecommendationVisibility = true;
            AlertVisibility = true;
            IgnoreVisibility = true;
            // The backing field starts false, so this assignment passes the unchanged-value check
            // and raises the notifications.
            IsTreeView = true;
            LastUsedIndex = 0;
            isExecutionError = false;

            // Starts cleared; the ignore paths set it while they rebuild the lists.
            IsIgnoreInstanceInProgress = false;
        }
        /// <summary>
        /// Removes roots with no instances, except that an empty root whose heading is currently
        /// hidden is kept. For example, an empty recommendation root is removed while
        /// `RecommendationVisibility` is true and kept while it is false. An empty root whose
        /// heading matches none of the three texts is always removed.
        /// </summary>
        private void RemoveEmptyRoot(List<InstanceListRoot> listOrRoots)
        {
            string recommendation = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Recommendation);
            string ignored = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Ignored_Rules);
            string alert = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Alert);

            for (int index = 0; index < listOrRoots.Count; index++)
            {
                if (listOrRoots[index].InstanceList.Count == 0)
                {
                    if (String.Compare(listOrRoots[index].NodeString, recommendation, true) == 0 && !RecommendationVisibility)
                        continue;
                    if (String.Compare(listOrRoots[index].NodeString, ignored, true) == 0 && !IgnoreVisibility)
                        continue;
                    if (String.Compare(listOrRoots[index].NodeString, alert, true) == 0 && !AlertVisibility)
                        continue;

                    listOrRoots.RemoveAt(index);
                    // Steps back after `RemoveAt` so the root that shifted into this slot is also
                    // checked.
                    index--;
                }
            }
        }

        /// <summary>
        /// Adds a root for the heading of the instance's current state, built from the first root's
        /// original list, then re-sorts all roots by heading text; this needs at least one existing
        /// root.
        /// </summary>
        public void AddRootNode(Instance inInstance)
        {
            if (inInstance == null)
                return;

            List<Instance> totalInstanceList = roots[0].GetOriginalList();
            InstanceListRoot listRootInst = new InstanceListRoot(totalInstanceList, DocID);
            // `GetHeadNodeString` returns null for an instance that is neither ignored,
            // recommended nor alert, and the new root then has a null heading.
            listRootInst.NodeString = GetHeadNodeString(inInstance);
            this.roots.Add(listRootInst);
            this.roots = this.roots.OrderBy(rootNode => rootNode.NodeString).ToList<InstanceListRoot>();
        }
        /// <summary>
        /// Ignore the instances which has the same instancetooltop as input instance
        /// </summary>
        public void IgnoreSimilarInstances(Instance instanceToRef)
        {
            // A null instance leaves everything unchanged.
            if (instanceToRef == null)
                return;

            // The caller has already set the instance's new `IsIgnored` value, so the heading
            // looked up here is the group the instance is moving into; a root for it is added only
            // when missing.
            string strTitle = GetHeadNodeString(instanceToRef);
            bool isRootAvailable = false;
            foreach (InstanceListRoot root in roots)
            {
                if (root.NodeString == strTitle)
                {
                    isRootAvailable = true;
                    break;
                }
            }
            if (!isRootAvailable)
                AddRootNode(instanceToRef);

            List<Instance> totalInstanceList = roots[0].GetOriginalList();
            // Every instance in the full list whose tooltip compares equal to the reference
            // instance's tooltip receives its `IsIgnored` value, including the reference instance
            // itself when it is in that list.
            List<Instance> listOfUpatedInst = totalInstanceList.Where(item => item.InstanceToolTip.CompareTo(instanceToRef.InstanceToolTip) == 0).ToList<Instance>();

            if (listOfUpatedInst != null)
            {
                foreach (Instance inst in listOfUpatedInst)
                    inst.IsIgnored = instanceToRef.IsIgnored;
            }

            // Replaces `roots` with a new list object that holds the same root nodes.
            List<InstanceListRoot> tempRoots = new List<InstanceListRoot>(roots);
            roots = tempRoots;

            // Only `Instances` is notified here; `OnUpdate` prunes empty roots and notifies the
            // tree once, after all instances are processed.
            IsIgnoreInstanceInProgress = true;

            base.NotifyPropertyChanged("Instances");
        }
        /// <summary>
        /// Does not change `IsIgnored` itself; the instances must already carry their new state. It
        /// makes sure a root exists for the first instance's heading, prunes empty roots and
        /// notifies both views.
        /// </summary>
        public void IgnoreInstance(List<Instance> listInstancesToIgnore)
        {
            // A null or empty list does nothing.
            if (listInstancesToIgnore == null || listInstancesToIgnore.Count <= 0)
                return;

            // Only the first instance's heading is checked, so a batch mixing ignored and
            // non-ignored instances gets a root for the first one's group only.
            string strTitle = GetHeadNodeString(listInstancesToIgnore.FirstOrDefault());

            bool isRootAvailable = false;
            foreach (InstanceListRoot root in roots)
            {
                if (root.NodeString == strTitle)
                {
                    isRootAvailable = true;
                    break;
                }
            }
            if (!isRootAvailable)
            {
                AddRootNode(listInstancesToIgnore.FirstOrDefault());
            }

            List<InstanceListRoot> tempRoots = new List<InstanceListRoot>(roots);
            roots = tempRoots;
            RemoveEmptyRoot(roots);
            IsIgnoreInstanceInProgress = true;
            base.NotifyPropertyChanged("InstanceListRootNode");
            base.NotifyPropertyChanged("InstanceList");
            base.NotifyPropertyChanged("Instances");

        }
        public override void Cleanup()
        {

        }
        /// <summary>
        /// Rebuilds the tree and flat list from one rule's instances, then chooses what to select:
        /// the instance remembered in the data model if it still passes `IsFilteredByRF`, otherwise
        /// every visible instance when Ctrl was held, otherwise the first visible one.
        /// </summary>
        private void PopulateInstances(List<Instance> listInstances, bool isCtrlPressed)
        {
            string recommendation = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Recommendation);
            string ignored = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Ignored_Rules);
            string alert = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Alert);
            // The range and next-selection anchor start from the top of the new list.
            LastUsedIndex = 0;
            // A null list empties both views and selects nothing.
            if (listInstances == null)
            {
                InstanceListRootNode = new List<InstanceListRoot>();
                Instances = new List<Instance>();
                base.NotifyPropertyChanged("InstanceListRootNode");
                base.NotifyPropertyChanged("InstanceList");
                return;
            }

            // All candidate roots are built from the same input list and differ only by heading
            // text.
            InstanceListRoot listRootInst = new InstanceListRoot(listInstances, DocID);
            listRootInst.NodeString = recommendation;

            List<InstanceListRoot> tmpListOfRoot = new List<InstanceListRoot>();
            tmpListOfRoot.Add(listRootInst);

            InstanceListRoot alertListInst = new InstanceListRoot(listInstances, DocID);
            alertListInst.NodeString = alert;
            tmpListOfRoot.Add(alertListInst);

            // The ignored root is added only when the recommendation root's `InstanceList` count
            // differs from the input count; for example 5 input instances and 5 in that root give
            // no ignored root.
            if (listRootInst.InstanceList.Count != listInstances.Count)
            {
                InstanceListRoot ignoredListInst = new InstanceListRoot(listInstances, DocID);
                ignoredListInst.NodeString = ignored;

                tmpListOfRoot.Add(ignoredListInst);
            }
            // Empty roots are dropped before the list is published, except those whose heading is
            // hidden.
            RemoveEmptyRoot(tmpListOfRoot);
            InstanceListRootNode = tmpListOfRoot;
            Instances = listInstances;
            
            // The default candidate is the first instance of the recommendation root.
            Instance newInstSelected = listRootInst.InstanceList.FirstOrDefault();
            Instance newInstanceSelectedOnUpdate = null;
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            // An instance chosen elsewhere and stored in the data model takes precedence when it
            // passes `IsFilteredByRF`.
            Instance userSelectedInstance = dataModel.UserselectedInstance;
            if (userSelectedInstance != null && userSelectedInstance.IsFilteredByRF)
            {
                newInstanceSelectedOnUpdate = userSelectedInstance;
            }
            // When a user-selected rule is recorded, both stored choices are cleared, so the
            // remembered instance is used for this one population only.
            if(dataModel.UserSelectedRule != null)
            {
                dataModel.UserselectedInstance = null;
                dataModel.UserSelectedRule = null;
            }
            // The default candidate gets its selection flags only when no remembered instance
            // takes over.
            if (newInstSelected != null && newInstanceSelectedOnUpdate == null)
                newInstSelected.SetSelectionFlags();

            // Any ignore operation is treated as finished once a fresh population has run.
            IsIgnoreInstanceInProgress = false;

            // Goes through the property setter, so the details hint is sent and `LastUsedIndex`
            // points at the remembered instance before it is highlighted.
            if (newInstanceSelectedOnUpdate != null && newInstanceSelectedOnUpdate.IsFilteredByRF)
            {
                selectedInstance = newInstanceSelectedOnUpdate;
                selectedInstance.SetSelectionFlags();
                HighlightSelectedInstance();
            }
            else if (isCtrlPressed)
                HighlightAllInstances();
            else
                HighlightFirstInstance();
        }
        /// <summary>
        /// Clears all highlighting, then marks every filtered and shown instance in the flat list
        /// as selected and sends one highlight hint whose ID and rule ID lists line up by position;
        /// the hint is sent even when both lists are empty.
        /// </summary>
        private void HighlightAllInstances()
        {
            Instance firstInstanceSelected = null;

            GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            // Without a widget manager or data model nothing changes, not even the selection
            // flags.
            if (widgetMgr == null || dataModel == null)
                return;
            ClearInstanceHighlight();
            if (widgetMgr != null && Instances != null && Instances.Count > 0)
            {
                List<string> lstInstIDs = new List<string>();
                List<int> lstRuleIDs = new List<int>();
                for (int index = 0; index < Instances.Count; index++)
                {
                    if (Instances[index].IsFilteredByRF && Instances[index].ShowInstance)
                    {
                        if (!Instances[index].IsSelected)
                            Instances[index].IsSelected = true;
                        firstInstanceSelected = Instances[index];
                        lstInstIDs.Add(Instances[index].InstanceID);
                        lstRuleIDs.Add(Instances[index].RuleID);
                    }
                }
                widgetMgr.OnUpdate(new Hint(HintType.HINT_HIGHLIGHT_ITEM_COMMAND),
                                            new object[] { lstInstIDs, lstRuleIDs, false });

                if (firstInstanceSelected != null)
                {
                }
            }

        }
        /// <summary>
        /// Reports whether the populate hint carries the same instance IDs, in the same order, as
        /// the full list already loaded, so `OnUpdate` can skip rebuilding. For example, loaded
        /// `[a, b]` against `[a, b]` gives true, against `[b, a]` false, and differing counts
        /// false. With two empty lists the loop never runs and the result is false, so an empty
        /// rule is always repopulated.
        /// </summary>
        public bool IsSameInstancesPopulated(params object[] hintData)
        {
            bool isSameInstancesPopulated = false;
            if (roots == null || roots.Count == 0)
                return isSameInstancesPopulated;
            if (hintData == null || hintData.Length == 0)
                return isSameInstancesPopulated;
            // The hint's second element is expected to be an object array whose first element is
            // the `Rule`.
            object[] wData = hintData[1] as object[];
            if (wData == null || wData.Count() < 1)
                return isSameInstancesPopulated;

            Rule treeRule = wData[0] as Rule;

            if (treeRule == null || treeRule.Instances == null)
                return false;

            List<Instance> treeInstances = treeRule.Instances;

            if (treeInstances != null)
            {
                List<Instance> instancesSelected = roots[0].GetOriginalList();
                if (instancesSelected != null)
                {
                    if (treeInstances.Count != instancesSelected.Count)
                        return false;
                    for (int index = 0; index < treeInstances.Count; index++)
                    {
                        isSameInstancesPopulated = true;
                        if (treeInstances[index].InstanceID.CompareTo(instancesSelected[index].InstanceID) != 0)
                        {
                            isSameInstancesPopulated = false;
                            break;
                        }
                    }
                }
            }
            return isSameInstancesPopulated;
        }
        /// <summary>
        /// Dispatches widget manager hints; hint types not handled here are ignored.
        /// </summary>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            HintType hType = hint.GetHint();
            switch (hType)
            {
                // A populate hint needs at least two entries. The selection field is cleared
                // directly, so no change hint is sent for the old instance.
                case HintType.HINT_POPULATE_ASSEMBLY_INSTANCES:
                    if (IsSameInstancesPopulated(hintData))
                        return;
                    if (hintData.GetLength(0) < 2)
                        break;
                    selectedinstance = null;
                    if (hintData == null || hintData.Length == 0)
                        return;
                    object[] wData = hintData[1] as object[];
                    List<Instance> listInstances = null;
                    if (wData != null && wData.Count() >= 1)
                    {
                        Rule oRule = wData[0] as Rule;
                        // `IsExecutionError` is only updated when the hint holds a rule with an
                        // instance list; otherwise it keeps its previous value.
                        if (oRule != null && oRule.Instances != null)
                        {
                            listInstances = oRule.Instances;
                            if (ViewHelper.IsRuleFailedToExecute(oRule.ExecutionStatus))
                            {
                                IsExecutionError = true;
                            }
                            else
                            {
                                IsExecutionError = false;
                            }
                        }
                    }
                    // A second element in the data array, when present, must be a boxed bool that
                    // says whether Ctrl was held.
                    bool isCtrlHit = wData.Count() > 1 ? (bool)wData[1] : false;
                    PopulateInstances(listInstances, isCtrlHit);
                    // The selection field is set directly to the first instance flagged as
                    // selected after population, without the setter's hint or index update.
                    if (listInstances != null && listInstances.Count > 0)
                        selectedinstance = listInstances.FirstOrDefault(itr => itr.IsSelected == true);

                    // No heading root is left selected after repopulating.
                    foreach (var item in InstanceListRootNode)
                        item.IsSelected = false;

                    base.NotifyPropertyChanged("InstanceListRootNode");
                    base.NotifyPropertyChanged("InstanceList");
                    break;

                // Both ignore hints carry a `List<Instance>` as the first element of the second
                // hint entry; the instances are regrouped, selection moves to the next item, and
                // the in-progress flag is cleared again.
                case HintType.HINT_IGNORE_SELECTED_INSTANCES:
                case HintType.HINT_IGNORE_SELECTED_INSTANCES_IN_LIST:
                    if (hintData == null || hintData.GetLength(0) < 2)
                        return;
                    object[] data = hintData[1] as object[];
                    if (data == null || data.GetLength(0) < 1)
                        return;
                    List<Instance> instancesToIgnore = data[0] as List<Instance>;

                    if (instancesToIgnore == null)
                        return;
                    IgnoreInstance(instancesToIgnore);
                    SelectNextInstance();
                    IsIgnoreInstanceInProgress = false;
                    break;
                // Each listed instance is set ignored for the ignore hint and unignored for the
                // unignore hint, then `IgnoreSimilarInstances` spreads that state to every
                // instance with the same tooltip.
                case HintType.HINT_IGNORE_SIMILARINSTANCES:
                case HintType.HINT_UNIGNORE_SIMILARINSTANCES:
                    if (hintData != null && hintData.GetLength(0) >= 2)
                    {
                        object[] wData1 = hintData[1] as object[];

                        if (wData1 == null || wData1.GetLength(0) < 1)
                            return;

                        List<Instance> instancesToIgnoreForRules = wData1[0] as List<Instance>;

                        if (instancesToIgnoreForRules == null)
                            return;
                        foreach(Instance inst in instancesToIgnoreForRules)
                        {
                            inst.IsIgnored = hType == HintType.HINT_IGNORE_SIMILARINSTANCES;
                            IgnoreSimilarInstances(inst);
                        }
                        // Empty roots are pruned once, after every instance in the batch has been
                        // processed.
                        RemoveEmptyRoot(roots);
                        IsIgnoreInstanceInProgress = true;
                        base.NotifyPropertyChanged("InstanceListRootNode");
                        base.NotifyPropertyChanged("InstanceList");
                        SelectNextInstance();
                    }
                    break;
                // Loads the instance list carried by a failure hint without a Ctrl selection; a
                // null list empties both views.
                case HintType.HINT_ANALYSIS_RESULTS_LOAD_FAIL:
                    object[] failedToLoadHintData = hintData[1] as object[];
                    if (failedToLoadHintData == null || failedToLoadHintData.GetLength(0) < 1)
                        return;
                    List<Instance> data1 = failedToLoadHintData[0] as List<Instance>;

                    PopulateInstances(data1, false);
                    base.NotifyPropertyChanged("InstanceList");
                    base.NotifyPropertyChanged("InstanceListRootNode");
                    break;

                default:
                    break;

            }
        }

        /// <summary>
        /// Clears the selection on every selected instance in the full list except `currentSel`;
        /// does nothing when no root exists.
        /// </summary>
        public void ClearSelection(Instance currentSel)
        {
            if (roots.Count == 0)
                return;
            List<Instance> instancesSelected = roots[0].GetOriginalList();
            if (instancesSelected == null)
                return;
            foreach (Instance item in instancesSelected)
            {
                if (currentSel != item)
                {
                    if (item.IsSelected == true)
                        item.ClearSelection(true);
                }
            }
        }
        /// <summary>
        /// Only instances in the current filtered list are cleared; filtered-out instances keep
        /// their flags, unlike `ClearItemsSelection`.
        /// </summary>
        public void ClearInstanceSelection()
        {
            if (Instances != null)
            {
                Instances.ForEach(inst => inst.IsSelected = false);
            }
        }
        /// <summary>
        /// Only the roots the getter returns are cleared, which leaves out empty roots and a hidden
        /// ignored root.
        /// </summary>
        public void ClearInstanceRootSelection()
        {
            if (InstanceListRootNode != null)
            {
                InstanceListRootNode.ForEach(instroot => instroot.IsSelected = false);
            }
        }
        /// <summary>
        /// Highlights the instances of `selectedRootNode` when that root is selected, otherwise
        /// every selected instance in the full list. It does nothing if the data model or document
        /// for this `DocID` is missing.
        /// </summary>
        public void FillHighLightList(InstanceListRoot selectedRootNode)
        {
            List<string> lstInstIDs = new List<string>();
            List<int> lstRuleIDs = new List<int>();
            if (lstInstIDs == null)
                return;

            List<Instance> instancesToBeHighlighted = null;
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null)
                return;

            GuiFramework.DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (docMgr == null)
                return;
            if (selectedRootNode != null && selectedRootNode.IsSelected)
                instancesToBeHighlighted = selectedRootNode.InstanceList;
            else
            {
                if (roots == null || roots.Count == 0)
                    return;
                List<Instance> totalInstanceList = roots[0].GetOriginalList();
                if (totalInstanceList == null)
                    return;
                instancesToBeHighlighted = totalInstanceList.Where(item => item.IsSelected).ToList<Instance>();

            }
            if (instancesToBeHighlighted == null)
                return;

            foreach (Instance tempInst in instancesToBeHighlighted)
            {
                lstInstIDs.Add(tempInst.InstanceID);
                lstRuleIDs.Add(tempInst.RuleID);
            }

            GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(HintType.HINT_HIGHLIGHT_ITEM_COMMAND),
                                            new object[] { lstInstIDs, lstRuleIDs, false });
        }
        /// <summary>
        /// Moves the selection after an ignore. For example, with 5 filtered instances of which 2
        /// are ignored, the instance at index 2 that was just ignored and `LastUsedIndex` 2, the
        /// count of non-ignored instances minus one is 2, so index 2 is selected again. At index 4
        /// the same case wraps to 0, and a non-ignored selection at the last index also wraps to 0.
        /// </summary>
        public void SelectNextInstance()
        {
            if (Instances == null || Instances.Count == 0)
                return;
            int LastSelectableIndex = Instances.Where(instance => !instance.IsIgnored).Count() - 1;
            int LastIndex = Instances.Count() - 1;
            // All selection flags are cleared whenever the anchor is still inside the list.
            if (LastUsedIndex <= LastIndex)
            {
                ClearItemsSelection();
            }
            // When several instances are selected, the one after the last selected is chosen,
            // wrapping to index 0 after the end.
            if (Instances.Where(instance => instance.IsSelected).Count() > 1)
            {
                Instance instances = Instances.Where(instance => instance.IsSelected).Last();
                if (Instances.Contains(instances))
                {
                    int indexOfLastInst = Instances.IndexOf(instances);
                    if (indexOfLastInst < LastIndex)
                    {
                        SelectInstance(indexOfLastInst + 1);
                    }
                    else
                    {
                        SelectInstance(0);
                    }
                }
            }
            // If the filtered list shrank below the anchor, for example because ignored instances
            // are hidden, selection stops here without any highlight.
            if (LastUsedIndex > LastIndex)
                return;
            if (selectedinstance != null && selectedinstance.IsIgnored)
            {
                if (LastUsedIndex <= LastSelectableIndex)
                {
                    SelectInstance(LastUsedIndex);
                }
                else
                {
                    if (Instances.Where(instance => !instance.IsIgnored).Count() > 0)
                    {
                        SelectInstance(0);
                    }
                    else if (LastUsedIndex <= LastIndex)
                    {
                        SelectInstance(LastUsedIndex);
                    }
                }
            }
            else
            {
                // The next index is selected when it exists, otherwise selection wraps to the
                // first instance.
                if (LastUsedIndex + 1 <= LastIndex)
                {
                    if (Instances[LastUsedIndex + 1] != null)
                    {
                        SelectInstance(LastUsedIndex + 1);
                    }
                }
                else
                {
                    SelectInstance(0);
                }
            }
            // Sends one highlight hint for whichever instance ended up in `selectedInstance`.
            HighlightSelectedInstance();
        }
        /// <summary>
        /// Selects by position in the filtered list through the property setter, which also moves
        /// `LastUsedIndex`; callers pass indexes no larger than the last index.
        /// </summary>
        private void SelectInstance(int Index)
        {
            if (Instances != null && Instances.Count > 0 && Instances[Index] != null)
            {
                Instances[Index].IsSelected = true;
                selectedInstance = Instances[Index];
            }
        }
        /// <summary>
        /// Sends a highlight hint with one-element ID lists for the current instance; other
        /// highlights are not cleared first.
        /// </summary>
        private void HighlightSelectedInstance()
        {
            if (selectedInstance != null)
            {
                List<string> lstInstIDs = new List<string>();
                List<int> lstRuleIDs = new List<int>();
                lstInstIDs.Add(selectedInstance.InstanceID);
                lstRuleIDs.Add(selectedInstance.RuleID);
                GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                    widgetMgr.OnUpdate(new Hint(HintType.HINT_HIGHLIGHT_ITEM_COMMAND), new object[] { lstInstIDs, lstRuleIDs, false });
            }
        }
        /// <summary>
        /// Sends one highlight hint for every selected instance in the filtered list; the lists may
        /// be empty.
        /// </summary>
        public void HighlightSelectedInstances()
        {
            List<string> lstInstIDs = new List<string>();
            List<int> lstRuleIDs = new List<int>();
            foreach (Instance item in Instances)
            {
                if (item.IsSelected)
                {
                    lstInstIDs.Add(item.InstanceID);
                    lstRuleIDs.Add(item.RuleID);
                }
            }
            GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(HintType.HINT_HIGHLIGHT_ITEM_COMMAND), new object[] { lstInstIDs, lstRuleIDs, false });

        }
        /// <summary>
        /// Clears flags on the whole unfiltered collection and on all roots without sending any
        /// hint, unlike `ClearInstanceHighlight`.
        /// </summary>
        private void ClearItemsSelection()
        {
            if (instanceCollection != null)
            {
                foreach (Instance inst in instanceCollection)
                {
                    inst.IsSelected = false;
                }
            }
            if (roots != null)
                roots.ForEach(instRoot => instRoot.IsSelected = false);
        }
        /// <summary>
        /// Selects the range between the anchor `LastUsedIndex` and the clicked instance,
        /// inclusive; the first loop runs only when the click is at or after the anchor and the
        /// second only when it is at or before it. For example, anchor 2 and a click at 5 select 5,
        /// 4, 3 and 2. The anchor itself does not move.
        /// </summary>
        public void SelectInstancesOnShiftKey(Instance currentInstance)
        {
            if (currentInstance != null)
            {
                ClearInstanceSelection();
                int CurrentIndex = Instances.IndexOf(currentInstance);
                if (CurrentIndex < Instances.Count)
                {
                    for (int i = CurrentIndex; i >= LastUsedIndex; i--)
                        Instances[i].IsSelected = true;
                    for (int i = CurrentIndex; i <= LastUsedIndex; i++)
                        Instances[i].IsSelected = true;
                    HighlightSelectedInstances();
                    // The options window is shown only when the rule did not fail to execute.
                    if (!IsExecutionError)
                        optionsWindow.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Set while ignore operations rebuild the lists and cleared by population or after an
        /// ignore hint finishes; nothing in this class reads it.
        /// </summary>
        public bool IsIgnoreInstanceInProgress;
        /// <summary>
        /// Asks the widget manager, when one exists, to unhide assembly components; the hint
        /// carries no data.
        /// </summary>
        public void UnHideAssemblyComp()
        {
            GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(HintType.HINT_UNHIDE_ASSEMBLY_COMP));


        }
        /// <summary>
        /// Applies the parameter to every stored root, including empty or hidden ones that the
        /// getter leaves out.
        /// </summary>
        public void UpdateSelectedParameter(string sParameter)
        {
            roots.ForEach(r => r.SelectedParameter = sParameter);
        }

        /// <summary>
        /// Gets the head node string that may get displayed on a treeview in a widget.
        /// </summary>
        /// <param name="inInstance">Input instance</param>
        private string GetHeadNodeString(Instance inInstance)
        {
            // Ignored takes precedence over the filter, so an ignored alert is filed under the
            // ignored heading; a null instance or one with neither filter yields null.
            string recommendation = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Recommendation);
            string ignored = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Ignored_Rules);
            string alert = UtilityHelper.getResourceString(base.DocID, GuiConstants.ID_Alert);

            if (inInstance == null)
                return null;

            string strTitle = null;
            if (inInstance.IsIgnored)
                strTitle = ignored;
            else if (inInstance.Filter == RuleFilters.Recommended && !inInstance.IsIgnored)
                strTitle = recommendation;
            else if (inInstance.Filter == RuleFilters.Alert && !inInstance.IsIgnored)
                strTitle = alert;

            return strTitle;
        }

        /// <summary>
        /// Clears all highlighting, then selects the first instance in the filtered list that
        /// passes `IsFilteredByRF` and `ShowInstance`, highlights it and sends its details. For
        /// example, with `[B not shown, A shown]` it picks A. `selectedinstance` and
        /// `LastUsedIndex` are not updated here.
        /// </summary>
        private void HighlightFirstInstance()
        {
            GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (widgetMgr == null || dataModel == null)
                return;
            ClearInstanceHighlight();
            Instance firstInstanceSelected = null;
            if (widgetMgr != null && Instances != null && Instances.Count > 0)
            {
                List<string> lstInstIDs = new List<string>();
                List<int> lstRuleIDs = new List<int>();
                for (int index = 0; index < Instances.Count; index++)
                {
                    if (Instances[index].IsFilteredByRF && Instances[index].ShowInstance)
                    {
                        Instances[index].IsSelected = true;
                        firstInstanceSelected = Instances[index];
                        lstInstIDs.Add(Instances[index].InstanceID);
                        lstRuleIDs.Add(Instances[index].RuleID);
                        break;
                    }
                }
                // The highlight hint is sent even when no instance qualifies, with both lists
                // empty.
                widgetMgr.OnUpdate(new Hint(HintType.HINT_HIGHLIGHT_ITEM_COMMAND),
                                            new object[] { lstInstIDs, lstRuleIDs, false });

                if (firstInstanceSelected != null)
                {
                    if (firstInstanceSelected.IsUnanalyzed)
                        widgetMgr.OnUpdate(new Hint(HintType.HINT_INSTANCE_CHANGED),
                                       new object[] { Resources.UnanalysedInstanceDetailsMsg, Resources.LabelFailedInstanceDesc });
                    else
                        widgetMgr.OnUpdate(new Hint(HintType.HINT_INSTANCE_CHANGED),
                                       new object[] { UtilityHelper.GetInstanceAdditionalInfo(firstInstanceSelected), 
                                        Resources.LabelFailedInstanceDesc });
                }
            }
        }

        /// <summary>
        /// Acts only when a widget manager exists: it clears flags on the whole collection and all
        /// roots, clears the document's status bar message and sends the clear-highlight hint.
        /// </summary>
        public void ClearInstanceHighlight()
        {
            GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                instanceCollection.ForEach(root => root.IsSelected = false);
                roots.ForEach(instRoot => instRoot.IsSelected = false);
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
                if (widgetMgr != null)
                    widgetMgr.OnUpdate(new Hint(HintType.HINT_CLEAR_HIGHLIGHT_ITEM_COMMAND));
            }
        }
    }
}
