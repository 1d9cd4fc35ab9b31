// Stand-in for DevExpress.XtraGrid (a commercial WinForms grid): the grid control and its views as
// the designer builds them; no data is bound to them by the callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : List<BaseView> { }

    public class GridControl : Panel, ISupportInitialize
    {
        public BaseView MainView { get; set; }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Only the namespace is named by the callers (an unused using).</summary>
    internal static class NamespaceMarker { }
}
