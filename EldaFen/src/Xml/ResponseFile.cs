/*
 * Writes one part's costing data to an XML file. Create stores the part key, resolves the output
 * path, then clears and rebuilds a single XmlDocument section by section from table lookups, and
 * saves it only if every required section succeeds. XmlPart, XmlMaterial and XmlOperation each
 * append under the one Part element. XmlOperation then goes down through XmlOperationDetail,
 * XmlOperationDetailFeature and XmlOperationDetailFeatureParameter for each operation and detail.
 * These helpers share state through fields: the current parent nodes, the current Operation and
 * DetailNumber, and table objects filled once before the loops, so the call order in Create must
 * be kept.
 */
using JalviNor;
using JalviNor.Tables;
using JalviNor.Tables.Part;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace EldaFen.Xml
{
    /// <summary>
    /// Builds the response as one XmlDocument held in a field, which each Create call clears and
    /// builds again. Sections are written in a fixed order: Request, then Parts/Part with part data,
    /// Materials, and Operations with their Details and Features.
    /// </summary>
    public class ResponseFile
    {
        /// <summary>
        /// Root element of the document. XmlRequestType and the Parts element hang directly under
        /// it, in that order.
        /// </summary>
        private XmlNode nodeCostimator;
        private XmlNode nodeParts;
        /// <summary>
        /// The single Part element created by XmlPart. XmlMaterial and XmlOperation append to it,
        /// so XmlPart must run before either of them.
        /// </summary>
        private XmlNode nodePart;
        /// <summary>
        /// Current Operation element. XmlOperation reassigns it on each loop pass, and
        /// XmlOperationDetail uses it as the parent of its Details element.
        /// </summary>
        private XmlNode nodeOperation;
        /// <summary>
        /// Current Detail element. XmlOperationDetail reassigns it for each matching detail, and
        /// XmlOperationDetailFeature appends the PartDetailFeatures element to it.
        /// </summary>
        private XmlNode nodeDetail;
        /// <summary>
        /// These table objects are kept as fields rather than locals because the per-operation and
        /// per-detail helpers read their arrays many times after a single fill.
        /// </summary>
        private readonly TablePartDetail tablePartDetail = new TablePartDetail();
        private readonly TablePartTotalOperationDetail tablePartTotalOperationDetail = new TablePartTotalOperationDetail();
        private readonly TablePartDetailCostModelDetail tablePartDetailCostModelDetail = new TablePartDetailCostModelDetail();
        /// <summary>
        /// The feature and feature-variable tables are filled in Create before XmlOperation runs.
        /// GetGroupId and XmlOperationDetailFeatureParameter read them.
        /// </summary>
        private readonly TablePartFeature tablePartFeature = new TablePartFeature();
        private readonly TablePartFeatureVariable tablePartFeatureVariable = new TablePartFeatureVariable();
        private readonly TablePartDetailFeatureNew tablePartDetailFeature = new TablePartDetailFeatureNew();
        /// <summary>
        /// One document is reused across Create calls and cleared with RemoveAll at the start of
        /// each call.
        /// </summary>
        private readonly XmlDocument doc = new XmlDocument();
        /// <summary>
        /// Full output path set by CheckFileName and read only by the final Save in Create.
        /// </summary>
        private string xmlPathFile;
        /// <summary>
        /// Sets the defaults. Create overwrites AlternateKey and State on every call, but Route is
        /// set only here and is handed on to the cost model detail table.
        /// </summary>
        public ResponseFile()
        {
            this.AlternateKey = "_";
            this.State = 1;
            this.Route = "PRODUCTION";
        }

        private string PartNumber
        {
            get;
            set;
        }

        private string AlternateKey
        {
            get;
            set;
        }

        private int Version
        {
            get;
            set;
        }

        private int State
        {
            get;
            set;
        }

        private string Route
        {
            get;
            set;
        }

        /// <summary>
        /// Plant and Quantity are copied from the part record in XmlPart. They then act as extra
        /// keys for the total tables queried in XmlPart and XmlOperation.
        /// </summary>
        private string Plant
        {
            get;
            set;
        }

        private double Quantity
        {
            get;
            set;
        }

        /// <summary>
        /// Number of the operation currently being written. The detail and feature helpers and
        /// GetGroupId filter their arrays by it, so it must be set before they are called.
        /// </summary>
        private int Operation
        {
            get;
            set;
        }

        /// <summary>
        /// Number of the detail currently being written. It works together with Operation to select
        /// the UDFs, variable inputs and features of one detail.
        /// </summary>
        private int DetailNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Unit code from the part record. The value 1 is written as "Metric", and every other
        /// value is written as "Imperial".
        /// </summary>
        private int PartUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true only after the file has been saved. Every false return happens before Save,
        /// so a failed call leaves any earlier file in place, though the in-memory document may
        /// hold partial content.
        /// </summary>
        public bool Create(string setXmlResponseFile, string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            this.PartNumber = setPartNumber;
            this.AlternateKey = setAlternateKey;
            this.Version = setVersion;
            this.State = setState;

            Console.WriteLine("Part Number: " + this.PartNumber + ", Output XML file: " + setXmlResponseFile);
            // A null or empty alternate key is replaced with "_", the same value the constructor
            // sets. An empty argument therefore queries the tables with the same key as the
            // default.
            if (string.IsNullOrEmpty(this.AlternateKey))
            {
                this.AlternateKey = "_";
            }

            // The path is checked before the document is touched. On failure the document still
            // holds the previous call's content.
            if (!this.CheckFileName(setXmlResponseFile))
            {
                return false;
            }

            // Clearing is required because XmlDocument accepts only one document element. Without
            // it, a second Create call would fail when appending a second root.
            this.doc.RemoveAll();
            XmlNode xmlNode = this.doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            this.doc.AppendChild(xmlNode);

            this.nodeCostimator = this.doc.CreateElement("Costimator");
            XmlAttribute xmlVersion = this.doc.CreateAttribute("Version");
            xmlVersion.Value = "001";
            if (this.nodeCostimator.Attributes == null)
            {
                return false;
            }

            System.Xml.XmlAttribute xmlAttribute = this.nodeCostimator.Attributes.Append(xmlVersion);
            XmlAttribute xmlXmlns = this.doc.CreateAttribute("xmlns");
            xmlXmlns.Value = "http://www.integration-schema.example/External_Integration_v6.8";
            XmlAttribute xmlAttribute2 = this.nodeCostimator.Attributes.Append(xmlXmlns);
            XmlNode xmlNode2 = this.doc.AppendChild(this.nodeCostimator);
            // Request is appended before Parts, so it comes first in the saved file.
            this.XmlRequestType();
            this.nodeParts = this.doc.CreateElement("Parts");
            this.nodeCostimator.AppendChild(this.nodeParts);

            // XmlPart must come first: it creates nodePart and sets Plant, Quantity and PartUnit,
            // which the later sections depend on.
            if (!this.XmlPart())
            {
                return false;
            }

            if (!this.XmlMaterial())
            {
                return false;
            }

            // Both feature arrays are filled before XmlOperation, because GetGroupId and the
            // feature-variable writer read them while operations are being written.
            if (!this.tablePartFeature.FillArray(this.PartNumber, this.AlternateKey, this.Version, this.State))
            {
                DialogResult dlgResult = MessageBox.Show("Error filling part features array");
                return false;
            }

            if (!this.tablePartFeatureVariable.FillArray(this.PartNumber, this.AlternateKey, this.Version, this.State))
            {
                DialogResult dlgResult = MessageBox.Show("Error filling part feature variables array");
                return false;
            }

            if (!this.XmlOperation())
            {
                return false;
            }

            // Any IO exception from Save is not caught here and goes to the caller.
            this.doc.Save(this.xmlPathFile);

            return true;
        }
        /// <summary>
        /// Writes Request with Type="Part" and a fixed Message text. It performs no lookup and
        /// cannot fail.
        /// </summary>
        private void XmlRequestType()
        {
            XmlNode xmlRequestType = this.doc.CreateElement("Request");
            XmlAttribute xmlType = this.doc.CreateAttribute("Type");
            xmlType.Value = "Part";

            if (xmlRequestType.Attributes != null)
            {
                System.Xml.XmlAttribute xmlAttribute = xmlRequestType.Attributes.Append(xmlType);
            }

            XmlNode xmlNode = this.nodeCostimator.AppendChild(xmlRequestType);
            XmlNode xmlMessage = this.doc.CreateElement("Message");
            XmlNode xmlNode2 = xmlMessage.AppendChild(this.doc.CreateTextNode("Successful Import."));
            xmlRequestType.AppendChild(xmlMessage);
        }

        /// <summary>
        /// Appends the Part element with Ref, Alternate and Version attributes. It then writes
        /// FileName, Plant, Quantity, LearningCurvePercent, ProcessType, ExcelFile and UnitSystem,
        /// followed by any positive UDF totals, in that order.
        /// </summary>
        private bool XmlPart()
        {
            this.nodePart = this.doc.CreateElement("Part");
            XmlAttribute xmlRef = this.doc.CreateAttribute("Ref");
            xmlRef.Value = this.PartNumber;
            if (this.nodePart.Attributes != null) { System.Xml.XmlAttribute xmlAttribute = this.nodePart.Attributes.Append(xmlRef); }

            xmlRef = this.doc.CreateAttribute("Alternate");
            xmlRef.Value = System.Convert.ToString(this.AlternateKey);
            if (this.nodePart.Attributes != null) { System.Xml.XmlAttribute xmlAttribute = this.nodePart.Attributes.Append(xmlRef); }

            xmlRef = this.doc.CreateAttribute("Version");
            xmlRef.Value = System.Convert.ToString(this.Version);
            if (this.nodePart.Attributes != null) { System.Xml.XmlAttribute xmlAttribute = this.nodePart.Attributes.Append(xmlRef); }

            // Part is attached before the lookups. If a lookup fails, an empty Part stays in
            // memory, but Create returns before saving.
            XmlNode xmlNode = this.nodeParts.AppendChild(this.nodePart);

            // part
            JalviNor.Tables.Part.TablePart tablePart = new JalviNor.Tables.Part.TablePart();
            // GetData loads the part record into tablePart's properties. Its DefaultPlant and
            // View_Quantity are needed as keys for the quantity lookup that follows.
            bool setCreate = tablePart.GetData(this.PartNumber, this.AlternateKey, this.Version, this.State);
            if (!setCreate)
            {
                MessageBox.Show("Error getting part data");
                return false;
            }

            // Quantity
            TablePartQuantity tablePartQuantity = new TablePartQuantity();
            bool setCreateQuantity = tablePartQuantity.GetData(this.PartNumber, this.AlternateKey, this.Version,
                this.State, tablePart.DefaultPlant, tablePart.View_Quantity);
            if (!setCreateQuantity)
            {
                MessageBox.Show("Error getting part quantity data");
                return false;
            }

            // file name
            XmlNode xmlFileName = this.doc.CreateElement("FileName");
            XmlNode xmlAddFileName = xmlFileName.AppendChild(this.doc.CreateTextNode(tablePart.Model_FileName1));
            XmlNode xmlNode1 = this.nodePart.AppendChild(xmlFileName);

            // Stored for XmlOperation, which passes Plant and Quantity to the total-operation
            // tables.
            this.Plant = tablePart.DefaultPlant;
            XmlNode xmlPlant = this.doc.CreateElement("Plant");
            XmlNode xmlAddPlant = xmlPlant.AppendChild(this.doc.CreateTextNode(tablePart.DefaultPlant));
            XmlNode xmlNode2 = this.nodePart.AppendChild(xmlPlant);

            this.Quantity = tablePart.View_Quantity;
            // "{0:F}" uses two decimals and the current culture's separator. For example, 1234.5
            // becomes "1234.50" under an invariant-style culture.
            string xmlQuantity = string.Format("{0:F}", tablePart.View_Quantity);
            xmlPlant = this.doc.CreateElement("Quantity");
            XmlNode xmlAddQuantity = xmlPlant.AppendChild(this.doc.CreateTextNode(xmlQuantity));
            this.nodePart.AppendChild(xmlPlant);

            string xmlLearningCurvePercent = string.Format("{0:F}", tablePartQuantity.LearningCurvePercent);
            xmlPlant = this.doc.CreateElement("LearningCurvePercent");
            xmlPlant.AppendChild(this.doc.CreateTextNode(xmlLearningCurvePercent));
            XmlNode xmlLearningCurve = this.nodePart.AppendChild(xmlPlant);

            // process type
            string processType =
                new JalviNor.Tables.TableFixedFeaturePartType().GetPartTypeName(tablePart.Model_PartType);
            xmlPlant = this.doc.CreateElement("ProcessType");
            XmlNode xmlProcessType = xmlPlant.AppendChild(this.doc.CreateTextNode(processType));
            XmlNode xmlNode3 = this.nodePart.AppendChild(xmlPlant);

            // ExcelFile
            xmlPlant = this.doc.CreateElement("ExcelFile");
            XmlNode xmlAddExcelFile = xmlPlant.AppendChild(this.doc.CreateTextNode(tablePart.Model_TemplateName));
            XmlNode xmlNode4 = this.nodePart.AppendChild(xmlPlant);

            // unit system
            this.PartUnit = tablePart.DefaultUnit;
            // Any DefaultUnit other than 1, including 0 or negative values, falls through to
            // "Imperial".
            string unit = "Imperial";
            if (this.PartUnit == 1)
            {
                unit = "Metric";
            }

            xmlPlant = this.doc.CreateElement("UnitSystem");
            XmlNode xmlAddPartUnit = xmlPlant.AppendChild(this.doc.CreateTextNode(unit));
            this.nodePart.AppendChild(xmlPlant);

            // UDF
            TablePartTotal tablePartTotal = new TablePartTotal();
            // If this fill fails, the UDF elements are skipped without a message and XmlPart still
            // succeeds.
            bool setCreateProperties =
                tablePartTotal.FillArray(this.PartNumber, this.AlternateKey, this.Version, this.State,
                    this.Plant, this.Quantity);
            if (setCreateProperties)
            {
                // Slots 1 to 100 are probed. Each slot that exists and holds a positive value
                // becomes an element named by valueName. For example, value 12.345 is written as
                // "12.35" (under a culture using a dot), while values of 0 or less are omitted.
                // valueName must be a valid XML name, or CreateElement throws.
                for (int i = 1; i <= 100; i++)
                {
                    double value;
                    string valueName;
                    if (tablePartTotal.GetArrayValue(i, out value, out valueName))
                    {
                        if (value > 0)
                        {
                            string xmlValue = string.Format("{0:F}", value);
                            xmlPlant = this.doc.CreateElement(valueName);
                            XmlNode xmlUdf = xmlPlant.AppendChild(this.doc.CreateTextNode(xmlValue));
                            this.nodePart.AppendChild(xmlPlant);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the Materials block under Part. An empty material list returns true without
        /// adding a Materials element.
        /// </summary>
        private bool XmlMaterial()
        {
            TablePartMaterial tablePartMaterial = new TablePartMaterial();
            TablePartMaterialDimension tablePartMaterialDimension = new TablePartMaterialDimension();

            bool setCreate = tablePartMaterial.FillPartMaterialArray(this.PartNumber, this.AlternateKey, this.Version, this.State);
            if (!setCreate)
            {
                MessageBox.Show("Error filling part material array");
                return false;
            }

            // The empty check comes before the Materials element is created, so a part with no
            // material has no empty Materials element in the output.
            if (tablePartMaterial.MyPartMaterialArray.Count == 0) { return true; }

            //materials node
            XmlNode nodeMaterials = this.doc.CreateElement("Materials");
            XmlNode xmlNode = this.nodePart.AppendChild(nodeMaterials);

            for (int i = 0; i < tablePartMaterial.MyPartMaterialArray.Count; i++)
            {
                // Index is the key for both per-material lookups. Each GetData call reloads the
                // single-record properties of the table objects, so they always reflect the
                // current material.
                int partMaterialId = tablePartMaterial.MyPartMaterialArray[i].Index;
                setCreate = tablePartMaterial.GetData(this.PartNumber, this.AlternateKey, this.Version, this.State,
                    partMaterialId);
                if (!setCreate)
                {
                    MessageBox.Show("Error getting part material data");
                    return false;
                }

                setCreate = tablePartMaterialDimension.GetData(this.PartNumber, this.AlternateKey, this.Version, this.State,
                    partMaterialId);
                // A failed dimension lookup only shows a message. The loop continues and writes
                // whatever dimension values the object currently holds.
                if (!setCreate)
                {
                    MessageBox.Show("Error getting part material dimension data");
                }

                // bar size & length
                string materialAbstractMaterialName = tablePartMaterial.Family;
                string materialItemNumber = tablePartMaterial.ItemNumber;
                // The numeric Shape code is turned into its written name by
                // MyDatabaseConstants.Shape before being written to the Shape element.
                string materialShape = MyDatabaseConstants.Shape(tablePartMaterial.Shape);
                double unitScale = 1;

                // Dimension1 here comes from the dimension record. The shape branches below
                // instead read Dimension1 and Dimension2 from the material record.
                double xmlMaterialDimension1 = tablePartMaterialDimension.Dimension1 * unitScale;
                string materialDimension1 = string.Format("{0:F}", xmlMaterialDimension1);
                double xmlLength = tablePartMaterial.Length * 1 * unitScale;
                string materialLength = string.Format("{0:F}", xmlLength);

                if (tablePartMaterial.Shape == 13) // custom
                {
                    xmlLength = tablePartMaterial.Length * unitScale;
                    materialLength = string.Format("{0:F}", xmlLength);
                }

                XmlNode xmlMaterials = this.doc.CreateElement("Material");
                XmlNode xmlAddAbstractMaterial = xmlMaterials.AppendChild(this.doc.CreateTextNode(materialAbstractMaterialName));
                XmlNode xmlNode1 = nodeMaterials.AppendChild(xmlMaterials);

                xmlMaterials = this.doc.CreateElement("ItemNumber");
                XmlNode xmlAddItemNumber = xmlMaterials.AppendChild(this.doc.CreateTextNode(materialItemNumber));
                XmlNode xmlNode2 = nodeMaterials.AppendChild(xmlMaterials);

                xmlMaterials = this.doc.CreateElement("Shape");
                XmlNode xmlAddShape = xmlMaterials.AppendChild(this.doc.CreateTextNode(materialShape));
                XmlNode xmlNode3 = nodeMaterials.AppendChild(xmlMaterials);

                xmlMaterials = this.doc.CreateElement("Dimension1");
                xmlMaterials.AppendChild(this.doc.CreateTextNode(materialDimension1));
                XmlNode xmlNodeDimension1 = nodeMaterials.AppendChild(xmlMaterials);

                xmlMaterials = this.doc.CreateElement("Length");
                XmlNode xmlAddLength = xmlMaterials.AppendChild(this.doc.CreateTextNode(materialLength));
                XmlNode xmlNodeLength = nodeMaterials.AppendChild(xmlMaterials);

                // pipe
                if (tablePartMaterial.Shape == 10)
                {
                    string materialDimension4 = string.Format("{0:F}", tablePartMaterialDimension.Dimension4 * unitScale);
                    string xmlMaterialDimension5 = string.Format("{0:F}", tablePartMaterialDimension.Dimension5 * unitScale);

                    string materialDimension1A = string.Format("{0:F}", tablePartMaterial.Dimension1 * unitScale);
                    string mDimension2 = string.Format("{0:F}", tablePartMaterial.Dimension2 * unitScale);
                    xmlMaterials = this.doc.CreateElement("Dimension4");
                    XmlNode xmlAddMaterialDimension4 = xmlMaterials.AppendChild(this.doc.CreateTextNode(materialDimension4));
                    XmlNode xmlNodeMaterialDimension4 = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("Dimension5");
                    XmlNode xmlAddMaterialDimension5 = xmlMaterials.AppendChild(this.doc.CreateTextNode(xmlMaterialDimension5));
                    XmlNode xmlNodeMaterialDimension5 = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("Diameter");
                    XmlNode xmlAddDiameter = xmlMaterials.AppendChild(this.doc.CreateTextNode(materialDimension1A));
                    XmlNode xmlNodeDiameter = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("WallThickness");
                    xmlMaterials.AppendChild(this.doc.CreateTextNode(mDimension2));
                    XmlNode xmlNodeWallThickness = nodeMaterials.AppendChild(xmlMaterials);
                }
                else if (tablePartMaterial.Shape == 12)
                {
                    string materialDimension4 = string.Format("{0:F}", tablePartMaterialDimension.Dimension4 * unitScale);
                    string materialDimension1A = string.Format("{0:F}", tablePartMaterial.Dimension1 * unitScale);
                    xmlMaterials = this.doc.CreateElement("Dimension4");
                    XmlNode xmlAddMaterialDimension4 = xmlMaterials.AppendChild(this.doc.CreateTextNode(materialDimension4));
                    XmlNode xmlNodeMaterialDimension4 = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("TubingOuterDiameter");
                    XmlNode xmlAddTubingOuter = xmlMaterials.AppendChild(this.doc.CreateTextNode(materialDimension1A));
                    XmlNode xmlNodeTubingOuter = nodeMaterials.AppendChild(xmlMaterials);
                }
                else if (tablePartMaterial.Shape == 11)
                {
                    string mDim1 = string.Format("{0:F}", tablePartMaterial.Dimension1 * unitScale);
                    string mDim2 = string.Format("{0:F}", tablePartMaterial.Dimension2 * unitScale);

                    string mDim4 = string.Format("{0:F}", tablePartMaterialDimension.Dimension4 * unitScale);
                    string mDim5 = string.Format("{0:F}", tablePartMaterialDimension.Dimension5 * unitScale);

                    // The inside edge is the outer size minus twice the wall. For example,
                    // Dimension1 4.00 with Dimension2 0.25 gives 3.50, and the same rule applies
                    // to Dimension4 and Dimension5.
                    double iDim1 = tablePartMaterial.Dimension1 - (tablePartMaterial.Dimension2 * 2);
                    double iDim4 = tablePartMaterialDimension.Dimension4 - (tablePartMaterialDimension.Dimension5 * 2);
                    string iDimension1 = string.Format("{0:F}", (iDim1 * unitScale));
                    string iDimension4 = string.Format("{0:F}", (iDim4 * unitScale));

                    xmlMaterials = this.doc.CreateElement("TubingOuterDiameter");
                    XmlNode xmlAddMaterialDimension1 = xmlMaterials.AppendChild(this.doc.CreateTextNode(mDim1));
                    XmlNode xmlNodeHssDimension1 = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("Dimension1InsideEdge");
                    xmlMaterials.AppendChild(this.doc.CreateTextNode(iDimension1));
                    XmlNode xmlNodeIDim1 = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("Dimension2");
                    XmlNode xmlAddHssDimension2 = xmlMaterials.AppendChild(this.doc.CreateTextNode(mDim2));
                    XmlNode xmlNodeHssDimension2 = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("Dimension4");
                    xmlMaterials.AppendChild(this.doc.CreateTextNode(mDim4));
                    XmlNode xmlNodeHssDimension4 = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("Dimension4InsideEdge");
                    xmlMaterials.AppendChild(this.doc.CreateTextNode(iDimension4));
                    XmlNode xmlNodeIDim2 = nodeMaterials.AppendChild(xmlMaterials);

                    xmlMaterials = this.doc.CreateElement("Dimension5");
                    xmlMaterials.AppendChild(this.doc.CreateTextNode(mDim5));
                    XmlNode xmlNodeXmlMaterialDimension5 = nodeMaterials.AppendChild(xmlMaterials);
                }
            }

            return true;
        }

        /// <summary>
        /// Fills the operation list and four operation/detail lookups once, passing zero for the
        /// operation and detail arguments. The loops below and the helpers they call then filter
        /// these arrays by Operation and DetailNumber. Any failed fill returns false before the
        /// Operations element is added.
        /// </summary>
        private bool XmlOperation()
        {
            TablePartOperation tablePartOperation = new TablePartOperation();

            bool setCreate = tablePartOperation.FillPartOperationArray(this.PartNumber, this.AlternateKey, this.Version, this.State);
            if (!setCreate)
            {
                MessageBox.Show("Error filling part operation array");
                return false;
            }

            // TablePartTotalOperation
            TablePartTotalOperation tablePartTotalOperation = new TablePartTotalOperation();
            setCreate = tablePartTotalOperation.FillArray(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Plant, this.Quantity, 0);
            if (!setCreate)
            {
                MessageBox.Show("Error filling total operation array");
                return false;
            }

            setCreate = this.tablePartDetail.FillDetailArray(this.PartNumber, this.AlternateKey, this.Version, this.State, 0);
            if (!setCreate)
            {
                MessageBox.Show("Error filling detail array");
                return false;
            }

            setCreate = this.tablePartTotalOperationDetail.FillArray(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Plant, this.Quantity, 0, 0);
            if (!setCreate)
            {
                DialogResult drs = MessageBox.Show("Error filling total detail array");
                return false;
            }

            // This table is configured through properties before FillArray is called without
            // arguments. Route comes from the constructor default, and Operation and DetailNumber
            // are zero, matching the other fills.
            this.tablePartDetailCostModelDetail.PartNumber = this.PartNumber;
            this.tablePartDetailCostModelDetail.AlternateKey = this.AlternateKey;
            this.tablePartDetailCostModelDetail.Version = this.Version;
            this.tablePartDetailCostModelDetail.State = this.State;
            this.tablePartDetailCostModelDetail.Route = this.Route;
            this.tablePartDetailCostModelDetail.Operation = 0;
            this.tablePartDetailCostModelDetail.DetailNumber = 0;
            setCreate = this.tablePartDetailCostModelDetail.FillArray();
            if (!setCreate)
            {
                DialogResult drs = MessageBox.Show("Error Filling Cost Model Detail Array.");
                return false;
            }

            setCreate = this.tablePartDetailFeature.FillArray(this.PartNumber, this.AlternateKey, this.Version, this.State, 0, 0);
            if (!setCreate)
            {
                MessageBox.Show("Error filling Part Detail Feature array");
                return false;
            }

            // operation node
            XmlNode nodeOperations = this.doc.CreateElement("Operations");
            this.nodePart.AppendChild(nodeOperations);

            // One Operation element is written per entry, in array order. Operation is set first
            // because GetGroupId, the UDF lookup and XmlOperationDetail all read it.
            for (int i = 0; i < tablePartOperation.MyPartOperationArray.Count; i++)
            {
                this.Operation = tablePartOperation.MyPartOperationArray[i].OperationNumber;
                this.nodeOperation = this.doc.CreateElement("Operation");
                XmlAttribute xmlAttributeIndex = this.doc.CreateAttribute("Index");
                xmlAttributeIndex.Value = System.Convert.ToString(this.Operation);
                if (this.nodeOperation.Attributes != null) { this.nodeOperation.Attributes.Append(xmlAttributeIndex); }

                XmlNode xmlNodeOperation = nodeOperations.AppendChild(this.nodeOperation);

                XmlNode xmlWorkcenter = this.doc.CreateElement("Workcenter");
                XmlNode xmlNode1 = xmlWorkcenter.AppendChild(this.doc.CreateTextNode(tablePartOperation.MyPartOperationArray[i].WorkCenterNumber));
                XmlNode xmlNode2 = this.nodeOperation.AppendChild(xmlWorkcenter);

                xmlWorkcenter = this.doc.CreateElement("WorkcenterName");
                XmlNode xmlnode4 = xmlWorkcenter.AppendChild(this.doc.CreateTextNode(tablePartOperation.MyPartOperationArray[i].WorkCenterName));
                XmlNode xmlnode3 = this.nodeOperation.AppendChild(xmlWorkcenter);

                xmlWorkcenter = this.doc.CreateElement("Description");
                XmlNode xmldescription = xmlWorkcenter.AppendChild(this.doc.CreateTextNode(tablePartOperation.MyPartOperationArray[i].Description));
                XmlNode xmlnode5 = this.nodeOperation.AppendChild(xmlWorkcenter);

                // GroupID is written only when a group above zero is found. The "{0:F}" format
                // turns the integer 7 into "7.00".
                int GroupId = this.GetGroupId(this.Operation);
                if (GroupId > 0)
                {
                    xmlWorkcenter = this.doc.CreateElement("GroupID");
                    XmlNode xxmldescription = xmlWorkcenter.AppendChild(this.doc.CreateTextNode(
                        string.Format("{0:F}", GroupId)));
                    XmlNode xxlnode5 = this.nodeOperation.AppendChild(xmlWorkcenter);
                }

                // userdefined ********
                if (tablePartTotalOperation.MyPartTotalOperationArray.Count > 0)
                {
                    for (int j = 1; j <= 100; j++)
                    {
                        double value;
                        string valueName;
                        if (tablePartTotalOperation.GetArrayValue(this.Operation, j, out value, out valueName))
                        {
                            if (value > 0)
                            {
                                string xmlValue = string.Format("{0:F}", value);
                                xmlWorkcenter = this.doc.CreateElement(valueName);
                                XmlNode xxmlUdf = xmlWorkcenter.AppendChild(this.doc.CreateTextNode(xmlValue));
                                XmlNode xxlnode69 = this.nodeOperation.AppendChild(xmlWorkcenter);
                            }
                        }
                    }
                }
                // end ***************

                // detail
                setCreate = this.XmlOperationDetail();
                if (!setCreate)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds a Details element to the current operation even when no detail matches. It then
        /// scans the whole detail array, writing one Detail for each row whose OperationNumber
        /// equals the current Operation.
        /// </summary>
        private bool XmlOperationDetail()
        {
            // detail node
            XmlNode nodeDetails = this.doc.CreateElement("Details");
            XmlNode xmlNode2 = this.nodeOperation.AppendChild(nodeDetails);

            for (int i = 0; i < this.tablePartDetail.MyOperationDetailArray.Count; ++i)
            {
                if (this.tablePartDetail.MyOperationDetailArray[i].OperationNumber == this.Operation)
                {
                    this.DetailNumber = this.tablePartDetail.MyOperationDetailArray[i].DetailNumber;

                    string processType = string.Empty;
                    // RecordCode 410 gives ProcessType "Processing" and 590 gives "Machining". Any
                    // other code is written as an empty ProcessType attribute.
                    int recordCode = this.tablePartDetail.MyOperationDetailArray[i].RecordCode;
                    if (recordCode == 410)
                    {
                        processType = "Processing";
                    }
                    else if (recordCode == 590)
                    {
                        processType = "Machining";
                    }

                    //detail node
                    this.nodeDetail = this.doc.CreateElement("Detail");
                    System.Xml.XmlAttribute xmlAttributeType = this.doc.CreateAttribute("ProcessType");
                    xmlAttributeType.Value = processType;
                    if (this.nodeDetail.Attributes != null)
                    {
                        System.Xml.XmlAttribute xmlAttribute = this.nodeDetail.Attributes.Append(xmlAttributeType);
                    }

                    XmlNode xmlNode3 = nodeDetails.AppendChild(this.nodeDetail);

                    XmlNode xmlDetail = this.doc.CreateElement("DetailCode");
                    XmlNode xmlNode4 = xmlDetail.AppendChild(this.doc.CreateTextNode(System.Convert.ToString(this.DetailNumber)));
                    XmlNode xmlNode5 = this.nodeDetail.AppendChild(xmlDetail);

                    xmlDetail = this.doc.CreateElement("Code");
                    XmlNode xmlNode6 = xmlDetail.AppendChild(this.doc.CreateTextNode(this.tablePartDetail.MyOperationDetailArray[i].DetailText));
                    this.nodeDetail.AppendChild(xmlDetail);

                    xmlDetail = this.doc.CreateElement("Description");
                    XmlNode xmlNode7 = xmlDetail.AppendChild(this.doc.CreateTextNode(this.tablePartDetail.MyOperationDetailArray[i].DetailDescription));
                    XmlNode xmlNode8 = this.nodeDetail.AppendChild(xmlDetail);

                    // total detail UDF
                    if (this.tablePartTotalOperationDetail.MyPartTotalDetailArray.Count > 0)
                    {
                        for (int j = 1; j <= 100; j++)
                        {
                            double value;
                            string valueName;
                            if (this.tablePartTotalOperationDetail.GetArrayValue(this.Operation, this.DetailNumber, j,
                                out value, out valueName))
                            {
                                if (value > 0)
                                {
                                    string xmlValue = string.Format("{0:F}", value);
                                    xmlDetail = this.doc.CreateElement(valueName);
                                    XmlNode xmlDetailUDF = xmlDetail.AppendChild(this.doc.CreateTextNode(xmlValue));
                                    XmlNode xmlDetailUDF2 = this.nodeDetail.AppendChild(xmlDetail);
                                }
                            }
                        }

                        // VariableInputs is added only for record code 590, and only inside the
                        // non-empty total-detail branch. If the total-detail array is empty, no
                        // variable inputs are written.
                        if (recordCode == 590)
                        {
                            XmlNode xxmlDetail = this.doc.CreateElement("VariableInputs");
                            XmlNode xxmlNode8 = this.nodeDetail.AppendChild(xxmlDetail);
                            foreach (JalviNor.TablePartDetailCostModelDetail.CostModelDetailListBulk rec in
                                this.tablePartDetailCostModelDetail.MyCostModelDetailListBulk)
                            {
                                if (rec.Operation == this.Operation)
                                {
                                    if (rec.DetailNumber == this.DetailNumber)
                                    {
                                        // Only cost model rows for this operation and detail with
                                        // LineNumber above zero become VariableInput elements.
                                        // Other rows are skipped.
                                        if (rec.LineNumber > 0)
                                        {
                                            // node
                                            XmlNode xmlChild = this.doc.CreateElement("VariableInput");
                                            xmlAttributeType = this.doc.CreateAttribute("Name");
                                            xmlAttributeType.Value = rec.VariableName;
                                            if (xmlChild.Attributes != null)
                                            {
                                                System.Xml.XmlAttribute xmlAttribute = xmlChild.Attributes.Append(xmlAttributeType);
                                            }

                                            xmlAttributeType = this.doc.CreateAttribute("Formula");
                                            xmlAttributeType.Value = rec.Formula;
                                            if (xmlChild.Attributes != null) { xmlChild.Attributes.Append(xmlAttributeType); }

                                            // A non-zero UnitMeasure is written as is. When it is
                                            // zero, UnitTime 0, 1 or 2 maps to 22, 23 or 24 (for
                                            // example, UnitMeasure 0 with UnitTime 1 gives "23").
                                            // Any other UnitTime leaves the value at 0.
                                            int unit = rec.UnitMeasure;
                                            if (rec.UnitMeasure == 0)
                                            {
                                                if (rec.UnitTime == 0)
                                                {
                                                    unit = 22;
                                                }
                                                else if (rec.UnitTime == 1)
                                                {
                                                    unit = 23;
                                                }
                                                else if (rec.UnitTime == 2)
                                                {
                                                    unit = 24;
                                                }
                                            }

                                            xmlAttributeType = this.doc.CreateAttribute("MeasurementType");
                                            xmlAttributeType.Value = System.Convert.ToString(unit);
                                            if (xmlChild.Attributes != null)
                                            {
                                                System.Xml.XmlAttribute xmlAttribute = xmlChild.Attributes.Append(xmlAttributeType);
                                            }

                                            xmlAttributeType = this.doc.CreateAttribute("Value");
                                            xmlAttributeType.Value = rec.OutputValue;
                                            if (xmlChild.Attributes != null)
                                            {
                                                System.Xml.XmlAttribute xmlAttribute = xmlChild.Attributes.Append(xmlAttributeType);
                                            }

                                            XmlNode xmlNodeChild = xxmlDetail.AppendChild(xmlChild);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Features are written for every matching detail, whatever its record code,
                    // after its UDFs and variable inputs.
                    bool setCreate = this.XmlOperationDetailFeature();
                    if (!setCreate)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Adds a PartDetailFeatures element to the current detail, then one Feature for each
        /// detail-feature row matching both the current Operation and DetailNumber. Duplicate rows
        /// produce duplicate Feature elements.
        /// </summary>
        private bool XmlOperationDetailFeature()
        {
            //PartDetailFeatures
            XmlNode nodeDetailFeatures = this.doc.CreateElement("PartDetailFeatures");
            this.nodeDetail.AppendChild(nodeDetailFeatures);

            foreach (TablePartDetailFeatureNew.PartDetailFeature rec in this.tablePartDetailFeature.MyPartDetailFeature)
            {
                if (rec.Operation == this.Operation)
                {
                    if (rec.DetailNumber == this.DetailNumber)
                    {
                        string featureName = rec.FeatureName;

                        // node
                        XmlNode xmlNodeFeatures = this.doc.CreateElement("Feature");
                        XmlAttribute xmlAttribName = this.doc.CreateAttribute("Name");
                        xmlAttribName.Value = featureName;
                        if (xmlNodeFeatures.Attributes != null)
                        {
                            xmlNodeFeatures.Attributes.Append(xmlAttribName);
                        }

                        XmlNode nodeMaterials = nodeDetailFeatures.AppendChild(xmlNodeFeatures);

                        // variables
                        this.XmlOperationDetailFeatureParameter(xmlNodeFeatures, featureName);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Variables is appended before the empty-name check, so every Feature element gets one,
        /// even if it stays empty.
        /// </summary>
        private void XmlOperationDetailFeatureParameter(XmlNode nodeFeatures, string setFeatureName)
        {
            XmlNode nodeVariables = this.doc.CreateElement("Variables");
            nodeFeatures.AppendChild(nodeVariables);

            if (string.IsNullOrEmpty(setFeatureName))
            {
                return;
            }

            foreach (TablePartFeatureVariable.PartFeatureVariable rec in this.tablePartFeatureVariable.MyPartFeatureVariable)
            {
                // String == is an ordinal, case-sensitive comparison, so "Hole" and "hole" are
                // different features here.
                if (rec.FeatureName == setFeatureName)
                {
                    string variableName = rec.VariableName;
                    string variableValue = rec.VariableValue;

                    // node
                    XmlNode xmlVariable = this.doc.CreateElement("VariableInput");
                    XmlAttribute xmlAttribName = this.doc.CreateAttribute("Name");
                    xmlAttribName.Value = variableName;
                    if (xmlVariable.Attributes != null)
                    {
                        xmlVariable.Attributes.Append(xmlAttribName);
                    }

                    xmlAttribName = this.doc.CreateAttribute("Value");
                    xmlAttribName.Value = variableValue;
                    if (xmlVariable.Attributes != null) { xmlVariable.Attributes.Append(xmlAttribName); }

                    XmlNode nodeVariable = nodeVariables.AppendChild(xmlVariable);
                }
            }
        }

        /// <summary>
        /// Resolves xmlPathFile from the argument. The folder falls back to
        /// MyRegistry.GetPathExportTarget and the file name falls back to "PartCost.xml". The only
        /// failure is a given folder that does not exist.
        /// </summary>
        private bool CheckFileName(string setFilePath)
        {
            string outputFolder = MyRegistry.GetPathExportTarget(false);
            string outputFile = "PartCost.xml";

            // For example, null or "" gives the default folder plus PartCost.xml, and "a.xml"
            // gives the default folder plus a.xml. An existing folder such as "C:\out\" with no
            // file name gives C:\out\PartCost.xml.
            if (!string.IsNullOrEmpty(setFilePath))
            {
                // path
                string dir = Path.GetDirectoryName(setFilePath);
                string file = Path.GetFileName(setFilePath);

                if (!string.IsNullOrEmpty(dir))
                {
                    // A missing folder is reported through ErrorCatch and returns false. The
                    // folder is never created here.
                    if (!Directory.Exists(dir))
                    {
                        string msg = "Folder " + dir + " does not exist.";
                        ErrorCatch.ShowErrorMessage("NDA File Export Output Path Error", "300", msg);
                        return false;
                    }

                    outputFolder = dir;
                }

                if (!string.IsNullOrEmpty(file))
                {
                    outputFile = file;
                }
            }

            this.xmlPathFile = Path.Combine(outputFolder, outputFile);
            return true;
        }

        /// <summary>
        /// Takes the feature name of the first detail-feature row for the current operation, then
        /// returns the GroupId of the first part feature with that name. If no row for the
        /// operation or no matching feature exists, it returns 0, and no GroupID element is
        /// written.
        /// </summary>
        private int GetGroupId(int setOperationNumber)
        {
            string featureName = "";
            foreach (TablePartDetailFeatureNew.PartDetailFeature rec in this.tablePartDetailFeature.MyPartDetailFeature)
            {
                if (rec.Operation == this.Operation)
                {
                    featureName = rec.FeatureName;
                    break;
                }
            }

            // An empty name, whether no row was found or the row's name was blank, skips the
            // second search and gives 0.
            if (!string.IsNullOrEmpty(featureName))
            {
                foreach (TablePartFeature.PartFeature rec in this.tablePartFeature.MyPartFeature)
                {
                    if (rec.FeatureName == featureName)
                    {
                        return rec.GroupId;
                    }
                }
            }

            return 0;
        }
    }
}
