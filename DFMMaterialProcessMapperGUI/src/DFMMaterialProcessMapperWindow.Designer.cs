namespace DFMMaterialProcessMapperGUI
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Interop;
    
    /// <summary>
    /// DFMMaterialProcessMapperWindow
    /// </summary>
    public partial class DFMMaterialProcessMapperWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        #region VARIABLES
        #region Generated Components
        private System.ResolveEventHandler gResolveHandler;

        internal System.Windows.FrameworkElement dummyElement;
        internal System.Windows.Controls.DataGrid dataGrid;
        internal System.Windows.Controls.TextBlock StatusBarMessage;
        private bool _contentLoaded;
        #endregion
        #endregion

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/DFMMaterialProcessMapperGUI;component/mainwindow.xaml", System.UriKind.Relative);

            #line 1 "..\..\MainWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

            #line default
            #line hidden
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
            
            #line 67 "..\..\MainWindow.xaml"
            ((DFMMaterialProcessMapperWindow)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.OnWindowClosingEventHandler);
            
            #line default
            #line hidden
            return;
            case 3:
            this.dummyElement = ((System.Windows.FrameworkElement)(target));
            return;
            case 4:
            this.dataGrid = ((System.Windows.Controls.DataGrid)(target));
            
            #line 188 "..\..\MainWindow.xaml"
            this.dataGrid.CellEditEnding += new System.EventHandler<System.Windows.Controls.DataGridCellEditEndingEventArgs>(this.dataGrid_CellEditEnding);
            
            #line default
            #line hidden
            return;
            case 5:
            
            #line 215 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.OnImportClickHandler);
            
            #line default
            #line hidden
            return;
            case 6:
            
            #line 218 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.OnExportClickHandler);
            
            #line default
            #line hidden
            return;
            case 7:
            
            #line 222 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.OnDeleteClickHandler);
            
            #line default
            #line hidden
            return;
            case 8:
            
            #line 232 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.OnOkClickEventHandler);
            
            #line default
            #line hidden
            return;
            case 9:
            
            #line 236 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.OnCancelClickEventHandler);
            
            #line default
            #line hidden
            return;
            case 10:

            #line 238 "..\..\MainWindow.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.OnHelpClickEventHandler);

            #line default
            #line hidden
            return;
            case 11:
            this.StatusBarMessage = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 2:
            System.Windows.EventSetter e13 = new System.Windows.EventSetter();
            e13.Event = System.Windows.Controls.Control.PreviewMouseDownEvent;
            e13.Handler = new System.Windows.Input.MouseButtonEventHandler(this.CellClicked);
            ((System.Windows.Style)(target)).Setters.Add(e13);
            break;
            }
        }
    }
}
