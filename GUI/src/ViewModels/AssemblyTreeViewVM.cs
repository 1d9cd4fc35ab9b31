/*
 * Exposes the cost figures and column widths of an assembly tree view for one document, chosen by
 * DocID, and passes cost edits and refresh requests to that document's widget manager as hints.
 * The three totals are not stored: each read fetches the document's GuiDataModel, rounds the value
 * to three decimals and formats it, so the view sees new values only after PropertyChanged is
 * raised for them. UpdateCost, CommitChanges and RefreshData each send hints and then request a
 * cost-view update or raise the total notifications.
 */
using System;
using System.ComponentModel;
using GUI.HelperClasses;
using GUI.Interface;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    public class AssemblyTreeViewVM : INotifyPropertyChanged
    {
        public AssemblyComponentModel treeViewModel;
        /// <summary>
        /// Built on first read from whatever DocID holds at that moment, so DocID must be set
        /// before anything binds to this property; assigning a model later replaces it and notifies
        /// the view.
        /// </summary>
        public AssemblyComponentModel TreeViewModel
        {
            get
            {
                if (treeViewModel == null)
                    treeViewModel = new AssemblyComponentModel(DocID);

                return treeViewModel;
            }
            set
            {
                treeViewModel = value;
                OnPropertyChanged("TreeViewModel");
            }
        }

        private double componentColumnWidth;
        public double ComponentColumnWidth
        {
            get { return componentColumnWidth; }
            set { componentColumnWidth = value; OnPropertyChanged("ComponentColumnWidth"); }
        }

        private double costColumnWidth;
        public double CostColumnWidth
        {
            get { return costColumnWidth; }
            set { costColumnWidth = value; OnPropertyChanged("CostColumnWidth"); }
        }

        /// <summary>
        /// Yields "0.000" when there is no data model, no component data, or the conversion throws.
        /// Math.Round on a decimal rounds halves to even, so a PartCost of 1.2345 becomes "1.234".
        /// </summary>
        public string TotalPartCost
        {
            get
            {
                var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (null != dataModel && null != dataModel.AssemblyCoponents)
                {
                    try
                    {
                        return String.Format("{0:0.000}", Math.Round(Convert.ToDecimal(dataModel.AssemblyCoponents.PartCost), 3));
                    }
                    catch (Exception)
                    {
                        return String.Format("{0:0.000}", Math.Round(0D, 3));
                    }
                }
                else
                {
                    return String.Format("{0:0.000}", Math.Round(0D, 3));
                }
            }
        }

        public string TotalProcessCost
        {
            get
            {
                var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (null != dataModel && null != dataModel.AssemblyCoponents)
                {
                    try
                    {
                        return String.Format("{0:0.000}", Math.Round(Convert.ToDecimal(dataModel.AssemblyCoponents.RolledUpProcessCost), 3));
                    }
                    catch (Exception)
                    {
                        return String.Format("{0:0.000}", Math.Round(0D, 3));
                    }
                }
                else
                {
                    return String.Format("{0:0.000}", Math.Round(0D, 3));
                }
            }
        }
        /// <summary>
        /// Parses the two formatted totals back to decimals and adds them, for example "1.234" plus
        /// "2.500" gives "3.734". Formatting and parsing both use the current culture, so the
        /// separators match.
        /// </summary>
        public string TotalCost
        {
            get
            {
                return String.Format("{0:0.000}", Math.Round(Convert.ToDecimal(TotalPartCost) + Convert.ToDecimal(TotalProcessCost), 3));
            }
        }

        /// <summary>
        /// Both columns start at a width of 50.
        /// </summary>
        public AssemblyTreeViewVM()
        {
            componentColumnWidth = costColumnWidth = 50;
        }

        public UIntPtr DocID { get; internal set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The manager only receives the change when one exists for DocID, but the three totals are
        /// announced either way so bindings read the data model again.
        /// </summary>
        public void UpdateCost(ulong detailId, double costChanged, string strCostType)
        {
            WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (null != manager)
                manager.OnUpdate(new Hint(HintType.COSTING_HINT_CHANGE_COST), detailId, costChanged, strCostType);

            OnPropertyChanged("TotalPartCost");
            OnPropertyChanged("TotalProcessCost");
            OnPropertyChanged("TotalCost");
        }

        public void UpdateAllCostViews()
        {
            WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (null != manager)
                manager.OnUpdate(new Hint(HintType.COSTING_HINT_UPDATE_COST_WHEN_UNLOCKED));
        }

        /// <summary>
        /// Does nothing unless the data model and its component collection both exist. Styling is
        /// reset first, then the three update flags are cleared on every component, then the views
        /// are asked to refresh.
        /// </summary>
        public void CommitChanges()
        {
            var data = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (null != data && null != data.ComponentsCollection)
            {
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

                if (null != widgetManager)
                {
                    widgetManager.OnUpdate(new Hint(HintType.COSTING_HINT_RESET_STYLING));
                }

                data.ComponentsCollection.ForEach(c => c.IsValueUpdated = false);
                data.ComponentsCollection.ForEach(c => c.IsPartCostUpdated = false);
                data.ComponentsCollection.ForEach(c => c.IsProcessCostUpdated = false);
                UpdateAllCostViews();
            }
        }

        /// <summary>
        /// The hint is sent and the flags are cleared only when a widget manager exists, but the
        /// totals are always announced.
        /// </summary>
        public void RefreshData()
        {
            WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (null != manager)
            {
                manager.OnUpdate(new Hint(HintType.COSTING_HINT_REFRESH_DATA));
                var data = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                if (null != data && null != data.ComponentsCollection)
                {
                    data.ComponentsCollection.ForEach(c => c.IsValueUpdated = false);
                    data.ComponentsCollection.ForEach(c => c.IsPartCostUpdated = false);
                    data.ComponentsCollection.ForEach(c => c.IsProcessCostUpdated = false);
                }

                UpdateAllCostViews();
            }

            OnPropertyChanged("TotalPartCost");
            OnPropertyChanged("TotalProcessCost");
            OnPropertyChanged("TotalCost");
        }
    }
}
