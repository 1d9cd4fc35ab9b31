/*
 * Connects a settings GUI application to a native settings data agent. A single, lazily created
 * connector gets the GUI app and registers its own instance methods as callbacks for applying,
 * resetting, upgrading, validating database connections, checking setting nodes and checking
 * cabling rules. The GUI then calls back into that one instance. The updater writes a data model
 * into the agent one section at a time, in a fixed order. All three classes use the standard
 * dispose pattern, and their resource release steps are empty.
 */
using JalvaTro.SettingsHelperClasses;

using System;
using System.Windows;
using System.Runtime.InteropServices;
namespace DFMSettingGUIBridge
{
    #region Settings APP connector

    /// <summary>
    /// Connector between SettingsAPP and DFM.
    /// </summary>
    public unsafe partial class DFMSettingGUIConnector : IDisposable
    {
        private JalvaTro.JalvaTroApp m_pIGUIApp = null;
        /// <summary>
        /// Holds the one shared connector; static, so it lives for the whole process once created.
        /// </summary>
        private static DFMSettingGUIConnector m_DFMSettingConnector = null;
        /// <summary>
        /// Raw pointer to the agent, fetched from Module1 when the instance is created; field
        /// initializers run before the constructor body.
        /// </summary>
        private IDFXSettingDataAgent* m_pSettingDataAgent = Module1.GetSettingDataAgent();
        private bool m_bIsAdminMode = false;
        /// <summary>
        /// private constructor.,
        /// All exposed methods from bridge are non-static, so we need instance of connector class to call them.
        /// </summary>
        private DFMSettingGUIConnector()
        {
            // The GUI app must be fetched first, because each registration call below goes through
            // it.
            m_pIGUIApp = JalvaTro.JalvaTroApp.GetSettingGUIApp();

            //regestering delegate-
            JalvaTro.ApplySettingsDeleget ApplySetDelH = new JalvaTro.ApplySettingsDeleget(ApplySetting);
            m_pIGUIApp.SetApplySettingDeleget(ApplySetDelH);

            JalvaTro.ResetSettingsDeleget resetSetDelH = new JalvaTro.ResetSettingsDeleget(ResetSettings);
            m_pIGUIApp.SetResetSettingDeleget(resetSetDelH);

            JalvaTro.ValidatedatabaseConnectionDelegate validateDBConnDelH = new JalvaTro.ValidatedatabaseConnectionDelegate(ValidateDBConnection);
            m_pIGUIApp.SetValidatedatabaseConnectionDelegate(validateDBConnDelH);

            JalvaTro.ValidateAnalyticsDatabaseConnectionDelegate validateAnalyticsdbDelH = new JalvaTro.ValidateAnalyticsDatabaseConnectionDelegate(ValidateAnalyticsDBConnection);
            m_pIGUIApp.SetValidateAnalyticsDatabaseConnectionDelegate(validateAnalyticsdbDelH);

            JalvaTro.UpgradeSettingsDeleget upgradeSetttingsDelH = new JalvaTro.UpgradeSettingsDeleget(UpgradeSettings);
            m_pIGUIApp.SetUpgradeSettingDeleget(upgradeSetttingsDelH);

            JalvaTro.IsSettingNodePresentDelegate isSettingsNodePresentDelH = new JalvaTro.IsSettingNodePresentDelegate(IsSettingNodePresent);
            m_pIGUIApp.SetIsSettingNodePresentDelegate(isSettingsNodePresentDelH);

            JalvaTro.CanEnableCablingRulesDelegate canEnAbleCablingRulesDelH = new JalvaTro.CanEnableCablingRulesDelegate(CanEnableCablingRules);
            m_pIGUIApp.SetCanEnableCablingRulesDelegate(canEnAbleCablingRulesDelH);
        }

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// returns singleton instance of connector.
        /// </summary>
        /// <returns></returns>
        public static DFMSettingGUIConnector GetDFMSettingGUIConnector()
        {
            // The first call builds the instance and registers the callbacks; later calls return
            // the same object, so the registration happens only once.
            if (m_DFMSettingConnector == null) {
                m_DFMSettingConnector = new DFMSettingGUIConnector();
            }
            return m_DFMSettingConnector;
            
        }
        /// <summary>
        /// Checks current status of Cabling rules.
        /// Returns true if all conditions are met to enable cabling rules in plant.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanEnableCablingRules()
        {
            bool lBRet;
            lBRet = Portable.CanEnableCablingRules();
            // Keeps this instance reachable until the call above has returned.
            GC.KeepAlive(this);
            return lBRet;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Release runs only on the explicit Dispose path; a false argument does nothing.
            if (disposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime that no finalizer needs to run, because cleanup has already
            // happened.
            GC.SuppressFinalize(this);
        }
    }
    #endregion

