/*
 * Builds the database records for a part read from XML data, either as a full cost estimate or as
 * feature extraction only. CreatePart checks the import type and user name, then runs a fixed
 * chain of private steps that each return a bool, and the chain stops at the first false. The cost
 * path writes part, quantity, route and material rows (import type 1 only), then global variables,
 * rule processing, operation and feature grouping, operation rows and one cost model per detail
 * group. The steps share state through fields: the XmlData instance, the operation and detail
 * lists that the grouping helpers fill by reference, the material table objects, and the current
 * operation and detail group numbers. When MyRegistry.SystemTest is on, each step times itself and
 * writes the duration to the console and the log file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using JalviNor;
using JalviNor.Tables;
using JalviNor.Tables.Part;
using JalviNor.Tables.User;

namespace EldaFen
{
    /// <summary>
    /// Holds one import run's settings and intermediate results, so an instance should be
    /// configured (XmlImportType, PartVersion, PartState, PartRoute) before CreatePart is called.
    /// The nested classes carry the grouped operations and details between the steps.
    /// </summary>
    public class PartCreate
    {
        /// <summary>
        /// Shared by every step and passed by reference to the rule processor, which may replace or
        /// alter it before grouping and record creation read it.
        /// </summary>
        private XmlData xmlData;

        /// <summary>
        /// Filled by PartMaterialRecord on the cost path and reloaded by GetMaterialData, then read
        /// when placeholder attributes such as stock length or material family are resolved.
        /// </summary>
        private readonly TablePartMaterial tablePartMaterial = new TablePartMaterial();
        private readonly TablePartMaterialDimension tablePartMaterialDimension = new TablePartMaterialDimension();
        /// <summary>
        /// One table object reused for every global variable row; its fields are overwritten before
        /// each store, and it also answers global variable lookups during detail filling.
        /// </summary>
        private readonly TablePartFeatureGlobalVariable tablePartFeatureGlobalVariable = new TablePartFeatureGlobalVariable();

        /// <summary>
        /// A single model calculator reused for every detail cost model, so each load in
        /// PartDetailCostModelRecord replaces the previous model's state.
        /// </summary>
        private readonly ModelCalculate modelCalculate = new ModelCalculate();
        /// <summary>
        /// Set the first time a placeholder needs material data, so the two material tables are
        /// read from the database at most once per instance.
        /// </summary>
        private bool gotMaterialData;

        /// <summary>
        /// Filled by the operation grouping helper through a ref parameter; its work center list
        /// drives how many operation rows are written.
        /// </summary>
        private PartCreateOperation partCreateOperation = new PartCreateOperation();
        /// <summary>
        /// Filled by the feature grouping helper; its detail groups and variables drive the cost
        /// models built in AddOperationDetails.
        /// </summary>
        private PartCreateDetail partCreateDetail = new PartCreateDetail();

        /// <summary>
        /// Only stores the XML data and sets defaults; no database work happens until CreatePart
        /// runs.
        /// </summary>
        public PartCreate(XmlData setXmlData)
        {
            xmlData = setXmlData;

            XmlImportType = 0; // 1 = CostPart, 2 = FeatureExtraction, 3 = CostPartChangeRouting

            // Default state and version used for every record key unless the caller changes them
            // before CreatePart.
            PartState = 1;
            PartVersion = 0;
            // Default route name written into the route, quantity, operation and detail feature
            // rows.
            PartRoute = "No Machining";
            
            OperationNumber = 0;
            OperationDetailNumber = 0;
            MaterialIndex = 0;
            SpeedFeed = "";

            // Start empty; PartOperationRecord fills them and AddOperationDetails reads them by
            // the same index.
            OperationNumbers = new List<int>();
            WorkCenterNames = new List<string>();

            OperationGroup = 0;
            OperationDetailGroup = 0;

            gotMaterialData = false;
        }

        /// <summary>
        /// Operation numbers handed out by the operation table, kept in the same order as
        /// WorkCenterNames so index i pairs a number with its work center.
        /// </summary>
        private List<int> OperationNumbers { get; set; }
        private List<string> WorkCenterNames { get; set; }

        public int XmlImportType { get; set; }

        /// <summary>
        /// Copied from the model calculator after each successful model save, so it reflects the
        /// last detail processed.
        /// </summary>
        public int ModelUnit { get; set; }

        public int PartVersion { get; set; }
        public int PartState { get; set; }
        public string PartRoute { get; set; }

        /// <summary>
        /// Current operation and detail numbers passed to the model loader; AddOperationDetails
        /// sets them before each detail is processed.
        /// </summary>
        public int OperationNumber { get; set; }
        public int OperationDetailNumber { get; set; }

        public int MaterialIndex { get; set; }
        public string SpeedFeed { get; set; }

        /// <summary>
        /// One-based group numbers for the detail currently being processed;
        /// PartDetailCostModelDetailRecord uses them to pick which detail variables apply.
        /// </summary>
        public int OperationGroup { get; set; }
        public int OperationDetailGroup { get; set; }

        /// <summary>
        /// Exposed so callers can inspect or replace the grouped operations; the setter replaces
        /// the field that GroupOperations fills by reference.
        /// </summary>
        public PartCreateOperation MyOperation
        {
            get => partCreateOperation;
            set => partCreateOperation = value;
        }

        public PartCreateDetail MyDetail
        {
            get => partCreateDetail;
            set => partCreateDetail = value;
        }

        /// <summary>
        /// Entry point; returns false after recording an error through ErrorCatch or when any step
        /// fails, and rethrows exceptions from the cost path after writing them to the console.
        /// Import types 1 and 3 run the cost path, type 2 runs feature extraction, and any other
        /// value, including the default 0, is rejected.
        /// </summary>
        public bool CreatePart(string setUserName)
        {
            // The stopwatch is created every time but only started and read when system testing is
            // on.
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                var timeReconstruct = System.DateTime.Now;
                var elapsedTime = $@"Time {timeReconstruct}: Start method Create.";
                Console.WriteLine(elapsedTime);
                LogFile.Write(elapsedTime, "");
                myTimeExecution.Start();
            }

            // The constructor leaves the import type at 0, so a caller that never sets it stops
            // here with an import error.
            if (XmlImportType == 0)
            {
                ErrorCatch.SetMessage(1, @"Import Error", @"XmlImportCode = 0", nameof(PartCreate), nameof(CreatePart), "");
                return false;
            }

            // The user name only has to be non-empty; the user name written into records comes
            // from xmlData.
            if (string.IsNullOrEmpty(setUserName))
            {
                ErrorCatch.SetMessage(1, @"Import Error", @"User name is empty.", nameof(PartCreate), nameof(CreatePart), "");
                return false;
            }

            // Types 1 and 3 share the cost path; Method_PartCost branches on the type internally
            // to decide which records are rebuilt.
            if (XmlImportType == 1 || XmlImportType == 3)
            {
                try
                {
                    if (!Method_PartCost()) return false;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw;
                }
            }
            else if (XmlImportType == 2)
            {
                if (!Method_FeatureExtraction()) return false;
            }
            else
            {
                ErrorCatch.SetMessage(1, @"Import Error", @"XmlImportCode is invalid.", nameof(PartCreate), nameof(CreatePart), "");
                return false;
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                // Formats hundredths of a second; for 1 minute 2.345 seconds, Milliseconds is 345,
                // 345 / 10 is 34, and the text is 00:01:02.34.
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "Create Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
                // Writes the grouped operation and detail lists to text files, only when the
                // second test flag is also on.
                TestExportData(elapsedTime);
            }

            return true;
        }

        /// <summary>
        /// Runs the cost estimate chain; the order matters because material data sets MaterialIndex
        /// and SpeedFeed before operation rows and models read them, and grouping must finish
        /// before operation rows and details are built.
        /// </summary>
        private bool Method_PartCost()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            // Type 1 creates the part from scratch, so it first takes the part lock and clears old
            // part rows; type 3 keeps the part and only clears feature rows for the route.
            if (XmlImportType == 1)
            {
                //When importing XmlPart data, other users have access to use the part number.
                //the user that opened the part first has or creates a lock. If a different user tries to replace the same part number,
                //it could give an unexpected result. Therefore, we check the lock to verify the part open is not locked by another user.

                var myPartOpenLock = new TableUserDataLock();

                try
                {
                    // A false result, such as when the part is held by another user, stops the
                    // import before any row is deleted; the out value is discarded.
                    if (!myPartOpenLock.ManagePartOpenLock(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, true, out _)) return false;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw;
                }

                //Delete any existing record of part being worked on.

                var myPartNumber = StringFunctions.ConvertToDoubleQuotes(xmlData.PartNumber);
                var myAlternateKey = StringFunctions.ConvertToDoubleQuotes(xmlData.AlternateKey);

                // Part number and alternate key pass through StringFunctions.ConvertToDoubleQuotes
                // before being placed in the filter; the state is fixed at 1 here rather than
                // taken from PartState.
                var where = $@"PartNumber={myPartNumber} AND AlternateKey={myAlternateKey} AND Version={PartVersion} AND State={1}";

                var myTablePart = new Table();
                var myResult = myTablePart.DeleteFromDatabase(@"PartNew", where);
            }
            else if (XmlImportType == 3)
            {
                var myTablePartFeatureNew = new Table();
                var myPartNumber = StringFunctions.ConvertToDoubleQuotes(xmlData.PartNumber);
                var myAlternateKey = StringFunctions.ConvertToDoubleQuotes(xmlData.AlternateKey);
                var myPartRoute = StringFunctions.ConvertToDoubleQuotes(PartRoute);

                // Removes earlier feature rows for this part, version, state and route only if any
                // exist, so a route change starts from an empty feature set.
                var where = $@"PartNumber={myPartNumber} AND AlternateKey={myAlternateKey} AND Version='{PartVersion}' AND State='{PartState}' AND Route={myPartRoute}";
                if (myTablePartFeatureNew.GetSqlCount(@"PartFeatureNew", where) > 0) myTablePartFeatureNew.DeleteFromDatabase(@"PartFeatureNew", where);
            }

            // Only a new part (type 1) gets fresh part, quantity, route and material rows; each
            // one stops the chain on a store failure.
            if (XmlImportType == 1)
            {
                if (!PartRecord()) return false;
                if (!PartQuantityRecord()) return false;
                if (!PartRouteRecord()) return false;
                if (!PartMaterialRecord()) return false;
            }

            // Global variables are stored before rules and model filling so placeholder attributes
            // can be looked up from the table later in the run.
            if (!PartFeatureGlobalVariable()) return false;

            if (!ProcessRules()) return false;

            // Operations must be grouped before features, because feature grouping receives the
            // operation list as well as the detail list.
            if (!GroupOperations()) return false;

            if (!GroupFeatures()) return false;

            // Operation rows must come before details, since AddOperationDetails reads the
            // operation numbers this step collects.
            if (!PartOperationRecord()) return false;
            if (!AddOperationDetails()) return false;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "PartCost Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Feature extraction skips part, material and operation rows, so operation numbers and
        /// material values keep whatever the instance already holds when details are built.
        /// </summary>
        private bool Method_FeatureExtraction()
        {
            if (!PartFeatureGlobalVariable()) return false;

            if (!ProcessRules()) return false;

            if (!GroupOperations()) return false;

            if (!GroupFeatures()) return false;

            if (!AddOperationDetails()) return false;

            return true;
        }

        /// <summary>
        /// Hands the XML data and its user, template, method and part type to the grouping helper,
        /// which fills partCreateOperation in place.
        /// </summary>
        private bool GroupOperations()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myGroupOperations = new PartCreate_GroupOperations();
            if (!myGroupOperations.GroupOperations(xmlData, xmlData.UserName, xmlData.TemplateName, xmlData.MethodType, xmlData.PartType, ref partCreateOperation)) return false;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "GroupOperations Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Fills partCreateDetail from the XML data and the grouped operations; a false result
        /// stops the import.
        /// </summary>
        private bool GroupFeatures()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myGroupFeatures = new PartCreate_GroupFeatures();
            if (!myGroupFeatures.GroupFeatures(xmlData, ref partCreateOperation, ref partCreateDetail)) return false;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "GroupFeatures Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");

            }

            return true;
        }

        /// <summary>
        /// Runs the part rules on xmlData by reference; this step returns true unless an exception
        /// is thrown.
        /// </summary>
        private bool ProcessRules()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myProcessRules = new PartCreate_ProcessRules();
            try
            {
                myProcessRules.ProcessRules(ref xmlData);

            }
            catch (Exception e)
            {
                // Callers receive an ApplicationException that carries only the message of the
                // exception from the rule processor.
                throw new ApplicationException(e.Message);
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "ProcessRules Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");

            }

            return true;
        }

        /// <summary>
        /// Builds one cost model per detail group of every operation group, then rewrites the
        /// feature, feature variable and detail feature rows. A model that fails to save shows a
        /// message but does not stop the loop.
        /// </summary>
        private bool AddOperationDetails()
        {
            var myTimeExecution = new Stopwatch();
            var detailCount = 0;
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            // With method type 2 an empty work center and operation number 0 are appended, which
            // adds one more operation group for the loop below to visit.
            if (xmlData.MethodType == 2)
            {
                WorkCenterNames.Add(string.Empty);
                OperationNumbers.Add(0);
            }

            //The XML file is not group based. So we create only one operation for one work center, with the operation detail
            //reflecting the feature rules - each rule is a detail operation.
            //Only one row per work center will exist in the database table PartOperationNew.

            for (var i = 0; i < WorkCenterNames.Count; i++)
            {
                // Groups are numbered from 1, so work center index 0 is operation group 1.
                OperationGroup = i + 1;
                // Count returns the highest detail group number in this operation group, so the
                // inner loop visits detail groups 1 through that number.
                var detailGroupCount = MyDetail.Count(i + 1);

                // Only method type 1 takes the stored operation number; otherwise OperationNumber
                // keeps its previous value.
                if (xmlData.MethodType == 1)
                {
                    OperationNumber = OperationNumbers[i];
                }

                for (var j = 0; j < detailGroupCount; j++)
                {
                    OperationDetailGroup = j + 1;
                    // Zero-based detail number passed to the model loader; it is replaced by the
                    // saved model's detail number after a successful save and reset here on the
                    // next pass.
                    OperationDetailNumber = j;

                    // When no detail matches the two group numbers, the process code stays 0 and
                    // the feature name list is empty, so the check below also guards the [0]
                    // access.
                    MyDetail.FindMatch(OperationGroup, OperationDetailGroup, out var setProcessCode, out _, out var myDetailName, out var myFeatureCount, out var partFeatureNames);
                    if (setProcessCode > 0)
                    {
                        // Only the first matched feature's name is passed, as the feature name
                        // shown in the model and test log.
                        if (!PartDetailCostModelRecord(myDetailName, myFeatureCount, partFeatureNames[0]))
                        {
                            ErrorCatch.Message = $@"Model, {myDetailName}, not added to database.";
                            ErrorCatch.ShowMessage();
                        }
                        // Counts every matched detail group, including ones whose model failed,
                        // for the test log line.
                        detailCount++;
                    }
                }
            }

            // Feature rows are rewritten after the models, so the detail feature step can link
            // children to the rows that exist now.
            if (!PartFeatureDelete()) return false;
            if (!PartFeatureRecord()) return false;
            if (!PartDetailFeature()) return false;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = $@"AddOperationDetails Method - {elapsedTime}, Records:{detailCount}";
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Writes the part header row with values from the XML data, then sets the part lock;
        /// either failure shows a message box and stops the import.
        /// </summary>
        private bool PartRecord()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var tablePart = new TablePart
            {
                PartNumber = xmlData.PartNumber,
                AlternateKey = xmlData.AlternateKey,
                Version = PartVersion,
                State = PartState,
                DefaultPlant = xmlData.Plant,
                View_Plant = xmlData.Plant,
                View_Quantity = xmlData.Quantity,
                PrivatePublicFlag = 1,
                Model_PartType = xmlData.PartType,
                Model_PartTypeSub = 0,
                Model_TemplateName = xmlData.TemplateName,
                Model_FileName1 = xmlData.ModelFileName,
                Model_FileName2 = @"",
                
                HasChanged = true,
                DefaultUnit = xmlData.PartUnit,
                Estimator = xmlData.UserName
            };

            if (!tablePart.StoreData())
            {
                var result = MessageBox.Show(@"Database PartNumber table store error.");
                return false;
            }

            // The lock is set after the part row is stored, using the same part number and
            // alternate key.
            if (!tablePart.SetPartLock(xmlData.PartNumber, xmlData.AlternateKey, true))
            {
                var result = MessageBox.Show(@"Database PartLock table store error.");
                return false;
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "PartRecord Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Stores one quantity row built from the XML quantity, plant, route and learning curve.
        /// </summary>
        private bool PartQuantityRecord()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var tablePartQuantity = new TablePartQuantity
            {
                PartNumber = xmlData.PartNumber,
                AlternateKey = xmlData.AlternateKey,
                Version = PartVersion,
                State = PartState
            };

            // The XML quantity is passed twice; the remaining literal arguments are the fixed
            // settings for an imported part.
            tablePartQuantity.AddQuantityArray(xmlData.Quantity, xmlData.Plant, xmlData.Quantity, PartRoute, 0, 1, 0, 0, false, xmlData.LearningCurve, 0, 0, 0, true);

            if (!tablePartQuantity.StoreArray())
            {
                var result = MessageBox.Show(@"Database PartQuantity table store error.");
                return false;
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = $@"PartQuantityNew Method {elapsedTime}";
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Stores the route row keyed by the part, version, state and route name.
        /// </summary>
        private bool PartRouteRecord()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myTablePartRoute = new TablePartRoute
            {
                PartNumber = xmlData.PartNumber,
                AlternateKey = xmlData.AlternateKey,
                Version = PartVersion,
                State = PartState,
                Route = PartRoute
            };

            var result = myTablePartRoute.StoreData();
            if (!result)
            {
                MessageBox.Show(@"Database PartRoute table store error.");
                return false;
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = $@"PartRouteNew Method {elapsedTime}";
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Computes stock and part geometry and price from the first material entry, then stores
        /// material, dimension and price rows linked by one detail number. At the end it publishes
        /// MaterialIndex and SpeedFeed to this instance and to xmlData for the later steps.
        /// </summary>
        private bool PartMaterialRecord()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var tableMaterial = new TableMaterial();
            // Only the first material entry is used, so the XML data must supply at least one.
            var myResult1 = tableMaterial.GetData(xmlData.GetMyUserPartMaterial()[0].Material);
            // Density is fetched for the part's unit so weights come out in the same unit as the
            // dimensions.
            var density = tableMaterial.UpdateDensity(xmlData.GetMyUserPartMaterial()[0].Material, xmlData.PartUnit);

            var materialCalculate = new MaterialCalculate();
            // The speed/feed value loaded from the material table is passed into the calculator
            // with the shape and density.
            materialCalculate.SetMaterial(xmlData.GetMyUserPartMaterial()[0].Material, false, xmlData.GetMyUserPartMaterial()[0].StockShape, tableMaterial.SpeedFeed, density);

            materialCalculate.Quantity = xmlData.Quantity;

            materialCalculate.StockDim1 = xmlData.GetMyUserPartMaterial()[0].StockDimension1;
            materialCalculate.StockDim2 = xmlData.GetMyUserPartMaterial()[0].StockDimension2;
            materialCalculate.StockDim3 = xmlData.GetMyUserPartMaterial()[0].StockDimension3;
            materialCalculate.StockLength = xmlData.GetMyUserPartMaterial()[0].StockLength;
            materialCalculate.StockUnit = xmlData.PartUnit;

            materialCalculate.PartUnit = xmlData.PartUnit;
            materialCalculate.PartDim1 = xmlData.GetMyUserPartMaterial()[0].PartDimension1;
            materialCalculate.PartDim2 = xmlData.GetMyUserPartMaterial()[0].PartDimension2;
            materialCalculate.PartDim3 = xmlData.GetMyUserPartMaterial()[0].PartDimension3;
            materialCalculate.PartDim4 = xmlData.GetMyUserPartMaterial()[0].PartDimension4;
            materialCalculate.PartDim5 = xmlData.GetMyUserPartMaterial()[0].PartDimension5;

            // Stock must be calculated before the part, and both before the price, since part
            // pieces per stock and price depend on the earlier results.
            materialCalculate.CalculateStock();
            materialCalculate.CalculatePart();

            // Price lookup depends on plant and quantity, giving price breaks, vendor and cost per
            // piece for the price row.
            materialCalculate.CalculatePrice(xmlData.Plant, xmlData.Quantity);

            tablePartMaterial.PartNumber = xmlData.PartNumber;
            tablePartMaterial.AlternateKey = xmlData.AlternateKey;
            tablePartMaterial.Version = PartVersion;
            tablePartMaterial.State = PartState;
            // Detail number starts at 0 before the store; the value held after StoreData links the
            // dimension and price rows below.
            tablePartMaterial.DetailNumber = 0;

            tablePartMaterial.ItemNumber = xmlData.GetMyUserPartMaterial()[0].Material;
            tablePartMaterial.Family = tableMaterial.Family;
            tablePartMaterial.SpeedFeed = tableMaterial.SpeedFeed;
            tablePartMaterial.Shape = xmlData.GetMyUserPartMaterial()[0].StockShape;
            tablePartMaterial.Dimension1 = xmlData.GetMyUserPartMaterial()[0].StockDimension1;
            tablePartMaterial.Dimension2 = xmlData.GetMyUserPartMaterial()[0].StockDimension2;
            tablePartMaterial.Dimension3 = xmlData.GetMyUserPartMaterial()[0].StockDimension3;
            tablePartMaterial.Length = xmlData.GetMyUserPartMaterial()[0].StockLength;

            tablePartMaterial.Density = density;

            tablePartMaterial.CrossSectionalArea = materialCalculate.StockCrossSectionalArea;
            tablePartMaterial.StockWeight = materialCalculate.StockWeight;
            tablePartMaterial.UpdatePriceFlag = true;
            tablePartMaterial.UnitType = xmlData.PartUnit;

            // The material row is stored first because its detail number is the shared key for the
            // next two rows.
            if (!tablePartMaterial.StoreData())
            {
                var result = MessageBox.Show(@"Database PartMaterialNew table store error.");
                return false;
            }

            // Read back after the store, so whatever value the table object holds now links the
            // dimension and price rows.
            var materialDetailNumber = tablePartMaterial.DetailNumber;

            tablePartMaterialDimension.PartNumber = xmlData.PartNumber;
            tablePartMaterialDimension.AlternateKey = xmlData.AlternateKey;
            tablePartMaterialDimension.Version = PartVersion;
            tablePartMaterialDimension.State = PartState;
            tablePartMaterialDimension.DetailNumber = materialDetailNumber;

            tablePartMaterialDimension.Dimension1 = xmlData.GetMyUserPartMaterial()[0].PartDimension1;
            tablePartMaterialDimension.Dimension2 = xmlData.GetMyUserPartMaterial()[0].PartDimension2;
            tablePartMaterialDimension.Dimension3 = xmlData.GetMyUserPartMaterial()[0].PartDimension3;
            tablePartMaterialDimension.Dimension4 = xmlData.GetMyUserPartMaterial()[0].PartDimension4;
            tablePartMaterialDimension.Dimension5 = xmlData.GetMyUserPartMaterial()[0].PartDimension5;

            // The stock cross-sectional area is written to both CrossSectionalArea and Area.
            tablePartMaterialDimension.CrossSectionalArea = materialCalculate.StockCrossSectionalArea;
            tablePartMaterialDimension.WeightPerPiece = materialCalculate.PartWeightGross;
            tablePartMaterialDimension.NetWeight = materialCalculate.PartWeightNet;
            tablePartMaterialDimension.PartsPer = materialCalculate.PartPerStock;
            tablePartMaterialDimension.RemainingStock = materialCalculate.PartStockRemaining;
            tablePartMaterialDimension.Area = materialCalculate.StockCrossSectionalArea;
            tablePartMaterialDimension.SurfaceArea = xmlData.GetMyUserPartMaterial()[0].PartSurfaceArea;
            tablePartMaterialDimension.Volume = materialCalculate.PartVolume;

            tablePartMaterialDimension.UnitDimension = xmlData.PartUnit;
            tablePartMaterialDimension.UnitStock = xmlData.PartUnit;
            tablePartMaterialDimension.UnitPart = xmlData.PartUnit;

            if (!tablePartMaterialDimension.StoreData())
            {
                var result = MessageBox.Show(@"Database PartMaterialDimensionNew table store error.");
                return false;
            }

            // Total weight and total stock are stored as 0; the price fields come straight from
            // the calculator.
            var myTablePartMaterialPrice = new TablePartMaterialPrice
            {
                PartNumber = xmlData.PartNumber,
                AlternateKey = xmlData.AlternateKey,
                Version = PartVersion,
                State = PartState,
                DetailNumber = materialDetailNumber,

                Plant = xmlData.Plant,
                RunQuantity = xmlData.Quantity,
                Quantity = xmlData.Quantity,

                PriceBreak_Min = materialCalculate.PriceBreak_Min,
                PriceBreak_Max = materialCalculate.PriceBreak_Max,
                VendorNumber = materialCalculate.VendorNumber,
                BuyPrice = materialCalculate.BuyPrice,
                BuyUnitMeasure = materialCalculate.BuyPriceMeasure,
                SellPriceMeasure = materialCalculate.SellPriceMeasure,
                SellPriceMeasureMarkup = materialCalculate.SellPriceMeasureMarkup,
                CostPiece = materialCalculate.PricePerPiece,
                TotalWeight = 0,
                TotalStock = 0
            };

            var result2 = myTablePartMaterialPrice.StoreData();
            if (!result2)
            {
                var result = MessageBox.Show(@"Database PartMaterialPriceNew table store error.");
                return false;
            }

            // Operation rows and cost models read these two values, so this step has to run before
            // PartOperationRecord.
            MaterialIndex = materialDetailNumber;
            SpeedFeed = tableMaterial.SpeedFeed;

            // Copied into xmlData as well so that code holding the XML data sees the same material
            // index and speed/feed.
            xmlData.MaterialIndex = materialDetailNumber;
            xmlData.SpeedFeed = tableMaterial.SpeedFeed;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "PartMaterialRecord Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Replaces the part's global variable rows with the XML global list; any failed store
        /// stops the import.
        /// </summary>
        private bool PartFeatureGlobalVariable()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myPartNumber = StringFunctions.ConvertToDoubleQuotes(xmlData.PartNumber);
            var myAlternateKey = StringFunctions.ConvertToDoubleQuotes(xmlData.AlternateKey);

            // The delete filters on state 1 while new rows are written with PartState.
            var where2 = $@"PartNumber={myPartNumber} AND AlternateKey={myAlternateKey} AND Version={PartVersion} AND State={1}";
            var myTable = new Table();
            var myResult = myTable.DeleteFromDatabase(@"PartFeatureGlobalVariable", where2);

            // An empty global list leaves the part with no global variable rows after the delete.
            foreach (var variable in xmlData.GetMyUserPartGlobalList())
            {
                tablePartFeatureGlobalVariable.PartNumber = xmlData.PartNumber;
                tablePartFeatureGlobalVariable.AlternateKey = xmlData.AlternateKey;
                tablePartFeatureGlobalVariable.Version = PartVersion;
                tablePartFeatureGlobalVariable.State = PartState;
                tablePartFeatureGlobalVariable.VariableName = variable.VariableName;
                tablePartFeatureGlobalVariable.Value = variable.Value;
                tablePartFeatureGlobalVariable.UnitMeasure = variable.UnitMeasure;

                if (!tablePartFeatureGlobalVariable.StoreData()) return false;
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "PartFeatureGlobalVariable Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");

            }

            return true;
        }

        /// <summary>
        /// Writes one operation row per work center, in order, and records each operation number so
        /// AddOperationDetails can pair it with its group index.
        /// </summary>
        private bool PartOperationRecord()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myTablePartOperation = new TablePartOperation();
            // Numbers are cleared because the loop appends, while the work center list is replaced
            // outright below.
            OperationNumbers.Clear();

            // One name per operation group, in group order, so index i here is operation group i +
            // 1 later.
            WorkCenterNames = MyOperation.GetWorkCenterList();

            for (var i = 0; i < WorkCenterNames.Count; i++)
            {
                // A new number is requested for each work center before its row is stored, so each
                // row gets the next number after the rows already in the table.
                var result = myTablePartOperation.GetNextOperationNumber(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState, PartRoute, -1, out var setOperationNumber);
                OperationNumbers.Add(setOperationNumber);

                myTablePartOperation.PartNumber = xmlData.PartNumber;
                myTablePartOperation.AlternateKey = xmlData.AlternateKey;
                myTablePartOperation.Version = PartVersion;
                myTablePartOperation.State = PartState;
                myTablePartOperation.Route = PartRoute;
                myTablePartOperation.Operation = setOperationNumber;
                myTablePartOperation.WorkCenterNumber = WorkCenterNames[i];
                myTablePartOperation.MaterialIndex = MaterialIndex;
                myTablePartOperation.SpeedFeed = SpeedFeed;
                myTablePartOperation.UserAdded = false;
                myTablePartOperation.Plant = xmlData.Plant;

                if (!myTablePartOperation.StoreData())
                {
                    var result1 = MessageBox.Show(@"Database PartOperation table store error.");
                    return false;
                }
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = $@"PartOperationNew Method {elapsedTime}";
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Loads the named model for the current operation and detail, fills its variables from the
        /// detail data, calculates, and saves it as a new detail. Returns false on an empty model
        /// name or any load, fill, calculate or save failure.
        /// </summary>
        private bool PartDetailCostModelRecord(string setDetailName, int setFeatureCount, string setPartFeatureName)
        {
            if (MyRegistry.SystemTest)
            {
                var elapsedTime3 = "Part Feature " + setPartFeatureName;
                Console.WriteLine(elapsedTime3);
                LogFile.Write(elapsedTime3, "");
            }

            var myTimeExecution2 = new Stopwatch();
            var myTimeExecution3 = new Stopwatch();

            if (MyRegistry.SystemTest)
            {
                myTimeExecution2.Start();
            }

            // An empty detail name has no model to load, so the caller reports it as not added.
            if (string.IsNullOrEmpty(setDetailName)) return false;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution3.Start();
            }

            // Plant, feature name, material index and speed/feed are set before loading so the
            // model is built with this part's settings.
            modelCalculate.ViewPlant = xmlData.Plant;
            modelCalculate.FeatureName = setPartFeatureName;

            modelCalculate.MaterialIndex = MaterialIndex;
            modelCalculate.SpeedFeed = SpeedFeed;

            // Uses the current OperationNumber and OperationDetailNumber that AddOperationDetails
            // set for this detail.
            if (!modelCalculate.LoadModel_PartNew(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState, PartRoute, OperationNumber, OperationDetailNumber, setDetailName, true)) return false;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution3.Stop();
                var ts = myTimeExecution3.Elapsed;
                var elapsedTime2 = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime3 = $@"{setDetailName} CostModel Load Execution Time {elapsedTime2}";
                Console.WriteLine(elapsedTime3);
                LogFile.Write(elapsedTime3, "");
            }

            // Variables must be filled before Calculate, because the calculation reads the values
            // written into the model detail array.
            if (!PartDetailCostModelDetailRecord(modelCalculate, setFeatureCount)) return false;

            if (!modelCalculate.Calculate("")) return false;

            modelCalculate.ViewPlant = xmlData.Plant;
            modelCalculate.ViewQuantity = xmlData.Quantity;

            // Detail number is reset to 0 before saving, and the value the calculator holds after
            // SaveModel_Part is copied back below.
            modelCalculate.DetailNumber = 0;

            if (!modelCalculate.SaveModel_Part()) return false;

            // Keeps the saved model's detail number and unit; AddOperationDetails overwrites
            // OperationDetailNumber again for the next detail group.
            OperationDetailNumber = modelCalculate.DetailNumber;
            ModelUnit = modelCalculate.ModelUnit;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution2.Stop();
                var ts = myTimeExecution2.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "CostModel Execution Time" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            if (MyRegistry.SystemTest)
            {
                var elapsedTime3 = "Part Feature " + setPartFeatureName + " Complete.";
                Console.WriteLine(elapsedTime3);
                LogFile.Write(elapsedTime3, "");
            }

            return true;
        }

        /// <summary>
        /// Fills each model variable from the detail variables of the current operation and detail
        /// group, resolving placeholder attributes from material data, run count or global
        /// variables. Returns false when a supplied value's unit does not fit the model variable's
        /// unit.
        /// </summary>
        private bool PartDetailCostModelDetailRecord(ModelCalculate modelCalculate, int setCounter)
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            // Used only for the stock length conversion factor.
            var unitConversion = new UnitConversion();

            // Every model variable is visited; ones with no match keep the model's own part value.
            for (var i = 0; i < modelCalculate.MyModelDetailArray.Count; i++)
            {
                var modelDetailArray = modelCalculate.MyModelDetailArray[i];
                var variableName = modelDetailArray.VariableName;
                var featureValue = string.Empty;
                var featureUnit = 0;
                var featureAttribute = string.Empty;

                // The inner break only leaves that detail's variable list, so when several details
                // in the same group name the variable, the last one visited supplies the value.
                foreach (var operations in partCreateDetail.MyDetailList)
                {
                    if (operations.OperationGroup != OperationGroup) continue;
                    if (operations.DetailGroup != OperationDetailGroup) continue;
                    foreach (var myDetail in operations.MyDetailVariablesStruct)
                    {
                        // Variable names match without regard to case.
                        if (string.Compare(variableName, myDetail.VariableName, System.StringComparison.OrdinalIgnoreCase) != 0) continue;
                        featureAttribute = myDetail.FeatureAttribute;
                        var myValue = myDetail.Value;
                        featureUnit = myDetail.UnitMeasure;
                        featureValue = myValue;

                        break;
                    }
                }

                // The original attribute is kept because featureAttribute is cleared once a
                // placeholder resolves, and the unit check below must still know a value came from
                // a feature.
                string attribute1 = featureAttribute;
                if (!string.IsNullOrEmpty(featureAttribute))
                {
                    //Check for a global match in the featureValue
                    //If the featureValue is missing an entry, use the feature partMaterial value.

                    if (featureAttribute[0] == '<')
                    {
                        //Print Run Quantity
                        //This function is called to manage missing attributes in the model.

                        if (string.Compare(featureAttribute, @"<Run Quantity>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // setCounter is the detail's combine count; a count of 0 or less is
                            // treated as 1, so a count of 3 gives the text 3 and a count of 0
                            // gives 1.
                            if (setCounter <= 0) setCounter = 1;
                            // US culture keeps a period as the decimal separator, so a value of
                            // 2.5 is written as 2.5 on any system culture.
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", setCounter);
                            featureAttribute = string.Empty;
                        }
                        else if (string.Compare(featureAttribute, @"<Part Stock Length>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            // The conversion factor depends on the part unit: unit 1 uses the
                            // second pair of codes.
                            var convertFactor = unitConversion.ConvertLength(3, 10);
                            if (xmlData.PartUnit == 1) convertFactor = unitConversion.ConvertLength(5, 14);

                            // With a stored length of 120 and a factor of 0.5 the value is 60; a
                            // zero result keeps the attribute, so the global lookup below can
                            // still supply a value.
                            var value = tablePartMaterial.Length * convertFactor;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);
                            featureUnit = 14;

                            // A nonzero value clears the attribute, which means the global
                            // variable lookup below searches with an empty name.
                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Part Stock Diameter>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            // The stock and part size placeholders below follow the same rule: a
                            // zero value leaves the attribute for the global lookup.
                            var value = tablePartMaterial.StockDiameter;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);
                            featureUnit = 14;

                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Part Stock Width>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            var value = tablePartMaterial.StockWidth;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);
                            featureUnit = 14;

                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Part Stock Thickness>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            var value = tablePartMaterial.StockThickness;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);
                            featureUnit = 14;

                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Part Length>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            var value = tablePartMaterialDimension.PartLength;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);
                            featureUnit = 14;

                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Part Width>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            var value = tablePartMaterialDimension.PartWidth;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);
                            featureUnit = 14;

                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Part Thickness>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            var value = tablePartMaterialDimension.PartThickness;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);
                            featureUnit = 14;

                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Raw Part Weight>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            // The value here is 0, so this placeholder keeps its attribute and the
                            // global lookup decides its final value.
                            var value = 0.0;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);
                            featureUnit = 19;

                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Run Quantity>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // Uses the XML run quantity; the unit is left as found on the matched
                            // detail variable.
                            var value = xmlData.Quantity;
                            featureValue = string.Format(new CultureInfo(@"en-US"), @"{0}", value);

                            if (!value.Equals(0))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Material Family>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            // The family text is assigned inside the test, so featureValue becomes
                            // the family even when it is empty, and an empty family keeps the
                            // attribute.
                            if (!string.IsNullOrEmpty(featureValue = tablePartMaterial.Family))
                            {
                                featureAttribute = string.Empty;
                            }
                        }
                        else if (string.Compare(featureAttribute, @"<Material ID>", System.StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (!gotMaterialData)
                            {
                                GetMaterialData();
                                gotMaterialData = true;
                            }

                            if (!string.IsNullOrEmpty(featureValue = tablePartMaterial.ItemNumber))
                            {
                                featureAttribute = string.Empty;
                            }
                        }

                        // Angle brackets are stripped, so <Machine Setup> is looked up as the
                        // global variable named Machine Setup.
                        var trimChars = new char[] { '<', '>' };
                        var attribute2 = featureAttribute.Trim(trimChars);
                        // A global variable found under that name overrides any value resolved
                        // above, together with its unit.
                        if (tablePartFeatureGlobalVariable.GetGlobalVariable(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState, attribute2, out var setValue, out var setUnit))
                        {
                            featureValue = setValue;
                            featureUnit = setUnit;
                        }
                    }
                }
               
                if (!string.IsNullOrEmpty(attribute1))
                {
                    if (!string.IsNullOrEmpty(featureValue))
                    {
                        // Unit pairs accepted below: feature units 10 or 14 need model unit 7, 7
                        // or 15 need 9, 16 or 19 need 16, and any other code must equal the
                        // model's. For example, a resolved part length has unit 14, so a model
                        // variable with unit 9 fails the import.
                        var inconsistentUnit = false;

                        //Units - the unit declaration must match the model variable requirement.

                        if (featureUnit is 10 or 14)
                        {
                            if (modelDetailArray.UnitMeasure != 7) inconsistentUnit = true;
                        }
                        else if (featureUnit is 7 or 15)
                        {
                            if (modelDetailArray.UnitMeasure != 9) inconsistentUnit = true;
                        }
                        else if (featureUnit is 16 or 19)
                        {
                            if (modelDetailArray.UnitMeasure != 16) inconsistentUnit = true;
                        }
                        else if (featureUnit != modelDetailArray.UnitMeasure)
                        {
                            inconsistentUnit = true;
                        }

                        // The check runs only when the variable came from a feature attribute and
                        // has a value, so model defaults are never rejected.
                        if (inconsistentUnit)
                        {
                            var myText = $@"{modelCalculate.ModelName}, {modelDetailArray.VariableName}, {modelCalculate.FeatureName}, {attribute1}, Inconsistent Unit";
                            ErrorCatch.SetMessage(1, @"Import Error", myText, nameof(PartCreate), nameof(PartDetailCostModelDetailRecord), "");
                            return false;
                        }
                    }
                }

                // No value from features or placeholders falls back to the model's current part
                // value, so the variable is left as it was.
                if (string.IsNullOrEmpty(featureValue)) featureValue = modelDetailArray.OutputValue_Part;

                var outputValueModel = featureValue;
                var outputValuePart = featureValue;

                // The same text is written as both model and part output before the model converts
                // entry i.
                modelDetailArray.OutputValue_Model = outputValueModel;
                modelDetailArray.OutputValue_Part = outputValuePart;

                // The updated entry is written back to the list before ConvertPartToModel works on
                // that index.
                modelCalculate.MyModelDetailArray[i] = modelDetailArray;
                modelCalculate.ConvertPartToModel(i);
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "PartDetailCostModelDetailRecord Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Clears the part's feature rows for this version and state; a failed delete stops the
        /// import.
        /// </summary>
        private bool PartFeatureDelete()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myTablePartFeature = new TablePartFeature();
            if (!myTablePartFeature.Delete(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState)) return false;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = $@"PartFeature Delete Method {elapsedTime}";
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Rewrites the part's feature rows one by one and its feature variable rows in one bulk
        /// store; a failure in either stops the import.
        /// </summary>
        private bool PartFeatureRecord()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myTablePartFeature = new TablePartFeature();
            var myTablePartFeatureVariable = new TablePartFeatureVariable();

            // Deletes again right before the inserts, so the table holds only the features in the
            // XML data.
            if (!myTablePartFeature.Delete(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState)) return false;

            // One table object is reused, with its key fields overwritten for each feature before
            // storing.
            foreach (var feature in xmlData.MyFeature)
            {
                myTablePartFeature.PartNumber = xmlData.PartNumber;
                myTablePartFeature.AlternateKey = xmlData.AlternateKey;
                myTablePartFeature.Version = PartVersion;
                myTablePartFeature.State = PartState;
                myTablePartFeature.FeatureName = feature.FeatureName;
                myTablePartFeature.FeatureType = feature.FeatureType;
                myTablePartFeature.GroupId = feature.GroupId;

                if (!myTablePartFeature.StoreData())
                {
                    return false;
                }
            }

            // Variables are only collected here; nothing reaches the database until the bulk store
            // below.
            foreach (var feature in xmlData.MyFeatureVariable)
            {
                myTablePartFeatureVariable.AddToList(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState, feature.FeatureName, feature.VariableName,
                    feature.VariableValue, feature.VariableType, feature.UnitMeasure, feature.IsPmi);
            }

            if (!myTablePartFeatureVariable.StoreListBulk())
            {
                return false;
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = $@"PartFeature Create Record Method {elapsedTime}";
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// For each detail feature row already stored for the part, adds rows that attach the
        /// feature's child features to the same operation and detail.
        /// </summary>
        private bool PartDetailFeature()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            var myTablePartDetailFeature = new TablePartDetailFeatureNew();
            // Loads the existing rows, and the loop walks that loaded list while the same object
            // stores new rows.
            var result1 = myTablePartDetailFeature.FillArray(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState);

            foreach (var detailFeature in myTablePartDetailFeature.MyPartDetailFeature)
            {
                var myOperation = detailFeature.Operation;
                var myDetailNumber = detailFeature.DetailNumber;
                var myFeatureName = detailFeature.FeatureName;

                // Stays 0 when no XML feature has the row's name, so children whose parent index
                // is 0 are attached in that case.
                var myParentIndex = 0;

                // The first feature whose name matches, ignoring case, gives the parent index.
                foreach (var feature in xmlData.MyFeature)
                {
                    if (string.Compare(myFeatureName, feature.FeatureName, System.StringComparison.OrdinalIgnoreCase) != 0) continue;

                    myParentIndex = feature.FeatureIndex;
                    break;
                }

                foreach (var feature in xmlData.MyFeature)
                {
                    // Child features are those with parent-child state 2 whose parent index points
                    // at the matched feature.
                    if (feature.ParentChildState == 2 && feature.ParentIndex == myParentIndex)
                    {
                        myTablePartDetailFeature.PartNumber = xmlData.PartNumber;
                        myTablePartDetailFeature.AlternateKey = xmlData.AlternateKey;
                        myTablePartDetailFeature.Version = PartVersion;
                        myTablePartDetailFeature.State = PartState;
                        myTablePartDetailFeature.Route = PartRoute;
                        myTablePartDetailFeature.Operation = myOperation;
                        myTablePartDetailFeature.DetailNumber = myDetailNumber;
                        myTablePartDetailFeature.FeatureName = feature.FeatureName;

                        if (!myTablePartDetailFeature.StoreData())
                        {
                            return false;
                        }
                    }
                }
            }

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = $@"PartDetailFeatureNew Create Method {elapsedTime}";
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }

            return true;
        }

        /// <summary>
        /// Reads the part's material and material dimension rows into the shared table fields, for
        /// placeholder resolution in detail filling.
        /// </summary>
        private void GetMaterialData()
        {
            var myTimeExecution = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Start();
            }

            // Both reads use this instance's part key and detail 1.
            tablePartMaterial.GetData(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState, 1);
            var myResult1 = tablePartMaterialDimension.GetData(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState, 1);

            // The flag is set here as well as by the callers, so a direct call also prevents
            // reloading.
            gotMaterialData = true;

            if (MyRegistry.SystemTest)
            {
                myTimeExecution.Stop();
                var ts = myTimeExecution.Elapsed;
                var elapsedTime = $@"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                var elapsedTime2 = "GetMaterialData Method" + elapsedTime;
                Console.WriteLine(elapsedTime2);
                LogFile.Write(elapsedTime2, "");
            }
        }

        /// <summary>
        /// Dumps the grouped operation and detail lists as comma-separated text files in the log
        /// folder, replacing earlier files of the same names.
        /// </summary>
        private void TestExportData(string setTimeImport)
        {
            // Both test flags must be on: CreatePart calls this only under SystemTest, and this
            // check adds SystemTest2.
            if (!MyRegistry.SystemTest2) return;
            var myPath = MyRegistry.GetPathLog(false);
            var myFileName1 = $@"{myPath}CreateOperationList.txt";
            var myFileName2 = $@"{myPath}CreateDetailList.txt";

            try
            {
                // The file is deleted and recreated so each run starts with an empty file.
                if (File.Exists(myFileName1))
                {
                    File.Delete(myFileName1);
                }

                // The using declaration closes the stream at the end of the try block, before the
                // second file is opened.
                using var fileStream = File.Create(myFileName1);
                var header = $@"{setTimeImport}, Face, Feature, Type, Parent, Face, Rule, OpIndex, KeepSeptarate, Work Center, Op Group, MovePost, ParChildState, ParentIndex, CombineCount";
                var newLine = header + Environment.NewLine;
                // UTF8Encoding.GetBytes does not emit a byte order mark, so each line is written
                // as plain UTF-8 bytes.
                var myData = new UTF8Encoding(true).GetBytes(newLine);
                fileStream.Write(myData, 0, myData.Length);

                foreach (var operation in MyOperation.MyOperationList)
                {
                    var myRecord = string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}", operation.GroupId, operation.FeatureIndex, operation.PartFeatureName,
                        operation.FeatureType, operation.Parent, operation.Face, operation.RuleIndex, operation.OperationIndex, operation.KeepSeparate, operation.WorkCenter, operation.OperationGroup,
                        operation.MovePostProcess, operation.ParentChildState, operation.ParentIndex, operation.CombineLikeCount);
                    newLine = myRecord + Environment.NewLine;
                    myData = new UTF8Encoding(true).GetBytes(newLine);
                    fileStream.Write(myData, 0, myData.Length);
                }
            }
            catch (Exception ex)
            {
                // A failure writing the first file is only printed, and the detail file is still
                // attempted.
                Console.WriteLine(ex.ToString());
            }

            try
            {
                if (File.Exists(myFileName2))
                {
                    File.Delete(myFileName2);
                }

                using var fileStream = File.Create(myFileName2);
                foreach (var detail in MyDetail.MyDetailList)
                {
                    var myRecord = string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}", detail.GroupId, detail.FeatureIndex, detail.FeatureType,
                        detail.RuleIndex, detail.OperationIndex, detail.PartFeatureName, detail.WorkCenter, detail.OperationGroup, detail.MapRuleIndex, detail.DetailIndex,
                        detail.DetailGroup, detail.DetailName, detail.ParentChildState, detail.ParentIndex, detail.CombineLikeCount);
                    var newLine = myRecord + Environment.NewLine;
                    var myData = new UTF8Encoding(true).GetBytes(newLine);
                    fileStream.Write(myData, 0, myData.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Ordered list of grouped operations built by the operation grouping helper; its work
        /// center list sets how many operation rows are created.
        /// </summary>
        public class PartCreateOperation
        {
            private readonly List<Operation> operations = new List<Operation>();

            public PartCreateOperation()
            {

            }

            public List<Operation> MyOperationList => operations;

            /// <summary>
            /// Appends one operation; the list keeps insertion order until Sort is called.
            /// </summary>
            public void Add(int setFaceGroup, int setFeatureIndex, int setFeatureType, int setRuleIndex, int setOperationIndex, bool setKeepSeparate, string setPartFeatureName,
                string setWorkCenter, int setOperationGroup, bool setMovePostProcess, int setParentChildState, int setParentIndex, int setCombineLikeCount)
            {
                operations.Add(new Operation(setFaceGroup, setFeatureIndex, setFeatureType, setRuleIndex, setOperationIndex, setKeepSeparate, setPartFeatureName,
                    setWorkCenter, setOperationGroup, setMovePostProcess, setParentChildState, setParentIndex, setCombineLikeCount));
            }

            /// <summary>
            /// Returns one work center per operation group, taken from the first entry of each
            /// group. With entries in groups 1, 1, 2, 2, 3 the result has three names, from the
            /// first group 1, group 2 and group 3 entries.
            /// </summary>
            public List<string> GetWorkCenterList()
            {
                var myList = new List<string>();
                var preOperationGroup = 0;

                foreach (var setOperation in MyOperationList)
                {

                    // Entries whose group is not above the running count are skipped, which
                    // assumes the list is ordered by operation group.
                    if (setOperation.OperationGroup <= preOperationGroup) continue;

                    myList.Add(setOperation.WorkCenter);
                    preOperationGroup++;
                }

                return myList;
            }

            /// <summary>
            /// Orders operations by GroupId through CompareTo; List.Sort is not stable, so entries
            /// with equal GroupId may change relative order.
            /// </summary>
            public void Sort()
            {
                operations.Sort();
            }

            /// <summary>
            /// One feature-rule pairing placed in an operation group and work center, with its
            /// parent-child links and combine count.
            /// </summary>
            public class Operation : IComparable<Operation>
            {
                public Operation(int setGroupId, int setFeatureIndex, int setFeatureType, int setRuleIndex, int setOperationIndex, bool setKeepSeparate, string setPartFeatureName,
                    string setWorkCenter, int setOperationGroup, bool setMovePostProcess, int setParentChildState, int setParentIndex, int setCombineLikeCount)
                {
                    GroupId = setGroupId;
                    FeatureIndex = setFeatureIndex;
                    FeatureType = setFeatureType;
                    RuleIndex = setRuleIndex;
                    OperationIndex = setOperationIndex;
                    KeepSeparate = setKeepSeparate;
                    PartFeatureName = setPartFeatureName;
                    WorkCenter = setWorkCenter;
                    OperationGroup = setOperationGroup;
                    MovePostProcess = setMovePostProcess;

                    ParentChildState = setParentChildState;
                    ParentIndex = setParentIndex;
                    CombineLikeCount = setCombineLikeCount;
                }
                public int GroupId { get; set; }
                public int FeatureIndex { get; set; }
                public string PartFeatureName { get; set; }
                public int FeatureType { get; set; }
                /// <summary>
                /// Parent and Face are not set by the constructor, so they stay null and 0 unless
                /// assigned later.
                /// </summary>
                public string Parent { get; set; }
                public int Face { get; set; }
                public int RuleIndex { get; set; }
                public int OperationIndex { get; set; }
                public bool KeepSeparate { get; set; }
                public string WorkCenter { get; set; }
                public int OperationGroup { get; set; }
                public bool MovePostProcess { get; set; }
                public int ParentChildState { get; set; }
                public int ParentIndex { get; set; }
                public int CombineLikeCount { get; set; }

                /// <summary>
                /// Compares on GroupId alone, which is the key Sort uses.
                /// </summary>
                public int CompareTo(Operation other)
                {
                    return GroupId.CompareTo(other.GroupId);
                }
            }
        }

        /// <summary>
        /// Detail lines produced by feature grouping, grouped by operation group and detail group,
        /// each with the variables that feed one cost model.
        /// </summary>
        public class PartCreateDetail
        {
            private readonly List<Detail> details = new List<Detail>();
            public PartCreateDetail()
            {

            }

            public List<Detail> MyDetailList => details;

            public void Add(int setGroupId, int setFeatureIndex, int setFeatureType, int setRuleIndex, int setOperationIndex, string setPartFeatureName, string setWorkCenter,
                int setOperationNumber, int setDetailIndex, string setDetailName, int setParentChildState, int setParentIndex, int setCombineLikeCount)
            {
                details.Add(new Detail(setGroupId, setFeatureIndex, setFeatureType, setRuleIndex, setOperationIndex, setPartFeatureName, setWorkCenter, setOperationNumber,
                    setDetailIndex, setDetailName, setParentChildState, setParentIndex, setCombineLikeCount));
            }

            /// <summary>
            /// Returns the highest detail group number in the operation group, not the number of
            /// entries: groups 1, 1 and 2 give 2, and a group whose details still have DetailGroup
            /// 0 gives 0.
            /// </summary>
            public int Count(int setOperationGroup)
            {
                var count = 0;

                foreach (var setDetail in MyDetailList)
                {
                    if (setOperationGroup != setDetail.OperationGroup) continue;

                    if (setDetail.DetailGroup > count) count = setDetail.DetailGroup;
                }

                return count;
            }

            /// <summary>
            /// Scans every detail in the given operation and detail group; the name and feature
            /// count come from the last match, while the feature names list collects every match in
            /// order. No match leaves the process code at 0 and the list empty.
            /// </summary>
            public void FindMatch(int setOperationGroup, int setDetailGroup, out int setProcessCode, out int setDetailCode, out string setDetailName, out int setFeatureCount,
                out List<string> setPartFeatureNames)
            {
                setProcessCode = 0;

                setDetailCode = 0;
                setDetailName = string.Empty;
                setFeatureCount = 0;
                setPartFeatureNames = new List<string>();

                foreach (var setDetail in MyDetailList)
                {
                    if (setOperationGroup != setDetail.OperationGroup) continue;

                    if (setDetailGroup != setDetail.DetailGroup) continue;

                    // Any match sets the process code to 290, which the caller tests against 0 to
                    // decide whether to build a model.
                    setProcessCode = 290;

                    setDetailCode = 0;
                    setDetailName = setDetail.DetailName;
                    setFeatureCount = setDetail.CombineLikeCount;
                    setPartFeatureNames.Add(setDetail.PartFeatureName);
                }
            }

            /// <summary>
            /// One detail line with its own list of variables; DetailGroup and MapRuleIndex start
            /// at 0 and are assigned after construction.
            /// </summary>
            public class Detail
            {
                private readonly List<DetailVariablesStruct> detailVariablesStruct = new List<DetailVariablesStruct>();
                public Detail(int setGroupId, int setFeatureIndex, int setFeatureType, int setRuleIndex, int setOperationIndex, string setPartFeatureName, string setWorkCenter,
                    int setOperationGroup, int setDetailIndex, string setDetailName, int setParentChildState, int setParentIndex, int setCombineLikeCount)
                {
                    GroupId = setGroupId;
                    FeatureIndex = setFeatureIndex;
                    FeatureType = setFeatureType;
                    RuleIndex = setRuleIndex;
                    OperationIndex = setOperationIndex;
                    PartFeatureName = setPartFeatureName;
                    WorkCenter = setWorkCenter;
                    OperationGroup = setOperationGroup;
                    MapRuleIndex = 0;
                    DetailIndex = setDetailIndex;
                    // A detail with DetailGroup still 0 is never reached by AddOperationDetails,
                    // which visits detail groups from 1 upward.
                    DetailGroup = 0;
                    DetailName = setDetailName;

                    ParentChildState = setParentChildState;
                    ParentIndex = setParentIndex;
                    CombineLikeCount = setCombineLikeCount;
                }

                public List<DetailVariablesStruct> MyDetailVariablesStruct => detailVariablesStruct;
                public int GroupId { get; set; }
                public int FeatureIndex { get; set; }
                public int FeatureType { get; set; }
                public int RuleIndex { get; set; }
                public int OperationIndex { get; set; }
                public string PartFeatureName { get; set; }
                public string WorkCenter { get; set; }
                public int OperationGroup { get; set; }
                public int MapRuleIndex { get; set; }
                public int DetailIndex { get; set; }
                public int DetailGroup { get; set; }
                public string DetailName { get; set; }
                public int ParentChildState { get; set; }
                public int ParentIndex { get; set; }
                public int CombineLikeCount { get; set; }

                /// <summary>
                /// Adds one variable; PartDetailCostModelDetailRecord matches these by name,
                /// ignoring case, against the model's variables.
                /// </summary>
                public void Add(string setVariableName, string setFeatureAttribute, string setValue, int setUnitMeasure)
                {
                    detailVariablesStruct.Add(new DetailVariablesStruct(setVariableName, setFeatureAttribute, setValue, setUnitMeasure));
                }

                /// <summary>
                /// A named value with its unit and an optional feature attribute; an attribute
                /// starting with '&lt;' is a placeholder resolved at model filling time.
                /// </summary>
                public struct DetailVariablesStruct
                {
                    public DetailVariablesStruct(string setVariableName, string setFeatureAttribute, string setValue, int setUnitMeasure)
                    {
                        VariableName = setVariableName;
                        FeatureAttribute = setFeatureAttribute;
                        Value = setValue;
                        UnitMeasure = setUnitMeasure;
                    }

                    public string VariableName { get; set; }
                    public string FeatureAttribute { get; set; }
                    public string Value { get; set; }
                    public int UnitMeasure { get; set; }
                }
            }
        }
    }
}
