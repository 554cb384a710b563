/*
 * Converts raw database field values, such as those read from a data reader or a DataRow, into
 * typed nullable .NET values. Every converter first maps null and DBNull to an empty result.
 * Except for the DateTime and binary cases, each then turns the value into text with ToString and
 * parses that text, so a value of any type whose text fits the target is accepted. A value that
 * cannot be parsed yields null and no exception, so callers must check HasValue. The one shared
 * instance of the database helper is also exposed here.
 */
using System;
using Server.Service;


namespace Server.DAL
{
    public class DALHelper
    {

        /// <summary>
        /// Created once, when the class is first used, and shared by every caller in the process.
        /// </summary>
        public static DBHelper DbHelper = new DBHelper();

        /// <summary>
        /// 获取 int16
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static short? GetInt16(object obj)
        {
            // Both null and DBNull.Value count as no value. A database NULL comes back as DBNull,
            // so checking only for null would send it on to parsing.
            if (obj != null && obj != DBNull.Value)
            {
                short o;
                // Parsing the text instead of casting accepts any boxed numeric type or string.
                // Text out of range, for example "40000", fails TryParse and gives null.
                if (short.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;

        }

        /// <summary>
        /// 获取 uint16
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ushort? GetUInt16(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                ushort o;
                if (ushort.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 int32
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int? GetInt(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                int o;
                // Only whole-number text is accepted. A decimal column holding 12.00m becomes
                // "12.00", int.TryParse rejects it, and the result is null rather than 12.
                if (int.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 uint32
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static uint? GetUInt(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                uint o;
                if (uint.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 uint64
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ulong? GetULong(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                ulong o;
                // Negative text such as "-1" fails to parse for an unsigned type and yields null.
                if (ulong.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 byte
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte? GetByte(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                byte o;
                // The range is 0 to 255. For example, "300" or "-5" gives null.
                if (byte.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 sbyte
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static sbyte? GetSByte(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                sbyte o;
                if (sbyte.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 int64
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static long? GetLong(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                long o;
                if (long.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 decimal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal? GetDecimal(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                decimal o;
                // TryParse without a culture argument uses the current thread culture, so the
                // expected decimal separator depends on machine settings.
                if (decimal.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 float
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static float? GetFloat(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                float o;
                // Float keeps about seven significant digits, so a longer value parses but is
                // rounded.
                if (float.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 double
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static double? GetDouble(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                double o;
                if (double.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 guid
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Guid? GetGuid(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                try
                {
                    // The Guid constructor throws on malformed text. The catch turns that failure
                    // into null, matching the other converters.
                    return new Guid(obj.ToString());
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取 DateTime
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime? GetDateTime(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                DateTime o;
                // A DateTime is returned as it is: going through ToString would drop fractional
                // seconds. Other values are parsed from their text.
                if (obj is DateTime)
                {
                    return (DateTime)obj;
                }
                // Text is parsed with the current culture's date formats.
                if (DateTime.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取 boolean
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool? GetBool(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                bool o;
                // bool.TryParse accepts only "True" or "False", in any letter case. A boxed bool
                // works because its text is "True" or "False". A numeric flag such as 1 becomes
                // "1", fails, and yields null.
                if (bool.TryParse(obj.ToString(), out o))
                {
                    return o;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 获取string
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetString(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                // Unlike the other converters, a missing value gives an empty string instead of
                // null.
                return obj.ToString();
            }
            return "";
        }

        /// <summary>
        /// 获取 二进制
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] GetBinary(object obj)
        {
            if (obj != null && obj != DBNull.Value)
            {
                // The value is cast directly, not parsed. It must already be a byte array, or an
                // InvalidCastException is thrown.
                return (byte[])obj;
            }
            return null;
        }

    }
}
