/*
 * Plots each instance from an InstancesScatterVM as a point on a Windows Forms Chart hosted in a
 * WindowsFormsHost, with X the instance number and Y the deviation for the selected parameter, and
 * lets the user pick points by dragging a box. When the view model raises UpdateChartEvent,
 * OnUpdateChartEventHandler clears the first series, refills it and colors each point from its
 * instance's state. A left-button drag records the press and release pixels, draws an orange
 * rectangle, converts the corners to axis values on the chart cursors, and OnSelectionRangeChanged
 * then gathers the enclosed points into listSelectedDataPoints. That handler updates the
 * instances' selection flags, sends hints to the widget manager and shows the options window near
 * the press point. The first Loaded event builds and styles the chart once and then swaps itself
 * for a handler that only redraws.
 */
namespace GUI.View
{
    using System;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Windows.Forms.Integration;

    using GUI.HelperClasses;
    using GUI.Interface;
    using GUI.ViewModels;

    using GuiFramework;
    using GuiFramework.RefDefinitions;

    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using System.Drawing;
    using WinFormsPics = System.Windows.Forms;
    using Point = System.Drawing.Point;
    using Color = System.Drawing.Color;
    using SystemColors = System.Drawing.SystemColors;
    using Cursor = System.Windows.Forms.Cursor;

    /// <summary>
    /// Interaction logic for InstancesScatter.xaml
    /// </summary>
    public partial class InstancesScatter : BaseChartControl
    {
        #region Member Variables

        /// <summary>
        /// MouseDown Location
        /// </summary>
        private Point mouseDownLoc = Point.Empty;

        /// <summary>
        /// MouseUp Location.
        /// </summary>
        private Point mouseUpLoc = Point.Empty;

        /// <summary>
        /// Mouse Down Pointer Location.
        /// </summary>
        private Point mouseDownPointer = Point.Empty;

        /// <summary>
        /// Mouse Up Pointer Location.
        /// </summary>
        private Point mouseUpPointer = Point.Empty;

        /// <summary>
        /// Color indicates selected instance color.
        /// </summary>
        private Color selColor = SystemColors.Highlight;

        /// <summary>
        /// Color indicates Ignored instance color.
        /// </summary>
        private Color ignoredInstanceColor = Color.Gray;

        /// <summary>
        /// Color indicates Failed instance color.
        /// </summary>
        private Color failedInstanceColor = Color.Red;

        /// <summary>
        /// Color indicates  Warning instance color.
        /// </summary>
        private Color WarningInstanceColor = Color.Orange;

        /// <summary>
        /// Color indicates Auto-Ignored instance color.
        /// </summary>
        private Color AutoIgnoredInstanceColor = Color.Green;

        /// <summary>
        /// Instance Scatter series.
        /// </summary>
        private Series seriesOfChart;

        /// <summary>
        /// Instance Option Windows.
        /// </summary>
        private InstanceOptions optionsWindow;

        /// <summary>
        /// BTS List for saving the BTS data points on Scatter plot chart.
        /// </summary>
        private List<DataPoint> listSelectedDataPoints;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InstancesScatter"/> class.
        /// </summary>
        /// <param name="docID">The document ID.</param>
        /// <param name="strTitle">The title.</param>
        /// <param name="parentWnd">The parent window.</param>
        /// <param name="wdWorkflow">The widget workflow.</param>
        /// <param name="wdCategory">The widget category.</param>
        /// <param name="wdType">The type.</param>
        /// <param name="inViewModel">View model of the view</param>
        public InstancesScatter(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            // Builds the XAML content, including the WindowsFormsHost whose Chart child
            // GetChartObject looks up on every call.
            InitializeComponent();

            // One options window per control, tied to the same document ID; it stays hidden until
            // a selection of at least one point calls ShowInstanceOptionsPanel.
            this.optionsWindow = new InstanceOptions(DocID);
            WidgetManager manager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            // The theme is applied only when a widget manager exists for this document; otherwise
            // the window keeps its default look.
            if (manager != null)
            {
                ViewUtilities.ApplyThemeToChildWindow(this.optionsWindow, manager.AppMainWindow);
            }

            this.optionsWindow.Visibility = Visibility.Hidden;

            // This first-load handler removes itself after one run and subscribes
            // OnInstanceScatterShowing in its place, so chart initialization happens once and
            // later loads only redraw.
            this.Loaded += new RoutedEventHandler(OnInstancesScatterFirstLoaded);
            this.Unloaded += InstancesScatter_Unloaded;

            this.Title = GUI.Properties.Resources.TitleScatterPlot;

            //Creating BTS List for saving the data points from Scatter Plot chart
            this.listSelectedDataPoints = new List<DataPoint>();

            // The chart is refilled only through this subscription; if the view model is of
            // another type, no update event ever reaches the chart.
            InstancesScatterVM objScatterVM = inViewModel as InstancesScatterVM;
            if (objScatterVM != null)
            {
                objScatterVM.UpdateChartEvent += new global::System.EventHandler(this.OnUpdateChartEventHandler);
            }

            Log.WriteLog(LogCategory.INFORMATION, "ScatterPlot object construction is sucessful");
            
        }

        #endregion Constructor

        #region Event Handlers'

        /// <summary>
        /// Handles the Unloaded event of the InstancesScatter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void InstancesScatter_Unloaded(object sender, RoutedEventArgs e)
        {
            // Resetting the screen press position makes the next ShowInstanceOptionsPanel fall
            // back to the current cursor position instead of a stale location from before the
            // unload.
            this.optionsWindow.Visibility = Visibility.Hidden;
            this.mouseDownPointer = Point.Empty;
            this.mouseUpPointer = Point.Empty;
        }

