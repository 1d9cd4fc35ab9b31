using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GUI.View;
using GUI.HelperClasses;
using GUI.Properties;

namespace GUI.ViewModels
{
    /// <summary>
    /// Class handling the UI content of the button panel that is shown on the Instance list.
    /// </summary>
    internal class InstanceOptionsVM : INotifyPropertyChanged
    {
        #region Members
        /// <summary>
        /// Buttons
        /// </summary>
        private UIContent btnZoom;
        private UIContent btnCaptureImage;
		private UIContent btnIgnoreRestore;
		private UIContent btnIgnoreRestoreSimilar;
        private UIContent btnHelp;
        private UIContent btnZoomToFit;

		/// <summary>
		/// Each button is a square of this size, so the panel width is this value times the number
		/// of buttons shown and the height is this value.
		/// </summary>
		private const double PANEL_BUTTON_WIDTH_HEIGHT = 32;

		/// <summary>
		/// The list of buttons supported by Options panel.
		/// </summary>
        private ObservableCollection<UIContent> uIContentList;
        private Visibility vis;
		private double dWidth;

		#endregion
		#region Events
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Whenever property is updated to indicate to UI 
		/// </summary>
		/// <param name="propertyName">Name of the property whose value is changed.</param>
		public void OnPropertyChanged(string propertyName)
		{
			// The handler is read once so the null check and the call see the same delegate.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region Constructor
		/// <summary>
        /// Constructor for options panel UI handler
        /// <list type="bullet">
        /// <item>Initializes buttons</item>
        /// <item>Adds help button</item>
        /// </list>
        /// </summary>
        public InstanceOptionsVM()
        {
            // The panel starts Hidden with a width of zero; nothing is rebuilt until
            // optionsVisibility is set to Visible.
            SingleSelectedInstance = null;
            vis = Visibility.Hidden;
            UIContentList = new ObservableCollection<UIContent>();

            // Every button is added here in this order; display order only follows ButtonTabIndex
            // after the list is sorted when the panel is shown.
            btnZoom = new UIContent(@"../Images/Zoom_On_Instance.bmp", tabIndex: (int)IOV_BUTTONS.IOV_ZOOM, strTextBlockText: Resources.ZoomOnInstance);
            UIContentList.Add(btnZoom);
            btnZoomToFit = new UIContent(@"..\Images\Zoom_to_fit.png", tabIndex: (int)IOV_BUTTONS.IOV_ZOOM_TO_FIT, strTextBlockText: Resources.ZoomToFit);
            UIContentList.Add(btnZoomToFit);

            btnCaptureImage = new UIContent(@"../Images/captureImage.png", tabIndex: (int)IOV_BUTTONS.IOV_JUMP_TO_MODEL, strTextBlockText: Resources.ReviewDetails);
            UIContentList.Add(btnCaptureImage);
			btnIgnoreRestore = new UIContent(@"..\Images\Ignore.png", tabIndex: (int)IOV_BUTTONS.IOV_IGNORE_RESTORE, strTextBlockText: Resources.IgnoreInstance);
			UIContentList.Add(btnIgnoreRestore);
			btnIgnoreRestoreSimilar = new UIContent(@"..\Images\IgnoreAll.png", tabIndex: (int)IOV_BUTTONS.IOV_IGNORE_RESTORE_SIMILAR, strTextBlockText: Resources.IgnoreSimilarInstance);
			UIContentList.Add(btnIgnoreRestoreSimilar);

			btnHelp = new UIContent(@"..\Images\dfmhelp.png", tabIndex: (int)IOV_BUTTONS.IOV_HELP, strTextBlockText: Resources.HelpTabHeader);
            UIContentList.Add(btnHelp);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns list of buttons currently configured for island.
        /// In case of single instance will return required buttons.
        /// In case of multiple instances selected will return list of buttons required for multiple instances.
        /// </summary>
        public ObservableCollection<UIContent> UIContentList
		{
			get
			{
				return uIContentList;
			}
			private set
			{
				uIContentList = value;
				OnPropertyChanged("UIContentList");
			}
		}

		/// <summary>
		/// Returns instance if only one instance is selected. Null otherwise;
		/// </summary>
		public Instance SingleSelectedInstance
		{
			get;
			private set;
		}

		/// <summary>
		/// Returns visibility of the Options panel. Contains logic to determine what options should be shown with current instance.
		/// </summary>
		public Visibility optionsVisibility
		{
			get
			{
				return vis;
			}
			set
			{
				// Only Visible rebuilds the button list; any other value is just stored and raises
				// no notification.
				vis = value;
				if (vis == Visibility.Visible)
				{
                    List<Instance> selectedInstances = GetSelectedInstances();
                    // Zoom is always taken out first so that the single-selection branch can
                    // decide again whether to add it under the "zoom on failed" setting.
                    UIContentList.Remove(btnZoom);
                    if (selectedInstances.Count > 1)
                    {
                        SingleSelectedInstance = null;
                        UIContentList.Remove(btnZoom);
                        UIContentList.Remove(btnZoomToFit);
                    }
                    else
                    {
                        // With no selection this gives null and the branch still adds the zoom,
                        // capture, zoom-to-fit and help buttons.
                        SingleSelectedInstance = selectedInstances.FirstOrDefault();
                        // Zoom is only offered when "zoom on failed" is off.
                        if (!UIContentList.Contains(btnZoom) && !IsZoomOnFailedChecked()) UIContentList.Add(btnZoom);
                        if (!UIContentList.Contains(btnCaptureImage)) UIContentList.Add(btnCaptureImage);
                        if (!UIContentList.Contains(btnZoomToFit)) UIContentList.Add(btnZoomToFit);
                        if (!UIContentList.Contains(btnHelp)) UIContentList.Add(btnHelp);
                    }

                    #region Ignore-Restore handling
                    // The later removal steps must stay after these additions; putting them
                    // earlier would let an add step bring a removed button back.
                    if (CanIgnoreRestoreInstances(selectedInstances))
                    {
                        if (!UIContentList.Contains(btnIgnoreRestore)) UIContentList.Add(btnIgnoreRestore);
                        if (!UIContentList.Contains(btnIgnoreRestoreSimilar)) UIContentList.Add(btnIgnoreRestoreSimilar);
                    }
                    else
                    {
                        UIContentList.Remove(btnIgnoreRestore);
                        UIContentList.Remove(btnIgnoreRestoreSimilar);
                    }
                    #endregion

					// Manual-check rules are matched on the module name, ignoring case, and lose
					// zoom, help and ignore/restore similar.
					if (selectedInstances.Count() == 1)
					{
						if (String.Compare(selectedInstances[0].RuleModuleName.ToString(), Resources.ManualCheckRule, true) == 0 
							|| String.Compare(selectedInstances[0].RuleModuleName.ToString(), Resources.ManualCheckDraftingRule, true) == 0)
						{
							UIContentList.Remove(btnZoom);
							UIContentList.Remove(btnHelp);
							UIContentList.Remove(btnIgnoreRestoreSimilar);
						}
					}

                    if (selectedInstances.Count() > 0)
                    {
                        // If any selected result is unanalyzed, ignore, restore and help are
                        // removed for the whole selection.
                        if (selectedInstances.Any(i => i.IsUnanalyzed))
                        {
                            UIContentList.Remove(btnIgnoreRestore);
                            UIContentList.Remove(btnIgnoreRestoreSimilar);
                            UIContentList.Remove(btnHelp);
                        }
                    }

					if (selectedInstances.Count() > 1) // For multi selection - remove Ignore / Restore Similar button, if exists
					{
						UIContentList.Remove(btnIgnoreRestoreSimilar);
					}

					// This also runs for buttons that were removed; they are disabled while a
					// report is being generated or when the document cannot be found.
					btnCaptureImage.IsEnabled = btnIgnoreRestore.IsEnabled = btnIgnoreRestoreSimilar.IsEnabled = CanDfmSchemaModify;

					if (UIContentList.Count > 0)
					{
						// Example: four buttons give a panel 4 × 32 = 128 wide.
						PanelWidth = PANEL_BUTTON_WIDTH_HEIGHT * UIContentList.Count;
						// A new sorted collection goes through the setter, which raises
						// UIContentList, so order follows ButtonTabIndex whatever order the
						// buttons were added in.
						UIContentList = new ObservableCollection<UIContent>(UIContentList.OrderBy(btn => btn.ButtonTabIndex));
					}
					else
					{
                        // With no buttons left the stored visibility becomes Collapsed instead of
                        // Visible.
                        PanelWidth = 0;
						vis = Visibility.Collapsed;
					}

					// Update button bound properties
					OnPropertyChanged("PanelHeight");
					// This still notifies in the empty case, where the setter is not called.
					OnPropertyChanged("UIContentList");
				}
			}
		}

		/// <summary>
		/// Returns docID stored in session data.
		/// </summary>
		public UIntPtr DocID
		{
			get;
			internal set;
		}

		/// <summary>
		/// Returns true if schema modification is allowed in the current context.
		/// </summary>
		public bool CanDfmSchemaModify
		{
			get
			{
				// The value is read again each time, so it follows the document's report state at
				// the moment it is read.
				GuiFramework.DocumentDataManager objDDM = GUIApp.GetGuiAppInstance().GetDocument(DocID);
				bool bModify = (objDDM != null) && (!objDDM.IsDfmReportGenerationInProgress);
				return bModify;
			}
		}

		/// <summary>
		/// Returns variable width of Options panel if and only if the a button is to be shown.
		/// </summary>
		public double PanelWidth
		{
			get
			{
				return dWidth;
			}
			set
			{
				dWidth = value;
				OnPropertyChanged("PanelWidth");
			}
		}

		/// <summary>
		/// Returns fixed height of panel.
		/// </summary>
		public double PanelHeight
		{
			get
			{
				return PANEL_BUTTON_WIDTH_HEIGHT;
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Returns a list of instances of current rule that are currently selected.
		/// Returns an empty list if no instances selected.
		/// </summary>
		/// <returns>List of instances of current rule that are selected.</returns>
		internal List<Instance> GetSelectedInstances()
        {
            // A new list is built on each call; it holds only the selected results of the rule
            // that is currently selected.
            List<Instance> selectedInstances = new List<Instance>();
            GuiDataModel mdl = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (mdl == null) return selectedInstances;

            Rule currentRule = mdl.GetSelectedRule();
            if (currentRule == null || currentRule.Instances == null) return selectedInstances;

            return currentRule.Instances.Where(instance => instance.IsSelected).ToList();
        }

        /// <summary>
        /// Returns a list of instances that don't point to the reference instance. All instances of reference instance's.
        /// </summary>
        /// <param name="inRefInstance">Instance whose siblings are requested.</param>
        /// <returns>List of instances that don't point to the reference instance.</returns>
        internal List<Instance> GetSimilarInstances(Instance inRefInstance)
		{
			List<Instance> similarInstances = new List<Instance>();
			GuiDataModel mdl = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

			if (mdl == null || inRefInstance == null) return similarInstances;

			Rule currentRule = mdl.GetSelectedRule();
			if (currentRule == null || currentRule.Instances == null) return similarInstances;

			// A similar result has the same ignored state as the reference and compares equal on
			// tooltip and part names.
			return currentRule.Instances.
                Where(instance => 
                    (instance.IsIgnored == inRefInstance.IsIgnored) && 
                    (UtilityHelper.CompareString(instance.InstanceToolTip, inRefInstance.InstanceToolTip, instance.PartNames, inRefInstance.PartNames) == 0)
                ).ToList();
		}

		/// <summary>
		/// Returns the availability of options for the given list of selected instances.
		/// </summary>
		/// <param name="listSelectedInstance">List of instances.</param>
		/// <returns>True if options can be shown.</returns>
		private bool CanIgnoreRestoreInstances(List<Instance> listSelectedInstance)
		{
            // An empty list is not rejected: with no first instance, bShow stays true and the
            // labels keep their last state.
            if (listSelectedInstance == null) return false;

			bool bShow = true; // Show options by default
			// Get all selected instances and show options if all instances are of same type[ignored/not ignored]
			var firstSelectedInstance = listSelectedInstance.FirstOrDefault();
			if (firstSelectedInstance != null)
			{
                // Example: two selected results where one is ignored give false, so both ignore
                // buttons are removed and the labels are left as they were.
                if (listSelectedInstance.Count > 1)
				{
                    bShow = !listSelectedInstance.Any(instance => instance.IsIgnored != firstSelectedInstance.IsIgnored);
				}

				// This check has a side effect: it sets the button images and labels to Ignore or
				// Restore to match the selection.
				if (bShow) UpdateIgnoreRestoreOptions(firstSelectedInstance.IsIgnored);
			}
			return bShow;
		}

		/// <summary>
		/// Update internal state SignleSelectedInstance. If more than one instance are selected the state will be updated to null.
		/// </summary>
		/// <returns>True if more than one instance is selected. False otherwise.</returns>
		private bool AreMultipleInstancesSelected()
		{
			GuiDataModel mdl = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
			if (mdl == null) return false;

			Rule currentRule = mdl.GetSelectedRule();
			if (currentRule == null || currentRule.Instances == null) return false;

			var firstSelectedInstance = currentRule.Instances.Where(instance => instance.IsSelected);
			var multipleInstancesSelected = firstSelectedInstance.Count() > 1;

			// Multiple selection clears SingleSelectedInstance; no model or no rule returns false
			// and leaves it unchanged.
			SingleSelectedInstance = multipleInstancesSelected ? null : firstSelectedInstance.FirstOrDefault();
			return multipleInstancesSelected;
		}

		/// <summary>
		/// Updates ignore restore options that are to be shown to user.
		/// Based on all selected instances.
		/// </summary>
		/// <param name="bAllInstancesAreIgnored">Weather instances under considerstion are ignored or not. For single selection it's the current instance.</param>
		private void UpdateIgnoreRestoreOptions(bool bAllInstancesAreIgnored)
		{
            // The Ignore images and labels are applied first so the Restore state never carries
            // over to a selection that is not ignored.
            btnIgnoreRestoreSimilar.ButtonImageSource = @"..\Images\IgnoreAll.png";
            btnIgnoreRestore.ButtonImageSource = @"..\Images\Ignore.png";
            btnIgnoreRestore.TextBlockText = Resources.IgnoreInstance;
            btnIgnoreRestoreSimilar.TextBlockText = Resources.IgnoreSimilarInstance;
			if (bAllInstancesAreIgnored)
			{
                btnIgnoreRestore.ButtonImageSource = @"..\Images\Restore.png";
                btnIgnoreRestoreSimilar.ButtonImageSource = @"..\Images\Restoreall.png";
                btnIgnoreRestore.TextBlockText = Resources.RestoreInstance;
                btnIgnoreRestoreSimilar.TextBlockText = Resources.RestoreSimilarInstances;
			}
			OnPropertyChanged("IgnoreRestore");
			OnPropertyChanged("IgnoreButtonToolTip");
			OnPropertyChanged("IgnoreRestoreSimilar");
			OnPropertyChanged("IgnoreSimilarButtonToolTip");
		}

        /// <summary>
        /// Returns true if zoom on failed instance checkbox is checked in view menu.
        /// </summary>
        /// <returns>Boolean denoting check state of "zoom on failed" checkbox.</returns>
        private bool IsZoomOnFailedChecked()
        {
            // With no data model this reports false, so the zoom button is allowed.
            var mdl = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            return (mdl == null) ? false : mdl.GetZoomOnFailedInstanceVal();
        }
		#endregion
	}
}
