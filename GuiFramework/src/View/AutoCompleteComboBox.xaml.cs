/*
 * Wraps an editable ComboBox that narrows a string list as the user types, pastes or deletes, and
 * turns the entered text red when nothing matches. Each of those inputs swaps the inner ComboBox's
 * ItemsSource for the prefix matches from GetSearchResults. This control's own ItemsSource is
 * never reassigned here and keeps the full list. When the dropdown closes,
 * ValidateComboBoxSelection looks for an exact match, stores it in SelectedItem or clears it, and
 * restores the full list. SelectedItem changes that come from a binding are copied into the inner
 * TextBox by OnSelectedItemChanged.
 */
namespace GUI.View
{
    /// <summary>
    /// Interaction logic for AutoCompleteComboBox.xaml
    /// </summary>
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Collections.Generic;

    using System.Windows.Input;
    using System.Windows.Media;

    using GuiFramework;

    public partial class AutoCompleteComboBox : UserControl
    {
        /// <summary>
        /// Red marks text that matches no item; DefaultBrush below marks text that has a match.
        /// </summary>
        readonly Brush ErrorBrush = Brushes.Red;
        readonly Brush DefaultBrush = Brushes.Black;


        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(
            "ItemsSource",
            typeof(IEnumerable<string>),
            typeof(AutoCompleteComboBox),
            new FrameworkPropertyMetadata(new List<string>()));
        public IEnumerable<string> ItemsSource
        {
            get
            {
                return (IEnumerable<string>)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>
        /// Registered under the name SelectedItem and two-way by default, so a chosen value flows
        /// back to the bound source.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty =
           DependencyProperty.Register(
           "SelectedItem",
           typeof(string),
           typeof(AutoCompleteComboBox),
           new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                         new PropertyChangedCallback(OnSelectedItemChanged)));

        public string SelectedItem
        {
            get
            {
                return (string)GetValue(SelectedValueProperty);
            }
            set
            {
                SetValue(SelectedValueProperty, value);
            }
        }

        /// <summary>
        /// Also runs for changes made by ValidateComboBoxSelection. The value goes into the first
        /// TextBox under the control and is colored by a case-insensitive lookup in ItemsSource:
        /// with {"Steel"}, "STEEL" gets the default color and "Iron" gets red. A null or empty
        /// value clears the text but keeps the current color.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            string newValue = e.NewValue == null ? null : e.NewValue.ToString();

            // If no TextBox exists yet, for example before the template is applied, the value is
            // not shown.
            TextBox txtBox = (TextBox)ViewUtilities.FindChild(target, typeof(System.Windows.Controls.TextBox));
            if (txtBox == null)
                return;

            txtBox.Text = newValue;

            AutoCompleteComboBox comboBox = target as AutoCompleteComboBox;


            if (comboBox != null && !string.IsNullOrEmpty(newValue))
                comboBox.SetComboTextColor(comboBox.ItemsSource.Contains(newValue, StringComparer.OrdinalIgnoreCase));
        }


        public AutoCompleteComboBox()
        {
            InitializeComponent();
        }

        private void OnComboTextInputPreview(object sender, TextCompositionEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox == null)
                return;
            TextBox txtBox = (TextBox)ViewUtilities.FindChild(comboBox, typeof(System.Windows.Controls.TextBox));

            comboBox.IsDropDownOpen = true;
            comboBox.SelectedItem = null;
            // Writes the typed characters over the current selection first, so the search text
            // below already includes them.
            if (txtBox != null)
                txtBox.SelectedText = e.Text;

            comboBox.ItemsSource = GetSearchResults(comboBox.Text);

        }

        /// <summary>
        /// Backspace and Delete refilter on the remaining text, or show the full list once the text
        /// is empty; Escape clears the text and shows the full list.
        /// </summary>
        private void OnComboKeyUpPreview(object sender, KeyEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox == null)
                return;

