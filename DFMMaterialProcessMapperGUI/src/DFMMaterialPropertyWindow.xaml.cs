/*
 * Shows the rows of the DFMMaterialProperties table in a data grid inside a window. The
 * constructor that takes an owner handle runs the query through SQLiteHelper, renames the Density
 * and Machinabilty columns to labelled headers, hooks the grid's column generation so the density
 * column gets its own binding, and then assigns the table's default view as the grid's source. The
 * Ok and Cancel handlers both just close the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Windows.Data;

namespace DFMMaterialProcessMapperGUI
{
    /// <summary>
    /// Interaction logic for MaterialPropertyWindow.xaml
    /// </summary>
    public partial class DFMMaterialPropertyWindow : Window
    {
        /// <summary>
        /// Native handle passed to the second constructor; it stays zero when the default
        /// constructor is used.
        /// </summary>
        private IntPtr m_inOwner = IntPtr.Zero;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DFMMaterialPropertyWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with owner parameter
        /// </summary>
        /// <param name="inOwner"></param>
        public DFMMaterialPropertyWindow(IntPtr inOwner) : this()
        {
            // The this() chain has already run InitializeComponent, so dataGrid exists by the time
            // it is used below.
            m_inOwner = inOwner;

            string searchMaterialPropertiesQuery = string.Format("SELECT * FROM {0}", "DFMMaterialProperties");

            DataTable material_Properties_results = SQLiteHelper.ExecuteQuery(searchMaterialPropertiesQuery);

            // Assumes the query result has a Density column, because the column indexer is
            // dereferenced without a check.
            material_Properties_results.Columns["Density"].ColumnName = "Density(kg/m3)";

            foreach (DataColumn column in material_Properties_results.Columns)
            {
                if (column.ColumnName == "Machinabilty")
                {
                    material_Properties_results.Columns["Machinabilty"].ColumnName = "Machinability %";
                    // Stops after the one matching column, so the rename runs at most once.
                    break;
                }
            }
            dataGrid.AutoGeneratingColumn += (s, e) =>
            {
                // A plain string binding path would read the parentheses and slash in this header
                // as path syntax; binding through the property descriptor with "(0)" avoids that.
                if (e.PropertyName == "Density(kg/m3)")
                {
                    e.Column = new DataGridTextColumn
                    {
                        Header = e.PropertyName,
                        Binding = new Binding { Path = new PropertyPath("(0)", e.PropertyDescriptor) }
                    };
                }
            };
            // Columns are generated when the source is assigned, so the handler above has to be
            // attached first.
            dataGrid.ItemsSource = material_Properties_results.DefaultView;
        }
        
        /// <summary>
        /// Click event handler for Ok button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkClickEventHandler(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Click event handler for Cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelClickEventHandler(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
