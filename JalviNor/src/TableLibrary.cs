/*
 * WriteToLog returns true without using any of its arguments.
 */
using System.Windows.Forms;

namespace JalviNor
{
    public class TableLibrary
    {
        public bool WriteToLog(int databaseCode, string itemChanged, string loginName, string note)
        {
            return true;
        }
    }
}
