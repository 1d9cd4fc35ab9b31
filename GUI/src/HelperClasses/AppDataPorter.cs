using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GuiFramework;

namespace GUI.HelperClasses
{
 /// <summary>
 /// Static helper over one shared settings file. CreateAppDataConfigFile must run before
 /// GetDefaultValue or SetDefaultValue, because it sets the file path those methods load and save.
 /// </summary>
 public  class AppDataPorter
    {
        #region Private Members
        private static string strAppDataConfigFile = string.Empty;
        private static XDocument docAppData = null;
        private static XElement nodeDefaultSettings = null;

        private static readonly string UserConfigFileName = "user.config";

        private static readonly string DefaultSettingsNodeName = "DefaultSettings";
        private static readonly string SettingNodeName = "Setting";

        private static readonly string NameAttribute = "Name";
        private static readonly string ValueAttribute = "Value";

        private static readonly string VersionNodeName = "Version";

        #endregion Private Members

        #region Public Methods
        /// <summary>
        /// Method to create an app data configuration file.
        /// </summary>
        /// <param name="inFolderPath">Path of the folder to be created.</param>
        public static void CreateAppDataConfigFile(string inFolderPath)
        {
            // This creates any missing parent folders and does nothing if the folder already
            // exists.
            Directory.CreateDirectory(inFolderPath);

            // The settings file is always named user.config inside the given folder.
            strAppDataConfigFile = inFolderPath + @"\" + UserConfigFileName;
            if (!File.Exists(strAppDataConfigFile))
            {
                CreateBlankXmlFile(inFolderPath);
            }

            // Any load failure, such as damaged XML, deletes the file and writes a blank one, so
            // all stored settings are lost. If the second load also fails, the exception reaches
            // the caller.
            try
            {
                docAppData = XDocument.Load(strAppDataConfigFile);
            }
            catch
            {
                File.Delete(strAppDataConfigFile);
                CreateBlankXmlFile(inFolderPath);

                docAppData = XDocument.Load(strAppDataConfigFile);
            }

            // Category elements are direct children of the DefaultSettings root.
            if (docAppData != null)
                nodeDefaultSettings = docAppData.Element(DefaultSettingsNodeName);
        }
        /// <summary>
        /// Get the value of a key set for the application in the app data system
        /// </summary>
        /// <param name="inKeyName">Required key to get its value.</param>
        /// <param name="inDataCategory">Category of data to which the key belongs</param>
        /// <returns>Value of the key</returns>
        public static string GetDefaultValue(string inKeyName, AppDataCategory inDataCategory)
        {
            string strValue = string.Empty;

            // Loads from disk only when no document is cached; otherwise the in-memory copy is
            // used.
            LoadApDataDocument();

            if (docAppData != null && nodeDefaultSettings != null)
            {
                // Categories are matched by the enum value's description. An unknown category
                // yields an empty string.
                var settingsNode = nodeDefaultSettings.Element(inDataCategory.GetDescription());

                if (settingsNode != null)
                {
                    var valueNodes = settingsNode.Elements(SettingNodeName);
                    foreach(var nodeItem in valueNodes)
                    {
                        var attr = nodeItem.Attribute(NameAttribute).Value;
                    }

                    // Names are compared case-insensitively and the first match wins if a name
                    // repeats. Every Setting must carry a Name attribute, or reading .Value on the
                    // missing attribute throws.
                    XElement valueNode = valueNodes.Where(itrNode => string.Compare(inKeyName, itrNode.Attribute(NameAttribute).Value, true) == 0).FirstOrDefault();

                    // A matched Setting must also carry a Value attribute.
                    if (valueNode != null && valueNode.NodeType == XmlNodeType.Element)
                        strValue = valueNode.Attribute(ValueAttribute).Value;
                }
            }

            // An empty string means either the key or its category was not found.
            return strValue;
        }

        /// <summary>
        /// Set the value of a key to the app data system
        /// </summary>
        /// <param name="inKeyName">Required key to set its value.</param>
        /// <param name="inValue">Value of the key</param>
        /// <param name="inDataCategory">Category of the data to which the key belongs</param>
        public static void SetDefaultValue(string inKeyName, string inValue, AppDataCategory inDataCategory)
        {
            LoadApDataDocument();

            if (docAppData != null && nodeDefaultSettings != null)
            {
                var settingsNode = nodeDefaultSettings.Element(inDataCategory.GetDescription());

                if (settingsNode != null)
                {
                    var valueNodes = settingsNode.Elements(SettingNodeName);

                    // Case-insensitive match, so an existing entry keeps its stored Name casing
                    // and only its Value changes.
                    XElement valueNode = valueNodes.Where(itrNode => string.Compare(inKeyName, itrNode.Attribute(NameAttribute).Value, true) == 0).FirstOrDefault();

                    if (valueNode == null)
                    {
                        XElement newNodeElement = new XElement(SettingNodeName);
                        newNodeElement.SetAttributeValue(NameAttribute, inKeyName);
                        newNodeElement.SetAttributeValue(ValueAttribute, inValue);

                        // New keys are appended at the end of their category.
                        settingsNode.Add(newNodeElement);
                    }
                    else if (valueNode.NodeType == XmlNodeType.Element)
                        valueNode.SetAttributeValue(ValueAttribute, inValue);
                }

                // The whole document is saved on every call, even when the category was missing
                // and nothing changed.
                docAppData.Save(strAppDataConfigFile);
            }
        }
        #endregion Public Methods

        #region Private Methods
        private static void LoadApDataDocument()
        {
            if(docAppData == null)
                docAppData = XDocument.Load(strAppDataConfigFile);
        }
        /// <summary>
        /// This method creates a blank XML file and writes all the
        /// data category nodes.
        /// </summary>
        private static void CreateBlankXmlFile(string inFolderPath)
        {
            // This overwrites any existing file at the current path, so the path must be set
            // first.
            XmlTextWriter objWriter = new XmlTextWriter(strAppDataConfigFile, System.Text.Encoding.UTF8);

            // Writes an XML declaration with standalone="yes".
            objWriter.WriteStartDocument(true);
            objWriter.Formatting = Formatting.Indented;
            objWriter.Indentation = 2;
            objWriter.WriteStartElement(DefaultSettingsNodeName);

            // Writes one empty element per enum value, in enum order, so every category exists for
            // later lookups. Each description must be a valid XML element name.
            foreach (AppDataCategory dataCategory in Enum.GetValues(typeof(AppDataCategory)))
                CreateDataCategoryNode(dataCategory.GetDescription(), ref objWriter);

            objWriter.WriteEndElement();
            objWriter.WriteEndDocument();
            objWriter.Close();
        }
        /// <summary>
        /// This method creation data category node.
        /// </summary>
        private static void CreateDataCategoryNode(string nodeName, ref XmlTextWriter inWriter)
        {
            // A null writer leaves the file unchanged.
            if (inWriter == null)
                return;

            inWriter.WriteStartElement(nodeName);
            inWriter.WriteEndElement();
        }
        /// <summary>
        /// This method creates version node.
        /// </summary>
        private static void CreateDocumentVersionNode(ref XmlTextWriter inWriter)
        {
            if (inWriter == null)
                return;

            inWriter.WriteElementString(VersionNodeName, "1.0");
        }

        #endregion Private Methods
    }
}
