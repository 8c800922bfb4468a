using System;
using System.Collections.Generic;
using System.Threading;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// This class contains methods to deal with numbers
    /// </summary>
    public class NumberHelper
    {
        /// <summary>
        /// Tries to parse a number out of the text and returns the default double value if it fails.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static double TryGetDoubleFromText(string text, double defaultValue)
        {
            double result;
            try
            {
                result = GetDoubleFromText(text);
            }
            catch (Exception)
            {
                // Any parse failure, including null, empty or non-numeric text, returns
                // defaultValue instead of throwing.
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Tries to parse a number out of the text and returns 0 if it fails.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static double TryGetDoubleFromText(string text)
        {
            return TryGetDoubleFromText(text, 0);
        }

        /// <summary>
        /// Get a double value out of a string
        /// </summary>
        /// <param name="text">string to get doube value out of</param>
        /// <returns></returns>
        public static double GetDoubleFromText(string text)
        {
            if (text == null)
            {
                throw new FormatException();
            }
            text = text.Trim();
            // Only the first character of each culture separator is used, so separators longer
            // than one character are matched by their first character alone.
            char decimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            char groupSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator[0];
            int i;
            // An empty or whitespace-only string throws IndexOutOfRangeException here, before the
            // length check below. The scan keeps an optional leading '-' and stops at the first
            // character checkChar rejects, so "12.5kg" keeps "12.5".
            for (i = ((text[0] != '-') ? 0 : 1); i < text.Length && checkChar(text[i]); i++)
            {
            }
            string numberText = "";
            if (text.Length > 0)
            {
                numberText = text.Substring(0, i).Trim();
            }
            if (numberText.Length == 0)
            {
                throw new FormatException();
            }
            // A char never equals a string, so this branch is never taken.
            if (groupSeparator.Equals(""))
            {
                numberText = numberText.Replace('.', decimalSeparator);
                numberText = numberText.Replace(',', decimalSeparator);
            }
            else if (numberText.Contains(decimalSeparator.ToString()) && numberText.Contains(groupSeparator.ToString()))
            {
                // When both separators appear, the one that comes last is taken as the decimal
                // point. For example "1.234,5" in an en-US culture has its separators swapped to
                // "1,234.5".
                if (numberText.LastIndexOf(groupSeparator) > numberText.LastIndexOf(decimalSeparator))
                {
                    numberText = numberText.Replace(decimalSeparator, '@');
                    numberText = numberText.Replace(groupSeparator, decimalSeparator);
                    numberText = numberText.Replace('@', groupSeparator);
                }
            }
            else if ((numberText.Contains(decimalSeparator.ToString()) || numberText.Contains(groupSeparator.ToString()))
                    )
            {
                int separatorCount = 0;
                // Only the numeric prefix is counted, so a period or comma after the unit does not.
                for (i = 0; i < numberText.Length; i++)
                {
                    if (numberText[i].Equals(groupSeparator) || numberText[i].Equals(decimalSeparator))
                    {
                        separatorCount++;
                    }
                }
                // With a single separator of either kind, it is read as the decimal point. With
                // more than one, they are all read as group separators, so "1.234.567" becomes
                // 1234567.
                if (separatorCount > 1)
                {
                    numberText = numberText.Replace(decimalSeparator, groupSeparator);
                }
                else
                {
                    numberText = numberText.Replace(groupSeparator, decimalSeparator);
                }
            }
            // double.Parse uses the current culture, which the rewrites above have matched.
            return double.Parse(numberText);
        }

        private static bool checkChar(char c)
        {
            if (char.IsDigit(c))
            {
                return true;
            }
            if (c.Equals(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(278)))
            {
                return true;
            }
            // The culture's decimal and group separators are accepted, so the scan above keeps
            // both within the number.
            if (c.Equals(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]))
            {
                return true;
            }
            if (c.Equals(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator[0]))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Transform a byte array to a short value
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static short BytesToShort(byte[] bytes, int index)
        {
            // A missing array or an index without a following byte gives 0, so 0 is also returned
            // for bad input.
            if (bytes == null || index < 0 || (index + 1) >= bytes.Length)
            {
                return 0;
            }

            try
            {
                return BytesToShort(bytes[index], bytes[index + 1]);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Transform two bytes to a short value
        /// </summary>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <returns></returns>
        public static short BytesToShort(byte high, byte low)
        {
            // Big-endian: high=0x12 and low=0x34 give 0x1234, and a high byte of 128 or more gives
            // a negative short.
            return (short)((high << 8) | low);
        }

        /// <summary>
        /// Transform a short value to a byte array
        /// </summary>
        /// <param name="shortValue"></param>
        /// <returns></returns>
        public static IEnumerable<byte> ShortToByteArray(short shortValue)
        {
            // Most significant byte first: 0x1234 gives {0x12, 0x34}.
            return new byte[]
	        {
		        (byte)((shortValue & 0xFF00) >> 8),
		        (byte)(shortValue & 0xFF)
	        };
        }

        /// <summary>
        /// Transform an int value to a byte array
        /// </summary>
        /// <param name="intValue"></param>
        /// <returns></returns>
        public static IEnumerable<byte> IntToByteArray(int intValue)
        {
            // Big-endian, most significant byte first: 0x01020304 gives {1, 2, 3, 4}.
            return new byte[]
	        {
		        (byte)((intValue & 0xFF000000L) >> 24),
		        (byte)((intValue & 0xFF0000) >> 16),
		        (byte)((intValue & 0xFF00) >> 8),
		        (byte)(intValue & 0xFF)
	        };
        }

        /// <summary>
        /// Transform a float to a string format with a period as decimal separator
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static string FloatToCultureInvariantString(float f)
        {
            // float.ToString uses the current culture, so the separators are normalised to a
            // period decimal point below.
            string s = f.ToString();
            if (s.Contains(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1432)) && s.Contains(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1438)))
            {
                // When both marks appear, the one that comes last is the decimal point and the
                // other is removed as grouping.
                if (s.IndexOf('.') < s.IndexOf(','))
                {
                    s = s.Replace(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1432), "");
                    s = s.Replace(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1438), fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1432));
                }
                else
                {
                    s = s.Replace(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1438), "");
                }
            }
            else
            {
                s = s.Replace(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1438), fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1432));
            }
            return s;
        }

        /// <summary>
        /// Transform a byte array into a long value
        /// </summary>
        /// <param name="data"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static long GetLongFromByteArray(byte[] data, int startIndex)
        {
            // Reads 8 bytes as a big-endian long; reversing on little-endian machines makes
            // BitConverter read them in that order. Fewer than 8 bytes after startIndex throws
            // ArgumentException.
            var destination = new byte[8];
            Array.Copy(data, startIndex, destination, 0, 8);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(destination);
            }

            return BitConverter.ToInt64(destination, 0);
        }
    }
}
