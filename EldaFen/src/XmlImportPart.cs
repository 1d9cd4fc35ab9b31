/*
 * Reads a part-definition XML file into the shared XmlData object and then hands that object to
 * PartCreate to build the part. RunImport runs a fixed sequence: a database version check, then
 * VerifyRequiredData, which in modes 2 and 3 also fills missing part data from tables. It then
 * loads the document, runs XmlRequest to match the request type and name against XmlImportType,
 * and runs XmlParts, which for each part node runs XmlPart, the global, material, feature,
 * variable and group steps in order. After all part nodes, features with equal combine-like keys
 * are grouped under a parent and counted. Modes 2 and 3 then need a material index and speed feed
 * before CreatePart runs.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using JalviNor;
using JalviNor.Tables;
using JalviNor.Tables.Part;
using RaldaRa.Part;

namespace EldaFen
{
    /// <summary>
    /// Holds the import settings the caller sets and the lookup tables the parsing steps share.
    /// XmlFileImport, XmlImportType and the inputs of the chosen mode must be set before RunImport,
    /// because VerifyRequiredData reads them first. The table objects and the XmlDocument are
    /// fields, so they keep the state of the last run of this instance.
    /// </summary>
    public class XmlImportPart
    {
        /// <summary>
        /// The XmlData given at construction. VerifyRequiredData, every Xml* step and PartCreate
        /// read from it and write into it, so it carries the whole result of the import.
        /// </summary>
        private readonly XmlData xmlData;
        /// <summary>
        /// Fixed variable definitions for the current part type, filled again for each part node in
        /// XmlParts. The fill-in loops in XmlFeatureVariable and XmlFeaturePmi walk its
        /// MyFixedFeatureVariable list, so it is filled before XmlFeature runs.
        /// </summary>
        private readonly TableFixedFeatureVariable tableFixedFeatureVariable = new TableFixedFeatureVariable();
        /// <summary>
        /// Resolves a feature type number from the part type and the feature's type text in
        /// XmlFeature.
        /// </summary>
        private readonly TableFixedFeature tableFixedFeature = new TableFixedFeature();
        /// <summary>
        /// Loaded once by RunImport from XmlFileImport; every later step works on nodes of this
        /// document.
        /// </summary>
        private readonly XmlDocument xmlDocument = new XmlDocument();
        private int count = 0;

        /// <summary>
        /// Only the value passed in is kept in the field; assigning a new object to the caller's
        /// variable after construction is not seen by this instance.
        /// </summary>
        public XmlImportPart(ref XmlData setXmlData)
        {
            xmlData = setXmlData;
            // Mode 0 is rejected by VerifyRequiredData, so the caller must choose a mode before
            // RunImport.
            XmlImportType = 0; // 0=None,1=XML with no CMM, 2=XML with CMM, 3=CMM 
            // Read once here; because SaveTraceLog is getter-only, a later change of
            // MyRegistry.SystemTest does not affect this instance's timing and trace output.
            SaveTraceLog = MyRegistry.SystemTest;
        }

        /// <summary>
        /// Path of the XML file to import. VerifyRequiredData throws when File.Exists is false for
        /// it, which is also the case for a null path, and RunImport loads it with
        /// XmlDocument.Load.
        /// </summary>
        public string XmlFileImport { get; set; }

        /// <summary>
        /// Checked only in mode 1, where the folder part of this path must exist. A bare file name
        /// or a null path gives an empty or null folder, which fails that check.
        /// </summary>
        public string XmlFileExport { get; set; }

        /// <summary>
        /// Import mode, tested by almost every step. Mode 1 reads part identity and settings from
        /// the XML, modes 2 and 3 take them from the part tables, mode 2 also needs
        /// OperationNumber, and modes 2 and 3 need a material index before creation. Values above 3
        /// pass VerifyRequiredData but match none of the mode branches.
        /// </summary>
        public int XmlImportType { get; set; }

        /// <summary>
        /// Passed only to the material index lookup in RunImport.
        /// </summary>
        public int PartVersion { get; set; }

        /// <summary>
        /// Set to 1 by VerifyRequiredData in modes 2 and 3 and passed to the quantity lookup and to
        /// the material index lookup.
        /// </summary>
        public int PartState { get; set; }

        /// <summary>
        /// Set by XmlPart from the first letter of the unit element in every mode, whereas
        /// xmlData.PartUnit follows the XML only in mode 1.
        /// </summary>
        public int PartUnitXml { get; set; }

        /// <summary>
        /// Must be above zero in mode 2; handed to PartCreate and to the material index lookup.
        /// </summary>
        public int OperationNumber { get; set; }

        private bool SaveTraceLog { get; }

        #region == StartProgress ==

        /// <summary>Run the import process to load model feature(s).</summary>
        public void RunImport()
        {
            // Created in any case but started only when tracing, and read only under the same
            // condition at the end of the method.
            var processStopwatch = new Stopwatch();
            if (SaveTraceLog)
            {
                // The start time goes to the console and to the log file only in trace mode.
                var logMessage = string.Format(A.EmbeddedStrings.GetString(10054), DateTime.Now);
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
                processStopwatch.Start();
            }

            // The database version must check out before any data is read. A failure is logged and
            // rethrown as an ApplicationException carrying only the message.
            try
            {
                var setTableVersion = new TableVersion();
                setTableVersion.CheckVersionDatabase(false);
            }
            catch (Exception ex)
            {
                LogFile.WriteDebug(A.EmbeddedStrings.GetString(10097));
                throw new ApplicationException(ex.Message);
            }

            // Validation runs before the file is loaded, so a missing file or unset mode fails
            // with the check's own message rather than an XmlDocument error.
            try
            {
                VerifyRequiredData();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

            // With no resolver, XmlDocument does not fetch external resources such as a DTD or
            // external entities while loading. Load itself is not wrapped, so an XmlException or
            // IO error reaches the caller unchanged.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(XmlFileImport);
            if (xmlDocument.DocumentElement == null)
            {
                LogFile.WriteDebug(A.EmbeddedStrings.GetString(10158));
                throw new ApplicationException(A.EmbeddedStrings.GetString(10217));
            }

            var root = xmlDocument.DocumentElement;

            // XmlRequest must pass before any part is read, so a file with the wrong request type
            // or name is rejected before xmlData is touched.
            try
            {
                XmlRequest(root);
            }
            catch (Exception ex)
            {
                LogFile.WriteDebug(A.EmbeddedStrings.GetString(10262));
                throw new ApplicationException(ex.Message);
            }

            // XmlParts fills xmlData with part settings, globals, materials, features and
            // variables; in mode 1 it also sets the part number and alternate key.
            try
            {
                XmlParts(root);
            }
            catch (Exception ex)
            {
                LogFile.WriteDebug(A.EmbeddedStrings.GetString(10303) + ex.Message);
                throw new ApplicationException(ex.Message);
            }

            // The creator receives the same XmlData plus the mode and operation number; modes 2
            // and 3 also set its material index and speed feed just below.
            var myNxPartCreate = new PartCreate(xmlData) {XmlImportType = XmlImportType, OperationNumber = OperationNumber};

            // The material lookup uses the part number and alternate key from VerifyRequiredData.
            // A zero index or an empty speed feed stops the import before CreatePart. Both values
            // are set on the creator and on xmlData.
            if (XmlImportType == 3 || XmlImportType == 2)
            {
                var mMaterialIndex = 0;
                var mSpeedFeed = string.Empty;
                new PartOperation().GetMaterialIndex(xmlData.PartNumber, xmlData.AlternateKey, PartVersion, PartState, A.EmbeddedStrings.GetString(1376), OperationNumber, out mMaterialIndex, out mSpeedFeed);
                myNxPartCreate.MaterialIndex = mMaterialIndex;
                myNxPartCreate.SpeedFeed = mSpeedFeed;
                xmlData.MaterialIndex = mMaterialIndex;
                xmlData.SpeedFeed = mSpeedFeed;
                if (myNxPartCreate.MaterialIndex == 0 || string.IsNullOrEmpty(myNxPartCreate.SpeedFeed))
                {
                    LogFile.WriteDebug(A.EmbeddedStrings.GetString(10342));
                    throw new ApplicationException(A.EmbeddedStrings.GetString(10342));
                }
            }

            // A false result is turned into an ApplicationException inside the try, so the catch
            // sees it too. The catch writes any exception to the console and rethrows with throw;,
            // which keeps the exception's type and stack trace.
            try
            {
                var createOk = myNxPartCreate.CreatePart(xmlData.UserName);
                if (!createOk)
                {
                    LogFile.WriteDebug(A.EmbeddedStrings.GetString(10425));
                    throw new ApplicationException(A.EmbeddedStrings.GetString(10425));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }

            if (SaveTraceLog)
            {
                processStopwatch.Stop();
                var ts = processStopwatch.Elapsed;
                // Hundredths come from integer division. For example, 1.234 s elapsed gives
                // Seconds 1 and Milliseconds 234, which prints as 23.
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(10466) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
            }
        }

        #endregion

        #region == XmlFile ==

        #region ==== Constructs ====

        #region == VerifyRequiredData ==

        /// <summary>Checks for required data.</summary>
        public void VerifyRequiredData()
        {
            // Verify the file exists.
            if (!File.Exists(XmlFileImport))
            {
                // Checked first because RunImport's Load needs the file.
                LogFile.WriteDebug(A.EmbeddedStrings.GetString(10521));
                throw new ApplicationException(A.EmbeddedStrings.GetString(9245));
            }

            // Verify XmlImportType must be set from '0'.
            if (XmlImportType == 0)
            {
                LogFile.WriteDebug(A.EmbeddedStrings.GetString(10612));
                throw new ApplicationException(A.EmbeddedStrings.GetString(10697));
            }

            // Verify username is not empty.
            if (string.IsNullOrEmpty(xmlData.UserName))
            {
                LogFile.WriteDebug(A.EmbeddedStrings.GetString(10734));
                throw new ApplicationException(A.EmbeddedStrings.GetString(10821));
            }

            // Verify partNumber is not empty.
            if (XmlImportType == 2 || XmlImportType == 3)
            {
                // Modes 2 and 3 identify the part only by the number given beforehand; mode 1
                // reads it from the XML later, so it is not required here.
                if (string.IsNullOrEmpty(xmlData.PartNumber))
                {
                    LogFile.WriteDebug(A.EmbeddedStrings.GetString(10860));
                    throw new ApplicationException(A.EmbeddedStrings.GetString(10943));
                }
            }

            // Get missing data from tables; partType, fileName, template, plant, quantity, learningCurve
            if (XmlImportType == 2 || XmlImportType == 3)
            {
                // State 1 is fixed here for the table modes and reused by the quantity lookup and
                // by RunImport's material index lookup.
                PartState = 1;
                var setTablePart = new TablePart();

                // The part row is read with the arguments 0 and 1 after the key. No row means the
                // import cannot go on; the row supplies the unit and any missing model data.
                if (!setTablePart.GetData(xmlData.PartNumber, xmlData.AlternateKey, 0, 1))
                {
                    LogFile.WriteDebug(A.EmbeddedStrings.GetString(10988));
                    throw new ApplicationException(A.EmbeddedStrings.GetString(11059));
                }

                // The table unit replaces whatever the caller set. In modes 2 and 3 XmlPart leaves
                // xmlData.PartUnit alone, so this value decides whether later values are converted
                // (0) or not.
                xmlData.PartUnit = setTablePart.DefaultUnit;

                // If either the template or the model file name is empty, part type, template and
                // model file are all taken from the table, even one the caller did supply.
                // Example: TemplateName set and ModelFileName empty, so both now come from the
                // table.
                if (string.IsNullOrEmpty(xmlData.TemplateName) || string.IsNullOrEmpty(xmlData.ModelFileName))
                {
                    xmlData.PartType = setTablePart.Model_PartType;
                    xmlData.TemplateName = setTablePart.Model_TemplateName;
                    xmlData.ModelFileName = setTablePart.Model_FileName1;
                }

                // Checked again after the fill, so a table row without model data also fails here.
                if (xmlData.PartType == 0 || string.IsNullOrEmpty(xmlData.TemplateName) || string.IsNullOrEmpty(xmlData.ModelFileName))
                {
                    LogFile.WriteDebug(A.EmbeddedStrings.GetString(11128));
                    throw new ApplicationException(A.EmbeddedStrings.GetString(11243));
                }

                // Same pattern as the model fields: one missing value replaces both plant and
                // quantity with the table's view values. Learning curve starts at 100 and is
                // replaced only when a quantity row exists for that plant and quantity.
                if (string.IsNullOrEmpty(xmlData.Plant) || xmlData.Quantity <= 0)
                {
                    xmlData.Plant = setTablePart.View_Plant;
                    xmlData.Quantity = setTablePart.View_Quantity;
                    xmlData.LearningCurve = 100;
                    var mTablePartQuantity = new TablePartQuantity();
                    if (mTablePartQuantity.GetData(xmlData.PartNumber, xmlData.AlternateKey, 0, PartState, xmlData.Plant, xmlData.Quantity))
                    {
                        xmlData.LearningCurve = mTablePartQuantity.LearningCurvePercent;
                    }
                }

                // A table row whose view plant is empty, or whose quantity is zero or negative,
                // ends the import here.
                if (string.IsNullOrEmpty(xmlData.Plant) || xmlData.Quantity <= 0)
                {
                    LogFile.WriteDebug(A.EmbeddedStrings.GetString(11334));
                    throw new ApplicationException(A.EmbeddedStrings.GetString(9408));
                }
            }

            // Verify OperationNumber is > 0.
            if (XmlImportType == 2)
            {
                // Only mode 2 needs an operation number; mode 3 passes on whatever value was set.
                if (OperationNumber <= 0)
                {
                    LogFile.WriteDebug(A.EmbeddedStrings.GetString(11433));
                    throw new ApplicationException(A.EmbeddedStrings.GetString(11522));
                }
            }

            // Verify outputFile directory exists.
            if (XmlImportType == 1)
            {
                // Only the folder of XmlFileExport is checked; the file itself need not exist yet.
                if (!Directory.Exists(Path.GetDirectoryName(XmlFileExport) ?? string.Empty))
                {
                    LogFile.WriteDebug(A.EmbeddedStrings.GetString(11577));
                    throw new ApplicationException(A.EmbeddedStrings.GetString(11660));
                }
            }
        }

        #endregion

        #region == XmlRequest ==

        /// <summary>Processes the request element and attribute(s) from the XML file.</summary>
        /// <param name="root">The request element.</param>
        private void XmlRequest(XmlElement root)
        {
            var elapsedPartStopwatch = new Stopwatch();

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Start();
            }

            // Both stay empty until a matching node supplies them, and the check after the loop
            // requires both.
            var type = string.Empty;
            var name = string.Empty;

            // Every node the query returns is examined, and values from later nodes overwrite
            // those taken from earlier ones.
            var rootNodeList = root.SelectNodes(A.EmbeddedStrings.GetString(11713));
            if (rootNodeList != null)
            {
                foreach (var xmlNode in rootNodeList)
                {
                    var node = (XmlNode) xmlNode;
                    if (node.Attributes == null) continue;
                    // SingleOrDefault returns null when no attribute name matches
                    // case-insensitively. It throws InvalidOperationException when two match, such
                    // as names that differ only in case; RunImport turns that into an
                    // ApplicationException.
                    var xmlAttribute = node.Attributes.Cast<XmlAttribute>().SingleOrDefault(a => string.Compare(a.Name, A.EmbeddedStrings.GetString(8725), StringComparison.OrdinalIgnoreCase) == 0);

                    // type
                    if (xmlAttribute != null)
                    {
                        type = xmlAttribute.Value;
                        // Only nodes that carry the type attribute are searched for the name
                        // child. InnerText includes the text of any nested elements.
                        foreach (var childNode in node.ChildNodes.Cast<XmlNode>())
                        {
                            // name
                            var theName = childNode.Name;
                            if (string.Compare(theName, A.EmbeddedStrings.GetString(8753), StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                name = childNode.InnerText;
                            }
                        }
                    }
                }
            }

            // An empty type or name is rejected before the mode check, including for a file in
            // which the query matched nothing.
            if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(name))
            {
                throw new ApplicationException(A.EmbeddedStrings.GetString(11754));
            }

            // Mode 1 checks the name only when the type equals its type text and accepts other
            // types as they are. Modes 2 and 3 demand both the matching type and the matching
            // name, with a different message for a wrong type than for a wrong name. Other mode
            // values skip the check.
            switch (XmlImportType)
            {
                case 1:
                {
                    if (string.Compare(type, A.EmbeddedStrings.GetString(540), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // 1=XML Range 
                        if (string.Compare(name, A.EmbeddedStrings.GetString(11892), StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            throw new ApplicationException(A.EmbeddedStrings.GetString(11911));
                        }
                    }
                }
                    break;

                case 2:
                case 3:
                {
                    if (string.Compare(type, A.EmbeddedStrings.GetString(8734), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (string.Compare(name, A.EmbeddedStrings.GetString(11996), StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            // 2=XML CMM
                            throw new ApplicationException(A.EmbeddedStrings.GetString(11911));
                        }
                    }
                    else
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(12021));
                    }
                }
                    break;
            }

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Stop();
                var ts = elapsedPartStopwatch.Elapsed;
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(12098) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
            }
        }

        #endregion

        #region == XmlParts ==

        /// <summary>
        /// Walks each part node and runs the per-part steps in a fixed order. XmlPart sets part
        /// type and settings, the fixed variable list is filled for that part type, and globals are
        /// read and converted. Mode 1 then builds the material from them, and features and group
        /// ids are added. Grouping and counting run once after every part, because they compare
        /// features across the whole list.
        /// </summary>
        private void XmlParts(XmlElement root)
        {
            var elapsedPartStopwatch = new Stopwatch();

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Start();
            }

            var rootNodeList = root.SelectNodes(A.EmbeddedStrings.GetString(12155));
            if (rootNodeList != null)
            {
                foreach (var xsdNode in rootNodeList)
                {
                    var xmlNode = (XmlNode) xsdNode;
                    // Mode 1 takes the part number and alternate key from attributes of each part
                    // node; an absent attribute leaves xmlData's current value unchanged.
                    if (XmlImportType == 1)
                    {
                        if (xmlNode.Attributes != null)
                        {
                            var xAttribute = xmlNode.Attributes[A.EmbeddedStrings.GetString(8815)];
                            if (xAttribute != null)
                            {
                                xmlData.PartNumber = xAttribute.Value;
                            }

                            xAttribute = xmlNode.Attributes[A.EmbeddedStrings.GetString(12202)];
                            if (xAttribute != null)
                            {
                                xmlData.AlternateKey = xAttribute.Value;
                            }
                        }

                        // A part with no number is rejected, while an empty alternate key gets a
                        // default text.
                        if (string.IsNullOrEmpty(xmlData.PartNumber))
                        {
                            throw new ApplicationException(A.EmbeddedStrings.GetString(12229));
                        }

                        if (string.IsNullOrEmpty(xmlData.AlternateKey))
                        {
                            xmlData.AlternateKey = A.EmbeddedStrings.GetString(4551);
                        }
                    }

                    // XmlPart's failure is written to the debug log with a prefix and rethrown
                    // with the bare message. The later steps are not logged here and are rethrown
                    // with a step-specific prefix, so the message tells which step failed.
                    try
                    {
                        XmlPart(xmlNode);
                    }
                    catch (Exception ex)
                    {
                        LogFile.WriteDebug(A.EmbeddedStrings.GetString(12302) + ex.Message);
                        throw new ApplicationException(ex.Message);
                    }

                    // Filled after XmlPart because in mode 1 the part type is known only once
                    // XmlPart has read it. A failed fill stops the import.
                    if (!tableFixedFeatureVariable.FillFixedFeatureVariableList(xmlData.PartType, -1))
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(12357));
                    }

                    try
                    {
                        XmlMaterial_GlobalVariables(xmlNode);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(12432) + ex.Message);
                    }

                    // Only mode 1 builds a material record from the globals; modes 2 and 3 skip
                    // XmlMaterial.
                    if (XmlImportType == 1) // 1=XML Range 
                    {
                        try
                        {
                            XmlMaterial();
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException(A.EmbeddedStrings.GetString(12507) + ex.Message);
                        }
                    }

                    try
                    {
                        XmlFeature(xmlNode);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(12550) + ex.Message);
                    }

                    try
                    {
                        XmlGroupId(xmlNode);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(12591) + ex.Message);
                    }
                }
            }

            // Grouping must follow every XmlFeature call, because MakeCombineLike stored each
            // feature's key there. SetCombineLikeCount needs the parent and child states that
            // GroupLikeFeatures sets.
            GroupLikeFeatures();
            SetCombineLikeCount();

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Stop();
                var ts = elapsedPartStopwatch.Elapsed;
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(12632) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);

                // The test export runs only in trace mode and, inside, only when
                // MyRegistry.SystemTest2 is also set.
                TestExportData();
            }
        }

        #endregion

        #region == XmlPart ==

        /// <summary>
        /// Reads the part-level child elements of one part node, matching element names
        /// case-insensitively and ignoring unknown children. In mode 1 the values go into xmlData.
        /// In modes 2 and 3 the table values from VerifyRequiredData stay, and the XML is used only
        /// to check the part type and set PartUnitXml. It ends by setting xmlData.MethodType from
        /// the mode.
        /// </summary>
        private void XmlPart(XmlNode xmlNode)
        {
            var elapsedPartStopwatch = new Stopwatch();

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Start();
            }

            foreach (var xmlNode1 in xmlNode.ChildNodes.Cast<XmlNode>())
            {
                var xbNode = xmlNode1;
                var xbNodeName = xbNode.Name;
                var xbInnerText = xbNode.InnerText;

                // The part type text becomes a number only in mode 1; in modes 2 and 3 the number
                // came from the part table. IsValid compares the XML text with that number, so a
                // file for another part type is rejected with the file name and text in the
                // message.
                if (string.Compare(xbNodeName, A.EmbeddedStrings.GetString(8884), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    var partType = xbInnerText;

                    var setTableFixedFeaturePartType = new TableFixedFeaturePartType();

                    if (XmlImportType == 1) // 1=XML Range 
                    {
                        xmlData.PartType = setTableFixedFeaturePartType.GetPartType(partType);
                    }

                    if (!setTableFixedFeaturePartType.IsValid(xmlData.PartType, partType))
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(12685) + XmlFileImport + A.EmbeddedStrings.GetString(12837) + partType + A.EmbeddedStrings.GetString(12840));
                    }
                }
                else if (string.Compare(xbNodeName, A.EmbeddedStrings.GetString(4106), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Plant, quantity and learning curve are taken only in mode 1 and only when
                    // the element has text, so an empty element keeps the earlier value.
                    if (XmlImportType == 1) // 1=XML Range
                    {
                        if (!string.IsNullOrEmpty(xbInnerText))
                        {
                            xmlData.Plant = xbInnerText;
                        }
                    }
                }
                else if (string.Compare(xbNodeName, A.EmbeddedStrings.GetString(4117), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (XmlImportType == 1) // 1=XML Range
                    {
                        if (!string.IsNullOrEmpty(xbInnerText))
                        {
                            // Parsed with a fixed named culture instead of the machine's, so the
                            // decimal separator does not depend on local settings. Text that is
                            // not a number throws FormatException, which XmlParts rethrows.
                            xmlData.Quantity = Convert.ToDouble(xbInnerText, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                        }
                    }
                }
                else if (string.Compare(xbNodeName, A.EmbeddedStrings.GetString(12843), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (XmlImportType == 1) // 1=XML Range
                    {
                        if (!string.IsNullOrEmpty(xbInnerText))
                        {
                            xmlData.LearningCurve = Convert.ToDouble(xbInnerText, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                        }
                    }
                }
                else if (string.Compare(xbNodeName, A.EmbeddedStrings.GetString(12870), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The unit is decided by the first character alone, compared
                    // case-insensitively: a match gives 1 and any other first character gives 0.
                    // Substring is guarded by the empty check, so an empty element changes
                    // nothing.
                    if (!string.IsNullOrEmpty(xbInnerText))
                    {
                        if (string.Compare(xbInnerText.Substring(0, 1), A.EmbeddedStrings.GetString(9964), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            if (XmlImportType == 1) // 1=XML Range 
                            {
                                xmlData.PartUnit = 1;
                            }

                            PartUnitXml = 1;
                        }
                        else
                        {
                            if (XmlImportType == 1) // 1=XML Range 
                            {
                                xmlData.PartUnit = 0;
                            }

                            PartUnitXml = 0;
                        }
                    }
                }
                else if (string.Compare(xbNodeName, A.EmbeddedStrings.GetString(12887), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Model file and template are taken from the XML only in mode 1; in modes 2
                    // and 3 they come from VerifyRequiredData.
                    if (XmlImportType == 1)
                    {
                        if (!string.IsNullOrEmpty(xbInnerText))
                        {
                            xmlData.ModelFileName = xbInnerText;
                        }
                    }
                }
                else if (string.Compare(xbNodeName, A.EmbeddedStrings.GetString(12906), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (XmlImportType == 1)
                    {
                        if (!string.IsNullOrEmpty(xbInnerText))
                        {
                            xmlData.TemplateName = xbInnerText;
                        }
                    }
                }
            }

            // Modes 1 and 3 share method type 1, mode 2 gets 2, and any other mode gets 0.
            var xmlParentType = 0;
            switch (XmlImportType)
            {
                case 1: // 1=XML Range 
                    xmlParentType = 1;
                    break;

                case 3: // 3=CMM
                    xmlParentType = 1;
                    break;

                case 2: // 2=XML CMM
                    xmlParentType = 2;
                    break;

                default:
                    xmlParentType = 0;
                    break;
            }

            xmlData.MethodType = xmlParentType;

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Stop();
                var ts = elapsedPartStopwatch.Elapsed;
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(12923) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
            }
        }

        #endregion

        #endregion

        #region ==== Material(s) ====

        /// <summary>
        /// Copies each child element of the nodes the query selects into xmlData's global variable
        /// list. Two source names are renamed, and when the part unit is 0 a value with a unit is
        /// converted and rounded to six places. Three dimensions and two volume terms are tracked
        /// on the way, and afterwards one derived global with unit code 19 is added when the
        /// remaining volume is positive.
        /// </summary>
        private void XmlMaterial_GlobalVariables(XmlNode node)
        {
            var elapsedPartStopwatch = new Stopwatch();
            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Start();
            }

            // d, w and h hold the three dimension globals, and volume and vol the two volume
            // globals, each after conversion. A name seen twice keeps its last value.
            var d = 0.0;
            var w = 0.0;
            var h = 0.0;
            var volume = 0.0;
            var vol = 0.0;
            var unitConversion = new UnitConversion();

            var rootNodeList = node.SelectNodes(A.EmbeddedStrings.GetString(12974));
            if (rootNodeList != null)
            {
                foreach (var xmlNode in rootNodeList)
                {
                    var node1 = (XmlNode) xmlNode;
                    foreach (var aNode in node1.ChildNodes.Cast<XmlNode>())
                    {
                        var bNode = aNode;
                        var iSourceValue = bNode.InnerText;
                        var strVariableName = bNode.Name;

                        // Two source names are renamed before lookup, so both reach the volume
                        // terms below: the first becomes the name tracked as vol and the second
                        // the name tracked as volume.
                        switch (string.CompareOrdinal(strVariableName, A.EmbeddedStrings.GetString(13005)))
                        {
                            case 0:
                                strVariableName = A.EmbeddedStrings.GetString(13042);
                                break;

                            default:
                                if (string.CompareOrdinal(strVariableName, A.EmbeddedStrings.GetString(13079)) == 0)
                                {
                                    strVariableName = A.EmbeddedStrings.GetString(13100);
                                }
                                break;
                        }

                        var iTmpValue = iSourceValue;
                        // Unit code for this name within the part type; 0 means the value is
                        // stored as read.
                        var iFromMeasure = tableFixedFeatureVariable.GetUnitMeasure_List(xmlData.PartType, 0, strVariableName);
                        if (xmlData.PartUnit == 0 && iFromMeasure > 0) // 0=English, 1=Metric
                        {
                            if (string.IsNullOrEmpty(iTmpValue))
                            {
                                iTmpValue = A.EmbeddedStrings.GetString(4099);
                            }

                            // Unit codes 19, 14 and 15 pass plane types 16, 7 and 9 to the
                            // converter; any other code passes 0.
                            var planeType = 0;
                            if (iFromMeasure == 19)
                            {
                                planeType = 16;
                            }
                            else if (iFromMeasure == 14)
                            {
                                planeType = 7;
                            }
                            else if (iFromMeasure == 15)
                            {
                                planeType = 9;
                            }

                            // 1=Metric, 0=English
                            var iFromValue = Convert.ToDouble(iTmpValue, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                            var iToValue = unitConversion.PartCreateConvert(iFromValue, xmlData.PartUnit, iFromMeasure, planeType);
                            // Rounded to six places and formatted back into text with the fixed
                            // culture and format, so the stored global is text.
                            iToValue = Math.Round(iToValue, 6);
                            iTmpValue = string.Format(new CultureInfo(A.EmbeddedStrings.GetString(2600)), A.EmbeddedStrings.GetString(2611), iToValue);
                        }

                        if (!string.IsNullOrEmpty(strVariableName))
                        {
                            xmlData.AddUserPartGlobal(strVariableName, iTmpValue, iFromMeasure);
                            if (string.CompareOrdinal(strVariableName, A.EmbeddedStrings.GetString(13127)) == 0)
                            {
                                d = Convert.ToDouble(iTmpValue, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                            }
                            else
                            {
                                if (string.CompareOrdinal(strVariableName, A.EmbeddedStrings.GetString(13148)) == 0)
                                {
                                    w = Convert.ToDouble(iTmpValue, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                                }
                                else
                                {
                                    if (string.CompareOrdinal(strVariableName, A.EmbeddedStrings.GetString(13167)) == 0)
                                    {
                                        h = Convert.ToDouble(iTmpValue, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                                    }
                                    else
                                    {
                                        if (string.CompareOrdinal(strVariableName, A.EmbeddedStrings.GetString(13100)) == 0)
                                        {
                                            volume = Convert.ToDouble(iTmpValue, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                                        }
                                        else
                                        {
                                            if (string.CompareOrdinal(strVariableName, A.EmbeddedStrings.GetString(13042)) == 0)
                                            {
                                                vol = Convert.ToDouble(iTmpValue, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // If any dimension is zero or less, the result is volume minus vol, e.g. 10 - 4 =
                // 6. Otherwise it is d*w*h minus both terms, e.g. d=2, w=3, h=4, volume=5 and
                // vol=3 give 24 - 8 = 16.
                if (d <= 0 || w <= 0 || h <= 0)
                {
                    vol = volume - vol;
                }
                else
                {
                    vol = d*w*h - (volume + vol);
                }

                // Only a positive result is stored, rounded to six places, as a new global with
                // unit code 19; zero or less leaves the list as it is. The calculation sits inside
                // the null check, so it runs only when the query returned a list.
                if (vol > 0)
                {
                    vol = Math.Round(vol, 6);
                    var tmpValue = string.Format(new CultureInfo(A.EmbeddedStrings.GetString(2600)), A.EmbeddedStrings.GetString(2611), vol);
                    xmlData.AddUserPartGlobal(A.EmbeddedStrings.GetString(13194), tmpValue, 19);
                }
            }

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Stop();
                var ts = elapsedPartStopwatch.Elapsed;
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(13239) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
            }
        }

        /// <summary>
        /// Builds one material record for mode 1 from xmlData's global list. Each known global name
        /// sets one dimension, the shape text picks a shape code, and a switch on that code chooses
        /// which dimensions fill the value slots passed to AddUserPartMaterial. Nothing is added
        /// when no material name global was found.
        /// </summary>
        private void XmlMaterial()
        {
            var elapsedPartStopwatch = new Stopwatch();

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Start();
            }

            var unitConversion = new UnitConversion();
            // Conversion factor for unit code 17 in the current part unit; it is used only to
            // scale the bottom length.
            var measure2 = unitConversion.GetMeasureConvert(xmlData.PartUnit, 17);
            var partMaterial = string.Empty;
            var partShape = 0;

            // Every dimension starts at zero, so a missing global leaves its slot at zero.
            var outerDiameter = 0.0;
            var innerDiameter = 0.0;
            var length = 0.0;
            var barDiameter = 0.0;
            var width = 0.0;
            var height = 0.0;
            var outSideWall = 0.0;
            var thickness = 0.0;
            var topLength = 0.0;
            var bottomLength = 0.0;
            var stockLength = 0.0;
            var outerRadius = 0.0;
            var innerRadius = 0.0;
            var degreesOfRotation = 0.0;
            var radius = 0.0;
            var topWidth = 0.0;
            var bottomWidth = 0.0;
            var taper = 0.0;

            foreach (var xmlData1 in xmlData.GetMyUserPartGlobalList())
            {
                var xmlData2 = xmlData1;
                var variableName = xmlData2.VariableName;
                var value = xmlData2.Value;

                // Names are compared with ==, so this lookup is case-sensitive, unlike the
                // matching of XML element names elsewhere.
                if (variableName == A.EmbeddedStrings.GetString(6426))
                {
                    partMaterial = value;
                }
                else if (variableName == A.EmbeddedStrings.GetString(13330))
                {
                    // Unknown or empty shape text gives shape 0, which no case of the switch below
                    // handles, so every value slot stays zero.
                    partShape = GetStockShape(value);
                }
                else if (variableName == A.EmbeddedStrings.GetString(13393) || variableName == A.EmbeddedStrings.GetString(13418))
                {
                    // Both names count as outer diameter; in the same way, the two outer radius
                    // names below both set outerRadius.
                    outerDiameter = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13453))
                {
                    innerDiameter = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13127))
                {
                    length = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13167))
                {
                    height = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13148))
                {
                    width = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13372))
                {
                    thickness = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13515))
                {
                    topLength = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13546))
                {
                    bottomLength = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                    // Scaled by the factor and rounded to three places; whether the result is
                    // above zero decides the branch after the switch.
                    stockLength = bottomLength*measure2;
                    stockLength = Math.Round(stockLength, 3);
                }
                else if (variableName == A.EmbeddedStrings.GetString(13488) || variableName == A.EmbeddedStrings.GetString(13592))
                {
                    outerRadius = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13629))
                {
                    innerRadius = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13569))
                {
                    topWidth = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13666))
                {
                    bottomWidth = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13351))
                {
                    degreesOfRotation = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
                else if (variableName == A.EmbeddedStrings.GetString(13699))
                {
                    radius = Convert.ToDouble(value, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                }
            }

            // Wall thickness is derived from the two diameters when both are positive, e.g. outer
            // 2.0 and inner 1.5 give (2.0 - 1.5)/2 = 0.25.
            if (outSideWall.Equals(0) && innerDiameter > 0 && outerDiameter > 0)
            {
                outSideWall = (outerDiameter - innerDiameter)/2;
                outSideWall = Math.Round(outSideWall, 3);
            }

            // Same derivation from the two radii, e.g. outer 5 and inner 3 give 1.
            if (taper.Equals(0) && innerRadius > 0 && outerRadius > 0)
            {
                taper = (outerRadius - innerRadius)/2;
                taper = Math.Round(taper, 3);
            }

            // Bottom length minus length, rounded to three places, e.g. 30 - 24 = 6. Shapes 10,
            // 11, 12 and 15 put it in the third slot.
            var tubeRadius2 = bottomLength - length;
            tubeRadius2 = Math.Round(tubeRadius2, 3);

            var valueR1 = 0.0;
            var valueR2 = 0.0;
            var value1 = 0.0;
            var value2 = 0.0;
            var value3 = 0.0;
            var value4 = 0.0;
            var value5 = 0.0;
            var value6 = 0.0;

            // Each shape code fills a different set of slots. 12 and 11 use radii and diameters,
            // with 11 adding taper and wall. 15 and 10 use rotation, width and height, with 10
            // adding the radius. 13 computes its third and fifth slots directly.
            switch (partShape)
            {
                case 12:
                    valueR1 = outerRadius;
                    value2 = length;
                    value3 = tubeRadius2;
                    value4 = barDiameter;
                    value5 = outerDiameter;
                    break;

                case 11:
                    valueR1 = outerRadius;
                    valueR2 = taper;
                    value2 = length;
                    value3 = tubeRadius2;
                    value4 = barDiameter;
                    value5 = outerDiameter;
                    value6 = outSideWall;
                    break;

                case 15:
                    valueR1 = degreesOfRotation;
                    value2 = length;
                    value3 = tubeRadius2;
                    value4 = barDiameter;
                    value5 = width;
                    value6 = height;
                    break;

                case 10:
                    valueR1 = degreesOfRotation;
                    valueR2 = radius;
                    value2 = length;
                    value3 = tubeRadius2;
                    value4 = barDiameter;
                    value5 = width;
                    value6 = height;
                    break;

                case 13:
                    valueR1 = degreesOfRotation;
                    valueR2 = radius;
                    value2 = length;
                    value3 = bottomLength - length;
                    value4 = width;
                    // Shape 13 stores rotation minus width here, e.g. 90 and 30 give 60.
                    value5 = degreesOfRotation - width;
                    value6 = height;
                    break;
            }

            // If stockLength is zero or less and the shape is not 13, it becomes bottomLength/12,
            // e.g. 36/12 = 3. Otherwise it becomes bottomLength rounded to three places.
            if (stockLength <= 0 && partShape != 13)
            {
                stockLength = bottomLength/12;
                stockLength = Math.Round(stockLength, 3);
            }
            else
            {
                stockLength = bottomLength;
                stockLength = Math.Round(stockLength, 3);
            }

            // Without a material name global no record is added, even when dimensions were found.
            if (!string.IsNullOrEmpty(partMaterial))
            {
                xmlData.AddUserPartMaterial(partMaterial, partShape, valueR1, valueR2, value1, stockLength, topWidth, bottomWidth, value2, value3, value4, value5, value6, thickness, topLength);
            }

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Stop();
                var ts = elapsedPartStopwatch.Elapsed;
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(13728) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
            }
        }

        #endregion

        #region ==== Feature(s) ====

        #region == XmlFeature ==

        /// <summary>
        /// Adds the features of one part node to xmlData in order. Modes 1 and 3 start with a
        /// pre-process feature, then each material node gets a part-material feature, and each
        /// feature node gets a feature with its variables, PMI fill-in and combine-like key. Modes
        /// 1 and 3 end with a post-process feature. Feature indexes are requested from xmlData one
        /// at a time, so the order of these calls sets the order of the indexes.
        /// </summary>
        private void XmlFeature(XmlNode node)
        {
            var elapsedPartStopwatch = new Stopwatch();

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Start();
            }

            // The three special feature types depend only on the part type, so they are looked up
            // once per call.
            var iPreProcessFeatureType = MyFeatureConstant.GetFeatureType_PreProcess(xmlData.PartType);
            var iPostProcessFeatureType = MyFeatureConstant.GetFeatureType_PostProcess(xmlData.PartType);
            var iPartMaterialFeatureType = MyFeatureConstant.GetFeatureType_PartMaterial(xmlData.PartType);

            // Modes 1 and 3 enclose the part's features between a pre-process and a post-process
            // feature; mode 2 adds neither.
            if (XmlImportType == 1 || XmlImportType == 3) // 1=XML Range, 3=CMM
            {
                int iFeatureIndex;
                xmlData.GetNextFeatureIndex(out iFeatureIndex);
                xmlData.AddFeature(iFeatureIndex, A.EmbeddedStrings.GetString(13787), iPreProcessFeatureType);
            }

            var rootNodeList = node.SelectNodes(A.EmbeddedStrings.GetString(13808));
            if (rootNodeList != null)
            {
                // Each material node becomes its own feature, added before its variables so that
                // they can be attached to its index.
                foreach (var xmlNode in rootNodeList)
                {
                    var aNode = (XmlNode) xmlNode;
                    int iFeatureIndex;
                    xmlData.GetNextFeatureIndex(out iFeatureIndex);
                    xmlData.AddFeature(iFeatureIndex, A.EmbeddedStrings.GetString(13857), iPartMaterialFeatureType);

                    // XmlFeatureVariable_PartMaterial reads the child elements of each node in the
                    // list it is given, so it gets a list of this material node alone.
                    try
                    {
                        XmlFeatureVariable_PartMaterial(aNode.SelectNodes("."), iFeatureIndex);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(13882) + ex.Message);
                    }
                }
            }

            rootNodeList = node.SelectNodes(A.EmbeddedStrings.GetString(13967));
            if (rootNodeList != null)
            {
                foreach (var xmlNode in rootNodeList)
                {
                    var aNode = (XmlNode) xmlNode;
                    // A feature node with no name child keeps an empty name, and one with no type
                    // child keeps type 0; the feature is still added.
                    var partFeatureName = string.Empty;
                    var partFeatureType = 0;
                    var strCombineLike = string.Empty;

                    foreach (var childNode in aNode.ChildNodes.Cast<XmlNode>())
                    {
                        var bNode = childNode;
                        var xmlNodeName = bNode.Name;
                        var xmlNodeInnerText = bNode.InnerText;

                        switch (string.Compare(xmlNodeName, A.EmbeddedStrings.GetString(14006), StringComparison.OrdinalIgnoreCase))
                        {
                            case 0:
                                partFeatureName = xmlNodeInnerText;
                                break;

                            default:
                                if (string.Compare(xmlNodeName, A.EmbeddedStrings.GetString(14037), StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    var innerText = xmlNodeInnerText;
                                    // One type text is swapped for another before the table
                                    // lookup, so both texts resolve to the same feature type.
                                    if (string.Compare(innerText, A.EmbeddedStrings.GetString(14060), StringComparison.OrdinalIgnoreCase) == 0)
                                    {
                                        innerText = A.EmbeddedStrings.GetString(14083);
                                    }
                                    partFeatureType = tableFixedFeature.GetFeatureType(xmlData.PartType, innerText);
                                    count++;
                                }
                                break;
                        }
                    }

                    // The feature is added before its variables, so XmlFeatureVariable and
                    // XmlFeaturePmi can attach them to its index.
                    int iFeatureIndex;
                    xmlData.GetNextFeatureIndex(out iFeatureIndex);
                    xmlData.AddFeature(iFeatureIndex, partFeatureName, partFeatureType);

                    try
                    {
                        XmlFeatureVariable(aNode, iFeatureIndex, partFeatureName, partFeatureType);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(14106) + ex.Message);
                    }

                    try
                    {
                        // Runs after XmlFeatureVariable, so its check for missing fixed variables
                        // sees what was already added for this index.
                        XmlFeaturePmi(aNode, iFeatureIndex, partFeatureName, partFeatureType);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(A.EmbeddedStrings.GetString(14165) + ex.Message);
                    }

                    // Built last because it reads this feature's variable values by name from
                    // xmlData. The key is then stored on the feature by name, where
                    // GroupLikeFeatures compares it.
                    MakeCombineLike(partFeatureType, partFeatureName, out strCombineLike);
                    xmlData.Feature_UpdateCombineLike(partFeatureName, strCombineLike);
                }
            }

            // The post-process feature is requested after every other feature of this part;
            // XmlGroupId later gives it group 32000 by name.
            if (XmlImportType == 1 || XmlImportType == 3) // 1=XML Range, 3=CMM
            {
                int iFeatureIndex;
                xmlData.GetNextFeatureIndex(out iFeatureIndex);
                xmlData.AddFeature(iFeatureIndex, A.EmbeddedStrings.GetString(14214), iPostProcessFeatureType);
            }

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Stop();
                var ts = elapsedPartStopwatch.Elapsed;
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(14237) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
            }
        }

        #endregion

        #region == XmlFeatureVariable ==

        /// <summary>
        /// Adds one feature's variables to xmlData. Each variable element gives a name and, if
        /// present, a value that is checked against the unit code expected for that feature type,
        /// converted when the part unit is 0, and stored. An element without the value attribute
        /// instead stores its other attributes as compound variables. Then each fixed variable of
        /// the feature type not yet stored for this index is added with a default value.
        /// </summary>
        private void XmlFeatureVariable(XmlNode node, int setFeatureIndex, string setPartFeatureName, int setFeatureType)
        {
            // Two feature names get one preset variable before the XML is read; both presets use
            // the same value text and unit 0.
            if (string.Compare(setPartFeatureName, A.EmbeddedStrings.GetString(14294), StringComparison.OrdinalIgnoreCase) == 0)
            {
                xmlData.AddFeatureVariable(setFeatureIndex, setPartFeatureName, A.EmbeddedStrings.GetString(14327), A.EmbeddedStrings.GetString(14362), string.Empty, 0);
            }
            else if (string.Compare(setPartFeatureName, A.EmbeddedStrings.GetString(14365), StringComparison.OrdinalIgnoreCase) == 0)
            {
                xmlData.AddFeatureVariable(setFeatureIndex, setPartFeatureName, A.EmbeddedStrings.GetString(14398), A.EmbeddedStrings.GetString(14362), string.Empty, 0);
            }

            // When SelectNodes gives null, the method returns here, which also skips the fill-in
            // loop at the end.
            var rootNodeList = node.SelectNodes(A.EmbeddedStrings.GetString(14435));
            if (rootNodeList == null)
            {
                return;
            }

            var setUnitConversion = new UnitConversion();
            foreach (var xmlNode in rootNodeList)
            {
                var node1 = (XmlNode) xmlNode;
                // Reset for each element, so an element without the name attribute stores its
                // variables under an empty name.
                var variableName = string.Empty;

                if (node1.Attributes != null)
                {
                    var xAttribute = node1.Attributes[A.EmbeddedStrings.GetString(9662)];
                    if (xAttribute != null)
                    {
                        variableName = xAttribute.Value;
                    }

                    xAttribute = node1.Attributes[A.EmbeddedStrings.GetString(14478)];
                    if (xAttribute != null)
                    {
                        var variableValue = xAttribute.Value;
                        // Unit code expected for this name in this feature type. The checks below
                        // treat codes 1 to 49 as numeric and 50 and above as text.
                        var unitMeasure = tableFixedFeatureVariable.GetUnitMeasureFromArray(setFeatureType, variableName);

                        // A variable with a numeric unit and an empty value gets the same default
                        // text that the globals use.
                        if (unitMeasure > 0 && string.IsNullOrEmpty(variableValue))
                        {
                            variableValue = A.EmbeddedStrings.GetString(4099);
                        }

                        // A non-numeric value for a numeric unit is logged and its unit code is
                        // set to 0, so it skips conversion and is stored with unit 0.
                        if (unitMeasure > 0 && unitMeasure < 50) // not (Direction Or Text)
                        {
                            if (!StringFunctions.IsNumeric(variableValue))
                            {
                                LogFile.Write(A.EmbeddedStrings.GetString(14489) + variableName + A.EmbeddedStrings.GetString(2962) + variableValue, string.Empty);
                                unitMeasure = 0;
                            }
                        }

                        // A value that is still non-numeric with a unit below 50 is logged, unless
                        // its name is one of five exempt names; the value is stored in any case.
                        if (unitMeasure < 50 && !StringFunctions.IsNumeric(variableValue))
                        {
                            if (variableName != A.EmbeddedStrings.GetString(14558))
                            {
                                if (variableName != A.EmbeddedStrings.GetString(14605))
                                {
                                    if (variableName != A.EmbeddedStrings.GetString(14616))
                                    {
                                        if (variableName != A.EmbeddedStrings.GetString(14643))
                                        {
                                            if (variableName != A.EmbeddedStrings.GetString(14658))
                                            {
                                                LogFile.Write(A.EmbeddedStrings.GetString(14673) + variableName + A.EmbeddedStrings.GetString(4476) + variableValue, string.Empty);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Conversion applies only to part unit 0 and codes 1 to 49, with the same
                        // plane-type mapping as the globals; unlike the globals, the result is not
                        // rounded before formatting.
                        if (xmlData.PartUnit == 0 && unitMeasure > 0) // 0=English, 1=Metric
                        {
                            if (string.IsNullOrEmpty(variableValue))
                            {
                                variableValue = A.EmbeddedStrings.GetString(4099);
                            }

                            var planeType = 0;
                            if (unitMeasure == 19)
                            {
                                planeType = 16;
                            }
                            else if (unitMeasure == 14)
                            {
                                planeType = 7;
                            }
                            else if (unitMeasure == 15)
                            {
                                planeType = 9;
                            }

                            if (unitMeasure < 50) // Not a Text
                            {
                                var iFromValue = Convert.ToDouble(variableValue, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                                var iToValue = setUnitConversion.PartCreateConvert(iFromValue, xmlData.PartUnit, unitMeasure, planeType); // 1=Metric, 0=English
                                variableValue = string.Format(new CultureInfo(A.EmbeddedStrings.GetString(2600)), A.EmbeddedStrings.GetString(2611), iToValue);
                            }
                        }

                        // For feature type 7, one named variable is stored as its absolute value.
                        // A negative value is rewritten with the invariant culture, e.g. -2.5
                        // becomes 2.5, while a positive value keeps its text as read.
                        if (setFeatureType == 7)
                        {
                            if (string.Compare(variableName, A.EmbeddedStrings.GetString(14744), StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                // Convert to a positive value
                                var iFromValueD = Math.Abs(Convert.ToDouble(variableValue, new CultureInfo(A.EmbeddedStrings.GetString(2600))));
                                if (Convert.ToDouble(variableValue, new CultureInfo(A.EmbeddedStrings.GetString(2600))) < 0)
                                {
                                    variableValue = Convert.ToString(iFromValueD, CultureInfo.InvariantCulture);
                                }
                            }
                        }

                        // Stored with the final unit code, which is 0 if the numeric check above
                        // failed.
                        xmlData.AddFeatureVariable(setFeatureIndex, setPartFeatureName, variableName, variableValue, string.Empty, unitMeasure);
                    }
                    else
                    {
                        // Without a value attribute, each attribute from the second one onward
                        // becomes a variable named variableName plus a separator plus that
                        // attribute's name, with unit 0; the first attribute in document order is
                        // not copied. For example, attributes A, B and C give two variables ending
                        // in B and C.
                        var attributes = node1.Attributes;
                        if (attributes != null)
                        {
                            var i = 1;
                            while (i < attributes.Count)
                            {
                                var attName = attributes[i].Name;
                                var attValue = attributes[i].Value;
                                var attVariableName = variableName + A.EmbeddedStrings.GetString(14757) + attName;
                                xmlData.AddFeatureVariable(setFeatureIndex, setPartFeatureName, attVariableName, attValue, string.Empty, 0);
                                i++;
                            }
                        }
                    }
                }
            }

            // Check for undefined Variables in array
            foreach (var fixedFeatureVariable in tableFixedFeatureVariable.MyFixedFeatureVariable)
            {
                var setOk = false;
                var tmpVariableName = fixedFeatureVariable.VariableName;
                var tmpUnitMeasure = fixedFeatureVariable.UnitMeasure;

                // Only fixed variables of this feature type are checked, and their names are
                // compared case-insensitively with the variables already stored for this feature
                // index.
                if (fixedFeatureVariable.FeatureType == setFeatureType)
                {
                    foreach (var featureVariable in xmlData.MyFeatureVariable)
                    {
                        var xmlData3 = featureVariable;
                        if (xmlData3.FeatureIndex == setFeatureIndex)
                        {
                            if (fixedFeatureVariable.FeatureType == setFeatureType && string.Compare(xmlData3.VariableName, tmpVariableName, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                setOk = true;
                                break;
                            }
                        }
                    }

                    if (!setOk)
                    {
                        var tmpVariableValue = string.Empty;
                        // Default values: unit code 50 gets one text, and any positive code or
                        // either of two named variables gets another. Everything else stays empty.
                        // The fixed unit code is stored with the value.
                        switch (tmpUnitMeasure)
                        {
                            case 50: // (Direction Or Text)
                                tmpVariableValue = A.EmbeddedStrings.GetString(14760);
                                break;

                            default:
                                if (tmpUnitMeasure > 0)
                                {
                                    tmpVariableValue = A.EmbeddedStrings.GetString(1376);
                                }
                                else if (tmpVariableName == A.EmbeddedStrings.GetString(14398) || tmpVariableName == A.EmbeddedStrings.GetString(14327))
                                {
                                    tmpVariableValue = A.EmbeddedStrings.GetString(1376);
                                }
                                break;
                        }
                        xmlData.AddFeatureVariable(setFeatureIndex, setPartFeatureName, tmpVariableName, tmpVariableValue, string.Empty, tmpUnitMeasure);
                    }
                }
            }
        }

        #endregion

        #region == XmlFeaturePmi ==

        /// <summary>
        /// Adds, for each fixed variable of the feature type not yet stored for this feature index,
        /// a variable with the same defaults as the end of XmlFeatureVariable. It passes true as
        /// the extra argument of AddFeatureVariable.
        /// </summary>
        private void XmlFeaturePmi(XmlNode node, int setFeatureIndex, string setPartFeatureName, int setFeatureType)
        {
            // Check for undefined Variables in array
            foreach (var fixedFeatureVariable in tableFixedFeatureVariable.MyFixedFeatureVariable)
            {
                var featureVariables = fixedFeatureVariable;
                var setOk = false;
                var tmpVariableName = featureVariables.VariableName;
                var tmpUnitMeasure = featureVariables.UnitMeasure;

                // Compared case-insensitively against variables of this feature index, so a
                // variable already added by XmlFeatureVariable counts as present.
                if (featureVariables.FeatureType == setFeatureType)
                {
                    foreach (var featureVariable in xmlData.MyFeatureVariable)
                    {
                        var variables = featureVariable;
                        if (variables.FeatureIndex == setFeatureIndex)
                        {
                            if (featureVariables.FeatureType != setFeatureType) continue;
                            if (string.Compare(variables.VariableName, tmpVariableName, StringComparison.OrdinalIgnoreCase) != 0) continue;
                            setOk = true;
                            break;
                        }
                    }

                    if (!setOk)
                    {
                        var tmpVariableValue = string.Empty;
                        switch (tmpUnitMeasure)
                        {
                            case 50: // (Direction Or Text)
                                tmpVariableValue = A.EmbeddedStrings.GetString(14760);
                                break;

                            default:
                                if (tmpUnitMeasure > 0)
                                {
                                    tmpVariableValue = A.EmbeddedStrings.GetString(1376);
                                }
                                else if (tmpVariableName == A.EmbeddedStrings.GetString(14398) || tmpVariableName == A.EmbeddedStrings.GetString(14327))
                                {
                                    tmpVariableValue = A.EmbeddedStrings.GetString(1376);
                                }
                                break;
                        }
                        // The extra true argument is the one difference from the fill-in at the
                        // end of XmlFeatureVariable.
                        xmlData.AddFeatureVariable(setFeatureIndex, setPartFeatureName, tmpVariableName, tmpVariableValue, string.Empty, tmpUnitMeasure, true);
                    }
                }
            }
        }

        #endregion

        #region == XmlFeatureVariable_PartMaterial ==

        /// <summary>
        /// Stores each child of the given nodes as a variable of the material feature at
        /// setFeatureIndex, with an empty feature name. Unit codes come from the same part-type
        /// lookup as the globals. Values are converted only for part unit 0 and a positive code,
        /// without rounding.
        /// </summary>
        private void XmlFeatureVariable_PartMaterial(XmlNodeList xmlNodeList, int setFeatureIndex)
        {
            var elapsedPartStopwatch = new Stopwatch();

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Start();
            }

            var unitConversion = new UnitConversion();

            if (xmlNodeList != null)
            {
                foreach (var xsdNode in xmlNodeList)
                {
                    var node1 = (XmlNode) xsdNode;
                    // Every child node is taken, with its name as the variable name and its
                    // InnerText as the value.
                    foreach (XmlNode node2 in node1.ChildNodes)
                    {
                        var iSourceValue = node2.InnerText;
                        var strVariableName = node2.Name;

                        var iTmpValue = iSourceValue;
                        var iFromMeasure = tableFixedFeatureVariable.GetUnitMeasure_List(xmlData.PartType, 0, strVariableName);
                        if (xmlData.PartUnit == 0) // 0=English, 1=Metric
                        {
                            if (iFromMeasure > 0)
                            {
                                if (string.IsNullOrEmpty(iTmpValue))
                                {
                                    iTmpValue = A.EmbeddedStrings.GetString(4099);
                                }

                                var planeType = 0;
                                if (iFromMeasure == 19)
                                {
                                    planeType = 16;
                                }
                                else if (iFromMeasure == 14)
                                {
                                    planeType = 7;
                                }
                                else if (iFromMeasure == 15)
                                {
                                    planeType = 9;
                                }

                                // A non-numeric value with a positive unit code throws
                                // FormatException here, which XmlFeature rethrows with its
                                // material prefix.
                                var iFromValue = Convert.ToDouble(iTmpValue, new CultureInfo(A.EmbeddedStrings.GetString(2600)));
                                var iToValue = unitConversion.PartCreateConvert(iFromValue, xmlData.PartUnit, iFromMeasure, planeType); // 1=Metric, 0=English
                                iTmpValue = string.Format(new CultureInfo(A.EmbeddedStrings.GetString(2600)), A.EmbeddedStrings.GetString(2611), iToValue);
                            }
                        }

                        if (!string.IsNullOrEmpty(strVariableName))
                        {
                            // Stored with the unit code that was found, so 0 marks a value kept as
                            // read.
                            xmlData.AddFeatureVariable(setFeatureIndex, string.Empty, strVariableName, iTmpValue, string.Empty, iFromMeasure);
                        }
                    }
                }
            }

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Stop();
                var ts = elapsedPartStopwatch.Elapsed;
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(14775) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
            }
        }

        #endregion

        #region == XmlGroupId ==

        /// <summary>
        /// Assigns group ids to features by name. Each group node carries an id attribute, and each
        /// of its children with the name attribute sets that id on the feature of that name. The
        /// post-process feature is then given group 32000.
        /// </summary>
        private void XmlGroupId(XmlNode node)
        {
            var elapsedPartStopwatch = new Stopwatch();

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Start();
            }

            // The second query is used only when the first returns an empty list, so only one of
            // the two node sets is ever read.
            var nodes = node.SelectNodes(A.EmbeddedStrings.GetString(14874));
            if (nodes != null && nodes.Count == 0)
            {
                nodes = node.SelectNodes(A.EmbeddedStrings.GetString(14905));
            }

            if (nodes != null)
            {
                foreach (var xmlNode in nodes)
                {
                    var aNode = (XmlNode) xmlNode;
                    var strGroupId = string.Empty;
                    var partFeatureName = string.Empty;
                    if (aNode.Attributes != null)
                    {
                        // The id is read once per group node and applies to all of its children.
                        var xAttribute = aNode.Attributes[A.EmbeddedStrings.GetString(14936)];
                        if (xAttribute != null)
                        {
                            strGroupId = xAttribute.Value;
                        }
                    }

                    foreach (var childNode in aNode.ChildNodes.Cast<XmlNode>())
                    {
                        var bNode = childNode;
                        if (bNode.Attributes == null) continue;
                        var xAttribute = bNode.Attributes[A.EmbeddedStrings.GetString(9662)];
                        if (xAttribute != null)
                        {
                            partFeatureName = xAttribute.Value;
                        }

                        // The update is skipped while no name has been read yet in this group
                        // node. The id text is parsed as a 16-bit integer, so an empty id throws
                        // FormatException and a value outside -32768 to 32767 throws
                        // OverflowException; XmlParts reports both.
                        if (string.IsNullOrEmpty(partFeatureName)) continue;
                        var tmpInt = Convert.ToInt16(strGroupId);
                        xmlData.Feature_UpdateGroupId(partFeatureName, tmpInt);
                    }
                }
            }

            // Add Post Process to end
            xmlData.Feature_UpdateGroupId(A.EmbeddedStrings.GetString(14214), 32000);

            if (SaveTraceLog)
            {
                elapsedPartStopwatch.Stop();
                var ts = elapsedPartStopwatch.Elapsed;
                var strElapsedTime = string.Format(A.EmbeddedStrings.GetString(266), ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                var logMessage = A.EmbeddedStrings.GetString(14941) + strElapsedTime;
                Console.WriteLine(logMessage);
                LogFile.Write(logMessage, string.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Maps the shape text, compared case-insensitively, to the shape codes that XmlMaterial's
        /// switch handles: two texts each for 10, 12 and 11, and one each for 15 and 13. Null or
        /// unmatched text gives 0.
        /// </summary>
        private int GetStockShape(string setStockShape)
        {
            var partShape = 0;

            if (string.Compare(setStockShape, A.EmbeddedStrings.GetString(6407), StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(setStockShape, A.EmbeddedStrings.GetString(14996), StringComparison.OrdinalIgnoreCase) == 0)
            {
                partShape = 10;
            }
            else if (string.Compare(setStockShape, A.EmbeddedStrings.GetString(15023), StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(setStockShape, A.EmbeddedStrings.GetString(15034), StringComparison.OrdinalIgnoreCase) == 0)
            {
                partShape = 12;
            }
            else if (string.Compare(setStockShape, A.EmbeddedStrings.GetString(15053), StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(setStockShape, A.EmbeddedStrings.GetString(15074), StringComparison.OrdinalIgnoreCase) == 0)
            {
                partShape = 11;
            }
            else if (string.Compare(setStockShape, A.EmbeddedStrings.GetString(15083), StringComparison.OrdinalIgnoreCase) == 0)
            {
                partShape = 15;
            }
            else if (string.Compare(setStockShape, A.EmbeddedStrings.GetString(15096), StringComparison.OrdinalIgnoreCase) == 0)
            {
                partShape = 13;
            }

            return partShape;
        }

        #region == MakeCombineLike ==

        /// <summary>
        /// Builds the key that GroupLikeFeatures uses to merge like features: the feature type
        /// followed by some of this feature's variable values, formatted with a template chosen by
        /// part type and feature type. The key stays empty when MyRegistry.CombineFeatures is false
        /// or when the pair of part type and feature type has no case. An empty key makes the
        /// feature a parent on its own.
        /// </summary>
        private void MakeCombineLike(int setFeatureType, string setFeatureName, out string outCombineLike)
        {
            outCombineLike = string.Empty;

            if (!MyRegistry.CombineFeatures)
            {
                return;
            }

            string cmd01, cmd04, cmd05, cmd08;
            string cmd06, cmd07;
            // Part types 1, 2 and 3 each list which feature types combine. The templates take two
            // to six values after the type; for example, part type 1 with feature type 8 reads
            // three variables and formats type 8 followed by them.
            switch (xmlData.PartType)
            {
                case 1:
                {
                    switch (setFeatureType)
                    {
                        case 1:
                        case 8:
                        case 10:
                            // Values are read from xmlData by feature name, so they already
                            // include the conversions and defaults applied by XmlFeatureVariable
                            // and XmlFeaturePmi.
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15107), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15120), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;

                        case 2:
                        case 7:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15184), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(14744), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;

                        case 3:
                        case 4:
                        case 5:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15197), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15222), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15241), out cmd05);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15266), out cmd06);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd07);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15285), setFeatureType, cmd01, cmd04, cmd05, cmd06, cmd07);
                            break;

                        case 9:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15197), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15222), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;
                    }
                    break;
                }
                case 2:
                {
                    switch (setFeatureType)
                    {
                        case 1:
                        case 4:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15344), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15371), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;

                        case 11:
                        case 18:
                        case 20:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15107), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15120), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;

                        case 12:
                        case 17:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15184), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(14744), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;

                        case 13:
                        case 14:
                        case 15:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15197), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15222), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15241), out cmd05);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15266), out cmd06);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd07);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15285), setFeatureType, cmd01, cmd04, cmd05, cmd06, cmd07);
                            break;

                        case 19:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15197), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15222), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;
                    }
                    break;
                }
                case 3:
                {
                    switch (setFeatureType)
                    {
                        case 12:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15394), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15413), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15434), out cmd05);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd06);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15455), setFeatureType, cmd01, cmd04, cmd05, cmd06);
                            break;

                        case 1:
                        case 2:
                        case 10:
                        case 13:
                        case 24:
                        case 29:
                        case 34:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15504), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15525), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;

                        case 6:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15546), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15567), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;

                        case 15:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15807), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd04);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15818), setFeatureType, cmd01, cmd04);
                            break;

                        case 16:
                        case 25:
                        case 27:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15847), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd04);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15818), setFeatureType, cmd01, cmd04);
                            break;

                        case 26:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15590), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15633), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15676), out cmd05);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15120), out cmd06);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15719), out cmd07);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd08);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15738), setFeatureType, cmd01, cmd04, cmd05, cmd06, cmd07, cmd08);
                            break;

                        case 20:
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15197), out cmd01);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(15222), out cmd04);
                            xmlData.GetFeatureVariableValue(setFeatureName, A.EmbeddedStrings.GetString(4080), out cmd05);
                            outCombineLike = string.Format(A.EmbeddedStrings.GetString(15145), setFeatureType, cmd01, cmd04, cmd05);
                            break;
                    }
                    break;
                }
            }
        }

        #endregion

        #region == GroupLikeFeatures ==

        /// <summary>
        /// Sets parent and child states across every feature of xmlData: state 1 marks a parent, 2
        /// a child, and a child's parent index is its parent's FeatureIndex. Features with an empty
        /// key become parents first, then each remaining feature becomes the parent of later ones
        /// that share its key.
        /// </summary>
        private void GroupLikeFeatures()
        {
            for (var i = 0; i < xmlData.MyFeature.Count; i++)
            {
                var iFeature = xmlData.MyFeature[i];
                // A feature without a key never groups, so it is marked as a parent with parent
                // index 0 and written back into the list at the same position.
                if (string.IsNullOrEmpty(iFeature.CombineLike))
                {
                    iFeature.ParentChildState = 1; // Parent
                    iFeature.ParentIndex = 0;
                    xmlData.MyFeature[i] = iFeature;
                }
            }

            for (var i = 0; i < xmlData.MyFeature.Count; i++)
            {
                var iFeature = xmlData.MyFeature[i];
                // Only features still at state 0 start a group; the parents from the first pass
                // are skipped.
                if (iFeature.ParentChildState != 0) continue;
                xmlData.Feature_UpdateParentChild(iFeature.FeatureIndex, 1, 0);

                // Later features still at state 0 whose key matches case-insensitively become
                // children of feature i. Example: keys K1, K2 and k1 in that order give K1 as a
                // parent with k1 as its child, and K2 as its own parent.
                for (var j = i + 1; j < xmlData.MyFeature.Count; j++)
                {
                    var jFeature = xmlData.MyFeature[j];
                    if (jFeature.ParentChildState != 0) continue;
                    var strJFeatureCombineLike = jFeature.CombineLike;
                    if (string.Compare(strJFeatureCombineLike, iFeature.CombineLike, StringComparison.OrdinalIgnoreCase) != 0) continue;

                    xmlData.Feature_UpdateParentChild(jFeature.FeatureIndex, 2, iFeature.FeatureIndex);
                }
            }
        }

        #endregion

        #region == SetCombineLikeCount ==

        /// <summary>
        /// Stores on every feature how many features its group holds. A parent counts itself plus
        /// each later feature whose parent index equals its FeatureIndex, and non-parents get 0.
        /// Example: a parent with two children gets 3, and each child gets 0.
        /// </summary>
        private void SetCombineLikeCount()
        {
            for (var counter = 0; counter < xmlData.MyFeature.Count; counter++)
            {
                // This local count hides the class field of the same name, which stays unchanged
                // here.
                var count = 0;
                var iFeature = xmlData.MyFeature[counter];
                if (iFeature.ParentChildState == 1) // Parent
                {
                    count = 1;
                    // Only later positions are scanned, which matches GroupLikeFeatures, where a
                    // child always comes after its parent in the list.
                    for (var counter2 = counter + 1; counter2 < xmlData.MyFeature.Count; counter2++)
                    {
                        var jFeature = xmlData.MyFeature[counter2];
                        if (iFeature.FeatureIndex == jFeature.ParentIndex)
                        {
                            count++;
                        }
                    }
                }
                xmlData.Feature_UpdateCombineLikeCount(iFeature.FeatureIndex, count);
            }
        }

        #endregion

        #endregion

        #endregion

        #region ==== Test Function ====

        /// <summary>
        /// Writes the feature list and the feature variable list to two files in the log folder,
        /// one formatted entry per item, when MyRegistry.SystemTest2 is set. Each file is deleted
        /// and created again. Each is written in its own try, so an error in the first still lets
        /// the second be written; errors go only to the console.
        /// </summary>
        private void TestExportData()
        {
            if (!MyRegistry.SystemTest2)
            {
                return;
            }

            var strPath = MyRegistry.GetPathLog(false);
            var strFeatureFile = strPath + A.EmbeddedStrings.GetString(15856);
            var strFeatureVariableFile = strPath + A.EmbeddedStrings.GetString(15885);

            try
            {
                if (File.Exists(strFeatureFile))
                {
                    File.Delete(strFeatureFile);
                }

                using (var fs = File.Create(strFeatureFile))
                {
                    foreach (var feature in xmlData.MyFeature)
                    {
                        var mFeature = feature;
                        var strFeature = string.Format(A.EmbeddedStrings.GetString(15930), mFeature.GroupId, mFeature.FeatureIndex, mFeature.ParentChildState, mFeature.ParentIndex, mFeature.FeatureName, mFeature.FeatureType, mFeature.CombineLike, mFeature.CombineLikeCount, mFeature.RuleGroup, mFeature.OperationGroup, mFeature.OperationDetailGroup);
                        // GetBytes does not emit the byte order mark even though the encoding is
                        // created with one, so the file holds UTF-8 text with no preamble.
                        var bytesFeature = new UTF8Encoding(true).GetBytes(strFeature);
                        fs.Write(bytesFeature, 0, bytesFeature.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            try
            {
                if (File.Exists(strFeatureVariableFile))
                {
                    File.Delete(strFeatureVariableFile);
                }

                using (var fs = File.Create(strFeatureVariableFile))
                {
                    foreach (var featureVariable in xmlData.MyFeatureVariable)
                    {
                        var variable = featureVariable;
                        var strFeatureVariable = string.Format(A.EmbeddedStrings.GetString(16029), variable.FeatureIndex, variable.FeatureName, variable.VariableName, variable.VariableValue, variable.VariableType, variable.UnitMeasure, variable.IsPmi);
                        var bytesFeatureVariable = new UTF8Encoding(true).GetBytes(strFeatureVariable);
                        fs.Write(bytesFeatureVariable, 0, bytesFeatureVariable.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        #endregion
    }
}
