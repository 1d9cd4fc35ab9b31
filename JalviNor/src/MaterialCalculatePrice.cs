/*
 * Computes a material's unit price. GetPricePer first looks up the vendor for Material and Plant
 * and reads that vendor's buy-price unit. It then picks a price lookup by Shape and finally
 * converts the price between Kg-based and Ft-based units. Callers set the input properties before
 * calling it and read PricePer, BuyPriceUnit, VendorNumber and the price-break bounds afterwards.
 * The three shape methods query the vendor price table using the VendorNumber that GetPricePer has
 * just stored, and each overwrites the shared price-break properties.
 */
namespace JalviNor
{

    //======================================================================
    /// <summary>
    /// 材料の材料費を計算して求める
    /// <para>Material        : 材料名を指定</para>
    /// <para>Plant           : プラントを指定</para>
    /// <para>Quantity        : 数量を指定</para>
    /// <para>Shape           : 形状を指定</para>
    /// <para>StockWeight     : 重 量 を指定</para>
    /// <para>StockUnit       : 重量単位を指定</para>
    /// <para>[Output]PricePer: 単価を返す</para>
    /// <para>[Output]BuyPriceUnit: 単価単位を返す</para>
    /// <para>[Output]VendorNumber: 取引先コードを返す</para>
    /// </summary>
    //======================================================================
    public class MaterialCalculatePrice
    {
        public string Material { get; set; }
        public string Plant { get; set; }
        public double Quantity { get; set; }
        public int Shape { get; set; }
        public double StockWeight { get; set; }
        public int StockUnit { get; set; }
        public double PricePer { get; set; }
        public int BuyPriceUnit { get; set; }
        /// <summary>
        /// Assigned only in GetPricePer, and it must be set before any shape method runs because
        /// they pass it to the price lookup.
        /// </summary>
        public string VendorNumber { get; private set; }
        /// <summary>
        /// Written only by the shape methods, so these bounds keep their earlier values when the
        /// vendor is missing or the shape falls to the default case.
        /// </summary>
        public double PriceBreak_Min { get; private set; }
        public double PriceBreak_Max { get; private set; }

        public MaterialCalculatePrice()
        {

        }

        /// <summary>材料の単価を取得する</summary>
        public void GetPricePer()
        {
            TableMaterialVendor mateve = new TableMaterialVendor();

            //ベンダーの取得
            VendorNumber = mateve.GetLogicalVendor(Material, Plant);

            // On a null or empty vendor the method sets the error message and stops, so PricePer
            // and BuyPriceUnit keep whatever values they held before.
            if (string.IsNullOrEmpty(VendorNumber))
            {
                ErrorCatch.Message = "指定された材料に該当取引先が登録されていません。";
                return;
            }

            //当該資材の単価単位を取得
            mateve.GetSqlInteger(Material, VendorNumber, "BUYPRICE_UNIT", out int BuyPriceUnit);
            // The out variable shadows the property of the same name, so this copy is what stores
            // the unit on the object; the checks below read the local.
            this.BuyPriceUnit = BuyPriceUnit;

            //単価の取得
            switch (Shape)
            {
                case (int)ShapeParts.RectangleBar:      //角棒--四角(角マクキ)

                    PricePer = GetMaterialCost_RectangleBar();

                    break;

                case (int)ShapeParts.RoundBar:          //丸棒 

                    PricePer = GetMaterialCost_RoundBar();

                    break;

                case (int)ShapeParts.RoundPipe:         //丸管 

                    PricePer = GetMaterialCost_RoundTube();

                    break;

                case (int)ShapeParts.RectangleCast:     //型材--四角形(鋳造)

                    // Cast rectangles reuse the rectangle-bar lookup, which sends the same
                    // arguments to the price table as the other shapes.
                    PricePer = GetMaterialCost_RectangleBar();
                    break;

                default:                                //その他

                    // Unknown shapes get a zero price, and the unit conversion below then leaves
                    // it at zero.
                    PricePer = 0;

                    break;
            }

            //重量単位(KgとFT)を100KgかFTへ変換
            UnitConversion uniConv = new UnitConversion();

            // A conversion runs only when the buy unit and stock unit differ. A per-100Kg price
            // with Ft stock is multiplied by the Ft-to-Kg factor, and a per-Ft price with Kg stock
            // by the Kg-to-Ft factor; every other pair is left unchanged.
            if ((int)BuyPriceUnit == (int)UnitCodes.OneHundredKg)  //単価が㎏指定の場合
            {
                if ((int)StockUnit == (int)UnitCodes.Ft)    // 在庫単位がFTの場合
                {
                    PricePer *= uniConv.GetUnitConvert((int)UnitCodes.Ft, (int)UnitCodes.Kg, (int)UnitTypes.Weight);
                }
            }
            else if ((int)BuyPriceUnit == (int)UnitCodes.OneFt) // 単価がFT指定の場合
            {
                if ((int)StockUnit == (int)UnitCodes.Kg)        // 在庫単位が㎏の場合
                {
                    PricePer *= uniConv.GetUnitConvert((int)UnitCodes.Kg, (int)UnitCodes.Ft, (int)UnitTypes.Weight);
                }
            }
        }

