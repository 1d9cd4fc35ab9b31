/*
 * Shows a DevExpress message box after filling in the company and product placeholders from
 * MyRegistry and optionally appending the caller's file, function and line. It can then append the
 * same text to the log file named by LogFileName.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevExpress.XtraEditors;

namespace JalviNor
{
    public static class MyMessageBox
    {
        public static string Message { get; set; }
        public static string LogFileName { get; set; }

        public static void MessageBox(
            string setMessage,
            string setTitle = "",
            bool setWriteLog = false,
            string setProgramFile = "",
            string setProgramFunction = "",
            int setProgramLine = 0,
                    MessageBoxButtons setButton = MessageBoxButtons.OK,
                    MessageBoxIcon setIcon = MessageBoxIcon.Asterisk
            )
        {
            // setMessage must not be null, since Replace is called on it directly.
            setMessage = setMessage.Replace("_COMPANY_NAME_", MyRegistry.CompanyName);
            setMessage = setMessage.Replace("_PRODUCT_NAME_", MyRegistry.ProductName);

            if (!string.IsNullOrEmpty(setProgramFile)
                && !string.IsNullOrEmpty(setProgramFunction)
                && setProgramLine > 0)
            {
                setMessage = $"{setMessage}\r\n file:{setProgramFile} function:{setProgramFunction} line:{setProgramLine}";
            }

            if (!string.IsNullOrEmpty(setProgramFile)
                && !string.IsNullOrEmpty(setProgramFunction) && setProgramLine == 0)
            {
                setMessage = setMessage + "\r\nfile:" + setProgramFile + " function:" + setProgramFunction;
            }

            if (!string.IsNullOrEmpty(setProgramFile) && string.IsNullOrEmpty(setProgramFunction)
                && setProgramLine == 0)
            {
                setMessage = setMessage + "\r\nfile:" + setProgramFile;
            }

            XtraMessageBox.Show(setMessage, setTitle, setButton, setIcon);

            if (setWriteLog)
            {
                // Written after the modal box closes, using the full text including the location.
                // An empty LogFileName makes LogFile.Write use its default file.
                LogFile.Write(setMessage, LogFileName);
            }
        }

    }
}
