/*
 * Supplies the scatter-chart view with the instances of the current rule, filtered by three
 * visibility toggles (recommended, alert, ignored) and by each instance's own filter and hide/show
 * state. A rule arrives through OnUpdate on a dockable-window update, is stored through the
 * Instances setter, and a default selection is made. The toggles, colour hints and filter hints do
 * not rebuild anything themselves; they raise UpdateChartEvent so the view re-plots and reads
 * Instances again.
 */
namespace GUI.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using GUI.HelperClasses;
    using GUI.Interface;
    using GuiFramework.RefDefinitions;

    /// <summary>
    /// This view model provides necessary data required by the view to plot the scatter graph
    /// when in "ScatterPlot view type".
    /// </summary>
    internal class InstancesScatterVM : BaseWidgetControlVM
    {
        /// <summary>
        /// Unfiltered instances as last assigned; the Instances getter filters from this on every
        /// read.
        /// </summary>
        private List<Instance> instList;

        /// <summary>
        /// It will store selected parameter for filter.
        /// </summary>
        public String SelectedParameter;

        /// <summary>
        /// recommended instance visibility
        /// </summary>
        private Boolean bRecomVisibility = true;

        /// <summary>
        /// Alert instance visibility
        /// </summary>
        private Boolean bAlertVisibility = true; 
     
        /// <summary>
        /// Ignore instance visibility
        /// </summary>
        private Boolean bIgnoreVisibility = true;     

        /// <summary>
        /// The background colour of the scatter chart.
        /// </summary>
        private Brush BackCol;

        /// <summary>
        /// Set to false when no rule or no instances are available, and to true otherwise.
        /// </summary>
        public bool ShowEmptyChart
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets or sets the background colour of the scatter chart.
        /// </summary>
        public Brush ScatterBkg
        {
            get { return this.BackCol; }
            set
            {
                this.BackCol = value;
                this.NotifyPropertyChanged("ScatterBkg");
            }
        }
        //Property for recommended instance visibility.
        public Boolean RecommendationVisibility
        {
            get
            {
                // Defaults to true, so recommended instances are shown until a toggle turns them
                // off.
                return bRecomVisibility;
            }
            set
            {
                this.bRecomVisibility = value;
                // Changing a toggle changes what the Instances getter returns, so the chart is
                // re-plotted and bindings on Instances are refreshed.
                RaiseUpdateChartEvent();
                this.NotifyPropertyChanged("Instances");
            }
        }

        //Property for Alert instance visibility.
        public Boolean AlertVisibility
        {
            get
            {
                return bAlertVisibility;
            }

            set
            {
                this.bAlertVisibility = value;
                RaiseUpdateChartEvent();

                this.NotifyPropertyChanged("Instances");
            }
        }

        //Property for Ignore instance visibility.
        public Boolean IgnoreVisibility
        {
            get
            {
                return bIgnoreVisibility;
            }

            set
            {
                this.bIgnoreVisibility = value;
                RaiseUpdateChartEvent();

                this.NotifyPropertyChanged("Instances");
            }
        }
        /// <summary>
        /// Reading returns a new list on every call, so callers never hold the stored list.
        /// </summary>
        public List<Instance> Instances
        {
            get
            {
                // Buckets are appended in a fixed order: recommended, then alert, then ignored.
                // For example, with all toggles on, the list holds every visible recommended
                // instance before any alert instance.
                List<Instance> FilteredInstance = new List<Instance>();
                // A null or empty stored list gives an empty result.
                if (instList != null && instList.Count > 0)
                {                    
                        if (RecommendationVisibility)
                        {
                            FilteredInstance.AddRange(instList.Where(item => (item.Filter == RuleFilters.Recommended) && (!item.IsIgnored) && item.IsFilteredByRF && ViewHelper.HideShowInstance(item)));
                        }
                        if (AlertVisibility)
                        {
                            FilteredInstance.AddRange(instList.Where(item => (item.Filter == RuleFilters.Alert) && !item.IsIgnored && item.IsFilteredByRF && ViewHelper.HideShowInstance(item)));
                        }
                        if (IgnoreVisibility)
                        {
                            // Ignored instances are taken whatever their Filter value. A
                            // non-ignored instance whose Filter is neither Recommended nor Alert
                            // never appears.
                            FilteredInstance.AddRange(instList.Where(item => (item.IsIgnored) && item.IsFilteredByRF && ViewHelper.HideShowInstance(item)));
                        }                    
                }
                return FilteredInstance;
            }
            set
            {
                instList = value;
                List<string> parameters = new List<string>();                

                if (instList == null)
                {
                    // A null assignment marks the chart as having no data.
                    this.ShowEmptyChart = false;
                    NotifyPropertyChanges();
                }
                else
                {
                    foreach (Instance instance in instList)
                    {
                        if (instance.FailureParameterList != null)
                        {
                            foreach (string parameter in instance.FailureParameterList)
                            {
                                if (!parameters.Contains(parameter) && parameter.Length != 0)
                                {
                                    parameters.Add(parameter);
                                }
                            }
                        }
                    }
                    
                    // Any non-null list, even an empty one, sets this to true.
                    this.ShowEmptyChart = true;
                    NotifyPropertyChanges();
                }
            }
        }

        public InstancesScatterVM()
        {
            this.instList = new List<Instance>();
            // A semi-transparent brush, with alpha 200 out of 255.
            this.BackCol = new SolidColorBrush(Color.FromArgb(200, 247, 231, 198));
            this.bRecomVisibility = true;
            this.bAlertVisibility = true;
            this.bIgnoreVisibility = true;
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Handles a dockable-window status update only when hintData has at least two entries. It
        /// expects hintData[1] to be an object array whose first entry is a Rule.
        /// </summary>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // if dockable windows were closed/opened
            if ((hint.GetHint() == HintType.NOTE_DOCKABLE_WINDOW_STATUS_UPDATE) && (hintData.GetLength(0) >= 2))
            {
                // hintdata[1] contains HashMap having key as widget type & value as widget instnace 
                Rule objRule = null;
                if (2 <= hintData.Count())
                {
                    object[] objHashData = hintData[1] as object[];
                    if (objHashData != null && 1 <= objHashData.Count())
                    {
                        objRule = objHashData[0] as Rule;
                    }
                }
                if (objRule == null || objRule.Instances == null || objRule.Instances.Count == 0)
                {
                    // The setter sets ShowEmptyChart to true for this non-null empty list. The
                    // next line must therefore run after it to leave the flag false.
                    Instances = new List<Instance>();
                    this.ShowEmptyChart = false;
                }
                else
                {
                    this.ShowEmptyChart = true;
                    Instances = objRule.Instances;
                    // Read through the getter, so this is the first instance of the filtered list.
                    // It is the first visible recommended one when recommendations are shown, not
                    // necessarily the rule's first instance.
                    Instance firstInstance = Instances.FirstOrDefault();
                    bool selected = false;
                    // Looks for a selected instance that passes the rule filter and is not the
                    // first. If one exists, the user's existing selection is kept.
                    foreach (Instance inst in Instances)
                    {
                        if ((inst.IsSelected) && (inst.IsFilteredByRF))
                        {
                            if (inst != firstInstance)
                            {
                                selected = true;
                                break;
                            }
                        }
                    }

                    // Sets the default selection on the first instance when no other qualifying
                    // instance is selected. This includes the case where only the first one is
                    // already selected.
                    if ((firstInstance != null) && (!selected))
                        firstInstance.SetSelectionFlags();
                }

                RaiseUpdateChartEvent();
            }
            else if ((hint.GetHint() == HintType.HINT_CHANGE_COLOR_TF) || (hint.GetHint() == HintType.HINT_CHANGE_COLOR) ||
                     (hint.GetHint() == HintType.HINT_FILTER_INSTANCE))
            {
                // Colour and filter changes alter only how instances are drawn or which pass
                // HideShowInstance, so a re-plot is enough.
                RaiseUpdateChartEvent();
            }
        }

        /// <summary>
        /// An event to alert the view that it has to re-plot the scatter chart.
        /// </summary>
        public event EventHandler UpdateChartEvent;
        public void RaiseUpdateChartEvent()
        {
            // Without subscribers, raising the event does nothing.
            if (UpdateChartEvent != null)
                this.UpdateChartEvent.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Raises change notices for FailParamList and AreMultipleFailParamsAvailable, which this
        /// class does not define, alongside Instances.
        /// </summary>
        private void NotifyPropertyChanges()
        {
            this.NotifyPropertyChanged("AreMultipleFailParamsAvailable");
            this.NotifyPropertyChanged("FailParamList");
            this.NotifyPropertyChanged("Instances");
        }
    }
}
