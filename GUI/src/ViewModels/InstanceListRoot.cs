using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using GUI.HelperClasses;
using GUI.Properties;

namespace GUI.ViewModels
{
    /// <summary>
    /// Class to wrap instance into a list structure for display as root.
    /// Each list structure can be sorted.
    /// </summary>
    internal class InstanceListRoot : INotifyPropertyChanged
    {
        #region Members
        /// <summary>
        /// Reference to original instance list
        /// </summary>
        private List<Instance> originalListRef;
		#endregion

		#region Properties
		/// <summary>
		/// Read only property for documentId.
		/// </summary>
		public UIntPtr DocID
		{
			get;
			private set;
		}

		/// <summary>
		/// Holds string that represents this list - to be displayed on screen, in instance pane and as root tabitem header
		/// </summary>
		private string nodeString;

		/// <summary>
		/// Returns/Sets whether root should be selected.
		/// If set, update highlight background to signify highlighting elsewhere
		/// </summary>
		private bool isSelected = false;

		/// <summary>
		/// Background for root - highlighted where referenced elsewhere
		/// </summary>
		private SolidColorBrush bkgBrush;
		#endregion

		#region Events
		/// <summary>
		/// Event to know of properties are changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Properties
		/// <summary>
        /// Returns/Sets whether root should be selected.
        /// If set, update highlight background to signify highlighting elsewhere
        /// </summary>
        public bool IsSelected
        {
			get { return isSelected; }
            set 
            {
				isSelected = value;
                // The exact SystemColors.HighlightBrush object is assigned because the foreground
                // and badge getters compare by reference.
                if (value){ StackPanelBackground = SystemColors.HighlightBrush; }
                else{ StackPanelBackground = null;}               
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        
        /// <summary>
        /// Updates the badge and also the foreground
        /// </summary>
		public SolidColorBrush StackPanelBackground
		{
			get { return bkgBrush; }
			set
			{
				bkgBrush = value;
				// The foreground and badge colour depend on the background, so they are notified
				// together with it.
				if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("StackPanelBackground"));
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("StackPanelForeGround"));
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("RootNodeInstanceCountBackground"));
            }
		}
        
		/// <summary>
		/// Filter instances based on parameter
		/// </summary>
		private string selectedParameter = String.Empty;

		/// <summary>
		/// Filter instances based on parameter string.
		/// </summary>
		public string SelectedParameter
		{
			get
			{
				return selectedParameter;
			}
			set
			{
				// The InstanceList, display name and count notifications make the UI read the
				// filtered list and its count again.
				selectedParameter = value;   
				// Notify UI
				if (PropertyChanged != null)
				{
					// It is sufficient to update this.
					// This is to ensure other instances to shown
					PropertyChanged(this, new PropertyChangedEventArgs("InstanceList"));
					// This is to ensure the number of instance (count) is updated.
					PropertyChanged(this, new PropertyChangedEventArgs("RootNodeDisplayName"));
					PropertyChanged(this, new PropertyChangedEventArgs("RootNodeInstanceCount"));
				}
			}
		}

		/// <summary>
        /// Foreground colour for tabitem, stackpanel
        /// <remarks> Equates to White when background is set to highlight, otherwise Black</remarks>
        /// </summary>
        public System.Drawing.Color StackPanelForeGround
        {
            get 
            { 
                // This compares references, so an equal brush that is a different object gives
                // Black.
                if( StackPanelBackground == SystemColors.HighlightBrush)
                    return System.Drawing.Color.White; 
                else
                    return System.Drawing.Color.Black; 
            }
        }

        /// <summary>
        /// Returns the original list passed to constructor.
        /// </summary>
        /// <returns>Original instance list.</returns>
		public List<Instance> GetOriginalList()
		{
            // This returns the list passed to the constructor itself, so changes made by the
            // caller appear in InstanceList.
            return originalListRef;
        }

