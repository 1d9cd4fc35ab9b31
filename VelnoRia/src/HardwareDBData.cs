/*
 * Holds one row of hardware data as eleven string values, each paired with an EntryType value, and
 * raises PropertyChanged whenever any of the twenty-two properties is set so that bound views can
 * refresh. Every setter first stores the value in its private backing field and then calls
 * OnPropertyChanged with its own property name, so a handler that reads the property back sees the
 * new value. The setters do not compare old and new values, so assigning an unchanged value still
 * raises the event. A new instance starts with every string empty and every entry type set to
 * EntryType.None.
 */
using System.ComponentModel;

namespace VelnoRia
{
    /// <summary>
    /// Represents one row of hardware database data with INotifyPropertyChanged support.
    /// </summary>
    public class HardwareDBData : INotifyPropertyChanged
    {
        /// <summary>
        /// Represents one row of hardware database data.
        /// </summary>
        public HardwareDBData() 
        {
            //initialize data variables
            HardwareName = string.Empty;
            // These assignments go through the property setters, so each one calls
            // OnPropertyChanged; no handler can have subscribed before the constructor finishes,
            // so the base implementation raises nothing here.
            HardwareType = string.Empty;
            HeadType = string.Empty;
            ThreadType = string.Empty;
            HThread = string.Empty;
            Diameter = string.Empty;
            HWLength = string.Empty;
            HWMaterial = string.Empty;
            PreferredStatus = string.Empty;
            PreferredHardware = string.Empty;
            Remark= string.Empty;

            //initialized data entry type variables
            HardwareNameEntryType = EntryType.None;
            // With every entry type at None, a freshly built row reports no entry type for any
            // field until a caller sets one.
            HardwareTypeEntryType = EntryType.None;
            HeadTypeEntryType = EntryType.None;
            ThreadTypeEntryType = EntryType.None;
            HThreadEntryType = EntryType.None;
            DiameterEntryType = EntryType.None;
            HWLengthEntryType = EntryType.None;
            HWMaterialEntryType = EntryType.None;
            PreferredStatusEntryType = EntryType.None;
            PreferredHardwareEntryType = EntryType.None;
            RemarkEntryType = EntryType.None;

        }

        // Private backing fields for properties
        private string _hardwareName;
        private string _hardwareType;
        private string _headType;
        private string _threadType;
        /// <summary>
        /// _thread backs HThread, and _length and _material below back HWLength and HWMaterial; the
        /// field names drop the prefixes the properties carry, so follow the property when tracing
        /// a value.
        /// </summary>
        private string _thread;
        private string _diameter;
        private string _length;
        private string _material;
        private string _preferredStatus;
        private string _preferredHardware;
        private string _remark;

        // Data entry types corresponding to each data value
        private EntryType _hardwareNameEntryType;
        private EntryType _hardwareTypeEntryType;
        private EntryType _headTypeEntryType;
        private EntryType _threadTypeEntryType;
        /// <summary>
        /// _threadEntryType backs HThreadEntryType, matching the _thread naming above.
        /// </summary>
        private EntryType _threadEntryType;
        private EntryType _diameterEntryType;
        private EntryType _lengthEntryType;
        private EntryType _materialEntryType;
        private EntryType _preferredStatusEntryType;
        private EntryType _preferredHardwareEntryType;
        private EntryType _remarkEntryType;

        public string HardwareName
        {
            get => _hardwareName;
            // The setter accepts any string, null included, which replaces the empty default, and
            // it notifies even when the new value equals the old one.
            set { _hardwareName = value; OnPropertyChanged(nameof(HardwareName)); }
        }

        public EntryType HardwareNameEntryType
        {
            get => _hardwareNameEntryType;
            // The entry type raises its own property name, separate from its value's, so a
            // listener tracking one field must watch both names, for example "HardwareName" and
            // "HardwareNameEntryType".
            set { _hardwareNameEntryType = value; OnPropertyChanged(nameof(HardwareNameEntryType)); }
        }

