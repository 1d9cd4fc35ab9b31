/*
 * Exposes the assembly settings of the current data model to WPF bindings. The constructor copies
 * each value from AssemblySettings into a backing field, and the property setters write later
 * changes back. The settings object is fetched again on every access, so a setter leaves the model
 * alone when none is loaded but still updates its own field and raises PropertyChanged. Most
 * options have a paired Visibility value stored next to them. The computed visibility properties
 * instead combine the CAD type captured at construction with a callback that asks whether a named
 * setting node exists. OnUpdate pulls values back from the model after an outside change, and the
 * two Refresh methods re-raise notifications for computed properties that nothing else in the
 * class announces.
 */
using JalvaTro.Properties;
using JalvaTro.SettingsHelperClasses;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace JalvaTro.SettingViewModel
{
    /// <summary>
    /// Declares its own PropertyChanged event. Every setter raises it after storing the value and
    /// never checks whether the value changed, so assigning the same value still notifies the view.
    /// </summary>
    internal class AssemblySettingsVM : SettingsBaseVM, INotifyPropertyChanged
    {
        #region Private member variables
        /// <summary>
        /// A snapshot of IsPEMNutVisible, assigned only in the constructor and never read again
        /// from the app. If it was false at construction, ISPEMNutOptionVisible stays Collapsed for
        /// the life of this object.
        /// </summary>
        private bool bISPEMNutOptionVisible;
        private bool m_bDispalyOnlyOnFailedComp;
        /// <summary>
        /// The stored Visibility returned by DispalyOnlyOnFailedCompVis. The computed
        /// DispalyOnlyOnFailedCompVisiblity never reads this field.
        /// </summary>
        private Visibility m_bDispalyOnlyOnFailedCompgVis;

        private bool m_bAssemblyLevelOption;
        private Visibility m_bAssemblyLevelOptionVis;

        private bool m_bIgnoreSupplierComponentAnalysis;
        private Visibility m_bIgnoreSupplierComponentAnalysisVis;

        private bool m_bAssemblyPreselectionOption;
        private Visibility m_bAssemblyPreselectionOptionVis;

        /// <summary>
        /// Captured once in the constructor and read by the computed visibility getters. A CAD type
        /// change after construction does not reach them.
        /// </summary>
        private DfmCadType_cs_e CadType;

        /// <summary>
        /// The chosen entry of ComponentIdentifiers. It is compared with the custom resource string
        /// to decide whether a custom identifier applies.
        /// </summary>
        private string m_selectedComponentIdentifier;
        private String m_customIdentifier;
        /// <summary>
        /// A derived flag written only by the SelectedComponentIdentifier setter. It is never
        /// stored in AssemblySettings.
        /// </summary>
        private bool m_IsCustomIdentifierSelected;
        private Visibility m_bPartIdentifierTypeVis;
        private Visibility m_bCustomPartIdentifierVis;

        private String m_AttributeParamName;
        private String m_AttributeParamValue;

        /// <summary>
        /// Holds the Visibility behind HardwareIdentifierTypeVis. The selected hardware identifier
        /// string is kept in m_customHardwareIdentifier.
        /// </summary>
        private Visibility m_HardwareIdentifier;
        private String m_customHardwareIdentifier;

        private bool m_AssemblyAttrIdentify;
        private Visibility m_AssemblyAttrIdentifyVis;
        private String m_AssemblyIAAttrParamName;
        private Visibility m_AssemblyIAAttrParamNameVis;
        private String m_AssemblyIAAttrParamVal;
        private Visibility m_AssemblyIAAttrParamValVis;

        private bool m_AssemblyIAHardware;
        private Visibility m_AssemblyIAHardwareVis;
        private String m_AssemblyIAHWParamName;
        private Visibility m_AssemblyIAHWParamNameVis;
        private String m_AssemblyIAHWParamVal;
        private Visibility m_AssemblyIAHWParamValVis;
        #endregion

        #region PropertyChanged
        /// <summary>
        /// Handlers receive the property name as a string, so each name passed below must match its
        /// property exactly for a binding to refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Private Function
        /// <summary>
        /// Looks up the settings through the application's data model on every call instead of
        /// caching them, so setters always reach the model that is current at that moment. Returns
        /// null when no data model is loaded, and every caller in this class checks for that.
        /// </summary>
        private AssemblySettings GetAssemblySetting()
        {
            DataModel Model = JalvaTroApp.GetSettingGUIApp().GetDataModel();
            if (Model != null)
                return Model.GetAssemblySetting();

            return null;
        }
        #endregion

        /// <summary>
        /// Copies model values straight into backing fields and skips the setters, so construction
        /// raises no notifications and writes nothing back, except for the three identifier
        /// properties noted below. With no settings it returns early and every field keeps its
        /// default: options false, strings null, and each stored Visibility equal to Visible, the
        /// enum's zero value. bISPEMNutOptionVisible then also stays false.
        /// </summary>
        public AssemblySettingsVM()
        {
            AssemblySettings AsseSetting = GetAssemblySetting();
            if (AsseSetting == null)
                return;

            m_bDispalyOnlyOnFailedComp = AsseSetting.DispalyOnlyOnFailedComp;
            m_bDispalyOnlyOnFailedCompgVis = AsseSetting.DispalyOnlyOnFailedCompVis;

            m_bAssemblyLevelOption = AsseSetting.AssemblyLevelOption;
            m_bAssemblyLevelOptionVis = AsseSetting.AssemblyLevelOptionVis;
            m_bIgnoreSupplierComponentAnalysis = AsseSetting.IgnoreSupplierComponentAnalysis;
            m_bIgnoreSupplierComponentAnalysisVis = AsseSetting.IgnoreSupplierComponentAnalysisVis;
            m_bAssemblyPreselectionOption = AsseSetting.AssemblyPreselectionOption;
            m_bAssemblyPreselectionOptionVis = AsseSetting.AssemblyPreselectionOptionVis;

            // Uses the setter rather than the field because the setter also sets
            // IsCustomIdentifierSelected and, for any choice other than the custom resource
            // string, clears CustomPartIdentifier in the model. It must run before the next
            // assignment. For example, with a non-custom choice loaded, the model's custom
            // identifier is emptied here, so the next line copies an empty string.
            SelectedComponentIdentifier = AsseSetting.PartIdentifierType;
            m_bPartIdentifierTypeVis = AsseSetting.PartIdentifierTypeVis;
            // Also uses the setter. When the custom choice is selected, the setter writes the same
            // value back to the model, leaving it unchanged. Otherwise only the field is set.
            CustomIdentifier = AsseSetting.CustomPartIdentifier;
            m_bCustomPartIdentifierVis = AsseSetting.CustomPartIdentifierVis;

            // The CAD type comes from the application, not from the settings object.
            CadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
            m_AttributeParamName = AsseSetting.PEMNutAttributeParamName;
            m_AttributeParamValue = AsseSetting.PEMNutAttributeParamValue;
            bISPEMNutOptionVisible = JalvaTroApp.GetSettingGUIApp().IsPEMNutVisible();

            // The setter stores the string in m_customHardwareIdentifier and writes that same
            // string back into HardwareIdentifierType.
            SelectedHardwareIdentifier = AsseSetting.HardwareIdentifierType;
            m_HardwareIdentifier = AsseSetting.HardwareIdentifierTypeVis;

            m_AssemblyAttrIdentify = AsseSetting.AssemblyAttrIdentify;
            m_AssemblyAttrIdentifyVis = AsseSetting.AssemblyAttrIdentifyVis;
            m_AssemblyIAAttrParamName = AsseSetting.AssemblyIAAttrParamName;
            m_AssemblyIAAttrParamNameVis = AsseSetting.AssemblyIAAttrParamNameVis;
            m_AssemblyIAAttrParamVal = AsseSetting.AssemblyIAAttrParamVal;
            m_AssemblyIAAttrParamValVis = AsseSetting.AssemblyIAAttrParamValVis;

            m_AssemblyIAHardware = AsseSetting.AssemblyIAHardware;
            m_AssemblyIAHardwareVis = AsseSetting.AssemblyIAHardwareVis;
            m_AssemblyIAHWParamName = AsseSetting.AssemblyIAHWParamName;
            m_AssemblyIAHWParamNameVis = AsseSetting.AssemblyIAHWParamNameVis;
            m_AssemblyIAHWParamVal = AsseSetting.AssemblyIAHWParamVal;
            m_AssemblyIAHWParamValVis = AsseSetting.AssemblyIAHWParamValVis;
        }

        /// <summary>
        /// Re-reads values from the model through the public setters, so each one raises
        /// PropertyChanged and also writes its value back into the model it came from. The hint and
        /// hintData arguments are not consulted. Returns false and changes nothing when no settings
        /// exist. The stored Visibility values, AssemblyPreselectionOption and
        /// SelectedHardwareIdentifier are not re-read here.
        /// </summary>
        public override bool OnUpdate(IHint hint, params object[] hintData)
        {
            AssemblySettings AsseSetting = GetAssemblySetting();
            if (AsseSetting == null)
                return false;

            DispalyOnlyOnFailedComp = AsseSetting.DispalyOnlyOnFailedComp;
            AssemblyLevelOption = AsseSetting.AssemblyLevelOption;
            IgnoreSupplierComponentAnalysis = AsseSetting.IgnoreSupplierComponentAnalysis;
            // Kept before CustomIdentifier for the same reason as in the constructor: the custom
            // identifier setter reads the selection, and a non-custom selection first empties the
            // model's custom identifier.
            SelectedComponentIdentifier = AsseSetting.PartIdentifierType;
            CustomIdentifier = AsseSetting.CustomPartIdentifier;
            PEMNutAttributeParameterName = AsseSetting.PEMNutAttributeParamName;
            PEMNutAttributeParameterValue = AsseSetting.PEMNutAttributeParamValue;
            AssemblyAttrIdentify = AsseSetting.AssemblyAttrIdentify;
            AssemblyIAAttrParamName = AsseSetting.AssemblyIAAttrParamName;
            AssemblyIAAttrParamVal = AsseSetting.AssemblyIAAttrParamVal;
            AssemblyIAHardware = AsseSetting.AssemblyIAHardware;
            AssemblyIAHWParamName = AsseSetting.AssemblyIAHWParamName;
            AssemblyIAHWParamVal = AsseSetting.AssemblyIAHWParamVal;

            return true;
        }

        #region Visibility Property
        /// <summary>
        /// A false snapshot from construction gives Collapsed at once. Otherwise the result is
        /// Visible only when the IS_SETTING_NODE_PRESENT callback for the PEMNut parameter node
        /// returns a boxed true. A missing app, a false result or a non-bool result all give
        /// Collapsed.
        /// </summary>
        public Visibility ISPEMNutOptionVisible
        {
            get
            {
                if (!bISPEMNutOptionVisible)
                    return Visibility.Collapsed;

                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    Object var = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new Hint(HintType.IS_SETTING_NODE_PRESENT), "PEMNutAttributeParameterName");
                    // The callback returns object. The as-cast turns anything that is not a boxed
                    // bool into null, which the next check treats as absent.
                    bool? Result = var as bool?;
                    if (Result != null && Result == true)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Updates the model first when one is loaded, then the field, then notifies. With no
        /// model, the field and the notification still change, so the view can show a value the
        /// model never received.
        /// </summary>
        public bool DispalyOnlyOnFailedComp
        {
            get
            {
                return m_bDispalyOnlyOnFailedComp;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.DispalyOnlyOnFailedComp = value;
                }

                m_bDispalyOnlyOnFailedComp = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DispalyOnlyOnFailedComp"));
                }
            }
        }

        /// <summary>
        /// Writes the Visibility into the model as well as the field, so both hold the same value
        /// after a change made through this property.
        /// </summary>
        public Visibility DispalyOnlyOnFailedCompVis
        {
            get
            {
                return m_bDispalyOnlyOnFailedCompgVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.DispalyOnlyOnFailedCompVis = value;
                }

                m_bDispalyOnlyOnFailedCompgVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DispalyOnlyOnFailedCompVis"));
                }
            }
        }

        /// <summary>
        /// Same order as the other stored options: model, field, notification.
        /// </summary>
        public bool AssemblyLevelOption
        {
            get
            {
                return m_bAssemblyLevelOption;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyLevelOption = value;
                }

                m_bAssemblyLevelOption = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyLevelOption"));
                }
            }
        }

        /// <summary>
        /// The stored counterpart of the computed AssemblyLevelOptionVisibility. Neither one reads
        /// the other.
        /// </summary>
        public Visibility AssemblyLevelOptionVis
        {
            get
            {
                return m_bAssemblyLevelOptionVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyLevelOptionVis = value;
                }

                m_bAssemblyLevelOptionVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyLevelOptionVis"));
                }
            }
        }

        /// <summary>
        /// OnUpdate refreshes this option, but not its stored Visibility below.
        /// </summary>
        public bool IgnoreSupplierComponentAnalysis
        {
            get
            {
                return m_bIgnoreSupplierComponentAnalysis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.IgnoreSupplierComponentAnalysis = value;
                }

                m_bIgnoreSupplierComponentAnalysis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IgnoreSupplierComponentAnalysis"));
                }
            }
        }

        public Visibility IgnoreSupplierComponentAnalysisVis
        {
            get
            {
                return m_bIgnoreSupplierComponentAnalysisVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.IgnoreSupplierComponentAnalysisVis = value;
                }

                m_bIgnoreSupplierComponentAnalysisVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IgnoreSupplierComponentAnalysisVis"));
                }
            }
        }

        /// <summary>
        /// OnUpdate does not re-read this option, so only the constructor and this setter set its
        /// field.
        /// </summary>
        public bool AssemblyPreselectionOption
        {
            get
            {
                return m_bAssemblyPreselectionOption;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyPreselectionOption = value;
                }

                m_bAssemblyPreselectionOption = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyPreselectionOption"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility, separate from the computed PreSelectionVisiblity.
        /// </summary>
        public Visibility AssemblyPreselectionOptionVis
        {
            get
            {
                return m_bAssemblyPreselectionOptionVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyPreselectionOptionVis = value;
                }

                m_bAssemblyPreselectionOptionVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyPreselectionOptionVis"));
                }
            }
        }

        /// <summary>
        /// Collapsed for DFM_NX_CAD, DFM_SW_CAD, DFM_CATIA_CAD and DFM_3DEXP_CAD, and Visible for
        /// any other type, including DFM_PROE_CAD. It depends only on CadType, and no member raises
        /// PropertyChanged for it.
        /// </summary>
        public Visibility CadVisiblity
        {
            get
            {
                if (CadType == DfmCadType_cs_e.DFM_NX_CAD ||
                   CadType == DfmCadType_cs_e.DFM_SW_CAD ||
                   CadType == DfmCadType_cs_e.DFM_CATIA_CAD ||
                   CadType == DfmCadType_cs_e.DFM_3DEXP_CAD)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// Narrower than CadVisiblity: only DFM_CATIA_CAD and DFM_3DEXP_CAD collapse it, so
        /// DFM_NX_CAD and DFM_SW_CAD still get Visible.
        /// </summary>
        public Visibility AssemblyLevelOptionVisibility
        {
            get
            {
                if (CadType == DfmCadType_cs_e.DFM_CATIA_CAD ||
                    CadType == DfmCadType_cs_e.DFM_3DEXP_CAD
                    )
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// DFM_NX_CAD gives Collapsed outright. Other types ask whether the
        /// AssemblyPreselectionOption node exists and get Visible on true, or Hidden otherwise.
        /// Hidden keeps the control's layout space, while Collapsed frees it.
        /// RefreshAssemblyPreSelection is the only member that re-announces this property.
        /// </summary>
        public Visibility PreSelectionVisiblity
        {
            get
            {
                if (CadType == DfmCadType_cs_e.DFM_NX_CAD)
                    return Visibility.Collapsed;

                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    Object var = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new Hint(HintType.IS_SETTING_NODE_PRESENT), "AssemblyPreselectionOption");
                    bool? Result = var as bool?;
                    if (Result != null && Result == true)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Depends only on the callback for the DisplayOnlyOnFailedComponents node, not on the CAD
        /// type. It falls back to Hidden, and no member raises PropertyChanged for it.
        /// </summary>
        public Visibility DispalyOnlyOnFailedCompVisiblity
        {
            get
            {
                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    Object var = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new Hint(HintType.IS_SETTING_NODE_PRESENT), "DisplayOnlyOnFailedComponents");
                    bool? Result = var as bool?;
                    if (Result != null && Result == true)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Only DFM_PROE_CAD and DFM_NX_CAD can show this tab; every other type gets Hidden before
        /// the callback is asked. For those two types it is Visible only when the
        /// PartIdentifierType node is reported present. RefreshAssemblyComponentIdentifier
        /// re-announces it.
        /// </summary>
        public Visibility IsComponentIdentifierTabVisible
        {
            get
            {
                if (CadType != DfmCadType_cs_e.DFM_PROE_CAD &&
                    CadType != DfmCadType_cs_e.DFM_NX_CAD)
                    return Visibility.Hidden;

                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    Object var = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new Hint(HintType.IS_SETTING_NODE_PRESENT), "PartIdentifierType");
                    bool? Result = var as bool?;
                    if (Result != null && Result == true)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Builds a new two-item list on each read: the file-name entry, then the custom entry.
        /// SelectedComponentIdentifier and CustomIdentifier compare against the second resource
        /// string, so the list and those comparisons must use the same resource.
        /// </summary>
        public List<string> ComponentIdentifiers
        {
            get
            {
                return new List<string> { Resources.AssemblyPartIdentifierFileName, Resources.AssemblyPartIdentifierCustom };
            }
        }

        /// <summary>
        /// Only DFM_PROE_CAD can show it. Unlike the component tab, every fallback here is
        /// Collapsed, so a hidden hardware tab takes no layout space.
        /// </summary>
        public Visibility IsHardwareIdentifierTabVisible
        {
            get
            {
                if (CadType != DfmCadType_cs_e.DFM_PROE_CAD)
                    return Visibility.Collapsed;

                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    Object var = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new Hint(HintType.IS_SETTING_NODE_PRESENT), "HardwareIdentifierType");
                    bool? Result = var as bool?;
                    if (Result != null && Result == true)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// A fresh list on each read, holding the two hardware resource strings.
        /// SelectedHardwareIdentifier stores whichever string is chosen.
        /// </summary>
        public List<string> HardwareIdentifiers
        {
            get
            {
                return new List<string> { Resources.AssemblyHardwareFeatureFileName, Resources.AssemblyHardwareFeaturetreeName };
            }
        }

        public string SelectedComponentIdentifier
        {
            get
            {
                return m_selectedComponentIdentifier;
            }
            set
            {
                // A null value is ignored entirely: the field, the model and the flag stay as they
                // were, and no notification is raised.
                if (value != null)
                {
                    m_selectedComponentIdentifier = value;
                    // The flag is set only inside the block below, so with no model loaded
                    // IsCustomIdentifierSelected keeps its previous value even though the
                    // selection changed.
                    AssemblySettings AsseSetting = GetAssemblySetting();
                    if (AsseSetting != null)
                    {
                        AsseSetting.PartIdentifierType = m_selectedComponentIdentifier;

                        // For example, switching from the custom entry to the file-name entry
                        // empties CustomPartIdentifier in the model. m_customIdentifier in this
                        // object keeps its old text until CustomIdentifier is assigned again.
                        if (m_selectedComponentIdentifier != Resources.AssemblyPartIdentifierCustom)
                        {
                            AsseSetting.CustomPartIdentifier = string.Empty;
                            IsCustomIdentifierSelected = false;
                        }
                        else
                            IsCustomIdentifierSelected = true;
                    }

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("SelectedComponentIdentifier"));
                    }
                }
            }
        }

        /// <summary>
        /// The field always takes the incoming value first, and the model is touched only while the
        /// custom choice is selected. If the incoming text equals the custom resource string itself
        /// and the model already holds a non-empty identifier, the field takes the model's
        /// identifier instead of overwriting it. For example, with the model holding ABC and the
        /// value equal to that resource string, both end up as ABC. Otherwise the value, null or
        /// empty included, is written to the model.
        /// </summary>
        public string CustomIdentifier
        {
            get
            {
                return m_customIdentifier;
            }
            set
            {
                m_customIdentifier = value;
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    if (m_selectedComponentIdentifier == Resources.AssemblyPartIdentifierCustom)
                    {
                        if (m_customIdentifier == Resources.AssemblyPartIdentifierCustom && !string.IsNullOrEmpty(AsseSetting.CustomPartIdentifier))
                            m_customIdentifier = AsseSetting.CustomPartIdentifier;
                        else
                            AsseSetting.CustomPartIdentifier = m_customIdentifier;
                    }
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CustomIdentifier"));
                }
            }
        }

        /// <summary>
        /// A plain flag for the view with no model write. The SelectedComponentIdentifier setter
        /// keeps it in step with the selection.
        /// </summary>
        public bool IsCustomIdentifierSelected
        {
            get
            {
                return m_IsCustomIdentifierSelected;
            }
            set
            {
                m_IsCustomIdentifierSelected = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsCustomIdentifierSelected"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility mirrored into PartIdentifierTypeVis in the model.
        /// </summary>
        public Visibility PartIdentifierTypeVis
        {
            get
            {
                return m_bPartIdentifierTypeVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.PartIdentifierTypeVis = value;
                }

                m_bPartIdentifierTypeVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PartIdentifierTypeVis"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility mirrored into CustomPartIdentifierVis. Nothing in this class changes
        /// it when the selection switches.
        /// </summary>
        public Visibility CustomPartIdentifierVis
        {
            get
            {
                return m_bCustomPartIdentifierVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.CustomPartIdentifierVis = value;
                }

                m_bCustomPartIdentifierVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CustomPartIdentifierVis"));
                }
            }
        }

        /// <summary>
        /// PreSelectionVisiblity has no setter or field, so bindings re-read it only when this
        /// method raises its name. Call it whenever the node check or its result may differ.
        /// </summary>
        public void RefreshAssemblyPreSelection()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("PreSelectionVisiblity"));
            }
        }

        /// <summary>
        /// Re-announces the two computed properties whose node checks cover the component
        /// identifier and PEMNut options. Both names are raised inside one null check, so either
        /// both fire or neither does.
        /// </summary>
        public void RefreshAssemblyComponentIdentifier()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("IsComponentIdentifierTabVisible"));
                PropertyChanged(this, new PropertyChangedEventArgs("ISPEMNutOptionVisible"));
            }
        }

        /// <summary>
        /// This string and its value counterpart have no stored Visibility. The only visibility
        /// tied to them is ISPEMNutOptionVisible, whose node check queries this property's name.
        /// </summary>
        public string PEMNutAttributeParameterName
        {
            get
            {
                return m_AttributeParamName;
            }
            set
            {
                // The field is set before the model is fetched. The lookup does not read the
                // field, so this order gives the same result as the other setters.
                m_AttributeParamName = value;
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.PEMNutAttributeParamName = value;
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PEMNutAttributeParameterName"));
                }
            }
        }

        /// <summary>
        /// Passes the value to the model unchanged, null included, and notifies even when no model
        /// is loaded.
        /// </summary>
        public string PEMNutAttributeParameterValue
        {
            get
            {
                return m_AttributeParamValue;
            }
            set
            {
                m_AttributeParamValue = value;
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.PEMNutAttributeParamValue = value;
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PEMNutAttributeParameterValue"));
                }
            }
        }

        /// <summary>
        /// Stores into m_HardwareIdentifier, the Visibility field, not the identifier string.
        /// </summary>
        public Visibility HardwareIdentifierTypeVis
        {
            get
            {
                return m_HardwareIdentifier;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.HardwareIdentifierTypeVis = value;
                }

                m_HardwareIdentifier = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("HardwareIdentifierTypeVis"));
                }
            }
        }

        /// <summary>
        /// Accepts null, unlike SelectedComponentIdentifier. Whichever branch below runs,
        /// HardwareIdentifierType ends up equal to the chosen string.
        /// </summary>
        public string SelectedHardwareIdentifier
        {
            get
            {
                return m_customHardwareIdentifier;
            }
            set
            {
                m_customHardwareIdentifier = value;
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    if (m_customHardwareIdentifier == Resources.AssemblyHardwareFeaturetreeName)
                    {
                        AsseSetting.HardwareIdentifierType = Resources.AssemblyHardwareFeaturetreeName;
                    }
                    else
                    {
                        AsseSetting.HardwareIdentifierType = m_customHardwareIdentifier;
                    }
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedHardwareIdentifier"));
                }
            }
        }

        /// <summary>
        /// Only DFM_NX_CAD can show this tab. It is Collapsed for other types, Visible when the
        /// AssemblyIAAttrParamName node is present, and Hidden otherwise. No other IA node is
        /// checked, and no member raises PropertyChanged for it.
        /// </summary>
        public Visibility IsInseparableAssemblyTabVisible
        {
            get
            {
                if (CadType != DfmCadType_cs_e.DFM_NX_CAD)
                    return Visibility.Collapsed;

                if (JalvaTroApp.GetSettingGUIApp() != null)
                {
                    Object var = JalvaTroApp.GetSettingGUIApp().InvokeCallBack(new Hint(HintType.IS_SETTING_NODE_PRESENT), "AssemblyIAAttrParamName");
                    bool? Result = var as bool?;
                    if (Result != null && Result == true)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// Writes the model before the field, so with a model loaded both agree by the time
        /// PropertyChanged fires. The remaining setters in this group use the same order.
        /// </summary>
        public bool AssemblyAttrIdentify
        {
            get
            {
                return m_AssemblyAttrIdentify;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyAttrIdentify = value;
                }

                m_AssemblyAttrIdentify = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyAttrIdentify"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility. OnUpdate does not re-read it.
        /// </summary>
        public Visibility AssemblyAttrIdentifyVis
        {
            get
            {
                return m_AssemblyAttrIdentifyVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyAttrIdentifyVis = value;
                }

                m_AssemblyAttrIdentifyVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyAttrIdentifyVis"));
                }
            }
        }

        /// <summary>
        /// Written to the model as given, null included. OnUpdate refreshes it together with
        /// AssemblyAttrIdentify and AssemblyIAAttrParamVal.
        /// </summary>
        public string AssemblyIAAttrParamName
        {
            get
            {
                return m_AssemblyIAAttrParamName;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAAttrParamName = value;
                }

                m_AssemblyIAAttrParamName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAAttrParamName"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility for the attribute parameter name, mirrored into the model.
        /// </summary>
        public Visibility AssemblyIAAttrParamNameVis
        {
            get
            {
                return m_AssemblyIAAttrParamNameVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAAttrParamNameVis = value;
                }

                m_AssemblyIAAttrParamNameVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAAttrParamNameVis"));
                }
            }
        }

        /// <summary>
        /// Same pattern as AssemblyIAAttrParamName: model, field, notification.
        /// </summary>
        public string AssemblyIAAttrParamVal
        {
            get
            {
                return m_AssemblyIAAttrParamVal;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAAttrParamVal = value;
                }

                m_AssemblyIAAttrParamVal = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAAttrParamVal"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility for the attribute parameter value.
        /// </summary>
        public Visibility AssemblyIAAttrParamValVis
        {
            get
            {
                return m_AssemblyIAAttrParamValVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAAttrParamValVis = value;
                }

                m_AssemblyIAAttrParamValVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAAttrParamValVis"));
                }
            }
        }

        /// <summary>
        /// The hardware counterpart of AssemblyAttrIdentify. OnUpdate refreshes it with its
        /// parameter name and value, but not the three stored Visibility values.
        /// </summary>
        public bool AssemblyIAHardware
        {
            get
            {
                return m_AssemblyIAHardware;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAHardware = value;
                }

                m_AssemblyIAHardware = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAHardware"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility for the hardware option, mirrored into the model.
        /// </summary>
        public Visibility AssemblyIAHardwareVis
        {
            get
            {
                return m_AssemblyIAHardwareVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAHardwareVis = value;
                }

                m_AssemblyIAHardwareVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAHardwareVis"));
                }
            }
        }

        /// <summary>
        /// Written to the model as given. With no model loaded, only the field and the notification
        /// change.
        /// </summary>
        public string AssemblyIAHWParamName
        {
            get
            {
                return m_AssemblyIAHWParamName;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAHWParamName = value;
                }

                m_AssemblyIAHWParamName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAHWParamName"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility for the hardware parameter name.
        /// </summary>
        public Visibility AssemblyIAHWParamNameVis
        {
            get
            {
                return m_AssemblyIAHWParamNameVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAHWParamNameVis = value;
                }

                m_AssemblyIAHWParamNameVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAHWParamNameVis"));
                }
            }
        }

        /// <summary>
        /// Same pattern as AssemblyIAHWParamName: model, field, notification.
        /// </summary>
        public string AssemblyIAHWParamVal
        {
            get
            {
                return m_AssemblyIAHWParamVal;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAHWParamVal = value;
                }

                m_AssemblyIAHWParamVal = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAHWParamVal"));
                }
            }
        }

        /// <summary>
        /// Stored Visibility for the hardware parameter value. Like the other stored Visibility
        /// values, it is read only at construction and changed only through this setter.
        /// </summary>
        public Visibility AssemblyIAHWParamValVis
        {
            get
            {
                return m_AssemblyIAHWParamValVis;
            }
            set
            {
                AssemblySettings AsseSetting = GetAssemblySetting();
                if (AsseSetting != null)
                {
                    AsseSetting.AssemblyIAHWParamValVis = value;
                }

                m_AssemblyIAHWParamValVis = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("AssemblyIAHWParamValVis"));
                }
            }
        }
        #endregion
    }
}
