/*
 * Converts a purchase price quoted per one unit into a price per another unit. ConvertPrice tests
 * the buy and sell unit codes from EnumTableUnit against groups of weight, length and area units
 * and hands the pair to one helper. Each helper takes factors from the shared UnitConversion
 * instance. When a conversion crosses between length or area and weight, the helper also scales by
 * the stock item's weight and size. Pairs matched by no group yield 0.00.
 */
namespace JalviNor
{
    public class MaterialConvertPrice
    {
        /// <summary>
        /// One converter shared by all helpers; the results of its ConvertLength and ConvertWeight
        /// calls are used as multipliers on the price.
        /// </summary>
        private readonly UnitConversion unitConv = new();
        public MaterialConvertPrice()
        {
        }

        /// <summary>
        /// setUnitEM chooses the reference units for conversions between groups: 0 uses 公斤, 公尺 and
        /// 平方公厘, and any other value uses 台斤, 米 and 平方尺 (平方公里 in the weight-to-area and stock
        /// branches). The first matching test below wins, so the order of the tests decides which
        /// helper handles a pair.
        /// </summary>
        public double ConvertPrice(double setBuyPrice,
        int setBuyUnit, int setSellUnit, int setUnitEM,
        double setStockWeight, double setStockSize)
        {
            // 進貨單位和售貨單位相同時
            if (setBuyUnit == setSellUnit)
            {
                return setBuyPrice;
            }

            // 鋼筋
            // Stock(1) to 公斤 x 2, 台斤 x 4 式 公噸 x 12 噸數 x 13
            if (setBuyUnit == (int)EnumTableUnit.砼數)
            {
                // Whenever the buy unit is 砼數, the pair comes here with any sell unit, before any
                // of the group tests below.
                return ConvertPrice_Stock(setBuyPrice, setBuyUnit, setSellUnit, setUnitEM, setStockWeight, setStockSize);
            }


            // Both units are in the weight group, so only a weight-to-weight factor is needed and
            // the stock data is ignored.
            if ((setBuyUnit == (int)EnumTableUnit.公斤 ||
                setBuyUnit == (int)EnumTableUnit.台斤 ||
                setBuyUnit == (int)EnumTableUnit.公噸 ||
                setBuyUnit == (int)EnumTableUnit.噸數)
                && (setSellUnit == (int)EnumTableUnit.公斤 ||
                setSellUnit == (int)EnumTableUnit.台斤 ||
                setSellUnit == (int)EnumTableUnit.公噸 ||
                setSellUnit == (int)EnumTableUnit.噸數))
            {
                return ConvertPrice_Weight(setBuyPrice, setBuyUnit, setSellUnit);
            }

            if ((setBuyUnit == (int)EnumTableUnit.公尺 || setBuyUnit == (int)EnumTableUnit.公分 ||
                 setBuyUnit == (int)EnumTableUnit.公厘 || setBuyUnit == (int)EnumTableUnit.米 ||
                 setBuyUnit == (int)EnumTableUnit.分) &&
                (setSellUnit == (int)EnumTableUnit.公尺 || setSellUnit == (int)EnumTableUnit.公分 ||
                 setSellUnit == (int)EnumTableUnit.公厘 || setSellUnit == (int)EnumTableUnit.米 ||
                 setSellUnit == (int)EnumTableUnit.分))
            {
                return ConvertPrice_Length(setBuyPrice, setBuyUnit, setSellUnit);
            }

            // Area-to-area pairs reuse the length helper, which relies on
            // UnitConversion.ConvertLength for area unit pairs too.
            if ((setBuyUnit == (int)EnumTableUnit.平方公尺 || setBuyUnit == (int)EnumTableUnit.平方公分 || setBuyUnit == (int)EnumTableUnit.平方公厘 || setBuyUnit == (int)EnumTableUnit.平方公里 || setBuyUnit == (int)EnumTableUnit.平方尺)
                && (setSellUnit == (int)EnumTableUnit.平方公尺 || setSellUnit == (int)EnumTableUnit.平方公分 || setSellUnit == (int)EnumTableUnit.平方公厘 || setSellUnit == (int)EnumTableUnit.平方公里 || setSellUnit == (int)EnumTableUnit.平方尺))
            {
                return ConvertPrice_Length(setBuyPrice, setBuyUnit, setSellUnit);
            }

            // The buy side here includes the area units, so area-to-weight pairs are also handled
            // by ConvertPrice_Length_to_Weight.
            if ((setBuyUnit == (int)EnumTableUnit.公尺
                || setBuyUnit == (int)EnumTableUnit.公分
                || setBuyUnit == (int)EnumTableUnit.公厘
                || setBuyUnit == (int)EnumTableUnit.米
                || setBuyUnit == (int)EnumTableUnit.分
                || setBuyUnit == (int)EnumTableUnit.平方公尺
                || setBuyUnit == (int)EnumTableUnit.平方公分
                || setBuyUnit == (int)EnumTableUnit.平方公厘
                || setBuyUnit == (int)EnumTableUnit.平方公里
                || setBuyUnit == (int)EnumTableUnit.平方尺)
                && (setSellUnit == (int)EnumTableUnit.公斤
                || setSellUnit == (int)EnumTableUnit.台斤
                || setSellUnit == (int)EnumTableUnit.公噸
                || setSellUnit == (int)EnumTableUnit.噸數))
            {
                return ConvertPrice_Length_to_Weight(setBuyPrice, setBuyUnit, setSellUnit, setUnitEM, setStockWeight, setStockSize);
            }

            if ((setBuyUnit == (int)EnumTableUnit.平方公尺
                || setBuyUnit == (int)EnumTableUnit.平方公分
                || setBuyUnit == (int)EnumTableUnit.平方公厘
                || setBuyUnit == (int)EnumTableUnit.平方公里
                || setBuyUnit == (int)EnumTableUnit.平方尺)
                && (setSellUnit == (int)EnumTableUnit.公斤
                || setSellUnit == (int)EnumTableUnit.台斤
                || setSellUnit == (int)EnumTableUnit.公噸
                || setSellUnit == (int)EnumTableUnit.噸數))
            {
                return ConvertPrice_Area_to_Weight(setBuyPrice, setBuyUnit, setSellUnit, setUnitEM, setStockWeight, setStockSize);
            }

            if ((setBuyUnit == (int)EnumTableUnit.公斤
                || setBuyUnit == (int)EnumTableUnit.台斤
                || setBuyUnit == (int)EnumTableUnit.公噸
                || setBuyUnit == (int)EnumTableUnit.噸數)
                && (setSellUnit == (int)EnumTableUnit.公尺
                || setSellUnit == (int)EnumTableUnit.公分
                || setSellUnit == (int)EnumTableUnit.公厘
                || setSellUnit == (int)EnumTableUnit.米
                || setSellUnit == (int)EnumTableUnit.分))
            {
                return ConvertPrice_Weight_to_Length(setBuyPrice, setBuyUnit, setSellUnit, setUnitEM, setStockWeight, setStockSize);
            }

            if ((setBuyUnit == (int)EnumTableUnit.公斤
                || setBuyUnit == (int)EnumTableUnit.台斤
                || setBuyUnit == (int)EnumTableUnit.公噸
                || setBuyUnit == (int)EnumTableUnit.噸數)
                && (setSellUnit == (int)EnumTableUnit.平方公尺
                || setSellUnit == (int)EnumTableUnit.平方公分
                || setSellUnit == (int)EnumTableUnit.平方公厘
                || setSellUnit == (int)EnumTableUnit.平方公里
                || setSellUnit == (int)EnumTableUnit.平方尺))
            {
                return ConvertPrice_Weight_to_Area(setBuyPrice, setBuyUnit, setSellUnit, setUnitEM, setStockWeight, setStockSize);
            }

            // Reached for pairs across groups not listed above, such as length to area, or a sell
            // unit of 砼數 with a buy unit other than 砼數.
            return 0.00;
        }

