/*
 * Provides reversible string transforms. Encrypt and Decrypt form a character-shift cipher, and
 * DecryptAccess1 and DecryptAccess3 map characters to numbers; each of these four returns an empty
 * string unless the caller passes the OneTimeLock.ACTIVATE value. Decrypt undoes Encrypt by
 * subtracting the same key codes at the same positions. EncryptString and DecryptString form a
 * separate Base64 block-cipher pair with a fixed key and IV, which must stay identical in both
 * methods.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace JalviNor
{
    public class Encryption
    {
        /// <summary>
        /// Only the first ten characters are used, because both shift loops reset the key index
        /// after 9.
        /// </summary>
        private const string ShiftKey = "KEY_PLACEHOLDER";

        public Encryption() { }

        public static string Encrypt(string setInputValue, string parameter)
        {
            // An ordinal mismatch with OneTimeLock.ACTIVATE returns an empty string, not the
            // input.
            if (string.CompareOrdinal(parameter, OneTimeLock.ACTIVATE) != 0) { return string.Empty; }

            string temporaryValue = setInputValue;
            string returnValue = string.Empty;
            int length = temporaryValue.Length;
            int keyIndex = 0;
            for (int index = 0; index < length; index++)
            {
                int charValue = Convert.ToInt32(Convert.ToChar(temporaryValue.Substring(index, 1), CultureInfo.CurrentCulture));
                int keyValue = Convert.ToInt32(Convert.ToChar(ShiftKey.Substring(keyIndex, 1), CultureInfo.CurrentCulture));
                // Example: if the key character at this position has code k, input 'A' (65)
                // becomes the character with code 65 + k, cast back to char.
                int newValue = charValue + keyValue;
                returnValue = returnValue + ((char)newValue).ToString();
                keyIndex++;
                // The key index cycles 0 to 9, so input character 10 reuses the first key
                // character.
                if (keyIndex > 9) { keyIndex = 0; }
            }

            return returnValue;
        }

        public static string Decrypt(string setInputValue, string parameter)
        {
            if (string.CompareOrdinal(parameter, OneTimeLock.ACTIVATE) != 0) { return string.Empty; }

            string temporaryValue = setInputValue;
            string returnValue = string.Empty;
            int length = temporaryValue.Length;
            int keyIndex = 0;

            if (temporaryValue.Length == 0) { return setInputValue; }

            // A first character below 127 marks the input as plain text, which is returned
            // unchanged; empty input is also returned as it came.
            if (Convert.ToInt32(Convert.ToChar(temporaryValue.Substring(0, 1), CultureInfo.CurrentCulture)) < 127) { return setInputValue; }

            for (int index = 0; index < length; index++)
            {
                int charValue = Convert.ToInt32(Convert.ToChar(temporaryValue.Substring(index, 1), CultureInfo.CurrentCulture));
                int keyValue = Convert.ToInt32(Convert.ToChar(ShiftKey.Substring(keyIndex, 1), CultureInfo.CurrentCulture));
                // Subtracting the key code used at the same position restores the character that
                // Encrypt shifted.
                int newValue = charValue - keyValue;
                returnValue = returnValue + ((char)newValue).ToString();
                keyIndex++;
                if (keyIndex > 9) { keyIndex = 0; }
            }

            return returnValue;
        }

        public static string DecryptAccess1(string inputValue, string parameter)
        {
            if (string.CompareOrdinal(parameter, OneTimeLock.ACTIVATE) != 0) { return string.Empty; }

            string returnValue = string.Empty;
            string temporaryValue;
            temporaryValue = inputValue;
            for (int index = 0, loopTo = (temporaryValue.Length - 1); index <= loopTo; index++)
            {
                char singleChar = temporaryValue[index];
                // 'a' is emitted as "97" instead of the "25" the formula below would give.
                if (singleChar == 'a')
                {
                    returnValue = returnValue + "97";
                }
                else
                {
                    int charValue = Convert.ToInt16(singleChar);
                    // Example: 'b' (98) gives "24", 'A' (65) gives "57" and '{' (123) gives "-1".
                    // The pieces are joined without separators.
                    int newSingleChar = 97 - charValue + 25;
                    returnValue = returnValue + Convert.ToString(newSingleChar);
                }
            }
            return returnValue;
        }

        public static string DecryptAccess3(string inputValue, string parameter)
        {
            if (string.CompareOrdinal(parameter, OneTimeLock.ACTIVATE) != 0) { return string.Empty; }

            string returnValue = string.Empty;
            string temporaryValue;
            int index;
            temporaryValue = inputValue;
            for (index = 0; index <= temporaryValue.Length - 1; index++)
            {
                char[] str = temporaryValue[index].ToString().ToCharArray();
                int pos;
                // Each character becomes its index in this alphabet: 'A' gives "0", '0' gives
                // "26", a space "36" and 'a' "40". A character outside the alphabet gives "-1",
                // and the indexes are joined without separators.
                pos = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789 -,.abcdefghijklmnopqrstuvwxyz".IndexOfAny(str);
                returnValue = returnValue + pos.ToString();
            }
            return returnValue;
        }

        public static string EncryptString(string clearText)
        {
            byte[] clearBytes = Encoding.UTF8.GetBytes(clearText);
            // SymmetricAlgorithm.Create() picks the platform's default symmetric algorithm. The
            // ASCII key and IV below must match those in DecryptString, or decryption fails.
            SymmetricAlgorithm sa = SymmetricAlgorithm.Create();
            MemoryStream ms = new MemoryStream();
            byte[] IV = Encoding.ASCII.GetBytes("REPLACE_WITH_16B");
            byte[] Key = Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_SECRET_KEY!");
            CryptoStream cs = new CryptoStream(ms, sa.CreateEncryptor(Key, IV), CryptoStreamMode.Write);
            cs.Write(clearBytes, 0, clearBytes.Length);
            // Closing the CryptoStream writes the final padded block. Reading ms before this point
            // would lose the tail of the ciphertext.
            cs.Close();
            return Convert.ToBase64String(ms.ToArray());
        }

        public static string DecryptString(string encryptedText)
        {
            // The input must be Base64 as produced by EncryptString; other text makes
            // FromBase64String throw.
            byte[] encryptedBytes = Convert.FromBase64String(encryptedText);
            MemoryStream ms = new MemoryStream();
            SymmetricAlgorithm sa = SymmetricAlgorithm.Create();
            byte[] IV = Encoding.ASCII.GetBytes("REPLACE_WITH_16B");
            byte[] Key = Encoding.ASCII.GetBytes("REPLACE_WITH_32_BYTE_SECRET_KEY!");
            CryptoStream cs = new CryptoStream(ms, sa.CreateDecryptor(Key, IV), CryptoStreamMode.Write);
            cs.Write(encryptedBytes, 0, encryptedBytes.Length);
            // Closing flushes the last block and strips its padding before the plain bytes are
            // read back as UTF-8.
            cs.Close();
            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
