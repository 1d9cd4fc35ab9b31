/*
 * Renders a string property as a FlowDocument and turns web addresses and backslash paths in it
 * into clickable hyperlinks. Setting CustomText rebuilds the document through GetCustomDocument.
 * Plain text becomes one paragraph. Text starting with "Custom Message:" is split into lines, and
 * its second line is scanned word by word for links, with quoted runs of words joined back into
 * one link. Clicking a link flags the document's data and starts the target with Process.Start,
 * showing a warning box if that fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;
using GuiFramework;
using GUI.ViewModels;
namespace GUI.View
{
    public class CustomRichTextBox : RichTextBox
    {
        /// <summary>
        /// Identifies the document whose data is flagged when a link is clicked.
        /// </summary>
        public static readonly DependencyProperty DocIDProperty =
            DependencyProperty.Register("DocID", typeof(nuint), typeof(CustomRichTextBox), new PropertyMetadata());

        public nuint DocID
        {
            get { return (nuint)GetValue(DocIDProperty); }
            set { SetValue(DocIDProperty, value); }
        }

        /// <summary>
        /// Every change rebuilds Document. The validate callback rejects null, so GetCustomDocument
        /// always receives a string, which is empty by default.
        /// </summary>
        public static readonly DependencyProperty CustomTextProperty = DependencyProperty.Register("CustomText", typeof(string), typeof(CustomRichTextBox), new PropertyMetadata(string.Empty, new PropertyChangedCallback(CustomTextChangedCallback)), new ValidateValueCallback(CustomTextValidateCallback));

        private static void CustomTextChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as CustomRichTextBox).Document = (obj as CustomRichTextBox).GetCustomDocument(e.NewValue as string);
        }

        private static bool CustomTextValidateCallback(object value)
        {
            return value != null;
        }

        public string CustomText
        {
            get { return (string)GetValue(CustomTextProperty); }
            set { SetValue(CustomTextProperty, value); }
        }

        public CustomRichTextBox()
        {
        }

        private FlowDocument GetCustomDocument(string Text)
        {
            FlowDocument flowDocument = new FlowDocument();
            Paragraph paragraph = new Paragraph();
            paragraph.Margin = new Thickness(0);

            // Text without the marker prefix is shown as it is, with no link detection.
            if(!Text.StartsWith("Custom Message:"))
            {
                paragraph.Inlines.Add(Text);
                flowDocument.Blocks.Add(paragraph);
                return flowDocument;
            }
            
        string str_URL = null;
        bool blnIsWWW = false;
        List<string> ListText = new List<string>();
        List<string> NewListText = new List<string>();

            foreach (string msgText in Text.Split('\n').ToList()) NewListText.Add(msgText);

            for (int x=0; x < NewListText.Count(); x++)
            {
                // Only the second line, index 1, is scanned for links; every other line is copied
                // with its split-off newline restored.
                if(x != 1)
                {
                    paragraph.Inlines.Add(NewListText[x] + "\n");
                    continue;
                }

                ListText.Clear();
                foreach (string chkText in NewListText[x].Split(' ').ToList()) ListText.Add(chkText);

                // str_URL collects a quoted run across words. blnIsWWW keeps collecting even when
                // the run began with a bare quote and str_URL is still empty.
                for (int count = 0; count < ListText.Count(); count++)
                {
                    string compareString = ListText[count];

                    if (compareString.StartsWith("\"", true, null) && compareString.EndsWith("\"", true, null) && str_URL == null && compareString.Length >= 2)
                    {
                        str_URL = compareString.Remove(0, 1);
                        compareString = str_URL.Remove(str_URL.Length - 1);
                    }
                    else if (compareString.StartsWith("\"", true, null) && str_URL == null)
                    {
                        // A word that opens a quote starts a run. The loop continues to the next
                        // word unless this is the last word, which is then used on its own.
                        str_URL = compareString.Remove(0, 1);
                        blnIsWWW = true;
                        if (!str_URL.Contains("\""))
                        {
                            if (count == ListText.Count() - 1)
                            {
                                compareString = str_URL;
                            }
                            else
                                continue;
                        }
                    }
                    else if (!string.IsNullOrEmpty(str_URL) || blnIsWWW)
                    {
                        // Inside a run, a word ending in a quote or the last word of the line
                        // closes it. The words are joined with single spaces and the closing quote
                        // is dropped.
                        if (compareString.EndsWith("\"") || count == ListText.Count() - 1)
                        {
                            if (compareString.EndsWith("\""))
                            {
                                str_URL += " ";
                                str_URL += compareString.Remove(compareString.Length - 1);
                            }
                            else
                            {
                                str_URL += " ";
                                str_URL += compareString;
                            }
                            compareString = str_URL;
                        }
                        else
                        {
                            str_URL += " ";
                            str_URL += compareString;
                            continue;
                        }
                    }

                    if (compareString.Trim().StartsWith("www.") || compareString.Trim().StartsWith("http:") || compareString.Trim().StartsWith("https:") || compareString.Trim().StartsWith("\\"))
                    {
                        try
                        {
                            if (compareString.EndsWith("\"")) compareString = compareString.Remove(compareString.Length - 1);

                            Hyperlink hyperLink = new Hyperlink();
                            hyperLink.IsEnabled = true;
                            hyperLink.Inlines.Add(compareString.Trim());
                            // Building the Uri can throw for malformed text; the catch then shows
                            // the word as plain text.
                            hyperLink.NavigateUri = new Uri(GetUrl(compareString), System.UriKind.RelativeOrAbsolute);
                            hyperLink.RequestNavigate += OnRequestNavigate;
                            paragraph.Inlines.Add(hyperLink);
                        }
                        catch (Exception ex)
                        {
                            paragraph.Inlines.Add(compareString);
                        }
                    }
                    else
                    {
                        paragraph.Inlines.Add(compareString);
                    }

                    str_URL = null;
                    blnIsWWW = false;
                    // Each word, link or not, is followed by one space, so the line ends with a
                    // space before its newline.
                    paragraph.Inlines.Add(" ");
                }

                paragraph.Inlines.Add("\n");
            }

            flowDocument.Blocks.Add(paragraph);
            return flowDocument;
        }

        /// <summary>
        /// Returns the trimmed key unchanged, so the link target equals the displayed text.
        /// </summary>
        private static string GetUrl(string key)
        {
            return String.Format("{0}", key.Trim());
        }

        void OnRequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                DocumentDataManager docData = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                docData.IsCustomMsgHyperlinkClicked = true;

                if (e.Uri.OriginalString.Trim().StartsWith("www."))
                    Process.Start(new ProcessStartInfo("http://" + e.Uri.OriginalString));
                else
                    Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            }
            catch (System.Exception ex)
            {
                // A failure is shown as a warning box only when the active document has a widget
                // manager; otherwise it is dropped.
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetActiveDocument().GetWidgetManager();
                if (widgetManager != null)
                {
                    Window mainWindow = widgetManager?.AppMainWindow;
                    System.Windows.MessageBox.Show(ex.Message, Properties.Resources.MainWindowTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                }
            }
            // Marks the navigation as handled so the framework does not also try to navigate.
            e.Handled = true;
        }
    }
}
