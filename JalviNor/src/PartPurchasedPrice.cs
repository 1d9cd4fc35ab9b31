/*
 * A plain data holder for one purchased-price record of a part: plant and quantities, the vendor
 * and their part number, lead time, buy and sell prices with markup, cost per piece and the price
 * date, with no behaviour of its own.
 */
using System;

namespace JalviNor
{
    /// <summary>
    /// A struct, so assigning it or passing it by value copies every property; changing a copy
    /// leaves the original untouched.
    /// </summary>
    public struct PartPurchasedPrice
    {
        #region Public Properties

        public string   Plant                       { get; set; }
        public double   RunQuantity                 { get; set; }
        public double   Quantity                    { get; set; }
        public double   ScrapRate                   { get; set; }
        public string   PlantAlt                    { get; set; }
        public double   PriceBreak_Minimum          { get; set; }
        public double   PriceBreak_Maximum          { get; set; }
        public string   VendorNumber                { get; set; }
        public string   VendorPartNumber            { get; set; }
        public int      LeadDays                    { get; set; }
        public double   MinimumOrder                { get; set; }
        public double   BuySellFactor               { get; set; }
        public double   BuyPrice                    { get; set; }
        public string   BuyUnitMeasure              { get; set; }
        public double   SellPriceMeasure            { get; set; }
        public double   MarkupPercent               { get; set; }
        public double   MarkupAmount                { get; set; }
        public double   SellPriceMeasureMarkup      { get; set; }
        public double   CostPiece                   { get; set; }
        /// <summary>
        /// Nullable, so a record can carry no price date at all, unlike the numeric fields, which
        /// default to zero.
        /// </summary>
        public DateTime? PriceDate                  { get; set; }
        public int      OverrideFlag                { get; set; }
        public double   TotalQuantity               { get; set; }

        #endregion
    }
}
