/*
 * Data holder for one part operation: operation number, work center number and name, description,
 * material index, speed-feed text and a price-update flag.
 */
namespace JalviNor
{
    public class PartOperationArray
    {
        public PartOperationArray()
        {
        }

        public int OperationNumber { get; set; }
        public string WorkCenterNumber { get; set; }

        public string WorkCenterName { get; set; }
        public string Description { get; set; }
        public int MaterialIndex { get; set; }
        public string SpeedFeed { get; set; }
        public bool UpdatePriceFlag { get; set; }
    }
}
