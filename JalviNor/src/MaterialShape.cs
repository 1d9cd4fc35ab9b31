/*
 * Provides the fixed list of stock shapes as code-and-name pairs and loads it into a DotNetBar
 * combo box or a plain list of names. The codes skip 20 and 21, so from the twenty-first entry
 * onward the list position and the code differ: position 20 holds code 22.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System.Collections.Generic;

namespace JalviNor
{
    public class MaterialShape
    {
        // INDEX, SHAPENAME
        private readonly List<MaterialShapeList> matShapesList = new List<MaterialShapeList>
        {
            new MaterialShapeList(0,    "Blank"),                       // 0
            new MaterialShapeList(1,    "Square Bar"),                  // 1
            new MaterialShapeList(2,    "Round Bar"),                   // 2
            new MaterialShapeList(3,    "Sheet"),                       // 3
            new MaterialShapeList(4,    "Rectangular Tubing"),          // 4
            new MaterialShapeList(5,    "Square Tubing"),               // 5
            new MaterialShapeList(6,    "Angle"),                       // 6
            new MaterialShapeList(7,    "Flat Bar"),                    // 7
            new MaterialShapeList(8,    "I-Beam"),                      // 8
            new MaterialShapeList(9,    "Round Tubing"),                // 9
            new MaterialShapeList(10,   "Structural Rectangular Tube"), // 10
            new MaterialShapeList(11,   "Structural Round Tube"),       // 11
            new MaterialShapeList(12,   "Structural Square Tube"),      // 12
            new MaterialShapeList(13,   "H-Beam"),                      // 13
            new MaterialShapeList(14,   "T-Slotted Framing"),           // 14
            new MaterialShapeList(15,   "Schedule 40 Piping"),          // 15
            new MaterialShapeList(16,   "Hex Bar"),                     // 16
            new MaterialShapeList(17,   "Octagon Bar"),                 // 17
            new MaterialShapeList(18,   "Channel"),                     // 18
            new MaterialShapeList(19,   "Plate"),                       // 19
            new MaterialShapeList(22,   "Sheet Roll"),                  // 22
            new MaterialShapeList(23,   "Plate Metal Roll"),            // 23
            new MaterialShapeList(24,   "Specialty Metal"),             // 24
            new MaterialShapeList(25,   "Crane Rail")                   // 25
        };

        /// <summary>
        /// Clears and refills the combo in list order, and each item's Value is the shape code
        /// rather than its position, so selecting "Sheet Roll" gives Value 22 at position 20. These
        /// codes are the same numbers that the stock-shape switches in MaterialCalculate2 test.
        /// </summary>
        public void FillComboBoxEx(ComboBoxEx comboBox)
        {
            comboBox.Items.Clear();

            foreach (var item in matShapesList)
            {
                int index = item.Index;
                string shapeName = item.ShapeName;

                ComboItem comboItem = new ComboItem
                {
                    Text = shapeName,
                    Value = index
                };

                comboBox.Items.Add(comboItem);
            }
        }

        /// <summary>
        /// The shape names in list order.
        /// </summary>
        public List<string> GetShapeNames() => matShapesList.ConvertAll(x => x.ShapeName);

        /// <summary>
        /// A plain pair of shape code and display name with settable properties; nothing here
        /// checks that codes are unique or in order.
        /// </summary>
        public class MaterialShapeList
        {
            public MaterialShapeList(int setIndex, string setShapeName)
            {
                Index = setIndex;
                ShapeName = setShapeName;
            }

            public int Index { get; set; }
            public string ShapeName { get; set; }
        }
    }
}
