/*
 * Holds a list of entities and a selected index for data binding, raising PropertyChanged whenever
 * either property is assigned so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace GUI.ViewModels
{
    public class EntityListVM : INotifyPropertyChanged
    {
        private List<Entity> enitityList;
        private int entityIndex;
        /// <summary>
        /// Settable only inside the assembly and raises no change notification.
        /// </summary>
        public nuint DocID { get;internal set; }
        public List<Entity> EnitityList
        {
            get { return enitityList; }
            // Only replacing the whole list notifies; adding to or removing from it does not.
            set { enitityList = value; OnPropertyChanged("EnitityList"); }
        }
        public int EntityIndex { get { return entityIndex; } set { entityIndex = value; OnPropertyChanged("EntityIndex"); } }
        public EntityListVM()
        {
            // Starts at -1, meaning no entity is selected.
            entityIndex = -1;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // The event is null when nothing has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
