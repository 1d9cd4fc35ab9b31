/*
 * Shows the colors of a MillSettingsVM as clickable boxes in a wrap panel and lets the user add,
 * edit and remove them. When the control loads, it builds one Label per "r,g,b" string from the
 * view model. Clicks build up selectedColors, and the selection count switches btnAddColor between
 * add and edit text and enables btnRemoveColor. Add and remove update both the panel and the view
 * model, then clear the selection so the boxes and the list agree.
 */
using JalvaTro.SettingViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace JalvaTro.SettingView
{
    /// <summary>
    /// Interaction logic for MillSettings.xaml
    /// </summary>
    public partial class MillSettingsView : UserControl
    {
        /// <summary>
        /// Selected labels in click order; a selected box has non-empty Content, and an unselected
        /// box has empty Content.
        /// </summary>
        private List<Label> selectedColors = new List<Label>();

        #region Ctor
        public MillSettingsView()
        {
            // Setting the view model before InitializeComponent lets XAML bindings see it
            // immediately.
            this.DataContext = new MillSettingsVM();
            InitializeComponent();

            // Loaded may fire more than once, and AddExistingColors clears the panel before
            // rebuilding, so boxes are not doubled.
            this.Loaded += CompositeSettingsView_Loaded;
        }
        #endregion

        #region Events

        private void CompositeSettingsView_Loaded(object sender, RoutedEventArgs e)
        {
            AddExistingColors();
        }

        /// <summary>
        /// A plain click replaces the selection with the clicked box. A left-Ctrl click toggles
        /// that box in or out of the selection; the right Ctrl key is not checked.
        /// </summary>
        private void Color_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clear selection in case no ctrl key is pressed
            if (!Keyboard.IsKeyDown(Key.LeftCtrl))
                ClearColorSelection();

            // A non-Label sender only refreshes the button state below.
            Label clickedControl = sender as Label;
            if (clickedControl != null)
            {
                // De-select color
                if (Convert.ToString(clickedControl.Content) != string.Empty &&
                    Keyboard.IsKeyDown(Key.LeftCtrl))
                {
                    // Empty Content marks the box as unselected for later clicks.
                    clickedControl.Content = string.Empty;
                    clickedControl.BorderThickness = new Thickness(0);
                    selectedColors.Remove(clickedControl);
                }
                // Select color
                else
                {
                    clickedControl.BorderBrush = new SolidColorBrush(Colors.White);
                    clickedControl.BorderThickness = new Thickness(1);
                    // Any non-empty Content counts as selected; the glyph comes from the Wingdings
                    // font.
                    clickedControl.Content = "ü";
                    selectedColors.Add(clickedControl);
                }
            }

            // Set property view
            if (selectedColors.Count == 1)
            {
                // Edit mode needs exactly one selected box, since btnAddColor_Click edits only
                // selectedColors[0].
                btnAddColor.Content = JalvaTro.Properties.Resources.COMPOSITE_BTN_EDIT;
            }
            else
            {
                btnAddColor.Content = JalvaTro.Properties.Resources.COMPOSITE_BTN_ADD;
            }

            if(selectedColors.Count == 0)
            {
                // With nothing selected, remove stays disabled.
                btnRemoveColor.IsEnabled = false;
            }
            else
            {
                btnRemoveColor.IsEnabled = true;
            }             
        }

        /// <summary>
        /// Assumes every child of colorWrap is a Label, as the foreach cast requires, and resets
        /// boxes, the list and both buttons together.
        /// </summary>
        private void ClearColorSelection()
        {
            foreach (Label colorBox in colorWrap.Children)
            {
                colorBox.BorderThickness = new Thickness(0);
                colorBox.Content = string.Empty;
            }
            selectedColors.Clear();
            btnAddColor.Content = JalvaTro.Properties.Resources.COMPOSITE_BTN_ADD;
            btnRemoveColor.IsEnabled = false;
        }

        /// <summary>
        /// Turns each usable entry of SelectedColorsList into a box and silently skips the rest.
        /// </summary>
        private void AddExistingColors()
        {
            MillSettingsVM dataContext = DataContext as MillSettingsVM;
            if (dataContext == null)
                return;

            // Prevents duplicates when Loaded fires again.
            colorWrap.Children.RemoveRange(0, colorWrap.Children.Count);

            foreach (string rgbString in dataContext.SelectedColorsList)
            {
                try
                {
                    if (string.IsNullOrEmpty(rgbString))
                        continue;
                    string[] rgbValues = rgbString.Split(',');

                    Label colorBox = new Label();
                    colorBox.MouseDown += Color_MouseDown;
                    colorBox.Height = 17;
                    colorBox.Width = 40;
                    colorBox.Margin = new Thickness(0d, 0d, 5d, 5d);
                    // "10,200,30" gives an opaque color with R 10, G 200, B 30. Missing parts,
                    // non-numbers or values above 255 throw, and the catch skips that entry; parts
                    // after the third are ignored.
                    colorBox.Background = new SolidColorBrush(Color.FromRgb(Convert.ToByte(rgbValues[0]), Convert.ToByte(rgbValues[1]), Convert.ToByte(rgbValues[2])));
                    colorBox.Foreground = new SolidColorBrush(Colors.WhiteSmoke);
                    colorBox.HorizontalContentAlignment = HorizontalAlignment.Center;
                    colorBox.VerticalContentAlignment = VerticalAlignment.Top;
                    colorBox.Padding = new Thickness(0d, -15d, 0d, 0d);
                    colorBox.FontWeight = FontWeights.Bold;
                    colorBox.FontSize = 16;
                    colorBox.FontFamily = new FontFamily("Wingdings");
                    colorBox.ToolTip = JalvaTro.Properties.Resources.COMPOSITE_COLOR_TOOLTIP;

                    colorWrap.Children.Add(colorBox);
                }
                catch
                {
                    continue;
                }
            }
        }
   
        /// <summary>
        /// The button's displayed text picks the mode: add creates a box, and edit re-colors the
        /// one selected box. Cancelling the dialog leaves the panel and the view model unchanged.
        /// </summary>
        private void btnAddColor_Click(object sender, RoutedEventArgs e)
        {
            Button clickedControl = sender as Button;
            MillSettingsVM dataContext = DataContext as MillSettingsVM;
            if (clickedControl == null || dataContext == null)
                return;

            // The Windows Forms color is copied channel by channel, alpha included, into WPF
            // colors.
            System.Windows.Forms.ColorDialog cd = new System.Windows.Forms.ColorDialog();

            // Create new color
            if (clickedControl.Content.ToString() == JalvaTro.Properties.Resources.COMPOSITE_BTN_ADD)
            {
                // The new box is only added to the panel and the view model after the user
                // confirms the dialog.
                Label colorBox = new Label();
                colorBox.MouseDown += Color_MouseDown;
                colorBox.Height = 17;
                colorBox.Width = 40;
                colorBox.Margin = new Thickness(0d, 0d, 5d, 5d);
                colorBox.Foreground = new SolidColorBrush(Colors.WhiteSmoke);
                colorBox.HorizontalContentAlignment = HorizontalAlignment.Center;
                colorBox.VerticalContentAlignment = VerticalAlignment.Top;
                colorBox.Padding = new Thickness(0d, -15d, 0d, 0d);
                colorBox.FontWeight = FontWeights.Bold;
                colorBox.FontSize = 16;
                colorBox.FontFamily = new FontFamily("Wingdings");
                colorBox.ToolTip = JalvaTro.Properties.Resources.COMPOSITE_COLOR_TOOLTIP;

                if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var brush = new SolidColorBrush(Color.FromArgb(cd.Color.A, cd.Color.R, cd.Color.G, cd.Color.B));
                    colorBox.Background = brush;
                    colorWrap.Children.Add(colorBox);
                    // Brings the new box into view at the end of the panel.
                    colorScroll.ScrollToBottom();
                    dataContext.AddColor(brush);
                }
            }
            // Edit existing color
            else if (clickedControl.Content.ToString() == JalvaTro.Properties.Resources.COMPOSITE_BTN_EDIT)
            {
                // The edit text exists only while one label is selected, so index 0 is that label.
                Label editControl = selectedColors[0];

                var editBrush = editControl.Background as SolidColorBrush;
                if (editBrush == null)
                    return;
                // The dialog opens on the box's current color.
                cd.Color = System.Drawing.Color.FromArgb(editBrush.Color.A, editBrush.Color.R, editBrush.Color.G, editBrush.Color.B);
                if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var newBrush = new SolidColorBrush(Color.FromArgb(cd.Color.A, cd.Color.R, cd.Color.G, cd.Color.B));
                    editControl.Background = newBrush;
                    dataContext.EditColor(editBrush, newBrush);
                }
            }

            // Also puts the button back into add mode; it is skipped by the early returns above.
            ClearColorSelection();
        }

        /// <summary>
        /// Drops each selected box still in the panel from both the panel and the view model, then
        /// clears the selection.
        /// </summary>
        private void btnRemoveColor_Click(object sender, RoutedEventArgs e)
        {
            MillSettingsVM dataContext = DataContext as MillSettingsVM;
            if (dataContext == null)
                return;

            foreach (Label selected in selectedColors)
            {
                if(colorWrap.Children.Contains(selected))
                {
                    // brush is null if the background is not a SolidColorBrush, and it is passed
                    // on as is.
                    SolidColorBrush brush = selected.Background as SolidColorBrush;
                    colorWrap.Children.Remove(selected);
                    dataContext.RemoveColor(brush);
                }
            }

            ClearColorSelection();
        }
        #endregion

    }
}
