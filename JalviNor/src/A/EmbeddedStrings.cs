/*
 * Serves interned strings from a byte table that is loaded once from an assembly resource when the
 * class is first used; each call to GetString decodes one length-prefixed UTF-16 entry at a given
 * offset.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using DevComponents.DotNetBar.Controls;

namespace A
{
    internal class EmbeddedStrings
    {
        
        internal static readonly byte[] Data;
        
        static EmbeddedStrings()
        {
            if ((Data == null))
            {
                // The resource name is stored as Base64 and decoded to UTF-8 text before the
                // lookup.
                string resourceName = "TVRDb21tb25OZXQk";
                byte[] nameBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Data = PayloadCodec.PayloadStreamReader.ReadPayloadSafe(((long)(97)), stream);

            }

        }
        
        internal static string GetString(int offset)
        {
            int length = 0;
            // The top two bits of the first byte choose the prefix size: 0xxxxxxx gives a one-byte
            // length of 0–127, 10xxxxxx a two-byte length, and 11xxxxxx a four-byte length.
            if (((Data[offset] & 128) 
                        == 0))
            {
                length = Data[offset];
                offset = (offset + 1);

            }
            else
            {
                if (((Data[offset] & 64) 
                            == 0))
                {
                    // Masking with -129 clears bit 7, so bytes 0x81 0x04 give (0x01<<8)|0x04 =
                    // 260.
                    length = ((Data[offset] & -129) 
                                << 8);
                    length = (length 
                                | Data[(offset + 1)]);
                    offset = (offset + 2);

                }
                else
                {
                    length = ((Data[offset] & -193) 
                                << 24);
                    length = (length 
                                | (Data[(offset + 1)] 
                                << 16));
                    length = (length 
                                | (Data[(offset + 2)] 
                                << 8));
                    length = (length 
                                | Data[(offset + 3)]);
                    offset = (offset + 4);
                }
            }
            // A zero length returns the empty string without reading further.
            if ((length < 1))
            {
                return string.Empty;
            }
            // The length counts bytes, so 260 bytes decode to 130 UTF-16 characters.
            string text = System.Text.Encoding.Unicode.GetString(Data, offset, length);
            return string.Intern(text);
        }
    }
}
