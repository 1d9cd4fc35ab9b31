/*
 * Shows a dialog for building a cost model. A grid holds header rows (labor or equipment total,
 * setup time, depreciation factor), then a fixed separator row, then variable rows, beside an edit
 * panel, formula editors and trees of variables and function tokens. On load it either runs the
 * properties dialog for a new model or reads the model and its detail lines from the database into
 * the grid. Selecting a row copies its cells into the panel; Add, Save, row activation, row moves
 * and most buttons first push pending panel edits back through SaveVariable. OK validates the
 * grid, rewrites the model, its image and every detail line, then hands the name to MyRegistry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using JalviNor;

namespace RaldaRa.Database.CostModeler
{
    /// <summary>
    /// The grid rows are the working copy of the model: the edit panel reads one row at a time,
    /// SaveVariable writes it back, and StoreData persists the whole grid. Header rows are told
    /// apart from variables by the hidden line-type cell (0 variable, 1 to 3 headers, 4 separator).
    /// </summary>
    public class ModelDesigner : Form
    {
        #region "Variables"

        /// <summary>
        /// Shared detail table: it loads the model's detail lines, derives control types from
        /// formula text, and serves as the reusable record StoreData overwrites and stores once per
        /// grid row.
        /// </summary>
        readonly TableCostModelDetail tableCostModelDetail = new TableCostModelDetail();
        /// <summary>
        /// Filled once by FillFunctionList. FullTreeSub builds the function tree from its token
        /// list, and Validate_VariableName rejects variable names that equal a token name.
        /// </summary>
        readonly TableFixedCostModelToken tableFixedCostModelToken = new TableFixedCostModelToken();

        /// <summary>
        /// Starts as a row with no cells, so EditRow returns at once until a grid selection
        /// replaces it with the active row.
        /// </summary>
        private GridRow currentGridRow = new GridRow();
        /// <summary>
        /// Left at its default of 0: the line-type value is the first cell of every row.
        /// </summary>
        private int columnLineType;
        /// <summary>
        /// These indices must follow the column order added to the grid in InitializeComponent and
        /// the order of every object array passed to new GridRow; shifting one column breaks all
        /// reads and writes by index.
        /// </summary>
        private int columnVariableName = 1;
        private int columnDisplayName = 2;
        private int columnControlType = 3;
        private int columnUnitTime = 4;
        private int columnUnitTimeLabel = 5;
        private int columnUnitMeasure = 6;
        private int columnUnitMeasureLabel = 7;
        private int columnFormula = 8;
        private int columnAllowNegative = 9;
        private int columnAllowOverride = 10;
        private int columnEnableRange = 11;
        private int columnRangeMin = 12;
        private int columnRangeMax = 13;
        private int columnPrecision = 14;
        private int columnDisplayRule = 15;
        private int columnNote = 16;

        #endregion

        //-------------

        #region "Constructors, destructors, and open/close"

        public ModelDesigner()
        {
            // The designer layout must exist before SetWindowSize overrides its size and position
            // from stored values.
            InitializeComponent();
            SetWindowSize();
            // Default for a form opened without an item name; ModelDesigner_Load resets it from
            // the database when a name is given.
            IsNewModel = true;
            // Used only as the initial value shown by the properties dialog; StoreData always
            // writes today's date.
            DateChanged = DateTime.Today;
        }

        #endregion

        //-------------

        #region "Public Properties"
        
        public bool IsNewModel{ get; set; }
        /// <summary>
        /// ItemName set by the caller before showing the form selects an existing model; left
        /// empty, the load path treats the form as a new model.
        /// </summary>
        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public string ProcessCode { get; set; }
        public string Process { get; set; }
        public int Units { get; set; }
        public bool ShowAsTool { get; set; }
        public int LaborType { get; set; }
        public int LaborTimeType { get; set; }
        public bool SetupType { get; set; }
        public string Note { get; set; }
        public DateTime DateChanged{ get; set; }
        public bool SplitModel { get; set; }
        public bool InLibraryFlag { get; set; }
        /// <summary>
        /// Model picture, read through DataImage on load and written back by StoreData.
        /// </summary>
        public Image ImageData { get; set; }
        /// <summary>
        /// Note of the row in the edit panel, not of the model; it is cleared by ResetVariable and
        /// copied from or into the note cell of the row.
        /// </summary>
        public string DetailNote { get; set; }

        /// <summary>
        /// Grid indices of the three header rows; -1 means the row is absent. The PaintTotalSection
        /// methods use the sign to decide whether to insert, keep or remove a header row.
        /// </summary>
        private int HeaderRow_Labor { get; set; }
        private int HeaderRow_Setup { get; set; }
        private int HeaderRow_NumberTools { get; set; }

        /// <summary>
        /// Dirty flag for the edit panel, set by every change handler of its controls and cleared
        /// after a save, a reset or a fresh load of a row.
        /// </summary>
        private bool VariableChanged { get; set; }
        /// <summary>
        /// Index of the selected row; SaveVariable overwrites this row when it is not adding a new
        /// one.
        /// </summary>
        private int CurrentRow { get; set; }
        /// <summary>
        /// Line type of the row in the edit panel; ResetVariable(true) sets 0 so the panel counts
        /// as a new variable.
        /// </summary>
        private int LineType { get; set; }
        /// <summary>
        /// Name the row had when it was loaded into the panel. An empty value marks a new variable
        /// for SaveVariable, and a match with the typed name skips the uniqueness checks.
        /// </summary>
        private string VariableName { get; set; }
        private string DisplayName { get; set; }
        #endregion

        //-------------

        #region "Buttons"

        private void ModelDesigner_Load(object sender, EventArgs e)
        {
            // The stored style setting is cast straight to the library's style enum.
            styleManager1.ManagerStyle = (eStyle)MyRegistry.SystemStyle;

            // These must start at -1 before any header is painted: their default 0 would read as a
            // header already present at row 0, and no header row would be inserted.
            HeaderRow_Labor = -1;
            HeaderRow_Setup = -1;
            HeaderRow_NumberTools = -1;

            // No name means a new model: the properties dialog must be accepted, otherwise the
            // form closes before any list is filled.
            if (string.IsNullOrEmpty(ItemName))
            {
                if (!NewModel())
                {
                    Close();
                    return;
                }
            }
            else
            {
                var tableCostModel = new TableCostModel();
                // LoadExistingData sets IsNewModel to false again once the model has loaded.
                IsNewModel = tableCostModel.CheckIsNew(ItemName);

                // On a failed load the method returns here, so the lists and unit combos stay
                // unfilled.
                if (!LoadExistingData())
                    return;

                Text += @"  [" + ItemName + @"]";
            }

            // Function tokens are loaded before the variable tree, since variable-name validation
            // later compares names against the token list.
            FillFunctionList();
            FillVariableList();

            // The unit combos must be filled before ResetVariable, which selects index 0 in both.
            var unitConversion = new UnitConversion();
            unitConversion.FillCombo_UnitConversion( comboMeasure);
            var result = unitConversion.FillComboTime( comboTime);

            // ResetVariable clears the panel for the selected state: nothing is editable until a
            // row is chosen or Add is pressed.
            VariableChanged = false;
            ResetVariable(false);
        }
        private void buttonProperties_Click(object sender, EventArgs e)
        {
            // Pending panel edits are offered for saving first; a Cancel or a failed validation
            // stops the button's action.
            if (VariableChanged)
            {
                if (!SaveVariable(true))
                    return;
            }

            // EditProperties also re-paints the header rows, so changes to setup or tool settings
            // add or remove those rows.
            var result = EditProperties();
        }

        private void buttonTableEditor_Click(object sender, EventArgs e)
        {
            if (VariableChanged)
            {
                if (!SaveVariable(true))
                    return;
            }

            // Opens the shared table selection dialog in edit-only mode; the code value selects
            // which table set the dialog lists.
            var dataTable = new DatabaseSelect
            {
                FormTitle = @"Table Editor",
                DatabaseCode = 26,
            };

            // InitializeControl runs on the configured title and code before the show flags are
            // changed.
            dataTable.InitializeControl();

            dataTable.ShowEdit = true;
            dataTable.ShowSelect = false;

            var dialogResult = dataTable.ShowDialog();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (VariableChanged)
            {
                if (!SaveVariable(true))
                    return;
            }

            // Grid validation comes after the panel save, so an edit just accepted is checked with
            // the rest.
            if (!ValidateGrid())
                return;

            if (!StoreData())
                return;

            // The saved model's name, description and family go to MyRegistry so that the caller's
            // selection list can pick up the new or edited item.
            MyRegistry.CostModelName = ItemName;
            MyRegistry.DatabaseSelect_ActiveItemColumn1 = ItemName;
            MyRegistry.DatabaseSelect_ActiveItemColumn2 = Description;
            MyRegistry.DatabaseSelect_ActiveItemColumn3 = string.Empty;
            MyRegistry.DatabaseSelect_ActiveItemFamily = Family;

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void buttonRowAdd_Click(object sender, EventArgs e)
        {
            if (VariableChanged)
            {
                if (!SaveVariable(true))
                    return;
            }

            // Clears the panel and makes it editable with LineType 0 and an empty VariableName,
            // which SaveVariable later reads as a request to append a new row.
            ResetVariable(true);
            // The formula and display-rule editors receive the current variable names so that the
            // new formula can refer to them.
            FillFormulaControlVariableList();
            textVariableName.Select();
        }

        private void buttonRowDelete_Click(object sender, EventArgs e)
        {
            // Only variable rows can be deleted; header and separator rows are left unchanged.
            if (LineType != 0)
                return;

            // Marking then purging removes the row from the grid at once; the variable tree is
            // rebuilt so that the removed name no longer counts for uniqueness or drag and drop.
            currentGridRow.IsDeleted = true;
            superGridControl1.PrimaryGrid.PurgeDeletedRows();

            FillVariableList();
            ResetVariable(false);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Saves without the yes/no/cancel prompt; validation errors still keep the flag set.
            if (SaveVariable(false))
                VariableChanged = false;
        }

        /// <summary>
        /// Writes the edit panel into the grid. With setChangePrompt and unsaved edits the user is
        /// asked first: Cancel returns false so callers abort, No drops the edits and returns true,
        /// Yes continues. Every path that saves goes through Validate_VariableName.
        /// </summary>
        private bool SaveVariable(bool setChangePrompt)
        {
            if (setChangePrompt)
            {
                if (VariableChanged)
                {
                    var result = ErrorCatch.ShowMessageBoxYesNoCancel(
                        "Do you want to save the changes to the current parameter?", "Changes not saved",
                        MessageBoxDefaultButton.Button1);

                    if (result == DialogResult.Cancel)
                    {
                        return false;
                    }

                    if (result == DialogResult.No)
                    {
                        VariableChanged = false;
                        return true;
                    }
                }
            }

            if (!Validate_VariableName())
                return false;

            var overrideNew = false;

            // A variable row with no stored name has not been added to the grid yet, so a new row
            // is appended instead of overwriting CurrentRow.
            if (LineType == 0)
            {
                if (string.IsNullOrEmpty(VariableName))
                {
                    overrideNew = true;
                }
            }

            // Both combos hold ComboItem entries whose Value is the unit code stored in the grid
            // and database.
            int unitTime = Convert.ToInt16(((ComboItem)comboTime.SelectedItem).Value);
            int unitMeasure = Convert.ToInt16(((ComboItem)comboMeasure.SelectedItem).Value);

            string unitMeasureText = comboMeasure.Text;
            // The "(None)" entry is stored with an empty label so that the grid's label column
            // shows nothing.
            if (string.CompareOrdinal(comboMeasure.Text, @"(None)") == 0)
                unitMeasureText = string.Empty;

            string unitTimeText = comboTime.Text;
            if (string.CompareOrdinal(comboTime.Text, @"(None)") == 0)
                unitTimeText = string.Empty;

            var allowOverride = checkAllowOverride.Checked ? 1 : 0;
            var allowNegative = checkAllowNegative.Checked ? 1 : 0;
            var enableRange = checkEnableRange.Checked ? 1 : 0;
            // The control type is not edited by the user; it is derived from the formula text each
            // time the row is saved.
            var controlType = tableCostModelDetail.DetermineControlType(editFormula.Text);

            var precision = integerPrecision.Value;
            // Without a display name the precision control is disabled, and the stored precision
            // is forced to 6.
            if (string.IsNullOrEmpty(textDisplayName.Text))
                precision = 6;

            if (overrideNew)
            {
                // The values follow the column-index fields in order; line type 0 marks a
                // variable. Rows.Add appends after the separator, so new variables always land in
                // the variable section.
                GridRow newGridRow = new GridRow(new Object[] { 0, textVariableName.Text, textDisplayName.Text, controlType, unitTime, unitTimeText, unitMeasure, unitMeasureText, editFormula.Text, allowNegative, allowOverride, enableRange, doubleMin.Value, doubleMax.Value, precision, editDisplayRule.Text, DetailNote });
                newGridRow.RowHeight = 15;
                // Grid cells are read-only; all edits go through the panel.
                newGridRow.AllowEdit = false;
                superGridControl1.PrimaryGrid.Rows.Add(newGridRow);
                superGridControl1.PrimaryGrid.SetSelectedRows(0, 0, true);
            }
            else
            {
                // Overwrites every column except the line type, so headers keep their type when
                // edited.
                var gridRow = (GridRow)superGridControl1.PrimaryGrid.Rows[CurrentRow];
                gridRow.Cells[columnVariableName].Value = textVariableName.Text;
                gridRow.Cells[columnDisplayName].Value = textDisplayName.Text;
                gridRow.Cells[columnControlType].Value = controlType;
                gridRow.Cells[columnUnitTime].Value = unitTime;
                gridRow.Cells[columnUnitTimeLabel].Value = unitTimeText;
                gridRow.Cells[columnUnitMeasure].Value = unitMeasure;
                gridRow.Cells[columnUnitMeasureLabel].Value = unitMeasureText;
                gridRow.Cells[columnFormula].Value = editFormula.Text;
                gridRow.Cells[columnAllowNegative].Value = allowNegative;
                gridRow.Cells[columnAllowOverride].Value = allowOverride;
                gridRow.Cells[columnEnableRange].Value = enableRange;
                gridRow.Cells[columnRangeMin].Value = doubleMin.Value;
                gridRow.Cells[columnRangeMax].Value = doubleMax.Value;
                gridRow.Cells[columnPrecision].Value = precision;
                gridRow.Cells[columnDisplayRule].Value = editDisplayRule.Text;
                gridRow.Cells[columnNote].Value = DetailNote;
            }

            VariableChanged = false;

            // The tree is rebuilt after the grid changes so that renamed or new variables show up
            // for drag and drop and for the uniqueness check.
            FillVariableList();

            // The panel is cleared after saving only when the active row is below the first row.
            if (superGridControl1.PrimaryGrid.ActiveRow.RowIndex > 0)
                ResetVariable(false);

            return true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Discards panel edits without a prompt; the grid row keeps its last saved values.
            ResetVariable(false);
        }

        /// <summary>
        /// The note is edited in a separate dialog and kept in DetailNote until the row is saved.
        /// </summary>
        private void buttonNote_Click(object sender, EventArgs e)
        {
            var originalNote = DetailNote;

            var noteEditor = new NoteEditor {Note = DetailNote};

            if (noteEditor.ShowDialog() == DialogResult.OK)
            {
                DetailNote = noteEditor.Note;
            }

            // A changed note counts as an unsaved edit; Delete is disabled while the change is
            // pending.
            if (string.CompareOrdinal(originalNote, DetailNote) != 0)
            {
                buttonRowDelete.Enabled = false;
                VariableChanged = true;
            }
        }
        #endregion

        //------------------

        #region "Functions"

        private bool EditProperties()
        {
            // The dialog starts from the form's current model properties.
            var modelProperties = new DatabaseModelProperties
            {
                IsNewModel = IsNewModel,
                ItemName = ItemName,
                Description = Description,
                Family = Family,
                Process = Process,
                Unit = Units,
                ShowAsTool = ShowAsTool,
                LaborType = LaborType,
                LaborTimeType = LaborTimeType,
                SetupType = SetupType,
                Note = Note,
                DateChanged = DateChanged,
                ImageData = ImageData
            };

            // On cancel nothing is copied back and the header rows are not re-painted.
            if (modelProperties.ShowDialog() != DialogResult.OK)
                return false;

            ItemName = modelProperties.ItemName;
            Description = modelProperties.Description;
            Family = modelProperties.Family;
            Process = modelProperties.Process;
            Units = modelProperties.Unit;
            ShowAsTool = modelProperties.ShowAsTool;
            LaborType = modelProperties.LaborType;
            LaborTimeType = modelProperties.LaborTimeType;
            SetupType = modelProperties.SetupType;
            Note = modelProperties.Note;
            DateChanged = modelProperties.DateChanged;
            ImageData = modelProperties.ImageData;

            // Re-paints the headers from the new settings with empty formulas. An existing labor
            // or setup row is kept and only its index is refreshed; setup and tool rows are
            // removed when their setting is now off, and inserted when it is now on.
            PaintTotalSection_Labor(string.Empty);
            PaintTotalSection_Setup(string.Empty, 0, false);
            PaintTotalSection_NumberTools(string.Empty, 0, false);

            return true;
        }

        private bool NewModel()
        {
            if (!EditProperties())
                return false;

            // After the properties dialog, the depreciation row gets formula "1" if the model is
            // shown as a tool; when that row already exists, only its index is refreshed.
            PaintTotalSection_NumberTools(@"1", 2, false);
            return true;
        }
        /// <summary>
        /// Loads the model header, its image and its detail lines into the form and grid; any
        /// failed read returns false before later steps run.
        /// </summary>
        private bool LoadExistingData()
        {
            var tableCostModel = new TableCostModel();

            if (!tableCostModel.GetData(ItemName))
                return false;

            IsNewModel = false;
            ItemName = tableCostModel.ItemName;
            Description = tableCostModel.Description;
            Family = tableCostModel.Family;
            Process = tableCostModel.Process;
            Units = tableCostModel.Units;
            ShowAsTool = tableCostModel.ShowAsTool;
            LaborType = tableCostModel.LaborType;
            LaborTimeType = tableCostModel.LaborTimeType;
            // The stored setup type is an integer; any value above 0 turns the setup header on.
            SetupType = false;

            if (tableCostModel.SetupType > 0)
                SetupType = true;

            Note = tableCostModel.Note;
            DateChanged = tableCostModel.DateChanged;

            var dataImage = new DataImage();
            Image itemImage;

            // The model image is read from the database; a failure stops the load before the
            // detail lines are read.
            if (!dataImage.Database2Image(1, ItemName, 0, out itemImage))
                return false;

            ImageData = itemImage;

            // Two passes over the same detail lines: headers are painted first so they are
            // inserted at the top, then variables are appended below the separator in the order
            // stored.
            tableCostModelDetail.FillCostModelDetailArray(ItemName);

            foreach (var costModelArray in tableCostModelDetail.MyCostModelDetailArray)
            {
                switch (costModelArray.LineType)
                {
                    case 1: // Labor Header
                        {
                            PaintTotalSection_Labor(costModelArray.Formula);
                        }
                        break;
                    case 2: // Setup Header
                        {
                            PaintTotalSection_Setup(costModelArray.Formula, costModelArray.ControlType, costModelArray.AllowOverride);
                        }
                        break;
                    case 3: // Total Tools Header
                        {
                            PaintTotalSection_NumberTools(costModelArray.Formula, costModelArray.ControlType, costModelArray.AllowOverride);
                        }
                        break;
                }
            }

            foreach (var costModelArray in tableCostModelDetail.MyCostModelDetailArray)
            {
                if (costModelArray.LineType == 0) // variables
                {
                    var lineType = costModelArray.LineType;
                    var variableName = costModelArray.VariableName;
                    var displayName = costModelArray.DisplayName;
                    var controlType = costModelArray.ControlType;
                    var unitTime = costModelArray.UnitTime;
                    var timeLabel = costModelArray.TimeLabel;
                    var unitMeasure = costModelArray.UnitMeasure;
                    var measureLabel = costModelArray.MeasureLabel;
                    var formula = costModelArray.Formula;
                    var allowNegative = costModelArray.AllowNegative;
                    var allowOverride = costModelArray.AllowOverride;
                    var enableRange = costModelArray.EnableRange;
                    var rangeMin = costModelArray.RangeMin;
                    var rangeMax = costModelArray.RangeMax;
                    var precision = costModelArray.Precision;
                    var displayRule = costModelArray.DisplayRule;
                    var note = costModelArray.Note;

                    // Time code -1 and measure code 0 get an empty label, so the grid's label
                    // columns show nothing for them.
                    if (unitTime == -1)
                        timeLabel = string.Empty;

                    if (unitMeasure == 0)
                        measureLabel = string.Empty;

                    var gridRow = new GridRow(new Object[] { lineType, variableName, displayName, controlType, unitTime, timeLabel, unitMeasure, measureLabel, formula, allowNegative, allowOverride, enableRange, rangeMin, rangeMax, precision, displayRule, note });
                    gridRow.RowHeight = 15;
                    gridRow.AllowEdit = false;
                    superGridControl1.PrimaryGrid.Rows.Add(gridRow);
                }
            }

            // A tool model saved without a depreciation row gets one with formula "1".
            if (ShowAsTool && HeaderRow_NumberTools < 0)
                PaintTotalSection_NumberTools("1", 2, false);

            return true;
        }

        /// <summary>
        /// Restores the form's stored size, location and window state. If any of width, height, x
        /// or y is 0, as when nothing has been stored, the designer defaults stay.
        /// </summary>
        private void SetWindowSize()
        {
            var width = MyRegistry.GetFormWidth("Model Designer", "ModelDesigner");
            var height = MyRegistry.GetFormHeight("Model Designer", "ModelDesigner");
            var locationX = MyRegistry.GetFormLocationX("Model Designer", "ModelDesigner");
            var locationY = MyRegistry.GetFormLocationY("Model Designer", "ModelDesigner");
            var state = MyRegistry.GetFormState("Model Designer", "ModelDesigner");

            if (width == 0 || height == 0 || locationX == 0 || locationY == 0)
                return;

            Height = height;
            Width = width;

            var p = new Point(locationX, locationY);
            Location = p;

            // CenterParent is set after Location; the stored location and this start position are
            // applied together.
            StartPosition = FormStartPosition.CenterParent;

            if (state == @"Normal")
                WindowState = FormWindowState.Normal;
            else if (state == "Maximized")
                WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Loads the token list; if loading throws, the error is shown and the function tree is not
        /// built, leaving the token list as FillArray left it.
        /// </summary>
        private void FillFunctionList()
        {
            bool result;
            try
            {
                result = tableFixedCostModelToken.FillArray();
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Retrieving function list", "Function Error", ex.Message);
                return;
            }

            FillFunctionTree();
        }

        /// <summary>
        /// Builds one top node per distinct category name read by SQL, sorted by name, and fills
        /// each through FullTreeSub. Returns false when the query gives no categories.
        /// </summary>
        private bool FillFunctionTree()
        {
            advTreeFunctions.Nodes.Clear();
            List<string> sl;

            var categoryList = new List<string>();
            // The method reads only the out list sl; the returned flag is not checked.
            var result = new Table().GetSqlStringList("SELECT DISTINCT Category FROM FunctionList ORDER BY Category;", out sl, false);

            if (sl.Count <= 0)
                return false;

            for (var i = 0; i < sl.Count; i++)
            {
                var newNode = new Node();
                {
                    newNode.Text = sl[i];
                    newNode.Cells.Add(new Cell(string.Empty));
                    // Top nodes carry "99" in their category cell; advTreeFunctions_NodeMouseDown
                    // reads that cell, and with DragDropEnabled false these nodes are never
                    // dragged.
                    newNode.Cells.Add(new Cell("99"));
                    newNode.DragDropEnabled = false;

                    advTreeFunctions.Nodes.Add(newNode);
                    categoryList.Clear();
                    // The loop index is passed as the category number, so the name at position n
                    // in sorted order is paired with tokens whose Category equals n.
                    var subResult = FullTreeSub(i, newNode);
                }
            }

            return true;
        }

        /// <summary>
        /// Adds the tokens of one category under setNode. Tokens with no subcategory attach
        /// directly; a subcategory node is created whenever the subcategory text differs, ignoring
        /// case, from the last one seen, so tokens of a subcategory share one node only when they
        /// come together in the list.
        /// </summary>
        public bool FullTreeSub(int setCategory, Node setNode)
        {
            var newNode = new Node(); 
            var addSubCategory = false;
            var currentSubCategory = string.Empty;

            foreach (var fixedCostModelToken in tableFixedCostModelToken.MyFixedCostModelTokenList)
            {
                // A category number of 99 or more adds nothing, matching the "99" marker used on
                // top nodes.
                if (setCategory >= 99)
                    continue;

                var category = $@"{fixedCostModelToken.Category}";

                if (fixedCostModelToken.Category != setCategory)
                    continue;

                // The subcategory node is the only place newNode is replaced; later tokens in the
                // same subcategory go under it.
                if (string.Compare(currentSubCategory, fixedCostModelToken.SubCategory, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    if (string.IsNullOrEmpty(fixedCostModelToken.SubCategory))
                    {
                        addSubCategory = false;
                    }
                    else
                    {
                        addSubCategory = true;

                        var newSubNode = new Node();
                        {
                            newSubNode.Text = fixedCostModelToken.SubCategory;
                            newSubNode.Tooltip = fixedCostModelToken.SubCategory;
                            newSubNode.Cells.Add(new Cell(string.Empty));
                            newSubNode.Cells.Add(new Cell(category));
                            newSubNode.DragDropEnabled = false;

                            setNode.Nodes.Add(newSubNode);
                            newNode = newSubNode;
                        }
                        currentSubCategory = fixedCostModelToken.SubCategory;
                    }
                }

                var childNode = new Node();
                childNode.Text = fixedCostModelToken.TokenFull;
                childNode.Tooltip = fixedCostModelToken.TokenFull;
                // The token's short name becomes cell 1 and its category cell 2;
                // FunctionNodeSearch compares cell 1 and the mouse-down handler reads cell 2.
                childNode.Cells.Add(new Cell(fixedCostModelToken.TokenName));
                childNode.Cells.Add(new Cell(category));

                if (!addSubCategory)
                    setNode.Nodes.Add(childNode);
                else
                    newNode.Nodes.Add(childNode);
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the variable tree from the grid: only rows whose line type converts to 0 are
        /// listed, so headers and the separator (line type 4) are left out. Nodes are sorted by
        /// text afterwards, so tree order differs from grid order.
        /// </summary>
        private void FillVariableList()
        {
            advTreeVariables.Nodes.Clear();

            foreach (GridRow row in superGridControl1.PrimaryGrid.Rows)
            {
                if (Convert.ToInt16(row[columnLineType].Value) != 0)
                    continue;

                var variable = Convert.ToString(row[columnVariableName].Value);

                var mainNode = new Node();
                {
                    mainNode.Text = variable;
                    mainNode.Tooltip = variable;
                    mainNode.Cells.Add(new Cell(string.Empty));
                    advTreeVariables.Nodes.Add(mainNode);
                }
            }

            advTreeVariables.Nodes.Sort();
        }

        /// <summary>
        /// Persists the whole model: the header record, then the image, then every detail line is
        /// deleted and rewritten from the grid, and finally the link table is rebuilt. Each step
        /// returns false on failure and the later steps are skipped.
        /// </summary>
        private bool StoreData()
        {
            var tableCostModel = new TableCostModel();

            var setup = 0;
            if (SetupType)
                setup = 1;

            tableCostModel.ItemName = ItemName;
            tableCostModel.Description = Description;
            tableCostModel.Family = Family;
            // ProcessCode, Formula, SplitModel and InLibraryFlag are written as fixed values here,
            // not from the form's matching properties.
            tableCostModel.ProcessCode = string.Empty;
            tableCostModel.Process = Process;
            tableCostModel.Units = Units;
            tableCostModel.ShowAsTool = ShowAsTool;
            tableCostModel.LaborType = LaborType;
            tableCostModel.LaborTimeType = LaborTimeType;
            tableCostModel.SetupType = setup;
            tableCostModel.Formula = string.Empty;
            tableCostModel.Note = Note;
            tableCostModel.DateChanged = DateTime.Today;
            tableCostModel.SplitModel = false;
            tableCostModel.InLibraryFlag = false;

            if (!tableCostModel.StoreData())
                return false;

            var dataImage = new DataImage();

            if (!dataImage.Image2Database(1, ItemName, ImageData, 0))
                return false;

            var table = new Table();

            // The model name is passed through ConvertToDoubleQuotes before it goes into the WHERE
            // clause.
            var exportName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            var whereClause = "WHERE ModelName = " + exportName + ";";
            // All detail lines of the model are removed first so that deleted or reordered rows do
            // not survive; the loop then writes the grid as it stands.
            var result = table.DeleteFromDatabase("CostModelDetail", whereClause);

            var localVariableCounter = 0;

            foreach (GridRow row in superGridControl1.PrimaryGrid.Rows)
            {
                var lineType = Convert.ToInt16(row[columnLineType].Value);
                var lineNumber = 0;

                // Variables are numbered 1, 2, 3 in grid order; headers keep line number 0. For
                // example, a grid of labor, separator, Width, Height stores Width as 1 and Height
                // as 2.
                if (lineType == 0)
                {
                    localVariableCounter++;
                    lineNumber = localVariableCounter;
                }

                if (lineType == 4) // Don't resave the Total = 4
                    continue;

                var variableName = Convert.ToString(row[columnVariableName].Value);

                // Header rows have no variable name in the grid; they are stored under fixed
                // reserved names, which Validate_VariableName refuses for variables. Labor type 1
                // stores the first header as the machine total.
                if (lineType == 1)
                {
                    variableName = "_LABOR_TOTAL";
                    if (LaborType == 1)
                        variableName = "_MACHINE_TOTAL";
                }
                else if (lineType == 3)
                    variableName = "_NUMBER_TOOLS";
                else if (lineType == 2)
                    variableName = "_SETUP_TIME";

                tableCostModelDetail.ItemName = ItemName;
                tableCostModelDetail.LineType = lineType;
                tableCostModelDetail.LineNumber = lineNumber;
                tableCostModelDetail.VariableName = variableName;
                tableCostModelDetail.DisplayName = Convert.ToString(row[columnDisplayName].Value);
                tableCostModelDetail.ControlType = Convert.ToInt16(row[columnControlType].Value);
                tableCostModelDetail.UnitTime = Convert.ToInt16(row[columnUnitTime].Value);
                tableCostModelDetail.UnitMeasure = Convert.ToInt16(row[columnUnitMeasure].Value);
                tableCostModelDetail.Formula = Convert.ToString(row[columnFormula].Value);
                tableCostModelDetail.AllowNegative = Convert.ToBoolean(row[columnAllowNegative].Value);
                tableCostModelDetail.AllowOverride = Convert.ToBoolean(row[columnAllowOverride].Value);
                tableCostModelDetail.EnableRange = Convert.ToBoolean(row[columnEnableRange].Value);
                tableCostModelDetail.RangeMin = Convert.ToDouble(row[columnRangeMin].Value);
                tableCostModelDetail.RangeMax = Convert.ToDouble(row[columnRangeMax].Value);
                tableCostModelDetail.Precision = Convert.ToInt16(row[columnPrecision].Value);
                tableCostModelDetail.DisplayRule = Convert.ToString(row[columnDisplayRule].Value);
                tableCostModelDetail.Note = Convert.ToString(row[columnNote].Value);

                // The same detail object is reused for each row, so every field is set before each
                // store.
                if (!tableCostModelDetail.StoreData())
                    return false;
            }

            var tableCostModelDetailLink = new TableCostModelDetailLink();

            // Runs after all detail lines are written, since it is built from this model's stored
            // lines.
            if (!tableCostModelDetailLink.PopulateDetailLinkTable(ItemName))
                return false;

            return true;
        }

        /// <summary>
        /// Min and max are editable only while the range is enabled.
        /// </summary>
        private void checkEnableRange_CheckedChanged(object sender, EventArgs e)
        {
            doubleMin.Enabled = checkEnableRange.Checked;
            doubleMax.Enabled = checkEnableRange.Checked;

            if (!checkEnableRange.Checked)
                return;

            // A newly enabled range whose max is 0 or below starts with a max of 1,000,000.
            if (doubleMax.Value <= 0.0)
                doubleMax.Value = 1000000;
        }

        /// <summary>
        /// Copies the selected grid row into the edit panel and sets which controls show for its
        /// line type. The separator row (type 4) is ignored.
        /// </summary>
        private void EditRow()
        {
            // The initial empty currentGridRow has no cells; reading it by index would fail.
            if (currentGridRow.Cells.Count == 0)
                return;

            LineType = Convert.ToInt16(currentGridRow[columnLineType].Value);

            if (LineType == 4)
                return;

            // The editors receive the current variable names before the row's formula is shown.
            FillFormulaControlVariableList();

            VariableName = Convert.ToString(currentGridRow[columnVariableName].Value);
            DisplayName = Convert.ToString(currentGridRow[columnDisplayName].Value);

            var unitTime = Convert.ToInt16(currentGridRow[columnUnitTime].Value);
            var unitMeasure = Convert.ToInt16(currentGridRow[columnUnitMeasure].Value);
            var formula = Convert.ToString(currentGridRow[columnFormula].Value);
            var allowNegative = Convert.ToBoolean(currentGridRow[columnAllowNegative].Value);
            var allowOverride = Convert.ToBoolean(currentGridRow[columnAllowOverride].Value);
            var enableRange = Convert.ToBoolean(currentGridRow[columnEnableRange].Value);
            var rangeMin = Convert.ToDouble(currentGridRow[columnRangeMin].Value);
            var rangeMax = Convert.ToDouble(currentGridRow[columnRangeMax].Value);
            var precision = Convert.ToInt16(currentGridRow[columnPrecision].Value);
            var displayRule = Convert.ToString(currentGridRow[columnDisplayRule].Value);
            var note = Convert.ToString(currentGridRow[columnNote].Value);

            textVariableName.Text = VariableName;
            textDisplayName.Text = DisplayName;
            integerPrecision.Value = precision;
            checkAllowNegative.Checked = allowNegative;
            checkAllowOverride.Checked = allowOverride;
            checkEnableRange.Checked = enableRange;
            doubleMin.Enabled = enableRange;
            doubleMax.Enabled = enableRange;
            doubleMin.Value = rangeMin;
            doubleMax.Value = rangeMax;
            editFormula.Text = formula;
            editDisplayRule.Text = displayRule;
            DetailNote = note;

            // Each combo is matched by unit code, not by position; when no item matches, the
            // previous selection stays.
            for (var i = 0; i < comboTime.Items.Count; i++)
            {
                if (Convert.ToInt16(((ComboItem) comboTime.Items[i]).Value) == unitTime)
                    comboTime.SelectedIndex = i;
            }

            for (var i = 0; i < comboMeasure.Items.Count; i++)
            {
                if (Convert.ToInt16(((ComboItem) comboMeasure.Items[i]).Value) == unitMeasure)
                    comboMeasure.SelectedIndex = i;
            }

            editFormula.Enabled = true;
            buttonSave.Enabled = true;
            buttonCancel.Enabled = true;
            buttonNote.Enabled = true;

            // Header rows hide the name, precision, range and negative options, and their display
            // name and units are locked; only the formula, note and, for setup and depreciation
            // rows, Allow Override remain editable.
            if (LineType > 0)
            {
                buttonRowDelete.Enabled = false;
                labelVariableName.Visible = false;
                textVariableName.Visible = false;
                textDisplayName.Enabled = false;
                comboTime.Enabled = false;
                comboMeasure.Enabled = false;
                groupRange.Visible = false;
                labelPrecision.Visible = false;
                integerPrecision.Visible = false;
                checkAllowNegative.Visible = false;

                if (LineType == 2 || LineType == 3)
                    checkAllowOverride.Enabled = true;
            }
            else
            {
                buttonRowDelete.Enabled = true;
                labelVariableName.Visible = true;
                textVariableName.Visible = true;
                textDisplayName.Visible = true;
                comboTime.Visible = true;
                comboMeasure.Visible = true;
                labelPrecision.Visible = true;
                integerPrecision.Visible = true;
                checkAllowNegative.Visible = true;
                groupRange.Visible = true;

                textVariableName.Enabled = true;
                textDisplayName.Enabled = true;
                comboTime.Enabled = true;
                comboMeasure.Enabled = true;
                checkAllowOverride.Enabled = true;
                checkAllowNegative.Enabled = true;
                checkEnableRange.Enabled = true;
                doubleMin.Enabled = checkEnableRange.Checked;
                doubleMax.Enabled = checkEnableRange.Checked;

                // Precision is only editable when a display name exists, matching SaveVariable,
                // which stores 6 without one.
                if (string.IsNullOrEmpty(textDisplayName.Text))
                    integerPrecision.Enabled = false;
                else
                    integerPrecision.Enabled = true;
            }
            // Setting the controls above fired their change handlers; the flag is cleared so that
            // a freshly loaded row does not count as edited.
            VariableChanged = false;
            textVariableName.Select();
        }

        /// <summary>
        /// Checks the grid before storing: every header row needs a formula, every variable needs a
        /// display name or a formula, and at least one variable must exist. The first failure shows
        /// a message and returns false.
        /// </summary>
        private bool ValidateGrid()
        {
            var variableCounter = 0;

            foreach (GridRow row in superGridControl1.PrimaryGrid.Rows)
            {
                // Rows without a variable-name cell, such as the separator row built with a single
                // cell, are skipped.
                if (row[columnVariableName] == null)
                    continue;

                var lineType = Convert.ToInt16(row[columnLineType].Value);
                var variableName = Convert.ToString(row[columnVariableName].Value);
                var displayName = Convert.ToString(row[columnDisplayName].Value);
                var formula = Convert.ToString(row[columnFormula].Value);

                if (lineType == 0)
                    variableCounter++;

                if (lineType > 0)
                {
                    if (string.IsNullOrEmpty(formula))
                    {
                        ErrorCatch.ShowMessageBox(this,
                            @"The row #" + displayName + @" does not have a formula.  Please edit the variable.",
                            string.Empty, MessageBoxIcon.Hand);
                        return false;
                    }
                }

                if (lineType == 0)
                {
                    if (string.IsNullOrEmpty(displayName))
                    { 
                        if (string.IsNullOrEmpty(formula))
                        {
                            ErrorCatch.ShowMessageBox(this,
                                @"The row #" + variableName + @" has a blank display name and a blank formula.",
                                @"Invalid Parameter", MessageBoxIcon.Hand);
                            return false;
                        }
                    }
                }
            }

            if (variableCounter == 0)
            {
                ErrorCatch.ShowMessageBox(@"There must be at least one variable.", string.Empty,
                    MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the edit panel before SaveVariable writes it. The checks run in order and the
        /// first failure shows a message and returns false: name present for variables, first
        /// character not a digit, no listed special characters, not reserved, display name or
        /// formula present, unique, not a token name, then the formula itself.
        /// </summary>
        private bool Validate_VariableName()
        {
            var vName = textVariableName.Text;

            if (textVariableName.Text.Length == 0)
            {
                // Header rows have no variable name, so an empty name is accepted for them.
                if (LineType == 0)
                {
                    ErrorCatch.ShowMessageBox(this, "Missing a variable name.", "Required Field",
                        MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(textVariableName.Text))
            {
                var c = textVariableName.Text[0];

                if (c >= '0' && c <= '9')
                {
                    ErrorCatch.ShowMessageBox(this, "Variable name cannot begin with a numeric character.",
                        "Required Field", MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            var charArray = textVariableName.Text;

            // Each character is checked against the listed symbols; underscore and letters pass.
            // For example, "Area_2" passes and "Area 2" fails on the space.
            for (var index = 0; index < charArray.Length; index++)
            {
                var s = Convert.ToString(charArray[index]);
                char[] c = @" !@#$%^&*()+-={}|:;?><,./".ToCharArray();
                if (s.IndexOfAny(c) != -1)
                {
                    ErrorCatch.ShowMessageBox(this,
                        "The variable name cannot contain spaces, pound, multiply, or special characters like dollar sign ($) except for an underscore (_).",
                        "Required Field", MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (textVariableName.Text.Contains(":"))
            {
                ErrorCatch.ShowMessageBox(this, "The variable name cannot contain a colon.",
                    "Required Field", MessageBoxIcon.Asterisk);
                return false;
            }

            // These are the names StoreData gives header rows, so a variable with one of them
            // would collide with a header line.
            var reservedList = new[] { "_LABOR_TOTAL", "_MACHINE_TOTAL", "_SETUP_TIME", "_NUMBER_TOOLS" };
            if (reservedList.Contains(vName))
            {
                ErrorCatch.ShowMessageBox(this, "The variable name is reserved in the system and cannot be used.",
                    "Required Field", MessageBoxIcon.Asterisk);
                return false;
            }

            if (string.IsNullOrEmpty(textDisplayName.Text))
            {
                if (string.IsNullOrEmpty(editFormula.Text))
                {
                    ErrorCatch.ShowMessageBox(this,
                        "You must have either a formula or display name in order to save this variable.",
                        "Required Field", MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // The uniqueness check runs only when the name differs, ignoring case, from the name
            // loaded into the panel. Re-saving "Width" as "width" skips it; renaming to an
            // existing "Height" fails.
            if (string.Compare(VariableName, textVariableName.Text, StringComparison.OrdinalIgnoreCase) != 0)
            {
                foreach (Node node in advTreeVariables.Nodes)
                {
                    if (string.Compare(node.Text, textVariableName.Text, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        ErrorCatch.ShowMessageBox(this, "The variable name must be unique.",
                            "Required Field", MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }

            // Unlike the tree check, the comparison with token names here is case-sensitive.
            if (string.Compare(VariableName, textVariableName.Text, StringComparison.OrdinalIgnoreCase) != 0)
            {
                foreach (var fixedCostModelToken in tableFixedCostModelToken.MyFixedCostModelTokenList)
                {
                    if (fixedCostModelToken.TokenName == textVariableName.Text)
                    {
                        var message = @"The variable name """ + textVariableName.Text +
                                      @""" already exists as a system token, Please choose a different variable name.";

                        ErrorCatch.ShowMessageBox(this, message, "Required Field", MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }

            // The editor's own validation runs first; the parse below then rejects formulas that
            // start or end with an operator (parameter type 3).
            if (!editFormula.ValidateFormula())
                return false;

            if (!string.IsNullOrEmpty(editFormula.Text))
            {
                var func = new FunctionParse();
                func.ParseFormula(editFormula.Text, false);
                var pCount = func.MyFormulaArray.Count;

                if (func.MyFormulaArray[0].ParameterType == 3 ||
                    (pCount > 0 && func.MyFormulaArray[pCount - 1].ParameterType == 3))
                {
                    var message = "Formula cannot begin or end with an operator.";
                    ErrorCatch.ShowMessageBox(this, message, "Formula Error", MessageBoxIcon.Asterisk);
                    return false;
                }

                // After parsing, spaces, either quote and parentheses are refused anywhere in the
                // formula text.
                char[] c = "() \"'".ToCharArray();

                if (editFormula.Text.IndexOfAny(c) >= 0)
                {
                    var message = "Formula cannot contain blank spaces, quotes, or parentheses.";
                    ErrorCatch.ShowMessageBox(this, message, "Formula Error", MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Depth-first search of the function tree for a token short name in cell 1, ignoring case.
        /// A node with children is only searched through its children; its own cell is not
        /// compared.
        /// </summary>
        private bool FunctionNodeSearch(NodeCollection setNodeCollection, string setSearchName)
        {
            foreach (Node node in setNodeCollection)
            {
                if (node.Nodes.Count > 0)
                {
                    if (!FunctionNodeSearch(node.Nodes, setSearchName))
                        continue;

                    return true;
                }

                if (string.Compare(node.Cells[1].Text, setSearchName, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Inserts the labor or equipment total row at the top when none exists, then records its
        /// index. Labor type 1 switches the title to equipment and drops the time label. An
        /// existing row is not changed.
        /// </summary>
        private void PaintTotalSection_Labor( string setFormula)
        {
            var rowName = "LABOR COST TOTAL";
            var timeLabel = MyConstants.GetTimeUnit(LaborTimeType);
            var unitTime = 10;

            if (LaborType == 1)
            {
                rowName = "EQUIPMENT COST TOTAL";
                timeLabel = string.Empty;
            }

            if (HeaderRow_Labor < 0)
            {
                // Values follow the column order, so 10 lands in the control-type column and
                // LaborTimeType in the unit-time column.
                var newGridRow = new GridRow(new Object[] { 1, string.Empty, rowName, unitTime, LaborTimeType, timeLabel, 0, string.Empty, setFormula, 0, 0, 0, 0, 0, 0, string.Empty, string.Empty });
                newGridRow.RowHeight = 15;
                newGridRow.AllowEdit = false;
                superGridControl1.PrimaryGrid.Rows.Insert(0, newGridRow);
            }

            HeaderRow_Labor = FindLineType(1);
        }

        /// <summary>
        /// Keeps the setup row in step with SetupType. With setup on and no row, it inserts one at
        /// index 1 below the labor row. With setup off and a row present, it deletes that row and
        /// resets the index to -1. With setup on and a row present, only the index is refreshed.
        /// </summary>
        private void PaintTotalSection_Setup(string setFormula, int setControlType, bool setAllowOverride)
        {
            if (!SetupType)
            {
                if (HeaderRow_Setup < 0)
                    return;
            }

            var lineNumber = FindLineType(2);
            var rowName = "TOTAL SETUP TIME";
            var unitTime = 0;
            var timeLabel = "secs";

            if (HeaderRow_Setup < 0)
            {
                var newGridRow = new GridRow(new Object[] { 2, string.Empty, rowName, setControlType, unitTime, timeLabel, 0, string.Empty, setFormula, 0, setAllowOverride, 0, 0, 0, 0, string.Empty, string.Empty });
                newGridRow.RowHeight = 15;
                newGridRow.AllowEdit = false;
                superGridControl1.PrimaryGrid.Rows.Insert(1, newGridRow);
            }
            else if (!SetupType)
            {
                ((GridRow)superGridControl1.PrimaryGrid.Rows[lineNumber]).IsDeleted = true;
                superGridControl1.PrimaryGrid.PurgeDeletedRows();
                HeaderRow_Setup = -1;
                return;
            }

            HeaderRow_Setup = FindLineType(2);
        }

        /// <summary>
        /// Keeps the depreciation row in step with ShowAsTool, like the setup method. FindLineType
        /// returning 0 is read as no row yet; then a row with formula "1" (if none is given) is
        /// inserted right after the other header rows.
        /// </summary>
        private void PaintTotalSection_NumberTools(string setFormula, int setControlType, bool setAllowOverride)
        {
            if (!ShowAsTool)
            {
                if (HeaderRow_NumberTools < 0)
                    return;
            }

            var lineNumber = FindLineType(3);
            var rowName = "DEPRECIATION FACTOR";

            if (lineNumber == 0)
            {
                // The insert index equals the number of header rows. With labor and setup present
                // it is 2, placing this row just above the separator.
                var newRow = CountTotalRows();

                if (string.IsNullOrEmpty(setFormula))
                    setFormula = @"1";

                // The control type is always recomputed from the formula, replacing the value
                // passed in.
                setControlType = tableCostModelDetail.DetermineControlType(setFormula);

                var newGridRow = new GridRow(new Object[] { 3, string.Empty, rowName, setControlType, -1, string.Empty, 0, string.Empty, setFormula, 0, setAllowOverride, 0, 0, 0, 0, string.Empty, string.Empty });
                newGridRow.RowHeight = 15;
                newGridRow.AllowEdit = false;
                superGridControl1.PrimaryGrid.Rows.Insert(newRow, newGridRow);
            }
            else if (!ShowAsTool)
            {
                ((GridRow)superGridControl1.PrimaryGrid.Rows[lineNumber]).IsDeleted = true;
                superGridControl1.PrimaryGrid.PurgeDeletedRows();
                HeaderRow_NumberTools = -1;
                return;
            }

            HeaderRow_NumberTools = FindLineType(3);

        }

        /// <summary>
        /// Returns the index of the first row whose line type matches, or 0 when none does.
        /// </summary>
        private int FindLineType(int setLineType)
        {
            for(var i = 0; i < superGridControl1.PrimaryGrid.Rows.Count; i++)
            {
                var gridRow = (GridRow)superGridControl1.PrimaryGrid.Rows[i];

                if ((object)(gridRow[columnLineType]) != null)
                {
                    if (Convert.ToInt16(gridRow[columnLineType].Value) == setLineType)
                        return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Counts header rows (types 1 to 3), skipping variables and the separator;
        /// PaintTotalSection_NumberTools uses the count as its insert index.
        /// </summary>
        private int CountTotalRows()
        {
            var rowCount = 0;

            foreach (GridRow gridRow in superGridControl1.PrimaryGrid.Rows)
            {
                var lineType = Convert.ToInt16(gridRow[columnLineType].Value);

                if (lineType <= 0)
                    continue;

                if (lineType != 4) 
                    rowCount++;
            }

            return rowCount;
        }

        /// <summary>
        /// Clears the edit panel. With setNewVariable it also makes the panel editable and marks it
        /// as a new variable; without it every field is disabled until a row is selected.
        /// </summary>
        private void ResetVariable(bool setNewVariable)
        {
            // Clearing the selection raises SelectionChanged with no rows selected, which that
            // handler ignores.
            superGridControl1.PrimaryGrid.ClearSelectedRows();

            var canEdit = false;

            if (setNewVariable)
            {
                canEdit = true;
                LineType = 0;
                VariableName = string.Empty;
                DisplayName = string.Empty;

                DetailNote = string.Empty;
            }

            labelVariableName.Visible = true;
            textVariableName.Visible = true;
            groupRange.Visible = true;
            labelPrecision.Visible = true;
            integerPrecision.Visible = true;
            integerPrecision.Visible = true;
            checkAllowNegative.Visible = true;
            textVariableName.Enabled = canEdit;

            textDisplayName.Enabled = canEdit;
            comboTime.Enabled = canEdit;
            comboMeasure.Enabled = canEdit;
            integerPrecision.Enabled = canEdit;
            checkAllowOverride.Enabled = canEdit;
            checkAllowNegative.Enabled = canEdit;
            checkEnableRange.Enabled = canEdit;

            doubleMin.Enabled = checkEnableRange.Checked;
            doubleMax.Enabled = checkEnableRange.Checked;
            editFormula.Enabled = canEdit;
            buttonSave.Enabled = canEdit;
            buttonCancel.Enabled = canEdit;
            buttonNote.Enabled = canEdit;

            textVariableName.Text = string.Empty;
            textDisplayName.Text = string.Empty;
            // Index 0 must exist in both combos, so they must be filled before this method runs.
            comboTime.SelectedIndex = 0;
            comboMeasure.SelectedIndex = 0;
            integerPrecision.Value = 3;
            checkAllowOverride.Checked = false;
            checkAllowNegative.Checked = false;
            checkEnableRange.Checked = false;
            editFormula.Text = string.Empty;
            editDisplayRule.Text = string.Empty;
            DetailNote = string.Empty;

            // The assignments above fire the change handlers, so the dirty flag is cleared only at
            // the end.
            VariableChanged = false;
        }
        /// <summary>
        /// Hands the current variable names to both editors. Names come from the tree, so
        /// FillVariableList must have run since the grid last changed.
        /// </summary>
        private void FillFormulaControlVariableList()
        {
            var vList = new List<string>();

            foreach (Node mainNode in advTreeVariables.Nodes)
            {
                // Cell 0 of a tree node is its main cell, whose text is the variable name set in
                // FillVariableList.
                var variable = mainNode.Cells[0].Text;
                vList.Add(variable);
            }

            editFormula.SetLocalVariableArray(vList);
            editDisplayRule.SetLocalVariableArray(vList);
        }

        #endregion

        //------------------

        #region "Events"

        private void textVariableName_TextChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        private void textDisplayName_TextChanged(object sender, EventArgs e)
        {
            VariableChanged = true;

            // Precision follows the display name: no display name, no precision input.
            if (string.IsNullOrEmpty(textDisplayName.Text))
                integerPrecision.Enabled = false;
            else
                integerPrecision.Enabled = true;
        }

        private void comboTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        private void comboMeasure_SelectedIndexChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        private void integerPrecision_TextChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        private void checkAllowOverride_CheckedChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        private void checkAllowNegative_CheckedChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        private void doubleMin_TextChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        private void doubleMax_TextChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        private void formulaEditorControl1_TextChanged(object sender, EventArgs e)
        {
            VariableChanged = true;
        }

        /// <summary>
        /// Loads the active row into the panel. Events with no rows selected, such as those from
        /// ClearSelectedRows, are ignored.
        /// </summary>
        private void superGridControl1_SelectionChanged(object sender, GridEventArgs e)
        {
            if (superGridControl1.PrimaryGrid.GetSelectedRows().Count <= 0)
                return;

            currentGridRow = (GridRow)superGridControl1.PrimaryGrid.ActiveRow;
            CurrentRow = superGridControl1.PrimaryGrid.ActiveRow.Index;

            EditRow();
        }

        /// <summary>
        /// Cancelling activation keeps the panel on the unsaved row when the user cancels the
        /// prompt or validation fails.
        /// </summary>
        private void superGridControl1_RowActivating(object sender, GridRowActivatingEventArgs e)
        {
            if (VariableChanged)
            {
                if (!SaveVariable(true))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Pending edits are saved before a move. Header rows (line type above 0 in cell 0) cannot
        /// move, and variables cannot be dropped above the separator row.
        /// </summary>
        private void superGridControl1_RowMoving(object sender, GridRowMovingEventArgs e)
        {
            if (VariableChanged)
            {
                if (!SaveVariable(true))
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (Convert.ToInt16(e.GridRow[0].Value) > 0)
            {
                ErrorCatch.ShowMessageBox(this, "This row cannot be moved.",
                    string.Empty, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                return;
            }

            // Disallow user from moving a variable above the validated results
            var destinationRow = FindLineType(4);

            // For example, with three header rows the separator is at index 3; a variable dropped
            // at 2 is refused, one dropped at 4 is allowed.
            if (e.DestIndex < destinationRow)
            {
                ErrorCatch.ShowMessageBox(this,
                    "You cannot move a variable above the validated results.",
                    string.Empty, MessageBoxIcon.Exclamation);

                e.Cancel = true;
            }
        }

        /// <summary>
        /// Both trees refuse drops, so nodes cannot be rearranged within them.
        /// </summary>
        private void advTreeVariables_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            e.AllowDrop = false;
        }

        private void advTreeFunctions_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            e.AllowDrop = false;
        }

        /// <summary>
        /// Prepares both editors with the variable name and drag category 4, then starts the drag;
        /// DoDragDrop does not return until the drop ends.
        /// </summary>
        private void advTreeVariables_NodeMouseDown(object sender, TreeNodeMouseEventArgs e)
        {
            var nodeDown = e.Node;
            advTreeVariables.SelectedNode = nodeDown;

            var variableName = nodeDown.Text;

            editFormula.DragText = variableName;
            editDisplayRule.DragText = variableName;
            editFormula.DragCategory = 4;
            editDisplayRule.DragCategory = 4;

            var result = DoDragDrop(variableName, DragDropEffects.All);
        }

        /// <summary>
        /// Category 1 tokens drag with category 3, all others with 1. The editors are prepared
        /// before the DragDropEnabled check, but only token nodes start a drag.
        /// </summary>
        private void advTreeFunctions_NodeMouseDown(object sender, TreeNodeMouseEventArgs e)
        {
            var nodeDown = e.Node;
            advTreeFunctions.SelectedNode = nodeDown;
            var newToken = nodeDown.Text;

            var category = Convert.ToInt16(nodeDown.Cells[2].Text);

            var dragCategory = 1;
            if (category == 1)
                dragCategory = 3;

            editFormula.DragText = newToken;
            editDisplayRule.DragText = newToken;
            editFormula.DragCategory = dragCategory;
            editDisplayRule.DragCategory = dragCategory;

            if (!nodeDown.DragDropEnabled)
                return;

            DoDragDrop(newToken, DragDropEffects.All);
        }

        /// <summary>
        /// The dropped string, the token or variable name set on mouse-down, replaces all the
        /// editor text.
        /// </summary>
        private void editFormula_DragDrop(object sender, DragEventArgs e)
        {
            editFormula.Text = (string)e.Data.GetData("System.String");
        }

        private void editDisplayRule_DragDrop(object sender, DragEventArgs e)
        {
            editDisplayRule.Text = (string)e.Data.GetData("System.String");
        }

        /// <summary>
        /// Accepting every effect lets drags from both trees drop into the formula editor.
        /// </summary>
        private void editFormula_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void formulaEditorControl1_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void formulaEditorControl1_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void formulaEditorControl1_DragOver(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Clearing the text fires the editor's change handler, which marks the panel as edited.
        /// </summary>
        private void buttonClearFormula_Click(object sender, EventArgs e)
        {
            editFormula.Text = string.Empty;
        }

        #endregion

        //------------------

        #region "Designer"

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer1;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.PanelDockContainer panelDockContainer2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevComponents.DotNetBar.Ribbon.RibbonClientPanel ribbonClientPanel1;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        /// <summary>
        /// Main grid holding header, separator and variable rows; its column order defines the
        /// column-index fields.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridVariableName;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridMeasure;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4;
        /// <summary>
        /// Fixed separator row added at design time with one cell of line type 4; it divides header
        /// rows from variables and is never stored.
        /// </summary>
        private DevComponents.DotNetBar.SuperGrid.GridRow gridRowSeparator;
        /// <summary>
        /// Tree of variable names built from the grid; used for drag and drop and the uniqueness
        /// check.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTreeVariables;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        /// <summary>
        /// Tree of function tokens with two hidden columns holding the token short name and its
        /// category.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTreeFunctions;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.ButtonX buttonProperties;
        private DevComponents.DotNetBar.ButtonX buttonTableEditor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboTime;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkAllowNegative;
        private DevComponents.Editors.IntegerInput integerPrecision;
        private DevComponents.DotNetBar.LabelX labelPrecision;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkAllowOverride;
        private DevComponents.DotNetBar.Controls.GroupPanel groupRange;
        private DevComponents.Editors.DoubleInput doubleMax;
        private DevComponents.Editors.DoubleInput doubleMin;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textDisplayName;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textVariableName;
        private DevComponents.DotNetBar.LabelX labelVariableName;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonNote;
        private DevComponents.DotNetBar.ButtonX buttonSave;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn5;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn6;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridRangeMin;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridRangeMax;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridNote;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboMeasure;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn9;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn3;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn10;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkEnableRange;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridLineType;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridEnableRange;
        private DevComponents.AdvTree.ColumnHeader columnFunction;
        private DevComponents.AdvTree.ColumnHeader columnName;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.SuperGrid.GridCell cellLineType;
        /// <summary>
        /// Formula editor whose text is validated and stored in the grid's formula column.
        /// </summary>
        private FormulaEditorControl editFormula;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem tabFormula;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        /// <summary>
        /// Display-rule editor; its tab starts hidden.
        /// </summary>
        private FormulaEditorControl editDisplayRule;
        private DevComponents.DotNetBar.SuperTabItem tabDisplayRule;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn7;
        private DevComponents.AdvTree.ColumnHeader columnCategory;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridControlType;
        private DevComponents.DotNetBar.ButtonX buttonClearFormula;
        private DevComponents.DotNetBar.ButtonX buttonRowDelete;
        private DevComponents.DotNetBar.ButtonX buttonAdd;

        /// <summary>
        /// Standard disposal of the designer component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout, adds the grid columns in the order the column-index
        /// fields follow, adds the separator row, and wires every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevComponents.DotNetBar.SuperGrid.Style.Background background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer1 = new DevComponents.DotNetBar.PanelDockContainer();
            this.advTreeVariables = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer2 = new DevComponents.DotNetBar.PanelDockContainer();
            this.advTreeFunctions = new DevComponents.AdvTree.AdvTree();
            this.columnFunction = new DevComponents.AdvTree.ColumnHeader();
            this.columnName = new DevComponents.AdvTree.ColumnHeader();
            this.columnCategory = new DevComponents.AdvTree.ColumnHeader();
            this.node2 = new DevComponents.AdvTree.Node();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ribbonClientPanel1 = new DevComponents.DotNetBar.Ribbon.RibbonClientPanel();
            this.buttonProperties = new DevComponents.DotNetBar.ButtonX();
            this.buttonTableEditor = new DevComponents.DotNetBar.ButtonX();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.gridLineType = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridVariableName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridControlType = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn9 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridMeasure = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn10 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridEnableRange = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridRangeMin = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridRangeMax = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn7 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridNote = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridRowSeparator = new DevComponents.DotNetBar.SuperGrid.GridRow();
            this.cellLineType = new DevComponents.DotNetBar.SuperGrid.GridCell();
            this.buttonRowDelete = new DevComponents.DotNetBar.ButtonX();
            this.buttonAdd = new DevComponents.DotNetBar.ButtonX();
            this.buttonClearFormula = new DevComponents.DotNetBar.ButtonX();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.editFormula = new FormulaEditorControl();
            this.tabFormula = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.editDisplayRule = new FormulaEditorControl();
            this.tabDisplayRule = new DevComponents.DotNetBar.SuperTabItem();
            this.comboMeasure = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonNote = new DevComponents.DotNetBar.ButtonX();
            this.comboTime = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonSave = new DevComponents.DotNetBar.ButtonX();
            this.checkAllowNegative = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.integerPrecision = new DevComponents.Editors.IntegerInput();
            this.labelPrecision = new DevComponents.DotNetBar.LabelX();
            this.checkAllowOverride = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupRange = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkEnableRange = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleMax = new DevComponents.Editors.DoubleInput();
            this.doubleMin = new DevComponents.Editors.DoubleInput();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textDisplayName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textVariableName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelVariableName = new DevComponents.DotNetBar.LabelX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.dockSite1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.bar1.SuspendLayout();
            this.panelDockContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.bar2.SuspendLayout();
            this.panelDockContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.ribbonClientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerPrecision)).BeginInit();
            this.groupRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleMin)).BeginInit();
            this.SuspendLayout();
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.EnableFullSizeDock = false;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite4.Location = new System.Drawing.Point(0, 561);
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.Size = new System.Drawing.Size(959, 0);
            this.dockSite4.TabIndex = 3;
            this.dockSite4.TabStop = false;
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.Controls.Add(this.bar2);
            this.dockSite1.Controls.Add(this.bar1);
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
                new DevComponents.DotNetBar.DocumentBarContainer(this.bar1, 148, 279),
                new DevComponents.DotNetBar.DocumentBarContainer(this.bar2, 148, 279)}, DevComponents.DotNetBar.eOrientation.Vertical);
            this.dockSite1.Location = new System.Drawing.Point(0, 0);
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.Size = new System.Drawing.Size(151, 561);
            this.dockSite1.TabIndex = 0;
            this.dockSite1.TabStop = false;
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "DotNetBar Bar (bar1)";
            this.bar1.AccessibleName = "DotNetBar Bar";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.bar1.AutoSyncBarCaption = true;
            this.bar1.CanDockBottom = false;
            this.bar1.CanDockRight = false;
            this.bar1.CanDockTop = false;
            this.bar1.CloseSingleTab = true;
            this.bar1.Controls.Add(this.panelDockContainer1);
            this.bar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.dockContainerItem1});
            this.bar1.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(148, 279);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "Variables";
            // 
            // panelDockContainer1
            // 
            this.panelDockContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelDockContainer1.Controls.Add(this.advTreeVariables);
            this.panelDockContainer1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainer1.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer1.Name = "panelDockContainer1";
            this.panelDockContainer1.Size = new System.Drawing.Size(142, 253);
            this.panelDockContainer1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainer1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainer1.Style.GradientAngle = 90;
            this.panelDockContainer1.TabIndex = 0;
            // 
            // advTreeVariables
            // 
            this.advTreeVariables.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeVariables.BackColor = System.Drawing.SystemColors.Window;
            this.advTreeVariables.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeVariables.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeVariables.ExpandWidth = 3;
            this.advTreeVariables.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeVariables.Location = new System.Drawing.Point(0, 0);
            this.advTreeVariables.Name = "advTreeVariables";
            this.advTreeVariables.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
                this.node1});
            this.advTreeVariables.NodesConnector = this.nodeConnector1;
            this.advTreeVariables.NodeStyle = this.elementStyle1;
            this.advTreeVariables.PathSeparator = ";";
            this.advTreeVariables.Size = new System.Drawing.Size(142, 253);
            this.advTreeVariables.Styles.Add(this.elementStyle1);
            this.advTreeVariables.TabIndex = 0;
            this.advTreeVariables.Text = "advTreeVariables";
            this.advTreeVariables.NodeDragFeedback += new DevComponents.AdvTree.TreeDragFeedbackEventHander(this.advTreeVariables_NodeDragFeedback);
            this.advTreeVariables.NodeMouseDown += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTreeVariables_NodeMouseDown);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // dockContainerItem1
            // 
            this.dockContainerItem1.Control = this.panelDockContainer1;
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Text = "Variables";
            // 
            // bar2
            // 
            this.bar2.AccessibleDescription = "DotNetBar Bar (bar2)";
            this.bar2.AccessibleName = "DotNetBar Bar";
            this.bar2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.bar2.AutoSyncBarCaption = true;
            this.bar2.CanDockBottom = false;
            this.bar2.CanDockRight = false;
            this.bar2.CanDockTop = false;
            this.bar2.CloseSingleTab = true;
            this.bar2.Controls.Add(this.panelDockContainer2);
            this.bar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bar2.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.bar2.IsMaximized = false;
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.dockContainerItem2});
            this.bar2.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.bar2.Location = new System.Drawing.Point(0, 282);
            this.bar2.Name = "bar2";
            this.bar2.Size = new System.Drawing.Size(148, 279);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 1;
            this.bar2.TabStop = false;
            this.bar2.Text = "Functions";
            // 
            // panelDockContainer2
            // 
            this.panelDockContainer2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelDockContainer2.Controls.Add(this.advTreeFunctions);
            this.panelDockContainer2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelDockContainer2.Location = new System.Drawing.Point(3, 23);
            this.panelDockContainer2.Name = "panelDockContainer2";
            this.panelDockContainer2.Size = new System.Drawing.Size(142, 253);
            this.panelDockContainer2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelDockContainer2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelDockContainer2.Style.GradientAngle = 90;
            this.panelDockContainer2.TabIndex = 0;
            // 
            // advTreeFunctions
            // 
            this.advTreeFunctions.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeFunctions.BackColor = System.Drawing.SystemColors.Window;
            this.advTreeFunctions.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeFunctions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeFunctions.Columns.Add(this.columnFunction);
            this.advTreeFunctions.Columns.Add(this.columnName);
            this.advTreeFunctions.Columns.Add(this.columnCategory);
            this.advTreeFunctions.ColumnsVisible = false;
            this.advTreeFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeFunctions.GridColumnLines = false;
            this.advTreeFunctions.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeFunctions.Location = new System.Drawing.Point(0, 0);
            this.advTreeFunctions.Name = "advTreeFunctions";
            this.advTreeFunctions.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
                this.node2});
            this.advTreeFunctions.NodesConnector = this.nodeConnector2;
            this.advTreeFunctions.NodeStyle = this.elementStyle2;
            this.advTreeFunctions.PathSeparator = ";";
            this.advTreeFunctions.Size = new System.Drawing.Size(142, 253);
            this.advTreeFunctions.Styles.Add(this.elementStyle2);
            this.advTreeFunctions.TabIndex = 0;
            this.advTreeFunctions.Text = "advTreeFunctions";
            this.advTreeFunctions.NodeDragFeedback += new DevComponents.AdvTree.TreeDragFeedbackEventHander(this.advTreeFunctions_NodeDragFeedback);
            this.advTreeFunctions.NodeMouseDown += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTreeFunctions_NodeMouseDown);
            // 
            // columnFunction
            // 
            this.columnFunction.Name = "columnFunction";
            this.columnFunction.Text = "Column";
            this.columnFunction.Width.AutoSize = true;
            // 
            // columnName
            // 
            this.columnName.Name = "columnName";
            this.columnName.Text = "Column";
            this.columnName.Visible = false;
            this.columnName.Width.Absolute = 150;
            // 
            // columnCategory
            // 
            this.columnCategory.Name = "columnCategory";
            this.columnCategory.Text = "Column";
            this.columnCategory.Visible = false;
            this.columnCategory.Width.Absolute = 150;
            // 
            // node2
            // 
            this.node2.Expanded = true;
            this.node2.Name = "node2";
            this.node2.Text = "node2";
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // dockContainerItem2
            // 
            this.dockContainerItem2.Control = this.panelDockContainer2;
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "Functions";
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite2.Location = new System.Drawing.Point(959, 0);
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.Size = new System.Drawing.Size(0, 561);
            this.dockSite2.TabIndex = 1;
            this.dockSite2.TabStop = false;
            // 
            // dockSite8
            // 
            this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Location = new System.Drawing.Point(0, 561);
            this.dockSite8.Name = "dockSite8";
            this.dockSite8.Size = new System.Drawing.Size(959, 0);
            this.dockSite8.TabIndex = 7;
            this.dockSite8.TabStop = false;
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Location = new System.Drawing.Point(0, 0);
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.Size = new System.Drawing.Size(0, 561);
            this.dockSite5.TabIndex = 4;
            this.dockSite5.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Location = new System.Drawing.Point(959, 0);
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.Size = new System.Drawing.Size(0, 561);
            this.dockSite6.TabIndex = 5;
            this.dockSite6.TabStop = false;
            // 
            // dockSite7
            // 
            this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite7.Location = new System.Drawing.Point(0, 0);
            this.dockSite7.Name = "dockSite7";
            this.dockSite7.Size = new System.Drawing.Size(959, 0);
            this.dockSite7.TabIndex = 6;
            this.dockSite7.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite3.Location = new System.Drawing.Point(0, 0);
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.Size = new System.Drawing.Size(959, 0);
            this.dockSite3.TabIndex = 2;
            this.dockSite3.TabStop = false;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.OfficeMobile2014;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(151, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.buttonRowDelete);
            this.splitContainer1.Panel2.Controls.Add(this.buttonAdd);
            this.splitContainer1.Panel2.Controls.Add(this.buttonClearFormula);
            this.splitContainer1.Panel2.Controls.Add(this.superTabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.comboMeasure);
            this.splitContainer1.Panel2.Controls.Add(this.labelX8);
            this.splitContainer1.Panel2.Controls.Add(this.buttonCancel);
            this.splitContainer1.Panel2.Controls.Add(this.buttonNote);
            this.splitContainer1.Panel2.Controls.Add(this.comboTime);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSave);
            this.splitContainer1.Panel2.Controls.Add(this.checkAllowNegative);
            this.splitContainer1.Panel2.Controls.Add(this.integerPrecision);
            this.splitContainer1.Panel2.Controls.Add(this.labelPrecision);
            this.splitContainer1.Panel2.Controls.Add(this.checkAllowOverride);
            this.splitContainer1.Panel2.Controls.Add(this.groupRange);
            this.splitContainer1.Panel2.Controls.Add(this.labelX3);
            this.splitContainer1.Panel2.Controls.Add(this.textDisplayName);
            this.splitContainer1.Panel2.Controls.Add(this.labelX2);
            this.splitContainer1.Panel2.Controls.Add(this.textVariableName);
            this.splitContainer1.Panel2.Controls.Add(this.labelVariableName);
            this.splitContainer1.Size = new System.Drawing.Size(808, 561);
            this.splitContainer1.SplitterDistance = 249;
            this.splitContainer1.TabIndex = 12;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.ribbonClientPanel1);
            this.splitContainer2.Panel1MinSize = 35;
            this.splitContainer2.Panel2.Controls.Add(this.superGridControl1);
            this.splitContainer2.Size = new System.Drawing.Size(808, 249);
            this.splitContainer2.SplitterDistance = 35;
            this.splitContainer2.TabIndex = 0;
            // 
            // ribbonClientPanel1
            // 
            this.ribbonClientPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.ribbonClientPanel1.Controls.Add(this.buttonProperties);
            this.ribbonClientPanel1.Controls.Add(this.buttonTableEditor);
            this.ribbonClientPanel1.Controls.Add(this.buttonOK);
            this.ribbonClientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonClientPanel1.IsShadowEnabled = false;
            this.ribbonClientPanel1.Location = new System.Drawing.Point(0, 0);
            this.ribbonClientPanel1.Name = "ribbonClientPanel1";
            this.ribbonClientPanel1.Size = new System.Drawing.Size(808, 35);
            this.ribbonClientPanel1.Style.Class = "RibbonClientPanel";
            this.ribbonClientPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonClientPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonClientPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonClientPanel1.TabIndex = 0;
            // 
            // buttonProperties
            // 
            this.buttonProperties.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonProperties.BackColor = System.Drawing.SystemColors.Control;
            this.buttonProperties.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonProperties.Location = new System.Drawing.Point(483, 5);
            this.buttonProperties.Name = "buttonProperties";
            this.buttonProperties.Size = new System.Drawing.Size(75, 23);
            this.buttonProperties.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonProperties.SymbolSize = 12F;
            this.buttonProperties.TabIndex = 4;
            this.buttonProperties.Text = "Properties";
            this.buttonProperties.TextColor = System.Drawing.Color.Black;
            this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
            // 
            // buttonTableEditor
            // 
            this.buttonTableEditor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonTableEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTableEditor.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTableEditor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonTableEditor.Location = new System.Drawing.Point(564, 5);
            this.buttonTableEditor.Name = "buttonTableEditor";
            this.buttonTableEditor.Size = new System.Drawing.Size(75, 23);
            this.buttonTableEditor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonTableEditor.TabIndex = 3;
            this.buttonTableEditor.Text = "Tables";
            this.buttonTableEditor.TextColor = System.Drawing.Color.Black;
            this.buttonTableEditor.Click += new System.EventHandler(this.buttonTableEditor_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOK.Location = new System.Drawing.Point(724, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // superGridControl1
            // 
            this.superGridControl1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.superGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superGridControl1.ForeColor = System.Drawing.Color.Black;
            this.superGridControl1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superGridControl1.Location = new System.Drawing.Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.ActiveRowIndicatorStyle = DevComponents.DotNetBar.SuperGrid.ActiveRowIndicatorStyle.None;
            this.superGridControl1.PrimaryGrid.ColumnHeader.AllowSelection = false;
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridLineType);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridVariableName);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn2);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridControlType);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn9);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn3);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridMeasure);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn10);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn4);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn6);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn5);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridEnableRange);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridRangeMin);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridRangeMax);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridColumn7);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.gridNote);
            this.superGridControl1.PrimaryGrid.Header.AllowSelection = false;
            this.superGridControl1.PrimaryGrid.MultiSelect = false;
            this.superGridControl1.PrimaryGrid.RowDragBehavior = DevComponents.DotNetBar.SuperGrid.RowDragBehavior.Move;
            this.superGridControl1.PrimaryGrid.RowHeaderWidth = 20;
            this.superGridControl1.PrimaryGrid.Rows.Add(this.gridRowSeparator);
            this.superGridControl1.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.PrimaryGrid.VirtualRowHeight = 15;
            this.superGridControl1.Size = new System.Drawing.Size(808, 210);
            this.superGridControl1.TabIndex = 0;
            this.superGridControl1.Text = "superGridControl1";
            this.superGridControl1.RowActivating += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowActivatingEventArgs>(this.superGridControl1_RowActivating);
            this.superGridControl1.RowMoving += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowMovingEventArgs>(this.superGridControl1_RowMoving);
            this.superGridControl1.SelectionChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.superGridControl1_SelectionChanged);
            // 
            // gridLineType
            // 
            this.gridLineType.AllowEdit = false;
            this.gridLineType.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.gridLineType.Name = "gridLineType";
            this.gridLineType.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.gridLineType.Visible = false;
            // 
            // gridVariableName
            // 
            this.gridVariableName.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.gridVariableName.HeaderText = "Variable Name";
            this.gridVariableName.Name = "gridVariableName";
            this.gridVariableName.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.gridVariableName.Width = 200;
            // 
            // gridColumn2
            // 
            this.gridColumn2.HeaderText = "Display Name";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.gridColumn2.Width = 200;
            // 
            // gridControlType
            // 
            this.gridControlType.HeaderText = "Control Type";
            this.gridControlType.Name = "gridControlType";
            this.gridControlType.Visible = false;
            // 
            // gridColumn9
            // 
            this.gridColumn9.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.gridColumn9.HeaderText = "Time";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.HeaderText = "Time";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridMeasure
            // 
            this.gridMeasure.HeaderText = "Measure";
            this.gridMeasure.Name = "gridMeasure";
            this.gridMeasure.Visible = false;
            this.gridMeasure.Width = 50;
            // 
            // gridColumn10
            // 
            this.gridColumn10.HeaderText = "Measure";
            this.gridColumn10.Name = "gridColumn10";
            // 
            // gridColumn4
            // 
            this.gridColumn4.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.gridColumn4.HeaderText = "Formula";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridColumn6
            // 
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = false;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = false;
            // 
            // gridEnableRange
            // 
            this.gridEnableRange.Name = "gridEnableRange";
            this.gridEnableRange.Visible = false;
            // 
            // gridRangeMin
            // 
            this.gridRangeMin.Name = "gridRangeMin";
            this.gridRangeMin.Visible = false;
            // 
            // gridRangeMax
            // 
            this.gridRangeMax.Name = "gridRangeMax";
            this.gridRangeMax.Visible = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = false;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = false;
            // 
            // gridNote
            // 
            this.gridNote.Name = "gridNote";
            this.gridNote.Visible = false;
            // 
            // gridRowSeparator
            // 
            this.gridRowSeparator.AllowEdit = false;
            this.gridRowSeparator.AllowSelection = false;
            this.gridRowSeparator.Cells.Add(this.cellLineType);
            background1.Color1 = System.Drawing.Color.Silver;
            background1.Color2 = System.Drawing.Color.Silver;
            this.gridRowSeparator.CellStyles.Empty.Background = background1;
            this.gridRowSeparator.RowHeight = 5;
            // 
            // cellLineType
            // 
            this.cellLineType.Value = "4";
            // 
            // buttonRowDelete
            // 
            this.buttonRowDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRowDelete.BackColor = System.Drawing.Color.IndianRed;
            this.buttonRowDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonRowDelete.Location = new System.Drawing.Point(87, 7);
            this.buttonRowDelete.Name = "buttonRowDelete";
            this.buttonRowDelete.Size = new System.Drawing.Size(85, 20);
            this.buttonRowDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonRowDelete.Symbol = "\uf00d";
            this.buttonRowDelete.SymbolSize = 12F;
            this.buttonRowDelete.TabIndex = 45;
            this.buttonRowDelete.TabStop = false;
            this.buttonRowDelete.Text = "Delete";
            this.buttonRowDelete.TextColor = System.Drawing.Color.White;
            this.buttonRowDelete.Click += new System.EventHandler(this.buttonRowDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAdd.BackColor = System.Drawing.Color.FromArgb(22, 184, 114);
            this.buttonAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonAdd.Location = new System.Drawing.Point(10, 7);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 20);
            this.buttonAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonAdd.Symbol = "\uf067";
            this.buttonAdd.SymbolSize = 12F;
            this.buttonAdd.TabIndex = 44;
            this.buttonAdd.TabStop = false;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.TextColor = System.Drawing.Color.White;
            this.buttonAdd.Click += new System.EventHandler(this.buttonRowAdd_Click);
            // 
            // buttonClearFormula
            // 
            this.buttonClearFormula.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClearFormula.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearFormula.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonClearFormula.Location = new System.Drawing.Point(721, 102);
            this.buttonClearFormula.Name = "buttonClearFormula";
            this.buttonClearFormula.Size = new System.Drawing.Size(75, 23);
            this.buttonClearFormula.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonClearFormula.TabIndex = 11;
            this.buttonClearFormula.Text = "Clear";
            this.buttonClearFormula.Click += new System.EventHandler(this.buttonClearFormula_Click);
            // 
            // superTabControl1
            // 
            this.superTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.superTabControl1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.superTabControl1.ControlBox.MenuBox,
                this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl1.ForeColor = System.Drawing.Color.Black;
            this.superTabControl1.Location = new System.Drawing.Point(10, 134);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Size = new System.Drawing.Size(786, 165);
            this.superTabControl1.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabControl1.TabIndex = 43;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.tabFormula,
                this.tabDisplayRule});
            this.superTabControl1.Text = "superTabControl1";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.editFormula);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(786, 140);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.tabFormula;
            // 
            // editFormula
            // 
            this.editFormula.AllowDrop = true;
            this.editFormula.CanDragDrop = true;
            this.editFormula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editFormula.DragCategory = 0;
            this.editFormula.DragText = null;
            this.editFormula.LocalVariableList = null;
            this.editFormula.Location = new System.Drawing.Point(0, 0);
            this.editFormula.Name = "editFormula";
            this.editFormula.Size = new System.Drawing.Size(786, 140);
            this.editFormula.TabIndex = 0;
            this.editFormula.TextChanged += new System.EventHandler(this.formulaEditorControl1_TextChanged);
            this.editFormula.DragDrop += new System.Windows.Forms.DragEventHandler(this.editFormula_DragDrop);
            this.editFormula.DragEnter += new System.Windows.Forms.DragEventHandler(this.editFormula_DragEnter);
            // 
            // tabFormula
            // 
            this.tabFormula.AttachedControl = this.superTabControlPanel1;
            this.tabFormula.GlobalItem = false;
            this.tabFormula.Name = "tabFormula";
            this.tabFormula.Text = "Formula";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.editDisplayRule);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(786, 152);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.tabDisplayRule;
            // 
            // editDisplayRule
            // 
            this.editDisplayRule.AllowDrop = true;
            this.editDisplayRule.CanDragDrop = true;
            this.editDisplayRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editDisplayRule.DragCategory = 0;
            this.editDisplayRule.DragText = null;
            this.editDisplayRule.LocalVariableList = null;
            this.editDisplayRule.Location = new System.Drawing.Point(0, 0);
            this.editDisplayRule.Name = "editDisplayRule";
            this.editDisplayRule.Size = new System.Drawing.Size(786, 152);
            this.editDisplayRule.TabIndex = 43;
            this.editDisplayRule.DragDrop += new System.Windows.Forms.DragEventHandler(this.editDisplayRule_DragDrop);
            // 
            // tabDisplayRule
            // 
            this.tabDisplayRule.AttachedControl = this.superTabControlPanel2;
            this.tabDisplayRule.GlobalItem = false;
            this.tabDisplayRule.Name = "tabDisplayRule";
            this.tabDisplayRule.Text = "Display Rule";
            this.tabDisplayRule.Visible = false;
            // 
            // comboMeasure
            // 
            this.comboMeasure.DisplayMember = "Text";
            this.comboMeasure.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMeasure.ForeColor = System.Drawing.Color.Black;
            this.comboMeasure.FormattingEnabled = true;
            this.comboMeasure.ItemHeight = 15;
            this.comboMeasure.Location = new System.Drawing.Point(91, 102);
            this.comboMeasure.Name = "comboMeasure";
            this.comboMeasure.Size = new System.Drawing.Size(130, 21);
            this.comboMeasure.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboMeasure.TabIndex = 3;
            this.comboMeasure.SelectedIndexChanged += new System.EventHandler(this.comboMeasure_SelectedIndexChanged);
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(10, 102);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(75, 20);
            this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX8.TabIndex = 40;
            this.labelX8.Text = "Measure";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.Location = new System.Drawing.Point(721, 35);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonNote
            // 
            this.buttonNote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNote.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonNote.Location = new System.Drawing.Point(721, 76);
            this.buttonNote.Name = "buttonNote";
            this.buttonNote.Size = new System.Drawing.Size(75, 23);
            this.buttonNote.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonNote.TabIndex = 10;
            this.buttonNote.Text = "Note";
            this.buttonNote.Click += new System.EventHandler(this.buttonNote_Click);
            // 
            // comboTime
            // 
            this.comboTime.DisplayMember = "Text";
            this.comboTime.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTime.ForeColor = System.Drawing.Color.Black;
            this.comboTime.FormattingEnabled = true;
            this.comboTime.ItemHeight = 15;
            this.comboTime.Location = new System.Drawing.Point(91, 79);
            this.comboTime.Name = "comboTime";
            this.comboTime.Size = new System.Drawing.Size(130, 21);
            this.comboTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboTime.TabIndex = 2;
            this.comboTime.SelectedIndexChanged += new System.EventHandler(this.comboTime_SelectedIndexChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSave.Location = new System.Drawing.Point(721, 9);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // checkAllowNegative
            // 
            this.checkAllowNegative.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkAllowNegative.Location = new System.Drawing.Point(242, 101);
            this.checkAllowNegative.Name = "checkAllowNegative";
            this.checkAllowNegative.Size = new System.Drawing.Size(100, 20);
            this.checkAllowNegative.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkAllowNegative.TabIndex = 6;
            this.checkAllowNegative.Text = "Allow Negative";
            this.checkAllowNegative.CheckedChanged += new System.EventHandler(this.checkAllowNegative_CheckedChanged);
            // 
            // integerPrecision
            // 
            this.integerPrecision.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerPrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerPrecision.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerPrecision.Location = new System.Drawing.Point(302, 56);
            this.integerPrecision.MaxValue = 6;
            this.integerPrecision.MinValue = 0;
            this.integerPrecision.Name = "integerPrecision";
            this.integerPrecision.ShowUpDown = true;
            this.integerPrecision.Size = new System.Drawing.Size(80, 20);
            this.integerPrecision.TabIndex = 4;
            this.integerPrecision.TextChanged += new System.EventHandler(this.integerPrecision_TextChanged);
            // 
            // labelPrecision
            // 
            this.labelPrecision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelPrecision.Location = new System.Drawing.Point(242, 56);
            this.labelPrecision.Name = "labelPrecision";
            this.labelPrecision.Size = new System.Drawing.Size(54, 20);
            this.labelPrecision.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelPrecision.TabIndex = 34;
            this.labelPrecision.Text = "Precision";
            // 
            // checkAllowOverride
            // 
            this.checkAllowOverride.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkAllowOverride.Location = new System.Drawing.Point(242, 84);
            this.checkAllowOverride.Name = "checkAllowOverride";
            this.checkAllowOverride.Size = new System.Drawing.Size(100, 20);
            this.checkAllowOverride.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkAllowOverride.TabIndex = 5;
            this.checkAllowOverride.Text = "Allow Override";
            this.checkAllowOverride.Visible = false;
            this.checkAllowOverride.CheckedChanged += new System.EventHandler(this.checkAllowOverride_CheckedChanged);
            // 
            // groupRange
            // 
            this.groupRange.BackColor = System.Drawing.Color.Transparent;
            this.groupRange.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupRange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupRange.Controls.Add(this.checkEnableRange);
            this.groupRange.Controls.Add(this.doubleMax);
            this.groupRange.Controls.Add(this.doubleMin);
            this.groupRange.Controls.Add(this.labelX5);
            this.groupRange.Controls.Add(this.labelX4);
            this.groupRange.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupRange.Location = new System.Drawing.Point(408, 33);
            this.groupRange.Name = "groupRange";
            this.groupRange.Size = new System.Drawing.Size(150, 90);
            this.groupRange.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupRange.Style.BackColorGradientAngle = 90;
            this.groupRange.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupRange.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRange.Style.BorderBottomWidth = 1;
            this.groupRange.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupRange.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRange.Style.BorderLeftWidth = 1;
            this.groupRange.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRange.Style.BorderRightWidth = 1;
            this.groupRange.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRange.Style.BorderTopWidth = 1;
            this.groupRange.Style.CornerDiameter = 4;
            this.groupRange.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupRange.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupRange.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupRange.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupRange.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupRange.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupRange.TabIndex = 7;
            this.groupRange.Text = "Range";
            // 
            // checkEnableRange
            // 
            this.checkEnableRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkEnableRange.Location = new System.Drawing.Point(45, 0);
            this.checkEnableRange.Name = "checkEnableRange";
            this.checkEnableRange.Size = new System.Drawing.Size(52, 20);
            this.checkEnableRange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkEnableRange.TabIndex = 0;
            this.checkEnableRange.Text = "Enable";
            this.checkEnableRange.CheckedChanged += new System.EventHandler(this.checkEnableRange_CheckedChanged);
            // 
            // doubleMax
            // 
            this.doubleMax.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleMax.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleMax.DisplayFormat = "#,##0.######";
            this.doubleMax.Increment = 1D;
            this.doubleMax.Location = new System.Drawing.Point(42, 47);
            this.doubleMax.Name = "doubleMax";
            this.doubleMax.ShowUpDown = true;
            this.doubleMax.Size = new System.Drawing.Size(96, 20);
            this.doubleMax.TabIndex = 2;
            this.doubleMax.Value = 1000000D;
            this.doubleMax.TextChanged += new System.EventHandler(this.doubleMax_TextChanged);
            // 
            // doubleMin
            // 
            this.doubleMin.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleMin.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleMin.DisplayFormat = "#,##0.######";
            this.doubleMin.Increment = 1D;
            this.doubleMin.Location = new System.Drawing.Point(42, 23);
            this.doubleMin.Name = "doubleMin";
            this.doubleMin.ShowUpDown = true;
            this.doubleMin.Size = new System.Drawing.Size(96, 20);
            this.doubleMin.TabIndex = 1;
            this.doubleMin.TextChanged += new System.EventHandler(this.doubleMin_TextChanged);
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(3, 47);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(33, 20);
            this.labelX5.TabIndex = 12;
            this.labelX5.Text = "Max";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(3, 23);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(33, 20);
            this.labelX4.TabIndex = 11;
            this.labelX4.Text = "Min";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(10, 79);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 20);
            this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX3.TabIndex = 30;
            this.labelX3.Text = "Time";
            // 
            // textDisplayName
            // 
            this.textDisplayName.BackColor = System.Drawing.Color.White;
            this.textDisplayName.Border.Class = "TextBoxBorder";
            this.textDisplayName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textDisplayName.DisabledBackColor = System.Drawing.Color.White;
            this.textDisplayName.ForeColor = System.Drawing.Color.Black;
            this.textDisplayName.Location = new System.Drawing.Point(91, 56);
            this.textDisplayName.MaxLength = 30;
            this.textDisplayName.Name = "textDisplayName";
            this.textDisplayName.Size = new System.Drawing.Size(130, 20);
            this.textDisplayName.TabIndex = 1;
            this.textDisplayName.TextChanged += new System.EventHandler(this.textDisplayName_TextChanged);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(10, 56);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 20);
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelX2.TabIndex = 28;
            this.labelX2.Text = "Display Name";
            // 
            // textVariableName
            // 
            this.textVariableName.BackColor = System.Drawing.Color.White;
            this.textVariableName.Border.Class = "TextBoxBorder";
            this.textVariableName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textVariableName.DisabledBackColor = System.Drawing.Color.White;
            this.textVariableName.ForeColor = System.Drawing.Color.Black;
            this.textVariableName.Location = new System.Drawing.Point(91, 33);
            this.textVariableName.MaxLength = 30;
            this.textVariableName.Name = "textVariableName";
            this.textVariableName.Size = new System.Drawing.Size(130, 20);
            this.textVariableName.TabIndex = 0;
            this.textVariableName.TextChanged += new System.EventHandler(this.textVariableName_TextChanged);
            // 
            // labelVariableName
            // 
            this.labelVariableName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelVariableName.Location = new System.Drawing.Point(10, 33);
            this.labelVariableName.Name = "labelVariableName";
            this.labelVariableName.Size = new System.Drawing.Size(75, 20);
            this.labelVariableName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.labelVariableName.TabIndex = 26;
            this.labelVariableName.Text = "Variable Name";
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.System);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // ModelDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(959, 561);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 470);
            this.Name = "ModelDesigner";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Model Designer";
            this.Load += new System.EventHandler(this.ModelDesigner_Load);
            this.dockSite1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.bar1.ResumeLayout(false);
            this.panelDockContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.bar2.ResumeLayout(false);
            this.panelDockContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeFunctions)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ribbonClientPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.integerPrecision)).EndInit();
            this.groupRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleMin)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
