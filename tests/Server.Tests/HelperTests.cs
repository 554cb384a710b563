/*
 * Tests for the static helpers that need no database: log writing, string cutting and parsing,
 * conversion of database values, MD5 hashing, and the equality, cloning and serialization of the
 * data classes. GlobalVar.DicProducts is static and shared, so the product index check clears and
 * refills it before use.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Server.DAL;
using Server.Model;
using Xunit;

namespace Server.Tests
{
    public class HelperTests
    {
        [Fact]
        public void LogLineIsAppendedToTheDaysFile()
        {
            string folder = Path.Combine(Application.StartupPath, "log");
            Directory.CreateDirectory(folder);
            string marker = Guid.NewGuid().ToString();
            Gfunc.WriteLog(marker);
            // The log goes to the log folder under the startup path, one file per day named Log
            // plus the date as yyyyMMdd. The written text follows a tab at the end of the last
            // line.
            string file = Path.Combine(folder, "Log" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            Assert.EndsWith("\t" + marker, File.ReadAllLines(file).Last());
        }

        [Fact]
        public void TextHelpersCutSplitAndParse()
        {
            // SubStr takes a 1-based field number: 2 gives 'b', and the empty field between the
            // two commas gives ''. Field 0 or a number past the last field also gives ''.
            Assert.Equal("b", Gfunc.SubStr("a,b,,c", ",", 2));
            Assert.Equal("", Gfunc.SubStr("a,b,,c", ",", 3));
            Assert.Equal("c", Gfunc.SubStr("a,b,,c", ",", 4));
            Assert.Equal("", Gfunc.SubStr("a,b,,c", ",", 5));
            Assert.Equal("", Gfunc.SubStr("a,b,,c", ",", 0));

            // StringTruncate keeps at most the given count of Encoding.Default bytes, so a string
            // whose byte count equals the limit comes back whole. Null or a zero limit gives ''.
            Assert.Equal("abc", Gfunc.StringTruncate("abc", 4));
            Assert.Equal("ab", Gfunc.StringTruncate("abcd", 2));
            Assert.Equal("", Gfunc.StringTruncate(null, 2));
            Assert.Equal("", Gfunc.StringTruncate("abc", 0));
            Assert.Equal("中文", Gfunc.StringTruncate("中文", Encoding.Default.GetByteCount("中文")));

            Assert.Equal(1.5m, Gfunc.DecParse("1.5"));
            Assert.Equal(0m, Gfunc.DecParse(null));
            Assert.Equal(12L, Gfunc.LongParse("12"));
            // Text that does not parse, such as '1.5' for an int or '1' for a bool, gives 0 or
            // false rather than an exception.
            Assert.Equal(0, Gfunc.IntParse("1.5"));
            Assert.True(Gfunc.BoolParse("True"));
            Assert.False(Gfunc.BoolParse("1"));

            GlobalVar.DicProducts.Clear();
            GlobalVar.DicProducts.Add("A", new string[0]);
            GlobalVar.DicProducts.Add("B", new string[0]);
            // The search ignores case and returns the key's position, or the count of keys (here
            // 2) when nothing matches.
            Assert.Equal(1, Gfunc.FindProductIndex("b"));
            Assert.Equal(2, Gfunc.FindProductIndex("C"));
            Gfunc.ClearMemory();
        }

        [Fact]
        public void ValueConversionsGiveNullForWhatDoesNotParse()
        {
            // Each getter returns null when the value is DBNull, does not parse or does not fit
            // the target type, as with -1 for UInt16, 300 for Byte, 128 for SByte or 12.5 for Int.
            // A value of another numeric type that fits, such as the long 12, converts.
            Assert.Equal((short)7, DALHelper.GetInt16("7"));
            Assert.Null(DALHelper.GetUInt16("-1"));
            Assert.Equal(12, DALHelper.GetInt(12L));
            Assert.Null(DALHelper.GetInt("12.5"));
            Assert.Null(DALHelper.GetInt(DBNull.Value));
            Assert.Null(DALHelper.GetByte(300));
            Assert.Null(DALHelper.GetSByte("128"));
            Assert.Equal(3000000000L, DALHelper.GetLong("3000000000"));
            Assert.Equal(3000000000U, DALHelper.GetUInt("3000000000"));
            Assert.Equal(5UL, DALHelper.GetULong("5"));
            Assert.Equal(2.5m, DALHelper.GetDecimal(2.5m));
            Assert.Equal(0.5f, DALHelper.GetFloat("0.5"));
            Assert.Equal(0.25, DALHelper.GetDouble("0.25"));
            Assert.Null(DALHelper.GetGuid("bad"));
            Guid guid = Guid.NewGuid();
            Assert.Equal(guid, DALHelper.GetGuid(guid.ToString()));
            DateTime time = new DateTime(2024, 1, 5, 10, 15, 30, 250);
            Assert.Equal(time, DALHelper.GetDateTime(time));
            // GetBool accepts trimmed text but not the number 1. GetString gives '' for DBNull,
            // and GetBinary passes null through but throws InvalidCastException for a string.
            Assert.True(DALHelper.GetBool(" true "));
            Assert.Null(DALHelper.GetBool(1));
            Assert.Equal("", DALHelper.GetString(DBNull.Value));
            Assert.Null(DALHelper.GetBinary(null));
            Assert.Throws<InvalidCastException>(() => DALHelper.GetBinary("x"));
        }

        [Fact]
        public void Md5OfFileStreamAndBufferIsUppercaseHex()
        {
            const string abc = "900150983CD24FB0D6963F7D28E17F72";
            byte[] data = Encoding.ASCII.GetBytes("xabcx");
            // The buffer overload hashes offset 1, length 3 of 'xabcx', the stream covers the same
            // three bytes, and the file holds the same text, so all three must give the same
            // uppercase hex.
            Assert.Equal(abc, MD5Helper.CretaeMD5(data, 1, 3));
            using (MemoryStream stream = new MemoryStream(data, 1, 3))
            {
                Assert.Equal(abc, MD5Helper.CretaeMD5(stream));
            }
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            Assert.Equal(abc, MD5Helper.CretaeMD5(file));
            File.Delete(file);
            Assert.Throws<FileNotFoundException>(() => MD5Helper.CretaeMD5(file));
        }

        [Fact]
        public void DataClassesCompareByKeyCloneAndSerializeOnlyDataMembers()
        {
            t_sys_system sys = new t_sys_system("id", "name", "v", "", "", "", "", "");
            t_sys_system sysCopy = (t_sys_system)sys.Clone();
            sysCopy.sys_var_value = "other";
            // t_sys_system compares by sys_var_id only, so a clone with another value is still
            // equal. The original keeps 'v', which shows the clone is a separate object.
            Assert.Equal(sys, sysCopy);
            Assert.Equal("v", sys.sys_var_value);
            Assert.NotEqual(sys, new t_sys_system { sys_var_id = "id2" });
            Assert.Throws<NullReferenceException>(() => new t_sys_system().GetHashCode());

            t_zmpos_ipad_count count = new t_zmpos_ipad_count(1m, "u", "d", "ip", null);
            Assert.Equal(count, count.Clone());
            Assert.NotEqual(count, new t_zmpos_ipad_count { pkId = 2m });
            // t_zmpos_ipad_count compares by pkId, and two new instances with no key set are
            // equal.
            Assert.Equal(new t_zmpos_ipad_count(), new t_zmpos_ipad_count());

            PosPrintSheetMaster master = new PosPrintSheetMaster { sheet_no = "S1", supcust_tel = "T1", sheet_amt = 9m, order_no = "O1" };
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractSerializer(typeof(PosPrintSheetMaster)).WriteObject(stream, master);
                string xml = Encoding.UTF8.GetString(stream.ToArray());
                Assert.Contains("<sheet_no>S1</sheet_no>", xml);
                Assert.Contains("<supcust_tel>T1</supcust_tel>", xml);
                // All four members were set, yet the XML holds only sheet_no and supcust_tel.
                Assert.DoesNotContain("sheet_amt", xml);
                Assert.DoesNotContain("order_no", xml);
            }
        }
    }
}
