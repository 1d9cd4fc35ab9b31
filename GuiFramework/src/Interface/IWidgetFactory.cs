using System;
using System.Windows;
using GuiFramework.RefDefinitions;
using GUI.View;
using GUI.ViewModels;

namespace GUI.Interface
{
    /// <summary>
    /// Creates the main window and the widgets of the application that derives from BaseGuiApp.
    /// </summary>
    public interface IWidgetFactory
    {
        BaseMainWindow CreateMainWindow(IntPtr ownerWndHandle, IntPtr cadMainWindowHandle, nuint docID);
        IWidget CreateWidget(nuint docID, string title, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory,
            WidgetType wdType, out BaseWidgetControlVM widgetViewModel);
    }
}