		/// <summary>
		/// Return backing list
		/// </summary>
		public List<Instance> InstanceList
		{
			get
			{
				// Each group is recognised by comparing NodeString, ignoring case, with the
				// resource strings for this document.
				string IgnoreString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Recommendation);
				string RecommendString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Ignored_Rules);
				string AlertString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Alert);

				if (String.Compare(nodeString, IgnoreString, true) == 0)
				{
                    // A group named after the ID_Recommendation resource lists results that are
                    // not ignored, have the Recommended filter and pass both visibility checks.
                    // The ?: applies to the whole || expression, so a null or empty parameter, or
                    // the "all" option, keeps every result.
                    return originalListRef.Where(item => !item.IsIgnored && item.Filter == RuleFilters.Recommended && item.IsFilteredByRF && ViewHelper.HideShowInstance(item) && (string.IsNullOrEmpty(SelectedParameter) || SelectedParameter == Resources.InstanceFilterAllOption ? true : item.FailureParameterList.Contains(SelectedParameter))).ToList();
				}
				else if (String.Compare(nodeString, AlertString, true) == 0)
				{
                    return originalListRef.Where(item => !item.IsIgnored && item.Filter == RuleFilters.Alert  && item.IsFilteredByRF && ViewHelper.HideShowInstance(item) && (string.IsNullOrEmpty(SelectedParameter) || SelectedParameter == Resources.InstanceFilterAllOption ? true : item.FailureParameterList.Contains(SelectedParameter))).ToList();
				}
				else if (String.Compare(nodeString, RecommendString, true) == 0)
				{
                    // A group named after the ID_Ignored_Rules resource lists only ignored
                    // results, whatever their filter.
                    return originalListRef.Where(item => item.IsIgnored && item.IsFilteredByRF && ViewHelper.HideShowInstance(item) && (string.IsNullOrEmpty(SelectedParameter) || SelectedParameter == Resources.InstanceFilterAllOption ? true : item.FailureParameterList.Contains(SelectedParameter))).ToList();
				}
				else
				{
					// Any other group applies only the parameter filter, with no ignored or
					// visibility checks.
					return originalListRef.Where(item => (string.IsNullOrEmpty(SelectedParameter) || SelectedParameter == Resources.InstanceFilterAllOption ? true : item.FailureParameterList.Contains(SelectedParameter))).ToList();
				}
			}
		}

		/// <summary>
		/// Return image path for node rooter.
		/// </summary>
		public string RootImage
		{
			get 
			{
				string IgnoreString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Recommendation);
				string RecommendString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Ignored_Rules);
				string AlertString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Alert);

                // All() is true for an empty list, so a group with no results shown gets the
                // unanalysed image.
                if(InstanceList != null && InstanceList.All(i=>i.IsUnanalyzed))
                {
                    return @"..\Images\UnAnalysed.png";
                }

				// Any group name that does not match a resource gets the ignore image.
				if (String.Compare(nodeString, IgnoreString, true) == 0)
				{
                    return @"..\Images\RecommendationSmall.png";
				}
				else if (String.Compare(nodeString, AlertString, true) == 0)
				{
                    return @"..\Images\AlertSmall.png";
				}
				else
					return @"..\Images\IgnoreSmall.png";
			    }
		}

		/// <summary>
		/// Holds string that represents this list - to be displayed on screen, in instance pane and as root tabitem header
		/// </summary>
		public string NodeString
		{
			get { return nodeString; }
			// Setting NodeString raises no notification, so the properties that depend on the
			// group name are only read again when another notification fires.
			set { nodeString = value; }	
		}
		/// <summary>
		/// Display name string for group node
		/// </summary>
		public string RootNodeDisplayName
		{
			get { return String.Format("{0}", nodeString); }
		}

		/// <summary>
		/// Instance count for group node.
		/// </summary>
		public string RootNodeInstanceCount
		{
			// The filtered list is built again on each read. Example: three matching results show
			// "[3]".
			get { return String.Format("[{0}]", InstanceList.Count); }
		}

		/// <summary>
		/// Instance count badge's background
		/// mathces stackpanelbackground when highlighted to remove badge
        /// If root string equates to ItemsIgnored, change look of badge and root. Otherwise, unapplicable
		/// </summary>
        public SolidColorBrush RootNodeInstanceCountBackground
		{
			get 
			{
				// When the root is highlighted the badge takes the highlight colour, so it blends
				// into the background.
				if (StackPanelBackground == SystemColors.HighlightBrush)
					return SystemColors.HighlightBrush;
				else if (String.Compare(nodeString, UtilityHelper.getResourceString(DocID, GuiConstants.ID_Ignored_Rules), true) == 0)
					return new SolidColorBrush(System.Windows.Media.Colors.LightGray);
				else
					return null;
			}
        }
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Create a new root conatining instance list
		/// </summary>
		/// <param name="instanceList">List of instances</param>
		/// <param name="docID">Document id</param>
        public InstanceListRoot(List<Instance> instanceList, UIntPtr docID)
		{
			// Something is really screwed if list is null
			originalListRef = instanceList;
			DocID = docID;
		}

		#endregion
	}
}
