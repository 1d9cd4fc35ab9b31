using System;
using JalviNor;
using Xunit;

namespace Tests
{
    public class MaterialTests
    {
        [Fact]
        public void StockWeight_FollowsShapeFormula()
        {
            var material = new MaterialCalculate();
            Assert.True(material.SetMaterial("STEEL", true, (int)Shapes.Round_Bar, "", 0.283));
            material.StockUnit = MyConstants.English; // inch: dimensions in in, bar length in ft, density in lb/cu in
            material.StockDim1 = 2;
            material.StockLength = 12;
            material.CalculateStock();
            Assert.Equal(Math.PI, material.StockCrossSectionalArea, 6);
            Assert.Equal(Math.PI * 144 * 0.283, material.StockWeight, 2);

            material.SetShape((int)Shapes.Rectangular_Bar);
            material.StockDim2 = 3;
            material.CalculateStock();
            Assert.Equal(6, material.StockCrossSectionalArea, 6);
            Assert.Equal(6 * 144 * 0.283, material.StockWeight, 2);
        }

        [Fact]
        public void SetMaterial_WithoutNameIsRefused()
        {
            Assert.False(new MaterialCalculate().SetMaterial(string.Empty, true, (int)Shapes.Round_Bar, "", 0.283));
        }
    }
}
