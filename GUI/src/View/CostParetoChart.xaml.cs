/*
 * Shows feature costs as a Windows Forms column chart inside this WPF widget, and passes a click
 * on a column on to other widgets. The first load captures the hosted Chart, creates one column
 * series bound to the view model's X and Y lists, styles the axes and subscribes to the view
 * model's update event. Each update rebuilds the points from those lists. A click hit-tests the
 * chart and sends the clicked column's axis label to the document's widget manager.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;



using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Windows.Forms.Integration;
using System.Windows.Markup;



namespace GUI.View
{
    /// <summary>
    /// Interaction logic for CostParetoChart.xaml
    /// </summary>
    public partial class CostParetoChart : BaseChartControl
    {
        /// <summary>
        /// Hosted chart; null until a load finds it, which also marks whether setup has run.
        /// </summary>
        Chart ParetoChart;
        Series seriesOfChart;

        public CostParetoChart(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            this.Loaded += new RoutedEventHandler(OnCostParetoChartLoaded);
            InitializeComponent();
        }

        void OnCostParetoChartLoaded(object sender, RoutedEventArgs e)
        {

            // Setup runs once even if Loaded fires again, so no second series is added and the
            // update handler is not subscribed twice.
            if (ParetoChart == null)
                InitializeChartObject();
        }

        private void InitializeChartObject()
        {
            WindowsFormsHost formCtrlHost = (WindowsFormsHost)ViewUtilities.FindChild(this, typeof(WindowsFormsHost));
            if (formCtrlHost != null)
            {
                dWinformCtrlHeight = formCtrlHost.ActualHeight;
                ParetoChart = formCtrlHost.Child as Chart;
            }

            if (ParetoChart == null)
                return;

             
            // The hand cursor shows that columns can be clicked.
            ParetoChart.Cursor = System.Windows.Forms.Cursors.Hand;             

            seriesOfChart = ParetoChart.Series.Add("FeatureCost");
            seriesOfChart.ChartType = SeriesChartType.Column;

            // The view model comes from DataContext here; without one the series stays empty and
            // unstyled and no update subscription is made.
            CostParetoChartVM vm = this.DataContext as CostParetoChartVM;
            if (vm == null)
                return;

            vm.UpdateParetoChartEvent += new System.EventHandler(OnUpdateParetoChartHandler);

            // Link the values to the series 
            seriesOfChart.Points.DataBindXY(vm.XVals, vm.YVals);

            // reduce the number of chart series visualization
            ParetoChart.Legends.Clear();
            ParetoChart.ChartAreas["ChartArea1"].AxisX.MajorGrid.Enabled = false;
            // Interval 1 labels every column, and the -60 degree angle tilts the names so
            // neighbours overlap less.
            ParetoChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Interval = 1;
            ParetoChart.ChartAreas["ChartArea1"].AxisX.LabelStyle.Angle = -60;
            ParetoChart.ChartAreas["ChartArea1"].AxisY.MajorGrid.Enabled = false;
            ParetoChart.ChartAreas["ChartArea1"].AxisY.Title = "Cost";
            ParetoChart.ChartAreas["ChartArea1"].Area3DStyle.Enable3D = true;
            seriesOfChart.IsValueShownAsLabel = true;
            seriesOfChart["PixelPointWidth"] = "15";
            AssignChartColor(ParetoChart);

            
        }

        /// <summary>
        /// Rebuilds points for indexes 0 to MaxIndex - 1, skipping any index past the end of either
        /// list. For example MaxIndex 5 with 3 X values and 4 Y values gives three columns. This
        /// handler reads the view model from the viewModel field.
        /// </summary>
        private void OnUpdateParetoChartHandler(object sender, System.EventArgs e)
        {
            CostParetoChartVM vm = viewModel as CostParetoChartVM;
            if (vm == null)
                return;
            seriesOfChart.Points.Clear();
            for (int xInd = 0; xInd < vm.MaxIndex; xInd++)
            {
                if (vm.XVals.Count > xInd && vm.YVals.Count > xInd)
                    seriesOfChart.Points.AddXY(vm.XVals[xInd], vm.YVals[xInd]);
            }

            // Redraws the chart with the new points.
            ParetoChart.Update();
        }

        /// <summary>
        /// Acts only on Windows Forms mouse events; any other EventArgs is ignored.
        /// </summary>
        private void OnChartClickedHandler(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MouseEventArgs me = e as System.Windows.Forms.MouseEventArgs;
            if (me == null)
                return;

            System.Drawing.Point pntLocation = me.Location;

            ChartArea area = ParetoChart.ChartAreas["ChartArea1"];

            if (area == null)
                return;

            
            
            // HitTest filtered to DataPoint elements, with transparent elements not ignored,
            // returns the column under the click.
            System.Windows.Forms.DataVisualization.Charting.HitTestResult[] HTResult = ParetoChart.HitTest(pntLocation.X, pntLocation.Y, false, ChartElementType.DataPoint);

            
            foreach (System.Windows.Forms.DataVisualization.Charting.HitTestResult HT in HTResult)
            {
                if (HT.ChartElementType == ChartElementType.DataPoint)
                {
                    // Get the DataPoint
                    DataPoint dp = HT.Object as DataPoint;

                    // Points with an empty axis label are skipped; otherwise the label is sent as
                    // the argument of an UpdateWidgetByControlGuid hint to the document's widget
                    // manager.
                    if (dp != null && dp.AxisLabel.Length > 0)
                    {
                        WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

                        if (widgetMgr != null)
                            widgetMgr.OnUpdate(new GUI.Interface.Hint(HintType.UpdateWidgetByControlGuid), dp.AxisLabel);
                    }
                }
            }
        }
    }
}
