/*
 * Hosts the settings dialog as a WPF window tied to a native owner window, reshapes its frame
 * through user32 calls and sends the title-bar "?" button to a help viewer. The constructor merges
 * a theme, creates SettingsWindowVM as the DataContext and sets the native owner.
 * OnSourceInitialized then removes the minimize and maximize boxes, adds the context-help style
 * and installs HelpHook. Help lookup first tries a customized HTML page, found through a header
 * file and an alias XML file, and otherwise opens a compiled help file. The OK, Save, Reset and
 * Cancel handlers check required fields and send hints to the shared JalvaTroApp object.
 */
using System.Windows;
using JalvaTro.ViewModel;
using System.Windows.Controls;
using System;
using JalvaTro.SettingsHelperClasses;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using System.Linq;


namespace JalvaTro.View
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        #region PrivateData
        /// <summary>
        /// Set to true in the constructor and cleared by the Reset, Save and Cancel handlers.
        /// ResetSettings reads it, together with m_bShowMessageBox, to decide whether to ask about
        /// saving.
        /// </summary>
        private bool m_bIsPressedX;

        /// <summary>
        /// Win32 style bits. WS_EX_CONTEXTHELP belongs to the extended style; the other two are
        /// cleared from the normal style in OnSourceInitialized.
        /// </summary>
        private const uint WS_EX_CONTEXTHELP = 0x00000400;
        private const uint WS_MINIMIZEBOX = 0x00020000;
        private const uint WS_MAXIMIZEBOX = 0x00010000;

        // Define constants for GetWindowsLong
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Negative indexes select the style word (-16) or the extended style word (-20) in
        /// GetWindowLong and SetWindowLong.
        /// </summary>
        private const int GWL_EXSTYLE = -20;

        /// <summary>
        /// OnSourceInitialized combines these flags so SetWindowPos keeps size, position and
        /// z-order and only redraws the frame with the new styles.
        /// </summary>
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_FRAMECHANGED = 0x0020;

        /// <summary>
        /// HelpHook matches these two values to detect a click on the title-bar help button.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CONTEXTHELP = 0xF180;

        /// <summary>
        /// Second condition for the save prompt in ResetSettings; it starts as false.
        /// </summary>
        bool m_bShowMessageBox = false;

        /// <summary>
        /// ApplySettings sets this when a required attribute field is blank. The OK handler clears
        /// it before applying and does not close the window while it is set, so the user can fill
        /// in the field.
        /// </summary>
        bool m_bEmptyFieldFound = false;
        /// <summary>
        /// Import API used to get windowLong of the process.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern uint GetWindowLong(IntPtr hwnd, int index);

        /// <summary>
        /// Import API used to set windowLong of the process.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, uint newStyle);

        /// <summary>
        /// Import API used for changing position, shape of the window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter,
           int x, int y, int width, int height, uint flags);

        /// <summary>
        /// Import API used to Forece window come in front
        /// </summary>
        /// <param name="hwndToActivate">MainWindowHandle of current active CATIA Process</param>
        /// <returns>true if successful</returns>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hwndToActivate);

        #endregion
        /// <summary>
        /// The theme and DataContext are set before InitializeComponent, so the XAML it loads can
        /// resolve theme resources and bindings from the start.
        /// </summary>
        public SettingsWindow(IntPtr ownerWindowPtr)
        {
            ResourceDictionary style = new ResourceDictionary();
            style.Source = new Uri("pack://application:,,,/JalvaTro;component/Themes/CatiaTheme.xaml", UriKind.RelativeOrAbsolute);
            Resources.MergedDictionaries.Add(style);
            DataContext = new SettingsWindowVM();

            // Stays true until one of the button handlers clears it.
            m_bIsPressedX = true;

            //To get Callback Information
            Loaded += new RoutedEventHandler(SettingWindowLoadedHandler);
            // On close, focus goes back to the owner or to the process's main window.
            Closed += OnSettingWindowClosedhandler;

            Win32Window owner = new Win32Window(ownerWindowPtr);
            if (owner != null)
            {
                // Giving the native handle as the owner keeps this dialog above that window and
                // ties its lifetime to it, even though the owner is not a WPF window.
                WindowInteropHelper helper = new WindowInteropHelper(this);
                helper.Owner = owner.Handle;
            }
            this.InitializeComponent();
        }

        /// <summary>
        /// Window frame tailoring.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            #region Window Frame Tailoring
            /// <summary>
            /// Normal window used for the setting window of DFMPro component, is sizeable implicitly
            /// and has to be converted to static size window with limited window frame components
            /// like close/ help buttons only.
            /// </summary>
            base.OnSourceInitialized(e);

            // Get Operation System window handle of WPF window

            IntPtr hwndOfSettingWnd = new WindowInteropHelper(this).Handle;

            // Reads the current style, clears both box bits and writes it back. For example, a
            // style with 0x00030000 set loses both bits.
            uint style = GetWindowLong(hwndOfSettingWnd, GWL_STYLE);

            //Remove minimize and maximize options
            style = style & (~WS_MINIMIZEBOX) & (~WS_MAXIMIZEBOX);
            SetWindowLong(hwndOfSettingWnd, GWL_STYLE, style);

            // Add help option to the setting window
            uint exStyle = GetWindowLong(hwndOfSettingWnd, GWL_EXSTYLE);
            // Windows only draws the "?" button when the minimize and maximize boxes are absent,
            // which is why those bits are removed first.
            exStyle |= WS_EX_CONTEXTHELP;
            SetWindowLong(hwndOfSettingWnd, GWL_EXSTYLE, exStyle);

            // Style changes made through SetWindowLong take effect only after SWP_FRAMECHANGED.
            // The zero position and size are ignored because of SWP_NOMOVE and SWP_NOSIZE.
            SetWindowPos(hwndOfSettingWnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOZORDER | SWP_NOSIZE | SWP_FRAMECHANGED);

            // Add Callback hook for receiving WM_SYSCOMMAND messages.
            // This is to get notifications about clicking on "?" button
            // to open help file only for Setting window of DFMPro component.

            HwndSource source = (HwndSource)PresentationSource.FromVisual(this);
            // The hook sees every window message before WPF handles it, which is how the help
            // click reaches HelpHook.
            source.AddHook(new HwndSourceHook(HelpHook));

            // If no app object is available, the title from the XAML stays; otherwise the resource
            // title gets the version in parentheses.
            JalvaTroApp settingGUIApp = JalvaTroApp.GetSettingGUIApp();
            if (settingGUIApp != null)
            {
                string helpTitle = JalvaTro.Properties.Resources.WindowTitle + " (" + settingGUIApp.GetVersion() + ")";

                this.Title = helpTitle;
            }

            #endregion
        }

        /// <summary>
        /// Callbackfunction when there's a message sheduled to the dialog.
        /// System command to open help is handled in this.
        /// </summary>
        private IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Windows uses the low four bits of wParam internally, so they are masked off before
            // comparing. For example, 0xF183 & 0xFFF0 gives 0xF180.
            if (msg == WM_SYSCOMMAND
                && ((int)wParam & 0xFFF0) == SC_CONTEXTHELP)
            {
                // The CAD type decides the viewer. One type opens the compiled help through hh.exe
                // with a map id; every other type goes through ShowHelp.
                DfmCadType_cs_e cadType = JalvaTroApp.GetSettingGUIApp().GetCadType();
                if (cadType == DfmCadType_cs_e.DFM_3DEXP_CAD)
                {
                    OpenChmWithTopic("22000");
                }
                else
                {
                    ShowHelp("22000");
                }
                // Marking the message handled stops default processing, which would otherwise
                // switch the cursor into context-help mode.
                handled = true;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// This API is to get the customized help folder path.
        /// It something exists, we return 'true'
        /// Else, return 'false'.
        /// </summary>
        private static bool GetCustomizedHelpFolderPath(ref string oStrHelpFolderPath)
        {
            // Returns null when the variable is not defined.
            oStrHelpFolderPath = Environment.GetEnvironmentVariable("DFMPRO_CUSTOMIZED_HELP_FOLDER_PATH");

            // A null or empty value means there is no customized help, and the caller falls back
            // to the compiled help file.
            if (string.IsNullOrEmpty(oStrHelpFolderPath))
                return false;
            else
                return true;
        }

        /// <summary>
        /// to find the help ID in dfmpro.ali used in the caller function
        /// </summary>
        private static bool FindHelpIDInString(string strDFMHelpIDsDotH_FilePath, long lHelpIdNumeral, ref string strHelpID)
        {
            // Reads the header file line by line. The first line that contains the number's text
            // is split into words. If the third word equals the number exactly, the second word is
            // the ID name. For "#define SOME_ID 123", that gives SOME_ID.
            bool boolRetVal = false;
            string lHelpIdStr = lHelpIdNumeral.ToString();

            if (File.Exists(strDFMHelpIDsDotH_FilePath))
            {
                using (StreamReader r = new StreamReader(strDFMHelpIDsDotH_FilePath))
                {
                    string line = null;
                    while ((line = r.ReadLine()) != null)
                    {
                        // Contains also matches longer numbers, such as 123 inside 1234; the exact
                        // comparison of words[2] below filters those out.
                        if (line.Contains(lHelpIdStr))
                        {
                            char[] delimiters = new char[] { ' ', ',', '.', ':', '\t' };
                            // Neighbouring delimiters produce empty words, so "#define  SOME_ID
                            // 123" with two spaces puts "" at words[2] and does not match.
                            string[] words = line.Split(delimiters);

                            if (words.Length > 2 && words[2].Equals(lHelpIdStr))
                            {
                                strHelpID = words[1];
                                boolRetVal = true;
                                break;
                            }
                        }
                    }
                    r.Close();
                }
            }

            return boolRetVal;
        }

        /// <summary>
        /// to find the .htm help file name used in the main function
        /// read dfmpro.ali to find the help file name
        /// </summary>
        private static bool FindHelpHtmFileName(string strDFMProDotAli_FilePath, string strHelpID, ref string strHtmHelpFileName)
        {
            // Returns false when no alias matches; strHtmHelpFileName is then left unchanged.
            bool boolRetVal = false;


            XDocument doc = null;
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTD parsing is allowed, and with a null XmlResolver no external resources are
            // fetched while loading.
            readerSettings.DtdProcessing = DtdProcessing.Parse;
            readerSettings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(strDFMProDotAli_FilePath, readerSettings))
            {
                doc = XDocument.Load(reader);
            }

            // loop around the alias elements - try to match the alias with strHelpID
            // if exist - copy the dfm.htm name
            foreach (XElement e in doc.Descendants("alias"))
            {
                // Position matters: the first attribute is compared with the ID and the last
                // attribute is taken as the page name. For <alias id="SOME_ID" page="a.htm"/>,
                // that gives a.htm. An alias with only one attribute uses that attribute for both.
                XAttribute attribute1 = e.FirstAttribute;
                XAttribute attribute2 = e.LastAttribute;

                string attributeValue1 = attribute1.Value.ToString();

                string attributeValue2 = attribute2.Value.ToString();

                if (attributeValue1.Equals(strHelpID))
                {
                    strHtmHelpFileName = attributeValue2;
                    boolRetVal = true;
                    break;
                }

            }

            return boolRetVal;
        }

        /// <summary>
        /// finds the help file - based on hipp design
        /// bring up the customized help file
        /// </summary>
        private static bool ShowCustomizedDFMHTMLHelp(long lHelpID)
        {
            // Each step runs only if the previous one succeeded: the environment variable, then
            // the ID lookup in the header file, then the alias lookup, then the page existing in
            // the custom folder. Any failure returns false, so the caller opens the compiled help
            // instead.
            bool boolRetVal = false;

            string helpFolderPath = "";
            boolRetVal = GetCustomizedHelpFolderPath(ref helpFolderPath);

            if (boolRetVal)
            {
                // CodeBase is a URI, so LocalPath is used to turn it into a file system path
                // before taking its folder.
                string strExceutingAssemblyPath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                string strExceutingAssemblyFolder = Path.GetDirectoryName(strExceutingAssemblyPath);

                // These relative paths start with a backslash because they are joined to the
                // folder without a separator; ".." climbs one level above the assembly folder.
                string strHelpIdPath = @"\..\include\common\Help\helpdef.h";
                string strAliPath = @"\..\include\common\Help\dfmpro.ali";

                string strDFMHelpIDsDotH_FilePath = strExceutingAssemblyFolder + strHelpIdPath;
                string strDFMProDotAli_FilePath = strExceutingAssemblyFolder + strAliPath;


                if (File.Exists(strDFMHelpIDsDotH_FilePath))
                {
                    string strHelpID = "";
                    boolRetVal = FindHelpIDInString(strDFMHelpIDsDotH_FilePath, lHelpID, ref strHelpID);

                    if (boolRetVal)
                    {
                        string strHtmHelpFileName = "";
                        boolRetVal = FindHelpHtmFileName(strDFMProDotAli_FilePath, strHelpID, ref strHtmHelpFileName);

                        if (boolRetVal)
                        {
                            // Joins the custom folder and the page name with a backslash.
                            // Process.Start then opens the page with its default program.
                            string strHtmHelpFilePath = helpFolderPath + @"\" + strHtmHelpFileName;

                            if (File.Exists(strHtmHelpFilePath))
                            {
                                System.Diagnostics.Process.Start(strHtmHelpFilePath);
                            }
                            else
                                boolRetVal = false;
                        }
                    }
                }
            }

            return boolRetVal;
        }

        /// <summary>
        /// to invoke the help Win32 Api to show help file
        /// </summary>
        public void ShowHelp(string topicId)
        {
            // Convert.ToInt64 throws on text that is not numeric, so topicId must be a decimal
            // number.
            long lHelpID = System.Convert.ToInt64(topicId);
            bool boolRetVal = ShowCustomizedDFMHTMLHelp(lHelpID);

            if(! boolRetVal)
            {
                // The compiled help is looked for only in the lang\english folder next to the
                // assembly.
                string strExceutingAssemblyPath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                string strExceutingAssemblyFolder = Path.GetDirectoryName(strExceutingAssemblyPath);
                // hardcoding "english" folder for the backup help
                string strDfmProChmFilePath = strExceutingAssemblyFolder + @"\lang\english\dfmpro.chm";

                // A null parent control means the help window has no owner. TopicId makes topicId
                // a numeric map id inside the compiled help file.
                System.Windows.Forms.Help.ShowHelp(null, strDfmProChmFilePath, System.Windows.Forms.HelpNavigator.TopicId, topicId);
            }
        }

        /// <summary>
        /// Same order as ShowHelp: customized help first, then the compiled help file, which here
        /// is opened by launching hh.exe instead of using Windows Forms help.
        /// </summary>
        public static void OpenChmWithTopic(string topicID)
        {
            long lHelpID = System.Convert.ToInt64(topicID);
            bool boolRetVal = ShowCustomizedDFMHTMLHelp(lHelpID);

            if (!boolRetVal)
            {
                string strExceutingAssemblyPath = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                string strExceutingAssemblyFolder = Path.GetDirectoryName(strExceutingAssemblyPath);

                string strDfmProChmFilePath = strExceutingAssemblyFolder + @"\lang\english\dfmpro.chm";

                string appName = "DFMPro for 3DEXPERIENCE";
                // With topicID "5", the parameters are: -mapid 5 "<assembly
                // folder>\lang\english\dfmpro.chm".
                string parameters = string.Format("-mapid {0} \"{1}\"", topicID, strDfmProChmFilePath);

                // FindWindow matches the exact window title and returns IntPtr.Zero when no such
                // window exists.
                IntPtr windowHandle = Win32Utils.FindWindow(null, appName);
                if (windowHandle != IntPtr.Zero)
                {
                    // Close existing HTML Help window (if exists)
                    Win32Utils.SendMessage(windowHandle, Win32Utils.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }

                // The existing help window is closed first, so hh.exe opens a fresh window on the
                // requested topic.
                try
                {
                    // 1 = SW_SHOWNORMAL
                    IntPtr result = Win32Utils.ShellExecute(
                        IntPtr.Zero,
                        "open",
                        "hh.exe",
                        parameters,
                        null,
                        1);
                    // ShellExecute returns a value greater than 32 on success; 32 or less is an
                    // error code.
                    if (result == IntPtr.Zero || result.ToInt32() <= 32)
                    {
                        Console.WriteLine("Error opening CHM file: " + Marshal.GetLastWin32Error());
                    }
                    else
                    {
                        // Close existing HTML Help window (if exists)
                        Win32Utils.SendMessage(windowHandle, Win32Utils.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only written to the console; nothing is rethrown, and no help
                    // is shown.
                    Console.WriteLine($"Error opening CHM file: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Owner here is the WPF Owner property. When it is null, the process's main window is
        /// brought to the foreground instead.
        /// </summary>
        private void OnSettingWindowClosedhandler(object sender, EventArgs e)
        {
            if (Owner != null)
                Owner.Activate();
            else
            {
                // p_Wnd(Owner window) will be null, in case of open settings for R2013x- command is executed
                System.Diagnostics.Process p=System.Diagnostics.Process.GetCurrentProcess();
                if(p!=null)
                {
                    // For Win64 compatibility, changed the signature of handle to 'IntPtr'
                    // Hence calling overloaded function with parameter type same as method argument
                    SetForegroundWindow(p.MainWindowHandle);
                }
            }
        }
        /// <summary>
        /// The handler removes itself on the first Loaded event, so it runs only once and does
        /// nothing else.
        /// </summary>
        private void SettingWindowLoadedHandler(object sender, RoutedEventArgs e)
        {
            this.Loaded -= SettingWindowLoadedHandler;
        }

        /// <summary>
        /// Sends the text of the selected tree node to SelectedSetting. A header is either a plain
        /// string or an element that contains a TextBlock; any other header leaves the selection
        /// unchanged.
        /// </summary>
        private void OnSelectedItemChanged(object sender,
                RoutedPropertyChangedEventArgs<object> e)
        {
            SettingsWindowVM dataContext = DataContext as SettingsWindowVM;
            if (dataContext == null)
                return;

            TreeViewItem selectedTreeNode = e.NewValue as TreeViewItem;
            if (selectedTreeNode != null)
            {
                if (selectedTreeNode.Header is string)
                {
                    dataContext.SelectedSetting = selectedTreeNode.Header as string;
                }
                else
                {
                    // Templated headers reach this point as a container element, so the TextBlock
                    // is looked for among its children.
                    TextBlock selectedNode = GetTextBlock(selectedTreeNode.Header as DependencyObject);
                    if (selectedNode != null)
                        dataContext.SelectedSetting = selectedNode.Text;
                }
            }
        }

        /// <summary>
        /// Runs two separate checks. The analytics check only shows a message and does not block
        /// applying. The attribute check lists blank fields, sets m_bEmptyFieldFound and does not
        /// send the APPLY_SETTING hint.
        /// </summary>
        private void ApplySettings()
        {
            if (JalvaTroApp.GetSettingGUIApp() == null)
                return;

            GenralSettings generalSettings =
                JalvaTroApp.GetSettingGUIApp().GetDataModel().GetGenralSetting();

            bool emptyValuesAnalyticsFound = false;
            if (generalSettings != null)
            {
                if (generalSettings.EnableAnalytics)
                {
                    // IsNullOrWhiteSpace also covers null and empty, so a name made only of spaces
                    // counts as missing.
                    if (string.IsNullOrEmpty(generalSettings.AnalyticsDatabaseName) || string.IsNullOrEmpty(generalSettings.AnalyticsServerName)
                         || string.IsNullOrWhiteSpace(generalSettings.AnalyticsDatabaseName) || string.IsNullOrWhiteSpace(generalSettings.AnalyticsServerName))
                        emptyValuesAnalyticsFound = true;

                    // Login and password are required only when DisplayAuthentication is exactly
                    // "SQL"; the comparison is case-sensitive.
                    if ((generalSettings.DisplayAuthentication == "SQL" && (string.IsNullOrEmpty(generalSettings.LoginID) || string.IsNullOrEmpty(generalSettings.Password)))
                        || (generalSettings.DisplayAuthentication == "SQL" && (string.IsNullOrWhiteSpace(generalSettings.LoginID) || string.IsNullOrWhiteSpace(generalSettings.Password))))
                        emptyValuesAnalyticsFound = true;
                }

                if (emptyValuesAnalyticsFound)
                    MessageBox.Show(JalvaTro.Properties.Resources.MsgEmptyAnalyticsParams, "DFMPro", MessageBoxButton.OK);

            }
                
            bool emptyValuesFound = false;
            string emptyFields = string.Empty;

            // The app object was null-checked at the top, and it is fetched again for each
            // settings group.
            AssemblySettings ia_Settings = JalvaTroApp.GetSettingGUIApp().GetDataModel().GetAssemblySetting();
            if (ia_Settings != null)
            {
                if (ia_Settings.AssemblyAttrIdentify)
                {
                    if (string.IsNullOrEmpty(ia_Settings.AssemblyIAAttrParamName) || string.IsNullOrEmpty(ia_Settings.AssemblyIAAttrParamVal)
                         || string.IsNullOrWhiteSpace(ia_Settings.AssemblyIAAttrParamName) || string.IsNullOrWhiteSpace(ia_Settings.AssemblyIAAttrParamVal))
                    {
                        // Field labels are joined in order (assembly attribute, hardware, then SM)
                        // and inserted at {0} of MsgEmptyAttrFields.
                        emptyFields += JalvaTro.Properties.Resources.ParamIAField;
                        emptyValuesFound = true;
                    }
                }

                if (ia_Settings.AssemblyIAHardware)
                {
                    if (string.IsNullOrEmpty(ia_Settings.AssemblyIAHWParamName) || string.IsNullOrEmpty(ia_Settings.AssemblyIAHWParamVal)
                          || string.IsNullOrWhiteSpace(ia_Settings.AssemblyIAHWParamName) || string.IsNullOrWhiteSpace(ia_Settings.AssemblyIAHWParamVal))
                    {
                        emptyFields += JalvaTro.Properties.Resources.ParamHardwareField;
                        emptyValuesFound = true;
                    }
                }
            }

            SMSettings smSettings = JalvaTroApp.GetSettingGUIApp().GetDataModel().GetSMSettings();
            if (smSettings != null)
            {
                if (smSettings.SMIdtAttribute)
                {
                    if (string.IsNullOrEmpty(smSettings.SMIdtAttrParamName) || string.IsNullOrEmpty(smSettings.SMIdtAttrParamVal)
                           || string.IsNullOrWhiteSpace(smSettings.SMIdtAttrParamName) || string.IsNullOrWhiteSpace(smSettings.SMIdtAttrParamVal))
                    {
                        emptyFields += JalvaTro.Properties.Resources.ParamSMEmptyField;
                        emptyValuesFound = true;
                    }
                }
            }

            if (emptyValuesFound)
            {
                this.m_bEmptyFieldFound = true;

                string Intellectual = string.Format(JalvaTro.Properties.Resources.MsgEmptyAttrFields, emptyFields);
                MessageBox.Show(this, Intellectual , "DFMPro", MessageBoxButton.OK);
            }
            else
                JalvaTroApp.GetSettingGUIApp().InvokeCallBack(
                    new Hint(HintType.APPLY_SETTING), new object[] { });

        }

        /// <summary>
        /// Unapplied changes held by the app are thrown away whenever the window starts closing.
        /// </summary>
        private void OnSettingWindowClosing(object sender, CancelEventArgs e)
        {
            RestoreChanges();
        }

        /// <summary>
        /// Returns the first direct visual child that is a TextBlock. Failing that, it returns the
        /// source itself if it is a TextBlock, or null. Deeper descendants are not searched.
        /// </summary>
        private TextBlock GetTextBlock(DependencyObject source)
        {
            // XAML-weird: the node of tree view data is TextBlock, but some how the View
            // sees it as StackPanel, so we have to do this to make it as TextBlock
            int nChildrenInStackPannel = VisualTreeHelper.GetChildrenCount(source);
            for (int i = 0; i < nChildrenInStackPannel; ++i)
            {
                DependencyObject element = VisualTreeHelper.GetChild(source, i);
                if (element != null && element is TextBlock)
                    return (element as TextBlock);
            }
            return (source as TextBlock);
        }
        /// <summary>
        /// m_bIsPressedX is cleared first, so the save prompt in ResetSettings is skipped. Admin
        /// mode uses a different confirmation text.
        /// </summary>
        private void OnResetClickHandler(object sender, RoutedEventArgs e)
        {
            m_bIsPressedX = false;

            JalvaTroApp settingApps = JalvaTroApp.GetSettingGUIApp();
            string message = JalvaTro.Properties.Resources.ON_RESET_MESSAGE;
            if (settingApps != null && settingApps.IsAdminMode())
                message = JalvaTro.Properties.Resources.ON_ADMIN_RESET_MESSAGE;
            MessageBoxResult mbResult = MessageBox.Show(message, "DFMPro", MessageBoxButton.YesNo);
            if (mbResult == MessageBoxResult.Yes)
            {
                // After a confirmed reset, the settings go through the same checks and apply hint
                // as the OK button.
                ResetSettings();
                ApplySettings();
            }

        }
        /// <summary>
        /// Clears the flag before applying, because ApplySettings only ever sets it, so a value
        /// left from an earlier click could otherwise keep the window open.
        /// </summary>
        private void OnOkClickHandler(object sender, RoutedEventArgs e)
        {
            this.m_bEmptyFieldFound = false;
            ApplySettings();
            JalvaTroApp settingGUIApp = JalvaTroApp.GetSettingGUIApp();
            if (settingGUIApp != null)
            {
                // Changes are pushed to the app even when blank fields were found; only closing is
                // held back.
                settingGUIApp.UpdateChagnes();
            }

            if(!m_bEmptyFieldFound)
                // Close the window
                Close();
        }

        /// <summary>
        /// Same steps as OK, but the window stays open whatever the check finds.
        /// </summary>
        private void OnSaveClickHandler(object sender, RoutedEventArgs e)
        {
            ApplySettings();
            JalvaTroApp settingGUIApp = JalvaTroApp.GetSettingGUIApp();
            if (settingGUIApp != null)
            {
                settingGUIApp.UpdateChagnes();
            }
            m_bIsPressedX = false;
        }
        private void OnCancelClickhandler(object sender, RoutedEventArgs e)
        {
            // Discards unapplied changes before closing, so reopening the dialog does not show the
            // values from this session.
            RestoreChanges();
            m_bIsPressedX = false;
            Close();
        }

        // We are restoring to settings value from memory when user click cancel
        // However, when open setting dialog after clickcing cancel, it is still showing
        // settings value of previous session. Clearing memory when user clicks cancel.
        private void RestoreChanges()
        {
            JalvaTroApp app = JalvaTroApp.GetSettingGUIApp();
            if (app != null)
                app.RestoreChagnes();

        }

        /// <summary>
        /// Asks the user only when both flags are true. Answering No cancels the reset. A missing
        /// app object also stops it before the RESET_SETTINGS hint.
        /// </summary>
        private void ResetSettings()
        {
            if (m_bIsPressedX && m_bShowMessageBox)
            {
                // Prompt user to save changes
                MessageBoxResult mbResult = MessageBox.Show(JalvaTro.Properties.Resources.CLOSE_MESSAGE, JalvaTro.Properties.Resources.SAVE_CHANGES,
                MessageBoxButton.YesNo);
                if (mbResult == MessageBoxResult.No)
                {
                    return;
                }
            }
            if (JalvaTroApp.GetSettingGUIApp() == null)
                return;
            JalvaTroApp.GetSettingGUIApp().InvokeCallBack(
                new Hint(HintType.RESET_SETTINGS), new object[] { });
        }

        #region Refresh TEsting
        /// <summary>
        /// These Loaded handlers each ask the view model to rebuild one tree node whenever their
        /// element loads. All four return quietly if the DataContext is not a SettingsWindowVM.
        /// </summary>
        private void MillTreeViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            SettingsWindowVM dataContext = DataContext as SettingsWindowVM;
            if (dataContext == null)
                return;
            dataContext.RefreshMillTreeNode();
        }

        private void OnTubingModuleTabLoaded(object sender, RoutedEventArgs e)
        {
            SettingsWindowVM dataContext = DataContext as SettingsWindowVM;
            if (dataContext == null)
                return;
            dataContext.RefreshTubingTreeNode();
        }

        private void OnCablingModuleTabLoaded(object sender, RoutedEventArgs e)
        {
            SettingsWindowVM dataContext = DataContext as SettingsWindowVM;
            if (dataContext == null)
                return;
            dataContext.RefreshCablingTreeNode();
        }

        private void OnCompositeModuleTabLoaded(object sender, RoutedEventArgs e)
        {
            SettingsWindowVM dataContext = DataContext as SettingsWindowVM;
            if (dataContext == null)
                return;
            dataContext.RefreshCompositeTreeNode();
        }
        #endregion //TEsting
    }

}
