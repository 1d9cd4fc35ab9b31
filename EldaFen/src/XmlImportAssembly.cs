/*
 * Imports an assembly tree from an XML file into a part that must already be open. RunImport first
 * checks the part through VerifyRequiredData, then loads the XML. XmlComponents turns each
 * COMPONENT element into a Component record with a level, and ValidateXmlData rejects clashing
 * names. FillPartAssemblyList then turns the records into entries on the shared ImportProject, and
 * CreateProject writes them under PartNumber and AlternateKey. GetComponentsList runs the same
 * parse and fill without the checks and returns the distinct level-1 component numbers. Both paths
 * add to the same instance's components list and importProject.
 */
using JalviNor;
using JalviNor.Tables.Part;
using MTImportExportNet;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace EldaFen
{
    public class XmlImportAssembly
    {
        /// <summary>
        /// Component records in document order. XmlComponents appends to this list and nothing here
        /// clears it, so a second parse on the same instance adds after the first.
        /// </summary>
        private readonly List<Component> components = new List<Component>();
        private readonly XmlDocument xmlDocument = new XmlDocument();
        /// <summary>
        /// Collects the assembly part entries that FillPartAssemblyList adds. RunImport renames
        /// some of them and then passes them to CreateProject.
        /// </summary>
        private readonly ImportProject importProject = new ImportProject();
        /// <summary>
        /// GetData in VerifyRequiredData fills this with the part's model and view values.
        /// FillPartAssemblyList reads its Estimator for every entry.
        /// </summary>
        private readonly TablePart tablePart = new TablePart();

        #region Properties

        public string XmlFileImport { get; set; }
        private bool RunTest { get; }
        public string UserName { get; set; }
        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int PartVersion { get; set; }
        public int PartState { get; set; }
        public int Model_PartType { get; set; }
        public int Model_PartTypeSub { get; set; }
        public string Model_TemplateName { get; set; }
        public string Model_FileName1 { get; set; }
        public string Model_FileName2 { get; set; }
        public string ViewPlant { get; set; }
        /// <summary>
        /// When left empty or at or below zero, VerifyRequiredData replaces ViewPlant and
        /// ViewQuantity with the part's own defaults.
        /// </summary>
        public double ViewQuantity { get; set; }
        public double LearningCurve { get; set; }
        private string ErrorMessage { get; set; }

        #endregion Properties

        //==================================================================
        public XmlImportAssembly()
        {
            // The same dotted key that FillPartAssemblyList gives to components that are not found
            // as purchased.
            AlternateKey = "........";
            PartVersion = 0;
            PartState = 1;      // 1 = in work state
            // RunTest is set only here, from the registry flag.
            RunTest = MyRegistry.SystemTest;
        }

        //==================================================================
        public void RunImport()
        {
            try
            {
                // Any check failure is rethrown as an ApplicationException that carries only the
                // message, so the original exception type and stack trace are dropped.
                VerifyRequiredData();
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }

            // VerifyRequiredData has already confirmed the file exists. Load still throws if the
            // content is not well-formed XML.
            xmlDocument.Load(XmlFileImport);
            if (xmlDocument.DocumentElement == null)
            {
                throw new ApplicationException("Document element is null");
            }

            var myRoot = xmlDocument.DocumentElement;
            // The order matters: records must exist before validation, and validation must pass
            // before any entries are built.
            if (!XmlComponents(myRoot))
            {
                LogFile.WriteDebug("  cannot get components from XML file");
            }

            if (!ValidateXmlData())
            {
                // ValidateXmlData sets ErrorMessage just before it returns false, so the text here
                // names the clashing component.
                throw new ApplicationException(ErrorMessage);
            }

            // Fills importProject.MyAssemblyPartArray. Its first entry comes from the first
            // component, which is the tree root.
            FillPartAssemblyList();

            // Since we don't know the name of the assembly...
            // update it in the assembly parts list
            var partName = importProject.MyAssemblyPartArray[0].ComponentNumber;
            // Every entry whose ComponentNumber equals the first entry's gets the target
            // PartNumber and AlternateKey. For example, if the root is "ASM1" and PartNumber is
            // "P100", all "ASM1" entries become "P100".
            for (var i = 0; i < importProject.MyAssemblyPartArray.Count; i++)
            {
                var myPart = importProject.MyAssemblyPartArray[i];
                if (myPart.ComponentNumber == partName)
                {
                    myPart.ComponentNumber = PartNumber;
                    myPart.ComponentNumberExt = AlternateKey;
                    // Stores the changed copy back into the list. If the element is a value type,
                    // edits to myPart alone would not reach the list.
                    importProject.MyAssemblyPartArray[i] = myPart;
                }
            }

            try
            {
                // Creates the project from the collected entries for the open part, running in
                // ExecuteImport mode.
                importProject.CreateProject(PartNumber, AlternateKey, ImportProject.ImportType.ExecuteImport);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with only the message kept.
                throw new Exception(ex.Message);
            }
        }

        //==================================================================
        public void VerifyRequiredData()
        {
            // Each failed check throws, so the import never runs on a missing file, an empty
            // UserName or PartNumber, or a part that is not open or cannot be loaded.
            if (!File.Exists(XmlFileImport))
            {
                throw new ApplicationException("Cannot find XML File to Import");
            }

            if (string.IsNullOrEmpty(UserName))
            {
                throw new ApplicationException("The User name is empty, import cannot be executed");
            }
            if (string.IsNullOrEmpty(PartNumber))
            {
                throw new ApplicationException("The Part number is empty, import cannot be executed");
            }
            // The part must already be open under this number and key before anything is loaded.
            if (!tablePart.IsPartOpen(PartNumber, AlternateKey))
            {
                throw new ApplicationException("The Part '" + PartNumber + "' - '" + AlternateKey + "' is not open, import cannot be executed");
            }
            // Loads the part's row into tablePart. The model fields and View_Plant/View_Quantity
            // read below come from this call.
            if (!tablePart.GetData(PartNumber, AlternateKey, PartVersion, PartState))
            {
                throw new ApplicationException("The Part '" + PartNumber + "' - '" + AlternateKey + "' cannot be loaded, import cannot be executed");
            }

            Model_PartType = tablePart.Model_PartType;
            Model_TemplateName = tablePart.Model_TemplateName;
            Model_FileName1 = tablePart.Model_FileName1;

            // A part whose model type is 4 is exempt from needing a file name.
            // FillPartAssemblyList also uses 4 as the type for nested folders.
            if (Model_PartType != 4)
            {
                if (string.IsNullOrEmpty(Model_FileName1))
                {
                    throw new ApplicationException(
                        "The Part does not have a Solid Edge filename, import cannot be executed");
                }
            }

            // Falls back to the part's stored plant and quantity. LearningCurve starts at 100 and
            // is replaced only when a quantity row exists for that plant and quantity.
            if (string.IsNullOrEmpty(ViewPlant) || ViewQuantity <= 0.0d)
            {
                ViewPlant = tablePart.View_Plant;
                ViewQuantity = tablePart.View_Quantity;

                LearningCurve = 100.0d;
                var tablePartQuantity = new TablePartQuantity();
                if (tablePartQuantity.GetData(PartNumber, AlternateKey, 0L, PartState, ViewPlant, ViewQuantity))
                {
                    LearningCurve = tablePartQuantity.LearningCurvePercent;
                }
            }

            // Checked again after the fallback, because the part's own defaults may also be empty
            // or zero.
            if (string.IsNullOrEmpty(ViewPlant) || ViewQuantity <= 0.0d)
            {
                throw new ApplicationException("The default Plant and Quantity in the part are empty.");
            }

            var xTablePartOperation = new TablePartOperation();
            var allowImport = xTablePartOperation.FillPartOperationArray(PartNumber, AlternateKey, 0, PartState);
            // Any existing operation row for version 0 blocks the import.
            if (xTablePartOperation.MyPartOperationArray.Count > 0)
            {
                throw new ApplicationException("Number '" + PartNumber + "' -' " + AlternateKey + "' ' already has " +
                                               "process routing. Import cannot be executed");
            }
        }

        //  ------------------------------------------------------------------------------------------
        private bool XmlComponents(XmlElement root)
        {
            // These values carry over from one element to the next. An element with no Name, Type
            // or N child keeps the previous element's value, and parent is never reset between
            // elements.
            var level = 0;
            string componentName = "";
            string componentType = "";
            string parent = "";
            var quantity = 1;

            // parentList[d] holds the name of the last folder placed at depth d. The current depth
            // is tracked in level.
            var parentList = new string[1000];
            var typeList = new string[1000];

            // Selects only direct children of the root named COMPONENT, matched case-sensitively.
            var componentNodes = root.SelectNodes("COMPONENT");

            if (componentNodes != null)
            {
                foreach (XmlNode ch in componentNodes)
                {
                    var bFound = false;
                    if (ch.Attributes != null)
                    {
                        var foundAttribute = ch.Attributes["Name"];
                        if (foundAttribute != null)
                        {
                            componentName = foundAttribute.Value;
                        }

                        foundAttribute = ch.Attributes["Type"];
                        if (foundAttribute != null)
                        {
                            componentType = foundAttribute.Value;
                        }
                    }

                    // The parent name comes from a child element named N, matched
                    // case-insensitively. If several N children exist, the last one wins.
                    foreach (XmlNode ch1 in ch.ChildNodes)
                    {
                        var sName = ch1.Name;
                        var sValue = ch1.InnerText;
                        if (string.Compare(sName, "N", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            parent = sValue;
                        }
                    }

                    // Folder example: "Top" with no parent sets level 0. "Sub" whose parent is
                    // "Top" goes to level 1. Then "Sub2" whose parent is also "Top" does not match
                    // parentList[1]="Sub", so it replaces "Sub" at level 1 without changing level.
                    if (string.Compare(componentType, "FOLDER", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        if (string.IsNullOrEmpty(parent))
                        {
                            // Parent Folder
                            level = 0;
                            parentList[level] = componentName;
                            typeList[level] = componentType;
                        }
                        else
                        {
                            if (string.Compare(parent, parentList[level], StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                // +1 level
                                level = level + 1;
                                parentList[level] = componentName;
                                typeList[level] = componentType;
                            }
                            else
                            {
                                parentList[level] = componentName;
                                typeList[level] = componentType;
                            }
                        }
                    }
                    else if (string.Compare(componentType, "ASSEMBLY", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        SplitComponentName(componentName, out var outNameSplit1, out var outNameSplit2);

                        // An assembly whose parent is the current folder is recorded one level
                        // deeper than that folder.
                        if (string.Compare(parent, parentList[level], StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            var compPart = new Component();
                            compPart.Level = level + 1;
                            compPart.ComponentName = componentName;
                            compPart.ComponentType = componentType;
                            compPart.Parent = parent;
                            compPart.Quantity = quantity;
                            compPart.PartType = 0;
                            compPart.ComponentNameSplit1 = outNameSplit1;
                            compPart.ComponentNameSplit2 = outNameSplit2;
                            components.Add(compPart);
                            bFound = true;
                        }
                        else
                        {
                            // Otherwise level drops by one first, so the record gets the old
                            // level. From level 2, for example, level becomes 1 and the record's
                            // Level is 2. The lower level stays in effect for later elements.
                            level = level - 1;

                            var compPart = new Component();
                            compPart.Level = level + 1;
                            compPart.ComponentName = componentName;
                            compPart.ComponentType = componentType;
                            compPart.Parent = parent;
                            compPart.Quantity = quantity;
                            compPart.PartType = 0;
                            compPart.ComponentNameSplit1 = outNameSplit1;
                            compPart.ComponentNameSplit2 = outNameSplit2;
                            components.Add(compPart);
                            bFound = true;
                        }
                    }

                    // Folders and any type other than ASSEMBLY reach here and are recorded at the
                    // current level. Quantity is always 1 from this parser.
                    if (!bFound)
                    {
                        SplitComponentName(componentName, out var outNameSplit1, out var outNameSplit2);

                        var compPart = new Component();
                        compPart.Level = level;
                        compPart.ComponentName = componentName;
                        compPart.ComponentType = componentType;
                        compPart.Parent = parent;
                        compPart.Quantity = quantity;
                        compPart.PartType = 0;
                        compPart.ComponentNameSplit1 = outNameSplit1;
                        compPart.ComponentNameSplit2 = outNameSplit2;
                        components.Add(compPart);
                    }
                } // end top level FOR loop
            }

            return true;
        }

        //------------------------------------------------------------------------------
        private bool ValidateXmlData()
        {
            string componentName;
            // Requires at least one component. With an empty list, components[0] throws before any
            // check runs.
            var compArray = components[0];
            componentName = compArray.ComponentName;

            // validate that no other name identical
            for (var i = 1; i < components.Count; i++)
            {
                // This first pass compares every later name only against the first component's
                // name, case-sensitively. It fails if the root name appears again.
                compArray = components[i];
                if (compArray.ComponentName == componentName)
                {
                    ErrorMessage = "More than one Part printed with same Name '" + componentName +
                                   "' - please rename the folder and try again";
                    return false;
                }
            }

            // Validate that same name == same type
            for (var i = 0; i < components.Count; i++)
            {
                compArray = components[i];
                var pMain = compArray.ComponentName;
                var typeMain = compArray.ComponentType;
                // Pairwise pass over all later items. Repeated names are allowed as long as their
                // types are identical, with both compared case-sensitively.
                for (var j = i + 1; j < components.Count; j++)
                {
                    compArray = components[j];
                    var pRelated = compArray.ComponentName;
                    var typeRelated = compArray.ComponentType;
                    if (pMain == pRelated)
                    {
                        if (typeMain != typeRelated)
                        {
                            ErrorMessage = "Same name but different type for '" + pMain +
                                           "' - please rename the folder and try again";
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        //---------------------------------------------------------------------------------------
        private void SplitComponentName(string setComponentName, out string outComponentSplit1,
            out string outComponentSplit2)
        {
            // Names longer than 50 characters are split. A 62-character name gives its first 50
            // characters in split 1 and the remaining 12 in split 2. Shorter names give an empty
            // split 2, and a null name throws on Length.
            if (setComponentName.Length <= 50)
            {
                outComponentSplit1 = setComponentName;
                outComponentSplit2 = "";
                return;
            }

            var difference = setComponentName.Length - 50;
            outComponentSplit1 = setComponentName.Substring(0, 50);
            outComponentSplit2 = setComponentName.Substring(setComponentName.Length - difference, difference);
        }

        //---------------------------------------------------------------------------------------
        private void FillPartAssemblyList()
        {
            var tablePurchased = new JalviNor.Tables.TablePurchased();
            // The depth is rebuilt here from Parent names rather than taken from Component.Level,
            // so the level passed to AddAssemblyPart can differ from the parsed one.
            var level = 0;

            var parentList = new string[1000];

            for (var i = 0; i < components.Count; i++)
            {
                var component = components[i];

                // The first component becomes the root at level 0.
                if (i == 0)
                {
                    level = 0;
                    parentList[0] = components[0].ComponentName;
                }
                else
                {
                    // When the parent is not the current tip, this searches from the current depth
                    // down to 0 for a matching ancestor. If none matches, level stays unchanged.
                    if (string.Compare(component.Parent, parentList[level], StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        for (var j = level; j >= 0; --j)
                        {
                            if (string.Compare(component.Parent, parentList[j],
                                    StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                level = j;
                                break;
                            }
                        }
                    }

                    // A matching parent puts the component one level deeper and makes it the new
                    // tip. For example, with root "A", "B" (parent A) goes to 1 and "C" (parent B)
                    // goes to 2. "D" (parent A) backs up to 0 and lands at 1.
                    if (string.Compare(component.Parent, parentList[level], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        level = level + 1;
                        parentList[level] = component.ComponentName;
                    }
                }

                // If the file is a "printed multiple times", do not create new one...
                // But, if the quantity needed is > 1, add to array of parts list
                var addNewEntry = true;
                // A component already stored adds 1 to the matching entry's QuantityPer instead of
                // creating an entry. The match is on number plus trimmed extension, compared
                // case-insensitively. Depth tracking above still runs for repeats.
                for (var j = 0; j < importProject.MyAssemblyPartArray.Count; j++)
                {
                    var myAssemblyPart = importProject.MyAssemblyPartArray[j];

                    if ((myAssemblyPart.ComponentNumber + myAssemblyPart.ComponentNumberExt.TrimEnd())
                        .Equals(component.ComponentName, StringComparison.OrdinalIgnoreCase))
                    {
                        var qty = myAssemblyPart.QuantityPer;
                        myAssemblyPart.QuantityPer = qty + 1;

                        importProject.MyAssemblyPartArray[j] = myAssemblyPart;
                        addNewEntry = false;
                    }
                }

                if (addNewEntry)
                {
                    var partAlternateKey = "........";
                    // Names found as purchased get a different alternate key. The same key is also
                    // passed as the procedure.
                    if (tablePurchased.DoesPurchasedExist(component.ComponentName))
                    {
                        partAlternateKey = "--------";
                    }

                    // All items are "material", except top level
                    var partType = 0;
                    // This comparison is case-sensitive, unlike the parser's, so only "FOLDER"
                    // exactly below the root gets type 4. Everything else keeps 0.
                    if (component.ComponentType == "FOLDER")
                    {
                        if (component.Level > 0)
                        {
                            partType = 4;
                        }
                    }

                    var partNumber = component.ComponentNameSplit1;
                    var partNumberExt = component.ComponentNameSplit2;

                    string compType = "";
                    string searchType = "";
                    var estimator = tablePart.Estimator;
                    var procedure = partAlternateKey;
                    var templateName = "";
                    var plant = ViewPlant;
                    int annualQuantity, quantityPer;
                    var annualCarryingPercent = 0.0d;
                    // The unit of measure passed is the same value as the part type.
                    var unitOfMeasure = partType;
                    var conversionFactor = 2;
                    var notes = "";
                    // Every entry carries the top part's model file name and the view plant.
                    var fileName1 = Model_FileName1;
                    var componentNumber = component.ComponentName;
                    int hyperlinkIndex = -1;
                    // Only the root gets the view quantity as its annual quantity, truncated
                    // toward zero (250.7 becomes 250). The others get 0 and their parsed quantity.
                    if (i == 0)
                    {
                        annualQuantity = (int)ViewQuantity;
                        quantityPer = 1;
                    }
                    else
                    {
                        annualQuantity = 0;
                        quantityPer = component.Quantity;
                    }

                    importProject.AddAssemblyPart(level, partNumber, partNumberExt, compType, searchType, estimator,
                        procedure, templateName, plant, annualQuantity, quantityPer,
                        annualCarryingPercent, unitOfMeasure, conversionFactor, notes, fileName1, componentNumber,
                        hyperlinkIndex);
                }
            }
        }

        //  -----------------------------------------------------------------------
        public string[] GetComponentsList()
        {
            LogFile.WriteDebug(" XmlImportAssembly.GetComponentsList ... file: " + XmlFileImport);
            try
            {
                // The existence check is wrapped so a failure surfaces as an ApplicationException
                // with only the message.
                if (!File.Exists(XmlFileImport))
                {
                    throw new ApplicationException("Cannot find XML File to Import");
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

            LogFile.WriteDebug(" XmlImportAssembly.GetComponentsList ... after verify file exists: " + XmlFileImport);

            xmlDocument.Load(XmlFileImport);
            if (xmlDocument.DocumentElement == null)
            {
                throw new ApplicationException("Document element is null");
            }

            var myRoot = xmlDocument.DocumentElement;
            if (!XmlComponents(myRoot))
            {
                LogFile.WriteDebug("  cannot get components from XML file");
            }

            LogFile.WriteDebug(" XmlImportAssembly.GetComponentsList ... after XmlComponents");
            // No VerifyRequiredData or ValidateXmlData runs on this path. Plant, quantity and
            // tablePart values are whatever this instance already holds.
            FillPartAssemblyList();

            LogFile.WriteDebug(" XmlImportAssembly.GetComponentsList ... after FillPartAssemblyList");
            var listComponents = new List<string>();
            for (var i = 0; i < importProject.MyAssemblyPartArray.Count; i++)
            {
                var myPart = importProject.MyAssemblyPartArray[i];

                // Keeps entries at level 1, the direct children of the root in the rebuilt tree.
                // Each number appears once, in first-seen order, with case-sensitive comparison.
                if (myPart.Level == 1)
                {
                    var addItem = myPart.ComponentNumber;
                    if (!listComponents.Contains(addItem))
                    {
                        listComponents.Add(myPart.ComponentNumber);
                    }
                }
            }

            LogFile.WriteDebug(" XmlImportAssembly.GetComponentsList ... before return");
            var returnValue = listComponents.ToArray();

            LogFile.WriteDebug(" XmlImportAssembly.GetComponentsList ... after return");
            return returnValue;
        }

        /// <summary>
        /// A value type, so components[i] returns a copy. Changing the copy does not change the
        /// list entry.
        /// </summary>
        private struct Component
        {
            public int Level { get; set; }
            public string ComponentName { get; set; }
            public string ComponentType { get; set; }
            public string Parent { get; set; }
            public int Quantity { get; set; }
            public int PartType { get; set; }
            public bool Delete { get; set; }
            public string ComponentNameSplit1 { get; set; }
            public string ComponentNameSplit2 { get; set; }
        }
    }
}
