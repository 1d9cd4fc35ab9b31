/*
 * Base class for widgets that show a Windows Forms chart inside a WindowsFormsHost.
 * AdjustWidgetSize hides the chart on collapse by setting the host's height to zero, and restores
 * dWinformCtrlHeight on expand. AssignChartColor paints the chart in the widget's background
 * color.
 */
using GuiFramework;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace GUI.View
{
    public class BaseChartControl : BaseWidgetControl
    {
        /// <summary>
        /// Height restored on expand. It stays 0 in this class, so a subclass must set it or an
        /// expanded chart keeps zero height.
        /// </summary>
        protected double dWinformCtrlHeight = 0.0;

        public BaseChartControl(nuint docID, string strTitle, System.Windows.Window parentWnd, RefDefinitions.WidgetWorkflow wdWorkflow,
           RefDefinitions.WidgetCategory wdCategory, RefDefinitions.WidgetType wdType, ViewModels.BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {

        }

        /// <summary>
        /// Acts on the first WindowsFormsHost under this widget; WIDGET_RESIZED and NONE leave its
        /// height as it is.
        /// </summary>
        public override void AdjustWidgetSize(RefDefinitions.WidgetSizeChangeReason updateReason)
        {
            WindowsFormsHost winFormsHost = (WindowsFormsHost)ViewUtilities.FindChild(this, typeof(WindowsFormsHost));
            if (winFormsHost == null)
                return;

            switch (updateReason)
            {
                case GuiFramework.RefDefinitions.WidgetSizeChangeReason.WIDGET_EXPANDED:
                    winFormsHost.Height = dWinformCtrlHeight;
                    break;
                case GuiFramework.RefDefinitions.WidgetSizeChangeReason.WIDGET_COLLAPSED:
                    winFormsHost.Height = 0;
                    break;
                case GuiFramework.RefDefinitions.WidgetSizeChangeReason.WIDGET_RESIZED:
                    break;
                case GuiFramework.RefDefinitions.WidgetSizeChangeReason.NONE:
                    break;
            }
        }

        /// <summary>
        /// Copies only R, G and B of the WPF background into a System.Drawing color, so the result
        /// is opaque: a half-transparent red #80FF0000 becomes solid red. The chart's fore, back,
        /// border and image-transparent colors all get that one color. The area named ChartArea1
        /// gets it for its back, border and shadow.
        /// </summary>
        protected void AssignChartColor(Chart inpChart)
        {
            if (inpChart == null)
                return;

            System.Drawing.Color widgetBackground = System.Drawing.Color.Transparent;
            Color widgetColor = this.WidgetBackground.Color;
            widgetBackground = System.Drawing.Color.FromArgb(widgetColor.R, widgetColor.G, widgetColor.B);

            inpChart.ForeColor = inpChart.BackSecondaryColor = inpChart.BackImageTransparentColor = inpChart.BackColor
                = inpChart.BorderlineColor = widgetBackground;

            ChartArea chartArea1 = inpChart.ChartAreas["ChartArea1"];
            if (chartArea1 != null)
            {
                chartArea1.BackSecondaryColor = chartArea1.BorderColor = chartArea1.BackColor = chartArea1.ShadowColor = widgetBackground;
            }
        }
    }
}