        #endregion Event Handlers'

        #region Private Methods

        /// <summary>
        /// Initialize the windows forms chart object
        /// </summary>
        private void InitializeChartObject()
        {
            // Any exception while locating or styling the chart is logged and swallowed, leaving
            // the control without a styled chart but still loaded.
            try
            {
                Chart chart = null;
                WindowsFormsHost objWinformHost = (WindowsFormsHost)ViewUtilities.FindChild(this, typeof(WindowsFormsHost));
                // Height in pixels held back from the host's height for the Windows Forms control.
                double dCtrlHeight = 20;
                if (objWinformHost != null)
                {
                    double dHostAvailHeight = objWinformHost.ActualHeight;
                    // The reserve is subtracted only when the host has a nonzero height. Example:
                    // a host 300 high gives 280, while a host not yet measured (0) stays 0 rather
                    // than becoming -20.
                    if (Math.Abs(dHostAvailHeight - 0) >= Constants.FloatValCompareTolerance)
                    {
                        dHostAvailHeight = dHostAvailHeight - dCtrlHeight;
                    }

                    dWinformCtrlHeight = dHostAvailHeight;
                    chart = GetChartObject();

                    // Clicking outside the hosted chart hides any open options window; because
                    // initialization runs once, this handler is attached once.
                    objWinformHost.LostFocus += new RoutedEventHandler(objWinformHost_LostFocus);
                }
                else
                {
                    Log.WriteLog(
                        LogCategory.VALIDATION,
                        "ScatterPlot's WindowsFormHost object is null.");
                }

                // The chart is null when no host was found or the host's child is not a Chart;
                // styling is skipped in both cases.
                if (chart == null)
                {
                    Log.WriteLog(
                            LogCategory.VALIDATION,
                            "ScatterPlot chart object is null.");
                    return;
                }

                ApplyStylesToChart(chart);
            }
            catch (Exception argEx)
            {
                Log.WriteLog(argEx, "Exception occured in initializing ScatterPlot chart");
            }
        }

