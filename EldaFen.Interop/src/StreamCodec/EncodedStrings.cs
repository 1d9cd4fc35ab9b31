/*
 * Supplies strings at run time from a byte table loaded once from an embedded resource. Each entry
 * is a length prefix followed by UTF-16 text.
 */
using global::System;
using global::System.Reflection;
using global::System.IO;
using global::System.Text;

namespace StreamCodec
{
    internal class EncodedStrings
    {
        internal static readonly byte[] EncodedData;
        
        static EncodedStrings()
        {
            if (EncodedData is null)
            {
                string resourceName = "TVRGZWF0dXJlTmV0LkludGVyb3Ak";
                byte[] x = Convert.FromBase64String(resourceName);
                resourceName = Encoding.UTF8.GetString(x, 0, x.Length);
                // If the resource is missing, this returns null, and decoding then depends on how
                // ReadPayloadSafe handles a null stream.
                Stream unmanagedMemoryStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                // Runs once per AppDomain, before the first GetString call.
                EncodedData = PayloadCodec.PayloadStreamReader.ReadPayloadSafe(97L, unmanagedMemoryStream);
            }
        }

        /// <summary>
        /// index is a byte offset into EncodedData, not an ordinal. A one-byte prefix with the high
        /// bit clear holds lengths 0 to 127 directly.
        /// </summary>
        internal static string GetString(int index) {
			int length;
			if ((EncodedData[index] & 128) == 0) {
				length = EncodedData[index];
				index++;
			} else if ((EncodedData[index] & 64) == 0) {
				// High bit set, next bit clear: a two-byte length. For example, 0x81 0x02 gives
				// (0x01 << 8) | 0x02 = 258.
				length = (EncodedData[index] & -129) << 8;
				length |= EncodedData[index + 1];
				index += 2;
			} else {
				// Both top bits set: those bits are masked off and four bytes form the length.
				length = (EncodedData[index] & -193) << 24;
				length |= EncodedData[index + 1] << 16;
				length |= EncodedData[index + 2] << 8;
				length |= EncodedData[index + 3];
				index += 4;
			}
			if (length < 1) {
				return string.Empty;
			}
			// The length counts bytes, so 10 bytes decode to 5 characters. Interning returns the
			// same instance for equal strings.
			string loc_str = Encoding.Unicode.GetString(EncodedData, index, length);
			return string.Intern(loc_str);
		}
    }
}
