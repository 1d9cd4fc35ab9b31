using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ElteNex
{
    /// <summary>
    /// Editable combo box whose list shrinks to the items containing the typed text once at
    /// least MinimumSearchLength characters are typed.
    /// </summary>
    public class FilteredComboBox : ComboBox
    {
        public int MinimumSearchLength { get; set; }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!IsEditable || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Enter || e.Key == Key.Tab)
                return;
            ICollectionView view = CollectionViewSource.GetDefaultView(ItemsSource);
            if (view == null)
                return;
            string typed = Text ?? string.Empty;
            view.Filter = typed.Length < Math.Max(MinimumSearchLength, 1) ? (Predicate<object>)null
                : item => GetItemText(item).IndexOf(typed, StringComparison.OrdinalIgnoreCase) >= 0;
            IsDropDownOpen = typed.Length > 0 && !view.IsEmpty;
        }

        private string GetItemText(object item)
        {
            if (item == null)
                return string.Empty;
            if (!string.IsNullOrEmpty(DisplayMemberPath))
                return Convert.ToString(item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item, null)) ?? string.Empty;
            return item.ToString();
        }
    }
}