        /// <summary>
        /// Handles the LostFocus event of the chart host object.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void objWinformHost_LostFocus(object sender, RoutedEventArgs e)
        {
            if (optionsWindow != null)
            {
                optionsWindow.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Applies the Grid Style.
        /// </summary>
        /// <param name="scatterChart">The scatter chart.</param>
        private void ApplyStylesToChart(Chart scatterChart)
        {
            // Called both at initialization and at the start of every chart update, so every
            // setting below must be safe to apply repeatedly.
            if (scatterChart == null)
            {
                return;
            }

            try
            {
                scatterChart.Legends.Clear(); // remove any default legends
                ChartArea scatterChartArea = scatterChart.ChartAreas["ChartArea1"];
                if (scatterChartArea != null)
                {
                    // The deviation series is created only when the chart has none, so repeated
                    // styling never adds a second series.
                    if (scatterChart.Series.Count <= 0)
                    {
                        CreateInstanceDeviationSeries(scatterChart);
                    }

                    // Letting the Y axis start away from zero lets its range follow the plotted
                    // deviations instead of always including zero.
                    scatterChartArea.AxisY.StripLines.Clear();
                    scatterChartArea.AxisY.MajorGrid.Enabled = scatterChartArea.AxisX.MajorGrid.Enabled = false;
                    scatterChartArea.AxisY.IsStartedFromZero = false;

                    // UI - Rubber band selection mode
                    scatterChartArea.CursorY.AutoScroll = scatterChartArea.CursorX.AutoScroll = true;
                    // The built-in selection fill is made invisible; the only visible selection
                    // band is the orange rectangle drawn by the mouse-move and mouse-up handlers.
                    scatterChartArea.CursorY.SelectionColor = scatterChartArea.CursorX.SelectionColor = Color.Transparent; 
                    scatterChartArea.CursorX.IsUserSelectionEnabled = scatterChartArea.CursorY.IsUserSelectionEnabled = true;
                    // Cursor lines stay hidden while range selection stays on, so the chart
                    // cursors only carry the selection start and end values written by
                    // FillStartEndPoints.
                    scatterChartArea.CursorX.IsUserEnabled = scatterChartArea.CursorY.IsUserEnabled = false;
                    // A tiny cursor step keeps selection bounds close to the exact converted
                    // values; with a step of 1, for example, an edge at 3.4 could snap to 3.
                    scatterChartArea.CursorY.Interval = scatterChartArea.CursorX.Interval = 0.0000001;

                    // Disable Zoom
                    scatterChartArea.AxisX.ScaleView.Zoomable = scatterChartArea.AxisY.ScaleView.Zoomable = false;
                    scatterChartArea.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;

                    base.AssignChartColor(scatterChart);
                }
                else
                {
                    Log.WriteLog(
                       LogCategory.VALIDATION,
                       "ScatterPlot Chart Area is NULL.");
                }
            }
            catch (Exception argEx)
            {
                Log.WriteLog(argEx, "Exception occured in applying styles to ScatterPlot chart");
            }
        }

        /// <summary>
        /// Creates the Series required for Instance Deviation data.
        /// </summary>
        /// <param name="scatterChart">The chart object.</param>
        private void CreateInstanceDeviationSeries(Chart scatterChart)
        {
            if (scatterChart == null)
            {
                return;
            }

            //Adding series for instance deviation.
            this.seriesOfChart = scatterChart.Series.Add("InstanceDeviation");
            this.seriesOfChart.ChartType = SeriesChartType.Point;
            // Points are added one by one by the update handler; this member name only takes
            // effect if the series is data-bound.
            this.seriesOfChart.YValueMembers = "Deviation";

            Log.WriteLog(LogCategory.INFORMATION, "InstanceDeviation Series has been added in ScatterPlot");
        }

        /// <summary>
        /// Gets the chart object.
        /// </summary>
        /// <returns>The chart object.</returns>
        private Chart GetChartObject()
        {
            Chart scatterChart = null;
            // Searches the visual tree on every call instead of caching, so the result follows
            // whatever Chart the host currently holds, or null if none.
            WindowsFormsHost objWinformHost = (WindowsFormsHost)ViewUtilities.FindChild(this, typeof(WindowsFormsHost));
            if (objWinformHost != null)
            {
                scatterChart = objWinformHost.Child as Chart;
            }

            return scatterChart;
        }

        /// <summary>
        /// Clears the chart, removes all points and strip lines.
        /// </summary>
        private void ClearChart()
        {
            Chart scatterChart = this.GetChartObject();
            if (scatterChart == null)
            {
                return;
            }

            if (scatterChart.Series != null && scatterChart.Series.Count > 0)
            {
                // Only the first series is cleared, since it is the only one this control creates;
                // strip lines and the Y title are reset as well.
                scatterChart.Series[0].Points.Clear();
            }

            if (scatterChart.ChartAreas != null)
            {
                ChartArea scatterChartArea = scatterChart.ChartAreas["ChartArea1"];
                if (scatterChartArea != null)
                {
                    scatterChartArea.AxisY.StripLines.Clear();
                    scatterChartArea.AxisY.Title = "";
                }
            }
        }

        /// <summary>
        /// Sets the data point color.
        /// </summary>
        private void SetDataPointColor(bool isPointsSelected)
        {
           // Recolors every point of the first series. With isPointsSelected true, points in
           // listSelectedDataPoints get the highlight color directly; all others, and every point
           // when false, take their color from the matching instance.
           Chart scatterChart = this.GetChartObject();

            if (scatterChart == null || scatterChart.Series == null)
            {
                return;
            }

            // Get instance collection
            InstancesScatterVM instViewModel = viewModel as InstancesScatterVM;
            if (instViewModel == null)
            {
                return;
            }
            
           
            if (scatterChart.Series != null && scatterChart.Series.Count > 0)
            {
                foreach (DataPoint dp in scatterChart.Series[Constants.ZeroIndex].Points)
                {
                    // Even when this flag is false, SetScatterInstanceColor still highlights
                    // points found in listSelectedDataPoints.
                    if (isPointsSelected)
                    {
                        if (listSelectedDataPoints.Contains(dp))
                        {
                            dp.Color = this.selColor;
                            continue;
                        }
                    }

                    // The transparent placeholder added for an empty chart has no Tag, so it must
                    // be skipped before Tag.ToString is called below.
                    if (dp.IsEmpty)
                    {
                        continue;
                    }

                    // Points are matched to instances by comparing the point's Tag with
                    // InstanceID; this is a linear search per point, so the cost grows with points
                    // times instances.
                    Instance inst_obj =
                     instViewModel.Instances.Where(inst => inst.InstanceID == dp.Tag.ToString()).FirstOrDefault();
                    if (inst_obj != null)
                    {
                        SetScatterInstanceColor(dp, ref inst_obj);
                    }
                }
            }
        }

        #endregion

        #region Public Method
        
        /// <summary>
        /// Handles the event by updating the chart
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void OnUpdateChartEventHandler(object sender, EventArgs e)
        {
            try
            {
                InstancesScatterVM scatterVM = this.viewModel as InstancesScatterVM;
                int instanceCount = scatterVM.Instances == null ? 0 : scatterVM.Instances.Count;
                Log.WriteLog(
                    LogCategory.INFORMATION,
                    string.Format("ScatterPlot update event handler invoked for {0} instances", instanceCount));

                // Without a view model or an instance list, the chart keeps whatever it last
                // showed.
                if ((scatterVM == null) || (scatterVM.Instances == null))
                {
                    return;
                }

                Chart scatterChart = this.GetChartObject();
                if (scatterChart == null)
                {
                    Log.WriteLog(
                    LogCategory.INFORMATION,
                    "ScatterPlot Chart object initialization failed");
                    return;
                }

                Log.WriteLog(LogCategory.INFORMATION, "ScatterPlot Chart object created");

                // Styling runs before clearing so a missing series is recreated and the area's
                // settings are reapplied on every update.
                this.ApplyStylesToChart(scatterChart);
                ChartArea chartArea = scatterChart.ChartAreas["ChartArea1"];
                if (chartArea == null)
                {
                    return;
                }

                // Hide Y-Axis labels for All option which is, List of failed parameter and secondary parameter.
                if (scatterVM.SelectedParameter == GUI.Properties.Resources.InstanceFilterAllOption)
                {
                    chartArea.AxisY.LabelStyle.Enabled = false;
                }
                else
                {
                    chartArea.AxisY.LabelStyle.Enabled = true;
                }

                // Clears old points and the Y title; the titles are set again just below, so this
                // must come before them.
                ClearChart();

                Log.WriteLog(LogCategory.INFORMATION, string.Format("Applied styles and labels to ScatterPlot Chart area." + 
                    "                                            Instances are filtered based on {0} Parameter.", scatterVM.SelectedParameter));

                //Recreate series if it is missing
                if (scatterChart.Series.Count <= 0)
                {
                    CreateInstanceDeviationSeries(scatterChart);
                }

                chartArea.AxisX.Title = GUI.Properties.Resources.ScatterPlotXaxisTitle;
                chartArea.AxisY.Title = "";
                // The Y title names the selected parameter only when one specific parameter is
                // chosen; for All or an empty selection it stays blank.
                if (!string.IsNullOrEmpty(scatterVM.SelectedParameter)
                    && scatterVM.SelectedParameter != GUI.Properties.Resources.InstanceFilterAllOption)
                {
                    chartArea.AxisY.Title = scatterVM.SelectedParameter;
                }

                Log.WriteLog(LogCategory.INFORMATION, string.Format("ScatterPlot Axis X Title = {0}", chartArea.AxisX.Title));
                Log.WriteLog(LogCategory.INFORMATION, string.Format("ScatterPlot Axis Y Title = {0}", chartArea.AxisY.Title));

                List<Instance> filteredInstanceCollection = null;

                // Filter the Instance Collection for "All" option which is, List of failed parameter and secondary parameter.
                if (scatterVM.SelectedParameter != null
                    && scatterVM.SelectedParameter != GUI.Properties.Resources.InstanceFilterAllOption)
                {
                    // For a specific parameter, only instances whose failure parameter list
                    // contains it are plotted; for All or a null selection the view model's whole
                    // list is used.
                    filteredInstanceCollection =
                        scatterVM.Instances.Where(item => item.FailureParameterList.Contains(scatterVM.SelectedParameter))
                        .ToList();
                }
                else
                {
                    filteredInstanceCollection = scatterVM.Instances;
                }

                Log.WriteLog(LogCategory.INFORMATION, "Number of instances to be plotted in ScatterPlot = " + filteredInstanceCollection.Count.ToString());

                int selFailedParamIndex = -1;
                foreach (Instance instance in filteredInstanceCollection)
                {
                    // The position of the selected parameter in this instance's failure list picks
                    // the matching entry in its Deviation list. Example: list [A, B], Deviation
                    // [0.5, 1.2], selected B gives index 1 and Y = 1.2.
                    selFailedParamIndex = instance.FailureParameterList.IndexOf(scatterVM.SelectedParameter);
                    Log.WriteLog(LogCategory.INFORMATION, string.Format("ScatterPlot Instance FailureParameter Index = {0}", selFailedParamIndex.ToString()));

                    // Y stays 0 when the instance has no deviations or its failure list lacks the
                    // selected text, as with the All option unless a list contains that text.
                    double deviation = 0.0;
                    if (instance.Deviation != null &&
                        instance.Deviation.Count != 0 &&
                        selFailedParamIndex != -1)
                    {
                        deviation = instance.Deviation[selFailedParamIndex];
                    }

                    // X is the instance number, so points run left to right in instance order.
                    using (DataPoint dp = new DataPoint((double)instance.InstanceNumber, deviation))
                    {
                        Log.WriteLog(LogCategory.INFORMATION, string.Format("ScatterPlot Datapoint created for Instance: {0} with deviation value as {1}.", instance.InstanceDisplayName, deviation));
                        // The instance ID in Tag is the only link from a point back to its
                        // instance, used by every color and selection lookup in this control.
                        dp.Tag = instance.InstanceID;
                        dp.ToolTip = instance.InstanceDisplayName;
                        if (scatterChart.Series.Count > 0)
                        {
                            scatterChart.Series[Constants.ZeroIndex].Points.Add(dp);
                        }
                    }
                }

                if (scatterChart.Series.Count > 0)
                {
                    Log.WriteLog(LogCategory.INFORMATION, "ScatterPlot has empty graph. One empty point is being added. ShowEmptyChart property is set to: " + scatterVM.ShowEmptyChart.ToString());
                    // When ShowEmptyChart is set and nothing was plotted, one empty, transparent
                    // point is placed at the axis minima, so the series has a point but no marker
                    // is visible.
                    if (scatterVM.ShowEmptyChart && scatterChart.Series[Constants.ZeroIndex].Points.Count <= 0)
                    {
                        DataPointCollection chartPoints = scatterChart.Series[Constants.ZeroIndex].Points;
                        DataPoint emptyPointDataPoint = new DataPoint();
                        emptyPointDataPoint.IsEmpty = true;
                        emptyPointDataPoint.YValues = new double[] { chartArea.AxisY.Minimum };
                        emptyPointDataPoint.XValue = chartArea.AxisX.Minimum;
                        emptyPointDataPoint.Color = Color.Transparent;
                        chartPoints.Add(emptyPointDataPoint);
                    }
                }

                // Colors come from the instances' own flags (selected, ignored, auto-ignored,
                // alert, failed) after every refill.
                this.SetDataPointColor(false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Below Exception occured in updating ScatterPlot: ");
            }
        }

        
        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for updating chart
        /// This function is subscribed from view model as behavior specified
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void OnInstanceScatterShowing(object sender, RoutedEventArgs e)
        {
            // Every load after the first only redraws from the view model's current data.
            this.OnUpdateChartEventHandler(sender, e);
        }

        /// <summary>
        /// Raised when the Data is loaded in ControlChart for the First time.
        /// </summary>
        /// <param name="sender">Object Sender.</param>
        /// <param name="e">Routed Event Arguments.</param>
        private void OnInstancesScatterFirstLoaded(object sender, RoutedEventArgs e)
        {
            // Runs at load time, when the host has been laid out and has an actual height for
            // InitializeChartObject to use.
            InitializeChartObject();
            InstancesScatterVM scatterVM = this.viewModel as InstancesScatterVM;
            // Raising the view model's update event reaches OnUpdateChartEventHandler through the
            // constructor's subscription and fills the chart.
            if(scatterVM != null)
                scatterVM.RaiseUpdateChartEvent();
        
            // update the first time.
            scatterVM.RaiseUpdateChartEvent();
            // Swapping the handler makes chart initialization and the LostFocus subscription
            // happen only once per control.
            this.Loaded -= OnInstancesScatterFirstLoaded;
            this.Loaded += new RoutedEventHandler(OnInstanceScatterShowing);
            Log.WriteLog(LogCategory.INFORMATION, "ScatterPlot loading is sucessful");
        }

        /// <summary>
        /// Called when the user selects a range on the graph
        /// </summary>
        /// <param name="scatterchart">The scatterchart.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataVisualization.Charting.CursorEventArgs" /> instance containing the event data.</param>
        private void OnSelectionRangeChanged(Chart scatterchart, CursorEventArgs e)
        {
            // Called by FillStartEndPoints after it has written the selection's corner values, in
            // axis units, into the area's X and Y cursors.
            if (scatterchart == null)
            {
                return;
            }

            GUIApp objApp = GUIApp.GetGuiAppInstance();
            if (objApp == null)
            {
                return;
            }

            WidgetManager widgetManager = objApp.GetWidgetManager(DocID);
            if (widgetManager == null)
            {
                return;
            }

            // e holds the press and release pixel X values, so this branch runs when both share a
            // pixel column. The cursor selection is then widened. Example: a click at X 5, Y 1.0
            // selects X 4.75 to 5.25 and Y 0.975 to 1.025.
            if (e.NewSelectionEnd == e.NewSelectionStart)
            {
                e.ChartArea.CursorX.SelectionStart -= 0.25;
                e.ChartArea.CursorY.SelectionStart -= 0.025;
                e.ChartArea.CursorX.SelectionEnd += 0.25;
                e.ChartArea.CursorY.SelectionEnd += 0.025;
            }

            Series series = null;
            if (scatterchart.Series.Count > 0)
            {
                series = scatterchart.Series[Constants.ZeroIndex];
            }


            double Ymin = 0;
            double Ymax = 0;
            double Xmax = 0;
            double Xmin = 0;


            // Start and end are put in order so a drag in any direction works. Example: a drag
            // from X 8 back to X 3 gives Xmin 3 and Xmax 8.
            if (e.ChartArea.CursorX.SelectionStart < e.ChartArea.CursorX.SelectionEnd)
            {
                Xmax = e.ChartArea.CursorX.SelectionEnd;
                Xmin = e.ChartArea.CursorX.SelectionStart;
            }
            else
            {
                Xmin = e.ChartArea.CursorX.SelectionEnd;
                Xmax = e.ChartArea.CursorX.SelectionStart;
            }

            if (e.ChartArea.CursorY.SelectionStart < e.ChartArea.CursorY.SelectionEnd)
            {
                Ymax = e.ChartArea.CursorY.SelectionEnd;
                Ymin = e.ChartArea.CursorY.SelectionStart;
            }
            else
            {
                Ymin = e.ChartArea.CursorY.SelectionEnd;
                Ymax = e.ChartArea.CursorY.SelectionStart;
            }

            if (series != null)
            {
                if (series.Points != null)
                {
                    if (series.Points.Count != 0)
                    {
                        // A point is selected when both its X and its first Y value lie inside the
                        // box, edges included; the empty placeholder point is never selected.
                        listSelectedDataPoints = (from DataPoint item in series.Points
                                                  where !item.IsEmpty
                                                      && item.XValue >= Xmin
                                                      && item.YValues[0] >= Ymin
                                                      && item.XValue <= Xmax
                                                      && item.YValues[0] <= Ymax
                                                  select item).ToList();
                    }
                    else
                    {
                        listSelectedDataPoints = (from DataPoint item in series.Points
                                                  where !item.IsEmpty
                                                      && item.YValues[0] >= Ymin
                                                      && item.YValues[0] <= Ymax
                                                  select item).ToList();
                    }
                }
            }

            // Clear Analysis Current View
            widgetManager.OnUpdate(new Hint(HintType.TX_HINT_ANALYSIS_VIEW_CONTENT_CLEAR));
            this.ClearInstanceSelection();

            // Starts from an empty list so the loop below finds no instances when the view model
            // is missing.
            List<Instance> instanceCollection = new List<Instance>();
            InstancesScatterVM scatterVM = this.viewModel as InstancesScatterVM;
            if (scatterVM != null)
            {
                instanceCollection = scatterVM.Instances;
            }

            // clear selected instances from instances list.
            if (listSelectedDataPoints != null
                && listSelectedDataPoints.Count() > Constants.ZeroIndex)
            {
                if (instanceCollection != null
                    && instanceCollection.Count() > Constants.ZeroIndex)
                {
                    foreach (Instance item in instanceCollection)
                    {
                        // clear Down Range marked flag
                        item.ClearSelection(true);
                    }
                }
            }

            // Instance IDs and rule IDs are collected in step, so entry n of each list belongs to
            // the same selected instance.
            List<string> lstSelInstanceIDs = new List<string>();
            List<int> lstSelRuleIDs = new List<int>();
            // The first selected instance sets the helper text; a later instance whose tooltip
            // differs from that text turns it into the "NAN" marker, which then stays and is
            // blanked below. One instance keeps its own text; a mixed selection shows none.
            string displayText = "";
            foreach (DataPoint dp in listSelectedDataPoints)
            {
                Instance objInstance =
                    instanceCollection.Where(inst => inst.InstanceID == dp.Tag.ToString()).FirstOrDefault();
                if (objInstance != null)
                {
                    objInstance.SetSelectionFlags();
                    objInstance.IsSelectedByScatter = true;

                    lstSelInstanceIDs.Add(objInstance.InstanceID);
                    lstSelRuleIDs.Add(objInstance.RuleID);
                    if (displayText.Length == 0)
                    {
                        // An unanalyzed instance shows the unanalyzed-details message instead of
                        // its additional information.
                        if (objInstance.IsUnanalyzed)
                        {
                            displayText = GUI.Properties.Resources.UnanalysedInstanceDetailsMsg;
                        }
                        else
                        {
                            displayText = UtilityHelper.GetInstanceAdditionalInfo(objInstance);
                        }
                    }
                    else if (displayText.CompareTo("NAN") != 0
                        && displayText.CompareTo(objInstance.InstanceToolTip) != 0)
                    {
                        displayText = "NAN";
                    }
                }
            }

            if (displayText.CompareTo("NAN") == 0)
            {
                displayText = "";
            }

            // Colors will be changed whether the datapoint is selected in the list.
            this.SetDataPointColor(true); // true since points are selected based on any mutliple selection

            scatterchart.HitTest(0, 0, false, ChartElementType.DataPoint);
            // The options window opens only when the box caught at least one point; the widget
            // manager hints below are sent either way.
            if (listSelectedDataPoints != null
                && listSelectedDataPoints.Count() > Constants.ZeroIndex)
            {
                this.ShowInstanceOptionsPanel();
            }

            // Marks the selected rows in other views by ID and rule ID, then sends the helper
            // text, which is empty for a mixed selection.
            widgetManager.OnUpdate(
                    new Hint(HintType.TX_HINT_MARK_INSTANCES_ACTIVE_ROW), lstSelInstanceIDs, lstSelRuleIDs, false);
            widgetManager.OnUpdate(
                new Hint(HintType.TX_HINT_CHANGE_HELPER_OBJECTS_TEXTS), displayText, Properties.Resources.LabelFailedInstanceDesc);
        }

        /// <summary>
        /// Handles the Mouse Down event on the Scatter chart.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs" /> instance containing the event data.</param>
        private void OnChartMouseDown(object sender, WinFormsPics.MouseEventArgs e)
        {
            // e.Location is in chart client pixels, used to draw the box and convert it to axis
            // values; Cursor.Position is in screen pixels, used only to place the options window.
            this.mouseDownLoc = e.Location;
            this.mouseDownPointer.X = System.Windows.Forms.Cursor.Position.X;
            this.mouseDownPointer.Y = System.Windows.Forms.Cursor.Position.Y;

            // Each new press hides the options window left open by an earlier selection.
            optionsWindow.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Handles the Mouse Move event on the Scatter chart.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs" /> instance containing the event data.</param>
        private void OnChartMouseMove(object sender, WinFormsPics.MouseEventArgs e)
        {
            //selectionMode Changed
            if (e.Button == WinFormsPics.MouseButtons.Left)
            {
                // While the left button is held, the release point follows the mouse so the
                // rectangle tracks the drag.
                mouseUpLoc = e.Location;
                Chart chart = this.GetChartObject();
                if (chart == null)
                {
                    return;
                }

                // Refresh repaints the chart and erases the rectangle drawn on the previous move;
                // the new one is then drawn on top and is not kept by the chart.
                chart.Refresh();
                using (System.Drawing.Graphics g = chart.CreateGraphics())
                {
                    g.DrawRectangle(System.Drawing.Pens.Orange, GetRectangle(ref mouseDownLoc, ref mouseUpLoc));
                }
            }
        }

        /// <summary>
        /// Vaildates the points.
        /// </summary>
        /// <param name="ptPoint">The point.</param>
        private void VaildatePoints(ref Point ptPoint)
        {
            // Clamps a pixel point to the rectangle spanned by the axes' minimum and maximum pixel
            // positions, changing the caller's point in place.
            Chart chart = this.GetChartObject();
            if (chart == null)
            {
                return;
            }

            ChartArea chartArea = chart.ChartAreas[0];
            if (chartArea != null)
            {
                int iXMinValue = (int)chartArea.AxisX.ValueToPixelPosition(chartArea.AxisX.Minimum), iXMaxValue = (int)chartArea.AxisX.ValueToPixelPosition(chartArea.AxisX.Maximum);
                // Pixel Y grows downward, so the Y axis maximum maps to the smaller, top pixel and
                // the minimum to the larger, bottom pixel.
                int iYMaxValue = (int)chartArea.AxisY.ValueToPixelPosition(chartArea.AxisY.Maximum), iYMinValue = (int)chartArea.AxisY.ValueToPixelPosition(chartArea.AxisY.Minimum);
                if (ptPoint.X < iXMinValue)
                {
                    ptPoint.X = iXMinValue;
                }
                else if (ptPoint.X > iXMaxValue)
                {
                    // Past the right end, the point goes to the pixel of the axis maximum.
                    // Example: with the maximum at pixel 450, X 500 becomes 450.
                    ptPoint.X = iXMaxValue;
                }
                // Above the plot's top edge the point is moved down to it; below the bottom edge
                // it is moved up to it. Example: with the top at pixel 20, Y 5 becomes 20.
                if (ptPoint.Y < iYMaxValue)
                {
                    ptPoint.Y = iYMaxValue;
                }
                else if (ptPoint.Y > iYMinValue)
                {
                    ptPoint.Y = iYMinValue;
                }
            }
        }

        /// <summary>
        /// Gets the rectangle.
        /// </summary>
        /// <param name="p1">The point1.</param>
        /// <param name="p2">The point2.</param>
        /// <returns>A value of type Rectangle</returns>
        private System.Drawing.Rectangle GetRectangle(ref Point p1, ref Point p2)
        {
            // The points are passed by reference, so the mouse fields handed in by the callers are
            // themselves clamped to the plot area before FillStartEndPoints reads them.
            VaildatePoints(ref p1);
            VaildatePoints(ref p2);
            // Builds the rectangle from the smaller coordinates and the absolute differences.
            // Example: (100, 50) and (40, 120) give left 40, top 50, width 60, height 70.
            return new System.Drawing.Rectangle(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y));
        }

        /// <summary>
        /// Sets the Colors for scatter plot
        /// </summary>
        /// <param name="dp">The data point.</param>
        /// <param name="objInstance">The instance.</param>
        private void SetScatterInstanceColor(DataPoint dp, ref Instance objInstance)
        {
            // Colors are chosen in priority order: selected, ignored, auto-ignored, alert, then
            // failed. Example: an ignored instance inside the current selection is drawn in the
            // highlight color.
            if (objInstance != null)
            {
                    if (objInstance.IsSelected || listSelectedDataPoints.Contains(dp))
                    {
                        dp.Color = this.selColor;
                    }
                    else if (objInstance.IsIgnored)
                    {
                        dp.Color = this.ignoredInstanceColor;
                    }
                    else if (objInstance.IsAutoIgnored)
                    {
                        dp.Color = this.AutoIgnoredInstanceColor;
                    }
                    else if (objInstance.Filter == RuleFilters.Alert)
                    {
                        dp.Color = this.WarningInstanceColor;
                    }
                    else
                    {
                        dp.Color = this.failedInstanceColor;
                    }
            }
        }

        /// <summary>
        /// Raised while releasing mouse key (left key - selection mode)
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The arguments</param>
        private void OnMouseUpHandler(object sender, WinFormsPics.MouseEventArgs e)
        {
            // Records the release in both chart pixels and screen pixels before the final
            // rectangle is drawn.
            mouseUpLoc = e.Location;
            mouseUpPointer.X = System.Windows.Forms.Cursor.Position.X;
            mouseUpPointer.Y = System.Windows.Forms.Cursor.Position.Y;
            Chart thisChart = this.GetChartObject();
            if (thisChart == null)
            {
                return;
            }
            // Drawing through GetRectangle also clamps mouseDownLoc and mouseUpLoc to the plot
            // area, so the conversion that follows uses points inside it.
            using (System.Drawing.Graphics g = thisChart.CreateGraphics())
            {
                g.DrawRectangle(System.Drawing.Pens.Orange, GetRectangle(ref mouseDownLoc, ref mouseUpLoc));
            }

            // Converts the clamped press and release points into a cursor selection and runs the
            // selection logic.
            FillStartEndPoints();
            InstancesScatterVM objBoxplotVM = this.viewModel as InstancesScatterVM;
            if (objBoxplotVM == null || thisChart == null || thisChart.Series == null)
            {
                return;
            }

            if (thisChart.Series.Count > 0)
            {
                // After selection, each non-empty point is recolored from its instance's flags and
                // from listSelectedDataPoints.
                foreach (DataPoint dp in thisChart.Series[Constants.ZeroIndex].Points)
                {
                    if (dp.IsEmpty)
                    {
                        continue;
                    }

                    Instance inst_obj =
                     objBoxplotVM.Instances.Where(inst => inst.InstanceID == dp.Tag.ToString()).FirstOrDefault() as Instance;
                    if (inst_obj != null)
                    {
                        SetScatterInstanceColor(dp, ref inst_obj);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the axis values at the specified point when it lies within the plotting area
        /// </summary>
        /// <param name="scatterChart">The chart.</param>
        /// <param name="e">The point.</param>
        /// <param name="xdataPoint">The x value.</param>
        /// <param name="ydataPoint">The y value.</param>
        private bool GetDataPointNear(ref Chart scatterChart, Point e, ref double xdataPoint, ref double ydataPoint)
        {
            // Converts a pixel to X and Y axis values only when the pixel lies over the plotting
            // area; otherwise the reference values are left as they were.
            HitTestResult[] hitTestResults = scatterChart.HitTest(e.X, e.Y, false, ChartElementType.PlottingArea);
            foreach (HitTestResult element in hitTestResults)
            {
                if (element.ChartElementType == ChartElementType.PlottingArea)
                {
                    xdataPoint = scatterChart.ChartAreas[0].AxisX.PixelPositionToValue(e.X);
                    ydataPoint = scatterChart.ChartAreas[0].AxisY.PixelPositionToValue(e.Y);
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the start end points.
        /// </summary>
        private void FillStartEndPoints()
        {
            Chart thisChart = this.GetChartObject();
            if (thisChart == null)
            {
                return;
            }

            double dYMousePos = 0;
            double dXMousePos = 0;

            ChartArea chartArea = thisChart.ChartAreas[0];
            if (chartArea == null)
            {
                return;
            }

            // These event arguments carry the press and release pixel X values, which
            // OnSelectionRangeChanged compares to detect a click with no horizontal drag.
            CursorEventArgs argCross = new CursorEventArgs(chartArea, chartArea.AxisX, mouseDownLoc.X, mouseUpLoc.X);
            if (argCross != null)
            {
                if (!GetDataPointNear(ref thisChart, new Point(mouseDownLoc.X, mouseDownLoc.Y), ref dXMousePos, ref dYMousePos))
                {
                    return;
                }
                // The press point becomes the selection start and the release point its end,
                // written to the chart cursors that OnSelectionRangeChanged reads.
                chartArea.CursorX.SelectionStart = dXMousePos;
                chartArea.CursorY.SelectionStart = dYMousePos;

                if (!GetDataPointNear(ref thisChart, new Point(mouseUpLoc.X, mouseUpLoc.Y), ref dXMousePos, ref dYMousePos))
                {
                    return;
                }
                chartArea.CursorX.SelectionEnd = dXMousePos;
                chartArea.CursorY.SelectionEnd = dYMousePos;
                OnSelectionRangeChanged(thisChart, argCross);
            }
        }
        
        /// <summary>
        /// Clears the instance selection.
        /// </summary>
        private void ClearInstanceSelection()
        {
            // Unmarks every instance in the view model: hidden, not selected by the scatter plot,
            // and its selection cleared.
            InstancesScatterVM objBoxplotVM = this.viewModel as InstancesScatterVM;
            if (objBoxplotVM != null)
            {
                List<GUI.Instance> instanceCollection = objBoxplotVM.Instances;
                foreach (Instance objInstance in instanceCollection)
                {
                    objInstance.ShowInstance = false;
                    objInstance.IsSelectedByScatter = false;
                    objInstance.ClearSelection(true);
                }
            }
        }


        /// <summary>
        /// Adds the strip line at recommended value.
        /// </summary>
        /// <param name="scatterChartArea">The chart area.</param>
        /// <param name="dRecommendedVal">The recommended value.</param>
        private void AddStripLineAtRecommendedValue(ChartArea scatterChartArea, double dRecommendedVal)
        {
            if (scatterChartArea == null)
            {
                return;
            }

            // With an interval of 0 the strip line is drawn once, at the offset, giving a single
            // horizontal blue line at dRecommendedVal on the Y axis; ClearChart and
            // ApplyStylesToChart remove all such lines.
            StripLine stripLine = new StripLine();
            stripLine.Interval = 0;
            stripLine.IntervalType = DateTimeIntervalType.Number;
            stripLine.IntervalOffset = dRecommendedVal;
            stripLine.IntervalOffsetType = DateTimeIntervalType.Number;
            stripLine.BorderColor = Color.Blue;
            stripLine.BorderWidth = 1;
            scatterChartArea.AxisY.StripLines.Add(stripLine);
        }

        /// <summary>
        /// Shows the instance option panel.
        /// </summary>
        private void ShowInstanceOptionsPanel()
        {
            if (optionsWindow == null)
            {
                return;
            }
            try
            {
                if (this.mouseDownPointer != Point.Empty && this.mouseDownPointer != Point.Empty)
                {
                    // The window's bottom edge is placed at the screen Y where the drag began.
                    optionsWindow.Top = this.mouseDownPointer.Y - optionsWindow.ActualHeight;

                    // The width used for placement is at least Constants.OptionWindowWidth, or the
                    // window's actual width when that is larger.
                    double optionWindowWidth = Constants.OptionWindowWidth;
                    if (ParentWindow != null)
                    {
                        if (this.optionsWindow.ActualWidth > 0)
                        {
                            optionWindowWidth = Math.Max(
                                this.optionsWindow.ActualWidth,
                                Constants.OptionWindowWidth);
                        }

                        double dImageViewerMaxLoc = ParentWindow.Left + ParentWindow.Width;
                        // The window starts at the press X unless it would pass the parent
                        // window's right edge; then it is right-aligned to that edge. Example:
                        // parent left 100, width 800, press X 850, width 200 gives Left 700.
                        if (this.mouseDownPointer.X + optionWindowWidth > dImageViewerMaxLoc)
                        {
                            optionsWindow.Left = dImageViewerMaxLoc - optionWindowWidth;
                        }
                        else
                        {
                            optionsWindow.Left = this.mouseDownPointer.X;
                        }
                    }
                }
                else
                {
                    // Without a recorded press, the window opens at the current cursor position.
                    optionsWindow.Left = System.Windows.Forms.Cursor.Position.X;
                    optionsWindow.Top = System.Windows.Forms.Cursor.Position.Y;
                }

                optionsWindow.Visibility = Visibility.Visible;

                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    // The status bar message is shown only when no import is running and the last
                    // import had no errors.
                    if (!dataModel.IsImportInProgress && dataModel.m_bImportedWithErrors == false)
                    {
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(
                            DocID,
                            GUI.Properties.Resources.MsgInstanceSelected,
                            GuiStatusBarPane.ANALYSIS_STATUS_TEXT);
                    }
                } 
            }
            catch
            {
                // If positioning or showing fails, the window is hidden instead of being left
                // half-shown.
                optionsWindow.Visibility = Visibility.Hidden;
            }
        }
        #endregion Private Methods

    }
}
