/*
 * Holds the bindable state of one image button, such as its image path, command, texts and display
 * flags. Setting ButtonState swaps the image path between the active path and the optional
 * inactive path given at construction. None of the property setters raises PropertyChanged, so a
 * caller that changes a value must call NotifyPropertyChanged with the property name before bound
 * views refresh.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;

namespace GUI.View
{
    public class UIContent : INotifyPropertyChanged
    {
        public enum ButtonState_e : int
        {
            Active = 0,
            InActive = 1
        }
        
        /// <summary>
        /// Backing field for ButtonState; it starts at Active (0) until the property is assigned.
        /// </summary>
        private UIContent.ButtonState_e eBtnState;
        public string BtnAutomationID { get; private set; }
        /// <summary>
        /// Both image paths are fixed at construction, and ButtonState only chooses between them.
        /// </summary>
        readonly string strButtonActiveImageSource;
        readonly string strButtonInactiveImageSource;
        public string ButtonImageSource { get; set; }
        public ICommand ButtonCommand { get; set; }
        public string TextBlockText { get; set; }
        public string tooltipText { get; set; }
        public int ButtonTabIndex { get; set; }
        public bool IsAllowDrop { get; set; }
        public bool IsEnabled { get; set; }
        public SolidColorBrush ButtonBackground { get; set; }
        public bool IsVisible { get; set; }
        public UIContent.ButtonState_e ButtonState
        {
            get { return this.eBtnState; }
            // If no inactive path was passed to the constructor, assigning InActive sets
            // ButtonImageSource to null.
            set
            {
                eBtnState = value;
                switch (eBtnState)
                {
                    case UIContent.ButtonState_e.Active:
                        this.ButtonImageSource = this.strButtonActiveImageSource;
                        break;
                    case UIContent.ButtonState_e.InActive:
                        this.ButtonImageSource = this.strButtonInactiveImageSource;
                        break;
                    // A value outside the two named states, such as (ButtonState_e)5, falls back
                    // to the active image.
                    default:
                        this.ButtonImageSource = this.strButtonActiveImageSource;
                        break;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public UIContent(string strButtonImageSource, int tabIndex, string strTextBlockText, string strBtnAutomationID = null, string strBtnInactiveImgSrc = null)
        {
            // The passed path becomes both the initial image and the active image that ButtonState
            // restores.
            this.ButtonImageSource = this.strButtonActiveImageSource = strButtonImageSource;
            this.TextBlockText = strTextBlockText;
            // The tooltip starts as a copy of the label text.
            this.tooltipText = strTextBlockText;
            this.ButtonTabIndex = tabIndex;
            this.IsAllowDrop = true;
            this.IsEnabled = true;
            this.ButtonBackground = new SolidColorBrush(Colors.Transparent);
            this.IsVisible = true;
            this.strButtonInactiveImageSource = strBtnInactiveImgSrc;
            this.BtnAutomationID = strBtnAutomationID;
        }

        /// <summary>
        /// Same as the other constructor, except that visibility comes from isVisible instead of
        /// always being true.
        /// </summary>
        public UIContent(string strButtonImageSource, int tabIndex, string strTextBlockText, bool isVisible, string strBtnAutomationID = null, string strBtnInactiveImgSrc = null)
        {
            this.ButtonImageSource = this.strButtonActiveImageSource = strButtonImageSource;
            this.TextBlockText = strTextBlockText;
            this.tooltipText = strTextBlockText;
            this.ButtonTabIndex = tabIndex;
            this.IsAllowDrop = true;
            this.IsEnabled = true;
            this.ButtonBackground = new SolidColorBrush(Colors.Transparent);
            this.IsVisible = isVisible;
            this.strButtonInactiveImageSource = strBtnInactiveImgSrc;
            this.BtnAutomationID = strBtnAutomationID;
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            // Raises the event only when at least one handler is subscribed.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


    }
}
