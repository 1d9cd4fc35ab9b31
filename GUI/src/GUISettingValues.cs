using System.Collections.Generic;

namespace GUI
{
    /// <summary>
    /// The add-in's settings as the host hands them to the GUI (GUIApp.GetSettingValues); read through
    /// GuiDataModel's accessors.
    /// </summary>
    public class GUISettingValues
    {
        public string m_RunnerType = string.Empty;
        public double m_RunnerWeightPercentage;
        public bool m_bAutoCaptureImage;
        public bool m_bAutoIsPLMImportExport;
        public bool m_bCanExecuteProfilesAndInputWorkflows;
        public bool m_bCaptureOnIgnoreInstance;
        public bool m_bDisplayMachiningSetup;
        public bool m_bIsAssemblyPreselectionOn;
        public bool m_bIsDFXSeverWorkFlowEnable;
        public bool m_bIsManulToolingCostCalculations;
        public bool m_bIsPLMImportExport;
        public bool m_bIsPLMReportGen;
        public bool m_bIsProfileWorkflowEnabled;
        public bool m_bPopupManualCheckSelectionWindow;
        public bool m_bShowOutOfInstanceCount;
        public bool m_bShowUnanalyzedRegionSetting;
        public bool m_bZoomOnFailedInstance;
        public int m_intDecimalDigitForRounding;
        public List<string> m_stAutoImportPaths = new List<string>();
        public string m_stImportExportPath = string.Empty;
        public string m_stReportPath = string.Empty;
        public string m_strDFXServerHostNameAndPort = string.Empty;
        public string m_strProfileDefinitionFilePath = string.Empty;
        public string m_strRuleDirPath = string.Empty;
        public string m_strSelectedCurrency = string.Empty;
    }
}
