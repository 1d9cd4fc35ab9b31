using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

namespace JalvaTro.SettingsHelperClasses
{
    /// <summary>
    /// CAD system hosting the add-in, as the settings pages distinguish them.
    /// </summary>
    public enum DfmCadType_cs_e
    {
        DFM_PROE_CAD,
        DFM_NX_CAD,
        DFM_SW_CAD,
        DFM_CATIA_CAD,
        DFM_3DEXP_CAD
    }

    /// <summary>
    /// All settings the window edits, one group per page. The host fills it (JalvaTroApp.SetDataModel)
    /// and receives it back when the settings are applied.
    /// </summary>
    public class DataModel
    {
        public GenralSettings GenralSetting = new GenralSettings();
        public RuleManagerSettings RuleManagerSettings = new RuleManagerSettings();
        public IMSettings IMSettings = new IMSettings();
        public SMSettings SMSettings = new SMSettings();
        public MachiningSettings MachiningSettings = new MachiningSettings();
        public AssemblySettings AssemblySetting = new AssemblySettings();
        public TubingSettings TubingSettings = new TubingSettings();
        public CablingSettings CablingSettings = new CablingSettings();
        public CompositeSettings CompositeSettings = new CompositeSettings();

        public GenralSettings GetGenralSetting() { return GenralSetting; }
        public RuleManagerSettings GetRuleManagerSettings() { return RuleManagerSettings; }
        public IMSettings GetIMSettings() { return IMSettings; }
        public SMSettings GetSMSettings() { return SMSettings; }
        public MachiningSettings GetMachiningSettings() { return MachiningSettings; }
        public AssemblySettings GetAssemblySetting() { return AssemblySetting; }
        public TubingSettings GetTubingSettings() { return TubingSettings; }
        public CablingSettings GetCablingSettings() { return CablingSettings; }
        public CompositeSettings GetCompositeSettings() { return CompositeSettings; }

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(DataModel));

        /// <summary>All values as XML.</summary>
        public string Save()
        {
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Takes every value from XML written by Save; the group objects stay the same instances,
        /// so views holding them see the values.
        /// </summary>
        public void Load(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return;
            DataModel saved;
            using (StringReader reader = new StringReader(xml))
                saved = (DataModel)serializer.Deserialize(reader);
            CopyFields(saved.GenralSetting, GenralSetting);
            CopyFields(saved.RuleManagerSettings, RuleManagerSettings);
            CopyFields(saved.IMSettings, IMSettings);
            CopyFields(saved.SMSettings, SMSettings);
            CopyFields(saved.MachiningSettings, MachiningSettings);
            CopyFields(saved.AssemblySetting, AssemblySetting);
            CopyFields(saved.TubingSettings, TubingSettings);
            CopyFields(saved.CablingSettings, CablingSettings);
            CopyFields(saved.CompositeSettings, CompositeSettings);
        }

        private static void CopyFields<T>(T source, T target)
        {
            foreach (var property in typeof(T).GetProperties())
            {
                if (property.CanRead && property.CanWrite)
                    property.SetValue(target, property.GetValue(source));
            }
        }
    }

    public class GenralSettings
    {
        public bool EnableAnalytics { get; set; }
        public string AnalyticsServerName { get; set; } = string.Empty;
        public string AnalyticsDatabaseName { get; set; } = string.Empty;
        /// <summary>"SQL" for a login and password; otherwise the Windows account.</summary>
        public string DisplayAuthentication { get; set; } = string.Empty;
        public string LoginID { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        /// <summary>Folders searched by auto-import.</summary>
        public List<string> AutoImportPaths { get; set; } = new List<string>();
    }

    public class RuleManagerSettings
    {
    }

    public class IMSettings
    {
    }

    public class SMSettings
    {
        public bool SMIdtAttribute { get; set; }
        public string SMIdtAttrParamName { get; set; } = string.Empty;
        public string SMIdtAttrParamVal { get; set; } = string.Empty;
    }

    /// <summary>Machining settings: the colours that mark machining setups, as "R,G,B".</summary>
    public class MachiningSettings
    {
        public List<string> SelectedColorsList { get; set; } = new List<string>();
    }

    public class AssemblySettings
    {
        public bool DispalyOnlyOnFailedComp { get; set; }
        public Visibility DispalyOnlyOnFailedCompVis { get; set; }
        public bool AssemblyLevelOption { get; set; }
        public Visibility AssemblyLevelOptionVis { get; set; }
        public bool IgnoreSupplierComponentAnalysis { get; set; }
        public Visibility IgnoreSupplierComponentAnalysisVis { get; set; }
        public bool AssemblyPreselectionOption { get; set; }
        public Visibility AssemblyPreselectionOptionVis { get; set; }
        public string PartIdentifierType { get; set; } = string.Empty;
        public Visibility PartIdentifierTypeVis { get; set; }
        public string CustomPartIdentifier { get; set; } = string.Empty;
        public Visibility CustomPartIdentifierVis { get; set; }
        public string PEMNutAttributeParamName { get; set; } = string.Empty;
        public string PEMNutAttributeParamValue { get; set; } = string.Empty;
        public string HardwareIdentifierType { get; set; } = string.Empty;
        public Visibility HardwareIdentifierTypeVis { get; set; }
        public bool AssemblyAttrIdentify { get; set; }
        public Visibility AssemblyAttrIdentifyVis { get; set; }
        public string AssemblyIAAttrParamName { get; set; } = string.Empty;
        public Visibility AssemblyIAAttrParamNameVis { get; set; }
        public string AssemblyIAAttrParamVal { get; set; } = string.Empty;
        public Visibility AssemblyIAAttrParamValVis { get; set; }
        public bool AssemblyIAHardware { get; set; }
        public Visibility AssemblyIAHardwareVis { get; set; }
        public string AssemblyIAHWParamName { get; set; } = string.Empty;
        public Visibility AssemblyIAHWParamNameVis { get; set; }
        public string AssemblyIAHWParamVal { get; set; } = string.Empty;
        public Visibility AssemblyIAHWParamValVis { get; set; }
    }

    public class TubingSettings
    {
    }

    public class CablingSettings
    {
    }

    /// <summary>Composite settings: the colours that mark plies, as "R,G,B".</summary>
    public class CompositeSettings
    {
        public List<string> SelectedColorsList { get; set; } = new List<string>();
    }

    /// <summary>An auto-import folder in the general settings list, red when it does not exist.</summary>
    public class FilePath
    {
        public FilePath(string pathString, Color pathColor)
        {
            PathString = pathString;
            PathColor = new SolidColorBrush(pathColor);
        }

        public string PathString { get; private set; }
        public SolidColorBrush PathColor { get; private set; }

        public override string ToString()
        {
            return PathString;
        }
    }
}
