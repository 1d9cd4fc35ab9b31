/*
 * Holds the file entries offered for automatic import, the chosen entry, its index and whether the
 * OK button is enabled, raising PropertyChanged on each change so bound views refresh. The
 * selected index drives the OK state: setting SelectedIndex to -1 turns it off and any other value
 * turns it on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GUI.ViewModels
{
    public class AutoImportVM:INotifyPropertyChanged
    {
        private List<FileInformation> filesData;
        private FileInformation selectedFileData;
        private int selectedIndex;
         private bool isOKBtnEnable;

        public AutoImportVM()
        {
            if (filesData != null && filesData.Count > 0)
            {
                selectedFileData = filesData[0];
                selectedIndex = 0;
                isOKBtnEnable = true;
            }
        }

        public nuint DocID { get; internal set; }

        public List<FileInformation> FilesData
        {
            get
            {
                return filesData;
            }
            set
            {
                filesData = value;
                OnPropertyChanged("FilesData"); 
            }
        }

        public FileInformation SelectedFileData
        {
            get
            {
                return selectedFileData;
            }
            set
            {
                selectedFileData = value;
                OnPropertyChanged("SelectedFileData"); 
            }
        }

        /// <summary>
        /// Index of the chosen entry in FilesData; -1 means nothing is chosen.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                // Only -1 disables OK; any other value enables it, with no range check against
                // FilesData (for example, 5 with three files still enables OK).
                if (selectedIndex == -1)
                    IsOKBtnEnable = false;
                else
                    IsOKBtnEnable = true;
                // IsOKBtnEnable has already raised its own notification, so listeners see the
                // button state change before the index change.
                OnPropertyChanged("SelectedIndex");
            }
        }

        public bool IsOKBtnEnable
        {
            get
            {
                return isOKBtnEnable;
            }
            set
            {
                isOKBtnEnable = value;
                OnPropertyChanged("IsOKBtnEnable");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so the check makes notifying a no-op
            // instead of a null dereference.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
         }
    }
}
