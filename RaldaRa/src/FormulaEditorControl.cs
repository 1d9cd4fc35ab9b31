/*
 * Edits a formula inside a rich text box. The source text is kept in the formula field and its
 * parsed token list in formulaParse.MyFormulaArray. Typed keys are suppressed in the box and sent
 * to InsertText or DeleteText, as are drops and mouse picks; each handler first records the caret,
 * and GetArrayPointers snapshots the tokens around it. Each change then edits a token or splices
 * the formula string, and ShowFormula reparses and repaints the whole box token by token.
 * ValidateFormula separately walks the current token list and reports the first sequence rule it
 * breaks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using JalviNor;

namespace RaldaRa
{
    /// <summary>
    /// Token types are plain integers whose meaning shows only through use. ValidateFormula's
    /// messages pair 3 with operators, 5 with commas, 8 and 9 with opening and closing parentheses,
    /// 6 with numeric literals, 1 with string values and 4 with parameters. KeyPress gives a typed
    /// space type 7, and ShowFormula paints type 2 in red while it has no AltParameter.
    /// </summary>
    public class FormulaEditorControl : UserControl
    {
        private IContainer components;
        private RichTextBoxEx richTextBoxEx1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// The parser and its token list are the shared state behind every handler. Any method that
        /// reads token indexes or ParameterStart values assumes the list was built from the current
        /// formula, which is why edits rebuild and reparse before the next lookup.
        /// </summary>
        private FunctionParse formulaParse = new FunctionParse();
        /// <summary>
        /// Source text of the formula. It can differ from what the box shows, because ShowFormula
        /// displays TokenName or AltParameter instead of Parameter for some tokens. Keep positions
        /// in the two apart when editing.
        /// </summary>
        private string formula = "";
        /// <summary>
        /// The "my" group is the token an edit acts on. GetArrayPointers copies it from the "this"
        /// group, or from the "next" group when the caret token has type 0. DeleteText may later
        /// overwrite it with the parent token's data.
        /// </summary>
        private int myArray = -1;
        private int myParameterType;
        private int myParameterNumber;
        private int myParameterStart;
        private int myParameterLength;
        private int myNumberParameters;
        private string myTokenName;
        private int myParent;
        private string myParameter = string.Empty;
        private string myParameterName = string.Empty;
        /// <summary>
        /// Snapshot of the token under the caret, filled by GetArrayPointers. thisMid is the caret
        /// offset inside that token, used to split numeric text when a digit is typed mid-token.
        /// </summary>
        private int thisArray = -1;
        private int thisMid;
        private int thisParameterType;
        private int thisParameterNumber;
        private int thisParameterStart;
        private int thisParameterLength;
        private int thisNumberParameters;
        private string thisTokenName;
        private int thisParent;
        private string thisParameter = string.Empty;
        private string thisParameterName = string.Empty;
        /// <summary>
        /// Snapshot of the token before the caret. InsertText appends typed text to it when no
        /// token lies at the caret.
        /// </summary>
        private int prevArray = -1;
        private int prevParameterType;
        private int prevParameterNumber;
        private int prevParameterStart;
        private int prevParameterLength;
        private int prevNumberParameters;
        private string prevTokenName;
        private int prevParent;
        private string prevParameter = string.Empty;
        private string prevParameterName = string.Empty;
        /// <summary>
        /// Snapshot of the token after the caret. InsertText prepends to it when the caret precedes
        /// a number or no token lies before the caret.
        /// </summary>
        private int nextArray = -1;
        private int nextParameterType;
        private int nextParameterNumber;
        private int nextParameterStart;
        private int nextParameterLength;
        private int nextNumberParameters;
        private string nextTokenName;
        private int nextParent;
        private string nextParameter = string.Empty;
        private string nextParameterName = string.Empty;
        /// <summary>
        /// Caret position and selection length captured by the key and mouse handlers before an
        /// edit changes the box.
        /// </summary>
        private int selectionStart;
        private int selectionLength;

        /// <summary>
        /// Hides the base TextChanged event and is raised from the inner box's TextChanged.
        /// Subscribers therefore also see the clears and rewrites the control makes itself, not
        /// only typing.
        /// </summary>
        public new event EventHandler TextChanged;

        public FormulaEditorControl()
        {
            InitializeComponent();
            // Drops are accepted by default; hosts turn this off to make DragEnter refuse them and
            // DragDrop ignore them.
            CanDragDrop = true;
        }

        public bool CanDragDrop { get; set; }

        /// <summary>
        /// Text inserted on drop. The host must set it before the drop, since DragDrop reads it
        /// directly.
        /// </summary>
        public string DragText { get; set; }

        /// <summary>
        /// Token type given to dropped text. InsertText treats it like the type KeyPress derives
        /// from a typed character.
        /// </summary>
        public int DragCategory { get; set; }

        public List<string> LocalVariableList { get; set; }

        /// <summary>
        /// The getter returns the source formula, not the box's displayed text. The setter replaces
        /// the formula and either empties the box or reparses with spacing fixed and repaints.
        /// </summary>
        public override string Text
        {
            get => formula;
            set
            {
                formula = value;
                // The token list is cleared first so an empty formula leaves no stale tokens.
                // InsertText and DeleteText then see an empty list and reparse lazily.
                formulaParse.MyFormulaArray.Clear();
                if (string.IsNullOrEmpty(formula))
                    ((Control)richTextBoxEx1).Text = string.Empty;
                else
                    ShowFormula(setParseFormula: true, setFixSpacing: true);
            }
        }

        /// <summary>
        /// Passes the list straight to the parser; the LocalVariableList property is not touched.
        /// </summary>
        public void SetLocalVariableArray(List<string> listArray) => formulaParse.SetLocalVariableArray(listArray);

        /// <summary>
        /// Runs a fixed order of checks over the current token list. The first failure shows a
        /// message box, logs the message with the formula and returns false. With an empty list no
        /// loop finds anything, the parenthesis depth stays 0 and ValidateFormula_Part2 returns
        /// true.
        /// </summary>
        public bool ValidateFormula()
        {
            foreach (FunctionParse.FormulaArray formulaArray in formulaParse.MyFormulaArray)
            {
                // A type-0 token named NA, NAN or NOT_A_NUMBER fails unless its Parameter text
                // starts and ends with a double quote. A bare NA is rejected, while the same word
                // wrapped in double quotes passes.
                if (formulaArray.ParameterType == 0 && ((formulaArray.ParameterName == "NA" || formulaArray.ParameterName == "NAN") || formulaArray.ParameterName == "NOT_A_NUMBER") && (formulaArray.Parameter[0] != '"' || formulaArray.Parameter[formulaArray.ParameterLength - 1] != '"'))
                {
                    string str = "'" + formulaArray.ParameterName + "' is not allowed in a formula, please use quotation marks in the text to denote a character or string value.";
                    ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error");
                    LogFile.Write(str + "  Formula=" + formula);
                    return false;
                }
            }
            // Only the first non-type-7 token is checked; the loop breaks after it. With tokens
            // space, "*", "2", the space is skipped and the leading operator is rejected.
            foreach (FunctionParse.FormulaArray formulaArray in formulaParse.MyFormulaArray)
            {
                if (formulaArray.ParameterType != 7)
                {
                    if (formulaArray.ParameterType == 3)
                    {
                        string str = "Two operators are not allowed to follow each other.";
                        ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error");
                        LogFile.Write(str + "  Formula=" + formula);
                        return false;
                    }
                    if (formulaArray.ParameterType == 9)
                    {
                        string str = "Cannot start formula with closing parenthesis.";
                        ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error");
                        LogFile.Write(str + "  Formula=" + formula);
                        return false;
                    }
                    break;
                }
            }
            // Mirror of the leading check, walking back from the end to the last non-type-7 token.
            // That token may not be an operator or an opening parenthesis.
            for (int index = formulaParse.MyFormulaArray.Count - 1; index >= 0; --index)
            {
                if (formulaParse.MyFormulaArray[index].ParameterType != 7)
                {
                    if (formulaParse.MyFormulaArray[index].ParameterType == 3)
                    {
                        string str = "Two operators are not allowed to follow each other.";
                        ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error");
                        LogFile.Write(str + "  Formula=" + formula);
                        return false;
                    }
                    if (formulaParse.MyFormulaArray[index].ParameterType == 8)
                    {
                        string str = "Cannot end formula with opening parenthesis.";
                        ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error");
                        LogFile.Write(str + "  Formula=" + formula);
                        return false;
                    }
                    break;
                }
            }
            // A numeric token consisting of a lone "." has no digits and is rejected. "1." or ".5"
            // pass this check.
            foreach (FunctionParse.FormulaArray formulaArray in formulaParse.MyFormulaArray)
            {
                if (formulaArray.ParameterType == 6 && formulaArray.Parameter == ".")
                {
                    string str = "Decimal point without a value, please either add a valid number to the left of the decimal point, or remove it completely.";
                    ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error");
                    LogFile.Write(str + "  Formula=" + formula);
                    return false;
                }
            }
            // Only the net count is checked here, not the order. ")(" nets to 0 and passes, but it
            // is caught by the leading-token check and by Part2's rule against a closing
            // parenthesis before an opening one.
            int parenthesisDepth = 0;
            foreach (FunctionParse.FormulaArray formulaArray in formulaParse.MyFormulaArray)
            {
                if (formulaArray.ParameterType == 8)
                    ++parenthesisDepth;
                if (formulaArray.ParameterType == 9)
                    --parenthesisDepth;
            }
            if (parenthesisDepth != 0)
            {
                string str = "Opening and closing parentheses must match.";
                ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error");
                LogFile.Write(str + "  Formula=" + formula);
                return false;
            }
            // Tokens other than operators (3) and commas (5) may contain none of these characters.
            // The list includes operator characters, so "+" is accepted only as its own operator
            // token, never inside a name.
            char[] charArray = "$:!+=-/*,^%&@".ToCharArray();
            foreach (FunctionParse.FormulaArray formulaArray in formulaParse.MyFormulaArray)
            {
                if (formulaArray.ParameterType != 3 && formulaArray.ParameterType != 5 && formulaArray.Parameter.IndexOfAny(charArray) >= 0)
                {
                    string str = "The specified characters cannot be used in a parameter name.";
                    ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error");
                    LogFile.Write(str + "  Formula=" + formula);
                    return false;
                }
            }
            return ValidateFormula_Part2();
        }

        /// <summary>
        /// Compares each non-type-7 token with the next non-type-7 token after it, so spaces
        /// between tokens do not hide a bad pair. The outer loop stops one short of the end because
        /// the last token has no successor.
        /// </summary>
        private bool ValidateFormula_Part2()
        {
            string str;
            for (int index1 = 0; index1 < formulaParse.MyFormulaArray.Count - 1; ++index1)
            {
                if (formulaParse.MyFormulaArray[index1].ParameterType != 7)
                {
                    int parameterType = formulaParse.MyFormulaArray[index1].ParameterType;
                    // num stays 0 when only type-7 tokens follow, and 0 matches none of the
                    // follower rules below for types 1, 4, 5, 6, 8 or 9.
                    int num = 0;
                    for (int index2 = index1 + 1; index2 <= formulaParse.MyFormulaArray.Count - 1; ++index2)
                    {
                        if (formulaParse.MyFormulaArray[index2].ParameterType != 7)
                        {
                            num = formulaParse.MyFormulaArray[index2].ParameterType;
                            break;
                        }
                    }
                    // Two neighbours of the same type fail unless both are parentheses. For "2 3"
                    // the types are 6, 7, 6: the space is skipped, 6 meets 6, and the
                    // multiplication hint is shown. "((" and "))" are allowed.
                    if (parameterType == num && num != 8 && num != 9)
                    {
                        str = "Cannot follow this parameter value with another parameter, did you mean to put multiplication?";
                        ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                        LogFile.Write(str + "  Formula=" + formula, "");
                        return false;
                    }
                    // An opening parenthesis directly followed by an operator fails, so unary
                    // operators after "(" are rejected.
                    if (parameterType == 8 && num == 3)
                    {
                        str = "Opening parenthesis cannot be followed by an operator.";
                        ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                        LogFile.Write(str + "  Formula=" + formula, "");
                        return false;
                    }
                    // After a closing parenthesis, an opening parenthesis, value (4), string (1)
                    // or number (6) all fail. That leaves operators, commas, another closing
                    // parenthesis or the end of the formula.
                    if (parameterType == 9)
                    {
                        if (num == 8)
                        {
                            str = "Closing parenthesis cannot be followed by an opening parenthesis.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 4)
                        {
                            str = "Closing parenthesis cannot be followed by a value.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 1)
                        {
                            str = "Closing parenthesis cannot be followed by a string value.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 6)
                        {
                            str = "Closing parenthesis cannot be followed by a number value.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                    }
                    // After a comma, an operator or a closing parenthesis fails, so an argument
                    // list cannot end with an empty argument or start one with an operator.
                    if (parameterType == 5)
                    {
                        if (num == 3)
                        {
                            str = "Comma cannot be followed by an operator.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 9)
                        {
                            str = "Comma cannot be followed by a closing parenthesis.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                    }
                    // A numeric literal may not be followed by an opening parenthesis, string or
                    // parameter, so implied multiplication such as "2(" or "2x" is rejected.
                    if (parameterType == 6)
                    {
                        if (num == 8)
                        {
                            str = "Literal numeric value cannot be followed by an opening parenthesis.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 1)
                        {
                            str = "Literal numeric value cannot be followed by a string value.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 4)
                        {
                            str = "Literal numeric value cannot be followed by a parameter.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                    }
                    // A string value may not be followed by another string or a parameter. String
                    // followed by string is already caught by the same-type rule above.
                    if (parameterType == 1)
                    {
                        if (num == 1)
                        {
                            str = "A string value cannot be followed by another string value.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 4)
                        {
                            str = "A string value cannot be followed by a parameter.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                    }
                    // A parameter may not be followed by an opening parenthesis, string or number.
                    // A parameter followed by a parameter is already caught by the same-type rule.
                    if (parameterType == 4)
                    {
                        if (num == 8)
                        {
                            str = "A parameter cannot be followed by an opening parenthesis.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 1)
                        {
                            str = "A parameter cannot be followed by a string value.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                        if (num == 6)
                        {
                            str = "A parameter cannot be followed by a number value.";
                            ErrorCatch.ShowMessageBox((IWin32Window)this, str, "Formula Error", MessageBoxIcon.Asterisk);
                            LogFile.Write(str + "  Formula=" + formula, "");
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the box from the token list by appending each token at the caret with
        /// SelectedText after setting SelectionColor, so each run keeps its own colour. Display
        /// text is chosen per type, so the box can differ from formula: type 1 shows TokenName, and
        /// other types show AltParameter when it is set.
        /// </summary>
        private void ShowFormula(bool setParseFormula, bool setFixSpacing = false)
        {
            ((Control)richTextBoxEx1).Text = string.Empty;
            if (setParseFormula)
                formulaParse.ParseFormula(formula, setFixSpacing);
            foreach (FunctionParse.FormulaArray formulaArray in formulaParse.MyFormulaArray)
            {
                int parameterType = formulaArray.ParameterType;
                string tokenName = formulaArray.TokenName;
                string parameterName = formulaArray.ParameterName;
                string parameter = formulaArray.Parameter;
                string altParameter = formulaArray.AltParameter;
                switch (parameterType)
                {
                    case 1:
                        richTextBoxEx1.SelectionColor = System.Drawing.Color.RoyalBlue;
                        ((RichTextBoxEx)richTextBoxEx1).RichTextBox.SelectedText = tokenName;
                        break;
                    // A type-2 token with no AltParameter is drawn red, using Parameter or, when
                    // that is empty, ParameterName. Once AltParameter is set it is drawn black
                    // like ordinary text.
                    case 2:
                        string str = parameter;
                        if (string.IsNullOrEmpty(altParameter))
                        {
                            if (string.IsNullOrEmpty(str))
                                str = parameterName;
                            richTextBoxEx1.SelectionColor = System.Drawing.Color.Red;
                            ((RichTextBoxEx)richTextBoxEx1).RichTextBox.SelectedText = str;
                            break;
                        }
                        richTextBoxEx1.SelectionColor = System.Drawing.Color.Black;
                        ((RichTextBoxEx)richTextBoxEx1).RichTextBox.SelectedText = altParameter;
                        break;
                    default:
                        string selectedText = parameter;
                        if (!string.IsNullOrEmpty(altParameter))
                            selectedText = altParameter;
                        richTextBoxEx1.SelectionColor = System.Drawing.Color.Black;
                        ((RichTextBoxEx)richTextBoxEx1).RichTextBox.SelectedText = selectedText;
                        break;
                }
            }
        }

        /// <summary>
        /// Enables dropping on the inner RichTextBox and connects its drag and mouse events to the
        /// same handlers that InitializeComponent wires on the wrapper.
        /// </summary>
        private void FormulaEditorControl_Load(object sender, EventArgs e)
        {
            ((RichTextBoxEx)richTextBoxEx1).RichTextBox.AllowDrop = true;
            ((Control)((RichTextBoxEx)richTextBoxEx1).RichTextBox).DragDrop += new DragEventHandler(this.richTextBoxEx1_DragDrop);
            ((Control)((RichTextBoxEx)richTextBoxEx1).RichTextBox).DragEnter += new DragEventHandler(this.richTextBoxEx1_DragEnter);
            ((Control)((RichTextBoxEx)richTextBoxEx1).RichTextBox).MouseMove += new MouseEventHandler(this.richTextBoxEx1_MouseMove);
            ((Control)((RichTextBoxEx)richTextBoxEx1).RichTextBox).MouseClick += new MouseEventHandler(this.richTextBoxEx1_MouseClick);
        }

        /// <summary>
        /// Dropped text whose name is one of FromDate, ToDate, StartTime or EndTime replaces a
        /// non-empty formula entirely, after a yes/no confirmation. Any other drop is inserted at
        /// the caret with DragCategory as its token type.
        /// </summary>
        private void richTextBoxEx1_DragDrop(object sender, DragEventArgs e)
        {
            if (!CanDragDrop)
                return;
            if (((Control)richTextBoxEx1).Text.Length > 0 && (DragText.Contains("FromDate") || DragText.Contains("ToDate") || (DragText.Contains("StartTime") || DragText.Contains("EndTime"))))
            {
                if (ErrorCatch.ShowMessageBoxYesNo("Please confirm overwrite existing formula " + DragText + ".", "", MessageBoxDefaultButton.Button1))
                {
                    ((Control)richTextBoxEx1).Text = string.Empty;
                    ((Control)richTextBoxEx1).Text = DragText;
                    // The formula is read back from the box after assigning DragText, and
                    // ShowFormula then reparses it and repaints.
                    formula = ((Control)richTextBoxEx1).Text;
                    ShowFormula(true);
                }
                return;
            }
            selectionStart = richTextBoxEx1.SelectionStart;
            // A drop inserts and never replaces the selection, so the length is forced to 0.
            selectionLength = 0;
            DropText(selectionStart, DragText, DragCategory);
        }

        private void richTextBoxEx1_DragEnter(object sender, DragEventArgs e)
        {
            if (CanDragDrop)
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Intercepts editing keys so the box never changes its own text. Backspace with no
        /// selection steps back one position and deletes there; Backspace at position 0 and Delete
        /// at the end are swallowed. Arrow keys stay unhandled so the box moves the caret itself.
        /// </summary>
        private void richTextBoxEx1_KeyDown(object sender, KeyEventArgs e)
        {
            selectionStart = richTextBoxEx1.SelectionStart;
            selectionLength = richTextBoxEx1.SelectionLength;
            switch (e.KeyCode)
            {
                case Keys.Back:
                    if (selectionStart == 0)
                    {
                        e.Handled = true;
                        return;
                    }
                    if (selectionLength == 0)
                        --selectionStart;
                    DeleteText(selectionStart, selectionLength);
                    e.Handled = true;
                    break;
                case Keys.Delete:
                    if (selectionStart == richTextBoxEx1.TextLength)
                    {
                        e.Handled = true;
                        return;
                    }
                    DeleteText(selectionStart, selectionLength);
                    e.Handled = true;
                    if (selectionStart < ((Control)richTextBoxEx1).Text.Length)
                    {
                        richTextBoxEx1.SelectionStart = selectionStart;
                        break;
                    }
                    break;
                case Keys.End:
                    if (richTextBoxEx1.TextLength != 0)
                    {
                        // End places the caret at formula.Length, the source length, rather than
                        // at the box's TextLength.
                        richTextBoxEx1.SelectionStart = formula.Length;
                        e.Handled = true;
                        break;
                    }
                    break;
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    e.Handled = false;
                    return;
                case Keys.Home:
                    if (richTextBoxEx1.TextLength != 0)
                    {
                        richTextBoxEx1.SelectionStart = 0;
                        e.Handled = true;
                        break;
                    }
                    break;
            }
            // Every key that reaches this point is marked handled, including ones the switch did
            // not list.
            e.Handled = true;
            // Paste works only with the caret at the start or end. Clipboard text is joined to the
            // source formula and reparsed. With the caret in the middle nothing is pasted.
            if (e.KeyData == (Keys.Control | Keys.V) || e.KeyCode == Keys.Insert && e.Shift)
            {
                if (richTextBoxEx1.TextLength == 0 || selectionStart == 0)
                {
                    formula = Clipboard.GetText() + formula;
                    ShowFormula(true);
                    e.Handled = true;
                }
                else if (selectionStart == richTextBoxEx1.TextLength)
                {
                    formula += Clipboard.GetText();
                    ShowFormula(true);
                    e.Handled = true;
                }
            }
            // Ctrl+C copies the displayed selection, which may show TokenName or AltParameter text
            // rather than the source formula text.
            if (e.KeyData != (Keys.Control | Keys.C))
                return;
            if (!string.IsNullOrEmpty(richTextBoxEx1.SelectedText))
                Clipboard.SetText(richTextBoxEx1.SelectedText, TextDataFormat.UnicodeText);
            e.Handled = true;
        }

        /// <summary>
        /// Suppresses every character and decides its token type itself. Operators become type 3,
        /// digits and "." type 6, "(" type 8, ")" type 9 and space type 7. Any other character,
        /// letters included, is dropped, so names reach the formula only through drops, clicks,
        /// paste or Text.
        /// </summary>
        private void richTextBoxEx1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            selectionStart = richTextBoxEx1.SelectionStart;
            selectionLength = richTextBoxEx1.SelectionLength;
            // Once the box shows one of the date or time names, typing is refused and the message
            // names the first token's Parameter.
            if (((Control)richTextBoxEx1).Text.Length > 0 && (((Control)richTextBoxEx1).Text.Contains("FromDate") || ((Control)richTextBoxEx1).Text.Contains("ToDate") || (((Control)richTextBoxEx1).Text.Contains("StartTime") || ((Control)richTextBoxEx1).Text.Contains("EndTime")))) {
                ErrorCatch.ShowMessageBox(formulaParse.MyFormulaArray[0].Parameter + " already has a formula assigned.", "", MessageBoxIcon.Asterisk);

            }
            else
            {
                if (IsOperator(e.KeyChar))
                {
                    InsertText(selectionStart, Convert.ToString(e.KeyChar), 3);
                }
                else if (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == '.')
                {
                    InsertText(selectionStart, Convert.ToString(e.KeyChar), 6);
                }
                else if (e.KeyChar == '(')
                {
                    InsertText(selectionStart, Convert.ToString(e.KeyChar), 8);
                }
                else if (e.KeyChar == ')')
                {
                    InsertText(selectionStart, Convert.ToString(e.KeyChar), 9);
                }
                else
                {
                    if (e.KeyChar != ' ')
                        return;
                    InsertText(selectionStart, Convert.ToString(e.KeyChar), 7);
                }
            }
        }

        /// <summary>
        /// Clicking a token whose parameter name is one of the pick names opens a selection dialog.
        /// The choice is written into that token, the formula is rebuilt and reparsed, and the
        /// caret is placed after it. Clicks on other tokens, or dialogs that are cancelled, change
        /// nothing.
        /// </summary>
        private void richTextBoxEx1_MouseClick(object sender, MouseEventArgs e)
        {
            ((Control)richTextBoxEx1).Cursor = Cursors.IBeam;
            selectionStart = richTextBoxEx1.SelectionStart;
            selectionLength = richTextBoxEx1.SelectionLength;
            string parameterName = formulaParse.GetParameterName(selectionStart);
            if (string.IsNullOrEmpty(parameterName))
                return;
            string newParameter = string.Empty;
            int setIdColumn1 = -1;
            string displayText = string.Empty;
            DatabaseSelect databaseSelect = new DatabaseSelect();
            if (string.Compare(parameterName, "CollectionCode", StringComparison.OrdinalIgnoreCase) == 0)
            {
                databaseSelect.DatabaseCode = 26;
                databaseSelect.InitializeControl();
                databaseSelect.FormTitle = "Select Collection";
                if (databaseSelect.ShowDialog() == DialogResult.OK)
                    newParameter = "'" + databaseSelect.SelectedItem + "'";
            }
            else if (string.Compare(parameterName, "InputID", StringComparison.OrdinalIgnoreCase) == 0)
            {
                DatabaseSelectList databaseSelectList = new DatabaseSelectList();
                databaseSelectList.FillTree(3, "", "");
                if (databaseSelectList.ShowDialog() == DialogResult.OK)
                {
                    // For ID-style picks the numeric ID goes into the formula, and the quoted name
                    // goes into the display text (displayText).
                    newParameter = Convert.ToString(databaseSelectList.SelectedValue);
                    setIdColumn1 = databaseSelectList.SelectedValue;
                    displayText = "'" + databaseSelectList.SelectedItem + "'";
                }
            }
            else if (string.Compare(parameterName, "Channel", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // FindPreviousParameter returning the bare name means the earlier placeholder
                // still holds its name instead of a chosen value. Channel needs both the
                // collection code and the channel type filled first; their quotes are stripped
                // before they are used as FillTree filters.
                string collectionCode = formulaParse.FindPreviousParameter(selectionStart, "CollectionCode");
                string channelType = formulaParse.FindPreviousParameter(selectionStart, "ChannelType");
                if (string.Compare(collectionCode, "CollectionCode", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(channelType, "ChannelType", StringComparison.OrdinalIgnoreCase) == 0)
                    ErrorCatch.ShowMessageBox((IWin32Window)this, "Identify the collection code and channel type BEFORE identifying channel.", "Select Channel", MessageBoxIcon.Asterisk);
                else {
                    string setCollectionCode = StringFunctions.StripSurroundingQuotes(collectionCode);
                    string setChannelType = StringFunctions.StripSurroundingQuotes(channelType);
                    DatabaseSelectList databaseSelectList = new DatabaseSelectList();
                    databaseSelectList.FillTree(2, setCollectionCode, setChannelType);
                    if (databaseSelectList.ShowDialog() == DialogResult.OK)
                        newParameter = "'" + databaseSelectList.SelectedItem + "'";
                }
            }
            else if (string.Compare(parameterName, "ChannelType", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Channel type needs only the collection code filled, and it is passed to FillTree
                // as its sole filter.
                string collectionCode = formulaParse.FindPreviousParameter(selectionStart, "CollectionCode");
                if (string.Compare(collectionCode, "CollectionCode", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    ErrorCatch.ShowMessageBox((IWin32Window)this, "Identify the collection code BEFORE identifying channel type.", "Select Collection", MessageBoxIcon.Asterisk);
                }
                else
                {
                    string setCollectionCode = StringFunctions.StripSurroundingQuotes(collectionCode);
                    DatabaseSelectList databaseSelectList = new DatabaseSelectList();
                    databaseSelectList.FillTree(1, setCollectionCode, "");
                    if (databaseSelectList.ShowDialog() == DialogResult.OK)
                        newParameter = "'" + databaseSelectList.SelectedItem + "'";
                }
            }
            else if (string.Compare(parameterName, "CalcChannel", StringComparison.OrdinalIgnoreCase) == 0)
            {
                DatabaseSelectList databaseSelectList = new DatabaseSelectList();
                databaseSelectList.FillTree(4, "", "");
                if (databaseSelectList.ShowDialog() == DialogResult.OK)
                {
                    newParameter = Convert.ToString(databaseSelectList.SelectedValue);
                    setIdColumn1 = databaseSelectList.SelectedValue;
                    displayText = "'" + databaseSelectList.SelectedItem + "'";
                }
            }
            else if (string.Compare(parameterName, "DataQualityFlags", StringComparison.OrdinalIgnoreCase) == 0)
            {
                DatabaseSelectList databaseSelectList = new DatabaseSelectList();
                databaseSelectList.FillTree(5, "", "");
                if (databaseSelectList.ShowDialog() == DialogResult.OK)
                {
                    newParameter = Convert.ToString(databaseSelectList.SelectedValue);
                    setIdColumn1 = databaseSelectList.SelectedValue;
                    displayText = "'" + databaseSelectList.SelectedItem + "'";
                }
            }
            else if (string.Compare(parameterName, "FlagMask", StringComparison.OrdinalIgnoreCase) == 0)
            {
                DatabaseSelectList databaseSelectList = new DatabaseSelectList();
                databaseSelectList.FillTree(6, "", "");
                if (databaseSelectList.ShowDialog() == DialogResult.OK)
                    newParameter = "'" + databaseSelectList.SelectedItem + "'";
            }
            // setIdColumn1 stays -1 unless an ID pick succeeded, so a cancelled dialog or an
            // unrecognised name returns here without touching the formula.
            if (setIdColumn1 < 0 && string.IsNullOrEmpty(newParameter))
                return;
            int parameterArray = formulaParse.FindArrayIndex_This(selectionStart);
            if (parameterArray < 0)
                return;
            formulaParse.UpdateSegment(parameterArray, newParameter, displayText);
            // Start is read before the rebuild. For picks that only set newParameter, displayText is
            // empty and the caret lands at the token start; for ID picks it lands after the
            // display name.
            int parameterStart = formulaParse.MyFormulaArray[parameterArray].ParameterStart;
            formula = formulaParse.BuildFormula();
            ShowFormula(true);
            richTextBoxEx1.SelectionStart = parameterStart + displayText.Length;
            richTextBoxEx1.Focus();
        }

        /// <summary>
        /// Shows a hand cursor while the mouse is over a token whose parameter name is in this
        /// list. The cursor is reset to an I-beam on every move, so leaving such a token restores
        /// the normal cursor.
        /// </summary>
        private void richTextBoxEx1_MouseMove(object sender, MouseEventArgs e)
        {
            ((Control)richTextBoxEx1).Cursor = Cursors.IBeam;
            // GetCharIndexFromPosition maps the mouse point to a character index in the displayed
            // text, which is then looked up in the token list.
            int index = ((RichTextBoxEx)richTextBoxEx1).RichTextBox.GetCharIndexFromPosition(new System.Drawing.Point(e.X, e.Y));
            bool isSelectableParameter = false;
            string parameterName = formulaParse.GetParameterName(index);
            if (string.Compare(parameterName, "CalcChannel", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "InputID", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "CollectionCode", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "ChannelType", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "Channel", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "FromTime", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "ToTime", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "StartDate", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "EndDate", StringComparison.OrdinalIgnoreCase) == 0 || (string.Compare(parameterName, "FlagMask", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(parameterName, "DataQualityFlags", StringComparison.OrdinalIgnoreCase) == 0))))))))))
                isSelectableParameter = true;
            if (isSelectableParameter && this.Cursor != Cursors.Hand)
                ((Control)richTextBoxEx1).Cursor = Cursors.Hand;
            int num = parameterName != toolTip1.GetToolTip((Control)richTextBoxEx1) ? 1 : 0;
        }

        /// <summary>
        /// Marks the insertion as a drop so InsertText can refuse a type-1 drop on a pick
        /// placeholder.
        /// </summary>
        private void DropText(int setCursorLocation, string setDropText, int setDropCategory)
        {
            InsertText(setCursorLocation, setDropText, setDropCategory, true);
        }

        /// <summary>
        /// Cases are tried in order and the first that applies wins; every path returns true. An
        /// empty box takes the text as the whole formula. Otherwise the placeholder, whole-token
        /// replacement, numeric split and neighbour-attach rules follow. When the caret sits on a
        /// token of another kind and the text is not a digit or operator, nothing is inserted and
        /// only the caret moves.
        /// </summary>
        private bool InsertText(int setPosition, string setText, int setNewParameterType, bool setIsDrop = false)
        {
            if (richTextBoxEx1.TextLength == 0)
            {
                ((Control)richTextBoxEx1).Text = setText;
                richTextBoxEx1.SelectionStart = setText.Length;
                richTextBoxEx1.Focus();
                formula = ((Control)richTextBoxEx1).Text;
                formulaParse.ParseFormula(formula);
                ShowFormula(true);
                return true;
            }
            // Reparses lazily when the list is empty, for example after Text was set to an empty
            // string.
            if (formulaParse.MyFormulaArray.Count == 0)
                formulaParse.ParseFormula(formula);
            GetArrayPointers(setPosition);
            bool appendToPrevious = false;
            bool prependToNext = false;
            // A type-1 drop next to a type-2 token is ignored when the caret token is one of the
            // pick names, so those placeholders are filled only through MouseClick.
            if ((thisParameterType == 2 || prevParameterType == 2 || nextParameterType == 2) & setIsDrop && (setNewParameterType == 1 && (thisParameterName == "CollectionCode" || thisParameterName == "InputID" || (thisParameterName == "Channel" || thisParameterName == "ChannelType") || (thisParameterName == "CalcChannel" || thisParameterName == "DataQualityFlags" || thisParameterName == "FlagMask"))))
                return true;
            // Near any type-2 token the method returns without the later rules. It fills a type-2
            // token only while its ParameterName still equals the caret text, meaning the
            // placeholder is unfilled. Later matches override earlier ones, so next wins over
            // previous, which wins over this.
            if (thisParameterType == 2 || prevParameterType == 2 || nextParameterType == 2)
            {
                bool placeholderMatched = false;
                int parameterArray = -1;
                if (thisParameterType == 2 && thisParameterName == thisParameter)
                {
                    placeholderMatched = true;
                    parameterArray = thisArray;
                }
                if (prevParameterType == 2 && prevParameterName == thisParameter)
                {
                    placeholderMatched = true;
                    parameterArray = prevArray;
                }
                if (nextParameterType == 2 && nextParameterName == thisParameter)
                {
                    placeholderMatched = true;
                    parameterArray = nextArray;
                }
                if (placeholderMatched)
                {
                    FunctionParse.FormulaArray formulaArray = formulaParse.MyFormulaArray[parameterArray];
                    formulaArray.Parameter = setText;
                    formulaParse.MyFormulaArray[parameterArray] = formulaArray;
                    formula = formulaParse.BuildFormula();
                    ShowFormula(true);
                    richTextBoxEx1.SelectionStart = thisParameterStart + setText.Length;
                    richTextBoxEx1.Focus();
                }
                return true;
            }
            // Inside a non-empty string (1) or parameter (4) token, the span FindFormula_StartEnd
            // returns is replaced by the new text. The caret goes to the token start plus the new
            // text length.
            if (!string.IsNullOrEmpty(thisParameter) && (thisParameterType == 1 || thisParameterType == 4))
            {
                int sliced1;
                int sliced2;
                formulaParse.FindFormula_StartEnd(setPosition, out sliced1, out sliced2);
                string textBefore = StringFunctions.Left(formula, sliced1);
                string textAfter = StringFunctions.Right(formula, formula.Length - sliced2);
                formula = textBefore + setText + textAfter;
                formulaParse.ParseFormula(formula);
                ShowFormula(true);
                richTextBoxEx1.SelectionStart = thisParameterStart + setText.Length;
                richTextBoxEx1.Focus();
                return true;
            }
            // Digits and operators typed inside a number or type-0 token are spliced at thisMid.
            // For example, token "125" with thisMid 1 and "4" typed gives "1" + "4" + "25" =
            // "1425", with the caret one past the insertion point.
            if (setNewParameterType == 6 || setNewParameterType == 3)
            {
                if (thisArray > -1 && (thisParameterType == 6 || thisParameterType == 0))
                {
                    FunctionParse.FormulaArray formulaArray = formulaParse.MyFormulaArray[thisArray];
                    string parameterBefore = StringFunctions.Left(formulaArray.Parameter, thisMid);
                    string parameterAfter = StringFunctions.Right(formulaArray.Parameter, formulaArray.Parameter.Length - thisMid);
                    formulaArray.Parameter = parameterBefore + setText + parameterAfter;
                    formulaParse.MyFormulaArray[thisArray] = formulaArray;
                    formula = formulaParse.BuildFormula();
                    ShowFormula(true);
                    richTextBoxEx1.SelectionStart = setPosition + setText.Length;
                    richTextBoxEx1.Focus();
                    return true;
                }
                // Outside such a token, the text joins the following number if there is one,
                // otherwise the preceding token. The position checks below can override this
                // choice.
                if (nextParameterType == 6)
                    prependToNext = true;
                else
                    appendToPrevious = true;
            }
            // The caret on a type-0 token between an opening parenthesis and a closing parenthesis
            // whose NumberParameters is 0 gets no insertion; the caret is only restored.
            if (thisParameterType == 0 && prevParameterType == 8 && (nextParameterType == 9 && nextNumberParameters == 0))
            {
                richTextBoxEx1.SelectionStart = setPosition;
                richTextBoxEx1.Focus();
                return true;
            }
            // With no token at the caret, the text goes to the next token when nothing precedes
            // it, otherwise to the previous one, whatever the branch above chose.
            if (thisArray == -1 && prevArray == -1)
            {
                appendToPrevious = false;
                prependToNext = true;
            }
            else if (thisArray == -1 && prevArray != -1)
            {
                appendToPrevious = true;
                prependToNext = false;
            }
            if (appendToPrevious)
            {
                FunctionParse.FormulaArray formulaArray = formulaParse.MyFormulaArray[prevArray];
                formulaArray.Parameter = formulaArray.Parameter + setText;
                formulaParse.MyFormulaArray[prevArray] = formulaArray;
                formula = formulaParse.BuildFormula();
                ShowFormula(true);
                richTextBoxEx1.SelectionStart = setPosition + setText.Length;
                richTextBoxEx1.Focus();
                return true;
            }
            if (prependToNext)
            {
                FunctionParse.FormulaArray formulaArray = formulaParse.MyFormulaArray[nextArray];
                formulaArray.Parameter = setText + formulaArray.Parameter;
                formulaParse.MyFormulaArray[nextArray] = formulaArray;
                formula = formulaParse.BuildFormula();
                ShowFormula(true);
                richTextBoxEx1.SelectionStart = setPosition + setText.Length;
                richTextBoxEx1.Focus();
                return true;
            }
            richTextBoxEx1.SelectionStart = setPosition + setText.Length;
            return true;
        }

        /// <summary>
        /// Removes either a whole token or function span, or one character, around setStart;
        /// setLength is passed on but not used in the body. It always reparses, repaints and then
        /// calls DeleteText_FixParameter, which may put a placeholder name back.
        /// </summary>
        private bool DeleteText(int setStart, int setLength)
        {
            if (richTextBoxEx1.TextLength == 0)
                return true;
            if (formulaParse.MyFormulaArray.Count == 0)
                formulaParse.ParseFormula(formula);
            GetArrayPointers(setStart);
            // Box positions match formula positions only when no token shows AltParameter.
            // Otherwise the offset is rebuilt as the summed Parameter lengths of tokens 0 through
            // myArray in the source text.
            int formulaOffset = setStart;
            foreach (FunctionParse.FormulaArray formulaArray in formulaParse.MyFormulaArray)
            {
                if (!string.IsNullOrEmpty(formulaArray.AltParameter))
                {
                    formulaOffset = 0;
                    for (int index = 0; index <= myArray; ++index)
                        formulaOffset += formulaParse.MyFormulaArray[index].Parameter.Length;
                    break;
                }
            }
            // Strings, commas, named parentheses and unfilled type-2 placeholders are removed as a
            // whole span from FindFunction_StartEnd. The caret moves to the token start.
            if (myParameterType == 1 || myParameterType == 5 || (myParameterType == 8 && !string.IsNullOrEmpty(myTokenName) || myParameterType == 9 && !string.IsNullOrEmpty(myTokenName)) || (myParameterType == 2 && thisParameterName == myParameter))
            {
                int sliced1;
                int sliced2;
                formulaParse.FindFunction_StartEnd(setStart, out sliced1, out sliced2);
                string textBefore = StringFunctions.Left(formula, sliced1);
                string textAfter = StringFunctions.Right(formula, formula.Length - sliced2);
                formula = textBefore + textAfter;
                setStart = myParameterStart;
                // When the token has a parent, the "my" fields take the parent's argument count,
                // number and name. DeleteText_FixParameter then uses that name as the text to
                // reinsert.
                if (myParent > 0)
                {
                    myNumberParameters = formulaParse.MyFormulaArray[myParent].NumberParameters;
                    myParameterNumber = formulaParse.MyFormulaArray[myParent].ParameterNumber;
                    myParameterName = formulaParse.MyFormulaArray[myParent].ParameterName;
                    myParent = formulaParse.MyFormulaArray[myParent].Parent;
                }
            }
            else
            {
                if (myParameterType == 4)
                {
                    // A parameter token is removed as one segment through the parser, not
                    // character by character.
                    formulaParse.DeleteSegment(myArray);
                    formula = formulaParse.BuildFormula();
                    setStart = myParameterStart;
                }
                else if (myParameterType == 6)
                {
                    // A number token showing an AltParameter, such as an ID picked from a list,
                    // reverts to its ParameterName placeholder and clears the display name. The
                    // caret goes after the restored name.
                    if (!string.IsNullOrEmpty(formulaParse.MyFormulaArray[myArray].AltParameter))
                    {
                        FunctionParse.FormulaArray formulaArray = formulaParse.MyFormulaArray[myArray];
                        formulaArray.Parameter = formulaParse.MyFormulaArray[myArray].ParameterName;
                        formulaArray.AltParameter = string.Empty;
                        formulaParse.MyFormulaArray[myArray] = formulaArray;
                        formula = formulaParse.BuildFormula();
                        // Reparsed before ParameterName is read again so the caret uses the
                        // rebuilt token at the same index.
                        formulaParse.ParseFormula(formula);
                        setStart = myParameterStart + formulaParse.MyFormulaArray[myArray].ParameterName.Length;
                    }
                    else
                    {
                        // Removes exactly one character at offset formulaOffset. For example, "1234" with
                        // formulaOffset 1 becomes "134".
                        string textBefore = StringFunctions.Left(formula, formulaOffset);
                        string textAfter = StringFunctions.Right(formula, formula.Length - formulaOffset - 1);
                        formula = textBefore + textAfter;
                    }
                }
                else
                {
                    // Any other token type loses the single character at formulaOffset, the same
                    // slice as the numeric branch above.
                    string textBefore = StringFunctions.Left(formula, formulaOffset);
                    string textAfter = StringFunctions.Right(formula, formula.Length - formulaOffset - 1);
                    formula = textBefore + textAfter;
                }
            }
            // The formula string may have been changed directly, so the token list is rebuilt
            // before ShowFormula and the caret placement.
            formulaParse.ParseFormula(formula);
            ShowFormula(true);
            richTextBoxEx1.SelectionStart = setStart;
            richTextBoxEx1.Focus();
            DeleteText_FixParameter();
            return true;
        }

        /// <summary>
        /// Runs after DeleteText when the affected token or its parent takes arguments. It finds
        /// the argument span at the caret and strips its commas. If the remaining text is
        /// CollectionCode, InputID, Channel or ChannelType, myParameterName is inserted at caret
        /// minus sliced3 and the caret moves past it. For example, caret 10 and sliced3 2 insert at
        /// 8, and the caret lands at 10 plus the name length. It returns true only when text was
        /// inserted.
        /// </summary>
        private bool DeleteText_FixParameter()
        {
            int sliced1;
            int sliced2;
            int sliced3;
            if (formula.Length == 0 || myNumberParameters == 0)
                return false;
            formulaParse.FindParameter_FirstLast(richTextBoxEx1.SelectionStart, out sliced1, out sliced2, out sliced3);
            // A negative bound means no argument surrounds the caret, so nothing is changed.
            if (sliced1 < 0 || sliced2 < 0)
                return false;
            string argumentText = formula.Substring(sliced1, sliced2 - sliced1);
            string argumentName = argumentText.Replace(",", "");
            int sliced4 = richTextBoxEx1.SelectionStart;
            if (argumentName == "CollectionCode" || argumentName == "InputID" || argumentName == "Channel" || argumentName == "ChannelType")
            {
                string textBefore = StringFunctions.Left(formula, sliced4 - sliced3);
                string textAfter = StringFunctions.Right(formula, formula.Length - sliced4 + sliced3);
                formula = textBefore + myParameterName + textAfter;
                formulaParse.ParseFormula(formula);
                ShowFormula(true);
                richTextBoxEx1.SelectionStart = sliced4 + myParameterName.Length;
                richTextBoxEx1.Focus();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reparses the box's displayed text and removes the token at setCursor when its name
        /// equals its text ignoring case, or when setForce is set. With setRemoveAllSegments the
        /// removal runs from the token start to the next ";". It returns the start position, or -1
        /// when nothing was removed.
        /// </summary>
        private int RemoveSegment(int setCursor, bool setForce, bool setRemoveAllSegments)
        {
            formulaParse.ParseFormula(((Control)richTextBoxEx1).Text);
            int currentArrayIndex = formulaParse.GetCurrentArrayIndex(setCursor);
            if (currentArrayIndex < 0)
                return -1;
            string parameterName = formulaParse.MyFormulaArray[currentArrayIndex].ParameterName;
            string parameter = formulaParse.MyFormulaArray[currentArrayIndex].Parameter;
            if (string.Compare(parameterName, parameter, StringComparison.OrdinalIgnoreCase) == 0 | setForce)
            {
                int parameterStart = formulaParse.MyFormulaArray[currentArrayIndex].ParameterStart;
                int length = formulaParse.MyFormulaArray[currentArrayIndex].ParameterLength;
                if (setRemoveAllSegments)
                    length = ((Control)richTextBoxEx1).Text.IndexOf(";", parameterStart, StringComparison.Ordinal) - parameterStart;
                ((Control)richTextBoxEx1).Text = ((Control)richTextBoxEx1).Text.Remove(parameterStart, length);
                richTextBoxEx1.SelectionStart = parameterStart;
                return parameterStart;
            }
            return -1;
        }

        /// <summary>
        /// Fills the this, prev and next snapshots for a position, resetting each group first. A
        /// missing token (index -1) therefore reads as type 0 with empty strings; thisParent resets
        /// to -1, while prevParent and nextParent reset to 0. It must run before InsertText or
        /// DeleteText reads any of these fields.
        /// </summary>
        private void GetArrayPointers(int setPosition)
        {
            thisArray = formulaParse.FindArrayIndex_This(setPosition);
            prevArray = formulaParse.FindArrayIndex_Prev(setPosition, true);
            nextArray = formulaParse.FindArrayIndex_Next(setPosition);
            thisMid = 0;
            // thisMid is computed only when a token lies at the position; otherwise it stays 0.
            if (thisArray >= 0)
                thisMid = formulaParse.GetThisStringPosition(thisArray, setPosition);
            thisParameter = string.Empty;
            thisParameterType = 0;
            thisParameterNumber = 0;
            thisParameterStart = 0;
            thisParameterLength = 0;
            thisParameterName = string.Empty;
            thisNumberParameters = 0;
            thisTokenName = string.Empty;
            thisParent = -1;
            if (thisArray >= 0)
            {
                thisParameter = formulaParse.MyFormulaArray[thisArray].Parameter;
                thisParameterType = formulaParse.MyFormulaArray[thisArray].ParameterType;
                thisParameterNumber = formulaParse.MyFormulaArray[thisArray].ParameterNumber;
                thisParameterStart = formulaParse.MyFormulaArray[thisArray].ParameterStart;
                thisParameterLength = formulaParse.MyFormulaArray[thisArray].ParameterLength;
                thisParameterName = formulaParse.MyFormulaArray[thisArray].ParameterName;
                thisNumberParameters = formulaParse.MyFormulaArray[thisArray].NumberParameters;
                thisTokenName = formulaParse.MyFormulaArray[thisArray].TokenName;
                thisParent = formulaParse.MyFormulaArray[thisArray].Parent;
                if (thisParameterType != 1)
                    thisParameterName = formulaParse.MyFormulaArray[thisArray].ParameterName;
            }
            prevParameter = string.Empty;
            prevParameterType = 0;
            prevParameterNumber = 0;
            prevParameterStart = 0;
            prevParameterLength = 0;
            prevParameterName = string.Empty;
            prevNumberParameters = 0;
            prevTokenName = string.Empty;
            prevParent = 0;
            if (prevArray >= 0)
            {
                prevParameter = formulaParse.MyFormulaArray[prevArray].Parameter;
                prevParameterType = formulaParse.MyFormulaArray[prevArray].ParameterType;
                prevParameterNumber = formulaParse.MyFormulaArray[prevArray].ParameterNumber;
                prevParameterStart = formulaParse.MyFormulaArray[prevArray].ParameterStart;
                prevParameterLength = formulaParse.MyFormulaArray[prevArray].ParameterLength;
                prevParameterName = formulaParse.MyFormulaArray[prevArray].ParameterName;
                prevNumberParameters = formulaParse.MyFormulaArray[prevArray].NumberParameters;
                prevTokenName = formulaParse.MyFormulaArray[prevArray].TokenName;
                prevParent = formulaParse.MyFormulaArray[prevArray].Parent;
                if (prevParameterType != 1)
                    prevParameterName = formulaParse.MyFormulaArray[prevArray].ParameterName;
            }
            nextParameter = string.Empty;
            nextParameterType = 0;
            nextParameterNumber = 0;
            nextParameterStart = 0;
            nextParameterLength = 0;
            nextParameterName = string.Empty;
            nextNumberParameters = 0;
            nextTokenName = string.Empty;
            nextParent = 0;
            if (nextArray >= 0)
            {
                nextParameter = formulaParse.MyFormulaArray[nextArray].Parameter;
                nextParameterType = formulaParse.MyFormulaArray[nextArray].ParameterType;
                nextParameterNumber = formulaParse.MyFormulaArray[nextArray].ParameterNumber;
                nextParameterStart = formulaParse.MyFormulaArray[nextArray].ParameterStart;
                nextParameterLength = formulaParse.MyFormulaArray[nextArray].ParameterLength;
                nextParameterName = formulaParse.MyFormulaArray[nextArray].ParameterName;
                nextNumberParameters = formulaParse.MyFormulaArray[nextArray].NumberParameters;
                nextTokenName = formulaParse.MyFormulaArray[nextArray].TokenName;
                nextParent = formulaParse.MyFormulaArray[nextArray].Parent;
                if (nextParameterType != 1)
                    nextParameterName = formulaParse.MyFormulaArray[nextArray].ParameterName;
            }
            // The "my" group copies the caret token. When that token has type 0, which includes no
            // token at all, it copies the next token instead, and myParameter takes next's
            // ParameterName rather than its Parameter.
            myArray = thisArray;
            myParameter = thisParameter;
            myParameterType = thisParameterType;
            myParameterNumber = thisParameterNumber;
            myParameterStart = thisParameterStart;
            myParameterLength = thisParameterLength;
            myParameterName = thisParameterName;
            myNumberParameters = thisNumberParameters;
            myTokenName = thisTokenName;
            myParent = thisParent;
            if (thisParameterType != 0)
                return;
            myArray = nextArray;
            myParameter = nextParameterName;
            myParameterType = nextParameterType;
            myParameterNumber = nextParameterNumber;
            myParameterStart = nextParameterStart;
            myParameterLength = nextParameterLength;
            myParameterName = nextParameterName;
            myNumberParameters = nextNumberParameters;
            myTokenName = nextTokenName;
            myParent = nextParent;
        }

        private void richTextBoxEx1_TextChanged(object sender, EventArgs e)
        {
            // Forwards only when someone subscribed, passing the inner box as sender.
            if (TextChanged == null)
                return;
            TextChanged(sender, e);
        }

        /// <summary>
        /// Records the caret on mouse down, before any click handling changes it.
        /// </summary>
        private void richTextBoxEx1_MouseDown(object sender, MouseEventArgs e) => selectionStart = richTextBoxEx1.SelectionStart;

        /// <summary>
        /// Recognises eight operator characters, including "&lt;", "&gt;" and "="; KeyPress gives
        /// each of them token type 3.
        /// </summary>
        private bool IsOperator(char setValue)
        {
            foreach (char chPtr in new char[8]
            {
        '-',
        '*',
        '/',
        '^',
        '+',
        '<',
        '>',
        '='
            })
            {
                if (chPtr.Equals(setValue))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// components owns the style manager and tool tip, while the rich text box is in Controls
        /// and is released by the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls: a rich text box filling the control, a style manager and a
        /// tool tip that is always shown. It wires the key, mouse, drag and text-change handlers on
        /// the box and hooks Load so the inner RichTextBox events are connected once the control
        /// loads.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            richTextBoxEx1 = new RichTextBoxEx();
            styleManager1 = new DevComponents.DotNetBar.StyleManager(components);
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            SuspendLayout();
            richTextBoxEx1.BackgroundStyle.Class = "";
            richTextBoxEx1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            richTextBoxEx1.Dock = DockStyle.Fill;
            richTextBoxEx1.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            richTextBoxEx1.Location = new System.Drawing.Point(0, 0);
            richTextBoxEx1.Name = "richTextBoxEx1";
            richTextBoxEx1.Size = new System.Drawing.Size(630, 150);
            richTextBoxEx1.TabIndex = 0;
            toolTip1.SetToolTip(richTextBoxEx1, "");
            richTextBoxEx1.TextChanged += new EventHandler(richTextBoxEx1_TextChanged);
            richTextBoxEx1.DragDrop += new DragEventHandler(richTextBoxEx1_DragDrop);
            richTextBoxEx1.DragEnter += new DragEventHandler(richTextBoxEx1_DragEnter);
            richTextBoxEx1.KeyDown += new KeyEventHandler(richTextBoxEx1_KeyDown);
            richTextBoxEx1.KeyPress += new KeyPressEventHandler(richTextBoxEx1_KeyPress);
            richTextBoxEx1.MouseClick += new MouseEventHandler(richTextBoxEx1_MouseClick);
            richTextBoxEx1.MouseDown += new MouseEventHandler(richTextBoxEx1_MouseDown);
            richTextBoxEx1.MouseMove += new MouseEventHandler(richTextBoxEx1_MouseMove);
            styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)13;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(1, 115, 199));
            toolTip1.ShowAlways = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(richTextBoxEx1);
            Name = "FormulaEditorControl";
            Size = new System.Drawing.Size(630, 150);
            Load += new EventHandler(FormulaEditorControl_Load);
            ResumeLayout(false);
        }
    }
}
