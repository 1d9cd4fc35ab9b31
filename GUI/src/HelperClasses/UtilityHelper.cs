/*
 * Static helpers for the GUI: a shared resource-string table with built-in fallbacks,
 * environment-variable expansion in paths, a per-user comments file, stale-result highlighting for
 * a document's widgets, tooltip building, and lookups by enum description. The part-name methods
 * form a chain. CompareString calls ComparePartNames, which picks a variant by the application's
 * current CAD type. Each variant checks that paired names refer to the same file and fills four
 * output lists, whose entries CompareString then strips from both strings before comparing what
 * remains. m_resourcedata is static state shared by every caller; SetResourceString sets it and
 * getResourceString reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiFramework;
using System.Windows.Media;
using GUI.Properties;
using System.Text.RegularExpressions;

namespace GUI.HelperClasses
{
    public static class UtilityHelper
    {
        /// <summary>
        /// Stays null until SetResourceString is called, and the lookup treats null like a missing
        /// key. Only the reference is stored, so later changes the owner makes to the dictionary
        /// are visible here.
        /// </summary>
        private static Dictionary<string, string> m_resourcedata;
        public static void SetResourceString(Dictionary<string, string> resourcedata)
        {          
            m_resourcedata = resourcedata;
        }
        /// <summary>
        /// Get the list of resource strings
        /// </summary>
        public static Dictionary<string, string> GetResourceString()
        {
            return m_resourcedata;
        }
        /// <summary>
        /// Looks ID up in the shared table. When the key is missing, its value is empty or the
        /// table is unset, it falls back to a built-in resource for five known group IDs, and
        /// otherwise returns "". inDocID is not used.
        /// </summary>
        public static string getResourceString(nuint inDocID, string ID)
        {
            string outstr = "";
            if (m_resourcedata != null && m_resourcedata.ContainsKey(ID))
                outstr = m_resourcedata[ID];

            if (string.IsNullOrEmpty(outstr))
            {
                if (ID == GuiConstants.ID_Recommendation) outstr = Resources.RecommendationInstances;
                else if (ID == GuiConstants.ID_Ignored_Rules) outstr = Resources.IgnoredInstances;
                else if (ID == GuiConstants.ID_Passed_Rules) outstr = Resources.RulePassedGroupName;
                else if (ID == GuiConstants.ID_Not_Applicable) outstr = Resources.RuleNotApplicableGroupName;
                else if (ID == GuiConstants.ID_Alert) outstr = Resources.AlertInstances;
                
            }
            return outstr;
        }

        /// <summary>
        /// Sniplet to check for '%' sign and correctly replace the embedded Environment variables
        /// typically used to refer the user specific values.
        /// </summary>
        /// <param name="inStrFilePath"> Contains the File or Folder path that needs to be validated.</param>
        /// <returns> The resolved path when the File or Folder it specifies exists, otherwise strAbsoluteOutputPath.</returns>
        public static string ResolveEnvVarInPathDefinition(string inStrFilePath, string strAbsoluteOutputPath)
        {
            // Assuming the following path structure,
            // %APPDATA%/Local/Microsoft/Windows/Hibernate

            int firstOccurOfEnvSep = inStrFilePath.IndexOf('%', 0); // Find first occurrence of the env '%' separator
            int lastOccurOfEnvSep = inStrFilePath.IndexOf('%', firstOccurOfEnvSep + 1); // Find the next occurrence of the env '%' separator
            int lstOccurOfEnvSep = inStrFilePath.LastIndexOf('%'); // locate the last occurrence of the env '%' separator

            // Accepts only paths with exactly two '%' signs. With one sign the second search gives
            // -1 while LastIndexOf finds the first; with three or more the second and last
            // positions differ; with none firstOccurOfEnvSep is -1. Each of these logs an error
            // and returns the caller's default unchanged.
            if (firstOccurOfEnvSep != -1 && lastOccurOfEnvSep == lstOccurOfEnvSep)
            {
                // For "%APPDATA%\App\x.dat" the signs sit at 0 and 8, so Substring(1, 7) gives
                // "APPDATA".
                string strEnvVariable = inStrFilePath.Substring((firstOccurOfEnvSep + 1), (lastOccurOfEnvSep - firstOccurOfEnvSep - 1)); // Copy the APPDATA into env variable field
                string strResEnvVar = Environment.GetEnvironmentVariable(strEnvVariable); // Retrieve the appropriate value using the env variable.
                string strEnvVar = String.Format("%{0}%", strEnvVariable);
                string strPathToValidate = inStrFilePath.Replace(strEnvVar, strResEnvVar);
                // The expanded path replaces the default only if it names an existing file or
                // folder; otherwise strAbsoluteOutputPath comes back as passed in.
                if(System.IO.File.Exists(strPathToValidate) || System.IO.Directory.Exists(strPathToValidate))
                    strAbsoluteOutputPath = strPathToValidate;
            }
            else
            {
                Log.WriteLog(LogCategory.Error, "Incorrect path specified: " + inStrFilePath);
            }

            return strAbsoluteOutputPath;
        }
        /// <summary>
        /// Builds the path of the comments file under the user's roaming application-data folder
        /// and creates the folder and an empty file when absent, so callers can open it. Every call
        /// repeats these checks.
        /// </summary>
        public static string GetCommentsFile()
        {
            string AppData = "";
            AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).ToString();
            AppData += "\\DFMPro";
            if (!System.IO.Directory.Exists(AppData))
                System.IO.Directory.CreateDirectory(AppData);
            AppData += "\\Comments.dat";
            if (!System.IO.File.Exists(AppData))
            {
                System.IO.FileStream fs = System.IO.File.Create(AppData);
                fs.Close();
            }
            return AppData;
        }
        /// <summary>
        /// Returns one entry per text line of the comments file, in file order, and an empty file
        /// yields an empty list. Because GetCommentsFile creates the file, the existence check only
        /// matters if the file is removed in between.
        /// </summary>
        public static List<string> GetCommentsList()
        {
            List<string> CommentsList = new List<string>();
            string strDataFile = GetCommentsFile();
            if (!System.IO.File.Exists(strDataFile))
                return CommentsList;
            System.IO.FileInfo fi = new System.IO.FileInfo(strDataFile);
            long fileLen = fi.Length;
            if (fileLen != 0)
            {
                string line;
                using (System.IO.StreamReader file = new System.IO.StreamReader(strDataFile))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        CommentsList.Add(line);
                    }

                    file.Close();
                }
            }
            return CommentsList;
        }

        /// <summary>
        /// Returns true only when the document has a data model holding a last-analysis input set
        /// that does not Equal CurrentInputs. With no model or no prior analysis, nothing counts as
        /// changed.
        /// </summary>
        public static bool IsInputandOutputDiffer(nuint inDocID, InputParameters CurrentInputs)
        {
            GuiDataModel theDataModel = GUIApp.GetGuiAppInstance().GetDataModel(inDocID) as GuiDataModel;
            if (theDataModel == null)
                return false;
            if (theDataModel.LastAnalyzedInputParams == null)
                return false;
            bool res = !theDataModel.LastAnalyzedInputParams.Equals(CurrentInputs);
            return res;
        }
        /// <summary>
        /// Paints a document's widgets pale yellow (ARGB 255,255,255,150) to mark stale results, or
        /// white to clear the mark. Returns without change if the widget manager or the data model
        /// is missing.
        /// </summary>
        public static void UpdateWidgetBackground(nuint inDocID, InputParameters CurrentInputs = null)
        {
            WidgetManager theWidgetMag = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (theWidgetMag == null) return;
            GuiDataModel theDataModel = GUIApp.GetGuiAppInstance().GetDataModel(inDocID) as GuiDataModel;
            if (theDataModel == null) return;
            // While an import runs, only the import-error and part-modified flags decide, and the
            // input comparison is skipped.
            if (theDataModel.IsImportInProgress)
            {
                if (theDataModel.m_bImportedWithErrors || theDataModel.m_bIsPartModified)
                {
                    // Stale data --> Highlight the section
                    theWidgetMag.UpdateWidgetBackground(inDocID, new SolidColorBrush(Color.FromArgb(255, 255, 255, 150)));
                }
                else
                {
                    theWidgetMag.UpdateWidgetBackground(inDocID, new SolidColorBrush(Colors.White));
                }
            }
            else if (theDataModel != null && (theDataModel.m_bImportedWithErrors || theDataModel.m_bIsPartModified || IsInputandOutputDiffer(inDocID, CurrentInputs)))
            {
                // Stale data --> Highlight the section
                theWidgetMag.UpdateWidgetBackground(inDocID, new SolidColorBrush(Color.FromArgb(255, 255, 255, 150)));
            }
            else
            {
                // Latest data --> Clear the previous highlighting
                theWidgetMag.UpdateWidgetBackground(inDocID, new SolidColorBrush(Colors.White));
            }
        }

        /// <summary>
        /// Builds the instance tooltip and appends the non-empty review comments as a list.
        /// </summary>
        public static string GetInstanceAdditionalInfo(Instance inInstance)
        {
            // A null instance gives an empty tooltip rather than an exception.
            if (inInstance == null)
                return string.Empty;

            string instancetooltip = inInstance.InstanceToolTip;

            // The header and list are added only when at least one review entry has a non-empty
            // comment, so tooltips without comments stay as they are.
            if (inInstance.InstanceReviewDetails.Count(i => !string.IsNullOrEmpty(i.capturedImageComments)) > 0)
            {
                instancetooltip += Environment.NewLine + Environment.NewLine;
                instancetooltip += Resources.ReviewDetails + ":";
                instancetooltip += Environment.NewLine + " - ";
                // Empty comments are filtered out before joining. For example, comments "A", ""
                // and "B" give the lines " - A" and " - B" under the header.
                instancetooltip += String.Join("\n - ", inInstance.InstanceReviewDetails.
                                                    Select(itr => itr.capturedImageComments).
                                                    Where(x => !string.IsNullOrEmpty(x)));
            }

            return instancetooltip;
        }
        /// <summary>
        /// Scans the public fields of T for the first one whose first DescriptionAttribute equals
        /// description exactly, then parses that field's name back into T. With no match it returns
        /// default(T), which for an enum is its zero value, whether or not a member is named for
        /// it. A match on a non-enum T would make Enum.Parse throw.
        /// </summary>
        public static T GetEnumValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            var fields = type.GetFields();

            foreach (var field in fields)
            {
                System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])field.GetCustomAttributes(
                    typeof(System.ComponentModel.DescriptionAttribute), false);
                // Only a field's first attribute is compared. Fields without one, such as an
                // enum's underlying value field, are skipped.
                if (attributes != null && attributes.Length > 0 && attributes[0].Description == description)
                {
                    return (T)Enum.Parse(typeof(T), field.Name);
                }
            }

            return default(T);
        }
        /// <summary>
        /// Collects every DescriptionAttribute of each member, in Enum.GetNames order, which sorts
        /// by underlying value. Members without one add nothing, so a position in the result need
        /// not match a member's position.
        /// </summary>
        public static IEnumerable<string> GetEnumDescriptions(Type type)
        {
            List<string> res = new List<string>();
            var names = Enum.GetNames(type);
            foreach (var name in names)
            {
                var field = type.GetField(name);
                var fds = field.GetCustomAttributes(
                     typeof(System.ComponentModel.DescriptionAttribute), true);
                foreach (System.ComponentModel.DescriptionAttribute fd in fds)
                {
                    res.Add(fd.Description);
                }
            }
            return res;
        }

        /// <summary>
        /// Comparison of two part names for temporary part names for NX and CATIA full path replaced part with dummy part name for SW and
        /// for part names with more than one common path
        /// </summary>
        public static int ComparePartNames(List<string> PartNames1, List<string> PartNames2, List<string> oPartNames1, List<string> oPartNames2, List<string> oPartNames3, List<string> oPartNames4)
        {
            // Checks the count equality of the both list
            if (PartNames1.Count() != PartNames2.Count())
                return 1;
            else // Handle each CAD system's unique part naming convention
                if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.Creo)
            {
                // Every variant returns 0 or 1 and appends to the four output lists, which must be
                // non-null. Entries are paired by index, so PartNames1[i] is checked against
                // PartNames2[i].
                return ComparePartNamesCreo(PartNames1, PartNames2, oPartNames1, oPartNames2, oPartNames3, oPartNames4);
            }
            else if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.SolidWorks)
            {
                return ComparePartNamesSW(PartNames1, PartNames2, oPartNames1, oPartNames2, oPartNames3, oPartNames4);
            }
            else if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.CATIA ||
                                   GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.NX ||
                                   GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.Inventor)
            {
                return ComparePartNamesNXAndCATIA(PartNames1, PartNames2, oPartNames1, oPartNames2, oPartNames3, oPartNames4);
            }
            // Any other CAD type counts as a mismatch, just as a difference in list lengths does.
            return 1;
        }
        
        /// <summary>
        /// Identical pairs are skipped. For a differing pair, both entries must contain ".PRT(",
        /// and the file names before the last marker and after the last backslash must match:
        /// "C:\a\BRK.PRT(1)" and "D:\t\BRK.PRT(2)" both give "BRK". Matching pairs are added
        /// unchanged to all four lists. The first failing pair returns 1, but pairs added before it
        /// stay in the lists.
        /// </summary>
        public static int ComparePartNamesCreo(List<string> PartNames1, List<string> PartNames2, List<string> oPartNames1, List<string> oPartNames2, List<string> oPartNames3, List<string> oPartNames4)
        {
            for (int i = 0; i < PartNames1.Count; i++)
            {
                if (PartNames1[i].CompareTo(PartNames2[i]) == 0)
                {
                    continue;
                }

                int index1 = PartNames1[i].LastIndexOf(".PRT(");
                int index2 = PartNames2[i].LastIndexOf(".PRT(");

                if ((index1 == -1) || (index2 == -1))
                    return 1;

                // Handling for different paths(not temp paths) but same file name
                string PartName1 = PartNames1[i].Substring(0, index1);
                string PartName2 = PartNames2[i].Substring(0, index2);

                int lastSlashLoc1 = PartName1.LastIndexOf("\\");
                int lastSlashLoc2 = PartName2.LastIndexOf("\\");

                string Name1 = PartName1.Substring(lastSlashLoc1 + 1);
                string Name2 = PartName2.Substring(lastSlashLoc2 + 1);

                if (Name1.CompareTo(Name2) != 0)
                    return 1;

                oPartNames1.Add(PartNames1[i]);
                oPartNames2.Add(PartNames2[i]);
                oPartNames3.Add(PartNames1[i]);
                oPartNames4.Add(PartNames2[i]);

            }

            return 0;
        }
        /// <summary>
        /// Same scheme as the ".PRT(" variant, split at the last '-' and the last '/':
        /// "/w/Bracket-1" and "/tmp/Bracket-2" both give "Bracket".
        /// </summary>
        public static int ComparePartNamesSW(List<string> PartNames1, List<string> PartNames2, List<string> oPartNames1, List<string> oPartNames2, List<string> oPartNames3, List<string> oPartNames4)
        {
            for (int i = 0; i < PartNames1.Count; i++)
            {
                if (PartNames1[i].CompareTo(PartNames2[i]) == 0)
                {
                    continue;
                }

                int index1 = PartNames1[i].LastIndexOf("-");
                int index2 = PartNames2[i].LastIndexOf("-");

                if ((index1 == -1) || (index2 == -1))
                    return 1;

                // Handling for different paths(not temp paths) but same file name
                string PartName1 = PartNames1[i].Substring(0, index1);
                string PartName2 = PartNames2[i].Substring(0, index2);

                int lastSlashLoc1 = PartName1.LastIndexOf("/");
                int lastSlashLoc2 = PartName2.LastIndexOf("/");

                string Name1 = PartName1.Substring(lastSlashLoc1 + 1);
                string Name2 = PartName2.Substring(lastSlashLoc2 + 1);

                if (Name1.CompareTo(Name2) != 0)
                    return 1;

                oPartNames1.Add(PartNames1[i]);
                oPartNames2.Add(PartNames2[i]);
                oPartNames3.Add(PartNames1[i]);
                oPartNames4.Add(PartNames2[i]);

            }

            return 0;
        }
        /// <summary>
        /// Works in three passes. The first pass only verifies the pairs, and the next two fill the
        /// output lists once every pair has matched.
        /// </summary>
        public static int ComparePartNamesNXAndCATIA(List<string> PartNames1, List<string> PartNames2, List<string> oPartNames1, List<string> oPartNames2, List<string> oPartNames3, List<string> oPartNames4)
        {

            for (int i = 0; i < PartNames1.Count; i++)
            {
                if (PartNames1[i].CompareTo(PartNames2[i]) == 0)
                {
                    continue;
                }

                // Takes the name after the last backslash. If both names contain '(', only the
                // text before the last '(' is compared, so "C:\p\gear(3)" and "D:\q\gear(7)" both
                // give "gear"; otherwise the whole names must match.
                int lastSlashLocation1 = PartNames1[i].LastIndexOf("\\");
                int lastSlashLocation2 = PartNames2[i].LastIndexOf("\\");

                string PartName1 = PartNames1[i].Substring(lastSlashLocation1 + 1);
                string PartName2 = PartNames2[i].Substring(lastSlashLocation2 + 1);

                int firstBraceIndex1 = PartName1.LastIndexOf("(");
                int firstBraceIndex2 = PartName2.LastIndexOf("(");
                if ((firstBraceIndex1 != -1) && (firstBraceIndex2 != -1))
                {
                    string Name1 = PartName1.Substring(0, firstBraceIndex1);
                    string Name2 = PartName2.Substring(0, firstBraceIndex2);
                    if (Name1.CompareTo(Name2) != 0)
                        return 1;
                }
                else
                {
                    if (PartName1.CompareTo(PartName2) != 0)
                        return 1;
                }
            }

            // This pass covers every pair, identical ones included. It adds the full path before
            // the last '(' only when both entries contain one, so oPartNames1 and oPartNames2 can
            // end up shorter than the input.
            for (int i = 0; i < PartNames1.Count; i++)
            {
                int firstBraceIndex1 = PartNames1[i].LastIndexOf("(");
                int firstBraceIndex2 = PartNames2[i].LastIndexOf("(");
                if ((firstBraceIndex1 != -1) && (firstBraceIndex2 != -1))
                {
                    oPartNames1.Add(PartNames1[i].Substring(0, firstBraceIndex1));
                    oPartNames2.Add(PartNames2[i].Substring(0, firstBraceIndex2));
                }
            }

            for (int i = 0; i < PartNames1.Count; i++)
            {
                // Removes each "(digits)" group, so "C:\p\gear(3)" becomes "C:\p\gear". Exactly
                // one entry is added per input name.
                oPartNames3.Add(Regex.Replace(PartNames1[i], @"\(\d+\)", ""));
                oPartNames4.Add(Regex.Replace(PartNames2[i], @"\(\d+\)", ""));
            }

            return 0;
        }
        /// <summary>
        /// Returns 0 when the strings are equal or become equal once the embedded part names are
        /// removed, and 1 when the names themselves do not correspond. Otherwise it returns the
        /// CompareTo result of the stripped strings.
        /// </summary>
        public static int CompareString(string inputString1, string inputString2, List<string> PartNames1, List<string> PartNames2)
        {
            if (inputString1.CompareTo(inputString2) == 0)
                return 0;

            List<string> oPartNames1 = new List<string>();
            List<string> oPartNames2 = new List<string>();
            List<string> oPartNames3 = new List<string>();
            List<string> oPartNames4 = new List<string>();

            if (ComparePartNames(PartNames1, PartNames2, oPartNames1, oPartNames2, oPartNames3, oPartNames4) == 1)
                return 1;

            // Full names are removed before their derived forms, because stripping "C:\p\gear"
            // first would leave "(3)" behind and make otherwise equal strings differ. For example,
            // "Hole in C:\p\gear(3)" and "Hole in D:\q\gear(7)" both reduce to "Hole in ".
            for (int i = 0; i < PartNames1.Count; i++)
            {
                inputString1 = inputString1.Replace(PartNames1[i], "");
            }
            for (int i = 0; i < PartNames2.Count; i++)
            {
                inputString2 = inputString2.Replace(PartNames2[i], "");
            }

            for (int i = 0; i < oPartNames1.Count; i++)
            {
                inputString1 = inputString1.Replace(oPartNames1[i], "");
            }
            for (int i = 0; i < oPartNames2.Count; i++)
            {
                inputString2 = inputString2.Replace(oPartNames2[i], "");
            }
            for (int i = 0; i < oPartNames3.Count; i++)
            {
                inputString1 = inputString1.Replace(oPartNames3[i], "");
            }
            for (int i = 0; i < oPartNames4.Count; i++)
            {
                inputString2 = inputString2.Replace(oPartNames4[i], "");
            }
            // Like any CompareTo, the result can be negative, zero or positive, so callers should
            // test for zero rather than for 1.
            return inputString1.CompareTo(inputString2);
        }
    }
}
