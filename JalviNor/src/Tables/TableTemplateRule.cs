/*
 * Holds one template's rules in myRuleList, loaded from the database for a template, part type and
 * feature type. It can show them in an AdvTree and add, update, renumber or delete them both in
 * storage and in the list. FillArray sets TemplateName and PartType, and SaveData, Add, Update and
 * ChangeRuleIndex later format their statements from those values. RuleList is a struct, so every
 * in-place edit copies an entry, changes the copy and writes it back by index.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;

#nullable enable
namespace JalviNor.Tables;

public class TableTemplateRule
{
    private readonly DatabaseInit databaseInit = new DatabaseInit();
    private readonly List<RuleList> myRuleList = new List<RuleList>();
    private readonly string sqlConnectString;

    public TableTemplateRule()
    {
        sqlConnectString =
            databaseInit.BuildDatabaseConnectionSql(A.EmbeddedStrings.GetString(
                4088));
    }

    public List<RuleList> MyRuleList => myRuleList;

    /// <summary>
    /// Set only by FillArray, from the table name returned by InDatabaseOrLibrary plus a looked-up
    /// suffix.
    /// </summary>
    private string TableName { get; set; }

    public string TemplateName { get; set; }

    public int PartType { get; set; }

    public int FeatureType { get; set; }

    public int RuleIndex { get; set; }

    public string Rules { get; set; }

    /// <summary>
    /// The rule text is escaped and then passed through RemoveNonAscii with two looked-up
    /// arguments. The format arguments are, in order, TemplateName, PartType, FeatureType,
    /// RuleIndex and the cleaned rule text.
    /// </summary>
    public bool SaveData(bool setIsNew)
    {
        string str1 = StringFunctions.ConvertToDoubleQuotes(TemplateName);
        string str2 = StringFunctions.ConvertToDoubleQuotes(Rules);
        string str3 =
            StringFunctions.RemoveNonAscii(str2,
                A.EmbeddedStrings.GetString(152747),
                A.EmbeddedStrings.GetString(89982));
        string str4 = setIsNew
                          ? A.EmbeddedStrings.GetString(152788)
                          : A.EmbeddedStrings.GetString(152915);
        string storeTableSchema =
            string.Format(str4, str1, PartType, FeatureType, RuleIndex, str3);
        if (!new Table().StoreData(
                A.EmbeddedStrings.GetString(153171), string.Empty,
                storeTableSchema))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The FeatureType and RuleIndex properties are overwritten. The statement is issued once per
    /// list entry, and matching entries are renumbered in memory as the loop goes. The first
    /// StoreData failure returns at once and leaves later entries unchanged. An empty list issues
    /// no statement.
    /// </summary>
    public void ChangeRuleIndex(int setFeatureType, int setRuleIndex, int setNewRuleIndex)
    {
        Table table = new Table();
        string str = StringFunctions.ConvertToDoubleQuotes(TemplateName);
        FeatureType = setFeatureType;
        RuleIndex = setRuleIndex;
        for (int index = 0; index < myRuleList.Count; ++index)
        {
            string storeTableSchema = string.Format(
                A.EmbeddedStrings.GetString(153196), str, PartType,
                FeatureType, RuleIndex, setNewRuleIndex);
            if (!table.StoreData(
                    A.EmbeddedStrings.GetString(153171),
                    string.Empty, storeTableSchema))
            {
                return;
            }

            // Copy, modify and write back, because indexing a List of structs returns a copy.
            RuleList myRule = MyRuleList[index];
            if (myRule.FeatureType == setFeatureType && myRule.RuleIndex == setRuleIndex)
            {
                myRule.RuleIndex = setNewRuleIndex;
                MyRuleList[index] = myRule;
            }
        }
    }

    /// <summary>
    /// The list is cleared even when the table lookup fails, so a false return from that lookup
    /// leaves it empty. When setFeatureType is 0, a different format string without a feature type
    /// filter is used.
    /// </summary>
    public bool FillArray(string setTemplateName, int setPartType, int setFeatureType)
    {
        myRuleList.Clear();
        Table table = new Table();
        TableName = table.InDatabaseOrLibrary(
            A.EmbeddedStrings.GetString(69373),
            A.EmbeddedStrings.GetString(147118),
            A.EmbeddedStrings.GetString(147093), setTemplateName,
            true);
        if (string.IsNullOrEmpty(TableName))
        {
            return false;
        }

        TableName += A.EmbeddedStrings.GetString(153454);
        TemplateName = setTemplateName;
        PartType = setPartType;
        FeatureType = setFeatureType;
        string str0 = StringFunctions.ConvertToDoubleQuotes(setTemplateName);
        string str1 = string.Format(
            A.EmbeddedStrings.GetString(153463), TableName,
            str0, setPartType, setFeatureType);
        if (setFeatureType == 0)
        {
            str1 = string.Format(
                A.EmbeddedStrings.GetString(153681), TableName,
                str0, setPartType);
        }

        try
        {
            using SqlConnection connection = new SqlConnection(sqlConnectString);
            using SqlCommand command = new SqlCommand(str1, connection);
            connection.Open();
            using SqlDataReader sqlDataReader = command.ExecuteReader();
            while (sqlDataReader.Read())
            {
                int setFeatureType1 = Convert.ToInt16(sqlDataReader[
                    A.EmbeddedStrings.GetString(141284)]);
                int setRuleIndex = Convert.ToInt16(sqlDataReader[
                    A.EmbeddedStrings.GetString(148890)]);
                string setRules = sqlDataReader[
                    A.EmbeddedStrings.GetString(148909)].ToString();
                // Cleaned with a different third argument from the one SaveData uses when writing.
                setRules = StringFunctions.RemoveNonAscii(setRules,
                    A.EmbeddedStrings.GetString(152747),
                    A.EmbeddedStrings.GetString(50999));
                myRuleList.Add(new RuleList(setFeatureType1, setRuleIndex, setRules));
            }

            return true;
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage(GetType().Name,
                System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
            return false;
        }
    }

    /// <summary>
    /// The list is reloaded only when it is empty, so a list already filled for another template or
    /// part type is reused. The FillArray result is ignored and true is always returned. Only
    /// entries with the requested feature type become nodes, each carrying its rule index as an
    /// extra cell. The first node is selected when any node exists.
    /// </summary>
    public bool FillTree(string setTemplateName, int setPartType, int setFeatureType, AdvTree advTree)
    {
        if (myRuleList.Count == 0)
        {
            FillArray(setTemplateName, setPartType, setFeatureType);
        }

        advTree.Nodes.Clear();
        foreach (var rule in myRuleList)
        {
            if (rule.FeatureType == setFeatureType)
            {
                string str = rule.Rules;
                if (string.IsNullOrEmpty(str))
                {
                    // A looked-up placeholder is shown in place of an empty rule.
                    str =
                        A.EmbeddedStrings.GetString(149806);
                }

                Node node = new Node {
                                Name = str,
                                Text = str
                            };
                node.Cells.Add(new Cell(Convert.ToString(rule.RuleIndex)));
                advTree.Nodes.Add(node);
            }
        }

        if (advTree.Nodes.Count > 0)
        {
            advTree.SelectedIndex = 0;
        }

        return true;
    }

    /// <summary>
    /// A value of -1 means "next free index": the highest RuleIndex among list entries of the same
    /// feature type, plus 1, starting from 0. For example, existing indexes 1 and 3 give 4, and
    /// none gives 1. Only the in-memory list is consulted. On a save failure, -1 is returned and
    /// the list is unchanged, though the properties already hold the new values.
    /// </summary>
    public int Add(int setFeatureType, string setRule, int setRuleIndex = -1)
    {
        if (setRuleIndex == -1)
        {
            int num = 0;
            foreach (var rule in myRuleList)
            {
                if (rule.FeatureType == setFeatureType && rule.RuleIndex > num)
                {
                    num = rule.RuleIndex;
                }
            }

            RuleIndex = num + 1;
        }
        else
        {
            RuleIndex = setRuleIndex;
        }

        FeatureType = setFeatureType;
        Rules = setRule;
        if (!SaveData(true))
        {
            return -1;
        }

        myRuleList.Add(new RuleList(setFeatureType, RuleIndex, Rules));
        return RuleIndex;
    }

    /// <summary>
    /// Only the first matching entry is handled, and no match returns false without touching the
    /// database. The list is updated before SaveData, so if the save fails the list still holds the
    /// new text.
    /// </summary>
    public bool Update(int setFeatureType, int setRuleIndex, string setRule)
    {
        for (int index = 0; index < myRuleList.Count; ++index)
        {
            RuleList ruleList = MyRuleList[index];
            if (ruleList.FeatureType == setFeatureType && ruleList.RuleIndex == setRuleIndex)
            {
                ruleList.Rules = setRule;
                MyRuleList[index] = ruleList;
                FeatureType = setFeatureType;
                RuleIndex = setRuleIndex;
                Rules = setRule;
                if (!SaveData(false))
                {
                    return false;
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The database delete runs first, and the list is pruned only if it succeeds. Every matching
    /// entry is removed.
    /// </summary>
    public bool Delete(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex)
    {
        string str1 = StringFunctions.ConvertToDoubleQuotes(setTemplateName);
        string str2 = string.Format(
            A.EmbeddedStrings.GetString(153855), str1, setPartType,
            setFeatureType, setRuleIndex);
        if (!new Table().DeleteFromDatabase(
                A.EmbeddedStrings.GetString(153171), str2))
        {
            return false;
        }

        // The loop walks backwards so that RemoveAt does not shift entries that are still to be
        // checked.
        for (int index = myRuleList.Count - 1; index >= 0; --index)
        {
            RuleList myRule = myRuleList[index];
            if (myRule.FeatureType == setFeatureType && myRule.RuleIndex == setRuleIndex)
            {
                myRuleList.RemoveAt(index);
            }
        }

        return true;
    }

    public struct RuleList
    {
        public RuleList(int setFeatureType, int setRuleIndex, string setRules)
        {
            // The struct is assigned its default before the auto-property setters are called, so
            // it is fully assigned before they run.
            this = new RuleList();
            FeatureType = setFeatureType;
            RuleIndex = setRuleIndex;
            Rules = setRules;
        }

        public int FeatureType { get; set; }

        public int RuleIndex { get; set; }

        public string Rules { get; set; }
    }
}
