/*
 * Converts arbitrary objects to numbers, booleans, dates and strings by parsing their ToString
 * text. On null or unparsable input it returns a default instead of throwing: zero, false, new
 * DateTime() or an empty string. The OrNull variants return null in both of those cases, so
 * callers can tell a missing value from a real zero. A few helpers format values: a boolean as
 * T/F, a weekday as 1 to 7 with Sunday as 7, and an amount in Chinese uppercase financial
 * numerals. No format provider is passed, so parsing follows the current culture.
 */
using System;

namespace FennoNex.Framework.Common
{
    public static class ConvertHelper
    {
        /// <summary>
        /// "T" and "F" in any case are checked first. Anything bool.TryParse accepts ("true" or
        /// "false", in any case) comes next. Any other text, such as "1" or "yes", gives false, the
        /// same as null.
        /// </summary>
        public static bool ToBoolean(object source)
        {
            if (source == null)
            {
                return false;
            }
            
            if (source.ToString().ToUpper().Equals("T"))
            {
                return true;
            }
            else if (source.ToString().ToUpper().Equals("F"))
            {
                return false;
            }

            bool value = false;

            if (bool.TryParse(source.ToString().ToLower(), out value))
            {
                return value;
            }

            return false;
        }

        /// <summary>
        /// Text outside 0 to 255, such as "256" or "-1", fails TryParse and gives 0.
        /// </summary>
        public static Byte ToByte(object source)
        {
            if (source == null)
            {
                return 0;
            }

            Byte result;

            if (Byte.TryParse(source.ToString(), out result))
            {
                return result;
            }

            return 0;
        }

        /// <summary>
        /// new DateTime() equals DateTime.MinValue and serves as the not-a-date result, so callers
        /// cannot tell it from a real MinValue.
        /// </summary>
        public static DateTime ToDateTime(object source)
        {
            if (source == null)
            {
                return new DateTime();
            }

            DateTime result;

            if (DateTime.TryParse(source.ToString(), out result))
            {
                return result;
            }

            return new DateTime();
        }

