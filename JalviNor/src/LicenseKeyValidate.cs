/*
 * Checks a license key by recomputing three embedded check characters. ValidateCheckDigits removes
 * the characters at indexes 11, 21 and 33, and AddCheckDigits cuts the remaining text into four
 * segments and reinserts a check character after each of the first three. FindDigit computes each
 * check character from a weighted sum, where CodeToInt turns each character into a value and
 * LoopToWeight gives the weight for its index. The key is accepted only when the rebuilt string
 * equals the input, ignoring case.
 */
using System;

namespace JalviNor
{
    internal static class LicenseKeyValidate
    {
        /// <summary>
        /// Used both as the length of the first and third data segments and as the modulus in
        /// FindDigit.
        /// </summary>
        private const int KEY_CHECKBIT_1 = 11;
        private const int KEY_CHECKBIT_2 = 21;
        private const int KEY_CHECKBIT_3 = 33;

        /// <summary>
        /// The key must be at least 34 characters long, or Substring throws; a null key throws as
        /// well. For a 34-character key the trailing segment is empty.
        /// </summary>
        public static bool ValidateCheckDigits(string stringIn)
        {
            // 把 stringin 分成4份，然後校驗做為系數
            string str1 = stringIn.Substring(0, KEY_CHECKBIT_1);
            // Index 11 is skipped because it holds the first check character, so this segment
            // takes indexes 12 through 20.
            string str2 = stringIn.Substring(12, 9);
            // Index 21 is skipped for the second check character, and indexes 22 through 32
            // follow.
            string str3 = stringIn.Substring(22, KEY_CHECKBIT_1);
            // Index 33 holds the third check character; everything after it is tail data that gets
            // no check character of its own.
            string str4 = stringIn.Substring(34);

            // 重新把分割的4份，重新拼回一組
            // 使用 AddCheckDigits 產生的
            string stringIn2 = AddCheckDigits(str1 + str2 + str3 + str4);
            // 如果沒被修改過，應該要是一致的
            if (string.Compare(stringIn2, stringIn, StringComparison.OrdinalIgnoreCase) == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Expects the key with its check characters already removed. Inserting one character after
        /// each of the first three segments turns the offsets 0, 11, 20 and 31 used here back into
        /// 0, 12, 22 and 34 in the full key. Input shorter than 31 characters makes Substring
        /// throw.
        /// </summary>
        private static string AddCheckDigits(string stringIn)
        {
            // 第一個校驗碼在資料第12位插入
            // 加在第12位

            // 把註冊的數字分成4份
            string part1 = stringIn.Substring(0, KEY_CHECKBIT_1);
            string part2 = stringIn.Substring(KEY_CHECKBIT_1, 9);
            string part3 = stringIn.Substring(20, KEY_CHECKBIT_1);
            // The tail segment is copied through unchanged and is never weighed.
            string part4 = stringIn.Substring(31);
            // 三份分別做為系數，算出各自的校驗碼
            string cd1 = FindDigit(part1);
            string cd2 = FindDigit(part2);
            string cd3 = FindDigit(part3);
            // 把原始數字和校驗碼重新拼回去

            string CheckCode = part1 + cd1 + part2 + cd2 + part3 + cd3 + part4;


            return CheckCode;
        }

        /// <summary>
        /// Multiplies each character's value by a weight chosen by its index, sums the products and
        /// reduces the sum modulo 11. Example: for "AB", A gives 1 x 5 and B gives 2 x 10, a sum of
        /// 25, and 25 mod 11 = 3, so the result is "3".
        /// </summary>
        private static string FindDigit(string stringIn)
        {
            string returnDigit;
            int inputLength = stringIn.Length;
            int calcSum = 0;
            for (int i = 0; i < inputLength; i++)
            {
                int buf = CodeToInt(stringIn[i]);
                int weight = LoopToWeight(i);
                int bufResult = buf * weight;
                calcSum += bufResult;
            }

            //自己憑空設計的公式
            int iMod = calcSum % KEY_CHECKBIT_1;

            // Remainders 1 through 9 become that digit. Remainders 0 and 10 both become "@", so
            // every check character is one of ten symbols.
            if ((iMod > 0) && (iMod <= 9))
            {
                returnDigit = string.Format("{0}", iMod);
            }
            else
            {
                returnDigit = "@";
            }

            return returnDigit;
        }

        /// <summary>
        /// Digits map to themselves, except '0', which maps to 10. Letters cycle through 1 to 10
        /// along the alphabet (A, K and U give 1; J and T give 10), and upper and lower case give
        /// the same value. This keeps the sum in step with the case-insensitive comparison in
        /// ValidateCheckDigits.
        /// </summary>
        private static int CodeToInt(char buffer)
        {
            int cdValue;
            switch (buffer)
            {
                case '1':
                case 'A':
                case 'K':
                case 'U':
                case 'a':
                case 'k':
                case 'u':
                    cdValue = 1;
                    break;
                case '2':
                case 'B':
                case 'L':
                case 'V':
                case 'b':
                case 'l':
                case 'v':
                    cdValue = 2;
                    break;
                case '3':
                case 'C':
                case 'M':
                case 'W':
                case 'c':
                case 'm':
                case 'w':
                    cdValue = 3;
                    break;
                case '4':
                case 'D':
                case 'N':
                case 'X':
                case 'd':
                case 'n':
                case 'x':
                    cdValue = 4;
                    break;
                case '5':
                case 'E':
                case 'O':
                case 'Y':
                case 'e':
                case 'o':
                case 'y':
                    cdValue = 5;
                    break;
                case '6':
                case 'F':
                case 'P':
                case 'Z':
                case 'f':
                case 'p':
                case 'z':
                    cdValue = 6;
                    break;
                case '7':
                case 'G':
                case 'Q':
                case 'g':
                case 'q':
                    cdValue = 7;
                    break;
                case '8':
                case 'H':
                case 'R':
                case 'h':
                case 'r':
                    cdValue = 8;
                    break;
                case '9':
                case 'I':
                case 'S':
                case 'i':
                case 's':
                    cdValue = 9;
                    break;
                case '0':
                case 'J':
                case 'T':
                case 'j':
                case 't':
                    cdValue = 10;
                    break;
                // Any other character, including punctuation and '@', counts the same as '0'.
                default:
                    cdValue = 10;
                    break;
            }
            return cdValue;
        }

        /// <summary>
        /// Index 0 gets weight 5. From index 1 on, the weight runs 10, 9, … 1 and repeats every ten
        /// positions, so index 11 gets 10 again. Segments here are at most 11 characters, so only
        /// indexes 0 to 10 occur.
        /// </summary>
        private static int LoopToWeight(int loop)
        {
            int weightValue;
            switch (loop)
            {
                case 1:
                case 11:
                case 21:
                case 31:
                case 41:
                    weightValue = 10;
                    break;
                case 2:
                case 12:
                case 22:
                case 32:
                case 42:
                    weightValue = 9;
                    break;
                case 3:
                case 13:
                case 23:
                case 33:
                case 43:
                    weightValue = 8;
                    break;
                case 4:
                case 14:
                case 24:
                case 34:
                case 44:
                    weightValue = 7;
                    break;
                case 5:
                case 15:
                case 25:
                case 35:
                case 45:
                    weightValue = 6;
                    break;
                case 0:
                case 6:
                case 16:
                case 26:
                case 36:
                case 46:
                    weightValue = 5;
                    break;
                case 7:
                case 17:
                case 27:
                case 37:
                case 47:
                    weightValue = 4;
                    break;
                case 8:
                case 18:
                case 28:
                case 38:
                case 48:
                    weightValue = 3;
                    break;
                case 9:
                case 19:
                case 29:
                case 39:
                case 49:
                    weightValue = 2;
                    break;
                case 10:
                case 20:
                case 30:
                case 40:
                case 50:
                    weightValue = 1;
                    break;
                // Indexes above 50 fall back to 10.
                default:
                    weightValue = 10;
                    break;
            }

            return weightValue;
        }
    }
}
