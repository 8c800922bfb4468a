using System;
using System.Globalization;

namespace be.cyladex.nbtbase.classes
{
    /// <summary>
    /// This class contains converter that can convert values to strings
    /// </summary>
    public class DudObject
    {
        /// <summary>
        /// Only one of index and floatIndex holds the value; isFloatIndex says which one ToString
        /// and GetFloatIndex read.
        /// </summary>
        private int index;
        private float floatIndex;
        private int type;
        private string text;
        private bool isFloatIndex;

        /// <summary>
        /// Constructor will save the values that need to be saved.
        /// </summary>
        /// <param name="index"> The index of the value.</param>
        /// <param name="type"> The type of the value.</param>
        public DudObject(float index, int type)
        {
            this.text = "";
            this.floatIndex = index;
            this.type = type;
            // Only this constructor sets the flag, so both int constructors leave it false and go
            // through the int conversion path.
            this.isFloatIndex = true;
        }
        /// <summary>
        /// Constructor will save the values that need to be saved.
        /// </summary>
        /// <param name="index"> The index of the value.</param>
        /// <param name="type"> The type of the value.</param>
        public DudObject(int index, int type)
        {
            this.text = "";
            this.index = index;
            this.type = type;
        }

        /// <summary>
        /// Constructor will save the values that need to be saved.
        /// </summary>
        /// <param name="index"> The index of the value.</param>
        /// <param name="type"> The type of the value.</param>
        /// <param name="text"> The value of the object.</param>
        public DudObject(int index, int type, String text)
        {
            // Set to "" first and then overwritten by the argument, so a null argument ends up
            // stored as null.
            this.text = "";
            this.index = index;
            this.text = text;
            this.type = type;
        }

        /// <summary>
        /// Get the index of the value.
        /// </summary>
        /// <returns></returns>
        public int GetIndex()
        {
            return index;
        }

        /// <summary>
        /// Get the float index of the value.
        /// </summary>
        /// <returns></returns>
        public float GetFloatIndex()
        {
            // For objects built with an int index the stored int is widened to float, so callers
            // get a float from either constructor.
            if (!isFloatIndex)
            {
                return index;
            }
            return floatIndex;
        }

        /// <summary>
        /// Convert the value to a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Float objects are formatted as given, while int objects first go through
            // ProsoftClass.GetFloatValue with the type.
            if (isFloatIndex)
            {
                return FloatToString(floatIndex, type, text);
            }
            else
            {
                return IntToString(index, type, text);
            }
        }

        /// <summary>
        /// Convert the float value to a string
        /// </summary>
        /// <param name="val">The value to convert</param>
        /// <param name="type">The type of the value</param>
        /// <returns></returns>
        public static String StaticToString(float val, int type)
        {
            return FormatValue(val, type, "");
        }

        /// <summary>
        /// Convert the int value to a string
        /// </summary>
        /// <param name="val">The value to convert</param>
        /// <param name="type">The type of the value</param>
        /// <returns></returns>
        public static String StaticToString(int val, int type)
        {
            // The int is cast to byte before conversion, so only its low 8 bits count: 300 is
            // passed on as 44 and -1 as 255.
            return FormatValue(ProsoftClass.GetFloatValue((byte)val, false, type), type, "");
        }

        /// <summary>
        /// Convert the float value to a string
        /// </summary>
        /// <param name="val">The value to convert</param>
        /// <param name="type">The type of the value</param>
        /// <param name="text">base string</param>
        /// <returns></returns>
        private static string FloatToString(float val, int type, string text)
        {
            return FormatValue(val, type, text);
        }

        /// <summary>
        /// Convert the int value to a string
        /// </summary>
        /// <param name="val">The value to convert</param>
        /// <param name="type">The type of the value</param>
        /// <param name="text">base string</param>
        /// <returns></returns>
        private static string IntToString(int val, int type, string text)
        {
            // Same byte truncation as StaticToString(int, int): values outside 0 to 255 wrap
            // before GetFloatValue sees them.
            return FormatValue(ProsoftClass.GetFloatValue((byte)val, false, type), type, text);
        }

        /// <summary>
        /// Convert the float value to a string
        /// </summary>
        /// <param name="val">The value to convert</param>
        /// <param name="type">The type of the value</param>
        /// <param name="text">base string</param>
        /// <returns></returns>
        private static string FormatValue(float val, int type, string text)
        {
            // The NumberFormatInfo is built fresh rather than taken from the current culture, so
            // these types format the same on every machine; the other branches still use the
            // thread culture.
            var nfi = new NumberFormatInfo();
            nfi.NumberDecimalDigits = 1;
            switch (type)
            {
                case 1:
                case 6:
                case 101:
                case 104:
                case 105:
                    // Types 1, 6, 101, 104 and 105 share one format string and suffix.
                    return val.ToString(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1370), nfi) + fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1376);
                case 2:
                    // Convert.ToString uses the current culture, so the decimal separator differs
                    // between locales here.
                    return Convert.ToString(val) + fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1386);
                case 3:
                case 4:
                case 5:
                    // The precision steps down as the value grows: one format up to and including
                    // 1, another below 20, and whole numbers from 20 up, all with the same suffix.
                    if (val <= 1f)
                    {
                        return val.ToString(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1394)) + fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1406);
                    }
                    if (val < 20f)
                    {
                        return val.ToString(fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1414)) + fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1406);
                    }
                    // Math.Round defaults to banker's rounding, so 20.5 becomes 20 and 21.5
                    // becomes 22.
                    return Convert.ToString(Math.Round(val, 0)) + fDVH1aAvsDVaVl9rUJ.nvplJibXUu7Q0N0Ybi.QYaZI2TPF0(1406);
                case 7:
                case 8:
                case 9:
                case 102:
                    // These types show the stored text rather than the number; from the static
                    // overloads this is always empty.
                    return text;
                default:
                    // Unknown types fall back to the bare number with no unit, in the current
                    // culture.
                    return Convert.ToString(val);
            }
        }
    }
}