        // setBuyPrice:進貨單價
        // setBuyUnit:進貨單位
        // setSellUnit:售貨單位
        #region Convert length
        private double ConvertPrice_Length(double setBuyPrice,
        int setBuyUnit, int setSellUnit)
        {
            var bufSelTo = 0.0;

            // 進貨單位和售貨單位相同時
            if (setBuyUnit == setSellUnit)
            {
                bufSelTo = setBuyPrice;
                return bufSelTo;
            }

            var conversion = unitConv.ConvertLength(setBuyUnit, setSellUnit);
            // Only a positive factor is applied; otherwise the method returns 0.0. With a factor
            // of 0.01, a buy price of 100 becomes 1.
            if (conversion > 0)
            {
                bufSelTo = setBuyPrice * conversion;
            }

            return bufSelTo;
        }
        #endregion

        #region Convert weight
        private double ConvertPrice_Weight(double setBuyPrice,
                        int setBuyUnit, int setSellUnit)
        {
            double bufSelTo;

            // 進貨單位和售貨單位相同時
            if (setBuyUnit == setSellUnit)
            {
                bufSelTo = setBuyPrice;
                return bufSelTo;
            }


            var conversion = unitConv.ConvertWeight(setBuyUnit, setSellUnit);
            // Same rule as for length: a factor of zero or below gives 0.00.
            bufSelTo = conversion > 0 ? setBuyPrice * conversion : 0.00;
            return bufSelTo;
        }
        #endregion

