/*
 * Lets the user build up to five search rows. Each row picks a field from a list built for the
 * data type (1 = part fields, any other value = quote fields, plus company custom fields tagged
 * with index 99) and enters a value in the editor that matches the field's control type.
 * SetDataType must be called first: it picks the remembered search name, then rebuilds the field
 * list and the saved-search tree. PrepareSearch turns the rows in use into SearchQuery entries,
 * each holding a filter string and a criteria string. SaveSearch stores those under a name through
 * TableUserSearch, and focusing a tree node reloads rows through FillSearchCriteria and
 * SetVariable1 to SetVariable5. FlagClearVariable and ResetCriteria stop event handlers from
 * clearing or reloading rows while the code itself changes selections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using JalviNor;
using JalviNor.Tables.Part;
using JalviNor.Tables.User;

namespace RaldaRa.Part
{
    public partial class PartOpenSearchAdvanced: UserControl
    {
	    /// <summary>
	    /// Owning form; treeSavedSearch_Click calls its SearchAdvanced after loading a different
	    /// saved search.
	    /// </summary>
	    private readonly PartOpen _parent;
	    /// <summary>
	    /// Supplies token choices for built-in drop-down fields in FillTokenList.
	    /// </summary>
	    private readonly TablePart tablePart = new TablePart();
	    /// <summary>
	    /// Stores, lists, loads and deletes named searches per user and data type, and also holds
	    /// the rows SaveSearch stages before writing them.
	    /// </summary>
	    private readonly TableUserSearch tableUserSearch = new TableUserSearch();
	    /// <summary>
	    /// Field list shared by all five combos. A combo's SelectedIndex is a position in this
	    /// list, so the list and the combo items must stay in the same order; FillSearchVariable
	    /// fills both from one loop.
	    /// </summary>
	    public readonly List<SearchCombobox> MySearchCombobox = new List<SearchCombobox>();
	    /// <summary>
	    /// Filled by PrepareSearch with one entry per row in use, in row order; SaveSearch reads it
	    /// back.
	    /// </summary>
	    public readonly List<SearchQuery> MySearchQuery = new List<SearchQuery>();
	    public string UserName { get; set; }
	    public string ErrorMessage { get; set; }
	    /// <summary>
	    /// 1 selects the part fields and the part registry item, 2 the quote registry item;
	    /// FillSearchVariable treats any value other than 1 as the quote field set.
	    /// </summary>
	    private int DataType { get; set; }
	    /// <summary>
	    /// Name of the saved search currently loaded, or "&lt;new&gt;" for a search SaveSearch
	    /// stored without a name. Compared with textSearchName.Text to decide whether Delete is
	    /// enabled.
	    /// </summary>
	    public string CurrentAdvSearch { get; set; }
	    /// <summary>
	    /// Control-type codes held in SearchCombobox.ControlType; they pick the editor a row shows
	    /// and the filter shape MakeQuery_Variable builds. Custom fields take their type from
	    /// TableCompanyPolicyCustom, so it must use the same numbers.
	    /// </summary>
	    public const int FieldTypeNone = -1;
	    public const int FieldTypeText = 0;
	    public const int FieldTypeNumeric = 1;
	    public const int FieldTypeDate = 2;
	    public const int FieldTypeCheckbox = 3;
	    public const int FieldTypeDropDown = 4;
	    public const int FieldTypeDropDownList = 5;
			
	    /// <summary>
	    /// Last SelectedIndex seen by each row's combo handler. MakeQuery_Variable and
	    /// SearchVariableDelete read these rather than the combos, so they are only current once
	    /// the handler has run.
	    /// </summary>
	    private int variable1Index;
	    private int variable2Index;
	    private int variable3Index;
	    private int variable4Index;
	    private int variable5Index;
	    /// <summary>
	    /// While true, FillSearchCriteria returns at once, so resetting combos during
	    /// buttonReset_Click cannot reload a saved search.
	    /// </summary>
	    private bool ResetCriteria { get; set; }

	    /// <summary>
	    /// Advanced Search
	    /// </summary>
	    public PartOpenSearchAdvanced(PartOpen setParent)
	    {
		    InitializeComponent();
		    _parent = setParent;
		    // 0 matches neither field set's registry branch; the field list is not built until
		    // SetDataType runs.
		    DataType = 0;
		    variable1Index = 0;
		    variable2Index = 0;
		    variable3Index = 0;
		    variable4Index = 0;
		    variable5Index = 0;
		    ResetCriteria = false;
	    }

	    /// <summary>
	    /// When false, ClearVariable does nothing, so SearchVariableDelete can copy values into a
	    /// row and then change that row's combo without the handler wiping what was just copied.
	    /// </summary>
	    private bool FlagClearVariable { get; set; }
	    public void SetDataType(int setDataType)
	    {
		    DataType = setDataType;
		    FlagClearVariable = true;

		    // The last-used advanced search name is preloaded only when the registry option is on;
		    // FillSearchTree then focuses the node with that name.
		    if (MyRegistry.FileOpenRememberSearch)
		    {
			    if (DataType == 1)
			    {
				    CurrentAdvSearch = MyRegistry.FileOpenPartSearchAdvItem;
			    }					
				else if (DataType == 2)
			    {
				    CurrentAdvSearch = MyRegistry.FileOpenQuoteSearchAdvItem;
			    }
		    }
		    tableUserSearch.FillList(UserName, setDataType);
		    // The field list must exist before the tree is filled, because FillSearchTree ends in
		    // FillSearchCriteria, which indexes MySearchCombobox through SetVariable1 to
		    // SetVariable5.
		    PrepareAdvancedSearch();
	    }
			
	    private void PartOpenSearchAdvanced_Load(object sender, EventArgs e)
	    {
		    // Both buttons start disabled; SetButtonState enables them later once a name and
		    // criteria exist.
		    buttonSearchAdd.Enabled = false;
		    buttonSearchDelete.Enabled = false;
	    }

	    /// <summary>
	    /// Public so the owner can rebuild the field list and then the saved-search tree, in that
	    /// order.
	    /// </summary>
	    public void PrepareAdvancedSearch()
	    {
		    FillSearchVariable();
		    FillSearchTree();
	    }
			
	    /// <summary>
	    /// Reloads the saved search names for the user and data type, focuses the search to show
	    /// and loads its criteria into the rows.
	    /// </summary>
	    private void FillSearchTree()
	    {
		    List<string> searchList = tableUserSearch.FillList(UserName, DataType);
		    treeSavedSearch.Nodes.Clear();
		    treeSavedSearch.BeginSelection();
		    // The unbound-load pair batches the node adds into one update.
		    treeSavedSearch.BeginUnboundLoad();
		    foreach (string saveSearch in searchList)
		    {
			    treeSavedSearch.Nodes.Add($@"{saveSearch}");			
		    }
		    treeSavedSearch.EndUnboundLoad();

		    // With no saved searches the rows keep what FillSearchVariable set, which is the
		    // placeholder in every row.
		    if (treeSavedSearch.Nodes.Count == 0)
		    {
			    return;
		    }

		    // A known name focuses its node; a name with no matching node leaves focus where the
		    // tree put it. With no name, the first node is focused and its name adopted.
		    if (!string.IsNullOrEmpty(CurrentAdvSearch))
		    {
			    TreeListNode[] n = treeSavedSearch.FindNodes(x => ((DevExpress.XtraTreeList.Nodes.TreeListNode)x).GetDisplayText(0).Equals(CurrentAdvSearch));
			    if (n.Length > 0)
			    {
				    treeSavedSearch.FocusedNode = n[0];
			    }
		    }
		    else
		    {
			    treeSavedSearch.FocusedNode = treeSavedSearch.Nodes[0];
			    CurrentAdvSearch = treeSavedSearch.FocusedNode.GetDisplayText(0);				
		    }
		    FillSearchCriteria();
	    }
			
	    /// <summary>
	    /// Rebuilds MySearchCombobox and the items of all five combos. Entry 0 is always the
	    /// "(Please Select)" placeholder with FieldTypeNone, so index 0 in a combo means the row is
	    /// unused. Built-in fields carry VariableIndex 1..12 (parts) or 1..5 (quotes) together with
	    /// an SQL table and column; custom fields get VariableIndex 99, an empty table and their
	    /// own name as column.
	    /// </summary>
	    private void FillSearchVariable()
	    {
		    comboVariable1.Items.Clear();
			comboVariable2.Items.Clear();
			comboVariable3.Items.Clear();
			comboVariable4.Items.Clear();
			comboVariable5.Items.Clear();
			MySearchCombobox.Clear();

		    MySearchCombobox.Add(new SearchCombobox(@"(Please Select)", 0, FieldTypeNone, @"", @""));
		    if (DataType == 1)
		    {
			    MySearchCombobox.Add(new SearchCombobox(@"Description", 1, FieldTypeText, @"HADES..Part", @"Description"));
			    MySearchCombobox.Add(new SearchCombobox(@"Date Created", 2, FieldTypeText, @"HADES..Part", @"SampleCreation"));
			    MySearchCombobox.Add(new SearchCombobox(@"Active", 3, FieldTypeText, @"HADES..Part", @"isActive"));
			    MySearchCombobox.Add(new SearchCombobox(@"Customer", 4, FieldTypeDropDown, @"HADES..Part", @"fk_Customer__Name"));
			    MySearchCombobox.Add(new SearchCombobox(@"Customer Contact", 5, FieldTypeDropDown, @"HADES..PartCustomer", @"fk_CustomerContact__LastName"));
			    MySearchCombobox.Add(new SearchCombobox(@"Customer PO", 6, FieldTypeText, @"HADES..Part", @"fk_CustomerPO__PONumber"));
			    MySearchCombobox.Add(new SearchCombobox(@"LvlOfCompletion", 7, FieldTypeDropDown, @"HADES..Part", @"LvlOfCompletion"));
			    MySearchCombobox.Add(new SearchCombobox(@"OrderNumber", 8, FieldTypeText, @"HADES..Part", @"OrderNumber"));
			    MySearchCombobox.Add(new SearchCombobox(@"PartNumber", 9, FieldTypeText, @"HADES..Part", @"PartNumber"));
			    MySearchCombobox.Add(new SearchCombobox(@"Ready By", 10, FieldTypeDate, @"HADES..Part", @"EstDateFinish"));
			    MySearchCombobox.Add(new SearchCombobox(@"Received", 11, FieldTypeDate, @"HADES..Part", @"DateReceived"));
			    MySearchCombobox.Add(new SearchCombobox(@"Revision", 12, FieldTypeDate, @"HADES..Part", @"DateRevised"));
			    // Custom fields come after the built-in ones, so their positions shift whenever
			    // built-in entries are added or removed; FindCustom resolves saved custom rows by
			    // name for that reason.
			    var tableCompanyPolicyCustom = new TableCompanyPolicyCustom();
			    var rtValue = tableCompanyPolicyCustom.FillList(0);
			    foreach (TableCompanyPolicyCustom.CustomFields t in tableCompanyPolicyCustom.MyCustomFields)
			    {
				    MySearchCombobox.Add(new SearchCombobox(t.FieldName, 99, t.FieldType, @"", t.FieldName));
			    }
		    }
		    else
		    {
			    MySearchCombobox.Add(new SearchCombobox(@"Description", 1, FieldTypeText, @"HADES..PartProjection", @"PartBuildDescription"));
			    MySearchCombobox.Add(new SearchCombobox(@"Customer", 2, FieldTypeDropDown, @"HADES..PartProjection", @"fk_Customer__Name"));
			    MySearchCombobox.Add(new SearchCombobox(@"Customer Contact", 3, FieldTypeDropDown, @"HADES..PartCustomer", @"fk_CustomerContact__LastName"));
			    MySearchCombobox.Add(new SearchCombobox(@"Quote Date", 4, FieldTypeDate, @"HADES..PartProjection", @"DateRequested"));
			    MySearchCombobox.Add(new SearchCombobox(@"Revision", 5, FieldTypeDate, @"HADES..PartProjection", @"fk_PartVendor__DateQuoted"));
			    var tableCompanyPolicyCustom = new TableCompanyPolicyCustom();
			    tableCompanyPolicyCustom.FillList(1);
			    foreach (TableCompanyPolicyCustom.CustomFields t in tableCompanyPolicyCustom.MyCustomFields)
			    {
				    MySearchCombobox.Add(new SearchCombobox(t.FieldName, 99, t.FieldType, @"", t.FieldName));
			    }
		    }
		    // One loop fills all five combos, which keeps combo index i equal to
		    // MySearchCombobox[i].
		    foreach (var mySearch in MySearchCombobox)
		    {
			    comboVariable1.Items.Add(mySearch.VariableName);
				comboVariable2.Items.Add(mySearch.VariableName);
				comboVariable3.Items.Add(mySearch.VariableName);
				comboVariable4.Items.Add(mySearch.VariableName);
				comboVariable5.Items.Add(mySearch.VariableName);
		    }
		    // After Items.Clear each index is -1, so setting 0 fires every handler and hides that
		    // row's editors for the placeholder.
		    comboVariable1.SelectedIndex = 0;
			comboVariable2.SelectedIndex = 0;
			comboVariable3.SelectedIndex = 0;
			comboVariable4.SelectedIndex = 0;
			comboVariable5.SelectedIndex = 0;
	    }
				
		/// <summary>
		/// Loads one saved row into row 1: selects the field, then writes the criteria in the form
		/// MakeQuery_Variable saved. Drop-down criteria "A|B" select token A and token B; checkbox
		/// criteria are "Y" or "N". Unlike rows 2 to 5, it also refreshes the button state.
		/// </summary>
		private void SetVariable1(int setVariableIndex, string setCriteria)
		{
			// The combo is set first because its handler runs ClearVariable and FillTokenList;
			// criteria written afterwards survive, and the tokens exist when they are selected.
			comboVariable1.SelectedIndex = setVariableIndex;
			switch (MySearchCombobox[setVariableIndex].ControlType)
			{
				case PartOpenSearchAdvanced.FieldTypeText:
					textVariable1.Text = setCriteria;
					break;
				case PartOpenSearchAdvanced.FieldTypeDate:
					// Expects "from|to", or "" when the row was saved without dates; then the row
					// stays empty.
					if (string.IsNullOrEmpty(setCriteria))
					{
						break;
					}
					string[] d = setCriteria.Split(new[] { @"|" }, StringSplitOptions.None);
					// The saved text comes from DateTime's default formatting in
					// MakeQuery_Variable, and DateTime.Parse reads it with the current culture, so
					// the round trip depends on the culture staying the same.
					DateTime d1 = DateTime.Parse(d[0]);
					DateTime d2 = DateTime.Parse(d[1]);
					// Each date is rewritten as month/day/year without the time part before it is
					// handed to the DateEdit.
					string ds1 = string.Format(@"{0}/{1}/{2}", d1.Month, d1.Day, d1.Year);
					string ds2 = string.Format(@"{0}/{1}/{2}", d2.Month, d2.Day, d2.Year);
					dateVariable1From.EditValue = ds1;
					dateVariable1To.EditValue = ds2;
					break;
				case PartOpenSearchAdvanced.FieldTypeDropDown:
				case PartOpenSearchAdvanced.FieldTypeDropDownList:
					// Each "|"-separated value is selected as a token; a value with no matching
					// token in the list loaded by the combo handler is simply not matched.
					foreach (string tokenValue in setCriteria.Split(new[] { @"|" }, StringSplitOptions.None))
					{
						tokenVariable1.SelectItem(tokenValue);
					}
					break;
				case PartOpenSearchAdvanced.FieldTypeCheckbox:
					// Any text other than "Y", including empty, leaves the box unchecked.
					checkVariable1.Checked = (setCriteria == @"Y");
					break;
				case PartOpenSearchAdvanced.FieldTypeNumeric:
					textVariable1.Text = setCriteria;
					break;
			}
			SetButtonState();
		}

		/// <summary>
		/// Same as SetVariable1 but for row 2, and without the button refresh.
		/// </summary>
		private void SetVariable2(int setVariableIndex, string setCriteria)
		{
			comboVariable2.SelectedIndex = setVariableIndex;
			switch (MySearchCombobox[setVariableIndex].ControlType)
			{
				case PartOpenSearchAdvanced.FieldTypeText:
					textVariable2.Text = setCriteria;
					break;
				case PartOpenSearchAdvanced.FieldTypeDate:
					if (string.IsNullOrEmpty(setCriteria))
					{
						break;
					}
					string[] d = setCriteria.Split(new[] { @"|" }, StringSplitOptions.None);
					DateTime d1 = DateTime.Parse(d[0]);
					DateTime d2 = DateTime.Parse(d[1]);
					string ds1 = string.Format(@"{0}/{1}/{2}", d1.Month, d1.Day, d1.Year);
					string ds2 = string.Format(@"{0}/{1}/{2}", d2.Month, d2.Day, d2.Year);
					dateVariable2From.EditValue = ds1;
					dateVariable2To.EditValue = ds2;
					break;
				case PartOpenSearchAdvanced.FieldTypeDropDown:
				case PartOpenSearchAdvanced.FieldTypeDropDownList:
					foreach (string tokenValue in setCriteria.Split(new[] { @"|" }, StringSplitOptions.None))
					{
						tokenVariable2.SelectItem(tokenValue);
					}
					break;
				case PartOpenSearchAdvanced.FieldTypeCheckbox:
					checkVariable2.Checked = (setCriteria == @"Y");
					break;
				case PartOpenSearchAdvanced.FieldTypeNumeric:
					textVariable2.Text = setCriteria;
					break;
			}
		}

		/// <summary>
		/// Same as SetVariable2 for row 3. It also handles FieldTypeNone by blanking every row 3
		/// editor, which ClearVariable would skip while FlagClearVariable is false.
		/// </summary>
		private void SetVariable3(int setVariableIndex, string setCriteria)
		{
			comboVariable3.SelectedIndex = setVariableIndex;
			switch (MySearchCombobox[setVariableIndex].ControlType)
			{
				case PartOpenSearchAdvanced.FieldTypeText:
					textVariable3.Text = setCriteria;
					break;
				case PartOpenSearchAdvanced.FieldTypeDate:
					if (string.IsNullOrEmpty(setCriteria))
					{
						break;
					}
					string[] d = setCriteria.Split(new[] { @"|" }, StringSplitOptions.None);
					DateTime d1 = DateTime.Parse(d[0]);
					DateTime d2 = DateTime.Parse(d[1]);
					string ds1 = string.Format(@"{0}/{1}/{2}", d1.Month, d1.Day, d1.Year);
					string ds2 = string.Format(@"{0}/{1}/{2}", d2.Month, d2.Day, d2.Year);
					dateVariable3From.EditValue = ds1;
					dateVariable3To.EditValue = ds2;
					break;
				case PartOpenSearchAdvanced.FieldTypeDropDown:
				case PartOpenSearchAdvanced.FieldTypeDropDownList:
					foreach (string tokenValue in setCriteria.Split(new[] { @"|" }, StringSplitOptions.None))
					{
						tokenVariable3.SelectItem(tokenValue);
					}
					break;
				case PartOpenSearchAdvanced.FieldTypeCheckbox:
					checkVariable3.Checked = (setCriteria == @"Y");
					break;
				case PartOpenSearchAdvanced.FieldTypeNumeric:
					textVariable3.Text = setCriteria;
					break;
				case PartOpenSearchAdvanced.FieldTypeNone:
					textVariable3.Text = "";
					tokenVariable3.EditValue = "";
					checkVariable3.Checked = false;
					dateVariable3From.Reset();
					dateVariable3To.Reset();
					break;
			}
		}

		/// <summary>
		/// Same as SetVariable2 for row 4.
		/// </summary>
		private void SetVariable4(int setVariableIndex, string setCriteria)
		{
			comboVariable4.SelectedIndex = setVariableIndex;
			switch (MySearchCombobox[setVariableIndex].ControlType)
			{
				case PartOpenSearchAdvanced.FieldTypeText:
					textVariable4.Text = setCriteria;
					break;
				case PartOpenSearchAdvanced.FieldTypeDate:
					if (string.IsNullOrEmpty(setCriteria))
					{
						break;
					}
					string[] d = setCriteria.Split(new[] { @"|" }, StringSplitOptions.None);
					DateTime d1 = DateTime.Parse(d[0]);
					DateTime d2 = DateTime.Parse(d[1]);
					string ds1 = string.Format(@"{0}/{1}/{2}", d1.Month, d1.Day, d1.Year);
					string ds2 = string.Format(@"{0}/{1}/{2}", d2.Month, d2.Day, d2.Year);
					dateVariable4From.EditValue = ds1;
					dateVariable4To.EditValue = ds2;
					break;
				case PartOpenSearchAdvanced.FieldTypeDropDown:
				case PartOpenSearchAdvanced.FieldTypeDropDownList:
					foreach (string tokenValue in setCriteria.Split(new[] { @"|" }, StringSplitOptions.None))
					{
						tokenVariable4.SelectItem(tokenValue);
					}
					break;
				case PartOpenSearchAdvanced.FieldTypeCheckbox:
					checkVariable4.Checked = (setCriteria == @"Y");
					break;
				case PartOpenSearchAdvanced.FieldTypeNumeric:
					textVariable4.Text = setCriteria;
					break;
			}
		}

		/// <summary>
		/// Same as SetVariable2 for row 5.
		/// </summary>
		private void SetVariable5(int setVariableIndex, string setCriteria)
		{
			comboVariable5.SelectedIndex = setVariableIndex;
			switch (MySearchCombobox[setVariableIndex].ControlType)
			{
				case PartOpenSearchAdvanced.FieldTypeText:
					textVariable5.Text = setCriteria;
					break;
				case PartOpenSearchAdvanced.FieldTypeDate:
					if (string.IsNullOrEmpty(setCriteria))
					{
						break;
					}
					string[] d = setCriteria.Split(new[] { @"|" }, StringSplitOptions.None);
					DateTime d1 = DateTime.Parse(d[0]);
					DateTime d2 = DateTime.Parse(d[1]);
					string ds1 = string.Format(@"{0}/{1}/{2}", d1.Month, d1.Day, d1.Year);
					string ds2 = string.Format(@"{0}/{1}/{2}", d2.Month, d2.Day, d2.Year);
					dateVariable5From.EditValue = ds1;
					dateVariable5To.EditValue = ds2;
					break;
				case PartOpenSearchAdvanced.FieldTypeDropDown:
				case PartOpenSearchAdvanced.FieldTypeDropDownList:
					foreach (string tokenValue in setCriteria.Split(new[] { @"|" }, StringSplitOptions.None))
					{
						tokenVariable5.SelectItem(tokenValue);
					}
					break;
				case PartOpenSearchAdvanced.FieldTypeCheckbox:
					checkVariable5.Checked = (setCriteria == @"Y");
					break;
				case PartOpenSearchAdvanced.FieldTypeNumeric:
					textVariable5.Text = setCriteria;
					break;
			}
		}
		/// <summary>
		/// Shows only the row 1 editor that fits the chosen field's control type. Text and numeric
		/// fields share the text box; dates use the From and To pickers with the label between
		/// them. An index of -1, as right after Items.Clear, is ignored. Choosing the placeholder
		/// hides the row and calls SearchVariableDelete(1) to pull later rows up.
		/// </summary>
		private void comboVariable1_SelectedIndexChanged(object sender, EventArgs e)
		{
			variable1Index = comboVariable1.SelectedIndex;
			if (variable1Index < 0)
			{
				return;
			}
			// Clears the old values before the editor changes, so a value typed for one field does
			// not carry over to another; this is skipped while FlagClearVariable is false.
			ClearVariable(1);
			int controlType = MySearchCombobox[variable1Index].ControlType;
			switch (controlType)
			{
				case FieldTypeNone:
					textVariable1.Visible = false;
					dateVariable1From.Visible = false;
					labelVariable1.Visible = false;
					dateVariable1To.Visible = false;
					tokenVariable1.Visible = false;
					checkVariable1.Visible = false;
					SearchVariableDelete(1);
					break;
				case FieldTypeText:
					textVariable1.Visible = true;
					dateVariable1From.Visible = false;
					labelVariable1.Visible = false;
					dateVariable1To.Visible = false;
					tokenVariable1.Visible = false;
					checkVariable1.Visible = false;
					break;
				case FieldTypeDate:
					textVariable1.Visible = false;
					dateVariable1From.Visible = true;
					labelVariable1.Visible = true;
					dateVariable1To.Visible = true;
					tokenVariable1.Visible = false;
					checkVariable1.Visible = false;
					break;
				case FieldTypeDropDown:
				case FieldTypeDropDownList:
					textVariable1.Visible = false;
					dateVariable1From.Visible = false;
					labelVariable1.Visible = false;
					dateVariable1To.Visible = false;
					tokenVariable1.Visible = true;
					checkVariable1.Visible = false;
					// The token choices are reloaded every time a drop-down field is chosen,
					// because they depend on the field.
					FillTokenList(tokenVariable1, variable1Index);
					break;
				case FieldTypeCheckbox:
					textVariable1.Visible = false;
					dateVariable1From.Visible = false;
					labelVariable1.Visible = false;
					dateVariable1To.Visible = false;
					tokenVariable1.Visible = false;
					checkVariable1.Visible = true;
					break;
				case FieldTypeNumeric:
					textVariable1.Visible = true;
					dateVariable1From.Visible = false;
					labelVariable1.Visible = false;
					dateVariable1To.Visible = false;
					tokenVariable1.Visible = false;
					checkVariable1.Visible = false;
					break;
			}
			// The next row's combo appears only for a real field, so at most one empty combo
			// follows the rows in use.
			if (comboVariable2.Visible == false && controlType != FieldTypeNone)
			{
				comboVariable2.Visible = true;
			}
			// Only row 1 re-checks Add here: it is enabled when at least one row counts as used
			// and the name is neither empty nor "<new>". Unlike SetButtonState, this check skips
			// ValidateQuery.
			buttonSearchAdd.Enabled = false;
			if (GetSearchVariableCount() > 0)
			{
				if (!string.IsNullOrEmpty(textSearchName.Text))
				{
					if (textSearchName.Text != @"<new>")
					{
						buttonSearchAdd.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Same as row 1's handler for row 2; it reveals row 3's combo and leaves the Add button
		/// alone.
		/// </summary>
		private void comboVariable2_SelectedIndexChanged(object sender, EventArgs e)
		{
			variable2Index = comboVariable2.SelectedIndex;
			if (variable2Index < 0)
			{
				return;
			}
			ClearVariable(2);
			int controlType = MySearchCombobox[variable2Index].ControlType;
			switch (controlType)
			{
				case FieldTypeNone:
					textVariable2.Visible = false;
					dateVariable2From.Visible = false;
					labelVariable2.Visible = false;
					dateVariable2To.Visible = false;
					tokenVariable2.Visible = false;
					checkVariable2.Visible = false;
					SearchVariableDelete(2);
					break;
				case FieldTypeText:
					textVariable2.Visible = true;
					dateVariable2From.Visible = false;
					labelVariable2.Visible = false;
					dateVariable2To.Visible = false;
					tokenVariable2.Visible = false;
					checkVariable2.Visible = false;
					break;
				case FieldTypeDate:
					textVariable2.Visible = false;
					dateVariable2From.Visible = true;
					labelVariable2.Visible = true;
					dateVariable2To.Visible = true;
					tokenVariable2.Visible = false;
					checkVariable2.Visible = false;
					break;
				case FieldTypeDropDown:
				case FieldTypeDropDownList:
					textVariable2.Visible = false;
					dateVariable2From.Visible = false;
					labelVariable2.Visible = false;
					dateVariable2To.Visible = false;
					tokenVariable2.Visible = true;
					checkVariable2.Visible = false;
					FillTokenList(tokenVariable2, variable2Index);
					break;
				case FieldTypeCheckbox:
					textVariable2.Visible = false;
					dateVariable2From.Visible = false;
					labelVariable2.Visible = false;
					dateVariable2To.Visible = false;
					tokenVariable2.Visible = false;
					checkVariable2.Visible = true;
					break;
				case FieldTypeNumeric:
					textVariable2.Visible = true;
					dateVariable2From.Visible = false;
					labelVariable2.Visible = false;
					dateVariable2To.Visible = false;
					tokenVariable2.Visible = false;
					checkVariable2.Visible = false;
					break;
			}
			if (comboVariable3.Visible == false && controlType != FieldTypeNone)
			{
				comboVariable3.Visible = true;
			}
		}

		/// <summary>
		/// Same as row 2's handler for row 3; it reveals row 4's combo and resets it to the
		/// placeholder.
		/// </summary>
		private void comboVariable3_SelectedIndexChanged(object sender, EventArgs e)
		{
			variable3Index = comboVariable3.SelectedIndex;
			if (variable3Index < 0)
			{
				return;
			}
			ClearVariable(3);
			int controlType = MySearchCombobox[variable3Index].ControlType;
			switch (controlType)
			{
				case FieldTypeNone:
					textVariable3.Visible = false;
					dateVariable3From.Visible = false;
					labelVariable3.Visible = false;
					dateVariable3To.Visible = false;
					tokenVariable3.Visible = false;
					checkVariable3.Visible = false;
					SearchVariableDelete(3);
					break;
				case FieldTypeText:
					textVariable3.Visible = true;
					dateVariable3From.Visible = false;
					labelVariable3.Visible = false;
					dateVariable3To.Visible = false;
					tokenVariable3.Visible = false;
					checkVariable3.Visible = false;
					break;
				case FieldTypeDate:
					textVariable3.Visible = false;
					dateVariable3From.Visible = true;
					labelVariable3.Visible = true;
					dateVariable3To.Visible = true;
					tokenVariable3.Visible = false;
					checkVariable3.Visible = false;
					break;
				case FieldTypeDropDown:
				case FieldTypeDropDownList:
					textVariable3.Visible = false;
					dateVariable3From.Visible = false;
					labelVariable3.Visible = false;
					dateVariable3To.Visible = false;
					tokenVariable3.Visible = true;
					checkVariable3.Visible = false;
					FillTokenList(tokenVariable3, variable3Index);
					break;
				case FieldTypeCheckbox:
					textVariable3.Visible = false;
					dateVariable3From.Visible = false;
					labelVariable3.Visible = false;
					dateVariable3To.Visible = false;
					tokenVariable3.Visible = false;
					checkVariable3.Visible = true;
					break;
				case FieldTypeNumeric:
					textVariable3.Visible = true;
					dateVariable3From.Visible = false;
					labelVariable3.Visible = false;
					dateVariable3To.Visible = false;
					tokenVariable3.Visible = false;
					checkVariable3.Visible = false;
					break;
			}
			if (comboVariable4.Visible == false && controlType != FieldTypeNone)
			{
				comboVariable4.Visible = true;
				// If the index was not already 0, this fires row 4's handler, which hides row 4's
				// editors.
				comboVariable4.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Same as row 2's handler for row 4; it reveals row 5's combo.
		/// </summary>
		private void comboVariable4_SelectedIndexChanged(object sender, EventArgs e)
		{
			variable4Index = comboVariable4.SelectedIndex;
			if (variable4Index < 0)
			{
				return;
			}
			ClearVariable(4);
			int controlType = MySearchCombobox[variable4Index].ControlType;
			switch (controlType)
			{
				case FieldTypeNone:
					textVariable4.Visible = false;
					dateVariable4From.Visible = false;
					labelVariable4.Visible = false;
					dateVariable4To.Visible = false;
					tokenVariable4.Visible = false;
					checkVariable4.Visible = false;
					SearchVariableDelete(4);
					break;
				case FieldTypeText:
					textVariable4.Visible = true;
					dateVariable4From.Visible = false;
					labelVariable4.Visible = false;
					dateVariable4To.Visible = false;
					tokenVariable4.Visible = false;
					checkVariable4.Visible = false;
					break;
				case FieldTypeDate:
					textVariable4.Visible = false;
					dateVariable4From.Visible = true;
					labelVariable4.Visible = true;
					dateVariable4To.Visible = true;
					tokenVariable4.Visible = false;
					checkVariable4.Visible = false;
					break;
				case FieldTypeDropDown:
				case FieldTypeDropDownList:
					textVariable4.Visible = false;
					dateVariable4From.Visible = false;
					labelVariable4.Visible = false;
					dateVariable4To.Visible = false;
					tokenVariable4.Visible = true;
					checkVariable4.Visible = false;
					FillTokenList(tokenVariable4, variable4Index);
					break;
				case FieldTypeCheckbox:
					textVariable4.Visible = false;
					dateVariable4From.Visible = false;
					labelVariable4.Visible = false;
					dateVariable4To.Visible = false;
					tokenVariable4.Visible = false;
					checkVariable4.Visible = true;
					break;
				case FieldTypeNumeric:
					textVariable4.Visible = true;
					dateVariable4From.Visible = false;
					labelVariable4.Visible = false;
					dateVariable4To.Visible = false;
					tokenVariable4.Visible = false;
					checkVariable4.Visible = false;
					break;
			}
			if (comboVariable5.Visible == false && controlType != FieldTypeNone)
			{
				comboVariable5.Visible = true;
			}
		}

		/// <summary>
		/// Handler for the last row: there is no next combo to reveal, and choosing the placeholder
		/// only hides the editors without calling SearchVariableDelete.
		/// </summary>
		private void comboVariable5_SelectedIndexChanged(object sender, EventArgs e)
		{
			variable5Index = comboVariable5.SelectedIndex;
			if (variable5Index < 0)
			{
				return;
			}
			ClearVariable(5);
			switch (MySearchCombobox[variable5Index].ControlType)
			{
				case FieldTypeNone:
					textVariable5.Visible = false;
					dateVariable5From.Visible = false;
					labelVariable5.Visible = false;
					dateVariable5To.Visible = false;
					tokenVariable5.Visible = false;
					checkVariable5.Visible = false;
					break;
				case FieldTypeText:
					textVariable5.Visible = true;
					dateVariable5From.Visible = false;
					labelVariable5.Visible = false;
					dateVariable5To.Visible = false;
					tokenVariable5.Visible = false;
					checkVariable5.Visible = false;
					break;
				case FieldTypeDate:
					textVariable5.Visible = false;
					dateVariable5From.Visible = true;
					labelVariable5.Visible = true;
					dateVariable5To.Visible = true;
					tokenVariable5.Visible = false;
					checkVariable5.Visible = false;
					break;
				case FieldTypeDropDown:
				case FieldTypeDropDownList:
					textVariable5.Visible = false;
					dateVariable5From.Visible = false;
					labelVariable5.Visible = false;
					dateVariable5To.Visible = false;
					tokenVariable5.Visible = true;
					checkVariable5.Visible = false;
					FillTokenList(tokenVariable5, variable5Index);
					break;
				case FieldTypeCheckbox:
					textVariable5.Visible = false;
					dateVariable5From.Visible = false;
					labelVariable5.Visible = false;
					dateVariable5To.Visible = false;
					tokenVariable5.Visible = false;
					checkVariable5.Visible = true;
					break;
				case FieldTypeNumeric:
					textVariable5.Visible = true;
					dateVariable5From.Visible = false;
					labelVariable5.Visible = false;
					dateVariable5To.Visible = false;
					tokenVariable5.Visible = false;
					checkVariable5.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Rejects two rows that use the same field. It compares the five combo indices in pairs
		/// (10 pairs) and fails on any equal pair unless both are 0, setting ErrorMessage. Example:
		/// {3,0,3,0,0} fails on rows 1 and 3; {3,0,0,0,0} passes because only placeholders repeat.
		/// Hidden combos are compared as well.
		/// </summary>
		public bool ValidateQuery()
		{
			var d = new int[5]; 
			d[0] = comboVariable1.SelectedIndex;
			d[1] = comboVariable2.SelectedIndex;
			d[2] = comboVariable3.SelectedIndex;
			d[3] = comboVariable4.SelectedIndex;
			d[4] = comboVariable5.SelectedIndex;
			// FieldTypeNone is -1, so this early return happens only when combo 1 has no selection
			// at all, not when it shows the placeholder.
			if (d[0] == PartOpenSearchAdvanced.FieldTypeNone)
			{
				return true;
			}
			for (int i = 0; i < 5; i++)
			{
				int d1 = d[i];
				for (int j = i + 1; j < 5; j++)
				{
					int d2 = d[j];
					if (d1 == d2)
					{
						if (!(d1 == 0 && d2 == 0))
						{ 
							ErrorMessage = @"Cannot have matching search variables.";
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Builds one SearchQuery for row setRowIndex (1..5). Field data comes through that row's
		/// stored variableNIndex and values from the row's editors. It forms a filter string plus a
		/// criteria string that SetVariable1 to SetVariable5 can parse back. Built-in fields are
		/// written as table.column. Custom fields (index 99) use the field name, wrapped in
		/// isnull(...,'') for parts or prefixed with fk_PartProjection__ for quotes. Appends to
		/// MySearchQuery, so the caller clears the list first.
		/// </summary>
		private void MakeQuery_Variable(int setRowIndex)
		{
			int indexValue1= 0;
			int searchIndex = 0;
			string variable1 = @"";
			string criteria1 = @"";
			string searchFilter = @"";
			int controlType = 0;
			string sqlTableName= @"";
			string sqlColumnName = @"";
			string customName = @"";
			DateTime searchDate1 = DateTime.Today;
			DateTime searchDate2 = DateTime.Today;
			int checkValue = 0;
			var tokenList = new List<string>();
			if (setRowIndex == 1)
			{
				indexValue1 = comboVariable1.SelectedIndex;
				searchIndex= MySearchCombobox[variable1Index].VariableIndex;
				controlType = MySearchCombobox[variable1Index].ControlType;
				sqlTableName= MySearchCombobox[variable1Index].SqlTableName;
				sqlColumnName = MySearchCombobox[variable1Index].SqlColumnName;
				customName = textVariable1.Text;
				searchDate1 = dateVariable1From.DateTime;
				searchDate2 = dateVariable1To.DateTime;
				if (checkVariable1.Checked)
				{
					checkValue = 1;
				}
				for (int i = 0; i < tokenVariable1.SelectedItems.Count; i++)
				{
					tokenList.Add(tokenVariable1.SelectedItems[i].ToString());
				}
			}
			else if (setRowIndex == 2)
			{
				indexValue1 = comboVariable2.SelectedIndex;
				searchIndex= MySearchCombobox[variable2Index].VariableIndex;
				controlType = MySearchCombobox[variable2Index].ControlType;
				sqlTableName= MySearchCombobox[variable2Index].SqlTableName;
				sqlColumnName = MySearchCombobox[variable2Index].SqlColumnName;
				customName = textVariable2.Text;
				searchDate1 = dateVariable2From.DateTime;
				searchDate2 = dateVariable2To.DateTime;
				if (checkVariable2.Checked)
				{
					checkValue = 1;
				}
				for (int i = 0; i < tokenVariable2.SelectedItems.Count; i++)
				{
					tokenList.Add(tokenVariable2.SelectedItems[i].ToString());
				}
			}
			else if (setRowIndex == 3)
			{
				indexValue1 = comboVariable3.SelectedIndex;
				searchIndex= MySearchCombobox[variable3Index].VariableIndex;
				controlType = MySearchCombobox[variable3Index].ControlType;
				sqlTableName= MySearchCombobox[variable3Index].SqlTableName;
				sqlColumnName = MySearchCombobox[variable3Index].SqlColumnName;
				customName = textVariable3.Text;
				searchDate1 = dateVariable3From.DateTime;
				searchDate2 = dateVariable3To.DateTime;
				if (checkVariable3.Checked)
				{
					checkValue = 1;
				}
				for (int i = 0; i < tokenVariable3.SelectedItems.Count; i++)
				{
					tokenList.Add(tokenVariable3.SelectedItems[i].ToString());
				}
			}
			else if (setRowIndex == 4)
			{
				indexValue1 = comboVariable4.SelectedIndex;
				searchIndex= MySearchCombobox[variable4Index].VariableIndex;
				controlType = MySearchCombobox[variable4Index].ControlType;
				sqlTableName= MySearchCombobox[variable4Index].SqlTableName;
				sqlColumnName = MySearchCombobox[variable4Index].SqlColumnName;
				customName = textVariable4.Text;
				searchDate1 = dateVariable4From.DateTime;
				searchDate2 = dateVariable4To.DateTime;
				if (checkVariable4.Checked)
				{
					checkValue = 1;
				}
				for (int i = 0; i < tokenVariable4.SelectedItems.Count; i++)
				{
					tokenList.Add(tokenVariable4.SelectedItems[i].ToString());
				}
			}
			else if (setRowIndex == 5)
			{
				indexValue1 = comboVariable5.SelectedIndex;
				searchIndex= MySearchCombobox[variable5Index].VariableIndex;
				controlType = MySearchCombobox[variable5Index].ControlType;
				sqlTableName= MySearchCombobox[variable5Index].SqlTableName;
				sqlColumnName = MySearchCombobox[variable5Index].SqlColumnName;
				customName = textVariable5.Text;
				searchDate1 = dateVariable5From.DateTime;
				searchDate2 = dateVariable5To.DateTime;
				if (checkVariable5.Checked)
				{
					checkValue = 1;
				}
				for (int i = 0; i < tokenVariable5.SelectedItems.Count; i++)
				{
					tokenList.Add(tokenVariable5.SelectedItems[i].ToString());
				}
			}
			// The custom field name comes from the combo's current index, which equals the stored
			// variableNIndex once the handler has run.
			if (searchIndex == 99)
			{
				variable1 = MySearchCombobox[indexValue1].VariableName;
			}

			if (controlType == FieldTypeNone)
			{
				searchFilter = @"";
			}
			else if (controlType == FieldTypeText)
			{
				// Wildcard match: "abc" becomes "*abc*" before ConvertToDoubleQuotes, and the
				// filter reads table.column like followed by that quoted text. Empty text gives
				// "**".
				string tmp = StringFunctions.ConvertToDoubleQuotes("*" + customName + "*");
				searchFilter = string.Format(@"{0}.{1} like {2}", sqlTableName, sqlColumnName, tmp);
				if (searchIndex == 99)
				{
					searchFilter = string.Format(@"isnull({0}, '') like {1}", variable1, tmp);
					if (DataType == 2)
					{
						searchFilter = string.Format(@"fk_PartProjection__{0} like {1}", variable1, tmp);
					}
				}
				criteria1 = customName;
			}
			else if (controlType == FieldTypeDate)
			{
				// An empty DateEdit yields year 1 here. When both pickers are empty, no filter and
				// no criteria are produced. With only From set, To takes From's date (a single
				// day); with only To set, From drops back to 1900-01-01.
				if (searchDate1.Year > 1 || searchDate2.Year > 1)
				{
					if (searchDate1.Year > 1 && searchDate2.Year == 1)
					{
						searchDate2 = searchDate1;
					}
					else if (searchDate1.Year == 1)
					{
						searchDate1 = new DateTime(1900, 1, 1);
					}
					// The range is widened to whole days, From at 00:00:00 and To at 23:59:59, and
					// written with #...# date literals. The criteria "From|To" use DateTime's
					// default text, which SetVariable1 to SetVariable5 parse back.
					var f1 = new DateTime(searchDate1.Year, searchDate1.Month, searchDate1.Day, 0, 0, 0);
					var f2 = new DateTime(searchDate2.Year, searchDate2.Month, searchDate2.Day, 23, 59, 59);
					searchFilter = string.Format(@"({0}.{1} >= #{2}# and {0}.{1} <= #{3}#)", sqlTableName, sqlColumnName, f1, f2);
					criteria1 = string.Format(@"{0}|{1}", f1, f2);
				}
			}
			else if (controlType == FieldTypeDropDown || controlType == FieldTypeDropDownList)
			{
				// Tokens are joined with or. For a built-in field with tokens A and B the filter
				// is "(T.C = qA or T.C = qB)", where q marks ConvertToDoubleQuotes output, and the
				// criteria are "A|B". Custom-field filters get no parentheses. With no tokens,
				// both strings stay empty.
				int j = 0;
				while (j < tokenList.Count)
				{
					var tmp = StringFunctions.ConvertToDoubleQuotes(tokenList[j]);
					if (j == 0)
					{
						criteria1 = tokenList[j];
						if (searchIndex != 99)
						{
							searchFilter = string.Format(@"({0}.{1} = {2}", sqlTableName, sqlColumnName, tmp);
						}
						if (searchIndex == 99)
						{
							if (DataType == 1)
							{
								searchFilter = string.Format(@"isnull({0}, '') = {1}", variable1, tmp);
							}
							if (DataType == 2)
							{
								searchFilter = string.Format(@"fk_PartProjection__{0} = {1}", variable1, tmp);
							}
						}
					}
					else
					{
						criteria1 = criteria1 + @"|" + tokenList[j];
						if (searchIndex != 99)
						{
							searchFilter = searchFilter + string.Format(@" or {0}.{1} = {2}", sqlTableName, sqlColumnName, tmp);
						}
						if (searchIndex == 99)
						{
							if (DataType == 1)
							{
								searchFilter = searchFilter + string.Format(@" or isnull({0}, '') = {1}", variable1, tmp);
							}
							if (DataType == 2)
							{
								searchFilter = searchFilter + string.Format(@" or fk_PartProjection__{0} = {1}", variable1, tmp);
							}
						}
					}
					j++;
				}
				// Closes the parenthesis opened on the first token; it is added only for built-in
				// fields, because only they opened one.
				if (tokenList.Count > 0 && searchIndex != 99)
				{
					searchFilter = searchFilter + @")";
				}
			}
			else if (controlType == FieldTypeCheckbox)
			{
				// Compares the column with 1 or 0, depending on whether the box is checked.
				searchFilter = string.Format(@"{0}.{1} = {2}", sqlTableName, sqlColumnName, checkValue);
				// Saved as "Y" or "N": SetVariableN checks the box again only for "Y".
				criteria1 = checkValue == 1 ? @"Y" : @"N";
				if (searchIndex == 99)
				{
					searchFilter = string.Format(@"{0} = {1}", variable1, checkValue);
					if (DataType == 2)
					{
						searchFilter = string.Format(@"fk_PartProjection__{0} = {1}", variable1, checkValue);
					}
				}
			}
			else if (controlType == FieldTypeNumeric)
			{
				// Numeric fields use the same wildcard text match as text fields rather than a
				// numeric comparison.
				string tmp = StringFunctions.ConvertToDoubleQuotes("*" + customName + "*");
				searchFilter = string.Format(@"{0}.{1} like {2}", sqlTableName, sqlColumnName, tmp);
				if (searchIndex == 99)
				{
					searchFilter = string.Format(@"isnull({0}, '') like {1}", variable1, tmp);
					if (DataType == 2)
					{
						searchFilter = string.Format(@"fk_PartProjection__{0} like {1}", variable1, tmp);
					}
				}
				criteria1 = customName;
			}
			MySearchQuery.Add(new SearchQuery(searchIndex, variable1, criteria1, searchFilter));
		}
		/// <summary>
		/// Removes row setIndex by copying each later row's field and values one row up, then
		/// hiding the last used combo. FlagClearVariable is off throughout, so the handlers these
		/// copies fire do not blank the copied values. Setting a combo to 0 fires its handler,
		/// which for rows 1 to 4 calls this method again. Trace: rows 1 to 3 used and row 2 removed
		/// gives a count of 3; row 3 is copied into row 2, then combo 4 is hidden and combo 3 set
		/// to the placeholder.
		/// </summary>
		private void SearchVariableDelete(int setIndex)
		{
			FlagClearVariable = false;
			// Computed once before any row moves, so the loop bound does not change while combos
			// are hidden.
			int maxVariable = GetSearchVariableCount();
			for (int i = setIndex; i <= maxVariable; i++)
			{
				if (i == 5)
				{
					comboVariable5.Visible = true;
					comboVariable5.SelectedIndex = 0;
				}
				if (i == 4)
				{
					if (comboVariable5.SelectedIndex > 0)
					{
						// The destination editor's token list is refilled for the moved field
						// before EditValue is copied, so the copied tokens exist there.
						if (MySearchCombobox[variable5Index].ControlType == FieldTypeDropDown ||
						    MySearchCombobox[variable5Index].ControlType == FieldTypeDropDownList)
						{
							FillTokenList(tokenVariable4, variable5Index);
						}
						labelVariable4.Text = labelVariable5.Text;
						textVariable4.Text = textVariable5.Text;
						dateVariable4From.Text = dateVariable5From.Text;
						dateVariable4To.Text = dateVariable5To.Text;
						tokenVariable4.EditValue = tokenVariable5.EditValue;
						checkVariable4.Checked = checkVariable5.Checked;
						// The combo index is copied last; its handler then shows the editor for
						// the moved field without clearing it, because FlagClearVariable is off.
						comboVariable4.SelectedIndex = comboVariable5.SelectedIndex;
					}
					// When the removed row was the last one used, the trailing combo is hidden and
					// both it and this row go back to the placeholder.
					if (maxVariable == 4)
					{
						comboVariable5.Visible = false;
						comboVariable5.SelectedIndex = 0;
						comboVariable4.SelectedIndex = 0;
					}
				}
				else 	if (i == 3)
				{
					if (comboVariable4.SelectedIndex > 0)
					{
						if (MySearchCombobox[variable4Index].ControlType == FieldTypeDropDown || MySearchCombobox[variable4Index].ControlType == FieldTypeDropDownList)
						{
							FillTokenList(tokenVariable3, variable4Index);
						}
						labelVariable3.Text = labelVariable4.Text;
						textVariable3.Text = textVariable4.Text;
						dateVariable3From.Text = dateVariable4From.Text;
						dateVariable3To.Text = dateVariable4To.Text;
						tokenVariable3.EditValue = tokenVariable4.EditValue;
						checkVariable3.Checked = checkVariable4.Checked;
						comboVariable3.SelectedIndex = comboVariable4.SelectedIndex;
					}
					if (maxVariable == 3)
					{
						comboVariable4.Visible = false;
						comboVariable4.SelectedIndex = 0;
						comboVariable3.SelectedIndex = 0;
					}
				}
				else if (i == 2)
				{
					if (comboVariable3.SelectedIndex > 0)
					{
						if (MySearchCombobox[variable3Index].ControlType == FieldTypeDropDown ||
						    MySearchCombobox[variable3Index].ControlType == FieldTypeDropDownList)
						{
							FillTokenList(tokenVariable2, variable3Index);
						}
						labelVariable2.Text = labelVariable3.Text;
						textVariable2.Text = textVariable3.Text;
						dateVariable2From.Text = dateVariable3From.Text;
						dateVariable2To.Text = dateVariable3To.Text;
						tokenVariable2.EditValue = tokenVariable3.EditValue;
						checkVariable2.Checked = checkVariable3.Checked;
						comboVariable2.SelectedIndex = comboVariable3.SelectedIndex;
					}
					if (maxVariable == 2)
					{
						comboVariable3.Visible = false;
						comboVariable3.SelectedIndex = 0;
						comboVariable2.SelectedIndex = 0;
					}
				}
				else if (i == 1)
				{
					if (comboVariable2.SelectedIndex > 0)
					{
						if (MySearchCombobox[variable2Index].ControlType == FieldTypeDropDown ||
						    MySearchCombobox[variable2Index].ControlType == FieldTypeDropDownList)
						{
							FillTokenList(tokenVariable1, variable2Index);
						}
						labelVariable1.Text = labelVariable2.Text;
						textVariable1.Text = textVariable2.Text;
						dateVariable1From.Text = dateVariable2From.Text;
						dateVariable1To.Text = dateVariable2To.Text;
						tokenVariable1.EditValue = tokenVariable2.EditValue;
						checkVariable1.Checked = checkVariable2.Checked;
						comboVariable1.SelectedIndex = comboVariable2.SelectedIndex;
					}
					if (maxVariable == 1)
					{
						comboVariable2.Visible = false;
						comboVariable2.SelectedIndex = 0;
						comboVariable1.SelectedIndex = 0;
					}
				}
				else if (i == 0 && comboVariable2.Visible)
				{
					comboVariable2.Visible = false;
					comboVariable2.SelectedIndex = 0;
				}
			}
			// Restored only at the end; the re-entrant calls made through the handlers also set it
			// back to true when they finish.
			FlagClearVariable = true;
		}

		/// <summary>
		/// Infers how many rows are in use from which combos are visible. Rows are revealed one
		/// after another, so the highest visible combo is the empty trailing row and the count is
		/// its position minus one. Example: combos 1 to 3 visible gives 2. Row 5 has no row after
		/// it, so when visible the count is 5 if a field is picked, else 4.
		/// </summary>
		private int GetSearchVariableCount()
		{
			int rtValue;
			if (comboVariable5.Visible)
			{
				rtValue = comboVariable5.SelectedIndex > 0 ? 5 : 4;
			}
			else if (comboVariable4.Visible)
			{
				rtValue = 3;
			}
			else if (comboVariable3.Visible)
			{
				rtValue = 2;
			}
			else if (comboVariable2.Visible)
			{
				rtValue = 1;
			}
			else
			{
				rtValue = 0;
			}
			return rtValue;
		}

		/// <summary>
		/// Replaces the token choices of a drop-down editor for the field at setIndex. Custom
		/// fields take values from TablePartCustom by field name, the customer contact field takes
		/// the customer name list, and other fields take TablePart.FillList for their column. Each
		/// value becomes a token whose text and value are the same.
		/// </summary>
		private void FillTokenList(	DevExpress.XtraEditors.TokenEdit setTokenVariable, int setIndex)
		{
			string customName = MySearchCombobox[setIndex].VariableName;
			bool customIndex = MySearchCombobox[setIndex].VariableIndex==99;
			string sqlColumnName = MySearchCombobox[setIndex].SqlColumnName;

			setTokenVariable.Properties.Tokens.Clear();
			if (customIndex)
			{
				var tablePartCustom = new TablePartCustom();
				List<string> items = tablePartCustom.FillList(customName);
				foreach (string item in items)
				{
					setTokenVariable.Properties.Tokens.Add(new DevExpress.XtraEditors.TokenEditToken(item, item));
				}
			}
			else if (sqlColumnName==@"fk_CustomerContact__LastName")
			{
				// customer last name
				List<string> items = tablePart.FillList_CustomerName("");
				foreach (string item in items)
				{
					setTokenVariable.Properties.Tokens.Add(new DevExpress.XtraEditors.TokenEditToken(item, item));
				}
			}
			else
			{
				List<string> items = tablePart.FillList(sqlColumnName);
				foreach (string item in items)
				{
					setTokenVariable.Properties.Tokens.Add(new DevExpress.XtraEditors.TokenEditToken(item, item));
				}
			}
		}

		/// <summary>
		/// Rebuilds MySearchQuery from rows 1 to the in-use count, and sets outCustomFields when
		/// any row uses a custom field (index 99). Indexing MySearchQuery[i] relies on each
		/// MakeQuery_Variable call adding exactly one entry. Rows beyond the count are skipped even
		/// if they hold values.
		/// </summary>
		public void PrepareSearch(out bool outCustomFields)
		{
			int maxVariable = GetSearchVariableCount();
			MySearchQuery.Clear();
			outCustomFields = false;
			for (int i = 0; i < maxVariable; i++)
			{
				MakeQuery_Variable(i + 1);
				if (MySearchQuery[i].VariableIndex == 99)
				{
					outCustomFields = true;
				}
			}			
		}

		/// <summary>
		/// Saves under the typed name, then adopts the focused node's name as current and refreshes
		/// the buttons; an empty name does nothing.
		/// </summary>
		private void buttonSearchSave_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(textSearchName.Text))
			{
				return;
			}
			SaveSearch(textSearchName.Text);
			CurrentAdvSearch = @"";
			if (treeSavedSearch.Nodes.Count > 0)
			{
				CurrentAdvSearch = treeSavedSearch.FocusedNode.GetDisplayText(0);
			}
			SetButtonState();
		}

		/// <summary>
		/// Deletes CurrentAdvSearch from storage, clears the rows and removes the focused node,
		/// which is expected to be that search; Delete is enabled only when the name box matches
		/// CurrentAdvSearch. If nodes remain, the newly focused one is loaded.
		/// </summary>
		private void buttonSearchDelete_Click(object sender, EventArgs e)
		{
			tableUserSearch.DeleteSearch(UserName, DataType, CurrentAdvSearch);
			ResetVariables();
			treeSavedSearch.FocusedNode.Remove();
			CurrentAdvSearch = @"";
			if (treeSavedSearch.Nodes.Count > 0)
			{
				CurrentAdvSearch = treeSavedSearch.FocusedNode.GetDisplayText(0);
				FillSearchCriteria();
			}
			SetButtonState();
		}

		/// <summary>
		/// Stores the current rows under setSaveSearchName. Nothing is saved when no row is in use.
		/// An empty name saves under "&lt;new&gt;" only if no search is current; otherwise it
		/// returns without saving. Returns true on every path.
		/// </summary>
		public bool SaveSearch(string setSaveSearchName)
		{
			if (GetSearchVariableCount() == 0)
			{
				return true;
			}

			if (string.IsNullOrEmpty(setSaveSearchName))
			{
				if (string.IsNullOrEmpty(CurrentAdvSearch))
				{
					CurrentAdvSearch = @"<new>";
					setSaveSearchName = @"<new>";
				}
				else
				{
					return true;
				}
			}
			PrepareSearch(out var outCustomFields);

			// Staging is cleared and refilled. Any row with a custom name is stored with index 99,
			// which MakeQuery_Variable sets only for custom fields.
			tableUserSearch.Clear();
			foreach (SearchQuery a in MySearchQuery)
			{
				int variableIndex = a.VariableIndex;
				if (!string.IsNullOrEmpty(a.CustomVariableName))
				{
					variableIndex = 99;
				}
				tableUserSearch.Add(variableIndex, a.CustomVariableName, a.Criteria, a.Query);
			}
			tableUserSearch.SaveSearch(UserName, DataType, setSaveSearchName);
			
			// A node is added only for a name that differs from the current search and is not
			// "<new>", so saving the loaded search again updates it in place.
			if (CurrentAdvSearch != setSaveSearchName)
			{
				if (setSaveSearchName != @"<new>")
				{
					treeSavedSearch.Nodes.Add(setSaveSearchName);
				}
			}
			return true;
		}

		private void textSearchName_TextChanged(object sender, EventArgs e)
		{
			SetButtonState();
		}

		/// <summary>
		/// Add needs a name other than empty or "&lt;new&gt;" and a passing ValidateQuery. Delete
		/// also needs at least one saved search and a name equal to the loaded search, so editing
		/// the name turns Delete off.
		/// </summary>
		private void SetButtonState()
		{
			bool buttonAddEnabled = true;
			bool buttonDeleteEnabled = true;
			if (string.IsNullOrEmpty(textSearchName.Text))
			{
				buttonAddEnabled = false;
				buttonDeleteEnabled = false;
			}
			if (textSearchName.Text == @"<new>")
			{
				buttonAddEnabled = false;
				buttonDeleteEnabled = false;
			}
			if (treeSavedSearch.Nodes.Count == 0 || textSearchName.Text != CurrentAdvSearch)
			{
				buttonDeleteEnabled = false;
			}

			if (buttonAddEnabled)
			{
				buttonAddEnabled = ValidateQuery();
			}
			buttonSearchAdd.Enabled = buttonAddEnabled;
			buttonSearchDelete.Enabled = buttonDeleteEnabled;
		}

		/// <summary>
		/// Sets every combo to the placeholder, from row 5 up to row 1. Each change fires that
		/// row's handler, and for rows 1 to 4 the placeholder path calls SearchVariableDelete; by
		/// the time row 1 is cleared, the rows below already hold the placeholder.
		/// </summary>
		private void ResetVariables()
		{
			comboVariable5.SelectedIndex = 0;
			comboVariable4.SelectedIndex = 0;
			comboVariable3.SelectedIndex = 0;
			comboVariable2.SelectedIndex = 0;
			comboVariable1.SelectedIndex = 0;
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			// Blocks FillSearchCriteria while combos and tree nodes change, so the reset is not
			// undone by reloading a saved search.
			ResetCriteria = true;
			ResetVariables();
			if (textSearchName.Text != @"<new>")
			{
				buttonSearchAdd.Enabled = true;
			}
			// A "<new>" search is expected to be the first node, the same node FillSearchCriteria
			// checks for "<new>".
			if (CurrentAdvSearch == @"<new>")
			{
				treeSavedSearch.Nodes[0].Remove();
			}
			CurrentAdvSearch = @"";
			textSearchName.Text = @"";
			ResetCriteria = false;
			SetButtonState();
		}

		/// <summary>
		/// Finds a saved custom field by name in MySearchCombobox; an unknown name returns 0, so
		/// that row loads as the placeholder.
		/// </summary>
		private int FindCustom(string setCustomName)
		{
			for (int i = 0; i < MySearchCombobox.Count; i++)
			{
				if (setCustomName == MySearchCombobox[i].VariableName)
				{
					return i;
				}
			}
			return 0;
		}
		/// <summary>
		/// Loads the focused saved search into the rows: the rows are reset, then the saved entries
		/// fill rows 1 to 5 in stored order, and any sixth entry onward is ignored by the switch. A
		/// "&lt;new&gt;" first node is deleted from storage and the tree once another node is
		/// focused. An empty node text just clears the name box, and the name "&lt;new&gt;" is
		/// never copied into it.
		/// </summary>
		private void FillSearchCriteria()
		{
			if (ResetCriteria)
			{
				return;
			}
			ResetVariables();

			if (treeSavedSearch.Nodes.Count == 0)
			{
				return;
			}
			string tmp = treeSavedSearch.FocusedNode.GetDisplayText(0);
			string firstNode = treeSavedSearch.Nodes[0].GetDisplayText(0);

			if (firstNode == @"<new>" ) 
			{			
				if (firstNode != tmp)
				{						
					tableUserSearch.DeleteSearch(UserName, DataType, firstNode);
					treeSavedSearch.Nodes[0].Remove();
				}
			}

			if (string.IsNullOrEmpty(tmp))
			{
				textSearchName.Text = @"";
				ResetVariables();
				return;
			}
			if (tmp != @"<new>")
			{
				textSearchName.Text = tmp;
			}

			tableUserSearch.FillSearchList(UserName, DataType, tmp);
			for (int i = 0; i < tableUserSearch.mySearchList.Count; i++)
			{
				int variableIndex = tableUserSearch.mySearchList[i].VariableIndex;
				string customName = tableUserSearch.mySearchList[i].CustomName;
				string criteria = tableUserSearch.mySearchList[i].Criteria;
				// Custom rows are stored with index 99 and resolved by name, since their positions
				// depend on which custom fields TableCompanyPolicyCustom loaded.
				if (tableUserSearch.mySearchList[i].VariableIndex == 99)
				{
					variableIndex = FindCustom(customName);
				}
				// Each SetVariable1 to SetVariable5 call sets its combo, and that combo's handler
				// reveals the next row, so row visibility follows from loading in order.
				switch (i)
				{
					case 0:
						SetVariable1(variableIndex, criteria);
						break;
					case 1:
						SetVariable2(variableIndex, criteria);
						break;
					case 2:
						SetVariable3(variableIndex, criteria);
						break;
					case 3:
						SetVariable4(variableIndex, criteria);
						break;
					case 4:
						SetVariable5(variableIndex, criteria);
						break;
				}
			}
			// Recorded after loading so treeSavedSearch_Click can tell a newly clicked search from
			// the one already shown.
			CurrentAdvSearch = treeSavedSearch.FocusedNode.GetDisplayText(0);
			SetButtonState();
		}


		/// <summary>
		/// Selection changes only reload the criteria; a click on a different search also runs it
		/// through the parent.
		/// </summary>
		private void treeSavedSearch_SelectionChanged(object sender, EventArgs e)
		{
			FillSearchCriteria();
		}

		private void treeSavedSearch_Click(object sender, EventArgs e)
		{
			if (treeSavedSearch.Nodes.Count == 0)
			{
				return;
			}

			// Only when the focused node differs from the loaded search does the click reload the
			// rows and ask the parent to run the advanced search.
			if (treeSavedSearch.FocusedNode.GetDisplayText(0) != CurrentAdvSearch)
			{
				FillSearchCriteria();
				_parent.SearchAdvanced();
			}
		}

		/// <summary>
		/// Blanks every editor of one row (text, tokens, checkbox and both dates), whichever of
		/// them is visible; it is skipped while FlagClearVariable is false.
		/// </summary>
		private void ClearVariable(int setVariableIndex)
		{
			if (!FlagClearVariable)
			{
				return;
			}
			switch (setVariableIndex)
			{
				case 1:
					textVariable1.Text = "";
					tokenVariable1.EditValue = "";
					checkVariable1.Checked = false;
					dateVariable1From.Reset();
					dateVariable1To.Reset();
					break;
				case 2:
					textVariable2.Text = "";
					tokenVariable2.EditValue = "";
					checkVariable2.Checked = false;
					dateVariable2From.Reset();
					dateVariable2To.Reset();
					break;
				case 3:
					textVariable3.Text = "";
					tokenVariable3.EditValue = "";
					checkVariable3.Checked = false;
					dateVariable3From.Reset();
					dateVariable3To.Reset();
					break;
				case 4:
					textVariable4.Text = "";
					tokenVariable4.EditValue = "";
					checkVariable4.Checked = false;
					dateVariable4From.Reset();
					dateVariable4To.Reset();
					break;
				case 5:
					textVariable5.Text = "";
					tokenVariable5.EditValue = "";
					checkVariable5.Checked = false;
					dateVariable5From.Reset();
					dateVariable5To.Reset();
					break;
			}
		}

	    /// <summary>
	    /// One selectable field: display name, VariableIndex (a built-in number, or 99 for a custom
	    /// field), ControlType (one of the FieldType codes), and the SQL table and column written
	    /// into filters.
	    /// </summary>
	    public struct SearchCombobox
	    {
		    public SearchCombobox(string setVariableName, int setVariableIndex, int setControlType, string setSqlTableName, string setSqlColumnName)
		    {
			    // Assigning a fresh value first initializes every backing field, which C# requires
			    // in some versions before a struct constructor may call its own property setters.
			    this = new SearchCombobox();
			    VariableName = setVariableName;
			    VariableIndex = setVariableIndex;
			    ControlType = setControlType;
			    SqlTableName = setSqlTableName;
			    SqlColumnName = setSqlColumnName;
		    }

			public string VariableName { get; set; }
			public int VariableIndex { get; set; }
			public int ControlType { get; set; }
			public string SqlTableName { get; set; }
			public string SqlColumnName { get; set; }
		}

		/// <summary>
		/// One built row: the field's VariableIndex, the custom field name (empty for built-in
		/// fields), the criteria text in the form SetVariable1 to SetVariable5 read back, and the
		/// filter expression in Query.
		/// </summary>
		public struct SearchQuery
		{
			public SearchQuery(int setVariableIndex, string setCustomVariableName, string setCriteria, string setQuery)
			{
				this = new SearchQuery();
				VariableIndex = setVariableIndex;
				CustomVariableName = setCustomVariableName;
				Criteria = setCriteria;
				Query = setQuery;
			}

			public int VariableIndex { get; set; }
			public string CustomVariableName { get; set; }
			public string Criteria { get; set; }
			public string Query { get; set; }
		}
    }
}
