/*
 * Shows and logs user messages through XtraMessageBox, replacing the [CompanyName] and
 * [ProductName] tokens with values from MyRegistry. Message details are kept in static properties
 * that SetMessage and the ShowMessage and ShowErrorMessage overloads fill. The parameterless
 * ShowMessage builds the final text from whatever they hold, displays it and writes it to the log.
 * This state is shared by every caller, so one fill-and-show must finish before another message is
 * set. The ShowMessageBox methods bypass that state and display their text directly.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace JalviNor
{
    public static class ErrorCatch
    {
        /// <summary>
        /// These codes are the Type values that ShowMessage maps to icons.
        /// </summary>
        public const int ErrorType_Error = 1;
        public const int ErrorType_Exclamation = 2;
        public const int ErrorType_Information = 3;
        public const int ErrorType_Question = 4;

        /// <summary>
        /// Its single member reuses the error code 1.
        /// </summary>
        public enum ErrorModeEnum { MessageError = ErrorType_Error }

        public const string CaptionDatabase = "CaptionDatabase";
        public const string CaptionFillArray = "CaptionFillArray";
        public const string CaptionFillTree = "CaptionFillTree";

        /// <summary>Where the exception was thrown, as "file:line" of its first stack frame with a line.</summary>
        public static string GetErrorLineNumber(Exception ex)
        {
            // Passing true requests file and line information. GetFrames can return null, and the
            // empty array keeps the loop valid in that case.
            foreach (var frame in new System.Diagnostics.StackTrace(ex, true).GetFrames() ?? new System.Diagnostics.StackFrame[0])
            {
                if (frame.GetFileLineNumber() > 0)
                    return System.IO.Path.GetFileName(frame.GetFileName()) + ":" + frame.GetFileLineNumber();
            }
            // Without line information, the name of the method that threw is returned, or an empty
            // string if that is unknown.
            return ex.TargetSite?.Name ?? string.Empty;
        }

        public static int Type { get; set; }
        public static string Caption { get; set; }
        public static string FileName { get; set; }
        public static string Function { get; set; }
        public static string Message { get; set; }
        public static string LogFileName { get; set; }

        /// <summary>
        /// Stores the message without displaying it and writes it to the log at once. A later
        /// ShowMessage() displays it and logs it again with file and function appended.
        /// </summary>
        public static void SetMessage(int setType, string setCaption, string setMessage, string setFileName, string setFunction, string setLogFileName = "")
        {
            setMessage = setMessage.Replace("[CompanyName]", MyRegistry.CompanyName);
            setMessage = setMessage.Replace("[ProductName]", MyRegistry.ProductName);

            Type = setType;
            Caption = setCaption;
            Message = setMessage;
            FileName = setFileName;
            Function = setFunction;
            LogFileName = setLogFileName;
            LogFile.Write(setMessage, LogFileName);
        }

        public static void ShowMessage(IWin32Window window = null)
        {
            Message = Message.Replace("[CompanyName]", MyRegistry.CompanyName);
            Message = Message.Replace("[ProductName]", MyRegistry.ProductName);

            // The check comes after the replacements, so an empty message is neither shown nor
            // logged.
            if (string.IsNullOrEmpty(Message)) { return; }

            string showMessage;
            // Example: Message "Save failed", FileName "A.cs" and an empty Function give "Save
            // failed", a blank line, "Code File: A.cs", then "Function: " with nothing after it.
            if (!string.IsNullOrEmpty(FileName) || !string.IsNullOrEmpty(Function))
            {
                showMessage = Message + Environment.NewLine + Environment.NewLine + "Code File: " + FileName + Environment.NewLine + "Function: " + Function + Environment.NewLine;
            }
            else
            {
                showMessage = Message ?? "";
            }

            // Type values 1 to 4 choose Error, Exclamation, Information or Question; any other
            // value leaves no icon.
            MessageBoxIcon icon = MessageBoxIcon.None;
            switch (Type)
            {
                case ErrorType_Error:
                    icon = MessageBoxIcon.Error;
                    break;

                case ErrorType_Exclamation:
                    icon = MessageBoxIcon.Exclamation;
                    break;

                case ErrorType_Information:
                    icon = MessageBoxIcon.Information;
                    break;

                case ErrorType_Question:
                    icon = MessageBoxIcon.Question;
                    break;
            }

            ShowMessageBox(showMessage, Caption, icon);
            LogFile.Write(showMessage, LogFileName);
        }

        /// <summary>
        /// Sets every field from the arguments, then shows through the parameterless overload, so
        /// the text is logged to setLogFileName.
        /// </summary>
        public static void ShowMessage(int setType, string setCaption, string setMessage, string setFileName, string setFunction, string setLogFileName = "")
        {
            if (string.IsNullOrEmpty(Message)) { Message = string.Empty; }

            Message = Message.Replace("[CompanyName]", MyRegistry.CompanyName);
            Message = Message.Replace("[ProductName]", MyRegistry.ProductName);

            Type = setType;
            Caption = setCaption;
            Message = setMessage;
            FileName = setFileName;
            Function = setFunction;
            LogFileName = setLogFileName;
            ShowMessage(null);
        }

        public static void ShowErrorMessage(string setFileName, string setFunction, string setMessage)
        {
            setMessage = setMessage.Replace("[CompanyName]", MyRegistry.CompanyName);
            setMessage = setMessage.Replace("[ProductName]", MyRegistry.ProductName);

            // Type 1 is ErrorType_Error. The empty log file name is passed to LogFile.Write as it
            // is.
            Type = 1;
            Caption = "Error Alert";
            Message = setMessage;
            FileName = setFileName;
            Function = setFunction;
            LogFileName = string.Empty;

            ShowMessage();
        }

        public static void ShowErrorMessage(string setFileName, string setFunction, string setMessage, string setPathLog, string setFileLog)
        {
            Type = ErrorType_Error;
            Caption = "Error Alert";
            Message = setMessage;
            FileName = setFileName;
            Function = setFunction;
            // The log file is the given folder combined with the file name. The tokens in the
            // message are still replaced inside ShowMessage.
            LogFileName = System.IO.Path.Combine(setPathLog, setFileLog);
            ShowMessage();
        }

        public static void ShowMessageBox(string setText, string setCaption = "", MessageBoxIcon setIcon = MessageBoxIcon.Asterisk)
        {
            setText = setText.Replace("[CompanyName]", MyRegistry.CompanyName);
            setText = setText.Replace("[ProductName]", MyRegistry.ProductName);

            // Only an OK button is offered, so nothing is returned to the caller.
            DialogResult result = XtraMessageBox.Show(setText, setCaption, MessageBoxButtons.OK, setIcon);
        }

        public static bool ShowMessageBoxYesNo(string setText, string caption, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            setText = setText.Replace("[CompanyName]", MyRegistry.CompanyName);
            setText = setText.Replace("[ProductName]", MyRegistry.ProductName);

            // Returns true only for Yes; any other result counts as No.
            if (XtraMessageBox.Show(setText, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton) == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        public static DialogResult ShowMessageBoxYesNoCancel(string setText, string caption, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            setText = setText.Replace("[CompanyName]", MyRegistry.CompanyName);
            setText = setText.Replace("[ProductName]", MyRegistry.ProductName);

            // The caller gets the raw DialogResult, which tells Yes, No and Cancel apart.
            return XtraMessageBox.Show(setText, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, defaultButton);
        }

        public static void ShowMessageBox(IWin32Window window, string setText, string caption = "", MessageBoxIcon icon = MessageBoxIcon.Asterisk)
        {
            setText = setText.Replace("[CompanyName]", MyRegistry.CompanyName);
            setText = setText.Replace("[ProductName]", MyRegistry.ProductName);

            // The owner window keeps the box tied to that form.
            DialogResult result = XtraMessageBox.Show(window, setText, caption, MessageBoxButtons.OK, icon);
        }
    }
}
