/*
 * Holds one integer per ball slot for a row, with a third slot for frame 10. It also provides
 * extension methods that turn loosely typed values into ints, doubles, dates, times and strings,
 * plus the Base64 helpers that IntegrationConfig uses for stored credentials. Every object
 * extension calls ToString on its value, so a null value throws except in DateN.
 */
using System;
using System.Text;
using QuadeRo.Integration.PublishingModels;

namespace QuadeRo.Integration
{
    public class WebFrameData
    {
        #region results

        public int RowNumber { get; set; }
        public int Frame1_1 { get; set; }
        public int Frame1_2 { get; set; }
        public int Frame2_1 { get; set; }
        public int Frame2_2 { get; set; }
        public int Frame3_1 { get; set; }
        public int Frame3_2 { get; set; }
        public int Frame4_1 { get; set; }
        public int Frame4_2 { get; set; }
        public int Frame5_1 { get; set; }
        public int Frame5_2 { get; set; }
        public int Frame6_1 { get; set; }
        public int Frame6_2 { get; set; }
        public int Frame7_1 { get; set; }
        public int Frame7_2 { get; set; }
        public int Frame8_1 { get; set; }
        public int Frame8_2 { get; set; }
        public int Frame9_1 { get; set; }
        public int Frame9_2 { get; set; }
        public int Frame10_1 { get; set; }
        public int Frame10_2 { get; set; }
        public int Frame10_3 { get; set; }

        #endregion
    }

    public static class Extensions
    {
        /// <summary>
        /// Strict parse: trims the text and throws on anything that is not an integer.
        /// </summary>
        public static int Int(this object o)
        {
            return int.Parse(o.ToString().Trim());
        }

        /// <summary>
        /// Text that is not an integer gives null instead of throwing, so " 12 " gives 12 and "abc"
        /// gives null.
        /// </summary>
        public static int? IntN(this object o)
        {
            if (int.TryParse(o.ToString().Trim(), out int output))
            {
                return output;
            }
            else
            {
                return default(int?);
            }
        }
        /// <summary>
        /// Any text other than true or false, in any case, gives false.
        /// </summary>
        public static bool Bool(this object o)
        {
            bool.TryParse(o.ToString().Trim(), out bool output);
            return output;
        }

        /// <summary>
        /// Like IntN, but text that does not parse gives 0.
        /// </summary>
        public static int Int0(this object o)
        {
            int.TryParse(o.ToString().Trim(), out int output);
            return output;
        }

        /// <summary>
        /// Returns the first len characters, or the whole text when that fails; "Smith" gives "Smi"
        /// with len 3 and "Smith" with len 10.
        /// </summary>
        public static string TrySubstring(this object o, int len)
        {
            try { return o.ToString().Substring(0, len); } catch { return o.ToString(); }
        }

        public static double? DoubleN(this object o)
        {
            if (double.TryParse(o.ToString().Trim(), out double output))
            {
                return output;
            }
            else
            {
                return default(double?);
            }
        }

        /// <summary>
        /// Parses with en-AU culture, so in numeric dates the day comes before the month; bad text
        /// throws.
        /// </summary>
        public static DateTime Date(this object o)
        {
            return DateTime.Parse(o.ToString().Trim(), new System.Globalization.CultureInfo("en-AU"));
        }

        /// <summary>
        /// Null and text that does not parse give null; parsed values are treated as local time.
        /// </summary>
        public static DateTime? DateN(this object o)
        {
            if (o == null)
            {
                return default(DateTime?);
            }
            DateTime output = new DateTime();
            if (DateTime.TryParse(o.ToString().Trim(), new System.Globalization.CultureInfo("en-AU"),
                System.Globalization.DateTimeStyles.AssumeLocal, out output))
            {
                return output;
            }
            else
            {
                return default(DateTime?);
            }
        }

        /// <summary>
        /// Uses the current culture, unlike the en-AU methods, so "14:30" gives 14:30:00. A failed
        /// parse leaves DateTime.MinValue, so the result is zero rather than an error.
        /// </summary>
        public static TimeSpan TimeSpan(this object o)
        {
            DateTime result = new DateTime();
            DateTime.TryParse(o.ToString().Trim(), out result);
            return result.TimeOfDay;
        }

        /// <summary>
        /// Parses with en-AU culture, as DateN does, and gives null on failure instead of zero.
        /// </summary>
        public static TimeSpan? TimeSpanN(this object o)
        {
            DateTime result = new DateTime();
            if (DateTime.TryParse(o.ToString().Trim(), new System.Globalization.CultureInfo("en-AU"),
                System.Globalization.DateTimeStyles.AssumeLocal, out result))
            {
                return result.TimeOfDay;
            }
            else
            {
                return default(TimeSpan?);
            }
        }

        /// <summary>
        /// The text null in any case becomes an empty string, and other values come back trimmed,
        /// so " NULL " gives "" and " A " gives "A".
        /// </summary>
        public static string ValueOrNull(this object value)
        {
            if (value.ToString().Trim().ToLower() == "null") return "";
            return (string.IsNullOrEmpty(value.ToString()) ? "" : value.ToString().Trim());
        }

        public static string Base64Encode(this string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Reverses Base64Encode through the same UTF-8 step; text that is not valid Base64 throws
        /// FormatException.
        /// </summary>
        public static string Base64Decode(this string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

    }

}