        public static DateTime? ToDateTimeOrNull(object source)
        {
            if (source == null)
            {
                return null;
            }

            DateTime result;

            if (DateTime.TryParse(source.ToString(), out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Delegates to ToDecimalOrNull, so both share one parsing path, and maps its null to 0.
        /// </summary>
        public static decimal ToDecimal(object source)
        {
            decimal? result=ToDecimalOrNull(source);

            if(result.HasValue)
            {
                return result.Value;
            }

            return new Decimal(0);
        }

        public static decimal? ToDecimalOrNull(object source)
        {
            if (source == null)
            {
                return null;
            }

            Decimal result;

            if (decimal.TryParse(source.ToString(), out result))
            {
                return result;
            }

            return null;
        }

        public static Int32 ToInt32(object source)
        {
            if (source == null)
            {
                return 0;
            }

            Int32 result;

            // Text with a fractional part, such as "3.7", does not parse as Int32 and gives 0;
            // ToInt32Round handles rounding.
            if (Int32.TryParse(string.Format("{0}",source), out result))
            {
                return result;
            }

            return 0;
        }

        public static Int32? ToInt32OrNull(object source)
        {
            if (source == null)
            {
                return null;
            }

            Int32 result;

            if (Int32.TryParse(source.ToString(), out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Integer text parses directly. Other text is read as a decimal and rounded half up by
        /// adding 0.5 and flooring: "2.5" gives floor(3.0) = 3, and "-2.5" gives floor(-2.0) = -2.
        /// Non-numeric text gives 0 through ToDecimal.
        /// </summary>
        public static Int32 ToInt32Round(object source)
        {
            if (source == null)
            {
                return 0;
            }

            Int32 result;

            if (Int32.TryParse(source.ToString(), out result))
            {
                return result;
            }

            return ToInt32(Math.Floor(ToDecimal(source) + 0.5m));
        }

        public static Int64 ToInt64(object source)
        {
            if (source == null)
            {
                return 0;
            }

            Int64 result;

            if (Int64.TryParse(string.Format("{0}",source), out result))
            {
                return result;
            }

            return 0;
        }
        public static Single ToSingle(object source)
        {
            if (source == null)
            {
                return 0;
            }

            Single result;

            if (Single.TryParse(source.ToString(), out result))
            {
                return result;
            }

            return 0;
        }

        public static Single? ToSingleOrNull(object source)
        {
            if (source == null)
            {
                return null;
            }

            Single result;

            if (Single.TryParse(source.ToString(), out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string for null, whereas ToStringOrNull keeps the null.
        /// </summary>
        public static string ToString(object source)
        {
            if (source == null)
            {
                return string.Empty;
            }

            return source.ToString();
        }

        public static string ToStringOrNull(object source)
        {
            if (source == null)
            {
                return null;
            }

            return source.ToString();
        }

        /// <summary>
        /// Produces the same "T"/"F" flags that ToBoolean accepts.
        /// </summary>
        public static string ToTOrF(bool source)
        {
            string result = "F";

            if (source)
            {
                result = "T";
            }

            return result;
        }

        /// <summary>
        /// DayOfWeek numbers the days from Sunday = 0 to Saturday = 6. Remapping Sunday gives
        /// Monday = 1 through Sunday = 7.
        /// </summary>
        public static Int32 ToWeek(DayOfWeek week)
        {
            int result = (int)week;

            if (week == DayOfWeek.Sunday)
            {
                result = 7;
            }

            return result;
        }

        /// <summary>
        /// Uses the same 1 to 7 numbering for a value parsed as a date; null or unparsable input
        /// gives 0.
        /// </summary>
        public static Int32 ToWeek(object source)
        {
            DateTime? time = ConvertHelper.ToDateTimeOrNull(source);

            int result = 0;

            if (time != null)
            {
                result = (int)time.Value.DayOfWeek;

                if (time.Value.DayOfWeek == DayOfWeek.Sunday)
                {
                    result = 7;
                }
            }

            return result;
        }


        /// <summary>
        /// Converts through the double's text. Text that decimal parsing rejects, such as "NaN" or
        /// exponent form like "1E+20", becomes 0.
        /// </summary>
        public static string ToRMB(double money)
        {
            return ToRMB(ToDecimal(money));
        }

        /// <summary>
        /// Renders the integer part digit by digit with place units, then appends 角 and 分 for the
        /// first two fractional digits. c1 holds the digit characters and c2 the place units,
        /// indexed by position from the right, with index 1 as 圆. m flags positions 1, 5, 9, 13 and
        /// 17, which are the section units that may need writing even when their own digit is zero.
        /// </summary>
        public static string ToRMB(decimal money)
        {
            string[] c1 = new string[10] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
            string[] c2 = new string[18] { "", "圆", "拾", "佰", "仟", "萬", "拾", "佰", "仟", "亿", "拾", "佰", "仟", "萬", "拾", "佰", "仟", "亿" };

            int[] m = new int[25] { 0, 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0 };
            string rtn = "";
            string s = "";
            // GetUpperBound gives 17, so integer parts of 18 or more digits return an error text
            // instead of throwing.
            if (c2.GetUpperBound(0) < decimal.Truncate(Math.Abs(money)).ToString().Length)
            {
                return "超出支持值范围！";
            }
            // Negative amounts are converted as positive and prefixed with the 【负】 marker.
            if (money<0)
            {
                money *= -1;
                s = "【负】";
            }
            // The integer part is truncated into a long. k is each digit's position counted from
            // the right (k = 1 is the 圆 digit) and indexes both c2 and m.
            long a = (long)(money);
            rtn = a.ToString();
            int iOld = -1, iMark = 0;
            for (int k = rtn.Length; k > 0; k--)
            {
                string x = rtn.Substring(rtn.Length - k, 1);
                int i = System.Convert.ToInt32(x);
                if (i == 0)
                {
                    // A zero writes no digit, but a section unit is still written if the last
                    // nonzero digit was not itself at a section position, and is always written at
                    // k = 1 and k = 9. For 100000 this gives 壹拾萬圆. A lone "0" writes nothing.
                    if (m[k] > 0 && (iMark == 0 || k == 1 || k == 9) && rtn.Length > 1)
                    {
                        s += c2[k];
                        iMark++;
                    }
                }
                else
                {
                    // Only the previous digit is checked, so a run of zeros becomes a single 零
                    // before the next nonzero digit: 1005 gives 壹仟零伍圆.
                    if (iOld == 0)
                    {
                        s += c1[0];
                    }
                    s += c1[i];
                    s += c2[k];
                    iMark = m[k];
                }
                iOld = i;
            }
            // Cents are truncated, not rounded. For 12.345, 1234.5 becomes 1234, and 1234 % 100 =
            // 34, so f = 3 (角) and c = 4 (分).
            long l = (long)(money * 100) % 100;
            long f = l / 10;
            long c = l % 10;
            string jf = "";
            // When 分 is present a zero 角 is simply left out, so 0.05 gives 伍分.
            if (c > 0)
            {
                jf = c1[c] + "分";
                if (f > 0)
                {
                    jf = c1[f] + "角" + jf;
                }
            }
            else if (f > 0)
            {
                jf = c1[f] + "角";
            }
            s += jf;
            // An amount of zero leaves s empty and becomes 零. 整 is added only when there are no 角
            // or 分.
            if (s == "")
            {
                s = c1[0];
            }else if (jf == "") {
                s += "整";
            }

            

            return s;
        }
    }
}
