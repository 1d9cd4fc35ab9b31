using System;
using GUI.Interface;
using GuiFramework.RefDefinitions;

namespace GuiFramework
{
    /// <summary>
    /// Everything the GUI keeps for one CAD document: its widget manager, its data model, its
    /// type, its workflow stage and the flags of what is going on in it.
    /// </summary>
    public class DocumentDataManager
    {
        private WidgetManager widgetManager;
        private IGuiDataModel dataModel;

        public DocumentDataManager(nuint docID, string cadFileName, WidgetManager widgetMgr, IGuiDataModel guiDataModel,
            DfmDocType_e docType, bool bIsPLMPart, bool bIsMultiBodyPart)
        {
            DocID = docID;
            CadFileName = cadFileName;
            widgetManager = widgetMgr;
            dataModel = guiDataModel;
            DocType = docType;
            IsPLMPart = bIsPLMPart;
            IsMultibodyPartFile = bIsMultiBodyPart;
            CurrentWorkflowStage = WorkflowStage.Loaded;
            userID = string.Empty;
        }

        public nuint DocID { get; private set; }
        public string CadFileName { get; private set; }
        public DfmDocType_e DocType { get; private set; }
        public WorkflowStage CurrentWorkflowStage { get; set; }
        public string userID { get; set; }
        public bool IsMultibodyPartFile { get; set; }
        public bool IsPLMPart { get; set; }
        public bool IsDocumentCloseInProgress { get; set; }
        public bool IsCostReportGenerationInProgress { get; set; }
        public bool IsDfmReportGenerationInProgress { get; set; }
        public bool IsCreoCommandLaunched { get; set; }
        public bool IsCustomMsgHyperlinkClicked { get; set; }
        public bool IsInstanceHelpInvoked { get; set; }
        public bool IsReviewCommentOpened { get; set; }

        /// <summary>
        /// Analysis data can be written to the document unless it is a drawing or is being closed.
        /// </summary>
        public bool CanSchemaModify()
        {
            return !IsDocumentCloseInProgress && !IsDrawingFile();
        }

        public bool IsDrawingFile()
        {
            return DocType == DfmDocType_e.DRW;
        }

        public IGuiDataModel GetDataModel()
        {
            return dataModel;
        }

        public WidgetManager GetWidgetManager()
        {
            return widgetManager;
        }

        public void SetCadFileName(string cadFileName)
        {
            CadFileName = cadFileName;
        }

        /// <summary>
        /// Closes the document's widgets and main window and releases its data model.
        /// </summary>
        public void Cleanup()
        {
            if (widgetManager != null)
                widgetManager.ClearWidgets();
            if (dataModel != null)
                dataModel.Cleanup();
        }
    }
}
