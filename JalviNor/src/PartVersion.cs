/*
 * Holds version numbers for a part number and alternate key. Each method takes those two values.
 * FillVersionList passes both through StringFunctions.ConvertToDoubleQuotes and returns true, as
 * does GetNextVersionNumber, which returns 0. CreateNewNegativeVersion returns 0 for any input,
 * and versionList starts as an empty list.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace JalviNor
    {
    public class PartVersion
        {
        private List<int> versionList = new List<int>();

        public PartVersion()
            {

            }

        //=============================================================================
        public bool FillVersionList(string setPartNumber, string setAlternateKey)
            {
            string numTm = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string keyTm = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            return true;
            }

        //=============================================================================
        public int GetNextVersionNumber(string setPartNumber, string setAlternateKey)
            {
            int retValue = 0;
            string numTm = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string keyTm = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            return retValue;
            }

        //=============================================================================
        public int CreateNewNegativeVersion(string setPartNumber, string setAlternateKey)
            {
            return 0;
            }
        }
    }
