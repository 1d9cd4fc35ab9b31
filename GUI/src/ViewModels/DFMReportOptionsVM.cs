/*
 * Backs the report options dialog. It holds which report formats are checked (Excel, XML, PDF, 3D
 * PDF, eDrawing, cost Excel), the output directory and one file path per format, and turns the
 * user's confirmation into report-generation hints sent through the widget manager. Setting
 * ReportDirectory rebuilds every path through SetReportFileNames, which also scans existing files
 * for the highest version suffix and keeps it in reportVer and Ver for later versioned names.
 * GenerateReports then asks each CanGenerate method in turn; these may show one shared
 * overwrite/version dialog whose answer lives in userChoice until the run ends. The
 * m_bISPLMReportGeneraionOff flag splits the behaviour between a user-chosen folder with prompts
 * and saved settings, and a temp folder without prompts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

using GuiFramework;
using GUI.Interface;
using GUI.HelperClasses;
using GUI.View;
using HintType = GuiFramework.RefDefinitions.HintType;

namespace GUI.ViewModels
{
    /// <summary>
    /// View model for the report options view. As a BaseWidgetControlVM it receives hints through
    /// OnUpdate, and it uses DocID to reach the active document's data model, document manager and
    /// widget manager.
    /// </summary>
    public class DFMReportOptionsVM : BaseWidgetControlVM
    {
        #region Private Members
        /// <summary>
        /// Keys under AppDataCategory.DEFAULT_REPORT_OPTIONS. GenerateReports writes the directory,
        /// the paths and the check states to them when m_bISPLMReportGeneraionOff is true, and
        /// UpdateFromSavedValues reads the directory and check states back.
        /// </summary>
        private readonly string RecentReportDir             = "RecentReportDir";
        private readonly string RecentExcelReportPath       = "RecentExcelReportPath";
        private readonly string RecentXMLReportPath         = "RecentXMLReportPath";
        private readonly string RecentPDFReportPath         = "RecentPDFReportPath";
        private readonly string Recent3DPDFReportPath       = "Recent3DPDFReportPath";
        private readonly string RecentEEDrwReportPath       = "RecentEEDrwReportPath";
        private readonly string RecentGenerateExcel         = "RecentGenerateExcel";
        private readonly string RecentGenerateXML           = "RecentGenerateXML";
        private readonly string RecentGeneratePDF           = "RecentGeneratePDF";
        private readonly string RecentGenerate3DPDF         = "RecentGenerate3DPDF";
        private readonly string RecentGenerateEDrw          = "RecentGenerateEDrw";
        private readonly string RecentCostExcelReportPath   = "RecentCostExcelReportPath";
        private readonly string RecentGenerateCostExcel     = "RecentGenerateCostExcel";
        /// <summary>
        /// Answer from the save-confirmation dialog ("Version", "Overwrite" or "Cancel"). It is
        /// shared by every CanWrite method in one GenerateReports run, so with apply-all set one
        /// answer covers later formats. It is reset to empty at the end of GenerateReports and in
        /// SetReportFileNames.
        /// </summary>
        private string userChoice;
        /// <summary>
        /// Set once ReportSaveConfirmation.IsApplyAllSelected reports true. While it is true and
        /// userChoice is non-empty, the dialog is skipped for later existing files.
        /// </summary>
        private bool applySameForAllReports = false;
        /// <summary>
        /// Dialog and its view model, rebuilt each time a CanWrite method has to prompt.
        /// </summary>
        private ReportSaveConfirmationVM objReportSaveConfirmationVM;
        private ReportSaveConfirmation objReportSaveConfirmation;
        /// <summary>
        /// Highest version suffix found among non-3D-PDF reports, raised to one past it at the end
        /// of SetReportFileNames. GetNewFileName uses it for the next versioned name.
        /// </summary>
        private int reportVer;
        /// <summary>
        /// Same role as reportVer, but only for 3D PDF files, whose names contain "_DFM3DReport".
        /// </summary>
        private int Ver;
        private bool canCostModuleExecute           = false;
        private bool isExcelChecked                 = false;
        private bool isXMLChecked                   = false;
        private bool isPDFChecked                   = false;
        private bool is3DPDFChecked                 = false;
        private bool isEDrwChecked                  = false;
        private bool isCostReportExcelChecked       = false;
        private bool isOKBtnEnable                  = false;
        /// <summary>
        /// When true, reports go to the chosen directory, existing files trigger the confirmation
        /// dialog, and settings are saved. When false, reports go to a temp folder, existing files
        /// get no dialog, and the XML and cost boxes are unchecked.
        /// </summary>
        private bool m_bISPLMReportGeneraionOff     = false;
        private string reportDirectory;
        private string excelDFMReportPath;
        private string xmlReportPath;
        private string pdfReportPath;
        private string xmlReportUserChoice;
        private string pdfReportUserChoice;
        private string pdf3dReportPath;
        private string edrwReportPath;
        private string strExcelCostReportPath;
        private bool bIsDrawingFile;
        private bool isEDrawingLicenseAvailable = false;
        private bool bIs3DPDFFile;
        private bool is3DPDFLicenseAvailable    = false;
        private string eDrawingCheckboxTooltip; 
        private string eXMCheckboxTooltip;
        private string eExcelCostCheckboxTooltip;

        #endregion
       
        #region Public Members
        public bool CanCostModuleExecute
        {
            get
            {
                return canCostModuleExecute;
            }
            // The incoming value is kept only when the app-level cost check passes and the PLM
            // report option is off. It is then forced false when the selected process is not
            // cost-supported (Assembly excepted), when results came from a profile run, or when
            // cost import has not completed. Without a data model the field is left unchanged, but
            // the change is still announced.
            set
            {
                GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    if (GUIApp.GetGuiAppInstance().CanCostModuleExecute() == true && this.IsPLMreportoptionOn == false)
                        canCostModuleExecute = value;
                    else
                        canCostModuleExecute = false;

                    bool processWiseCostSupported = HelperClasses.DataHelper.IsCostModuleSupportedProcess(dataModel.SelectedProcess, DocID);
                    if (dataModel.SelectedProcess != null && !processWiseCostSupported && dataModel.SelectedProcess != Properties.Resources.Assembly)
                        canCostModuleExecute = false;
                    if(dataModel.IsResultObtainedFrmProfileRun == true) 
                        canCostModuleExecute = false;

                    // This runs after the other checks, so even a permitted value ends false until
                    // m_eCostImportStatus is COST_EXECUTION_COMPLETED.
                    canCostModuleExecute = canCostModuleExecute && (dataModel.m_eCostImportStatus == DFXExecutionStatus_e.COST_EXECUTION_COMPLETED);

                    // The disabled tooltip gives the first reason that applies, checked in this
                    // order: PLM option, unsupported process, profile run, then missing license.
                    // Whenever the cost module can execute, every branch shows the normal cost
                    // tooltip.
                    if(this.IsPLMreportoptionOn)
                        this.ExcelCostCheckboxTooltip = canCostModuleExecute ? Properties.Resources.tooltipCostExcelReport
                                                                                : Properties.Resources.DisabledCostReport_InPLM;

                    else if (dataModel.SelectedProcess != null && !processWiseCostSupported)
                        this.ExcelCostCheckboxTooltip = canCostModuleExecute ? Properties.Resources.tooltipCostExcelReport
                                                                                : Properties.Resources.TooltipCostModuleNotSupported;
                    else if (dataModel.IsResultObtainedFrmProfileRun == true)
                        this.ExcelCostCheckboxTooltip = canCostModuleExecute ? Properties.Resources.tooltipCostExcelReport
                                                                                : Properties.Resources.MsgCostModuleNotSupportedInProfileRun;
                    else
                        this.ExcelCostCheckboxTooltip = canCostModuleExecute ? Properties.Resources.tooltipCostExcelReport
                                                                                : Properties.Resources.TooltipCostLicenseNotAvailable;
                }
                NotifyPropertyChanged("CanCostModuleExecute");
            }
        }

        public bool IsExcelChecked
        {
            get
            {
                return isExcelChecked;
            }
            set
            {
                isExcelChecked = value;
                // Every check-box setter recomputes IsOKBtnEnable before announcing its own
                // change, so the OK button always follows the current selection.
                EnableOKButton();
                NotifyPropertyChanged("IsExcelChecked");
            }
        }

        public bool IsXMLChecked
        {
            get
            {
                return isXMLChecked;
            }
            set
            {
                isXMLChecked = value;
                EnableOKButton();
                NotifyPropertyChanged("IsXMLChecked");
            }
        }

        public bool IsPDFChecked
        {
            get
            {
                return isPDFChecked;
            }
            set
            {
                isPDFChecked = value;
                EnableOKButton();
                NotifyPropertyChanged("IsPDFChecked");
            }
        }

        public bool Is3DPDFChecked
        {
            get
            {
                return is3DPDFChecked;
            }
            set
            {
                is3DPDFChecked = value;
                EnableOKButton();
                NotifyPropertyChanged("Is3DPDFChecked");
            }
        }

        public bool IsEDrwChecked
        {
            get
            {
                return isEDrwChecked;
            }
            set
            {
                isEDrwChecked = value;
                EnableOKButton();
                NotifyPropertyChanged("IsEDrwChecked");
            }
        }

        public bool IsCostReportExcelChecked
        {
            get
            {
                return isCostReportExcelChecked;
            }
            set
            {
                isCostReportExcelChecked = value;
                EnableOKButton();
                NotifyPropertyChanged("IsCostReportExcelChecked");
            }
        }
      
        public bool IsOKBtnEnable
        {
            get
            {
                return isOKBtnEnable;
            }
            set
            {
                isOKBtnEnable = value;
                NotifyPropertyChanged("IsOKBtnEnable");
            }
        }

        public string ReportDirectory
        {
            get
            {
                return reportDirectory;
            }
            set
            {
                reportDirectory = value;
                // Paths and version counters are rebuilt before EnableOKButton runs, so the button
                // check sees both the new directory and any boxes that SetReportFileNames
                // unchecked for an empty directory.
                SetReportFileNames();
                NotifyPropertyChanged("ReportDirectory");
                EnableOKButton();
            }
        }

        public string ExcelDFMReportPath
        {
            get
            {
                return excelDFMReportPath;
            }
            set
            {
                excelDFMReportPath = value;
                NotifyPropertyChanged("ExcelDFMReportPath");
            }
        }

        public string XMLReportPath
        {
            get
            {
                return xmlReportPath;
            }
            set
            {
                xmlReportPath = value;
                NotifyPropertyChanged("XMLReportPath");
            }
        }

        public string PDFReportPath
        {
            get
            {
                return pdfReportPath;
            }
            set
            {
                pdfReportPath = value;
                NotifyPropertyChanged("PDFReportPath");
            }
        }

        public string XMLReportUserChoice
        {
            get
            {
                return xmlReportUserChoice;
            }
            set
            {
                xmlReportUserChoice = value;
                NotifyPropertyChanged("XMLReportUserChoice");
            }
        }

        public string PDFReportUserChoice
        {
            get
            {
                return pdfReportUserChoice;
            }
            set
            {
                pdfReportUserChoice = value;
                NotifyPropertyChanged("PDFReportUserChoice");
            }
        }

        public string PDF3DReportPath
        {
            get
            {
                return pdf3dReportPath;
            }
            set
            {
                pdf3dReportPath = value;
                NotifyPropertyChanged("PDF3DReportPath");
            }
        }

        public string EDrwReportPath
        {
            get
            {
                return edrwReportPath;
            }
            set
            {
                edrwReportPath = value;
                NotifyPropertyChanged("EDrwReportPath");
            }
        }

        public string ExcelCostReportPath
        {
            get
            {
                return strExcelCostReportPath;
            }
            set
            {
                strExcelCostReportPath = value;
                NotifyPropertyChanged("ExcelCostReportPath");
            }
        }
        public bool IsDrawingFile
        {
            get
            {
                return bIsDrawingFile;
            }
            // A drawing document gets the document-type tooltip on the eDrawing box.
            // IsEdrawingReportEnabled is announced because its getter reads this flag.
            set
            {
                bIsDrawingFile = value;
                if (bIsDrawingFile)
                    EDrawingCheckboxTooltip = Properties.Resources.tooltipDFXEDrawingReportDocTypeError;
                NotifyPropertyChanged("IsEdrawingReportEnabled");
            }
        }

        /// <summary>
        /// True only for non-drawing documents with an eDrawing license.
        /// IsEDrawReportOptionAvailable, used for generation, also requires IsEDrawingVisible.
        /// </summary>
        public bool IsEdrawingReportEnabled
        {
            get
            {
                return !bIsDrawingFile && IsEDrawingLicenseAvailable;
            }
        }

        public bool IsEDrawingLicenseAvailable
        {
            get
            {
                return isEDrawingLicenseAvailable;
            }
            // A false value swaps the eDrawing tooltip for the license message. A true value keeps
            // the current tooltip.
            set
            {
                isEDrawingLicenseAvailable = value;
                if(!isEDrawingLicenseAvailable)
                    EDrawingCheckboxTooltip = Properties.Resources.tooltipDFXEDrawingReportLicenseNotAvailable;
                NotifyPropertyChanged("IsEdrawingReportEnabled");
            }
        }

        public bool Is3DPDFFile
        {
            get
            {
                return bIs3DPDFFile;
            }
            set
            {
                bIs3DPDFFile = value;
                if (bIs3DPDFFile)
                    EDrawingCheckboxTooltip = Properties.Resources.tooltipDFXEDrawingReportDocTypeError;
                NotifyPropertyChanged("Is3DPDFReportEnabled");
            }
        }

        /// <summary>
        /// Depends only on the 3D PDF license. Is3DPDFFile does not enter this getter.
        /// </summary>
        public bool Is3DPDFReportEnabled
        {
            get
            {
                return Is3DPDFLicenseAvailable;
            }
        }

        public bool Is3DPDFLicenseAvailable
        {
            get
            {
                return is3DPDFLicenseAvailable;
            }
            set
            {
                // A false value sets the license message on EDrawingCheckboxTooltip and announces
                // Is3DPDFReportEnabled.
                is3DPDFLicenseAvailable = value;
                if (!is3DPDFLicenseAvailable)
                    EDrawingCheckboxTooltip = Properties.Resources.tooltipDFM3DPDFReportLicenseNotAvailable;
                NotifyPropertyChanged("Is3DPDFReportEnabled");
            }
        }

        /// <summary>
        /// Read by IsPLMreportoptionOn together with the data model's PLM report flag.
        /// </summary>
        public bool IsPLMPart { get; set; }

        public bool IsPLMReportGenerationOff
        {
            get
            {
                return m_bISPLMReportGeneraionOff;
            }
            // Setting false unchecks XML and cost through their setters, so EnableOKButton runs
            // for each, and shows the PLM-disabled tooltips. Setting true leaves the check states
            // and tooltips as they are.
            set
            {
                m_bISPLMReportGeneraionOff = value;
                if (!m_bISPLMReportGeneraionOff)
                {
                    IsXMLChecked = false;
                    IsCostReportExcelChecked = false;

                    XMLCheckboxTooltip = Properties.Resources.DisabledXMLReport_InPLM;
                    ExcelCostCheckboxTooltip = Properties.Resources.DisabledCostReport_InPLM;
                }
                NotifyPropertyChanged("IsPLMReportGenerationOff");
            }
        }

        public string EDrawingCheckboxTooltip
        {
            get
            {
                return eDrawingCheckboxTooltip;
            }
            set
            {
                eDrawingCheckboxTooltip = value;
                NotifyPropertyChanged("EDrawingCheckboxTooltip");
            }
        }

        public string XMLCheckboxTooltip
        {
            get
            {
                return eXMCheckboxTooltip;
            }
            set
            {
                eXMCheckboxTooltip = value;
                NotifyPropertyChanged("XMLCheckboxTooltip");
            }
        }

        public string ExcelCostCheckboxTooltip
        {
            get
            {
                return eExcelCostCheckboxTooltip;
            }
            set
            {
                eExcelCostCheckboxTooltip = value;
                NotifyPropertyChanged("ExcelCostCheckboxTooltip");
            }
        }
      
        #endregion
        
        #region Constructor

        /// <summary>
        /// Sets the starting tooltips. The eDrawing and cost tooltip fields are written directly;
        /// the XML tooltip goes through its setter and raises a notification.
        /// </summary>
        public DFMReportOptionsVM()
        {
            eDrawingCheckboxTooltip = Properties.Resources.tooltipDFXEDrawingReport;
            XMLCheckboxTooltip = Properties.Resources.tooltipDFXXMLReport;
            eExcelCostCheckboxTooltip = Properties.Resources.tooltipCostExcelReport; 
            bIsDrawingFile = false;
        }
         #endregion

        #region Public Methods

        /// <summary>
        /// Works out a report folder and sends it with the StartReportGeneration hint. It returns
        /// without sending any hint when nothing that could be generated is checked.
        /// </summary>
        public void OnOKClick()
        {
            // This local hides the ReportDirectory property. It holds only the folder taken from
            // the chosen file paths, not the dialog's directory.
            string ReportDirectory = @"";
            // eDrawing and 3D PDF count only when their option is available (visible and licensed,
            // and for eDrawing not a drawing file). These are the same conditions GenerateReports
            // uses.
            bool generateEDrwReport = IsEDrawReportOptionAvailable() && IsEDrwChecked;
            bool reportOptionSelected = IsXMLChecked || IsExcelChecked || IsPDFChecked
                                        || (Is3DPDFReportOptionAvailable() && Is3DPDFChecked)
                                        || generateEDrwReport;

            if (reportOptionSelected == false && IsCostReportExcelChecked == false)
                return;

            try
            {
                // Folder precedence: the Excel path's folder is used when 3D PDF is unchecked, the
                // 3D PDF path's folder replaces it when checked, and the cost path's folder is
                // used only if the result is still empty. SetReportFileNames puts all DFM paths in
                // one folder, so the Excel folder stands for XML, PDF and eDrawing too.
                if (reportOptionSelected == true && Is3DPDFChecked == false)
                {
                    ReportDirectory = System.IO.Path.GetDirectoryName(excelDFMReportPath);
                }

                if (Is3DPDFChecked == true)
                {
                    ReportDirectory = System.IO.Path.GetDirectoryName(pdf3dReportPath);
                }

                if (ReportDirectory == "" && IsCostReportExcelChecked == true && strExcelCostReportPath != "")
                {
                    ReportDirectory = System.IO.Path.GetDirectoryName(strExcelCostReportPath);
                }
            }
            catch (Exception)
            {
                // Any exception from Path.GetDirectoryName, such as one for a malformed path,
                // shows the directory error and returns before the hint is sent.
                ErrorHandler.ShowMessageBox(DocID, ErrorCode.ReportDirectoryNotAvailable);
                return;
            }

            // The hint goes through the application-level widget manager for this DocID. With no
            // manager, nothing happens.
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(HintType.StartReportGeneration),DocID,ReportDirectory);

        }

        #region Report Saving Options

        /// <summary>
        /// Loads the dialog's starting state. Because ReportDirectory is set first,
        /// SetReportFileNames builds the paths before the check states are restored.
        /// </summary>
        public void UpdateFromSavedValues()
        {
            string savedReportDirectory = AppDataPorter.GetDefaultValue(RecentReportDir, AppDataCategory.DEFAULT_REPORT_OPTIONS);
            // With the flag false, the directory is not a saved folder: TCPRO uses the TeamCenter
            // resource text and other CAD types use the document file name, and the setter then
            // derives temp-folder paths. Otherwise the saved directory is used, or the user's
            // Personal folder when the saved value is blank.
            if(!this.m_bISPLMReportGeneraionOff)
            {
                if (GUI.GUIApp.GetGuiAppInstance().CurrentCadType == GuiFramework.RefDefinitions.CADTypes.TCPRO)
                {
                    ReportDirectory = Properties.Resources.TeamCenter;
                }
                else
                {
                    string docName = GUI.GUIApp.GetGuiAppInstance().GetDocFileName(DocID);
                    ReportDirectory = docName;
                }
            }
            else if (!string.IsNullOrEmpty(savedReportDirectory.Trim()))
            {
                ReportDirectory = savedReportDirectory;
            }
            else
            {
                ReportDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

           // Check states are written to the fields and announced one at a time, so EnableOKButton
           // runs once at the end instead of once per box. A missing saved value defaults to
           // checked; a stored string that bool.Parse cannot read throws FormatException.
           string generateExcel = AppDataPorter.GetDefaultValue(RecentGenerateExcel, AppDataCategory.DEFAULT_REPORT_OPTIONS);
           isExcelChecked = !string.IsNullOrEmpty(generateExcel) ? bool.Parse(generateExcel) : true;
           NotifyPropertyChanged("IsExcelChecked");

           // XML is restored only when the flag is true. With the flag false the XML box keeps its
           // current state, which the IsPLMReportGenerationOff setter clears.
           if (this.m_bISPLMReportGeneraionOff == true)
           {
               string generateXML = AppDataPorter.GetDefaultValue(RecentGenerateXML, AppDataCategory.DEFAULT_REPORT_OPTIONS);
               isXMLChecked = !string.IsNullOrEmpty(generateXML) ? bool.Parse(generateXML) : true;
               NotifyPropertyChanged("IsXMLChecked");
           }
            string generatePDF = AppDataPorter.GetDefaultValue(RecentGeneratePDF, AppDataCategory.DEFAULT_REPORT_OPTIONS);
            isPDFChecked = !string.IsNullOrEmpty(generatePDF) ? bool.Parse(generatePDF) : true;
            NotifyPropertyChanged("IsPDFChecked");

            string generate3DPDF = AppDataPorter.GetDefaultValue(RecentGenerate3DPDF, AppDataCategory.DEFAULT_REPORT_OPTIONS);
            is3DPDFChecked = !string.IsNullOrEmpty(generate3DPDF) ? bool.Parse(generate3DPDF) : true;
            NotifyPropertyChanged("Is3DPDFChecked");

            // eDrawing is not restored for drawing documents, where that option is disabled.
            if (!bIsDrawingFile)
            {
                string generateEDrw = AppDataPorter.GetDefaultValue(RecentGenerateEDrw, AppDataCategory.DEFAULT_REPORT_OPTIONS);
                isEDrwChecked = !string.IsNullOrEmpty(generateEDrw) ? bool.Parse(generateEDrw) : true;
                NotifyPropertyChanged("IsEDrwChecked");
            }

            string generateCostExcel = AppDataPorter.GetDefaultValue(RecentGenerateCostExcel, AppDataCategory.DEFAULT_REPORT_OPTIONS);
            isCostReportExcelChecked = !string.IsNullOrEmpty(generateCostExcel) ? bool.Parse(generateCostExcel) : true;
            NotifyPropertyChanged("IsCostReportExcelChecked");
            
           EnableOKButton();
        }

        #endregion

        public void OnCancelClick()
        {
             // Cancel clears the document's DFM and cost in-progress flags and shows the cancelled
             // message. OnValidationFailed does the same with the failure message.
             DocumentDataManager document = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (document != null)
            {
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgReportGenerationCancelled, StatusBarMessageID.Info);
                document.IsDfmReportGenerationInProgress = false;
                document.IsCostReportGenerationInProgress = false;
            }
        }

        public void OnValidationFailed()
        {
            DocumentDataManager document = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (document != null)
            {
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgReportGenerationFailed, StatusBarMessageID.Info);
                document.IsDfmReportGenerationInProgress = false;
                document.IsCostReportGenerationInProgress = false;
            }
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Returns the highest numeric suffix among files in dirName that match extension, or 0
        /// when the directory is missing or no file is versioned. reportType "3DPDF" looks only at
        /// names containing "_DFM3DReport", "PDF" only at names containing "_DFMReport" (which
        /// leaves 3D PDFs in the same folder out), and any other type at every match.
        /// </summary>
        public int GetLatestFileRevision(string dirName, string extension, string reportType)
        {
            int NewVer = 0;
            if (Directory.Exists(dirName))
            {
                string[] files = Directory.GetFiles(dirName, extension);
                List<string> list3DPDFFiles = new List<string>();
                List<string> listPDFFiles = new List<string>();
                for (int i = 0; i < files.Length; i++)
                {
                    string file = Path.GetFileName(files[i]);
                    if (file.Contains("_DFM3DReport"))
                    {
                        list3DPDFFiles.Add(files[i]);
                    }
                    if (file.Contains("_DFMReport"))
                    {
                        listPDFFiles.Add(files[i]);
                    }
                }
                string[] files3dpdf = list3DPDFFiles.ToArray();
                string[] filesPDF = listPDFFiles.ToArray();
                if (reportType.Equals("3DPDF"))
                {
                    NewVer = GetRevisionNumber(files3dpdf);
                }
                else if (reportType.Equals("PDF"))
                {
                    NewVer = GetRevisionNumber(filesPDF);
                }
                else
                    NewVer = GetRevisionNumber(files);
            }
            // The result only raises the counters, never lowers them. 3D PDF feeds Ver and every
            // other type feeds reportVer, so over SetReportFileNames' calls reportVer ends at the
            // largest version of any non-3D type, cost reports included.
            if (NewVer > Ver && reportType.Equals("3DPDF"))
                Ver = NewVer;
            else if (NewVer > reportVer && !reportType.Equals("3DPDF"))
                reportVer = NewVer;

            return NewVer;
        }

        /// <summary>
        /// Rebuilds all six report paths from reportDirectory and the document name. It also resets
        /// the version counters and the dialog answer, and is run by the ReportDirectory setter.
        /// </summary>
        public void SetReportFileNames()
        {
            string strDocName = GUIApp.GetGuiAppInstance().GetDocFileName(DocID);
            // strDocName keeps the document's extension. For example, "C:\parts\Bracket.sldprt"
            // gives "Bracket.sldprt", so folders are named like "Bracket.sldprt_DFMReport".
            strDocName = Path.GetFileName(strDocName);
            string strFile = Path.GetFileNameWithoutExtension(strDocName);
            userChoice = "";
            reportVer = 0;
            Ver = 0;
            // An empty directory clears every path and unchecks all boxes through their setters,
            // which leaves OK disabled unless the cost-only condition in EnableOKButton holds.
            if (reportDirectory == "")
            {
                excelDFMReportPath = "";
                xmlReportPath = "";
                pdfReportPath = "";
                pdf3dReportPath = "";
                edrwReportPath = "";
                IsXMLChecked = false;
                IsExcelChecked = false;
                IsPDFChecked = false;
                Is3DPDFChecked = false;
                IsEDrwChecked = false;
                strExcelCostReportPath = "";
                IsCostReportExcelChecked = false;
            }
            else
            {
                // Flag false: every DFM file goes to <temp>\DFMProTemp\Bracket.sldprt_DFMReport\
                // under a fixed, unversioned name, and the cost path is cleared. If the temp path
                // is empty, the paths are left as they were.
                if(!this.m_bISPLMReportGeneraionOff)
                {
                    string tempPath = System.IO.Path.GetTempPath();
                    if (tempPath != "")
                    {
                        excelDFMReportPath = tempPath + @"DFMProTemp\" + strDocName + "_DFMReport" + @"\" + strDocName + "_DFMReport" + ".xlsx";
                        xmlReportPath = tempPath + @"DFMProTemp\" + strDocName + "_DFMReport" + @"\" + strDocName + "_DFMReport" + ".xml";
                        pdfReportPath = tempPath + @"DFMProTemp\" + strDocName + "_DFMReport" + @"\" + strDocName + "_DFMReport" + ".pdf";
                        pdf3dReportPath = tempPath + @"DFMProTemp\" + strDocName + "_DFMReport" + @"\" + strDocName + "_DFM3DReport" + ".pdf";
                        edrwReportPath = tempPath + @"DFMProTemp\" + strDocName + "_DFMReport" + @"\" + strDocName + "_DFMReport" + ".easm";
                        strExcelCostReportPath = "";
                    }
                }
                else
                {
                    // Flag true: the DFM files, including the 3D PDF, live in
                    // <dir>\<doc>_DFMReport, and the cost file lives in <dir>\<doc>_CostReport.
                    // When versioned files exist, the path names the shared reportVer as raised so
                    // far. For example, a highest Excel file of _2 gives
                    // Bracket.sldprt_DFMReport_2.xlsx.
                    string DFMReportDir = reportDirectory + @"\" + strDocName + "_DFMReport";
                    string DFM3DReportDir = reportDirectory + @"\" + strDocName + "_DFM3DReport";
                    int ver = GetLatestFileRevision(DFMReportDir, "*.xlsx", "Excel");
                    if (ver > 0)
                        excelDFMReportPath = DFMReportDir + @"\" + strDocName + "_DFMReport_" + reportVer + ".xlsx";
                    else
                        excelDFMReportPath = DFMReportDir + @"\" + strDocName + "_DFMReport" + ".xlsx";
                    ver = GetLatestFileRevision(DFMReportDir, "*.xml", "XML");
                    if (ver > 0)
                        xmlReportPath = DFMReportDir + @"\" + strDocName + "_DFMReport_" + reportVer + ".xml";
                    else
                        xmlReportPath = DFMReportDir + @"\" + strDocName + "_DFMReport" + ".xml";
                    ver = GetLatestFileRevision(DFMReportDir, "*.pdf", "PDF");
                    if (ver > 0)
                    {
                        pdfReportPath = DFMReportDir + @"\" + strDocName + "_DFMReport_" + reportVer + ".pdf";
                    }
                    else
                    {
                        pdfReportPath = DFMReportDir + @"\" + strDocName + "_DFMReport" + ".pdf";
                    }
                    // Ver holds only the 3D PDF maximum, so this path does not depend on the other
                    // formats' versions.
                    ver = GetLatestFileRevision(DFMReportDir, "*.pdf", "3DPDF");
                    if (ver > 0)
                    {
                        pdf3dReportPath = DFMReportDir + @"\" + strDocName + "_DFM3DReport_" + Ver + ".pdf";
                    }
                    else
                    {
                        pdf3dReportPath = DFMReportDir + @"\" + strDocName + "_DFM3DReport" + ".pdf";
                    }
                    ver = GetLatestFileRevision(DFMReportDir, "*.easm", "EASM");
                    if (ver > 0)
                        edrwReportPath = DFMReportDir + @"\" + strDocName + "_DFMReport_" + reportVer + ".easm";
                    else
                        edrwReportPath = DFMReportDir + @"\" + strDocName + "_DFMReport" + ".easm";

                    ver = GetLatestFileRevision(reportDirectory + @"\" + strDocName + "_CostReport", "*.xlsx", "Excel");
                    if (ver > 0)
                        strExcelCostReportPath = reportDirectory + @"\" + strDocName + "_CostReport" + @"\" + strDocName + "_CostReport_" + reportVer + ".xlsx";
                    else
                        strExcelCostReportPath = reportDirectory + @"\" + strDocName + "_CostReport" + @"\" + strDocName + "_CostReport" + ".xlsx";
                            
                }
            }

            // The fields above were assigned directly rather than through setters, so each path is
            // announced here.
            NotifyPropertyChanged("ExcelDFMReportPath");
            NotifyPropertyChanged("XMLReportPath");
            NotifyPropertyChanged("PDFReportPath");
            NotifyPropertyChanged("PDF3DReportPath");
            NotifyPropertyChanged("EDrwReportPath");
            NotifyPropertyChanged("ExcelCostReportPath");
            // After the increments each counter is the next free version, for GetNewFileName. A
            // highest existing _2 gives _3, and with no versioned files the first versioned name
            // is _1.
            reportVer++;
            Ver++;
        }

        /// <summary>
        /// Checks each selected format, persists settings when the flag is true, and sends the
        /// hints that start the DFM and cost jobs.
        /// </summary>
        public void GenerateReports()
        {
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgGeneratingReport, StatusBarMessageID.Info);
            System.Windows.Input.Mouse.SetCursor(System.Windows.Input.Cursors.Wait);

            // Order matters here. Each CanGenerate call may show the shared dialog, so prompts
            // come as Excel, XML, PDF, 3D PDF, cost, eDrawing, and an apply-all answer given
            // earlier carries to later formats. 3D PDF, cost and eDrawing are checked only when
            // their option is available.
            bool generateDFMExcelReport     = CanGenerateDFMExcelReport();
            bool generateXMLReport          = CanGenerateXMLReport();
            bool generatePDFReport          = CanGeneratePDFReport();
            bool generate3DPDFReport        = Is3DPDFReportOptionAvailable() ? CanGenerate3DPDFReport() : false;
            bool generateCostReport         = this.CanCostModuleExecute ? CanGenerateCostExcelReport() : false;
            bool generateEDrawingReport     = IsEDrawReportOptionAvailable() ? CanGenerateEDrawingReport() : false;

            if (!generateDFMExcelReport && !generateXMLReport && !generatePDFReport && !generate3DPDFReport && !generateEDrawingReport && ! generateCostReport) //all report paths are invalid
            {
                OnValidationFailed();
                return;
            }
            
            // The saved paths are the final ones, after any "Version" answer has replaced them.
            // UpdateFromSavedValues reads back only the directory and check states.
            if (this.m_bISPLMReportGeneraionOff)
            {
                //Save Recent
                AppDataPorter.SetDefaultValue(RecentReportDir, reportDirectory, AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentExcelReportPath, excelDFMReportPath, AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentXMLReportPath, xmlReportPath, AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentPDFReportPath, pdfReportPath, AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(Recent3DPDFReportPath, pdf3dReportPath, AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentEEDrwReportPath, edrwReportPath, AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentCostExcelReportPath, strExcelCostReportPath, AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentGenerateExcel, isExcelChecked.ToString(), AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentGenerateXML, isXMLChecked.ToString(), AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentGeneratePDF, isPDFChecked.ToString(), AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentGenerate3DPDF, is3DPDFChecked.ToString(), AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentGenerateEDrw, isEDrwChecked.ToString(), AppDataCategory.DEFAULT_REPORT_OPTIONS);
                AppDataPorter.SetDefaultValue(RecentGenerateCostExcel, isCostReportExcelChecked.ToString(), AppDataCategory.DEFAULT_REPORT_OPTIONS);
            }

            //End Save Recent

            DocumentDataManager document = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (document != null)
            {
                // The history-refresh start hint is sent whenever a document exists. The end hint
                // is sent only inside the DFM branch, after CallLongJob.
                document.GetWidgetManager().OnUpdate(new Hint(HintType.DashboardPageHisotoryUIRefreshStart));
                // SetReportPath carries the folder, each path, each generate flag and the XML and
                // PDF dialog answers, and is followed by CallLongJob. With the flag false the
                // folder is <temp>\DFMProTemp\, and the hint is skipped if the temp path is empty.
                if (generateDFMExcelReport || generateXMLReport || generatePDFReport || generate3DPDFReport || generateEDrawingReport)
                {
                    document.IsDfmReportGenerationInProgress = true;
                    if (this.m_bISPLMReportGeneraionOff)
                    {
                        document.GetWidgetManager().OnUpdate(new Hint(HintType.SetReportPath), reportDirectory, excelDFMReportPath, xmlReportPath, pdfReportPath, pdf3dReportPath, edrwReportPath, generateDFMExcelReport, generateXMLReport, generatePDFReport, generate3DPDFReport, generateEDrawingReport, xmlReportUserChoice, pdfReportUserChoice);
                    }
                    else
                    {
                        string tempReportDir = System.IO.Path.GetTempPath();
                        if (tempReportDir != "")
                            tempReportDir += @"DFMProTemp\";
                        if (tempReportDir != "")
                            document.GetWidgetManager().OnUpdate(new Hint(HintType.SetReportPath), tempReportDir, excelDFMReportPath, xmlReportPath, pdfReportPath, pdf3dReportPath, edrwReportPath, generateDFMExcelReport, generateXMLReport, generatePDFReport, generate3DPDFReport, generateEDrawingReport, xmlReportUserChoice, pdfReportUserChoice);
                    }
                    document.GetWidgetManager().OnUpdate(new Hint(HintType.CallLongJob));
                    document.GetWidgetManager().OnUpdate(new Hint(HintType.DashboardPageHisotoryUIRefreshEnd));
                }
                // The cost run is independent of the DFM run: it sets its own in-progress flag,
                // and its path is passed with CallRGPRLongJob.
                if (generateCostReport)
                {
                    document.IsCostReportGenerationInProgress = true;
                    document.GetWidgetManager().OnUpdate(new Hint(HintType.CallCostLongJob));
                    document.GetWidgetManager().OnUpdate(new Hint(HintType.CallRGPRLongJob), strExcelCostReportPath);
                }

                document.GetWidgetManager().OnUpdate(new Hint(HintType.DashboardPageGenerateErroRepresentationEnd));
            }
            // Clearing the answer and apply-all flag makes the next run prompt again.
            userChoice = "";
            applySameForAllReports = false;
        }

        public void OnBrowseClick()
        {
            // A cancelled dialog returns an empty string, which leaves the directory unchanged.
            string selectedDirectory = BrowseReportDirectory();
            if (!string.IsNullOrEmpty(selectedDirectory))
            {
                ReportDirectory = selectedDirectory;
            }
        }

        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (null == hint)
            {
                return;
            }

            // The eDrawing license hints drive CanCostModuleExecute. A true value still passes
            // through the setter's checks and may end false.
            switch (hint.GetHint())
            {
                case HintType.LicenseCheckoutEDrawingReport:
                    CanCostModuleExecute = true;
                    break;
                case HintType.NotifyEDrawingNotLicensed:
                    CanCostModuleExecute = false;
                    break;

            }
        }

        public void SetReportDirectorypath(string iReportDir)
        {
            // Goes through the ReportDirectory setter, so paths are rebuilt and OK re-evaluated
            // before the extra notification.
            ReportDirectory = iReportDir;
            NotifyPropertyChanged("ReportDirectory");
        }

        public bool IsPDFVisible
        {
            get
            {
                // Always true, because IsPdfReportSupported has no conditions.
                return IsPdfReportSupported();
            }
        }

        public bool IsXMLVisible
        {
            get
            {
                // Hidden for the CATIAV5 and STDALONE CAD types.
                return IsXMLReportSupported();
            }
        }

        public bool IsEDrawingVisible
        {
            get
            {
                // Without a data model both the eDrawing and 3D PDF options are hidden, which also
                // makes them unavailable for generation.
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    return dataModel.EnableEDrawingReportOption;
                }
                return false;
            }
        }

        public bool Is3DPDFVisible
        {
            get
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    return dataModel.Enable3DPDFReportOption;
                }
                return false;
            }
        }
        
        public bool IsPLMreportoptionOn
        {
            get
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // True only when a data model exists, its PLM report flag is set, and IsPLMPart is
                // true. CanCostModuleExecute's setter then disables cost reporting.
                return (dataModel != null && dataModel.GetPLMReportFlag() == true && IsPLMPart == true) ? true : false;
            }
        }

        #endregion

        #region Private Methods

        private string BrowseReportDirectory()
        {
            string selectedPath = string.Empty;

            // The folder browser opens rooted at the Desktop, with new-folder and edit-box
            // support. The result is empty unless the user presses OK.
            using (FolderBrowserDialogEx dialog = new FolderBrowserDialogEx { ShowNewFolderButton = true, ShowEditBox = true, ShowFullPathInEditBox = true })
            {
                dialog.Description = Properties.Resources.TitleReporLocationSelDlg;
                dialog.RootFolder = System.Environment.SpecialFolder.Desktop;
                //Fix for "IDeas-Error while trying to export DFM report!" message box displaying when generating report after clicking on cancel...
                if (Directory.Exists(reportDirectory))
                        dialog.SelectedPath = reportDirectory;

                System.Windows.Forms.DialogResult result = dialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    selectedPath = dialog.SelectedPath;
                }
            }
            return selectedPath;
        }

        /// <summary>
        /// Deletes the file if it exists. It returns false when deletion throws (for example, a
        /// locked file or denied access), and true otherwise, including when there was no file.
        /// </summary>
        private bool RemoveExistingReport(string strReportFileName)
        {
            bool canWrite = false;

            try
            {
                if (System.IO.File.Exists(strReportFileName)) System.IO.File.Delete(strReportFileName);
                canWrite = true;
            }
            catch
            {
                canWrite = false;
            }

            return canWrite;
        }

        /// <summary>
        /// Decides whether an Excel report can be written to strReportFileName. ReportType "DFM" or
        /// "COST" selects which path property a "Version" answer updates. When no file exists at
        /// the path, the result is true with no prompt.
        /// </summary>
        private bool CanWriteExcelReportFile(string strReportFileName, string ReportType)
        {
            bool canWrite = true;

            if (System.IO.File.Exists(strReportFileName))
            {
                // The versioned name is built before the flag check, and is shown in the dialog's
                // version message.
                string strFilename = GetNewFileName(strReportFileName, "*.xlsx", "Excel");
                string strReportDir = System.IO.Path.GetDirectoryName(strReportFileName);  

                //for PLM server don't prompt the user for file overwrite options - just overwrite the file with new one.
                if (!this.m_bISPLMReportGeneraionOff)
                    return true;
                if (ReportSaveConfirmation.IsApplyAllSelected())
                    applySameForAllReports = true;

                // The dialog is shown when apply-all is off or no answer exists yet. Otherwise the
                // earlier answer is reused for this file.
                if (applySameForAllReports == false || userChoice == "")
                {                    
                    objReportSaveConfirmationVM = new ReportSaveConfirmationVM();
                    objReportSaveConfirmationVM.OverwriteConfirmation = Properties.Resources.LableOverwriteReportFile;
                    objReportSaveConfirmationVM.VersionConfirmation = Properties.Resources.LabelVersionReportFile;
                    objReportSaveConfirmation = new ReportSaveConfirmation(objReportSaveConfirmationVM);
                    objReportSaveConfirmationVM.ReportFileOverwriteMessage = "EXCEL Report \n" + Properties.Resources.ReportOverwriteMessage + strReportFileName;
                    objReportSaveConfirmationVM.ReportFileVersionMessage = Properties.Resources.ReportVersionMessage + strFilename;

                    WidgetManager gwm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    Window ownerWindow = gwm != null ? gwm.AppMainWindow : null;

                    userChoice = objReportSaveConfirmation.ShowMsg(ownerWindow);
                }
                // "Version" redirects the report to the versioned name in the same folder.
                // "Overwrite" deletes the existing file through CanOverwriteReport. "Cancel" gives
                // false. Any other returned string leaves canWrite true.
                if (userChoice == "Version")
                {
                    if (string.IsNullOrEmpty(strReportDir + @"\" + strFilename))
                        canWrite = false;
                    else
                    {
                        if (ReportType == "DFM")
                        {
                            ExcelDFMReportPath = strReportDir + @"\" + strFilename;
                            NotifyPropertyChanged("ExcelDFMReportPath");
                        }
                        else if (ReportType == "COST")
                        {
                            ExcelCostReportPath = strReportDir + @"\" + strFilename;
                            NotifyPropertyChanged("ExcelCostReportPath");
                        }
                        canWrite = true;
                    }
                }
                else if (userChoice == "Overwrite")
                {
                    return CanOverwriteReport(strReportFileName);
                }
                else if (userChoice == "Cancel")
                        canWrite = false;
            }

            return canWrite;
        }

        private bool CanOverwriteReport(string strReportFileName)
        {
            bool canWrite;
            // On a failed delete, shows an error naming the file, owned by the main window when
            // one is available, and reports that the file cannot be written.
            if (!RemoveExistingReport(strReportFileName))
            {
                WidgetManager gwm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                Window ownerWindow = gwm != null ? gwm.AppMainWindow : null;
                View.GuiMessageBox.Show(ownerWindow, Properties.Resources.ReportOverwriteErrorMsg + " " + strReportFileName, Properties.Resources.MainWindowTitle, MessageBoxButton.OK);

                canWrite = false;
            }
            else
                canWrite = true;
            return canWrite;
        }

        /// <summary>
        /// PDF variant of the Excel check. It also stores userChoice in PDFReportUserChoice, which
        /// GenerateReports passes in the SetReportPath hint.
        /// </summary>
        private bool CanWritePDFReportFile(string strReportFileName)
        {
            bool canWrite = true;

            if (System.IO.File.Exists(strReportFileName))
            {
                string strFilename = GetNewFileName(strReportFileName, "*.pdf", "PDF");
                string strReportDir = System.IO.Path.GetDirectoryName(strReportFileName);

                //for PLM server don't prompt the user for file overwrite options - just overwrite the file with new one.
                if (!this.m_bISPLMReportGeneraionOff)
                    return true;
          

                if (ReportSaveConfirmation.IsApplyAllSelected())
                    applySameForAllReports = true;
                if (applySameForAllReports == false || userChoice == "")
                {                    
                    objReportSaveConfirmationVM = new ReportSaveConfirmationVM();
                    objReportSaveConfirmationVM.OverwriteConfirmation = Properties.Resources.LableOverwriteReportFile;
                    objReportSaveConfirmationVM.VersionConfirmation = Properties.Resources.LabelVersionReportFile;
                    objReportSaveConfirmation = new ReportSaveConfirmation(objReportSaveConfirmationVM);
                    objReportSaveConfirmationVM.ReportFileOverwriteMessage = "PDF Report \n" + Properties.Resources.ReportOverwriteMessage + strReportFileName;
                    objReportSaveConfirmationVM.ReportFileVersionMessage = Properties.Resources.ReportVersionMessage + strFilename;

                    WidgetManager gwm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    Window ownerWindow = gwm != null ? gwm.AppMainWindow : null;

                    userChoice = objReportSaveConfirmation.ShowMsg(ownerWindow);
                }
                if (userChoice == "Version")
                {
                    if (string.IsNullOrEmpty(strReportDir + @"\" + strFilename))
                        canWrite = false;
                    else
                    {
                        PDFReportPath = strReportDir + @"\" + strFilename;
                        NotifyPropertyChanged("PDFReportPath");
                        canWrite = true;
                    }
                }
                else if (userChoice == "Overwrite")
                {
                    // "Overwrite" is recorded before the delete attempt, so the answer is set even
                    // if CanOverwriteReport returns false.
                    PDFReportUserChoice = userChoice;
                    NotifyPropertyChanged("PDFReportUserChoice");
                    return CanOverwriteReport(strReportFileName);
                }
                else if (userChoice == "Cancel")
                        canWrite = false;

            }
            // This also runs when no file existed, so PDFReportUserChoice then takes whatever
            // userChoice holds: an earlier format's answer or empty.
            PDFReportUserChoice = userChoice;
            NotifyPropertyChanged("PDFReportUserChoice");
            return canWrite;
        }

        /// <summary>
        /// 3D PDF variant. Its versioned name comes from Ver rather than reportVer, through
        /// GetNewFileName's "3DPDF" case.
        /// </summary>
        private bool CanWrite3DPDFReportFile(string strReportFileName)
        {
            bool canWrite = true;

            if (System.IO.File.Exists(strReportFileName))
            {
                string strFilename = GetNewFileName(strReportFileName, "*.pdf", "3DPDF");
                string strReportDir = System.IO.Path.GetDirectoryName(strReportFileName);

                //for PLM server don't prompt the user for file overwrite options - just overwrite the file with new one.
                if (!this.m_bISPLMReportGeneraionOff)
                    return true;

                if (ReportSaveConfirmation.IsApplyAllSelected())
                    applySameForAllReports = true;
                if (applySameForAllReports == false || userChoice == "")
                {                   
                    objReportSaveConfirmationVM = new ReportSaveConfirmationVM();
                    objReportSaveConfirmationVM.OverwriteConfirmation = Properties.Resources.LableOverwriteReportFile;
                    objReportSaveConfirmationVM.VersionConfirmation = Properties.Resources.LabelVersionReportFile;
                    objReportSaveConfirmation = new ReportSaveConfirmation(objReportSaveConfirmationVM);
                    objReportSaveConfirmationVM.ReportFileOverwriteMessage = "3D PDF Report \n" + Properties.Resources.ReportOverwriteMessage + strReportFileName;
                    objReportSaveConfirmationVM.ReportFileVersionMessage = Properties.Resources.ReportVersionMessage + strFilename;

                    WidgetManager gwm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    Window ownerWindow = gwm != null ? gwm.AppMainWindow : null;

                    userChoice = objReportSaveConfirmation.ShowMsg(ownerWindow);
                }

                if (userChoice == "Version")
                {
                    if (string.IsNullOrEmpty(strReportDir + @"\" + strFilename))
                        canWrite = false;
                    else
                    {
                        // The field is assigned directly, so the change is announced explicitly.
                        pdf3dReportPath = strReportDir + @"\" + strFilename;
                        NotifyPropertyChanged("PDF3DReportPath");
                        canWrite = true;
                    }
                }
                else if (userChoice == "Overwrite")
                {
                    return CanOverwriteReport(strReportFileName);
                }
                else if (userChoice == "Cancel")
                    canWrite = false;
            }
            return canWrite;
        }

        /// <summary>
        /// eDrawing variant. "Overwrite" returns true without deleting the existing file.
        /// </summary>
        private bool CanWriteEDrwReportFile(string strReportFileName)
        {
            bool canWrite = true;
            if (System.IO.File.Exists(strReportFileName))
            {
                string strFilename = GetNewFileName(strReportFileName, "*.easm", "EASM");
                string strReportDir = System.IO.Path.GetDirectoryName(strReportFileName);

                //for PLM server don't prompt the user for file overwrite options - just overwrite the file with new one.
                if (!this.m_bISPLMReportGeneraionOff)
                    return true;

                if (ReportSaveConfirmation.IsApplyAllSelected())
                    applySameForAllReports = true;

                if (applySameForAllReports == false || userChoice == "")
                {
                    
                    objReportSaveConfirmationVM = new ReportSaveConfirmationVM();
                    objReportSaveConfirmationVM.OverwriteConfirmation = Properties.Resources.LableOverwriteReportFile;
                    objReportSaveConfirmationVM.VersionConfirmation = Properties.Resources.LabelVersionReportFile;
                    objReportSaveConfirmation = new ReportSaveConfirmation(objReportSaveConfirmationVM);
                    objReportSaveConfirmationVM.ReportFileOverwriteMessage = "eDrawing Report \n" + Properties.Resources.ReportOverwriteMessage + strReportFileName;
                    objReportSaveConfirmationVM.ReportFileVersionMessage = Properties.Resources.ReportVersionMessage + strFilename;

                    WidgetManager gwm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    Window ownerWindow = gwm != null ? gwm.AppMainWindow : null;

                    userChoice = objReportSaveConfirmation.ShowMsg(ownerWindow);


                }

                if (userChoice == "Version")
                {
                    if (string.IsNullOrEmpty(strReportDir + @"\" + strFilename))
                        canWrite = false;
                    else
                    {
                        EDrwReportPath = strReportDir + @"\" + strFilename;
                        NotifyPropertyChanged("EDrwReportPath");
                        canWrite = true;
                    }
                }
                else if (userChoice == "Overwrite")
                    canWrite = true;
                else if (userChoice == "Cancel")
                    canWrite = false;
            }
            return canWrite;
        }

        /// <summary>
        /// XML variant. With the flag false an existing file gives false, so no XML report is
        /// produced. "Overwrite" returns true without deleting, and the answer is stored in
        /// XMLReportUserChoice for the SetReportPath hint.
        /// </summary>
        private bool CanWriteXMLReportFile(string strReportFileName)
        {
            bool canWrite = true;

            if (System.IO.File.Exists(strReportFileName))
            {
                string strFilename = GetNewFileName(strReportFileName, "*.xml", "XML");
                string strReportDir = System.IO.Path.GetDirectoryName(strReportFileName);

                if (!this.m_bISPLMReportGeneraionOff)
                    return false;


                if (ReportSaveConfirmation.IsApplyAllSelected())
                    applySameForAllReports = true;
                if (applySameForAllReports == false || userChoice == "")
                {
                    
                    objReportSaveConfirmationVM = new ReportSaveConfirmationVM();
                    objReportSaveConfirmationVM.OverwriteConfirmation = Properties.Resources.LableOverwriteReportFile;
                    objReportSaveConfirmationVM.VersionConfirmation = Properties.Resources.LabelVersionReportFile;
                    objReportSaveConfirmation = new ReportSaveConfirmation(objReportSaveConfirmationVM);
                    objReportSaveConfirmationVM.ReportFileOverwriteMessage = "XML Report \n" + Properties.Resources.ReportOverwriteMessage + strReportFileName;
                    objReportSaveConfirmationVM.ReportFileVersionMessage = Properties.Resources.ReportVersionMessage + strFilename;

                    WidgetManager gwm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    Window ownerWindow = gwm != null ? gwm.AppMainWindow : null;

                    userChoice = objReportSaveConfirmation.ShowMsg(ownerWindow);
                }
                if (userChoice == "Version")
                {
                    if (string.IsNullOrEmpty(strReportDir + @"\" + strFilename))
                        canWrite = false;
                    else
                    {
                        XMLReportPath = strReportDir + @"\" + strFilename;
                        NotifyPropertyChanged("XMLReportPath");
                        canWrite = true;
                    }
                }
                else if (userChoice == "Overwrite")
                    canWrite = true;
                else if (userChoice == "Cancel")
                    canWrite = false;
            }
            // Runs for a missing file too, carrying forward the current userChoice.
            XMLReportUserChoice = userChoice;
            NotifyPropertyChanged("XMLReportUserChoice");
            return canWrite;
        }

        private bool IsEDrawReportOptionAvailable()
        {
            // eDrawing counts only when visible, the document is not a drawing, and a license is
            // present.
            return IsEDrawingVisible && !bIsDrawingFile && IsEDrawingLicenseAvailable;
        }

        private bool Is3DPDFReportOptionAvailable()
        {
            // 3D PDF counts only when visible and licensed.
            return Is3DPDFVisible && Is3DPDFLicenseAvailable;
        }

        private bool IsPdfReportSupported()
        {
            return true;
        }

        private bool IsXMLReportSupported()
        {
            // XML is unsupported for the CATIAV5 and STDALONE CAD types and supported for every
            // other type.
            bool isSupported = (GUIApp.GetGuiAppInstance().CurrentCadType == GuiFramework.RefDefinitions.CADTypes.CATIAV5 || GUIApp.GetGuiAppInstance().CurrentCadType == GuiFramework.RefDefinitions.CADTypes.STDALONE) ? false : true;
            return isSupported;
        }

        private void EnableOKButton()
        {
            // OK is enabled when any supported, available DFM format is checked and the directory
            // is not blank.
            if(((isXMLChecked && IsXMLReportSupported()) || isExcelChecked || (isPDFChecked && IsPdfReportSupported()) || (Is3DPDFChecked && Is3DPDFReportOptionAvailable()) || (IsEDrawReportOptionAvailable() && isEDrwChecked))
               && !string.IsNullOrWhiteSpace(reportDirectory))
            {
                IsOKBtnEnable = true;
            }
            else
            {
                // Otherwise a checked cost report alone enables OK, when the cost module can
                // execute and the last analysed process is cost-supported or Assembly. This
                // cost-only case does not check the directory, and without analysed input
                // parameters OK is disabled.
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null && dataModel.LastAnalyzedInputParams != null)
                {
                    if (this.CanCostModuleExecute && this.isCostReportExcelChecked  && 
                        (HelperClasses.DataHelper.IsCostModuleSupportedProcess(dataModel.LastAnalyzedInputParams.Process, DocID) || 
                        dataModel.LastAnalyzedInputParams.Process == Properties.Resources.Assembly))
                        IsOKBtnEnable = true;
                    else
                    IsOKBtnEnable = false;
                }
                else
                {
                    IsOKBtnEnable = false;
                }
          
            }
        }

        /// <summary>
        /// Each CanGenerate method follows the same pattern: unchecked gives false, checked with an
        /// empty path gives false, and otherwise the matching CanWrite check decides and may
        /// prompt.
        /// </summary>
        private bool CanGenerateDFMExcelReport()
        {
            bool bExcelReport = isExcelChecked;

            if (isExcelChecked && string.IsNullOrEmpty(excelDFMReportPath))
                bExcelReport = false;

            if (isExcelChecked && !string.IsNullOrEmpty(excelDFMReportPath))
                bExcelReport = CanWriteExcelReportFile(excelDFMReportPath, "DFM");

            return bExcelReport;
        }

        private bool CanGenerateXMLReport()
        {
            // Unsupported CAD types return false before any file check or prompt.
            if (!IsXMLReportSupported())
                return false;

            bool bXmlReport = isXMLChecked;

            if (isXMLChecked && string.IsNullOrEmpty(xmlReportPath))
                bXmlReport = false;

            if (isXMLChecked && !string.IsNullOrEmpty(xmlReportPath))
                bXmlReport = CanWriteXMLReportFile(xmlReportPath);

            return bXmlReport;
        }

        private bool CanGeneratePDFReport()
        {
            if (!IsPdfReportSupported())
                return false;

            bool bPDFReport = isPDFChecked;

            if (isPDFChecked && string.IsNullOrEmpty(pdfReportPath))
                bPDFReport = false;

            if (isPDFChecked && !string.IsNullOrEmpty(pdfReportPath))
                bPDFReport = CanWritePDFReportFile(pdfReportPath);

            return bPDFReport;
        }

        private bool CanGenerate3DPDFReport()
        {
            bool b3dpdfReport = is3DPDFChecked;

            if (is3DPDFChecked && string.IsNullOrEmpty(pdf3dReportPath))
                b3dpdfReport = false;

            if (is3DPDFChecked && !string.IsNullOrEmpty(pdf3dReportPath))
                b3dpdfReport = CanWrite3DPDFReportFile(pdf3dReportPath);

            return b3dpdfReport;
        }

        private bool CanGenerateEDrawingReport()
        {
            bool bEdrwReport = isEDrwChecked;

            if (isEDrwChecked && string.IsNullOrEmpty(edrwReportPath))
                bEdrwReport = false;

            if (isEDrwChecked && !string.IsNullOrEmpty(edrwReportPath))
                bEdrwReport = CanWriteEDrwReportFile(edrwReportPath);

            return bEdrwReport;
        }

        private bool CanGenerateCostExcelReport()
        {
            bool bCostExcelReport = isCostReportExcelChecked;

            // The cost report uses the Excel check with "COST", so a "Version" answer updates
            // ExcelCostReportPath.
            if (isCostReportExcelChecked && string.IsNullOrEmpty(strExcelCostReportPath))
                bCostExcelReport = false;

            if (isCostReportExcelChecked && !string.IsNullOrEmpty(strExcelCostReportPath))
                bCostExcelReport = CanWriteExcelReportFile(strExcelCostReportPath, "COST");

            return bCostExcelReport;
        }

        /// <summary>
        /// Returns the largest integer found between the last '_' and the last '.' of each path, or
        /// 0 when none qualify.
        /// </summary>
        private int GetRevisionNumber(string[] reportFiles)
        {
            int ver = 0;
            for (int i = 0; i < reportFiles.Length; i++)
            {
                string file = reportFiles[i];
                int lastUnderscorePos = file.LastIndexOf('_');
                int lastDotPos = file.LastIndexOf('.');
                // For "...\Bracket.sldprt_DFMReport_12.xlsx" the text between them is "12", giving
                // 12. For "...\Bracket.sldprt_DFMReport.xlsx" it is "DFMReport", which is skipped.
                if (lastUnderscorePos < lastDotPos)
                {
                    bool isInteger = false;
                    //Get the string between underscore and extension
                    string stringBetweenUnderscoreAndDot = file.Substring(lastUnderscorePos + 1, lastDotPos - lastUnderscorePos - 1);

                    // The loop stops at the first non-digit. An empty segment never enters the
                    // loop, so isInteger stays false and the file is skipped.
                    foreach (var c in stringBetweenUnderscoreAndDot)
                    {
                        //check if all the characters in the string are integer
                        isInteger = char.IsDigit(c);
                        if (!isInteger)
                        {
                            break;
                        }
                    }
                    //if all the charaters are integers then it is a versioned file. Extract the version number.
                    if (isInteger)
                    {
                        // A digit run too large for int makes Convert.ToInt32 throw
                        // OverflowException.
                        int tempver = Convert.ToInt32(stringBetweenUnderscoreAndDot);
                        if (ver < tempver)
                        {
                            ver = tempver;
                        }
                    }
                } 
            }
            return ver;
        }

        /// <summary>
        /// Builds the next versioned file name, without the directory, from the current counter:
        /// Ver for "3DPDF", reportVer otherwise. Callers join it with the report folder.
        /// </summary>
        private string GetNewFileName(string strReportFileName, string extn,string reportType)
        {
            string ReportFileName = System.IO.Path.GetFileName(strReportFileName);
            string ReportDir = System.IO.Path.GetDirectoryName(strReportFileName);
            string[] XlsxFiles = System.IO.Directory.GetFiles(ReportDir, extn);
            string newFileName = System.IO.Path.GetFileNameWithoutExtension(strReportFileName);
            string extension = System.IO.Path.GetExtension(strReportFileName);
            string strVer;
            
            if(reportType.Equals("3DPDF"))
                strVer = System.Convert.ToString(this.Ver);
            else
                strVer = System.Convert.ToString(reportVer);
            // If the name ends in a digit and contains '_', the part from the last '_' on is
            // dropped. With reportVer 3, "Bracket.sldprt_DFMReport_2" becomes
            // "Bracket.sldprt_DFMReport_3.xlsx", while "Bracket.sldprt_DFMReport" just gains "_3".
            int Idx = newFileName.LastIndexOf("_") + 1;
            char[] lastChar = newFileName.ToCharArray();
            string FileName;
            if (Char.IsDigit(lastChar[newFileName.Length - 1]) && Idx > 0)
            {
                newFileName = newFileName.Substring(0, Idx - 1);
            }
            FileName = newFileName + "_" + strVer + extension;
            if (!string.IsNullOrEmpty(FileName))
                return FileName;
            else
                return "";
        }
        #endregion
    }
}
