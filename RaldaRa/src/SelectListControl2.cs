/*
 * A user control that shows a table as a tree with up to three columns and reports which row the
 * user picks. Callers set the table, key and column properties before the control loads. The Load
 * handler then sizes the columns and fills the tree from TableName or TableNameLibrary, chosen by
 * DataSource. The Data Source menu changes DataSource and refills the tree at once. Clicking
 * Select or double-clicking a row copies the selected node's Name into SelectedItem and then
 * raises ButtonSelect, so subscribers read SelectedItem inside their handler.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using JalviNor;

#nullable disable warnings

namespace RaldaRa;

public partial class SelectListControl2 : UserControl
{
    /// <summary>
    /// Backing delegate for ButtonSelect. It is changed only through the compare-and-swap loops in
    /// the event accessors and invoked by the two selection handlers.
    /// </summary>
    private System.EventHandler ButtonSelectEvent;

    public SelectListControl2()
    {
        InitializeComponent();
        // Starts at 1, which FillTree treats like 0, so TableName is read.
        DataSource = 1;
    }

    public event EventHandler ButtonSelect
    {
        add
        {
            //Attempt the subscribe = see RemoveHandler.
            var buttonEvent = ButtonSelectEvent;
            EventHandler eventHandler;
            // Lock-free subscribe: CompareExchange stores the combined delegate only if the field
            // still holds the snapshot, and it returns what it found. If another thread changed
            // the field in between, the returned value differs from the snapshot and the loop
            // retries with it.
            do
            {
                eventHandler = buttonEvent;
                var eventHnd = (EventHandler)Delegate.Combine(eventHandler, value);
                buttonEvent = Interlocked.CompareExchange(ref ButtonSelectEvent, eventHnd, eventHandler);
            } while (buttonEvent != eventHandler);
        }
        remove
        {
            //Attempt the unsubscribe = because this event, within it's very nature, is likely 
            //to be subscribed to or unsubscribed from by multiple sources at the same time, 
            // we need a threadsafe way of hooking in and out of this event.
            var saveButtonEvent = ButtonSelectEvent;
            EventHandler eventHandler;
            // The same retry loop as add, storing the delegate with value removed.
            do
            {
                eventHandler = (EventHandler)saveButtonEvent;
                var eventHnd = (EventHandler)Delegate.Remove(eventHandler, value);
                saveButtonEvent = Interlocked.CompareExchange(
                    ref ButtonSelectEvent, eventHnd, eventHandler);
            } while (saveButtonEvent != eventHandler);
        }
    }
    public bool ShowDataSource { get; set; }
    public string TableName { get; set; }
    public string TableNameLibrary { get; set; }
    public string TableKey1 { get; set; }
    public string TableKey2 { get; set; }
    public string TableColumn1 { get; set; }
    public string TableColumn2 { get; set; }
    public string TableColumn3 { get; set; }
    /// <summary>
    /// Only 1, 2 or 3 changes the tree's columns; any other value leaves the designer layout with
    /// the column headers hidden.
    /// </summary>
    public int ColumnCount { get; set; }
    public string Column1Name { get; set; }
    public string Column2Name { get; set; }
    public string Column3Name { get; set; }
    public string SelectedItem { get; set; }
    public int DataSource { get; set; }

    /// <summary>
    /// Rows appended by ItemListAdd and emptied by ItemListClear.
    /// </summary>
    private readonly List<ItemList> myItemList = new();
    public void ItemListClear()
    {
        myItemList.Clear();
    }
    public void ItemListAdd(string setColumn1Data, string setColumn2Data, string setColumn3Data)
    {
        myItemList.Add(new ItemList(setColumn1Data, setColumn2Data, setColumn3Data));
    }

    private void InitializeTree()
    {
        // Relative widths add up to 100 and the last visible column stretches to fill. For
        // example, ColumnCount 3 gives widths of 50, 25 and 25.
        if (ColumnCount == 1)
        {
            advTree1.ColumnsVisible = true;
            tableHeader1.Width.Relative = 100;
            tableHeader1.StretchToFill = true;
            tableHeader1.Visible = true;
            tableHeader2.Visible = false;
            tableHeader3.Visible = false;
        }
        else if (ColumnCount == 2)
        {
            advTree1.ColumnsVisible = true;
            tableHeader1.Width.Relative = 50;
            tableHeader2.Width.Relative = 50;
            tableHeader2.StretchToFill = true;
            tableHeader1.Visible = true;
            tableHeader2.Visible = true;
            tableHeader3.Visible = false;
        }
        else if (ColumnCount == 3)
        {
            // initialize tree
            advTree1.ColumnsVisible = true;
            tableHeader1.Width.Relative = 50;
            tableHeader2.Width.Relative = 25;
            tableHeader3.Width.Relative = 25;
            tableHeader3.StretchToFill = true;
            tableHeader1.Visible = true;
            tableHeader2.Visible = true;
            tableHeader3.Visible = true;
        }
    }

    private void FillTree()
    {
        // clear tree
        advTree1.Nodes.Clear();
        var tableName = TableName;
        // Only 2 selects the library table. Every other value, including the 0 the menu sets,
        // uses TableName.
        if (DataSource == 2)
            tableName = TableNameLibrary;
        // fill tree
        var table = new Table();
        // With no table name for the chosen source, the tree stays empty.
        if (!string.IsNullOrEmpty(tableName))
        {
            // Fills advTree1 from the chosen table using the key and column names set on this
            // control.
            table.FillTreeAlpha(advTree1, tableName, TableKey1, TableKey2, TableColumn1, TableColumn2,
                TableColumn3, string.Empty, string.Empty, false);
        }
    }

    private void SelectListControl_Load(object sender, EventArgs e)
    {
        // The stored system style number is cast straight to the eStyle enum.
        styleManager1.ManagerStyle = (eStyle)MyRegistry.SystemStyle;

        // Hides the Data Source menu unless the caller enabled it, in which case DataSource keeps
        // its initial value.
        buttonDataSource.Visible = ShowDataSource;

        // The column layout is set only here at load, so later ColumnCount changes have no effect.
        // FillTree also reruns from the Data Source menu.
        InitializeTree();
        FillTree();
    }

    private void checkDataSourceDatabase_Click(object sender, EventArgs e)
    {
        DataSource = 0;
        FillTree();
    }

    private void checkDataSourceLibrary_Click(object sender, EventArgs e)
    {
        DataSource = 2;
        FillTree();
    }

    private void buttonSelect_Click(object sender, EventArgs e)
    {
        // With nothing selected, the click does nothing and the event is not raised.
        if (advTree1.SelectedNode != null)
        {
            var node = advTree1.SelectedNode;
            // SelectedItem is set before the event is raised so that handlers can read it.
            SelectedItem = node.Name;
            // Handlers receive the clicked button as sender, not this control.
            ButtonSelectEvent?.Invoke(sender, e);
        }
    }

    private void advTree1_DoubleClick(object sender, EventArgs e)
    {
        // Same as the Select button, but with the tree as sender.
        if (advTree1.SelectedNode != null)
        {
            var node = advTree1.SelectedNode;
            SelectedItem = node.Name;
            ButtonSelectEvent?.Invoke(sender, e);
        }
    }

    /// <summary>
    /// One row of up to three column strings, held in myItemList.
    /// </summary>
    private struct ItemList
    {
        public ItemList(string setColumn1Data, string setColumn2Data, string setColumn3Data) : this()
        {
            Column1Data = setColumn1Data;
            Column2Data = setColumn2Data;
            Column3Data = setColumn3Data;
        }
        public string Column1Data { get; set; }
        public string Column2Data { get; set; }
        public string Column3Data { get; set; }
    }
}
