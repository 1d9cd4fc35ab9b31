using System;
using System.IO;
using System.Xml;
using JalviNor;

namespace ManagedHelper
{
    /// <summary>
    /// The cipher the native host reaches through the encryption bridge. The strings are
    /// ciphered by the engine's <see cref="Encryption"/>; an XML document is stored as its
    /// ciphered text.
    /// </summary>
    public class DFXCipher
    {
        public bool EncryptString(string plainText, ref string encryptedText)
        {
            try
            {
                encryptedText = Encryption.EncryptString(plainText);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DecryptString(string encryptedText, ref string plainText)
        {
            try
            {
                plainText = Encryption.DecryptString(encryptedText);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the element paramName under the root of the XML text xmlStream to paramValue
        /// (when a name is given) and writes the document ciphered to xmlFile.
        /// </summary>
        public bool EncryptXML(string xmlFile, string paramName, string paramValue, string xmlStream)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(xmlStream);
                if (!string.IsNullOrEmpty(paramName))
                {
                    XmlNode node = document.DocumentElement.SelectSingleNode(paramName) ?? document.DocumentElement.AppendChild(document.CreateElement(paramName));
                    node.InnerText = paramValue ?? "";
                }
                string encrypted = "";
                if (!EncryptString(document.OuterXml, ref encrypted))
                {
                    return false;
                }
                File.WriteAllText(xmlFile, encrypted);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DecryptXML(string xmlFile, ref string decryptedXml)
        {
            try
            {
                return DecryptString(File.ReadAllText(xmlFile), ref decryptedXml);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