        #region Convert length to weight
        /// <summary>
        ///     長度轉重量,公式=長度或面積(平方數)的單價X長度或面積(平方數)的數量/重量
        /// </summary>
        /// <param name="setBuyPrice"></param>
        /// <param name="setBuyUnit"></param>
        /// <param name="setSellUnit"></param>
        /// <param name="unitEM">
        ///     米制0.0種市制 1.0
        /// </param>
        /// <param name="setStockWeight"></param>
        /// <param name="setStockSize"></param>
        /// <returns></returns>
        private double ConvertPrice_Length_to_Weight(double setBuyPrice, int setBuyUnit, int setSellUnit, int unitEM, double setStockWeight, double setStockSize)
        {
            if (setBuyUnit == setSellUnit)
            {
                return setBuyPrice;
            }

            double conversion;
            // The weight factor goes from the reference unit (公斤 when unitEM is 0, otherwise 台斤)
            // to the sell unit. The buy unit itself is not converted, so setBuyPrice is taken as
            // the price per unit of setStockSize.
            if (unitEM == 0)
            {
                conversion = unitConv.ConvertWeight((int)EnumTableUnit.公斤, setSellUnit);
            }
            else
            {
                conversion = unitConv.ConvertWeight((int)EnumTableUnit.台斤, setSellUnit);
            }

            // Weight per unit of stock size. With setStockWeight 12 and setStockSize 6 this is 2,
            // and its inverse, 0.5, is the size per weight unit. A buy price of 50 with a factor
            // of 1 then gives 25. A zero setStockWeight with a nonzero size makes 1.00 / mPrice
            // infinite.
            var mPrice = setStockWeight / setStockSize;
            var weightLength = 1.00 / mPrice * conversion;
            var selTo = setBuyPrice * weightLength;

            return selTo;
        }
        #endregion

        #region Convert area to weight
        /// <summary>
        ///     平方 to 重量
        /// </summary>
        /// <param name="setBuyPrice"></param>
        /// <param name="setBuyUnit"></param>
        /// <param name="setSellUnit"></param>
        /// <param name="unitEM"></param>
        /// <param name="setStockWeight"></param>
        /// <param name="setSurfaceArea"></param>
        /// <returns></returns>
        private double ConvertPrice_Area_to_Weight(double setBuyPrice, int setBuyUnit, int setSellUnit, int unitEM, double setStockWeight, double setSurfaceArea)
        {
            double conversion;
            if (unitEM == 0)
            {
                // The factor from the buy unit to 平方公厘 (unitEM 0) or 平方尺 scales setSurfaceArea
                // before it multiplies the price.
                conversion = unitConv.ConvertLength(setBuyUnit, (int)EnumTableUnit.平方公厘);
            }
            else
            {
                conversion = unitConv.ConvertLength(setBuyUnit, (int)EnumTableUnit.平方尺);
            }

            // Prices the whole surface and then spreads it over the stock weight: price 2, area
            // 30, factor 1 and weight 10 give 60, then 6 per reference weight unit.
            var mBuyUnitPrice = setBuyPrice * (setSurfaceArea * conversion);
            var mWeightPrice = mBuyUnitPrice / setStockWeight;

            // The reference weight unit is then converted to the sell unit, following the same
            // unitEM choice.
            if (unitEM == 0)
            {
                conversion = unitConv.ConvertWeight((int)EnumTableUnit.公斤, setSellUnit);
            }
            else
            {
                conversion = unitConv.ConvertWeight((int)EnumTableUnit.台斤, setSellUnit);
            }

            return mWeightPrice * conversion;
        }
        #endregion

