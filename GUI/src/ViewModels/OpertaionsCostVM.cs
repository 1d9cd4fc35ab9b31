/*
 * Drives an operations-cost widget for one document: it keeps a lazily built tree model of the
 * document's operations, the list's column widths, and flags derived from the document's analysis
 * state. OnUpdate reacts to hints. After analysis, solid selection or document open it rebuilds
 * the tree and raises the chart event. For an edit request it opens or reuses an
 * edit-operation-parameters widget and passes it the operation and detail IDs. Context-menu
 * helpers read the data context of the StackPanel that opened the menu to get an operation name or
 * ID. For milling, sheet metal and turning, operation numbers are parsed from digits in the
 * operation name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GUI.HelperClasses;
using GUI.Properties;
using GUI.Interface;
using GUI.View;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Text.RegularExpressions;


namespace GUI.ViewModels
{
    class OpertaionsCostVM : BaseWidgetControlVM
    {
        /*  Member Variables  */
        private double dOpNameColumnWidth = 180;
        /// <summary>
        /// These defaults apply until the first width change of the hosting expander recalculates
        /// both columns.
        /// </summary>
        private double dOpCostColumnWidth = 75;
        /// <summary>
        /// Built on first read of TreeViewModel and replaced whenever OnUpdate handles an analysis
        /// or open hint.
        /// </summary>
        private AddOperationModel treeViewModel;

        /* Events  */
        public event EventHandler UpdateOpertaionChartEvent;



        /* Constructor */
        public OpertaionsCostVM()
            : base()
        {
        }


        /* Properties */
        public AddOperationModel TreeViewModel
        {
            // Lazy creation means that after a null assignment the next read rebuilds the model
            // from the current DocID.
            get
            {
                if (treeViewModel == null)
                    treeViewModel = new AddOperationModel(DocID);
                return treeViewModel;
            }
            set
            {
                treeViewModel = value;
            }
        }


        /// <summary>
        /// Both width setters raise change notification so the bound list columns resize
        /// immediately.
        /// </summary>
        public double OpNameColumnWidth
        {
            get
            {
                return dOpNameColumnWidth;
            }
            set
            {
                dOpNameColumnWidth = value;
                NotifyPropertyChanged("OpNameColumnWidth");
            }
        }


        public double OpCostColumnWidth
        {
            get
            {
                return dOpCostColumnWidth;
            }
            set
            {
                dOpCostColumnWidth = value;
                NotifyPropertyChanged("OpCostColumnWidth");
            }
        }


        /// <summary>
        /// The header shows unless the last analyzed process supports tooling cost; with no
        /// analyzed data IsCastingProcess returns false, so the header stays visible.
        /// </summary>
        public bool IsHeaderVisisble
        {
            get
            {
                return !IsCastingProcess();
            }
        }

        public bool CanCostSchemaModify
        {
            get
            {
                // All three conditions must hold: no background analysis, a document with no cost
                // report being generated, and DataHelper allowing the operation view to be edited
                // for the last analyzed process.
                bool bIsAnalyzing = GUIApp.GetGuiAppInstance().IsAnalysisRunningInBackground();
                DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Despite its name, this is true only when the document exists and report
                // generation is not in progress.
                bool bIsCostingInProgress = docMgr != null && !docMgr.IsCostReportGenerationInProgress;
                bool bIsCostingSupported = false;
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null && (dataModel.LastAnalyzedInputParams != null)) 
                {
                    bIsCostingSupported = DataHelper.CanEditOperationView(dataModel.LastAnalyzedInputParams.Process, DocID);
                }
                return (!bIsAnalyzing) && bIsCostingInProgress && bIsCostingSupported;
            }
        }


        /* Methods  */
        public override void Cleanup()
        {
        }


        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // Raised before the null check, so every update, even one without a hint, refreshes
            // the edit-permission binding.
            NotifyPropertyChanged("CanCostSchemaModify");
            if (hint == null)
                return;

            if (hint.GetHint() == HintType.eHintAnalysisStopped ||
                hint.GetHint() == HintType.eHintPartialAnalysisStopped ||
                hint.GetHint() == HintType.eHintCASolidSelected ||
                hint.GetHint() == HintType.eHintCostAnalysisDoneSuccessfull || 
                hint.GetHint() == HintType.eHintDocumentOpenFinished)
            {
                // A leading bool of false cancels the rebuild; a missing or non-bool first datum
                // lets the rebuild go ahead.
                if (hintData != null && hintData.Length > 0 && (hintData[0] is bool))
                {
                    bool bValueFromSaveXML = (bool)(hintData[0]);
                    if (!bValueFromSaveXML)
                        return;
                }
                // The setter raises no change notification, so listeners learn of the new tree
                // through UpdateOpertaionChartEvent raised just after.
                TreeViewModel = null;
                TreeViewModel = new AddOperationModel(DocID);
                UpdateOpertaionChartEvent(this, new EventArgs());
            }
            else if (hint.GetHint() == HintType.eHintOpenEditOperationView)
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // Operation editing is offered only for injection molding, die casting and sand
                // casting.
                if (dataModel!= null && (dataModel.SelectedProcess == Resources.InjectionMolding || dataModel.SelectedProcess == Resources.DieCasting || dataModel.SelectedProcess == Resources.SandCasting))
                {
                    WidgetManager wdgMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (wdgMgr != null)
                    {
                        // The add-operation widget is closed first so that it and the edit widget
                        // are not shown together.
                        RemoveAddOperationWidget();
                        EditOperationParamVM editoperationVM = null;
                        bool bIsAlreadyOpen = false;
                        List<EditOperationParameters> editParamWidgetList = wdgMgr.GetWidgets(DocID, WidgetWorkflow.MainView).OfType<EditOperationParameters>().ToList();
                        // With no edit widget open a new one is added; otherwise the first
                        // existing one is reused and refreshed before it gets the new IDs.
                        if (editParamWidgetList != null && editParamWidgetList.Count == 0)
                        {
                            BaseWidgetControlVM tempvm = null;
                            wdgMgr.AddWidget(Resources.TitleEditOpParamWidget, WidgetWorkflow.MainView, WidgetCategory.GENERAL_WIDGET, WidgetType.EditOperationParameters, out tempvm);
                            editoperationVM = tempvm as EditOperationParamVM;
                        }
                        else
                        {
                            bIsAlreadyOpen = true;
                            EditOperationParameters editOparamViewObj = editParamWidgetList.FirstOrDefault();
                            if (editOparamViewObj != null)
                                editoperationVM = editOparamViewObj.DataContext as EditOperationParamVM;
                        }
                        if (editoperationVM != null)
                        {
                            if (bIsAlreadyOpen)
                                editoperationVM.UpdateWidgetContent();
                            if (hintData != null)
                            {
                                // The second hint datum is expected to be an object array of two
                                // Int64 values, operation ID then detail ID; e.g. {-1, 5} gives
                                // AddOrEdit 1 (add), while {12, 5} gives 2 (edit).
                                object[] data = hintData[1] as object[];
                                if (data.Count() == 2)
                                {
                                    editoperationVM.OperationID = (Int64)data[0];
                                    editoperationVM.DetailID = (Int64)data[1];
                                    long iOperationId = -1;

                                    if (editoperationVM.OperationID == iOperationId)
                                        editoperationVM.AddOrEdit = 1;
                                    else
                                        editoperationVM.AddOrEdit = 2;
                                }
                            }
                        }
                    }
                }
            }
        }


        public override void OnWidgetSizeChanged(object sender, SizeChangedEventArgs sizeArgs)
        {
            ExpanderControl expander = sender as ExpanderControl;
            // Ignores senders that are not an ExpanderControl whose parent is the OpertaionsCost
            // view.
            if (expander == null || typeof(OpertaionsCost) != (expander.Parent).GetType())
                return;

            // Width changes before the expander has loaded are skipped.
            if (sizeArgs == null || !expander.IsLoaded)
                return;

            if (sizeArgs.WidthChanged)
                CalculateColumnsWidth(sizeArgs.NewSize.Width);
        }     


        public void CalculateColumnsWidth(double parentCtrlWidth)
        {
            if (parentCtrlWidth <= 0)
                return;

            // The offset is removed first and the rest is split 70/30; e.g. a remainder of 400
            // gives a name column of 280 and a cost column of 120.
            double iActualParentWidth = parentCtrlWidth - Constants.ListCtrlColCalculationOffset;

            OpNameColumnWidth = 70 * iActualParentWidth / 100;
            OpCostColumnWidth = 30 * iActualParentWidth / 100;
        }


        /// <summary>
        /// Returns -1 for a null menu, a missing data model, an empty operation list or a name with
        /// no match. Milling, sheet metal and turning look the clicked name up in the operation
        /// list and parse its number; other processes use the context item's ID.
        /// </summary>
        public long GetOperationNumber(MenuItem clickedMenu)
        {
            long opnum = -1;
            if (clickedMenu == null)
                return opnum;

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel == null)
                return opnum;

            if (dataModel.SelectedProcess == Resources.PrismaticMill || dataModel.SelectedProcess == Resources.SheetMetal || dataModel.SelectedProcess == Resources.Turn)
            {
                String operationname = GetOperationName(clickedMenu);
                ICostOperationList costoperations = null;
                costoperations = dataModel.OperationList;
                List<ICostOperation> costoperationlist = costoperations.GetOperationlist();
                if (costoperationlist == null)
                    return -1;
                for (int j = 0; j < costoperationlist.Count; j++)
                {
                    ICostOperation costoperation = costoperationlist[j];
                    if (costoperation == null)
                        continue;
                    if (operationname == costoperation.GetOperationName())
                    {
                        // Takes the five characters from index 2 and keeps only digits; e.g.
                        // "OP010-Drill" gives "010-D", then "010", parsed to 10.
                        string strTemp = operationname.Substring(2, 5);
                        string OperationNumber = Regex.Replace(strTemp, "[^0-9]+", string.Empty);
                        opnum = int.Parse(OperationNumber);
                        break;
                    }
                }
            }
            else
            {
                opnum = GetOperationID(clickedMenu);
            }
            return opnum;
        }


        /// <summary>
        /// The add-operation widget is added only for molding and casting processes, and only when
        /// none is open yet.
        /// </summary>
        public void AddPCostOperationWidget()
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null && (dataModel.SelectedProcess == Resources.InjectionMolding || dataModel.SelectedProcess == Resources.DieCasting || dataModel.SelectedProcess == Resources.SandCasting))
            {
                WidgetManager wdgMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (wdgMgr != null)
                {
                    List<CostOperationWidget> cswList = wdgMgr.GetWidgets(DocID, WidgetWorkflow.MainView).OfType<CostOperationWidget>().ToList();
                    if (cswList != null && cswList.Count == 0)
                    {
                        BaseWidgetControlVM tempvm = null;
                        wdgMgr.AddWidget(Resources.MenuAddOperation, WidgetWorkflow.MainView, WidgetCategory.OperationsCost, WidgetType.CostOperation, out tempvm);

                    }
                }
            }
        }

        /// <summary>
        /// The menu's Parent is cast to ContextMenu, so a menu hosted elsewhere throws. An
        /// OperationData context gives its Name and a Detailandparent context gives its cost
        /// operation's name; anything else yields an empty string.
        /// </summary>
        public string GetOperationName(MenuItem addDetailMenu)
        {
            string operationName = "";
            StackPanel stackPanel = null;
            stackPanel = ((ContextMenu)addDetailMenu.Parent).PlacementTarget as StackPanel;
            if (stackPanel != null)
            {
                object dataContext = stackPanel.DataContext;
                if (dataContext == null)
                    return operationName;
                OperationData oper = dataContext as OperationData;
                if (oper != null)
                {
                    operationName = oper.Name;
                }
                else
                {
                    Detailandparent detailParent = dataContext as Detailandparent;
                    if (detailParent == null)
                        return operationName;
                    CostOperation costOperation = detailParent.costoperation as CostOperation;
                    if (costOperation != null)
                    {
                        operationName = costOperation.GetOperationName();
                    }
                }
            }
            return operationName;
        }

        /// <summary>
        /// Only an OperationData context yields an ID; detail nodes and other contexts return -1.
        /// </summary>
        public int GetOperationID(MenuItem addDetailMenu)
        {
            int ID = -1;
            StackPanel stackPanel = ((ContextMenu)addDetailMenu.Parent).PlacementTarget as StackPanel;
            if (stackPanel != null)
            {
                object dataContext = stackPanel.DataContext;
                if (dataContext != null)
                {
                    OperationData oper = dataContext as OperationData;
                    if (oper != null)
                    {
                        ID = oper.ID;
                    }
                }
            }
            return ID;
        }

        /// <summary>
        /// True when DataHelper reports tooling-cost support for the last analyzed process; false
        /// when nothing has been analyzed.
        /// </summary>
        private bool IsCastingProcess()
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null && dataModel.LastAnalyzedInputParams != null)
            {
                return DataHelper.IsToolingCostSupportedProcess(dataModel.LastAnalyzedInputParams.Process);
            }
            return false;
        }

        /// <summary>
        /// Removes just the first matching edit widget found for the document.
        /// </summary>
        public void RemoveEditOperationWidget()
        {
            WidgetManager wgMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wgMgr != null)
            {
                IEnumerable<EditOperationParameters> editParamWidgetList = wgMgr.GetWidgets(DocID, WidgetWorkflow.MainView).OfType<EditOperationParameters>();
                if (editParamWidgetList.Count() > 0)
                {
                    wgMgr.RemoveWidget(editParamWidgetList.ElementAt(0));
                }
            }
        }

        /// <summary>
        /// Removes just the first matching add-operation widget found for the document.
        /// </summary>
        public void RemoveAddOperationWidget()
        {
            WidgetManager wgMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wgMgr != null)
            {
                IEnumerable<CostOperationWidget> addOperationList = wgMgr.GetWidgets(DocID, WidgetWorkflow.MainView).OfType<CostOperationWidget>();
                if (addOperationList.Count() > 0)
                {
                    wgMgr.RemoveWidget(addOperationList.ElementAt(0));
                }
            }
        }

        /// <summary>
        /// Writes results only through the ref parameters and leaves them unchanged on a null node
        /// or operation.
        /// </summary>
        public void GetOperationAndDetailNumber(DetailchildParent detailNode, ref long oprnNum, ref long detailNum)
        {
            if (detailNode == null)
                return;

            ICostOperation operation = detailNode.costoperation;
            if (operation == null)
                return;

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (dataModel != null && (dataModel.SelectedProcess == Resources.PrismaticMill || dataModel.SelectedProcess == Resources.SheetMetal || dataModel.SelectedProcess == Resources.Turn))
            {
                String operationname = operation.GetOperationName();
                // Uses the same name parsing as GetOperationNumber, so a name shorter than seven
                // characters makes Substring throw.
                operationname = operationname.Substring(2, 5);
                string OperationNumber = Regex.Replace(operationname, "[^0-9]+", string.Empty);
                oprnNum = int.Parse(OperationNumber);
                IDetailCostlist detailcostlist = operation.GetOperationdetails();
                if (detailcostlist != null)
                {
                    List<IDetail> details = detailcostlist.GetDetailCostlist();
                    if (details != null)
                    {
                        // detailNum is the 1-based position of the first detail whose child name
                        // equals the node's name; e.g. a match at the third entry gives 3. With no
                        // match it keeps the caller's value.
                        int count = 1;
                        foreach (var detail in details)
                        {
                            if (detail.GetDetailChildName().CompareTo(detailNode.Name) == 0)
                            {
                                detailNum = count;
                                break;
                            }
                            count++;
                        }
                    }
                }
            }
            else
            {
                // Outside milling, sheet metal and turning, both outputs take the node's DetailID.
                oprnNum = detailNode.DetailID;
                detailNum = detailNode.DetailID;
            }
        }

    }
}
