/*
 * Backs a license status window by holding the license type and open-window flags, collecting
 * modules through AddModule and keeping a three-state SelectAll in step with each module's
 * IsActive. Each added module gets IsLicenseEnabled from the license type and flags as they stand
 * when it is added, so LicenseType, IsGlobalLicense, IsRuleManagerRunning and IsDFMUIUp must be
 * set before modules are added. Setting SelectAll pushes true or false to every module, and any
 * module change recomputes SelectAll. ErrorMessage names the open windows that block
 * configuration.
 */
using GUI.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace GUI.ViewModels
{
  public class LicenseStatusWindowVM : INotifyPropertyChanged
  {
    public enum eLicenceType
    {
      NodeLock,
      Floating,
      NotConfigured
    }

    /// <summary>
    /// Backing field for SelectAll, where null means the modules disagree; it starts true while the
    /// list is still empty.
    /// </summary>
    private bool? bSelectAll;

    #region Constructor
    public LicenseStatusWindowVM()
    {
      LicenseModules = new List<LicenseModule>();
      bSelectAll = true;
    }
    #endregion

    #region Public_Properties
    public string LicVersionDate { get; set; }

    public string AuthVersionDate { get; set; }

    public eLicenceType LicenseType { get; set; }

    public List<LicenseModule> LicenseModules { get; set; }

    public bool? SelectAll
    {
      get { return bSelectAll; }
      set
      {
        this.bSelectAll = value;
        if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs("SelectAll"));

        // A null value leaves the modules untouched, so only true or false is pushed down.
        if (this.bSelectAll != null)
        {
          bool bCheckVal = this.bSelectAll == true;

          this.LicenseModules.ForEach(itrModule => itrModule.IsActive = bCheckVal);
        }
      }
    }

    public bool IsGlobalLicense { get; set; }

    public bool IsRuleManagerRunning { get; set; }

    public bool IsDFMUIUp { get; set; }

    public string ErrorMessage
    {
      get { return GetErrorMessage(); }
    }
    #endregion

    #region Private_Methods
   
    /// <summary>
    /// Global-package modules are editable only under a floating license with neither window up and
    /// no global license; for example, Floating with IsGlobalLicense true and nothing open gives
    /// false here but true in AreExplicitModulesEnabled.
    /// </summary>
    private bool AreImplicitModulesEnabled()
    {
      bool bIsGlobalModuleEnabled = false;

      switch (this.LicenseType)
      {
        case eLicenceType.Floating:
          bIsGlobalModuleEnabled = !IsRuleManagerRunning && !IsDFMUIUp && !IsGlobalLicense;
          break;

        case eLicenceType.NodeLock:
        case eLicenceType.NotConfigured:
          bIsGlobalModuleEnabled = false;
          break;

      }

      return bIsGlobalModuleEnabled;      
    }

    private bool AreExplicitModulesEnabled()
    {
      bool bAreModulesEnabled = false;

      switch (this.LicenseType)
      {
        case eLicenceType.Floating:
          bAreModulesEnabled = !IsRuleManagerRunning && !IsDFMUIUp;
          break;

        case eLicenceType.NodeLock:
        case eLicenceType.NotConfigured:
          bAreModulesEnabled = false;
          break;
      }

      return bAreModulesEnabled;
    }

    /// <summary>
    /// Runs on any property change of any added module, not just IsActive. It takes the first
    /// module's value and compares the rest, so all true gives true, all false gives false and any
    /// mismatch gives null. It writes the field directly so module states are not overwritten.
    /// </summary>
    private void OnLicModuleSelectChange(object sender, PropertyChangedEventArgs e)
    {
      bool bItemVal = LicenseModules[0].IsActive;
      bSelectAll = bItemVal;

      for (int i = 1; i < LicenseModules.Count; i++)
      {
        if (LicenseModules[i].IsActive != bItemVal)
        {
          this.bSelectAll = null;
          break;
        }
      }

      if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs("SelectAll"));
    }

    #endregion

    #region Public_Methods

    public void AddModule(LicenseModule iModule)
    {
      if (iModule != null)
      {
        if (iModule.IsInGlobalPackage) iModule.IsLicenseEnabled = AreImplicitModulesEnabled();
        else iModule.IsLicenseEnabled = AreExplicitModulesEnabled();

        // This subscription is what keeps SelectAll in sync, so modules put into the list any
        // other way are not tracked.
        iModule.PropertyChanged += OnLicModuleSelectChange;
        LicenseModules.Add(iModule);
      }
    }
    
    /// <summary>
    /// Returns an empty string when neither window is open; otherwise a header followed by one line
    /// per open window.
    /// </summary>
    public string GetErrorMessage()
    {
      string sErrMessage = "";
      if (IsRuleManagerRunning || IsDFMUIUp)
      {
        sErrMessage = "To configure module licenses please close the following windows and re-launch the license status window";
        if (IsRuleManagerRunning) sErrMessage += "\nDFMPro Rule Manager";
        if (IsDFMUIUp) sErrMessage += "\nDFMPro Interface (Task Pane)";
      }
      return sErrMessage;
    }
    #endregion

    #region Property_Changed_Notifier
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Uses the same raise pattern as SelectAll's inline code and does nothing when no handler is
    /// attached.
    /// </summary>
    public void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    

    #endregion
  }

}
