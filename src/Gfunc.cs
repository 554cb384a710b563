/*
 * Static helpers shared by the server: a locked daily log writer, wrappers around the shared
 * DALHelper.DbHelper connection, reading and saving key/value settings in t_sys_system, string
 * splitting and byte-based truncation, lenient parsing, and a startup routine that runs upgrade
 * SQL. The upgrade path goes from ExcuteSetUpSql to GetIniSqlArray, which lists file names from
 * server_up.ini in the current product folder, and then to ExcuteSqlFile for each name in order.
 * ExcuteSqlFile decrypts every line and sends GO-separated batches to the database. The database
 * helpers work on the shared connection that DbOpen opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Data;
using Server.Common;
using Server.Model;
using Server.DAL;
using Server.Service;
using AppContext = Server.Common.AppContext;

namespace Server
{
    /// <summary>
    /// 公共函数类
    /// </summary>
    public class Gfunc
    {

        /// <summary>
        /// Mirrors the Win32 SYSTEMTIME structure that SetLocalTime takes by reference; the eight
        /// ushort fields must stay in this order because the struct is marshalled by layout, not by
        /// name.
        /// </summary>
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMiliseconds;
        };

        /// <summary>
        /// Serializes WriteLog calls within this process so that two threads never append to the
        /// same day's file at once.
        /// </summary>
        private static readonly object logLock = new object();

        [DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime(ref SystemTime sysTime);
        [DllImport("zlibwapi.dll")]
        public static extern int compress(ref byte dest, ref ulong destLen, ref byte source, ulong sourceLen);
        /// <summary>
        /// Used by ClearMemory to trim the working set of the current process.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static public extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        /// <summary>
        /// Appends one line (timestamp, a tab, then the message) in UTF-8 to log\LogYYYYMMDD.txt
        /// under the startup folder, so each calendar day gets its own file. Every exception,
        /// including one for a missing log folder, is swallowed, so the message is lost and the
        /// caller never sees an error.
        /// </summary>
        public static void WriteLog(string message)
        {
            try
            {
                lock (logLock)
                {
                    using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\log\\Log" + DateTime.Now.ToString("yyyyMMdd") + ".txt", true, Encoding.UTF8))
                    {
                        sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message);
                        sw.Close();
                    }
                }
            }
            catch { }
        }

        #region 数据库操作

        /// <summary>
        /// 连接数据库
        /// </summary>
        public static void DbOpen()
        {
            // A failed open is only shown in a message box and not rethrown, so a caller that
            // needs the connection can check DbIsOpen afterwards.
            try
            {
                string connectStr = AppContext.GetConnectString();
                DALHelper.DbHelper.Open(connectStr);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, AppContext.AppTitle);
            }
        }
        /// <summary>
        /// 关闭数据库
        /// </summary>
        public static void DbClose()
        {
            DALHelper.DbHelper.Close();

        }

        public static bool DbIsOpen()
        {
            return DALHelper.DbHelper.IsOpen();
        }
        /// <summary>
        /// Overload without a transaction: any failure from the transactional overload is shown in
        /// a message box naming the parameter instead of propagating.
        /// </summary>
        public static void SetSysParm(string varId, string parm)
        {
            try
            {
                SetSysParm(null, varId, parm);
            }
            catch (Exception err)
            {
                MessageBox.Show("保存参数[" + varId.Trim() + "]值失败！\r\n\r\n" + err.Message, AppContext.AppTitle);
            }
        }
        /// <summary>
        /// 保存系统参数：先按 sys_var_id 更新，无此行时插入；trans 不为 null 时在该事务内执行
        /// </summary>
        public static void SetSysParm(DbTransaction trans, string varId, string parm)
        {
            // Exceptions in this overload reach the caller, which owns trans when one is passed;
            // both id and value are trimmed, and the stored name is simply the id.
            Server.Model.t_sys_system model = new Server.Model.t_sys_system();
            model.sys_var_id = varId.Trim();
            model.sys_var_name = model.sys_var_id;
            model.sys_var_value = parm.Trim();
            DBHelper db = DALHelper.DbHelper;
            // An affected-row count of 0 means no row has this id, so the insert creates it. For
            // example, saving id " Port " with value " 8080 " writes sys_var_id "Port" and
            // sys_var_value "8080", whether as an update or an insert.
            if (db.ExecuteNonQuery(trans, CommandType.Text, "UPDATE t_sys_system SET sys_var_value = @sys_var_value WHERE sys_var_id = @sys_var_id",
                db.CreateParameter("@sys_var_value", model.sys_var_value), db.CreateParameter("@sys_var_id", model.sys_var_id)) == 0)
            {
                db.ExecuteNonQuery(trans, CommandType.Text, "INSERT INTO t_sys_system (sys_var_id, sys_var_name, sys_var_value) VALUES (@sys_var_id, @sys_var_name, @sys_var_value)",
                    db.CreateParameter("@sys_var_id", model.sys_var_id), db.CreateParameter("@sys_var_name", model.sys_var_name), db.CreateParameter("@sys_var_value", model.sys_var_value));
            }
        }

        /// <summary>
        /// 读取系统参数：无此行或值为 NULL 时返回默认值
        /// </summary>
        public static string GetSysParm(string varId, string defaultValue)
        {
            DBHelper db = DALHelper.DbHelper;
            object value = db.ExecuteScalar(CommandType.Text, "SELECT sys_var_value FROM t_sys_system WHERE sys_var_id = @sys_var_id",
                db.CreateParameter("@sys_var_id", varId.Trim()));
            // An empty string stored in the column is not treated as missing; it comes back as ""
            // rather than defaultValue.
            if (value == null || value == DBNull.Value)
            {
                return defaultValue;
            }
            return value.ToString();
        }


        #endregion

        /// <summary>
        /// Measures and cuts by bytes in Encoding.Default, so double-byte text counts two per
        /// character. Null, empty or a non-positive length gives "". A source whose byte count is
        /// below length comes back unchanged, while one exactly length bytes long goes through the
        /// copy below.
        /// </summary>
        public static string StringTruncate(string source, int length)
        {
            if (string.IsNullOrEmpty(source) || length <= 0)
            {
                return "";
            }
            if (Encoding.Default.GetByteCount(source) < length)
            {
                return source;
            }
            byte[] temp = new byte[length];
            Array.Copy(Encoding.Default.GetBytes(source), temp, length);
            // A last byte above 127 that is the first half of a double-byte character is zeroed
            // instead of being decoded as a broken character: the cut text is then no longer the
            // start of source. For example, with length 3 and a two-byte character at bytes 3 and
            // 4, byte 3 is dropped; the second half of a whole character stays.
            if (temp[length - 1] > 127 && !source.StartsWith(Encoding.Default.GetString(temp), StringComparison.Ordinal))
            {
                temp[length - 1] = 0;
            }
            return Encoding.Default.GetString(temp);
        }

        /// <summary>
        /// Returns the index-th field (counting from 1) of source split on split, where the text
        /// after the last separator is the final field; index 0, a negative index or one past the
        /// last field gives "". With "a,b,,c" and ",", the separators sit at 1, 3 and 4, so index 2
        /// gives "b" and index 3 gives "" for the empty field.
        /// </summary>
        public static string SubStr(string source, string split, int index)
        {
            // end holds the position of the previous separator, starting at -1 so that the first
            // field begins at position 0.
            int start = 0;
            int end = -1;
            int count = 0;
            while (true)
            {
                start = source.IndexOf(split, start);
                if (start < 0)
                {
                    break;
                }
                count++;
                if (index == count)
                {
                    if ((end + 1) == start)
                    {
                        return "";
                    }
                    return source.Substring((end + 1), start - (end + 1));
                }
                else
                {
                    end = start;
                    start++;
                }
            }
            // The loop counted every separator, so one more field remains after the last of them;
            // in the "a,b,,c" example count becomes 4 and index 4 returns "c".
            count++;

            if (index == count)
            {
                start = source.Length;
                if ((end + 1) == start)
                {
                    return "";
                }
                return source.Substring((end + 1), (start - (end + 1)));
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// The parse helpers here are lenient: TryParse leaves zero or false on any failure, so
        /// null, empty or malformed text yields 0 (or false) instead of an exception. Decimal, long
        /// and int text is read with the current culture's number format.
        /// </summary>
        public static decimal DecParse(string str)
        {
            decimal ret;
            ret = 0;
            decimal.TryParse(str, out ret);
            return ret;
        }
        public static long LongParse(string str)
        {
            long ret = 0;
            long.TryParse(str, out ret);
            return ret;
        }
        public static int IntParse(string str)
        {
            int ret = 0;
            int.TryParse(str, out ret);
            return ret;
        }
        /// <summary>
        /// Only "true" or "false" in any letter case, with surrounding whitespace allowed, parse;
        /// "1" or "yes" gives false.
        /// </summary>
        public static bool BoolParse(string str)
        {
            bool ret = false;
            bool.TryParse(str, out ret);
            return ret;
        }

        /// <summary>
        /// 通过产品名称获取产品编号
        /// </summary>
        public static int FindProductIndex(string productName)
        {
            // Counts DicProducts entries in enumeration order until a key equals productName
            // ignoring case; with keys A, B, C, the name "b" gives 1. When nothing matches, the
            // result equals DicProducts.Count.
            int indexProduct = 0;
            foreach (KeyValuePair<string, string[]> kvp in GlobalVar.DicProducts)
            {
                if (kvp.Key.Equals(productName, StringComparison.CurrentCultureIgnoreCase))
                {
                    break;
                }
                indexProduct++;
            }
            return indexProduct;
        }

        #region 执行SQL更新文件
        /// <summary>
        /// 执行Sql更新文件
        /// </summary>
        public static bool ExcuteSetUpSql()
        {
            // Runs every file listed in server_up.ini in list order and stops at the first one
            // that fails, showing its message and returning false; batches already run by earlier
            // files are not undone here. An empty or absent list returns true, and a listed name
            // with no file on disk also passes, because ExcuteSqlFile treats a missing file as
            // success.
            try
            {
                List<string> sqlFileList = GetIniSqlArray();    //获取上传sql文件信息
                if (sqlFileList.Count == 0)
                {
                    return true;
                }
                string errMsg = string.Empty;
                foreach (string fileName in sqlFileList)
                {
                    if (!ExcuteSqlFile(DALHelper.DbHelper, fileName, out  errMsg))
                    {
                        MessageBox.Show(errMsg, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                return true;              
            }
            catch(Exception err)
            {
                // Unexpected exceptions are shown with their source and stack trace, and the
                // method then returns false.
                MessageBox.Show(err.Message + "\r\n" + err.Source + "\r\n" + err.StackTrace, AppContext.AppTitle);
            }
            return false;
        }
        /// <summary>
        /// 获取Ini文件中sql文件信息
        /// </summary>
        public static List<string> GetIniSqlArray()
        {
            // Each line of server_up.ini, blank ones included, becomes one file name that
            // ExcuteSqlFile later resolves against the same product folder. A missing ini gives an
            // empty list; a read error is logged, and the lines read before it are returned.
            List<string> sqlFileList = new List<string>();
            try
            {
                string sqlFile = Application.StartupPath + "\\" + AppContext.CurrentProductName + "\\server_up.ini";
                if (File.Exists(sqlFile))
                {
                    StreamReader sr = new StreamReader(sqlFile, Encoding.Default);
                    String line = sr.ReadLine();
                    while (line != null)
                    {
                        sqlFileList.Add(line);
                        line = sr.ReadLine();
                    }
                    sr.Close();
                    sr.Dispose();
                }
            }
            catch (Exception err)
            {
                WriteLog("读取Sql目录文件失败：" + err.Message);
            }
            return sqlFileList;
        }
        /// <summary>
        /// 执行Sql文件
        /// 解决部分Sql更新文件不能成功的问题
        /// </summary>
        /// <param name="fileName">Sql文件名称</param>
        /// <param name="errMsg">错误信息</param>
        public static bool ExcuteSqlFile(DBHelper db, string fileName, out string errMsg)
        {
            errMsg = string.Empty;
            string sqlFile = Application.StartupPath + "\\" + AppContext.CurrentProductName + "\\" + fileName;
            StringBuilder sb = new StringBuilder();
            try
            {
                // A missing file is not an error: nothing runs and true is returned.
                if (File.Exists(sqlFile))
                {
                    using (StreamReader sr = new StreamReader(sqlFile, Encoding.Default))
                    {
                        String line = sr.ReadLine();
                        while (line != null)
                        {
                            // Every line is passed through AppContext.DESDecrypt before it is
                            // inspected, so the file on disk holds one encrypted line per script
                            // line.
                            line = AppContext.DESDecrypt(line);
                            // A decrypted line that is exactly GO after trimming, in any case,
                            // ends the current batch, which is then sent as its own command; GO is
                            // a script separator, not a SQL statement, so it is never sent to the
                            // server.
                            if (line.Trim().ToLower().Equals("go"))
                            {
                                db.ExecuteNonQuery(CommandType.Text, sb.ToString());
                                sb = new StringBuilder();
                            }
                            else if (!line.Trim().StartsWith("--"))
                            {
                                sb.Append("\n").Append(line);
                            }
                            line = sr.ReadLine();
                        }
                        // Text after the final GO is sent only when it is not blank.
                        if (!sb.ToString().Trim().Equals(""))
                        {
                            db.ExecuteNonQuery(CommandType.Text, sb.ToString());
                        }
                        sr.Close();
                        sr.Dispose();
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                // Any failure, including one inside a batch, stops the file, but earlier batches
                // have already been executed; the message is both logged and returned through
                // errMsg.
                errMsg = string.Format("执行Sql文件{0}错误：{1}", fileName, err.Message);
                WriteLog(errMsg);
            }
            return false;
        }
        #endregion

        #region
        /// <summary>
        /// Forces a full collection and runs pending finalizers. Then, on NT-based Windows, it
        /// calls SetProcessWorkingSetSize with -1 for both sizes, which asks the system to trim as
        /// many pages as it can from this process's working set.
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Gfunc.SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }
        #endregion

    }
}
