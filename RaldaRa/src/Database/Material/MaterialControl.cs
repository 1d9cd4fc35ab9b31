/*
 * Edits one material record and its vendor and price-break lists. Initialize either prepares blank
 * fields for a new item or loads the three tables for an existing item number into the controls.
 * Event handlers then keep the shape fields, unit labels, density, cross-sectional area and stock
 * weight in step. Changing the vendor or plant swaps what the price grid shows, using the Get/Set
 * helper pairs around the shared CurrentVendorNumber and CurrentPlant. Every Set helper must run
 * while those two fields still name the vendor and plant being shown, so their edits are written
 * to the in-memory lists before the view moves on. buttonOK_Click writes all three tables back and
 * then raises ButtonOK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace RaldaRa.Database.Material
{
    public partial class MaterialControl : UserControl
    {
        /// <summary>
        /// Holds the one material record. Initialize loads it with GetData and buttonOK_Click fills
        /// and saves it. Its MeasureSell also drives the price-unit combo, and GetFamilyArray feeds
        /// the family list.
        /// </summary>
        private readonly JalviNor.TableMaterial tableMaterial = new JalviNor.TableMaterial();
        /// <summary>
        /// Vendor rows for this item. Adds, edits and deletes change only this in-memory list until
        /// buttonOK_Click calls SaveDataList.
        /// </summary>
        private readonly JalviNor.TableMaterialVendor tableMaterialVendor = new JalviNor.TableMaterialVendor();
        /// <summary>
        /// Price-break rows for every vendor and plant of the item. The grid shows only the rows
        /// whose VendorNumber and PlantCode match CurrentVendorNumber and CurrentPlant.
        /// </summary>
        private readonly JalviNor.TableMaterialVendorPrice tableMaterialVendorPrice = new JalviNor.TableMaterialVendorPrice();
        /// <summary>
        /// Supplies conversion factors between unit systems. The category codes passed to it are
        /// labelled at each call.
        /// </summary>
        private readonly JalviNor.UnitConversion unitConversion = new JalviNor.UnitConversion();
        /// <summary>
        /// Fills the price-unit combo for a shape and turns measure codes into the display strings
        /// used to find items in that combo.
        /// </summary>
        private readonly JalviNor.UnitMeasure unitMeasure = new JalviNor.UnitMeasure();

        /// <summary>
        /// Only builds the controls. The shape list is filled in Initialize, so a caller must call
        /// Initialize before the control is used.
        /// </summary>
        public MaterialControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised only after all three tables save without error. It is not raised for a blank item
        /// number, for more than one preferred vendor, or when any save returns false.
        /// </summary>
        public event EventHandler ButtonOK;

        /// <summary>
        /// Set from Initialize's argument, then from the text fields in buttonOK_Click once both
        /// checks pass. That happens before the saves, so these properties change even if a save
        /// later fails.
        /// </summary>
        public string ItemNumber { get; set; }
        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }

        /// <summary>
        /// Note text for the material. It is edited only through the NoteEditor dialog and written
        /// to tableMaterial.Note on OK.
        /// </summary>
        private string Note { get; set; }
        /// <summary>
        /// Shape code taken from the Value of the selected comboShape item, not from its index.
        /// PaintShape, CalculateArea, CalculateStockWeight and the unit conversion all branch on
        /// it.
        /// </summary>
        private int ShapeIndex { get; set; }
        /// <summary>
        /// Unit system from comboUnit's item Value: 0 for English and 1 for Metric, as set in the
        /// designer. It starts at 0, so first selecting English converts nothing.
        /// </summary>
        private int Unit { get; set; }
        /// <summary>
        /// Measure code of the selected price unit. New vendor rows copy it into MeasureBuy.
        /// </summary>
        private int PriceUnit { get; set; }
        /// <summary>
        /// Display string of the price unit, used for the "Price Per" heading in
        /// GetMaterialVendorPrice.
        /// </summary>
        private string PriceUnitString { get; set; }
        /// <summary>
        /// Vendor whose fields and price rows are on screen. While it is null or empty,
        /// SetMaterialVendor and SetMaterialVendorPrice write nothing.
        /// </summary>
        private string CurrentVendorNumber { get; set; }
        /// <summary>
        /// Plant code whose price breaks are on screen, paired with CurrentVendorNumber.
        /// </summary>
        private string CurrentPlant { get; set; }
        /// <summary>
        /// Set by ShowShapeImage and read in comboPriceUnit_SelectedIndexChanged to decide whether
        /// the Use Entire Stock box shows.
        /// </summary>
        private bool ShowUseEntireStock { get; set; }

        /// <summary>
        /// Returns false only when one of the three loads for an existing item fails. A null or
        /// empty item number takes the new-item path and always returns true.
        /// </summary>
        public bool Initialize(string setItemNumber)
        {
            ItemNumber = setItemNumber;

            // The shape combo must be filled before any code selects a shape by index or by name
            // below.
            FillShape();

            // New item: nothing is loaded, OK stays disabled until textNumber_TextChanged sees
            // text, and the date-changed pair is hidden.
            if (string.IsNullOrEmpty(ItemNumber))
            {
                buttonOK.Enabled = false;
                labelDateChanged.Visible = false;
                textDateChanged.Visible = false;

                // The combos start at index -1, so these assignments raise their change handlers.
                // The shape handler sets ShapeIndex and paints the stock fields. The unit handler
                // sees English (0) equal to the starting Unit of 0, so it converts nothing.
                comboShape.SelectedIndex = 0;
                comboUnit.SelectedIndex = 0;

                // The price-unit combo is filled for the first shape. The default is then picked
                // by the display string of measure code 2, because FindString matches item text,
                // not codes.
                unitMeasure.FillCombo(comboPriceUnit, ShapeIndex, setShowPiece: false);
                PriceUnitString = unitMeasure.GetMeasureString(2);
                var newPriceUnitIndex = comboPriceUnit.FindString(PriceUnitString);
                comboPriceUnit.SelectedIndex = newPriceUnitIndex;

                // With no vendors yet, this disables every vendor, plant and price input.
                EnablePriceFields();
                return true;
            }

            // An existing item keeps its number, which is the key used by all three loads and
            // saves.
            textNumber.Enabled = false;
            // All three loads run before any control is touched, so a failure returns with the
            // fields still at their designer defaults.
            if (!tableMaterial.GetData(setItemNumber))
                return false;

            if (!tableMaterialVendor.GetDataList(setItemNumber))
                return false;

            if (!tableMaterialVendorPrice.GetDataList(setItemNumber))
                return false;

            textNumber.Text = tableMaterial.ItemNumber;
            textName.Text = tableMaterial.ItemName;
            textDescription.Text = tableMaterial.Description;
            comboFamily.Text = tableMaterial.Family;
            textSpeedFeed.Text = tableMaterial.SpeedFeed;
            doubleMarkup.Value = tableMaterial.Markup;
            textSource.Text = tableMaterial.Source;
            // Set before the stock values are loaded. If the stored unit differs from Unit, the
            // conversion in comboUnit_SelectedIndexChanged acts on the fields before they hold
            // this record's values. The stored values, already in that unit, are written after it.
            comboUnit.SelectedIndex = tableMaterial.UnitType;
            textDateChanged.Text = string.Format("{0}", tableMaterial.DateChanged);
            // The stored scrap type becomes the only item at this point, so index 0 selects it.
            // The full list is loaded later by comboRecovery_DropDown.
            var recoveryIndex = comboRecovery.Items.Add(tableMaterial.ScrapType);
            comboRecovery.SelectedIndex = 0;

            // The stored shape code is turned into its name and then found by exact text. The
            // combo is sorted, so its indexes do not equal shape codes. Selecting it repaints, and
            // any area or stock weight PaintShape computes here is replaced by the stored values
            // below.
            var shapeName = JalviNor.MyDatabaseConstants.Shape(tableMaterial.Shape);
            var shapeComboIndex = comboShape.FindStringExact(shapeName);
            comboShape.SelectedIndex = shapeComboIndex;

            doubleStock1.Value = tableMaterial.Dimension1;
            doubleStock2.Value = tableMaterial.Dimension2;
            doubleStock3.Value = tableMaterial.Dimension3;
            doubleLength.Value = tableMaterial.Length;
            doubleWeight.Value = tableMaterial.Weight;
            doubleDensity.Value = tableMaterial.Density;
            doubleArea.Value = tableMaterial.CrossSectionalArea;
            doubleStockWeight.Value = tableMaterial.StockWeight;
            doubleSurcharge.Value = tableMaterial.Surcharge;
            // This runs after every stock field is loaded, and only with a speed/feed name, so a
            // stored density without one is kept. When the speed/feed record is found, it replaces
            // the density and recomputes the loaded area and stock weight.
            if (!string.IsNullOrEmpty(textSpeedFeed.Text))
                SetDensity();

            // Refilled for the loaded shape. The selection is found through the string of the
            // stored MeasureSell code.
            unitMeasure.FillCombo(comboPriceUnit, ShapeIndex, setShowPiece: false);
            PriceUnit = tableMaterial.MeasureSell;
            PriceUnitString = unitMeasure.GetMeasureString(PriceUnit);
            var priceUnitIndex = comboPriceUnit.FindString(PriceUnitString);
            comboPriceUnit.SelectedIndex = priceUnitIndex;
            checkEntireStock.Checked = tableMaterial.UseEntireStock;

            // Kept in the private property until OK, because NoteEditor edits only that copy.
            Note = tableMaterial.Note;

            //  Populate the vendor information.
            if (tableMaterialVendor.MyMaterialVendorList.Count > 0)
            {
                // Vendor numbers are added in list order.
                foreach (var materialVendor in tableMaterialVendor.MyMaterialVendorList)
                {
                    var elementIndex = comboVendorNumber.Items.Add(materialVendor.VendorNumber);
                }

                if (comboVendorNumber.Items.Count > 0)
                {
                    // Raises comboVendorNumber_SelectedIndexChanged. CurrentVendorNumber is still
                    // unset, so its Set calls write nothing, and GetMaterialVendor then loads the
                    // first vendor's fields and plants.
                    comboVendorNumber.SelectedIndex = 0;
                    CurrentVendorNumber = comboVendorNumber.Text;
                }

                // Refills the plants and price grid for CurrentVendorNumber, now the first vendor.
                FillPlantPriceGrid();
            }

            // Enables vendor inputs only if vendors were loaded, and the plant delete button and
            // grid only if plants were.
            EnablePriceFields();

            return true;
        }

        private void MaterialControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Order matters: validate the number, commit the on-screen vendor and price edits, check
        /// the preferred rule, copy the fields into tableMaterial, then save the three tables.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            //  There must be an item number.
            if (string.IsNullOrEmpty(textNumber.Text))
            {
                JalviNor.ErrorCatch.ShowMessageBox("The item number cannot be left blank.", "Error", MessageBoxIcon.Asterisk);
                return;
            }

            // Commits the grid and vendor fields of the current vendor into the in-memory lists.
            // Without this, the last edits would be missing from the preferred check and from the
            // saves.
            SetMaterialVendorPrice();
            SetMaterialVendor();

            //  Only one vendor can be preferred.
            if (tableMaterialVendor.PreferredVendorArrayCount() > 1)
            {
                JalviNor.ErrorCatch.ShowMessageBox("Only one vendor can be preferred", "Error", MessageBoxIcon.Asterisk);
                return;
            }

            ItemNumber = textNumber.Text;
            ItemName = textName.Text;
            Description = textDescription.Text;
            Family = comboFamily.Text;

            // Shape and price unit are saved as the Value codes of the selected items, converted
            // to Int16. Both combos must have a selection here.
            var saveMeasure = Convert.ToInt16(((DevComponents.Editors.ComboItem)comboPriceUnit.SelectedItem).Value);
            var saveShape = Convert.ToInt16(((DevComponents.Editors.ComboItem)comboShape.SelectedItem).Value);

            tableMaterial.ItemNumber = textNumber.Text;
            tableMaterial.ItemName = textName.Text;
            tableMaterial.Description = textDescription.Text;
            tableMaterial.Family = comboFamily.Text;
            tableMaterial.SpeedFeed = textSpeedFeed.Text;
            tableMaterial.MeasureSell = saveMeasure;
            tableMaterial.Markup = doubleMarkup.Value;
            tableMaterial.UnitType = comboUnit.SelectedIndex;
            tableMaterial.Shape = saveShape;
            tableMaterial.Dimension1 = doubleStock1.Value;
            tableMaterial.Dimension2 = doubleStock2.Value;
            tableMaterial.Dimension3 = doubleStock3.Value;
            // Dimension4 and SpecificGravity are always written as zero from this control.
            tableMaterial.Dimension4 = 0.0;
            tableMaterial.Length = doubleLength.Value;
            tableMaterial.Weight = doubleWeight.Value;
            tableMaterial.Density = doubleDensity.Value;
            tableMaterial.SpecificGravity = 0.0;
            tableMaterial.CrossSectionalArea = doubleArea.Value;
            tableMaterial.StockWeight = doubleStockWeight.Value;
            tableMaterial.Source = textSource.Text;
            tableMaterial.Note = Note;
            // The change date is stamped here, not loaded from the form.
            tableMaterial.DateChanged = DateTime.Now;
            tableMaterial.ScrapType = comboRecovery.Text;
            tableMaterial.Surcharge = doubleSurcharge.Value;
            tableMaterial.UseEntireStock = checkEntireStock.Checked;
            tableMaterial.InLibraryFlag = false;

            // Saves stop at the first failure, so the later tables and the ButtonOK event are
            // skipped. Saves that already succeeded are not undone.
            if (!tableMaterial.SaveData())
                return;

            if (!tableMaterialVendor.SaveDataList(ItemNumber))
                return;

            if (!tableMaterialVendorPrice.SaveDataList(ItemNumber))
                return;

            if (ButtonOK != null)
                ButtonOK(sender, e);
        }

        /// <summary>
        /// Cancel leaves Note as it was. Only OK copies the edited text back.
        /// </summary>
        private void buttonNote_Click(object sender, EventArgs e)
        {
            var noteForm = new NoteEditor();
            noteForm.Note = Note;
            if (noteForm.ShowDialog() == DialogResult.OK)
                Note = noteForm.Note;
        }

        /// <summary>
        /// Shows the speed/feed database in pick-only mode, with edit, new, copy, rename and delete
        /// hidden. On OK the chosen name replaces textSpeedFeed, and SetDensity reloads density,
        /// area and stock weight from it.
        /// </summary>
        private void buttonSpeedFeed_Click(object sender, EventArgs e)
        {
            var databaseSelect = new DatabaseSelect();
            databaseSelect.DatabaseCode = 14;																		            //  Speed Feed
            databaseSelect.FormTitle = "Speed and Feed";
            databaseSelect.InitializeControl();
            databaseSelect.ShowEdit = false;
            databaseSelect.ShowNew = false;
            databaseSelect.ShowCopy = false;
            databaseSelect.ShowRename = false;
            databaseSelect.ShowDelete = false;
            if (databaseSelect.ShowDialog() == DialogResult.OK)
            {
                var resultName = databaseSelect.SelectedItem;
                textSpeedFeed.Text = resultName;

                //  The density is set from the speed and feed value.
                SetDensity();
            }
            return;
        }

        private void buttonRecovery_Click(object sender, EventArgs e)
        {
            var recoveryForm = new MaterialRecovery();
            var formResult = recoveryForm.ShowDialog();
        }

        /// <summary>
        /// The license flag picks the path. Licensed: the vendor is picked from the vendor
        /// database, duplicates are refused, and a default vendor row is appended to the list.
        /// Otherwise: GenericAddForm receives the current vendor names in StringList, and the typed
        /// name is added to the combo. Both paths end by refilling the plant grid and the enabled
        /// states.
        /// </summary>
        private void buttonVendorAdd_Click(object sender, EventArgs e)
        {
            var licenseKey14 = new JalviNor.LicenseKey14(string.Empty, true);
            if (licenseKey14.DatabaseVendor)
            {
                var databaseSelect = new DatabaseSelect();
                databaseSelect.DatabaseCode = 10;			    //  Vendors
                databaseSelect.FormTitle = "Add Vendor";
                databaseSelect.InitializeControl();
                databaseSelect.ShowEdit = false;
                databaseSelect.ShowNew = false;
                databaseSelect.ShowCopy = false;
                databaseSelect.ShowRename = false;
                databaseSelect.ShowDelete = false;
                databaseSelect.ShowNotSpecified = true;

                if (databaseSelect.ShowDialog() == DialogResult.OK)
                {
                    var result = databaseSelect.SelectedItem;

                    // An exact-text match means the vendor is already listed. Returning here skips
                    // the grid refill and the enable step.
                    var existingIndex = comboVendorNumber.FindStringExact(result);
                    if (existingIndex >= 0)
                    {
                        JalviNor.ErrorCatch.ShowMessageBox(string.Format("Vendor number of {0} already exists", result), "Add Vendor", MessageBoxIcon.Asterisk);
                        return;
                    }

                    //  First add that vendor number to the vendor list.
                    var nextMonth = DateTime.Today;
                    // The new vendor's price is valid until 30 days after today. Its other numbers
                    // start at zero and MeasureBuy copies the current PriceUnit.
                    nextMonth = nextMonth.AddDays(30.0);
                    tableMaterialVendor.MyMaterialVendorList.Add(new JalviNor.TableMaterialVendor.MaterialVendor
                    {
                        VendorNumber = result,
                        VendorPartNumber = string.Empty,
                        Preferred = false,
                        LeadTimeDays = 0,
                        MinimumOrderQuantity = 0.0,
                        MinimumLotCharge = 0.0,
                        MeasureBuy = PriceUnit,
                        PriceValidUntilDate = nextMonth,
                        Note = string.Empty
                    });

                    //  Add it to the control.
                    var vendorIndex = comboVendorNumber.Items.Add(result);
                    // Selecting the new entry raises comboVendorNumber_SelectedIndexChanged. That
                    // commits the previous vendor's edits first, then loads the new row's defaults
                    // through GetMaterialVendor.
                    comboVendorNumber.SelectedIndex = vendorIndex;
                }
            }
            else
            {
                var genericAddForm = new GenericAddForm();
                genericAddForm.FormTitle = "Add Vendor";
                genericAddForm.FieldTitle = "Vendor";
                var tempList = new List<string>();
                // Copies the combo texts into a plain string list for the add form.
                var index = 0;
                while (index < comboVendorNumber.Items.Count)
                {
                    var name = comboVendorNumber.Items[index].ToString();
                    tempList.Add(name);
                    index++;
                }
                genericAddForm.StringList = tempList;
                if (genericAddForm.ShowDialog() == DialogResult.OK)
                {
                    var result = genericAddForm.FieldName;
                    var elementIndex = comboVendorNumber.Items.Add(result);
                    comboVendorNumber.SelectedIndex = elementIndex;
                }
            }

            // Rebuilds the plant combo and grid for whatever CurrentVendorNumber is now.
            FillPlantPriceGrid();

            EnablePriceFields();
        }

        /// <summary>
        /// Removes the selected vendor from the combo, deletes its vendor row, and deletes every
        /// price row for it across all plants.
        /// </summary>
        private void buttonVendorDelete_Click(object sender, EventArgs e)
        {
            //  Remove this item from the combo box.
            comboVendorNumber.Items.RemoveAt(comboVendorNumber.SelectedIndex);

            //  Now delete this vendor number.
            tableMaterialVendor.MaterialVendor_Delete(CurrentVendorNumber);

            //  Delete all the plants and prices for this vendor.
            tableMaterialVendorPrice.MaterialVendorPrice_DeletePlant(CurrentVendorNumber);

            // The plants listed belonged to the removed vendor, so the combo is emptied.
            comboPlant.Items.Clear();

            // Cleared before reselecting, so the Set calls in the change handler write nothing for
            // the removed vendor.
            CurrentVendorNumber = string.Empty;

            //  Set the combo box to the nearest item.
            if (comboVendorNumber.SelectedIndex == -1)
            {
                if (comboVendorNumber.Items.Count > 0)
                {
                    comboVendorNumber.SelectedIndex = 0;
                }
            }

            // If no vendor is left, this disables the vendor inputs and resets the grid.
            EnablePriceFields();
        }

        /// <summary>
        /// The family list is loaded once, on the first drop-down. Later drop-downs see items and
        /// return.
        /// </summary>
        private void comboFamily_DropDown(object sender, EventArgs e)
        {
            if (comboFamily.Items.Count > 0)
                return;

            foreach (var packageName in tableMaterial.GetFamilyArray())
            {
                var familyIndex = comboFamily.Items.Add(packageName);
            }
        }

        /// <summary>
        /// Each drop-down hands the combo to TableMaterialScrap.FillCombo to be filled again.
        /// </summary>
        private void comboRecovery_DropDown(object sender, EventArgs e)
        {
            var tableMaterialScrap = new JalviNor.Tables.TableMaterialScrap();
            var fillComboResult = tableMaterialScrap.FillCombo(comboRecovery);
        }

        /// <summary>
        /// The shape code comes from the item's Value, because the sorted combo's index is not the
        /// code. Repainting then shows the fields for the new shape.
        /// </summary>
        private void comboShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboItem = (DevComponents.Editors.ComboItem)comboShape.SelectedItem;
            ShapeIndex = Convert.ToInt16(comboItem.Value);

            PaintShape();
        }

        /// <summary>
        /// Runs only when the unit system really changes. Every stock field is multiplied by the
        /// factor from oldUnit to Unit for its category. For example, Dim2 of 2 with a length
        /// factor f becomes 2f. PaintShape then refreshes the unit labels.
        /// </summary>
        private void comboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Captured before Unit is overwritten, because every factor needs both systems.
            var oldUnit = Unit;

            var comboItem = (DevComponents.Editors.ComboItem)comboUnit.SelectedItem;
            Unit = Convert.ToInt16(comboItem.Value);

            if (oldUnit != Unit)
            {
                var lengthConvert = unitConversion.GetUnitConvert(oldUnit, Unit, 7);           // Length

                var dimentionLength = unitConversion.GetUnitConvert(oldUnit, Unit, 5);         // Dimention Length
                var weight = unitConversion.GetUnitConvert(oldUnit, Unit, 13);                 // Weight
                var density = unitConversion.GetUnitConvert(oldUnit, Unit, 18);                // Density
                var area = unitConversion.GetUnitConvert(oldUnit, Unit, 8);                    // Area

                // For sheet (13), the stock length uses the length factor, not the
                // dimension-length factor.
                if (ShapeIndex == 13)
                {
                    dimentionLength = unitConversion.GetUnitConvert(oldUnit, Unit, 7);         //  Dimention Length (Sheets only)
                }

                //  Dimention 1
                if (ShapeIndex == 18 || ShapeIndex == 6)
                {
                    // Irregular shapes are given as an area
                    doubleStock1.Value *= area;
                }
                else
                {
                    doubleStock1.Value *= lengthConvert;
                }

                //  Dimention 2, 3
                doubleStock2.Value *= lengthConvert;
                doubleStock3.Value *= lengthConvert;

                //  Length
                doubleLength.Value *= dimentionLength;

                //  Weight  
                doubleWeight.Value *= weight;

                //  Density 
                doubleDensity.Value *= density;

                //  Cross Sectional Area 
                doubleArea.Value *= area;

                //  Stock Weight 
                doubleStockWeight.Value *= weight;

                if (ShapeIndex == 1 || ShapeIndex == 2 || ShapeIndex == 7 || ShapeIndex == 16)
                {
                    //  Weight was changed but we need to update the length to keep weight consistent.
                    var measureConvert = unitConversion.GetUnitConvert(Unit, oldUnit, 5);
                    doubleWeight.Value *= measureConvert;
                }
            }

            // Updates labels and units for the new system. Area and stock weight are recomputed
            // only where they are zero or less.
            PaintShape();
        }

        /// <summary>
        /// Appends each shape code from 0 up to ShapeCount minus 1 that has a non-empty name. The
        /// item's Value holds the code. It does not clear the combo first.
        /// </summary>
        private void FillShape()
        {
            var i = 0;
            while (i < JalviNor.MyDatabaseConstants.ShapeCount)
            {
                var name = JalviNor.MyDatabaseConstants.Shape(i);
                if (!string.IsNullOrEmpty(name))
                {
                    var item = new DevComponents.Editors.ComboItem();
                    item.Text = name;
                    item.Value = i;
                    var comboIndex = comboShape.Items.Add(item);
                }
                i++;
            }
        }

        /// <summary>
        /// Builds a MaterialCalculate for the current Unit and ShapeIndex to get labels, unit
        /// strings and visibility. It shows or hides each stock row, zeroes area and stock weight
        /// when their rows are hidden, and then fills only the empty values. A positive area or
        /// stock weight already in a field is never overwritten here.
        /// </summary>
        private void PaintShape()
        {
            //  Fill the stock fields.
            var material = new JalviNor.MaterialCalculate();
            material.StockUnit = Unit;
            material.SetShape(ShapeIndex);

            // Also updates ShowUseEntireStock, which comboPriceUnit_SelectedIndexChanged reads
            // later.
            ShowShapeImage(ShapeIndex);

            //  Paint the dimention 1.
            if (!string.IsNullOrEmpty(material.LabelStockDim1))
            {
                // An empty label from MaterialCalculate means the shape has no such dimension, so
                // the label, input and unit are all hidden.
                labelStock1.Visible = true;
                doubleStock1.Visible = true;
                unitStock1.Visible = true;
                labelStock1.Text = material.LabelStockDim1;
                unitStock1.Text = material.UnitStockDim1;
            }
            else
            {
                labelStock1.Visible = false;
                doubleStock1.Visible = false;
                unitStock1.Visible = false;
            }

            //  Paint the dimention 2.
            if (!string.IsNullOrEmpty(material.LabelStockDim2))
            {
                labelStock2.Visible = true;
                doubleStock2.Visible = true;
                unitStock2.Visible = true;
                labelStock2.Text = material.LabelStockDim2;
                unitStock2.Text = material.UnitStockDim2;
            }
            else
            {
                labelStock2.Visible = false;
                doubleStock2.Visible = false;
                unitStock2.Visible = false;
            }

            //  Paint the dimention 3.
            if (!string.IsNullOrEmpty(material.LabelStockDim3))
            {
                labelStock3.Visible = true;
                doubleStock3.Visible = true;
                unitStock3.Visible = true;
                labelStock3.Text = material.LabelStockDim3;
                unitStock3.Text = material.UnitStockDim3;
            }
            else
            {
                labelStock3.Visible = false;
                doubleStock3.Visible = false;
                unitStock3.Visible = false;
            }

            //  Paint the stock length.
            labelLength.Visible = material.ShowStockLength;
            doubleLength.Visible = material.ShowStockLength;
            unitLength.Visible = material.ShowStockLength;
            unitLength.Text = material.UnitStockLength;

            //  Paint the stock weight per.
            labelWeight.Visible = material.ShowStockWeightPer;
            doubleWeight.Visible = material.ShowStockWeightPer;
            unitWeight.Visible = material.ShowStockWeightPer;
            unitWeight.Text = material.UnitStockWeightPer;

            //  Paint the cross sectional area.
            labelArea.Visible = material.ShowStockCrossSectionArea;
            doubleArea.Visible = material.ShowStockCrossSectionArea;
            unitArea.Visible = material.ShowStockCrossSectionArea;
            unitArea.Text = material.UnitStockCrossSectionArea;
            // A hidden area is forced to zero, so a value left over from another shape is not
            // saved.
            if (!material.ShowStockCrossSectionArea)
            {
                doubleArea.Value = 0.0;
            }

            //  Paint the stock weight.
            labelStockWeight.Visible = material.ShowStockWeight;
            doubleStockWeight.Visible = material.ShowStockWeight;
            unitStockWeight.Visible = material.ShowStockWeight;
            unitStockWeight.Text = material.UnitStockWeight;
            if (!material.ShowStockWeight)
            {
                // The same reset for a hidden stock weight.
                doubleStockWeight.Value = 0.0;
            }

            //  Paint the density unit label.
            unitDensity.Text = material.UnitDensity;

            //  Fill in the stock area and stock weight.
            if (doubleArea.Value <= 0.0)
                CalculateArea();

            // Stock weight needs a positive area and length, and is filled only when still zero or
            // less. With area 3, length 48 and stock weight 0 it is calculated. With stock weight
            // 5 it is kept.
            if (doubleArea.Value > 0.0)
            {
                if (doubleLength.Value > 0.0)
                {
                    if (doubleStockWeight.Value <= 0.0)
                        CalculateStockWeight();
                }
            }
        }

        /// <summary>
        /// Picks the picture and the Use Entire Stock flag for a shape code. A code without a case
        /// leaves both the picture and the flag as they were.
        /// </summary>
        private void ShowShapeImage(int setShape)
        {
            switch (setShape)
            {
                case 0: //  none
                    pictureBox1.Visible = false;
                    ShowUseEntireStock = false;
                    break;
                case 1: //  angle
                    pictureBox1.Image = Properties.Resources.ShapeAngle;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 2: //  channel
                    pictureBox1.Image = Properties.Resources.ShapeChannel;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 3: //  coil
                    pictureBox1.Image = Properties.Resources.ShapeCoil;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 4: //  hex tube
                    pictureBox1.Image = Properties.Resources.ShapeHexTube;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 5: //  hex bar
                    pictureBox1.Image = Properties.Resources.ShapeHexBar;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    break;
                case 6: //  irregular
                    pictureBox1.Image = Properties.Resources.ShapeIrregular;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 7: //  i-beam
                    pictureBox1.Image = Properties.Resources.ShapeIBeam;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 8: //  plate
                    pictureBox1.Image = Properties.Resources.ShapePlate;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 9: //  rect tube
                    pictureBox1.Image = Properties.Resources.ShapeRectangleTube;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 10: //  rect bar
                    pictureBox1.Image = Properties.Resources.ShapeRectangleBar;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 11: //  round tube
                    pictureBox1.Image = Properties.Resources.ShapeRoundTube;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 12: //  round bar
                    pictureBox1.Image = Properties.Resources.ShapeRoundBar_New;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 13: //  sheet
                    pictureBox1.Image = Properties.Resources.ShapePlate;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 14: //  square tube
                    pictureBox1.Image = Properties.Resources.ShapeSquareTube;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 15: //  square bar
                    pictureBox1.Image = Properties.Resources.ShapeSquareBar;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 16: //  tee
                    pictureBox1.Image = Properties.Resources.ShapeTeeBar;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 17: //  tin/laser
                    pictureBox1.Visible = false;
                    ShowUseEntireStock = false;
                    break;
                case 18: //  irregular by volume
                    pictureBox1.Image = Properties.Resources.ShapeIrregular;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = true;
                    ShowUseEntireStock = true;
                    break;
                case 19: //  net shapes
                    pictureBox1.Visible = false;
                    ShowUseEntireStock = false;
                    break;
                // Headless nails and pins load an image but keep the picture box hidden.
                case 22: //  headless nails
                case 23: //  headless pins
                    pictureBox1.Image = Properties.Resources.ShapeSquareBar;
                    pictureBox1.Refresh();
                    pictureBox1.Visible = false;
                    ShowUseEntireStock = false;
                    break;
                case 24: // wire
                    pictureBox1.Visible = false;
                    ShowUseEntireStock = false;
                    break;
                case 25:    //  section bar/punch
                    pictureBox1.Visible = false;
                    ShowUseEntireStock = false;
                    break;
            }
        }

        /// <summary>
        /// Each time the list opens, it is refilled for the current shape. PriceUnit and the
        /// selection are reset to tableMaterial.MeasureSell, not to the unit picked last.
        /// </summary>
        private void comboPriceUnit_DropDown(object sender, EventArgs e)
        {
            unitMeasure.FillCombo(comboPriceUnit, ShapeIndex, setShowPiece: false);
            PriceUnit = tableMaterial.MeasureSell;
            PriceUnitString = unitMeasure.GetMeasureString(PriceUnit);
            var priceUnitIndex = comboPriceUnit.FindString(PriceUnitString);
            comboPriceUnit.SelectedIndex = priceUnitIndex;
        }

        /// <summary>
        /// Shared Leave handler for the three dimensions, the length and the weight per length.
        /// Area is calculated first because the stock weight formulas read doubleArea.
        /// </summary>
        private void doubleInput_Leave(object sender, EventArgs e)
        {
            CalculateArea();

            CalculateStockWeight();

            return;
        }

        /// <summary>
        /// Computes the cross-section from the visible dimensions for the current shape. It applies
        /// the square-length-to-area factor except for the irregular shapes, and writes the result
        /// to doubleArea. A shape with no case starts from the current area value.
        /// </summary>
        private void CalculateArea()
        {
            double stockArea = doubleArea.Value;

            switch (ShapeIndex)
            {
                case 1: // angle

                //  Area = Weight per Length / Density
                case 2: // channel
                case 7: // I beam
                case 16: // T beam
                    // Area comes from weight per length and density. English: weight 24 and
                    // density 0.5 give 24 / (12 × 0.5) = 4. Metric: weight 8 and density 8000 give
                    // 8 × 1000 / 8000 = 1. A zero weight or density gives area 0.
                    stockArea = 0.0;
                    if (doubleWeight.Value > 0.0 && doubleDensity.Value > 0.0)
                    {
                        if (Unit == 0)
                        {
                            stockArea = doubleWeight.Value / (12.0 * doubleDensity.Value);
                        }
                        else
                        {
                            stockArea = (doubleWeight.Value * 1000.0) / doubleDensity.Value;
                        }
                    }
                    break;

                case 3: // coil
                case 8: // plate
                case 10: // rect bar
                case 13: // sheet
                    //  Area = Dim1 * Dim2
                    stockArea = doubleStock1.Value * doubleStock2.Value;
                    break;

                case 6: // irregular
                case 18: // irregular by volume
                    //  Area = Dim1
                    stockArea = doubleStock1.Value;
                    break;

                case 5: // hex bar
                    //  Area = Sqrt(3.0) * Dim1 ^ 2 / 2
                    stockArea = Math.Sqrt(3.0) * doubleStock1.Value * doubleStock1.Value / 2.0;
                    break;

                case 4: // hex tube
                    //  Area = Sqrt(3.0) * 2.0 * Dim2 * (Dim1 - Dim2)
                    stockArea = Math.Sqrt(3.0) * 2.0 * doubleStock2.Value * (doubleStock1.Value - doubleStock2.Value);
                    break;

                case 9: // rect tube
                    //  Area = 2.0 * Dim3 * (Dim2 + Dim1 - 2.0 * Dim3)
                    stockArea = 2.0 * doubleStock3.Value * (doubleStock2.Value + doubleStock1.Value - 2.0 * doubleStock3.Value);
                    break;

                case 12: // round bar
                    //  Area = (ConstantDoublePi / 4.0) * (Dim1 ^ 2)
                    stockArea = (Math.PI / 4.0) * doubleStock1.Value * doubleStock1.Value;
                    break;

                case 11: // round tube
                    //  Area = ConstantDoublePi * Dim2 * (Dim1 - Dim2)
                    stockArea = Math.PI * doubleStock2.Value * (doubleStock1.Value - doubleStock2.Value);
                    break;

                case 15: // square bar
                    //  Area = Dim1 ^ 2
                    stockArea = doubleStock1.Value * doubleStock1.Value;
                    break;

                case 14: // square tube
                    //  Area = 4.0 * Dim2 * (Dim1 - Dim2)
                    stockArea = 4.0 * doubleStock2.Value * (doubleStock1.Value - doubleStock2.Value);
                    break;
            }

            //  Convert.
            if (ShapeIndex != 18 && ShapeIndex != 6)
            {
                // Every shape except the irregular ones is multiplied by this factor, including
                // those whose area came from weight and density.
                stockArea *= unitConversion.GetMeasureConvert(Unit, 52);  // Square Length to Area
            }

            doubleArea.Value = stockArea;
        }

        /// <summary>
        /// Writes the result for every shape. A shape with no case gets a stock weight of 0,
        /// replacing any value entered.
        /// </summary>
        private void CalculateStockWeight()
        {
            double stockWeight = 0.0;

            var measureConvert1730 = unitConversion.GetMeasureConvert(Unit, 7);		    // Length
            var measureConvert1732 = unitConversion.GetMeasureConvert(Unit, 17);		// Volume per Weight
            var measureConvert1741 = unitConversion.GetMeasureConvert(Unit, 28);		// Cubic Length to Volume

            switch (ShapeIndex)
            {
                case 13:// sheet
                    //  Stock Weight = Area * Length * Volume per Weight * Length Convert
                    stockWeight = doubleArea.Value * doubleLength.Value * measureConvert1741 * doubleDensity.Value * measureConvert1730;
                    break;

                case 4: // hex tube
                case 5: // hex bar	
                case 8: // plate
                case 9: // rect tube	
                case 10: // rect bar
                case 11: // round tube
                case 12: // round bar
                case 14: // square tube
                case 15: // square bar
                    //  Stock Weight = Area * Length / Volume per Weight * Volume per Weight * Length Convert
                    stockWeight = doubleArea.Value * (doubleLength.Value * measureConvert1741 / measureConvert1732) * doubleDensity.Value * measureConvert1730;
                    break;

                case 6: // irregular
                case 18: // irregular by volume
                    //  Stock Weight = Area * Length / Volume per Weight * Volume per Weight
                    stockWeight = doubleArea.Value * (doubleLength.Value * measureConvert1741 / measureConvert1732) * doubleDensity.Value * measureConvert1730;
                    break;

                case 1: // angle
                case 2: // channel
                case 7: // I beam
                case 16: // T beam
                    //  Stock Weight = weight per * length
                    stockWeight = doubleWeight.Value * doubleLength.Value;
                    break;
            }
            doubleStockWeight.Value = stockWeight;
        }

        /// <summary>
        /// A blank speed/feed name clears density and lets the user type it. A name with no
        /// matching record leaves density as it is and editable. A found record sets density
        /// converted into Unit, locks the field, and recomputes area and stock weight.
        /// </summary>
        private void SetDensity()
        {
            if (string.IsNullOrEmpty(textSpeedFeed.Text))
            {
                doubleDensity.Value = 0.0;

                doubleDensity.Enabled = true;
                return;
            }

            var table = new JalviNor.Table();

            var path14 = table.InDatabaseOrLibrary(JalviNor.ConstantFileName.DATABASE_TYPE, JalviNor.ConstantFileName.PATH_SPEEDFEED, JalviNor.ConstantDirectory.DIRECTORY_SPEEDFEED, textSpeedFeed.Text, true);

            // Single quotes are doubled for the SQL literal, so ab'c is matched as 'ab''c'.
            var sql = string.Format("SELECT * FROM data WHERE name = '{0}'", textSpeedFeed.Text.Replace("'", "''"));

            var sqlCount = table.GetSqlCount(path14, sql);
            if (sqlCount == 0)
            {
                doubleDensity.Enabled = true;
                return;
            }

            //  Only get the first one.
            var tableSpeedFeed = new JalviNor.TableSpeedFeed();

            // The record's measure code says which unit system its density is stored in. It is the
            // source for the conversion below.
            var sqlMeasureDensity = tableSpeedFeed.GetSqlInteger(textSpeedFeed.Text, "measure density", out int measureDensity);
            var sqlDensity = tableSpeedFeed.GetSqlDouble(textSpeedFeed.Text, "density", out double densityValue);

            //  Apply the unit conversion.
            densityValue *= unitConversion.GetUnitConvert(measureDensity, Unit, 18);

            //  Set the density value and disable it.
            doubleDensity.Value = densityValue;
            doubleDensity.Enabled = false;

            //  recalculate
            CalculateArea();
            CalculateStockWeight();
        }

        /// <summary>
        /// CurrentVendorNumber still names the vendor that was on screen, so its grid and field
        /// edits are committed before the new vendor loads.
        /// </summary>
        private void comboVendorNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetMaterialVendorPrice();
            SetMaterialVendor();

            //  If things get out of whack, refresh it all.
            if (string.IsNullOrEmpty(CurrentVendorNumber))
            {
                if (comboVendorNumber.Items.Count > 0)
                {
                    comboVendorNumber.SelectedIndex = 0;
                    CurrentVendorNumber = comboVendorNumber.SelectedText;
                }
            }

            // With no vendors left there is nothing to load.
            if (comboVendorNumber.Items.Count == 0)
                return;

            GetMaterialVendor();
            FillPlantPriceGrid();
        }

        private void comboPriceUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            //  Get the new unit.
            var comboItem = (DevComponents.Editors.ComboItem)comboPriceUnit.SelectedItem;
            // Takes the measure code from the item's Value, then updates the minimum-order unit
            // label and the grid heading to match.
            PriceUnit = Convert.ToInt16(comboItem.Value);
            var unitString = unitMeasure.GetMeasureString(PriceUnit);

            unitMinimumOrder.Text = comboPriceUnit.Text;

            databasePriceControl1.SetPricePer(string.Format("Price Per {0}", unitString));

            // Shown or hidden based on the flag ShowShapeImage set for the current shape.
            checkEntireStock.Visible = ShowUseEntireStock;

            return;
        }

        /// <summary>
        /// Lists the plants of CurrentVendorNumber, selects the first one, and reloads the grid.
        /// With no plants the grid is disabled.
        /// </summary>
        private void FillPlantPriceGrid()
        {
            //  List all the plants associated with this item and vendor.
            var plantList = tableMaterialVendorPrice.GetPlantListFromList(CurrentVendorNumber);

            comboPlant.Items.Clear();

            foreach (var plant in plantList)
            {
                var comboIndex = comboPlant.Items.Add(plant);
            }

            if (comboPlant.Items.Count > 0)
            {
                // This raises comboPlant_SelectedIndexChanged, which commits any pending grid
                // edits under the previous CurrentPlant before switching.
                comboPlant.SelectedIndex = 0;
                CurrentPlant = comboPlant.Text;

                databasePriceControl1.Enabled = true;
            }
            else
            {
                databasePriceControl1.Enabled = false;
            }

            // Reloads the grid for the current vendor and plant.
            GetMaterialVendorPrice();

            EnablePriceFields();
        }

        /// <summary>
        /// Within each plant of the current vendor, rows with a Minimum below the new minimum order
        /// are merged. The one met first in a backward walk is raised to the new minimum, and the
        /// others are removed. The walk goes backward so RemoveAt does not shift rows not yet
        /// visited. The reset on plant change assumes a plant's rows are next to each other.
        /// Example with new minimum 100 and rows 1, 50, 200: 200 stays, 50 becomes 100, and 1 is
        /// removed.
        /// </summary>
        private void ChangedMinimumOrderQuantity()
        {
            //  When the minimum order quantity is changed for the primary price,
            //  the minimum order must be changed for all the other breaks.

            var tableCount = tableMaterialVendorPrice.MyMaterialVendorPriceList.Count;
            var oldPlantCode = string.Empty;
            var first = false;
            for (var i = tableCount - 1; i >= 0; i--)
            {
                var materialVendorPrice = tableMaterialVendorPrice.MyMaterialVendorPriceList[i];

                if (string.CompareOrdinal(CurrentVendorNumber, materialVendorPrice.VendorNumber) == 0)
                {
                    //  Plant changed.
                    if (string.CompareOrdinal(oldPlantCode, materialVendorPrice.PlantCode) != 0)
                    {
                        oldPlantCode = materialVendorPrice.PlantCode;
                        first = false;
                    }

                    //  Find where the quantity is less than the input value.
                    if (materialVendorPrice.Minimum < doubleMinimumOrder.Value)
                    {
                        //  Remove all except one break.
                        if (first)
                        {
                            tableMaterialVendorPrice.MyMaterialVendorPriceList.RemoveAt(i);
                        }
                        else
                        {
                            first = true;
                            tableMaterialVendorPrice.MyMaterialVendorPriceList[i].Minimum = doubleMinimumOrder.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The grid is committed under the old CurrentPlant before the field moves to the new one.
        /// Swapping these steps would file the edits under the wrong plant.
        /// </summary>
        private void comboPlant_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetMaterialVendorPrice();

            //  Get the new plant.
            CurrentPlant = comboPlant.Text;

            GetMaterialVendorPrice();
        }

        /// <summary>
        /// Picks a plant code from the plant database in pick-only mode. A code already in the
        /// combo is refused. Otherwise it is added, selected and loaded with an empty set of
        /// breaks.
        /// </summary>
        private void buttonPlantAdd_Click(object sender, EventArgs e)
        {
            var databaseSelect = new DatabaseSelect();

            databaseSelect.DatabaseCode = 20;
            //  Plant Codes.
            databaseSelect.FormTitle = "Add Plant";
            databaseSelect.ShowNotSpecified = true;

            databaseSelect.InitializeControl();
            databaseSelect.ShowEdit = false;
            databaseSelect.ShowNew = false;
            databaseSelect.ShowCopy = false;
            databaseSelect.ShowRename = false;
            databaseSelect.ShowDelete = false;
            databaseSelect.ShowNotSpecified = true;

            if (databaseSelect.ShowDialog() == DialogResult.OK)
            {
                var result = databaseSelect.SelectedItem;

                //  Check to make sure that this plant does not already exist in the combo.
                var existingIndex = comboPlant.FindStringExact(result);
                if (existingIndex >= 0)
                {
                    JalviNor.ErrorCatch.ShowMessageBox(string.Format("Plant {0} is already in the list", result), "Plant Exists", MessageBoxIcon.Asterisk);
                    return;
                }

                var elementIndex = comboPlant.Items.Add(databaseSelect.SelectedItem);
                // Selecting it raises comboPlant_SelectedIndexChanged, which commits the previous
                // plant's grid first.
                comboPlant.SelectedIndex = elementIndex;

                //  First make the new plant current.
                CurrentPlant = comboPlant.Text;

                //  Then fetch the new value.
                GetMaterialVendorPrice();
            }

            EnablePriceFields();
        }

        /// <summary>
        /// Deletes every price row for the current vendor and plant, removes the plant from the
        /// combo, and selects the first one left.
        /// </summary>
        private void buttonPlantDelete_Click(object sender, EventArgs e)
        {
            //  Delete all the rows for this vendor and plant.
            tableMaterialVendorPrice.MaterialVendorPrice_DeletePlant(CurrentVendorNumber, CurrentPlant);

            //  Remove it from the plant combobox.
            comboPlant.Items.RemoveAt(comboPlant.SelectedIndex);

            if (comboPlant.SelectedIndex == -1)
            {
                if (comboPlant.Items.Count > 0)
                {
                    comboPlant.SelectedIndex = 0;
                }
            }

            EnablePriceFields();
        }

        /// <summary>
        /// Keeps three places in step: the grid control's minimum, the price rows in the list
        /// (trimmed by ChangedMinimumOrderQuantity), and the grid reloaded from that list.
        /// </summary>
        private void doubleMinimumOrder_Leave(object sender, EventArgs e)
        {
            //  Minimum order on the price screen will match the one on the vendor page.
            databasePriceControl1.SetMinimumOrderQuantity(doubleMinimumOrder.Value);

            ChangedMinimumOrderQuantity();

            //  Redo the grid to make sure that the values are correct.
            GetMaterialVendorPrice();
        }

        /// <summary>
        /// Vendor inputs and plant add are enabled only when at least one vendor exists. Plant
        /// delete and the grid are enabled only when at least one plant exists, and the grid is
        /// cleared when none does.
        /// </summary>
        private void EnablePriceFields()
        {
            var activeVendor = false;
            if (comboVendorNumber.Items.Count > 0)
            {
                activeVendor = true;
            }

            buttonVendorDelete.Enabled = activeVendor;

            textVendorName.Enabled = activeVendor;
            textVendorPartNumber.Enabled = activeVendor;
            integerDeliveryDays.Enabled = activeVendor;
            doubleShipCharge.Enabled = activeVendor;
            doubleMinimumOrder.Enabled = activeVendor;
            doubleMinimumCharge.Enabled = activeVendor;
            datePriceValid.Enabled = activeVendor;
            checkPreferredVendor.Enabled = activeVendor;

            comboPlant.Enabled = activeVendor;
            buttonPlantAdd.Enabled = activeVendor;

            if (comboPlant.Items.Count > 0)
            {
                buttonPlantDelete.Enabled = true;
                databasePriceControl1.Enabled = true;
            }
            else
            {
                buttonPlantDelete.Enabled = false;
                databasePriceControl1.Enabled = false;
                databasePriceControl1.ResetGrid();
            }
        }

        /// <summary>
        /// Leaving the grid writes its rows back to the list. SetMaterialVendorPrice does nothing
        /// unless the grid reports a change.
        /// </summary>
        private void databasePriceControl1_Leave(object sender, EventArgs e)
        {
            SetMaterialVendorPrice();
        }

        /// <summary>
        /// OK is enabled only while the item number has text, which matches the check in
        /// buttonOK_Click.
        /// </summary>
        private void textNumber_TextChanged(object sender, EventArgs e)
        {
            if (textNumber.TextLength > 0)
            {
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// MaterialVendor_Get makes the named vendor current inside tableMaterialVendor. Its fields
        /// are then copied into the controls, CurrentVendorNumber is updated, and that vendor's
        /// plants and prices are loaded.
        /// </summary>
        private void GetMaterialVendor()
        {
            //  Get the values of the vendor.
            var vendorNumber = comboVendorNumber.Text;
            tableMaterialVendor.MaterialVendor_Get(vendorNumber);

            textVendorName.Text = tableMaterialVendor.VendorName;
            doubleShipCharge.Value = tableMaterialVendor.ShippingCharge;
            textVendorPartNumber.Text = tableMaterialVendor.VendorPartNumber;
            integerDeliveryDays.Value = tableMaterialVendor.LeadTimeDays;
            doubleMinimumOrder.Value = tableMaterialVendor.MinimumOrderQuantity;
            doubleMinimumCharge.Value = tableMaterialVendor.MinimumLotCharge;
            datePriceValid.Value = tableMaterialVendor.PriceValidUntilDate;
            checkPreferredVendor.Checked = tableMaterialVendor.Preferred;

            CurrentVendorNumber = vendorNumber;

            //  Get all the plants.
            FillPlantPriceGrid();
        }

        /// <summary>
        /// The reverse of GetMaterialVendor. It copies the controls into tableMaterialVendor and
        /// stores them with MaterialVendor_Set under CurrentVendorNumber. Nothing is written while
        /// no vendor is current.
        /// </summary>
        private void SetMaterialVendor()
        {
            if (string.IsNullOrEmpty(CurrentVendorNumber))
                return;

            tableMaterialVendor.VendorNumber = CurrentVendorNumber;
            tableMaterialVendor.VendorName = textVendorName.Text;
            tableMaterialVendor.VendorPartNumber = textVendorPartNumber.Text;
            tableMaterialVendor.LeadTimeDays = integerDeliveryDays.Value;
            tableMaterialVendor.ShippingCharge = doubleShipCharge.Value;
            tableMaterialVendor.MinimumOrderQuantity = doubleMinimumOrder.Value;
            tableMaterialVendor.MinimumLotCharge = doubleMinimumCharge.Value;
            tableMaterialVendor.PriceValidUntilDate = datePriceValid.Value;
            tableMaterialVendor.Preferred = checkPreferredVendor.Checked;

            //  Save in the database control array.
            tableMaterialVendor.MaterialVendor_Set();
        }

        /// <summary>
        /// Clears the grid and adds one break for each list row whose vendor and plant match the
        /// current ones exactly, using ordinal, case-sensitive comparison. Rows are added in list
        /// order.
        /// </summary>
        private void GetMaterialVendorPrice()
        {
            //  Grab from the vendor price list. Check the vendor and plant.
            databasePriceControl1.ResetGrid();

            //  Set the label.
            databasePriceControl1.SetPricePer(string.Format("Price Per {0}", PriceUnitString));

            foreach (var materialVendorPrice in tableMaterialVendorPrice.MyMaterialVendorPriceList)
            {
                if (string.CompareOrdinal(CurrentVendorNumber, materialVendorPrice.VendorNumber) == 0)
                {
                    //  Check the plant.
                    if (string.CompareOrdinal(CurrentPlant, materialVendorPrice.PlantCode) == 0)
                    {
                        databasePriceControl1.AddPriceBreak(materialVendorPrice.Minimum, materialVendorPrice.Maximum, materialVendorPrice.Price);
                    }
                }
            }

            databasePriceControl1.ShowGrid();

            return;
        }

        /// <summary>
        /// Writes only when a vendor is current and the grid reports changes. The flag is cleared
        /// first, so the later calls from Leave, vendor change, plant change and OK write each edit
        /// once.
        /// </summary>
        private void SetMaterialVendorPrice()
        {
            if (string.IsNullOrEmpty(CurrentVendorNumber))
                return;

            if (!databasePriceControl1.GridChanged)
                return;

            databasePriceControl1.GridChanged = false;

            //  Check that they are sorted and so on.
            databasePriceControl1.ValidateData();

            //  Delete all the rows for this vendor and plant before updating.
            tableMaterialVendorPrice.MaterialVendorPrice_DeletePlant(CurrentVendorNumber, CurrentPlant);

            foreach (var price in databasePriceControl1.MyPriceBreakArray)
            {
                var priceBreakMin = price.PriceBreakMin;
                var priceBreakMax = price.PriceBreakMax;
                var pricePer = price.PricePer;

                tableMaterialVendorPrice.MaterialVendorPrice_Set(CurrentVendorNumber, CurrentPlant, priceBreakMin, priceBreakMax, pricePer);
            }

            return;

        }
    }
}
