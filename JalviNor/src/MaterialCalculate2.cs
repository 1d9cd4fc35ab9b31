/*
 * Turns an integer stock-shape code into form-layout settings and fills a unit drop-down for that
 * shape. SetPartShapeText first calls ResetPartShapeVariables to restore the baseline. A switch on
 * the shape then turns on show flags and writes label and unit texts into private fields. The many
 * getters only read those fields back, so they reflect the last SetPartShapeText call.
 * FillBuyUnitCombo does not touch that state; it filters unit indices by shape on its own, while
 * unit texts come from the single UnitConversion instance the class holds.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace JalviNor
{
    /// <summary>
    /// One instance holds one layout at a time; a later SetPartShapeText call overwrites every
    /// field the reset clears.
    /// </summary>
    public class MaterialCalculate2
    {
        /// <summary>
        /// Show flags: a true value makes the matching part field visible for the current shape;
        /// all start false and stay false until SetPartShapeText sets them.
        /// </summary>
        private bool setPartShow_Process;
        private bool setPartShow_Dimension1;
        private bool setPartShow_Dimension2;
        private bool setPartShow_Dimension3;
        private bool setPartShow_Dimension4;
        private bool setPartShow_Dimension5;
        private bool setPartShow_Dimension6;
        private bool setPartShow_Dimension7;
        private bool setPartShow_Dimension8;
        private bool setPartShow_BlankOverride;
        private bool setPartShow_GrainDirection;
        private bool setPartShow_Coverage;
        private bool setPartShow_CrossSectionalArea;
        private bool setPartShow_Volume;
        private bool setPartShow_SurfaceArea;
        private bool setPartShow_GrossPartWeight;
        private bool setPartShow_NetPartWeight;
        private bool setPartShow_PartsFromStock;
        private bool setPartShow_StockRemaining;
        private bool setPartShow_Utilization;
        private bool setPartShow_ResetValues;

        /// <summary>
        /// Label texts for the part fields; they are empty until the first SetPartShapeText call,
        /// after which the reset gives the summary labels, from cross-sectional area through parts
        /// from stock, their default text.
        /// </summary>
        private string setPartLabel_Dimension1 = string.Empty;
        private string setPartLabel_Dimension2 = string.Empty;
        private string setPartLabel_Dimension3 = string.Empty;
        private string setPartLabel_Dimension4 = string.Empty;
        private string setPartLabel_Dimension5 = string.Empty;
        private string setPartLabel_Dimension6 = string.Empty;
        private string setPartLabel_Dimension7 = string.Empty;
        private string setPartLabel_Dimension8 = string.Empty;
        private string setPartLabel_Coverage = string.Empty;
        private string setPartLabel_CrossSectionalArea = string.Empty;
        private string setPartLabel_Volume = string.Empty;
        private string setPartLabel_SurfaceArea = string.Empty;
        private string setPartLabel_GrossPartWeight = string.Empty;
        private string setPartLabel_PartsFromStock = string.Empty;

        /// <summary>
        /// Unit suffix texts; the reset fills the summary units from UnitConversion, but only some
        /// shape cases fill the dimension units, so shapes that don't set them end up with empty
        /// dimension units.
        /// </summary>
        private string setPartUnit_Dimension1 = string.Empty;
        private string setPartUnit_Dimension2 = string.Empty;
        private string setPartUnit_Dimension3 = string.Empty;
        private string setPartUnit_Dimension4 = string.Empty;
        private string setPartUnit_Dimension5 = string.Empty;
        private string setPartUnit_Dimension6 = string.Empty;
        private string setPartUnit_Dimension7 = string.Empty;
        private string setPartUnit_Dimension8 = string.Empty;
        private string setPartUnit_BlankWeight = string.Empty;
        private string setPartUnit_GrainDirection = string.Empty;
        private string setPartUnit_Coverage = string.Empty;
        private string setPartUnit_CrossSectionalArea = string.Empty;
        private string setPartUnit_Volume = string.Empty;
        private string setPartUnit_SurfaceArea = string.Empty;
        private string setPartUnit_GrossPartWeight = string.Empty;
        private string setPartUnit_NetPartWeight = string.Empty;
        private string setPartUnit_StockRemaining = string.Empty;

        /// <summary>
        /// Every GetUnitText call passes a fixed numeric code plus the caller's part or stock unit.
        /// </summary>
        private readonly UnitConversion unitConversion = new UnitConversion();

        #region FILL COMBOBOXES

        /// <summary>
        /// Rebuilds the combo from scratch: it clears it, then walks unit indices 0 to
        /// UnitMeasureCount minus one and adds each index the shape allows, with the unit name as
        /// Text and the index as Value, so a selection maps back to the unit index rather than the
        /// list position. Indices with no case below, for example 15 to 20, are never added, and 21
        /// or 22 appear only if UnitMeasureCount is larger than them.
        /// </summary>
        public void FillBuyUnitCombo(ComboBoxEx comboBox, int setStockShape, bool setShowPiece)
        {
            comboBox.Items.Clear();

            for (int i = 0; i < MyDatabaseConstants.UnitMeasureCount; i++)
            {
                bool include = false;

                // Example with shape 8 and setShowPiece true: indices 0, 1, 2, 4, 12, 13 and 6 to
                // 9 are added, while 3, 5, 10, 11 and 14 are skipped because that group excludes
                // 8; with shape 22 only index 0 (if the flag allows it), 21 and 22 survive.
                switch (i)
                {
                    case 0:
                        // Index 0 depends only on the flag, never on the shape.
                        if (setShowPiece)
                        {
                            include = true;
                        }
                        break;
                    case 1:
                        // Index 1 is kept for every shape except the six listed, including
                        // negative or unlisted codes.
                        if (setStockShape != 3 && setStockShape != 17 && setStockShape != 24 &&
                            setStockShape != 18 && setStockShape != 19 && setStockShape != 22)
                        {
                            include = true;
                        }
                        break;
                    case 2:
                    case 4:
                    case 12:
                    case 13:
                        if (setStockShape != 22)
                        {
                            include = true;
                        }
                        break;
                    case 3:
                    case 5:
                    case 10:
                    case 11:
                    case 14:
                        // This is the only group with a lower bound, so a negative shape code is
                        // rejected here even though index 1 and the 2/4/12/13 group accept it.
                        if (setStockShape != 3 &&
                            setStockShape != 17 &&
                            setStockShape != 24 &&
                            setStockShape != 19 &&
                            setStockShape != 22 &&
                            setStockShape != 8 &&
                            setStockShape != 13 &&
                            setStockShape >= 0)
                        {
                            include = true;
                        }
                        break;
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        // This is the mirror of the group above: only shapes 8 and 13 get these
                        // indices, and that group excludes exactly those two shapes.
                        if (setStockShape == 8 || setStockShape == 13)
                        {
                            include = true;
                        }
                        break;
                    case 21:
                    case 22:
                        // These two indices belong to shape 22 alone, and every other group except
                        // index 0 excludes 22.
                        if (setStockShape == 22)
                        {
                            include = true;
                        }
                        break;
                }

                if (include)
                {
                    // The displayed name and the stored Value come from the same loop index, so
                    // they always describe the same unit.
                    string unitName = MyDatabaseConstants.UnitMeasure(i);

                    ComboItem item = new ComboItem
                    {
                        Text = unitName,
                        Value = i
                    };

                    int index = comboBox.Items.Add(item);
                }
            }
        }

        #endregion

        #region GETTERS

        #region Show Fields

        /// <summary>
        /// The getters below return the fields as last written; before any SetPartShapeText call
        /// every flag is false and every label and unit is empty.
        /// </summary>
        public bool GetPartShow_Process()
        {
            return setPartShow_Process;
        }

        public bool GetPartShow_Dimension1()
        {
            return setPartShow_Dimension1;
        }

        public bool GetPartShow_Dimension2()
        {
            return setPartShow_Dimension2;
        }

        public bool GetPartShow_Dimension3()
        {
            return setPartShow_Dimension3;
        }

        public bool GetPartShow_Dimension4()
        {
            return setPartShow_Dimension4;
        }

        public bool GetPartShow_Dimension5()
        {
            return setPartShow_Dimension5;
        }

        public bool GetPartShow_Dimension6()
        {
            return setPartShow_Dimension6;
        }

        public bool GetPartShow_Dimension7()
        {
            return setPartShow_Dimension7;
        }

        public bool GetPartShow_Dimension8()
        {
            return setPartShow_Dimension8;
        }

        public bool GetPartShow_BlankOverride()
        {
            return setPartShow_BlankOverride;
        }

        public bool GetPartShow_GrainDirection()
        {
            return setPartShow_GrainDirection;
        }

        public bool GetPartShow_Coverage()
        {
            return setPartShow_Coverage;
        }

        public bool GetPartShow_CrossSectionalArea()
        {
            return setPartShow_CrossSectionalArea;
        }

        public bool GetPartShow_Volume()
        {
            return setPartShow_Volume;
        }

        public bool GetPartShow_SurfaceArea()
        {
            return setPartShow_SurfaceArea;
        }

        public bool GetPartShow_GrossPartWeight()
        {
            return setPartShow_GrossPartWeight;
        }

        public bool GetPartShow_NetPartWeight()
        {
            return setPartShow_NetPartWeight;
        }

        public bool GetPartShow_PartsFromStock()
        {
            return setPartShow_PartsFromStock;
        }

        public bool GetPartShow_StockRemaining()
        {
            return setPartShow_StockRemaining;
        }

        public bool GetPartShow_Utilization()
        {
            return setPartShow_Utilization;
        }

        public bool GetPartShow_ResetValues()
        {
            return setPartShow_ResetValues;
        }

        #endregion


        #region Labels

        public string GetPartLabel_Dimension1()
        {
            return setPartLabel_Dimension1;
        }

        public string GetPartLabel_Dimension2()
        {
            return setPartLabel_Dimension2;
        }

        public string GetPartLabel_Dimension3()
        {
            return setPartLabel_Dimension3;
        }

        public string GetPartLabel_Dimension4()
        {
            return setPartLabel_Dimension4;
        }

        public string GetPartLabel_Dimension5()
        {
            return setPartLabel_Dimension5;
        }

        public string GetPartLabel_Dimension6()
        {
            return setPartLabel_Dimension6;
        }

        public string GetPartLabel_Dimension7()
        {
            return setPartLabel_Dimension7;
        }

        public string GetPartLabel_Dimension8()
        {
            return setPartLabel_Dimension8;
        }

        public string GetPartLabel_Coverage()
        {
            return setPartLabel_Coverage;
        }

        public string GetPartLabel_CrossSectionalArea()
        {
            return setPartLabel_CrossSectionalArea;
        }

        public string GetPartLabel_Volume()
        {
            return setPartLabel_Volume;
        }

        public string GetPartLabel_SurfaceArea()
        {
            return setPartLabel_SurfaceArea;
        }

        public string GetPartLabel_GrossPartWeight()
        {
            return setPartLabel_GrossPartWeight;
        }

        public string GetPartLabel_PartsFromStock()
        {
            return setPartLabel_PartsFromStock;
        }

        #endregion

        #region Units

        public string GetPartUnit_Dimension1()
        {
            return setPartUnit_Dimension1;
        }

        public string GetPartUnit_Dimension2()
        {
            return setPartUnit_Dimension2;
        }

        public string GetPartUnit_Dimension3()
        {
            return setPartUnit_Dimension3;
        }

        public string GetPartUnit_Dimension4()
        {
            return setPartUnit_Dimension4;
        }

        public string GetPartUnit_Dimension5()
        {
            return setPartUnit_Dimension5;
        }

        public string GetPartUnit_Dimension6()
        {
            return setPartUnit_Dimension6;
        }

        public string GetPartUnit_Dimension7()
        {
            return setPartUnit_Dimension7;
        }

        public string GetPartUnit_Dimension8()
        {
            return setPartUnit_Dimension8;
        }

        public string GetPartUnit_BlankWeight()
        {
            return setPartUnit_BlankWeight;
        }

        public string GetPartUnit_GrainDirection()
        {
            return setPartUnit_GrainDirection;
        }

        public string GetPartUnit_Coverage()
        {
            return setPartUnit_Coverage;
        }

        public string GetPartUnit_CrossSectionalArea()
        {
            return setPartUnit_CrossSectionalArea;
        }

        public string GetPartUnit_Volume()
        {
            return setPartUnit_Volume;
        }

        public string GetPartUnit_SurfaceArea()
        {
            return setPartUnit_SurfaceArea;
        }

        public string GetPartUnit_GrossPartWeight()
        {
            return setPartUnit_GrossPartWeight;
        }

        public string GetPartUnit_NetPartWeight()
        {
            return setPartUnit_NetPartWeight;
        }

        public string GetPartUnit_StockRemaining()
        {
            return setPartUnit_StockRemaining;
        }

        #endregion

        #endregion

        /// <summary>
        /// Builds the layout for one stock shape in two steps: it resets everything to the
        /// baseline, then the switch turns on only what the shape needs, so flags from a previous
        /// shape cannot carry over. A shape code with no case, such as 20, 21 or a negative value,
        /// leaves the reset state: all cleared flags false and all dimension labels empty. partUnit
        /// feeds the unit texts, stockUnit feeds only the stock-remaining unit, and setIsBlank
        /// changes only the weight label of shapes 3, 8 and 13.
        /// </summary>
        public void SetPartShapeText(int stockShape, int partUnit, int stockUnit, bool setIsBlank)
        {
            // This must run before the switch, because the cases only set flags to true and never
            // clear them.
            ResetPartShapeVariables(partUnit, stockUnit);

            switch (stockShape)
            {
                case 0:
                case 17:
                case 19:
                    // These shapes get a label but no show flag, so Dimension1 stays hidden and no
                    // other field is shown.
                    setPartLabel_Dimension1 = "Weight:";
                    break;
                case 4:
                case 5:
                case 9:
                case 10:
                case 11:
                case 12:
                case 14:
                case 15:
                    // This is the fullest profile set: three dimensions plus every calculated
                    // result including surface area, with one code 7 lookup used for all three
                    // dimension units.
                    setPartShow_Dimension1 = true;
                    setPartShow_Dimension2 = true;
                    setPartShow_Dimension3 = true;
                    setPartShow_CrossSectionalArea = true;
                    setPartShow_Volume = true;
                    setPartShow_SurfaceArea = true;
                    setPartShow_GrossPartWeight = true;
                    setPartShow_NetPartWeight = true;
                    setPartShow_PartsFromStock = true;
                    setPartShow_StockRemaining = true;
                    setPartShow_Utilization = true;
                    setPartLabel_Dimension1 = "Length:";
                    setPartLabel_Dimension2 = "Quantity:";
                    setPartLabel_Dimension3 = "The Size:";
                    setPartUnit_Dimension1 = unitConversion.GetUnitText(7, partUnit);
                    setPartUnit_Dimension2 = unitConversion.GetUnitText(7, partUnit);
                    setPartUnit_Dimension3 = unitConversion.GetUnitText(7, partUnit);
                    break;
                case 1:
                case 2:
                case 7:
                case 16:
                    // Same as the 4/5/9 group except that cross-sectional area, volume and surface
                    // area stay false from the reset.
                    setPartShow_Dimension1 = true;
                    setPartShow_Dimension2 = true;
                    setPartShow_Dimension3 = true;
                    setPartShow_GrossPartWeight = true;
                    setPartShow_NetPartWeight = true;
                    setPartShow_PartsFromStock = true;
                    setPartShow_StockRemaining = true;
                    setPartShow_Utilization = true;
                    setPartLabel_Dimension1 = "Length:";
                    setPartLabel_Dimension2 = "Quantity:";
                    setPartLabel_Dimension3 = "The Size:";
                    setPartUnit_Dimension1 = unitConversion.GetUnitText(7, partUnit);
                    setPartUnit_Dimension2 = unitConversion.GetUnitText(7, partUnit);
                    setPartUnit_Dimension3 = unitConversion.GetUnitText(7, partUnit);
                    break;
                case 6:
                case 18:
                    // Same as the 4/5/9 group except that surface area stays hidden.
                    setPartShow_Dimension1 = true;
                    setPartShow_Dimension2 = true;
                    setPartShow_Dimension3 = true;
                    setPartShow_CrossSectionalArea = true;
                    setPartShow_Volume = true;
                    setPartShow_GrossPartWeight = true;
                    setPartShow_NetPartWeight = true;
                    setPartShow_PartsFromStock = true;
                    setPartShow_StockRemaining = true;
                    setPartShow_Utilization = true;
                    setPartLabel_Dimension1 = "Length:";
                    setPartLabel_Dimension2 = "Quantity:";
                    setPartLabel_Dimension3 = "The Size:";
                    setPartUnit_Dimension1 = unitConversion.GetUnitText(7, partUnit);
                    setPartUnit_Dimension2 = unitConversion.GetUnitText(7, partUnit);
                    setPartUnit_Dimension3 = unitConversion.GetUnitText(7, partUnit);
                    break;
                case 8:
                case 13:
                    // Unlike the profile groups, stock remaining stays hidden and no dimension
                    // units are set, so they remain empty; Dimension4 receives a label but is not
                    // shown.
                    setPartShow_Dimension1 = true;
                    setPartShow_Dimension2 = true;
                    setPartShow_Dimension3 = true;
                    setPartShow_CrossSectionalArea = true;
                    setPartShow_Volume = true;
                    setPartShow_SurfaceArea = true;
                    setPartShow_GrossPartWeight = true;
                    setPartShow_NetPartWeight = true;
                    setPartShow_PartsFromStock = true;
                    setPartShow_Utilization = true;
                    // Example: shape 8 with setIsBlank true shows "Blank Weight:", and with false
                    // shows "Weight:".
                    if (!setIsBlank)
                    {
                        setPartLabel_Dimension1 = "Weight:";
                    }
                    else
                    {
                        setPartLabel_Dimension1 = "Blank Weight:";
                    }
                    setPartLabel_Dimension2 = "Quantity:";
                    setPartLabel_Dimension3 = "Length:";
                    setPartLabel_Dimension4 = "Length:";
                    break;
                case 3:
                    // Matches the 8/13 case except that parts from stock and utilization stay
                    // hidden.
                    setPartShow_Dimension1 = true;
                    setPartShow_Dimension2 = true;
                    setPartShow_Dimension3 = true;
                    setPartShow_CrossSectionalArea = true;
                    setPartShow_Volume = true;
                    setPartShow_SurfaceArea = true;
                    setPartShow_GrossPartWeight = true;
                    setPartShow_NetPartWeight = true;
                    if (!setIsBlank)
                    {
                        setPartLabel_Dimension1 = "Weight:";
                    }
                    else
                    {
                        setPartLabel_Dimension1 = "Blank Weight:";
                    }
                    setPartLabel_Dimension2 = "Quantity:";
                    setPartLabel_Dimension3 = "Length:";
                    setPartLabel_Dimension4 = "Length:";
                    break;
                case 22:
                case 23:
                    // Dimension labels are written but no dimension flag is set, so only coverage,
                    // surface area, parts from stock and the reset control become visible.
                    setPartLabel_Dimension1 = "Weight:";
                    setPartLabel_Dimension2 = "Total Parts:";
                    setPartLabel_Dimension4 = "Parts per Set:";
                    setPartShow_Coverage = true;
                    setPartShow_SurfaceArea = true;
                    setPartShow_PartsFromStock = true;
                    setPartShow_ResetValues = true;
                    break;
                case 24:
                    // This is the only case that shows all eight dimensions, and it also replaces
                    // the default gross-weight label.
                    setPartShow_Dimension1 = true;
                    setPartShow_Dimension2 = true;
                    setPartShow_Dimension3 = true;
                    setPartShow_Dimension4 = true;
                    setPartShow_Dimension5 = true;
                    setPartShow_Dimension6 = true;
                    setPartShow_Dimension7 = true;
                    setPartShow_Dimension8 = true;
                    setPartShow_GrossPartWeight = true;
                    setPartShow_ResetValues = true;
                    setPartLabel_Dimension1 = "Length:";
                    setPartLabel_Dimension2 = "Width:";
                    setPartLabel_Dimension3 = "Height:";
                    setPartLabel_Dimension4 = "Diameter:";
                    setPartLabel_Dimension5 = "Hole Count:";
                    setPartLabel_Dimension6 = "Hole Size:";
                    setPartLabel_Dimension7 = "Thickness:";
                    setPartLabel_Dimension8 = "Inside Diameter:";
                    setPartLabel_GrossPartWeight = "Weight:";
                    // Only Dimension1 to 5 get unit texts, while 6 to 8 keep the empty units from
                    // the reset; Dimension1 uses code 13, the same code the reset uses for both
                    // weight units.
                    setPartUnit_Dimension1 = unitConversion.GetUnitText(13, partUnit);
                    setPartUnit_Dimension2 = "Mils";
                    setPartUnit_Dimension3 = unitConversion.GetUnitText(7, partUnit);
                    setPartUnit_Dimension4 = unitConversion.GetUnitText(7, partUnit);
                    setPartUnit_Dimension5 = "Mils";
                    break;
                case 25:
                    // Uses the same labels as shape 24, but with no dimension flags, no units and
                    // the default gross-weight label, so only gross weight and the reset control
                    // are visible.
                    setPartLabel_Dimension1 = "Length:";
                    setPartLabel_Dimension2 = "Width:";
                    setPartLabel_Dimension3 = "Height:";
                    setPartLabel_Dimension4 = "Diameter:";
                    setPartLabel_Dimension5 = "Hole Count:";
                    setPartLabel_Dimension6 = "Hole Size:";
                    setPartLabel_Dimension7 = "Thickness:";
                    setPartLabel_Dimension8 = "Inside Diameter:";
                    setPartShow_GrossPartWeight = true;
                    setPartShow_ResetValues = true;
                    break;
            }
        }

        /// <summary>
        /// Restores the baseline every shape starts from: it clears the show flags, empties the
        /// dimension labels and units, and gives the summary fields their default labels and units
        /// for the given part and stock units. The BlankOverride and GrainDirection show flags are
        /// not touched here, so they keep whatever value they already hold.
        /// </summary>
        private void ResetPartShapeVariables(int partUnit, int stockUnit)
        {
            setPartShow_Process = false;
            setPartShow_Dimension1 = false;
            setPartShow_Dimension2 = false;
            setPartShow_Dimension3 = false;
            setPartShow_Dimension4 = false;
            setPartShow_Dimension5 = false;
            setPartShow_Dimension6 = false;
            setPartShow_Dimension7 = false;
            setPartShow_Dimension8 = false;
            setPartShow_Coverage = false;
            setPartShow_CrossSectionalArea = false;
            setPartShow_Volume = false;
            setPartShow_SurfaceArea = false;
            setPartShow_GrossPartWeight = false;
            setPartShow_NetPartWeight = false;
            setPartShow_PartsFromStock = false;
            setPartShow_StockRemaining = false;
            setPartShow_Utilization = false;
            setPartShow_ResetValues = false;

            setPartLabel_Dimension1 = string.Empty;
            setPartLabel_Dimension2 = string.Empty;
            setPartLabel_Dimension3 = string.Empty;
            setPartLabel_Dimension4 = string.Empty;
            setPartLabel_Dimension5 = string.Empty;
            setPartLabel_Dimension6 = string.Empty;
            setPartLabel_Dimension7 = string.Empty;
            setPartLabel_Dimension8 = string.Empty;
            setPartLabel_Coverage = string.Empty;
            // Summary labels get default text instead of empty text, so a shape case only has to
            // set the show flag; shape 24 overrides the gross-weight label.
            setPartLabel_CrossSectionalArea = "Cross-Sectional Area:";
            setPartLabel_Volume = "Volume:";
            setPartLabel_SurfaceArea = "Surface Area:";
            setPartLabel_GrossPartWeight = "Gross Part Weight:";
            setPartLabel_PartsFromStock = "Parts From Stock:";

            setPartUnit_Dimension1 = string.Empty;
            setPartUnit_Dimension2 = string.Empty;
            setPartUnit_Dimension3 = string.Empty;
            setPartUnit_Dimension4 = string.Empty;
            setPartUnit_Dimension5 = string.Empty;
            setPartUnit_Dimension6 = string.Empty;
            setPartUnit_Dimension7 = string.Empty;
            setPartUnit_Dimension8 = string.Empty;
            setPartUnit_BlankWeight = string.Empty;
            setPartUnit_GrainDirection = string.Empty;
            setPartUnit_Coverage = string.Empty;
            // The two area fields share code 8 and both weight fields use code 13; only
            // StockRemaining is based on stockUnit, and all the others are based on partUnit.
            setPartUnit_CrossSectionalArea = unitConversion.GetUnitText(8, partUnit);
            setPartUnit_Volume = unitConversion.GetUnitText(15, partUnit);
            setPartUnit_SurfaceArea = unitConversion.GetUnitText(8, partUnit);
            setPartUnit_GrossPartWeight = unitConversion.GetUnitText(13, partUnit);
            setPartUnit_NetPartWeight = unitConversion.GetUnitText(13, partUnit);
            setPartUnit_StockRemaining = unitConversion.GetUnitText(7, stockUnit);
        }
    }
}
