/*
 * Builds the list of input profiles offered for a document from a profile definition XML file kept
 * in the directory that the document's GUI settings name. GetProfileDefinitions reads that
 * directory from the data model and loads one ProfileInputs per DFMProfile element. Rule file and
 * icon entries go through GetFilePathByResolvingEnvVarInDefinition, which gives back the entry
 * itself if such a file exists, an environment-variable-resolved path if the entry contains '%',
 * or an empty string otherwise.
 */
using GuiFramework;
using GuiFramework.RefDefinitions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
//XLinq mandator infor about reading XML as object model
using System.Xml;
using System.Xml.Linq;

namespace GUI.HelperClasses
{
    public class ProfileConfigReader
    {
        /// <summary>
        /// The leading backslash lets the name be appended straight to the configured directory, so
        /// "C:\Profiles" becomes "C:\Profiles\DFMProfile.config".
        /// </summary>
        private static readonly string strProfileFileName = @"\DFMProfile.config";
        public static List<ProfileInputs> GetProfileDefinitions(nuint inDocID)
        {
            List<ProfileInputs> lstProfileInputs = new List<ProfileInputs>();

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(inDocID) as GuiDataModel;
            // Without a data model there is no settings path to read, so callers get an empty list
            // rather than null.
            if (dataModel == null)
                return lstProfileInputs;


            string strDefinedProfileLocation = dataModel.GetProfileDefinitionFilePath();
            string strProfileFileLocation = strDefinedProfileLocation + strProfileFileName;

            // An empty or whitespace-only directory setting, or a missing config file, also yields
            // an empty list.
            if (String.IsNullOrEmpty(strDefinedProfileLocation)
                || String.IsNullOrWhiteSpace(strDefinedProfileLocation)
                || !File.Exists(strProfileFileLocation))
            {
                return lstProfileInputs;
            }

            XDocument xmlDoc = null;
          
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Prohibiting DTDs and clearing the resolver stops the reader from fetching
                // external entities or documents while loading the file.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(strProfileFileLocation, readerSettings))
                {
                    xmlDoc = XDocument.Load(reader);
                }

                foreach (XElement profileEle in xmlDoc.Descendants("DFMProfile"))
                {
                    ProfileInputs profileInput = new ProfileInputs();
                    // If a profile lacks a Name, Process or IconFile element, Value is read from
                    // null and throws; the catch below logs it, and the profiles already added
                    // stay in the returned list.
                    profileInput.ProfileName = profileEle.Element("Name").Value.Trim();

                    profileInput.Process = profileEle.Element("Process").Value.Trim();

                    foreach (XElement ruleFileEle in profileEle.Descendants("RuleFile"))
                    {
                        // An entry that neither exists as written nor holds '%' resolves to an
                        // empty string, and that empty string is still added to RuleFiles.
                        string strRuleFile = GetRuleFilePath(ruleFileEle.Value.Trim());
                        profileInput.RuleFiles.Add(strRuleFile);

                        /* Check if rule file is not present in the path defined
                         * For ProE
                         * If not, then add the name of the rule file to the list of invalid rule file
                         * So that profile icon will be disabled and information can be given to end user
                         */
                        if ((GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.PROE_CAD)
                            &&(String.IsNullOrEmpty(strRuleFile)))
                        {
                            // Only for Pro/E CAD is an unresolved rule file also recorded, by its
                            // bare file name taken from the original entry.
                            profileInput.InvalidRuleFiles.Add(Path.GetFileName(ruleFileEle.Value.Trim()));
                        }
                    }

                    profileInput.ProfileImage = GetProfileIcon(profileEle.Element("IconFile").Value.Trim());

                    lstProfileInputs.Add(profileInput);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Exception occured while reading Profile Definition File ");
            }
            finally
            {
            }
            return lstProfileInputs;
        }

        /// <summary>
        /// Method to get profile icon file path
        /// </summary>
        /// <param name="inStrDefinedProfileIcon">Given file name in config</param>
        /// <returns></returns>
        private static string GetProfileIcon(string inStrDefinedProfileIcon)
        {
            string strProfileIconPath = string.Empty;

            // Pro/E takes the default icon from the installation folder in the
            // DFMPro_ProE_Installation environment variable; if that variable is unset, the
            // default stays empty.
            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.PROE_CAD)
            {
                string strDefaultProfileIconPath = "DFMPro_ProE_Installation";

                string strEnvVarValue = Environment.GetEnvironmentVariable(strDefaultProfileIconPath);

                if (!string.IsNullOrEmpty(strEnvVarValue))
                {
                    strProfileIconPath = strEnvVarValue + @"\dfmpro\Icons\ProfileIcons\InputProfile.png";
                }
            }
            else
            {
                //Get default executing directory
                Assembly objAssemblyInformation = System.Reflection.Assembly.GetExecutingAssembly();
                // Other CAD types look for the default icon under the folder holding the executing
                // assembly.
                if (null != objAssemblyInformation)
                {
                    //Get the location of the assembly file
                    string strAssemblyFilePath = objAssemblyInformation.Location;
                    string strAssemblyPath = System.IO.Path.GetDirectoryName(strAssemblyFilePath);

                    strProfileIconPath = strAssemblyPath + @"\Icons\ProfileIcons\InputProfile.png";
                }
            }

            // A configured icon replaces the default only when it resolves to a non-empty path, so
            // a bad entry falls back to the default icon.
            if (!string.IsNullOrEmpty(inStrDefinedProfileIcon))
            {
                string strFilePath = GetFilePathByResolvingEnvVarInDefinition(inStrDefinedProfileIcon);
                if (!String.IsNullOrEmpty(strFilePath))
                    strProfileIconPath = strFilePath;
            }
            
            return strProfileIconPath;
        }

        /// <summary>
        /// Method to get Rule File Path
        /// </summary>
        /// <param name="inStrDefinedRuleFile">Given Rule File name in config</param>
        /// <returns></returns>
        private static string GetRuleFilePath(string inStrDefinedRuleFile)
        {
            string strRuleFilePath = string.Empty;
            // An empty entry is returned as empty without touching the file system.
            if (!string.IsNullOrEmpty(inStrDefinedRuleFile))
            {
                strRuleFilePath = GetFilePathByResolvingEnvVarInDefinition(inStrDefinedRuleFile);
            }

            return strRuleFilePath;
        }

        private static string GetFilePathByResolvingEnvVarInDefinition(string inStrFilePath)
        {
            string strFilePath = string.Empty;

            // An existing path is used as written; environment variables are resolved only when
            // the file is not found and the text contains '%'.
            try
            {
                //Check if file exists in the given path
                if (File.Exists(inStrFilePath))
                    strFilePath = inStrFilePath;
                else if (inStrFilePath.Contains("%"))
                {
                    //Resolve the environment variables if any in the defined place
                    strFilePath = UtilityHelper.ResolveEnvVarInPathDefinition(inStrFilePath, strFilePath);
                }
            }
            catch (Exception ex)
            {
                // Any failure while checking or resolving becomes an empty path, which callers
                // treat as unresolved.
                strFilePath = string.Empty;
                Log.WriteLog(ex, "Error while resolving paths in profile definition: ");
            }

            return strFilePath;
        }
    }
}
