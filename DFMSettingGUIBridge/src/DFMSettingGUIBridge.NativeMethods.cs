// The other halves of DFMSettingGUIConnector and DFXSettingDataUpdater. What they hand on goes
// to the host's native settings agent (IDFXSettingDataAgent) and the host's plant checks
// (Portable): those belong to the CAD host and are not rebuilt here. The agent is an opaque
// shell used only through its pointer; the agent itself and each call on it are declared as the
// host library's (extern), which marshals the managed values to its own structures: they exist
// only inside the CAD host process.
using JalvaTro.SettingsHelperClasses;

namespace DFMSettingGUIBridge
{
    /// <summary>The host's native settings agent: opaque, handled only through a pointer.</summary>
    public struct IDFXSettingDataAgent
    {
    }

    /// <summary>The host's plant checks (native).</summary>
    public static class Portable
    {
        /// <summary>The host decides from its plant and licence.</summary>
        public static extern bool CanEnableCablingRules();
    }

    /// <summary>The host library's settings agent and its functions (native).</summary>
    internal static unsafe class Module1
    {
        internal static extern IDFXSettingDataAgent* GetSettingDataAgent();
        internal static extern void ResetSettings(IDFXSettingDataAgent* agent, DataModel dataModel);
        internal static extern void UpgradeSettings(IDFXSettingDataAgent* agent, string globalSettingFilePath);
        internal static extern bool IsSettingNodePresent(IDFXSettingDataAgent* agent, string settingNodeName);
        internal static extern bool ValidateDBConnection(IDFXSettingDataAgent* agent, GenralSettings generalSettings);
        internal static extern bool ValidateAnalyticsDBConnection(IDFXSettingDataAgent* agent, GenralSettings generalSettings);
        internal static extern void UpdateGenralSettingData(IDFXSettingDataAgent* agent, GenralSettings settings);
        internal static extern void UpdateRuleManagerSettingData(IDFXSettingDataAgent* agent, RuleManagerSettings settings);
        internal static extern void UpdateIMCostSettingData(IDFXSettingDataAgent* agent, IMSettings settings);
        internal static extern void UpdateSMSettingData(IDFXSettingDataAgent* agent, SMSettings settings);
        internal static extern void UpdateMAchiningSettingData(IDFXSettingDataAgent* agent, MachiningSettings settings);
        internal static extern void UpdateAssemblySettingData(IDFXSettingDataAgent* agent, AssemblySettings settings);
        internal static extern void UpdateAttribIdentificationSettingData(IDFXSettingDataAgent* agent, TubingSettings settings);
        internal static extern void UpdateCableIdentificationSettingData(IDFXSettingDataAgent* agent, CablingSettings settings);
        internal static extern void UpdateCompositeInputsSettingData(IDFXSettingDataAgent* agent, CompositeSettings settings);
    }

    public unsafe partial class DFMSettingGUIConnector
    {
        /// <summary>Writes the edited settings into the host's agent.</summary>
        public void ApplySetting(DataModel dataModel)
        {
            if (m_pSettingDataAgent == null || dataModel == null)
                return;
            using (DFXSettingDataUpdater updater = new DFXSettingDataUpdater())
                updater.UpdateSettingData(m_pSettingDataAgent, dataModel);
        }

        /// <summary>The host's agent goes back to its default settings.</summary>
        public void ResetSettings(DataModel dataModel)
        {
            Module1.ResetSettings(m_pSettingDataAgent, dataModel);
        }

        /// <summary>The host's agent takes the global settings file as its new default set.</summary>
        public void UpgradeSettings(string globalSettingFilePath)
        {
            Module1.UpgradeSettings(m_pSettingDataAgent, globalSettingFilePath);
        }

        /// <summary>True when the host's settings hold the named node.</summary>
        public bool IsSettingNodePresent(string settingNodeName)
        {
            return Module1.IsSettingNodePresent(m_pSettingDataAgent, settingNodeName);
        }

        /// <summary>The host checks its database connection with the given settings.</summary>
        public bool ValidateDBConnection(GenralSettings generalSettings)
        {
            return Module1.ValidateDBConnection(m_pSettingDataAgent, generalSettings);
        }

        /// <summary>The host checks the analytics database connection with the given settings.</summary>
        public bool ValidateAnalyticsDBConnection(GenralSettings generalSettings)
        {
            return Module1.ValidateAnalyticsDBConnection(m_pSettingDataAgent, generalSettings);
        }
    }

    public unsafe partial class DFXSettingDataUpdater
    {
        // One writer per settings group; each hands its group to the host's agent.
        private void UpdateGenralSettingData(IDFXSettingDataAgent* pSettingAgent, GenralSettings settings) { Module1.UpdateGenralSettingData(pSettingAgent, settings); }
        private void UpdateRuleManagerSettingData(IDFXSettingDataAgent* pSettingAgent, RuleManagerSettings settings) { Module1.UpdateRuleManagerSettingData(pSettingAgent, settings); }
        private void UpdateIMCostSettingData(IDFXSettingDataAgent* pSettingAgent, IMSettings settings) { Module1.UpdateIMCostSettingData(pSettingAgent, settings); }
        private void UpdateSMSettingData(IDFXSettingDataAgent* pSettingAgent, SMSettings settings) { Module1.UpdateSMSettingData(pSettingAgent, settings); }
        private void UpdateMAchiningSettingData(IDFXSettingDataAgent* pSettingAgent, MachiningSettings settings) { Module1.UpdateMAchiningSettingData(pSettingAgent, settings); }
        private void UpdateAssemblySettingData(IDFXSettingDataAgent* pSettingAgent, AssemblySettings settings) { Module1.UpdateAssemblySettingData(pSettingAgent, settings); }
        private void UpdateAttribIdentificationSettingData(IDFXSettingDataAgent* pSettingAgent, TubingSettings settings) { Module1.UpdateAttribIdentificationSettingData(pSettingAgent, settings); }
        private void UpdateCableIdentificationSettingData(IDFXSettingDataAgent* pSettingAgent, CablingSettings settings) { Module1.UpdateCableIdentificationSettingData(pSettingAgent, settings); }
        private void UpdateCompositeInputsSettingData(IDFXSettingDataAgent* pSettingAgent, CompositeSettings settings) { Module1.UpdateCompositeInputsSettingData(pSettingAgent, settings); }
    }
}
