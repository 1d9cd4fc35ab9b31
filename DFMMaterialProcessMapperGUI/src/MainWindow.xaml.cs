/*
 * Backs a WPF editor that maps DFM material family and grade pairs to the manufacturing processes
 * each supports, keeping the mapping in database tables reached through SQLiteHelper and GUIApp.
 * IntialiseMaterialProcessMapperWindow must run first: it sets the view model as DataContext,
 * loads the XAML and adds one check-box column per process known to the database. Check-box clicks
 * and committed cell edits raise the shared dataUpdated flag, and the OK button, closing with
 * edits and export with edits all go through UpdateData, which applies rows marked by Delete,
 * validates the grid and writes every row. Import first writes an Excel backup through ExportData,
 * then reads, cleans and bulk-copies the chosen workbook's two sheets before reloading the grid
 * from the database. A separate group of methods tests a SQL Server connection for costing and
 * stores server and database names in the per-user registry.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.IO;
using OfficeOpenXml;

using Binding = System.Windows.Data.Binding;

using System.Security.AccessControl;
using System.Security.Principal;
using System.ComponentModel;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace DFMMaterialProcessMapperGUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class DFMMaterialProcessMapperWindow : Window
    {
        #region VARIABLES
        #region Private 
        /// <summary>
        /// Process names known to the database; they become the grid's check-box columns and the
        /// keys that RefreshData and UpdateMaterialInfoRecords align every
        /// MaterialInfo.SupportedProcesses dictionary to. IntialiseMaterialProcessMapperWindow
        /// replaces it with the list it is given when that list is not null.
        /// </summary>
        List<string> dbProcessList = new List<string>();
        /// <summary>
        /// Processes that were both passed in as supported and found in the database list, in the
        /// caller's order; ExportData uses these, and only these, as the process columns of the
        /// exported sheet.
        /// </summary>
        List<string> supportedProcessesList = new List<string>();
        /// <summary>
        /// Lets HighlightCell move focus to only the first cell it marks; ValidateMapping resets it
        /// at the start of every pass.
        /// </summary>
        bool cellFocus = false;
        /// <summary>
        /// Cost licence state given at initialisation: it shows or hides the cost columns, adds the
        /// cost columns to plain exports and turns on the cost family and grade checks in
        /// GetValidTable.
        /// </summary>
        private bool costInitialisestatus = false;
        /// <summary>
        /// Dirty flag raised by check-box clicks and committed cell edits and cleared only by a
        /// successful UpdateData; while it is set, export and closing ask whether to save first.
        /// </summary>
        private bool dataUpdated = false;
        /// <summary>
        /// Wraps status messages from nested steps while an import or export runs, giving text of
        /// the form prefix + inner message + "]"; both click handlers reset these to empty in
        /// finally.
        /// </summary>
        private string messagePrefix = string.Empty;
        private string messageSuffix = string.Empty;
        #endregion

        #region CostData 
        /// <summary>
        /// Native handle of the host window; zero means the window gets no native owner.
        /// </summary>
        private IntPtr m_inOwner = IntPtr.Zero;
        /// <summary>
        /// Set by SetCostConnectionServerDB together with the server name.
        /// </summary>
        private string m_costdbname = String.Empty;
        private string m_costservername = String.Empty;
        /// <summary>
        /// Connection cached by TestDbConnection, left open between calls and replaced when the
        /// connection string changes.
        /// </summary>
        private SqlConnection m_sqlConn = null;
        #endregion
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Only stores the owner handle; the XAML content, view model and process columns are
        /// created later by IntialiseMaterialProcessMapperWindow, which has to run before the
        /// window's controls are used.
        /// </summary>
        public DFMMaterialProcessMapperWindow( IntPtr inOwner )
        {
            m_inOwner = inOwner;
        }

        #endregion

        #region ASSEMBLY RESOLVING
        /// <summary>
        /// AssemblyResolve handler registered by IntialiseMaterialProcessMapperWindow. It answers
        /// only for assemblies this assembly references directly, loading them from the folder of
        /// the executing assembly; for any other request it returns null so the runtime's normal
        /// load failure stands.
        /// </summary>
        private System.Reflection.Assembly ResolveEventHandlerForGUIAddon(object sender, ResolveEventArgs args)
        {
            Assembly MyAssembly = null;

            Assembly ScriptAssembly = null;
            ScriptAssembly = Assembly.GetExecutingAssembly();

            // Check for null assembly first
            if (null == ScriptAssembly) return MyAssembly;
            // Location is the file path of the executing assembly, so assemblyFolder is the folder
            // it was loaded from.
            string assemblyLocation = ScriptAssembly.Location;
            string assemblyFolder = System.IO.Path.GetDirectoryName(assemblyLocation);

            System.Reflection.AssemblyName[] referencedAssemblies = Assembly.GetExecutingAssembly().GetReferencedAssemblies();

            string resolvePath = "";
            foreach (System.Reflection.AssemblyName assembly in referencedAssemblies)
            {
                // Compares the simple name from a referenced assembly's full name (text before the
                // first comma) with the simple name of the requested assembly.
                string requestedName = new AssemblyName(args.Name).Name;
                if (assembly.FullName.Substring(0, assembly.FullName.IndexOf(",")) == requestedName)
                {
                    // The probe path is the executing assembly's folder plus the simple name and
                    // ".dll", so the resolved file must sit beside this assembly.
                    resolvePath = assemblyFolder + "\\" + requestedName + ".dll";
                    break;
                }
            }
            // With no matching reference the path stays empty and null is returned; a matching
            // name whose file is absent from the folder makes LoadFrom throw.
            if (!string.IsNullOrEmpty(resolvePath))
                MyAssembly = Assembly.LoadFrom(resolvePath);

            return MyAssembly;
        }
        #endregion

        #region INITIALISATION_WINDOW
        /// <summary>
        /// Setting Data Grid with process columns and setting data in DataGrid
        /// </summary>
        public void IntialiseMaterialProcessMapperWindow(List<string> inListSupportedProcesses,
            ObservableCollection<MaterialInfo> inMaterialInfo,List<MaterialFamily> inListCostMaterials,List<string> dbProcessList,bool costlicensestatus) 
        {
            // Both flags are set here so a re-initialised window starts with no pending edits.
            this.costInitialisestatus = costlicensestatus;
            dataUpdated = false;

            // The delegate is kept in gResolveHandler, so the field holds the same instance that
            // was added to the event.
            gResolveHandler = ResolveEventHandlerForGUIAddon;
            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += gResolveHandler;

            // Giving the WPF window the host's native handle as owner ties it to that window, so
            // it stays above the host and minimises with it.
            if (m_inOwner != IntPtr.Zero)
            {
                WindowInteropHelper iWin32Window = new WindowInteropHelper(this);
                iWin32Window.Owner = m_inOwner;
            }

            DFMMaterialProcessMapperWindowVM viewModel = new DFMMaterialProcessMapperWindowVM();
            // Rows are shown sorted by DFM family, then by grade; the caller's collection is
            // copied into a new one rather than reordered.
            ObservableCollection<MaterialInfo> matInfo = new ObservableCollection<MaterialInfo>(inMaterialInfo.OrderBy(mi=>mi.DFMMaterialFamily).ThenBy(mi => mi.DFMMaterialGrade).ToList());

            viewModel.MaterialInfoList = matInfo;
            // A null cost list leaves ListSupportedCostMatFamily at the view model's default;
            // Distinct drops repeats using MaterialFamily's own equality.
            if(inListCostMaterials!=null)
                viewModel.ListSupportedCostMatFamily = inListCostMaterials.Distinct().ToList();
            viewModel.CostColEnabled = costInitialisestatus;
            // Hidden keeps the layout space of the cost columns while not drawing them, unlike
            // Collapsed.
            if (costInitialisestatus)
                viewModel.CostColVis = System.Windows.Visibility.Visible;
            else
                viewModel.CostColVis = System.Windows.Visibility.Hidden;

            if(dbProcessList!=null)
                this.dbProcessList = dbProcessList;

            // Fills supportedProcessesList; a null input list leaves it empty.
            if (inListSupportedProcesses != null)
            {
                foreach (string process in inListSupportedProcesses)
                {
                    if (dbProcessList.Contains(process))
                    {
                        supportedProcessesList.Add(process);
                    }
                }
            }

            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // this view model as soon as the content loads.
            this.DataContext = viewModel;

            // InitializeComponent loads the XAML, which fills dataGrid through
            // IComponentConnector.Connect and loads the window resources; AddColumns needs both,
            // so it must follow this call. A second call returns at once because of
            // _contentLoaded.
            InitializeComponent();
            AddColumns(inListSupportedProcesses);
        }

        /// <summary>
        /// Lazily yields the row containers for the grid's items; items with no generated
        /// container, such as rows virtualised out of view, are skipped. Each foreach over the
        /// result walks the grid again.
        /// </summary>
        public IEnumerable<DataGridRow> GetDataGridRows(DataGrid grid)
        {
            var itemsSource = grid.ItemsSource;
            if (null == itemsSource) yield return null;
            foreach (var item in itemsSource)
            {
                var row = grid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                if (null != row) yield return row;
            }
        }

        /// <summary>
        /// Add a CheckBox column to DataGrid for each process known to the database
        /// </summary>
        /// <param name="inDictProcesses"></param>
        private void AddColumns(IEnumerable<string> inDictProcesses)
        {
            // Processes absent from dbProcessList get no column, e.g. input [Milling, Laser] with
            // dbProcessList [Milling] adds only a Milling column; column order follows the input
            // list.
            foreach (string process in inDictProcesses)
            {
                if (!(dbProcessList.Contains(process)))
                {
                    continue;
                }
               
                #region Set column Header

                DataGridTemplateColumn supportedProcessColumn = new DataGridTemplateColumn();
                supportedProcessColumn.MinWidth = 100;
                // Star width shares the remaining grid width equally among the process columns,
                // never narrower than 100.
                supportedProcessColumn.Width = new DataGridLength(1.0, DataGridLengthUnitType.Star);

                supportedProcessColumn.Header = process;

                supportedProcessColumn.HeaderStyle = new Style(typeof(System.Windows.Controls.Primitives.DataGridColumnHeader));
                supportedProcessColumn.HeaderStyle.Setters.Add(new Setter(Control.HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
                #endregion

                DataTemplate populationTemplate = new DataTemplate();

                // Use a CheckBox in the template.
                FrameworkElementFactory factorySupportedProcessCheckBox = new FrameworkElementFactory(typeof(CheckBox));
                factorySupportedProcessCheckBox.SetValue(Control.BorderBrushProperty, new SolidColorBrush(Colors.Transparent));
                factorySupportedProcessCheckBox.SetValue(Control.BackgroundProperty, new SolidColorBrush(Colors.Transparent));

                // The Tag carries the process name, which OnProcessCheckBoxClicked uses as the
                // dictionary key.
                factorySupportedProcessCheckBox.SetValue(TagProperty, process);
                // Clicks are handled in code because the IsChecked binding set below is one-way
                // and does not write a toggle back to the row.
                factorySupportedProcessCheckBox.AddHandler(ToggleButton.ClickEvent, new RoutedEventHandler(OnProcessCheckBoxClicked));

                populationTemplate.VisualTree = factorySupportedProcessCheckBox;
                supportedProcessColumn.CellTemplate = populationTemplate;

                dataGrid.Columns.Add(supportedProcessColumn);
                // Each cell's IsChecked reads the row's SupportedProcesses through the converter,
                // with the process name as the converter parameter.
                factorySupportedProcessCheckBox.SetBinding(ToggleButton.IsCheckedProperty, CreateDictFieldBinding("SupportedProcesses", process));
            }
        }

        /// <summary>
        /// Creates Binding for the Cell to Selected Value
        /// </summary>
        /// <param name="dictName"></param>
        /// <param name="keyName"></param>
        /// <returns></returns>
        private Binding CreateDictFieldBinding(string dictName, string keyName)
        {
            // One-way binding from the row's dictionary property; when the window resources hold
            // "dictProcessAccessor", that converter is attached with keyName as its parameter,
            // otherwise the binding carries no converter.
            Binding returnValue = new Binding();
            returnValue.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            returnValue.Mode = BindingMode.OneWay;
            returnValue.Path = new PropertyPath(dictName);
            var converterName = "dictProcessAccessor";

            // The lookup is in this window's resources, which exist only after InitializeComponent
            // has loaded the XAML.
            if (this.Resources.Contains(converterName))
            {
                returnValue.Converter = (IValueConverter)this.Resources[converterName];
                returnValue.ConverterParameter = keyName;
            }

            return returnValue;
        }
        #endregion INITIALISATION_WINDOW

        #region COST_CONFIGURATION DIALOG INITIALISATIONS

        /// <summary>
        /// Invoked from commands
        /// Sets the costing server and database name
        /// </summary>
        public void SetCostConnectionServerDB(string iServerName, string iDbName)
        {
            // The names are only stored; nothing here opens a connection.
            m_costdbname = iDbName;
            m_costservername = iServerName;
        }

        /// <summary>
        /// Invoked from commands
        /// Test connection client to costing
        /// </summary>
        public bool TestDbConnection(string iServerName, string iDBName)
        {
            // Windows integrated security is always used; no user name or password is set on the
            // connection string.
            var sqlConnectionStringBuilder = BuildConnectionString(iServerName);
            sqlConnectionStringBuilder.InitialCatalog = iDBName;

            // The connection is recreated when the server or database differs from the previous
            // test.
            string connectionString = sqlConnectionStringBuilder.ToString();
            if (m_sqlConn != null && m_sqlConn.ConnectionString != connectionString)
            {
                m_sqlConn.Dispose();
                m_sqlConn = null;
            }
            // E.g. testing server A and then server B disposes A's connection and makes a new one;
            // testing B again reuses it and, when it is still open, returns true without
            // contacting the server.
            if (m_sqlConn == null) m_sqlConn = new SqlConnection(connectionString);
            try
            {
                // Only SqlException turns into false; other exceptions from Open reach the caller,
                // and a connection that opened stays open in m_sqlConn.
                if (!(m_sqlConn.State == ConnectionState.Open))
                    m_sqlConn.Open();

                return true;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the server name first and stops with false if that write fails, so the database
        /// name is written only after the server name succeeded.
        /// </summary>
        public bool WriteServerNameAndDBNameToRegistry(string iServerName, string iDBName)
        {
            string databaseNameKey = @"CurrentDatabaseName";
            string serverNameKey = @"LoginServer";

            bool result = WriteRegistryKey(serverNameKey, iServerName);
            if (!result) return result;
            return WriteRegistryKey(databaseNameKey, iDBName);
        }

        private SqlConnectionStringBuilder BuildConnectionString(string iServerName)
        {
            SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
            sqlConnectionStringBuilder.DataSource = iServerName;
            sqlConnectionStringBuilder.IntegratedSecurity = true;
            return sqlConnectionStringBuilder;
        }

        /// <summary>
        /// Reads a value from the fixed per-user database subkey; a missing key, a missing value or
        /// any exception gives an empty string, while a value that exists but is not a string gives
        /// null through the as cast.
        /// </summary>
        private string ReadRegistryKey(string iKey)
        {
            RegistryKey reg;
            string regName = "Software\\LORRIRIA Systems\\14\\Database";
            try
            {
                using (reg = Registry.CurrentUser.OpenSubKey(regName))
                {
                    if (reg != null)
                    {
                        Object o = reg.GetValue(iKey);
                        if (o != null)
                        {
                            return o as String;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates the subkey chain under HKEY_CURRENT_USER\Software when it is missing, and only
        /// in that case also writes IsTrustedConnection = "yes"; any exception, including denied
        /// access, yields false.
        /// </summary>
        private bool WriteRegistryKey(string iKey, String iValue)
        {
            bool result = false;

            try
            {
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\LORRIRIA Systems\14\Database", true);
                if (regkey == null)
                {
                    RegistryKey prekey = Registry.CurrentUser.OpenSubKey(@"Software", true);
                    // CreateSubKey returns the existing key when a level is already present, so
                    // each level is created only if needed and then reopened for writing.
                    prekey.CreateSubKey(@"LORRIRIA Systems");
                    prekey = prekey.OpenSubKey(@"LORRIRIA Systems", true);
                    prekey.CreateSubKey(@"14");
                    prekey = prekey.OpenSubKey(@"14", true);
                    prekey.CreateSubKey(@"Database");
                    prekey = prekey.OpenSubKey(@"Database", true);
                    prekey.SetValue(@"IsTrustedConnection", "yes");
                    regkey = prekey;
                }
                regkey.SetValue(iKey, iValue);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }
        #endregion COST_CONFIGURATION DIALOG INITIALISATIONS

        #region Validation
        /// <summary>
        /// Checks the realised grid rows: DFM family and grade in columns 1 and 2 must be filled,
        /// cost family and grade in columns 3 and 4 must be both filled or both empty, and no two
        /// items may share a family and grade. Failing cells are coloured, the first is focused,
        /// and one combined message is shown; returns true only when nothing failed.
        /// </summary>
        private bool ValidateMapping()
        {
            bool result = true;
            bool mandatory = false, duplicate = false;
            string mandatoryCondition = string.Empty;
            string duplicateCondition = string.Empty;
            string andCondition = string.Empty;

            DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgValidatingInputs + messageSuffix,MessageType.Information);

            cellFocus = false;
            
            IEnumerable<DataGridRow> rows = GetDataGridRows(dataGrid);
            #region Mandatory Check
            foreach (DataGridRow dataGridRow in rows)
            {
                // Highlights left from an earlier pass on columns 1 to 4 are cleared first, so the
                // grid shows only the current failures.
                for (int i = 1; i < 5; i++)
                {
                    ClearCellHighlight(dataGridRow, i);
                }
                // A cell that is not being edited shows a TextBlock; a missing TextBlock or
                // whitespace-only text counts as empty.
                if ((dataGrid.Columns[1].GetCellContent(dataGridRow) as TextBlock) == null || string.IsNullOrWhiteSpace((dataGrid.Columns[1].GetCellContent(dataGridRow) as TextBlock).Text))
                {
                    result = false;
                    mandatory = true;
                    HighlightCell(dataGridRow, 1,ValidationType.Mandatory);
                }

                if ((dataGrid.Columns[2].GetCellContent(dataGridRow) as TextBlock) == null || string.IsNullOrWhiteSpace((
                    dataGrid.Columns[2].GetCellContent(dataGridRow) as TextBlock).Text))
                {
                    result = false;
                    mandatory = true;
                    HighlightCell(dataGridRow, 2, ValidationType.Mandatory);
                }

                var matFamilyComboBox = dataGrid.Columns[3].GetCellContent(dataGridRow) as ComboBox;
                var matGradeComboBox = dataGrid.Columns[4].GetCellContent(dataGridRow) as ComboBox;

                // E.g. cost family "" with grade "X" marks column 3, family "Steel" with grade ""
                // marks column 4, and both empty passes.
                if ((matFamilyComboBox == null || string.IsNullOrWhiteSpace(matFamilyComboBox.Text)))
                {
                    if ((matGradeComboBox != null && !string.IsNullOrWhiteSpace(matGradeComboBox.Text)))
                    {
                        result = false;
                        mandatory = true;
                        HighlightCell(dataGridRow, 3, ValidationType.Mandatory);
                    }
                }
                else if (matFamilyComboBox != null && !string.IsNullOrWhiteSpace(matFamilyComboBox.Text))
                {
                    if ((matGradeComboBox == null || string.IsNullOrWhiteSpace(matGradeComboBox.Text)))
                    {
                        result = false;
                        mandatory = true;
                        HighlightCell(dataGridRow, 4, ValidationType.Mandatory);
                    }
                }
            }
            #endregion

            #region Duplicate check
            // Compares pairs (i, j) with i < j inside these bounds, e.g. with 4 items i takes 0
            // and 1 and j runs up to 2, so index 3 takes part in no pair.
            for (int i = 0; i < dataGrid.Items.Count-2; i++)
            {
                for (int j = i+1; j < dataGrid.Items.Count-1; j++)
                {
                    // Family and grade are joined with a space and compared ignoring case, so
                    // "steel a36" and "Steel A36" count as duplicates.
                    string DFMCombination = (dataGrid.Items[i] as MaterialInfo).DFMMaterialFamily + " " + (dataGrid.Items[i] as MaterialInfo).DFMMaterialGrade;
                    string otherDFMCombination = (dataGrid.Items[j] as MaterialInfo).DFMMaterialFamily + " " + (dataGrid.Items[j] as MaterialInfo).DFMMaterialGrade;

                    if (string.Equals(DFMCombination, otherDFMCombination, System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = false;
                        duplicate = true;

                        int rowIndex = 0;
                        // Rows are matched to items i and j by counting the containers that
                        // GetDataGridRows yields, and both rows get their first two cells
                        // coloured.
                        foreach (DataGridRow dataGridRow in rows)
                        {
                            if (rowIndex == i)
                            {
                                HighlightCell(dataGridRow, 1, ValidationType.Duplicate);
                                HighlightCell(dataGridRow, 2, ValidationType.Duplicate);
                            }
                            if (rowIndex == j)
                            {
                                HighlightCell(dataGridRow, 1, ValidationType.Duplicate);
                                HighlightCell(dataGridRow, 2, ValidationType.Duplicate);
                            }

                            rowIndex++;
                        }
                    }
                }
            }
            #endregion

            if (!result)
            {
                // Builds the three parts fed into MsgInvalidData: both failures fill all three, a
                // duplicate alone leaves the empty-value part and the joining word blank.
                if (mandatory)
                    mandatoryCondition = DFMMaterialProcessMapperGUI.Resources.MsgEmpty;
                if (duplicate)
                    duplicateCondition = DFMMaterialProcessMapperGUI.Resources.MsgDuplicate;
                if (mandatory & duplicate)
                    andCondition = DFMMaterialProcessMapperGUI.Resources.MsgAnd;
                
                dataGrid.UnselectAll();
                DisplayStatusMessage(string.Format(DFMMaterialProcessMapperGUI.Resources.MsgInvalidData, mandatoryCondition, andCondition, duplicateCondition), MessageType.Error);

            }
            
            return result;
        }

        /// <summary>
        /// Marks rows whose first two columns, DFM family and grade, are blank with a RowError, so
        /// GetValidTable leaves them out, and replaces every process value from column 4 on that is
        /// not "0" or "1" with 0. Returns false only for a null table or an exception, otherwise
        /// true.
        /// </summary>
        private bool ValidateTableDFMMaterialVsProcess(ref System.Data.DataTable iDataTable)
        {
            try
            {
                if (iDataTable == null) return false;
                bool returnValue = true;

                foreach (DataRow row in iDataTable.Rows)
                {
                    if (string.IsNullOrWhiteSpace(row[0].ToString()) || string.IsNullOrWhiteSpace(row[1].ToString()))
                    {
                        row.RowError = "error";
                    }
                    // Columns 0 to 3 hold family, grade, cost family and cost grade once
                    // GetDataTableFromExcelDFMMaterialVsProcess has reordered them, so process
                    // flags start at 4; e.g. "yes" becomes 0 while " 1 " is kept.
                    for (int i = 4; i < iDataTable.Columns.Count; i++)
                    {
                        if (!IsBool(row[i].ToString()))
                            row[i] = 0;
                    }
                }
                return returnValue;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes rows with a blank first or second column and returns true unless the table is
        /// null or an exception occurs.
        /// </summary>
        private bool ValidateTableMaterialProperties(ref System.Data.DataTable iDataTable)
        {
            try
            {
                if (iDataTable == null) return false;
                // The rows are copied to a list before the loop because Delete on a newly added
                // row removes it from Rows, which would break enumeration of the live collection.
                bool returnValue = true;

                //Check for mandatory and remove row if validation failed
                foreach (DataRow row in iDataTable.Rows.Cast<DataRow>().ToList())
                {
                    if (string.IsNullOrWhiteSpace(row[0].ToString()) || string.IsNullOrWhiteSpace(row[1].ToString()))
                    {
                        //deleting row if invalid
                        row.Delete();
                    }
                }

                return returnValue;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies the rows that pass into an empty clone of the table. A unique constraint on the
        /// first two columns makes ImportRow throw for a later row with the same family and grade,
        /// and that row is skipped, so the first occurrence wins. Rows with a RowError and, with
        /// costing on, rows failing the cost check are left out.
        /// </summary>
        private DataTable GetValidTable(DataTable iDataTable)
        {
            DataTable returnTable = iDataTable.Clone();
            UniqueConstraint uniqueConstraint = new UniqueConstraint(new[] { returnTable.Columns[0], returnTable.Columns[1] });
            returnTable.Constraints.Add(uniqueConstraint);

            DFMMaterialProcessMapperWindowVM viewModel = this.DataContext as DFMMaterialProcessMapperWindowVM;

            foreach (DataRow row in iDataTable.Rows)
            {
                bool cost = true;
                // With costing on, a cost grade without a cost family rejects the row; otherwise,
                // when cost families are known and the row names one, that family must be in the
                // list and the grade among its grades. E.g. a cost family missing from the list
                // rejects the row, while a blank cost family with a blank grade passes.
                if (costInitialisestatus)
                {
                    if (String.IsNullOrEmpty(row[2].ToString()) && !String.IsNullOrEmpty(row[3].ToString()))
                        cost = false;
                else if(viewModel != null && viewModel.ListSupportedCostMatFamily !=null &&viewModel.ListSupportedCostMatFamily.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(row[2].ToString()))
                        {
                            MaterialFamily matFam = viewModel.ListSupportedCostMatFamily.Where(itr => itr.MaterialFamilyName == row[2].ToString()).FirstOrDefault();
                            if (matFam == null)
                                cost = false;
                            else
                            {
                                if (!matFam.MatGradeCollection.Contains(row[3].ToString()))
                                    cost = false;
                            }
                        }
                    }
                }

                if (!row.HasErrors && cost)
                {
                    try
                    {
                        returnTable.ImportRow(row);
                    }
                    catch (ConstraintException)
                    {
                        // duplicate rows are skipped
                    }
                }
            }
            return returnTable;
        }
        #endregion

        #region UserActions
        #region Handle Supported Processes CheckBox Click
        /// <summary>
        /// Set the checkbox state to be updated in DataGrid
        /// </summary>
        private void OnProcessCheckBoxClicked(object sender, RoutedEventArgs e)
        {
            // Marking the click handled keeps it from bubbling up to the cell and row.
            e.Handled = true;

            CheckBox box = sender as CheckBox;

            if (box == null)
                return;

            MaterialInfo matInfo = box.DataContext as MaterialInfo;

            if (matInfo == null)
                return;

            // Writes the new state straight into the row's dictionary under the process stored in
            // Tag, because the binding is one-way.
            matInfo.SupportedProcesses[box.Tag.ToString()] = (bool)box.IsChecked;
            dataUpdated = true;
            
        }

        /// <summary>
        /// PreviewMouseDown handler reached through the style EventSetter wired in
        /// IStyleConnector.Connect; only DataGridCell senders in template columns are handled. A
        /// press that misses the check box is swallowed, so clicking empty cell space neither
        /// toggles nor edits, and every press on the new-item placeholder row is swallowed too.
        /// </summary>
        private void CellClicked(object sender, RoutedEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;

            if (cell != null && cell.Column is DataGridTemplateColumn)
            {
                ContentPresenter content = cell.Content as ContentPresenter;
                CheckBox checkBox = FindVisualChild<CheckBox>(content);

                if (checkBox != null)
                {
                    if (!checkBox.IsMouseOver)
                        e.Handled = true;
                    else if (cell.DataContext.ToString().Equals("{DataGrid.NewItemPlaceholder}"))
                        e.Handled = true;
                }
            }
        }
        #endregion
        #region Import

        /// <summary>
        /// Import runs in order: pick the workbook, refuse it when it cannot be opened exclusively,
        /// ask for a backup path, write a backup of the current data with ExportData, and only when
        /// that backup succeeds call ImportData. Cancelling either dialog or a failed backup stops
        /// before anything is imported.
        /// </summary>
        private void OnImportClickHandler(object sender, RoutedEventArgs e)
        {
            try
            {
            #region CHECK 1

                #region Prompt to select file
            // While importing, nested messages read as MsgImporting + " [" + inner message + "]".
            messagePrefix = DFMMaterialProcessMapperGUI.Resources.MsgImporting + " [";
            messageSuffix = "]";
            DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgSelectImportFile, MessageType.Information);
            Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog();
            openFileDlg.Filter = "Excel files |*.xls; *.xlsx";

            Nullable<bool> result = openFileDlg.ShowDialog();
            if (result == true)
            {
                string excelFile = openFileDlg.FileName;

                  #region CHECK

                // IsFileLocked returns true for any file that cannot be opened exclusively, e.g.
                // one held open by another program.
                if (IsFileLocked(new FileInfo(excelFile)))
                {
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFileLocked, MessageType.Error);
                    return;
                }

                        #endregion

                #region CHECK 2

                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgImporting, MessageType.Information);
                string message = SelectExportFolder(true);

                if (string.IsNullOrEmpty(message))
                {
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgImportAborted, MessageType.Error);
                    return;
                }
                else
                {
                    // ExportData may first ask to save pending edits; Cancel there, or a failed
                    // save, also ends the import.
                    if (ExportData(message,true))
                        ImportData(excelFile);
                    else
                        return;
                }

                        #endregion
            }

            #endregion
                
            }
            #endregion
            catch
            {
                // An exception shows MsgFailUpdateDB only when the database folder is not
                // accessible; otherwise it ends without a message.
                string LORRIRIARootEnvVariableName = DFMMaterialProcessMapperGUI.Resources.EnvVarDFMProDatabaseDir;
                if (!HasWriteAccessToFolder(System.Environment.GetEnvironmentVariable(LORRIRIARootEnvVariableName)))
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFailUpdateDB, MessageType.Error);
            }
            finally
            {
                // Reset in finally so later messages outside the import carry no prefix.
                messagePrefix =string.Empty;
                messageSuffix = string.Empty;
            }
        }

        /// <summary>
        /// Access probe used on the database folder, named by the environment variable held in the
        /// resources, before database work, and on the folder chosen for an export or backup.
        /// </summary>
        private bool HasWriteAccessToFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) return false; // an unset database folder variable
            try
            {
                // Reading the folder's ACL is used as the access probe. Besides an empty path,
                // only UnauthorizedAccessException gives false; other errors propagate to the caller.
                System.Security.AccessControl.DirectorySecurity ds = System.IO.Directory.GetAccessControl(folderPath);
            return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the first sheet into a table, flags and cleans it, keeps valid unique rows and
        /// bulk-copies them into DFMMaterialVsProcess; on success it reloads the grid and then
        /// imports the properties sheet. A null table from the reader goes to the else branch,
        /// which separates a bad file from missing database access.
        /// </summary>
        private void ImportData(string excelFile)
        {
            DataTable dataTable = GetDataTableFromExcelDFMMaterialVsProcess(excelFile, true);

            if (ValidateTableDFMMaterialVsProcess(ref dataTable))
            {
                DataTable validTable = GetValidTable(dataTable);

                #region Update to DB

                string tableName = "DFMMaterialVsProcess";

                // The properties sheet is imported only after the mapping table was copied; a
                // failed copy shows no message here.
                if (SQLiteHelper.BulkCopy(validTable, tableName))
                {
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgImportSuccess, MessageType.Information);
                    RefreshData();
                    importDFMMaterialProperties(dataTable, excelFile);
                }
                #endregion
                }
                else
                {
                string LORRIRIARootEnvVariableName = DFMMaterialProcessMapperGUI.Resources.EnvVarDFMProDatabaseDir;
                if (HasWriteAccessToFolder(System.Environment.GetEnvironmentVariable(LORRIRIARootEnvVariableName)))
                {
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgInvalidImportFile, MessageType.Error);
                }
            else
                        DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFailUpdateDB, MessageType.Error);
                }
        }

       

        /// <summary>
        /// Refresh data in Window
        /// </summary>
        private void RefreshData()
        {
            // Rebuilds every MaterialInfo from the database table and replaces the view model's
            // list; any exception shows MsgRefreshFailed and leaves the grid as it was.
            DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgRefreshing, MessageType.Information);
            try
            {
                #region Get Data from DB

                ObservableCollection<MaterialInfo> matInfo = new ObservableCollection<MaterialInfo>();

                string query = "SELECT * FROM DFMMaterialVsProcess";
                DataTable dbDataTable = SQLiteHelper.ExecuteQuery(query);

                foreach (DataRow row in dbDataTable.Rows)
                {
                    MaterialInfo tempMaterialInfo = new MaterialInfo();
                    // Every process in dbProcessList starts as false so all dictionaries share the
                    // same keys; table columns whose names match a process then overwrite the
                    // value.
                    foreach (string process in dbProcessList)
                    {
                        tempMaterialInfo.SupportedProcesses.Add(process, false);
                    }

                    tempMaterialInfo.DFMMaterialFamily = row[0].ToString();
                    tempMaterialInfo.DFMMaterialGrade = row[1].ToString();

                    DFMMaterialProcessMapperWindowVM viewModel = this.DataContext as DFMMaterialProcessMapperWindowVM;
                    if (viewModel != null)
                    {
                        // The cost family is looked up by name among the known cost families; an
                        // unknown name gives null.
                        MaterialFamily materialCostFamily =viewModel.ListSupportedCostMatFamily.Where(itr => itr.MaterialFamilyName == row[2].ToString()).FirstOrDefault();
                        tempMaterialInfo.CostMaterialFamily = materialCostFamily;
                    }
                    tempMaterialInfo.CostMaterialGrade = row[3].ToString();

                    foreach (DataColumn column in dbDataTable.Columns)
                    {
                        if (tempMaterialInfo.SupportedProcesses.ContainsKey(column.ColumnName))
                            tempMaterialInfo.SupportedProcesses[column.ColumnName] = Convert.ToBoolean(row[column]);
                    }

                    matInfo.Add(tempMaterialInfo);
                }

                #endregion

                DFMMaterialProcessMapperWindowVM viewModel1 = this.DataContext as DFMMaterialProcessMapperWindowVM;
                if (viewModel1 != null)
                {
                    // Sorted by family, then grade, as at initialisation.
                    ObservableCollection<MaterialInfo> matInfo1 = new ObservableCollection<MaterialInfo>(
                            matInfo.OrderBy(mi => mi.DFMMaterialFamily).ThenBy(mi => mi.DFMMaterialGrade).ToList());
                    viewModel1.MaterialInfoList = matInfo1;
                    // Raised explicitly so the grid rebinds to the new collection.
                    viewModel1.OnPropertyChanged("MaterialInfoList");
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgRefreshSuccess, MessageType.Information);
                }
            }
            catch (Exception ex)
            {
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgRefreshFailed, MessageType.Error);
            }
        }
        #endregion

        #region Export

        /// <summary>
        /// Asks for a target file and writes the export; an empty path means the user cancelled or
        /// declined to choose another folder, and the export is aborted.
        /// </summary>
        private void OnExportClickHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                messagePrefix = DFMMaterialProcessMapperGUI.Resources.MsgExporting + " [";
                messageSuffix = "]";
            #region Export
                string message = SelectExportFolder(false);
            if (string.IsNullOrEmpty(message))
            {
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgExportAborted, MessageType.Error);
            }
            else
                ExportData(message,false);
            }
                #endregion
            finally
            {
                messagePrefix = string.Empty;
                messageSuffix = string.Empty;
            }
        }

        /// <summary>
        /// Writes the current database content to an Excel workbook at filePath as a mapping sheet
        /// and a properties sheet, replacing any sheets already in the file. Pending edits are
        /// offered for saving first; Cancel, or a failed save after Yes, returns false without
        /// writing. Returns true only after the package has been saved.
        /// </summary>
        private bool ExportData(string filePath, bool isBackup)
        {
            bool result = false;
            bool updateFlag = true;
            MessageBoxResult answer = MessageBoxResult.No;

            // The answer stays No when nothing changed, so the export goes straight ahead.
            if (dataUpdated)
                answer = MessageBox.Show(DFMMaterialProcessMapperGUI.Resources.MsgSaveExistingChanges, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            if (answer == MessageBoxResult.Yes)
            {
                if (!UpdateData())
                    updateFlag = false;
            }
            else if (answer == MessageBoxResult.Cancel)
                updateFlag = false;

            if (updateFlag)
            {
                if(isBackup)
                    DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgBackingUp + messageSuffix, MessageType.Information);
                else
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgExporting, MessageType.Information);
            try
            {
                    string columns = string.Empty;

                    // Backups always carry the cost columns, which
                    // GetDataTableFromExcelDFMMaterialVsProcess reads back on import; plain
                    // exports include them only with costing on. E.g. processes [Milling, Turning]
                    // without costing give "`Material Name`, `Material Grade`, `Milling`,
                    // `Turning`".
                    if (isBackup || costInitialisestatus)
                        columns = @"`Material Name`, `Material Grade`, CostMaterialFamily, CostMaterialGrade, `" +
                                       string.Join("`, `", supportedProcessesList) + "`";
                    else
                        columns = @"`Material Name`, `Material Grade`, `" + string.Join("`, `",supportedProcessesList)+ "`";
                string query = string.Format(@"SELECT {0} FROM DFMMaterialVsProcess",columns);

                DataTable exportDataTable = SQLiteHelper.ExecuteQuery(query);

                    string query1 = string.Format(@"SELECT * FROM DFMMaterialProperties");

                    DataTable dataTableMatProps = SQLiteHelper.ExecuteQuery(query1);

                FileInfo excelFile = new FileInfo(filePath);
                // ExcelPackage on a FileInfo opens the file when it exists or starts a new
                // workbook; Save writes to the same path.
                using (ExcelPackage package = new ExcelPackage(excelFile))
                {
                // Sheets are deleted from the front until none is left, so an existing file keeps
                // none of its old sheets.
                while (package.Workbook.Worksheets.Count > 0)
                    package.Workbook.Worksheets.Delete(1);

                ExcelWorksheet worksheetDataSet = package.Workbook.Worksheets.Add("DFMMaterialsVsProcess");

                // LoadFromDataTable with true writes the column names as row 1, which import reads
                // back as headers.
                worksheetDataSet.Cells["A1"].LoadFromDataTable(exportDataTable, true);

                        // The rename applies to the exported copy only;
                        // importDFMMaterialProperties renames it back to "Density" before copying
                        // to the database. A properties table without a Density column throws here
                        // and ends as an export failure.
                        dataTableMatProps.Columns["Density"].ColumnName = "Density(kg/m3)";
                        worksheetDataSet = package.Workbook.Worksheets.Add("DFMMaterialProperties");

                        worksheetDataSet.Cells["A1"].LoadFromDataTable(dataTableMatProps, true);

                package.Save();
                        if (isBackup)
                            DisplayStatusMessage(messagePrefix + string.Format(DFMMaterialProcessMapperGUI.Resources.MsgBackupSuccess, filePath) + messageSuffix, MessageType.Information);
                        else
                        {
                            DisplayStatusMessage(string.Format(DFMMaterialProcessMapperGUI.Resources.MsgExportSuccess, filePath), MessageType.Information);

                try
                {
                    // Plain exports are opened with the program registered for the file type; a
                    // failure to open is ignored because the file is already saved.
                    System.Diagnostics.Process.Start(filePath);
                }
                catch
                {
                }
                        }
                        result = true;

            }
            }
            catch (Exception ex)
            {
                        // Every error, e.g. a file held by another program or a failed query, ends
                        // here and the method returns false.
                        if (isBackup)
                            DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgExportFailed + messageSuffix, MessageType.Error);
                        else
                            DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgExportFailed, MessageType.Error);
            }
                }
            return result;
        }

        /// <summary>
        /// Shows a save dialog with a proposed file name and returns the chosen path, or an empty
        /// string when the user cancels. When the chosen folder fails HasWriteAccessToFolder, the
        /// user may pick again through a recursive call or give up with an empty result.
        /// </summary>
        private string SelectExportFolder(bool isBackup)
        {
            if (isBackup)
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgSelectBackupLocation, MessageType.Information);
            else
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgSelectExportLocation, MessageType.Information);
            Microsoft.Win32.SaveFileDialog saveFileDlg = new Microsoft.Win32.SaveFileDialog();
            saveFileDlg.Filter = "Excel Files (*.xls, *.xlsx)|*.xls;*.xlsx";
            // The proposed name is a prefix, the current time as yyyyMMdd_HHmmss and ".xlsx", so
            // names made in different seconds differ and sort by time.
            if (isBackup)
                saveFileDlg.FileName = @"DFMMaterialVsProcess_Backup_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";
            else
                saveFileDlg.FileName = @"DFMMaterialVsProcess_Export_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xlsx";

            Nullable<bool> result = saveFileDlg.ShowDialog();
            if (result == true)
            {
                if (!HasWriteAccessToFolder(System.IO.Path.GetDirectoryName(saveFileDlg.FileName)))
                {
                    if (MessageBox.Show(string.Format(DFMMaterialProcessMapperGUI.Resources.MsgBackupFolderSelect," "," "), Title, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                    {
                        return SelectExportFolder(isBackup);
                    }
                    else
                        return string.Empty;
                }
                else
                    return saveFileDlg.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the workbook's second worksheet as material properties: the first row gives the
        /// column names, "Density(kg/m3)" is renamed back to "Density", densities are floored to
        /// whole numbers, rows with a blank first or second column are dropped, and the rest is
        /// bulk-copied to DFMMaterialProperties. Returns false on any exception, e.g. a workbook
        /// with one sheet or no density column; the BulkCopy result does not change the return
        /// value.
        /// </summary>
        private bool importDFMMaterialProperties(DataTable iMatvsProcTable,string iExcelFile)
        {
            try
            {
                #region Import DFM Material Properties

                bool firstRowIsHeader = true;
                using (ExcelPackage pck = new ExcelPackage())
                {
                    using (System.IO.FileStream stream = System.IO.File.OpenRead(iExcelFile))
                    {
                        pck.Load(stream);
                    }

                    // ElementAt is zero-based over the enumerated sheets, so index 1 is the second
                    // sheet, matching the order in which ExportData writes them.
                    ExcelWorksheet matPropWS = pck.Workbook.Worksheets.ElementAt(1);
                    if (matPropWS != null)
                    {
                        DataTable propTable = new DataTable();
                        //iterate on the first row and create the columns
                        foreach (ExcelRangeBase firstRowCell in matPropWS.Cells[1, 1, 1, matPropWS.Dimension.End.Column])
                        {
                            propTable.Columns.Add(firstRowIsHeader ? firstRowCell.Text
                                : string.Format("Column {0}", firstRowCell.Start.Column));
                        }
                        propTable.Columns["Density(kg/m3)"].ColumnName = "Density";
                        var startRow = firstRowIsHeader ? 2 : 1;

                        for (int rowNum = startRow; rowNum <= matPropWS.Dimension.End.Row; rowNum++)
                        {
                            var wsRow = matPropWS.Cells[rowNum, 1, rowNum, matPropWS.Dimension.End.Column];
                            DataRow row = propTable.Rows.Add();
                            foreach (var cell in wsRow)
                            {
                                string value = cell.Text;
                                // density column
                                if (cell.Start.Column - 1 == propTable.Columns["Density"].Ordinal)
                                {
                                    //we are setting density as whole number to match with costing
                                    try
                                    {
                                        // E.g. "7850.9" becomes "7850" and "-1.5" becomes "-2";
                                        // text that is not a number is kept as written.
                                        value = Convert.ToString(Math.Floor(Convert.ToDecimal(cell.Text)));
                                    }
                                    catch
                                    {
                                        value = cell.Text;
                                    }
                                }
                                // Excel columns are 1-based and DataTable columns 0-based, hence
                                // the subtraction.
                                row[cell.Start.Column - 1] = value;
                            }
                        }

                        if (ValidateTableMaterialProperties(ref propTable))
                        {
                            string tableName = "DFMMaterialProperties";
                            SQLiteHelper.BulkCopy(propTable, tableName);
                        }
                        
                    }

                    return true;
                    #endregion

                
            }
            }
            catch
            {
                return false;
            }
        }
        
        #endregion
        #region Delete Materials
        /// <summary>
        /// Marks rather than deletes: selected rows are tinted, their cells from column 1 on
        /// disabled and the item flagged, while unselected rows are unflagged and restored. Flagged
        /// items leave the database only when UpdateData runs DeleteRecords, and only rows with a
        /// generated container are visited.
        /// </summary>
        private void OnDeleteClickHandler(object sender, RoutedEventArgs e)
        {
            int selected = 0;
            IEnumerable<DataGridRow> rows = GetDataGridRows(dataGrid);

            #region Mark Rows for Deletion
            foreach (DataGridRow dataGridRow in rows)
            {
                var itr = dataGridRow.DataContext as MaterialInfo;
                if (itr == null)
                    continue;
                if (itr.IsMaterialInfoSelected)
                {
                    selected++;
                    itr.IsMaterialInfoMarkedForDelete = true;
                    dataGridRow.Background = new SolidColorBrush(Color.FromRgb(255, 170, 170));
                    for (int i = 1; i < dataGrid.Columns.Count; i++)
                    {
                        DataGridCell cell = GetCell(dataGrid, dataGridRow, i);
                        if (cell != null)
                            cell.IsEnabled = false;
                    }
                }
                else
                {
                    itr.IsMaterialInfoMarkedForDelete = false;
                    dataGridRow.ClearValue(BackgroundProperty);

                    for (int i = 1; i < dataGrid.Columns.Count; i++)
                    {
                        DataGridCell cell = GetCell(dataGrid, dataGridRow, i);
                        if (cell != null)
                            cell.IsEnabled = true;
                    }
                }
            }
            #endregion Mark Rows for Deletion
            if (selected == 0)
            {
                DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgNoRecordSelectDelete, MessageType.Information);
                return;
            }
            else
            {
                dataGrid.UnselectAll();
                // E.g. three marked rows show "3" followed by MsgRecordMarkDelete.
                DisplayStatusMessage(selected.ToString()+DFMMaterialProcessMapperGUI.Resources.MsgRecordMarkDelete, MessageType.Information);
            }
        }

        /// <summary>
        /// Takes care of deleting row from DataGrid and from Database
        /// </summary>
        private bool DeleteRecords()
        {
            // An item is deleted only when it is still selected as well as marked, so unselecting
            // a marked row before saving keeps it. Items are identified by DFM family and grade;
            // when GUIApp.DeleteDataToDatabase succeeds the view model drops them as well. Returns
            // true when there is nothing to delete, false when there is no view model or the
            // database delete fails.
            DFMMaterialProcessMapperWindowVM viewModel = this.DataContext as DFMMaterialProcessMapperWindowVM;

            if (viewModel == null || viewModel.MaterialInfoList == null)
                return false;

            List<List<string>> deleteRowList = new List<List<string>>();

            for (int i = 0; i < viewModel.MaterialInfoList.Count; i++)
            {
                MaterialInfo matInfo = viewModel.MaterialInfoList[i];

                if (matInfo == null)
                    continue;

                if (matInfo.IsMaterialInfoSelected && matInfo.IsMaterialInfoMarkedForDelete)
                {
                    List<string> tempList = new List<string>
                    {
                        matInfo.DFMMaterialFamily,
                        matInfo.DFMMaterialGrade
                    };

                    deleteRowList.Add(tempList);
                }
            }

            if (deleteRowList.Count > 0)
            {
                DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgDeletingRecords + messageSuffix, MessageType.Information);
                if (GUIApp.DeleteDataToDatabase(deleteRowList))
                {
                    viewModel.DeleteMaterialInfoRecords();
                    return true;
                }
                return false;
            }
            return true;
        }
        #endregion
        #region Ok, Cancel, Help
        /// <summary>
        /// The result of UpdateData is not used here; the window stays open either way.
        /// </summary>
        private void OnOkClickEventHandler(object sender, RoutedEventArgs e)
        {
             UpdateData();
            
        }

        /// <summary>
        /// Saves the grid: applies marked deletions, then, when anything was edited, validates,
        /// normalises and writes every row through GUIApp.UpdateDataToDatabase. Returns true only
        /// when validation passed, the write and the deletion succeeded and the database folder is
        /// accessible, and only then clears dataUpdated.
        /// </summary>
        private bool UpdateData()
        {
            DFMMaterialProcessMapperWindowVM viewModel = this.DataContext as DFMMaterialProcessMapperWindowVM;
            if (viewModel == null)
                return false;

            bool updated = false;

            #region Start Transactions

            // Deletion runs first and regardless of edits, so marked rows are removed from the
            // database even when validation later fails.
            bool success = DeleteRecords();
                string LORRIRIARootEnvVariableName = DFMMaterialProcessMapperGUI.Resources.EnvVarDFMProDatabaseDir;
            bool hasRight = HasWriteAccessToFolder(System.Environment.GetEnvironmentVariable(LORRIRIARootEnvVariableName));
            
            // With no edits, this returns the delete result even though no access was found.
            // Callers such as ExportData then proceed.
            if (!dataUpdated)
                {
                // Without edits, MsgNoRecordUpdated appears only when both deletion and the access
                // check succeeded; otherwise MsgFailUpdateDB is shown.
                if(hasRight && success)
                    DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgNoRecordUpdated + messageSuffix, MessageType.Information);
                else
                    DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgFailUpdateDB + messageSuffix, MessageType.Error);
                return success;
            }

                // When validation fails nothing is written; ValidateMapping has already coloured
                // the bad cells and shown the reason, and the method returns false.
                if (ValidateMapping())
                {
                DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgUpdating + messageSuffix, MessageType.Information);
                    UpdateMaterialInfoRecords();


                    bool returnValue = GUIApp.UpdateDataToDatabase(viewModel.MaterialInfoList);

                    // A failure in deletion, in the write or in the folder check shows
                    // MsgFailUpdateDB and leaves dataUpdated set, so the user is asked again
                    // later.
                    if (!(success && returnValue != false) || !hasRight)
                    {
                        DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFailUpdateDB,MessageType.Error);
                    }
                    else
                    {
                    updated = true;
                    dataUpdated = false;
                    dataGrid.UnselectAll();
                    DisplayStatusMessage(messagePrefix + DFMMaterialProcessMapperGUI.Resources.MsgDBUpdateSuccess + messageSuffix, MessageType.Information);

                     #endregion End Transaction
                }
            }
                // Brings the window back to the front after message boxes and database work.
                Activate();
            
            return updated;
        }

        private void OnCancelClickEventHandler(object sender, RoutedEventArgs e)
        {
            // Close raises Closing, so unsaved edits are still offered for saving by
            // OnWindowClosingEventHandler.
            Close();
        }

        private void OnHelpClickEventHandler(object sender, RoutedEventArgs e)
        {
            GUIApp.OpenHelp(20020);
        }
        #endregion Ok, Cancel, Help
        #endregion UserActions

        #region Common
        #region UI Visual Validations & Highlights
        /// <summary>
        /// Set cell background color to highlight validation error
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        private void HighlightCell(DataGridRow row, int column, ValidationType valType)
        {
            // GetCell may build the row template or scroll the grid to reach the cell; a cell that
            // still cannot be found is left unpainted.
            DataGridCell cell = GetCell(dataGrid, row, column);
            if (cell != null)
            {
                // Red marks missing values and purple-blue marks duplicates; any other validation
                // type paints the cell transparent.
                SolidColorBrush brush = new SolidColorBrush(Colors.Transparent);
                switch (valType)
                {
                    case ValidationType.Mandatory:
                        brush = new SolidColorBrush(Color.FromRgb(255, 100, 100));
                        break;
                    case ValidationType.Duplicate:
                        brush = new SolidColorBrush(Color.FromRgb(128, 100, 255));
                        break;
                    default:
                        brush = new SolidColorBrush(Colors.Transparent);
                        break;
                }
                cell.Background = brush;
                // Only the first cell highlighted in a validation pass takes focus.
                if (!cellFocus)
                {
                    cellFocus = true;
                    cell.Focus();
                }
            }
        }

        private void ClearCellHighlight(DataGridRow row, int column)
        {
            DataGridCell cell = GetCell(dataGrid, row, column);
            if (cell != null)
            {
                // ClearValue returns the cell to the background from its style instead of setting
                // a colour of its own.
                cell.ClearValue(BackgroundProperty);
            }
        }

        /// <summary>
        /// Displays status message to the left of the OK button
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="msgType">Message Type - "Information" or "Error"</param>
        private void DisplayStatusMessage(string message, MessageType msgType)
        {
            // Needs the view model as DataContext, which IntialiseMaterialProcessMapperWindow
            // sets; information is shown in blue and errors in red.
            DFMMaterialProcessMapperWindowVM viewModel = this.DataContext as DFMMaterialProcessMapperWindowVM;
            switch (msgType)
            {
                case MessageType.Information:
                    viewModel.StatusMessageColor = new SolidColorBrush(Colors.Blue);
                    break;
                case MessageType.Error:
                    viewModel.StatusMessageColor = new SolidColorBrush(Colors.Red);
                    break;
                default:
                    viewModel.StatusMessageColor = new SolidColorBrush(Colors.Blue);
                    break;
            }
            viewModel.StatusMessage = message;
                StatusBarMessage.Refresh();
        }
        #endregion

        #region Delete & LOAD DATA operations

        /// <summary>
        /// Take care of inserting and updating records which is in DataGrid to the database
        /// </summary>
        public void UpdateMaterialInfoRecords()
        {
            // Normalises every item before it is written: blank DFM family, grade and cost grade
            // become empty strings, and a cost family with a blank name becomes null.
            DFMMaterialProcessMapperWindowVM viewModel = this.DataContext as DFMMaterialProcessMapperWindowVM;
           
            if (viewModel == null)
                return;
            foreach (MaterialInfo matInfo in viewModel.MaterialInfoList)
            {
                matInfo.DFMMaterialFamily = string.IsNullOrWhiteSpace(matInfo.DFMMaterialFamily) ? string.Empty : matInfo.DFMMaterialFamily;
                matInfo.DFMMaterialGrade = string.IsNullOrWhiteSpace(matInfo.DFMMaterialGrade) ? string.Empty : matInfo.DFMMaterialGrade;
                matInfo.CostMaterialGrade = String.IsNullOrWhiteSpace(matInfo.CostMaterialGrade) ? string.Empty : matInfo.CostMaterialGrade;
                matInfo.CostMaterialFamily = ((matInfo.CostMaterialFamily == null)||(String.IsNullOrWhiteSpace(matInfo.CostMaterialFamilyName))) ? null : matInfo.CostMaterialFamily;
                
                // A dictionary is rebuilt only when its size differs from dbProcessList, keeping
                // known values and defaulting the rest to false, e.g. {Milling: true} with
                // [Milling, Turning] becomes {Milling: true, Turning: false}; keys not in
                // dbProcessList are dropped.
                if (matInfo.SupportedProcesses.Count != dbProcessList.Count)
                {
                    // The old entries are copied before Clear so their values can be carried over.
                    Dictionary<string, bool> previousProcesses = new Dictionary<string, bool>(matInfo.SupportedProcesses);
                    matInfo.SupportedProcesses.Clear();
                    foreach (string process in dbProcessList)
                    {
                        bool supported = false;
                        if (previousProcesses.ContainsKey(process))
                            supported = previousProcesses[process];
                        matInfo.SupportedProcesses.Add(process, supported);
                    }
                }
            }
        }
        #endregion Insert / Update / Delete / Load Data

        #region VISUAL_TREE
        /// <summary>
        /// Finds the cell at a column index in a row container, applying the row template when its
        /// cells presenter is not built yet and scrolling the cell into view when it has not been
        /// generated; returns null for a null row or when no presenter exists.
        /// </summary>
        public DataGridCell GetCell(DataGrid dataGrid, DataGridRow rowContainer, int column)
        {
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);

                // try to get the cell but it may possibly be virtualized
                if (presenter == null)
                {
                    rowContainer.ApplyTemplate();
                    presenter = FindVisualChild<DataGridCellsPresenter>(rowContainer);
                }
                if (presenter != null)
                {
                    DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    if (cell == null)
                    {
                        // now try to bring into view and retreive the cell
                        dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                        cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                    }
                    return cell;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search of the visual tree that returns the first descendant of type T in
        /// pre-order, testing a child before its own children and before later siblings, or null
        /// when none is found.
        /// </summary>
        public T FindVisualChild<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        return (T)child;
                    }

                    T childOfChild = FindVisualChild<T>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }
        #endregion VISUAL_TREE

        #region EXCEL_READ
        /// <summary>
        /// Tries to open the file for reading with no sharing; any IOException, which includes a
        /// missing file or one already open elsewhere, counts as locked. The stream is closed at
        /// once in finally.
        /// </summary>
        private bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Reads the workbook's first sheet into a DataTable whose first row names the columns. It
        /// requires "Material Name" and "Material Grade" headers and fills any database process and
        /// cost columns the sheet lacks with the values stored for the same family and grade, so a
        /// sheet without those columns keeps the stored values. Returns null when the database
        /// folder is not accessible, the headers are missing, or anything throws.
        /// </summary>
        private DataTable GetDataTableFromExcelDFMMaterialVsProcess(string excelFile, bool hasHeader = true)
        {
            try
            {
                string materialNameColumn = "Material Name";
                string materialGradeColumn = "Material Grade";

                string costMatFamilyColumn = "CostMaterialFamily";
                string costMatGradeColumn = "CostMaterialGrade";

                string LORRIRIARootEnvVariableName = DFMMaterialProcessMapperGUI.Resources.EnvVarDFMProDatabaseDir;

                // The access check comes before reading, so no file is parsed when the database
                // folder cannot be reached; the else branch shows MsgFailUpdateDB.
                if (HasWriteAccessToFolder(System.Environment.GetEnvironmentVariable(LORRIRIARootEnvVariableName)))
                {
                    DisplayStatusMessage("Reading import file...", MessageType.Information);
                    using (ExcelPackage pck = new ExcelPackage())
                    {
                        using (System.IO.FileStream stream = System.IO.File.OpenRead(excelFile))
                        {
                            pck.Load(stream);
                        }

                        ExcelWorksheet ws = pck.Workbook.Worksheets.First();
                        DataTable tbl = new DataTable();
                        foreach (ExcelRangeBase firstRowCell in ws.Cells[1, 1, 1, ws.Dimension.End.Column])
                        {
                            tbl.Columns.Add(hasHeader ? firstRowCell.Text
                                : string.Format("Column {0}", firstRowCell.Start.Column));
                        }
                        // Only the header names are checked here; later steps read the family and
                        // grade by position 0 and 1.
                        if (!tbl.Columns.Contains(materialNameColumn) ||
                                !tbl.Columns.Contains(materialGradeColumn))
                        {
                            return null;
                        }
                        List<string> tempColumnAdded = new List<string>();
                        foreach (string process in dbProcessList)
                        {
                            // E.g. headers [Material Name, Material Grade, Milling] with
                            // dbProcessList [Milling, Turning] add a Turning column here.
                            if (hasHeader && !string.IsNullOrEmpty(process) && !tbl.Columns.Contains(process))
                            {
                                tbl.Columns.Add(process);
                                tempColumnAdded.Add(process);
                            }
                        }
                        // When either cost column is absent, both are added and filled from the
                        // database like the added process columns.
                        if (!tbl.Columns.Contains(costMatFamilyColumn) || !tbl.Columns.Contains(costMatGradeColumn))
                        {
                            tbl.Columns.Add(costMatFamilyColumn);
                            tbl.Columns.Add(costMatGradeColumn);
                            tempColumnAdded.Add(costMatFamilyColumn);
                            tempColumnAdded.Add(costMatGradeColumn);
                        }

                        var startRow = hasHeader ? 2 : 1;

                        for (int rowNum = startRow; rowNum <= ws.Dimension.End.Row; rowNum++)
                        {
                            var wsRow = ws.Cells[rowNum, 1, rowNum, ws.Dimension.End.Column];
                            DataRow row = tbl.Rows.Add();
                            foreach (var cell in wsRow)
                            {
                                // Cell text is stored by position, so sheet column n lands in
                                // table column n - 1.
                                row[cell.Start.Column - 1] = cell.Text;
                            }
                            foreach (string process in tempColumnAdded)
                            {
                                // One query per added column per row; a single quote inside the
                                // family or grade is doubled so it stays part of the SQL string
                                // literal.
                                string query = @"SELECT `" + process + "` FROM DFMMaterialVsProcess WHERE " +
                                                     @"`" + materialNameColumn + "`=" + "'" + row[0]?.ToString()?.Replace("'", "''") + "'" +
                                                     " AND " + @"`" + materialGradeColumn + "`=" + "'" + row[1]?.ToString()?.Replace("'", "''") + "'";

                                DataTable dbDataTable = SQLiteHelper.ExecuteQuery(query);
                                // A family and grade pair not found in the database gets 0 for
                                // processes and an empty string for cost columns.
                                if(dbDataTable.Rows.Count>0)
                                {
                                     row[process] = dbDataTable.Rows[0][0];
                                }
                                else
                                {
                                    if (process == costMatFamilyColumn || process == costMatGradeColumn)
                                        row[process] = string.Empty;
                                    else
                                        row[process] = 0;
                                }

                            }

                            // Empty or DBNull cost cells are stored as empty strings.
                            if(string.IsNullOrEmpty(row[costMatFamilyColumn].ToString()))
                                row[costMatFamilyColumn] = string.Empty;
                            if (string.IsNullOrEmpty(row[costMatGradeColumn].ToString()))
                                row[costMatGradeColumn] = string.Empty;
                        }

                        // Added cost columns are moved to positions 2 and 3, giving the layout
                        // later steps read by position: family, grade, cost family, cost grade,
                        // then process flags from index 4. Continuing the earlier example:
                        // Material Name, Material Grade, CostMaterialFamily, CostMaterialGrade,
                        // Milling, Turning.
                        if(tempColumnAdded.Contains(costMatFamilyColumn) && tempColumnAdded.Contains(costMatGradeColumn))
                        {
                            tbl.Columns[costMatFamilyColumn].SetOrdinal(2);
                            tbl.Columns[costMatGradeColumn].SetOrdinal(3);
                        }

                        return tbl;
                    }
                }
                else
                {
                    DisplayStatusMessage(DFMMaterialProcessMapperGUI.Resources.MsgFailUpdateDB,MessageType.Error);
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Accepts only "0" or "1" after trimming; "true", "1.0" or an empty string give false.
        /// </summary>
        private bool IsBool(string iString)
        {
            bool result = false;
            if (iString.Trim() == "0" || iString.Trim() == "1")
            {
                result = true;
            }
            return result;
        }
        #endregion EXCEL_READ
        #endregion COMMON METHODS

        #region EVENT_HANDLERS
        /// <summary>
        /// Only committed edits mark the data as changed; a cancelled edit leaves the flag as it
        /// was.
        /// </summary>
        private void dataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if(e.EditAction == DataGridEditAction.Commit)
                dataUpdated = true;
        }

        /// <summary>
        /// Closing with unsaved edits asks to save: Yes saves and keeps the window open when
        /// UpdateData returns false, Cancel keeps it open, and No closes without saving.
        /// </summary>
        private void OnWindowClosingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MessageBoxResult result = MessageBoxResult.No;

            if (dataUpdated)
                result = MessageBox.Show(DFMMaterialProcessMapperGUI.Resources.MsgSaveExistingChanges, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                if (!UpdateData())
                    e.Cancel = true;
            }
            else if (result == MessageBoxResult.Cancel)
                e.Cancel = true;
        }

        /// <summary>
        /// True when the current Windows identity is in the built-in Administrators role; any
        /// failure while reading the identity yields false.
        /// </summary>
        private static bool IsAdminRightsAvailable()
        {
            try
            {
                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion EVENT_HANDLERS
    }

}