        public string HardwareType
        {
            get => _hardwareType;
            set { _hardwareType = value; OnPropertyChanged(nameof(HardwareType)); }
        }

        public EntryType HardwareTypeEntryType
        {
            get => _hardwareTypeEntryType;
            set { _hardwareTypeEntryType = value; OnPropertyChanged(nameof(HardwareTypeEntryType)); }
        }

        public string HeadType
        {
            get => _headType;
            set { _headType = value; OnPropertyChanged(nameof(HeadType)); }
        }

        public EntryType HeadTypeEntryType
        {
            get => _headTypeEntryType;
            set { _headTypeEntryType = value; OnPropertyChanged(nameof(HeadTypeEntryType)); }
        }

        public string ThreadType
        {
            get => _threadType;
            set { _threadType = value; OnPropertyChanged(nameof(ThreadType)); }
        }

        public EntryType ThreadTypeEntryType
        {
            get => _threadTypeEntryType;
            set { _threadTypeEntryType = value; OnPropertyChanged(nameof(ThreadTypeEntryType)); }
        }

        public string HThread
        {
            get => _thread;
            // nameof keeps the raised name equal to the property name "HThread" rather than the
            // field name, so bindings by property name receive it.
            set { _thread = value; OnPropertyChanged(nameof(HThread)); }
        }

        public EntryType HThreadEntryType
        {
            get => _threadEntryType;
            set { _threadEntryType = value; OnPropertyChanged(nameof(HThreadEntryType)); }
        }

        public string Diameter
        {
            get => _diameter;
            set { _diameter = value; OnPropertyChanged(nameof(Diameter)); }
        }

        public EntryType DiameterEntryType
        {
            get => _diameterEntryType;
            set { _diameterEntryType = value; OnPropertyChanged(nameof(DiameterEntryType)); }
        }

        public string HWLength
        {
            get => _length;
            // As in every setter, the field is written before the event is raised; swapping the
            // two steps would let handlers read the old length.
            set { _length = value; OnPropertyChanged(nameof(HWLength)); }
        }

        public EntryType HWLengthEntryType
        {
            get => _lengthEntryType;
            set { _lengthEntryType = value; OnPropertyChanged(nameof(HWLengthEntryType)); }
        }

        public string HWMaterial
        {
            get => _material;
            set { _material = value; OnPropertyChanged(nameof(HWMaterial)); }
        }

        public EntryType HWMaterialEntryType
        {
            get => _materialEntryType;
            set { _materialEntryType = value; OnPropertyChanged(nameof(HWMaterialEntryType)); }
        }

        public string PreferredStatus
        {
            get => _preferredStatus;
            set { _preferredStatus = value; OnPropertyChanged(nameof(PreferredStatus)); }
        }

        public EntryType PreferredStatusEntryType
        {
            get => _preferredStatusEntryType;
            set { _preferredStatusEntryType = value; OnPropertyChanged(nameof(PreferredStatusEntryType)); }
        }

        public string PreferredHardware
        {
            get => _preferredHardware;
            set { _preferredHardware = value; OnPropertyChanged(nameof(PreferredHardware)); }
        }

        public EntryType PreferredHardwareEntryType
        {
            get => _preferredHardwareEntryType;
            set { _preferredHardwareEntryType = value; OnPropertyChanged(nameof(PreferredHardwareEntryType)); }
        }

        public string Remark
        {
            get => _remark;
            set { _remark = value; OnPropertyChanged(nameof(Remark)); }
        }

        public EntryType RemarkEntryType
        {
            get => _remarkEntryType;
            // This is the last of the eleven value and entry-type pairs; a new field needs a
            // backing field, a property pair with the same setter pattern, and an initial value in
            // the constructor.
            set { _remarkEntryType = value; OnPropertyChanged(nameof(RemarkEntryType)); }
        }


        // INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Being protected virtual, a derived class can override this to add behaviour on every
        /// property change; the override should still raise the event or bindings stop updating.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call reads the handler once and skips raising when there are no
            // subscribers, so setting properties on an unbound row is harmless.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
