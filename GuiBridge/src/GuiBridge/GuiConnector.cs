/*
 * Connects a host CAD add-in to the GUI application. GuiConnector takes document IDs as ulong,
 * casts them to nuint and passes them to m_pIGUIApp. Most of its methods end with
 * GC.KeepAlive(this), which keeps the connector reachable until the GUI call returns. Workflow
 * flags and status fields are held once per connector, not per document: PopulateDefaultEntity
 * waits on one of them, ClearProcessProgressFlags and MarkProcessCompletion reset them, and
 * several methods return the cancel flag. The file also maps between enum sets, converts strings
 * between managed and native memory, and releases native resources on unload or dispose.
 */
using System;
using System.Collections.Generic;
using GuiFramework;
using GUI;
using std;
using System.Diagnostics;
using System.Diagnostics.Tracing;
namespace GuiBridge
{
    public partial class GuiConnector : IDisposable
    {
        /// <summary>
        /// GUI object that nearly every method forwards to; most methods use it without a null
        /// check, and only IsAnalysisRunningInBackground tests for null.
        /// </summary>
        GUIApp m_pIGUIApp;
        /// <summary>
        /// Native module handle that UnLoadDFXAddin frees and then sets to null.
        /// </summary>
        unsafe HINSTANCE__* m_hDFXAddinModule;
        unsafe HINSTANCE__* m_hCostLoaderModule;
        /// <summary>
        /// This status and m_CostAnalysisStatus are always written together here:
        /// UpdateExecutionStatus gives both the same value, and the reset methods set both to
        /// GEO_NOT_STARTED.
        /// </summary>
        GeoCompletionStatus_e m_DfxAnalysisStatus;
        GeoCompletionStatus_e m_CostAnalysisStatus;
        /// <summary>
        /// Its keys are the set of documents that CloseAllDocuments closes.
        /// </summary>
        readonly Dictionary<ulong, string> m_mapDocIDTempFolder;
        readonly Dictionary<ulong, string> m_mapPartPredictedProcesses;
        DFMEntitySelectionSource m_EntitytSelectionType;
        int m_RefEntityID;
        InputParameters m_inputParams;
        /// <summary>
        /// PopulateDefaultEntity skips its work when this is already true, and in multithreaded
        /// mode it waits for it to become true; ClearProcessProgressFlags sets it back to false.
        /// </summary>
        bool m_SetDefaultEntitiesFlag;
        bool m_SetMachineEntitiesFlag;
        bool m_SetComponentSelectionFlag;
        bool m_SetMoldClassificationFlag;
        bool m_SetEditMachiningSetupFlag;
        /// <summary>
        /// Returned by PopulateDefaultEntity, PopulateFeatures and HasUserCancelledWorkflow, so
        /// callers can stop the workflow.
        /// </summary>
        bool m_CancelWorkFlowFlag;
        bool m_bAnalysisRunningForOtherDocuments;
        bool m_ModificationStatus;
        bool m_bFeatureExtractionComplete;
        bool m_bProfileExecutionInProgress;
        bool m_IsReviewerWorkflow;
        bool m_modifiedStatusBackup;
        int m_mainDlgCNT;
        unsafe IDFXManager* m_pDfxManager;
        /// <summary>
        /// ClearProcessProgressFlags clears m_SetMoldClassificationFlag only while this is true.
        /// </summary>
        bool m_RefEntityInputChanged;
        bool m_bLastRememberedMoldDataPopulated;
        bool m_bIsMultithreadedExecutionSupported;
        bool m_InputSelectionRerunAfterImport;
        /// <summary>
        /// Decides which report buttons are shown and which multibody warning text is used, and
        /// limits layer pulling direction to feature parts.
        /// </summary>
        DfmCadType_e m_eCadType;
        /// <summary>
        /// ImportDFMAnlysisForPLM removes a document from this list after an import.
        /// </summary>
        readonly List<ulong> m_ProcessedDocForAnalyticsList;
        readonly Dictionary<ulong, bool> m_mapDocIDVsAnalysisDoneFlag;
        readonly Dictionary<ulong, bool> m_mapDocIDVsAnalyticsImportFlag;
        DFXError_e m_LicenseError;
        bool m_IsMultiBodyPart;
        bool m_bIsAutoSaveEnabledForRunInfoParams;
        unsafe HINSTANCE__* m_DFXUsgaeTrackerModule;
        GeoProcessType_e m_ProcessType;
        bool m_IsMatMapNull;
        /// <summary>
        /// Unloads the usage tracker module first, then returns the type, license and flag fields
        /// to their starting values. Dispose(true) is the only caller shown.
        /// </summary>
        void ReleaseResources()
        {
            UnLoadDFXUsageTrackerDll();

            m_ProcessType = GeoProcessType_e.GEO_PROCESS_NONE;
            m_IsMatMapNull = false;
            m_LicenseError = DFXError_e.DFX_NO_ERROR;
            m_IsMultiBodyPart = false;
            m_InputSelectionRerunAfterImport = false;
            m_bIsAutoSaveEnabledForRunInfoParams = false;
        }
        /// <summary>
        /// Iterates over a copy of the keys, because changing a Dictionary while enumerating its
        /// own Keys throws. The copy lets CloseDocument add or remove entries in
        /// m_mapDocIDTempFolder safely during the loop.
        /// </summary>
        public void CloseAllDocuments()
        {
            ulong inDocID = default;
            List<ulong> list = default; list = new List<ulong>(m_mapDocIDTempFolder.Keys);
            List<ulong>.Enumerator docIDEnumerator; docIDEnumerator = list.GetEnumerator();
            while (docIDEnumerator.MoveNext())
            {
                inDocID = docIDEnumerator.Current;
                CloseDocument(inDocID);
            }
        }
        /// <summary>
        /// The ulong ID is cast to nuint before the GUI call. In a 64-bit process the value passes
        /// unchanged; in a 32-bit process the upper 32 bits are dropped.
        /// </summary>
        public void ShowPotentialSavingsCalcProgress(ulong inDocID)
        {
            nuint inDocID_nui = default; inDocID_nui = (nuint)inDocID;
            m_pIGUIApp.ShowPotentialSavingsCalcProgress(inDocID_nui);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// SetFeaturePotentialSavingsResults runs first, and its bool result goes to
        /// ShowPotentialSavingsData, so the feature results are set before the GUI shows them.
        /// </summary>
        public void PopulatePotentialSavingsResults(ulong inDocID)
        {
            bool featurePS_bool = default; featurePS_bool = SetFeaturePotentialSavingsResults(inDocID);
            nuint inDocID_nui = default; inDocID_nui = (nuint)inDocID;
            m_pIGUIApp.ShowPotentialSavingsData(inDocID_nui, featurePS_bool);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Sets the status text with -1, where the import progress methods pass a percentage, and
        /// only then asks the GUI to show the results.
        /// </summary>
        public void PopulateCheckmateResults(ulong inDocID)
        {
            nuint inDocID_nui = default; inDocID_nui = (nuint)inDocID;
            m_pIGUIApp.ShowDFXExecutionStatus(inDocID_nui, GUI.Properties.Resources.MsgPopulateCheckmateResults, -1);
            m_pIGUIApp.ShowCheckmateResults(inDocID_nui);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns false without calling anything when m_pIGUIApp is null.
        /// </summary>
        public bool IsAnalysisRunningInBackground()
        {
            bool  IsRunning = default;  IsRunning = false;

            if( (m_pIGUIApp != null ))
                IsRunning = m_pIGUIApp.IsAnalysisRunningInBackground();

            GC.KeepAlive(this);

             return IsRunning;
        }
        /// <summary>
        /// Does nothing if the workflow is cancelled or the default entities are already set.
        /// Otherwise it sends the input parameters and the default selection to the GUI. In
        /// multithreaded mode it then blocks, sleeping 500 between checks, until
        /// m_SetDefaultEntitiesFlag becomes true; this method never sets that flag itself. The
        /// result is the cancel flag, not a success value.
        /// </summary>
        public bool PopulateDefaultEntity(ulong docID)
        {
            nuint docId_pr = (nuint)docID;
            if (!m_CancelWorkFlowFlag && !m_SetDefaultEntitiesFlag)
            {
                m_pIGUIApp.InitializeDefaultEntities(docId_pr, m_inputParams, InitializeDefaultSelectedEntities(docId_pr));
                if (m_bIsMultithreadedExecutionSupported)
                {
                    while (!m_SetDefaultEntitiesFlag)
                    {
                        Module1.Sleep(500);
                    }
                }
            }
            GC.KeepAlive(this);
            return m_CancelWorkFlowFlag;
        }
        /// <summary>
        /// Marks extraction complete before notifying the GUI, so code run by the notification
        /// already sees the flag set. The cancel flag is read after the notification, so a cancel
        /// made during it is reported.
        /// </summary>
        public bool PopulateFeatures(ulong docID)
        {
 	        m_bFeatureExtractionComplete = true;

            bool cancelled = false;

            nuint docIDnui = (nuint)docID;

            m_pIGUIApp.NotifyFeatureExtractionComplete(docIDnui);
            GC.KeepAlive(this);

            cancelled = m_CancelWorkFlowFlag;
              
            return cancelled;
        }
        /// <summary>
        /// docID is not used; both analysis statuses get the same value for the whole connector.
        /// </summary>
        public void UpdateExecutionStatus(ulong docID, GeoCompletionStatus_e status)
        {
            m_CostAnalysisStatus = status;
            m_DfxAnalysisStatus = status;

        }
        /// <summary>
        /// docID is not used; cancellation is one flag for the whole connector.
        /// </summary>
        public bool HasUserCancelledWorkflow(ulong docID)
        {
            return m_CancelWorkFlowFlag;
        }
        /// <summary>
        /// Cleans up only while the document's main window is still open. The cast to BaseGuiApp
        /// throws InvalidCastException if m_pIGUIApp is any other type.
        /// </summary>
        public void CloseUI(ulong docID)
        {
            nuint docID_pr = default; docID_pr = (nuint)docID;

            if (!m_pIGUIApp.IsMainWindowClosed(docID_pr))
            {
                ((BaseGuiApp)m_pIGUIApp).CleanupDocument(docID_pr);
            }

            GC.KeepAlive(this);
        }        

        /// <summary>
        /// Turns a CAD selection or PLM error code into a localized message and shows it on the
        /// status bar and in a message box at Info level.
        /// </summary>
        public void SetCADErrorStatus(ulong docID, DFXAddinErrorCode_e errorCode)
        {            
            
            string errMsg = "";

            nuint inDocID = default;
            inDocID = (nuint)docID;

            // Codes not listed in the switch leave errMsg as the empty string, and that empty
            // string is still passed to the GUI.
            errMsg = "";
            switch (errorCode)
            {
                case DFXAddinErrorCode_e.DFM_ERR_WRON_IM_FACE_SELECTION:
                    errMsg = GUI.Properties.Resources.MsgOnIMFaceSelection;
                    break;
                case DFXAddinErrorCode_e.DFM_ERR_WRONG_IM_EDGE_SELECTION:
                    errMsg = GUI.Properties.Resources.MsgOnIMEdgeSelection;
                    break;
                case DFXAddinErrorCode_e.DFM_ERR_WRONG_SHUTOFF_FACE_SELECTION:
                    errMsg = GUI.Properties.Resources.MsgOnSMFaceSelection;
                    break;
                case DFXAddinErrorCode_e.DFM_ERR_WRONG_PATING_EDGE_SELECTION:
                    errMsg = GUI.Properties.Resources.MsgOnPartingLineSelection;
                    break;

                case DFXAddinErrorCode_e.DFM_ERR_WRONG_FEATURE_SELECTION:
                    {
                        errMsg = GUI.Properties.Resources.MsgOnFeatureSelection;
                        break;
                    }

                case DFXAddinErrorCode_e.DFM_ERR_PLM_BAD_INPUT:
                    errMsg = GUI.Properties.Resources.MsgOnPLM_Bad_Input;
                    break;

                // A missing configuration and a bad configuration show the same invalid-file
                // message.
                case DFXAddinErrorCode_e.DFM_ERR_PLM_CONFIG_NOT_FOUND:
                    errMsg = GUI.Properties.Resources.MsgOnPLM_Invalid_File;
                    break;

                case DFXAddinErrorCode_e.DFM_ERR_PLM_BAD_CONFIG:
                        errMsg = GUI.Properties.Resources.MsgOnPLM_Invalid_File;
                        break;

                case DFXAddinErrorCode_e.DFM_ERR_PLM_CANT_ACCESS:
                        errMsg = GUI.Properties.Resources.MsgOnPLM_Cant_Access;
                        break;

                case DFXAddinErrorCode_e.DFM_ERR_PLM_OBJECT_NOT_FOUND:
                        errMsg = GUI.Properties.Resources.MsgOnPLM_Object_Not_Found;
                        break;

                case DFXAddinErrorCode_e.DFM_ERR_PLM_BAD_CONTEXT:
                        errMsg = GUI.Properties.Resources.MsgOnPLM_Bad_Context;
                        break;

                case DFXAddinErrorCode_e.DFM_ERR_PLM_CANT_WRITE:
                        errMsg = GUI.Properties.Resources.MsgOnPLM_Cant_Write;
                        break;

                case DFXAddinErrorCode_e.DFM_ERR_PLM_COMMUNICATION:
                        errMsg = GUI.Properties.Resources.MsgOnPLM_Communication;
                        break;
                
                case DFXAddinErrorCode_e.DFM_ERR_PLM_PART_NOT_CHECKOUT:
                        errMsg = GUI.Properties.Resources.MsgOnPLM_Part_Not_CheckOut;
                        break;

                case DFXAddinErrorCode_e.DFM_ERR_PLM_UPLOAD_NOT_SUCCESSFUL:
                        errMsg = GUI.Properties.Resources.MsgOnPLM_Upload_Not_Successful;
                        break;
            }

            if (errMsg == null)
            {
                GC.KeepAlive(this);
                return;
            }

            m_pIGUIApp.SetStatusBarAndMessageBoxMessages(inDocID, errMsg, StatusBarMessageID.Info);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The five "not done / not running" codes call ShowMessage with true as the third
        /// argument; every other code calls it with false.
        /// </summary>
        public void ShowStatusBarAndMessageBoxMessages(ulong inDocID, DFXError_e ErrorCode)
        {
            
            switch (ErrorCode)
            {
                case DFXError_e.DFX_ERROR_ANALYSIS_NOT_RUNNING:
                case DFXError_e.DFX_ERROR_COSTING_NOT_DONE:
                case DFXError_e.DFX_ERROR_INJ_MLD_COOLING_NOT_DONE:
                case DFXError_e.DFX_ERROR_ELECTRODE_EXPORT_NOT_DONE:
                case DFXError_e.DFX_ERROR_EDRAWING_REPORT_NOT_DONE:
                    ShowMessage(inDocID, (int)ErrorCode, true);
                    break;
                default:
                    ShowMessage(inDocID, (int)ErrorCode, false);
                    break;
            }
        }

         /// <summary>
         /// Only stores the pointer; it does not take ownership of the pointer or release it.
         /// </summary>
         public unsafe void SetDFXManager(IDFXManager* ipDFXManager)
         {
            m_pDfxManager = ipDFXManager;
         } 


         public unsafe void ClearEntitySelectionFilter(nuint inDocID)
         {
           IDFXAddin* pDFXAddin = GetDFXAddin();
         }  
        /// <summary>
        /// Does nothing when iPath is null. Among non-null values, only the caller tag
        /// "Connect_Database" launches the database executable, and any other tag is ignored.
        /// inDocID is not used.
        /// </summary>
        public void GetAssemblyPath(nuint inDocID, string iPath, string icallFrom)
        {
            if (null == iPath)
            {
                GC.KeepAlive(this);
                return;
            }

            if (icallFrom == "Connect_Database")
                LaunchDatabaseExe(iPath);
        }

        public bool IsUIActiveForAnyDocument()
        {
            bool IsMainWindActive = default; IsMainWindActive = false;

            IsMainWindActive = m_pIGUIApp.IsUIActiveForAnyDocument();

            GC.KeepAlive(this);

            return IsMainWindActive;
        }
        public void OnEditMoldDataChange(nuint inDocID)
        {
        }
 
        /// <summary>
        /// After the import, the document is removed from the analytics-processed list, so later
        /// analytics treat it as not yet processed. Remove does nothing if the ID is not in the
        /// list.
        /// </summary>
        public void ImportDFMAnlysisForPLM(nuint inDocID, string iImportFilePath, InputParameters iInput)
        {
            ulong docID = (ulong)inDocID;

            ImportDFMAnlysis(inDocID, iImportFilePath, iInput);

            m_ProcessedDocForAnalyticsList.Remove(docID);

            GC.KeepAlive(this);
        }
        public void UpdateInputParamater(ulong inDocID, InputParameters inputParam, bool isImportWorkflow)
        {
            nuint inDocIdnui = default; inDocIdnui = (nuint)inDocID;
            m_pIGUIApp.UpdateInputParamater(inDocIdnui, inputParam, isImportWorkflow);
            GC.KeepAlive(this);
              
           }
         public void EnableProfileExecution(nuint inDocID)
         {
             m_pIGUIApp.EnableProfileExecution(inDocID);
             GC.KeepAlive(this);
         }


        /// <summary>
        /// The result of FreeLibrary is not checked. The handle is set to null either way, so a
        /// second call skips FreeLibrary.
        /// </summary>
        public unsafe void UnLoadDFXAddin()
        {
            int result = default;

            if (null != m_hDFXAddinModule)
            {
                result = Module1.FreeLibrary(m_hDFXAddinModule);
            }

            m_hDFXAddinModule = (HINSTANCE__*)(0);
        }        
        public void OnAllExecutionCompleted(ulong docID)
        {
            nuint docID_pr = default; docID_pr = (nuint)docID;
            // Passes the run type stored in m_inputParams, so that field must be set before any
            // analysis finishes.
            m_pIGUIApp.AllExecutionCompletedHint(docID_pr, m_inputParams.RunAnalysisType);

            GC.KeepAlive(this);

        }
        public void HideEntitySelectionInputs(ulong docID)
        {
            nuint docID_pr = default; docID_pr = (nuint)docID;
            m_pIGUIApp.SetEntitySelectionEnableStatus(docID_pr, false);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Null or empty input returns early and leaves strUnmanaged unchanged. Otherwise the
        /// string is copied into a null-terminated UTF-16 buffer in global memory and handed to
        /// AssignString. The buffer is freed right after AssignString returns, so strUnmanaged must
        /// not keep that pointer.
        /// </summary>
        public unsafe void MarshalString(string strManaged, std.bk* strUnmanaged)
        {
            bool result = true;
            if (result == String.IsNullOrEmpty(strManaged))
            {
                GC.KeepAlive(this);
                return;
            }

            char* strUnmanagedTemp;
            System.IntPtr unmanagedPointer = System.Runtime.InteropServices.Marshal.
                StringToHGlobalUni(strManaged);
            strUnmanagedTemp = (char*)unmanagedPointer.ToPointer();

            Module1.AssignString(strUnmanaged, strUnmanagedTemp);

            System.IntPtr freeMem = new System.IntPtr(strUnmanagedTemp);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freeMem);

            GC.KeepAlive(this);
        }        

        public void EnableInputWidgetControls(ulong docID)
        {
            nuint docID_pr = default;  docID_pr = (nuint)docID;
            m_pIGUIApp.EnableInputWidgetControls(docID_pr);
            GC.KeepAlive(this);
        }
        public void CreoPopUpWindowLaunch(ulong inDocID)
        {
            nuint inDocID_pr = default; inDocID_pr = (nuint)inDocID;
            m_pIGUIApp.CreoPopupWindowLaunched(inDocID_pr);
            GC.KeepAlive(this);
        }
        public void CreoPopUpWindowClose(ulong inDocID)
        {
            nuint inDocID_pr = default; inDocID_pr = (nuint)inDocID;
            m_pIGUIApp.CreoPopupWindowClosed(inDocID_pr);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// hWndRealTime is passed to the GUI here, but CloseRealTime ignores its own handle
        /// argument.
        /// </summary>
        public void BeforeShowRealTimeWindow(System.IntPtr hWndRealTime)
        {
            m_pIGUIApp.BeforeShowRealTimeWindow(hWndRealTime);
            GC.KeepAlive(this);
        }
        public void CloseRealTime(System.IntPtr hWndRealTime)
        {
            m_pIGUIApp.CloseRealTime();
            GC.KeepAlive(this);
        }
        public bool IsUIActiveForDocument(ulong inDocID)
        {
            bool IsCurrentDocument = default; IsCurrentDocument = false;
            nuint inDocID_pr = default; inDocID_pr = (nuint)inDocID;

            IsCurrentDocument = m_pIGUIApp.IsUIActiveForDocument(inDocID_pr);

            GC.KeepAlive(this);

            return IsCurrentDocument;
     
        }
        public void DisconnectDFXCatia(ulong inDocID)
        {
            nuint inDocID_nu = (nuint)inDocID;
            m_pIGUIApp.DisconnectDFXCatia(inDocID_nu);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Builds a list of the deleted entities' unique_id values as strings, in vector order, and
        /// passes it to the GUI together with the modified flag. An empty vector gives an empty
        /// list.
        /// </summary>
        public unsafe void ConnectDFXCatia(ulong inDocID, 
                                           bool ibIsCATIADocModified,
                                           Block24Item46* ivecDeletedEntities)
        {

            List<string> deletedEntityNames = null;
            deletedEntityNames = new List<string>();

            for (int iCount = 0; (ulong)iCount < Module1.GetEntityVectorSize(ivecDeletedEntities); iCount++)
            {
                deletedEntityNames.Add(Module1.IntToString(Module1.GetEntityVectorItem(ivecDeletedEntities, (ulong)iCount)->unique_id));
            }

            nuint inDocID_nui = default; inDocID_nui = (nuint)inDocID;
            m_pIGUIApp.ConnectDFXCatia(inDocID_nui, deletedEntityNames, ibIsCATIADocModified);

           GC.KeepAlive(this);

        }
        /// <summary>
        /// Copies each native string into a managed string. new string(char*) reads up to the first
        /// null character, so each item's data must be null-terminated.
        /// </summary>
        private unsafe List<string> MarshalStringArray(std.bu* vStrings)
        {
          List<string> vData = null; vData = new List<string>();

          for (int indx = 0; (ulong)indx < Module1.GetStringVectorSize(vStrings); indx++)
                vData.Add(new string(Module1.GetStringData(Module1.GetStringVectorItem(vStrings, (ulong)indx))));

            GC.KeepAlive(this);

            return vData;

        }
        private void MarkProcessCompletion()
        {
            m_DfxAnalysisStatus = GeoCompletionStatus_e.GEO_NOT_STARTED;
            m_CostAnalysisStatus = GeoCompletionStatus_e.GEO_NOT_STARTED;
        }
        /// <summary>
        /// Builds "type&lt;id&gt;" from GetEntityTypeString and the native ID; for example,
        /// NativeId 42 gives the type string followed by "&lt;42&gt;".
        /// </summary>
        private string ConstructEntityDisplayName(int NativeId, GeoEntityType_e inEntType)
        {
            string strOutput = default;
            string strEntryType = null;
            strOutput = null;

            strEntryType = "";

            strEntryType = GetEntityTypeString(inEntType);
            strOutput = strEntryType + "<" + Module1.IntToString(NativeId) + ">" ;

            GC.KeepAlive(this);

            return strOutput;
        }
        /// <summary>
        /// This method, OnDeleteComments, OnInastanceCaptureCancel and OnViewComments ignore their
        /// arguments; the two bool methods always return false.
        /// </summary>
        bool OnDeleteImage(nuint inDocID, string instanceId)
        {
            return false;
        }
        bool OnDeleteComments(nuint inDocID, string instnaceId)
        {
            return false;
        }
        void OnInastanceCaptureCancel(nuint inDocID, Instance instance)
        {
            return;
        }

        void OnViewComments(nuint inDocID, string instanceId, string comments)
        {
            return;
        }

        /// <summary>
        /// The bool returned by GenerateDfmReport is not used.
        /// </summary>
        void OnDfmReport(nuint inDocID)
        {
            bool bSuccess = GenerateDfmReport(inDocID);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Turns a feature graphics mode into a GRAPHICS_CONTROL value. Both FEATURE_INFO modes
        /// give NORMAL_COLOR, and any unknown value gives GRAPHICS_NORMAL.
        /// </summary>
        private int GetGraphicsOption(int iGraphicOpt)
        {
            int option;

            switch (iGraphicOpt)
            {
                case (int)GraphicsForFeature.OCCURRENCE_GRAPHICS_ON_HOVER:
                    option = (int)GRAPHICS_CONTROL.GRAPHICS_HIGHLIGHT;
                    break;
                case (int)GraphicsForFeature.OCCURRENCE_GRAPHICS_ON_SELECTED_ROW:
                    option = (int)GRAPHICS_CONTROL.GRAPHICS_NORMAL;
                    break;
                case (int)GraphicsForFeature.FEATURE_INFO_GRAPHICS_ON_SELECTED_ROW:
                    option = (int)GRAPHICS_CONTROL.GRAPHICS_NORMAL_COLOR;
                    break;
                case (int)GraphicsForFeature.FEATURE_INFO_GRAPHICS_ON_HOVER:
                    option = (int)GRAPHICS_CONTROL.GRAPHICS_NORMAL_COLOR;
                    break;
                case (int)GraphicsForFeature.INJECTION_FEATURE_INFO_FEATURE_SELECTED:
                    option = (int)GRAPHICS_CONTROL.GRAPHICS_NORMAL_TOPO_COLORED_POINT;
                    break;
                case (int)GraphicsForFeature.INJECTION_FEATURE_INFO_HYPERLINK_CLICKED:
                    option = (int)GRAPHICS_CONTROL.GRAPHICS_NORMAL_TOPO_PSEUDOCOLORED_POINT;
                    break;
                default:
                    option = (int)GRAPHICS_CONTROL.GRAPHICS_NORMAL;
                    break;
            }
            return option;
        }

        /// <summary>
        /// A null result info gives GRAPHICS_NORMAL without calling Module1; otherwise the raw
        /// option read from the result goes through the int overload.
        /// </summary>
        private unsafe int GetGraphicsOption(CDFMResultInfo* ipResultInfo)
        {
            if (ipResultInfo == null)
            {
                return (int)GRAPHICS_CONTROL.GRAPHICS_NORMAL;
            }
            
            int iithGraphicOptions = Module1.GetResultGraphicsOption(ipResultInfo);
           GC.KeepAlive(this);
       return GetGraphicsOption(iithGraphicOptions);
        }
        /// <summary>
        /// Dereferences iColorOption, so the pointer must be valid. Any value outside the seven
        /// listed markup colours becomes DFX_COLOR_WHITE.
        /// </summary>
        private unsafe int GetDFXColorOption(int* iColorOption)
        {
            int dfxColorOption;

            switch (*iColorOption)
            {
                case (int)MarkupColours.RED:
                    dfxColorOption = (int)DFXColor_e.DFX_COLOR_RED;
                    break;
                case (int)MarkupColours.MAGENTA:
                    dfxColorOption = (int)DFXColor_e.DFX_COLOR_MAGENTA;
                    break;
                case (int)MarkupColours.BLUE:
                    dfxColorOption = (int)DFXColor_e.DFX_COLOR_BLUE;
                    break;
                case (int)MarkupColours.DARK_GREEN:
                    dfxColorOption = (int)DFXColor_e.DFX_COLOR_DARK_GREEN;
                    break;
                case (int)MarkupColours.YELLOW:
                    dfxColorOption = (int)DFXColor_e.DFX_COLOR_YELLOW;
                    break;
                case (int)MarkupColours.CYAN:
                    dfxColorOption = (int)DFXColor_e.DFX_COLOR_CYAN;
                    break;
                case (int)MarkupColours.BLACK:
                    dfxColorOption = (int)DFXColor_e.DFX_COLOR_BLACK;
                    break;
                default:
                    dfxColorOption = (int)DFXColor_e.DFX_COLOR_WHITE;
                    break;
            }
            return dfxColorOption;
        } 
        
        /// <summary>
        /// Resets the status fields and progress flags before a new run, so PopulateDefaultEntity
        /// will run and wait again. The mold classification flag is cleared only when the reference
        /// entity input has changed, so an unchanged selection keeps its classification.
        /// </summary>
        private void ClearProcessProgressFlags()
        {
            bool clearMoldClassification = true;

            m_DfxAnalysisStatus = GeoCompletionStatus_e.GEO_NOT_STARTED;
            m_CostAnalysisStatus = GeoCompletionStatus_e.GEO_NOT_STARTED;
            m_bFeatureExtractionComplete = false;
            m_SetMachineEntitiesFlag = false;
            m_SetDefaultEntitiesFlag = false;
            m_bLastRememberedMoldDataPopulated = false;

            if (m_RefEntityInputChanged == clearMoldClassification)
            {
                m_SetMoldClassificationFlag = false;
            }
        }
        
        private void OnTabChanged(nuint inDocID)
        {
            ClearEntitySelectionFilter(inDocID);
        }
        
        /// <summary>
        /// Sets whether to show eDrawing Report button or not.
        /// </summary>       
        private void SetVisibilityOfEDrawingReport(ulong inDocID)         
        {         

            bool visibility = false;

            if ((m_eCadType == DfmCadType_e.CADTYPE_ASSEMBLY_DRAWING) || (m_eCadType == DfmCadType_e.CADTYPE_PART_DRAWING))
            {
                visibility = true;
            }

            nuint docID_pr = default; docID_pr = (nuint)inDocID;
            m_pIGUIApp.SetVisibilityOfEDrawingReport(docID_pr, visibility);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// The button is visible only when the CAD type is a part drawing and the 3D PDF license
        /// level is QUALITATIVE; every other combination hides it.
        /// </summary>
        private void SetVisibilityOf3DPDFReport(ulong inDocID)
        {
            bool visibility = false;

            if (m_eCadType == DfmCadType_e.CADTYPE_FEATURE_PART)
            {
                visibility = false;
            }

            int executionLevel;

            executionLevel = Get3DPDFReportLicenseStatus();
            if (m_eCadType == DfmCadType_e.CADTYPE_PART_DRAWING && executionLevel == (int)DFXExecutionLevel_e.DFX_EXECUTION_LEVEL_QUALITATIVE)
            {
                visibility = true;
            }

            nuint docID_pr = default; docID_pr = (nuint)inDocID;
            m_pIGUIApp.SetVisibilityOf3DPDFReport(docID_pr, visibility);
            GC.KeepAlive(this);
        }        

        /// <summary>
        /// The GUI component collection is created first, then detail IDs are bound, then the
        /// roll-up cost, then the summary, so each step works on what the step before it filled in.
        /// </summary>
        private void PopulateAssemblyCostData(ulong inDocID)
        {

            nuint inDocID_pr = default; inDocID_pr = (nuint)inDocID;
            m_pIGUIApp.InitializeComponentsCollection(inDocID_pr);

            BindAsmComponentsDetailIDs(inDocID);

            // Populate roll up cost.
            BindAssemblyRollUpCost(inDocID);

            // Populate cost summary
            SetCostSummaryForAssembly(inDocID);
        }
        
        /// <summary>
        /// true selects the cost report success message; false selects the Excel report message.
        /// </summary>
        private string PopupExcelReportMsgOnDFMCostType(bool isCostReport)
        {
            string pExcelReportString = null;

            pExcelReportString = "";
            if (isCostReport == true)
            {
                pExcelReportString = GUI.Properties.Resources.MsgCostReportGenerationSuccessful;
            }
            else
            {
                pExcelReportString = GUI.Properties.Resources.MsgExcelReportGenerationSuccessful;
            }

            GC.KeepAlive(this);

            return pExcelReportString;
        }

        /// <summary>
        /// Maps nine selection entity types one to one; any other type gives DFX_ENTITY_TYPE_NONE.
        /// </summary>
        private DFXEntityType GetDFXEntityType(GeoEntityType_e selectedEntityType)
        {
            DFXEntityType dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_NONE;

            if (selectedEntityType == GeoEntityType_e.GEO_ET_GATELOC_FACE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_GATEWAY_FACE;
            }
            else if (selectedEntityType == GeoEntityType_e.GEO_ET_GATELOC_EDGE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_GATEWAY_EDGE;
            }
            else if (selectedEntityType == GeoEntityType_e.GEO_ET_IM_CAVITY_EDGE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_IM_CAVITY_EDGE;
            }
            else if (selectedEntityType == GeoEntityType_e.GEO_ET_IM_CAVITY_FACE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_IM_CAVITY_FACE;
            }
            else if (selectedEntityType == GeoEntityType_e.GEO_ET_IM_CORE_EDGE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_IM_CORE_EDGE;
            }
            else if (selectedEntityType == GeoEntityType_e.GEO_ET_IM_CORE_FACE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_IM_CORE_FACE;
            }
            else if (selectedEntityType == GeoEntityType_e.GEO_ET_SHUTOFF_FACE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_SHUTOFF_FACE;
            }
            else if (selectedEntityType == GeoEntityType_e.GEO_ET_CARTIFICAL_PARTING_LINE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_CARTIFICAL_PARTING_LINE;
            }
            else if (selectedEntityType == GeoEntityType_e.GEO_ET_FEATURE)
            {
                dfxEntityType = DFXEntityType.DFX_ENTITY_TYPE_FEATURE;
            }

            return dfxEntityType;
        }
        void LoadUsageTrackerDll()
        {
            LoadDFXUsageTrackerDll();
        }
        
        /// <summary>
        /// Returns the number of (x,y,z) secondary directions. It returns 0 when the direction and
        /// origin vectors differ in size, when the direction vector is empty, or when its size is
        /// not a multiple of 3. Example: sizes 9 and 9 give 3; sizes 6 and 9 give 0; sizes 7 and 7
        /// give 0.
        /// </summary>
        private unsafe int GetCountOfLayerSecDir(Block24Item29* iSecondaryDirList, Block24Item29* iSecondaryOriginList)
        {
            int secDirCount = 0;
            if (Module1.GetDoubleVectorSize(iSecondaryDirList) != Module1.GetDoubleVectorSize(iSecondaryOriginList) || Module1.IsDoubleVectorEmpty(iSecondaryDirList))
            {
                GC.KeepAlive(this);
                return secDirCount;
            }

            int iCheckWhole;

            iCheckWhole = (int)Module1.GetDoubleVectorSize(iSecondaryDirList) % 3; // Check Secondary Direction content is (x,y,z).
            if (iCheckWhole != 0)
            {
                GC.KeepAlive(this);
                return secDirCount;
            }

            secDirCount = (int)Module1.GetDoubleVectorSize(iSecondaryDirList) / 3;
            GC.KeepAlive(this);
            return secDirCount;
        }

        /// <summary>
        /// Returns true only for a feature part whose process compares equal to "Injection
        /// Molding"; every other case returns false. inDocID is not used.
        /// </summary>
        bool IsLayerPullingDirApplicable(nuint inDocID)
        {
            bool applicability = false;

            if (DfmCadType_e.CADTYPE_FEATURE_PART != m_eCadType)
            {
                return applicability;
            }

            if (0 == m_inputParams.Process.CompareTo("Injection Molding"))
            {
                GC.KeepAlive(this);
                return true;
            }

            return applicability;
        }
        /// <summary>
        /// Any value other than the row-select option, unknown values included, maps to the
        /// on-hover rule.
        /// </summary>
        private DFXGraphicRuleOption_e GetGraphicsRuleOption(int graphicsOption)
        {
            DFXGraphicRuleOption_e ruleOption;

            switch (graphicsOption)
            {
                case (int)DFXGraphicRuleOptions.DFX_PERSISTENT_GRAPHIC_RULE_ON_HOVER:
                    ruleOption = DFXGraphicRuleOption_e.DFX_PERSISTENT_GRAPHIC_RULE_ON_HOVER;
                    break;
                case (int)DFXGraphicRuleOptions.DFX_PERSISTENT_GRAPHIC_RULE_ON_ROW_SELECT:
                    ruleOption = DFXGraphicRuleOption_e.DFX_PERSISTENT_GRAPHIC_RULE_ON_ROW_SELECT;
                    break;
                default:
                    ruleOption = DFXGraphicRuleOption_e.DFX_PERSISTENT_GRAPHIC_RULE_ON_HOVER;
                    break;
            }
            return ruleOption;
        }

        /// <summary>
        /// Uses the importing title; the next method differs only in using the intermediate-import
        /// title. wPercent is passed through unchecked.
        /// </summary>
        private void SetImportProgressBarStatus(ulong docID, int wPercent)
        {
            string progressBarTitle = default;

            progressBarTitle = "";
            progressBarTitle = GUI.Properties.Resources.ProgressBarMsgImporting;

            nuint docId_nui;
            docId_nui = (nuint)docID;
            m_pIGUIApp.ShowDFXExecutionStatus(docId_nui, progressBarTitle, wPercent);
           GC.KeepAlive(this);
        }

		private void SetImportProgressBarStatusForIntermediateImport(ulong docID, int wPercent)
        {
            string progressBarTitle = default;

            progressBarTitle = "";
            progressBarTitle = GUI.Properties.Resources.ProgressBarMsgIntermediateImport;

            nuint docId_nui;
            docId_nui = (nuint)docID;
            m_pIGUIApp.ShowDFXExecutionStatus(docId_nui, progressBarTitle, wPercent);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// inDocID is not used; returns the single flag that ReleaseResources resets.
        /// </summary>
        bool IsMultiBodyPart(nuint inDocID)
        {
            return m_IsMultiBodyPart;
        }
        /// <summary>
        /// CATIA parts and CATIA products share one warning, feature parts get the NX warning, and
        /// every other CAD type gets the generic warning.
        /// </summary>
        private string GetMultibodyWarningString()
        {
            string multiBodyString = null;

            multiBodyString = "";
            if (DfmCadType_e.CADTYPE_CATIA_PART == m_eCadType)
            {
                    multiBodyString = GUI.Properties.Resources.IDS_WARN_PART_MULTIBODY_MODEL_CATIA;
            }
            else if (DfmCadType_e.CADTYPE_CATIA_PRODUCT == m_eCadType)
            {
                    multiBodyString = GUI.Properties.Resources.IDS_WARN_PART_MULTIBODY_MODEL_CATIA;
            }
            else if (DfmCadType_e.CADTYPE_FEATURE_PART == m_eCadType)
            {
                    multiBodyString = GUI.Properties.Resources.IDS_WARN_PART_MULTIBODY_MODEL_NX;
            }
            else
            {
                multiBodyString = GUI.Properties.Resources. IDS_WARN_PART_MULTIBODY_MODEL;
            }

            GC.KeepAlive(this);

            return multiBodyString;
        }
        // pertains to idisposable object
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
              ReleaseResources();
            }
        }
        /// <summary>
        /// SuppressFinalize tells the runtime not to run a finalizer for this object after it has
        /// been disposed.
        /// </summary>
        public void Dispose()
        {

            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

    }
    public class DFXImporter : IDisposable
    {
        /// <summary>
        /// Same conversion as GuiConnector.MarshalString: null or empty input is skipped, and the
        /// temporary buffer is freed once AssignString returns.
        /// </summary>
        unsafe void MarshalString(string strManaged, std.bk* strUnmanaged)
        {
            bool result = true;
            if (result == String.IsNullOrEmpty(strManaged))
                return;

            char* strUnmanagedTemp;
            System.IntPtr unmanagedPointer = System.Runtime.InteropServices.Marshal.
                StringToHGlobalUni(strManaged);
            strUnmanagedTemp = (char*)unmanagedPointer.ToPointer();

            Module1.AssignString(strUnmanaged, strUnmanagedTemp);

            System.IntPtr freeMem = new System.IntPtr(strUnmanagedTemp);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freeMem);

        }

        public DFXImporter() { }
        void ReleaseResources() { }
        /// <summary>
        /// ReleaseResources is empty, so disposing this type releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
          if (disposing)
            {
                ReleaseResources();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

            GC.KeepAlive(this);
        }

    }

    public class DFXExporter : IDisposable
    {
        /// <summary>
        /// Same conversion as GuiConnector.MarshalString: null or empty input is skipped, and the
        /// temporary buffer is freed once AssignString returns.
        /// </summary>
        unsafe void MarshalString(string strManaged, std.bk* strUnmanaged)
        {
            bool result = true;
            if (result == String.IsNullOrEmpty(strManaged))
                return;

            char* strUnmanagedTemp;
            System.IntPtr unmanagedPointer = System.Runtime.InteropServices.Marshal.
                StringToHGlobalUni(strManaged);
            strUnmanagedTemp = (char*)unmanagedPointer.ToPointer();

            Module1.AssignString(strUnmanaged, strUnmanagedTemp);

            System.IntPtr freeMem = new System.IntPtr(strUnmanagedTemp);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freeMem);

        }
        public DFXExporter() { }
        void ReleaseResources() { }
        /// <summary>
        /// ReleaseResources is empty, so disposing this type releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }

        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

        }


    }
}
