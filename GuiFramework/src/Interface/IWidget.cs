using System.Windows;
using System.Windows.Media;
using GuiFramework.RefDefinitions;

namespace GUI.Interface
{
    /// <summary>
    /// A dockable panel of the main window (implemented by GUI.View.BaseWidgetControl).
    /// </summary>
    public interface IWidget
    {
        string WidgetUID { get; }
        WidgetType WidgetType { get; }
        WidgetWorkflow WidgetWorkflow { get; }
        WidgetCategory WidgetCategory { get; }
        string Title { get; set; }
        nuint DocID { get; }
        bool CanMaximize { get; set; }
        bool CanFloat { get; set; }
        bool IsHidden { get; set; }
        bool IsFloating { get; set; }
        double WidgetHeight { get; }
        double WidgetWidth { get; }
        int PositionIndex { get; set; }
        SolidColorBrush WidgetBackground { get; set; }
        Window ParentWindow { get; set; }
        bool IsExpanded { get; set; }

        void SetDefaultWidgetSize();
        void AdjustWidgetSize(WidgetSizeChangeReason updateReason);
        double GetHeight();
    }
}
