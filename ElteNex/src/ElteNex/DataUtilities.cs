using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ElteNex
{
    /// <summary>
    /// Shared helpers of the rule creation window: the item being edited, operator codes, row
    /// checks, file copy and the Win32 calls that strip a dialog's caption buttons.
    /// </summary>
    public static class DataUtilities
    {
        public const int GWL_STYLE = -16;
        public const int GWL_EXSTYLE = -20;
        public const uint WS_MAXIMIZEBOX = 0x00010000;
        public const uint WS_MINIMIZEBOX = 0x00020000;
        public const uint WS_EX_DLGMODALFRAME = 0x00000001;
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_NOZORDER = 0x0004;
        public const uint SWP_FRAMECHANGED = 0x0020;
        public const uint WM_SETICON = 0x0080;

        [DllImport("user32.dll")]
        public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        public static extern uint SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        public static DFXParameterExpression currentParameter;
        public static DFXConstraintData currentConstraint;
        public static DFXFilterParameter currentFilterParam;
        public static DFXAdditionalInfoParam currentAdditionInfoParam;
        /// <summary>
        /// The per-cell operator combo box of the values grid. It is kept in an object field so
        /// that this class loads where WPF is absent (the value checks run under Mono).
        /// </summary>
        public static ComboBox currentOperator { get { return (ComboBox)currentOperatorBox; } set { currentOperatorBox = value; } }
        private static object currentOperatorBox;

        /// <summary>
        /// Operator text to its OperatorType code, the reverse of the host's labels
        /// ("Range", "ANY", "=", "&lt;", "&gt;", "&gt;=", "&lt;="); anything else is no comparison.
        /// </summary>
        public static int GetOperator(string op)
        {
            switch ((op ?? string.Empty).Trim().ToLower())
            {
                case "range": return (int)OperatorType.DFM_OPERATOR_RANGE;
                case "any": return (int)OperatorType.DFM_OPERATOR_IN;
                case "=": return (int)OperatorType.DFM_OPERATOR_EQUAL;
                case "<": return (int)OperatorType.DFM_OPERATOR_LT;
                case ">": return (int)OperatorType.DFM_OPERATOR_GT;
                case ">=": return (int)OperatorType.DFM_OPERATOR_GE;
                case "<=": return (int)OperatorType.DFM_OPERATOR_LE;
                default: return (int)OperatorType.DFM_OPERATOR_NOCOMPARE;
            }
        }

        /// <summary>A values row counts once any of its cells holds text; the blank entry row does not.</summary>
        public static bool IsValidRowContents(List<object> cells)
        {
            return cells.Any(c => c != null && c != DBNull.Value && !string.IsNullOrWhiteSpace(c.ToString()));
        }

        /// <summary>Characters that names, summaries and descriptions may not hold (they are stored as XML).</summary>
        public static char[] GetInvalidCharsForDescription()
        {
            return new[] { '<', '>', '&', '"' };
        }

        public static void CopyFilesRecursively(string sourcePath, string targetPath)
        {
            if (!Directory.Exists(sourcePath))
                return;
            foreach (string dir in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(sourcePath, targetPath));
            foreach (string file in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(sourcePath, targetPath), true);
        }
    }

    /// <summary>
    /// State shared between the rule creation window and its dialogs: the item, cell and row being
    /// edited, and the parameter lists offered for selection.
    /// </summary>
    public static class Helper
    {
        public static RuleWorkflowStage workflowStage;
        public static bool popUpDialog;
        public static DFXParameterBase param;
        public static Window paramExpression;
        public static Grid paramGrid;
        public static int currentRow;
        public static DataGridCell paramExpCell;
        public static bool isParamValueExpression;
        public static bool isParamDefaultExpression;
        public static TextBox anyTextbox;
        /// <summary>Expressions ("Entity.Name(Symbol)") offered by the add-parameter dialog.</summary>
        public static List<string> _parts = new List<string>();
        public static string constraintSelectionParameters;
        public static List<ListBoxItem> parts = new List<ListBoxItem>();
        public static List<ListBoxItem> modules = new List<ListBoxItem>();
        public static List<ListBoxItem> features = new List<ListBoxItem>();
        public static List<ListBoxItem> selectedConstraints = new List<ListBoxItem>();

        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
                yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                    yield return (T)child;
                foreach (T descendant in FindVisualChildren<T>(child))
                    yield return descendant;
            }
        }

        public static DataGridCell GetCell(DataGrid grid, int row, int column)
        {
            return GetCell(grid, grid.ItemContainerGenerator.ContainerFromIndex(row) as DataGridRow, column);
        }

        /// <summary>The cell, or null when the row or its cells have not been generated.</summary>
        public static DataGridCell GetCell(DataGrid grid, DataGridRow row, int column)
        {
            if (row == null || column < 0 || column >= grid.Columns.Count)
                return null;
            var presenter = FindVisualChildren<System.Windows.Controls.Primitives.DataGridCellsPresenter>(row).FirstOrDefault();
            if (presenter == null)
            {
                row.ApplyTemplate();
                presenter = FindVisualChildren<System.Windows.Controls.Primitives.DataGridCellsPresenter>(row).FirstOrDefault();
            }
            return presenter?.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
        }
    }
}
