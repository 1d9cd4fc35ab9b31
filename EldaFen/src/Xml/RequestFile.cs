/*
 * Builds an XML document in memory: Create adds a UTF-8 declaration, then a root element kept in a
 * field, then one attribute on that root. The element name, attribute name and attribute value all
 * come from A.EmbeddedStrings by key.
 */
using JalviNor;
using System;
using System.Xml;


namespace EldaFen.Xml
{
    public class RequestFile
    {
        private readonly System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        private System.Xml.XmlNode nodeCostimator; 
        public RequestFile()
        {
        }

        public bool Create(string setXmlResponseFile, string setPartNumber, Int32 setVersion, Int32 setState)
        {
            System.Xml.XmlAttribute attr;
            System.Xml.XmlDeclaration dec;

            dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // Calling Create again on the same instance makes AppendChild throw, since a document
            // holds only one declaration and one root.
            doc.AppendChild(dec);

            // Element and attribute names are looked up in A.EmbeddedStrings by numeric key.
            nodeCostimator = doc.CreateElement(A.EmbeddedStrings.GetString(8689));
            doc.AppendChild(nodeCostimator);

            attr = doc.CreateAttribute(A.EmbeddedStrings.GetString(16113));
            attr.Value = A.EmbeddedStrings.GetString(16132);

            // Returns false before the attribute is attached.
            if (nodeCostimator.Attributes == null)
            {
                return false;
            }
            nodeCostimator.Attributes.Append(attr);
            return true;
        }
    }
}
