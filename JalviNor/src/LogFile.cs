/*
 * Appends text lines to log files and deletes them. When no folder or name is given, it uses the
 * log folder from MyRegistry and the file name OrderManagement.log. WriteDebug and WriteLogToPath
 * both end in Write, which splits any given path back into folder and name before applying those
 * defaults. Failures are reported through ErrorCatch rather than thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace JalviNor
{
    public static class LogFile
    {
        /// <summary>
        ///     寫入檔案
        ///     <para>20210511 改增setFile參數，讓錯誤訊息能寫入各個程式暫存路徑內，改善開啓權限</para>
        /// </summary>
        /// <param name="setMessage"></param>
        /// <param name="setFile">「**.log」, 如果沒指定檔名路徑, 則使用「各個程式暫存路徑」</param>
        public static void Write(string setMessage, string setFile = "")
        {
            string logPath = MyRegistry.GetPathLog(false);
            string logFile = "OrderManagement.log";

            if (!string.IsNullOrEmpty(setFile))
            {
                // A bare file name, such as the one WriteDebug passes, yields an empty folder
                // here, so the line lands in the default log folder.
                logPath = Path.GetDirectoryName(setFile);
                logFile = Path.GetFileName(setFile);
                // 防止預期之外狀況，Path 和 FileName為空
                if (string.IsNullOrEmpty(logPath))
                {
                    logPath = MyRegistry.GetPathLog(false);
                }

                if (string.IsNullOrEmpty(logFile))
                {
                    logFile = "OrderManagement.log";
                }
            }

            var pathFile = Path.Combine(logPath, logFile);
            // A missing folder only triggers a notice; the write is still attempted, and its
            // failure is then caught below.
            if (!Directory.Exists(logPath))
            {
                var newResult = DevComponents.DotNetBar.MessageBoxEx.Show("產生Log Error", "錯誤訊息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            try
            {
                // Opens in append mode, creating the file if it does not exist; the using block
                // closes the file after each line.
                using (var writer = new StreamWriter(pathFile, true))
                {
                    writer.WriteLine(setMessage);
                }
            }
            catch (IOException e)
            {
                ErrorCatch.ShowErrorMessage("Reason-Log寫入", "Log寫入IO錯誤", e.Message);
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("Reason-Log寫入", "Log寫入IO錯誤", e.Message);
            }
        }

        /// <summary>
        /// Returns true on every path, including when the delete raised an exception that was
        /// reported.
        /// </summary>
        public static bool Delete(string setLogPathFile)
        {
            // 比對setLogPathFile有無裡面有無路徑
            var logPath = Path.GetDirectoryName(setLogPathFile);
            var logFile = Path.GetFileName(setLogPathFile);
            // 防止預期之外狀況，Path 和 FileName為空
            if (string.IsNullOrEmpty(logPath))
            {
                logPath = MyRegistry.GetPathLog(false);
            }

            if (string.IsNullOrEmpty(logFile))
            {
                logFile = "OrderManagement.log";
            }

            // path不存在時提示
            if (!Directory.Exists(logPath))
            {
                ErrorCatch.ShowMessageBox("產生Log Error", "錯誤訊息", MessageBoxIcon.Asterisk);
            }

            var pathFile = Path.Combine(logPath, logFile);

            // Delete the file
            try
            {
                // File.Delete does nothing when the file is absent, but throws
                // DirectoryNotFoundException when the folder is missing; that case is only written
                // to the console.
                File.Delete(pathFile);
            }
            catch (DirectoryNotFoundException ex)
            {
                Console.WriteLine(ex.Message);
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("Reason-Log寫入", "Log錯誤", e.Message);
            }

            return true;
        }

        public static void WriteDebug(string setMessage)
        {
            var logFile = "OrderManagement_Debug.log";
            Write(setMessage, logFile);
        }

        /// <summary>
        /// Write splits the combined path apart again, so an empty pathLog falls back to the
        /// default folder.
        /// </summary>
        public static void WriteLogToPath(string pathLog, string fileName, string writeText)
        {
            var pathFile = Path.Combine(pathLog, fileName);
            Write(writeText, pathFile);
        }
    }
}