        /// <summary>
        /// 角棒の材料費を取得
        /// <para>Material    : 検索材料</para>
        /// <para>VendorNumber: ベンダーコード</para>
        /// <para>戻り値      : 資材金額</para>
        /// </summary>
        public double GetMaterialCost_RectangleBar()
        {
            // Despite its name this is a double holding the returned price.
            double strReturn = 0;

            TableMaterialVendorPrice mateven = new TableMaterialVendorPrice();

            // The lookup takes StockUnit and StockWeight along with material, vendor and plant,
            // and its results are read back from the table object's properties.
            mateven.GetPriceBreak(Material, VendorNumber, Plant, StockUnit, StockWeight);

            PriceBreak_Min = mateven.PriceBreak_Min;
            PriceBreak_Max = mateven.PriceBreak_Max;

            strReturn = mateven.Price;

            return strReturn;
        }

        /// <summary>
        /// 丸棒の材料費を取得
        /// <para>Material    : 検索材料</para>
        /// <para>VendorNumber: ベンダーコード</para>
        /// <para>戻り値      : 資材金額</para>
        /// </summary>
        public double GetMaterialCost_RoundBar()
        {
            double strReturn = 0;

            TableMaterialVendorPrice mateven = new TableMaterialVendorPrice();

            // This body matches the rectangle-bar method, so any change to the lookup must be made
            // in all three shape methods.
            mateven.GetPriceBreak(Material, VendorNumber, Plant, StockUnit, StockWeight);

            PriceBreak_Min = mateven.PriceBreak_Min;
            PriceBreak_Max = mateven.PriceBreak_Max;

            strReturn = mateven.Price;

            return strReturn;
        }

        /// <summary>
        /// 丸管の材料費を取得
        /// <para>Material    : 検索材料</para>
        /// <para>VendorNumber: ベンダーコード</para>
        /// <para>戻り値      : 資材金額</para>
        /// </summary>
        public double GetMaterialCost_RoundTube()
        {
            double strReturn = 0;

            TableMaterialVendorPrice mateven = new TableMaterialVendorPrice();

            // Same lookup again; whichever shape method runs last leaves its price-break range on
            // the object.
            mateven.GetPriceBreak(Material, VendorNumber, Plant, StockUnit, StockWeight);

            PriceBreak_Min = mateven.PriceBreak_Min;
            PriceBreak_Max = mateven.PriceBreak_Max;

            strReturn = mateven.Price;

            return strReturn;
        }

        /// <summary>ターン盤　範囲指定</summary>
        private struct PriceArray
        {
            /// <summary>ターン盤　範囲指定</summary>
            /// <param name="setDiameters">入力パラメータ:対象ワークの径</param>
            /// <param name="setSpeedReduction">入力パラメータ:主軸回転数減数</param>
            /// <param name="setFeedRevReduction">入力パラメータ:送り減数</param>
            public PriceArray(double setDiameters, double setSpeedReduction ,double setFeedRevReduction)
            {
                // The three values are fixed here, since the properties have private setters.
                Diameters = setDiameters;
                SpeedReduction = setSpeedReduction;
                FeedRevReduction = setFeedRevReduction;
            }

            public double Diameters { get; private set; }
            public double SpeedReduction { get; private set; }
            public double FeedRevReduction { get; private set; }
        }
    }
}
