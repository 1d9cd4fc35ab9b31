/*
 * Builds small XML request documents in memory and saves them to disk. Both public builders first
 * call CheckFileName, which resolves the output path into the shared xmlPathFile field; Save then
 * writes to that field. CreateRequest writes a RequestFile root holding a captioned Request with a
 * Description, and a sibling Response whose Path attribute wraps one Part element.
 * CreateRequest_BOM writes only the Request part. A false return only means the path check failed;
 * errors raised while saving are not caught here.
 */
using System;
using System.IO;
using System.Xml;
using JalviNor;

namespace EldaFen
{
    public class XmlCreateRequest
    {
        /// <summary>
        /// Part-type codes for the setType argument of CreateRequest.
        /// </summary>
        public const int Type_None = 0;
        public const int Type_Machining = 1;
        public const int Type_MillTurn = 2;
        public const int Type_SheetMetal = 3;

        /// <summary>
        /// Full output path, set only by CheckFileName and read by both Save calls, so each builder
        /// has to run CheckFileName before it saves.
        /// </summary>
        private string xmlPathFile;

        public XmlCreateRequest()
        { }

        public bool CreateRequest(string setXmlRequestFile, int setType, string setPartNumber, string setPath)
        {
            if (!CheckFileName(setXmlRequestFile)) return false;

            // Any setType other than Type_MillTurn or Type_SheetMetal, including Type_None,
            // Type_Machining or an unknown code, leaves the default "Mill".
            string type = "Mill";
            if (setType == Type_MillTurn) type = "MillTurn";
            else if (setType == Type_SheetMetal) type = "Sheet Metal";

            var newDoc = new XmlDocument();

            // The declaration is appended before the root element because XmlDocument requires it
            // to be the first node of the document.
            XmlNode rootNode = newDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlNode node1 = newDoc.AppendChild(rootNode);
            
            XmlNode root1 = newDoc.CreateElement("RequestFile");
            XmlNode newElem1 = newDoc.AppendChild(root1);
            XmlNode child1 = newDoc.CreateElement("Request");

            XmlAttribute childAttribute = newDoc.CreateAttribute("Caption");
            childAttribute.Value = "Quote Active Model";
            var xmlAttributeCollection = child1.Attributes;
            // CreateElement returns an element, whose Attributes collection is not null, so the
            // null-conditional call does append here.
            xmlAttributeCollection?.Append(childAttribute);
            
            XmlNode childElement1 = newElem1.AppendChild(child1);

            XmlNode grandChild1 = newDoc.CreateElement("Description");
            grandChild1.AppendChild(newDoc.CreateTextNode("Export Quote"));
            child1.AppendChild(grandChild1);

            // Response is appended to the RequestFile root, so it sits next to Request rather than
            // inside it.
            XmlNode grandChild = newDoc.CreateElement("Response");

            XmlAttribute myAttribute = newDoc.CreateAttribute("Path");
            myAttribute.Value = setPath;

            XmlAttributeCollection collection = grandChild.Attributes;
            collection?.Append(myAttribute);

            XmlNode gcNewNode = root1.AppendChild(grandChild);

            XmlNode grandChild11 = newDoc.CreateElement("Part");
            XmlAttribute myAttribute11 = newDoc.CreateAttribute("PartNumber");
            myAttribute11.Value = setPartNumber;

            XmlAttributeCollection collection11 = grandChild11.Attributes;
            collection11?.Append(myAttribute11);

            gcNewNode.AppendChild(grandChild11);

            string quoteActive = "QuoteActive";
            XmlNode grandChild21 = newDoc.CreateElement("Name");
            grandChild21.AppendChild(newDoc.CreateTextNode(quoteActive));
            var gcn11 = grandChild11.AppendChild(grandChild21);

            // Plant gets no text node, so it is written as an empty element.
            grandChild21 = newDoc.CreateElement("Plant");
            var gcn12 = grandChild11.AppendChild(grandChild21);

            grandChild21 = newDoc.CreateElement("Type");
            var newnod2 = grandChild21.AppendChild(newDoc.CreateTextNode(type));
            var gcn13 = grandChild11.AppendChild(grandChild21);

            grandChild21 = newDoc.CreateElement("MaterialIndex");
            // The material index is fixed at "1" whatever the part type.
            var nod3 = grandChild21.AppendChild(newDoc.CreateTextNode("1"));
            var gcn14 = grandChild11.AppendChild(grandChild21);

            // Save replaces an existing file at this path; I/O failures surface as exceptions, not
            // as a false return.
            newDoc.Save(xmlPathFile);
            return true;
        }

        public bool CreateRequest_BOM(string setXmlRequestFile)
        {
            if (!CheckFileName(setXmlRequestFile)) return false;

            var newDoc = new XmlDocument();

            XmlNode rootNode = newDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlNode node1 = newDoc.AppendChild(rootNode);

            XmlNode root1 = newDoc.CreateElement("RequestFile");
            XmlNode newElem1 = newDoc.AppendChild(root1);

            XmlNode child1 = newDoc.CreateElement("Request");

            XmlAttribute attribute1 = newDoc.CreateAttribute("Caption");
            attribute1.Value = "BOM Create Request";

            XmlAttributeCollection collection1 = child1.Attributes;
            collection1?.Append(attribute1);

            XmlNode childElement1 = newElem1.AppendChild(child1);

            XmlNode grandChild1 = newDoc.CreateElement("Description");
            // The BOM request carries only this description; it has no Response or Part section.
            grandChild1.AppendChild(newDoc.CreateTextNode("from Macro"));

            var grandChild1NewNode = child1.AppendChild(grandChild1);

            newDoc.Save(xmlPathFile);
            return true;
        }

        /// <summary>
        /// Starts from the export folder returned by MyRegistry.GetPathExportTarget and the name
        /// "Request.xml", and replaces each with the matching piece of setFilePath when that piece
        /// is present. For example, "C:\Out\Q1.xml" gives C:\Out\Q1.xml if C:\Out exists; "Q1.xml"
        /// gives the export folder plus Q1.xml; "C:\Out\" keeps Request.xml in C:\Out; null or
        /// empty gives the export folder plus Request.xml.
        /// </summary>
        private bool CheckFileName(string setFilePath)
        {
            string exportPath = MyRegistry.GetPathExportTarget(false);
            string fileName = "Request.xml";

            if (!string.IsNullOrEmpty(setFilePath))
            {
                string newPath = Path.GetDirectoryName(setFilePath);
                string newFile = Path.GetFileName(setFilePath);
                if (!string.IsNullOrEmpty(newPath))
                {
                    // A directory that does not exist is reported and rejected rather than
                    // created, and xmlPathFile keeps whatever value it held before.
                    if (!Directory.Exists(newPath))
                    {
                        string errString = "Invalid XML Request file path:" + newPath + " !";
                        ErrorCatch.ShowErrorMessage("XmlCreateRequest.CheckFileName", "", errString);
                        return false;
                    }
                    else exportPath = newPath;
                }
                if (!string.IsNullOrEmpty(newFile)) fileName = newFile;
            }

            xmlPathFile = Path.Combine(exportPath, fileName);
            return true;
        }
    }

}
