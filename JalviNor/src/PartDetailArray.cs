/*
 * Plain holder for one part detail row: numeric operation, detail, process, record and detail
 * codes with their text fields; the constructor sets nothing, so each property starts at its type
 * default.
 */
namespace JalviNor
{
    public class PartDetailArray
    {
        public PartDetailArray()
        {
            // Nothing to construct
        }

        // get/set defaults

        #region PROPERTIES --------------------------------------------------------<

        public int OperationNumber { get; set; }

        public int DetailNumber { get; set; }

        public int ProcessCode { get; set; }

        public int RecordCode { get; set; }

        public int DetailCode { get; set; }

        public string RecordCodeName { get; set; }

        public string DetailText { get; set; }

        public string DetailDescription { get; set; }

        #endregion
    }
}
