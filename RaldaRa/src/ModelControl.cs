/*
 * Builds and runs a form whose input controls are generated at run time from a list of detail
 * records held by a ModelCalculate instance, and shows totals from that instance's total records.
 * A load method fills the calculator and sets paint flags, and Repaint then recalculates,
 * evaluates each record's display rule, and rebuilds or refreshes the controls. Generated controls
 * are named after their record's variable, and that name is written back into the record so focus
 * and lookup can find the record again. When a focused control is left after an edit, its value is
 * written into the record, converted, recalculated and repainted, and the ModelCalculate event is
 * raised. Layout metrics are read from the designer's sample controls in Load; those samples are
 * disposed when the first generated layout is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JalviNor;
using RaldaRa.Part;


namespace RaldaRa;

public partial class ModelControl : DevExpress.XtraEditors.XtraUserControl
{
    /// <summary>
    /// Sets defaults before any model is loaded. PaintUnit shows metric unit text only when
    /// PartUnit is 1, so the undetermined value -1 shows English text. Both paint flags start
    /// false, so Repaint builds nothing until a load method sets them.
    /// </summary>
    public ModelControl()
    {
        InitializeComponent();
        ModelTimeUnit = 2;
        PartUnit = -1; // undetermined
        ModelUnit = -1; // undetermined
        DataLocation = 1;
        ShowTotalsBox = true;
        EnableCalculation = true;
        paintControls = false;
        paintValues = false;
    }

#region members and properties

    /// <summary>
    /// Owns the detail and total record arrays. This control reads a record by index, changes it
    /// and stores it back at the same index, rather than keeping its own copy of model data.
    /// </summary>
    readonly ModelCalculate modelCalculate = new();
    /// <summary>
    /// Each of these fields holds only the most recent control built by a paint helper; every paint
    /// call replaces it with a new instance, so earlier controls are reached through FindControl or
    /// the panel collections.
    /// </summary>
    Label labelX = new();
    DoubleInputControl doubleInput = new();
    CheckBox checkBoxX = new();
    GroupBox groupPanel = new();
    ComboBox comboBoxMS2 = new();
    /// <summary>
    /// paintControls makes RunDisplayRules rebuild every generated control; paintValues makes
    /// Repaint push record values into the controls that already exist.
    /// </summary>
    bool paintControls;
    bool paintValues;
    /// <summary>
    /// Index of the detail record whose control last took focus, set in ModelControl_Enter and used
    /// by LeaveControl to know which record to update.
    /// </summary>
    public int CurrentArrayIndex { get; private set; }

    /// <summary>
    /// These current fields are a snapshot of one detail record, filled by FillCurrent, that the
    /// paint helpers and LeaveControl read instead of indexing the array again.
    /// </summary>
    string currentVariableName = string.Empty;
    string currentDisplayName = string.Empty;
    string currentFormula = string.Empty;
    int currentPrecision = 3;
    string currentDisplayRule = string.Empty;
    string currentNote = string.Empty;
    string currentUnitText_English = string.Empty;
    string currentUnitText_Metric = string.Empty;
    bool currentAllowNegative;
    bool currentAllowOverride;
    bool currentEnableRange;
    double currentRangeMin;
    double currentRangeMax;
    int currentControlType;
    double currentUnitE2M_Convert;
    double currentUnitM2E_Convert;
    bool currentDisplayFlag;
    int currentTabIndex;
    bool currentTabStop;
    public string CurrentControlName { get; private set; }
    public bool CurrentHasChanged { get; private set; }
    public string CurrentOutputValue { get; private set; }
    bool currentDisplayRuleState;
    bool currentIsFormula;

    /// <summary>
    /// Raised at the end of LeaveControl, after the edited value has been stored and the model
    /// recalculated.
    /// </summary>
    public event EventHandler ModelCalculate;

    public string PartNumber { get; set; }
    public string AlternateKey { get; set; }
    public int Version { get; set; }
    public int State { get; set; }
    public string Route { get; set; }
    public int Operation { get; set; }
    public int DetailNumber { get; set; }
    public string ModelName { get; set; }
    public int MaterialIndex { get; set; }
    public string MaterialNumber { get; set; }
    public string SpeedFeed { get; set; }
    public int ModelTimeUnit { get; set; }
    public int PartUnit { get; set; }
    public int ModelUnit { get; set; }
    public int DataLocation { get; set; }
    public bool EnableCalculation { get; set; }
    /// <summary>
    /// Layout metrics taken from the designer's sample controls in ModelControl_Load, so generated
    /// controls line up with the designed layout.
    /// </summary>
    int LocationXLabel { get; set; }
    int LocationXControl { get; set; }
    int LocationYControl { get; set; }
    int ControlWidthText { get; set; }
    int ControlWidthNumeric { get; set; }
    int ControlWidthComboBox { get; set; }
    int ControlHeight { get; set; }
    int ControlSpaceBetween { get; set; }
    int ControlSpacingFull { get; set; }
    int ControlHeightBlankSpace { get; set; }
    int ControlLabelX { get; set; }
    int ControlUnitGap { get; set; }
    int GroupWidth { get; set; }
    int GroupLabelX { get; set; }
    int GroupLabelY { get; set; }
    int GroupControlX { get; set; }
    int GroupControlY { get; set; }
    /// <summary>
    /// locationY is the Y position for the next control placed directly on the top panel;
    /// isRepainting stops value-change events caused by a recalculation from marking the form as
    /// edited.
    /// </summary>
    int locationY;
    bool isRepainting;

    public bool ShowTotalsBox { get; set; }
    public bool CountTool { get; set; }
    public int TimePieceUnit { get; set; }
    /// <summary>
    /// controlCount counts generated controls for the Tab handling; groupLocationY is the next Y
    /// inside the open group box, and groupPanelOpen sends new controls into that box instead of
    /// the panel.
    /// </summary>
    int controlCount;
    int groupLocationY;
    bool groupPanelOpen;

    /// <summary>
    /// Set by user edits and cleared by LeaveControl, so leaving a control without editing does not
    /// trigger a recalculation.
    /// </summary>
    public bool HasTextChanged { get; set; }

    public string Note
    {
        get => modelCalculate.Note;
        set => modelCalculate.Note = value;
    }

    public ModelCalculate MyModelCalculate => modelCalculate;
    /// <summary>
    /// True only after PaintValues_Total finds a COSTPIECE total above zero; PaintTotalBox and
    /// PaintValues_Total reset it to false first.
    /// </summary>
    public bool EnableOkButton { get; private set; }

    # endregion

    /// <summary>
    /// Must run before the first PaintControls, because PaintControls disposes every control on the
    /// top panel, including the sample controls these metrics are read from.
    /// </summary>
    private void ModelControl_Load(object sender, EventArgs e)
    {
        // Sets the default look and feel, which affects every DevExpress control that uses the
        // default rather than only this one.
        DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.WXICompact);

        LocationXLabel = labelSample.Location.X;
        LocationXControl = textSample.Location.X;
        LocationYControl = textSampleTop.Location.Y;
        ControlWidthText = textSample.Width;
        ControlWidthNumeric = numberSample.Width;
        ControlWidthComboBox = comboBoxSampleMS.Width;
        ControlHeight = textSample.Height;
        // With the designer layout the gap is 154 − (130 + 21) = 3, so ControlSpacingFull becomes
        // 21 + 3 = 24 per row.
        ControlSpaceBetween =
            numberSample.Location.Y - (textSample.Location.Y + textSample.Height); // spacing between cell
        ControlSpacingFull = textSample.Height + ControlSpaceBetween;
        // Integer division: a height of 21 gives 10, the extra Y added for a blank-space record.
        ControlHeightBlankSpace = ControlHeight / 2; // amount of space under a blank space
        // Centres labels vertically against an input: (21 − 13) / 2 = 4 pixels of offset with the
        // designer sizes.
        ControlLabelX = (ControlHeight - labelSample.Height) / 2;
        // Gap between a numeric box and its unit label: 298 − (195 + 100) = 3 with the designer
        // positions.
        ControlUnitGap = unitSample.Location.X - (numberSample.Location.X + numberSample.Width);

            // Offsets used when controls are placed inside a generated group box: inputs go at X
            // 190 and the first row at Y 21 with the designer layout.
            GroupWidth = groupSample.Width;
            GroupLabelX = groupLabel.Location.X;
            GroupLabelY = groupLabel.Location.Y;
            GroupControlX = groupText.Location.X;
            GroupControlY = groupText.Location.Y;
    }

#region main code functions

    /// <summary>
    /// Loads a new part detail into the calculator, stores the identifying keys and resolves
    /// material and speed/feed. It then sets up a full rebuild of the controls without pushing
    /// values, because a new record has no entered values yet.
    /// </summary>
    public bool LoadModel_PartNew(string setPartNumber, string setAlternateKey, int setVersion, int setState,
        string setRoute, int setOperationNumber, int setDetailNumber, string setModelName,
        bool setIsNewPartDetailRecord)
    {
        if (!modelCalculate.LoadModel_PartNew(setPartNumber, setAlternateKey, setVersion, setState, setRoute,
                setOperationNumber, setDetailNumber, setModelName, setIsNewPartDetailRecord)) return false;

        PartNumber = setPartNumber;
        AlternateKey = setAlternateKey;
        Version = setVersion;
        State = setState;
        Route = setRoute;
        Operation = setOperationNumber;
        DetailNumber = setDetailNumber;
        try
        {
            // The returned flag is not examined; only the two named exceptions stop the load, and
            // any other exception message falls through so loading continues.
            var ok = CheckForMaterial();
        }
        catch (Exception ex)
        {
            // CheckForMaterial signals its two failure kinds only through these exact exception
            // messages, so the text here must match the text it throws.
            if (string.CompareOrdinal(ex.Message, "MaterialException") == 0)
            {
                ErrorCatch.ShowErrorMessage("","", "Must supply the Material by setting up Material in the BOM Information first.");
                return false;
            }

            if (string.CompareOrdinal(ex.Message, "SpeedFeedException") == 0)
            {
                ErrorCatch.ShowErrorMessage("", "", "Must supply the Material by setting up Material in the BOM Information first.");
                return false;
            }
        }
        // Copies whatever material and speed/feed values CheckForMaterial resolved into the
        // calculator before any calculation runs.
        modelCalculate.MaterialIndex = MaterialIndex;
        modelCalculate.MaterialNumber = MaterialNumber;
        modelCalculate.SpeedFeed = SpeedFeed;

        ModelName = modelCalculate.ModelName;
        CountTool = modelCalculate.CountTool;
        PartUnit = modelCalculate.PartUnit;
        // Only requests a rebuild; the controls are built by the next Repaint through
        // RunDisplayRules.
        paintControls = true;
        paintValues = false;
        return true;
    }

    /// <summary>
    /// Loads an existing part detail and requests both a rebuild and a value refresh, since saved
    /// values are already present in the records.
    /// </summary>
    public bool LoadModel_PartEdit(string setPartNumber, string setAlternateKey, int setVersion, int setState,
        string setRoute, int setOperationNumber, int setDetailNumber)
    {
        if (!modelCalculate.LoadModel_PartEdit(setPartNumber, setAlternateKey, setVersion, setState, setRoute,
                setOperationNumber, setDetailNumber)) return false;

        PartNumber = setPartNumber;
        AlternateKey = setAlternateKey;
        Version = setVersion;
        State = setState;
        Route = setRoute;
        Operation = setOperationNumber;
        DetailNumber = setDetailNumber;
        ModelName = modelCalculate.ModelName;
        Note = modelCalculate.Note;
        CountTool = modelCalculate.CountTool;
        PartUnit = modelCalculate.PartUnit;

        paintControls = true;
        paintValues = true;
        return true;
    }


    /// <summary>
    /// Converts stored values between unit systems in the calculator, then recalculates and
    /// repaints.
    /// </summary>
    public void ChangeUnitEM(int oldUnitEM, int newUnitEM)
    {
        modelCalculate.ChangeUnitEM(oldUnitEM, newUnitEM);
        var ok = Calculate();
    }

    /// <summary>
    /// Returns true whatever Repaint returns, so callers cannot see a failed calculation through
    /// this result.
    /// </summary>
    public bool Calculate()
    {
        var ok = Repaint();
        return true;
    }

    /// <summary>
    /// Order matters: the calculation must run first so display rules see fresh values, display
    /// rules may rebuild controls, and values and totals are painted last onto whatever controls
    /// now exist.
    /// </summary>
    public bool Repaint()
    {
        if (EnableCalculation)
        {
            // When EnableCalculation is false the stored results are painted as they are, with no
            // recalculation.
            if (!modelCalculate.Calculate(string.Empty)) return false;
        }

        RunDisplayRules();
        if (paintValues) PaintValues();

        PaintValues_Total();
        return true;
    }


    public bool SaveModel_Part()
    {
        if (!modelCalculate.SaveModel_Part()) return false;
        return true;
    }

# endregion

#region paint

    /// <summary>
    /// Rebuilds every generated control from the detail records. It disposes the current top-panel
    /// controls, walks the records in order and paints each visible one at the running Y position,
    /// opening and closing group boxes on types 7 and 8. Newly built controls take their values
    /// from CurrentOutputValue, so the value-refresh flag is cleared as well.
    /// </summary>
    void PaintControls()
    {
        paintControls = false;
        paintValues = false;
        controlCount = 0;
        locationY = LocationYControl;
        groupPanelOpen = false;
        var doPaint = true;
        SuspendLayout();

        // Runs from the end because disposing a control removes it from the collection, which
        // would shift the indexes of a forward loop.
        for (var x = splitContainer1.Panel1.Controls.Count - 1; x >= 0; x--)
            splitContainer1.Panel1.Controls[x].Dispose();

        for (var x = 0; x < modelCalculate.MyModelDetailArray.Count; x++)
        {
            FillCurrent(x);

            // A group start (type 7) whose display state is false turns off painting for every
            // following record until a group end (type 8) is reached.
            if (!currentDisplayRuleState && currentControlType == 7) doPaint = false;

            // While painting is off, each record is forced hidden. The type 8 record that ends the
            // hidden group is itself hidden, so PaintGroupPanel_End is not called for a group that
            // was never opened.
            if (!doPaint)
            {
                currentDisplayRuleState = false;
                if (currentControlType == 8) doPaint = true;
            }

            // Default Y step for record types that report no height; types 2, 10, 4 and 5 replace
            // it with a height plus the spacing.
            var controlEnd = ControlSpacingFull;
            if (currentDisplayRuleState)
            {
                switch (currentControlType)
                {
                    case 1: // text
                        PaintLabel(LocationXLabel);
                        PaintTextBox(LocationXControl, x);
                        PaintUnit(LocationXControl);
                        controlCount++;
                        break;

                    case 2: //double input
                    case 10:
                        PaintLabel(LocationXLabel);
                        // The first out value is the control's height and the second its right
                        // edge; the unit label goes one gap to the right of that edge, at 195 +
                        // 100 + 3 = 298 with the designer layout.
                        PaintDoubleInput(x, out controlEnd, out var controlEnd_x2);
                        PaintUnit(controlEnd_x2 + ControlUnitGap);
                        controlEnd += ControlSpaceBetween;
                        controlCount++;
                        break;

                    case 3: // integer
                        PaintLabel(LocationXLabel);
                        PaintIntegerInput(LocationXControl, x);
                        PaintUnit(ControlUnitGap);
                        controlCount++;
                        break;

                    case 4: // label
                        PaintLabel(LocationXLabel);
                        controlEnd += ControlSpaceBetween;
                        controlCount++;
                        break;

                    case 5: // dropdownlist - material size
                        PaintLabel(LocationXLabel);
                        PaintDropDownListMS(x, out controlEnd, out var controlEnd_x1);
                        PaintUnit(controlEnd_x1 + ControlUnitGap);
                        controlEnd += ControlSpaceBetween;
                        controlCount++;
                        break;

                    case 6: // checkbox
                        // The checkbox shows its own text, so no separate label or unit is
                        // painted, and the row advances by the default step.
                        PaintCheckBox(LocationXControl, x);
                        controlCount++;
                        break;
                }

                // Group start and end move the layout through the group helpers, a blank space
                // adds half a row, and any other record advances either the panel Y or the Y
                // inside the open group.
                if (currentControlType == 7)
                    x = PaintGroupPanel_Start(x);
                else if (currentControlType == 8)
                    PaintGroupPanel_End();
                else if (currentControlType == 9)
                    locationY += ControlHeightBlankSpace;
                else if (!groupPanelOpen)
                    locationY += controlEnd;
                else
                    groupLocationY += controlEnd;
            }
        }

        // Totals are laid out after the inputs, but only when ShowTotalsBox is set.
        if (ShowTotalsBox) PaintTotalBox();

        ResumeLayout();
        // Scrolling is enabled after layout resumes so a long list of generated rows can be
        // scrolled on the top panel.
        splitContainer1.Panel1.AutoScroll = true;
    }

    /// <summary>
    /// Names each label after its record's variable, so labels of different records do not share a
    /// name.
    /// </summary>
    void PaintLabel(int setLocationX)
    {
        var labelName = "labelSetup_" + currentVariableName;
        var labelText = currentDisplayName;
        PaintLabel(setLocationX, labelName, labelText);
    }

    /// <summary>
    /// Chooses metric unit text only when PartUnit is 1, and adds no label at all when the chosen
    /// text is empty.
    /// </summary>
    void PaintUnit(int setLocationX)
    {
        var labelName = "unitSetup_" + currentVariableName;
        var labelText = currentUnitText_English;
        if (PartUnit == 1) labelText = currentUnitText_Metric;
        if (!string.IsNullOrEmpty(labelText)) PaintUnit(setLocationX, labelName, labelText);
    }


    /// <summary>
    /// Places the label at the panel's running Y, or at the group's running Y when a group box is
    /// open, and adds it to that same container.
    /// </summary>
    void PaintLabel(int setLocationX, string labelName, string labelText)
    {
        var controlLocationY = locationY;
        if (groupPanelOpen) controlLocationY = groupLocationY;

        labelX = new Label();
        labelX.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        labelX.AutoSize = true;
        // ControlLabelX is a vertical offset (4 with the designer sizes) that centres the label
        // text against the 21-pixel input on the same row.
        labelX.Location = new Point(setLocationX, controlLocationY + ControlLabelX);
        labelX.Name = labelName;
        labelX.TabIndex = 0;
        labelX.Text = labelText;
        if (!groupPanelOpen) splitContainer1.Panel1.Controls.Add(labelX);
        else groupPanel.Controls.Add(labelX);
    }

    void PaintUnit(int setLocationX, string labelName, string labelText)
    {
        var controlLocationY = locationY;
        if (groupPanelOpen) controlLocationY = groupLocationY;

        labelX = new Label();
        // Unit labels are anchored to the right like the inputs beside them, so both move together
        // when the control is resized.
        labelX.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        labelX.AutoSize = true;
        labelX.Location = new Point(setLocationX, controlLocationY + ControlLabelX);
        labelX.Name = labelName;
        labelX.TabIndex = 0;
        labelX.Text = labelText;
        if (!groupPanelOpen) splitContainer1.Panel1.Controls.Add(labelX);
        else groupPanel.Controls.Add(labelX);
    }

    void PaintTextBox(int setLocationX, int setArrayIndex)
    {
    }

    void PaintIntegerInput(int setLocationX, int setArrayIndex)
    {
    }

    /// <summary>
    /// Builds the numeric input for one record: the name is stored in the record, limits come from
    /// the range and negative settings, the saved value is loaded, and formula fields are made
    /// read-only. It reports the control height and right edge so the caller can place the unit and
    /// advance the row.
    /// </summary>
    void PaintDoubleInput(int setArrayIndex, out int outControlHeight, out int outControlEnd)
    {
        var controlLocationX = LocationXControl;
        var controlLocationY = locationY;
        if (groupPanelOpen)
        {
            controlLocationX = GroupControlX;
            controlLocationY = groupLocationY;
        }

        // The record is read, given its control name and stored back at the same index;
        // ModelControl_Enter and FindControl later match controls to records by this name.
        var modelDetailRecord = modelCalculate.MyModelDetailArray[setArrayIndex];
        var controlName = "doubleSetup_" + currentVariableName;
        modelDetailRecord.ControlName = controlName;
        modelCalculate.MyModelDetailArray[setArrayIndex] = modelDetailRecord;

        doubleInput = new DoubleInputControl();
        // Precision becomes a numeric format: precision 3 gives "n3", showing three decimals.
        doubleInput.DisplayFormat = "n" + currentPrecision;
        doubleInput.IsInputReadOnly = false;
        doubleInput.Location = new Point(controlLocationX, controlLocationY);
        doubleInput.MaxValue = 999999999999999.0;
        doubleInput.MinValue = -999999999999999.0;
        doubleInput.Name = controlName;
        doubleInput.Size = new Size(ControlWidthNumeric, ControlHeight);
        doubleInput.TabIndex = currentTabIndex;
        doubleInput.TabStop = currentTabStop;
        doubleInput.Value = 0.0;
        doubleInput.AllowNegative = currentAllowNegative;
        // A range is applied only when enabled and when its ends differ; equal ends keep the wide
        // default limits.
        if (currentEnableRange)
            if (!currentRangeMin.Equals(currentRangeMax))
            {
                doubleInput.MinValue = currentRangeMin;
                doubleInput.MaxValue = currentRangeMax;
            }

        // Without negatives the minimum is forced to 0 and the maximum raised to match if it fell
        // below. For example a range of -5 to -1 becomes 0 to 0.
        if (!currentAllowNegative)
        {
            doubleInput.MinValue = 0.0;
            if (doubleInput.MinValue > doubleInput.MaxValue) doubleInput.MaxValue = doubleInput.MinValue;
        }


        // An empty or zero saved value leaves the control at its initial 0.0.
        var outputValue = 0.0;
        if (!string.IsNullOrEmpty(CurrentOutputValue)) outputValue = Convert.ToDouble(CurrentOutputValue);

        if (!string.IsNullOrEmpty(CurrentOutputValue))
            if (!outputValue.Equals(0.0))
                doubleInput.Value = Convert.ToDouble(CurrentOutputValue);


        doubleInput.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        // Every generated input shares the same handlers, which tell controls apart by their Name.
        doubleInput.Enter += ModelControl_Enter;
        doubleInput.Leave += ModelControl_Leave;
        doubleInput.TabPressed += ModelControl_TabPressed;
        doubleInput.ValueChanged += ModelControl_TextChanged;

        // Formula-driven fields are shown in red and cannot be typed into; when override is
        // allowed, a checkbox is shown on the control.
        if (currentIsFormula)
        {
            doubleInput.BackColor = Color.Red;
            doubleInput.IsInputReadOnly = true;
            doubleInput.TabStop = false;
            if (currentAllowOverride) doubleInput.ShowCheckBox = true;
        }
        else
        {
            doubleInput.IsInputReadOnly = false;
            doubleInput.TabStop = true;
            doubleInput.EnableFormula = true;
        }

        // The right edge is the X the control was placed at plus its width, inside whichever
        // container it was placed in.
        outControlHeight = doubleInput.Height;
        outControlEnd = controlLocationX + doubleInput.Size.Width;
        if (!groupPanelOpen)
            splitContainer1.Panel1.Controls.Add(doubleInput);
        else
            groupPanel.Controls.Add(doubleInput);

        doubleInput.SetToolTip(currentVariableName, currentNote);
    }

    /// <summary>
    /// Builds the material-size combo for one record in the same way as the numeric input, fills
    /// its items from the record's formula and selects the saved value.
    /// </summary>
    void PaintDropDownListMS(int setArrayIndex, out int outControlHeight, out int outControlEnd)
    {
        var controlLocationX = LocationXControl;
        var controlLocationY = locationY;
        if (groupPanelOpen)
        {
            controlLocationX = GroupControlX;
            controlLocationY = groupLocationY;
        }

        var modelDetailRecord = modelCalculate.MyModelDetailArray[setArrayIndex];
        var controlName = "comboSetup_" + currentVariableName;
        modelDetailRecord.ControlName = controlName;
        modelCalculate.MyModelDetailArray[setArrayIndex] = modelDetailRecord;

        comboBoxMS2 = new ComboBox();
        comboBoxMS2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        comboBoxMS2.FormattingEnabled = true;
        comboBoxMS2.Location = new Point(controlLocationX, controlLocationY);
        comboBoxMS2.Name = controlName;
        comboBoxMS2.Size = new Size(ControlWidthComboBox, ControlHeight);
        comboBoxMS2.TabIndex = currentTabIndex;
        comboBoxMS2.SelectedIndexChanged += ModelControl_TextChanged;
        comboBoxMS2.Enter += ModelControl_Enter;
        comboBoxMS2.Leave += ModelControl_Leave;
        comboBoxMS2.PreviewKeyDown += ModelControl_TabPressed;
        comboBoxMS2.KeyPress += ModelControl_KeyPress;
        Controls.Add(comboBoxMS2);

        outControlHeight = comboBoxMS2.Height;
        outControlEnd = controlLocationX + comboBoxMS2.Size.Width;
        if (!groupPanelOpen)
            splitContainer1.Panel1.Controls.Add(comboBoxMS2);
        else
            groupPanel.Controls.Add(comboBoxMS2);

        // Items are filled before the saved value is selected, because SelectedItem only takes a
        // value that is already in the list.
        FillDropDownMS(comboBoxMS2, modelDetailRecord.Formula);
        comboBoxMS2.SelectedItem = modelDetailRecord.OutputValue_Part;

        toolTipController1.SetTitle(comboBoxMS2, currentVariableName);
        toolTipController1.SetToolTip(comboBoxMS2, currentNote);
    }

    /// <summary>
    /// Hides every control in the lower panel, then shows only the rows for totals that exist in
    /// the total array, so a model without a given total shows no empty row for it.
    /// </summary>
    void PaintTotalBox()
    {
        EnableOkButton = false;
        for (var x = splitContainer1.Panel2.Controls.Count - 1; x >= 0; x--)
            splitContainer1.Panel2.Controls[x].Visible = false;

        for (var x = 0; x < modelCalculate.MyModelTotalArray.Count; x++)
        {
            var modelTotalRecord = modelCalculate.MyModelTotalArray[x];
            if (string.Compare(modelTotalRecord.VariableName, "TIMEPIECE", StringComparison.OrdinalIgnoreCase) == 0)
            {
                labelLaborTime.Visible = true;
                textLaborTime.Visible = true;
                labelLaborTimeUnit.Visible = true;
                // The time unit label follows the registry's part time unit, which is the same
                // unit PaintValues_Total converts the time value into.
                labelLaborTimeUnit.Text = MyConstants.GetTimeUnit(MyRegistry.PartTimePieceUnit);
            }

            if (string.Compare(modelTotalRecord.VariableName, "COSTPIECE", StringComparison.OrdinalIgnoreCase) == 0)
            {
                labelLaborCost.Visible = true;
                textLaborCost.Visible = true;
            }

            if (string.Compare(modelTotalRecord.VariableName, "_NUMBER_TOOLS", StringComparison.OrdinalIgnoreCase) == 0)
            {
                labelNumberTools.Visible = true;
                textNumberTools.Visible = true;
                // The override checkbox appears only when the total record allows override.
                if (modelTotalRecord.AllowOverride) checkNumberTools.Visible = true;
            }

            if (string.Compare(modelTotalRecord.VariableName, "_SETUP_TIME", StringComparison.OrdinalIgnoreCase) == 0)
            {
                labelSetupTime.Visible = true;
                textSetupTime.Visible = true;
                labelSetupTimeUnit.Visible = true;
                if (modelTotalRecord.AllowOverride) checkSetupTime.Visible = true;
            }
        }
    }

#endregion

#region  paint -- helper functions

    /// <summary>
    /// Reads the table key from the formula's first argument and loads either the table's column
    /// names or its first-row names into the combo. A formula that matches neither leaves the list
    /// empty.
    /// </summary>
    void FillDropDownMS(ComboBox myComboBoxEx, string formula)
    {
        var tableGrid = new TableCostModelTableGrid();
        List<string> materialSizes = new ();

        if (formula.IndexOf("=GetTableColumnStrings(", StringComparison.Ordinal) >= 0)
        {
            var myFuntions = new FunctionParse();
            myFuntions.ParseFormula(formula, true);
            var tableKey = myFuntions.FindParameter("=GetTableColumnStrings(", "tableKey", 0);
            materialSizes = tableGrid.GetColumnNames(tableKey, string.Empty);
        }
        else if (formula.IndexOf("=GetSpecifiedTableShapes(", StringComparison.Ordinal) >= 0)
        {
            var myFuntions = new FunctionParse();
            myFuntions.ParseFormula(formula, true);
            var tableKey = myFuntions.FindParameter("=GetSpecifiedTableShapes(", "tableKey", 0);
            materialSizes = tableGrid.GetFirstRowNames(tableKey, string.Empty);
        }
        else
        {
            var index1 = formula.IndexOf("=GetTableGridColumnNames(", StringComparison.Ordinal);
        }

        // Items are appended to whatever the combo already holds; a new combo starts empty.
        if (materialSizes.Count > 0)
            foreach (var materialSize in materialSizes)
            {
                var _ = myComboBoxEx.Items.Add(materialSize);
            }
    }

    /// <summary>
    /// Builds a checkbox for one record, stores its name in the record and checks it when the saved
    /// value is exactly "YES".
    /// </summary>
    void PaintCheckBox(int setLocationX, int setArrayIndex)
    {
        var controlLocationY = locationY;
        if (groupPanelOpen) controlLocationY = groupLocationY;

        var modelDetailRecord = modelCalculate.MyModelDetailArray[setArrayIndex];
        var checkboxName = "checkSetup_" + currentVariableName;
        modelDetailRecord.ControlName = checkboxName;
        modelCalculate.MyModelDetailArray[setArrayIndex] = modelDetailRecord;

        checkBoxX = new CheckBox();
        if (CurrentOutputValue == "YES")
        {
            checkBoxX.Checked = true;
            checkBoxX.CheckState = CheckState.Checked;
            checkBoxX.Checked = true;
        }

        checkBoxX.Location = new Point(setLocationX, controlLocationY);
        checkBoxX.Name = checkboxName;
        checkBoxX.Size = new Size(100, 20);
        checkBoxX.TabIndex = currentTabIndex;
        checkBoxX.TabStop = currentTabStop;
        checkBoxX.Text = currentDisplayName;

        checkBoxX.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        checkBoxX.Enter += ModelControl_Enter;
        checkBoxX.Leave += ModelControl_Leave;
        checkBoxX.CheckedChanged += ModelControl_TextChanged;
        checkBoxX.KeyPress += ModelControl_KeyPress;

        if (!groupPanelOpen)
            splitContainer1.Panel1.Controls.Add(checkBoxX);
        else
            groupPanel.Controls.Add(checkBoxX);

        toolTipController1.SetTitle(checkBoxX, currentVariableName);
        toolTipController1.SetToolTip(checkBoxX, currentNote);
    }

    /// <summary>
    /// Opens a group box for a type 7 record and switches later placement into it. Its height is
    /// sized ahead of time by counting the visible records up to the next group start or end. The
    /// same index is returned, so the main loop goes on with the next record, which is painted
    /// inside the box.
    /// </summary>
    int PaintGroupPanel_Start(int setArrayIndex)
    {
        var modelDetailRecord = modelCalculate.MyModelDetailArray[setArrayIndex];
        var groupPanelName = "groupSetup_" + currentVariableName;
        modelDetailRecord.ControlName = groupPanelName;
        modelCalculate.MyModelDetailArray[setArrayIndex] = modelDetailRecord;


        // Rows inside the box restart at the designer's group offset rather than continuing from
        // the panel's Y.
        groupLocationY = GroupControlY;
        groupPanelOpen = true;
        var groupControlCount = 0;
        {
            // Reads visibility straight from the records; the stored rule state is used here,
            // because FillCurrent's forced hiding has not yet run for these rows.
            if (setArrayIndex + 1 < modelCalculate.MyModelDetailArray.Count)
                for (var groupArrayIndex = setArrayIndex + 1;
                     groupArrayIndex < modelCalculate.MyModelDetailArray.Count;
                     groupArrayIndex++)
                {
                    var controlTypeX = modelCalculate.MyModelDetailArray[groupArrayIndex].ControlType;
                    var displayFlagX = modelCalculate.MyModelDetailArray[groupArrayIndex].DisplayFlag;
                    var displayRuleStateX = modelCalculate.MyModelDetailArray[groupArrayIndex].DisplayRuleState;

                    if (controlTypeX == 7 ||
                        controlTypeX == 8) break;
                    if (displayFlagX & displayRuleStateX) groupControlCount++;
                }
        }
        // Thirty pixels for the caption plus one full row per visible record: three rows at 24
        // each gives 30 + 72 = 102.
        var groupHeight = 30 + groupControlCount * ControlSpacingFull;

        groupPanel = new GroupBox();
        // The box sits at the panel's current Y; that Y does not advance until PaintGroupPanel_End
        // sets it below the box.
        groupPanel.Location = new Point(LocationXLabel, locationY);
        groupPanel.Name = groupPanelName;
        groupPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupPanel.Size = new Size(GroupWidth, groupHeight);
        groupPanel.TabStop = currentTabStop;
        groupPanel.Text = currentDisplayName;

        splitContainer1.Panel1.Controls.Add(groupPanel);

        return setArrayIndex;
    }

    /// <summary>
    /// Moves the panel Y below the box with a double gap: a box at Y 37 and 102 high gives 37 + 102
    /// + 6 = 145 with a spacing of 3.
    /// </summary>
    void PaintGroupPanel_End()
    {
        locationY = groupPanel.Location.Y + groupPanel.Height + ControlSpaceBetween * 2;
        groupPanelOpen = false;
    }

#endregion

    /// <summary>
    /// Copies one record into the current fields used by the paint helpers and LeaveControl; a
    /// record with its display flag off is treated as hidden by its rule as well.
    /// </summary>
    void FillCurrent(int setArrayIndex)
    {
        var modelDetailRecord = modelCalculate.MyModelDetailArray[setArrayIndex];
        currentVariableName = modelDetailRecord.VariableName;
        currentControlType = modelDetailRecord.ControlType;
        currentDisplayName = modelDetailRecord.DisplayName;
        // Colons are stripped from display names except on group captions.
        if (currentControlType != 7)
            currentDisplayName = currentDisplayName.Replace(":", "");

        currentUnitText_English = modelDetailRecord.UnitText_English;
        currentUnitText_Metric = modelDetailRecord.UnitText_Metric;
        currentUnitE2M_Convert = modelDetailRecord.UnitE2M_Convert;
        currentUnitM2E_Convert = modelDetailRecord.UnitM2E_Convert;
        currentDisplayFlag = modelDetailRecord.DisplayFlag;
        currentTabIndex = modelDetailRecord.TabIndex;
        currentTabStop = modelDetailRecord.TabStop;
        currentFormula = modelDetailRecord.Formula;
        currentDisplayRule = modelDetailRecord.DisplayRule;
        currentNote = modelDetailRecord.Note;
        currentAllowNegative = modelDetailRecord.AllowNegative;
        currentAllowOverride = modelDetailRecord.AllowOverride;
        currentEnableRange = modelDetailRecord.EnableRange;
        currentRangeMin = modelDetailRecord.RangeMin;
        currentRangeMax = modelDetailRecord.RangeMax;
        currentPrecision = modelDetailRecord.Precision;
        CurrentControlName = modelDetailRecord.ControlName;
        CurrentOutputValue = modelDetailRecord.OutputValue_Part;
        currentDisplayRuleState = modelDetailRecord.DisplayRuleState;
        currentIsFormula = modelDetailRecord.IsFormula;

        if (!currentDisplayFlag) currentDisplayRuleState = false;
    }

    /// <summary>
    /// Finds the record whose stored control name equals the focused control's name, and makes it
    /// current so that LeaveControl knows its type and index.
    /// </summary>
    void ModelControl_Enter(object sender, EventArgs e)
    {
        var EnteredControlName = ((Control)sender).Name;

        for (var x = 0; x < modelCalculate.MyModelDetailArray.Count; x++)
        {
            var controlName = modelCalculate.MyModelDetailArray[x].ControlName;
            if (string.CompareOrdinal(EnteredControlName, controlName) != 0) continue;
            CurrentArrayIndex = x;
            FillCurrent(CurrentArrayIndex);
            break;
        }
    }

    void ModelControl_Leave(object sender, EventArgs e)
    {
        LeaveControl(sender, e);
    }

    /// <summary>
    /// Commits an edit only when the user changed something. It stores the value in both output
    /// fields of the current record, converts it into the model unit, recalculates with events
    /// suppressed, then raises ModelCalculate.
    /// </summary>
    void LeaveControl(object sender, EventArgs e)
    {
        // The flag is cleared before recalculating so a second Leave during the repaint does not
        // commit again.
        if (!HasTextChanged) return;
        HasTextChanged = false;

        string outputValue;
        var modelDetailRecord = modelCalculate.MyModelDetailArray[CurrentArrayIndex];
        // Checkbox values are stored as the strings "YES" and "NO", the same text PaintCheckBox
        // tests when rebuilding.
        if (currentControlType == 6) // checkbox
        {
            if (((CheckBox)sender).Checked)
                CurrentOutputValue = outputValue = modelDetailRecord.OutputValue_Model = "YES";
            else
                CurrentOutputValue = outputValue = modelDetailRecord.OutputValue_Model = "NO";
            modelDetailRecord.OutputValue_Part = outputValue;
        }
        else if (currentControlType == 2 || currentControlType == 10) //double input
        {
            // Numeric records may come from the custom input or a plain TextBox, so the sender's
            // type decides which cast is used to read the text.
            if (sender.GetType() == typeof(DoubleInputControl))
            {
                var sampleValue = ((DoubleInputControl)sender).Text;
                modelDetailRecord.OutputValue_Model = outputValue = CurrentOutputValue = Convert.ToString(sampleValue);
                modelDetailRecord.OutputValue_Part = outputValue;
            }
            else
            {
                var sampleValue = ((TextBox)sender).Text;
                modelDetailRecord.OutputValue_Model = outputValue = CurrentOutputValue = Convert.ToString(sampleValue);
                modelDetailRecord.OutputValue_Part = outputValue;
            }
        }
        else if (currentControlType == 5 ||
                 currentControlType == 4)
        {
            // Combo-based records store the combo's visible text.
            var sampleValue = ((ComboBox)sender).Text;
            modelDetailRecord.OutputValue_Model = outputValue = CurrentOutputValue = Convert.ToString(sampleValue);
            modelDetailRecord.OutputValue_Part = outputValue;
        }

        modelCalculate.MyModelDetailArray[CurrentArrayIndex] = modelDetailRecord;
        // Stores the record before the conversion, because the conversion and the calculation read
        // it from the array by index.
        modelCalculate.ConvertPartToModel(CurrentArrayIndex);
        // Recalculation sets control values, which raises value-change events; this flag makes
        // those events ignored so they do not mark the form edited.
        isRepainting = true;
        var ok = Calculate();
        isRepainting = false;

        if (ModelCalculate != null) ModelCalculate(sender, e);
    }

    /// <summary>
    /// Marks the form edited and asks the next Repaint to push values, unless the change came from
    /// a repaint.
    /// </summary>
    void ModelControl_TextChanged(object sender, EventArgs e)
    {
        if (isRepainting) return;
        HasTextChanged = true;
        paintValues = true;
    }

    void ModelControl_KeyPress(object sender, KeyPressEventArgs e)
    {
        HasTextChanged = true;
    }

    void ModelControl_KeyDown(object sender, KeyEventArgs e)
    {
        HasTextChanged = true;
    }

    /// <summary>
    /// Loads every record's variable and part value into a parser, evaluates each non-empty display
    /// rule as TRUE or FALSE, and requests a rebuild only when a rule state actually changed.
    /// </summary>
    void RunDisplayRules()
    {
        var displayRuleFound = false;
        var myMathParser = new MathParser_Quick();
        foreach (var arrayX in modelCalculate.MyModelDetailArray)
        {
            if (!string.IsNullOrEmpty(arrayX.DisplayRule)) displayRuleFound = true;
            // All variables are added before any rule is evaluated, so a rule can refer to any
            // record, including one later in the list.
            myMathParser.Add(arrayX.VariableName, arrayX.OutputValue_Part);
        }

        if (displayRuleFound)
            for (var x = 0; x < modelCalculate.MyModelDetailArray.Count; x++)
            {
                var modelDetailRecord = modelCalculate.MyModelDetailArray[x];
                if (string.IsNullOrEmpty(modelDetailRecord.DisplayRule)) continue;
                // Wraps the rule so the parser returns text: a rule of A>2 becomes =IFSTRING(A>2,
                // "TRUE", "FALSE"), and that text is then read as a bool.
                var displayRuleFormula = "=IFSTRING(" + modelDetailRecord.DisplayRule + ", \"TRUE\", \"FALSE\")";
                var displayRuleState = Convert.ToBoolean(myMathParser.QuickCalculate(displayRuleFormula));
                // Unchanged states are skipped, so recalculations that change no visibility leave
                // the existing controls in place.
                if (displayRuleState == modelDetailRecord.DisplayRuleState) continue;
                paintControls = true;
                modelDetailRecord.DisplayRuleState = displayRuleState;
                modelCalculate.MyModelDetailArray[x] = modelDetailRecord;
            }


        if (paintControls) PaintControls();
    }

    /// <summary>
    /// Writes record values into the existing controls, skipping hidden records and records whose
    /// control cannot be found.
    /// </summary>
    void PaintValues()
    {
        paintValues = false;
        SuspendLayout();
        for (var x = 0; x < modelCalculate.MyModelDetailArray.Count; x++)
        {
            var modelDetailRecord = modelCalculate.MyModelDetailArray[x];
            if (!modelDetailRecord.DisplayFlag) continue;
            if (!modelDetailRecord.DisplayRuleState) continue;

            var myControl = FindControl(modelDetailRecord.ControlName);
            switch (modelDetailRecord.ControlType)
            {
                case 2: // input double
                case 10:
                    var outputValue = string.IsNullOrEmpty(modelDetailRecord.OutputValue_Part)
                        ? 0.0
                        : Convert.ToDouble(modelDetailRecord.OutputValue_Part);
                    if (myControl == null) continue;
                    // A zero value is shown as empty text instead of 0.
                    if (!outputValue.Equals(0.0))
                        ((DoubleInputControl)myControl).Value = outputValue;
                    else
                        ((DoubleInputControl)myControl).Text = "";
                    break;

                case 5: // dropdownlist - material size
                    comboBoxMS2.SelectedItem = modelDetailRecord.OutputValue_Part;
                    break;
            }
        }


        // Totals are refreshed here only when the totals box is shown.
        if (ShowTotalsBox) PaintValues_Total();

        ResumeLayout();
    }

    /// <summary>
    /// Formats each known total with the registry precision and sets EnableOkButton only when a
    /// positive COSTPIECE is found. A zero or negative total leaves the text box showing its
    /// previous text.
    /// </summary>
    void PaintValues_Total()
    {
        EnableOkButton = false;
        for (var x = 0; x < modelCalculate.MyModelTotalArray.Count; x++)
        {
            var modelTotalRecord = modelCalculate.MyModelTotalArray[x];
            if (string.Compare(modelTotalRecord.VariableName, "TIMEPIECE", StringComparison.OrdinalIgnoreCase) == 0)
                if (modelTotalRecord.OutputValue > 0)
                {
                    // Converts the per-piece time from unit 2, the constructor's default model
                    // time unit, into the registry's part time unit before display.
                    var timeUnitConvertFactor =
                        new UnitConversion().GetTimeConvert(2,
                            MyRegistry.PartTimePieceUnit);
                    var precisionDetailTime = MyRegistry.PrecisionDetailTime;
                    // Builds a composite format from the precision: precision 2 gives {0:N2}, so
                    // 1234.5 is shown with two decimals and group separators.
                    var formatTime = $"{{0:N{precisionDetailTime}}}";
                    textLaborTime.Text = string.Format(formatTime, modelTotalRecord.OutputValue * timeUnitConvertFactor);
                }

            if (string.Compare(modelTotalRecord.VariableName, "COSTPIECE", StringComparison.OrdinalIgnoreCase) == 0)
                if (modelTotalRecord.OutputValue > 0)
                {
                    EnableOkButton = true;
                    var precisionDetailCost = MyRegistry.PrecisionDetailCost;
                    var formatCost = $"{{0:N{precisionDetailCost}}}";
                    textLaborCost.Text = string.Format(formatCost, modelTotalRecord.OutputValue);
                }

            if (string.Compare(modelTotalRecord.VariableName, "_SETUP_TIME", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Setting Checked raises checkSetupTime_CheckedChanged only when the state
                // actually changes.
                checkSetupTime.Checked = modelTotalRecord.IsOverwritten;
                if (modelTotalRecord.OutputValue > 0)
                {
                    var precisionDetailTime = MyRegistry.PrecisionDetailTime;
                    var formatTime = $"{{0:N{precisionDetailTime}}}";
                    textSetupTime.Text = string.Format(formatTime, modelTotalRecord.OutputValue);
                }
            }

            if (string.Compare(modelTotalRecord.VariableName, "_NUMBER_TOOLS", StringComparison.OrdinalIgnoreCase) == 0)
            {
                checkNumberTools.Checked = modelTotalRecord.IsOverwritten;
                if (modelTotalRecord.OutputValue > 0)
                {
                    // Tool counts are always shown with no decimals.
                    var precisionDetailCost = 0;
                    var formatCost = $"{{0:N{precisionDetailCost}}}";
                    textNumberTools.Text = string.Format(formatCost, modelTotalRecord.OutputValue);
                }
            }
        }
    }

    /// <summary>
    /// The Tab key commits the edit only when exactly one control was generated.
    /// </summary>
    void ModelControl_TabPressed(object sender, EventArgs e)
    {
        if (controlCount == 1) LeaveControl(sender, e);
    }

    /// <summary>
    ///     Find the control on the left Panel that matches the controlName
    /// </summary>
    Control FindControl(string controlName)
    {
        if (string.IsNullOrEmpty(controlName)) return null;
        // Looks first at the top panel's direct children, then one level down inside each child,
        // which covers controls placed in group boxes.
        var myControl = splitContainer1.Panel1.Controls[controlName];
        if (myControl == null)
            foreach (Control thisControl in splitContainer1.Panel1.Controls)
            {
                if (thisControl.Controls.Count <= 0) continue;
                myControl = thisControl.Controls[controlName];
                if (myControl != null)
                    return myControl;
            }

        return myControl;
    }

    /// <summary>
    /// Checking the box makes the tool count editable and marks the total overwritten. Unchecking
    /// it recalculates, so the calculated count replaces any typed value.
    /// </summary>
    void checkNumberTools_CheckedChanged(object sender, EventArgs e)
    {
        var checkBoxState = checkNumberTools.Checked;
        textNumberTools.ReadOnly = !checkBoxState;
        for (var x = 0; x < modelCalculate.MyModelTotalArray.Count; x++)
        {
            var modelTotalRecord = modelCalculate.MyModelTotalArray[x];
            if (string.Compare(modelTotalRecord.VariableName, "_NUMBER_TOOLS", StringComparison.OrdinalIgnoreCase) ==
                0)
            {
                modelTotalRecord.IsOverwritten = checkBoxState;
                modelCalculate.MyModelTotalArray[x] = modelTotalRecord;
                textNumberTools.TabStop = checkBoxState;
            }
        }

        if (!checkBoxState)
        {
            Calculate();
        }
    }

    /// <summary>
    /// Works like the tool-count override, for the setup time total.
    /// </summary>
    void checkSetupTime_CheckedChanged(object sender, EventArgs e)
    {
        var checkBoxState = checkSetupTime.Checked;
        textSetupTime.ReadOnly = !checkBoxState;
        for (var x = 0; x < modelCalculate.MyModelTotalArray.Count; x++)
        {
            var modelTotalRecord = modelCalculate.MyModelTotalArray[x];
            if (string.Compare(modelTotalRecord.VariableName, "_SETUP_TIME", StringComparison.OrdinalIgnoreCase) == 0)
            {
                modelTotalRecord.IsOverwritten = checkBoxState;
                modelCalculate.MyModelTotalArray[x] = modelTotalRecord;
                textSetupTime.TabStop = checkBoxState;
            }
        }

        if (!checkBoxState)
        {
            Calculate();
        }
    }

    /// <summary>
    /// Stores a typed override without recalculating. Text that does not parse is ignored and the
    /// stored total keeps its previous value.
    /// </summary>
    void textNumberTools_Leave(object sender, EventArgs e)
    {
        if (!double.TryParse(textNumberTools.Text, out var numberTools)) return;
        for (var x = 0; x < modelCalculate.MyModelTotalArray.Count; x++)
        {
            var modelTotalRecord = modelCalculate.MyModelTotalArray[x];
            if (string.Compare(modelTotalRecord.VariableName, "_NUMBER_TOOLS", StringComparison.OrdinalIgnoreCase) ==
                0)
            {
                modelTotalRecord.OutputValue = numberTools;
                modelCalculate.MyModelTotalArray[x] = modelTotalRecord;
            }
        }
    }

    /// <summary>
    /// Stores the typed setup time the same way, ignoring text that does not parse.
    /// </summary>
    void textSetupTime_Leave(object sender, EventArgs e)
    {
        if (!double.TryParse(textSetupTime.Text, out var setupTime)) return;
        for (var x = 0; x < modelCalculate.MyModelTotalArray.Count; x++)
        {
            var modelTotalRecord = modelCalculate.MyModelTotalArray[x];
            if (string.Compare(modelTotalRecord.VariableName, "_SETUP_TIME", StringComparison.OrdinalIgnoreCase) == 0)
            {
                modelTotalRecord.OutputValue = setupTime;
                modelCalculate.MyModelTotalArray[x] = modelTotalRecord;
            }
        }
    }

    void ModelControl_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Resolves material and speed/feed from the part operation only when a formula needs them and
    /// they have not been supplied. A failed lookup is rethrown as an exception whose message
    /// LoadModel_PartNew matches; an empty result returns false.
    /// </summary>
    bool CheckForMaterial()
    {
        var tablePartOperation = new TablePartOperation();
        var partOperation = new PartOperation();

        if (string.IsNullOrEmpty(MaterialNumber))
        {
            //check if material is in the formula
            // An index already set counts as supplied, and the speed/feed check still runs.
            if (IsMaterialRequired() && MaterialIndex <= 0)
            {
                try
                {
                    string speedFeed;
                    var materialIndex_X = 0;
                    // Fills the material index and the speed/feed together, so a later speed/feed
                    // check can find the speed/feed already set.
                    partOperation.GetMaterialIndex(PartNumber, AlternateKey, Version, State, Route, Operation,
                        out materialIndex_X, out speedFeed);
                    MaterialIndex = materialIndex_X;
                    SpeedFeed = speedFeed;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    // The original exception is written to the console and replaced by one
                    // carrying only this message.
                    throw new Exception("MaterialException");
                }

                // An index of 0 from the lookup means no material is set up for the operation.
                if (MaterialIndex == 0) return false;
            }
        }

        if (string.IsNullOrEmpty(SpeedFeed))
        {
            // This Parameter is in some formula
            if (IsSpeedFeedRequired())
            {
                // speedfeed is supplied
                if (!string.IsNullOrEmpty(SpeedFeed)) return true;
                try
                {
                    string speedFeed;
                    // Runs only when the speed/feed is still empty after the material step.
                    partOperation.GetSpeedFeed(PartNumber, AlternateKey, Version, State, Route, Operation,
                        out speedFeed);
                    SpeedFeed = speedFeed;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);

                    // Rethrown with the message that LoadModel_PartNew checks for.
                    throw new Exception("SpeedFeedException");
                }

                if (string.IsNullOrEmpty(SpeedFeed)) return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true as soon as any detail or total formula calls one of the listed functions; a
    /// model with no such call needs no material.
    /// </summary>
    bool IsMaterialRequired()
    {
        //search for parameters that are in a parameter

        foreach (var model in MyModelCalculate.MyModelDetailArray)
        {
            var formula = model.Formula;
            if (!(formula.Contains("=GetMaterialDesc(")
                  || formula.Contains("=GetMaterialSpeedFeedRecommend_English(")
                  || formula.Contains("=GetMaterialSpeedFeedRecommend_Metric(")
                  || formula.Contains("=GetTableColumnStrings(")
                  || formula.Contains("=GetTableFirstRow(")
                  || formula.Contains("=GetMaterialWeightDensity_English(")
                  || formula.Contains("=GetMaterialWeightDensity_Metric(")
                  || formula.Contains("=GetMaterialRemovalRate_English(")
                  || formula.Contains("=GetMaterialRemovalRate_Metric(")
                  || formula.Contains("=GetSpecifiedTableGridCellData(")
                  || formula.Contains("=GetSpecifiedTableShapes(")
                  || formula.Contains("=GetTableGridFirstRowData(")
                  || formula.Contains("=GetTableGridColumnNames(")
                  || formula.Contains("=GetTableGridColumnNamesVisible(")
                  || formula.Contains("=GetMaterialCuttingSpeed_Converted(")
                  || formula.Contains("=GetMaterialFeedRate_Converted(")
                  || formula.Contains("=GetMaterialSFM(")
                  || formula.Contains("=GetMaterialDrillingSFM(")))
                continue;
            return true;
        }

        // Total formulas are checked as well, so a material function used only in a total still
        // needs a material.
        foreach (var model in MyModelCalculate.MyModelTotalArray)
        {
            var formula = model.Formula;
            if (!(formula.Contains("=GetMaterialDesc(")
                  || formula.Contains("=GetMaterialSpeedFeedRecommend_English(")
                  || formula.Contains("=GetMaterialSpeedFeedRecommend_Metric(")
                  || formula.Contains("=GetTableColumnStrings(")
                  || formula.Contains("=GetTableFirstRow(")
                  || formula.Contains("=GetMaterialWeightDensity_English(")
                  || formula.Contains("=GetMaterialWeightDensity_Metric(")
                  || formula.Contains("=GetMaterialRemovalRate_English(")
                  || formula.Contains("=GetMaterialRemovalRate_Metric(")
                  || formula.Contains("=GetSpecifiedTableGridCellData(")
                  || formula.Contains("=GetSpecifiedTableShapes(")
                  || formula.Contains("=GetTableGridFirstRowData(")
                  || formula.Contains("=GetTableGridColumnNames(")
                  || formula.Contains("=GetTableGridColumnNamesVisible(")
                  || formula.Contains("=GetMaterialCuttingSpeed_Converted(")
                  || formula.Contains("=GetMaterialFeedRate_Converted(")
                  || formula.Contains("=GetMaterialSFM(")
                  || formula.Contains("=GetMaterialDrillingSFM(")))
                continue;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks both record arrays for the four speed/feed functions, matching the name without the
    /// leading "=", so a call nested inside a larger formula also counts.
    /// </summary>
    bool IsSpeedFeedRequired()
    {
        //search for parameters that are in a parameter

        foreach (var model in MyModelCalculate.MyModelDetailArray)
        {
            var formula = model.Formula;
            if (!(formula.Contains("GetMaterialCuttingSpeed_Converted(")
                  || formula.Contains("GetMaterialFeedRate_Converted(")
                  || formula.Contains("GetMaterialSFM(")
                  || formula.Contains("GetMaterialDrillingSFM(")))
                continue;
            return true;
        }

        foreach (var model in MyModelCalculate.MyModelTotalArray)
        {
            var formula = model.Formula;
            if (formula.Contains("GetMaterialCuttingSpeed_Converted(")
                || formula.Contains("GetMaterialFeedRate_Converted(")
                || formula.Contains("GetMaterialSFM(")
                || formula.Contains("GetMaterialDrillingSFM("))
                return true;
        }

        return false;
    }
}