            if (e.Key == System.Windows.Input.Key.Back || e.Key == System.Windows.Input.Key.Delete)
            {
                comboBox.IsDropDownOpen = true;

                if (!string.IsNullOrEmpty(comboBox.Text))
                {
                    comboBox.ItemsSource = GetSearchResults(comboBox.Text);
                }
                else
                {
                    comboBox.ItemsSource = ItemsSource;
                }
            }
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                comboBox.Text = string.Empty;
                comboBox.ItemsSource = ItemsSource;
            }
        }

        /// <summary>
        /// Filters on the pasted text alone, not on text already in the box; a paste with no string
        /// data or an empty string shows the full list.
        /// </summary>
        private void OnTextPasting(object sender, DataObjectPastingEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox == null)
                return;
            
                comboBox.IsDropDownOpen = true;

                string clipboardText = (string)e.DataObject.GetData(typeof(string));

                if (!string.IsNullOrEmpty(clipboardText))
                {
                    comboBox.ItemsSource = GetSearchResults(clipboardText);
                }
                else {
                    comboBox.ItemsSource = ItemsSource;
                }

            
        }


        /// <summary>
        /// Matches prefixes ignoring case and each item's surrounding spaces, and sets the text
        /// color as a side effect. With {"Steel", " Stone", "Brass"}, "st" returns Steel and Stone
        /// in the default color; "x" matches nothing, turns the text red and returns the whole
        /// list.
        /// </summary>
        private IEnumerable<string> GetSearchResults(string searchText)
        {
            IEnumerable<string> SearchResult = ItemsSource.Where(s => s.Trim().StartsWith(searchText, StringComparison.InvariantCultureIgnoreCase));

            bool validSearchResult = SearchResult.Count() > 0;

            SetComboTextColor(validSearchResult);

            return validSearchResult ? SearchResult : ItemsSource;

        }

        private void SetComboTextColor(bool bValidSearchString)
        {
            TextBox txtBox = (TextBox)ViewUtilities.FindChild(this, typeof(System.Windows.Controls.TextBox));

            if (txtBox != null)
            {
                txtBox.Foreground = bValidSearchString ? DefaultBrush : ErrorBrush;
            }
        }

#region Overrides

        private void OnComboBoxDropDownClosed(object sender, System.EventArgs e)
        {
            ValidateComboBoxSelection();
        }

        /// <summary>
        /// Accepts only an exact match, ignoring case and surrounding spaces, among the items
        /// currently shown, which may be a filtered subset. For example, " steel " against "Steel"
        /// stores "Steel", while "ste" stores null and turns the text red.
        /// </summary>
        private void ValidateComboBoxSelection()
        {
            ComboBox cmb = (ComboBox)ViewUtilities.FindChild(this, typeof(System.Windows.Controls.ComboBox));
            if (cmb == null || cmb.Text == null) return;

            TextBox txtBox = (TextBox)ViewUtilities.FindChild(cmb, typeof(System.Windows.Controls.TextBox));


            if (txtBox != null && ItemsSource != null)
            {
               
                IEnumerable<string> lstFiltered = cmb.ItemsSource as IEnumerable<string>;
                string str = lstFiltered.Where(s => s.Trim().ToLower() == cmb.Text.Trim().ToLower()).FirstOrDefault();


                if (!string.IsNullOrEmpty(str))
                {
                    // A case-only difference keeps the existing SelectedItem, so its change
                    // callback isn't triggered.
                    if (string.Compare(SelectedItem, str, true) != 0)
                        SelectedItem = str;

                    txtBox.Foreground = DefaultBrush;
                }
                else
                {
                    SelectedItem = null;
                    
                    txtBox.Foreground = ErrorBrush;

                }
            }
            // Runs whether or not a match was found, so the next dropdown starts from the full
            // list.
            cmb.ItemsSource = ItemsSource;
        }

        private void OnComboBoxGotFocus(object sender, RoutedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
                comboBox.ItemsSource = ItemsSource;
        }

        /// <summary>
        /// Centers the editable text, with a margin of 5 on the left and 30 on the right.
        /// </summary>
        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox == null)
                return;
            TextBox txtBox = (TextBox)ViewUtilities.FindChild(comboBox, typeof(System.Windows.Controls.TextBox));
            if (txtBox == null)
                return;
            txtBox.TextAlignment = System.Windows.TextAlignment.Center;
            txtBox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            txtBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            txtBox.Margin = new Thickness(5, 0, 30, 0);
        }

#endregion       
    }
}
