-- Schema of the cost engine's database (JalviNor), MariaDB syntax, loaded by .ci/db.sh into a
-- server with lower_case_table_names=1. Every table and column the engine's SQL names, typed as
-- the code reads them; its stored procedures; the fixed start rows. No test or example data.
-- Columns allow NULL and default to ''/0 so a row stored with some columns reads back whole.

CREATE TABLE `AIM Work Center` (
  `Item Number` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Family` VARCHAR(255) DEFAULT '',
  `Item Name` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Process Code` INT DEFAULT 0,
  `Dept Code` VARCHAR(255) DEFAULT '',
  `Category` VARCHAR(255) DEFAULT '',
  `Operation Type` SMALLINT DEFAULT 0,
  `Accumulate Time` SMALLINT DEFAULT 0,
  `Units` SMALLINT DEFAULT 0,
  `Setups` TINYINT(1) DEFAULT 0,
  `Setup Base` DOUBLE DEFAULT 0,
  `Setup Tool` DOUBLE DEFAULT 0,
  `Efficiency` DOUBLE DEFAULT 0,
  `Allowance` DOUBLE DEFAULT 0,
  `Horsepower Max` DOUBLE DEFAULT 0,
  `RPM Min` DOUBLE DEFAULT 0,
  `RPM Max` DOUBLE DEFAULT 0,
  `Feed Max` DOUBLE DEFAULT 0,
  `Strokes` DOUBLE DEFAULT 0,
  `Punch Time` DOUBLE DEFAULT 0,
  `Punch Capacity` DOUBLE DEFAULT 0,
  `Rapid Traverse` DOUBLE DEFAULT 0,
  `Injection Rate` DOUBLE DEFAULT 0,
  `Tool Change Time` DOUBLE DEFAULT 0,
  `Load Unload Time` DOUBLE DEFAULT 0,
  `Chip 2 Chip Time` DOUBLE DEFAULT 0,
  `Number Spindles` SMALLINT DEFAULT 0,
  `Number Tools` SMALLINT DEFAULT 0,
  `Number Axis` SMALLINT DEFAULT 0,
  `Manufacturer` VARCHAR(255) DEFAULT '',
  `Mfg Model Number` VARCHAR(255) DEFAULT '',
  `Max Tool Length` DOUBLE DEFAULT 0,
  `Max Tool Diameter` DOUBLE DEFAULT 0,
  `Max WorkPiece Weight` DOUBLE DEFAULT 0,
  `Max Table Length` DOUBLE DEFAULT 0,
  `Max Table Width` DOUBLE DEFAULT 0,
  `Source` SMALLINT DEFAULT 0,
  `Average Hours Per Day` DOUBLE DEFAULT 0,
  `Machine Price` DOUBLE DEFAULT 0,
  `Depreciation Years` DOUBLE DEFAULT 0,
  `Number Operators` SMALLINT DEFAULT 0,
  `Operator Type` VARCHAR(255) DEFAULT '',
  `Parent` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL,
  `Date Changed` DATETIME NULL,
  `In Library Flag` TINYINT(1) DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `LineNumber` SMALLINT DEFAULT 0,
  `VariableName` VARCHAR(255) DEFAULT '',
  `Formula` TEXT NULL,
  `TableFieldName` VARCHAR(255) DEFAULT '',
  `LineUsage` VARCHAR(255) DEFAULT '',
  `FieldTableName` VARCHAR(255) DEFAULT '',
  `TableTablesLabel` VARCHAR(255) DEFAULT '',
  `FieldColLabel` VARCHAR(255) DEFAULT '',
  `FieldCol0Title` VARCHAR(255) DEFAULT '',
  `TableTablesRegress` TINYINT(1) DEFAULT 0,
  `TableTablesLock` TINYINT(1) DEFAULT 0,
  `FieldNote` TEXT NULL,
  `FieldDateChanged` DATETIME NULL,
  `FeatureType` SMALLINT DEFAULT 0,
  `RuleIndex` SMALLINT DEFAULT 0,
  `Method` SMALLINT DEFAULT 0,
  `OperationIndex` SMALLINT DEFAULT 0,
  `DetailIndex` SMALLINT DEFAULT 0,
  `ProcessCode` SMALLINT DEFAULT 0,
  `DetailCode` SMALLINT DEFAULT 0,
  `TemplateName` VARCHAR(255) DEFAULT '',
  `PartType` INT DEFAULT 0,
  `WorkCenterNumber` VARCHAR(255) DEFAULT '',
  `Level` INT DEFAULT 0,
  `Post_Process` VARCHAR(255) DEFAULT '',
  `Valid` TINYINT(1) DEFAULT 0
);

