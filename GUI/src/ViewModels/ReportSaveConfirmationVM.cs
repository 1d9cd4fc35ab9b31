using System;
using System.Linq.Expressions;
using GUI.Interface;
using GUI.Properties;
using GUI.View;
using GUI.HelperClasses;
using GuiFramework;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Controls;

namespace GUI.ViewModels
{
     /// <summary>
    /// Class to model  user interactions
    /// for the "Overwrite confirmation"
    /// and  "Report Version Confirmation" in the widget.
    /// </summary>
    public class ReportSaveConfirmationVM : BaseWidgetControlVM
    {
        #region Private members

       /// <summary>
       /// Backing text for the report overwrite and version prompts. Each setter raises change
       /// notification under the property's own name, so the bound prompt text updates.
       /// </summary>
       private  string overwriteConfirmation;
       private  string reportFileOverwriteMessage;
       private  string versionConfirmation;
       private  string reportFileVersionMessage;
        #endregion

        #region Public Methods
        /// <summary>
        /// Overwrite confirmation.
        /// </summary>
        public string OverwriteConfirmation
        {
            get { return overwriteConfirmation; }
            set { overwriteConfirmation = value; NotifyPropertyChanged("OverwriteConfirmation"); }
        }

        /// <summary>
        /// Report File overwrite message..
        /// </summary>
        public string ReportFileOverwriteMessage
        {
            get { return reportFileOverwriteMessage; }
            set { reportFileOverwriteMessage = value; NotifyPropertyChanged("ReportFileOverwriteMessage"); }
        }
        
        /// <summary>
        /// Version confirmation.
        /// </summary>
        public string VersionConfirmation
        {
            get { return versionConfirmation; }
            set { versionConfirmation = value; NotifyPropertyChanged("VersionConfirmation"); }
        }
        
        /// <summary>
        /// Report File version message.
        /// </summary>
        public string ReportFileVersionMessage
        {
            get { return reportFileVersionMessage; }
            set { reportFileVersionMessage = value; NotifyPropertyChanged("ReportFileVersionMessage"); }
        }


        /// <summary>
        /// Destroys the VM.
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Called when widget header control VM needs to handle any hints from the widget manager.
        /// </summary>
        /// <param name="hint">The hint that has come from the widget manager for processing.</param>
        /// <param name="hintData">The respective data associated with the hint. Expected to be valid data which will indicate
        /// what to change in the widget depending on the hints.</param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            
        }

         #endregion
    }
}