    #region Data populator

    /// <summary>
    /// populates displaymodel in GUI with settings data saved in DFM settingsagent.
    /// </summary>
    public class DFXSettingDataPopulator : IDisposable
    {
        /// <summary>
        /// Stateless; the constructor and release step do nothing.
        /// </summary>
        public DFXSettingDataPopulator()
        {
        }

        private void ReleaseResources()
        {
        }

        #region ISystemDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

        #endregion
    }
    #endregion

    #region Settings updater

    public unsafe partial class DFXSettingDataUpdater : IDisposable
    {
        /// <summary>
        /// Holds no state; every update method takes the agent pointer as a parameter.
        /// </summary>
        public DFXSettingDataUpdater()
        {
        }

        private void ReleaseResources()
        {
        }

        #region Update methods

        /// <summary>
        /// Pushes every section of the model into the agent; a null model returns without touching
        /// the agent.
        /// </summary>
        public void UpdateSettingData(IDFXSettingDataAgent* pSettingAgent, DataModel dataModel)
		{
            if (dataModel == null)
            {
                return;
            }
            // Sections are written in this order: general, rule manager, IM, SM, machining,
            // assembly, tubing, cabling, composite. A null section getter result is passed through
            // here unchanged.
            this.UpdateGenralSettingData(pSettingAgent, dataModel.GetGenralSetting());
            this.UpdateRuleManagerSettingData(pSettingAgent, dataModel.GetRuleManagerSettings());
            this.UpdateIMSettingData(pSettingAgent, dataModel.GetIMSettings());
            this.UpdateSMSettingData(pSettingAgent, dataModel.GetSMSettings());
            this.UpdateMAchiningSettingData(pSettingAgent, dataModel.GetMachiningSettings());
            this.UpdateAssemblySettingData(pSettingAgent, dataModel.GetAssemblySetting());
            this.UpdateTubingSettingData(pSettingAgent, dataModel.GetTubingSettings());
            this.UpdateCablingSettingData(pSettingAgent, dataModel.GetCablingSettings());
            this.UpdateCompositeSettingData(pSettingAgent, dataModel.GetCompositeSettings());
		}

        private void UpdateIMSettingData(IDFXSettingDataAgent* pSettingAgent, IMSettings imSettings)
		{
            // A null IM section is skipped, and the rest of the update continues.
            if (imSettings == null)
            {
                return;
            }
            this.UpdateIMCostSettingData(pSettingAgent, imSettings);
		}

        private void UpdateTubingSettingData(IDFXSettingDataAgent* pSettingAgent, TubingSettings tubingSettings)
		{
            // Tubing writes only attribute identification data, and null is passed on without a
            // check.
            this.UpdateAttribIdentificationSettingData(pSettingAgent, tubingSettings);
		}

        private void UpdateCablingSettingData(IDFXSettingDataAgent* pSettingAgent, CablingSettings cablingSettings)
		{
			// Cabling forwards only cable identification data.
			this.UpdateCableIdentificationSettingData(pSettingAgent, cablingSettings);
		}

        private void UpdateCompositeSettingData(IDFXSettingDataAgent* pSettingAgent, CompositeSettings compositeSettings)
		{
			// Composite forwards only its input settings.
			this.UpdateCompositeInputsSettingData(pSettingAgent, compositeSettings);
		}
        #endregion
        #region ISystemDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
		}

        public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
        #endregion
    }
    #endregion
}
