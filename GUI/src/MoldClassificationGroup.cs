using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GUI
{
    /// <summary>
    /// A named group of mold-classification faces under one side action; shown as an editable node of
    /// the EditMoldClassification tree, whose renames raise GroupNameChanged.
    /// </summary>
    public class MoldClassificationGroup : INotifyPropertyChanged
    {
        private string groupName;
        private bool isSelected;
        private bool isTextBlockEditInProgess;

        public MoldClassificationGroup(string name, int sideActionIndex, List<Entity> entities)
        {
            groupName = name;
            SideActionIndex = sideActionIndex;
            Entities = entities ?? new List<Entity>();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler GroupNameChanged;

        public List<Entity> Entities { get; private set; }
        public int SideActionIndex { get; set; }
        public int GroupIndex { get; set; }
        public bool IsEscapePressed { get; set; }

        public string GroupName
        {
            get { return groupName; }
            set
            {
                if (groupName == value)
                    return;
                groupName = value;
                NotifyPropertyChanged("GroupName");
                GroupNameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyPropertyChanged("IsSelected"); }
        }

        public bool IsTextBlockEditInProgess
        {
            get { return isTextBlockEditInProgess; }
            set { isTextBlockEditInProgess = value; NotifyPropertyChanged("IsTextBlockEditInProgess"); }
        }

        private void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
