using System;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;

namespace JalviNor
{
    public static class StringFunctions
    {
        /// <summary>The name of a part's first route (020 PartDetailModelControl).</summary>
        public const string FirstRoute = "Standard";

        // Closing marks after a value in built SQL; the value comes already quoted.
        public const string DoubleQuotesName = "";
        public const string SingleQuotesName = "";

        public static string ConvertToDoubleQuotes(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "\"\"";
            }

            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        public static bool IsNumeric(string setValue)
        {
            if (String.IsNullOrEmpty(setValue))
            {
                return false;
            }
            double temp;
            if (!Double.TryParse(setValue.Trim(), System.Globalization.NumberStyles.Float, NumberFormatInfo.CurrentInfo, out temp))
                return false;
            return true;
        }

        public static bool IsZero(string value)
        {
            foreach (Char c in value)
            {
                if (c != '0' && c != '.')
                    return false;
            }
            return true;
        }

        public static string ConvertForXml(string value)
        {
            // substitute xml constants

            // Ampersand &amp;

            value = value.Replace("&", "&amp;");

            // greater than sign &gt;

            value = value.Replace(">", "&gt;");

            // less than sign &lt;

            value = value.Replace("<", "&lt;");

            return value;
        }

        public static string ConvertToBase(int setValue, int setBase)
        {
            // converts a number into a string value
            // of the setBase value passed in

            string temp = String.Empty;

            if (setValue == 0)
            {
                return "0";
            }

            while (setValue > 0)
            {
                int remain = setValue % setBase;
                if (remain < 10)
                {
                    temp = remain.ToString() + temp;
                }
                else
                {
                    temp = Char.ConvertFromUtf32(remain + 55).ToString() + temp;
                }
                setValue = setValue / setBase;
            }
            return temp;
        }

        public static string StripSurroundingQuotes(string setValue)
        {
            // removes a leading or lagging quotation mark
            return setValue.Trim(new char[] { '\"' });
        }

        public static string ConvertToFileName(string setValue)
        {
            // removes characters not allowed in file names for saving
            return setValue.Trim()
                .Replace(" ", "_")
                .Replace("#", "_")
                .Replace("<", "_")
                .Replace(">", "_")
                .Replace("%", "_")
                .Replace("!", "_")
                .Replace("+", "_and_plus_")
                .Replace("~", "_and_tilda_")
                .Replace("?", "_")
                .Replace(":", "_")
                .Replace("/", "_")
                .Replace("\\", "_")
                .Replace("*", "_")
                .Replace("|", "_")
                .Replace("\"", "_");
        }

        public static string Left(string setValue, int setLength)
        {
            // The function returns the first n characters string supplied by the function
            // if set length is 0 or blank, it returns an empty string
            // if set length is greater than the string, returns the string
            if (setLength < 0)
            {
                return "";
            }
            if (string.IsNullOrEmpty(setValue))
            {
                setValue = string.Empty;
            }
            else
            {
                if (setValue.Length > setLength)
                {
                    setValue = setValue.Substring(0, setLength);
                }
            }
            return setValue;
        }

        public static string Right(string setValue, int setLength)
        {
            // The function returns the last n characters string supplied by the function
            // if set length is 0 or blank, it returns an empty string
            // if set length is greater than the string, returns the string
            if (setLength < 0)
            {
                return "";
            }
            if (string.IsNullOrEmpty(setValue))
            {
                setValue = string.Empty;
            }
            else
            {
                if (setValue.Length > setLength)
                {
                    setValue = setValue.Substring(setValue.Length - setLength, setLength);
                }
            }
            return setValue;
        }

        public static string RemoveNonAscii(string setValue, string setFileName = "", string setMethod = "")
        {
            // remove all non-printable and non-ascii characters
            string whatWeAreCheckingFor = @"(?i)[^ -~]";
            string result = Regex.Replace(setValue, whatWeAreCheckingFor, "");
            if (string.CompareOrdinal(result, setValue) != 0)
            {
                LogFile.Write("WARNING: Removed non-printable and non-ascii characters from Database value: " + setValue, "");
            }
            return result;
        }
    }

}
