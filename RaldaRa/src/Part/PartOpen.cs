/*
 * Implements a modal open dialog in which a user searches for parts, quotes or purchased items and
 * picks one or more of them, and which can also add, copy, rename, delete or export parts from the
 * same list. The caller sets public properties such as DataType, MultiSelect and the Show flags
 * before showing the form, and PartOpen_Load applies them once, reads the user's rights and the
 * saved registry state, and may run a first search. Search sends control to a basic or an advanced
 * path, and both end in one of three FillGrid methods, each of which rebuilds one of three stacked
 * tree lists and shows only that one. Results go back through MySelectedItems and ClickedButton
 * when DialogResult becomes OK. FormClosing writes the window placement, the search state and the
 * focused row back to settings and the registry for the next opening.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

namespace RaldaRa.Part
{
	//-------------------------------------------------------
	// PartOpen
	//-------------------------------------------------------
	public class PartOpen : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// DataType codes. DataType_Default (0) means the caller made no choice, and SetDataType
		/// replaces it with the FileOpenDataType value saved in the registry. The same codes are
		/// passed to partOpenSearchAdvanced1.SetDataType and written back as FileOpenDataType when
		/// the form closes.
		/// </summary>
		public const short DataType_Default = 0;
		public const short DataType_Part = 1;
		public const short DataType_Quote = 2;
        public const short DataType_Purchased = 3;
        /// <summary>
        /// View filter codes. GetFormState maps a saved FileOpenViewType of 0, 1 or 2 to the All,
        /// Public or Private radio button, and SetFormState maps the checked radio back to the same
        /// numbers.
        /// </summary>
        public const short ViewType_All = 0;
		public const short ViewType_Public = 1;
		public const short ViewType_PrivateFriend = 2;
        /// <summary>
        /// Tells the caller how the dialog ended. It stays ButtonClicked_Close unless Select (the
        /// button or a row double-click) or Add is used. SetFormState stores the focused row only
        /// when the value is no longer Close.
        /// </summary>
        public const short ButtonClicked_Close = 0;
		public const short ButtonClicked_Select = 1;
		public const short ButtonClicked_Add = 2;

		/// <summary>
		/// Operation selectors for PartCopyRename and QuoteCopyRename. Those methods take an int,
		/// and a value equal to neither selector passes none of their rights, database or log
		/// branches.
		/// </summary>
		private readonly short copyRename_Copy = 1;
		private readonly short copyRename_Rename = 2;
		/// <summary>
		/// Generic table helper, used only for the direct DeleteFromDatabase calls in PartDelete
		/// and QuoteDelete.
		/// </summary>
		private readonly JalviNor.Table table = new JalviNor.Table();
        /// <summary>
        /// Search and state helpers, one per data type. Each FillGrid method calls the fill method
        /// of its helper and then rebuilds its tree from the result list that helper holds.
        /// </summary>
        private readonly JalviNor.Tables.Part.TablePart tablePart = new JalviNor.Tables.Part.TablePart();
        private readonly JalviNor.Tables.Quote.TableQuote tableQuote = new JalviNor.Tables.Quote.TableQuote();
        private readonly JalviNor.Tables.TablePurchased tablePurchased = new JalviNor.Tables.TablePurchased();
		/// <summary>
		/// User record loaded in PartOpen_Load. Its rights flags drive SetRights and the checks in
		/// the copy, rename and delete methods, and its HidePartsFlag becomes ShowHiddenParts. If
		/// Load does not call GetLocalData, these values are whatever the newly constructed object
		/// holds.
		/// </summary>
		private readonly JalviNor.Tables.User.TableUser tableUser = new JalviNor.Tables.User.TableUser();
		/// <summary>
		/// Result list read by the caller. SelectRow only appends to it, one entry per selected
		/// row, and switching data type or toggling Quick Select clears it.
		/// </summary>
		public readonly List<SelectedItems> MySelectedItems = new List<SelectedItems>();
		private readonly MTImportExportNet.SpreadWrapper spreadWrapper = new MTImportExportNet.SpreadWrapper();

		/// <summary>
		/// Key of one chosen row. For parts an empty alternate key is stored as "&lt;default&gt;".
		/// Quote and purchased rows always get an empty alternate key.
		/// </summary>
		public struct SelectedItems
		{
			/// <summary>
			/// Chains to the parameterless struct constructor so that the auto-property backing
			/// fields are definitely assigned before the property setters run, as C# requires in
			/// struct constructors before C# 11.
			/// </summary>
			public SelectedItems(string setPartNumber, string setAlternateKey) : this()
			{
                this.PartNumber = setPartNumber;
				this.AlternateKey = setAlternateKey;
			}
			public string PartNumber { get; set; }
			public string AlternateKey { get; set; }
		}

		/// <summary>
		/// Sets every option to its default. Callers must change properties after construction and
		/// before ShowDialog, because PartOpen_Load reads them once. LoadingForm starts true, so
		/// the CheckedChanged handlers that fire while Load sets radio buttons return early or
		/// reach FillGrid methods that do nothing.
		/// </summary>
		public PartOpen()
		{
			InitializeComponent();

			this.UserName = "";
			this.Title = "";
			this.DataType = DataType_Default;
			this.MultiSelect = false;
			this.QuickSelectState = false;
			this.ShowDataType = false;
			this.ShowButtonAdd = true;
			this.ShowButtonCopy = true;
			this.ShowButtonRename = true;
			this.ShowButtonDelete = true;
			this.ShowButtonPrint = true;
            this.ShowButtonNote = false;
			this.ShowQuickSelect = false;
			this.ShowPublicParts = true;
			this.ShowPrivateParts = true;
			this.ShowSearchType = true;
            this.ShowDatabasePurchased = false;
            this.ShowViewType = false;
			this.HideTreeCustomer = false;
			this.HidePartNumber = "";
			this.HideAlternateKey = "";
			this.ShowHiddenParts = false;
			this.ErrorMessage = "";
			this.RightsUserType = 1;
			this.RightsUserCreate = false;
			this.RightsUserRead = false;
			this.RightsUserModify = false;
			this.RightsUserDelete = false;
			this.RightsUserPrint = false;
            this.ClickedButton = ButtonClicked_Close;
			this.LoadingForm = true;
        }

		// Properties
		public string UserName { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// May be rewritten during Load. Default becomes the registry value, Purchased falls back
		/// to Part unless ShowDatabasePurchased is set, and Quote becomes Part when
		/// ShowDatabasePurchased is set, because the Quote radio is then hidden.
		/// </summary>
		public short DataType { get; set; }
		public bool MultiSelect { get; set; }
		public bool QuickSelectState { get; set; }
		public bool ShowDataType { get; set; }
		public bool ShowButtonAdd { get; set; }
		public bool ShowButtonCopy { get; set; }
		public bool ShowButtonRename { get; set; }
		public bool ShowButtonDelete { get; set; }
		public bool ShowButtonPrint { get; set; }
        public bool ShowButtonNote { get; set; }
		public bool ShowQuickSelect { get; set; }
        /// <summary>
        /// Public and private filters passed to tablePart.FillSearchList. Only the View radio
        /// handlers change them, and both start true, so a part search includes both kinds until a
        /// filter is chosen.
        /// </summary>
        private bool ShowPublicParts { get; set; }
        private bool ShowPrivateParts { get; set; }
        public bool ShowSearchType { get; set; }
        public bool ShowDatabasePurchased { get; set; }
        public bool ShowViewType { get; set; }
		public bool HideTreeCustomer { get; set; }
		/// <summary>
		/// Part number and alternate key of one part that FillGridPart removes from every part
		/// result. They are set through HideTreePart.
		/// </summary>
		private string HidePartNumber { get; set; }
		private string HideAlternateKey { get; set; }
		/// <summary>
		/// Copied from tableUser.HidePartsFlag in Load and passed to tablePart.FillSearchList. The
		/// property is private, so the caller cannot set it directly.
		/// </summary>
		private bool ShowHiddenParts { get; set; }
		private int RightsUserType { get; set; }
		private bool RightsUserCreate { get; set; }
		private bool RightsUserRead { get; set; }
		private bool RightsUserModify { get; set; }
		private bool RightsUserDelete { get; set; }
		private bool RightsUserPrint { get; set; }
		/// <summary>
		/// Written only inside the form and read by the caller after the dialog returns, to tell
		/// Select, Add and Close apart.
		/// </summary>
		public short ClickedButton { get; private set; }
		/// <summary>
		/// True from construction until near the end of PartOpen_Load. While it is true, the
		/// FillGrid methods and the data-type and advanced-search CheckedChanged handlers return
		/// early, so setting controls during Load does not run database searches.
		/// </summary>
		private bool LoadingForm { get; set; }
		/// <summary>
		/// Failure text from the copy, rename and delete methods, which each clear it first.
		/// buttonDelete_Click shows it for parts.
		/// </summary>
		public string ErrorMessage { get; set; }

		//-------------------------------------------------------
		// Event: Load
		//-------------------------------------------------------
		private void PartOpen_Load(object sender, System.EventArgs e)
		{
			// Applies the global skin before the form is drawn. WindowsStateLoad then restores the
			// saved window state, position and size.
			DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);
            WindowsStateLoad();

            // Loads the user record when a name was supplied. The second test is also true when
            // UserName equals Global.CurrentUser. The record's UserName then replaces the supplied
            // value, so later searches and log entries use the name as stored.
            if ((!String.IsNullOrEmpty(this.UserName)) ||
                (this.UserName == Global.CurrentUser)) {
                tableUser.GetLocalData(this.UserName);
                this.UserName = tableUser.UserName;
            }

			// The advanced search control gets the resolved user name before any advanced search
			// is prepared for it.
			partOpenSearchAdvanced1.UserName = this.UserName;

            if (!string.IsNullOrEmpty(this.Title)) {
                this.Text = this.Title;
            }
            // The Data Type panel is hidden only when neither part/quote switching nor the
            // purchased option was requested. When purchased items are offered, their radio takes
            // the Quote radio's place, because both radios sit at the same spot in the panel.
            if ((!this.ShowDataType) &&
				(!this.ShowDatabasePurchased)){
				panelDataType.Visible = false;
            }
			if (this.ShowDatabasePurchased) {
				radioDataTypeQuote.Visible = false;
				radioDataTypePurchased.Visible = true;
            }

			// Multi-select applies to the part and quote trees only. The purchased tree keeps its
			// designer setting.
			treePart.OptionsSelection.MultiSelect = this.MultiSelect;
			treeQuote.OptionsSelection.MultiSelect = this.MultiSelect;

			// Starts in basic mode with the All view. These assignments can fire CheckedChanged
			// handlers that call Search, but every FillGrid method returns at once while
			// LoadingForm is true.
			panelSearchBasic.Visible = true;
			panelSearchAdvanced.Visible = false;
			radioSearchBasic.Checked = true;
			radioViewAll.Checked = true;

			// DataType is resolved before the button panels and rights are applied, because
			// SetRights and SetControls choose their branch from it. Radio changes inside
			// SetDataType reach handlers that return early during loading.
			SetDataType();
            // This visibility is provisional. SetRights sets the same panels again from these
            // flags and then hides anything the user lacks the right for.
            panelButtonAdd.Visible = this.ShowButtonAdd;
			panelButtonCopy.Visible = this.ShowButtonCopy;
			panelButtonRename.Visible = this.ShowButtonRename;
			panelButtonDelete.Visible = this.ShowButtonDelete;
			panelButtonPrint.Visible = this.ShowButtonPrint;
            panelButtonNote.Visible = this.ShowButtonNote;
			checkQuickSelect.Visible = this.ShowQuickSelect;
			checkQuickSelect.Checked = this.QuickSelectState;
			if (!this.ShowViewType) {
				panelView.Visible = false;
			}
            panelSearchType.Visible = this.ShowSearchType;

			// Taken from the user record even when GetLocalData was not called above.
			this.ShowHiddenParts = tableUser.HidePartsFlag;

            buttonNote.Visible = false;
			// These lookups use field names. The rest of the class reads treePart columns by
			// position (0 part number, 1 alternate key, 2 name, 3 customer number, 4 customer
			// name, 5 estimator, 6 created, 7 changed), so the designer's column order must stay
			// as it is.
			if (this.HideTreeCustomer) {
                treePart.Columns["CustomerNumber"].Visible = false;
				treePart.Columns["CustomerName"].Visible = false;
            }
			// Order matters. SetRights needs the resolved DataType, CustomerSupplier only changes
			// captions, and GetFormState restores Quick Select, the view and the remembered
			// search, which may check radioSearchAdvanced while LoadingForm still keeps its
			// handler from searching.
			SetRights();
			CustomerSupplier();
			GetFormState();

			// If the search-type choice is hidden, a remembered advanced mode restored by
			// GetFormState is replaced by basic mode, because the user would have no control to
			// switch back.
			if (!this.ShowSearchType) {
                radioSearchBasic.Checked = true;
            }
			// From here on the CheckedChanged handlers and the FillGrid methods take effect.
			// Checking radioDataTypePart below already runs its handler, which switches the trees
			// and may search on its own.
			this.LoadingForm = false;
            // When the purchased option replaces quotes in the Data Type panel, a Quote request
            // becomes Part, because the Quote radio is hidden.
            if ((this.DataType == DataType_Quote) &&
				(this.ShowDatabasePurchased)){
				this.DataType = DataType_Part;
				radioDataTypePart.Checked = true;
			}
            // The advanced control gets the final data type so its criteria match the list that is
            // shown.
            partOpenSearchAdvanced1.SetDataType(this.DataType);

			// With PartSearchFirst set, the user must press Search first, so the list stays empty
			// and the item buttons stay disabled. Otherwise the first search runs now with the
			// restored text or criteria.
			if (!JalviNor.MyRegistry.PartSearchFirst) {
				Search();		
            } else {
                buttonSelect.Enabled = false;
                buttonCopy.Enabled = false;
                buttonRename.Enabled = false;
                buttonDelete.Enabled = false;
                buttonPrint.Enabled = false;
                buttonNote.Enabled = false;
            }
            // Runs last so that the search-type, view and print panels match the final DataType,
            // even after the forced Part switch above.
            SetControls();
        }
		//-------------------------------------------------------
		// Procedure: SetControls
		//-------------------------------------------------------
		private void SetControls()
		{
			// Panel visibility for each data type. Part follows the caller's flags. Quote hides
			// the View filter and Print, since printing reads treePart only. Purchased also hides
			// the search-type choice, because purchased items support only the text search.
			// DataType_Default changes nothing.
			if (this.DataType == DataType_Part) {
				panelSearchType.Visible = this.ShowSearchType;
				panelView.Visible = this.ShowViewType;
				panelButtonPrint.Visible = this.ShowButtonPrint;
			} else if (this.DataType == DataType_Quote) {
				panelSearchType.Visible = this.ShowSearchType;
				panelView.Visible = false;
				panelButtonPrint.Visible = false;
			} else if (this.DataType == DataType_Purchased) {
				panelSearchType.Visible = false;
				panelView.Visible = false;
				panelButtonPrint.Visible = false;
            }
		}

		//-------------------------------------------------------
		// Procedure: SetRights
		//-------------------------------------------------------
		private void SetRights()
		{
			// Starts from the caller's Show flags and afterwards only hides what the rights
			// forbid. Select is the one panel set purely from the read right, shown or hidden. For
			// DataType_Purchased neither rights branch runs, so the values from the previous data
			// type stay in force, or the all-false values from the constructor on first use.
			panelButtonAdd.Visible = this.ShowButtonAdd;
			panelButtonCopy.Visible = this.ShowButtonCopy;
			panelButtonRename.Visible = this.ShowButtonRename;
			panelButtonDelete.Visible = this.ShowButtonDelete;
			panelButtonNote.Visible = this.ShowButtonNote;
			// Only the part branch copies the user type.
			if (this.DataType == DataType_Part) {
                this.RightsUserType = tableUser.UserType;
				this.RightsUserCreate = tableUser.RightsPartCreate;
				this.RightsUserRead = tableUser.RightsPartRead;
				this.RightsUserModify = tableUser.RightsPartModify;
				this.RightsUserDelete = tableUser.RightsPartDelete;
				this.RightsUserPrint = tableUser.RightsPartPrint;
			} else if (this.DataType == DataType_Quote) {
				this.RightsUserCreate = tableUser.RightsQuoteCreate;
				this.RightsUserRead = tableUser.RightsQuoteRead;
				this.RightsUserModify = tableUser.RightsQuoteModify;
				this.RightsUserDelete = tableUser.RightsQuoteDelete;
				this.RightsUserPrint = tableUser.RightsQuotePrint;
			}

			if (!this.RightsUserCreate) {
				panelButtonAdd.Visible = false;
			}
			if (!this.RightsUserRead) {
                panelButtonSelect.Visible = false;
			} else {
                panelButtonSelect.Visible = true;
			}
			if (!this.RightsUserModify) {
				panelButtonCopy.Visible = false;
				panelButtonRename.Visible = false;
			}
			if (!this.RightsUserDelete) {
				panelButtonDelete.Visible = false;
			}
			if (!this.RightsUserPrint) {
				panelButtonPrint.Visible = false;
            }
		}

		//-------------------------------------------------------
		// Procedure: CustomerSupplier
		//-------------------------------------------------------
		private void CustomerSupplier()
		{
			JalviNor.TableCompanyPolicy tableCompanyPolicy = new JalviNor.TableCompanyPolicy();
            if (tableCompanyPolicy.GetValueYesNo("Part","CustomerSupplier")) {
                treePart.Columns["CustomerNumber"].Caption = "Supplier #";
                treePart.Columns["CustomerName"].Caption = "Supplier Name";
            }
		}

		//-------------------------------------------------------
		// Procedure: HideTreePart
		//-------------------------------------------------------
		public void HideTreePart(string setPartNumber, string setAlternateKey)
		{
			// Records a part that FillGridPart leaves out of its results. It takes effect at the
			// next part fill, so calling it before the form loads covers the first search. An
			// empty key is stored as "<default>", the same substitute SelectRow and PartCopyRename
			// use.
			this.HidePartNumber = setPartNumber;
			this.HideAlternateKey = setAlternateKey;
			if (String.IsNullOrEmpty(this.HideAlternateKey)) {
				this.HideAlternateKey = "<default>";
            }
        }

		//-------------------------------------------------------
		// Procedure: SetDataType
		//-------------------------------------------------------
		private void SetDataType()
		{
            // Normalises DataType and checks the matching radio. The Part and Quote branches keep
            // the value and differ only in hiding the Purchased radio for quotes. Purchased is
            // kept only when ShowDatabasePurchased is set and otherwise falls back to Part.
            // Default is replaced by the saved FileOpenDataType.
            if (this.DataType == DataType_Part) {
				this.DataType = DataType_Part;
				radioDataTypePart.Checked = true;
			} else if (this.DataType == DataType_Quote) {
				this.DataType = DataType_Quote;
				radioDataTypeQuote.Checked = true;
                radioDataTypePurchased.Visible = false;
            }
            // A plain if rather than else-if, but the earlier branches never produce Purchased or
            // Default, so only an incoming Purchased or Default reaches these branches.
            if (this.DataType == DataType_Purchased) {
                if (this.ShowDatabasePurchased) {
                    this.DataType = DataType_Purchased;
                    radioDataTypePurchased.Checked = true;
                    radioDataTypeQuote.Visible = false;
                } else {
					this.DataType = DataType_Part;
					radioDataTypePart.Checked = true;
					radioDataTypePurchased.Visible = false;
				}
			} else if (this.DataType == DataType_Default) {
                this.DataType = (short)JalviNor.MyRegistry.FileOpenDataType;
            }
            // This block only checks a radio for the resolved value and does not change DataType.
            // A saved Purchased value without ShowDatabasePurchased checks the Part radio.
            if ((this.DataType == DataType_Default) ||
                (this.DataType == DataType_Part)) {
				radioDataTypePart.Checked = true;
			} else if (this.DataType == DataType_Quote) {
				radioDataTypeQuote.Checked = true;
            } else if (this.DataType == DataType_Purchased) {
				if (this.ShowDatabasePurchased) {
					radioDataTypePurchased.Checked = true;
				} else {
					radioDataTypePart.Checked = true;
					radioDataTypePurchased.Visible = false;
				}
			}
        }
		//-------------------------------------------------------
		// Event: RadioButton Changed
		//-------------------------------------------------------
		private void radioSearchBasic_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked is not tested, so this handler also runs when Basic is being unchecked by a
			// switch to Advanced. The tree for the current type is cleared so results from the
			// other mode are not left on screen.
			panelSearchBasic.Visible = true;
			panelSearchAdvanced.Visible = false;
			if (this.DataType == DataType_Part) {
				treePart.Nodes.Clear();
            } else if (this.DataType == DataType_Quote) {
				treeQuote.Nodes.Clear();
			}
			// With PartSearchFirst set, the list stays empty until Search is pressed.
			if (!JalviNor.MyRegistry.PartSearchFirst) {
				Search();
            }
        }
		//-------------------------------------------------------
		// Event: RadioButton Changed
		//-------------------------------------------------------
		private void radioSearchAdvanced_CheckedChanged(object sender, System.EventArgs e)
		{
			// The advanced panel is shown before the LoadingForm test, so an advanced mode
			// restored during Load is visible. Checked is not tested, so the handler runs for both
			// radios' transitions.
			panelSearchBasic.Visible = false;
			panelSearchAdvanced.Visible = true;

			if (this.LoadingForm) {
				return;
			}
			// Basic is checked here when Advanced was just unchecked. If no named advanced search
			// is active, the current criteria are passed to SaveSearch with an empty name.
			if (radioSearchBasic.Checked) {
				if (String.IsNullOrEmpty(partOpenSearchAdvanced1.CurrentAdvSearch)) {
					bool rtn = partOpenSearchAdvanced1.SaveSearch("");
                }
            } else {
				// Entering advanced mode prepares the criteria control for the current type before
				// clearing the list and searching.
				partOpenSearchAdvanced1.PrepareAdvancedSearch();
				if (this.DataType == DataType_Part) {
					treePart.Nodes.Clear();
				} else if (this.DataType == DataType_Quote) {
					treeQuote.Nodes.Clear();
				}
				if (!JalviNor.MyRegistry.PartSearchFirst) {
					Search();
				}
			}
		}
		//-------------------------------------------------------
		// Event: Search Button
		//-------------------------------------------------------
		private void buttonSearchBasic_Click(object sender, System.EventArgs e)
		{
			Search();
		}
		//-------------------------------------------------------
		// Event: Keypress
		//-------------------------------------------------------
		private void textSearchBasic_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter ('\r') in the text box runs a search only while basic mode is selected.
			if (e.KeyChar == '\r') {
				if (radioSearchBasic.Checked) {
					Search();
				}
			}
		}

		//-------------------------------------------------------
		// Event: FormClosing
		//-------------------------------------------------------
		private void PartOpen_FormClosing(object sender, FormClosingEventArgs e)
		{
            // The window placement is saved first. FileOpenDataType is written here and again
            // inside SetFormState with the same DataType value.
            WindowsStateSave();
            JalviNor.MyRegistry.FileOpenDataType = this.DataType;
			// Refreshed from the check box so that SetFormState stores what is on screen.
			this.QuickSelectState = checkQuickSelect.Checked;
			SetFormState();
		}

		//-------------------------------------------------------
		// Procedure: Search
		//-------------------------------------------------------
		private void Search()
		{
			// Chooses the path from the search-type radios. If neither radio is checked, nothing
			// happens.
			if (radioSearchBasic.Checked) {
				SearchBasic();
			} else if (radioSearchAdvanced.Checked) {
				SearchAdvanced();
            }
        }
		/// <summary>
		/// Shared end of both search modes. Empty arguments mean a text-box search, and a non-empty
		/// setAdvSearch is an advanced clause built by SearchAdvanced. The Purchased branch ignores
		/// both arguments. For DataType_Default no tree is filled and itemsFound stays true.
		/// </summary>
		private void SearchBasic(string setAdvSearch = "", string setAdvSearchCustom = "")
		{
            Cursor.Current = Cursors.WaitCursor;
            bool itemsFound = true;
            if (this.DataType == DataType_Part) {
				FillGridPart(setAdvSearch, setAdvSearchCustom);
				if (treePart.AllNodesCount == 0) {
					itemsFound = false;
				}
			} else if (this.DataType == DataType_Quote) {
				FillGridQuote(setAdvSearch, setAdvSearchCustom);
				if (treeQuote.AllNodesCount == 0) {
					itemsFound = false;
				}
			}
			// A separate if rather than else-if, but DataType can equal only one constant, so at
			// most one tree is filled per call.
			if (this.DataType == DataType_Purchased) {
				FillGridPurchased();
				if (treePurchased.AllNodesCount == 0) {
					itemsFound = false;
				}
			}
            // Runs after FillGrid, which already set Copy, Rename, Delete and Print from the
            // top-level node count. This overrides them with the AllNodesCount result and also
            // sets Select, which FillGrid leaves alone.
            buttonSelect.Enabled = itemsFound;
            buttonCopy.Enabled = itemsFound;
            buttonRename.Enabled = itemsFound;
            buttonDelete.Enabled = itemsFound;
            buttonPrint.Enabled = itemsFound;
            Cursor.Current = Cursors.Default;
        }
		//-------------------------------------------------------
		// Procedure: SearchAdvanced
		//-------------------------------------------------------
		public void SearchAdvanced()
		{
            // Builds two clauses from the advanced control. Ordinary criteria are joined with "
            // AND " and have no leading connector. Criteria whose VariableIndex is 99 each get a
            // leading " AND " in a separate custom clause. Example: normal queries A and B plus an
            // index-99 query C give part_stm "A AND B" and part_custom " AND C".
            Cursor.Current = Cursors.WaitCursor;
            string part_stm = "";
            string part_custom = "";
            // A validation failure stops before any list is cleared or searched. A message box
            // appears only when the control supplied error text.
            if (!partOpenSearchAdvanced1.ValidateQuery()) {
				if (!String.IsNullOrEmpty(partOpenSearchAdvanced1.ErrorMessage)) {
					JalviNor.MyMessageBox.MessageBox(partOpenSearchAdvanced1.ErrorMessage);
                }
                return;
			}
            bool isCustomSearch;
			// PrepareSearch must run before MySearchQuery is read, because it prepares the
			// criteria that the loop below reads.
			partOpenSearchAdvanced1.PrepareSearch(out isCustomSearch);
            foreach (PartOpenSearchAdvanced.SearchQuery myQuery in partOpenSearchAdvanced1.MySearchQuery) {
                if (!String.IsNullOrEmpty(myQuery.Query)) {
                    if (myQuery.VariableIndex != 99) {
                        if (String.IsNullOrEmpty(part_stm)) {
                            part_stm = myQuery.Query;
                        } else {
                            part_stm = part_stm + " AND " + myQuery.Query;
                        }
                    } else {
                        part_custom = part_custom + " AND " + myQuery.Query;
                    }
                }
            }
            // If every ordinary criterion is empty, part_stm stays empty, and SearchBasic falls
            // back to the text-box search while still passing any custom clause.
            SearchBasic(part_stm, part_custom);
            Cursor.Current = Cursors.Default;
        }
		//-------------------------------------------------------
		// Procedure: FillGridPart
		//-------------------------------------------------------
		private void FillGridPart(string setAdvSearch = "", string setAdvSearchCustom = "")
		{
			// Does nothing while the form is loading. Otherwise it shows treePart, hides the other
			// trees and asks tablePart for matches. The last FillSearchList argument is false for
			// the text-box search and true when setAdvSearch carries an advanced clause.
			if (this.LoadingForm) {
				return;
            }
            Cursor.Current = Cursors.WaitCursor;

			treePart.Visible = true;
			treeQuote.Visible = false;
            treePurchased.Visible = false;
			if (String.IsNullOrEmpty(setAdvSearch)) {
				string searchString = textSearchBasic.Text;
				tablePart.FillSearchList(this.UserName, searchString, setAdvSearchCustom, checkExactSearch.Checked, this.ShowPublicParts, this.ShowPrivateParts, this.ShowHiddenParts, false);
			} else {
				tablePart.FillSearchList(this.UserName, setAdvSearch, setAdvSearchCustom, checkExactSearch.Checked, this.ShowPublicParts, this.ShowPrivateParts, this.ShowHiddenParts, true);
			}								

			DevExpress.XtraTreeList.Nodes.TreeListNode treeNode;
			treePart.Nodes.Clear();
			// BeginUnboundLoad and EndUnboundLoad bracket the appends so the tree updates once.
			// The value order in each node must follow the designer's column order.
			treePart.BeginUnboundLoad();
			foreach (JalviNor.Tables.Part.TablePart.SearchResults myList in tablePart.mySearchResults) {
				treeNode = treePart.AppendNode(new object[] { myList.PartNumber, myList.AlternateKey, myList.PartName, myList.CustomerNumber, myList.CustomerName, myList.Estimator, myList.DateCreated, myList.DateChanged }, null);
            }
			treePart.EndUnboundLoad();

			// Focuses and selects the first visible row, so Select works without a click after a
			// search.
			treePart.FocusedNode = treePart.GetNodeByVisibleIndex(0);
			treePart.SelectNode(treePart.FocusedNode);

			//---------------------------------
			if (!String.IsNullOrEmpty(this.HidePartNumber)) {
				if (!String.IsNullOrEmpty(this.HideAlternateKey)) {
					DevExpress.XtraTreeList.Nodes.TreeListNode[] myNodes = treePart.FindNodes(x => x.GetDisplayText(0).Equals(this.HidePartNumber));
					DevExpress.XtraTreeList.Nodes.TreeListNode myNode;
					string alternateKey;
					for (int i = myNodes.Length - 1; i >= 0; i--) {
						myNode = myNodes[i];
						alternateKey = myNode.GetValue(treePart.Columns[1]).ToString();
						if (this.HideAlternateKey == alternateKey) {
							myNode.Remove();
						}
					}
				}
			}

			//---------------------------------
			if (treePart.Nodes.Count > 0) {
				string selectPartNumber = JalviNor.MyRegistry.GetRegistryString(@"Software\Sample Vendor\Sample App", @"part_open_part", "", false);
				string selectAlternateKey = JalviNor.MyRegistry.GetRegistryString(@"Software\Sample Vendor\Sample App", @"part_open_alternate", "", false);
				if (!String.IsNullOrEmpty(selectPartNumber)) {
					DevExpress.XtraTreeList.Nodes.TreeListNode[] selectFound = treePart.FindNodes(x => (x.GetDisplayText(0).Equals(selectPartNumber))
						&& (x.GetDisplayText(1).Equals(selectAlternateKey)));
					if (selectFound.Length > 0) {
						treePart.FocusedNode = selectFound[0];
                    }
				}
			}

			// The item buttons follow the top-level node count. Select is left to SearchBasic.
			if (treePart.Nodes.Count == 0) {
				buttonCopy.Enabled = false;
				buttonRename.Enabled = false;
				buttonDelete.Enabled = false;
				buttonPrint.Enabled = false;
				buttonNote.Enabled = false;
			} else {
				buttonCopy.Enabled = true;
				buttonRename.Enabled = true;
				buttonDelete.Enabled = true;
				buttonPrint.Enabled = true;
				buttonNote.Enabled = true;
			}
			Cursor.Current = Cursors.Default;
			StatusItemsFound();
		}
		//-------------------------------------------------------
		// Procedure: FillGridQuote
		//-------------------------------------------------------
		private void FillGridQuote(string setAdvSearch = "", string setAdvSearchCustom = "")
		{
			// Same steps as FillGridPart for quotes, without the hide step.
			if (this.LoadingForm) {
				return;
            }
            Cursor.Current = Cursors.WaitCursor;

			treePart.Visible = false;
			treeQuote.Visible = true;
            treePurchased.Visible = false;
			if (String.IsNullOrEmpty(setAdvSearch)) {
				string searchString = textSearchBasic.Text;
				tableQuote.FillSearchList(this.UserName, searchString, setAdvSearchCustom, checkExactSearch.Checked, false);
			} else {
				tableQuote.FillSearchList(this.UserName, setAdvSearch, setAdvSearchCustom, checkExactSearch.Checked, true);
			}

			DevExpress.XtraTreeList.Nodes.TreeListNode node;
			treeQuote.Nodes.Clear();
			treeQuote.BeginUnboundLoad();
			foreach (JalviNor.Tables.Quote.TableQuote.SearchList myList in tableQuote.MySearchList) {
                node = treeQuote.AppendNode(new object[] { myList.QuoteNumber, myList.CustomerNumber, myList.CustomerName, myList.DateDue }, null);
            }
			treeQuote.EndUnboundLoad();

			treeQuote.FocusedNode = treeQuote.GetNodeByVisibleIndex(0);
            treeQuote.SelectNode(treeQuote.FocusedNode);

			// The remembered pair is compared with the quote number and the customer number
			// column. SetFormState stores exactly those two columns for quotes, so they match
			// here.
			if (treeQuote.Nodes.Count > 0) {
				string selectPartNumber = JalviNor.MyRegistry.GetRegistryString(@"Software\Sample Vendor\Sample App", @"part_open_part", "", false);
				string selectAlternateKey = JalviNor.MyRegistry.GetRegistryString(@"Software\Sample Vendor\Sample App", @"part_open_alternate", "", false);
				if (!String.IsNullOrEmpty(selectPartNumber)) {
					DevExpress.XtraTreeList.Nodes.TreeListNode[] selectFound = treeQuote.FindNodes(x => (x.GetDisplayText(0).Equals(selectPartNumber))
						&& (x.GetDisplayText(1).Equals(selectAlternateKey)));
					if (selectFound.Length > 0) {
						treeQuote.FocusedNode = selectFound[0];
                    }
				}
			}

			if (treeQuote.Nodes.Count == 0) {
				buttonCopy.Enabled = false;
				buttonRename.Enabled = false;
				buttonDelete.Enabled = false;
				buttonPrint.Enabled = false;
				buttonNote.Enabled = false;
			} else {
				buttonCopy.Enabled = true;
				buttonRename.Enabled = true;
				buttonDelete.Enabled = true;
				buttonPrint.Enabled = true;
				buttonNote.Enabled = true;
			}
			Cursor.Current = Cursors.Default;
            StatusItemsFound();
        }
		//-------------------------------------------------------
		// Procedure: FillGridPurchased
		//-------------------------------------------------------
		private void FillGridPurchased()
		{
			// Purchased items support only the text search with the Exact flag. No user name, view
			// filter or advanced clause is passed.
			if (this.LoadingForm) {
				return;
            }
            Cursor.Current = Cursors.WaitCursor;

			treePart.Visible = false;
            treeQuote.Visible = false;
            treePurchased.Visible = true;
			tablePurchased.FillSearchResults(textSearchBasic.Text, checkExactSearch.Checked);

			DevExpress.XtraTreeList.Nodes.TreeListNode node;
			treePurchased.Nodes.Clear();
			treePurchased.BeginUnboundLoad();
			foreach (JalviNor.Tables.TablePurchased.SearchResults myList in tablePurchased.MySearchResults) {
				node = treePurchased.AppendNode(new object[] { myList.ItemNumber, myList.ItemName, myList.Description }, null);
            }
			treePurchased.EndUnboundLoad();

			treePurchased.FocusedNode = treePurchased.GetNodeByVisibleIndex(0);
            treePurchased.SelectNode(treePurchased.FocusedNode);

			// The remembered pair is compared with the item number and the item name, which are
			// the two columns SetFormState stores for purchased rows.
			if (treePurchased.Nodes.Count > 0) {
				string selectPartNumber = JalviNor.MyRegistry.GetRegistryString(@"Software\Sample Vendor\Sample App", @"part_open_part", "", false);
				string selectAlternateKey = JalviNor.MyRegistry.GetRegistryString(@"Software\Sample Vendor\Sample App", @"part_open_alternate", "", false);
				if (!String.IsNullOrEmpty(selectPartNumber)) {
					DevExpress.XtraTreeList.Nodes.TreeListNode[] selectFound = treePurchased.FindNodes(x => (x.GetDisplayText(0).Equals(selectPartNumber))
						&& (x.GetDisplayText(1).Equals(selectAlternateKey)));
					if (selectFound.Length > 0) {
						treePurchased.FocusedNode = selectFound[0];
                    }
				}
			}

			if (treePurchased.Nodes.Count == 0) {
				buttonCopy.Enabled = false;
				buttonRename.Enabled = false;
				buttonDelete.Enabled = false;
				buttonPrint.Enabled = false;
				buttonNote.Enabled = false;
			} else {
				buttonCopy.Enabled = true;
				buttonRename.Enabled = true;
				buttonDelete.Enabled = true;
				buttonPrint.Enabled = true;
				buttonNote.Enabled = true;
			}
			Cursor.Current = Cursors.Default;
            StatusItemsFound();
        }

		//-------------------------------------------------------
		// Procedure: SelectRow
		//-------------------------------------------------------
		private void SelectRow()
		{
			// Builds MySelectedItems from the selection of whichever tree is visible, testing
			// part, quote and purchased in that order. Column 0 is the key in all three trees.
			// With no selected rows nothing is added, and the caller still receives OK.
			if (treePart.Visible) {
				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode item in treePart.Selection) {
					string partNumber = item.GetValue(treePart.Columns[0]).ToString();
					string alternateKey = item.GetValue(treePart.Columns[1]).ToString();
					if (String.IsNullOrEmpty(alternateKey)) {
						alternateKey = "<default>";
					}
					MySelectedItems.Add(new SelectedItems(partNumber, alternateKey));
				}
			} else if (treeQuote.Visible) {
				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode item in treeQuote.Selection) {
					string partNumber = item.GetValue(treeQuote.Columns[0]).ToString();
					MySelectedItems.Add(new SelectedItems(partNumber, ""));
				}
			} else if (treePurchased.Visible) {
				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode item in treePurchased.Selection) {
					string partNumber = item.GetValue(treePurchased.Columns[0]).ToString();
					MySelectedItems.Add(new SelectedItems(partNumber, ""));
				}
			}
        }
		//-------------------------------------------------------
		// Event: Select Button
		//-------------------------------------------------------
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
            // ClickedButton is set before DialogResult. Setting DialogResult closes the modal
            // form, which fires FormClosing, and SetFormState then stores the focused row because
            // ClickedButton is no longer Close.
            this.ClickedButton = ButtonClicked_Select;
            SelectRow();
			this.DialogResult = DialogResult.OK;
        }
		//-------------------------------------------------------
		// Event: Double Click on Grid
		//-------------------------------------------------------
		private void treePart_DoubleClick(object sender, System.EventArgs e)
		{
			// The hit test keeps a double-click on a header or an empty area from selecting.
			// ClickedButton is set before that test, so it reads Select even when no row was hit.
			this.ClickedButton = ButtonClicked_Select;
            DevExpress.XtraTreeList.TreeListHitInfo hitInfo = treePart.CalcHitInfo(treePart.PointToClient(MousePosition));
            if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Row) {
                SelectRow();
                this.DialogResult = DialogResult.OK;
            }
        }
		//-------------------------------------------------------
		// Event: Double Click on Grid
		//-------------------------------------------------------
		private void treeQuote_DoubleClick(object sender, System.EventArgs e)
		{
			this.ClickedButton = ButtonClicked_Select;
            DevExpress.XtraTreeList.TreeListHitInfo hitInfo = treeQuote.CalcHitInfo(treeQuote.PointToClient(MousePosition));
            if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Row) {
                SelectRow();
                this.DialogResult = DialogResult.OK;
            }
        }
		//-------------------------------------------------------
		// Event: Double Click on Grid
		//-------------------------------------------------------
		private void treePurchased_DoubleClick(object sender, System.EventArgs e)
		{
			this.ClickedButton = ButtonClicked_Select;
			DevExpress.XtraTreeList.TreeListHitInfo hitInfo = treePurchased.CalcHitInfo(treePurchased.PointToClient(MousePosition));
			if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Row) {
				SelectRow();
				this.DialogResult = DialogResult.OK;
			}
		}
		//-------------------------------------------------------
		// Event: Add Button
		//-------------------------------------------------------
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Creates nothing here. It reports ButtonClicked_Add to the caller and closes with OK,
			// leaving MySelectedItems unchanged.
			this.ClickedButton = ButtonClicked_Add;
			this.DialogResult = DialogResult.OK;
        }
		//-------------------------------------------------------
		// Event: Copy Button
		//-------------------------------------------------------
		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
			// Copy and rename handle only parts and quotes. In Purchased mode the button has no
			// effect.
			if (this.DataType == DataType_Part) {
                bool rtn = PartCopyRename(copyRename_Copy);
            } else if (this.DataType == DataType_Quote) {
                QuoteCopyRename(copyRename_Copy);
            }
        }
		//-------------------------------------------------------
		// Event: Rename Button
		//-------------------------------------------------------
		private void buttonRename_Click(object sender, System.EventArgs e)
		{
			if (this.DataType == DataType_Part) {
				bool rtn = PartCopyRename(copyRename_Rename);
            } else if (this.DataType == DataType_Quote) {
				bool rtn = QuoteCopyRename(copyRename_Rename);
            }
        }
		//-------------------------------------------------------
		// Event: Delete Button
		//-------------------------------------------------------
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			// Deletes only the first selected row. The node leaves the tree only after the delete
			// method reports success. Parts are always deleted at version 0.
			if (this.DataType == DataType_Part) {
				DevExpress.XtraTreeList.Nodes.TreeListNode treeSelected = treePart.Selection[0];
                string partNumber = treeSelected.GetValue(treePart.Columns[0]).ToString();
				string alternateKey = treeSelected.GetValue(treePart.Columns[1]).ToString();
                int versionNumber = 0;
                if (!PartDelete(this.UserName, partNumber, alternateKey, versionNumber)) {
                    if (!string.IsNullOrEmpty(this.ErrorMessage)) {
                        JalviNor.MyMessageBox.MessageBox(this.ErrorMessage);
                    }
                } else {
                    treePart.Nodes.Remove(treeSelected);			
				}
            } else if (this.DataType == DataType_Quote) {
                DevExpress.XtraTreeList.Nodes.TreeListNode treeSelected = treeQuote.Selection[0];
                string quoteNumber = treeSelected.GetValue(treeQuote.Columns[0]).ToString();
                if (!QuoteDelete(this.UserName, quoteNumber)) {
                    if (!string.IsNullOrEmpty(tableQuote.ErrorMessage)) {
                        JalviNor.MyMessageBox.MessageBox(tableQuote.ErrorMessage);
                    }
                } else {
                    treeQuote.Nodes.Remove(treeSelected);
				}
            }
		}
		//-------------------------------------------------------
		// Event: Print Button
		//-------------------------------------------------------
		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
            // Exports the whole part list, not just the selection. The first selected row only
            // feeds ReportSelect, the chosen report name only decides whether the export happens,
            // and every top-level treePart node is written.
            DevExpress.XtraTreeList.TreeListMultiSelection treeList = treePart.Selection;
            if (treeList.Count == 0) {
                return;
            }
            string partNumber = treeList[0].GetValue(treePart.Columns[0]).ToString();
            string alternateKey = treeList[0].GetValue(treePart.Columns[1]).ToString();

            ReportSelect reportSelect = new ReportSelect(JalviNor.MyRegistry.DataType_Part, partNumber, alternateKey);
			if (reportSelect.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
				return;
            }
			string reportName = reportSelect.ReportName;
			int reportType = reportSelect.ReportType;
			int exportType = reportSelect.ExportType;
			string exportScriptName = reportSelect.ExportScriptName;

			if (!String.IsNullOrEmpty(reportName)) {
				// Two folders are involved. The workbook is saved to the target path, the file
				// from the export path is then copied over it, and the target file is reopened for
				// writing.
				string outputPathTarget = JalviNor.MyRegistry.GetPathExportTarget(false);
                string outputPath = JalviNor.MyRegistry.GetPathExport(false);
				string outputFilename = "exportParts.xls";

				string outputFileTarget = System.IO.Path.Combine(outputPathTarget, outputFilename);
				string outputFile = System.IO.Path.Combine(outputPath, outputFilename);

				if (!spreadWrapper.SaveWorkbook(outputFileTarget)) {
					return;
				}

				// An IOException during the copy is reported and the export continues. Other
				// exception types are not caught here.
				try {
					System.IO.File.Copy(outputFile, outputFileTarget, true);
				} catch (System.IO.IOException iox) {
					JalviNor.MyMessageBox.MessageBox("Source = " + outputFile + "\nDestination = " + outputFileTarget + "\n" + iox.Message + "  Do you have the file open?", "Export", true, "PartOpen", "Print", 611, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				if (!spreadWrapper.OpenWorkbook(outputFileTarget)) {
					JalviNor.MyMessageBox.MessageBox("Could not open the export file.", "Export", true, "PartOpen", "Print", 611, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// row starts at 1 and is increased before each write, so data begins on row 2 and
				// row 1 is not written. Values go into the odd columns 1 to 13.
				int row = 1;
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode item in treePart.Nodes) {
                    partNumber = item.GetValue(treePart.Columns[0]).ToString();
                    alternateKey = item.GetValue(treePart.Columns[1]).ToString();
                    string partName = item.GetValue(treePart.Columns[2]).ToString();
                    string customerNumber = item.GetValue(treePart.Columns[3]).ToString();
                    string customerName = item.GetValue(treePart.Columns[5]).ToString();
                    string dateCreated = "";
                    string dateChanged = "";
                    // A null cell leaves the date text empty. Any other value goes through
                    // Convert.ToDateTime and is written as month/day/year without zero padding.
                    if (item.GetValue(treePart.Columns[6]) != null) {
                        DateTime dateValue = Convert.ToDateTime(item.GetValue(treePart.Columns[6]));
                        dateCreated = string.Format("{0}/{1}/{2}", dateValue.Month, dateValue.Day, dateValue.Year);
                    }
                    if (item.GetValue(treePart.Columns[7]) != null) {
                        DateTime dateValue = Convert.ToDateTime(item.GetValue(treePart.Columns[7]));
                        dateChanged = string.Format("{0}/{1}/{2}", dateValue.Month, dateValue.Day, dateValue.Year);
                    }
                    row++;
                    bool rtnRow = spreadWrapper.SetCurrentRow(row);
                    bool rtnColumn = spreadWrapper.SetCurrentColumn(1);
                    rtnColumn = spreadWrapper.WriteString(partNumber);
                    rtnColumn = spreadWrapper.SetCurrentColumn(3);
                    rtnColumn = spreadWrapper.WriteString(alternateKey);
                    rtnColumn = spreadWrapper.SetCurrentColumn(5);
                    rtnColumn = spreadWrapper.WriteString(partName);
                    rtnColumn = spreadWrapper.SetCurrentColumn(7);
                    rtnColumn = spreadWrapper.WriteString(customerNumber);
                    rtnColumn = spreadWrapper.SetCurrentColumn(9);
                    rtnColumn = spreadWrapper.WriteString(customerName);
                    rtnColumn = spreadWrapper.SetCurrentColumn(11);
                    rtnColumn = spreadWrapper.WriteString(dateCreated);
                    rtnColumn = spreadWrapper.SetCurrentColumn(13);
                    rtnColumn = spreadWrapper.WriteString(dateChanged);
                }
                // The workbook is saved again after writing. Export type 0 prints it to PDF, and
                // any other value opens the file with its associated program through
                // Process.Start.
                spreadWrapper.SaveWorkbook(outputFileTarget);

                if (exportType == 0) {
                    spreadWrapper.PrintToPdf(outputFileTarget);
                } else {
                    Process.Start(outputFileTarget);
                }
            }
        }
        //-------------------------------------------------------
        // Event: Note Button
        //-------------------------------------------------------
        private void buttonNote_Click(object sender, System.EventArgs e)
		{
        }
		//-------------------------------------------------------
		// Event: Click on Grid
		//-------------------------------------------------------
		private void treePart_Click(object sender, System.EventArgs e)
		{
			// Sets button state from the selection size. With none selected only Add is enabled,
			// with one selected everything is enabled, and with several only Select, because the
			// other actions use Selection[0]. Only the part tree has this handler.
			int recordCount = treePart.Selection.Count;
			if (recordCount == 0) {
				buttonSelect.Enabled = false;
				buttonAdd.Enabled = true;
				buttonCopy.Enabled = false;
				buttonRename.Enabled = false;
				buttonDelete.Enabled = false;
				buttonPrint.Enabled = false;
				buttonNote.Enabled = false;
			} else if (recordCount == 1) {
				buttonSelect.Enabled = true;
				buttonAdd.Enabled = true;
				buttonCopy.Enabled = true;
				buttonRename.Enabled = true;
				buttonDelete.Enabled = true;
				buttonPrint.Enabled = true;
				buttonNote.Enabled = true;
			} else {
				buttonSelect.Enabled = true;
				buttonAdd.Enabled = false;
				buttonCopy.Enabled = false;
				buttonRename.Enabled = false;
				buttonDelete.Enabled = false;
				buttonPrint.Enabled = false;
				buttonNote.Enabled = false;
            }
        }

        //-------------------------------------------------------
        // Procedure: WindowsStateLoad
        // Load the form position and size.
        //-------------------------------------------------------
        private void WindowsStateLoad()
        {
            // A zero width or height means no size has been saved, so Upgrade, the
            // ApplicationSettingsBase call that migrates previously stored user settings, runs and
            // the designer size is kept this time. Otherwise the saved state, location and size
            // are applied.
            if ((RaldaRa.Properties.Settings.Default.PartOpen_Size.Width == 0) || (RaldaRa.Properties.Settings.Default.PartOpen_Size.Height == 0)) {
                RaldaRa.Properties.Settings.Default.Upgrade();
            } else {
                this.WindowState = RaldaRa.Properties.Settings.Default.PartOpen_State;
                if (this.WindowState == FormWindowState.Minimized) {
                    this.WindowState = FormWindowState.Normal; // don't open minimized
                }
                this.Location = RaldaRa.Properties.Settings.Default.PartOpen_Location;
                this.Size = RaldaRa.Properties.Settings.Default.PartOpen_Size;
            }
            WindowsStateIsOnScreen();
        }
        //-------------------------------------------------------
        // Procedure: WindowsStateIsOnScreen
        //-------------------------------------------------------
        public void WindowsStateIsOnScreen()
        {
            // The form stays where it is only if one screen's working area contains its whole
            // rectangle. A window spread across two monitors fails every test and is moved to
            // (0,0) with the saved size.
            foreach (Screen myScreen in Screen.AllScreens) {
                Rectangle myRectangle = new Rectangle(this.Left, this.Top, this.Width, this.Height);
                if (myScreen.WorkingArea.Contains(myRectangle)) {
                    return;
                }
            }
            this.Location = new Point(0, 0);
            this.Size = RaldaRa.Properties.Settings.Default.PartOpen_Size;
            return;
        }
        //-------------------------------------------------------
        // Procedure: WindowsStateSave
        //-------------------------------------------------------
        private void WindowsStateSave()
        {
            // When the form is maximized or minimized, RestoreBounds is saved, so the stored
            // location and size describe the normal window. Save writes the values out at once.
            RaldaRa.Properties.Settings.Default.PartOpen_State = this.WindowState;
            if (this.WindowState == FormWindowState.Normal) {
                RaldaRa.Properties.Settings.Default.PartOpen_Location = this.Location;
                RaldaRa.Properties.Settings.Default.PartOpen_Size = this.Size;
            } else {
                RaldaRa.Properties.Settings.Default.PartOpen_Location = this.RestoreBounds.Location;
                RaldaRa.Properties.Settings.Default.PartOpen_Size = this.RestoreBounds.Size;
            }
            RaldaRa.Properties.Settings.Default.Save();
        }

        //-------------------------------------------------------
        // Event: RadioDataTypePart Changed
        //-------------------------------------------------------
        private void radioDataTypePart_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires for the radio losing the check and for the one gaining it. On losing, it saves
			// the part search text and Exact flag to the registry, or saves the advanced criteria
			// under an empty name, and returns.
			if (this.LoadingForm) {
				return;
            }
            if (!radioDataTypePart.Checked) {
                if (radioSearchBasic.Checked) {
                    JalviNor.MyRegistry.FileOpenPartSearchText = textSearchBasic.Text;
                    JalviNor.MyRegistry.FileOpenPartSearchExact = checkExactSearch.Checked;
                } else {
                    if (string.IsNullOrEmpty(partOpenSearchAdvanced1.CurrentAdvSearch)) {
                        bool rtn = partOpenSearchAdvanced1.SaveSearch("");
                    }
                }
                return;
            }
            // On gaining the check, Advanced is re-enabled, because the Purchased handler disables
            // it. The saved part search is restored before the type switch.
            radioSearchAdvanced.Enabled = true;
			if (radioSearchBasic.Checked) {
				textSearchBasic.Text = JalviNor.MyRegistry.FileOpenPartSearchText;
				checkExactSearch.Checked = JalviNor.MyRegistry.FileOpenPartSearchExact;
            } else if (radioSearchAdvanced.Checked) {
				panelSearchBasic.Visible = false;
				panelSearchAdvanced.Visible = true;
            }
			treePart.Visible = true;
			treeQuote.Visible = false;
			treePurchased.Visible = false;
			this.DataType = DataType_Part;
			SetControls();
            SetRights();
            treePart.Nodes.Clear();
            StatusItemsFound();
            // Selections made under the previous data type are dropped, so the caller gets keys of
            // one kind only.
            MySelectedItems.Clear();
			partOpenSearchAdvanced1.SetDataType(DataType_Part);
			if (radioSearchAdvanced.Checked) {
				partOpenSearchAdvanced1.PrepareAdvancedSearch();
			}
            if (!JalviNor.MyRegistry.PartSearchFirst) {
                Search();
            }
        }
		//-------------------------------------------------------
		// Event: RadioDataTypeQuote Changed
		//-------------------------------------------------------
		private void radioDataTypeQuote_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirrors the part handler, but only the search text is stored for quotes, not the
			// Exact flag.
			if (this.LoadingForm) {
				return;
            }
            if (!radioDataTypeQuote.Checked) {
                if (radioSearchBasic.Checked) {
                    JalviNor.MyRegistry.FileOpenQuoteSearchText = textSearchBasic.Text;
                } else {
                    if (String.IsNullOrEmpty(partOpenSearchAdvanced1.CurrentAdvSearch)) {
                        bool rtn = partOpenSearchAdvanced1.SaveSearch("");
                    }
                }
                return;
            }
            radioSearchAdvanced.Enabled = true;
            if (radioSearchBasic.Checked) {
				textSearchBasic.Text = JalviNor.MyRegistry.FileOpenQuoteSearchText;
			}
            treePart.Visible = false;
			treeQuote.Visible = true;
			treePurchased.Visible = false;
			this.DataType = DataType_Quote;
			SetControls();
            SetRights();
            treeQuote.Nodes.Clear();
            StatusItemsFound();
            MySelectedItems.Clear();
			partOpenSearchAdvanced1.SetDataType(DataType_Quote);
			if (radioSearchAdvanced.Checked) {
				partOpenSearchAdvanced1.PrepareAdvancedSearch();
            }
            if (!JalviNor.MyRegistry.PartSearchFirst) {
                Search();
            }
        }
		//-------------------------------------------------------
		// Event: radioDataTypePurchased Changed
		//-------------------------------------------------------
		private void radioDataTypePurchased_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked is not tested, so these steps also run when Purchased loses the check. The
			// tree is filled directly instead of through Search, so PartSearchFirst does not
			// apply.
			if (this.LoadingForm) {
				return;
            }
            // Purchased supports only basic search, so basic mode is forced and Advanced is
            // disabled until a part or quote handler enables it again.
            radioSearchBasic.Checked = true;
            radioSearchAdvanced.Enabled = false;
            this.DataType = DataType_Purchased;
            SetControls();
            SetRights();
			FillGridPurchased();
			MySelectedItems.Clear();
        }

		//-------------------------------------------------------
		// Event: Check Quick Select
		//-------------------------------------------------------
		private void checkQuickSelect_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggling Quick Select drops earlier selections. The state is written to the registry
			// on close only when ShowQuickSelect is set.
			this.QuickSelectState = checkQuickSelect.Checked;
            MySelectedItems.Clear();
		}
		//-------------------------------------------------------
		// Procedure: GetFormState
		//-------------------------------------------------------
		private void GetFormState()
		{
			// Get QuickSelect State
			if (this.ShowQuickSelect) {
				// Restores saved options during Load, and each group is read only when its control
				// is offered. Setting radioSearchAdvanced below runs its handler while LoadingForm
				// is true, which only swaps the visible panel.
				this.QuickSelectState = JalviNor.MyRegistry.FileOpenQuickSelectState;
			}
			// Get DataType
			if (ShowDataType) {
				if (this.DataType == DataType_Default) {
					this.DataType = (short)JalviNor.MyRegistry.FileOpenDataType;
                }
			}
			// Check Quick Select
			if (this.QuickSelectState) {
				checkQuickSelect.Checked = true;
			}
			// View Part
			if (ShowViewType) {
				// A saved value outside 0 to 2 leaves All checked, as set earlier in Load.
				int viewPartType = JalviNor.MyRegistry.FileOpenViewType;
				if (viewPartType == 0) {
					radioViewAll.Checked = true;
				} else if (viewPartType == 1) {
					radioViewPublic.Checked = true;
				} else if (viewPartType == 2) {
					radioViewPrivate.Checked = true;
                }
			}
			// Search
			if (JalviNor.MyRegistry.FileOpenRememberSearch) {
				// The search text is restored per data type, so part and quote searches are
				// remembered separately, and Purchased gets no text.
				radioSearchAdvanced.Checked = JalviNor.MyRegistry.FileOpenShowAdvSearch;
				if (this.DataType == DataType_Part) {
					textSearchBasic.Text = JalviNor.MyRegistry.FileOpenPartSearchText;
					checkExactSearch.Checked = JalviNor.MyRegistry.FileOpenPartSearchExact;
				} else if (this.DataType == DataType_Quote) {
					textSearchBasic.Text = JalviNor.MyRegistry.FileOpenQuoteSearchText;
                }
			}
        }
		//-------------------------------------------------------
		// Procedure: SetFormState
		//-------------------------------------------------------
		private void SetFormState()
		{
			// QuickSelect State
			if (ShowQuickSelect) {
				// Counterpart of GetFormState, run on close. The advanced item name is stored per
				// data type alongside the text.
				JalviNor.MyRegistry.FileOpenQuickSelectState = this.QuickSelectState;
			}
			// Search
			if (JalviNor.MyRegistry.FileOpenRememberSearch) {
				JalviNor.MyRegistry.FileOpenShowAdvSearch = radioSearchAdvanced.Checked;
				if (this.DataType == DataType_Part) {
					JalviNor.MyRegistry.FileOpenPartSearchText = textSearchBasic.Text;
					JalviNor.MyRegistry.FileOpenPartSearchExact = checkExactSearch.Checked;
					JalviNor.MyRegistry.FileOpenPartSearchAdvItem = partOpenSearchAdvanced1.CurrentAdvSearch;
				} else if (this.DataType == DataType_Quote) {
					JalviNor.MyRegistry.FileOpenQuoteSearchText = textSearchBasic.Text;
					JalviNor.MyRegistry.FileOpenQuoteSearchAdvItem = partOpenSearchAdvanced1.CurrentAdvSearch;
				}
                // When no named advanced search is active, the current criteria go to SaveSearch
                // with an empty name, as in the CheckedChanged handlers.
                if (String.IsNullOrEmpty(partOpenSearchAdvanced1.CurrentAdvSearch)) {
                    bool rtn = partOpenSearchAdvanced1.SaveSearch("");
                }
            }
			// DataType
			JalviNor.MyRegistry.FileOpenDataType = this.DataType;
			// View
			int viewType = 0;
			// Maps the View radios back to 0, 1 or 2. If none is checked, 0 is stored.
			if (radioViewAll.Checked) {
				viewType = 0;
			} else if (radioViewPublic.Checked) {
				viewType = 1;
			} else if (radioViewPrivate.Checked) {
				viewType = 2;
            }
			JalviNor.MyRegistry.FileOpenViewType = viewType;

			//-------------------------
			string partNumber = "";
			// The row to refocus next time is stored only when Quick Select is checked and the
			// form ended through Select or Add. Otherwise empty strings are written, and an empty
			// part number turns off the FillGrid lookup. Column 1 is the alternate key for parts,
			// the customer number for quotes and the item name for purchased items.
			string alternateKey = "";
			if (checkQuickSelect.CheckState == CheckState.Checked) {
				if (this.ClickedButton != ButtonClicked_Close) {
					if (this.DataType == DataType_Part) {
						DevExpress.XtraTreeList.Nodes.TreeListNode node = treePart.FocusedNode;
						if (node != null) {
							partNumber = node.GetValue(treePart.Columns[0]).ToString();
							alternateKey = node.GetValue(treePart.Columns[1]).ToString();
						}
					} else if (this.DataType == DataType_Quote) {
						DevExpress.XtraTreeList.Nodes.TreeListNode node = treeQuote.FocusedNode;
						if (node != null) {
							partNumber = node.GetValue(treeQuote.Columns[0]).ToString();
							alternateKey = node.GetValue(treeQuote.Columns[1]).ToString();
						}
					} else if (this.DataType == DataType_Purchased) {
						DevExpress.XtraTreeList.Nodes.TreeListNode node = treePurchased.FocusedNode;
						if (node != null) {
							partNumber = node.GetValue(treePurchased.Columns[0]).ToString();
							alternateKey = node.GetValue(treePurchased.Columns[1]).ToString();
						}
					}
				}
			}
            bool rtn1 = JalviNor.MyRegistry.WriteRegistryString(@"Software\Sample Vendor\Sample App", @"part_open_part", partNumber, false);
            bool rtn2 = JalviNor.MyRegistry.WriteRegistryString(@"Software\Sample Vendor\Sample App", @"part_open_alternate", alternateKey, false);
        }

		//-------------------------------------------------------
		// Event: Show All
		//-------------------------------------------------------
		private void radioViewAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Acts only on the radio becoming checked, so a view switch searches once. The filter
			// flags feed only tablePart.FillSearchList, and SetControls hides the View panel for
			// quotes and purchased items.
			if (radioViewAll.Checked) {
				this.ShowPublicParts = true;
				this.ShowPrivateParts = true;
				treePart.Nodes.Clear();
                StatusItemsFound();
                if (!JalviNor.MyRegistry.PartSearchFirst) {
                    Search();
                }
            }
        }
		//-------------------------------------------------------
		// Event: Show Public
		//-------------------------------------------------------
		private void radioViewPublic_CheckedChanged(object sender, System.EventArgs e)
		{
			// Public only: private parts are left out of the next part search.
			if (radioViewPublic.Checked) {
				this.ShowPublicParts = true;
				this.ShowPrivateParts = false;
				treePart.Nodes.Clear();
                StatusItemsFound();
                if (!JalviNor.MyRegistry.PartSearchFirst) {
                    Search();
                }
            }
        }
		//-------------------------------------------------------
		// Event: Show Private
		//-------------------------------------------------------
		private void radioViewPrivate_CheckedChanged(object sender, System.EventArgs e)
		{
			// Private only: public parts are left out of the next part search.
			if (radioViewPrivate.Checked) {
				this.ShowPublicParts = false;
				this.ShowPrivateParts = true;
				treePart.Nodes.Clear();
                StatusItemsFound();
                if (!JalviNor.MyRegistry.PartSearchFirst) {
                    Search();
                }
            }
        }

		//-------------------------------------------------------
		// Event: settingsbutton
		//-------------------------------------------------------
		private void buttonSettings_Click(object sender, System.EventArgs e)
		{
			// The dialog result is not used, and no search runs after the dialog closes. Options
			// read from MyRegistry, such as PartSearchFirst, are read again at each use.
			PartOpenSettings settings = new PartOpenSettings();
			DialogResult result = settings.ShowDialog();
		}

		//-------------------------------------------------------
		// Event: Search Button
		//-------------------------------------------------------
		private void buttonSearchAdvanced_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		//-------------------------------------------------------
		// Procedure: PartCopyRename
		//-------------------------------------------------------
		public bool PartCopyRename(int setType)
		{
			// Copies or renames the first selected part. The order is: the right for the
			// operation, the part state, the PartCopy dialog, the database change, the tree update
			// and then the log entries. Each failure sets ErrorMessage and returns false, and
			// cancelling the dialog returns false with ErrorMessage empty.
			this.ErrorMessage = "";
            DevExpress.XtraTreeList.Nodes.TreeListNode treeSelected = treePart.Selection[0];
            string partNumberSelected = treeSelected.GetValue(treePart.Columns[0]).ToString();
            string alternateKeySelected = treeSelected.GetValue(treePart.Columns[1]).ToString();
            int versionNumberSelected = 0;
            
			if (setType == copyRename_Copy) {
				if (!tableUser.RightsPartCreate) {
					this.ErrorMessage = tableUser.UserName + " does not have the rights to create a new part, " + partNumberSelected + ".";
                    return false;
				}
			} else if (setType == copyRename_Rename) {
				if (!tableUser.RightsPartModify) {
					this.ErrorMessage = tableUser.UserName + " does not have the rights to rename part, " + partNumberSelected + ".";
                    return false;
                }
            }
			bool rev, can, use;
            string message;
            // GetPartState returning false with an empty message counts as a database error. With
            // a message, the flags decide: neither rev nor can means not found, and can or use
            // refuses. If GetPartState returns true, or none of these cases applies, the operation
            // continues.
            if (!tablePart.GetPartState(partNumberSelected, alternateKeySelected, versionNumberSelected, out rev, out can, out use, out message)) {
                if (string.IsNullOrEmpty(message)) {
                    this.ErrorMessage = "Database transaction error for Part Number " + partNumberSelected + " in UpdatePartState. " + message;
                    return false;
                } else {
                    if (!rev && !can) {
                        this.ErrorMessage = "Part Number not found in UpdatePartState: " + partNumberSelected;
                        return false;
                    } else if (can) {
                        this.ErrorMessage = "Part Number " + partNumberSelected + " is reserved. It cannot be deleted.";
                        return false;
                    } else if (use) {
                        this.ErrorMessage = "Part Number " + partNumberSelected + " is used by another part or quote. It cannot be deleted.";
                        return false;
                    }
                }
            }

            // The dialog collects the new key. Parts show the alternate key and change-date
            // options, and SetRename switches the dialog to rename mode.
            PartCopy partCopy = new PartCopy(partNumberSelected, alternateKeySelected, versionNumberSelected);
			partCopy.CopyType = (int)PartCopy.CopyFromType.Part;
			partCopy.ShowAlternateKey = true;
            partCopy.ShowChangeDate = true;
			if (setType == copyRename_Rename) {
                partCopy.SetRename();
			}
			if (partCopy.ShowDialog() == DialogResult.OK) {
                string partNumberNew = partCopy.PartNumberTo;
				string alternateKeyNew = partCopy.AlternateKeyTo;
				int versionNumberNew = partCopy.PartVersionTo;
				bool changeDate = partCopy.ChangeDate;
                // An empty new alternate key is stored as "<default>", the same substitute used
                // for selections.
                if (string.IsNullOrEmpty(alternateKeyNew)) {
                    alternateKeyNew = "<default>";
                }

                // A rename is a copy to the new key followed by a delete of the old key, both at
                // version 0, and the existing tree row is then relabelled in place. Only a copy
                // passes the changeDate flag.
                if (setType == copyRename_Rename) {
                    bool rtnCopy1 = tablePart.Copy(partNumberSelected, alternateKeySelected, versionNumberSelected, 0, partNumberNew, alternateKeyNew, versionNumberNew, 0, false);
                    bool rtnDelete1 = tablePart.Delete(partNumberSelected, alternateKeySelected, versionNumberSelected, 0);
                    treeSelected.SetValue(treePart.Columns[0], partNumberNew);
                    treeSelected.SetValue(treePart.Columns[1], alternateKeyNew);
                } else if (setType == copyRename_Copy) {
                    // A copy appends a new row built from the source row's display values. With
                    // changeDate set, both dates become now, otherwise the source dates are
                    // carried over. Convert.ToDateTime turns a null cell into DateTime.MinValue.
                    bool rtnCopy = tablePart.Copy(partNumberSelected, alternateKeySelected, versionNumberSelected, 0, partNumberNew, alternateKeyNew, versionNumberNew, 0, changeDate);
                    string partName = treeSelected.GetDisplayText(treePart.Columns[2]);
                    string customerNumber = treeSelected.GetDisplayText(treePart.Columns[3]);
                    string customerName = treeSelected.GetDisplayText(treePart.Columns[4]);
                    string estimator = treeSelected.GetDisplayText(treePart.Columns[5]);
                    DateTime? dateCreated = Convert.ToDateTime(treeSelected.GetValue(treePart.Columns[6]));
                    DateTime? dateChanged = Convert.ToDateTime(treeSelected.GetValue(treePart.Columns[7]));
                    if (changeDate) {
                        dateCreated = DateTime.Now;
                        dateChanged = DateTime.Now;
                    }
                    treePart.AppendNode(new object[] { partNumberNew, alternateKeyNew, partName, customerNumber, customerName, estimator, dateCreated, dateChanged }, null);
                }

                // A copy logs one entry on the new key, and a rename logs one on the old key and
                // one on the new key. A failing log entry returns false after the database change
                // has already been made.
                JalviNor.TableDatabaseLog tableDatabaseLog = new JalviNor.TableDatabaseLog();
				if (setType == copyRename_Copy) {
                    string description = "Copied from " + partNumberSelected + "/" + alternateKeySelected + "."; 
                    if (!tableDatabaseLog.AddEntry(this.UserName, (int)JalviNor.TableDatabaseLog.TransactionTypes.Part, partNumberNew, alternateKeyNew, description)) {
                        this.ErrorMessage = tableDatabaseLog.ErrorMessage;
                        return false;
                    }
                } else if (setType == copyRename_Rename) {
                    string description = "Renamed to " + partNumberSelected + "/" + alternateKeySelected + ".";
                    if (!tableDatabaseLog.AddEntry(this.UserName, (int)JalviNor.TableDatabaseLog.TransactionTypes.Part, partNumberSelected, alternateKeySelected, description)) {
                        this.ErrorMessage = tableDatabaseLog.ErrorMessage;
                        return false;
                    }
                    description = "Renamed from " + partNumberNew + "/" + alternateKeyNew + "."; 
                    if (!tableDatabaseLog.AddEntry(this.UserName, (int)JalviNor.TableDatabaseLog.TransactionTypes.Part, partNumberNew, alternateKeyNew, description)) {
                        this.ErrorMessage = tableDatabaseLog.ErrorMessage;
                        return false;
                    }
                }
                return true;
            } else {
				return false;
			}
		}
		//-------------------------------------------------------
		// Procedure: QuoteCopyRename
		//-------------------------------------------------------
		public bool QuoteCopyRename(int setType)
		{
			// Quote counterpart of PartCopyRename. Quotes have no alternate key or version here,
			// so the dialog gets an empty key and 0, and a copied row keeps the source's customer
			// and due date.
			this.ErrorMessage = "";
            DevExpress.XtraTreeList.Nodes.TreeListNode treeSelected = treeQuote.Selection[0];
            string quoteNumberSelected = treeSelected.GetValue(treeQuote.Columns[0]).ToString();

            if (setType == copyRename_Copy) {
                if (!tableUser.RightsQuoteCreate) {
                    this.ErrorMessage = tableUser.UserName + " does not have the rights to create a new quote " + quoteNumberSelected + ".";
                    return false;
                }
            } else if (setType == copyRename_Rename) {
                if (!tableUser.RightsQuoteModify) {
                    this.ErrorMessage = tableUser.UserName + " does not have the rights to rename quote " + quoteNumberSelected + ".";
                    return false;
                }
            }
            bool rev, can, use;
            string message;
            // The same state rules as for parts apply: an empty message means a database error,
            // and otherwise not found, can and use each refuse.
            if (!tableQuote.GetQuoteState(quoteNumberSelected, out rev, out can, out use, out message)) {
                if (string.IsNullOrEmpty(message)) {
                    this.ErrorMessage = "Database transaction error for Quote Number " + quoteNumberSelected + " in UpdateQuoteState. " + message;
                    return false;
                } else {
                    if (!rev && !can) {
                        this.ErrorMessage = "Quote Number " + quoteNumberSelected + " was not found in UpdateQuoteState.";
                        return false;
                    } else if (can) {
                        this.ErrorMessage = "Quote Number " + quoteNumberSelected + " is reserved. It cannot be deleted.";
                        return false;
                    } else if (use) {
                        this.ErrorMessage = "Quote Number " + quoteNumberSelected + " is used by another part or quote. It cannot be deleted.";
                        return false;
                    }
                }
            }

            PartCopy partCopy = new PartCopy(quoteNumberSelected, "", 0);
			partCopy.CopyType = (int)PartCopy.CopyFromType.Quote;
			if (setType == copyRename_Rename) {
				partCopy.SetRename();
			}
			// A quote rename is likewise a copy followed by a delete, both at version 0, and the
			// tree row is relabelled.
			if (partCopy.ShowDialog() == DialogResult.OK) {
                string quoteNumberNew = partCopy.PartNumberTo;
				if (setType == copyRename_Rename) {
                    bool resultCopy = tableQuote.Copy(quoteNumberSelected, 0, quoteNumberNew, 0);
                    bool resultDelete = tableQuote.Delete(quoteNumberSelected, 0);
                    treeSelected.SetValue(treeQuote.Columns[0], quoteNumberNew);
				} else if (setType == copyRename_Copy) {
                    bool resultCopy = tableQuote.Copy(quoteNumberSelected, 0, quoteNumberNew, 0);
                    string customerNumber = treeSelected.GetDisplayText(treeQuote.Columns[1]);
                    string customerName = treeSelected.GetDisplayText(treeQuote.Columns[2]);
                    DateTime? dateDue = Convert.ToDateTime(treeSelected.GetValue(treeQuote.Columns[3]));
                    treeQuote.AppendNode(new object[] { quoteNumberNew, customerNumber, customerName, dateDue }, null);
                }

                JalviNor.TableDatabaseLog tableDatabaseLog = new JalviNor.TableDatabaseLog();
				if (setType == copyRename_Copy) {
                    string description = "Copied from " + quoteNumberSelected + ".";
                    if (!tableDatabaseLog.AddEntry(this.UserName, (int)JalviNor.TableDatabaseLog.TransactionTypes.Quote, quoteNumberNew, "", description)) {
                        this.ErrorMessage = tableDatabaseLog.ErrorMessage;
                        return false;
                    }
                } else if (setType == copyRename_Rename) {
                    string description = "Renamed to " + quoteNumberSelected + ".";
                    if (!tableDatabaseLog.AddEntry(this.UserName, (int)JalviNor.TableDatabaseLog.TransactionTypes.Quote, quoteNumberSelected, "", description)) {
                        this.ErrorMessage = tableDatabaseLog.ErrorMessage;
                        return false;
                    }
                    description = "Renamed from " + quoteNumberNew + ".";
                    if (!tableDatabaseLog.AddEntry(this.UserName, (int)JalviNor.TableDatabaseLog.TransactionTypes.Quote, quoteNumberNew, "", description)) {
                        this.ErrorMessage = tableDatabaseLog.ErrorMessage;
                        return false;
                    }
                }
                return true;
            } else {
                return false;
			}
		}

		//-------------------------------------------------------
		// Procedure: PartDelete
		//-------------------------------------------------------
		public bool PartDelete(string setUserName, string setPartNumber, string setAlternateKey, int setVersion)
		{
			// Checks, in order, the delete right, whether any assembly uses the part, the part
			// state and a Yes/No confirmation. Only after all of these are rows removed and a log
			// entry written.
			ErrorMessage = "";
            if (!tableUser.RightsPartDelete) {
                this.ErrorMessage = tableUser.UserName + " does not have the rights to delete part " + setPartNumber + ".";
                return false;
            }

            // Any count above 0 blocks the delete. Example: IsUsed returning 3 produces "...is the
            // child of 3 assemblies...".
            short itemsFound = tablePart.IsUsed(setPartNumber, setAlternateKey, setVersion);                
            if (itemsFound > 0) {
                this.ErrorMessage = String.Format("The part \"{0}\" is the child of {1} assemblies. This part cannot be deleted.", setPartNumber, itemsFound);
                return false;
            }

            bool rev, can, use;
            string message;
            // The same state rules as in PartCopyRename: an empty message means a database error,
            // and not found, can and use each refuse.
            if (!tablePart.GetPartState(setPartNumber, setAlternateKey, setVersion, out rev, out can, out use, out message)) {
                if (string.IsNullOrEmpty(message)) {
                    this.ErrorMessage = "Database transaction error for Part Number " + setPartNumber + " in UpdatePartState. " + message;
                    return false;
				} else {
                    if (!rev && !can) {
                        this.ErrorMessage = "Part Number not found in UpdatePartState: " + setPartNumber;
                        return false;
                    } else if (can) {
                        this.ErrorMessage = "Part Number " + setPartNumber + " is reserved. It cannot be deleted.";
                        return false;
                    } else if (use) {
                        this.ErrorMessage = "Part Number " + setPartNumber + " is used by another part or quote. It cannot be deleted.";
                        return false;
                    }
                }
            }

            // Answering No returns false with ErrorMessage empty, so buttonDelete_Click shows no
            // message.
            if (MessageBox.Show("Are you sure you want to delete the part \"" + setPartNumber + "/" + setAlternateKey + "\"?", "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                // The keys go through StringFunctions.ConvertToDoubleQuotes before they are placed
                // into the WHERE text built below.
                string partNumberClean = JalviNor.StringFunctions.ConvertToDoubleQuotes(setPartNumber);
                string alternateKeyClean = JalviNor.StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

                // Delete Item
                string whereClause = string.Format("PartNumber = {0} AND AlternateKey = {1} AND VersionNumber = {2}", partNumberClean, alternateKeyClean, setVersion);
                // Item rows are removed for this version only, and ItemProp rows for every version
                // of the key. If the Item delete fails nothing else is removed. If the ItemProp
                // delete fails, the Item rows are already gone.
                if (!table.DeleteFromDatabase("Item", whereClause)) {
                    this.ErrorMessage = "Could not delete Part Number " + setPartNumber + ". " + this.ErrorMessage;
                    return false;
                }
                // Delete ItemProp
                if (!table.DeleteFromDatabase("ItemProp", "PartNumber = " + partNumberClean + " AND AlternateKey = " + alternateKeyClean)) {
                    this.ErrorMessage = "Could not delete Part Number " + setPartNumber + ". " + this.ErrorMessage;
                    return false;
                }

                string description = "";
                // Note
                if (new JalviNor.TableCompanyPolicy().GetValueYesNo("Note", "DeleteConfirmation")) {
                    NoteEditor noteEditor = new NoteEditor();
                    noteEditor.Title = "Delete Part";
                    noteEditor.Description = "Add a note why you are deleting Part " + setPartNumber + ".";
                    noteEditor.AllowNull = false;
                    if (noteEditor.ShowDialog() == DialogResult.OK) {
                        description = "Delete Part. " + noteEditor.Note;
                    }
                }

                JalviNor.TableDatabaseLog tableDatabaseLog = new JalviNor.TableDatabaseLog();
                if (!tableDatabaseLog.AddEntry(setUserName, (short)JalviNor.TableDatabaseLog.TransactionTypes.Part, setPartNumber, setAlternateKey, description)) {
                    this.ErrorMessage = tableDatabaseLog.ErrorMessage;
                    return false;
                }

                return true;
            } else {
                return false;
			}
        }
		//-------------------------------------------------------
		// Procedure: QuoteDelete
		//-------------------------------------------------------
		public bool QuoteDelete(string setUserName, string setQuoteNumber)
		{
			// Quote counterpart of PartDelete without the assembly check. After confirmation the
			// QuoteHead rows and then the QuoteItem rows for the quote number are removed, and the
			// log entry has no alternate key.
			ErrorMessage = "";
            if (!tableUser.RightsQuoteDelete) {
                this.ErrorMessage = tableUser.UserName + " does not have the rights to delete quote " + setQuoteNumber + ".";
                return false;
            }
            bool rev, can, use;
            string message;
            if (!tableQuote.GetQuoteState(setQuoteNumber, out rev, out can, out use, out message)) {
                if (string.IsNullOrEmpty(message)) {
                    this.ErrorMessage = "Database transaction error for Quote Number " + setQuoteNumber + " in UpdateQuoteState. " + message;
                    return false;
                } else {
                    if (!rev && !can) {
                        this.ErrorMessage = "Quote Number not found in UpdateQuoteState: " + setQuoteNumber;
                        return false;
                    } else if (can) {
                        this.ErrorMessage = "Quote Number " + setQuoteNumber + " is reserved. It cannot be deleted.";
                        return false;
                    } else if (use) {
                        this.ErrorMessage = "Quote Number " + setQuoteNumber + " is used by another part or quote. It cannot be deleted.";
                        return false;
                    }
                }
            }
            // Answering No returns false with ErrorMessage empty.
            if (MessageBox.Show("Are you sure you want to delete the quote \"" + setQuoteNumber + "\"?", "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                string quoteNumberClean = JalviNor.StringFunctions.ConvertToDoubleQuotes(setQuoteNumber);

                string whereClause = string.Format("QuoteNumber = {0}", quoteNumberClean);
				// Delete QuoteHead
				if (!table.DeleteFromDatabase("QuoteHead", whereClause)) {
                    this.ErrorMessage = "Could not delete Quote Number " + setQuoteNumber + ". " + this.ErrorMessage;
					return false;
				}
				// Delete QuoteItem
				if (!table.DeleteFromDatabase("QuoteItem", "QuoteNumber = " + quoteNumberClean)) {
                    this.ErrorMessage = "Could not delete Quote Number " + setQuoteNumber + ". " + this.ErrorMessage;
					return false;
				}

                string description = "";

                // Note
                if (new JalviNor.TableCompanyPolicy().GetValueYesNo("Note", "DeleteConfirmation")) {
                    NoteEditor noteEditor = new NoteEditor();
                    noteEditor.Title = "Delete Quote";
                    noteEditor.Description = "Add a note why you are deleting Quote " + setQuoteNumber + ".";
                    noteEditor.AllowNull = false;
                    if (noteEditor.ShowDialog() == DialogResult.OK) {
                        description = "Delete Quote. " + noteEditor.Note;
                    }
                }

                JalviNor.TableDatabaseLog tableDatabaseLog = new JalviNor.TableDatabaseLog();
                if (!tableDatabaseLog.AddEntry(setUserName, (short)JalviNor.TableDatabaseLog.TransactionTypes.Quote, setQuoteNumber, "", description)) {
                    this.ErrorMessage = tableDatabaseLog.ErrorMessage;
                    return false;
                }

                return true;
            } else {
				return false;
            }
        }

		//-------------------------------------------------------
		// Procedure: StatusItemsFound
		//-------------------------------------------------------
		private void StatusItemsFound()
		{
			// Counts the top-level nodes of the tree for the current DataType. With
			// DataType_Default the label reads "0 items found".
			int itemsFound = 0;
			if (this.DataType == DataType_Part) {
				itemsFound = treePart.Nodes.Count;
			} else if (this.DataType == DataType_Quote) {
				itemsFound = treeQuote.Nodes.Count;
            } else if (this.DataType == DataType_Purchased) {
                itemsFound = treePurchased.Nodes.Count;
            }
			statusItemsCount.Text = string.Format("{0} items found", (object)itemsFound);
        }

		//-------------------------------------------------------
		// Procedure: Dispose
		//-------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal, and base.Dispose runs in
			// either case.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Owns the components created with it, the image collection and the style controller, so
		/// that Dispose can release them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelRibbon;
		private System.Windows.Forms.Label labelSearchType;
		private System.Windows.Forms.Panel panelDataType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioDataTypePart;
		private System.Windows.Forms.RadioButton radioDataTypeQuote;
		private System.Windows.Forms.RadioButton radioSearchAdvanced;
		private System.Windows.Forms.RadioButton radioSearchBasic;
		private DevExpress.XtraEditors.SeparatorControl separatorSearchType;
		private System.Windows.Forms.CheckBox checkQuickSelect;
		private DevExpress.XtraEditors.SeparatorControl separatorControl4;
		private System.Windows.Forms.Panel panelSearchBasic;
		private System.Windows.Forms.TextBox textSearchBasic;
		private System.Windows.Forms.Panel panelSearchAdvanced;
		private System.Windows.Forms.CheckBox checkExactSearch;
		private DevExpress.XtraEditors.StyleController styleController1;
		/// <summary>
		/// The three trees are docked into the same area. The FillGrid methods and the data-type
		/// handlers make one of them visible and hide the other two, and SelectRow picks its source
		/// tree by visibility.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList treePart;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treePartNumber;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeAlternateKey;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treePartName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeCustomerNumber;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeCustomerName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeEstimator;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeDateCreated;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeDateChanged;
		private DevExpress.XtraTreeList.TreeList treeQuote;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeQuoteNumber;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeQuoteCustomerNumber;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeQuoteCustomerName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeQuoteDateDue;
		private DevExpress.XtraTreeList.TreeList treePurchased;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeItemNumber;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeItemName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeDescription;
		private System.Windows.Forms.Panel panelView;
		private System.Windows.Forms.RadioButton radioViewPublic;
		private System.Windows.Forms.RadioButton radioViewAll;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.SeparatorControl separatorControl1;
		private System.Windows.Forms.Panel panelSearchType;
		private System.Windows.Forms.Panel panelOptions;
		private System.Windows.Forms.Panel panelButtonSelect;
		private System.Windows.Forms.Panel panelButtonCopy;
		private System.Windows.Forms.Panel panelButtonAdd;
		private System.Windows.Forms.Panel panelButtonNote;
		private System.Windows.Forms.Panel panelButtonPrint;
		private System.Windows.Forms.Panel panelButtonDelete;
		private System.Windows.Forms.Panel panelButtonRename;
		/// <summary>
		/// Advanced criteria editor, constructed with a reference to this form. It supplies the
		/// validation, queries and saved searches used by SearchAdvanced and the CheckedChanged
		/// handlers.
		/// </summary>
		private PartOpenSearchAdvanced partOpenSearchAdvanced1;
		private System.Windows.Forms.RadioButton radioViewPrivate;
		private System.Windows.Forms.RadioButton radioDataTypePurchased;
		private DevExpress.XtraEditors.SimpleButton buttonSettings;
		private DevExpress.XtraEditors.SimpleButton buttonSelect;
		private DevExpress.XtraEditors.SimpleButton buttonSearchBasic;
		private DevExpress.XtraEditors.SimpleButton buttonSearchAdvanced;
		private DevExpress.XtraEditors.SimpleButton buttonAdd;
		private DevExpress.XtraEditors.SimpleButton buttonNote;
		private DevExpress.XtraEditors.SimpleButton buttonPrint;
		private DevExpress.XtraEditors.SimpleButton buttonDelete;
		private DevExpress.XtraEditors.SimpleButton buttonRename;
		private DevExpress.XtraEditors.SimpleButton buttonCopy;
		private DevExpress.Utils.DPIAwareImageCollection dpiAwareImageCollection32;
		private DevComponents.Instrumentation.KnobControl knobControl1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		/// <summary>
		/// Status text written by StatusItemsFound after each fill, clear or data-type switch.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel statusItemsCount;

		//-------------------------------------------------------
		// Procedure: InitializeComponent
		//-------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartOpen));
			this.panelRibbon = new System.Windows.Forms.Panel();
			this.panelButtonNote = new System.Windows.Forms.Panel();
			this.buttonNote = new DevExpress.XtraEditors.SimpleButton();
			this.panelButtonPrint = new System.Windows.Forms.Panel();
			this.buttonPrint = new DevExpress.XtraEditors.SimpleButton();
			this.panelButtonDelete = new System.Windows.Forms.Panel();
			this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
			this.dpiAwareImageCollection32 = new DevExpress.Utils.DPIAwareImageCollection(this.components);
			this.panelButtonRename = new System.Windows.Forms.Panel();
			this.buttonRename = new DevExpress.XtraEditors.SimpleButton();
			this.panelButtonCopy = new System.Windows.Forms.Panel();
			this.buttonCopy = new DevExpress.XtraEditors.SimpleButton();
			this.panelButtonAdd = new System.Windows.Forms.Panel();
			this.buttonAdd = new DevExpress.XtraEditors.SimpleButton();
			this.panelButtonSelect = new System.Windows.Forms.Panel();
			this.buttonSelect = new DevExpress.XtraEditors.SimpleButton();
			this.panelDataType = new System.Windows.Forms.Panel();
			this.radioDataTypePurchased = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.radioDataTypePart = new System.Windows.Forms.RadioButton();
			this.radioDataTypeQuote = new System.Windows.Forms.RadioButton();
			this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
			this.panelOptions = new System.Windows.Forms.Panel();
			this.buttonSettings = new DevExpress.XtraEditors.SimpleButton();
			this.checkQuickSelect = new System.Windows.Forms.CheckBox();
			this.panelView = new System.Windows.Forms.Panel();
			this.radioViewPrivate = new System.Windows.Forms.RadioButton();
			this.radioViewPublic = new System.Windows.Forms.RadioButton();
			this.radioViewAll = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
			this.panelSearchType = new System.Windows.Forms.Panel();
			this.radioSearchAdvanced = new System.Windows.Forms.RadioButton();
			this.radioSearchBasic = new System.Windows.Forms.RadioButton();
			this.labelSearchType = new System.Windows.Forms.Label();
			this.separatorSearchType = new DevExpress.XtraEditors.SeparatorControl();
			this.buttonSearchAdvanced = new DevExpress.XtraEditors.SimpleButton();
			this.buttonSearchBasic = new DevExpress.XtraEditors.SimpleButton();
			this.checkExactSearch = new System.Windows.Forms.CheckBox();
			this.panelSearchBasic = new System.Windows.Forms.Panel();
			this.textSearchBasic = new System.Windows.Forms.TextBox();
			this.panelSearchAdvanced = new System.Windows.Forms.Panel();
			this.partOpenSearchAdvanced1 = new PartOpenSearchAdvanced(this);
			this.treePurchased = new DevExpress.XtraTreeList.TreeList();
			this.treeItemNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeItemName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeQuote = new DevExpress.XtraTreeList.TreeList();
			this.treeQuoteNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeQuoteCustomerNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeQuoteCustomerName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeQuoteDateDue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treePart = new DevExpress.XtraTreeList.TreeList();
			this.treePartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeAlternateKey = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treePartName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeCustomerNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeCustomerName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeEstimator = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeDateCreated = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeDateChanged = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
			this.knobControl1 = new DevComponents.Instrumentation.KnobControl();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusItemsCount = new System.Windows.Forms.ToolStripStatusLabel();
			this.panelRibbon.SuspendLayout();
			this.panelButtonNote.SuspendLayout();
			this.panelButtonPrint.SuspendLayout();
			this.panelButtonDelete.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32)).BeginInit();
			this.panelButtonRename.SuspendLayout();
			this.panelButtonCopy.SuspendLayout();
			this.panelButtonAdd.SuspendLayout();
			this.panelButtonSelect.SuspendLayout();
			this.panelDataType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
			this.panelOptions.SuspendLayout();
			this.panelView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
			this.panelSearchType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.separatorSearchType)).BeginInit();
			this.panelSearchBasic.SuspendLayout();
			this.panelSearchAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treePurchased)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeQuote)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treePart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelRibbon
			// 
			this.panelRibbon.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panelRibbon.Controls.Add(this.panelButtonNote);
			this.panelRibbon.Controls.Add(this.panelButtonPrint);
			this.panelRibbon.Controls.Add(this.panelButtonDelete);
			this.panelRibbon.Controls.Add(this.panelButtonRename);
			this.panelRibbon.Controls.Add(this.panelButtonCopy);
			this.panelRibbon.Controls.Add(this.panelButtonAdd);
			this.panelRibbon.Controls.Add(this.panelButtonSelect);
			this.panelRibbon.Controls.Add(this.panelDataType);
			this.panelRibbon.Controls.Add(this.panelOptions);
			this.panelRibbon.Controls.Add(this.panelView);
			this.panelRibbon.Controls.Add(this.panelSearchType);
			this.panelRibbon.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelRibbon.Location = new System.Drawing.Point(0, 0);
			this.panelRibbon.Name = "panelRibbon";
			this.panelRibbon.Size = new System.Drawing.Size(1040, 80);
			this.panelRibbon.TabIndex = 3;
			// 
			// panelButtonNote
			// 
			this.panelButtonNote.Controls.Add(this.buttonNote);
			this.panelButtonNote.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonNote.Location = new System.Drawing.Point(393, 0);
			this.panelButtonNote.Name = "panelButtonNote";
			this.panelButtonNote.Size = new System.Drawing.Size(50, 80);
			this.panelButtonNote.TabIndex = 26;
			// 
			// buttonNote
			// 
			this.buttonNote.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonNote.AppearanceHovered.Options.UseBackColor = true;
			this.buttonNote.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonNote.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
			this.buttonNote.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonNote.ImageOptions.SvgImage")));
			this.buttonNote.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.buttonNote.Location = new System.Drawing.Point(0, 6);
			this.buttonNote.Name = "buttonNote";
			this.buttonNote.Size = new System.Drawing.Size(50, 65);
			this.buttonNote.TabIndex = 32;
			this.buttonNote.Text = "Note";
			this.buttonNote.Click += new System.EventHandler(this.buttonNote_Click);
			// 
			// panelButtonPrint
			// 
			this.panelButtonPrint.Controls.Add(this.buttonPrint);
			this.panelButtonPrint.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonPrint.Location = new System.Drawing.Point(343, 0);
			this.panelButtonPrint.Name = "panelButtonPrint";
			this.panelButtonPrint.Size = new System.Drawing.Size(50, 80);
			this.panelButtonPrint.TabIndex = 25;
			// 
			// buttonPrint
			// 
			this.buttonPrint.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonPrint.AppearanceHovered.Options.UseBackColor = true;
			this.buttonPrint.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonPrint.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
			this.buttonPrint.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonPrint.ImageOptions.SvgImage")));
			this.buttonPrint.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.buttonPrint.Location = new System.Drawing.Point(0, 6);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(50, 65);
			this.buttonPrint.TabIndex = 31;
			this.buttonPrint.Text = "Print";
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// panelButtonDelete
			// 
			this.panelButtonDelete.Controls.Add(this.buttonDelete);
			this.panelButtonDelete.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonDelete.Location = new System.Drawing.Point(293, 0);
			this.panelButtonDelete.Name = "panelButtonDelete";
			this.panelButtonDelete.Size = new System.Drawing.Size(50, 80);
			this.panelButtonDelete.TabIndex = 24;
			// 
			// buttonDelete
			// 
			this.buttonDelete.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonDelete.AppearanceHovered.Options.UseBackColor = true;
			this.buttonDelete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonDelete.ImageOptions.ImageIndex = 0;
			this.buttonDelete.ImageOptions.ImageList = this.dpiAwareImageCollection32;
			this.buttonDelete.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
			this.buttonDelete.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.buttonDelete.Location = new System.Drawing.Point(0, 6);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(50, 65);
			this.buttonDelete.TabIndex = 30;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// dpiAwareImageCollection32
			// 
			this.dpiAwareImageCollection32.Images.AddRange(new DevExpress.Utils.DefaultImage[] {
				new DevExpress.Utils.DefaultImage(new DevExpress.Utils.LocalImageLocator("delete_32x32"), new DevExpress.Utils.DPIAwareImage[] {
					new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("delete_32x32"), 120),
					new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("delete_32x32"), 192),
					new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("delete_32x32"), 144),
					new DevExpress.Utils.DPIAwareImage(new DevExpress.Utils.LocalImageLocator("delete_32x32"), 144)})});
			this.dpiAwareImageCollection32.ImageSize = new System.Drawing.Size(32, 32);
			this.dpiAwareImageCollection32.Owner = this;
			this.dpiAwareImageCollection32.Stream = ((DevExpress.Utils.DPIAwareImageCollectionStreamer)(resources.GetObject("dpiAwareImageCollection32.ImageStream")));
			// 
			// panelButtonRename
			// 
			this.panelButtonRename.Controls.Add(this.buttonRename);
			this.panelButtonRename.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonRename.Location = new System.Drawing.Point(243, 0);
			this.panelButtonRename.Name = "panelButtonRename";
			this.panelButtonRename.Size = new System.Drawing.Size(50, 80);
			this.panelButtonRename.TabIndex = 23;
			// 
			// buttonRename
			// 
			this.buttonRename.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonRename.AppearanceHovered.Options.UseBackColor = true;
			this.buttonRename.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonRename.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
			this.buttonRename.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonRename.ImageOptions.SvgImage")));
			this.buttonRename.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.buttonRename.Location = new System.Drawing.Point(0, 6);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(50, 65);
			this.buttonRename.TabIndex = 29;
			this.buttonRename.Text = "Rename";
			this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
			// 
			// panelButtonCopy
			// 
			this.panelButtonCopy.Controls.Add(this.buttonCopy);
			this.panelButtonCopy.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonCopy.Location = new System.Drawing.Point(193, 0);
			this.panelButtonCopy.Name = "panelButtonCopy";
			this.panelButtonCopy.Size = new System.Drawing.Size(50, 80);
			this.panelButtonCopy.TabIndex = 22;
			// 
			// buttonCopy
			// 
			this.buttonCopy.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonCopy.AppearanceHovered.Options.UseBackColor = true;
			this.buttonCopy.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonCopy.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
			this.buttonCopy.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonCopy.ImageOptions.SvgImage")));
			this.buttonCopy.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.buttonCopy.Location = new System.Drawing.Point(0, 6);
			this.buttonCopy.Name = "buttonCopy";
			this.buttonCopy.Size = new System.Drawing.Size(50, 65);
			this.buttonCopy.TabIndex = 28;
			this.buttonCopy.Text = "Copy";
			this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
			// 
			// panelButtonAdd
			// 
			this.panelButtonAdd.Controls.Add(this.buttonAdd);
			this.panelButtonAdd.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonAdd.Location = new System.Drawing.Point(143, 0);
			this.panelButtonAdd.Name = "panelButtonAdd";
			this.panelButtonAdd.Size = new System.Drawing.Size(50, 80);
			this.panelButtonAdd.TabIndex = 21;
			// 
			// buttonAdd
			// 
			this.buttonAdd.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonAdd.AppearanceHovered.Options.UseBackColor = true;
			this.buttonAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonAdd.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
			this.buttonAdd.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonAdd.ImageOptions.SvgImage")));
			this.buttonAdd.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.buttonAdd.Location = new System.Drawing.Point(0, 6);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(50, 65);
			this.buttonAdd.TabIndex = 28;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// panelButtonSelect
			// 
			this.panelButtonSelect.Controls.Add(this.buttonSelect);
			this.panelButtonSelect.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelButtonSelect.Location = new System.Drawing.Point(93, 0);
			this.panelButtonSelect.Name = "panelButtonSelect";
			this.panelButtonSelect.Size = new System.Drawing.Size(50, 80);
			this.panelButtonSelect.TabIndex = 20;
			// 
			// buttonSelect
			// 
			this.buttonSelect.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonSelect.AppearanceHovered.Options.UseBackColor = true;
			this.buttonSelect.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonSelect.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
			this.buttonSelect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSelect.ImageOptions.SvgImage")));
			this.buttonSelect.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.buttonSelect.Location = new System.Drawing.Point(0, 6);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(50, 65);
			this.buttonSelect.TabIndex = 27;
			this.buttonSelect.Text = "Select";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// panelDataType
			// 
			this.panelDataType.Controls.Add(this.radioDataTypePurchased);
			this.panelDataType.Controls.Add(this.label1);
			this.panelDataType.Controls.Add(this.radioDataTypePart);
			this.panelDataType.Controls.Add(this.radioDataTypeQuote);
			this.panelDataType.Controls.Add(this.separatorControl4);
			this.panelDataType.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelDataType.Location = new System.Drawing.Point(0, 0);
			this.panelDataType.Name = "panelDataType";
			this.panelDataType.Size = new System.Drawing.Size(93, 80);
			this.panelDataType.TabIndex = 14;
			// 
			// radioDataTypePurchased
			// 
			this.radioDataTypePurchased.Location = new System.Drawing.Point(8, 31);
			this.radioDataTypePurchased.Name = "radioDataTypePurchased";
			this.radioDataTypePurchased.Size = new System.Drawing.Size(75, 17);
			this.radioDataTypePurchased.TabIndex = 11;
			this.radioDataTypePurchased.Text = "Purchased";
			this.radioDataTypePurchased.UseVisualStyleBackColor = true;
			this.radioDataTypePurchased.Visible = false;
			this.radioDataTypePurchased.CheckedChanged += new System.EventHandler(this.radioDataTypePurchased_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(11, 58);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Data Type";
			// 
			// radioDataTypePart
			// 
			this.radioDataTypePart.Location = new System.Drawing.Point(8, 13);
			this.radioDataTypePart.Name = "radioDataTypePart";
			this.radioDataTypePart.Size = new System.Drawing.Size(45, 17);
			this.radioDataTypePart.TabIndex = 9;
			this.radioDataTypePart.Text = "Part";
			this.radioDataTypePart.UseVisualStyleBackColor = true;
			this.radioDataTypePart.CheckedChanged += new System.EventHandler(this.radioDataTypePart_CheckedChanged);
			// 
			// radioDataTypeQuote
			// 
			this.radioDataTypeQuote.Location = new System.Drawing.Point(8, 31);
			this.radioDataTypeQuote.Name = "radioDataTypeQuote";
			this.radioDataTypeQuote.Size = new System.Drawing.Size(55, 17);
			this.radioDataTypeQuote.TabIndex = 10;
			this.radioDataTypeQuote.Text = "Quote";
			this.radioDataTypeQuote.UseVisualStyleBackColor = true;
			this.radioDataTypeQuote.CheckedChanged += new System.EventHandler(this.radioDataTypeQuote_CheckedChanged);
			// 
			// separatorControl4
			// 
			this.separatorControl4.LineOrientation = System.Windows.Forms.Orientation.Vertical;
			this.separatorControl4.Location = new System.Drawing.Point(79, 4);
			this.separatorControl4.Name = "separatorControl4";
			this.separatorControl4.Padding = new System.Windows.Forms.Padding(0);
			this.separatorControl4.Size = new System.Drawing.Size(12, 70);
			this.separatorControl4.TabIndex = 3;
			// 
			// panelOptions
			// 
			this.panelOptions.Controls.Add(this.buttonSettings);
			this.panelOptions.Controls.Add(this.checkQuickSelect);
			this.panelOptions.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelOptions.Location = new System.Drawing.Point(763, 0);
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(101, 80);
			this.panelOptions.TabIndex = 19;
			// 
			// buttonSettings
			// 
			this.buttonSettings.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonSettings.AppearanceHovered.Options.UseBackColor = true;
			this.buttonSettings.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonSettings.ImageOptions.ImageIndex = 0;
			this.buttonSettings.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.buttonSettings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSettings.ImageOptions.SvgImage")));
			this.buttonSettings.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			this.buttonSettings.Location = new System.Drawing.Point(17, 47);
			this.buttonSettings.Name = "buttonSettings";
			this.buttonSettings.Size = new System.Drawing.Size(75, 24);
			this.buttonSettings.TabIndex = 27;
			this.buttonSettings.TabStop = false;
			this.buttonSettings.Text = "Settings";
			this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
			// 
			// checkQuickSelect
			// 
			this.checkQuickSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkQuickSelect.AutoSize = true;
			this.checkQuickSelect.Location = new System.Drawing.Point(8, 6);
			this.checkQuickSelect.Name = "checkQuickSelect";
			this.checkQuickSelect.Size = new System.Drawing.Size(84, 17);
			this.checkQuickSelect.TabIndex = 8;
			this.checkQuickSelect.Text = "Quick Select";
			this.checkQuickSelect.UseVisualStyleBackColor = true;
			this.checkQuickSelect.CheckedChanged += new System.EventHandler(this.checkQuickSelect_CheckedChanged);
			// 
			// panelView
			// 
			this.panelView.Controls.Add(this.radioViewPrivate);
			this.panelView.Controls.Add(this.radioViewPublic);
			this.panelView.Controls.Add(this.radioViewAll);
			this.panelView.Controls.Add(this.label2);
			this.panelView.Controls.Add(this.separatorControl1);
			this.panelView.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelView.Location = new System.Drawing.Point(864, 0);
			this.panelView.Name = "panelView";
			this.panelView.Size = new System.Drawing.Size(87, 80);
			this.panelView.TabIndex = 17;
			// 
			// radioViewPrivate
			// 
			this.radioViewPrivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioViewPrivate.Location = new System.Drawing.Point(17, 39);
			this.radioViewPrivate.Name = "radioViewPrivate";
			this.radioViewPrivate.Size = new System.Drawing.Size(61, 17);
			this.radioViewPrivate.TabIndex = 22;
			this.radioViewPrivate.TabStop = true;
			this.radioViewPrivate.Text = "Private";
			this.radioViewPrivate.UseVisualStyleBackColor = true;
			this.radioViewPrivate.CheckedChanged += new System.EventHandler(this.radioViewPrivate_CheckedChanged);
			// 
			// radioViewPublic
			// 
			this.radioViewPublic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioViewPublic.Location = new System.Drawing.Point(17, 22);
			this.radioViewPublic.Name = "radioViewPublic";
			this.radioViewPublic.Size = new System.Drawing.Size(54, 17);
			this.radioViewPublic.TabIndex = 21;
			this.radioViewPublic.TabStop = true;
			this.radioViewPublic.Text = "Public";
			this.radioViewPublic.UseVisualStyleBackColor = true;
			this.radioViewPublic.CheckedChanged += new System.EventHandler(this.radioViewPublic_CheckedChanged);
			// 
			// radioViewAll
			// 
			this.radioViewAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioViewAll.Location = new System.Drawing.Point(17, 5);
			this.radioViewAll.Name = "radioViewAll";
			this.radioViewAll.Size = new System.Drawing.Size(36, 17);
			this.radioViewAll.TabIndex = 19;
			this.radioViewAll.TabStop = true;
			this.radioViewAll.Text = "All";
			this.radioViewAll.UseVisualStyleBackColor = true;
			this.radioViewAll.CheckedChanged += new System.EventHandler(this.radioViewAll_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(31, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 18;
			this.label2.Text = "View";
			// 
			// separatorControl1
			// 
			this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
			this.separatorControl1.Location = new System.Drawing.Point(-1, 6);
			this.separatorControl1.Name = "separatorControl1";
			this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
			this.separatorControl1.Size = new System.Drawing.Size(12, 70);
			this.separatorControl1.TabIndex = 12;
			// 
			// panelSearchType
			// 
			this.panelSearchType.Controls.Add(this.radioSearchAdvanced);
			this.panelSearchType.Controls.Add(this.radioSearchBasic);
			this.panelSearchType.Controls.Add(this.labelSearchType);
			this.panelSearchType.Controls.Add(this.separatorSearchType);
			this.panelSearchType.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelSearchType.Location = new System.Drawing.Point(951, 0);
			this.panelSearchType.Name = "panelSearchType";
			this.panelSearchType.Size = new System.Drawing.Size(89, 80);
			this.panelSearchType.TabIndex = 18;
			// 
			// radioSearchAdvanced
			// 
			this.radioSearchAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioSearchAdvanced.Location = new System.Drawing.Point(12, 31);
			this.radioSearchAdvanced.Name = "radioSearchAdvanced";
			this.radioSearchAdvanced.Size = new System.Drawing.Size(74, 17);
			this.radioSearchAdvanced.TabIndex = 13;
			this.radioSearchAdvanced.TabStop = true;
			this.radioSearchAdvanced.Text = "Advanced";
			this.radioSearchAdvanced.UseVisualStyleBackColor = true;
			this.radioSearchAdvanced.CheckedChanged += new System.EventHandler(this.radioSearchAdvanced_CheckedChanged);
			// 
			// radioSearchBasic
			// 
			this.radioSearchBasic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioSearchBasic.Location = new System.Drawing.Point(12, 13);
			this.radioSearchBasic.Name = "radioSearchBasic";
			this.radioSearchBasic.Size = new System.Drawing.Size(51, 17);
			this.radioSearchBasic.TabIndex = 12;
			this.radioSearchBasic.TabStop = true;
			this.radioSearchBasic.Text = "Basic";
			this.radioSearchBasic.UseVisualStyleBackColor = true;
			this.radioSearchBasic.CheckedChanged += new System.EventHandler(this.radioSearchBasic_CheckedChanged);
			// 
			// labelSearchType
			// 
			this.labelSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSearchType.Location = new System.Drawing.Point(14, 58);
			this.labelSearchType.Name = "labelSearchType";
			this.labelSearchType.Size = new System.Drawing.Size(72, 16);
			this.labelSearchType.TabIndex = 15;
			this.labelSearchType.Text = "Search Type";
			// 
			// separatorSearchType
			// 
			this.separatorSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.separatorSearchType.LineOrientation = System.Windows.Forms.Orientation.Vertical;
			this.separatorSearchType.Location = new System.Drawing.Point(0, 4);
			this.separatorSearchType.Name = "separatorSearchType";
			this.separatorSearchType.Padding = new System.Windows.Forms.Padding(0);
			this.separatorSearchType.Size = new System.Drawing.Size(12, 70);
			this.separatorSearchType.TabIndex = 11;
			// 
			// buttonSearchAdvanced
			// 
			this.buttonSearchAdvanced.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonSearchAdvanced.AppearanceHovered.Options.UseBackColor = true;
			this.buttonSearchAdvanced.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonSearchAdvanced.ImageOptions.ImageIndex = 0;
			this.buttonSearchAdvanced.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.buttonSearchAdvanced.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSearchAdvanced.ImageOptions.SvgImage")));
			this.buttonSearchAdvanced.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			this.buttonSearchAdvanced.Location = new System.Drawing.Point(3, 1);
			this.buttonSearchAdvanced.Name = "buttonSearchAdvanced";
			this.buttonSearchAdvanced.Size = new System.Drawing.Size(77, 23);
			this.buttonSearchAdvanced.TabIndex = 29;
			this.buttonSearchAdvanced.TabStop = false;
			this.buttonSearchAdvanced.Text = "Search";
			this.buttonSearchAdvanced.Click += new System.EventHandler(this.buttonSearchAdvanced_Click);
			// 
			// buttonSearchBasic
			// 
			this.buttonSearchBasic.AppearanceHovered.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.buttonSearchBasic.AppearanceHovered.Options.UseBackColor = true;
			this.buttonSearchBasic.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonSearchBasic.ImageOptions.ImageIndex = 0;
			this.buttonSearchBasic.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.buttonSearchBasic.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonSearchBasic.ImageOptions.SvgImage")));
			this.buttonSearchBasic.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
			this.buttonSearchBasic.Location = new System.Drawing.Point(3, 1);
			this.buttonSearchBasic.Name = "buttonSearchBasic";
			this.buttonSearchBasic.Size = new System.Drawing.Size(77, 23);
			this.buttonSearchBasic.TabIndex = 28;
			this.buttonSearchBasic.TabStop = false;
			this.buttonSearchBasic.Text = "Search";
			this.buttonSearchBasic.Click += new System.EventHandler(this.buttonSearchBasic_Click);
			// 
			// checkExactSearch
			// 
			this.checkExactSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkExactSearch.AutoSize = true;
			this.checkExactSearch.Location = new System.Drawing.Point(984, 5);
			this.checkExactSearch.Name = "checkExactSearch";
			this.checkExactSearch.Size = new System.Drawing.Size(53, 17);
			this.checkExactSearch.TabIndex = 16;
			this.checkExactSearch.TabStop = false;
			this.checkExactSearch.Text = "Exact";
			this.checkExactSearch.UseVisualStyleBackColor = true;
			// 
			// panelSearchBasic
			// 
			this.panelSearchBasic.Controls.Add(this.buttonSearchBasic);
			this.panelSearchBasic.Controls.Add(this.textSearchBasic);
			this.panelSearchBasic.Controls.Add(this.checkExactSearch);
			this.panelSearchBasic.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSearchBasic.Location = new System.Drawing.Point(0, 80);
			this.panelSearchBasic.Name = "panelSearchBasic";
			this.panelSearchBasic.Size = new System.Drawing.Size(1040, 27);
			this.panelSearchBasic.TabIndex = 6;
			// 
			// textSearchBasic
			// 
			this.textSearchBasic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textSearchBasic.Location = new System.Drawing.Point(84, 3);
			this.textSearchBasic.Name = "textSearchBasic";
			this.textSearchBasic.Size = new System.Drawing.Size(894, 21);
			this.textSearchBasic.TabIndex = 8;
			this.textSearchBasic.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textSearchBasic_KeyPress);
			// 
			// panelSearchAdvanced
			// 
			this.panelSearchAdvanced.Controls.Add(this.buttonSearchAdvanced);
			this.panelSearchAdvanced.Controls.Add(this.partOpenSearchAdvanced1);
			this.panelSearchAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSearchAdvanced.Location = new System.Drawing.Point(0, 107);
			this.panelSearchAdvanced.Name = "panelSearchAdvanced";
			this.panelSearchAdvanced.Size = new System.Drawing.Size(1040, 170);
			this.panelSearchAdvanced.TabIndex = 7;
			// 
			// partOpenSearchAdvanced1
			// 
			this.partOpenSearchAdvanced1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.partOpenSearchAdvanced1.ErrorMessage = null;
			this.partOpenSearchAdvanced1.Location = new System.Drawing.Point(0, 0);
			this.partOpenSearchAdvanced1.Name = "partOpenSearchAdvanced1";
			this.partOpenSearchAdvanced1.Size = new System.Drawing.Size(1040, 170);
			this.partOpenSearchAdvanced1.TabIndex = 0;
			this.partOpenSearchAdvanced1.UserName = null;
			// 
			// treePurchased
			// 
			this.treePurchased.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeItemNumber,
            this.treeItemName,
            this.treeDescription});
			this.treePurchased.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treePurchased.Location = new System.Drawing.Point(0, 277);
			this.treePurchased.Name = "treePurchased";
			this.treePurchased.OptionsBehavior.Editable = false;
			this.treePurchased.OptionsBehavior.ResizeNodes = false;
			this.treePurchased.OptionsCustomization.AllowColumnMoving = false;
			this.treePurchased.OptionsCustomization.AllowFilter = false;
			this.treePurchased.OptionsNavigation.AutoFocusNewNode = true;
			this.treePurchased.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treePurchased.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
			this.treePurchased.OptionsView.ShowHorzLines = false;
			this.treePurchased.OptionsView.ShowIndicator = false;
			this.treePurchased.OptionsView.ShowRoot = false;
			this.treePurchased.Size = new System.Drawing.Size(1040, 315);
			this.treePurchased.TabIndex = 11;
			this.treePurchased.DoubleClick += new System.EventHandler(this.treePurchased_DoubleClick);
			// 
			// treeItemNumber
			// 
			this.treeItemNumber.Caption = "Item #";
			this.treeItemNumber.FieldName = "ItemNumber";
			this.treeItemNumber.Name = "treeItemNumber";
			this.treeItemNumber.Visible = true;
			this.treeItemNumber.VisibleIndex = 0;
			// 
			// treeItemName
			// 
			this.treeItemName.Caption = "Item Name";
			this.treeItemName.FieldName = "ItemName";
			this.treeItemName.Name = "treeItemName";
			this.treeItemName.Visible = true;
			this.treeItemName.VisibleIndex = 1;
			// 
			// treeDescription
			// 
			this.treeDescription.Caption = "Description";
			this.treeDescription.FieldName = "Description";
			this.treeDescription.Name = "treeDescription";
			this.treeDescription.Visible = true;
			this.treeDescription.VisibleIndex = 2;
			// 
			// treeQuote
			// 
			this.treeQuote.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeQuoteNumber,
            this.treeQuoteCustomerNumber,
            this.treeQuoteCustomerName,
            this.treeQuoteDateDue});
			this.treeQuote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeQuote.Location = new System.Drawing.Point(0, 277);
			this.treeQuote.Name = "treeQuote";
			this.treeQuote.OptionsBehavior.Editable = false;
			this.treeQuote.OptionsBehavior.EditingMode = DevExpress.XtraTreeList.TreeListEditingMode.Inplace;
			this.treeQuote.OptionsBehavior.ResizeNodes = false;
			this.treeQuote.OptionsCustomization.AllowColumnMoving = false;
			this.treeQuote.OptionsCustomization.AllowFilter = false;
			this.treeQuote.OptionsNavigation.AutoFocusNewNode = true;
			this.treeQuote.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeQuote.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
			this.treeQuote.OptionsView.ShowHorzLines = false;
			this.treeQuote.OptionsView.ShowIndicator = false;
			this.treeQuote.OptionsView.ShowRoot = false;
			this.treeQuote.Size = new System.Drawing.Size(1040, 315);
			this.treeQuote.TabIndex = 10;
			this.treeQuote.DoubleClick += new System.EventHandler(this.treeQuote_DoubleClick);
			// 
			// treeQuoteNumber
			// 
			this.treeQuoteNumber.Caption = "Quote #";
			this.treeQuoteNumber.FieldName = "QuoteNumber";
			this.treeQuoteNumber.Name = "treeQuoteNumber";
			this.treeQuoteNumber.Visible = true;
			this.treeQuoteNumber.VisibleIndex = 0;
			// 
			// treeQuoteCustomerNumber
			// 
			this.treeQuoteCustomerNumber.Caption = "Customer #";
			this.treeQuoteCustomerNumber.FieldName = "CustomerNumber";
			this.treeQuoteCustomerNumber.Name = "treeQuoteCustomerNumber";
			this.treeQuoteCustomerNumber.Visible = true;
			this.treeQuoteCustomerNumber.VisibleIndex = 1;
			// 
			// treeQuoteCustomerName
			// 
			this.treeQuoteCustomerName.Caption = "Customer Name";
			this.treeQuoteCustomerName.FieldName = "CustomerName";
			this.treeQuoteCustomerName.Name = "treeQuoteCustomerName";
			this.treeQuoteCustomerName.Visible = true;
			this.treeQuoteCustomerName.VisibleIndex = 2;
			// 
			// treeQuoteDateDue
			// 
			this.treeQuoteDateDue.Caption = "Date Due";
			this.treeQuoteDateDue.FieldName = "DateDue";
			this.treeQuoteDateDue.Format.FormatString = "d";
			this.treeQuoteDateDue.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.treeQuoteDateDue.Name = "treeQuoteDateDue";
			this.treeQuoteDateDue.Visible = true;
			this.treeQuoteDateDue.VisibleIndex = 3;
			// 
			// treePart
			// 
			this.treePart.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treePartNumber,
            this.treeAlternateKey,
            this.treePartName,
            this.treeCustomerNumber,
            this.treeCustomerName,
            this.treeEstimator,
            this.treeDateCreated,
            this.treeDateChanged});
			this.treePart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treePart.Location = new System.Drawing.Point(0, 277);
			this.treePart.Name = "treePart";
			this.treePart.OptionsBehavior.Editable = false;
			this.treePart.OptionsBehavior.EditingMode = DevExpress.XtraTreeList.TreeListEditingMode.Inplace;
			this.treePart.OptionsBehavior.ResizeNodes = false;
			this.treePart.OptionsCustomization.AllowColumnMoving = false;
			this.treePart.OptionsCustomization.AllowFilter = false;
			this.treePart.OptionsNavigation.AutoFocusNewNode = true;
			this.treePart.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treePart.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
			this.treePart.OptionsView.ShowHorzLines = false;
			this.treePart.OptionsView.ShowIndicator = false;
			this.treePart.OptionsView.ShowRoot = false;
			this.treePart.Size = new System.Drawing.Size(1040, 315);
			this.treePart.TabIndex = 9;
			this.treePart.Click += new System.EventHandler(this.treePart_Click);
			this.treePart.DoubleClick += new System.EventHandler(this.treePart_DoubleClick);
			// 
			// treePartNumber
			// 
			this.treePartNumber.Caption = "Part #";
			this.treePartNumber.FieldName = "PartNumber";
			this.treePartNumber.Name = "treePartNumber";
			this.treePartNumber.Visible = true;
			this.treePartNumber.VisibleIndex = 0;
			// 
			// treeAlternateKey
			// 
			this.treeAlternateKey.Caption = "Alternate Key";
			this.treeAlternateKey.FieldName = "AlternateKey";
			this.treeAlternateKey.Name = "treeAlternateKey";
			this.treeAlternateKey.Visible = true;
			this.treeAlternateKey.VisibleIndex = 1;
			// 
			// treePartName
			// 
			this.treePartName.Caption = "Part Name";
			this.treePartName.FieldName = "PartName";
			this.treePartName.Name = "treePartName";
			this.treePartName.Visible = true;
			this.treePartName.VisibleIndex = 2;
			// 
			// treeCustomerNumber
			// 
			this.treeCustomerNumber.Caption = "Customer #";
			this.treeCustomerNumber.FieldName = "CustomerNumber";
			this.treeCustomerNumber.Name = "treeCustomerNumber";
			this.treeCustomerNumber.Visible = true;
			this.treeCustomerNumber.VisibleIndex = 3;
			// 
			// treeCustomerName
			// 
			this.treeCustomerName.Caption = "Customer Name";
			this.treeCustomerName.FieldName = "CustomerName";
			this.treeCustomerName.Name = "treeCustomerName";
			this.treeCustomerName.Visible = true;
			this.treeCustomerName.VisibleIndex = 4;
			// 
			// treeEstimator
			// 
			this.treeEstimator.Caption = "Estimator";
			this.treeEstimator.FieldName = "Estimator";
			this.treeEstimator.Name = "treeEstimator";
			this.treeEstimator.Visible = true;
			this.treeEstimator.VisibleIndex = 5;
			// 
			// treeDateCreated
			// 
			this.treeDateCreated.Caption = "Date Created";
			this.treeDateCreated.FieldName = "DateCreated";
			this.treeDateCreated.Format.FormatString = "d";
			this.treeDateCreated.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.treeDateCreated.Name = "treeDateCreated";
			this.treeDateCreated.Visible = true;
			this.treeDateCreated.VisibleIndex = 6;
			// 
			// treeDateChanged
			// 
			this.treeDateChanged.Caption = "Date Changed";
			this.treeDateChanged.FieldName = "DateChanged";
			this.treeDateChanged.Format.FormatString = "d";
			this.treeDateChanged.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.treeDateChanged.Name = "treeDateChanged";
			this.treeDateChanged.Visible = true;
			this.treeDateChanged.VisibleIndex = 7;
			// 
			// knobControl1
			// 
			this.knobControl1.Location = new System.Drawing.Point(0, 0);
			this.knobControl1.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.knobControl1.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.knobControl1.Name = "knobControl1";
			this.knobControl1.Size = new System.Drawing.Size(0, 0);
			this.knobControl1.TabIndex = 0;
			this.knobControl1.Text = "knobControl1";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusItemsCount});
			this.statusStrip1.Location = new System.Drawing.Point(0, 570);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1040, 22);
			this.statusStrip1.TabIndex = 12;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// statusItemsCount
			// 
			this.statusItemsCount.Name = "statusItemsCount";
			this.statusItemsCount.Size = new System.Drawing.Size(0, 17);
			// 
			// PartOpen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1040, 592);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.treePurchased);
			this.Controls.Add(this.treePart);
			this.Controls.Add(this.treeQuote);
			this.Controls.Add(this.panelSearchAdvanced);
			this.Controls.Add(this.panelSearchBasic);
			this.Controls.Add(this.panelRibbon);
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(851, 466);
			this.Name = "PartOpen";
			this.ShowInTaskbar = false;
			this.Text = "Open";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PartOpen_FormClosing);
			this.Load += new System.EventHandler(this.PartOpen_Load);
			this.panelRibbon.ResumeLayout(false);
			this.panelButtonNote.ResumeLayout(false);
			this.panelButtonPrint.ResumeLayout(false);
			this.panelButtonDelete.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dpiAwareImageCollection32)).EndInit();
			this.panelButtonRename.ResumeLayout(false);
			this.panelButtonCopy.ResumeLayout(false);
			this.panelButtonAdd.ResumeLayout(false);
			this.panelButtonSelect.ResumeLayout(false);
			this.panelDataType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
			this.panelOptions.ResumeLayout(false);
			this.panelOptions.PerformLayout();
			this.panelView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
			this.panelSearchType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.separatorSearchType)).EndInit();
			this.panelSearchBasic.ResumeLayout(false);
			this.panelSearchBasic.PerformLayout();
			this.panelSearchAdvanced.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treePurchased)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeQuote)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treePart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
