/*
 * Checks whether the document's configured DFX server answers on a TCP port, and tests whether a
 * folder accepts new files. CheckServerAvailabel reads the server address from the document's data
 * model and passes it to IsHostAndPortAccessible. When that check fails, or the address is empty,
 * it posts an error to the document's status bar. IsFolderHasWritePermission stands alone and uses
 * no shared state.
 */
using GuiFramework;
using GUI.Properties;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.IO;

namespace GUI.HelperClasses
{
    public static class DFXServerHelper
    {
        /// <summary>
        /// Returns true only when the data model exists, its address is non-empty and a connection
        /// to it completes. The unreachable case and the empty-address case post the same
        /// status-bar error, while a missing data model returns false without any message.
        /// </summary>
        public static bool CheckServerAvailabel(nuint inDocID)
        {
            GuiDataModel theDocModel = GUIApp.GetGuiAppInstance().GetDataModel(inDocID) as GuiDataModel;
            if (theDocModel != null)
            {
                string dfxServerPath = theDocModel.GetDFXServerAddress();
                if (string.Empty != dfxServerPath)
                {
                    if (IsHostAndPortAccessible(dfxServerPath))
                    {
                        return true;
                    }
                    else
                    {
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(inDocID, Resources.MsgSeverWrongConfigured, (int)RefDefinitions.StatusMsgType.Error);
                        return false;
                    }
                }
                else
                {
                    // Inform the user if the server address isn't configured
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(inDocID, Resources.MsgSeverWrongConfigured, (int)RefDefinitions.StatusMsgType.Error);
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Probes write access by creating a randomly named file that is deleted when the stream
        /// closes. Any exception, such as a missing folder or denied access, yields false.
        /// </summary>
        public static bool IsFolderHasWritePermission(string serverDir)
        {
            try
            {
                using (var fileStream = File.Create(
                    Path.Combine(
                        serverDir,
                        Path.GetRandomFileName()),
                    1,
                    FileOptions.DeleteOnClose))
                { }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Expects "port@host" with exactly one '@' and only letters, digits, dots and hyphens. For
        /// example, "8080@srv-01" gives port 8080 and host "srv-01", while a colon, underscore or
        /// space fails the pattern and returns false.
        /// </summary>
        public static bool IsHostAndPortAccessible(string hostNameandPort)
        {
            Regex r = new Regex("^[a-zA-Z0-9.@-]*$");
            if (!string.IsNullOrEmpty(hostNameandPort) && r.IsMatch(hostNameandPort) && hostNameandPort.Count(x => x == '@') == 1)
            {
                string[] s;
                int port;
                string host; s = hostNameandPort.Split(new char[] { '@' }, 2);
                host = s[1];
                if (!int.TryParse(s[0], out port))
                    return false;

                // Wait time in milliseconds: an attempt still pending after one second returns
                // false. If the attempt failed, EndConnect throws, and that exception is caught as
                // false.
                int times = 1000;
                try
                {
                    using (TcpClient tc = new TcpClient())
                    {
                        var result = tc.BeginConnect(host, port, null, null);
                        var success = result.AsyncWaitHandle.WaitOne(times);
                        if (!success)
                            return false;
                        tc.EndConnect(result);

                        return success;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else return false;
        }
    }
}
