/*
 * Keeps an observable list of hardware rows, padded with blank rows, and compares it with a
 * supplied list to sort rows into edited, deleted and newly added groups. Rows on the two sides
 * are matched by hardware name, trimmed and compared without regard to case. GetLastFilledRowIndex
 * limits the new-row scan so that trailing blank rows are ignored. The class also checks
 * numeric-looking text and whether the current Windows user is in the Administrators role.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace VelnoRia
{
    public class VelnoRiaVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The pattern has no anchors, so IsMatch succeeds when the text contains at least one
        /// digit or dot anywhere in it.
        /// </summary>
        private readonly Regex regexForDouble = new Regex("[0-9.]+");
        /// <summary>
        /// Number of blank rows that AddEmptyRows appends on each call.
        /// </summary>
        private int MAX_LIST_ITEMS = 120;

        public VelnoRiaVM()
        {
            HardwareDBDataList = new ObservableCollection<HardwareDBData>();
        }

        internal void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public ObservableCollection<HardwareDBData> HardwareDBDataList { get; set; }

        /// <summary>
        /// Scans from the end and returns the index of the last row where any of the eleven text
        /// fields, Remark included, is not blank. Example: with three rows where only row 0 has a
        /// name, it returns 0. It returns -1 for an empty list or when every row is blank.
        /// </summary>
        public int GetLastFilledRowIndex()
        {
            for (int count = HardwareDBDataList.Count - 1; count >= 0; count--)
            {
                var item = HardwareDBDataList[count];

                if (!(string.IsNullOrWhiteSpace(item.HardwareName) && string.IsNullOrWhiteSpace(item.HardwareType) && string.IsNullOrWhiteSpace(item.HeadType)
                    && string.IsNullOrWhiteSpace(item.ThreadType) && string.IsNullOrWhiteSpace(item.HThread) && string.IsNullOrWhiteSpace(item.Diameter)
                    && string.IsNullOrWhiteSpace(item.HWLength) && string.IsNullOrWhiteSpace(item.HWMaterial) && string.IsNullOrWhiteSpace(item.PreferredStatus)
                    && string.IsNullOrWhiteSpace(item.PreferredHardware)) || !string.IsNullOrWhiteSpace(item.Remark))
                {
                    return count;
                }
            }

            return -1;
        }

        /// <summary>
        /// Supplied rows with no name are skipped. A supplied row with no name match in the view's
        /// list goes to the deleted list. When a view row matches by name and any field differs,
        /// that view row goes to the edited list. Fields are compared with the string != operator,
        /// which is ordinal and case-sensitive.
        /// </summary>
        public void GetEditedDeletedFastenerList(List<HardwareDBData> iHardwareList, ref List<HardwareDBData> iEditedFastenerList, ref List<HardwareDBData> iDeletedFastenerList)
        {
            foreach (var db in iHardwareList)
            {
                bool SkipThisIndex = false;
                if (String.IsNullOrEmpty(db.HardwareName))
                {
                    continue;
                }

                foreach (var item in this.HardwareDBDataList)
                {
                    if (item.HardwareName.Trim().Equals(db.HardwareName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        SkipThisIndex = true;
                        if ((item.HardwareType != db.HardwareType) ||
                            (item.HeadType != db.HeadType) ||
                            (item.ThreadType != db.ThreadType) ||
                            (item.HThread != db.HThread) ||
                            (item.Diameter != db.Diameter) ||
                            (item.HWLength != db.HWLength) ||
                            (item.HWMaterial != db.HWMaterial) ||
                            (item.PreferredStatus != db.PreferredStatus) ||
                            (item.PreferredHardware != db.PreferredHardware) ||
                            (item.Remark != db.Remark)
                            )
                        {
                            iEditedFastenerList.Add(item);
                            // The break happens only after a differing match is added, so a
                            // matching row with equal fields lets the search carry on.
                            break;
                        }
                    }
                }
                if (!SkipThisIndex)
                {
                    iDeletedFastenerList.Add(db);
                }
            }
        }

        /// <summary>
        /// Only view rows up to the last filled row are checked, and rows without a name are
        /// skipped. A row is added when no supplied row has the same trimmed name, ignoring case.
        /// </summary>
        public void GetNewlyAddedFastenerList(List<HardwareDBData> iHardwareList, ref List<HardwareDBData> iNewlyAddedFastenerList)
        {
            int rowIndex = GetLastFilledRowIndex();

            // When GetLastFilledRowIndex returns -1, the loop bound is 0 and nothing is added.
            for (int i = 0; i < rowIndex + 1; i++)
            {

                var item = HardwareDBDataList[i];

                if (String.IsNullOrEmpty(item.HardwareName))
                {
                    continue;
                }

                bool NewlyAdded = false;
                foreach (var db in iHardwareList)
                {
                    if (item.HardwareName.Trim().Equals(db.HardwareName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        NewlyAdded = true;
                        break;
                    }
                }
                if (!NewlyAdded)
                {
                    iNewlyAddedFastenerList.Add(item);
                }
            }
        }

        public bool IsValidDouble(string text)
        {
            return regexForDouble.IsMatch(text);
        }

        public void AddEmptyRows()
        {
            for (int j = 0; j < MAX_LIST_ITEMS; j++)
                HardwareDBDataList.Add(new HardwareDBData());
        }

        /// <summary>
        /// Any exception while reading the current Windows identity makes the method return false
        /// instead of passing the exception on.
        /// </summary>
        public bool IsAdminRightsAvailable()
        {
            try
            {
                using (var identity = System.Security.Principal.WindowsIdentity.GetCurrent())
                {
                    var principal = new System.Security.Principal.WindowsPrincipal(identity);
                    return principal.IsInRole(WindowsBuiltInRole.Administrator);
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
