// The other halves of DFMSettingGUIConnector and DFXSettingDataUpdater. What they hand on goes
// to the host's native settings agent (IDFXSettingDataAgent) and the host's plant checks
// (Portable): those belong to the CAD host and are not rebuilt here; they are opaque shells.
// Here no agent is attached (m_pSettingDataAgent stays null outside the CAD system): nothing is
// written, and the questions only the host can answer get "no".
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
        /// <summary>The host decides from its plant and licence; without the host: false.</summary>
        public static bool CanEnableCablingRules()
        {
            return false;
        }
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
        }

        /// <summary>The host's agent takes the global settings file as its new default set.</summary>
        public void UpgradeSettings(string globalSettingFilePath)
        {
        }

        /// <summary>True when the host's settings hold the named node.</summary>
        public bool IsSettingNodePresent(string settingNodeName)
        {
            return false;
        }

        /// <summary>The host checks its database connection with the given settings.</summary>
        public bool ValidateDBConnection(GenralSettings generalSettings)
        {
            return false;
        }

        /// <summary>The host checks the analytics database connection with the given settings.</summary>
        public bool ValidateAnalyticsDBConnection(GenralSettings generalSettings)
        {
            return false;
        }
    }

    public unsafe partial class DFXSettingDataUpdater
    {
        // One writer per settings group; each hands its group to the host's agent.
        private void UpdateGenralSettingData(IDFXSettingDataAgent* pSettingAgent, GenralSettings settings) { }
        private void UpdateRuleManagerSettingData(IDFXSettingDataAgent* pSettingAgent, RuleManagerSettings settings) { }
        private void UpdateIMCostSettingData(IDFXSettingDataAgent* pSettingAgent, IMSettings settings) { }
        private void UpdateSMSettingData(IDFXSettingDataAgent* pSettingAgent, SMSettings settings) { }
        private void UpdateMAchiningSettingData(IDFXSettingDataAgent* pSettingAgent, MachiningSettings settings) { }
        private void UpdateAssemblySettingData(IDFXSettingDataAgent* pSettingAgent, AssemblySettings settings) { }
        private void UpdateAttribIdentificationSettingData(IDFXSettingDataAgent* pSettingAgent, TubingSettings settings) { }
        private void UpdateCableIdentificationSettingData(IDFXSettingDataAgent* pSettingAgent, CablingSettings settings) { }
        private void UpdateCompositeInputsSettingData(IDFXSettingDataAgent* pSettingAgent, CompositeSettings settings) { }
    }
}
