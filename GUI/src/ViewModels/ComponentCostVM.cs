/*
 * Supplies the rows and column widths of a component cost table for data binding. The Components
 * getter builds a fresh list from the document's data model on every read. It sorts by reflection
 * on the property named in SortBy and orders by SortDirection, and setting either of those raises
 * a change notice for Components so the bound view reads the list again. OnWidgetSizeChanged
 * splits a new width into six percentage columns through CalculateListBoxColumnsWidth. OnUpdate
 * raises Components again when component or bill-of-materials hints arrive.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data;
using System.Windows.Controls;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.HelperClasses;
using GUI.Interface;
using GUI.View;
using GUI.Properties;

namespace GUI.ViewModels
{
    internal class ComponentCostVM:BaseWidgetControlVM
    {
        #region Properties
        #region Private properties
        /// <summary>
        /// Starting column widths, used until the first width change recomputes them from the
        /// control's size.
        /// </summary>
        private double dNameColumnWidth = 100;
        private double dTypeColumnWidth = 30;
        private double dQuantityColumnWidthh = 30;
        private double dUnitCostColumnWidth = 30;
        private double dTotalCostColumnWidth = 30;
        private double dPotentialtColumnWidth = 30;
        #endregion Private Properties
        /// <summary>
        /// Sort state read by the Components getter; the constructor sets it to Name, descending.
        /// </summary>
        ListSortDirection sortDirection;
        String sortBy;
        List<Component> componentsList;
        public ListSortDirection SortDirection
        {
            get
            {
                return this.sortDirection;
            }
            set
            {
                this.sortDirection = value;
                // The notice names Components, not SortDirection, so the view reads the newly
                // sorted list.
                NotifyPropertyChanged("Components");
            }
        }
        public String SortBy
        {
            get
            {
                return this.sortBy;
            }
            set
            {
                this.sortBy = value;
                NotifyPropertyChanged("Components");
            }
        }
        public List<Component> Components
        {
            get
            {
                // A new list is built on each read, so the view never gets back an earlier sorted
                // instance; with no data model for DocID the result is empty.
                componentsList = new List<Component>();
                GuiDataModel tGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID)as GuiDataModel;
                if(tGuiModel!=null)
                {
                    // An empty SortBy returns every component in model order, including the added
                    // assemblies that the sorted branches drop.
                    if (sortBy == "")
                        componentsList = new List<Component>(tGuiModel.ComponentsCollection);
                    else
                    {
                    // The sorted branches first remove assemblies whose category is ADDED, then
                    // order by the value of the public property named by SortBy, read through
                    // reflection; that name must match a property on each component's runtime
                    // type.
                    if (sortDirection == ListSortDirection.Ascending)
                        componentsList = new List<Component>(tGuiModel.ComponentsCollection.Except(tGuiModel.ComponentsCollection.Where(r => r.ComponentType == DfmDocType_e.eASSEMBLY && r.ComponentCategory == ComponentCategory_e.ADDED)).OrderBy((r) => r.GetType().GetProperty(sortBy).GetValue(r, null)).ToList());
                    else if (sortDirection == ListSortDirection.Descending)
                        componentsList = new List<Component>(tGuiModel.ComponentsCollection.Except(tGuiModel.ComponentsCollection.Where(r => r.ComponentType == DfmDocType_e.eASSEMBLY && r.ComponentCategory == ComponentCategory_e.ADDED)).OrderByDescending((r) => r.GetType().GetProperty(sortBy).GetValue(r, null)).ToList());
                        }
                }
                return componentsList;
            }
        }
        #region table column values

        /// <summary>
        /// NameColumnWidth
        /// </summary>
        public double NameColumnWidth
        {
            get
            {
                return dNameColumnWidth;
            }
            set
            {
                dNameColumnWidth = value;
                NotifyPropertyChanged("NameColumnWidth");
            }
        }

        /// <summary>
        /// TypeColumnWidth
        /// </summary>
        public double TypeColumnWidth
        {
            get
            {
                return dTypeColumnWidth;
            }
            set
            {
                dTypeColumnWidth = value;
                NotifyPropertyChanged("TypeColumnWidth");
            }
        }

        /// <summary>
        /// QuantityColumnWidth
        /// </summary>
        public double QuantityColumnWidth
        {
            get
            {
                return dQuantityColumnWidthh;
            }
            set
            {
                dQuantityColumnWidthh = value;
                NotifyPropertyChanged("QuantityColumnWidth");
            }
        }

        /// <summary>
        /// UnitCostColumnWidth
        /// </summary>
        public double UnitCostColumnWidth
        {
            get
            {
                return dUnitCostColumnWidth;
            }
            set
            {
                dUnitCostColumnWidth = value;
                NotifyPropertyChanged("UnitCostColumnWidth");
            }
        }

        /// <summary>
        /// TotalCostColumnWidth
        /// </summary>
        public double TotalCostColumnWidth
        {
            get
            {
                return dTotalCostColumnWidth;
            }
            set
            {
                dTotalCostColumnWidth = value;
                NotifyPropertyChanged("TotalCostColumnWidth");
            }
        }

        /// <summary>
        /// PotentialtColumnWidth
        /// </summary>
        public double PotentialtColumnWidth
        {
            get
            {
                return dPotentialtColumnWidth;
            }
            set
            {
                dPotentialtColumnWidth = value;
                NotifyPropertyChanged("PotentialtColumnWidth");
            }
        }
        #endregion table column values

        #endregion

        /// <summary>
        /// The default sort is by the Name property in descending order, so the first read already
        /// takes the sorted, filtered branch.
        /// </summary>
        public ComponentCostVM()
        {
            sortBy = "Name";
            sortDirection = ListSortDirection.Descending;
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Handles size changes from the hosting expander; only width changes lead to new column
        /// widths.
        /// </summary>
        public override void OnWidgetSizeChanged(object sender, System.Windows.SizeChangedEventArgs sizeArgs)
        {
            ExpanderControl tExpCtrl = sender as ExpanderControl;
            if (tExpCtrl == null)
                return;

            // Only an expander whose parent is exactly a FeatureCost triggers resizing; the type
            // comparison does not match derived types.
            if (typeof(FeatureCost) != tExpCtrl.Parent.GetType())
                return;

            // Widths are not recalculated before the expander has loaded.
            if (sizeArgs == null || !tExpCtrl.IsLoaded)
                return;

            if (sizeArgs.WidthChanged)
                CalculateListBoxColumnsWidth(sizeArgs.NewSize.Width);
        }

        /// <summary>
        /// CalculateListBoxColumnsWidth
        /// </summary>
        /// <param name="parentCtrlWidth">parentCtrlWidth</param>
        public void CalculateListBoxColumnsWidth(double parentCtrlWidth)
        {
            // The check applies to the raw width, before the offset is subtracted.
            if (parentCtrlWidth <= 0)
                return;

            // The six shares add up to 100 percent of the width left after the offset; for
            // example, 400 left gives 88, 48, 68, 60, 56 and 80, and each setter raises its own
            // change notice.
            double dTempControlWidth = parentCtrlWidth - Constants.ListCtrlColCalculationOffset;
            NameColumnWidth = 22 * dTempControlWidth / 100;
            TypeColumnWidth = 12 * dTempControlWidth / 100;
            QuantityColumnWidth = 17 * dTempControlWidth / 100;
            UnitCostColumnWidth = 15 * dTempControlWidth / 100;
            TotalCostColumnWidth = 14 * dTempControlWidth / 100;
            PotentialtColumnWidth = 20 * dTempControlWidth / 100;
        }

        /// <summary>
        /// view update event raised for action on the viewport
        /// </summary>
        /// <param name="hint">hint information</param>
        /// <param name="hintData">hint data</param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // Component changes and bill-of-materials changes both make the table stale, so either
            // one raises Components and the getter rebuilds it.
            if (HintType.HINT_CAID_COMPONENT_CHANGE == hint.GetHint())
            {
                NotifyPropertyChanged("Components");
            }
            if (HintType.HINT_BOM_CHANGE == hint.GetHint())
            {
                NotifyPropertyChanged("Components");
            }
        }
    }
}
