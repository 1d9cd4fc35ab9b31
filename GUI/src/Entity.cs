/*
 * Models one geometric entity shown in a WPF list: its id, name, type cast from an int, direction
 * flag, optional start and end points, a colour and native handle values. Each constructor marks
 * the entity as existing. Selection drives the row background, which is set to the system
 * highlight brush or cleared. IsSelectedByScatter can force the next selection change to stay on,
 * and is reset by that change. Background, selection and existence changes raise notifications,
 * and the other fields do not.
 */
using System;
using System.Windows.Media;

using GuiFramework;

namespace GUI
{
    public class Entity : System.ComponentModel.INotifyPropertyChanged
    {
        public string EntityID { get; private set; }
        public bool EntityDirection { get; set; }
        public string EntityName { get; private set; }
        /// <summary>
        /// Inside Entity this nested Color hides System.Windows.Media.Color. It stores each
        /// component as float, narrowed from double, with every component defaulting to 0.
        /// </summary>
        public struct Color
        {
            public float m_R;
            public float m_G;
            public float m_B;
            public Color ( double R = 0 , double G = 0 , double B = 0 )
            {
                m_R = (float)R; m_G = (float)G; m_B = (float)B;
            }
        }
        public Color entityClr;
        /// <summary>
        /// Because entityClr is a struct field, this writes the components in place. It raises no
        /// change notification.
        /// </summary>
        public void setColor( double i, double j, double k)
        {
            entityClr.m_R = (float)i;
            entityClr.m_G = (float)j;
            entityClr.m_B = (float)k;
        }
        public RefDefinitions.GeoEntityType_e EntityType { get; private set; }
        /// <summary>
        /// Both arrays always have three slots. Only the constructor taking coordinates fills them,
        /// and the other constructors leave all zeros.
        /// </summary>
        public double[] m_EntStartPoint = new double[3];
        public double[] m_EntEndPoint = new double[3];
        public string AsmCompPathStr { get; set; }
        private System.Windows.Media.SolidColorBrush bkgBrush;
        /// <summary>
        /// Both handles stay 0 unless set directly. Among the constructors, only the one taking
        /// partingLineAdr sets PartingLineAdr.
        /// </summary>
        public nuint PartingLineAdr = 0;
        public nuint AssemblyCompPath = 0;
        public SolidColorBrush StackPanelBackground
        {
            get
            {
                return bkgBrush;
            }
            set
            {
                bkgBrush = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("StackPanelBackground"));
            }
        }
        private bool isSelected = false;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // If IsSelectedByScatter is set, any value is forced to true and the flag is
                // cleared once. For example, with the flag set, assigning false leaves the entity
                // selected, and a second false then deselects it. The background notification
                // fires before the IsSelected notification.
                isSelected = value;
                if (IsSelectedByScatter)
                    isSelected = true;
                IsSelectedByScatter = false;
                if (isSelected == true)
                    StackPanelBackground = System.Windows.SystemColors.HighlightBrush;
                else
                    StackPanelBackground = null;

                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
            }
        }
        public bool IsSelectedByScatter { get; set; }
        private bool isEntityExist;
        public bool IsEntityExist
        {
            get
            {
                return isEntityExist;
            }
            set
            {
                isEntityExist = value;

                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsEntityExist"));
            }
        }
        public nuint m_DFMEntityID;
        public Entity(string Id, string Name, int type, bool dir)
        {
            this.EntityID = Id;
            this.EntityName = Name;
            this.EntityType = (RefDefinitions.GeoEntityType_e)type;
            this.EntityDirection = dir;            
            this.IsEntityExist = true;
        }
        public Entity(string Id, string Name, int type, double EntStartPoint0, double EntStartPoint1, double EntStartPoint2, double EntEndPoint0, double EntEndPoint1, double EntEndPoint2, bool dir) {
            this.EntityID = Id;
            this.EntityName = Name;
            this.EntityType = (RefDefinitions.GeoEntityType_e)type;
            this.EntityDirection = dir;
            this.m_EntStartPoint[0] = EntStartPoint0;
            this.m_EntStartPoint[1] = EntStartPoint1;
            this.m_EntStartPoint[2] = EntStartPoint2;
            this.m_EntEndPoint[0] = EntEndPoint0;
            this.m_EntEndPoint[1] = EntEndPoint1;
            this.m_EntEndPoint[2] = EntEndPoint2;
            this.IsEntityExist = true;
        }
        public Entity(string Id, string Name, int type, bool dir, nuint partingLineAdr)
        {
            this.EntityID = Id;
            this.EntityName = Name;
            this.EntityType = (RefDefinitions.GeoEntityType_e)type;
            this.EntityDirection = dir;
            PartingLineAdr = partingLineAdr;
            this.IsEntityExist = true;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void ClearSelection()
        {
            // If IsSelectedByScatter was set, IsSelected stays true, but this line still clears
            // the highlight background.
            IsSelected = false;
            StackPanelBackground = null;
        }
    }
}