        #region Convert weight to length
        /// <summary>
        ///     重量轉長度,公式=1/(進貨單價X重量/需求長度)*需求長度*unit轉換系數
        /// </summary>
        /// <param name="setBuyPrice"></param>
        /// <param name="setBuyUnit"></param>
        /// <param name="setSellUnit"></param>
        /// <param name="unitEM"></param>
        /// <param name="setStockWeight"></param>
        /// <param name="setStockSize"></param>
        /// <returns></returns>
        private double ConvertPrice_Weight_to_Length(double setBuyPrice, int setBuyUnit, int setSellUnit, int unitEM, double setStockWeight, double setStockSize)
        {
            return 0.00;
        }
        #endregion

        #region Convert weight to area
        /// <summary>
        /// Reverses the area-to-weight path. The buy weight unit is first converted to 公斤 or 台斤,
        /// and the stock weight times that factor prices the whole piece. Dividing by
        /// setSurfaceArea then gives a price per area unit before the final factor is applied.
        /// </summary>
        private double ConvertPrice_Weight_to_Area(double setBuyPrice, int setBuyUnit, int setSellUnit, int unitEM, double setStockWeight, double setSurfaceArea)
        {
            double conversion;
            if (unitEM == 0)
            {
                conversion = unitConv.ConvertWeight(setBuyUnit, (int)EnumTableUnit.公斤);
            }
            else
            {
                conversion = unitConv.ConvertWeight(setBuyUnit, (int)EnumTableUnit.台斤);
            }

            // Example: price 5, stock weight 8 and factor 1 give 40, and a setSurfaceArea of 20
            // turns this into 2. A zero area yields an infinite or NaN value rather than an
            // exception.
            var mBuyUnitPrice = setBuyPrice * (setStockWeight * conversion);
            var mWeightPrice = mBuyUnitPrice / setSurfaceArea;

            if (unitEM == 0)
            {
                conversion = unitConv.ConvertWeight((int)EnumTableUnit.平方公厘, setSellUnit);
            }
            else
            {
                conversion = unitConv.ConvertWeight((int)EnumTableUnit.平方公里, setSellUnit);
            }

            return mWeightPrice * conversion;
        }
        #endregion

