/*
 * Logs the part number and target file name to the console, then hands the file name, part number
 * and alternate key to Xml.ResponseFile.Create and returns whether that call succeeded.
 */
using System;

namespace EldaFen
{
    public class ExportXML
    {
        public ExportXML()
        { }

        public bool Export(string setXmlPartNumber, string setXmlAlternateKey, string setXmlFileName)
        {
            Console.WriteLine("XML Export: " + setXmlPartNumber + " - " + setXmlFileName);
            Xml.ResponseFile myResponseFile = new Xml.ResponseFile();
            if (myResponseFile.Create(setXmlFileName, setXmlPartNumber, setXmlAlternateKey, 0, 1) == false)
            {

                return false;
            }

            return true;
        }

    }
}
