/*
 * Manages the picking of parting-line entities against pull-direction and reference entities for
 * the document given by DocID, exposing the lists, the current index, the delete-button state and
 * the selection-box colours as bindable properties. SetPartingLineSelection starts adding mode and
 * ClearPartingLineSelection ends it; AddEntity and RemoveEntity send hints to the document's
 * WidgetManager, which updates the lists that views read back through SelectEntities. Under
 * MDX_CAD, assigning SelectEntities while adding mode is on and partingLineEntitySelected is set
 * raises ContinuepartingLineEntitySelection. The constructor wires that event to a handler that
 * marks the source as PARTING_LINE and calls AddEntity again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using System.Windows.Media;
using System.Windows;
using GUI.HelperClasses;

namespace GUI.ViewModels
{
    public class PartingLineVM:INotifyPropertyChanged
    {
        private EntitySelectionFrom varEntitySelectionFrom;
        private int partingLineEntityIndex;
        private Entity selectedentity;
        private List<Entity> pullDirectionEntities;
        /// <summary>
        /// Path of the delete-button image; IsPLDeleteEnabled keeps it in step with the delete
        /// state.
        /// </summary>
        public object deleteImage;
        private bool isEntitySelectionEnabled = true;
        private bool isPLDeleteEnabled = false;
        private List<Entity> selectedPartingLines = new List<Entity>();
        private List<Entity> referenceEntity;
        private List<Entity> selectEntities;
        /// <summary>
        /// Index into PullDirectionEntities that RemoveEntity reads; it starts at -1, so it must be
        /// set before any removal.
        /// </summary>
        private int selectedIndex=-1;
        /// <summary>
        /// True from SetPartingLineSelection until ClearPartingLineSelection; it feeds the
        /// fromDesignSense flag in AddEntity and gates the continuation event in the SelectEntities
        /// setter.
        /// </summary>
        public bool partingLineEntityAdding = false;
        private bool partingLineEntitySelected = false;
        #region selection vars
        private SolidColorBrush selectionBorderColorSec = new SolidColorBrush(Colors.LightGray);
        private SolidColorBrush selectionBackgroundPri = new SolidColorBrush(Colors.Transparent);
        private Thickness selectionBorderThicknessPri = new Thickness(1);
        private SolidColorBrush selectionBackgroundSec = new SolidColorBrush(Colors.Transparent);
        private Thickness selectionBorderThicknessSec = new Thickness(1);
        #endregion
        public event EventHandler ContinuepartingLineEntitySelection;

        public PartingLineVM()
        {
            deleteImage = "../Images/Cancel1.png";
            // Routing through the property also disables delete and sets the disabled image, so
            // the view starts in a consistent state.
            PartingLineEntityIndex = -1;
            ContinuepartingLineEntitySelection += OnContinuepartingLineEntitySelection;
        }

        public nuint DocID { get; internal set; }

        /// <summary>
        /// Under sand casting, selection is blocked exactly when one entity is already selected: a
        /// count of 0 gives true, 1 gives false and 2 gives true. For any other process, or when no
        /// model is found for DocID, this is always true. In the sand-casting case selectEntities
        /// must already be assigned.
        /// </summary>
        public Boolean CanSelectEntities
        {
            get
            {
                bool canselect=true;
                GuiDataModel model = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (model != null && model.SelectedProcess == Properties.Resources.SandCasting)
                {
                    canselect = (selectEntities.Count != 1); 
                }

                return canselect;
            }
        }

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

        public int PartingLineEntityIndex
        {
            get
            {
                return partingLineEntityIndex;
            }
            set
            {
                partingLineEntityIndex = value;
                // Only -1 disables delete; any other value enables it.
                if (partingLineEntityIndex == -1)
                    IsPLDeleteEnabled = false;
                else
                    IsPLDeleteEnabled = true;
                OnPropertyChanged("PartingLineEntityIndex");
            }
        }

        /// <summary>
        /// Plain storage with no change notification, so bindings do not see updates to it.
        /// </summary>
        public Entity Selectedentity
        {
            get
            {
                return selectedentity;
            }
            set
            {
                selectedentity = value;
            }
        }
        #region "Parting line entity data"
        public List<Entity> PullDirectionEntities
        {
            get
            {
                return pullDirectionEntities;
            }
            set
            {
                pullDirectionEntities = value;
                OnPropertyChanged("PullDirectionEntities");
            }
        }

        public Boolean IsEntitySelectionEnabled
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

        public Boolean IsPLDeleteEnabled
        {
            get
            {
                return isPLDeleteEnabled;
            }
            set
            {
                isPLDeleteEnabled = value;
                // DeleteImage has no setter, so this setter swaps the image path and raises
                // DeleteImage itself to make the view reload it.
                if (isPLDeleteEnabled)
                {
                    deleteImage = "../Images/Cancel.png";
                }
                else
                {
                    deleteImage = "../Images/Cancel1.png";
                }
                OnPropertyChanged("DeleteImage");
                OnPropertyChanged("IsPLDeleteEnabled");
            }
        }

        public object DeleteImage
        {
            get
            {
                return deleteImage;
            }
        }
        #endregion

        #region new managed
        public List<Entity> ReferenceEntity
        {
            set
            {
                referenceEntity = value;
                OnPropertyChanged("ReferenceEntity");   
            }
            get
            {
                return referenceEntity;
            }
        }

        public List<Entity> SelectEntities
        {
            set
            {
                selectEntities = value;
                OnPropertyChanged("SelectEntities");
                if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.MDX_CAD)
                {
                    // partingLineEntitySelected is cleared before the event is raised, so each
                    // time it is set it leads to one continuation.
                    if (partingLineEntityAdding && partingLineEntitySelected)
                    {
                        partingLineEntitySelected = false;
                        if (ContinuepartingLineEntitySelection != null)
                            ContinuepartingLineEntitySelection(this, EventArgs.Empty);
                    }
                }
            }
            get
            {
                return selectEntities;
            }
        }

        public List<Entity> SelectedPartingLines
        {
            get
            {
                return selectedPartingLines;
            }
            set
            {
                selectedPartingLines = value;
                OnPropertyChanged("SelectedPartingLines");
            }
        }

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region "AddingRemovingEntities"
        /// <summary>
        /// Needs SelectEntities to be assigned, because its count is read after the hint whenever a
        /// WidgetManager exists for DocID.
        /// </summary>
        public void AddEntity()
        {
            WidgetManager wm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wm != null)
            {
                if (this.ReferenceEntity != null && this.ReferenceEntity.Count > 0)
                {
                    var model = GUI.GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GUI.HelperClasses.GuiDataModel;
                    // Under NX_CAD, the main window is shrunk for graphical picking, but only for
                    // injection molding, casting and die casting.
                    if (model != null && GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.NX_CAD && (
                        (model.SelectedProcess == GUI.Properties.Resources.InjectionMolding)
                        || (model.SelectedProcess == GUI.Properties.Resources.Casting)
                        || (model.SelectedProcess == GUI.Properties.Resources.DieCasting)))
                        wm.AppMainWindow.ReduceHeightOnGraphicalSelection();
                    // True when adding mode is on and either no model is found or no import is in
                    // progress.
                    bool fromDesignSense = (model == null || !model.IsImportInProgress) && partingLineEntityAdding;
                    // The hint carries the selection source, the flag and the ID of the first
                    // reference entity only.
                    wm.OnUpdate(new Hint(HintType.HT_PARTINGLINESSELECTED), new object[] { VarEntitySelectionFrom, fromDesignSense, ReferenceEntity[0].EntityID });
                }
                // Blocks the calling thread for one second before SelectEntities is read back.
                System.Threading.Thread.Sleep(1000);

                // Points at the last entity, so three entities give index 2 and enable delete; an
                // empty list gives -1 and disables delete.
                if (SelectEntities.Count > 0)
                    PartingLineEntityIndex = SelectEntities.Count - 1;
                else
                    PartingLineEntityIndex = -1;
            }
            // Raised whether or not a hint was sent, because the selected count that
            // CanSelectEntities depends on may have changed.
            OnPropertyChanged("CanSelectEntities");
        }

        /// <summary>
        /// Acts only when the source is PARTING_LINE. SelectedIndex must be a valid position in
        /// PullDirectionEntities, because that entity's ID goes with every removal hint.
        /// </summary>
        public void RemoveEntity(int index, EntitySelectionFrom varEntity)
        {
            if (varEntity == EntitySelectionFrom.PARTING_LINE && SelectedPartingLines.Count >= 0)
            {
                WidgetManager wm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (wm != null)
                {
                    foreach (Entity selectedEntity in SelectedPartingLines)
                    {
                        // One removal hint is sent per entity in SelectedPartingLines, each
                        // carrying the source name as a string.
                        wm.OnUpdate(new Hint(HintType.HT_REMOVESELPARTINGLINE), new object[] { selectedEntity, varEntity.ToString(), PullDirectionEntities[SelectedIndex].EntityID });
                    }
                    // After the removals, the pull-direction entity itself is reported as
                    // disabled.
                    wm.OnUpdate(new Hint(HintType.HT_PDENTITYDISABLED), new object[] { PullDirectionEntities[SelectedIndex] });
                    // Raises the notification without assigning the property, so bindings reread
                    // the current list instance.
                    OnPropertyChanged("SelectEntities");
                }
            }
            OnPropertyChanged("CanSelectEntities");

        }

        public void ClearHighlightedData()
        {
            WidgetManager wm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wm != null)
            {
                wm.OnUpdate(new Hint(HintType.HT_CLEARHIGHLIGHITEDENTITIES), new object[] { });
            }
        }

        /// <summary>
        /// Re-raises both notifications without replacing the lists, so views pick up contents that
        /// changed inside the same list instances.
        /// </summary>
        public void RefreshEntities()
        {
            OnPropertyChanged("ReferenceEntity");
            OnPropertyChanged("SelectEntities");
        }

        #endregion

        #region SelectionBorders
        public SolidColorBrush SelectionBorderColorSec
        {
            set
            {
                selectionBorderColorSec = value;
                OnPropertyChanged("SelectionBorderColorSec");
            }
            get { return selectionBorderColorSec; }
        }

        public SolidColorBrush SelectionBackgroundPri
        {
            set
            {
                selectionBackgroundPri = value;
                OnPropertyChanged("SelectionBackgroundPri");
            }
            get { return selectionBackgroundPri; }
        }

        public Thickness SelectionBorderThicknessPri
        {
            set
            {
                selectionBorderThicknessPri = value;
                OnPropertyChanged("SelectionBorderThicknessPri");
            }
            get { return selectionBorderThicknessPri; }
        }

        public SolidColorBrush SelectionBackgroundSec
        {
            set
            {
                selectionBackgroundSec = value;
                OnPropertyChanged("SelectionBackgroundSec");
            }
            get { return selectionBackgroundSec; }
        }

        public Thickness SelectionBorderThicknessSec
        {
            set
            {
                selectionBorderThicknessSec = value;
                OnPropertyChanged("SelectionBorderThicknessSec");
            }
            get { return selectionBorderThicknessSec; }
        }

        /// <summary>
        /// Enters adding mode and highlights the secondary selection box. The primary box is left
        /// unchanged.
        /// </summary>
        public void SetPartingLineSelection()
        {
            partingLineEntityAdding = true;
            SelectionBorderColorSec = new SolidColorBrush(Colors.Blue);
            SelectionBorderThicknessSec = new Thickness(1);
            SelectionBackgroundSec = new SolidColorBrush(Colors.LightBlue);
        }

        /// <summary>
        /// Leaves adding mode and restores the secondary box to the same values its fields start
        /// with.
        /// </summary>
        public void ClearPartingLineSelection()
        {
            partingLineEntityAdding = false;
            SelectionBorderColorSec = new SolidColorBrush(Colors.LightGray);
            SelectionBorderThicknessSec = new Thickness(1);
            SelectionBackgroundSec = new SolidColorBrush(Colors.Transparent);
        }
        #endregion

        #region "NX_Specific_Events"
        /// <summary>
        /// Handler for ContinuepartingLineEntitySelection. It forces the source to PARTING_LINE,
        /// under MDX_CAD re-applies adding mode and its highlight, and then runs AddEntity, which
        /// sends the selection hint.
        /// </summary>
        private void OnContinuepartingLineEntitySelection(object sender, EventArgs e)
        {
            PartingLineVM pl1 = this;
            if (pl1 != null)
            {
                pl1.VarEntitySelectionFrom = EntitySelectionFrom.PARTING_LINE;
                if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.MDX_CAD)
                    pl1.SetPartingLineSelection();
                pl1.AddEntity();
            }
        }

        #endregion
    }
}