CREATE TABLE `BOMCoC` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `StandardName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `UsesDefault` DOUBLE DEFAULT 0,
  `UsesType` SMALLINT DEFAULT 0,
  `TimeValue` DOUBLE DEFAULT 0,
  `TimeUnit` SMALLINT DEFAULT 0,
  `AutoSelected` TINYINT(1) DEFAULT 0,
  `DatabaseUpdate` TINYINT(1) DEFAULT 0,
  `DateChanged` DATETIME NULL,
  `Note` TEXT NULL,
  `Router_Workorder` VARCHAR(255) DEFAULT '',
  `Router_` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `COMPANY_TOOL_MATERIAL` (
  `Tool_Material` VARCHAR(255) DEFAULT '',
  `Tool_Material_Name` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `CostModel` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `Code2` VARCHAR(255) DEFAULT '',
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `Description` TEXT NULL,
  `FamilyLevel2` VARCHAR(255) DEFAULT '',
  `ProcessCode` VARCHAR(255) DEFAULT '',
  `Process` VARCHAR(255) DEFAULT '',
  `Units` SMALLINT DEFAULT 0,
  `ShowAsTool` TINYINT(1) DEFAULT 0,
  `LaborType` SMALLINT DEFAULT 0,
  `LaborTimeType` SMALLINT DEFAULT 0,
  `SetupType` SMALLINT DEFAULT 0,
  `Formula` TEXT NULL,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `SplitModel` TINYINT(1) DEFAULT 0,
  `ItemIDCode` INT DEFAULT 0
);

CREATE TABLE `CostModelDetail` (
  `ItemName` VARCHAR(255) DEFAULT '',
  `VariableName` VARCHAR(255) DEFAULT '',
  `LineNumber` SMALLINT DEFAULT 0,
  `Formula` TEXT NULL,
  `LineType` SMALLINT DEFAULT 0,
  `DisplayName` VARCHAR(255) DEFAULT '',
  `ControlType` SMALLINT DEFAULT 0,
  `UnitTime` SMALLINT DEFAULT 0,
  `UnitMeasure` SMALLINT DEFAULT 0,
  `AllowNegative` TINYINT(1) DEFAULT 0,
  `AllowOverride` TINYINT(1) DEFAULT 0,
  `EnableRange` TINYINT(1) DEFAULT 0,
  `RangeMin` DOUBLE DEFAULT 0,
  `RangeMax` DOUBLE DEFAULT 0,
  `Precision` SMALLINT DEFAULT 0,
  `DisplayRule` TEXT NULL,
  `Note` TEXT NULL,
  `ItemIDCode` INT DEFAULT 0,
  `ModelName` VARCHAR(255) DEFAULT (`ItemName`)
);

CREATE TABLE `CostModelSplit` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `CostModelDetailLink` (
  `ItemName` VARCHAR(255) DEFAULT '',
  `LineNumber` INT DEFAULT 0,
  `VariableName` VARCHAR(255) DEFAULT '',
  `TableFieldName` VARCHAR(255) DEFAULT '',
  `LineUsage` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `CostModelTable` (
  `Number` VARCHAR(255) DEFAULT '',
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `RowLabel` VARCHAR(255) DEFAULT '',
  `ColumnLabel` VARCHAR(255) DEFAULT '',
  `Column0Title` VARCHAR(255) DEFAULT '',
  `IsRegression` TINYINT(1) DEFAULT 0,
  `LockValues` TINYINT(1) DEFAULT 0,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `CostModelTableGrid` (
  `TableName` VARCHAR(255) DEFAULT '',
  `ColumnTitle` VARCHAR(255) DEFAULT '',
  `RowTitle` VARCHAR(255) DEFAULT '',
  `ElementValue` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Customer` (
  `Number` VARCHAR(255) DEFAULT '',
  `Name` VARCHAR(255) DEFAULT '',
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `CustomFieldList` (
  `DataType` INT DEFAULT 0,
  `FieldName` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `CustomFields` (
  `DataType` INT DEFAULT 0,
  `FieldName` VARCHAR(255) DEFAULT '',
  `SortIndex` INT DEFAULT 0,
  `FieldType` SMALLINT DEFAULT 0,
  `IsRequired` TINYINT DEFAULT 0,
  `FieldLength` SMALLINT DEFAULT 0
);

CREATE TABLE `Cutters` (
  `Family` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Unit` SMALLINT DEFAULT 0,
  `Density` DOUBLE DEFAULT 0,
  `SpecificGravity` DOUBLE DEFAULT 0,
  `MeltTemp` DOUBLE DEFAULT 0,
  `ThermDifus` DOUBLE DEFAULT 0,
  `Machinability` DOUBLE DEFAULT 0,
  `Markup` DOUBLE DEFAULT 0,
  `PowerDrill` DOUBLE DEFAULT 0,
  `PowerMill` DOUBLE DEFAULT 0,
  `PowerTurn` DOUBLE DEFAULT 0,
  `Parent` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `ItemName` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `DatabaseCode` (
  `Description` TEXT NULL,
  `DatabaseCode` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `DatabaseLog` (
  `UserName` VARCHAR(255) DEFAULT '',
  `TransactionType` INT DEFAULT 0,
  `Item1` VARCHAR(255) DEFAULT '',
  `Item2` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `DatabaseName` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `DbLibTableExportScript` (
  `ScriptName` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Version` INT DEFAULT 0,
  `Description` TEXT NULL,
  `DataType` INT DEFAULT 0,
  `TypeOutput` INT DEFAULT 0,
  `PathOutput` VARCHAR(255) DEFAULT '',
  `Delimiter` INT DEFAULT 0,
  `Qty` INT DEFAULT 0,
  `QtyForceDelivery` TINYINT(1) DEFAULT 0,
  `OptOverwrite` INT DEFAULT 0,
  `LibType` INT DEFAULT 0,
  `Note` TEXT NULL,
  `ChangeNote` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `InLibrary` TINYINT(1) DEFAULT 0
);

CREATE TABLE `dbo` (
  `Router_` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `tblWorkCenter` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `DbTableExportScript` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ScriptName` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `Description` TEXT NULL,
  `DataType` INT DEFAULT 0,
  `TypeOutput` INT DEFAULT 0,
  `PathOutput` VARCHAR(255) DEFAULT '',
  `Delimiter` INT DEFAULT 0,
  `Qty` INT DEFAULT 0,
  `QtyForceDelivery` TINYINT(1) DEFAULT 0,
  `OptOverwrite` INT DEFAULT 0,
  `LibType` INT DEFAULT 0,
  `Note` TEXT NULL,
  `ChangeNote` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `InLibrary` TINYINT(1) DEFAULT 0
);

CREATE TABLE `DbTableExportScriptDetail` (
  `ScriptName` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `LineOrder` INT DEFAULT 0,
  `TokenClass` VARCHAR(255) DEFAULT '',
  `TokenName` VARCHAR(255) DEFAULT '',
  `DataType` INT DEFAULT 0,
  `CellLocation` VARCHAR(255) DEFAULT '',
  `Parm1` VARCHAR(255) DEFAULT '',
  `Parm2` VARCHAR(255) DEFAULT '',
  `Parm3` VARCHAR(255) DEFAULT '',
  `Parm4` VARCHAR(255) DEFAULT '',
  `Parm5` VARCHAR(255) DEFAULT '',
  `ExportConvert` TINYINT(1) DEFAULT 0,
  `DelimiterFlag` TINYINT(1) DEFAULT 0,
  `QuoteFlag` TINYINT(1) DEFAULT 0,
  `Note` TEXT NULL,
  `TokenType` INT DEFAULT 0
);

CREATE TABLE `DetailModels` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `OperationNumber` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0
);

CREATE TABLE `Device` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ModelName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `device_company_policy` (
  `family` VARCHAR(255) DEFAULT '',
  `SortIndex` INT DEFAULT 0,
  `ValueName` VARCHAR(255) DEFAULT '',
  `ItemType` VARCHAR(255) DEFAULT '',
  `SavedValue` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL
);

CREATE TABLE `EngineeringPartMaterial` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0
);

CREATE TABLE `EngineeringPartOperation` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0
);

CREATE TABLE `ExportScript` (
  `Code3` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `FEStandard` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `FEID` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `TimeStandard` DOUBLE DEFAULT 0,
  `TimeUnit` SMALLINT DEFAULT 0,
  `DefaultValue` DOUBLE DEFAULT 0,
  `TimeOrDistance` SMALLINT DEFAULT 0,
  `Notes` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `FileExportTokens` (
  `VariableClass` VARCHAR(255) DEFAULT '',
  `DisplayOrder` SMALLINT DEFAULT 0,
  `VariableName` VARCHAR(255) DEFAULT '',
  `VariableType` SMALLINT DEFAULT 0,
  `OutputType` SMALLINT DEFAULT 0,
  `VariableSize` SMALLINT DEFAULT 0,
  `TokenCategory` SMALLINT DEFAULT 0,
  `Note` TEXT NULL
);

CREATE TABLE `Fixed_FeaturePartType` (
  `proper_name` VARCHAR(255) DEFAULT '',
  `Code` SMALLINT DEFAULT 0,
  `Part_Type_Description` TEXT NULL,
  `Show_Faces` TINYINT(1) DEFAULT 0
);

CREATE TABLE `Fixed_FeatureVariable` (
  `FeatureType` SMALLINT DEFAULT 0,
  `PartType` INT DEFAULT 0,
  `Code` INT DEFAULT 0,
  `Name` VARCHAR(255) DEFAULT '',
  `UnitMeasure` SMALLINT DEFAULT 0
);

CREATE TABLE `Fixed_FeatureVariable_User` (
  `PartType` INT DEFAULT 0,
  `Code` INT DEFAULT 0,
  `FeatureType` SMALLINT DEFAULT 0,
  `Name` VARCHAR(255) DEFAULT '',
  `UnitMeasure` SMALLINT DEFAULT 0,
  `Lookup_Only` TINYINT(1) DEFAULT 0
);

CREATE TABLE `Fixed_Reports` (
  `Code` INT DEFAULT 0,
  `Source` SMALLINT DEFAULT 0,
  `Name` VARCHAR(255) DEFAULT '',
  `Type` SMALLINT DEFAULT 0,
  `Description` TEXT NULL,
  `Is_Item_Selected` TINYINT(1) DEFAULT 0,
  `History` TINYINT(1) DEFAULT 0,
  `Export_Script` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Fixed_Reports_History` (
  `Code` INT DEFAULT 0,
  `Source` SMALLINT DEFAULT 0,
  `Name` VARCHAR(255) DEFAULT '',
  `Type` SMALLINT DEFAULT 0,
  `Description` TEXT NULL,
  `Is_Item_Selected` TINYINT(1) DEFAULT 0,
  `History` TINYINT(1) DEFAULT 0,
  `Export_Script` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Fixed_TemplateDetailMap` (
  `PartType` INT DEFAULT 0,
  `FeatureType` SMALLINT DEFAULT 0,
  `ProcessCode` SMALLINT DEFAULT 0,
  `DetailType` SMALLINT DEFAULT 0,
  `ModelVariable` VARCHAR(255) DEFAULT '',
  `DetailAttribute` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `FixedCostModelTokenParameters` (
  `TokenName` VARCHAR(255) DEFAULT '',
  `ParameterNumber` SMALLINT DEFAULT 0,
  `ParameterName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `FixedCostModelTokens` (
  `TokenName` VARCHAR(255) DEFAULT '',
  `Category` SMALLINT DEFAULT 0,
  `SubCategory` VARCHAR(255) DEFAULT '',
  `TokenFull` VARCHAR(255) DEFAULT '',
  `NumParameters` SMALLINT DEFAULT 0,
  `Note` TEXT NULL
);

CREATE TABLE `FixedFeature` (
  `PartType` INT DEFAULT 0,
  `FeatureType` SMALLINT DEFAULT 0,
  `MethodType1` TINYINT(1) DEFAULT 0,
  `MethodType2` TINYINT(1) DEFAULT 0,
  `DisplayName` VARCHAR(255) DEFAULT '',
  `FeatureName` VARCHAR(255) DEFAULT '',
  `PreProcessStep` SMALLINT DEFAULT 0
);

CREATE TABLE `FunctionList` (
  `Category` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `hsmWorks - Work Center` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Family` VARCHAR(255) DEFAULT '',
  `Item Number` VARCHAR(255) DEFAULT '',
  `Item Name` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Process Code` INT DEFAULT 0,
  `Dept Code` VARCHAR(255) DEFAULT '',
  `Category` VARCHAR(255) DEFAULT '',
  `Operation Type` SMALLINT DEFAULT 0,
  `Accumulate Time` SMALLINT DEFAULT 0,
  `Units` SMALLINT DEFAULT 0,
  `Setups` TINYINT(1) DEFAULT 0,
  `Setup Base` DOUBLE DEFAULT 0,
  `Setup Tool` DOUBLE DEFAULT 0,
  `Efficiency` DOUBLE DEFAULT 0,
  `Allowance` DOUBLE DEFAULT 0,
  `Horsepower Max` DOUBLE DEFAULT 0,
  `RPM Min` DOUBLE DEFAULT 0,
  `RPM Max` DOUBLE DEFAULT 0,
  `Feed Max` DOUBLE DEFAULT 0,
  `Strokes` DOUBLE DEFAULT 0,
  `Punch Time` DOUBLE DEFAULT 0,
  `Punch Capacity` DOUBLE DEFAULT 0,
  `Rapid Traverse` DOUBLE DEFAULT 0,
  `Injection Rate` DOUBLE DEFAULT 0,
  `Tool Change Time` DOUBLE DEFAULT 0,
  `Load Unload Time` DOUBLE DEFAULT 0,
  `Chip 2 Chip Time` DOUBLE DEFAULT 0,
  `Number Spindles` SMALLINT DEFAULT 0,
  `Number Tools` SMALLINT DEFAULT 0,
  `Number Axis` SMALLINT DEFAULT 0,
  `Manufacturer` VARCHAR(255) DEFAULT '',
  `Mfg Model Number` VARCHAR(255) DEFAULT '',
  `Max Tool Length` DOUBLE DEFAULT 0,
  `Max Tool Diameter` DOUBLE DEFAULT 0,
  `Max WorkPiece Weight` DOUBLE DEFAULT 0,
  `Max Table Length` DOUBLE DEFAULT 0,
  `Max Table Width` DOUBLE DEFAULT 0,
  `Source` SMALLINT DEFAULT 0,
  `Average Hours Per Day` DOUBLE DEFAULT 0,
  `Machine Price` DOUBLE DEFAULT 0,
  `Depreciation Years` DOUBLE DEFAULT 0,
  `Number Operators` SMALLINT DEFAULT 0,
  `Operator Type` VARCHAR(255) DEFAULT '',
  `Parent` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL,
  `Date Changed` DATETIME NULL,
  `In Library Flag` TINYINT(1) DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `LineNumber` SMALLINT DEFAULT 0,
  `VariableName` VARCHAR(255) DEFAULT '',
  `Formula` TEXT NULL,
  `TableFieldName` VARCHAR(255) DEFAULT '',
  `LineUsage` VARCHAR(255) DEFAULT '',
  `FieldTableName` VARCHAR(255) DEFAULT '',
  `TableTablesLabel` VARCHAR(255) DEFAULT '',
  `FieldColLabel` VARCHAR(255) DEFAULT '',
  `FieldCol0Title` VARCHAR(255) DEFAULT '',
  `TableTablesRegress` TINYINT(1) DEFAULT 0,
  `TableTablesLock` TINYINT(1) DEFAULT 0,
  `FieldNote` TEXT NULL,
  `FieldDateChanged` DATETIME NULL,
  `FeatureType` SMALLINT DEFAULT 0,
  `RuleIndex` SMALLINT DEFAULT 0,
  `Method` SMALLINT DEFAULT 0,
  `OperationIndex` SMALLINT DEFAULT 0,
  `DetailIndex` SMALLINT DEFAULT 0,
  `ProcessCode` SMALLINT DEFAULT 0,
  `DetailCode` SMALLINT DEFAULT 0,
  `TemplateName` VARCHAR(255) DEFAULT '',
  `PartType` INT DEFAULT 0,
  `WorkCenterNumber` VARCHAR(255) DEFAULT '',
  `Level` INT DEFAULT 0,
  `Post_Process` VARCHAR(255) DEFAULT '',
  `Valid` TINYINT(1) DEFAULT 0
);

CREATE TABLE `ItemMaster` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ItemCode2` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `itemnumber` (
  `materialvendordatabase` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `library` (
  `licensekey1` VARCHAR(255) DEFAULT '',
  `licensekey2` VARCHAR(255) DEFAULT '',
  `licensekey3` VARCHAR(255) DEFAULT '',
  `licensekey4` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `LibraryCostModel` (
  `Code2` VARCHAR(255) DEFAULT '',
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `FamilyLevel2` VARCHAR(255) DEFAULT '',
  `ProcessCode` VARCHAR(255) DEFAULT '',
  `Process` VARCHAR(255) DEFAULT '',
  `Units` SMALLINT DEFAULT 0,
  `ShowAsTool` TINYINT(1) DEFAULT 0,
  `LaborType` SMALLINT DEFAULT 0,
  `LaborTimeType` SMALLINT DEFAULT 0,
  `SetupType` SMALLINT DEFAULT 0,
  `Formula` TEXT NULL,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `SplitModel` TINYINT(1) DEFAULT 0,
  `ItemIDCode` INT DEFAULT 0
);

CREATE TABLE `LibraryCostModelTable` (
  `Number` VARCHAR(255) DEFAULT '',
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `RowLabel` VARCHAR(255) DEFAULT '',
  `ColumnLabel` VARCHAR(255) DEFAULT '',
  `Column0Title` VARCHAR(255) DEFAULT '',
  `IsRegression` TINYINT(1) DEFAULT 0,
  `LockValues` TINYINT(1) DEFAULT 0,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `LibraryCostModelTableGrid` (
  `TableName` VARCHAR(255) DEFAULT '',
  `ColumnTitle` VARCHAR(255) DEFAULT '',
  `RowTitle` VARCHAR(255) DEFAULT '',
  `ElementValue` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `LibraryExportScript` (
  `Code3` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `LibraryFEStandard` (
  `FEID` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `TimeStandard` DOUBLE DEFAULT 0,
  `TimeUnit` SMALLINT DEFAULT 0,
  `DefaultValue` DOUBLE DEFAULT 0,
  `TimeOrDistance` SMALLINT DEFAULT 0,
  `Notes` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `LibraryGageFixture` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `LibraryGageFrequency` (
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `LibraryMaterial` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `LibraryMaterialHandling` (
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `TimeValue` DOUBLE DEFAULT 0,
  `TimeUnit` SMALLINT DEFAULT 0,
  `UsesDefault` DOUBLE DEFAULT 0,
  `UsesType` SMALLINT DEFAULT 0,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `LibrarySpeedFeed` (
  `ItemName` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL
);

CREATE TABLE `LibraryStandard` (
  `FEID` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `LibraryWorkCenter` (
  `Item Number` VARCHAR(255) DEFAULT '',
  `Item Name` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `WorkCenterNumber` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `material` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Part_Number` VARCHAR(255) DEFAULT '',
  `Plant` VARCHAR(255) DEFAULT '',
  `materialvendordatabase` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL
);

CREATE TABLE `Material_Library` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `SpeedFeed` VARCHAR(255) DEFAULT '',
  `MeasureSell` VARCHAR(255) DEFAULT '',
  `Markup%` DOUBLE DEFAULT 0,
  `UnitType` INT DEFAULT 0,
  `Shape` VARCHAR(255) DEFAULT '',
  `Dimension1` DOUBLE DEFAULT 0,
  `Dimension2` DOUBLE DEFAULT 0,
  `Dimension3` DOUBLE DEFAULT 0,
  `Dimension4` DOUBLE DEFAULT 0,
  `Length` DOUBLE DEFAULT 0,
  `Weight` DOUBLE DEFAULT 0,
  `Density` DOUBLE DEFAULT 0,
  `SpecificGravity` DOUBLE DEFAULT 0,
  `CrossSectionalArea` DOUBLE DEFAULT 0,
  `StockWeight` DOUBLE DEFAULT 0,
  `Source` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `ScrapType` VARCHAR(255) DEFAULT '',
  `Surcharge` DOUBLE DEFAULT 0,
  `UseEntireStock` TINYINT(1) DEFAULT 0,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `MaterialHandling` (
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `TimeValue` DOUBLE DEFAULT 0,
  `TimeUnit` SMALLINT DEFAULT 0,
  `UsesDefault` DOUBLE DEFAULT 0,
  `UsesType` SMALLINT DEFAULT 0,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `materialvendordatabase` (
  `itemnumber` VARCHAR(255) DEFAULT '',
  `vendornumber` VARCHAR(255) DEFAULT '',
  `vendorpartnumber` VARCHAR(255) DEFAULT '',
  `preferred` TINYINT(1) DEFAULT 0,
  `leadtimedays` SMALLINT DEFAULT 0,
  `minimumorderquantity` DOUBLE DEFAULT 0,
  `measurebuy` SMALLINT DEFAULT 0,
  `pricevaliduntildate` DATETIME NULL,
  `note` TEXT NULL,
  `minimumlotcharge` DOUBLE DEFAULT 0
);

CREATE TABLE `MaterialVendorPriceList` (
  `ItemCode` VARCHAR(255) DEFAULT '',
  `VendorNumber` VARCHAR(255) DEFAULT '',
  `PlantCode` VARCHAR(255) DEFAULT '',
  `Minimum` DOUBLE DEFAULT 0,
  `Maximum` DOUBLE DEFAULT 0,
  `Price` DOUBLE DEFAULT 0
);

CREATE TABLE `MaterialVendorPriceListItemMaster` (
  `ItemCode` VARCHAR(255) DEFAULT '',
  `VendorNumber` VARCHAR(255) DEFAULT '',
  `PlantCode` VARCHAR(255) DEFAULT '',
  `Minimum` DOUBLE DEFAULT 0,
  `Maximum` DOUBLE DEFAULT 0,
  `Price` DOUBLE DEFAULT 0
);

CREATE TABLE `Model` (
  `ModelName` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `MT_DATA` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `TemplateName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `MTCalc_Tools` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `SpeedFeed` VARCHAR(255) DEFAULT '',
  `MeasureSell` SMALLINT DEFAULT 0,
  `UnitType` SMALLINT DEFAULT 0,
  `Shape` SMALLINT DEFAULT 0,
  `Dimension1` DOUBLE DEFAULT 0,
  `Dimension2` DOUBLE DEFAULT 0,
  `Dimension3` DOUBLE DEFAULT 0,
  `Dimension4` DOUBLE DEFAULT 0,
  `Length` DOUBLE DEFAULT 0,
  `Weight` DOUBLE DEFAULT 0,
  `Density` DOUBLE DEFAULT 0,
  `SpecificGravity` DOUBLE DEFAULT 0,
  `CrossSectionalArea` DOUBLE DEFAULT 0,
  `StockWeight` DOUBLE DEFAULT 0,
  `Source` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `ScrapType` VARCHAR(255) DEFAULT '',
  `Surcharge` DOUBLE DEFAULT 0,
  `UseEntireStock` TINYINT(1) DEFAULT 0,
  `Markup%` DOUBLE DEFAULT 0
);

CREATE TABLE `MTData` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Name` VARCHAR(255) DEFAULT '',
  `State` INT DEFAULT 0,
  `PartTemplate` LONGBLOB NULL,
  `Image` LONGBLOB NULL,
  `PartWC` LONGBLOB NULL,
  `PartTemplates2` LONGBLOB NULL,
  `TabLibraryTemplates2` LONGBLOB NULL,
  `TabLibraryOperation` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `MTDatabaseTables` (
  `TabLibraryOperation` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `MTMaterialScrap` (
  `ItemName` VARCHAR(255) DEFAULT '',
  `Plant` VARCHAR(255) DEFAULT '',
  `ScrapPrice` DOUBLE DEFAULT 0,
  `UnitMeasure` SMALLINT DEFAULT 0
);

CREATE TABLE `MTPartFeatureGlobalVariable` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `VariableName` VARCHAR(255) DEFAULT '',
  `Value` VARCHAR(255) DEFAULT '',
  `UnitMeasure` SMALLINT DEFAULT 0
);

CREATE TABLE `Part` (
  `Number` VARCHAR(255) DEFAULT '',
  `Description&Revision` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Part Detail Feature` (
  `Number` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Name` VARCHAR(255) DEFAULT '',
  `Operation` SMALLINT DEFAULT 0,
  `DetailNumber` SMALLINT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Part Feature` (
  `Number` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Name` VARCHAR(255) DEFAULT '',
  `Type` SMALLINT DEFAULT 0,
  `GroupOrder` SMALLINT DEFAULT 0
);

CREATE TABLE `Part Feature Variable` (
  `Number` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Name` VARCHAR(255) DEFAULT '',
  `Variable` VARCHAR(255) DEFAULT '',
  `Value` VARCHAR(255) DEFAULT '',
  `Type` INT DEFAULT 0,
  `Unit` SMALLINT DEFAULT 0,
  `PMI` TINYINT(1) DEFAULT 0
);

CREATE TABLE `PART_DETAIL` (
  `PART_NUMBER` VARCHAR(255) DEFAULT '',
  `part` VARCHAR(255) DEFAULT '',
  `ALT_KEY` VARCHAR(255) DEFAULT '',
  `VERSION` INT DEFAULT 0,
  `STATE` INT DEFAULT 0,
  `ROUTE` VARCHAR(255) DEFAULT '',
  `OPERATION` INT DEFAULT 0,
  `DETAIL_NUMBER` INT DEFAULT 0,
  `altkey` VARCHAR(255) DEFAULT '',
  `REC_CODE` INT DEFAULT 0,
  `RunTime` DOUBLE DEFAULT 0,
  `ApplyToolChanges` TINYINT(1) DEFAULT 0,
  `RUN_TIME` DOUBLE DEFAULT 0,
  `APPLY_TOOL_CHANGES_TO_SETUPS` DOUBLE DEFAULT 0
);

CREATE TABLE `PART_DETAIL_CHECK_TIME` (
  `PART_NUMBER` VARCHAR(255) DEFAULT '',
  `ALT_KEY` VARCHAR(255) DEFAULT '',
  `VERSION` INT DEFAULT 0,
  `STATE` INT DEFAULT 0,
  `ROUTE` VARCHAR(255) DEFAULT '',
  `OPERATION` INT DEFAULT 0,
  `DETAIL_NUMBER` INT DEFAULT 0,
  `CHECK_TIME_UNITS_PER` VARCHAR(255) DEFAULT '',
  `CHECK_TIME_UNITS_TO_COMPLETE` VARCHAR(255) DEFAULT '',
  `CHECK_TIME_MINUTES_PER` DOUBLE DEFAULT 0
);

CREATE TABLE `part_detail_cost_model` (
  `part_number` VARCHAR(255) DEFAULT '',
  `alternate_key` VARCHAR(255) DEFAULT '',
  `version` SMALLINT DEFAULT 0,
  `route` VARCHAR(255) DEFAULT '',
  `operation` INT DEFAULT 0,
  `detail_number` SMALLINT DEFAULT 0,
  `state` SMALLINT DEFAULT 0,
  `operation_number` SMALLINT DEFAULT 0,
  `item_name` VARCHAR(255) DEFAULT '',
  `model_version` SMALLINT DEFAULT 0,
  `description` TEXT NULL,
  `family` VARCHAR(255) DEFAULT '',
  `process` VARCHAR(255) DEFAULT '',
  `units` SMALLINT DEFAULT 0,
  `show_as_tool` TINYINT(1) DEFAULT 0,
  `labor_type` SMALLINT DEFAULT 0,
  `time_type` SMALLINT DEFAULT 0,
  `setup_type` SMALLINT DEFAULT 0,
  `Formula` TEXT NULL,
  `time_piece` DOUBLE DEFAULT 0,
  `cost_piece` DOUBLE DEFAULT 0,
  `is_tool` TINYINT(1) DEFAULT 0,
  `unit_dimension_database` SMALLINT DEFAULT 0,
  `unit_dimension_part` SMALLINT DEFAULT 0,
  `note` TEXT NULL,
  `date_changed` DATETIME NULL,
  `update_price` TINYINT(1) DEFAULT 0,
  `ALT_KEY` VARCHAR(255) DEFAULT '',
  `LOOP` INT DEFAULT 0,
  `CALCULATION_TIME_TYPE` VARCHAR(255) DEFAULT '',
  `QUANTITY` DOUBLE DEFAULT 0,
  `APPLY_TOOL_CHANGES_TO_SETUPS` DOUBLE DEFAULT 0
);

CREATE TABLE `PART_DETAIL_COST_MODEL_DETAIL` (
  `PROCESS` SMALLINT DEFAULT 0,
  `COST_MODEL_TIME` DOUBLE DEFAULT 0,
  `PART_NUMBER` VARCHAR(255) DEFAULT '',
  `ALT_KEY` VARCHAR(255) DEFAULT '',
  `VERSION` INT DEFAULT 0,
  `STATE` INT DEFAULT 0,
  `ROUTE` VARCHAR(255) DEFAULT '',
  `OPERATION` INT DEFAULT 0,
  `DETAIL_NUMBER` INT DEFAULT 0,
  `LOOP` INT DEFAULT 0
);

CREATE TABLE `Part_Detail_Mill_Pocket` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Part_Material` (
  `Part_Number` VARCHAR(255) DEFAULT '',
  `Alternate_Key` VARCHAR(255) DEFAULT '',
  `Version` SMALLINT DEFAULT 0,
  `State` SMALLINT DEFAULT 0,
  `Detail_Number` SMALLINT DEFAULT 0,
  `Item_Number` VARCHAR(255) DEFAULT '',
  `Item_Name` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Speed_Feed` VARCHAR(255) DEFAULT '',
  `Measure_Sell` SMALLINT DEFAULT 0,
  `Markup` DOUBLE DEFAULT 0,
  `Unit_Type` SMALLINT DEFAULT 0,
  `Shape` SMALLINT DEFAULT 0,
  `Dim_1` DOUBLE DEFAULT 0,
  `Dim_2` DOUBLE DEFAULT 0,
  `Dim_3` DOUBLE DEFAULT 0,
  `Length` DOUBLE DEFAULT 0,
  `Weight` DOUBLE DEFAULT 0,
  `Density` DOUBLE DEFAULT 0,
  `Specific_Gravity` DOUBLE DEFAULT 0,
  `Cross_Sectional_Area` DOUBLE DEFAULT 0,
  `Stock_Weight` DOUBLE DEFAULT 0,
  `Is_Custom` TINYINT(1) DEFAULT 0,
  `Incl_SGA` TINYINT(1) DEFAULT 0,
  `Incl_Profit` TINYINT(1) DEFAULT 0,
  `Entire_Stock` TINYINT(1) DEFAULT 0,
  `Date_Changed_Database` DATETIME NULL,
  `Note` TEXT NULL,
  `Update_Price_Flag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `Part_Material_Array` (
  `Part_Number` VARCHAR(255) DEFAULT '',
  `Alternate_Key` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Detail_Number_Array` SMALLINT DEFAULT 0,
  `Item_Number` VARCHAR(255) DEFAULT '',
  `Speed_Feed` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PartAlternateKey` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PartDetail` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Operation` INT DEFAULT 0,
  `RecordCode` SMALLINT DEFAULT 0,
  `ProcessCode` SMALLINT DEFAULT 0,
  `DetailCode` SMALLINT DEFAULT 0,
  `DetailText` TEXT NULL,
  `DetailDescription` TEXT NULL,
  `DetailTextOverride` VARCHAR(255) DEFAULT '',
  `DetailDescriptionOverride` VARCHAR(255) DEFAULT '',
  `PartCalculateUpdateFlag` TINYINT(1) DEFAULT 0,
  `UserAdded` TINYINT(1) DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `OperationNumber` SMALLINT DEFAULT 0,
  `DetailNumber` SMALLINT DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Uses` DOUBLE DEFAULT 0,
  `UsesType` SMALLINT DEFAULT 0,
  `TimeValue` DOUBLE DEFAULT 0,
  `TimeUnit` SMALLINT DEFAULT 0,
  `TimePiece` DOUBLE DEFAULT 0,
  `CostPiece` DOUBLE DEFAULT 0,
  `AutoSelected` TINYINT(1) DEFAULT 0,
  `DateChanged` DATETIME NULL,
  `OverrideDatabase` TINYINT(1) DEFAULT 0,
  `Note` TEXT NULL,
  `DatabaseCode` SMALLINT DEFAULT (`ProcessCode`) -- the code stored as ProcessCode, under the name the detail editor reads
);

CREATE TABLE `PartDetailCostModelDetail` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `Operation` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `LineType` SMALLINT DEFAULT 0,
  `LineNumber` SMALLINT DEFAULT 0,
  `VariableName` VARCHAR(255) DEFAULT '',
  `DisplayName` VARCHAR(255) DEFAULT '',
  `ControlType` SMALLINT DEFAULT 0,
  `UnitTime` SMALLINT DEFAULT 0,
  `UnitMeasure` SMALLINT DEFAULT 0,
  `Formula` TEXT NULL,
  `AllowNegative` TINYINT(1) DEFAULT 0,
  `AllowOverride` TINYINT(1) DEFAULT 0,
  `EnableRange` TINYINT(1) DEFAULT 0,
  `RangeMin` DOUBLE DEFAULT 0,
  `RangeMax` DOUBLE DEFAULT 0,
  `Precision` SMALLINT DEFAULT 0,
  `DisplayRule` TEXT NULL,
  `UnitLabel` VARCHAR(255) DEFAULT '',
  `IsOverwritten` TINYINT(1) DEFAULT 0,
  `Note` TEXT NULL,
  `OutputValue` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PartDetailMill` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `Operation` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `RecordCode` INT DEFAULT 0,
  `DetailCode` INT DEFAULT 0,
  `ToolMaterial` VARCHAR(255) DEFAULT '',
  `ToolDiameter` DOUBLE DEFAULT 0,
  `Distance` DOUBLE DEFAULT 0,
  `Revolutions` DOUBLE DEFAULT 0,
  `Speed` DOUBLE DEFAULT 0,
  `FeedRate` DOUBLE DEFAULT 0,
  `FeedRateRev` DOUBLE DEFAULT 0,
  `Multiples` DOUBLE DEFAULT 0,
  `TimePiece` DOUBLE DEFAULT 0,
  `IsTool` TINYINT(1) DEFAULT 0,
  `UnitDimension` INT DEFAULT 0,
  `UnitSpeedFeed` INT DEFAULT 0,
  `ToolLife` DOUBLE DEFAULT 0,
  `CostPerEdge` DOUBLE DEFAULT 0,
  `OverrideRevMin` TINYINT(1) DEFAULT 0,
  `OverrideRevMax` TINYINT(1) DEFAULT 0,
  `Note` TEXT NULL
);

CREATE TABLE `PartDetailAssembly` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `Operation` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `RecordCode` SMALLINT DEFAULT 0,
  `DetailCode` SMALLINT DEFAULT 0,
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemNumberExt` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `ItemsPerAssembly` DOUBLE DEFAULT 0,
  `Markup` DOUBLE DEFAULT 0,
  `StockedQuantity` DOUBLE DEFAULT 0,
  `InclSGA` TINYINT(1) DEFAULT 0,
  `InclProfit` TINYINT(1) DEFAULT 0,
  `Plant` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL
);

CREATE TABLE `PartDetailPurchased` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `Operation` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `QuantityPerPart` DOUBLE DEFAULT 0,
  `MeasureSell` VARCHAR(255) DEFAULT '',
  `ItemWeight` DOUBLE DEFAULT 0,
  `ItemWeightUnit` SMALLINT DEFAULT 0,
  `InclSGA` TINYINT(1) DEFAULT 0,
  `InclProfit` TINYINT(1) DEFAULT 0,
  `Note` TEXT NULL,
  `UpdatePriceFlag` TINYINT(1) DEFAULT 0,
  `DateChangedDatabase` DATETIME NULL
);

CREATE TABLE `PartDetailPurchasedPrice` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `Operation` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `Plant` VARCHAR(255) DEFAULT '',
  `RunQuantity` DOUBLE DEFAULT 0,
  `Quantity` DOUBLE DEFAULT 0,
  `ScrapRate` DOUBLE DEFAULT 0,
  `PlantAlt` VARCHAR(255) DEFAULT '',
  `PriceBreak_Minimum` DOUBLE DEFAULT 0,
  `PriceBreak_Maximum` DOUBLE DEFAULT 0,
  `VendorNumber` VARCHAR(255) DEFAULT '',
  `VendorPartNumber` VARCHAR(255) DEFAULT '',
  `LeadDays` SMALLINT DEFAULT 0,
  `MinimumOrder` DOUBLE DEFAULT 0,
  `BuySellFactor` DOUBLE DEFAULT 0,
  `BuyPrice` DOUBLE DEFAULT 0,
  `BuyUnitMeasure` VARCHAR(255) DEFAULT '',
  `SellPriceMeasure` DOUBLE DEFAULT 0,
  `MarkupPercent` DOUBLE DEFAULT 0,
  `MarkupAmount` DOUBLE DEFAULT 0,
  `SellPriceMeasureMarkup` DOUBLE DEFAULT 0,
  `CostPiece` DOUBLE DEFAULT 0,
  `PriceDate` DATETIME NULL,
  `OverrideFlag` SMALLINT DEFAULT 0
);

CREATE TABLE `PartDrillPipeTapDetail_t` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PartDrillTapDetail_t` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PartEngineering` (
  `EngNumber` VARCHAR(255) DEFAULT '',
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0
);

CREATE TABLE `PartGeargearcutHobDetail_t` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PartJoin` (
  `Part` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `PartVersion` INT DEFAULT 0,
  `Status` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PartOperation` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `Operation` INT DEFAULT 0,
  `WorkCenterNumber` VARCHAR(255) DEFAULT '',
  `WorkCenterName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `DeptCode` VARCHAR(255) DEFAULT '',
  `Category` VARCHAR(255) DEFAULT '',
  `OperationType` SMALLINT DEFAULT 0,
  `OperationDescription` TEXT NULL,
  `AccumulateTime` SMALLINT DEFAULT 0,
  `Units` SMALLINT DEFAULT 0,
  `SetupBase` DOUBLE DEFAULT 0,
  `SetupTool` DOUBLE DEFAULT 0,
  `Efficiency` DOUBLE DEFAULT 0,
  `Allowance` DOUBLE DEFAULT 0,
  `HorsepowerMax` DOUBLE DEFAULT 0,
  `RPMMin` DOUBLE DEFAULT 0,
  `RPMMax` DOUBLE DEFAULT 0,
  `FeedMax` DOUBLE DEFAULT 0,
  `Strokes` DOUBLE DEFAULT 0,
  `PunchTime` DOUBLE DEFAULT 0,
  `PunchCapacity` DOUBLE DEFAULT 0,
  `RapidTraverse` DOUBLE DEFAULT 0,
  `InjectionRate` DOUBLE DEFAULT 0,
  `ToolChangeTime` DOUBLE DEFAULT 0,
  `LoadUnloadTime` DOUBLE DEFAULT 0,
  `Chip2ChipTime` DOUBLE DEFAULT 0,
  `NumberSpindles` SMALLINT DEFAULT 0,
  `NumberTools` SMALLINT DEFAULT 0,
  `NumberAxis` SMALLINT DEFAULT 0,
  `Manufacturer` VARCHAR(255) DEFAULT '',
  `MfgModelNumber` VARCHAR(255) DEFAULT '',
  `MaxToolLength` DOUBLE DEFAULT 0,
  `MaxToolDiameter` DOUBLE DEFAULT 0,
  `MaxWorkPieceWeight` DOUBLE DEFAULT 0,
  `MaxTableLength` DOUBLE DEFAULT 0,
  `MaxTableWidth` DOUBLE DEFAULT 0,
  `Source` SMALLINT DEFAULT 0,
  `AverageHoursPerDay` DOUBLE DEFAULT 0,
  `NumberOperators` DOUBLE DEFAULT 0,
  `Note` TEXT NULL,
  `LockFlag` TINYINT(1) DEFAULT 0,
  `OverrideDatabase` TINYINT(1) DEFAULT 0,
  `ScrapRate` DOUBLE DEFAULT 0,
  `MaterialIndex` SMALLINT DEFAULT 0,
  `SpeedFeed` VARCHAR(255) DEFAULT '',
  `UpdatePriceFlag` TINYINT(1) DEFAULT 0,
  `UserAdded` TINYINT(1) DEFAULT 0,
  `DateChanged` DATETIME NULL,
  `Plant` VARCHAR(255) DEFAULT '',
  `SetupRate` DOUBLE DEFAULT 0,
  `LaborRate` DOUBLE DEFAULT 0,
  `BurdenRate` DOUBLE DEFAULT 0,
  `OverrideDefaultRates` TINYINT(1) DEFAULT 0
);

CREATE TABLE `PartRoutes` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` SMALLINT DEFAULT 0,
  `State` SMALLINT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `Plant` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL
);

CREATE TABLE `PartTable` (
  `ItemCode2` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `PartTemplate` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PartTotal` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Plant` VARCHAR(255) DEFAULT '',
  `RunQuantity` DOUBLE DEFAULT 0,
  `Type` SMALLINT DEFAULT 0,
  `Value` DOUBLE DEFAULT 0
);

CREATE TABLE `PartTotalOperDetail` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `Operation` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `Plant` VARCHAR(255) DEFAULT '',
  `RunQuantity` DOUBLE DEFAULT 0,
  `TimeSetup` DOUBLE DEFAULT 0,
  `TimeRun` DOUBLE DEFAULT 0,
  `CostSetup` DOUBLE DEFAULT 0,
  `CostRun` DOUBLE DEFAULT 0,
  `DetailPlant` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PELPartMaterialDetailDim` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` SMALLINT DEFAULT 0,
  `State` SMALLINT DEFAULT 0,
  `DetailNumber` SMALLINT DEFAULT 0,
  `Process` SMALLINT DEFAULT 0,
  `Dimension1` DOUBLE DEFAULT 0,
  `Dimension2` DOUBLE DEFAULT 0,
  `Dimension3` DOUBLE DEFAULT 0,
  `Dimension4` DOUBLE DEFAULT 0,
  `Dimension5` DOUBLE DEFAULT 0,
  `Dimension6` DOUBLE DEFAULT 0,
  `Dimension7` DOUBLE DEFAULT 0,
  `Dimension8` DOUBLE DEFAULT 0,
  `GrainDirection` SMALLINT DEFAULT 0,
  `CrossSectionalArea` DOUBLE DEFAULT 0,
  `WeightPerPiece` DOUBLE DEFAULT 0,
  `NetWeight` DOUBLE DEFAULT 0,
  `PartsPer` DOUBLE DEFAULT 0,
  `RemainingStock` DOUBLE DEFAULT 0,
  `IsBlank` TINYINT(1) DEFAULT 0,
  `BlankWeight` DOUBLE DEFAULT 0,
  `PartsPerBlank` DOUBLE DEFAULT 0,
  `Coverage` DOUBLE DEFAULT 0,
  `Area` DOUBLE DEFAULT 0,
  `SurfaceArea` DOUBLE DEFAULT 0,
  `Volume` DOUBLE DEFAULT 0,
  `CalculationType` SMALLINT DEFAULT 0,
  `UnitDimension` SMALLINT DEFAULT 0,
  `Note` TEXT NULL
);

CREATE TABLE `PELPartMaterialPrice` (
  `Plant` VARCHAR(255) DEFAULT '',
  `RunQuantity` DOUBLE DEFAULT 0,
  `Quantity` DOUBLE DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `ScrapRate` DOUBLE DEFAULT 0,
  `PlantAlt` VARCHAR(255) DEFAULT '',
  `PriceBreak_Min` DOUBLE DEFAULT 0,
  `PriceBreak_Max` DOUBLE DEFAULT 0,
  `VendorNumber` VARCHAR(255) DEFAULT '',
  `VendorPartNumber` VARCHAR(255) DEFAULT '',
  `LeadDays` INT DEFAULT 0,
  `MinimumOrder` DOUBLE DEFAULT 0,
  `BuyPrice` DOUBLE DEFAULT 0,
  `BuyUnitMeasure` VARCHAR(255) DEFAULT '',
  `SellPriceMeasure` DOUBLE DEFAULT 0,
  `MarkupPercent` DOUBLE DEFAULT 0,
  `MarkupAmount` DOUBLE DEFAULT 0,
  `SellPriceMeasureMarkup` DOUBLE DEFAULT 0,
  `CostPiece` DOUBLE DEFAULT 0,
  `PriceDate` DATETIME NULL,
  `OverrideFlag` TINYINT(1) DEFAULT 0,
  `TotalWeight` DOUBLE DEFAULT 0,
  `TotalStock` DOUBLE DEFAULT 0
);

CREATE TABLE `PlantTable` (
  `PlantName` VARCHAR(255) DEFAULT '',
  `PlantCode` VARCHAR(255) DEFAULT '',
  `ShipAddress` TEXT NULL,
  `ShipCity` VARCHAR(255) DEFAULT '',
  `ShipState` VARCHAR(255) DEFAULT '',
  `ShipCountry` VARCHAR(255) DEFAULT '',
  `ShipZip` VARCHAR(255) DEFAULT '',
  `ShipPhone` VARCHAR(255) DEFAULT '',
  `ShipFax` VARCHAR(255) DEFAULT '',
  `BillAddress` TEXT NULL,
  `BillCity` VARCHAR(255) DEFAULT '',
  `BillState` VARCHAR(255) DEFAULT '',
  `BillCountry` VARCHAR(255) DEFAULT '',
  `BillZip` VARCHAR(255) DEFAULT '',
  `BillPhone` VARCHAR(255) DEFAULT '',
  `BillFax` VARCHAR(255) DEFAULT '',
  `IsDefault` INT DEFAULT 0,
  `Currency` VARCHAR(255) DEFAULT '',
  `ProductionHoursPerShift` DOUBLE DEFAULT 0,
  `ProductionDaysPerWeek` DOUBLE DEFAULT 0,
  `ProductionShiftsPerDay` DOUBLE DEFAULT 0,
  `SGA` DOUBLE DEFAULT 0,
  `Profit` DOUBLE DEFAULT 0,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `AlternatePlant` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Description` TEXT NULL
);

CREATE TABLE `PolicyToolMaterial` (
  `ParametersId` INT DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `ItemNumber` INT DEFAULT 0,
  `IsActive` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `PROCESS` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Product Rule` (
  `Product Rule Template` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `Purchased` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Part_number` VARCHAR(255) DEFAULT '',
  `Name` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Measure_sell` SMALLINT DEFAULT 0,
  `Markup` DOUBLE DEFAULT 0,
  `SourceDetail` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL
);

CREATE TABLE `PurchasedVendor` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `VendorNumber` VARCHAR(255) DEFAULT '',
  `VendorPartNumber` VARCHAR(255) DEFAULT '',
  `Preferred` TINYINT(1) DEFAULT 0,
  `LeadDays` SMALLINT DEFAULT 0,
  `MinimumOrder` DOUBLE DEFAULT 0,
  `MeasureBuy` VARCHAR(255) DEFAULT '',
  `MeasureFactor` DOUBLE DEFAULT 0,
  `PriceDate` DATETIME NULL,
  `Note` TEXT NULL
);

CREATE TABLE `PurchasedVendorPrice` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `VendorNumber` VARCHAR(255) DEFAULT '',
  `Plant` VARCHAR(255) DEFAULT '',
  `Price` DOUBLE DEFAULT 0,
  `BreakMinimum` DOUBLE DEFAULT 0,
  `BreakMaximum` DOUBLE DEFAULT 0
);

CREATE TABLE `QuoteHead` (
  `QuoteNumber` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `QuoteItem` (
  `QuoteNumber` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Rbs_UserRole` (
  `Role` VARCHAR(255) DEFAULT '',
  `UserType` INT DEFAULT 0,
  `HidePartsFlag` TINYINT(1) DEFAULT 0,
  `SecurityPart` SMALLINT DEFAULT 0,
  `SecurityQuote` SMALLINT DEFAULT 0,
  `SecurityWorkCenter` SMALLINT DEFAULT 0,
  `SecurityIQBuilder` SMALLINT DEFAULT 0,
  `SecurityStandard` SMALLINT DEFAULT 0,
  `SecurityCustomer` SMALLINT DEFAULT 0,
  `SecurityVendor` SMALLINT DEFAULT 0,
  `SecurityFixture` SMALLINT DEFAULT 0,
  `SecurityGage` SMALLINT DEFAULT 0,
  `SecurityGageFrequency` SMALLINT DEFAULT 0,
  `SecurityMaterialHandling` SMALLINT DEFAULT 0,
  `SecurityMaterialStock` SMALLINT DEFAULT 0,
  `SecurityMaterialSpeedFeed` SMALLINT DEFAULT 0,
  `SecurityPurchased` SMALLINT DEFAULT 0,
  `SecurityService` SMALLINT DEFAULT 0,
  `SecurityNotes` SMALLINT DEFAULT 0,
  `SecurityEngineering` SMALLINT DEFAULT 0,
  `SecurityUtility` SMALLINT DEFAULT 0,
  `SecurityCostModeler` SMALLINT DEFAULT 0,
  `SecurityFeature` SMALLINT DEFAULT 0,
  `SecurityFeatureEstimate` SMALLINT DEFAULT 0,
  `ProgramAccess` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL
);

CREATE TABLE `RECENTFILE` (
  `INDEX` SMALLINT DEFAULT 0,
  `PARTNO` VARCHAR(255) DEFAULT '',
  `ALTERNATEKEY` VARCHAR(255) DEFAULT '',
  `USERNAME` VARCHAR(255) DEFAULT '',
  `DATABASEID` INT DEFAULT 0
);

CREATE TABLE `SEARCHPART` (
  `INDEX` SMALLINT DEFAULT 0,
  `PARTNO` VARCHAR(255) DEFAULT '',
  `ALTERNATEKEY` VARCHAR(255) DEFAULT '',
  `PARTNAME` VARCHAR(255) DEFAULT '',
  `CUSTOMERNO` VARCHAR(255) DEFAULT '',
  `CUSTOMERNAME` VARCHAR(255) DEFAULT '',
  `ASSIGNEDTOUSER` VARCHAR(255) DEFAULT '',
  `DATECREATED` DATETIME NULL,
  `DATECHANGED` DATETIME NULL,
  `DATABASEID` INT DEFAULT 0,
  `USERNAME` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `SEARCHQUOTE` (
  `INDEX` SMALLINT DEFAULT 0,
  `QUOTENO` VARCHAR(255) DEFAULT '',
  `CUSTOMERNO` VARCHAR(255) DEFAULT '',
  `CUSTOMERNAME` VARCHAR(255) DEFAULT '',
  `DATEDUE` DATETIME NULL,
  `DATABASEID` INT DEFAULT 0,
  `USERNAME` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `Security` (
  `RecordId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  `UserName` VARCHAR(255) DEFAULT '',
  `UserPassword` VARCHAR(255) DEFAULT '',
  `FullName` VARCHAR(255) DEFAULT '',
  `UserTitle` VARCHAR(255) DEFAULT '',
  `UserEmail` VARCHAR(255) DEFAULT '',
  `UserPhone` VARCHAR(255) DEFAULT '',
  `UserRole` VARCHAR(255) DEFAULT '',
  `IsCustom` TINYINT(1) DEFAULT 0,
  `UserType` SMALLINT DEFAULT 0,
  `HidePartFlag` TINYINT(1) DEFAULT 0,
  `SecurityPart` SMALLINT DEFAULT 0,
  `SecurityQuote` SMALLINT DEFAULT 0,
  `SecurityWorkCenter` SMALLINT DEFAULT 0,
  `SecurityIqBuild` SMALLINT DEFAULT 0,
  `SecurityStandard` SMALLINT DEFAULT 0,
  `SecurityCustomer` SMALLINT DEFAULT 0,
  `SecurityVendor` SMALLINT DEFAULT 0,
  `SecurityFixture` SMALLINT DEFAULT 0,
  `SecurityGage` SMALLINT DEFAULT 0,
  `SecurityGageFrequency` SMALLINT DEFAULT 0,
  `SecurityMaterialHandling` SMALLINT DEFAULT 0,
  `SecurityMaterialStock` SMALLINT DEFAULT 0,
  `SecurityMaterialSpeedFeed` SMALLINT DEFAULT 0,
  `SecurityPurchased` SMALLINT DEFAULT 0,
  `SecurityService` SMALLINT DEFAULT 0,
  `SecurityNotes` SMALLINT DEFAULT 0,
  `SecurityEngineering` SMALLINT DEFAULT 0,
  `SecurityUtility` SMALLINT DEFAULT 0,
  `SecurityCostModeler` SMALLINT DEFAULT 0,
  `SecurityFeature` SMALLINT DEFAULT 0,
  `SecurityFeatureEstimate` SMALLINT DEFAULT 0,
  `ProgramAccess` SMALLINT DEFAULT 0
);

CREATE TABLE `Service` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `SheetToOperations` (
  `WorkCenter` VARCHAR(255) DEFAULT '',
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0,
  `Route` VARCHAR(255) DEFAULT '',
  `MAIN` TINYINT(1) DEFAULT 0,
  `Operation` INT DEFAULT 0
);

CREATE TABLE `sKey1` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `sKey6` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `SPEED_DETAIL` (
  `Item_Name` VARCHAR(255) DEFAULT '',
  `Process` INT DEFAULT 0,
  `Unit` VARCHAR(255) DEFAULT '',
  `Tool_Material` VARCHAR(255) DEFAULT '',
  `Cut_Type` VARCHAR(255) DEFAULT '',
  `Type` SMALLINT DEFAULT 0,
  `Dimension` DOUBLE DEFAULT 0,
  `Value` DOUBLE DEFAULT 0
);

CREATE TABLE `StrErrorLicenseKey` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `StrInvalidDatabase` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `StrInvalidDigitsLicenseKey` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `StrInvalidLicenseKey` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `StrLicenseDateExpired` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `StrMisMatchDate` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `StrMisMatchLicenseKey` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `StrMisMatchSQLServer` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `StrMisMatchVersion` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `sVersion` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `TableCostModelName` (
  `FieldTableName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `TableFixtures` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Cost` DOUBLE DEFAULT 0,
  `CostType` SMALLINT DEFAULT 0,
  `SetupTime` SMALLINT DEFAULT 0,
  `Note` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `PartVersion` INT DEFAULT 0,
  `PartState` INT DEFAULT 0,
  `PartRoute` VARCHAR(255) DEFAULT '',
  `OperationNumber` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `Quantity` SMALLINT DEFAULT 0
);

CREATE TABLE `TableGageFrequency` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `TimeValue` DOUBLE DEFAULT 0,
  `TimeUnit` SMALLINT DEFAULT 0,
  `DefaultParts` DOUBLE DEFAULT 0,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `TableGageFrequencyLibrary` (
  `ItemName` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `TimeValue` DOUBLE DEFAULT 0,
  `TimeUnit` SMALLINT DEFAULT 0,
  `DefaultParts` DOUBLE DEFAULT 0,
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL
);

CREATE TABLE `TableIQLayoutList` (
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `RowTitle` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `TableQuote` (
  `QuoteNumber` VARCHAR(255) DEFAULT '',
  `State` SMALLINT DEFAULT 0,
  `Lock` TINYINT(1) DEFAULT 0
);

CREATE TABLE `Tables` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `TemplateName` VARCHAR(255) DEFAULT '',
  `Product Rule Template` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `TableTemplate_Rule_Operation` (
  `TemplateName` VARCHAR(255) DEFAULT '',
  `PartType` INT DEFAULT 0,
  `FeatureType` INT DEFAULT 0,
  `RuleIndex` INT DEFAULT 0,
  `Method` INT DEFAULT 0,
  `OperationIndex` INT DEFAULT 0
);

CREATE TABLE `TableTemplate_Rule_Operation_Detail` (
  `ProcessCode` INT DEFAULT 0,
  `DetailCode` INT DEFAULT 0,
  `ItemName` VARCHAR(255) DEFAULT '',
  `IsChecked` TINYINT(1) DEFAULT 0,
  `TemplateName` VARCHAR(255) DEFAULT '',
  `PartType` INT DEFAULT 0,
  `FeatureType` INT DEFAULT 0,
  `RuleIndex` INT DEFAULT 0,
  `Method` INT DEFAULT 0,
  `OperationIndex` INT DEFAULT 0,
  `DetailIndex` INT DEFAULT 0
);

CREATE TABLE `TableUserRoles` (
  `Role` VARCHAR(255) DEFAULT '',
  `UserType` SMALLINT DEFAULT 0,
  `HidePartsFlag` TINYINT(1) DEFAULT 0,
  `SecurityPart` SMALLINT DEFAULT 0,
  `SecurityQuote` SMALLINT DEFAULT 0,
  `SecurityWorkCenter` SMALLINT DEFAULT 0,
  `SecurityIqBuilder` SMALLINT DEFAULT 0,
  `SecurityStandard` SMALLINT DEFAULT 0,
  `SecurityCustomer` SMALLINT DEFAULT 0,
  `SecurityVendor` SMALLINT DEFAULT 0,
  `SecurityFixture` SMALLINT DEFAULT 0,
  `SecurityGage` SMALLINT DEFAULT 0,
  `SecurityGageFrequency` SMALLINT DEFAULT 0,
  `SecurityMaterialHandling` SMALLINT DEFAULT 0,
  `SecurityMaterialStock` SMALLINT DEFAULT 0,
  `SecurityMaterialSpeedFeed` SMALLINT DEFAULT 0,
  `SecurityPurchased` SMALLINT DEFAULT 0,
  `SecurityService` SMALLINT DEFAULT 0,
  `SecurityNotes` SMALLINT DEFAULT 0,
  `SecurityEngineering` SMALLINT DEFAULT 0,
  `SecurityUtility` SMALLINT DEFAULT 0,
  `SecurityCostModeler` SMALLINT DEFAULT 0,
  `SecurityFeature` SMALLINT DEFAULT 0,
  `SecurityFeatureEstimate` SMALLINT DEFAULT 0,
  `ProgramAccess` SMALLINT DEFAULT 0,
  `Note` TEXT NULL
);

CREATE TABLE `TabToolEvaluationDetail` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `tblPart` (
  `partnumber` VARCHAR(255) DEFAULT '',
  `alternatekey` VARCHAR(255) DEFAULT '',
  `partversion` INT DEFAULT 0,
  `partstate` INT DEFAULT 0,
  `RowId` INT DEFAULT 0,
  `Version` SMALLINT DEFAULT 0,
  `State` SMALLINT DEFAULT 0,
  `PartName` VARCHAR(255) DEFAULT '',
  `CustomerNumber` VARCHAR(255) DEFAULT '',
  `JobNumber` VARCHAR(255) DEFAULT '',
  `Revision` VARCHAR(255) DEFAULT '',
  `Drawing` VARCHAR(255) DEFAULT '',
  `Estimator` VARCHAR(255) DEFAULT '',
  `DateCreated` DATE NULL,
  `DateChanged` DATETIME NULL,
  `DateDue` DATETIME NULL,
  `Salesperson` VARCHAR(255) DEFAULT '',
  `ApprovedBy` VARCHAR(255) DEFAULT '',
  `DateApproved` DATETIME NULL,
  `CompletionState` SMALLINT DEFAULT 0,
  `DefaultPlant` VARCHAR(255) DEFAULT '',
  `LockPrice` TINYINT(1) DEFAULT 0,
  `MasterPartFlag` TINYINT(1) DEFAULT 0,
  `HideFlag` TINYINT(1) DEFAULT 0,
  `DefaultUnit` SMALLINT DEFAULT 0,
  `Password` VARCHAR(255) DEFAULT '',
  `PrivatePublicFlag` SMALLINT DEFAULT 0,
  `ChangedBy` VARCHAR(255) DEFAULT '',
  `DefaultView` SMALLINT DEFAULT 0,
  `Note` TEXT NULL,
  `View_Plant` VARCHAR(255) DEFAULT '',
  `View_Quantity` DOUBLE DEFAULT 0,
  `UpdateTotals` TINYINT(1) DEFAULT 0,
  `Model_PartType` SMALLINT DEFAULT 0,
  `Model_PartTypeSub` SMALLINT DEFAULT 0,
  `Model_TemplateName` VARCHAR(255) DEFAULT '',
  `Model_FileName1` VARCHAR(255) DEFAULT '',
  `Model_FileName2` VARCHAR(255) DEFAULT '',
  `HasChanged` TINYINT(1) DEFAULT 0,
  `MaterialIndex_Last` VARCHAR(255) DEFAULT '',
  `integer` VARCHAR(255) DEFAULT '',
  `CustomerName` VARCHAR(255) DEFAULT '',
  `Plant` VARCHAR(255) DEFAULT '',
  `Quantity` DOUBLE DEFAULT 0,
  `RunQuantity` DOUBLE DEFAULT 0,
  `UnitDimensionDatabase` SMALLINT DEFAULT 0,
  `UnitDefault` SMALLINT DEFAULT 0,
  `Unit` SMALLINT DEFAULT 0,
  `WorkCenter` VARCHAR(255) DEFAULT '',
  `PartWeightNet` DOUBLE DEFAULT 0,
  `part_unit` SMALLINT DEFAULT 0
);

-- PartOpen's delete names the part's record Item (by version) and ItemProp (all versions).
CREATE VIEW `Item` AS SELECT `PartNumber`, `AlternateKey`, `Version` AS `VersionNumber` FROM `tblPart`;
CREATE VIEW `ItemProp` AS SELECT `PartNumber`, `AlternateKey` FROM `tblPart`;

CREATE TABLE `tblPartItem` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemNumberExt` VARCHAR(255) DEFAULT '',
  `ItemVersion` INT DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `ItemState` INT DEFAULT 0
);

CREATE TABLE `tblPartQuantity` (
  `partnumber` VARCHAR(255) DEFAULT '',
  `alternatekey` VARCHAR(255) DEFAULT '',
  `partversion` INT DEFAULT 0,
  `partstate` INT DEFAULT 0,
  `plant` VARCHAR(255) DEFAULT '',
  `runquantity` DOUBLE DEFAULT 0,
  `quantity` DOUBLE DEFAULT 0,
  `route` VARCHAR(255) DEFAULT '',
  `scraprate` DOUBLE DEFAULT 0,
  `setups` SMALLINT DEFAULT 0,
  `partmarkup` DOUBLE DEFAULT 0,
  `salescommission` DOUBLE DEFAULT 0,
  `includeonetimecosts` TINYINT(1) DEFAULT 0,
  `learningcurvepercentage` DOUBLE DEFAULT 0,
  `SGA` DOUBLE DEFAULT 0,
  `profit` DOUBLE DEFAULT 0,
  `targetprice` DOUBLE DEFAULT 0,
  `isvisible` TINYINT(1) DEFAULT 0
);

CREATE TABLE `tblWorkCenter` (
  `WorkCenterNumber` VARCHAR(255) DEFAULT '',
  `ProcessCode` SMALLINT DEFAULT 0,
  `DetailCode` SMALLINT DEFAULT 0,
  `ProcessName` VARCHAR(255) DEFAULT '',
  `DetailName` VARCHAR(255) DEFAULT ''
);

-- The models of a work center (the detail list 46): the work center is looked up by `tblWorkCenter`.
CREATE VIEW `Database` AS SELECT w.`Item Number` AS `tblWorkCenter`, w.`InLibraryFlag`, p.*
  FROM `hsmWorks - Work Center` w JOIN `tblWorkCenter` p ON p.`WorkCenterNumber` = w.`Item Number`;

CREATE TABLE `tblWorkCenterRates` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `Plant` VARCHAR(255) DEFAULT '',
  `ShopRate1` DOUBLE DEFAULT 0,
  `ShopRate2` DOUBLE DEFAULT 0,
  `ShopRate3` DOUBLE DEFAULT 0,
  `ShopRate4` DOUBLE DEFAULT 0,
  `ShopRate5` DOUBLE DEFAULT 0,
  `OverrideDefault` TINYINT(1) DEFAULT 0,
  `SetupBase` DOUBLE DEFAULT 0,
  `SetupTool` DOUBLE DEFAULT 0,
  `Allowance` DOUBLE DEFAULT 0,
  `NumberOperators` DOUBLE DEFAULT 0
);

CREATE TABLE `Template` (
  `TemplateName` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `BODY_TEMPLATE` TEXT NULL,
  `PART_TYPE` INT DEFAULT 0
);

-- The template editor's add-as-copy looks the source template up in TPLT.
CREATE VIEW `TPLT` AS SELECT * FROM `Template`;

CREATE TABLE `TemplateFeature` (
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `TemplateName` VARCHAR(255) DEFAULT '',
  `PartType` INT DEFAULT 0,
  `FeatureType` INT DEFAULT 0
);

CREATE TABLE `TemplateMap` (
  `PartType` INT DEFAULT 0,
  `FeatureType` INT DEFAULT 0,
  `ProcessCode` INT DEFAULT 0,
  `DetailCode` INT DEFAULT 0,
  `DetailName` VARCHAR(255) DEFAULT '',
  `RuleIndex` INT DEFAULT 0,
  `Rule` TEXT NULL,
  `Description` TEXT NULL,
  `MachineNumber` VARCHAR(255) DEFAULT '',
  `ProcessName` VARCHAR(255) DEFAULT '',
  `ManualDetailName` VARCHAR(255) DEFAULT '',
  `ManualProcess` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `TemplateName` (
  `TemplateName` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `TemplateType` (
  `TemplateName` VARCHAR(255) DEFAULT '',
  `PartType` INT DEFAULT 0,
  `Face1` VARCHAR(255) DEFAULT '',
  `Face2` VARCHAR(255) DEFAULT '',
  `Face3` VARCHAR(255) DEFAULT '',
  `Face4` VARCHAR(255) DEFAULT '',
  `Face5` VARCHAR(255) DEFAULT '',
  `Face6` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `TemplateVariable` (
  `PartType` SMALLINT DEFAULT 0,
  `FeatureType` SMALLINT DEFAULT 0,
  `_VariableName` VARCHAR(255) DEFAULT '',
  `UnitMeasure` SMALLINT DEFAULT 0,
  `IsPmiVariable` TINYINT(1) DEFAULT 0
);

CREATE TABLE `tmpIsUsed` (
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0
);

CREATE TABLE `To_Part_Total_Operation` (
  `Plant` VARCHAR(255) DEFAULT '',
  `RunQuantity` DOUBLE DEFAULT 0,
  `Operation` INT DEFAULT 0,
  `Type` INT DEFAULT 0,
  `Value` DOUBLE DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0
);

CREATE TABLE `To_Part_Total_Operation_Detail` (
  `Plant` VARCHAR(255) DEFAULT '',
  `RunQuantity` DOUBLE DEFAULT 0,
  `Operation` INT DEFAULT 0,
  `Detail` INT DEFAULT 0,
  `Type` INT DEFAULT 0,
  `Value` DOUBLE DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `State` INT DEFAULT 0
);

CREATE TABLE `TOOL_MATERIAL` (
  `Tool_Material` VARCHAR(255) DEFAULT '',
  `Tool_Material_Name` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `ToolingCore_Materials` (
  `Cost` DOUBLE DEFAULT 0,
  `Material` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `User` (
  `Title` VARCHAR(255) DEFAULT '',
  `UserName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `UserDataLock` (
  `UserName` VARCHAR(255) DEFAULT '',
  `DriveSerialNumber` VARCHAR(255) DEFAULT '',
  `DatabaseCode` VARCHAR(255) DEFAULT '',
  `ItemName1` VARCHAR(255) DEFAULT '',
  `Part` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `PartVersion` INT DEFAULT 0,
  `Status` VARCHAR(255) DEFAULT '',
  `ItemName2` VARCHAR(255) DEFAULT '',
  `TimeStamp` DATETIME DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE `UserLastUsed` (
  `ProgramAccess` VARCHAR(255) DEFAULT '',
  `UserName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `UserLog` (
  `ItemName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `UserPreference` (
  `ProgramAccess` VARCHAR(255) DEFAULT '',
  `UserName` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `UserRoles` (
  `UserRole` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `UserSearch` (
  `SearchName` VARCHAR(255) DEFAULT '',
  `UserName` VARCHAR(255) DEFAULT '',
  `DatabaseType` INT DEFAULT 0,
  `VariableIndex` SMALLINT DEFAULT 0,
  `CustomName` VARCHAR(255) DEFAULT '',
  `Criteria` TEXT NULL,
  `Query` TEXT NULL,
  `SortOrder` INT DEFAULT 0
);

CREATE TABLE `Vendor` (
  `Number` VARCHAR(255) DEFAULT '',
  `Name` VARCHAR(255) DEFAULT '',
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

-- The work centers by number and name (the operation's work center name).
CREATE VIEW `WorkCenter` AS SELECT `Item Number` AS `WorkCenterNumber`, `Item Name` AS `Name`, `Description`, `Family`,
  `Note` AS `Notes`, `InLibraryFlag` FROM `hsmWorks - Work Center`;

CREATE TABLE `WorkCenterAutoAttach` (
  `RecordCode` INT DEFAULT 0,
  `ProcessCode` INT DEFAULT 0,
  `DetailCode` INT DEFAULT 0,
  `DetailText` TEXT NULL,
  `WorkCenterNumber` VARCHAR(255) DEFAULT '',
  `LineNumber` INT DEFAULT 0
);

CREATE TABLE `WorkCenterProcess` (
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `MachineNumber` VARCHAR(255) DEFAULT '',
  `ProcessCode` SMALLINT DEFAULT 0,
  `DetailCode` SMALLINT DEFAULT 0,
  `Description` TEXT NULL
);

CREATE TABLE `LibraryWorkCenterProcess` (
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `MachineNumber` VARCHAR(255) DEFAULT '',
  `ProcessCode` SMALLINT DEFAULT 0,
  `DetailCode` SMALLINT DEFAULT 0,
  `Description` TEXT NULL
);

CREATE TABLE `WorkCenterStandard` (
  `WorkCenterNumber` VARCHAR(255) DEFAULT '',
  `ProcessNumber` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Notes` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

CREATE TABLE `TableFixtureLibrary` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Cost` DOUBLE DEFAULT 0,
  `CostType` SMALLINT DEFAULT 0,
  `SetupTime` SMALLINT DEFAULT 0,
  `Note` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `PartVersion` INT DEFAULT 0,
  `PartState` INT DEFAULT 0,
  `PartRoute` VARCHAR(255) DEFAULT '',
  `OperationNumber` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `Quantity` SMALLINT DEFAULT 0
);

CREATE TABLE `TableGages` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Cost` DOUBLE DEFAULT 0,
  `CostType` SMALLINT DEFAULT 0,
  `SetupTime` SMALLINT DEFAULT 0,
  `Note` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `PartVersion` INT DEFAULT 0,
  `PartState` INT DEFAULT 0,
  `PartRoute` VARCHAR(255) DEFAULT '',
  `OperationNumber` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `Quantity` SMALLINT DEFAULT 0
);

CREATE TABLE `TableGageLibrary` (
  `ItemNumber` VARCHAR(255) DEFAULT '',
  `ItemName` VARCHAR(255) DEFAULT '',
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Cost` DOUBLE DEFAULT 0,
  `CostType` SMALLINT DEFAULT 0,
  `SetupTime` SMALLINT DEFAULT 0,
  `Note` TEXT NULL,
  `InLibraryFlag` TINYINT(1) DEFAULT 0,
  `PartNumber` VARCHAR(255) DEFAULT '',
  `AlternateKey` VARCHAR(255) DEFAULT '',
  `PartVersion` INT DEFAULT 0,
  `PartState` INT DEFAULT 0,
  `PartRoute` VARCHAR(255) DEFAULT '',
  `OperationNumber` INT DEFAULT 0,
  `DetailNumber` INT DEFAULT 0,
  `Quantity` SMALLINT DEFAULT 0
);

CREATE TABLE `DbLibTableExportScriptDetail` (
  `ScriptName` VARCHAR(255) DEFAULT '',
  `Version` INT DEFAULT 0,
  `LineOrder` INT DEFAULT 0,
  `TokenClass` VARCHAR(255) DEFAULT '',
  `TokenName` VARCHAR(255) DEFAULT '',
  `DataType` INT DEFAULT 0,
  `CellLocation` VARCHAR(255) DEFAULT '',
  `Parm1` VARCHAR(255) DEFAULT '',
  `Parm2` VARCHAR(255) DEFAULT '',
  `Parm3` VARCHAR(255) DEFAULT '',
  `Parm4` VARCHAR(255) DEFAULT '',
  `Parm5` VARCHAR(255) DEFAULT '',
  `ExportConvert` TINYINT(1) DEFAULT 0,
  `DelimiterFlag` TINYINT(1) DEFAULT 0,
  `QuoteFlag` TINYINT(1) DEFAULT 0,
  `Note` TEXT NULL,
  `TokenType` INT DEFAULT 0
);

CREATE TABLE `LibraryTemplateMap` (
  `FeatureType` SMALLINT DEFAULT 0,
  `ProcessCode` SMALLINT DEFAULT 0,
  `DetailCode` SMALLINT DEFAULT 0,
  `DetailName` VARCHAR(255) DEFAULT '',
  `RuleIndex` SMALLINT DEFAULT 0,
  `Rule` TEXT NULL,
  `PartType` INT DEFAULT 0,
  `Description` TEXT NULL,
  `MachineNumber` VARCHAR(255) DEFAULT '',
  `ProcessName` VARCHAR(255) DEFAULT '',
  `ManualDetailName` VARCHAR(255) DEFAULT '',
  `ManualProcess` VARCHAR(255) DEFAULT ''
);

CREATE TABLE `LibraryCutters` (
  `Description` TEXT NULL,
  `Family` VARCHAR(255) DEFAULT '',
  `Unit` SMALLINT DEFAULT 0,
  `Density` DOUBLE DEFAULT 0,
  `SpecificGravity` DOUBLE DEFAULT 0,
  `MeltTemp` DOUBLE DEFAULT 0,
  `ThermDifus` DOUBLE DEFAULT 0,
  `Machinability` DOUBLE DEFAULT 0,
  `Markup` DOUBLE DEFAULT 0,
  `PowerDrill` DOUBLE DEFAULT 0,
  `PowerMill` DOUBLE DEFAULT 0,
  `PowerTurn` DOUBLE DEFAULT 0,
  `Parent` VARCHAR(255) DEFAULT '',
  `Note` TEXT NULL,
  `DateChanged` DATETIME NULL,
  `ItemName` VARCHAR(255) DEFAULT '',
  `InLibraryFlag` TINYINT(1) DEFAULT 0
);

-- ---------------------------------------------------------------------------------------------
-- Views the totals queries join through: the parts, and the plant/run-quantity pairs each part
-- is quoted for; the operation arrays are the stored operation totals.
-- ---------------------------------------------------------------------------------------------
CREATE VIEW `To_Part_Number` AS SELECT DISTINCT p.`PartNumber`, p.`AlternateKey` FROM `tblPart` p;
CREATE VIEW `To_Part_Needs_Plant` AS SELECT DISTINCT q.`partnumber` AS `PartNumber`, q.`alternatekey` AS `AlternateKey`,
  q.`partversion` AS `Version`, q.`partstate` AS `State`, q.`plant` AS `Plant`, q.`runquantity` AS `RunQuantity` FROM `tblPartQuantity` q;
CREATE VIEW `To_Part_Operation_Array` AS SELECT `Plant`, `RunQuantity`, 0 AS `Operation`, `Type`, SUM(`Value`) AS `Value`,
  `PartNumber`, `AlternateKey`, `Version`, `State` FROM `To_Part_Total_Operation`
  GROUP BY `PartNumber`, `AlternateKey`, `Version`, `State`, `Plant`, `RunQuantity`, `Type`;
CREATE VIEW `To_Part_Operation_Detail_Array` AS SELECT * FROM `To_Part_Total_Operation_Detail`;

-- ---------------------------------------------------------------------------------------------
-- Images kept in the separate MTData database (DataImage: MTData.dbo.<table>).
-- ---------------------------------------------------------------------------------------------
CREATE DATABASE IF NOT EXISTS `MTData`;
CREATE TABLE `MTData`.`PartTemplate` (`Image` LONGBLOB NULL);
CREATE TABLE `MTData`.`PartWC` (`Name` VARCHAR(255) DEFAULT '', `State` INT DEFAULT 0, `Image` LONGBLOB NULL);
CREATE TABLE `MTData`.`PartTemplates2` (`Name` VARCHAR(255) DEFAULT '', `Image` LONGBLOB NULL);
CREATE TABLE `MTData`.`TabLibraryTemplates2` (`Name` VARCHAR(255) DEFAULT '', `Image` LONGBLOB NULL);
CREATE TABLE `MTData`.`TabLibraryOperation` (`Name` VARCHAR(255) DEFAULT '', `Image` LONGBLOB NULL);
CREATE TABLE `MTData`.`TabLibraryProcess` (`Name` VARCHAR(255) DEFAULT '', `Image` LONGBLOB NULL);

-- ---------------------------------------------------------------------------------------------
-- Fixed rows: the one library row that holds the licence keys (written by TableVersion.WriteKey*,
-- empty until a key is entered).
-- ---------------------------------------------------------------------------------------------
INSERT INTO `library` (`licensekey1`, `licensekey2`, `licensekey3`, `licensekey4`) VALUES ('', '', '', '');

-- ---------------------------------------------------------------------------------------------
-- Stored procedures the engine calls with CommandType.StoredProcedure. Parameter names are the
-- engine's names without '@'. Inside a procedure a bare name means the parameter, so columns are
-- always written with their table alias.
-- ---------------------------------------------------------------------------------------------
DELIMITER //

-- Copies the rows of src matching filter into dst, after applying changes to the copies; rows of
-- dst matching dstFilter are replaced. filter/changes/dstFilter are SQL built with QUOTE(). Columns
-- go by name: a library table may order them otherwise or hold fewer.
CREATE PROCEDURE copy_rows(IN src VARCHAR(64), IN dst VARCHAR(64), IN filter TEXT, IN changes TEXT, IN dstFilter TEXT)
BEGIN
  DECLARE cols TEXT;
  SELECT GROUP_CONCAT('`', d.COLUMN_NAME, '`') INTO cols FROM information_schema.COLUMNS d JOIN information_schema.COLUMNS s
    ON s.TABLE_SCHEMA = d.TABLE_SCHEMA AND s.TABLE_NAME = src AND s.COLUMN_NAME = d.COLUMN_NAME WHERE d.TABLE_SCHEMA = DATABASE() AND d.TABLE_NAME = dst;
  DROP TEMPORARY TABLE IF EXISTS copy_rows_tmp;
  EXECUTE IMMEDIATE CONCAT('CREATE TEMPORARY TABLE copy_rows_tmp LIKE `', dst, '`');
  EXECUTE IMMEDIATE CONCAT('INSERT INTO copy_rows_tmp (', cols, ') SELECT ', cols, ' FROM `', src, '` WHERE ', filter);
  EXECUTE IMMEDIATE CONCAT('UPDATE copy_rows_tmp SET ', changes);
  EXECUTE IMMEDIATE CONCAT('DELETE FROM `', dst, '` WHERE ', dstFilter);
  EXECUTE IMMEDIATE CONCAT('INSERT INTO `', dst, '` SELECT * FROM copy_rows_tmp');
  DROP TEMPORARY TABLE copy_rows_tmp;
END //

-- Copies one item of a database/library table pair to a new key in the database table: copy type
-- 1, or 2 (the browser's library view), takes the item from the library table, type 0 from the
-- database table. The copy gets the given change date and is no library item.
CREATE PROCEDURE copy_item(IN dbTable VARCHAR(64), IN libTable VARCHAR(64), IN keyColumn VARCHAR(64),
  IN copyFrom VARCHAR(255), IN copyTo VARCHAR(255), IN changed DATETIME, IN copyType INT)
BEGIN
  DECLARE changes TEXT DEFAULT CONCAT('`', keyColumn, '` = ', QUOTE(copyTo));
  IF EXISTS (SELECT 1 FROM information_schema.COLUMNS c WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = dbTable AND c.COLUMN_NAME = 'DateChanged') THEN
    SET changes = CONCAT(changes, ', `DateChanged` = ', QUOTE(changed));
  END IF;
  IF EXISTS (SELECT 1 FROM information_schema.COLUMNS c WHERE c.TABLE_SCHEMA = DATABASE() AND c.TABLE_NAME = dbTable AND c.COLUMN_NAME = 'InLibraryFlag') THEN
    SET changes = CONCAT(changes, ', `InLibraryFlag` = 0');
  END IF;
  CALL copy_rows(IF(copyType IN (1, 2) AND libTable IS NOT NULL, libTable, dbTable), dbTable,
    CONCAT('`', keyColumn, '` = ', QUOTE(copyFrom)), changes, CONCAT('`', keyColumn, '` = ', QUOTE(copyTo)));
END //

-- Database/library copies (Copy buttons of the table dialogs).
CREATE PROCEDURE TableFixtureCopy(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN dateChanged DATETIME, IN `type` SMALLINT)
BEGIN CALL copy_item('TableFixtures', 'TableFixtureLibrary', 'ItemNumber', CopyFrom, CopyTo, dateChanged, `type`); END //
CREATE PROCEDURE TableGagesCopy(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN dateChanged DATETIME, IN `type` SMALLINT)
BEGIN CALL copy_item('TableGages', 'TableGageLibrary', 'ItemNumber', CopyFrom, CopyTo, dateChanged, `type`); END //
CREATE PROCEDURE spCopyFE(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN DateChanged DATETIME, IN CopyType SMALLINT)
BEGIN CALL copy_item('FEStandard', 'LibraryFEStandard', 'FEID', CopyFrom, CopyTo, DateChanged, CopyType); END //
CREATE PROCEDURE MTCopyMaterial(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN DateChanged DATETIME, IN CopyType SMALLINT)
BEGIN CALL copy_item('Material_Library', 'LibraryMaterial', 'ItemNumber', CopyFrom, CopyTo, DateChanged, CopyType); END //
CREATE PROCEDURE hsmWorksCopyWorkCenter(IN pCopyFrom VARCHAR(255), IN pCopyTo VARCHAR(255), IN pDateTime DATETIME, IN pCopyType SMALLINT)
BEGIN CALL copy_item('hsmWorks - Work Center', 'AIM Work Center', 'Item Number', pCopyFrom, pCopyTo, pDateTime, pCopyType); END //
CREATE PROCEDURE Template_Copy(IN param_1_sql VARCHAR(255), IN param_2_sql VARCHAR(255), IN date_changed DATETIME, IN copy_type SMALLINT)
BEGIN CALL copy_item('Template', NULL, 'TemplateName', param_1_sql, param_2_sql, date_changed, copy_type); END //
CREATE PROCEDURE procTableCuttersCopy(IN fromName VARCHAR(255), IN toName VARCHAR(255), IN DateChanged DATETIME, IN setCopyType SMALLINT)
BEGIN CALL copy_item('Cutters', 'LibraryCutters', 'ItemName', fromName, toName, DateChanged, setCopyType); END //
CREATE PROCEDURE TableGageFrequencyCopy(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN DateChange DATETIME, IN CopyType SMALLINT)
BEGIN CALL copy_item('TableGageFrequency', 'TableGageFrequencyLibrary', 'ItemName', CopyFrom, CopyTo, DateChange, CopyType); END //
CREATE PROCEDURE CopyPlant(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN TimeProc DATETIME, IN CopyType SMALLINT)
BEGIN CALL copy_item('PlantTable', NULL, 'PlantName', CopyFrom, CopyTo, TimeProc, CopyType); END //
-- A cost model table with its grid cells; a cost model with its lines.
CREATE PROCEDURE CopyMyTable(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN DateChanged DATETIME, IN CopyType SMALLINT)
BEGIN
  CALL copy_item('CostModelTable', 'LibraryCostModelTable', 'Number', CopyFrom, CopyTo, DateChanged, CopyType);
  CALL copy_rows(IF(CopyType IN (1, 2), 'LibraryCostModelTableGrid', 'CostModelTableGrid'), 'CostModelTableGrid',
    CONCAT('`TableName` = ', QUOTE(CopyFrom)), CONCAT('`TableName` = ', QUOTE(CopyTo)), CONCAT('`TableName` = ', QUOTE(CopyTo)));
END //
CREATE PROCEDURE CostModelCopy(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN DateChanged DATETIME, IN CopyType SMALLINT)
BEGIN
  CALL copy_item('CostModel', 'LibraryCostModel', 'ItemName', CopyFrom, CopyTo, DateChanged, CopyType);
  CALL copy_rows('CostModelDetail', 'CostModelDetail', CONCAT('`ItemName` = ', QUOTE(CopyFrom)),
    CONCAT('`ItemName` = ', QUOTE(CopyTo), ', `ModelName` = ', QUOTE(CopyTo)), CONCAT('`ItemName` = ', QUOTE(CopyTo)));
END //
-- Renames a cost model table with its grid cells.
CREATE PROCEDURE RenameMyTable(IN ItemName VARCHAR(255), IN NewItemName VARCHAR(255))
BEGIN
  UPDATE CostModelTable t SET t.Number = NewItemName WHERE t.Number = ItemName;
  UPDATE CostModelTableGrid g SET g.TableName = NewItemName WHERE g.TableName = ItemName;
END //
CREATE PROCEDURE MaterialHandlingCopy(IN CopyFrom VARCHAR(255), IN CopyTo VARCHAR(255), IN DateModified DATETIME, IN CopyType SMALLINT)
BEGIN CALL copy_item('MaterialHandling', 'LibraryMaterialHandling', 'ItemName', CopyFrom, CopyTo, DateModified, CopyType); END //

-- Export scripts: the script head and its detail lines.
CREATE PROCEDURE prTableExportScriptCopy(IN nameFrom VARCHAR(255), IN nameTo VARCHAR(255), IN dateUpdated DATETIME, IN copyType SMALLINT)
BEGIN
  CALL copy_item('DbTableExportScript', 'DbLibTableExportScript', 'ScriptName', nameFrom, nameTo, dateUpdated, copyType);
  CALL copy_rows(IF(copyType IN (1, 2), 'DbLibTableExportScriptDetail', 'DbTableExportScriptDetail'), 'DbTableExportScriptDetail',
    CONCAT('`ScriptName` = ', QUOTE(nameFrom)), CONCAT('`ScriptName` = ', QUOTE(nameTo)), CONCAT('`ScriptName` = ', QUOTE(nameTo)));
END //

-- Parts.
-- Copies the rows of one part table, named by its part number, alternate key and state columns.
CREATE PROCEDURE copy_part_rows(IN tbl VARCHAR(64), IN pn VARCHAR(64), IN ak VARCHAR(64), IN st VARCHAR(64), IN fPartNumber VARCHAR(255),
  IN tPartNumber VARCHAR(255), IN fAlternateKey VARCHAR(255), IN tAlternateKey VARCHAR(255), IN fState INT, IN tState INT)
BEGIN
  CALL copy_rows(tbl, tbl,
    CONCAT('`', pn, '` = ', QUOTE(fPartNumber), ' AND `', ak, '` = ', QUOTE(fAlternateKey), ' AND `', st, '` = ', fState),
    CONCAT('`', pn, '` = ', QUOTE(tPartNumber), ', `', ak, '` = ', QUOTE(tAlternateKey), ', `', st, '` = ', tState),
    CONCAT('`', pn, '` = ', QUOTE(tPartNumber), ' AND `', ak, '` = ', QUOTE(tAlternateKey), ' AND `', st, '` = ', tState));
END //

-- Copies a part to another number, alternate key or state (open: saved state 0 to working state 1;
-- save: back; part copy): tblPart with its operations, details, their cost models and quantities.
CREATE PROCEDURE Copy_tblPart(IN fPartNumber VARCHAR(255), IN tPartNumber VARCHAR(255), IN fAlternateKey VARCHAR(255),
  IN tAlternateKey VARCHAR(255), IN fState INT, IN tState INT)
BEGIN
  CALL copy_part_rows('tblPart', 'PartNumber', 'AlternateKey', 'State', fPartNumber, tPartNumber, fAlternateKey, tAlternateKey, fState, tState);
  CALL copy_part_rows('PartOperation', 'PartNumber', 'AlternateKey', 'State', fPartNumber, tPartNumber, fAlternateKey, tAlternateKey, fState, tState);
  CALL copy_part_rows('PartDetail', 'PartNumber', 'AlternateKey', 'State', fPartNumber, tPartNumber, fAlternateKey, tAlternateKey, fState, tState);
  CALL copy_part_rows('PartDetailCostModelDetail', 'PartNumber', 'AlternateKey', 'State', fPartNumber, tPartNumber, fAlternateKey, tAlternateKey, fState, tState);
  CALL copy_part_rows('part_detail_cost_model', 'part_number', 'alternate_key', 'state', fPartNumber, tPartNumber, fAlternateKey, tAlternateKey, fState, tState);
  CALL copy_part_rows('tblPartQuantity', 'partnumber', 'alternatekey', 'partstate', fPartNumber, tPartNumber, fAlternateKey, tAlternateKey, fState, tState);
END //

CREATE PROCEDURE USP_PartOperationCopy(IN PartNumber VARCHAR(255), IN AlternateKey VARCHAR(255), IN State INT, IN FromOperation INT,
  IN NewPartNumber VARCHAR(255), IN NewAlternateKey VARCHAR(255), IN NewState INT, IN NewOperation INT)
BEGIN
  CALL copy_rows('PartOperation', 'PartOperation',
    CONCAT('`PartNumber` = ', QUOTE(PartNumber), ' AND `AlternateKey` = ', QUOTE(AlternateKey), ' AND `State` = ', State, ' AND `Operation` = ', FromOperation),
    CONCAT('`PartNumber` = ', QUOTE(NewPartNumber), ', `AlternateKey` = ', QUOTE(NewAlternateKey), ', `State` = ', NewState, ', `Operation` = ', NewOperation),
    CONCAT('`PartNumber` = ', QUOTE(NewPartNumber), ' AND `AlternateKey` = ', QUOTE(NewAlternateKey), ' AND `State` = ', NewState, ' AND `Operation` = ', NewOperation));
  CALL copy_rows('PartDetail', 'PartDetail',
    CONCAT('`PartNumber` = ', QUOTE(PartNumber), ' AND `AlternateKey` = ', QUOTE(AlternateKey), ' AND `State` = ', State, ' AND `OperationNumber` = ', FromOperation),
    CONCAT('`PartNumber` = ', QUOTE(NewPartNumber), ', `AlternateKey` = ', QUOTE(NewAlternateKey), ', `State` = ', NewState, ', `OperationNumber` = ', NewOperation),
    CONCAT('`PartNumber` = ', QUOTE(NewPartNumber), ' AND `AlternateKey` = ', QUOTE(NewAlternateKey), ' AND `State` = ', NewState, ' AND `OperationNumber` = ', NewOperation));
END //

CREATE PROCEDURE PartDetail_Copy(IN PartNumberFrom VARCHAR(255), IN AlternateKeyFrom VARCHAR(255), IN StateFrom INT, IN OperationNumberFrom INT,
  IN DetailNumberFrom INT, IN PartNumberTo VARCHAR(255), IN AlternateKeyTo VARCHAR(255), IN StateTo INT, IN OperationNumberTo INT, IN DetailNumberTo INT)
BEGIN
  CALL copy_rows('PartDetail', 'PartDetail',
    CONCAT('`PartNumber` = ', QUOTE(PartNumberFrom), ' AND `AlternateKey` = ', QUOTE(AlternateKeyFrom), ' AND `State` = ', StateFrom,
      ' AND `OperationNumber` = ', OperationNumberFrom, ' AND `DetailNumber` = ', DetailNumberFrom),
    CONCAT('`PartNumber` = ', QUOTE(PartNumberTo), ', `AlternateKey` = ', QUOTE(AlternateKeyTo), ', `State` = ', StateTo,
      ', `OperationNumber` = ', OperationNumberTo, ', `DetailNumber` = ', DetailNumberTo),
    CONCAT('`PartNumber` = ', QUOTE(PartNumberTo), ' AND `AlternateKey` = ', QUOTE(AlternateKeyTo), ' AND `State` = ', StateTo,
      ' AND `OperationNumber` = ', OperationNumberTo, ' AND `DetailNumber` = ', DetailNumberTo));
END //

-- Stores one part detail; detail number 0 takes the next free number, handed back in ReturnValue.
CREATE PROCEDURE PartDetail_Composite(IN PartNumber VARCHAR(255), IN AlternateKey VARCHAR(255), IN Version INT, IN State INT,
  IN Route VARCHAR(255), IN OperationNumber INT, IN DetailNumber INT, IN RecordCode INT, IN ProcessCode INT, IN DetailCode INT,
  IN DetailText VARCHAR(255), IN DetailDescription TEXT, IN DetailTextOverride VARCHAR(255), IN DetailDescriptionOverride TEXT,
  IN PartCalculateUpdateFlag TINYINT(1), IN UserAdded TINYINT(1), OUT ReturnValue SMALLINT)
BEGIN
  SET ReturnValue = DetailNumber;
  IF DetailNumber = 0 THEN
    SELECT COALESCE(MAX(d.DetailNumber), 0) + 1 INTO ReturnValue FROM PartDetail d
    WHERE d.PartNumber = PartNumber AND d.AlternateKey = AlternateKey AND d.Version = Version AND d.State = State
      AND d.Route = Route AND d.OperationNumber = OperationNumber;
  END IF;
  DELETE d FROM PartDetail d WHERE d.PartNumber = PartNumber AND d.AlternateKey = AlternateKey AND d.Version = Version
    AND d.State = State AND d.Route = Route AND d.OperationNumber = OperationNumber AND d.DetailNumber = ReturnValue;
  INSERT INTO PartDetail (PartNumber, AlternateKey, Version, State, Route, OperationNumber, Operation, DetailNumber, RecordCode, ProcessCode,
    DetailCode, DetailText, DetailDescription, DetailTextOverride, DetailDescriptionOverride, PartCalculateUpdateFlag, UserAdded)
  VALUES (PartNumber, AlternateKey, Version, State, Route, OperationNumber, OperationNumber, ReturnValue, RecordCode, ProcessCode,
    DetailCode, DetailText, DetailDescription, DetailTextOverride, DetailDescriptionOverride, PartCalculateUpdateFlag, UserAdded);
END //

CREATE PROCEDURE spInsertPartDetailCostModel(IN part_number VARCHAR(255), IN alternate_key VARCHAR(255), IN version INT, IN state INT,
  IN route VARCHAR(255), IN operation_number INT, IN detail_number INT, IN item_name VARCHAR(255), IN model_version INT,
  IN description TEXT, IN family VARCHAR(255), IN process VARCHAR(255), IN units INT, IN show_as_tool TINYINT(1), IN labor_type INT,
  IN time_type INT, IN setup_type INT, IN time_piece DOUBLE, IN cost_piece DOUBLE, IN is_tool TINYINT(1), IN unit_dimension_database INT,
  IN unit_dimension_part INT, IN note TEXT, IN date_changed DATETIME, IN update_price TINYINT(1))
BEGIN
  DELETE m FROM part_detail_cost_model m WHERE m.part_number = part_number AND m.alternate_key = alternate_key AND m.version = version
    AND m.state = state AND m.route = route AND m.operation = operation_number AND m.detail_number = detail_number;
  INSERT INTO part_detail_cost_model (part_number, alternate_key, version, state, route, operation, operation_number, detail_number,
    item_name, model_version, description, family, process, units, show_as_tool, labor_type, time_type, setup_type, time_piece, cost_piece,
    is_tool, unit_dimension_database, unit_dimension_part, note, date_changed, update_price)
  VALUES (part_number, alternate_key, version, state, route, operation_number, operation_number, detail_number, item_name, model_version,
    description, family, process, units, show_as_tool, labor_type, time_type, setup_type, time_piece, cost_piece, is_tool,
    unit_dimension_database, unit_dimension_part, note, date_changed, update_price);
END //

-- Sets the speed/feed of a part operation from the material of the part.
CREATE PROCEDURE USP_PartOperationSpeedFeed(IN partNumber VARCHAR(255), IN alternateKey VARCHAR(255), IN state VARCHAR(255), IN operation VARCHAR(255))
BEGIN
  UPDATE PartOperation o SET o.SpeedFeed = COALESCE((SELECT m.Speed_Feed FROM Part_Material m WHERE m.Part_Number = partNumber
      AND m.Alternate_Key = alternateKey AND m.State = state ORDER BY m.Detail_Number LIMIT 1), o.SpeedFeed)
  WHERE o.PartNumber = partNumber AND o.AlternateKey = alternateKey AND o.State = state AND o.Operation = operation;
END //

-- Run time per piece of a part detail (RESULTB) and its second value (RESULTA), from PART_DETAIL.
CREATE PROCEDURE CMP_CALC_032(IN PART_NUMBER VARCHAR(50), IN ALT_KEY VARCHAR(50), IN VERSION INT, IN STATE SMALLINT, IN ROUTE VARCHAR(20),
  IN OPERATION INT, IN DETAIL_NUMBER SMALLINT, IN PLANT VARCHAR(50), IN RUN_QTY DOUBLE, IN SET_UP DOUBLE, IN TRAVERSE_RUN DOUBLE,
  IN LABOR_RATE DOUBLE, IN PAR_CALC_SPEED DOUBLE, IN MATERIAL_INDEX DOUBLE, OUT RESULTB DOUBLE, OUT RESULTA DOUBLE)
BEGIN
  SELECT COALESCE(SUM(d.RunTime), 0) INTO RESULTB FROM PART_DETAIL d
  WHERE d.PART_NUMBER = PART_NUMBER AND d.ALT_KEY = ALT_KEY AND d.VERSION = VERSION AND d.STATE = STATE AND d.ROUTE = ROUTE
    AND d.OPERATION = OPERATION AND d.DETAIL_NUMBER = DETAIL_NUMBER;
  SET RESULTA = RESULTB;
END //

-- Part features.
CREATE PROCEDURE PartFeature_Store(IN `Number` VARCHAR(255), IN AlternateKey VARCHAR(255), IN Version INT, IN State SMALLINT,
  IN Name VARCHAR(255), IN `Type` SMALLINT, IN GroupOrder SMALLINT)
BEGIN
  DELETE f FROM `Part Feature` f WHERE f.`Number` = `Number` AND f.AlternateKey = AlternateKey AND f.Version = Version AND f.State = State AND f.Name = Name;
  INSERT INTO `Part Feature` (`Number`, AlternateKey, Version, State, Name, `Type`, GroupOrder) VALUES (`Number`, AlternateKey, Version, State, Name, `Type`, GroupOrder);
END //

CREATE PROCEDURE PartDetailFeature_Store(IN `Number` VARCHAR(255), IN AlternateKey VARCHAR(255), IN Version INT, IN State SMALLINT,
  IN Route VARCHAR(255), IN Operation INT, IN DetailNumber SMALLINT, IN Name VARCHAR(255))
BEGIN
  DELETE f FROM `Part Detail Feature` f WHERE f.`Number` = `Number` AND f.AlternateKey = AlternateKey AND f.Version = Version AND f.State = State
    AND f.Route = Route AND f.Operation = Operation AND f.DetailNumber = DetailNumber AND f.Name = Name;
  INSERT INTO `Part Detail Feature` (`Number`, AlternateKey, Version, State, Route, Operation, DetailNumber, Name)
  VALUES (`Number`, AlternateKey, Version, State, Route, Operation, DetailNumber, Name);
END //

-- Table-valued parameters arrive as a JSON array of rows (see stubs/SqlClient).
CREATE PROCEDURE PartFeatureVariable_Store_Bulk(IN PartFeatureVariableType LONGTEXT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tvp_rows;
  CREATE TEMPORARY TABLE tvp_rows AS SELECT * FROM JSON_TABLE(PartFeatureVariableType, '$[*]' COLUMNS (
    PartNumber VARCHAR(255) PATH '$.PartNumber', AlternateKey VARCHAR(255) PATH '$.AlternateKey', Version INT PATH '$.Version',
    State INT PATH '$.State', FeatureName VARCHAR(255) PATH '$.FeatureName', VariableName VARCHAR(255) PATH '$.VariableName',
    VariableValue VARCHAR(255) PATH '$.VariableValue', VariableType VARCHAR(255) PATH '$.VariableType', UnitMeasure INT PATH '$.UnitMeasure',
    IsPMI TINYINT(1) PATH '$.IsPMI')) j;
  DELETE v FROM `Part Feature Variable` v JOIN tvp_rows r ON v.`Number` = r.PartNumber AND v.AlternateKey = r.AlternateKey
    AND v.Version = r.Version AND v.State = r.State AND v.Name = r.FeatureName AND v.Variable = r.VariableName;
  INSERT INTO `Part Feature Variable` (`Number`, AlternateKey, Version, State, Name, Variable, `Value`, `Type`, Unit, PMI)
  SELECT r.PartNumber, r.AlternateKey, r.Version, r.State, r.FeatureName, r.VariableName, r.VariableValue, r.VariableType, r.UnitMeasure, r.IsPMI FROM tvp_rows r;
  DROP TEMPORARY TABLE tvp_rows;
END //

-- Part totals: each row replaces the stored value of the same part, plant, run quantity and type.
CREATE PROCEDURE spAddPartTotal(IN PartFlowArray LONGTEXT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tvp_rows;
  CREATE TEMPORARY TABLE tvp_rows AS SELECT * FROM JSON_TABLE(PartFlowArray, '$[*]' COLUMNS (
    PartNumber VARCHAR(255) PATH '$.PartNumber', AlternateKey VARCHAR(255) PATH '$.AlternateKey', Version INT PATH '$.Version',
    State INT PATH '$.State', Plant VARCHAR(255) PATH '$.Plant', RunQuantity DOUBLE PATH '$.RunQuantity', `Type` INT PATH '$.Type',
    `Value` DOUBLE PATH '$.Value')) j;
  DELETE t FROM PartTotal t JOIN tvp_rows r ON t.PartNumber = r.PartNumber AND t.AlternateKey = r.AlternateKey AND t.Version = r.Version
    AND t.State = r.State AND t.Plant = r.Plant AND t.RunQuantity = r.RunQuantity AND t.`Type` = r.`Type`;
  INSERT INTO PartTotal (PartNumber, AlternateKey, Version, State, Plant, RunQuantity, `Type`, `Value`)
  SELECT r.PartNumber, r.AlternateKey, r.Version, r.State, r.Plant, r.RunQuantity, r.`Type`, r.`Value` FROM tvp_rows r;
  DROP TEMPORARY TABLE tvp_rows;
END //

CREATE PROCEDURE sp_AddUpdatePartTotalOperationArray(IN tblStaging LONGTEXT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tvp_rows;
  CREATE TEMPORARY TABLE tvp_rows AS SELECT * FROM JSON_TABLE(tblStaging, '$[*]' COLUMNS (
    PartNumber VARCHAR(255) PATH '$.PartNumber', AlternateKey VARCHAR(255) PATH '$.AlternateKey', Version INT PATH '$.Version',
    State INT PATH '$.State', Plant VARCHAR(255) PATH '$.Plant', RunQuantity DOUBLE PATH '$.RunQuantity', Operation INT PATH '$.Operation',
    `Type` INT PATH '$.Type', `Value` DOUBLE PATH '$.Value')) j;
  DELETE t FROM To_Part_Total_Operation t JOIN tvp_rows r ON t.PartNumber = r.PartNumber AND t.AlternateKey = r.AlternateKey
    AND t.Version = r.Version AND t.State = r.State AND t.Plant = r.Plant AND t.RunQuantity = r.RunQuantity AND t.Operation = r.Operation AND t.`Type` = r.`Type`;
  INSERT INTO To_Part_Total_Operation (PartNumber, AlternateKey, Version, State, Plant, RunQuantity, Operation, `Type`, `Value`)
  SELECT r.PartNumber, r.AlternateKey, r.Version, r.State, r.Plant, r.RunQuantity, r.Operation, r.`Type`, r.`Value` FROM tvp_rows r;
  DROP TEMPORARY TABLE tvp_rows;
END //

CREATE PROCEDURE sp_AddUpdatePartTotalOperationDetailArray(IN tblStaging LONGTEXT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tvp_rows;
  CREATE TEMPORARY TABLE tvp_rows AS SELECT * FROM JSON_TABLE(tblStaging, '$[*]' COLUMNS (
    PartNumber VARCHAR(255) PATH '$.PartNumber', AlternateKey VARCHAR(255) PATH '$.AlternateKey', Version INT PATH '$.Version',
    State INT PATH '$.State', Plant VARCHAR(255) PATH '$.Plant', RunQuantity DOUBLE PATH '$.RunQuantity', Operation INT PATH '$.Operation',
    Detail INT PATH '$.DetailNumber', `Type` INT PATH '$.Type', `Value` DOUBLE PATH '$.Value')) j;
  DELETE t FROM To_Part_Total_Operation_Detail t JOIN tvp_rows r ON t.PartNumber = r.PartNumber AND t.AlternateKey = r.AlternateKey
    AND t.Version = r.Version AND t.State = r.State AND t.Plant = r.Plant AND t.RunQuantity = r.RunQuantity AND t.Operation = r.Operation
    AND t.Detail = r.Detail AND t.`Type` = r.`Type`;
  INSERT INTO To_Part_Total_Operation_Detail (PartNumber, AlternateKey, Version, State, Plant, RunQuantity, Operation, Detail, `Type`, `Value`)
  SELECT r.PartNumber, r.AlternateKey, r.Version, r.State, r.Plant, r.RunQuantity, r.Operation, r.Detail, r.`Type`, r.`Value` FROM tvp_rows r;
  DROP TEMPORARY TABLE tvp_rows;
END //

-- Quotes: copies the quote rows to the new number and state.
CREATE PROCEDURE InsertQuote(IN OldQuoteNumber VARCHAR(255), IN NewQuoteNumber VARCHAR(255), IN OldState INT, IN NewState INT)
BEGIN
  CALL copy_rows('TableQuote', 'TableQuote', CONCAT('`QuoteNumber` = ', QUOTE(OldQuoteNumber), ' AND `State` = ', OldState),
    CONCAT('`QuoteNumber` = ', QUOTE(NewQuoteNumber), ', `State` = ', NewState),
    CONCAT('`QuoteNumber` = ', QUOTE(NewQuoteNumber), ' AND `State` = ', NewState));
END //

-- Cost model detail lines of a part detail (TVP as JSON), and the output value of one variable.
CREATE PROCEDURE PartDetailCostModelDetail_Store(IN CostModelDetailList LONGTEXT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tvp_rows;
  CREATE TEMPORARY TABLE tvp_rows AS SELECT * FROM JSON_TABLE(CostModelDetailList, '$[*]' COLUMNS (
    PartNumber VARCHAR(255) PATH '$.PartNumber', AlternateKey VARCHAR(255) PATH '$.AlternateKey', Version INT PATH '$.Version',
    State INT PATH '$.State', Route VARCHAR(255) PATH '$.Route', Operation INT PATH '$.Operation', DetailNumber INT PATH '$.DetailNumber',
    LineType INT PATH '$.LineType', LineNumber INT PATH '$.LineNumber', VariableName VARCHAR(255) PATH '$.VariableName',
    DisplayName VARCHAR(255) PATH '$.DisplayName', ControlType INT PATH '$.ControlType', UnitTime INT PATH '$.UnitTime',
    UnitMeasure INT PATH '$.UnitMeasure', Formula TEXT PATH '$.Formula', AllowNegative TINYINT(1) PATH '$.AllowNegative',
    AllowOverride TINYINT(1) PATH '$.AllowOverride', EnableRange TINYINT(1) PATH '$.EnableRange', RangeMin DOUBLE PATH '$.RangeMin',
    RangeMax DOUBLE PATH '$.RangeMax', `Precision` INT PATH '$.Precision', DisplayRule TEXT PATH '$.DisplayRule',
    UnitLabel VARCHAR(255) PATH '$.UnitLabel', IsOverwritten TINYINT(1) PATH '$.IsOverwritten', Note TEXT PATH '$.Note',
    OutputValue VARCHAR(255) PATH '$.OutputValue')) j;
  DELETE d FROM PartDetailCostModelDetail d JOIN (SELECT DISTINCT r.PartNumber, r.AlternateKey, r.Version, r.State, r.Route, r.Operation, r.DetailNumber FROM tvp_rows r) k
    ON d.PartNumber = k.PartNumber AND d.AlternateKey = k.AlternateKey AND d.Version = k.Version AND d.State = k.State AND d.Route = k.Route
    AND d.Operation = k.Operation AND d.DetailNumber = k.DetailNumber;
  INSERT INTO PartDetailCostModelDetail (PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber,
    LineType, LineNumber, VariableName, DisplayName, ControlType, UnitTime, UnitMeasure, Formula, AllowNegative,
    AllowOverride, EnableRange, RangeMin, RangeMax, `Precision`, DisplayRule, UnitLabel, IsOverwritten, Note, OutputValue)
  SELECT r.PartNumber, r.AlternateKey, r.Version, r.State, r.Route, r.Operation, r.DetailNumber, r.LineType, r.LineNumber,
    r.VariableName, r.DisplayName, r.ControlType, r.UnitTime, r.UnitMeasure, r.Formula, r.AllowNegative, r.AllowOverride, r.EnableRange, r.RangeMin,
    r.RangeMax, r.`Precision`, r.DisplayRule, r.UnitLabel, r.IsOverwritten, r.Note, r.OutputValue FROM tvp_rows r;
  DROP TEMPORARY TABLE tvp_rows;
END //

CREATE PROCEDURE PartDetailCostModelDetail_UpdateOutputValue(IN PartNumber VARCHAR(255), IN AlternateKey VARCHAR(255), IN Version INT, IN State INT,
  IN Route VARCHAR(255), IN Operation INT, IN DetailNumber INT, IN VariableName VARCHAR(255), IN OutputValue VARCHAR(255))
BEGIN
  UPDATE PartDetailCostModelDetail d SET d.OutputValue = OutputValue
  WHERE d.PartNumber = PartNumber AND d.AlternateKey = AlternateKey AND d.Version = Version AND d.State = State
    AND d.Route = Route AND d.Operation = Operation AND d.DetailNumber = DetailNumber AND d.VariableName = VariableName;
END //

-- Reloads a part's defaults before PartUpdate recalculates it on open: the part takes the work
-- center of its first operation.
CREATE PROCEDURE PartLoad(IN PartNumber VARCHAR(255), IN AlternateKey VARCHAR(255), IN PartState INT)
BEGIN
  UPDATE tblPart p SET p.WorkCenter = COALESCE((SELECT o.WorkCenterNumber FROM PartOperation o WHERE o.PartNumber = p.PartNumber
    AND o.AlternateKey = p.AlternateKey AND o.Version = p.Version AND o.State = p.State ORDER BY o.Operation LIMIT 1), p.WorkCenter)
  WHERE p.PartNumber = PartNumber AND p.AlternateKey = AlternateKey AND p.State = PartState;
END //

-- Version of the database and of its library, checked at start.
CREATE PROCEDURE library_version() BEGIN SELECT '1.0.0.400'; END //
CREATE PROCEDURE library_version_library() BEGIN SELECT '1.0.0.400'; END //

DELIMITER ;
