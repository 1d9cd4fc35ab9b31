using System;

// Names and values that RaldaRa's files use and no other file defines.

namespace RaldaRa
{
    /// <summary>Template editor part and feature type codes.</summary>
    public static class Common
    {
        public enum FeatureType { None = 0 }

        public enum PartType { Part_Num = 0 }
    }

    /// <summary>Columns of the PartDetail and tblPart tables, and of the cost model table.</summary>
    public static class DataNames
    {
        public const string PartNumberColumn = "PartNumber";
        public const string AlternateKeyColumn = "AlternateKey";
        public const string VersionColumn = "Version";
        public const string StateColumn = "State";
        public const string RouteColumn = "Route";
        public const string OperationColumn = "OperationNumber";
        public const string DetailNumberColumn = "DetailNumber";
        public const string ModelNameColumn = "DetailText";
        public const string Unit = "DefaultUnit";
        public const string DataNoteColumn = "DataNote";
    }

    /// <summary>The table the part detail cost model panel looks a model name up in: the model's lines, whose ModelName is the model's name.</summary>
    public static class Tables
    {
        public const string PartModel = JalviNor.Table.CostModelDetailTableName;
    }

    /// <summary>Cost model table editor: title, table and field names, cost format.</summary>
    public static class MTModel
    {
        public const string TableTitle = "Cost Model Table";
        public const string TableCostModelName = JalviNor.Constants.TableTables;
        public const string FieldTableName = JalviNor.Constants.FieldTableName;
        public const string StartCosts = "#,##0.00##";
    }

    public static class ModelConstants
    {
        public const string OutputTotalProcessingTimeSec = "TotalProcessingTimeSec";
    }

    public static class NumericFunctions
    {
        /// <summary>The alternate key of a part that has none.</summary>
        public const string AlternateKey = "#";
    }

    public static class Global
    {
        public const string CurrentUser = "";
    }

    public static class Workspace
    {
        public const string Blank = "#";
    }

    public static class DBConstants
    {
        public const string TableParts = "tblPart";
    }
}

namespace RaldaRa.Part
{
    public static class Product
    {
        /// <summary>Bearing part types; the repo names no code for them, so these lie outside the
        /// mill/turn/sheet-metal codes.</summary>
        public enum EnumPartType { BearingGB = 10, BearingNGB = 11 }
    }
}

namespace JalviNor
{
    /// <summary>Speed/feed table names that MaterialControl looks an entry up in.</summary>
    public static class ConstantFileName
    {
        public const string DATABASE_TYPE = myConstants.DATABASE_TABLE_CUTTERS;
        public const string PATH_SPEEDFEED = myConstants.DATABASE_TABLE_POWER_DRILL;
    }

    public static class ConstantDirectory
    {
        public const string DIRECTORY_SPEEDFEED = "ItemName";
    }
}
