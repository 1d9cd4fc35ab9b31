/*
 * View model for the settings window: it maps the chosen setting name to a panel control and
 * decides which tree nodes are shown. Setting SelectedSetting builds or reuses the matching panel,
 * keeping one instance per panel type in a private cache, and notifies bindings of both
 * properties. The node visibility getters query the settings application on every read, using the
 * CAD type and callbacks that ask whether named setting nodes exist. Bindings see new values only
 * when PropertyChanged is raised for them. OnUpdate passes hints to the view models of every
 * cached panel and, after a settings upgrade, re-raises four of the visibility properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using JalvaTro;
using JalvaTro.SettingsHelperClasses;
using JalvaTro.ViewModel;
using System.ComponentModel;

namespace JalvaTro.ViewModel
{
    class SettingsWindowVM : INotifyPropertyChanged
    {
        #region Properties
        private string selectedSetting;
        /// <summary>
        /// SetSelectedControl runs before the notifications, so the SelectedSettingControl read
        /// triggered by the second event already sees the new panel. Setting the same name again
        /// repeats the lookup, but the cache returns the same instance.
        /// </summary>
        public string SelectedSetting
        {
            set
            {
                selectedSetting = value;
                SetSelectedControl();
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedSetting"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedSettingControl"));
                }
            }
            get { return selectedSetting; }
        }

        /// <summary>
        /// Cache of every panel created so far, at most one per concrete type. OnUpdate forwards
        /// hints only to these, so a panel never opened receives none.
        /// </summary>
        private List<Control> SettingControls
        {
            set;
            get;

        }

        /// <summary>
        /// Raises no change notification of its own; the SelectedSetting setter raises it. It is
        /// null when the name matched no known setting.
        /// </summary>
        public Control SelectedSettingControl
        {
            set;
            get;
        }

        /// <summary>
        /// Shown only when the callback reports that the DisplayMachiningSetup setting node is
        /// present. The callback returns object, and the as bool? cast turns anything that is not a
        /// boolean into null, which counts as absent.
        /// </summary>
        public System.Windows.Visibility MillNodeVisibility
        {
            get
            {
                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    DfmCadType_cs_e supportedCadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
                    object isNodePresentObj = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new SettingsHelperClasses.Hint(HintType.IS_SETTING_NODE_PRESENT), new object[] { "DisplayMachiningSetup" });
                    bool? isNodePresent = isNodePresentObj as bool?;
                    if (isNodePresent != null && isNodePresent.HasValue && isNodePresent.Value)
                        return System.Windows.Visibility.Visible;
                }
                return System.Windows.Visibility.Collapsed;

            }
        }

        /// <summary>
        /// Collapsed outright for the NX, SW, CATIA and 3DEXP CAD types. For any other type it is
        /// visible only when the UseAttributeIdentifier setting node is reported present.
        /// </summary>
        public System.Windows.Visibility TubingNodeVisibility
        {
            get
            {
                DfmCadType_cs_e supportedCadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
                if (supportedCadType == DfmCadType_cs_e.DFM_NX_CAD ||
                    supportedCadType == DfmCadType_cs_e.DFM_SW_CAD ||
                    supportedCadType == DfmCadType_cs_e.DFM_CATIA_CAD ||
                    supportedCadType == DfmCadType_cs_e.DFM_3DEXP_CAD)
                    return System.Windows.Visibility.Collapsed;

                else
                {
                    if (JalvaTroApp.GetSettingGUIApp() != null)
                    {
                        object isNodePresentObj = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new SettingsHelperClasses.Hint(HintType.IS_SETTING_NODE_PRESENT), new object[] { "UseAttributeIdentifier" });
                        bool? isNodePresent = isNodePresentObj as bool?;
                        if (isNodePresent != null && isNodePresent.HasValue && isNodePresent.Value)
                            return System.Windows.Visibility.Visible;
                    }

                    return System.Windows.Visibility.Collapsed;
                }

            }

        }

        /// <summary>
        /// Has three outcomes. The NX, SW, CATIA and 3DEXP CAD types give Collapsed. For other
        /// types, if the callback says cabling rules cannot be enabled, the node is Hidden, which
        /// keeps its layout space unlike Collapsed. If they can be enabled, the node is Visible
        /// when either CableAttributeParameterName or CableBundleAttributeParameterName is present,
        /// and Collapsed when neither is. Example: an unlisted CAD type with cabling allowed and
        /// only the bundle node present gives Visible.
        /// </summary>
        public System.Windows.Visibility CablingNodeVisibility
        {
            get
            {
                DfmCadType_cs_e supportedCadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
                if (supportedCadType == DfmCadType_cs_e.DFM_NX_CAD ||
                    supportedCadType == DfmCadType_cs_e.DFM_SW_CAD ||
                    supportedCadType == DfmCadType_cs_e.DFM_CATIA_CAD ||
                    supportedCadType == DfmCadType_cs_e.DFM_3DEXP_CAD)
                    return System.Windows.Visibility.Collapsed;

                else
                {
                    if (JalvaTroApp.GetSettingGUIApp() != null)
                    {
                        object canEnableCablingNodeObj = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new SettingsHelperClasses.Hint(HintType.CAN_ENABLE_CABLING_RULES), new object[0]);
                        bool? canEnableCablingNode = canEnableCablingNodeObj as bool?;

                        if (canEnableCablingNode != null && canEnableCablingNode.HasValue && canEnableCablingNode.Value)
                        {
                            object isAttrParamPresentObj = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new SettingsHelperClasses.Hint(HintType.IS_SETTING_NODE_PRESENT), new object[] { "CableAttributeParameterName" });
                            bool? isAttrParamPresent = isAttrParamPresentObj as bool?;
                            if (isAttrParamPresent != null && isAttrParamPresent.HasValue && isAttrParamPresent.Value)
                                return System.Windows.Visibility.Visible;

                            // Queried only when the first parameter node is absent.
                            object isAttrBundleParamPresentObj = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new SettingsHelperClasses.Hint(HintType.IS_SETTING_NODE_PRESENT), new object[] { "CableBundleAttributeParameterName" });
                            bool? isAttrBundleParamPresent = isAttrBundleParamPresentObj as bool?;
                            if (isAttrBundleParamPresent != null && isAttrBundleParamPresent.HasValue && isAttrBundleParamPresent.Value)
                                return System.Windows.Visibility.Visible;
                        }
                        else
                            return System.Windows.Visibility.Hidden;
                    }
                    return System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Visible if either DisplayOnlyOnFailedComponents or AssemblyPreselectionOption is
        /// present, checked in that order; the CAD type plays no part.
        /// </summary>
        public System.Windows.Visibility ASMModuleNodeVisibility
        {
            get
            {
                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    object isNodePresentObj = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new SettingsHelperClasses.Hint(HintType.IS_SETTING_NODE_PRESENT), new object[] { "DisplayOnlyOnFailedComponents" });
                    bool? isNodePresent = isNodePresentObj as bool?;
                    if (isNodePresent != null && isNodePresent.HasValue && isNodePresent.Value)
                        return System.Windows.Visibility.Visible;

                    object isASMOvrwriteOpnObj = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new SettingsHelperClasses.Hint(HintType.IS_SETTING_NODE_PRESENT), new object[] { "AssemblyPreselectionOption" });
                    bool? isASMOvrwriteOpn = isASMOvrwriteOpnObj as bool?;
                    if (isASMOvrwriteOpn != null && isASMOvrwriteOpn.HasValue && isASMOvrwriteOpn.Value)
                        return System.Windows.Visibility.Visible;
                }

                return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Depends only on the CAD type: every type except 3DEXP shows this node.
        /// </summary>
        public System.Windows.Visibility ModuleNodeVisibility
        {
            get
            {
                DfmCadType_cs_e supportedCadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
                if (supportedCadType == DfmCadType_cs_e.DFM_3DEXP_CAD)
                    return System.Windows.Visibility.Collapsed;
                return System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Collapsed for the SW, CATIA and 3DEXP CAD types; NX and every other type show it.
        /// </summary>
        public System.Windows.Visibility IMModuleNodeVisibility
        {
            get
            {
                DfmCadType_cs_e supportedCadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
                if (supportedCadType == DfmCadType_cs_e.DFM_SW_CAD ||
                    supportedCadType == DfmCadType_cs_e.DFM_CATIA_CAD ||
                    supportedCadType == DfmCadType_cs_e.DFM_3DEXP_CAD)
                    return System.Windows.Visibility.Collapsed;
                return System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Needs both the NX CAD type and a present SMIdtAttribute setting node; failing either
        /// gives Collapsed.
        /// </summary>
        public System.Windows.Visibility SMNodeVisibility
        {
            get
            {
                DfmCadType_cs_e supportedCadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
                if (supportedCadType != DfmCadType_cs_e.DFM_NX_CAD)
                    return System.Windows.Visibility.Collapsed;

                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    object isNodePresentObj = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new SettingsHelperClasses.Hint(HintType.IS_SETTING_NODE_PRESENT), new object[] { "SMIdtAttribute" });
                    bool? isNodePresent = isNodePresentObj as bool?;
                    if (isNodePresent != null && isNodePresent.HasValue && isNodePresent.Value)
                        return System.Windows.Visibility.Visible;
                }

                return System.Windows.Visibility.Collapsed;

            }
        }

        /// <summary>
        /// Depends only on the CAD type: only NX shows this node.
        /// </summary>
        public System.Windows.Visibility CompositeNodeVisibility
        {
            get
            {
                DfmCadType_cs_e supportedCadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
                if (supportedCadType == DfmCadType_cs_e.DFM_NX_CAD)
                    return System.Windows.Visibility.Visible;

                return System.Windows.Visibility.Collapsed;
            }

        }
        #endregion
        /// <summary>
        /// SettingControls must exist before SelectedSetting is first set, since SetSelectedControl
        /// and OnUpdate both walk it.
        /// </summary>
        public SettingsWindowVM()
        {
            SettingControls = new List<Control>();
        }

        /// <summary>
        /// Forwards the hint and its data to each cached panel whose DataContext derives from
        /// SettingsBaseVM, skipping null entries and panels with another DataContext. An
        /// UPGRADE_SETTINGS hint also re-raises the mill, tubing, cabling and composite visibility
        /// so bindings re-read them. The ASM, module, IM and SM visibilities are not re-raised
        /// here.
        /// </summary>
        public void OnUpdate(SettingsHelperClasses.IHint hint, params object[] hintData)
        {
            foreach (var item in SettingControls)
            {
                if (item == null)
                    continue;

                SettingViewModel.SettingsBaseVM baseVM = item.DataContext as SettingViewModel.SettingsBaseVM;
                if (baseVM != null)
                {
                    baseVM.OnUpdate(hint, hintData);
                }
            }
            if (hint.GetHint() == HintType.UPGRADE_SETTINGS)
            {
                RefreshMillTreeNode();
                RefreshTubingTreeNode();
                RefreshCablingTreeNode();
                RefreshCompositeTreeNode();
            }
        }

        /// <summary>
        /// Compares the name with the resource strings in turn, so it must equal one of them
        /// exactly, in the language the resources are loaded in. On the first match it reuses the
        /// cached panel of that type, or creates and caches one. The general, configuration and IM
        /// panels build their own view models in their constructors. A name that matches none
        /// leaves SelectedSettingControl null. Callers get the result through
        /// SelectedSettingControl, not the return value.
        /// </summary>
        private Control SetSelectedControl()
        {
            Control selectedSettingControl = null;

            if (selectedSetting == JalvaTro.Properties.Resources.SETTING_SETTINGS)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.ConfigueSettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.ConfigueSettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTTING_GENERAL)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.GenralSettings));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.GenralSettings();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTING_RULE_MANAGER)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.RuleManagerSettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.RuleManagerSettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTING_IM)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.IMSettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.IMSettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTING_SM)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.SMSettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.SMSettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTING_MACHINING)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.MillSettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.MillSettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTING_ASSEMBLY)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.AssemblySettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.AssemblySettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTING_TUBING)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.TubingSettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.TubingSettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTING_CABLING)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.CablingSettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.CablingSettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }
            else if (selectedSetting == JalvaTro.Properties.Resources.SETTING_COMPOSITE)
            {
                selectedSettingControl = GetAvailableControl(typeof(SettingView.CompositeSettingsView));
                if (selectedSettingControl == null)
                {
                    selectedSettingControl = new SettingView.CompositeSettingsView();
                    SettingControls.Add(selectedSettingControl);
                }
            }

            SelectedSettingControl = selectedSettingControl;
            return null;

        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of the requested panel would not be found.
        /// Returns the first match, or null when none is cached.
        /// </summary>
        private Control GetAvailableControl(Type type)
        {
            List<Control> existingCtrls = SettingControls.Where(item => item.GetType() == type).ToList();
            if (existingCtrls == null)
                return null;

            return existingCtrls.FirstOrDefault();
        }

        /// <summary>
        /// Raised by the SelectedSetting setter and the Refresh methods. Property names are passed
        /// as strings, so renaming a property means updating them too.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Lets outside code make bindings re-read MillNodeVisibility; OnUpdate also calls it after
        /// a settings upgrade. Nothing is raised when no handler is attached.
        /// </summary>
        public void RefreshMillTreeNode()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("MillNodeVisibility"));
            }
        }
        public void RefreshTubingTreeNode()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("TubingNodeVisibility"));
            }
        }
        public void RefreshCablingTreeNode()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("CablingNodeVisibility"));
            }
        }
        public void RefreshCompositeTreeNode()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("CompositeNodeVisibility"));
            }
        }
    }
}
