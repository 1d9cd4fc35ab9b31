using System;
using JalvaTro.SettingsHelperClasses;

namespace JalvaTro
{
    // Host callbacks, registered by the host through the DFMSettingGUIBridge connector.
    public delegate void ApplySettingsDeleget(DataModel dataModel);
    public delegate void ResetSettingsDeleget(DataModel dataModel);
    public delegate void UpgradeSettingsDeleget(string globalSettingFilePath);
    public delegate bool ValidatedatabaseConnectionDelegate(GenralSettings generalSettings);
    public delegate bool ValidateAnalyticsDatabaseConnectionDelegate(GenralSettings generalSettings);
    public delegate bool IsSettingNodePresentDelegate(string settingNodeName);
    public delegate bool CanEnableCablingRulesDelegate();

    /// <summary>
    /// The settings application: one instance per host process. It holds the settings data model
    /// that the pages edit, the host's callbacks, and the settings window while it is open.
    /// </summary>
    public class JalvaTroApp
    {
        private static JalvaTroApp settingGUIApp;

        private readonly EventManager eventManager = new EventManager();
        private DataModel dataModel = new DataModel();
        private string savedDataModel;
        private View.SettingsWindow settingsWindow;

        private JalvaTroApp()
        {
            savedDataModel = dataModel.Save();
        }

        public static JalvaTroApp GetSettingGUIApp()
        {
            if (settingGUIApp == null)
                settingGUIApp = new JalvaTroApp();
            return settingGUIApp;
        }

        /// <summary>CAD system of the host, user mode, version text and PEM nut option, as the host sets them.</summary>
        public DfmCadType_cs_e CadType { get; set; }
        public bool AdminMode { get; set; }
        public string Version { get; set; } = string.Empty;
        public bool PEMNutVisible { get; set; }

        public DataModel GetDataModel() { return dataModel; }
        public DfmCadType_cs_e GetCadType() { return CadType; }
        public bool IsAdminMode() { return AdminMode; }
        public string GetVersion() { return Version; }
        public bool IsPEMNutVisible() { return PEMNutVisible; }
        public EventManager GetEventManager() { return eventManager; }

        /// <summary>
        /// Replaces the data model with the host's current settings and makes them the state that
        /// RestoreChagnes goes back to.
        /// </summary>
        public void SetDataModel(DataModel inDataModel)
        {
            dataModel = inDataModel ?? new DataModel();
            savedDataModel = dataModel.Save();
        }

        /// <summary>
        /// Shows the settings window, owned by the host's window, until the user closes it.
        /// </summary>
        public bool? ShowSettingWindow(IntPtr ownerWindowHandle)
        {
            settingsWindow = new View.SettingsWindow(ownerWindowHandle);
            try
            {
                return settingsWindow.ShowDialog();
            }
            finally
            {
                settingsWindow = null;
            }
        }

        /// <summary>
        /// Calls the host's callback for the hint; after a reset or an upgrade, which change the
        /// settings, the open settings pages update.
        /// </summary>
        public object InvokeCallBack(IHint hint, params object[] hintData)
        {
            object result = eventManager.InvokeCallBack(hint, hintData);
            ViewModel.SettingsWindowVM windowVM = (settingsWindow != null) ? settingsWindow.DataContext as ViewModel.SettingsWindowVM : null;
            if (windowVM != null && (hint.GetHint() == HintType.RESET_SETTINGS || hint.GetHint() == HintType.UPGRADE_SETTINGS))
                windowVM.OnUpdate(hint, hintData);
            return result;
        }

        /// <summary>The edited values become the ones a later RestoreChagnes returns to.</summary>
        public void UpdateChagnes()
        {
            savedDataModel = dataModel.Save();
        }

        /// <summary>Drops the edits made since the last UpdateChagnes (or since the host set the data).</summary>
        public void RestoreChagnes()
        {
            dataModel.Load(savedDataModel);
        }

        public void SetApplySettingDeleget(ApplySettingsDeleget iDelegate) { eventManager.ApplySettings = iDelegate; }
        public void SetResetSettingDeleget(ResetSettingsDeleget iDelegate) { eventManager.ResetSettings = iDelegate; }
        public void SetUpgradeSettingDeleget(UpgradeSettingsDeleget iDelegate) { eventManager.UpgradeSettings = iDelegate; }
        public void SetValidatedatabaseConnectionDelegate(ValidatedatabaseConnectionDelegate iDelegate) { eventManager.ValidateDatabaseConnection = iDelegate; }
        public void SetValidateAnalyticsDatabaseConnectionDelegate(ValidateAnalyticsDatabaseConnectionDelegate iDelegate) { eventManager.ValidateAnalyticsDatabaseConnection = iDelegate; }
        public void SetIsSettingNodePresentDelegate(IsSettingNodePresentDelegate iDelegate) { eventManager.IsSettingNodePresent = iDelegate; }
        public void SetCanEnableCablingRulesDelegate(CanEnableCablingRulesDelegate iDelegate) { eventManager.CanEnableCablingRules = iDelegate; }
    }
}
