/*
 * Draws a Windows Forms pie chart, hosted inside this WPF widget, that splits the last analyzed
 * cost into two slices. On the first load the hosted Chart is captured, a titled pie series is
 * created and filled. After that, the view model's update event refills the same series. The
 * Process of the data model's last analyzed input picks the pair: part versus process cost for
 * assemblies, material versus process cost for anything else. Both fill methods clear the series
 * and add exactly two points, so indexes 0 and 1 exist after every fill.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Windows.Forms.Integration;
using GUI.HelperClasses;



namespace GUI.View
{
    /// <summary>
    /// Interaction logic for CostContributionChart.xaml
    /// </summary>
    public partial class CostContributionChart : BaseChartControl
    {
        /// <summary>
        /// Chart taken from the WindowsFormsHost child; it stays null until a load finds it, and
        /// the load handler uses that to tell whether setup has already run.
        /// </summary>
        Chart CostContributionPieChart;
        
        /// <summary>
        /// The one pie series that setup creates and that both fill methods clear and refill.
        /// </summary>
        Series seriesOfChart;

        public CostContributionChart(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            this.Loaded += new RoutedEventHandler(OnCostContributionChartLoaded);
            

            InitializeComponent();
            // Replaces the caller's title with the localized contribution title.
            Title = GUI.Properties.Resources.TitleCostContribution;
            CostContributionChartVM VM = inViewModel as GUI.ViewModels.CostContributionChartVM;

            if (VM != null)
            {
                // Subscribes only when the view model is a CostContributionChartVM; with any other
                // view model the pie is drawn once at load and never refreshed.
                VM.UpdateContributionChartEvent += new System.EventHandler(OnUpdateCostContributionChart);
            }
            
        }

        void OnCostContributionChartLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once for a WPF element, so setup runs only while no chart
            // is captured; this stops a second series and duplicate titles being added. If the
            // host had no Chart child, setup is tried again on the next load.
            if (CostContributionPieChart == null)
                InitializeChartObject();

            
        }


        private void InitializeChartObject()
        {
            // The host's current height is stored in the inherited field before its child is taken
            // as the chart.
            WindowsFormsHost formCtrlHost = (WindowsFormsHost)ViewUtilities.FindChild(this, typeof(WindowsFormsHost));
            if (formCtrlHost != null)
            {
                dWinformCtrlHeight = formCtrlHost.ActualHeight;
                CostContributionPieChart = formCtrlHost.Child as Chart;
            }

            if(CostContributionPieChart==null)
                return;

            

            // An empty title is added first so labelName is never null when its font is set below,
            // even with no analyzed input; the branches add the visible title and point labelName
            // at it.
            System.Windows.Forms.DataVisualization.Charting.Title labelName =  CostContributionPieChart.Titles.Add("");
            
            GuiDataModel DataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (DataModel != null && DataModel.LastAnalyzedInputParams != null)
            {
                // A process equal to the Assembly resource string selects part versus process; any
                // other value selects material versus process.
                if (DataModel.LastAnalyzedInputParams.Process == Properties.Resources.Assembly)
                {
                    seriesOfChart = CostContributionPieChart.Series.Add(Properties.Resources.TitlePartvsProcess);
                    labelName = CostContributionPieChart.Titles.Add(Properties.Resources.TitlePartvsProcess);
                
                }
                else
                {
                    seriesOfChart = CostContributionPieChart.Series.Add(Properties.Resources.TitleMatvsLab);
                    labelName = CostContributionPieChart.Titles.Add(Properties.Resources.TitleMatvsLab);
                }
            }

            // Keeps the title's font family and only sets its size to 14 points.
            labelName.Font = new System.Drawing.Font(labelName.Font.Name, 14);
            // With no data model or no analyzed input, no series was made above, so one is added
            // under a generated unique name and the pie stays empty.
            if (seriesOfChart == null)
                seriesOfChart = CostContributionPieChart.Series.Add(CostContributionPieChart.Series.NextUniqueName());
            seriesOfChart.ChartType = SeriesChartType.Pie;
            seriesOfChart.Color = System.Drawing.Color.Red;

            if (DataModel != null && DataModel.LastAnalyzedInputParams != null)
            {
                if (DataModel.LastAnalyzedInputParams.Process == Properties.Resources.Assembly)
                    CreateCostContriributionChartForAssembly();
                else
                     CreateCostContriributionChart();    
            }
              
                       
            
            CostContributionPieChart.Legends.First().BackColor = System.Drawing.Color.Transparent;
            // Turns on 3D drawing for the chart area named ChartArea1.
            CostContributionPieChart.ChartAreas["ChartArea1"].Area3DStyle.Enable3D = true;
            seriesOfChart["PixelPointWidth"] = "30";
            AssignChartColor(CostContributionPieChart);
        }


        /// <summary>
        /// Fills the material versus process pie. Slice values are the raw costs, so the chart
        /// works out the proportions; X values and labels carry rounded percentages. Tooling cost
        /// is read but not drawn.
        /// </summary>
        private void CreateCostContriributionChart()
        {
            double xPoint = 0.0;
            double matCost = xPoint, procCost = xPoint, costSum = xPoint;

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;  

            if (dataModel != null)
            {
               
                matCost = dataModel.MaterialCost;
                procCost = dataModel.ProcessCost;
                double toolCost = dataModel.ToolingCost;

                // A process cost that is zero within tolerance is replaced by material cost
                // divided by 4.5; for example material 90 and process 0 give process 20, sum 110
                // and labels 82% and 18% (81.8 and 18.2 rounded).
                if (System.Math.Abs(procCost - 0.0) <= Constants.FloatValCompareTolerance)
                    procCost = matCost / 4.5;
                
                costSum = matCost + procCost;
            }


            // Math.Round rounds midpoints to the even whole number, so a 12.5 share is labelled 12
            // and an 87.5 share 88.
            double materialCostPercentageRounded = System.Math.Round(matCost / costSum * 100);
            double processCostPercentageRounded = System.Math.Round(procCost / costSum * 100);
            

            seriesOfChart.Points.Clear();
            seriesOfChart.Points.AddXY(materialCostPercentageRounded.ToString(), matCost);
            seriesOfChart.Points.AddXY(processCostPercentageRounded.ToString(), procCost);

            // Index 0 is material and index 1 is process, in the order of the AddXY calls above;
            // the legend gets the name and the slice gets the percentage with a sign.
            DataPoint dataPoint = seriesOfChart.Points[0];

            if (dataPoint != null)
            {
                dataPoint.LegendText = "Material";
                dataPoint.Label = materialCostPercentageRounded.ToString() + "%";
            }

            DataPoint dataPoint1 = seriesOfChart.Points[1];

            if (dataPoint1 != null)
            {
                dataPoint1.LegendText = "Process";
                dataPoint1.Label = processCostPercentageRounded.ToString() + "%";
            }
            
        }

        /// <summary>
        /// Fills the assembly pie from part cost and process cost, with no zero-process
        /// substitution. For example part 300 and process 100 give a sum of 400 and labels 75% and
        /// 25%. The second slice, legend Assembly, holds the process cost.
        /// </summary>
        private void CreateCostContriributionChartForAssembly()
        {
            double xPoint = 0.0;
            double partCost = xPoint, procCost = xPoint, costSum = xPoint;

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (dataModel != null)
            {

                partCost = dataModel.PartCost;
                procCost = dataModel.ProcessCost;

                costSum = partCost + procCost;
            }


            double partCostPercentageRounded = System.Math.Round(partCost / costSum * 100);
            double processCostPercentageRounded = System.Math.Round(procCost / costSum * 100);

            seriesOfChart.Points.Clear();
            seriesOfChart.Points.AddXY(partCostPercentageRounded.ToString(), partCost);
            seriesOfChart.Points.AddXY(processCostPercentageRounded.ToString(), procCost);

            DataPoint dataPoint = seriesOfChart.Points[0];

            if (dataPoint != null)
            {
                dataPoint.LegendText = "Part";
                dataPoint.Label = partCostPercentageRounded.ToString() + "%";
            }

            DataPoint dataPoint1 = seriesOfChart.Points[1];

            if (dataPoint1 != null)
            {
                dataPoint1.LegendText = "Assembly";
                dataPoint1.Label = processCostPercentageRounded.ToString() + "%";
            }
            
        }

        /// <summary>
        /// Reruns the fill method that matches the current process. Only points are rebuilt; the
        /// series name, title and colours from the first load stay as they were.
        /// </summary>
        private void OnUpdateCostContributionChart(object sender, System.EventArgs e)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (dataModel != null && dataModel.LastAnalyzedInputParams != null)
            {
                if (dataModel.LastAnalyzedInputParams.Process == Properties.Resources.Assembly)
                    CreateCostContriributionChartForAssembly();
                else
                    CreateCostContriributionChart();
            }
        }
     }
}
