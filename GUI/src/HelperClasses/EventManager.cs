/*
 * Routes UI hint events to handler delegates that other code registers per HintType. It also
 * drives the analysis, import, export, report and cancel workflows that wrap those handlers.
 * Callers fill the map through SetDelegate, then call InvokeCallBack with a document ID, a hint
 * and a loosely typed object array whose layout depends on the hint. Most hints take their
 * delegate from the shared map, unpack and check the array, call the delegate and return its
 * result boxed as object, or null. Long-running workflows update the document's workflow stage,
 * the GUI data model and the progress bar, then run a private helper that takes its arguments as
 * one object array, on a new thread or inline depending on GUIApp.IsMultiThreadExecutionSupported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;


using GUI;
using GUI.HelperClasses;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.View;

using System.IO;

namespace GUI.HelperClasses
{
    /// <summary>
    /// Holds one handler delegate per hint type and dispatches to it. Documents, data models, the
    /// saved-part map and the progress UI come from GUIApp.GetGuiAppInstance(), always looked up by
    /// document ID.
    /// </summary>
    public class EventManager : IEventManager
    {
        /// <summary>
        /// Handler for each hint type, stored untyped. Each case casts it with 'as' to the
        /// signature it expects, so a handler registered under the right key but with another
        /// delegate type comes back as null, and a case that checks for null then skips it. Reading
        /// with the indexer throws KeyNotFoundException for a hint that was never set, so such
        /// lookups need a prior SetDelegate call, even one that stores null.
        /// </summary>
        private Dictionary<HintType, Delegate> mapHintCallbacks;

        /// <summary>
        /// Returns the live map itself, not a copy, so entries added or removed through this
        /// property change what later InvokeCallBack calls dispatch to.
        /// </summary>
        public Dictionary<HintType, Delegate> listCallbacks
        {
            get { return mapHintCallbacks; }
        }

        /// <summary>
        /// Starts with no handlers. Any hint that InvokeCallBack reads through the indexer needs a
        /// SetDelegate call before it is raised.
        /// </summary>
        public EventManager()
        {
            mapHintCallbacks = new Dictionary<HintType, Delegate>();
        }
        
        /// <summary>
        /// Invokes the appropriate callback method corresponding to the HintType
        /// </summary>
        /// <param name="docID">Document ID</param>
        /// <param name="hint">Hint type containing the callback method</param>
        /// <param name="hintData">Hint data for processing in the callback handler</param>
        public object InvokeCallBack(nuint docID, IHint hint, params object[] hintData)
        {
            // Stays null unless the handled case stores a result. Cases that start a thread return
            // before that work has finished, so their callers get null and must learn of
            // completion some other way.
            object ret = null;
            if (hint == null)
                return ret;
            // The hint object only supplies its type. All payload arrives positionally in
            // hintData, and each case documents the layout it expects.
            HintType type = hint.GetHint();

            switch (type)
            {
                // Returns the handler's verdict as a DFXError_e. When the entry holds null or a
                // delegate of another type, CanPerformAnalysis reports DFX_NO_ERROR.
                case HintType.DfmCheckPossible:
                    {
                        DFXError_e status = CanPerformAnalysis(docID);
                        ret = status;
                        
                        break;
                    }
                // Starts a full analysis. It picks the next workflow stage, clears old results,
                // takes a model backup, resets the data model, opens the progress bar (except for
                // imports) and runs StartAnalysis. hintData[0] must be the InputParameters for the
                // run.
                case HintType.InputOKClick: // manual analysis
                    {
                        string vProgressBarMsg = string.Empty;

                        DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);
                        
                        GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;

                        // When extra user input is needed, the stage becomes
                        // SELECT_ENTITIES_ANALYSIS and the progress text says default entities are
                        // being fetched. Otherwise the stage becomes ANALYSYS with the
                        // initializing text. StartAnalysis later copies whichever stage was set
                        // here into the input parameters, so this must happen before the thread
                        // starts.
                        if (doc != null)
                        {
                            InputParameters inputParams = hintData[0] as InputParameters;
                            if (IsAdditionalInputRequired(docID, inputParams))
                            {
                                doc.CurrentWorkflowStage = WorkflowStage.SELECT_ENTITIES_ANALYSIS;
                                vProgressBarMsg = GUI.Properties.Resources.MsgFetchingDefaultEntities;
                            }
                            else
                            {
                                doc.CurrentWorkflowStage = WorkflowStage.ANALYSYS;
                                vProgressBarMsg = GUI.Properties.Resources.ProgressBarMsgInitializing;
                            }
                        }

                        // Removes the previous analysis widgets, and the cost widgets when the
                        // cost module can run, before new results arrive.
                        ClearResultWidgets(docID);    

                        // A document with no entry in m_PartSavedStatus counts as not saved, as
                        // does one whose entry is false.
                        bool isPartSaved = false;
                        if ( GUIApp.GetGuiAppInstance().m_PartSavedStatus.ContainsKey(docID) )
                            if (GUIApp.GetGuiAppInstance().m_PartSavedStatus[docID] == true)
                                isPartSaved = true;

                        // Indexer lookup: a TakeModelBackup entry must exist or this throws
                        // KeyNotFoundException. The backup runs synchronously on the calling
                        // thread, so it completes before the analysis thread is created.
                        TakeModelBackUpDelegate takeModelBackUpDelegate = mapHintCallbacks[HintType.TakeModelBackup] as TakeModelBackUpDelegate;
                        if ( takeModelBackUpDelegate != null && doc != null )
                        {
                            InputParameters inputParams = hintData[0] as InputParameters;
                            bool bSinglethread = false;

                            // A DFXSERVER run asks the backup handler for single-threaded mode.
                            // Every other run type passes false.
                            if (inputParams.RunAnalysisType == RunAnalysisType.DFXSERVER)
                                bSinglethread = true;

                            takeModelBackUpDelegate(docID, isPartSaved, bSinglethread,inputParams);
                        }                          
                        // Cleared after the backup, so a later run sees the part as not saved
                        // until something sets the entry to true again.
                        GUIApp.GetGuiAppInstance().m_PartSavedStatus[docID] = false;

                        // Cleanup runs before StartAnalysis. StartAnalysis then writes the new
                        // input parameters, process and cost status into this same data model.
                        if (guiDM != null)
                        {                           
                            guiDM.Cleanup();
                        }
                                               

                        InputParameters inInputParam = hintData[0] as InputParameters;
                        // True when the stage chosen above is SELECT_ENTITIES_ANALYSIS. It becomes
                        // the second argument of ShowModelProgressBar.
                        bool analysisNotImport = doc.CurrentWorkflowStage == WorkflowStage.SELECT_ENTITIES_ANALYSIS;
                        // Runs of type IMPORT skip the model progress bar here. Every other run
                        // type opens it with the message chosen above, starting at value 1.
                        if (inInputParam.RunAnalysisType != RunAnalysisType.IMPORT)
                        {                            
                            GUIApp.GetGuiAppInstance().ShowModelProgressBar(docID, analysisNotImport, vProgressBarMsg,inInputParam.Process);
                            // The flag is true whenever the message is anything other than the
                            // initializing text. For example, MsgFetchingDefaultEntities gives
                            // true and ProgressBarMsgInitializing gives false.
                            bool bMjYieldRuleExcuding = !(GUI.Properties.Resources.ProgressBarMsgInitializing == vProgressBarMsg);
                            GUIApp.GetGuiAppInstance().SetProgressValueText(vProgressBarMsg, 1, bMjYieldRuleExcuding);                           
                        }
                        
                        GuiFramework.Log.WriteLog(LogCategory.DEBUG, "Start Analysis");
                        // IsProfileRunInProgress is read now and boxed into the argument array, so
                        // the analysis sees its value at dispatch time. On the threaded path
                        // InvokeCallBack returns at once. Inline, it returns only after
                        // StartAnalysis and the analysis handler finish.
                        if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                        {
                            Thread newThread = new Thread(StartAnalysis);
                            newThread.Start(new object[] { docID, inInputParam, guiDM.IsProfileRunInProgress });
                        }
                        else
                            StartAnalysis(new object[] { docID, inInputParam, guiDM.IsProfileRunInProgress });
                        GuiFramework.Log.WriteLog(LogCategory.DEBUG, "Start Analysis Done");
                        break;
                    }
                // Continues a manual analysis after the user picked entities. Unlike InputOKClick,
                // the progress bar opens first, and a backup is taken only when the part was
                // saved, with the single-thread flag false.
                case HintType.EntitySelectionCompleteCLick: //Manual analysis 
                    {
                        InputParameters inInputParam = hintData[0] as InputParameters;
                        // Mold classification gets its own progress text and a true second
                        // progress-bar argument. For example, IsMoldClassificationCheck true gives
                        // MsgClassifyingMoldFaces and bMjYieldRuleExcuding true, while false gives
                        // the initializing text and false.
                        string strProgressBarMsg = inInputParam.IsMoldClassificationCheck
                            ? GUI.Properties.Resources.MsgClassifyingMoldFaces
                            : GUI.Properties.Resources.ProgressBarMsgInitializing;
                        GUIApp.GetGuiAppInstance().ShowModelProgressBar(docID, inInputParam.IsMoldClassificationCheck, strProgressBarMsg,inInputParam.Process);
                        bool bMjYieldRuleExcuding = !(GUI.Properties.Resources.ProgressBarMsgInitializing == strProgressBarMsg);
                        GUIApp.GetGuiAppInstance().SetProgressValueText(strProgressBarMsg, 1, bMjYieldRuleExcuding);                        
                        bool isPartSaved = false;
                        if (GUIApp.GetGuiAppInstance().m_PartSavedStatus.ContainsKey(docID))
                            if (GUIApp.GetGuiAppInstance().m_PartSavedStatus[docID] == true)
                                isPartSaved = true;

                        // Here the saved flag is reset only inside this branch, after the backup
                        // handler (if any) has run.
                        if (isPartSaved == true)
                        {
                            TakeModelBackUpDelegate takeModelBackUpDelegate = mapHintCallbacks[HintType.TakeModelBackup] as TakeModelBackUpDelegate;
                            if (takeModelBackUpDelegate != null)
                            {
                                takeModelBackUpDelegate(docID, true, false, inInputParam);
                            }
                            GUIApp.GetGuiAppInstance().m_PartSavedStatus[docID] = false;
                        }

                        // StartEntitySelectionAnalysis sets the document stage to
                        // SELECT_ENTITIES_ANALYSIS itself before calling the handler, so this case
                        // does not touch the stage.
                        if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                        {
                            Thread newThread = new Thread(StartEntitySelectionAnalysis);
                            newThread.Start(new object[] { docID, inInputParam });
                        }
                        else
                            StartEntitySelectionAnalysis(new object[] { docID, inInputParam });
                        break;
                    }
                case HintType.PartingLinesSelectionCompleteCLick: //Manual analysis 
                    {
                        // Indexer lookup under the same hint. The handler only receives the
                        // document ID, and hintData is not read.
                        PartingLinesSelectionCompletedDelegate completeSELDelegate = mapHintCallbacks[HintType.PartingLinesSelectionCompleteCLick] as PartingLinesSelectionCompletedDelegate;
                        if (completeSELDelegate != null)
                        {
                            completeSELDelegate(docID); 
                        }

                        break;
                    }
                // hintData[0] is the InputParameters and hintData[1] the setup index.
                // Convert.ToInt32 accepts any convertible number or numeric string. The result is
                // boxed as int, which lets StartMachineRegionAnalysis unbox it with (int).
                case HintType.MachiningSetupOkClick:
                    {
                        InputParameters inInputParam = hintData[0] as InputParameters; 
                        // Editing an existing setup shows MsgFetchingSetupData and passes true to
                        // the progress bar. A new setup uses the initializing text and false.
                        string strProgressBarMsg = inInputParam.IsEditMachineSetupCheck
                            ? GUI.Properties.Resources.MsgFetchingSetupData
                            : GUI.Properties.Resources.ProgressBarMsgInitializing;
                        GUIApp.GetGuiAppInstance().ShowModelProgressBar(docID, inInputParam.IsEditMachineSetupCheck, strProgressBarMsg,inInputParam.Process);
                        bool bMjYieldRuleExcuding = !(GUI.Properties.Resources.ProgressBarMsgInitializing == strProgressBarMsg);
                        GUIApp.GetGuiAppInstance().SetProgressValueText(strProgressBarMsg, 1, bMjYieldRuleExcuding);
                        int index = Convert.ToInt32(hintData[1]);
                        if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                        {
                            Thread newThread = new Thread(StartMachineRegionAnalysis);
                            newThread.Start(new object[] { docID, inInputParam, index });
                        }
                        else
                        {
                            StartMachineRegionAnalysis(new object[] { docID, inInputParam, index });
                        }
                        break;
                    }
                case HintType.ComponentSelectOkClick:
                    {
                        InputParameters inInputParam = hintData[0] as InputParameters;
                        // Nothing happens when hintData[0] is not InputParameters. Otherwise
                        // progress always starts with the initializing text and flag false before
                        // StartComponentSelection runs.
                        if (inInputParam != null)
                        {
                            GUIApp.GetGuiAppInstance().ShowModelProgressBar(docID, false, GUI.Properties.Resources.ProgressBarMsgInitializing,inInputParam.Process);
                            GUIApp.GetGuiAppInstance().SetProgressValueText(GUI.Properties.Resources.ProgressBarMsgInitializing, 1, false);
                            if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                            {
                                Thread newThread = new Thread(StartComponentSelection);
                                newThread.Start(new object[] { docID, inInputParam });
                            }
                            else
                            {
                                StartComponentSelection(new object[] { docID, inInputParam });
                            }
                        }

                        break;
                    }
                // The whole hintData array is forwarded unchanged. StartMoldClassificationAnalysis
                // reads its first element as MoldGroupsChangeData.
                case HintType.EditMoldClassificationDone:
                    {
                        if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                        {
                            Thread newThread = new Thread(StartMoldClassificationAnalysis);
                            newThread.Start(new object[] { docID, hintData });
                        }
                        else
                            StartMoldClassificationAnalysis(new object[] { docID, hintData });

                        break;
                    }
                // Same pattern as the mold classification case. The whole hintData array goes
                // through, and StartEditMachineSetupAnalysis reads its first element as a
                // List<MachineSetup>.
                case HintType.EditMacSetupDone:
                    {
                        if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                        {
                            Thread newThread = new Thread(StartEditMachineSetupAnalysis);
                            newThread.Start(new object[] { docID, hintData });
                        }
                        else
                            StartEditMachineSetupAnalysis(new object[] { docID, hintData });

                        break;
                    }
                // Expects hintData = {List<string> instance IDs, List<int> rule IDs, bool
                // clear-previous}. With three or fewer elements nothing is done. A null first or
                // second element is skipped silently, and a first element of the wrong type is
                // logged.
                case HintType.InstanceSelectionChanged:
                    {
                        InstanceSelectionDelegate instanceSelectionByID = mapHintCallbacks[type] as InstanceSelectionDelegate;
                        if (hintData != null && hintData.Count() > 2)
                        {
                            // Unboxing: hintData[2] must be a boxed bool, or this throws
                            // InvalidCastException. The element is read before the handler and
                            // null checks.
                            bool bClearPreviousSelection = (bool)hintData[2];
                            if (instanceSelectionByID != null && hintData[0] != null && hintData[1] != null)
                            {
                                List<string> idList = hintData[0] as List<string>;
                                // A second element of another type reaches the handler as a null
                                // rule list, because only the ID list is checked.
                                List<int> ruleIDList = hintData[1] as List<int>;
                                if (idList != null)
                                    instanceSelectionByID(docID, idList, ruleIDList, bClearPreviousSelection);                                        

                                else
                                    GuiFramework.Log.WriteLog(LogCategory.ERROR, "Instance highlighting failed, since InstanceID is invalid");
                            }
                        }
                        break;
                    }
                case HintType.ComponentSelectionChanged:
                    {
                        // Requires exactly two elements, {List<Entity>, bool clear-previous}; any
                        // other count does nothing. The bool is unboxed only after the list
                        // element is known to be non-null.
                        ComponentClickDelegate compHighlightByID = mapHintCallbacks[type] as ComponentClickDelegate;
                        if (hintData != null && hintData.Count() == 2)
                        {
                            if (compHighlightByID != null && hintData[0] != null)
                            {
                                List<Entity> entityList = hintData[0] as List<Entity>;
                                bool bClearPreviousSelection = (bool)hintData[1];
                                if (entityList != null)
                                    compHighlightByID(docID, entityList, bClearPreviousSelection);
                                else
                                    GuiFramework.Log.WriteLog(LogCategory.ERROR, "Component highlighting failed, since ComponentID is invalid");
                            }
                        }
                        break;
                    }
                case HintType.ZoomtoFitInstance:
                    {
                        // Same payload shape and checks as InstanceSelectionChanged, but calls the
                        // zoom-to-fit handler.
                        ZoomToFitDelegate compZoomToFitByID = mapHintCallbacks[type] as ZoomToFitDelegate;
                        if (hintData != null && hintData.Count() > 2)
                        {
                            bool bClearPreviousSelection = (bool)hintData[2];
                            if (compZoomToFitByID != null && hintData[0] != null && hintData[1] != null)
                            {
                                List<string> idList = hintData[0] as List<string>;
                                List<int> ruleIDList = hintData[1] as List<int>;
                                if (idList != null)
                                    compZoomToFitByID(docID, idList, ruleIDList, bClearPreviousSelection);
                                else
                                    GuiFramework.Log.WriteLog(LogCategory.ERROR, "Instance highlighting failed, since InstanceID is invalid");
                            }
                        }
                        break;
                    }
                case HintType.EntitySelectionChanged:
                    {
                        EntitySelectionDelegate entHighlight = mapHintCallbacks[type] as EntitySelectionDelegate;
                        // Only hintData[0] is required. Elements 1 to 5 are optional and read by
                        // position, so a caller must pad with null to set a later one. Example:
                        // {list, "Face", null, 7} gives strSelType "Face", isForeground false and
                        // eId 7, with both bools false.
                        if (entHighlight != null && hintData[0] != null)
                        {
                            List<Entity> entityIDList = hintData[0] as List<Entity>;
                            string strSelType = "";
                            int eId = 0;
                            bool bSelected = false;
                            bool isForeground = false;
                            bool isDragSelect = false;

                            if (hintData.Length >= 2 && hintData[1] != null)
                            {
                                strSelType = hintData[1] as string;
                            }

                            // Only presence matters here: any non-null third element, including a
                            // boxed false, sets isForeground to true.
                            if (hintData.Length >= 3 && hintData[2] != null)
                            {
                                isForeground = true;
                            }

                            if (hintData.Length >= 4 && hintData[3] != null)
                            {
                                // Convert.ToInt32 accepts any boxed numeric type or numeric string
                                // here. The two bools after it must be real boxed bools.
                                eId = Convert.ToInt32(hintData[3]);
                            }

                            if (hintData.Length >= 5 && hintData[4] != null)
                            {
                                bSelected = (bool)hintData[4];
                            }

                            if (hintData.Length >= 6 && hintData[5] != null)
                            {
                                isDragSelect = (bool)hintData[5];
                            }

                            // An empty list, or a first element that is not a List<Entity>, is
                            // logged instead of being sent to the handler.
                            if (entityIDList == null || entityIDList.Count == 0)
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Entity highlighting failed, since InstanceID is invalid");
                            else
                                entHighlight(docID, entityIDList, strSelType, isForeground, eId,
                                            bSelected, isDragSelect);
                        }
                        break;
                    }
                case HintType.ShowParentChildEntities:
                    {
                        // hintData[0] is passed with 'as Entity', so a value of another type
                        // reaches the handler as null. The handler must tolerate that.
                        EntDirChangedDelegate entParentHighlight = mapHintCallbacks[type] as EntDirChangedDelegate;
                        if (entParentHighlight != null)
                            entParentHighlight(docID, hintData[0] as Entity);
                        break;
                    }
                case HintType.EntityFilterChanged:
                    {
                        FetchEntitiesDelegate entFetch = mapHintCallbacks[type] as FetchEntitiesDelegate;
                        if (entFetch != null && hintData[0] != null)
                        {
                            string entityType = "";
                            long eID = 0;
                            bool isForeground = false;

                            // Dispatch uses the exact runtime type of hintData[0]. For a boxed
                            // enum this is the enum type itself, so payloads of any other type
                            // fall through with no call.
                            var dataType = hintData[0].GetType();

                            // EntitySelectionFrom payload is {enum, optional bool foreground,
                            // optional numeric ID}. The enum member name becomes the entity type
                            // text, and the ID is sent as a decimal string. For example, {value,
                            // true, 42} sends (name, true, "42"), and {value} sends (name, false,
                            // "0").
                            if (dataType == typeof(EntitySelectionFrom))
                            {
                                entityType = ((EntitySelectionFrom) hintData[0]).ToString();

                                if (hintData.Count() > 1)
                                    isForeground = (bool)hintData[1];
                                if (hintData.Count() > 2)
                                    eID = Convert.ToInt64(hintData[2]);

                                entFetch(docID, entityType, isForeground, eID.ToString());
                            }
                            else if(dataType == typeof(RegionBasedFilter_e))
                            {
                                // Region filters read only the optional foreground flag. The ID
                                // stays 0 and is sent as "0".
                                entityType = ((RegionBasedFilter_e)hintData[0]).ToString();

                                if (hintData.Count() > 1)
                                {
                                    isForeground = (bool)hintData[1];
                                }
                                entFetch(docID, entityType, isForeground, eID.ToString());
                            }
                        }
                        break;
                    }
                case HintType.MachiningAreaSelectionChanged:
                    {
                        // hintData[0] is turned into text with ToString. An empty result is logged
                        // instead of dispatched.
                        FeatureSelectionDelegate featSel = mapHintCallbacks[type] as FeatureSelectionDelegate;
                        if (featSel != null && hintData[0] != null)
                        {
                            string featName = hintData[0].ToString();
                            if (string.IsNullOrEmpty(featName))
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Feature highlighting failed, since FeatureName is invalid");
                            else
                                featSel(docID, featName);
                        }
                        break;
                    }
                case HintType.MachineFeatureSelectionChanged:
                    {
                        MachineFeatureSelectionDelegate featSel = mapHintCallbacks[type] as MachineFeatureSelectionDelegate;
                        if (featSel != null && hintData[0] != null)
                        {
                            Feature selectedFeature = hintData[0] as Feature;
                            // hintData[1] must be a boxed bool. It is unboxed before the feature's
                            // type is checked, so a missing element throws even when the feature
                            // is valid.
                            bool Status = (bool)hintData[1];
                            if (selectedFeature == null)
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Machine Feature highlighting failed, since FeatureName is invalid");
                            else
                                featSel(docID, selectedFeature,Status);
                        }
                        break;
                    }
                case HintType.MachineSetupSelectionChanged:
                    {
                        MachineSetupSelectionDelegate setupSel = mapHintCallbacks[type] as MachineSetupSelectionDelegate;
                        // A first element that is not a MachineSetup is logged. A null first
                        // element is skipped without a log.
                        if (setupSel != null && hintData[0] != null)
                        {
                            MachineSetup selectedSetup = hintData[0] as MachineSetup;
                            if (selectedSetup == null)
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Setup highlighting failed, since setup is null");
                            else
                                setupSel(docID, selectedSetup);
                        }
                        break;
                    }
                case HintType.ShowAllMachiningDirection:
                    {
                        ShowAllMachiningDirectionDelegate showAll = mapHintCallbacks[type] as ShowAllMachiningDirectionDelegate;
                        // The whole setup list goes to the handler in one call. Only a mistyped
                        // first element is logged.
                        if (showAll != null && hintData[0] != null)
                        {
                            List<MachineSetup> setupList = hintData[0] as List<MachineSetup>;
                            if (setupList == null)
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "All Machining direction highlighting failed, since setupList is null");
                            else
                                showAll(docID, setupList);
                        }
                        break;
                    }

                // hintData holds {group name, material}, and both go through ToString. The
                // handler's return value becomes the result, and an empty group name leaves ret
                // null.
                case HintType.MaterialChange:  // Material change
                    {
                        MatChangeDelegate matChange = mapHintCallbacks[type] as MatChangeDelegate;
                        if (matChange != null)
                        {
                            string grpName = hintData[0].ToString();
                            string mat = hintData[1].ToString();
                            if (string.IsNullOrEmpty(grpName))
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Fetching material grades failed, since material is invalid");
                            else
                                ret = matChange(grpName, mat);
                        }
                        break;
                    }

                case HintType.ProcessChanged:  // Process change
                    {
                        // Returns the handler's answer for the process in hintData[0]. There is no
                        // call, and the result is null, when that element is not InputParameters.
                        ProcessChangedDelegate procChange = mapHintCallbacks[type] as ProcessChangedDelegate;
                        if (procChange != null)
                        {
                            InputParameters inProcParam = hintData[0] as InputParameters;
                            if (inProcParam != null)
                                ret = procChange(docID, inProcParam.Process);
                        }
                        break;
                    }

                case HintType.ShowRuleHelp:  // Show help
                    {
                        // The rule's category enum becomes its description text via
                        // EnumExtensions.GetDescription. That text is passed along with the rule
                        // name, and the handler's return value is not kept.
                        GetRuleHelpDelegate procHelp = mapHintCallbacks[type] as GetRuleHelpDelegate;
                        if (procHelp != null)
                        {
                            Rule selectedRule = hintData[0] as Rule;
                            if (selectedRule == null)
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Failed to get help of NULL rule");
                            else
                                procHelp(docID, selectedRule.RuleName, GuiFramework.EnumExtensions.GetDescription(selectedRule.RuleCategory));
                        }
                        break;
                    }
                case HintType.CheckAssemblyComponent:  // Check Assembly Component
                    {
                        // Needs exactly two elements, {Entity component, List<Entity> occurrence
                        // paths}. Any other count leaves both null and logs an error.
                        GetAsmCompCheckDelegate procHelp = mapHintCallbacks[type] as GetAsmCompCheckDelegate;
                        if (procHelp != null)
                        {
                            Entity selectedAssemblyComponent = null;
                            List<Entity> occPaths = null;
                            bool isSimilarComponentPath = false;
                            if (hintData.Length == 2)
                            {
                                if (hintData[0] != null)
                                    selectedAssemblyComponent = hintData[0] as Entity;
                                if (hintData[1] != null)
                                    occPaths = hintData[1] as List<Entity>;

                            }
                                 

                            if (selectedAssemblyComponent == null || occPaths == null)
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Failed to Check Assembly Component of NULL entity");
                            else
                            {
                                // isSimilarComponentPath is passed by ref, so the handler's answer
                                // lands in the local. It is then stored on the document's data
                                // model, if one exists.
                                procHelp(docID, selectedAssemblyComponent, occPaths, ref isSimilarComponentPath);
                                GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                                if (guiDataModel != null)
                                {
                                   
                                    guiDataModel.IsSimilarComponentPath = isSimilarComponentPath;
                                }

                            }  
                        }
                        break;
                    }
                case HintType.CaptureImage:
                    {
                        // hintData = {List<Instance>, boxed int rule index}. The first instance
                        // supplies the instance and rule IDs for the capture, and the path the
                        // handler returns is written to every instance in the list.
                        CaptureImageDelegate captureImageFile = mapHintCallbacks[type] as CaptureImageDelegate;
                        if (captureImageFile != null && hintData[0] != null)
                        {
                            List<Instance> selectedInstance = hintData[0] as List<Instance>;
                            int selectedRuledIndex = (int)hintData[1]; // Second parameter is rule index to which capture image is invoked.
                            Instance instance = null;
                            if (selectedInstance != null && selectedInstance.Count > 0)
                            {
                                instance = selectedInstance[0];
                            }
                            if (instance == null)
                            {
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Failed to capture image of NULL instance");
                                break;                               
                            }
                            // The rule index is zero-based in hintData but passed one-based as
                            // text. For example, index 0 is sent as "1" and index 2 as "3".
                            ret = captureImageFile(docID, instance.InstanceID, instance.RuleID, (selectedRuledIndex + 1).ToString());             
                            foreach (var instan in selectedInstance)
                            {
                                // An instance with no entries in InstanceReviewDetails gets a new
                                // entry holding the path, with both other fields empty. Otherwise
                                // the entry at the rule index gets the new path in place.
                                if (!(instan.InstanceReviewDetails.Count > 0))
                                    instan.InstanceReviewDetails.Add(new ReviewDetails((ret as string), String.Empty, String.Empty));
                                else
                                    instan.InstanceReviewDetails[selectedRuledIndex].capturedImageFilePath = ret as string;                                
                            }
                        }

                        break;
                    }
                case HintType.DeleteImage:
                    {
                        DeleteImageDelegate deleteImageFile = mapHintCallbacks[type] as DeleteImageDelegate;
                        if (deleteImageFile != null)
                        {
                            // Only the first instance's ID goes to the handler. A mistyped payload
                            // or an empty list leaves ret null.
                            List<Instance> selectedInstance = hintData[0] as List<Instance>;
                            if (selectedInstance == null)
                            {
                                break;
                            }
                            if (selectedInstance.Count > 0)
                            {
                                ret = deleteImageFile(docID, selectedInstance[0].InstanceID);                                
                            }
                        }
                        break;
                    }
                case HintType.DeleteComments:
                    {
                        DeleteInstanceCommentsDelegate deleteInstanceComments = mapHintCallbacks[type] as DeleteInstanceCommentsDelegate;
                        if (deleteInstanceComments != null)
                        {
                            // Same shape as DeleteImage: only the first instance's ID is used, and
                            // nothing is returned.
                            List<Instance> selectedInstance = hintData[0] as List<Instance>;
                            if (selectedInstance == null)
                            {
                                break;
                            }
                            if (selectedInstance.Count > 0)
                            {
                                deleteInstanceComments(docID, selectedInstance[0].InstanceID);
                            }
                        }
                        break;
                    }
                case HintType.ViewComments:
                    {
                        ViewCommentsDelegate viewCommentsView = mapHintCallbacks[type] as ViewCommentsDelegate;
                        if (viewCommentsView != null)
                        {
                            Instance selectedInstance = hintData[0] as Instance;
                            if (selectedInstance == null)
                            {
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Failed to view comments of NULL instance");
                            }
                        }
                        break;
                    }
                case HintType.OnInstanceCaptureOkClick:
                    {
                        // Moves captured images out of the temporary sub-folder. Each stored path
                        // containing "SubTempFolder\\" is copied, overwriting, to the same path
                        // without that segment, and the stored path is updated. Example:
                        // ...\Shots\SubTempFolder\a.png is copied to ...\Shots\a.png.
                        InstanceCaptureOkClickDelgeate captureOKClickDelegate = mapHintCallbacks[type] as InstanceCaptureOkClickDelgeate;
                        if (captureOKClickDelegate != null)
                        {
                            List<Instance> selectedInstance = hintData[0] as List<Instance>;
                            // hintData[1] must be a boxed bool telling the handler whether this is
                            // an edit. It is read before the list is checked.
                            bool isEdit = (bool)hintData[1];
                            if (selectedInstance == null)
                            {
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Failed to capture image of NULL instance");
                                break;
                            }

                            string strFinalImgPath = "";
                            try
                            {
                                foreach (Instance capturedInstance in selectedInstance)
                                {
                                    foreach (var reviewDetails in capturedInstance.InstanceReviewDetails)
                                    {
                                        if (reviewDetails.capturedImageFilePath.Contains("SubTempFolder\\"))
                                        {
                                            // Each match overwrites this, so only the folder of
                                            // the last matching path is remembered. It is deleted
                                            // recursively after all copies are done.
                                            strFinalImgPath = System.IO.Path.GetDirectoryName(reviewDetails.capturedImageFilePath);
                                            var strNewImgPath = reviewDetails.capturedImageFilePath;
                                            string strNewImgPath1 = (strNewImgPath.Replace("SubTempFolder\\", ""));
                                            System.IO.File.Copy(reviewDetails.capturedImageFilePath, (strNewImgPath1), true);
                                            reviewDetails.capturedImageFilePath = strNewImgPath1;
                                        }
                                    }
                                }
                                if (strFinalImgPath != "")
                                {
                                    System.IO.Directory.Delete(strFinalImgPath,true);
                                }
                            }
                            catch (Exception ex)
                            {

                                // A failed copy or delete is only logged. The handler is still
                                // called, with the paths that were updated before the failure.
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, ex.ToString());
                            }
                             

                            captureOKClickDelegate(docID, selectedInstance, isEdit);

                        }
                        break;
                    }
                case HintType.PLMinstancevalidation:
                     {
                         // Needs a PLMInstanceDelgeate registered under this hint. The handler is
                         // called with status false.
                         PLMInstanceDelgeate plminstancevalifateDelegate = mapHintCallbacks[type] as PLMInstanceDelgeate;
                         bool status = false ;
                         plminstancevalifateDelegate(docID, status);
                         break;
                      }
                case HintType.OnInstanceCaptureCancelClick:
                    {
                        // Undoes temporary paths without copying files. In each instance, only the
                        // first path containing the sub-folder segment is rewritten without it.
                        // The sub-folder of the last such match is then deleted recursively.
                        InstanceCaptureCancelClickDelgeate captureCancelClickDelegate = mapHintCallbacks[type] as InstanceCaptureCancelClickDelgeate;
                        if (captureCancelClickDelegate != null)
                        {
                            List<Instance> selectedInstance = hintData[0] as List<Instance>;
                            if (selectedInstance == null)
                            {
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Failed to capture image cancel of NULL instance");
                                break;
                            }
                            try
                            {
                                string strFinalImgPath = "";
                                foreach (Instance capturedInstance in selectedInstance)
                                {                                    
                                    foreach (var reviewDetails in capturedInstance.InstanceReviewDetails)
                                    {
                                        if (reviewDetails.capturedImageFilePath.Contains("SubTempFolder\\"))
                                        {
                                            strFinalImgPath = System.IO.Path.GetDirectoryName(reviewDetails.capturedImageFilePath);
                                            var strNewImgPath= reviewDetails.capturedImageFilePath ;
                                            string strNewImgPath1 = (strNewImgPath.Replace("SubTempFolder\\", ""));                                            
                                            reviewDetails.capturedImageFilePath = strNewImgPath1;
                                            break; 
                                        }
                                    }
                                }
                                if (strFinalImgPath != "")
                                {
                                    System.IO.Directory.Delete(strFinalImgPath, true);
                                }
                            }
                            catch (Exception ex)
                            {

                                GuiFramework.Log.WriteLog(LogCategory.ERROR, ex.ToString());
                            }

                            // Only the first instance is passed to the handler, and only when the
                            // list is not empty. A failed delete does not prevent this call.
                            if (selectedInstance.Count > 0)
                            {
                                captureCancelClickDelegate(docID, selectedInstance[0]);
                            }
                        }
                        break;
                    }
                      
                case HintType.UpdateOperationsComboList: // Rule Category ies changed, so update the grid
                    {
                        // hintData = {previous details type, current details type} as strings. A
                        // non-string element reaches the handler as null, and the handler's return
                        // value is the result.
                        FilterRulesDelegate filterRulesForOperation = mapHintCallbacks[type] as FilterRulesDelegate;
                        if (filterRulesForOperation != null)
                        {
                            string PreviousDetailsType = hintData[0] as string;
                            string CurrentDetailsType = hintData[1] as string;
                            ret = filterRulesForOperation(docID, PreviousDetailsType, CurrentDetailsType);
                        }
                        break;
                    }
                case HintType.AddOperationButtonCLick:
                    {
                        AddOpertaionsDelegate addOperations = mapHintCallbacks[type] as AddOpertaionsDelegate;
                        if (addOperations != null)
                        {
                            long detailTypeID = 0;
                            long detailSubTypeID = 0;
                            // With an empty array both IDs stay 0. Otherwise hintData[0] and
                            // hintData[1] must both be boxed long, since unboxing a boxed int with
                            // (long) throws InvalidCastException.
                            if (hintData.Length != 0)
                            {
                                detailTypeID = (long)hintData[0];
                                detailSubTypeID = (long)hintData[1];
                            }

                            ret = addOperations(docID, detailTypeID, detailSubTypeID);
                        }
                        break;
                    }
                // Both report hints run GenerateReport synchronously, which picks the handler by
                // hint type. hintData is nested whole as the third element.
                case HintType.GenerateCostReport:
                case HintType.GenerateDfmReport:
                    {
                        GenerateReport(new object[] { docID, type, hintData });
                        break;
                    }
                case HintType.ValidateReportInput: 
                    {
                        // The text to validate is hintData[1]; hintData[0] is not read. The
                        // handler's answer is returned.
                        ValidateReportInputDelegate valFileName = mapHintCallbacks[type] as ValidateReportInputDelegate;
                        if (valFileName != null)
                            ret = valFileName(docID, hintData[1].ToString());
                        break;
                    }
                case HintType.AttachReport:
                    {
                        AttachReportDelegate attachReport = mapHintCallbacks[type] as AttachReportDelegate;
                        if (attachReport != null)
                        {
                            attachReport(docID);
                        }
                        break;
                    }
                // Cancels the current workflow in this order: clear result widgets, let the
                // main-thread handler stop background work for the current stage, message a dialog
                // found by window title, then run CancelWorkflow. CancelWorkflow calls the cancel
                // handler and resets the stage to NONE.
                case HintType.EntitySelAnalysisCancelClick:
                case HintType.GoBackCallback:
                    {
                        GUIApp guiApp = GUIApp.GetGuiAppInstance();
                        // If either the app or the document lookup fails, the case ends with no
                        // effect and nothing is cleared.
                        if(guiApp == null)
                        {
                            break;
                        }
                        DocumentDataManager doc = guiApp.GetDocument(docID);
                        if(doc == null)
                        {
                            break;
                        }
                        ClearResultWidgets(docID);
                        WorkflowStage eState = doc.CurrentWorkflowStage;
                        // Indexer lookup under CancelMainThreadbackground, not under the hint
                        // being handled. That entry must therefore exist for both cancel hints.
                        CancelWorkflowManinThreadDelegate cancelWorkflowManiThreadDelegate = mapHintCallbacks[HintType.CancelMainThreadbackground] as CancelWorkflowManinThreadDelegate;
                        if (cancelWorkflowManiThreadDelegate != null)
                            cancelWorkflowManiThreadDelegate(docID, eState);

                        // The document whose analysis is running may differ from docID. Its ID is
                        // captured before cancelling and passed through to the cancel handler.
                        nuint AnalysisRunningDocID = guiApp.GetDocumentIDForRunningAnalysis();

                        // FindWindow returns IntPtr.Zero when no top-level window has this title,
                        // and then no message is sent. SendMessage waits until that window has
                        // processed the message.
                        IntPtr ptr = Win32Utils.FindWindow(null, "DFMPro - Manual Check Selection");
                        if (ptr != IntPtr.Zero)
                            Win32Utils.SendMessage(ptr, 0x8001u, IntPtr.Zero, IntPtr.Zero);  
                      
                        // Join blocks this caller until CancelWorkflow finishes, so both paths
                        // return only after the stage is reset. The thread only moves the work off
                        // the calling thread.
                        if (guiApp.IsMultiThreadExecutionSupported)
                        {
                            Thread newThread = new Thread(CancelWorkflow);
                            newThread.Start(new object[] { docID, doc, AnalysisRunningDocID});
                            newThread.Join();                    
                        }
                        else
                            CancelWorkflow(new object[] { docID, doc, AnalysisRunningDocID});
                        break;
                    }
                case HintType.AddDetailsButtonClick:
                    {
                        AddDetailsDelegate addDetails = mapHintCallbacks[type] as AddDetailsDelegate;
                        if (addDetails != null)
                        {
                            long selectedDetailTypeID = 0;
                            if (hintData.Length != 0)
                                selectedDetailTypeID = (long)hintData[0];
                            ret = addDetails(docID, selectedDetailTypeID);
                        }
                        break;
                    }
                case HintType.IgnoreInstancesCallback:
                case HintType.RestoreInstancesCallback:
                    {
                        // One case serves both hints, and the value written to IsIgnored comes
                        // from which hint arrived. For example, RestoreInstancesCallback sets it
                        // to false on every listed instance. An empty or mistyped list is logged.
                        IgnoreInstanceDelgeate ignoreDelegate = mapHintCallbacks[type] as IgnoreInstanceDelgeate;
                        if (ignoreDelegate != null)
                        {
                            List<Instance> ignoreInstances = hintData[0] as List<Instance>;
                            if (ignoreInstances == null || ignoreInstances.Count <= 0)
                            {
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Failed to ignore \\ restore the instance");
                                break;
                            }

                            //Set IsSelected to false to avoid highlight of instance row
                            bool bIgnoreInstances = type == HintType.IgnoreInstancesCallback;

                            ignoreInstances.ForEach(instance => instance.IsIgnored = bIgnoreInstances);
                            ignoreInstances.ForEach(instance => instance.IsSelected = false);
                            ignoreDelegate(docID, ignoreInstances);
                        }
                        break;
                    }
                case HintType.IgnoreSimilarInstancesCallback:
                case HintType.RestoreSimilarInstancesCallback:
                    {
                        // Unlike the single-instance case, IsIgnored is left unchanged here. The
                        // ignore or restore choice goes to the handler as its third argument
                        // instead.
                        IgnoreSimilarInstanceDelgeate ignoreDelegate = mapHintCallbacks[type] as IgnoreSimilarInstanceDelgeate;
                        if (ignoreDelegate != null)
                        {
                            List<Instance> selectedInstances = hintData[0] as List<Instance>;
                            if (selectedInstances == null || selectedInstances.Count <= 0)
                            {
                                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Failed to ignore \\ restore instances");
                                break;
                            }
                            //Set IsSelected to false to avoid highlight of instance row
                            bool bIgnoreInstances = type == HintType.IgnoreSimilarInstancesCallback;
                            selectedInstances.ForEach(instance => instance.IsSelected = false);

                            ignoreDelegate(docID, selectedInstances, bIgnoreInstances);
                        }
                        break;
                    }
                case HintType.HighLightUnanalyzedFaces:
                    {
                        HighLightUnanalyzedFacesDelegate unanalyzedFaces = mapHintCallbacks[type] as HighLightUnanalyzedFacesDelegate;
                        if (unanalyzedFaces != null)
                            unanalyzedFaces(docID);
                        break;
                    }
                case HintType.InitializeEditMoldTypeGridWithImport:
                    {
                        // While an import is running and a handler is set, the handler's result is
                        // returned. In every other case the List<EntitiesofMoldType> from
                        // hintData[0] is handed back unchanged, or null if it is not that type.
                        // During an import the lookup uses the indexer, so the entry must exist.
                        GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                        if (guiDataModel != null)
                        {
                            if(guiDataModel.IsImportInProgress)
                            {
                                InitializeEditMoldClassificationData initEditMoldGrid = mapHintCallbacks[type] as InitializeEditMoldClassificationData;
                                if(initEditMoldGrid != null)
                                {
                                    ret = initEditMoldGrid(docID);
                                    break;
                                }
                            }
                        }

                        List<EntitiesofMoldType> entitiesOfMoldType = hintData[0] as List<EntitiesofMoldType>;
                        if (entitiesOfMoldType != null)
                            ret = entitiesOfMoldType;
                        break;
                    }
                case HintType.FetchMachiningSetupGridDataAfterImport:
                    {
                        // Same rule as the mold grid case: during an import the handler's data is
                        // returned, and otherwise the List<MachineSetup> from hintData[0] is
                        // echoed back.
                        GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                        if (guiDataModel != null)
                        {
                            if (guiDataModel.IsImportInProgress)
                            {
                                InitializeEditMachineSetupData editMachSetDataDelegate = mapHintCallbacks[type] as InitializeEditMachineSetupData;
                                if (editMachSetDataDelegate != null)
                                {
                                    ret = editMachSetDataDelegate(docID);
                                    break;
                                }
                            }
                        }
                        List<MachineSetup> machSetups = hintData[0] as List<MachineSetup>;
                        if (machSetups != null)
                            ret = machSetups;
                        break;
                    }

                case HintType.ClearHighlightEntities:
                    {
                        // The handlers in the next three cases take no arguments, not even the
                        // document ID.
                        ClearHighlightEntities editDFMHighlightEntities = mapHintCallbacks[type] as ClearHighlightEntities;
                        if (editDFMHighlightEntities != null)
                        {
                            editDFMHighlightEntities();
                        }
                        break;
                    }
                case HintType.RestoreMachiningSetup:
                    {
                        RestoreMachineSetup obj = mapHintCallbacks[type] as RestoreMachineSetup;
                        if (obj != null)
                        {
                            obj();
                        }
                        break;
                    }
                case HintType.ReportUsageData:
                    {
                        TrackUsageData obj = mapHintCallbacks[type] as TrackUsageData;
                        if (obj != null)
                        {
                            obj();
                        }
                        break;
                    }

                case HintType.RemoveOperationButtonCLick:
                    {
                        // An empty array sends detail type 0. Otherwise hintData[0] must be a
                        // boxed long, and the handler's answer is returned.
                        RemoveOpertaionsDelegate removeOperations = mapHintCallbacks[type] as RemoveOpertaionsDelegate;
                        if (removeOperations != null)
                        {
                            long detailTypeID = 0;
                            if (hintData.Length != 0)
                                detailTypeID = (long)hintData[0];
                            ret = removeOperations(docID, detailTypeID);
                        }
                        break;
                    }
                case HintType.RemoveDetailsButtonClick:
                    {
                        RemoveDetailDelegate removeDetail = mapHintCallbacks[type] as RemoveDetailDelegate;
                        if (removeDetail != null)
                        {
                            // Requires exactly two boxed long IDs, detail type then sub-type. Any
                            // other count leaves ret null and skips the handler.
                            if (hintData.Length == 2)
                            {
                                long detailTypeID = -1;
                                long detailSubTypeID = -1;
                                detailTypeID = (long)hintData[0];
                                detailSubTypeID = (long)hintData[1];
                                ret = removeDetail(docID, detailTypeID, detailSubTypeID);
                            }
                        }
                        break;
                    }
                case HintType.EditDetailsButtonClick:
                case HintType.EditDetailsDoubleClick:
                    {
                        // Both edit hints look up their own key, so each key needs its own
                        // EditDetailDelegate registered. The payload is {row detail type, current
                        // detail type} as boxed longs.
                        EditDetailDelegate editDetail = mapHintCallbacks[type] as EditDetailDelegate;
                        if (editDetail != null)
                        {
                            if (hintData.Length == 2)
                            {
                                long rowDetailTypeID = -1;
                                long currDetailTypeID = -1;
                                rowDetailTypeID = (long)hintData[0];
                                currDetailTypeID = (long)hintData[1];
                                ret = editDetail(docID, rowDetailTypeID, currDetailTypeID);
                            }
                        }
                        break;
                    }
                case HintType.DeleteEntityFromSchema:
                    {
                        DeleteEntityFromSchema deleteEntityFunc = mapHintCallbacks[type] as DeleteEntityFromSchema;
                        if (deleteEntityFunc != null && hintData != null)
                        {
                            // hintData = {Entity, string key, optional schema key}. When the third
                            // element is missing or null, the schema key defaults to the text "0";
                            // any other third value is passed by its ToString.
                            if (hintData[0] != null && hintData[1] != null)
                            {
                                String strEntSchemaKey = Convert.ToString(0);
                                Entity selEntity = hintData[0] as Entity;
                                String key = hintData[1] as string;
                                if (hintData.Count() > 2 && hintData[2] != null)
                                    strEntSchemaKey = hintData[2].ToString();
                                deleteEntityFunc(docID, selEntity, key, strEntSchemaKey);
                            }
                        }
                        break;
                    }
                case HintType.ImportDFMResult:
                    {
                        // Needs exactly {file name, InputParameters}; other shapes return before
                        // anything changes. The workflow stage is copied into the parameters, and
                        // the data model records them as the last analyzed input, before the
                        // import starts.
                        if (hintData.Length != 2)
                            break;
                        ClearResultWidgets(docID);
                        string fileName = hintData[0] as string;
                        InputParameters inInputParam = null;
                        inInputParam = hintData[1] as InputParameters;
                        if (inInputParam == null)
                            break;
                        DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);
                        //Copying the workflow state from DocumentDataManager to InputParameters for checking at IsAdditionalInputRequired function.
                        inInputParam.CurrentWorkflowStage = (int)doc.CurrentWorkflowStage;
                        GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                        if (guiDM != null)
                        {
                            guiDM.LastAnalyzedInputParams = inInputParam;
                            guiDM.SelectedProcess = inInputParam.Process;
                            guiDM.SelectedSubProcess = inInputParam.SubProcess;
                        }
                        string sProgressMsg = string.Empty;
                        sProgressMsg = GUI.Properties.Resources.ImportInitializationMsg;
                        // In threaded mode the pre-import step runs on the calling thread behind
                        // the import progress bar, which is closed before the import itself moves
                        // to a new thread. Otherwise both steps run inline in the same order, with
                        // no import progress bar.
                        if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                        {
                            GUIApp appInstance = GUIApp.GetGuiAppInstance();
                            ProgressBarCleanup pdCleanup = appInstance.ShowImportProgress(docID);
                            PreImportDFMAnalysis(new object[] { docID, fileName, inInputParam });
                            appInstance.CloseProgressBar();
                            Thread newThread = new Thread(ImportDFMAnalysis);
                            newThread.Start(new object[] { docID, fileName, inInputParam });
                        }
                        else
                        {
                            PreImportDFMAnalysis(new object[] { docID, fileName, inInputParam });
                            ImportDFMAnalysis(new object[] { docID, fileName, inInputParam });
                        }

                        break;
                    }
                case HintType.ExportDFMResult:
                    {
                        // Returns the handler's result for the file name in hintData[0]. A
                        // non-string element reaches the handler as null.
                        ExportDFMAnlysisDelegate exportDfmAnalysis = mapHintCallbacks[type] as ExportDFMAnlysisDelegate;
                        string FileName = hintData[0] as string;
                        if (exportDfmAnalysis != null)
                            ret = exportDfmAnalysis(docID, FileName);
                        break;
                    }
                case HintType.HighlightMoldTypeEntities:
                    {
                        // The handler is called only when hintData[0] is an EntitiesofMoldType.
                        // The lookup uses the indexer, so the entry must exist even when no call
                        // follows.
                        HighlightMoldTypeEntities hightMoldType = mapHintCallbacks[type] as HighlightMoldTypeEntities;

                        EntitiesofMoldType entitiesOfMoldType = hintData[0] as EntitiesofMoldType;
                        if (entitiesOfMoldType != null)
                            hightMoldType(docID, entitiesOfMoldType);
                        break;
                    }
                case HintType.HighlightAllMoldType:
                    {
                        // Like the single mold type case, but the payload is the whole
                        // List<EntitiesofMoldType>.
                        HighlightAllMoldEntities hightAllMolds = mapHintCallbacks[type] as HighlightAllMoldEntities;

                        List<EntitiesofMoldType> entitiesOfMoldType = hintData[0] as List<EntitiesofMoldType>;
                        if (entitiesOfMoldType != null)
                            hightAllMolds(docID, entitiesOfMoldType);
                        break;
                    }
                case HintType.HighlightPartingLines:
                    {
                        // Returns the handler's result for the parting-line entity. The result is
                        // null when hintData[0] is not an Entity.
                        GetPartingLineEntities getPLEntities = mapHintCallbacks[type] as GetPartingLineEntities;
                        Entity partingLineEntity = hintData[0] as Entity;
                        if (partingLineEntity != null)
                            ret = getPLEntities(docID, partingLineEntity);
                        break;
                    }    
                case HintType.ShowSettingWindow:
                    {
                        ShowSettingWindowDelegate settingWnd = mapHintCallbacks[type] as ShowSettingWindowDelegate;
                        if (hintData!=null && hintData.Length >=1 )
                        {
                            // hintData[0] must be a boxed IntPtr holding the parent window handle.
                            // It is unboxed before the handler check.
                            IntPtr parentHandle = (IntPtr)hintData[0];
                            if (settingWnd != null)
                                settingWnd(docID, parentHandle);                               
                        }
                        break;
                    }
                case HintType.DataFiles:
                    {
                        GetAutoImportPaths getFilePath = mapHintCallbacks[type] as GetAutoImportPaths;
                        // The handler's return value is passed straight back as the result.
                        if (getFilePath != null)
                            ret = getFilePath(docID);

                        break;
                    }
                case HintType.TabChanged:
                    {
                        OnTabChangedDelegate onTabChange = mapHintCallbacks[type] as OnTabChangedDelegate;
                        if (onTabChange != null)
                            onTabChange(docID);
                        break;
                    }
                case HintType.UpdateDFXServerInfo:
                    {
                        // Returns whatever the server dashboard handler produces for this
                        // document.
                        UpdateDFXServerDashBoardData ServerInfo = mapHintCallbacks[type] as UpdateDFXServerDashBoardData;
                        if (ServerInfo != null)
                            ret = ServerInfo(docID);
                        break;
                    }
                case HintType.CancelCADUI:
                    {
                        // A null first element becomes an empty file name. A non-string value
                        // becomes null through 'as'.
                        string FileName = hintData[0]==null?string.Empty : hintData[0] as string;
                        CancelDFXServerRequestDelegate CancelDFXServerRequest = mapHintCallbacks[type] as CancelDFXServerRequestDelegate;
                        if (CancelDFXServerRequest != null)
                            CancelDFXServerRequest(docID, FileName);
                        break;
                    }

                case HintType.InitializeDfmReport:
                    {

                        // Needs at least 13 elements in fixed order: six strings (reportName to
                        // TessAnalyzedPart), five boxed bools (vmultiAspectModelReport to
                        // bOpensinExcel), then partNumber and partRevsion. Null string elements
                        // become empty, but the bool elements must be non-null boxed bools.
                        string reportName = hintData[0] == null ? string.Empty : hintData[0] as string;
                        string eMail = hintData[1] == null ? string.Empty : hintData[1] as string;
                        string process = hintData[2] == null ? string.Empty : hintData[2] as string;
                        string subProcess = hintData[3] == null ? string.Empty : hintData[3] as string;
                        string ScreenShot = hintData[4] == null ? string.Empty : hintData[4] as string;
                        string TessAnalyzedPart = hintData[5] == null ? string.Empty : hintData[5] as string;
                        bool vmultiAspectModelReport = (bool)(hintData[6]);
                        bool bDfmWorkBookReport = (bool)(hintData[7]);
                        bool bAggregateReport = (bool)(hintData[8]);
                        bool bOpensinNote = (bool)(hintData[9]);
                        bool bOpensinExcel = (bool)(hintData[10]);
                        string partNumber = hintData[11] == null ? string.Empty : hintData[11] as string;
                        string partRevsion = hintData[12] == null ? string.Empty : hintData[12] as string;

                        // The lookup and call run on every such hint, so an
                        // InitializeDfmReportDelegate must be registered under this key.
                        InitializeDfmReportDelegate initDfmReport = mapHintCallbacks[HintType.InitializeDfmReport] as InitializeDfmReportDelegate;
                        initDfmReport(docID, reportName, eMail, process, subProcess, ScreenShot, TessAnalyzedPart,
                                        vmultiAspectModelReport, bDfmWorkBookReport, bAggregateReport,
                                        bOpensinNote, bOpensinExcel, partNumber, partRevsion);

                        break;
                    }

                case HintType.WriteCostBoardInfoXML:
                    {
                        // Needs an InitializeCostReportDelegate registered under
                        // WriteCostBoardInfoXML. Only the document ID is passed.
                        InitializeCostReportDelegate initCostReport = mapHintCallbacks[HintType.WriteCostBoardInfoXML] as InitializeCostReportDelegate;
                        initCostReport(docID);

                        break;
                    }
                case HintType.FilterRulesGroupData:
                    {
                        FilterRulesGroupDataDelegate filterRuleGroup = mapHintCallbacks[type] as FilterRulesGroupDataDelegate;
                        if (filterRuleGroup != null)
                        {
                            List<Rule> rulesList = null;
                            List<Entity> groupsList = null;
                            string  regionName = null;
                            // Only an array of exactly three elements is unpacked. Otherwise the
                            // handler still runs, with all three arguments null. The region enum
                            // is passed by its member name.
                            if (hintData.Length == 3)
                            {
                                if (hintData[0] != null)
                                    rulesList = hintData[0] as List<Rule>;
                                if (hintData[1] != null)
                                    groupsList = hintData[1] as List<Entity>;
                                if (hintData[2] != null)
                                    regionName = ((RegionBasedFilter_e)hintData[2]).ToString();
                            }
                            filterRuleGroup(docID, rulesList, groupsList, regionName);
                        }
                        break;
                    }
                case HintType.UpdateSettings:
                    {
                        UpdateSettingsDelegate updtSettings = mapHintCallbacks[type] as UpdateSettingsDelegate;
                        // The next three handlers receive only the document ID. A missing or
                        // mistyped handler means no call.
                        if (updtSettings != null)
                            updtSettings(docID);
                        break;
                    }
                case HintType.CloseGraphicalFilter:
                    {
                        CloseGraphicalFilterDelegate cGFilter = mapHintCallbacks[type] as CloseGraphicalFilterDelegate;
                        if (cGFilter != null)
                            cGFilter(docID);
                        break;
                    }
                case HintType.ClosePartingLine:
                    {
                       ClosePartingLineDelegate cPLines = mapHintCallbacks[type] as ClosePartingLineDelegate;
                        if (cPLines != null)
                            cPLines(docID);
                        break;
                    }                
                    
                case HintType.GenerateDFMInputeFile:
                    {
                        GenerateDFMInputeFileDelegate genInputeFile = mapHintCallbacks[type] as GenerateDFMInputeFileDelegate;
                        if (genInputeFile != null)
                        {                            
                            List<Entity> ListEntiyPath = null ;
                            List<Entity> SubAssemEntity = null ;
                            bool isImportButtoneClicked = false;
                            int WorkState = 0;
                            string enginSOCFilePath = "";
                            bool bIsAnalyzeOpen=true;

                            // Only exactly six elements are unpacked. Otherwise the defaults go to
                            // the handler: null lists, false import flag, WorkState 0, empty path
                            // and bIsAnalyzeOpen true. Each present value must match its cast:
                            // bool, int, string, bool.
                            if (hintData.Length == 6)
                            {
                                if (hintData[0] != null)
                                    ListEntiyPath = hintData[0] as List<Entity>;
                                if (hintData[1] != null)
                                    SubAssemEntity = hintData[1] as List<Entity>;
                                if (hintData[2] != null)
                                    isImportButtoneClicked = (bool)hintData[2];
                                if (hintData[3] != null)
                                    WorkState = (int)hintData[3];
                                if (hintData[4] != null)
                                    enginSOCFilePath = (string)hintData[4];
                                if (hintData[5] != null)
                                    bIsAnalyzeOpen = (bool)hintData[5];
                            }

                            genInputeFile(docID, ListEntiyPath,
                                                       SubAssemEntity,
                                                       isImportButtoneClicked,
                                                       WorkState,enginSOCFilePath ,
                                                       bIsAnalyzeOpen
                                                      );
                        }
                        break;
                    }
                case HintType.DockWindow:
                    {
                        DockWindowDelegate dockWindow = mapHintCallbacks[type] as DockWindowDelegate;
                        if (dockWindow != null)
                        {
                            bool isShow = false;
                            double xPos = 0;
                            double yPos = 0;
                            IntPtr hostWindow = IntPtr.Zero;

                            // Exactly four elements, {IntPtr host, bool show, double x, double y},
                            // are unpacked. The x and y values must be boxed doubles, so a boxed
                            // int throws. Other counts send a zero handle, hidden, at 0,0.
                            if (hintData.Length == 4)
                            {
                                if (hintData[0] != null)
                                    hostWindow = (IntPtr)hintData[0];
                                if (hintData[1] != null)
                                    isShow = (bool)hintData[1];
                                if (hintData[2] != null)
                                    xPos = (double)hintData[2];                               
                                if (hintData[3] != null)
                                    yPos = (double)hintData[3];
                            }
                            dockWindow(docID, hostWindow , isShow , xPos , yPos);
                        }
                        break;
                    }
                case HintType.GetDFMRecommendation:
                    {
                        PopulateDfmRecommDelegate fetchDfm = mapHintCallbacks[type] as PopulateDfmRecommDelegate;
                        // Needs exactly two elements. The count is parsed from its text form, so a
                        // boxed int 5 and the string "5" both work, while non-numeric text throws
                        // FormatException.
                        if (fetchDfm != null && hintData.Length == 2)
                        {
                            string ruleName = hintData[0].ToString();
                            int entitycount = int.Parse(hintData[1].ToString());
                            ret = fetchDfm(docID, ruleName, entitycount);
                        }
                        break;
                    }
                case HintType.GetPotentialSavings:
                    {
                        PopulatePotentialSavingsDelegate fetchPotSavings = mapHintCallbacks[type] as PopulatePotentialSavingsDelegate;
                        // Needs exactly one element, a Feature, whose ID and name are passed. The
                        // handler's answer is returned.
                        if (fetchPotSavings!=null && hintData.Length == 1)
                        {
                            Feature featObj = hintData[0] as Feature;
                            if (featObj != null)
                                ret = fetchPotSavings(docID, featObj.FeatureId, featObj.FeatureName);
                        }
                        break;
                    }
                case HintType.AssemblyExecutePath: //get assembly execution path
                    {
                        AssemblyExecutionPathDelegate exePath = mapHintCallbacks[type] as AssemblyExecutionPathDelegate;
                        // Needs exactly two elements. Both are converted to text, and both must be
                        // non-empty for the handler to run.
                        if (exePath != null && hintData.Length == 2)
                        {
                            string nativePartPath = hintData[0].ToString();
                            string exportPath = hintData[1].ToString();
                            if (!string.IsNullOrEmpty(nativePartPath) && !string.IsNullOrEmpty(exportPath))
                                exePath(docID, nativePartPath, exportPath);
                        }
                        break;
                    }
                    
                case HintType.RuleFileChanged:  // Rule file change
                    {
                        RuleFileChangedDelegate ruleFileChange = mapHintCallbacks[type] as RuleFileChangedDelegate;
                        if (ruleFileChange != null)
                        {
                            // The two availability flags on the data model are passed by ref, so
                            // the handler updates them directly. IsAdditionalInputRequired later
                            // reads them to decide on the stock-size and misalignment options. An
                            // empty rule file name does nothing.
                            if(hintData[0]!= null)
                            {
                                GuiDataModel dataMode = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                                string ruleFile = hintData[0].ToString();
                                if ("" != ruleFile && dataMode !=null)
                                {
                                    ret = ruleFileChange(docID, ruleFile ,ref dataMode.IsPreferredStockSizeRuleAvailable, ref dataMode.IsAxialMisAlignedRuleAvailable);
                                }                                
                            }                            
                        }
                        break;
                    }
                case HintType.CompareCost:  // Compare Cost
                    {
                        CompareCostDelegate compareCost = mapHintCallbacks[type] as CompareCostDelegate;
                        // Returns the handler's comparison result; only the document ID goes in.
                        if (compareCost != null )
                        {
                            ret = compareCost(docID);
                        }
                        break;
                    }

                case HintType.GetRelativeComponentIds: 
                    {
                        GetRelativeComponentIdsDelegate getRelComps = mapHintCallbacks[type] as GetRelativeComponentIdsDelegate;
                        if (getRelComps != null)
                        {
                            // Needs at least three elements: a component ID convertible to uint, a
                            // boxed double cost and an occurrence-details string. A negative or
                            // too-large ID makes Convert.ToUInt32 throw OverflowException.
                            if (hintData[0] != null && hintData.Count() >= 3)
                            {
                                var currComponentId = Convert.ToUInt32(hintData[0]);
                                double ChildReCalculatedTotalCost = (double)(hintData[1]);
                                string strChildComponentOccuranceDetails = (string)hintData[2];
                                ret = getRelComps(docID, currComponentId, ChildReCalculatedTotalCost, strChildComponentOccuranceDetails);
                            }
                        }
                        break;
                    }

                case HintType.UpdateParentAssemblyComponentCost:    
                    {
                        // Same payload and checks as GetRelativeComponentIds, but any result from
                        // the handler is discarded.
                        UpdateParentAssemblyComponentCostDelegate getRelComps = mapHintCallbacks[type] as UpdateParentAssemblyComponentCostDelegate;
                        if (getRelComps != null)
                        {
                            if (hintData[0] != null && hintData.Count() >= 3)
                            {
                                var currComponentId = Convert.ToUInt32(hintData[0]);
                                double ChildReCalculatedTotalCost = (double)(hintData[1]);
                                string strChildComponentOccuranceDetails = (string)hintData[2];
                                getRelComps(docID, currComponentId, ChildReCalculatedTotalCost, strChildComponentOccuranceDetails);
                            }
                        }
                        break;
                    }

                case HintType.CommitAssemblyComponentCost:    
                    {
                        // The cost, mold and database hints below only pass the document ID. The
                        // handler does all the work.
                        CommitAssemblyComponentCostDelegate aCComCost = mapHintCallbacks[type] as CommitAssemblyComponentCostDelegate;
                        if (aCComCost != null)
                        {
                            aCComCost(docID);
                        }
                        break;
                    }

                case HintType.ClearChachedCostValueList:
                    {
                        RefreshAssemblyComponentCostDelegate refreshAsmCompCost = mapHintCallbacks[type] as RefreshAssemblyComponentCostDelegate;
                        if (refreshAsmCompCost != null)
                        {
                            refreshAsmCompCost(docID);
                        }
                        break;
                    }

                case HintType.EditMoldClassification:
                    {
                        EditMoldClassificationDataChanged editMoldDataChanged = mapHintCallbacks[type] as EditMoldClassificationDataChanged;
                        if (editMoldDataChanged != null)
                        {
                            editMoldDataChanged(docID);
                        }
                        break;
                    }

                case HintType.EditMoldClassification_GetDefSecondaryEnt:
                    {
                        PopulateSecEntitiesForEditMoldDelegate populateSecFaces = mapHintCallbacks[type] as PopulateSecEntitiesForEditMoldDelegate;
                        // Returns the handler's secondary entities for the edit-mold dialog.
                        if (populateSecFaces != null)
                            ret = populateSecFaces(docID);
                        break;
                    }

                case HintType.SendCostDataToDatabase:
                    {
                        SendCostDataToDatabaseDelegate sendCostData = mapHintCallbacks[type] as SendCostDataToDatabaseDelegate;
                        if (sendCostData != null)
                            sendCostData(docID);
                        break;
                    }

                case HintType.CheckHasComponentPart:   
                    {
                        IsPLMPartDelegate hasCompPart = mapHintCallbacks[type] as IsPLMPartDelegate;
                        // Returns the handler's answer about the PLM part for this document.
                        if (hasCompPart != null)
                            ret = hasCompPart(docID);
                        break;
                    }
                    
                case HintType.ImportLaunchFromPLM:
                    {
                        // Runs entirely on the calling thread, whatever the threading support:
                        // pre-import behind the import progress bar, close the bar, then import.
                        // Needs exactly one element, an InputParameters.
                        if (hintData.Length != 1)
                            break;

                        ClearResultWidgets(docID);

                        InputParameters inInputParam = hintData[0] as InputParameters;
                        if (inInputParam == null)
                            break;
                                                
                        DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);
                        //Copying the workflow state from DocumentDataManager to InputParameters for checking at IsAdditionalInputRequired function.
                        inInputParam.CurrentWorkflowStage = (int)doc.CurrentWorkflowStage;
                        GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                        if (guiDM != null)
                        {
                            guiDM.LastAnalyzedInputParams = inInputParam;
                            guiDM.SelectedProcess = inInputParam.Process;
                            guiDM.SelectedSubProcess = inInputParam.SubProcess;
                        }

                        string fileName = "";
                        GUIApp appInstance = GUIApp.GetGuiAppInstance();
                        ProgressBarCleanup pdCleanup = appInstance.ShowImportProgress(docID);

                        // The empty file name is replaced by the path the PLM pre-import handler
                        // returns. That path is then used for the import and returned to the
                        // caller. It stays empty when no handler is set.
                        fileName = PreImportDFMAnalysisForPLM(new object[] { docID, fileName, inInputParam });
                        appInstance.CloseProgressBar();

                        ImportDFMAnalysisForPLM(new object[] { docID, fileName, inInputParam });

                        ret = fileName;

                        break;
                    }

                case HintType.ExportMARResultTest:
                    {
                        GuiFramework.Log.WriteLog(LogCategory.DEBUG, "StartExportDFM");
                        // The export progress bar is shown only on the threaded path. Inline,
                        // StartExportDFM runs with no bar.
                        if (GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported)
                        {
                            GUIApp.GetGuiAppInstance().ShowExportProgressBar(docID);
                            Thread newThread = new Thread(StartExportDFM);
                            newThread.Start(new object[] { docID});
                        }
                        else
                        {
                            StartExportDFM(new object[] { docID});
                        }
                        break;
                    }

                case HintType.FeatureLicenseCheck:
                    {
                        // Answers the license check without a document ID. The result is null when
                        // no handler is set.
                        GetReportLicenseStatusDelegate repLicenseStatus = mapHintCallbacks[type] as GetReportLicenseStatusDelegate;
                        if (repLicenseStatus != null)
                            ret = repLicenseStatus();
                        break;
                    }

                case HintType.IsPartAnalysed:
                    {
                        // The next three cases return the handler's answer for this document, or
                        // null when no handler is set.
                        IsPartAnalysedDelegate isPartAnalysed = mapHintCallbacks[type] as IsPartAnalysedDelegate;
                        if (isPartAnalysed != null)
                            ret = isPartAnalysed(docID);
                        break;
                    }

                case HintType.IsAutoNominalThickness:
                    {
                        IsAutoNominalThicknessCheckDelegate isAutoNominalThicknessCheck = mapHintCallbacks[type] as IsAutoNominalThicknessCheckDelegate;
                        if (isAutoNominalThicknessCheck != null)
                            ret = isAutoNominalThicknessCheck(docID);
                        break;
                    }

                case HintType.IsEditMoldOptionChecked:
                    {
                        IsEditMoldOptionCheckedDelegate isEditMoldOptionCheck = mapHintCallbacks[type] as IsEditMoldOptionCheckedDelegate;
                        if (isEditMoldOptionCheck != null)
                            ret = isEditMoldOptionCheck(docID);
                        break;
                    }

                case HintType.FetchEntitySelectionInputValues:
                    {
                        InputParameters inInputParam = null;
                        // hintData[0] must be InputParameters. It is passed by ref, so the handler
                        // works on the same object the caller placed in hintData.
                        inInputParam = hintData[0] as InputParameters;
                        if (inInputParam == null)
                            break;

                        FetchEntitySelectionInputValuesDelegate fetchEntitySelInput = mapHintCallbacks[type] as FetchEntitySelectionInputValuesDelegate;
                        if (fetchEntitySelInput != null)
                            fetchEntitySelInput(docID, ref inInputParam);
                        break;
                    }

                case HintType.UpdateAttributes:
                    {
                        // Log lines bracket the call, so a missing end line in the log means the
                        // handler did not return.
                        GuiFramework.Log.WriteLog(LogCategory.INFO, "Update parameter");
                        UpdateParametersDelegate updateParams = mapHintCallbacks[type] as UpdateParametersDelegate;
                        if (updateParams != null)
                        {
                            updateParams(docID);
                        }
                        GuiFramework.Log.WriteLog(LogCategory.INFO, "Update parameter done");
                        break;
                    }

                case HintType.SetPlmRevion:
                    {
                        GuiFramework.Log.WriteLog(LogCategory.INFO, "Set PLM Revison");
                        SetPLMRevisonDelegate setPlmRevision = mapHintCallbacks[type] as SetPLMRevisonDelegate;
                        if(setPlmRevision != null)
                        {
                            setPlmRevision(docID);
                        }
                        GuiFramework.Log.WriteLog(LogCategory.INFO, "Set PLM Revison done");
                        break;
                    }

                case HintType.InitializeUsageTracker:
                    {
                        // Loads the usage tracker without any document context.
                        LoadUsageTrackerDelegate loadUsageTrackerDelegate = mapHintCallbacks[type] as LoadUsageTrackerDelegate;
                        if (loadUsageTrackerDelegate != null)
                        {
                            loadUsageTrackerDelegate();
                        }
                        break;
                    }

                case HintType.AutoImportResultsToPLM:
                    {
                        AutoImportResultsToPLMDelegate autoImportResultsToPLM =
                            mapHintCallbacks[type] as AutoImportResultsToPLMDelegate;

                        if (autoImportResultsToPLM != null)
                        {
                            // The progress bar opens before, and closes after, the handler on the
                            // calling thread. The process label comes from the data model, or is
                            // empty when there is none.
                            GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                            string sProcess = guiDM != null ? guiDM.SelectedProcess : string.Empty;
                            string sProgressMsg = GUI.Properties.Resources.ImportInitializationMsg;
                            GUIApp.GetGuiAppInstance().ShowModelProgressBar(docID, false, sProgressMsg, sProcess);
                            GUIApp.GetGuiAppInstance().SetProgressValueText(sProgressMsg, 1, true);
                            autoImportResultsToPLM(docID);
                            GUIApp.GetGuiAppInstance().CloseModelProgressBar(docID);
                        }

                        break;
                    }

                case HintType.DownloadResult:
                    {
                        GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                        DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);

                        // The unhide handler is called only for assembly documents whose selected
                        // process equals one of the six listed resource strings. Any other
                        // combination does nothing.
                        if ((null != guiDM) && (null != doc) && (DfmDocType_e.DFMDOC_ASSEMBLY == doc.DocType))
                        {
                            if (guiDM.SelectedProcess == GUI.Properties.Resources.Assembly ||
                                guiDM.SelectedProcess == GUI.Properties.Resources.Tubing ||
                                guiDM.SelectedProcess == GUI.Properties.Resources.Welding ||
                                guiDM.SelectedProcess == GUI.Properties.Resources.SheetMetal ||
                                guiDM.SelectedProcess == GUI.Properties.Resources.PrismaticMill ||
                                guiDM.SelectedProcess == GUI.Properties.Resources.Cabling)
                            {

                                UnHideAsmCompDelegate unHideAsmDelegate = mapHintCallbacks[type] as UnHideAsmCompDelegate;
                                if (unHideAsmDelegate != null)
                                {
                                    unHideAsmDelegate(docID);
                                }                          
                            }
                                                       
                        }
                        break;
                    }
                     
                case HintType.ShowDmcAndCost:
                    {
                        PopulateCheckmateResultsDelegate showCheckmateResults = mapHintCallbacks[type] as PopulateCheckmateResultsDelegate;
                        if (showCheckmateResults != null)
                            showCheckmateResults(docID);
                        break;
                    }

                
                case HintType.EditMoldTypeClassificationOKButtonClick:
                    {
                        EditMoldClassificationDelegate editMoldClassOk = mapHintCallbacks[type] as EditMoldClassificationDelegate;
                        if (editMoldClassOk != null)
                        {
                            List<Entity> selectedOCCPath = null;
                            // Needs at least three elements. hintData[1] and hintData[2] must be
                            // boxed ints even when the path list is null, and the handler's answer
                            // is returned.
                            if (hintData.Length >= 3)
                            {
                                if (hintData[0] != null)
                                    selectedOCCPath = hintData[0] as List<Entity>;
                                ret = editMoldClassOk(docID,selectedOCCPath, (int)hintData[1], (int)hintData[2]);
                            }
                        }
                        break ;
                    }

                case HintType.ColorButtonClicked:
                    {
                        CompleteEntitySelectionDelegate Delgate = mapHintCallbacks[type] as CompleteEntitySelectionDelegate;
                        if (Delgate != null)
                        {
                            if( hintData.Length >= 3)
                            {
                                // hintData[0] is passed by ref, and whatever the handler leaves
                                // there is returned. With a mistyped first element the handler
                                // starts from null.
                                SelectedMoldEntities selectedMeasureEntity = hintData[0] as SelectedMoldEntities;
                                // The refresh flag defaults to true. With three elements, or a
                                // null fourth one, it is true. With {…, …, …, false} it is false.
                                bool? RefreshHighlight = hintData.Length > 3 ? (bool?)hintData[3] : null;       
                                Delgate(docID, !RefreshHighlight.HasValue || RefreshHighlight.Value, ref selectedMeasureEntity);
                                ret = selectedMeasureEntity;    
                            }
                        }
                        break;
                    }

                case HintType.IntermediateExport:
                    {
                        if(hintData == null)
                            break;

                        // hintData = {file path, InputParameters, MoldGroupsChangeData}. Mistyped
                        // elements reach the handler as null, and nothing is returned.
                        string fileNameWithPath = hintData[0] as string;
                        InputParameters inInputParam = hintData[1] as InputParameters;
                        MoldGroupsChangeData mgData = hintData[2] as MoldGroupsChangeData;
                        IntermediateExportDelegate intmExport = mapHintCallbacks[type] as IntermediateExportDelegate;

                        if (intmExport != null)
                        {
                            intmExport(docID, fileNameWithPath, inInputParam,mgData);
                        }
                        break;
                    }

                case HintType.ChangeProcess:
                    {
                        QueryProcessListDelegate queryProcesses = mapHintCallbacks[type] as QueryProcessListDelegate;
                        if (queryProcesses != null)
                        {
                            // hintData[0] must be the boxed document type. DFMDOC_INVALID gives a
                            // null result instead of a process list.
                            DfmDocType_e eDocType = (DfmDocType_e)(hintData[0]);
                            if (DfmDocType_e.DFMDOC_INVALID != eDocType)
                                ret = queryProcesses(eDocType);
                        }
                        break;
                    }

                case HintType.IsTheResultAvailableInCache:
                    {
                        DownloadResultDelegate downloadResult = mapHintCallbacks[type]  as DownloadResultDelegate;
                        if (downloadResult != null)
                        {
                            // The document ID comes from hintData[0], not from docID, and must be
                            // boxed as nuint. A null path gives a null result.
                            nuint ressultDocID = (nuint)(hintData[0]);
                            String ressultFilePath = (string)(hintData[1]);
                            if(ressultFilePath!=null)
                                ret = downloadResult(ressultDocID,ressultFilePath);
                        }
                        break;
                    }

                case HintType.InstallSDKStatus:
                    {
                        RevulyticsSDKDelegate redulytics_SDKStatus = mapHintCallbacks[type]  as RevulyticsSDKDelegate;
                        if (redulytics_SDKStatus != null)
                        {                            
                            // Takes no document and returns nothing.
                            redulytics_SDKStatus();   
                        }
                        break;
                    }

                case HintType.IfMandatoryFieldsAreEmpty:
                    {
                        IsAnalyticsParamEmptyDelegate analyticsParamEmpty = mapHintCallbacks[type] as IsAnalyticsParamEmptyDelegate;
                        // Returns the handler's answer for whether any mandatory field is empty.
                        if (analyticsParamEmpty != null)
                            ret = analyticsParamEmpty(docID);
                    }
                    break;

                case HintType.SetSecondaryProcess:
                    {
                        // Acts only when the CAD type is NX. For other CAD types the hint is
                        // ignored.
                        if(GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.NX)
                        {
                            InputParameters inInputParam = hintData[0] as InputParameters;
                            SetSecondaryProcessDelegate secondaryProcessToNX = mapHintCallbacks[type] as SetSecondaryProcessDelegate;
                            if(secondaryProcessToNX != null)
                            {
                                secondaryProcessToNX(docID, inInputParam);
                            }
                        }
                        break;
                    }

                case HintType.CheckRuleFilesHaveSameProcess:
                {
                    RuleFilesHaveSameProcessDelegate isSameProcessRuleFilesDelegate = mapHintCallbacks[type] as RuleFilesHaveSameProcessDelegate;
                    // Both elements must be non-null: a string rule file and a list of additional
                    // rule files. A mistyped list reaches the handler as null.
                    if (isSameProcessRuleFilesDelegate != null && hintData[0]!= null && hintData[1] != null)
                    {
                        string ruleFile = (string)(hintData[0]);
                        List<string> additionalRuleFile = hintData[1]  as List<string>;
                        ret = isSameProcessRuleFilesDelegate(docID, ruleFile, additionalRuleFile);
        
                    }
                    break;
                }
            } //switch

            return ret;
        }

        /// <summary>
        /// Thread entry for the import step. It expects {nuint docID, string file name,
        /// InputParameters} and hands them to the handler registered under ImportDFMResult. It
        /// returns without work when that handler is absent or the argument is not an object array.
        /// </summary>
        private void ImportDFMAnalysis(object inObj)
        {
            ImportDFMAnlysisDelegate importDFMAnalysis = mapHintCallbacks[HintType.ImportDFMResult] as ImportDFMAnlysisDelegate;
            if (importDFMAnalysis == null)
                return;

            object[] objects = inObj as object[];
            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in ImportDFMAnalysis()");
                return;
            }

            nuint docID = (nuint)objects[0];
            string fileName = (string)objects[1];
            InputParameters param = objects[2] as InputParameters;
            importDFMAnalysis(docID, fileName, param);
        }

        /// <summary>
        /// Pre-import step that runs before ImportDFMAnalysis, with the same argument layout. Its
        /// handler is registered under ImportDFMPreListResult, not under the hint that triggers it,
        /// so that key must be set separately.
        /// </summary>
        private void PreImportDFMAnalysis(object inObj)
        {
            PreImportDFMAnalysisDelegate preImportDFMAnalysis = mapHintCallbacks[HintType.ImportDFMPreListResult] as PreImportDFMAnalysisDelegate;
            if (preImportDFMAnalysis == null)
                return;

            object[] objects = inObj as object[];
            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in PreImportDFMAnalysis()");
                return;
            }

            nuint docID = (nuint)objects[0];
            string fileName = (string)objects[1];
            InputParameters param = objects[2] as InputParameters;
            preImportDFMAnalysis(docID, fileName, param);
        }

        /// <summary>
        /// PLM pre-import with the same argument layout. It returns the handler's path string, or
        /// an empty string when no handler is set or the argument is not an array.
        /// </summary>
        private string PreImportDFMAnalysisForPLM(object inObj)
        {

            string positorChartDataXMLPath = "";

            PreImportDFMAnalysisPLMDelegate preImpDFMAnalysis = mapHintCallbacks[HintType.PreImportFromPLM] as PreImportDFMAnalysisPLMDelegate;
            if (preImpDFMAnalysis == null)
                return positorChartDataXMLPath;

            object[] objects = inObj as object[];
            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in PreImportDFMAnalysisForPLM()");
                return positorChartDataXMLPath;
            }

            nuint docID = (nuint)objects[0];
            string fileName = (string)objects[1];
            InputParameters param = objects[2] as InputParameters;

            return preImpDFMAnalysis(docID, fileName, param);
        }

        /// <summary>
        /// The PLM import handler is stored under ImportLaunchFromPLM, the hint that triggers the
        /// whole PLM flow. It runs after PreImportDFMAnalysisForPLM, using the file path that step
        /// returned.
        /// </summary>
        private void ImportDFMAnalysisForPLM(object inObj)
        {
            ImportDFMAnlysisPLMDelegate importDFM = mapHintCallbacks[HintType.ImportLaunchFromPLM] as ImportDFMAnlysisPLMDelegate;
            if (importDFM == null)
                return;

            object[] objects = inObj as object[];
            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in ImportDFMAnalysisForPLM()");
                return;
            }

            nuint docID = (nuint)objects[0];
            string fileName = (string)objects[1];
            InputParameters param = objects[2] as InputParameters;
            importDFM(docID, fileName, param);
        }
        
        /// <summary>
        /// Clears analysis widgets for a document, and cost-analysis widgets only when the cost
        /// module can run. An unknown document ID returns without effect.
        /// </summary>
        private void ClearResultWidgets(nuint inDocID)
        {
            DocumentDataManager docManager = GUIApp.GetGuiAppInstance().GetDocument(inDocID);
            if (docManager == null)
                return;

            WidgetManager wm = docManager.GetWidgetManager();
            wm.ClearWidgets(WidgetWorkflow.ANALYSIS);
            if (GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                wm.ClearWidgets(WidgetWorkflow.MACHINING_COST_ANALYSIS);
        }

        /// <summary>
        /// Sets callback for specific hint
        /// </summary>
        /// <param name="hintType">The Type of hint</param>
        /// <param name="iDelegate">Delegate to be set for the hintTile</param>
        public void SetDelegate(HintType hintType, Delegate iDelegate)
        {
            // Assignment replaces any earlier handler for the hint. Storing null is allowed; it
            // makes cases that check for null skip the call, and indexer lookups then find a null
            // entry instead of throwing.
            mapHintCallbacks[hintType] = iDelegate;
        }
        /// <summary>
        /// Gets the callback for specific hint
        /// </summary>
        /// <param name="hintType">Methods Associated with the hint type</param>
        /// <returns>Delegate method</returns>
        public Delegate GetDelegate(HintType hintType)
        {
            // Unlike the indexer used in InvokeCallBack, this returns null for a hint that was
            // never set, instead of throwing.
            Delegate methodHint = null;

            if (mapHintCallbacks.ContainsKey(hintType))
                methodHint = mapHintCallbacks[hintType];

            return methodHint;
        }
        /// <summary>
        /// Function to generate cost Report 
        /// </summary>
        /// <param name="inObj">An object array, which contains document id, hint type and data</param>
        private void GenerateReport(object inObj)
        {
            // Layout is {docID, HintType, hintData}. The cost report type is read from the first
            // element of the nested hintData. For example, {doc, GenerateCostReport, {"X"}} passes
            // "X", and a null first element sends an empty string.
            object[] objects = inObj as object[];

            if (objects == null || objects.Length < 3)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in GenerateReport()");
                return;
            }

            nuint docID = (nuint)objects[0];   
            HintType hintType = (HintType)objects[1];

            // Only the two report hints are handled; any other hint type leaves the call without
            // effect.
            if (HintType.GenerateCostReport == hintType)
            {
                string costType = "";

                if(objects.Length == 3 && objects[2] != null)
                {
                    object[] genReportData = objects[2] as object[];
                    if(genReportData.Length > 0 && genReportData[0]!= null)
                        costType= (string)genReportData[0];
                }

                CostReportDelegate costReportDelegate = mapHintCallbacks[hintType] as CostReportDelegate;
                if (costReportDelegate != null)
                {
                    costReportDelegate(docID,costType);
                }
            }
            else if (HintType.GenerateDfmReport == hintType)
            {
                DfmReportDelegate dfmReportDelegate = mapHintCallbacks[hintType] as DfmReportDelegate;
                if (dfmReportDelegate != null)
                {
                    dfmReportDelegate(docID);
                }
            }
        }

        /// <summary>
        /// Function to start analysis
        /// </summary>
        /// <param name="inObj">An object array, which contains document id and input parameters</param>
        private void StartAnalysis(object inObj)
        {
            // Expects {nuint docID, InputParameters, bool profile-run}. The stage was already set
            // by the InputOKClick case, and it is copied into the parameters here so the handler
            // sees it.
            object[] objects = inObj as object[];

            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in StartAnalysis()");
                return;                
            }

            nuint docID = (nuint)objects[0];
            InputParameters inInputParam = objects[1] as InputParameters;
            bool bProfileRunProcess = (bool)objects[2];

            InputOKDelegate startAnalysis = mapHintCallbacks[HintType.InputOKClick] as InputOKDelegate;
            if (startAnalysis != null && inInputParam != null)
            {
                DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);
                inInputParam.CurrentWorkflowStage = (int)doc.CurrentWorkflowStage;
                GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                if (guiDM != null)
                {
                    guiDM.LastAnalyzedInputParams = inInputParam;
                    guiDM.SelectedProcess = inInputParam.Process;
                    // Cost status is marked ongoing only when the cost module can run, and none
                    // otherwise. The import and later steps read it from the data model.
                    guiDM.m_eCostImportStatus = GUIApp.GetGuiAppInstance().CanCostModuleExecute() ? DFXExecutionStatus_e.DFX_COST_EXECUTION_ONGOING : DFXExecutionStatus_e.DFX_COST_EXECUTION_NONE;
                }
                
                startAnalysis(docID, inInputParam, bProfileRunProcess);
            }    
        }

        /// <summary>
        /// Function to start entity selection analysis
        /// </summary>
        /// <param name="inObj">An object array, which contains document id and input parameters</param>
        private void StartEntitySelectionAnalysis(object inObj)
        {
            // Unlike StartAnalysis, this sets the document stage to SELECT_ENTITIES_ANALYSIS
            // itself before copying it into the parameters, and it reads no profile flag.
            object[] objects = inObj as object[];

            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in StartEntitySelectionAnalysis()");
                return;
            }

            nuint docID = (nuint)objects[0];
            InputParameters inInputParam = objects[1] as InputParameters;

            EntitySelectionOKDelegate entityAnalysis = mapHintCallbacks[HintType.EntitySelectionCompleteCLick] as EntitySelectionOKDelegate;
            if (entityAnalysis != null && inInputParam != null)
            {
                DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);
                doc.CurrentWorkflowStage = WorkflowStage.SELECT_ENTITIES_ANALYSIS;
                inInputParam.CurrentWorkflowStage = (int)doc.CurrentWorkflowStage;
                GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                if (guiDM != null)
                {
                    guiDM.LastAnalyzedInputParams = inInputParam;
                    guiDM.SelectedProcess = inInputParam.Process;
                    guiDM.m_eCostImportStatus = GUIApp.GetGuiAppInstance().CanCostModuleExecute() ? DFXExecutionStatus_e.DFX_COST_EXECUTION_ONGOING : DFXExecutionStatus_e.DFX_COST_EXECUTION_NONE;
                }


                entityAnalysis(docID, inInputParam);
            }    
        }

        /// <summary>
        /// Function to start edit machine setup analysis
        /// </summary>
        /// <param name="inObj">An object array, which contains document id and machine setup list</param>
        private void StartEditMachineSetupAnalysis(object inObj)
        {
            object[] objects = inObj as object[];

            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in StartEditMachineSetupAnalysis()");
            }

            nuint docID = (nuint)objects[0];
            // objects[1] is the hintData array forwarded by the EditMacSetupDone case. Its first
            // element should be a List<MachineSetup>; a different type reaches the handler as
            // null. The handler's second argument is null here.
            object[] editMachineSetups = objects[1] as object[];

            EditMachineSetupOKDelegate machStpAnalysis = mapHintCallbacks[HintType.EditMacSetupDone] as EditMachineSetupOKDelegate;
            if (machStpAnalysis != null)
            {
                
                List<MachineSetup> updatedSetups = editMachineSetups[0] as List<MachineSetup>; 
	            machStpAnalysis(docID, null, updatedSetups);
            }
        }
        
        /// <summary>
        /// Expects {docID, hintData}, where hintData[0] is the MoldGroupsChangeData from the edit
        /// dialog. The handler's second argument is null, and a mistyped first element is passed as
        /// null.
        /// </summary>
        private void StartMoldClassificationAnalysis(object inObj)
        {
            object[] objects = inObj as object[];

            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in StartMoldClassificationAnalysis()");
                return;
            }

            nuint docID = (nuint)objects[0];
            object[] editMoldData = objects[1] as object[];

            MoldClasssificationOkDelegate moldClassAnalysis = mapHintCallbacks[HintType.EditMoldClassificationDone] as MoldClasssificationOkDelegate;
            if (moldClassAnalysis != null)
            {

                MoldGroupsChangeData UpdatedMoldData = editMoldData[0] as MoldGroupsChangeData;
                moldClassAnalysis(docID, null, UpdatedMoldData);
            }
        }

        /// <summary>
        /// Function to start machine region analysis
        /// </summary>
        /// <param name="inObj">An object array, which contains document id and input parameters</param>
        private void StartMachineRegionAnalysis(object inObj)
        {
            // Expects {docID, InputParameters, int setup index}. The index must be a boxed int,
            // which the MachiningSetupOkClick case supplies. Like entity selection, the stage is
            // set to SELECT_ENTITIES_ANALYSIS before the handler runs.
            object[] objects = inObj as object[];

            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in StartMachineRegionAnalysis()");
                return;
            }

            nuint docID = (nuint)objects[0];
            InputParameters inInputParam = objects[1] as InputParameters;
            int setupIndex = (int)objects[2];

            MachineEntitySelectionOKDelegate machineRegionAnalysis = mapHintCallbacks[HintType.MachiningSetupOkClick] as MachineEntitySelectionOKDelegate;
            if (machineRegionAnalysis != null && inInputParam != null)
            {
                DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);
                doc.CurrentWorkflowStage = WorkflowStage.SELECT_ENTITIES_ANALYSIS;
                inInputParam.CurrentWorkflowStage = (int)doc.CurrentWorkflowStage;
                GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                if (guiDM != null)
                {
                    guiDM.LastAnalyzedInputParams = inInputParam;
                    guiDM.SelectedProcess = inInputParam.Process;
                    guiDM.m_eCostImportStatus = GUIApp.GetGuiAppInstance().CanCostModuleExecute() ? DFXExecutionStatus_e.DFX_COST_EXECUTION_ONGOING : DFXExecutionStatus_e.DFX_COST_EXECUTION_NONE; 
                }

                machineRegionAnalysis(docID, inInputParam, setupIndex);
            }
        }

        /// <summary>
        /// Function to start component selection
        /// </summary>
        /// <param name="inObj">An object array, which contains document id and input parameters</param>
        private void StartComponentSelection(object inObj)
        {
            // Expects {docID, InputParameters}. It sets the stage and data model the same way as
            // StartMachineRegionAnalysis, then calls the component selection handler.
            object[] objects = inObj as object[];

            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in StartComponentAnalysis()");
                return;
            }

            nuint docID = (nuint)objects[0];
            InputParameters inInputParam = objects[1] as InputParameters;

            ComponentSelectionOKDelegate componentSelDelegate = mapHintCallbacks[HintType.ComponentSelectOkClick] as ComponentSelectionOKDelegate;
            if (componentSelDelegate != null && inInputParam != null)
            {
                DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);
                doc.CurrentWorkflowStage = WorkflowStage.SELECT_ENTITIES_ANALYSIS;
                inInputParam.CurrentWorkflowStage = (int)doc.CurrentWorkflowStage;
                GuiDataModel guiDM = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
                if (guiDM != null)
                {
                    guiDM.LastAnalyzedInputParams = inInputParam;
                    guiDM.SelectedProcess = inInputParam.Process;
                    guiDM.m_eCostImportStatus = GUIApp.GetGuiAppInstance().CanCostModuleExecute() ? DFXExecutionStatus_e.DFX_COST_EXECUTION_ONGOING : DFXExecutionStatus_e.DFX_COST_EXECUTION_NONE; 
                }

                componentSelDelegate(docID, inInputParam);
            }
        }

        /// <summary>
        /// Function to cancel the workflow
        /// </summary>
        /// <param name="inObj">An object array, which contains document id, document data manager and the document id of the running analysis</param>
        private void CancelWorkflow(object inObj)
        {
            // Expects {docID, DocumentDataManager, nuint running-analysis doc ID}. The cancel
            // handler is looked up under EntitySelAnalysisCancelClick for both cancel hints. The
            // stage is reset to NONE only after that handler returns, and not at all when no
            // handler is set.
            object[] objects = inObj as object[];

            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in CancelWorkflow()");
                return;
            }

            nuint docID = (nuint)objects[0];
            DocumentDataManager docMgr = objects[1] as DocumentDataManager;
            nuint AnalysisRunningDocID = (nuint)objects[2]; //Doc ID for which the Analysis is running from Main Thread Background.(It may be on load model, Local DFMResult, Analysis)


            CancelWorkflowDelegate cancel = mapHintCallbacks[HintType.EntitySelAnalysisCancelClick] as CancelWorkflowDelegate;
            if (cancel == null)
                return;
            WorkflowStage eState = docMgr.CurrentWorkflowStage;
            cancel(docID, eState, AnalysisRunningDocID);

            docMgr.CurrentWorkflowStage = WorkflowStage.NONE;
        }
                
        /// <summary>
        /// The handler's return value is cast to DFXError_e. An entry holding null, or a delegate
        /// of another type, counts as no error; a missing key throws.
        /// </summary>
        private DFXError_e CanPerformAnalysis(nuint docID)
        {                
            CanPerformAnalysisDelegate canPerformAnalysis = mapHintCallbacks[HintType.DfmCheckPossible] as CanPerformAnalysisDelegate;
            if (canPerformAnalysis != null)            
            {                
                return (DFXError_e)canPerformAnalysis(docID);            
            }           
            return DFXError_e.DFX_NO_ERROR;        
        }
      /// <summary>
      /// Decides whether the user must supply more input before analysis. Any one of seven
      /// conditions is enough, but the answer is false when only manual-check rules are present or
      /// when the document or data model is missing.
      /// </summary>
      private bool IsAdditionalInputRequired(nuint docID, InputParameters inInputParam)
      {
            bool isAdditionalInput = false;

            DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(docID);
            GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(docID) as GuiDataModel;
            if (doc == null || guiDataModel == null)
                return false;

            // Highlight option: PrismaticMill process, machining-setup display on, and not
            // manual-check only.
            bool bIsHighlightEntity = (inInputParam.Process == GUI.Properties.Resources.PrismaticMill
                && guiDataModel.IsDisplayMachiningSetupOn() 
                && !guiDataModel.IsOnlyManualCheckRulePresentFlag);

            // Preferred stock-size options need PrismaticMill, the rule flag set by
            // RuleFileChanged, TCUG CAD and a part document. The axial misalignment check below is
            // the same but for assembly documents.
            bool bCanDisplayPrefStockSizeOptions = (inInputParam.Process == GUI.Properties.Resources.PrismaticMill
                                                    && guiDataModel.IsPreferredStockSizeRuleAvailable
                                                    && GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.TCUG 
                                                    && DfmDocType_e.DFMDOC_PART == doc.DocType);

            bool bCanDisplayAxialMisAlignedOptions = (inInputParam.Process == GUI.Properties.Resources.PrismaticMill
                                                        && guiDataModel.IsAxialMisAlignedRuleAvailable
                                                        && GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.TCUG
                                                        && DfmDocType_e.DFMDOC_ASSEMBLY == doc.DocType);

            bool analysisTypeIsLocal = inInputParam.AnalysisType == GUI.Properties.Resources.WINPUT_AnalysisTypeLocal;
            // Component choice is offered for assembly documents with the Assembly process and the
            // pre-selected analysis type, on any CAD type except TCUG, unless
            // ViewHelper.AllAssemblyComponentsDisabled reports true for the data model's
            // components.
            bool bCanDisplayAssemblyComponentToAnalyzeOptions = DfmDocType_e.DFMDOC_ASSEMBLY == doc.DocType
                                    && GUI.Properties.Resources.Assembly == inInputParam.Process
                                    && GUI.Properties.Resources.WINPUT_AsmAnalysisTypePreSelected == inInputParam.AsmAnalysisType
                                    && GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.TCUG
                                    && !ViewHelper.AllAssemblyComponentsDisabled(guiDataModel.AssemblyCoponents);
            bool processHasSelectTypeCheck = (inInputParam.Process == GUI.Properties.Resources.PrismaticMill || inInputParam.Process == GUI.Properties.Resources.Turn);
            // Add-details applies to PrismaticMill or Turn with StockType 0, when the cost module
            // can run and no profile run is in progress.
            bool processSupportsAddDetails = processHasSelectTypeCheck && ((int)inInputParam.StockType == 0)
                                            && GUIApp.GetGuiAppInstance().CanCostModuleExecute() && !guiDataModel.IsProfileRunInProgress;

            // Example: a local analysis type alone makes the result true, but if
            // IsOnlyManualCheckRulePresentFlag is set the result is false whatever else holds.
            isAdditionalInput =((bCanDisplayPrefStockSizeOptions
                                 || DataHelper.DoesProcessSupportEntitySelection(inInputParam.Process, docID))
                                 || analysisTypeIsLocal 
                                 || bCanDisplayAssemblyComponentToAnalyzeOptions 
                                 || processSupportsAddDetails
                                 || bIsHighlightEntity
                                 || bCanDisplayAxialMisAlignedOptions)
                                 && !guiDataModel.IsOnlyManualCheckRulePresentFlag;
            return isAdditionalInput;
        } // IsAdditionalInputRequired
        /// <summary>
        /// Function to start export of the DFM results
        /// </summary>
        /// <param name="inObj">An object array, which contains document id</param>
        private void StartExportDFM(object inObj)
        {
            // Expects {docID}. The export handler is stored under ExportMARResultTest and receives
            // only the document ID.
            object[] objects = inObj as object[];

            if (objects == null)
            {
                GuiFramework.Log.WriteLog(LogCategory.ERROR, "Invalid parameters received in StartComponentAnalysis()");
                return;
            }

            nuint docID = (nuint)objects[0];

            ExportDFMAnlysisPLMDelegate exportDFMAnalysis = mapHintCallbacks[HintType.ExportMARResultTest] as ExportDFMAnlysisPLMDelegate;
            if (exportDFMAnalysis != null)
            {
                exportDFMAnalysis(docID);
            }
        }
     
    }
	
	
}
