/*
 * Declares two value types that pair an operation number with a workcenter, or with a detail
 * number and model name.
 */
namespace JalviNor
{
    public class DataTypes
    {
        public struct OpData
        {
            public int Operation { get; set; }
            public string Workcenter { get; set; }
        }

        public struct OpDetailData
        {
            public int Operation { get; set; }
            public int DetailNo { get; set; }
            public string ModelName { get; set; }
        }
    }
}
