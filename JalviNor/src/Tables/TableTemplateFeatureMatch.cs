/*
 * Returns template variable names for the given arguments; as written, the result is always a new
 * empty list.
 */
using System.Collections.Generic;

namespace JalviNor.Tables
{
    public class TableTemplateFeatureMatch
    {
        public TableTemplateFeatureMatch() { }

        public List<string> GetVariableNames(string setTemplateName, int setMethod, int setPartType, int setFeatureType)
        {
            List<string> retList = new List<string>();

            return retList;
        }
    }
}
