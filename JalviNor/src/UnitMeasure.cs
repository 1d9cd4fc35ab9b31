/*
 * Maps stock unit codes to short labels and fills a combo box with the units allowed for a given
 * shape code. The StockUnit_ constants are indexes into the label array. Each combo item carries
 * that index as its Value, so a selected value can be compared with the constants or passed to
 * GetMeasureString.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System.Linq;

namespace JalviNor
{
public class UnitMeasure
{
public const int StockUnit_Piece = 0;
public const int StockUnit_Stock = 1;
public const int StockUnit_Lb = 2;
public const int StockUnit_Ft = 3;
public const int StockUnit_Kg = 4;
public const int StockUnit_M = 5;
public const int StockUnit_SqFt = 6;
public const int StockUnit_SqIn = 7;
public const int StockUnit_SqM = 8;
public const int StockUnit_SqCm = 9;
public const int StockUnit_In = 10;
public const int StockUnit_Cm = 11;
public const int StockUnit_Oz = 12;
public const int StockUnit_G = 13;
public const int StockUnit_Mm = 14;
public const int StockUnit_SqMm = 15;
public const int StockUnit_CuIn = 16;
public const int StockUnit_CuFt = 17;
public const int StockUnit_CuCm = 18;
public const int StockUnit_CuMm = 19;
public const int StockUnit_Gallon = 20;
public const int StockUnit_Liter = 21;

/// <summary>
/// The order must match the StockUnit_ constants, because FillCombo and GetMeasureString both index
/// this array by unit code. Inserting a label would shift every later unit.
/// </summary>
private readonly string[] measureList =
{
  "Pc" /*0*/,
  "Stock" /*1*/,
  "Lb" /*2*/,
  "Ft" /*3*/ ,
  "Kg" /*4*/, 
  "M" /*5*/,
  "SqFt" /*6*/, 
  "SqIn" /*7*/, 
  "SqM" /*8*/, 
  "SqCm" /*9*/,
  "In" /*10*/, 
  "Cm" /*11*/, 
  "Oz" /*12*/, 
  "G" /*13*/, 
  "Mm" /*14*/,
  "SqMm" /*15*/, 
  "CuIn" /*16*/, 
  "CuFt" /*17*/, 
  "CuCm" /*18*/, 
  "CuMm" /*19*/, 
  "Gal" /*20*/,
  "L" /*21*/
};

public UnitMeasure()
{
}

/// <summary>
/// Walks every unit code in order and adds the ones the shape rules allow, so items appear in code
/// order rather than grouped by kind.
/// </summary>
public void FillCombo(ComboBoxEx comboBox, int setShape, bool setShowPiece)
{
  comboBox.Items.Clear();
  var forceBreak = false;
  if (setShowPiece)
  {
    forceBreak = true;
  }

  for (var i = 0; i < measureList.Count(); i++)
  {
    // Reset for every unit: Piece is offered when setShowPiece is set, the rest by the shape rules below.
    forceBreak = setShowPiece && i == UnitMeasure.StockUnit_Piece;
    // Each shape code selects a fixed set of units. For example, shape 8 with setShowPiece false
    // gives Stock, Lb, Kg, SqFt, SqIn, SqM, SqCm, Oz and G. Shape 22 gives only Gal and L. A shape
    // code not listed here adds nothing beyond Pc.
    switch (setShape)
    {
      case 0:
      case 3:
      case 19:
      case 23:
      case 24:
      case 25:
        switch (i)
        {
          case UnitMeasure.StockUnit_Lb:
          case UnitMeasure.StockUnit_Kg:
          case UnitMeasure.StockUnit_Oz:
          case UnitMeasure.StockUnit_G:
            forceBreak = true;
            break;
        }

        break;
      case 1:
      case 2:
      case 4:
      case 5:
      case 6:
      case 7:
      case 9:
      case 10:
      case 11:
      case 12:
      case 14:
      case 15:
      case 16:
      case 17:
      switch (i)
      {
        case UnitMeasure.StockUnit_Stock:
        case UnitMeasure.StockUnit_Lb:
        case UnitMeasure.StockUnit_Ft:
        case UnitMeasure.StockUnit_Kg:
        case UnitMeasure.StockUnit_M:
        case UnitMeasure.StockUnit_In:
        case UnitMeasure.StockUnit_Cm:
        case UnitMeasure.StockUnit_Oz:
        case UnitMeasure.StockUnit_G:
        case UnitMeasure.StockUnit_Mm:
          forceBreak = true;
          break;
        }

        break;
      case 8:
      case 13:
        switch (i)
        {
          case UnitMeasure.StockUnit_Stock:
          case UnitMeasure.StockUnit_Lb:
          case UnitMeasure.StockUnit_Kg:
          case UnitMeasure.StockUnit_SqFt:
          case UnitMeasure.StockUnit_SqIn:
          case UnitMeasure.StockUnit_SqM:
          case UnitMeasure.StockUnit_SqCm:
          case UnitMeasure.StockUnit_Oz:
          case UnitMeasure.StockUnit_G:
            forceBreak = true;
            break;
        }

        break;
      case 22:
        switch (i)
        {
          case UnitMeasure.StockUnit_Gallon:
          case UnitMeasure.StockUnit_Liter:
            forceBreak = true;
            break;
        }

        break;
      case 18:
        if (i is UnitMeasure.StockUnit_Lb or UnitMeasure.StockUnit_Ft or UnitMeasure.StockUnit_Kg
            or UnitMeasure.StockUnit_M or UnitMeasure.StockUnit_In or UnitMeasure.StockUnit_Cm
            or UnitMeasure.StockUnit_Oz or UnitMeasure.StockUnit_G or UnitMeasure.StockUnit_Mm)
        {
          forceBreak = true;
        }
        break;
    }

    if (forceBreak)
    {
      // Value is the loop index i, which equals the matching StockUnit_ constant.
      var itemAdd = new ComboItem { Text = measureList[i], Value = i };
      var comboBoxItem = comboBox.Items.Add(itemAdd);
    }
  }
}

/// <summary>
/// Returns the label for a unit code, such as "Gal" for 20. Negative codes and codes of 22 and up
/// give an empty string.
/// </summary>
public string GetMeasureString(int setMeasure)
{
  if (setMeasure < 0 || setMeasure >= measureList.Length)
  {
    return string.Empty;
  }

  return measureList[setMeasure];
}
}
}
