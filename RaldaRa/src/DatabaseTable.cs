/*
 * Wraps a tree control so a form can show rows from a database table picked by a numeric code,
 * either as a flat list or as expandable families. The caller first runs InitializeDatabase with a
 * positive code. That copies the table, key and column settings from a DatabaseSelectSetup. The
 * caller then sets SearchText and calls PaintTree to fill the tree. Family trees load their
 * children lazily in BeforeExpand, using the same DatabaseCode switch as the top-level fill. Each
 * selection change or double click rebuilds SelectedItem and SelectedItemList before the matching
 * public event is raised.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using JalviNor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaRa
{
	public class DatabaseTable : UserControl
	{
		private bool multiSelect;

		private IContainer components;

		private AdvTree advTree1;

		private NodeConnector nodeConnector1;

		private ElementStyle elementStyle1;

		private StyleManager styleManager1;

		private HelpProvider helpProvider1;

		private DevComponents.AdvTree.ColumnHeader tableHeader1;

		private DevComponents.AdvTree.ColumnHeader tableHeader2;

		private DevComponents.AdvTree.ColumnHeader tableHeader3;

		private DevComponents.AdvTree.ColumnHeader tableHeader4;

		private DevComponents.AdvTree.ColumnHeader tableHeader5;

		private readonly DatabaseSelectSetup databaseSelectSetup = new DatabaseSelectSetup();

		public string UserName { get; set; }

		public int DatabaseCode { get; set; }

		public string TableName { get; set; }

		public string TableNameLibrary { get; set; }

		public string TableKey1 { get; set; }

		public string TableKey2 { get; set; }

		public string TableColumn1 { get; set; }

		public string TableColumn2 { get; set; }

		public string TableColumn3 { get; set; }

		public int ColumnCount { get; set; }

		public string Column1Name { get; set; }

		public string Column2Name { get; set; }

		public string Column3Name { get; set; }

		/// <summary>
		/// The setter also forces the AnyNode rule, so a MultiSelectRule chosen earlier is
		/// overwritten; set MultiSelectRule after MultiSelect.
		/// </summary>
		public bool MultiSelect
		{
			get
			{
				return multiSelect;
			}
			set
			{
				multiSelect = value;
				advTree1.MultiSelect = value;
				advTree1.MultiSelectRule = eMultiSelectRule.AnyNode;
			}
		}

		public int GroupType { get; set; }

		public int SourceType { get; set; }

		public string SelectedItem { get; set; }

		public List<string> SelectedItemList { get; set; }

		public string SearchText { get; set; }

		public bool AlreadySeen { get; set; }

		public List<string> TableList { get; set; }

		public bool ShowNotSpecified { get; set; }

		public Node SelectedNode => advTree1.SelectedNode;

		public NodeCollection SelectedNodes => advTree1.SelectedNodes;

		public NodeCollection Nodes => advTree1.Nodes;

		public eMultiSelectRule MultiSelectRule
		{
			get
			{
				return advTree1.MultiSelectRule;
			}
			set
			{
				advTree1.MultiSelectRule = value;
			}
		}

		public event EventHandler SelectionChanged;

		public event EventHandler DoubleClickTree;

		public DatabaseTable()
		{
			InitializeComponent();
			AlreadySeen = false;
			ShowNotSpecified = false;
			UserName = string.Empty;
			DatabaseCode = 0;
		}

		/// <summary>
		/// A code of zero or less is ignored and every setting keeps its previous value. A positive
		/// code loads all settings from the setup object and resets the selection to empty.
		/// </summary>
		public void InitializeDatabase(int setDatabaseCode, string setUserName)
		{
			if (setDatabaseCode > 0)
			{
				databaseSelectSetup.SetupDatabase(setDatabaseCode, setUserName);
				UserName = setUserName;
				DatabaseCode = setDatabaseCode;
				TableName = databaseSelectSetup.TableName;
				TableNameLibrary = databaseSelectSetup.TableNameLibrary;
				TableKey1 = databaseSelectSetup.TableKey1;
				TableKey2 = databaseSelectSetup.TableKey2;
				TableColumn1 = databaseSelectSetup.TableColumn1;
				TableColumn2 = databaseSelectSetup.TableColumn2;
				TableColumn3 = databaseSelectSetup.TableColumn3;
				ColumnCount = databaseSelectSetup.ColumnCount;
				Column1Name = databaseSelectSetup.Column1Name;
				Column2Name = databaseSelectSetup.Column2Name;
				Column3Name = databaseSelectSetup.Column3Name;
				MultiSelect = databaseSelectSetup.MultiSelect;
				GroupType = databaseSelectSetup.GroupType;
				SourceType = databaseSelectSetup.SourceType;
				SelectedItem = string.Empty;
				SelectedItemList = new List<string>();
			}
		}

		/// <summary>
		/// GroupType -1 fills nothing, 0 builds the family view, and any other value builds the
		/// flat view; for example, GroupType 3 calls FillTreeAlpha. Pass true to relabel and resize
		/// the column headers first.
		/// </summary>
		public void PaintTree(bool setDisplayColumns = false)
		{
			if (setDisplayColumns)
			{
				DisplayColumns();
			}
			switch (GroupType)
			{
			case -1:
				break;
			case 0:
				FillTreeFamily();
				break;
			default:
				FillTreeAlpha();
				break;
			}
		}

		/// <summary>
		/// Acts only outside the family view. Extra cells are added only as far as ColumnCount
		/// allows, so ColumnCount 2 adds the setColumn2 cell but not setColumn3. The tree is then
		/// re-sorted on the first column, and the first node with that name, searching nested nodes
		/// too, is selected.
		/// </summary>
		public void AddNewNode(string setFamily, string setItem, string setColumn2 = "", string setColumn3 = "")
		{
			if (GroupType != 0)
			{
				Node node = new Node();
				{
					node.Name = setItem;
					node.Text = setItem;
					node.ExpandVisibility = eNodeExpandVisibility.Hidden;
					if (ColumnCount >= 2)
					{
						node.Cells.Add(new Cell(setColumn2));
					}
					if (ColumnCount >= 3)
					{
						node.Cells.Add(new Cell(setColumn3));
					}
					advTree1.Nodes.Add(node);
					tableHeader1.Sort(false);
					Node[] array = advTree1.Nodes.Find(setItem, true);
					if (array.Length != 0)
					{
						advTree1.SelectedIndex = array[0].Index;
					}
				}
			}
		}

		/// <summary>
		/// Outside the family view, removes whichever node is currently selected in the tree.
		/// </summary>
		public void RemoveNode(string setFamily, string setItem)
		{
			Node selectedNode = advTree1.SelectedNode;
			if (GroupType != 0)
			{
				selectedNode.Remove();
			}
		}

		/// <summary>
		/// Load resets GroupType to -1, so a PaintTree call that follows Load without a fresh
		/// InitializeDatabase leaves the tree unfilled.
		/// </summary>
		private void DatabaseTable_Load(object sender, EventArgs e)
		{
			styleManager1.ManagerStyle = (eStyle)MyRegistry.SystemStyle;
			GroupType = -1;
		}

		/// <summary>
		/// A ColumnCount of 0 hides the headers entirely. Relative widths are 100 for one column,
		/// 50/50 for two and 50/25/25 for three, with the last visible column stretching. A count
		/// above 3 renames the first three headers but sets no widths.
		/// </summary>
		private void DisplayColumns()
		{
			if (ColumnCount == 0)
			{
				advTree1.ColumnsVisible = false;
				return;
			}
			tableHeader1.Name = Column1Name;
			tableHeader1.Text = Column1Name;
			if (ColumnCount > 1)
			{
				tableHeader2.Name = Column2Name;
				tableHeader2.Text = Column2Name;
			}
			if (ColumnCount > 2)
			{
				tableHeader3.Name = Column3Name;
				tableHeader3.Text = Column3Name;
			}
			switch (ColumnCount)
			{
			case 1:
				tableHeader1.Width.Relative = 100;
				tableHeader1.StretchToFill = true;
				tableHeader2.Visible = false;
				tableHeader3.Visible = false;
				break;
			case 2:
				tableHeader1.Width.Relative = 50;
				tableHeader2.Width.Relative = 50;
				tableHeader2.StretchToFill = true;
				tableHeader3.Visible = false;
				break;
			case 3:
				tableHeader1.Width.Relative = 50;
				tableHeader2.Width.Relative = 25;
				tableHeader3.Width.Relative = 25;
				tableHeader3.StretchToFill = true;
				break;
			}
			advTree1.ColumnsVisible = true;
		}

		/// <summary>
		/// When a second key exists, the search text filters on it and the first-key filter is left
		/// empty. For example, TableKey2 set and SearchText "ab" gives text "" and secondKeyValue
		/// "ab". The first row is then selected.
		/// </summary>
		private void FillTreeAlpha()
		{
			if (DatabaseCode <= 0 || GroupType == -1)
			{
				return;
			}
			string text = SearchText;
			string secondKeyValue = string.Empty;
			if (!string.IsNullOrEmpty(TableKey2))
			{
				text = string.Empty;
				secondKeyValue = SearchText;
			}
			new Table().FillTreeAlpha(advTree1, TableName, TableKey1, TableKey2, TableColumn1, TableColumn2, TableColumn3, text, secondKeyValue, ShowNotSpecified);
			if (advTree1.Nodes.Count > 0)
			{
				advTree1.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The tree is cleared first, and only codes 22, 14 and 6 refill it, so any other code
		/// leaves it empty. ExpandWidth 24 leaves room for the expand buttons.
		/// </summary>
		private void FillTreeFamily()
		{
			if (DatabaseCode <= 0 || GroupType == -1)
			{
				return;
			}
			advTree1.ExpandWidth = 24;
			advTree1.Nodes.Clear();
			switch (DatabaseCode)
			{
			case 22:
				new TableCostModel().FillTreeFamily(advTree1, SourceType, SearchText);
				break;
			case 14:
				new TableSpeedFeed().FillTreeFamily(advTree1, SourceType, SearchText);
				break;
			case 6:
				new TableStandard().FillTreeFamily(advTree1, SourceType, SearchText);
				break;
			}
			if (advTree1.Nodes.Count > 0)
			{
				advTree1.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// SetSelected runs before the event is raised, so subscribers read the current selection.
		/// </summary>
		private void advTree1_SelectionChanged(object sender, EventArgs e)
		{
			SetSelected();
			SelectionChanged?.Invoke(sender, e);
		}

		private void advTree1_DoubleClick(object sender, EventArgs e)
		{
			SetSelected();
			DoubleClickTree?.Invoke(sender, e);
		}

		/// <summary>
		/// A node that already has children is skipped, so expanding it again does not load them
		/// twice. The node is selected before its children load.
		/// </summary>
		private void advTree1_BeforeExpand(object sender, AdvTreeNodeCancelEventArgs e)
		{
			Node node = e.Node;
			if (node.Nodes.Count > 0)
			{
				return;
			}
			advTree1.SelectedNode = node;
			switch (DatabaseCode)
			{
			case 22:
				new TableCostModel().FillTreeFamilySub(advTree1, SourceType, SearchText, node);
				break;
			case 14:
				new TableSpeedFeed().FillTreeFamilySub(advTree1, SourceType, SearchText, node);
				break;
			case 6:
				new TableStandard().FillTreeFamilySub(advTree1, SourceType, SearchText, node);
				break;
			}
		}

		/// <summary>
		/// Single-select mode records the node Name, while multi-select mode records each node
		/// Text. In multi-select mode, SelectedItem is set only when exactly one node is chosen;
		/// three selected nodes give a three-entry list and an empty SelectedItem.
		/// </summary>
		private void SetSelected()
		{
			SelectedItem = string.Empty;
			SelectedItemList.Clear();
			if (!MultiSelect)
			{
				if (SelectedNode != null)
				{
					Node selectedNode = SelectedNode;
					SelectedItem = selectedNode.Name;
					SelectedItemList.Add(selectedNode.Name);
				}
				return;
			}
			if (SelectedNodes.Count == 0)
			{
				return;
			}
			NodeCollection selectedNodes = SelectedNodes;
			Cursor.Current = Cursors.WaitCursor;
			foreach (Node item in selectedNodes)
			{
				SelectedItemList.Add(item.Text);
			}
			if (SelectedItemList.Count == 1)
			{
				SelectedItem = SelectedItemList[0];
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the tree with five columns. The fourth and fifth columns are created hidden, and
		/// DisplayColumns only ever adjusts the first three.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.advTree1 = new DevComponents.AdvTree.AdvTree();
			this.tableHeader1 = new DevComponents.AdvTree.ColumnHeader();
			this.tableHeader2 = new DevComponents.AdvTree.ColumnHeader();
			this.tableHeader3 = new DevComponents.AdvTree.ColumnHeader();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.tableHeader4 = new DevComponents.AdvTree.ColumnHeader();
			this.tableHeader5 = new DevComponents.AdvTree.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
			this.SuspendLayout();
			// advTree1
			this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTree1.AllowDrop = true;
			this.advTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.advTree1.BackColor = System.Drawing.SystemColors.Window;
			this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
			this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTree1.Columns.Add(this.tableHeader1);
			this.advTree1.Columns.Add(this.tableHeader2);
			this.advTree1.Columns.Add(this.tableHeader3);
			this.advTree1.Columns.Add(this.tableHeader4);
			this.advTree1.Columns.Add(this.tableHeader5);
			this.advTree1.DragDropEnabled = false;
			this.advTree1.DragDropNodeCopyEnabled = false;
			this.advTree1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.advTree1.Location = new System.Drawing.Point(0, 0);
			this.advTree1.Name = "advTree1";
			this.advTree1.NodesConnector = this.nodeConnector1;
			this.advTree1.NodeStyle = this.elementStyle1;
			this.advTree1.PathSeparator = ";";
			this.advTree1.SelectionFocusAware = false;
			this.advTree1.Size = new System.Drawing.Size(465, 345);
			this.advTree1.Styles.Add(this.elementStyle1);
			this.advTree1.TabIndex = 0;
			this.advTree1.Text = "advTree1";
			this.advTree1.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTree1_BeforeExpand);
			this.advTree1.SelectionChanged += new System.EventHandler(this.advTree1_SelectionChanged);
			this.advTree1.DoubleClick += new System.EventHandler(this.advTree1_DoubleClick);
			// tableHeader1
			this.tableHeader1.Name = "tableHeader1";
			this.tableHeader1.SortingEnabled = false;
			this.tableHeader1.Width.Absolute = 150;
			this.tableHeader1.Width.AutoSize = true;
			this.tableHeader1.Width.AutoSizeMinHeader = true;
			// tableHeader2
			this.tableHeader2.Name = "tableHeader2";
			this.tableHeader2.SortingEnabled = false;
			this.tableHeader2.Width.Absolute = 150;
			this.tableHeader2.Width.AutoSize = true;
			this.tableHeader2.Width.AutoSizeMinHeader = true;
			// tableHeader3
			this.tableHeader3.Name = "tableHeader3";
			this.tableHeader3.SortingEnabled = false;
			this.tableHeader3.Width.Absolute = 150;
			this.tableHeader3.Width.AutoSize = true;
			this.tableHeader3.Width.AutoSizeMinHeader = true;
			// nodeConnector1
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// elementStyle1
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// styleManager1
			this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
			this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
			// tableHeader4
			this.tableHeader4.Name = "tableHeader4";
			this.tableHeader4.Text = "Hidden";
			this.tableHeader4.Visible = false;
			this.tableHeader4.Width.Absolute = 150;
			// tableHeader5
			this.tableHeader5.Name = "tableHeader5";
			this.tableHeader5.Text = "Hidden";
			this.tableHeader5.Visible = false;
			this.tableHeader5.Width.Absolute = 150;
			// DatabaseTable
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.advTree1);
			this.Name = "DatabaseTable";
			this.Size = new System.Drawing.Size(465, 345);
			this.Load += new System.EventHandler(this.DatabaseTable_Load);
			((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
