using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GUI.Interface;
using System.Windows;
using GUI.HelperClasses;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    /// <summary>
    /// ViewModel for region based filter view
    /// </summary>
    public class RegionBasedFilterVM : INotifyPropertyChanged
    {
        #region data members

        #region Private

        /// <summary>
        /// Object type indicates from where entity has to be selected
        /// </summary>
        private EntitySelectionFrom varEntitySelectionFrom;

        /// <summary>
        /// Selected entity index
        /// </summary>
        private int entityIndex = default(int);

        private Entity selectedentity;

        /// <summary>
        /// Determines whether OK Button is enabled
        /// </summary>
        private bool isOkEnable = default(bool);

        /// <summary>
        /// Determines whether Cancel button is enabled
        /// </summary>
        private bool isCancelEnable = default(bool);

        /// <summary>
        /// Determines whether OK button clicked or not
        /// </summary>
        bool isOkClicked = default(bool);

        #endregion
        /// <summary>
        /// Delete image
        /// </summary>
        public object deleteImage;

        /// <summary>
        /// Determiens whether user is going to select entity or not
        /// </summary>
        private bool isEntitySelectionEnabled = true;

        /// <summary>
        /// Determiens whether delete button is enabled or disabled
        /// </summary>
        private bool isDeleteEnabled = false;

        /// <summary>
        /// Determiens whether Region based filter view control  is visible or not
        /// </summary>
        private bool bRegionBasedFilterVisible = true;

        #endregion
        #region Properties

        /// <summary>
        /// Doc ID
        /// </summary>
        public UIntPtr DocID { get; internal set; }

        private List<Entity> filteredEntities;

       /// <summary>
       /// Selected entities
       /// </summary>
        public List<Entity> selecedEntities;
        #endregion

        /// <summary>
        /// Determines which filter is selected
        /// </summary>
        private RegionBasedFilter_e selectedFilter;

        private bool rButtonsEnabled;

        /// <summary>
        /// Visibilty of part Filter View
        /// </summary>
        public Visibility PartFilterVisibilty { get; set; }

        /// <summary>
        /// Gets flag to indicateds whether DFM Schema can be modified
        /// </summary>
        public bool CanDfmSchemaModify
        {
            get
            {
                // Returns false when no document exists for DocID or while a DFM report is being
                // generated.
                DocumentDataManager document = GUIApp.GetGuiAppInstance().GetDocument(this.DocID);
                return document != null && !document.IsDfmReportGenerationInProgress;
            }
        }
        #region public Methods
        /// <summary>
        /// Constructor for RegionBasedFilterVM
        /// </summary>
        public RegionBasedFilterVM()
        {
            this.deleteImage = @"../Images/Cancel1.png";
            // Assigned through the property so the delete button starts disabled and shows the
            // disabled image.
            EntityIndex = -1;
            varEntitySelectionFrom = EntitySelectionFrom.REGION_BASED_FILTER;
            isOkEnable = false;
            PartFilterVisibilty = Visibility.Collapsed;
            rButtonsEnabled = true;

            //Need to check currentCAD. For Nx and CREO, Region based filter must not come.
            bRegionBasedFilterVisible = ((GUIApp.GetGuiAppInstance().CurrentCadType
               == CADTypes.SOLIDWORKS ||
               GUIApp.GetGuiAppInstance().CurrentCadType
               == CADTypes.CATIA_V5 ||
               GUIApp.GetGuiAppInstance().CurrentCadType
               == CADTypes.CATIA_V5_DMU || // For Dashboard/DU+ DMU mode
               GUIApp.GetGuiAppInstance().CurrentCadType
               == CADTypes.VectorMill) ?
               true : false);

        }
        /// <summary>
        /// Variable is to select entity for instance generation
        /// </summary>
        public EntitySelectionFrom VarEntitySelectionFrom
        {
            get
            {
                return varEntitySelectionFrom;
            }
            set
            {
                varEntitySelectionFrom = value;
                OnPropertyChanged("VarEntitySelectionFrom");
            }
        }

        /// <summary>
        /// Selected instance index
        /// </summary>
        public int EntityIndex
        {
            get
            {
                return entityIndex;
            }
            set
            {
                entityIndex = value;
                // -1 means no entry is selected. Every assignment also re-derives IsDeleteEnabled
                // and, through it, the delete image.
                if (entityIndex == -1)
                    IsDeleteEnabled = false;
                else
                    IsDeleteEnabled = true;
                OnPropertyChanged("EntityIndex");
            }
        }

        public Entity Selectedentity
        {
            get { return selectedentity; }
            set { selectedentity = value; }
        }

        /// <summary>
        /// Determiens whether user is going to select entity or not
        /// </summary>
        public bool IsEntitySelectionEnabled
        {
            get
            {
                return isEntitySelectionEnabled;
            }
            set
            {
                isEntitySelectionEnabled = value;
                OnPropertyChanged("IsEntitySelectionEnabled");
            }
        }

        /// <summary>
        /// Determines whether delete button is enabled or disabled
        /// </summary>
        public bool IsDeleteEnabled
        {
            get
            {
                return isDeleteEnabled;
            }
            set
            {
                isDeleteEnabled = value;
                if (isDeleteEnabled)
                {
                    deleteImage = @"../Images/Cancel.png";
                }
                else
                {
                    deleteImage = @"../Images/Cancel1.png";
                }
                // DeleteImage has no setter, so its change notification has to be raised here
                // whenever the image path is swapped.
                OnPropertyChanged("DeleteImage");
                OnPropertyChanged("IsDeleteEnabled");
            }
        }

        /// <summary>
        /// Delete image
        /// </summary>
        public object DeleteImage
        {
            get
            {
                return deleteImage;
            }
        }

        /// <summary>
        /// Collection of Filtered Entities
        /// </summary>
        public List<Entity> FilteredEntities
        {
            get
            {
                return filteredEntities;
            }
            set
            {
                filteredEntities = value;
                if (filteredEntities != null)
                {
                    // OK is enabled only for a non-null list with at least one entity.
                    if (filteredEntities.Count > 0)
                        IsOkEnable = true;
                    else
                        IsOkEnable = false;
                }
                else
                    IsOkEnable = false;
                OnPropertyChanged("FilteredEntities");
            }
        }
        /// <summary>
        /// Determines visibility of Region based filter
        /// </summary>
        public bool IsRegionBasedFilterVisible
        {
            get
            {
                return bRegionBasedFilterVisible;
            }
            set
            {
                bRegionBasedFilterVisible = value;
                OnPropertyChanged("IsRegionBasedFilterVisible");
            }
        }
        /// <summary>
        /// Variable to determine selceted filter type
        /// </summary>
        public RegionBasedFilter_e SelectedFilter
        {
            get
            {
                return selectedFilter;
            }
            set
            {
                selectedFilter = value;
                // Choosing a filter immediately starts an add. The field must be assigned before
                // AddEntity, because AddEntity reads selectedFilter rather than the property.
                AddEntity();
                OnPropertyChanged("SelectedFilter");
            }
        }

        /// <summary>
        /// Determines whether OK Button is enabled
        /// </summary>
        public bool IsOkEnable
        {
            get
            {
                return isOkEnable;
            }
            set
            {
                isOkEnable = value;
                OnPropertyChanged("IsOkEnable");
            }
        }

        /// <summary>
        /// Determines whether Cancel button is enabled
        /// </summary>
        public bool IsCancelEnable
        {
            get
            {
                return isCancelEnable;
            }
            set
            {
                isCancelEnable = value;
                OnPropertyChanged("IsCancelEnable");
            }
        }
        /// <summary>
        /// Determines whether OK button clicked or not
        /// </summary>
        public bool IsOkClicked
        {
            get
            {
                return isOkClicked;
            }
            set
            {
                // No change notification is raised, so the view does not observe this flag.
                isOkClicked = value;
            }
        }

        /// <summary>
        /// Determines whether radio buttons to be enabled or not  
        /// </summary>
        public bool RButtonsEnabled
        {
            get
            {
                return rButtonsEnabled;
            }
            set
            {
                rButtonsEnabled = value;
                OnPropertyChanged("RButtonsEnabled");
            }
        }

        /// <summary>
        /// Event that is invoked when property value is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies property changed
        /// </summary>
        /// <param name="propertyName">Property name</param>
        public void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Throw an event related to deselection of part or face in part filtering mode
        /// </summary>
        public void StopEntitySelectionInCatia()
        {
            // Only CATIA V5 and its DMU mode get the NONE hint that ends part or face picking.
            if (GUIApp.GetGuiAppInstance().CurrentCadType
             == CADTypes.CATIA_V5 ||
               GUIApp.GetGuiAppInstance().CurrentCadType
             == CADTypes.CATIA_V5_DMU) // For Dashboard/DU+ DMU mode
            {
                var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetManager != null)
                    widgetManager.OnUpdate(new Hint(HintType.ENTITY_SELECTED_FOR_FILTER), RegionBasedFilter_e.NONE);
            }

        }

        /// <summary>
        /// Entity is added  on clicking add button
        /// </summary>
        public void AddEntity()
        {
            var widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // The selection source is reset to this panel before the widget manager is
                // notified.
                VarEntitySelectionFrom = EntitySelectionFrom.REGION_BASED_FILTER;

                // FilteredEntities is read only after this update call and must be non-null by
                // then. With NONE, the selection index is left unchanged.
                widgetManager.OnUpdate(new Hint(HintType.ENTITY_SELECTED_FOR_FILTER), selectedFilter);
                if (selectedFilter != RegionBasedFilter_e.NONE)
                {
                    if (FilteredEntities.Count > 0)
                        EntityIndex = FilteredEntities.Count - 1;
                    else
                        EntityIndex = -1;
                }
                 // The entity count is written to the status bar only for NX.
                 if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.NX)
                {
                    if (!(FilteredEntities.Count < 0))
                    {
                        string statusBarMsg = string.Format(GUI.Properties.Resources.EntitySelectedForFilter, FilteredEntities.Count);
                       GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, statusBarMsg, (int)StatusFlag.STATUS_FLAG_OFF);
                    }
                }
            }
        }
        /// <summary>
        /// Remove Entity method
        /// </summary>
        /// <param name="index">Remove selected Entity collection index </param>
        public void RemoveEntity(int index, EntitySelectionFrom varEntity)
        {
            if (varEntity == EntitySelectionFrom.REGION_BASED_FILTER)
            {
                if (FilteredEntities.Count > 0)
                {
                    if (index >= 0)
                    {
                        // The list is rebuilt instead of edited in place so that assigning it
                        // through FilteredEntities raises the change notification and re-evaluates
                        // IsOkEnable. The index must be below Count, or GetRange throws. For
                        // example, with 5 entries and index 2, entries 0–1 and 3–4 are joined into
                        // a 4-entry list.
                        List<Entity> temp = FilteredEntities.GetRange(0, index);
                        temp.AddRange(FilteredEntities.GetRange(index + 1, FilteredEntities.Count - 1 - index));
                        FilteredEntities = temp;
                        ClearHighlightedData();
                        // After a removal, the selection moves to the last remaining entry. An
                        // empty list gives -1, which disables the delete button.
                        if (FilteredEntities.Count > 0)
                            EntityIndex = FilteredEntities.Count - 1;
                        else
                            EntityIndex = -1;
                    }
                }
            }
        }
        /// <summary>
        /// Remove Entity method
        /// </summary>
        public void RemoveEntities(EntitySelectionFrom varEntity)
        {
            if (varEntity == EntitySelectionFrom.REGION_BASED_FILTER)
            {
                if (selecedEntities.Count > 0)
                {
                    // This works on a copy and assigns it back through the setter, so the bound
                    // view and the OK button state both refresh. List.Remove drops only the first
                    // match, so an entity listed twice loses one copy for each time it appears in
                    // selecedEntities.
                    List<Entity> temp = FilteredEntities.GetRange(0, FilteredEntities.Count);

                    for (int idx = 0; idx < selecedEntities.Count; idx++)
                    {
                        if (temp.Contains(selecedEntities[idx]))
                            temp.Remove(selecedEntities[idx]);
                    }
                    FilteredEntities = temp;
                    ClearHighlightedData();
                    if (FilteredEntities.Count > 0)
                        EntityIndex = FilteredEntities.Count - 1;
                    else
                        EntityIndex = -1;
                }
            }
        }

        /// <summary>
        /// Shows only filtered instances in RuleTreeView
        /// </summary>
        public void FilterInstances()
        {
            // Highlights are cleared even when there is nothing to filter, so stale highlights
            // from an earlier run never remain.
            ClearHighlightedData();
            if (FilteredEntities != null && FilteredEntities.Count > 0)
            {
                GuiDataModel currentDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (currentDataModel != null)
                {
                    // Instances from all rules are flattened once so their filter flags can be
                    // reset together before the new filter is applied.
                    List<Instance> lstInstances = currentDataModel.RulesCollection.SelectMany(itrRule => itrRule.Instances).ToList();
                    List<Rule> rulesList = currentDataModel.RulesCollection;
                    // Records the selected rule and instance on the data model. If several are
                    // selected, the last one in list order wins.
                    foreach (var rule in rulesList)
                    {
                        if (rule.IsSelected)
                        {
                            currentDataModel.UserSelectedRule = rule;
                            foreach (var instance in rule.Instances)
                            {
                                if (instance.IsSelected)
                                {
                                    currentDataModel.UserselectedInstance = instance;
                                }
                            }
                        }
                    }
                    // Every instance starts unfiltered, so the update below decides from scratch
                    // which ones match the picked region.
                    lstInstances.ForEach(itrInstance => itrInstance.IsFilteredByRF = false);

                    WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetManager != null)                        
                        widgetManager.OnUpdate(new Hint(HintType.FILTER_INSTANCES_BY_FILTERED_ENTITIES), currentDataModel.RulesCollection.Where(itrRule => itrRule.ExecutionStatus == DFMRuleStatus_e.DFM_RULE_STATUS_FAIL).ToList(),FilteredEntities,SelectedFilter);
                    // The success message is set whenever a data model exists, whether or not a
                    // widget manager was found.
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgRegionBasedFiletrOk, (int)StatusFlag.STATUS_FLAG_OFF);
                }
            }
        }

        /// <summary>
        /// Clears already highlighted faces
        /// </summary>
        public void ClearHighlightedData()
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                widgetManager.OnUpdate(new Hint(HintType.CLEAR_HIGHLIGHTED_COMPONENT_FACES));
            }
        }

        public void RefreshEntities()
        {
            // This notifies the binding without replacing the list, for cases where the list's
            // contents changed in place. The setter is bypassed, so IsOkEnable is not
            // re-evaluated.
            this.OnPropertyChanged("FilteredEntities");                         
        }
        #endregion
    }
}
