/*
 * A WPF user control that limits an inner text box to numeric entry and copies its accepted text
 * into the bindable NumericText property. Two key handlers filter keystrokes before the text
 * changes. The preview handler blocks a second keypad decimal point, blocks keys once the
 * fractional part is already too long, and blocks Space. The key-down handler lets through only
 * digits, Delete, Backspace, Tab and, when AllowFloatingNumber is set, the keypad decimal. After
 * each change, the TextChanged handler checks MaxValue on additions and both bounds on deletions,
 * and uses NumericText as the last accepted text that out-of-range deletions roll back to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalvaTro.View
{
    /// <summary>
    /// Interaction logic for NumericTextBox.xaml
    /// </summary>
    public partial class NumericTextBox : UserControl

    {
        /// <summary>
        /// Holds the last accepted text of the inner box; the handlers write it after allowed keys
        /// and changes, and out-of-range deletions copy it back into the box.
        /// </summary>
        public static DependencyProperty NumericTextProperty = DependencyProperty.RegisterAttached(
                        "NumericText",
                        typeof(string),
                        typeof(NumericTextBox),
                        new PropertyMetadata(String.Empty));

        public string NumericText
        {
            get => (string)GetValue(NumericTextProperty);
            set => SetValue(NumericTextProperty, value);
        }

        /// <summary>
        /// 是否允许浮点数输入
        /// </summary>
        public static DependencyProperty AllowFloatingNumberProperty = DependencyProperty.RegisterAttached(
                        "AllowFloatingNumber",
                        typeof(bool),
                        typeof(NumericTextBox),
                        new PropertyMetadata(false));


        public bool AllowFloatingNumber
        {
            get => (bool)GetValue(AllowFloatingNumberProperty);
            set => SetValue(AllowFloatingNumberProperty, value);
        }

        /// <summary>
        /// 最大数值
        /// </summary>
        public static DependencyProperty MaxValueProperty = DependencyProperty.RegisterAttached(
                        "MaxValue",
                        typeof(double),
                        typeof(NumericTextBox),
                        new PropertyMetadata(Double.NaN));


        /// <summary>
        /// NaN, the default, means no upper bound; otherwise the bound is exclusive, so a value
        /// equal to MaxValue is rejected.
        /// </summary>
        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        /// <summary>
        /// 最小数值
        /// </summary>
        public static DependencyProperty MinValueProperty = DependencyProperty.RegisterAttached(
                        "MinValue",
                        typeof(double),
                        typeof(NumericTextBox),
                        new PropertyMetadata(Double.NaN));


        /// <summary>
        /// NaN means no lower bound; it is checked only when text is deleted, and a value equal to
        /// MinValue also counts as out of range.
        /// </summary>
        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }


        /// <summary>
        /// 最大小数位数
        /// </summary>
        public static DependencyProperty MaxDecimalDigitsProperty = DependencyProperty.RegisterAttached(
                        "MaxDecimalDigits",
                        typeof(int),
                        typeof(NumericTextBox),
                        new PropertyMetadata(10));


        /// <summary>
        /// Compared with the length of the text after the '.' as it stands before the keystroke, so
        /// with the default 10, keys are blocked once 11 fractional digits are present.
        /// </summary>
        public int MaxDecimalDigits
        {
            get => (int)GetValue(MaxDecimalDigitsProperty);
            set => SetValue(MaxDecimalDigitsProperty, value);
        }

        public NumericTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否是数字键
        /// </summary>
        /// <param name="inKey"></param>
        /// <returns></returns>
        private bool IsNumberKey(Key inKey)
        {
            //如果按下了shift则不触发
            bool IsShiftDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            // Any key is refused while either Shift key is held, so shifted top-row digits never
            // pass as numbers.
            if (IsShiftDown) return false;
            //正常条件位0-9
            if (inKey >= Key.D0 && inKey <= Key.D9)
            {
                return true;
            }
            //小键盘数字键是NumPad0 - NumPad9
            if (inKey >= Key.NumPad0 && inKey <= Key.NumPad9)
            {
                return true;
            }
            return false;
        }

        private bool IsDelOrBackspaceOrTabKey(Key inKey)
        {
            // Only the numeric keypad Decimal key counts as a decimal point, and only when
            // AllowFloatingNumber is true; the main keyboard period key is not accepted here.
            return inKey == Key.Delete || inKey == Key.Back || inKey == Key.Tab || (AllowFloatingNumber?inKey==Key.Decimal:false);
        }

        private void OnKeyDownhandler(object sender, KeyEventArgs e)
        {
            // Setting Handled to true swallows the key so the inner box never receives it; a
            // letter key is blocked, while '7' or Backspace passes.
            e.Handled = !IsNumberKey(e.Key) && !IsDelOrBackspaceOrTabKey(e.Key);

            if (!e.Handled)
                NumericText = this.numericTextBox.Text;
        }
        /// <summary>
        /// Bounds are exclusive: with MinValue 0 and MaxValue 100, "50" passes but "0" and "100"
        /// fail. Text that does not parse, such as "" or "-", is reported as in range.
        /// </summary>
        public bool IsNumInRange(string newNum)
        {
            double result = Double.MinValue;
            if (double.TryParse(newNum, out result))
            {
                if ((!double.IsNaN(MinValue)) && result <= MinValue)
                {
                    return false;
                }

                if ((!double.IsNaN(MaxValue))&&result >= MaxValue)
                {
                    return false;
                }
               
            }
            return true;
        }

        /// <summary>
        /// 处理预览按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewKeyDownHandler(object sender, KeyEventArgs e)
        { 
            //小数点已经输入过了，就不能再输入了
            if (e.Key == Key.Decimal)
            {
                // The text already holds a decimal point when it ends with '.' or contains exactly
                // one '.', so a further keypad decimal is swallowed.
                if (NumericText != null&&(numericTextBox.Text.EndsWith(".") || numericTextBox.Text.Count(c => c == '.') == 1))
                {
                    e.Handled = true;
                    return;
                }
            }  
            //字符不为“.”，小数位数限制
            string[] strs = numericTextBox.Text.Split('.');
            // Split gives two parts only when there is exactly one '.'; with MaxDecimalDigits 2,
            // "1.234" has three fractional digits, so every key except Backspace and Delete is
            // blocked until it is shortened.
            if (e.Key != Key.Back && e.Key != Key.Delete && strs.Count() == 2 && strs[1] != "" && strs[1].Length > MaxDecimalDigits)
            {
                e.Handled = true;
                return;
            }
            //禁止输入空格
            e.Handled = e.Key == Key.Space;
            //将处理后的文本绑定出去
            if (!e.Handled)
                NumericText = this.numericTextBox.Text;
        }

        /// <summary>
        /// Runs after the text has changed, and only the first change in the event is examined.
        /// </summary>
        private void numericTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.Changes.Count==0)
                return;
            //获取文本框文本变化对象
            TextChange textChange = e.Changes.ElementAt(0);
            if (textChange!=null)
            {
                //添加文本的情况下处理边界值
                if (textChange.AddedLength != 0)
                {
                    // Only the maximum is checked here, because a partial entry below the minimum
                    // may still grow into range.
                    double addedVal;
                    // With MaxValue 100, typing '0' at offset 2 of "10" gives "100", which is not
                    // below the bound, so the character at that offset is removed and the caret
                    // put back there.
                    if (!double.IsNaN(MaxValue) && double.TryParse(numericTextBox.Text, out addedVal) && addedVal >= MaxValue)
                    {
                        // Removes one character, which fits an addition made by a single
                        // keystroke.
                        this.numericTextBox.Text = this.numericTextBox.Text.Remove(textChange.Offset, 1);
                        NumericText = this.numericTextBox.Text; 
                        this.numericTextBox.CaretIndex = textChange.Offset;
                    }
                    else
                        NumericText = this.numericTextBox.Text;
                }//删除文本值时处理边界值
                else if(textChange.RemovedLength != 0)
                {
                    // With MinValue 5, deleting the '1' from "15" leaves "5", which is not above
                    // the bound, so the box is restored from NumericText and the caret placed one
                    // past the deletion offset.
                    if (!IsNumInRange(numericTextBox.Text))
                    {
                        this.numericTextBox.Text = NumericText;
                        this.numericTextBox.CaretIndex = textChange.Offset + 1;
                    }
                    else if (numericTextBox.Text == "")
                    {
                        // An emptied box reports "0" through NumericText, while the box itself
                        // stays empty.
                        NumericText = Convert.ToString(0);
                    }
                    else
                        NumericText = this.numericTextBox.Text;
                }
            }
        }
    }
}