        /// <summary>
        ///     Stock轉換公式
        /// </summary>
        /// <param name="unitEM">
        ///     0--公制 1--市制
        /// </param>
        /// <returns></returns>
        #region Convert Stock
        private double ConvertPrice_Stock(double setBuyPrice,
        int setBuyUnit, int setSellUnit, int unitEM,
        double setStockWeight, double setStockLength)
        {
            // Either side must be 砼數, otherwise the result is 0.00. The sell-unit branches come
            // first; with 砼數 as the buy unit, they decide the result.
            if ((setBuyUnit != (int)EnumTableUnit.砼數) && (setSellUnit != (int)EnumTableUnit.砼數))
            {
                return 0.00;
            }


            if (setSellUnit == (int)EnumTableUnit.公尺 ||
                setSellUnit == (int)EnumTableUnit.公分 ||
                setSellUnit == (int)EnumTableUnit.公厘 ||
                setSellUnit == (int)EnumTableUnit.米 ||
                setSellUnit == (int)EnumTableUnit.分)
            {
                // Price per reference length: a stock price of 600 over a setStockLength of 12 is
                // 50 per 公尺 (or per 米 when unitEM is not 0), which is then scaled to the sell
                // unit.
                var bp_mbxs = setBuyPrice / setStockLength;
                double conversion;
                if (unitEM == 0)
                {
                    conversion = unitConv.ConvertLength((int)EnumTableUnit.公尺, setSellUnit);

                }
                else
                {
                    conversion = unitConv.ConvertLength((int)EnumTableUnit.米, setSellUnit);
                }

                return bp_mbxs * conversion;
            }

            if ((setSellUnit == (int)EnumTableUnit.公斤) ||
                (setSellUnit == (int)EnumTableUnit.台斤) ||
                (setSellUnit == (int)EnumTableUnit.公噸) ||
                (setSellUnit == (int)EnumTableUnit.噸數))
            {
                // Same idea by weight: the price is divided by setStockWeight, then multiplied by
                // the factor from 公斤 or 台斤 to the sell unit. A zero stock weight gives an infinite
                // result under double division, not an exception.
                var bp_mbxs_bygross = setBuyPrice / setStockWeight;
                double conversion;
                if (unitEM == 0)
                {
                    conversion = unitConv.ConvertWeight((int)EnumTableUnit.公斤, setSellUnit);
                }
                else
                {
                    conversion = unitConv.ConvertWeight((int)EnumTableUnit.台斤, setSellUnit);
                }

                return bp_mbxs_bygross * conversion;
            }


            // The remaining branches test the buy unit, so they apply when 砼數 is the sell unit.
            if (setBuyUnit == (int)EnumTableUnit.平方公尺
                || setBuyUnit == (int)EnumTableUnit.平方公分
                || setBuyUnit == (int)EnumTableUnit.平方公厘
                || setBuyUnit == (int)EnumTableUnit.平方公里
                || setBuyUnit == (int)EnumTableUnit.平方尺)

            {
                // Price per unit of setStockLength, scaled by the area factor from 平方公厘 or 平方公里 to
                // the sell unit.
                var mbPrice = setBuyPrice / setStockLength;
                double fromArea;
                if (unitEM == 0)
                {
                    fromArea = unitConv.ConvertLength((int)EnumTableUnit.平方公厘, setSellUnit);
                }
                else
                {
                    fromArea = unitConv.ConvertLength((int)EnumTableUnit.平方公里, setSellUnit);
                }

                return mbPrice * fromArea;
            }

            if (setBuyUnit == (int)EnumTableUnit.公尺 ||
                setBuyUnit == (int)EnumTableUnit.公分 ||
                setBuyUnit == (int)EnumTableUnit.公厘 ||
                setBuyUnit == (int)EnumTableUnit.米 ||
                setBuyUnit == (int)EnumTableUnit.分)
            {
                // Converts the buy length to 公尺 or 米 and multiplies by setStockLength to price one
                // whole stock piece: 5 per 公尺 with a factor of 1 and a length of 12 gives 60.
                double selToTable;
                if (unitEM == 0)
                {
                    selToTable = unitConv.ConvertLength(setBuyUnit, (int)EnumTableUnit.公尺);
                }
                else
                {
                    selToTable = unitConv.ConvertLength(setBuyUnit, (int)EnumTableUnit.米);
                }

                return setBuyPrice * selToTable * setStockLength;
            }

            if (setBuyUnit == (int)EnumTableUnit.公斤 ||
                setBuyUnit == (int)EnumTableUnit.台斤 ||
                setSellUnit == (int)EnumTableUnit.公噸 ||
                setBuyUnit == (int)EnumTableUnit.噸數)
            {
                // Price per unit of stock weight, then converted from 公斤 or 台斤 to the sell unit.
                var bpbg = setBuyPrice / setStockWeight;
                double selToB;
                if (unitEM == 0)
                {
                    selToB = unitConv.ConvertWeight((int)EnumTableUnit.公斤, setSellUnit);
                }
                else
                {
                    selToB = unitConv.ConvertWeight((int)EnumTableUnit.台斤, setSellUnit);
                }

                return bpbg * selToB;
            }
            return 0.00;
        }
        #endregion
    }
}
