/*
 * Backs a cost operation picker. The constructor loads the distinct process families from the
 * Dfx_Process_Master table, and choosing a family queries that family's processes into
 * SubProcessCollection. Choosing a process removes any existing cost operation widget, then sends
 * an add/edit operation hint through the document's widget manager carrying the chosen process ID.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using GuiFramework;
using GUI.HelperClasses;
using GUI.Interface;
using GuiFramework.RefDefinitions;
using GUI.View;

namespace GUI.ViewModels
{
    public class CostOperationVM : BaseWidgetControlVM
    {
        #region Events

        #endregion Events

        #region Properties

        #region Private Properties

        /// <summary>
        /// Filled once at construction; the constructor assigns the field directly, so no change
        /// notice is raised for it.
        /// </summary>
        private List<string> listProcesses;
        /// <summary>
        /// Replaced as a whole through the private setter on each family selection, so bindings
        /// receive a change notice.
        /// </summary>
        private List<IDetail> listSubProcesses;
        #endregion Private Properties
        /// <summary>
        /// property of processes list
        /// </summary>
        public List<string> ProcessCollection
        {
            get
            {
                return this.listProcesses;
            }
            private set
            {
                this.listProcesses = value;
                NotifyPropertyChanged("ProcessCollection");
            }
        }

        /// <summary>
        /// property of processes sublist
        /// </summary>
        public List<IDetail> SubProcessCollection
        {
            get
            {
                return this.listSubProcesses;
            }
            private set
            {
                this.listSubProcesses = value;
                NotifyPropertyChanged("SubProcessCollection");
            }
        }

        #endregion Properties

        #region Constructor & Destructor

        public CostOperationVM()
        {
            listProcesses = new List<string>();
            //Read all the Process data from the DB and create the list
            string query = "select distinct(Process_Family) from Dfx_Process_Master";
            System.Data.DataTable dt = ManagedHelper.DBHelper.ExecuteQuery(query);
            foreach (System.Data.DataRow row in dt.Rows)
            {
                listProcesses.Add(row[0].ToString());
            }
            listSubProcesses = new List<IDetail>();
        }

        #endregion Constructor & destructor

        #region Public Overridden functions

        /// <summary>
        /// Cleanup function, releases objects held and handles deregistering 
        /// from events
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// view update event raised for action on the viewport
        /// </summary>
        /// <param name="hint">hint information</param>
        /// <param name="hintData">hint data</param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// On process family selection
        /// </summary>
        /// <param name="csSelectedItem">csSelectedItem</param>
        public void ProcessFamilySelected(string csSelectedItem)
        {
            // A null selection is treated as an empty name, and single quotes are doubled so the
            // value stays inside the SQL string literal.
            string query = "select Process_ID, Process_Name from Dfx_Process_Master where Process_Family = '" + (csSelectedItem ?? string.Empty).Replace("'", "''") + "'";
            System.Data.DataTable dt = ManagedHelper.DBHelper.ExecuteQuery(query);
            List<IDetail> tempList = new List<IDetail>();
            foreach (System.Data.DataRow row in dt.Rows)
            {
                string processId = row[0].ToString();
                string processName = row[1].ToString();

                // Each row becomes a Detailcost holding the process name and ID; Int64.Parse
                // throws a FormatException if the ID text is not a whole number.
                IDetail objIDetail = new Detailcost();
                objIDetail.SetDetailChildName(processName);
                objIDetail.SetDetailID(Int64.Parse(processId));
                tempList.Add(objIDetail);
            }
            // The list is assigned once, after all rows are read, so the bound view is notified a
            // single time with the complete list.
            SubProcessCollection = tempList;
        }
                
        /// <summary>
        /// on subprocess family  selection
        /// </summary>
        /// <param name="csSelectedItem">csSelectedItem</param>
        public void ProcessSubFamilySelected(IDetail csSelectedItem)
        {
            // Removal comes first so that the new add/edit widget does not sit beside an older
            // cost operation widget.
            RemoveCostOperationWidget();
            AddEditOperationWidget(csSelectedItem);
        }

        public void AddEditOperationWidget(IDetail csSelectedItem)
        {
            WidgetManager objWidgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (objWidgetManager != null)
            {
                long lProcessID= -1;
                // Sends -1 as the first data item and the selected detail's ID as the second;
                // csSelectedItem must be non-null because its ID is read here.
                objWidgetManager.OnUpdate(new Hint(HintType.HINT_ADD_EDIT_OPERATION), lProcessID, csSelectedItem.GetDetailID());
            }
        }

        public void RemoveCostOperationWidget()
        {
            WidgetManager objWidgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (objWidgetManager != null)
            {
                // Searches the FbsOperations workflow for this document; when several cost
                // operation widgets exist, only the first is removed.
                var lstCostOperationWidget = objWidgetManager.GetWidgets(this.DocID, WidgetWorkflow.FbsOperations).OfType<CostOperationWidget>();               
                if(lstCostOperationWidget.Count()>0)
                {
                    objWidgetManager.RemoveWidget(lstCostOperationWidget.ElementAt(0));
                }
            }
        }

        #endregion Public Functions

        #region Public Functions

        /// <summary>
        /// Help
        /// </summary>
        public override void ShowHelp()
        {
            // Under Inventor the help topic opens from a compiled HTML help file; other CAD types
            // use ViewUtilities.ShowHelp with the same topic ID.
            if (CADTypes.eInventor == GUIApp.GetGuiAppInstance().CurrentCadType)
                ViewUtilities.OpenChmWithTopic("1060");
            else
                ViewUtilities.ShowHelp("1060");
        }

        #endregion Public Functions
    }
}
