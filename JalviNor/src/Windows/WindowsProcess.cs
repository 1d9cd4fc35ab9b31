/*
 * Finds running processes with a given name that belong to the current user and returns their ids
 * with trimmed window titles. Ownership is checked through WMI only when the terminal-server flag
 * is set; otherwise every process with that name counts as the user's.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;

namespace JalviNor.Windows
{
public class WindowsProcess
{
public WindowsProcess()
{
}

public void GetProcessId(string setProcessName, out List<int> outProcessIdList, out List<string> outWindowsTitleList)
{
  outProcessIdList = new List<int>();
  outWindowsTitleList = new List<string>();
  var newLogin = Environment.UserName;
  var checkTerminalServer = MyRegistry.DatabaseTerminalServer;
  if (string.IsNullOrEmpty(setProcessName))
  {
    return;
  }

  var nowProcessList = Process.GetProcessesByName(setProcessName);
  foreach (var process in nowProcessList)
  {
    var processId = process.Id;
    // An exception here, including one rethrown by the owner lookup, skips just this process.
    try
    {
      var processLogin = newLogin;
      if (checkTerminalServer)
      {
        GetProcessOwnerByProcessId(processId, out processLogin, out var _);
      }

      if (newLogin == processLogin)
      {
        // Passes the title length minus the name length minus 3 to StringFunctions.Left, so a
        // 14-character title with a 3-character name gives 8.
        var trueMain = StringFunctions.Left(process.MainWindowTitle,
          process.MainWindowTitle.Length - setProcessName.Length - 3);
        outProcessIdList.Add(process.Id);
        outWindowsTitleList.Add(trueMain);
      }
    }
    catch (Exception)
    {
    }
  }
}

/// <summary>
/// The GetOwner method fills the two-element array with user and domain. Unless exactly one process
/// matches, both outputs stay empty.
/// </summary>
private static void GetProcessOwnerByProcessId(int setProcessId, out string outUser, out string outDomain)
{
  outUser = "";
  outDomain = "";
  try
  {
    var searcher = new ManagementObjectSearcher(
      $"SELECT * from Win32_Process WHERE ProcessId = '{setProcessId}'");
    if (searcher.Get().Count != 1)
    {
      return;
    }

    var managementObject = searcher.Get().Cast<ManagementObject>().First();
    var argList = new object[2];
    var owner = managementObject.InvokeMethod("GetOwner", argList);
    if (outUser != null)
    {
      outUser = argList[0].ToString();
    }

    if (outDomain != null)
    {
      outDomain = argList[1].ToString();
    }
  }
  catch (Exception)
  {
    throw;
  }
}
}
}
