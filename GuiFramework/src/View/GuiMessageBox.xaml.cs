/*
 * Shows a modal message box with a given text and button set, and returns the button the user
 * picked. Show creates a new window in a static field, sets its width from the text length,
 * applies the owner's theme, icon and caption, then calls AddButtons. It then blocks on ShowDialog
 * and returns the static result. Each Create*Button method tags its button with a MessageBoxResult
 * and wires it to OnMessageBoxButtonClick, which stores that tag and closes the window. Because
 * the window and the result are static, Show must assign the window before the buttons are built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Drawing;
using System.Windows.Controls;
using GuiFramework;
using GuiFramework.Properties;
namespace GUI.View
{
    /// <summary>
    /// GuiMessageBox
    /// </summary>
    public partial class GuiMessageBox : Window
    {
        /// <summary>
        /// The window being built or shown by the latest Show call; the static button methods reach
        /// it only through this field.
        /// </summary>
        static GuiMessageBox guiMessageBox;
        /// <summary>
        /// Value that Show returns; each new window resets it to Cancel, and only a tagged button
        /// click overwrites it.
        /// </summary>
        static MessageBoxResult userChoiceResult;
        
        /// <summary>
        /// constructor
        /// </summary>
        GuiMessageBox()
        {
            // Cancel is the default, so a window closed without a tagged button click reports
            // Cancel.
            userChoiceResult = MessageBoxResult.Cancel;
            InitializeComponent();
        }

        /// <summary>
        /// Displays a message box that has a message and that returns a result.
        /// </summary>
        /// <param name="owner">window that owns the message box</param>
        /// <param name="messageBoxText">text to display</param>
        /// <param name="caption">title bar caption</param>
        /// <param name="button">buttons to display</param>
        /// <returns>the button the user chose</returns>
        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption, MessageBoxButton button)
        {
            
            guiMessageBox = new GuiMessageBox();

            if (owner != null)
                guiMessageBox.SetCadAppAsOwner(owner as BaseMainWindow);

            // Texts over 150 characters get a 500-wide window: 151 characters gives 500, exactly
            // 150 gives 300.
            if (messageBoxText.Length > 150)
                guiMessageBox.Width = 500;
            else
                guiMessageBox.Width = 300;

            guiMessageBox.ApplyThemeToChildWindow(owner);

            guiMessageBox.Title = caption;

            if (owner != null)
                guiMessageBox.Icon = owner.Icon;

            guiMessageBox.MessageText.Text = messageBoxText;

            // AddButtons and the button factories read guiMessageBox, so this call must come after
            // the field is assigned.
            AddButtons(button);

            // ShowDialog blocks until the window closes, so userChoiceResult has been set by a
            // click, or left at Cancel, before it is read.
            guiMessageBox.ShowDialog();

            return userChoiceResult;
        }

        /// <summary>
        /// OnPLOKClick
        /// </summary>
        void OnPLOKClick(object sender, RoutedEventArgs e)
        {
            // Closes without setting userChoiceResult, so Show returns the value already held.
            this.Close();
        }

        /// <summary>
        /// OnPLCancelClick
        /// </summary>
        void OnPLCancelClick(object sender, RoutedEventArgs e)
        {
            // Like the OK handler, this leaves userChoiceResult unchanged.
            this.Close();
        }

        /// <summary>
        /// AddButtons
        /// </summary>
        /// <param name="inpButtonFormat">buttons to display</param>
        static void AddButtons(MessageBoxButton inpButtonFormat)
        {
            var tmpButtonsCollection = new List<Button>();
            // Buttons are added in list order; OK and any unmatched value both get a single OK
            // button.
            switch (inpButtonFormat)
            {
                case MessageBoxButton.OKCancel:
                    tmpButtonsCollection.Add(CreateOkButton());
                    tmpButtonsCollection.Add(CreateCancelButton());
                    break;
                case MessageBoxButton.YesNo:
                    tmpButtonsCollection.Add(CreateYesButton());
                    tmpButtonsCollection.Add(CreateNoButton());
                    break;
                case MessageBoxButton.YesNoCancel:
                    tmpButtonsCollection.Add(CreateYesButton());
                    tmpButtonsCollection.Add(CreateNoButton());
                    tmpButtonsCollection.Add(CreateCancelButton());
                    break;
                case MessageBoxButton.OK:
                default:
                    tmpButtonsCollection.Add(CreateOkButton());
                    break;
            }

            if (guiMessageBox != null)
            {
                // The list of Button objects becomes the ItemsSource of the ButtonsCollection
                // control.
                guiMessageBox.ButtonsCollection.ItemsSource = tmpButtonsCollection;
            }
        }

        /// <summary>
        /// CreateOkButton
        /// </summary>
        static Button CreateOkButton()
        {
            // The Tag holds the MessageBoxResult that OnMessageBoxButtonClick copies when this
            // button is clicked.
            var tmpOkButton = new Button()
            {
                Content = GuiFramework.Properties.Resources.IDS_OK,
                Tag = MessageBoxResult.OK
            };
            tmpOkButton.Click += OnMessageBoxButtonClick;
            //retrieve the style from guimbox, cannot locate "GenBtnStyle" from BaseMainWindow
            if (guiMessageBox != null)
                tmpOkButton.Style = (Style)guiMessageBox.Resources["GenBtnStyle"];
            return tmpOkButton;
        }

        /// <summary>
        /// CreateCancelButton
        /// </summary>
        static Button CreateCancelButton()
        {
            // Tagged Cancel; clicking it gives the same result as closing the window.
            var tmpCancelButton = new Button()
            {
                Content = GuiFramework.Properties.Resources.IDS_CANCEL,
                Tag = MessageBoxResult.Cancel
            };
            tmpCancelButton.Click += OnMessageBoxButtonClick;
            //retrieve the style from guimbox, cannot locate "GenBtnStyle" from BaseMainWindow
            if (guiMessageBox != null)
                tmpCancelButton.Style = (Style)guiMessageBox.Resources["GenBtnStyle"];
            return tmpCancelButton;
        }

        /// <summary>
        /// CreateYesButton
        /// </summary>
        static Button CreateYesButton()
        {
            // Tagged Yes; used by both the YesNo and YesNoCancel cases.
            var tmpYesButton = new Button()
            {
                Content = GuiFramework.Properties.Resources.IDS_YES,
                Tag = MessageBoxResult.Yes
            };
            tmpYesButton.Click += OnMessageBoxButtonClick;
            //retrieve the style from guimbox, cannot locate "GenBtnStyle" from BaseMainWindow
            if (guiMessageBox != null)
                tmpYesButton.Style = (Style)guiMessageBox.Resources["GenBtnStyle"];
            return tmpYesButton;
        }


        /// <summary>
        /// CreateNoButton
        /// </summary>
        static Button CreateNoButton()
        {
            // Tagged No; it gets the same style and handler as the other buttons.
            var tmpNoButton = new Button()
            {
                Content = GuiFramework.Properties.Resources.IDS_NO,
                Tag = MessageBoxResult.No
            };
            tmpNoButton.Click += OnMessageBoxButtonClick;
            //retrieve the style from guimbox, cannot locate "GenBtnStyle" from BaseMainWindow
            if (guiMessageBox != null)
                tmpNoButton.Style = (Style)guiMessageBox.Resources["GenBtnStyle"];
            return tmpNoButton;
        }

        /// <summary>
        /// OnMessageBoxButtonClick
        /// </summary>
        static void OnMessageBoxButtonClick(object sender, RoutedEventArgs e)
        {
            var tmpButton = sender as Button;
            // The cast relies on each button having been made by a Create method, all of which set
            // a MessageBoxResult Tag.
            if (tmpButton != null) userChoiceResult = (MessageBoxResult)tmpButton.Tag;
            // Closes the static window rather than the sender's, which ends ShowDialog in Show.
            guiMessageBox.Close();
        }
    }
}
