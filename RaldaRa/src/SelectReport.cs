/*
 * A dialog that lists the report definitions matching one report code and opens the chosen one in
 * an external viewer. On load it scans the Report*.ini files in the program's Database folder,
 * parses each into token/value pairs, and keeps those whose Database value equals the code. Their
 * names and descriptions then go to the list control. Parsing fills the shared fileInfo list, so
 * the Find methods read the file parsed last and must follow ParseFile. Launching reparses the
 * chosen file for its query, fills in the selected item, stores the file and query in MyRegistry
 * and starts ReportViewer.exe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using JalviNor;

namespace RaldaRa;

public partial class SelectReport : Form
{
    private readonly int reportCode;
    private readonly List<FileList> fileList = new();
    private readonly List<FileInformation> fileInfo = new();
    /// <summary>
    /// Text substituted for SELECTED-ITEM in a report query; empty by default.
    /// </summary>
    private readonly string itemSelected = string.Empty;

    public SelectReport(int setReportCode, string setItemSelected = "")
    {
        reportCode = setReportCode;
        itemSelected = setItemSelected;
        InitializeComponent();
    }

    private void SelectReport_Load(object sender, EventArgs e)
    {
        styleManager1.ManagerStyle = (eStyle)MyRegistry.SystemStyle;
        selectListControl1.ColumnCount = 2;
        selectListControl1.Column1Name = @"Report Name";
        selectListControl1.Column2Name = @"Description";
        // FillArray must run first because FillListbox copies from fileList.
        FillArray(reportCode);
        FillListbox();
    }

    private void FillListbox()
    {
        selectListControl1.ItemListClear();
        foreach(var item in fileList)
        {
            // Files with no Report entry get an empty name and are left out of the list.
            if (!string.IsNullOrEmpty(item.Name))
                selectListControl1.ItemListAdd(item.Name, item.Description, item.FileName);
        }
    }

    private int FillArray(int setReportCode)
    {
        fileList.Clear();

        var databasePath = Path.Combine(MyRegistry.GetPathProgram(false), @"Database");
        // A missing folder yields an empty list rather than an exception.
        if (!Directory.Exists(databasePath))
            return 0;
        // Only files matching Report*.ini directly in that folder are read, not subfolders.
        var databasePathFiles = Directory.GetFiles(databasePath, @"Report*.ini");

        foreach(var fileName in databasePathFiles)
        {
            if (ParseFile(fileName))
            {
                var fname = FindReportName();
                var description = FindReportDescription();
                // Files without a Database entry count as code 0, so they match only when
                // reportCode is 0.
                if (FindDatabaseCode() == setReportCode)
                {
                    fileList.Add(new FileList
                    {
                        Name = fname,
                        Description = description,
                        FileName = fileName
                    });
                }
            }
        }
        return fileList.Count;
    }

    private bool ParseFile(string fileName)
    {
        // Cleared for each file so that entries from the previous file don't carry over.
        fileInfo.Clear();

        string parseLine;
        using var reader = new StreamReader(fileName);
        while ((parseLine = reader.ReadLine()) != null)
            ParseLine(parseLine);
        // Returns true once every line is read; a file that can't be opened throws instead.
        return true;
    }

    private void ParseLine(string parseText)

    {
        var chars = new[] { '=' };
        var offsetPosition = parseText.IndexOfAny(chars);
        // Splits at the first '=', and lines without one, or starting with one, are skipped. For
        // example, "Query = a=b" gives token "Query" and value "a=b".
        if (offsetPosition > 0)
        {
            var token = parseText.Substring(0, offsetPosition).Trim();
            var value = parseText.Substring(offsetPosition + 1).Trim();
            fileInfo.Add(new FileInformation { Token = token, Value = value });
        }
    }

    private string FindReportName()
    {
        foreach (var item in fileInfo)
        {
            // The comparison is case-insensitive and the first match wins, so a repeated Report
            // key keeps its first value.
            if (string.Compare(item.Token, "Report", StringComparison.OrdinalIgnoreCase) == 0)
                return item.Value;
        }
        return string.Empty;
    }
    private string FindReportDescription()
    {
        foreach (var item in fileInfo)
        {
            if (string.Compare(item.Token, "Description", StringComparison.OrdinalIgnoreCase) == 0)
                return item.Value;
        }
        return string.Empty;
    }
    private int FindDatabaseCode()
    {
        foreach (var item in fileInfo)
        {
            if (string.Compare(item.Token, "Database", StringComparison.OrdinalIgnoreCase) == 0)
                return Convert.ToInt16(item.Value);
        }
        return 0;
    }
    private string FindReportQuery()
    {
        foreach (var item in fileInfo)
        {
            if (string.Compare(item.Token, "Query", StringComparison.OrdinalIgnoreCase) == 0)
                return item.Value;
        }
        return string.Empty;
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        var selectedItem = selectListControl1.SelectedItem;
        // Matches on the exact name; with duplicate names, the first file in fileList is used.
        var filePath = fileList.Find(item => item.Name == selectedItem).FileName;
        LaunchReportViewer(filePath);
    }

    private void LaunchReportViewer(string fileName)
    {
        var setQuery = SetupQuery(fileName);
        var launchProgram = Path.Combine(MyRegistry.GetPathProgram(false), @"Reporting\ReportViewer.exe");
        // For example, Report1.ini becomes Report1.rdlx; every ".ini" in the path is replaced.
        MyRegistry.ReportFileName = fileName.Replace(@".ini", @".rdlx");
        // Both values are set before the viewer process starts.
        MyRegistry.ReportQuery = setQuery;
        try
        {
            // Disposing the Process object releases its handle; the started viewer keeps running.
            using var p = new Process();
            p.StartInfo.FileName = launchProgram;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            p.Start();
        }
        catch (Exception ex)
        {
            // Start failures, such as a missing ReportViewer.exe, are shown in a message rather
            // than thrown.
            ErrorCatch.ShowErrorMessage("Copyright Error", "Error show Report Viewer", ex.Message);
        }
    }


    private string SetupQuery(string reportFileName)
    {
        // Reparses the file, replacing the contents of fileInfo.
        if (!ParseFile(reportFileName))
            return string.Empty;
        var query = FindReportQuery();
        if (string.IsNullOrEmpty(query))
            return string.Empty;
        // The placeholder must appear after index 0; one at the very start is left unchanged.
        // Single quotes are doubled, so O'Brien becomes O''Brien, and every occurrence of the
        // placeholder is replaced.
        if(query.IndexOf(@"SELECTED-ITEM", StringComparison.Ordinal) > 0)
            query = query.Replace("SELECTED-ITEM", (itemSelected ?? string.Empty).Replace("'", "''"));
        return query;
    }
}
