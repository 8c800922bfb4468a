/*
 * Renders bytes as text, either as printable ASCII characters or as one hex token per byte, each
 * token followed by a semicolon; the array overload copies its bytes into a list and delegates to
 * the list overload, so both share one formatting path.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace be.cyladex.nbtbase.classes
{
    public class HexConverter
    {
        public static string ConvertBytesToText(List<byte> bytes, bool toAsciiChars)
        {
            var s = new StringBuilder();
            if (toAsciiChars)
            {
                var it = bytes.GetEnumerator();
                while (it.MoveNext())
                {
                    byte b = it.Current;
                    if ((b >= 32) && (b <= 126))
                    {
                        s.Append((char)b);
                    }
                    else
                    {
                        // Line feed (10) and carriage return (13) are skipped entirely rather than
                        // replaced, so line breaks vanish; every other non-printable byte becomes
                        // '?'.
                        switch (b)
                        {
                            case 10:
                                continue;
                            case 13:
                                continue;
                        }
                        s.Append('?');
                    }
                }
            }
            else
            {
                var it = bytes.GetEnumerator();
                while (it.MoveNext())
                {
                    byte b = it.Current;
                    // Hex is lowercase with no zero padding, so byte 10 gives "a" and byte 255
                    // gives "ff", each after the same fixed prefix.
                    s.Append(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1424) + Convert.ToString(b, 16));
                    s.Append(';');
                }
            }
            return s.ToString();
        }
        public static string ConvertBytesToText(byte[] bytes, bool toAsciiChars)
        {
            var list = new List<byte>();
            foreach (byte b in bytes)
                list.Add(b);
            return ConvertBytesToText(list, toAsciiChars);
        }
    }
}
