/*
 * Loads one embedded resource into a shared byte array when the class is first used, then returns
 * length-prefixed UTF-16 strings from it by offset, interning each result.
 */
using System.Reflection;
using System.IO;
using System;

namespace RaldaRa
{
   internal class StringTable
   {
      static internal readonly byte[] Data;
      static StringTable ()
      {
        if (null == Data)
        {
          String resourceName = "TVRGb3Jtc05ldCQ=";
          Byte[] nameBytes = System.Convert.FromBase64String (resourceName);
          resourceName = System.Text.Encoding.UTF8.GetString (nameBytes, 0, nameBytes.Length);
          // The resource name is the UTF-8 text of the decoded Base64 string above.
          System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly ().GetManifestResourceStream (resourceName);
              Data = ResourceDecoder.Decode (97, stream);
        }
      }
      
      static internal string GetString (int offset)
      {
          Int32 length = 0;
          
              // Get the length
          if ((0x80 & Data [offset]) == 0)
          {
              // A clear top bit means a one-byte length of 0 to 127.
              length = Data [offset++];
          }
          else if ((0x40 & Data [offset]) == 0)
          {                          
              // Prefix bits 10 give a 14-bit length over two bytes, e.g. 0x81 0x02 gives 258.
              length  = (Data [offset++] & ~0x80) << 8;
              length |= Data [offset++];
          }
          else
          {
              // Prefix bits 11 give a 30-bit length over four bytes.
              length  = (Data [offset++] & ~0xC0) << 24;
              length |= Data [offset++] << 16;
              length |= Data [offset++] << 8;
              length |= Data [offset++];
          }

          if (length < 1)
            return String.Empty;
            
          String text;
          // The length counts bytes, not characters, so 258 bytes yield 129 UTF-16 characters.
          text = System.Text.Encoding.Unicode.GetString (Data, offset, length);
          return String.Intern (text);
      }
   }
}
