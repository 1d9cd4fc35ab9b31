/*
 * Provides a class whose timestamp method ignores its part, login, open/close and note arguments
 * and returns true.
 */
using DevComponents.DotNetBar;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using CalcEngine;

namespace JalviNor
{
    class TablePartAudit
    {
        public TablePartAudit()
        {
        }

        public bool SetTimeStamp(string setPartNumber, string setLoginName, bool setOpenClose, string setNote = "")
        {
            // Null or empty inputs also give true.
            return true;
        }
    }
}
