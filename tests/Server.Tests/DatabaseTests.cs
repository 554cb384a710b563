/*
 * Integration tests for the system parameter table and the encrypted upgrade SQL files, run
 * against the database named in the configuration. Each test first opens the shared connection and
 * removes rows whose ids start with test_. Afterwards it closes the connection and deletes the
 * product folder that upgrade files are written to, so no test sees another's data.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Server.DAL;
using Xunit;
using AppContext = Server.Common.AppContext;

namespace Server.Tests
{
    public class DatabaseTests : IDisposable
    {
        private readonly string productFolder = Path.Combine(Application.StartupPath, AppContext.CurrentProductName);

        public DatabaseTests()
        {
            Gfunc.DbOpen();
            DALHelper.DbHelper.ExecuteNonQuery(CommandType.Text, "DELETE FROM t_sys_system WHERE sys_var_id LIKE 'test_%'");
        }

        public void Dispose()
        {
            Gfunc.DbClose();
            if (Directory.Exists(productFolder))
            {
                Directory.Delete(productFolder, true);
            }
        }

        /// <summary>
        /// Writes an upgrade file in the product folder, each line encrypted as AppContext.DESDecrypt reads it.
        /// </summary>
        private void WriteSqlFile(string fileName, params string[] lines)
        {
            Directory.CreateDirectory(productFolder);
            // The DES key and IV come from private static fields of AppContext by reflection, so
            // the test encrypts with whatever the program decrypts with.
            FieldInfo key = typeof(AppContext).GetField("desKey", BindingFlags.NonPublic | BindingFlags.Static);
            FieldInfo iv = typeof(AppContext).GetField("desIV", BindingFlags.NonPublic | BindingFlags.Static);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (StreamWriter sw = new StreamWriter(Path.Combine(productFolder, fileName)))
            {
                foreach (string line in lines)
                {
                    byte[] plain = Encoding.UTF8.GetBytes(line);
                    // A new encryptor per line makes each Base64 line its own ciphertext starting
                    // from the IV, holding one line of SQL.
                    using (ICryptoTransform encryptor = des.CreateEncryptor((byte[])key.GetValue(null), (byte[])iv.GetValue(null)))
                    {
                        sw.WriteLine(Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length)));
                    }
                }
            }
        }

        [Fact]
        public void SystemParametersAreStoredUpdatedAndReadBack()
        {
            // Trace: with no row the default comes back. Setting ' test_a ' to ' 1 ' reads back as
            // '1' under the trimmed id. Setting it again updates that row, which the count of
            // exactly one row with id and name both test_a confirms.
            Assert.Equal("none", Gfunc.GetSysParm("test_a", "none"));
            Gfunc.SetSysParm(" test_a ", " 1 ");
            Assert.Equal("1", Gfunc.GetSysParm("test_a", "none"));
            Gfunc.SetSysParm("test_a", "2");
            Assert.Equal("2", Gfunc.GetSysParm("test_a", "none"));
            Assert.Equal(1L, Convert.ToInt64(DALHelper.DbHelper.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM t_sys_system WHERE sys_var_id = 'test_a' AND sys_var_name = 'test_a'")));

            // A row whose value is left NULL also reads back as the default.
            DALHelper.DbHelper.ExecuteNonQuery(CommandType.Text, "INSERT INTO t_sys_system (sys_var_id) VALUES ('test_null')");
            Assert.Equal("none", Gfunc.GetSysParm("test_null", "none"));
        }

        [Fact]
        public void SystemParameterSetInsideATransactionIsUndoneByItsRollback()
        {
            // A second connection from the same configuration entry holds the transaction, apart
            // from the helper's connection.
            ConnectionStringSettings entry = ConfigurationManager.ConnectionStrings[AppContext.ConnectName];
            using (DbConnection conn = DbProviderFactories.GetFactory(entry.ProviderName).CreateConnection())
            {
                conn.ConnectionString = entry.ConnectionString;
                conn.Open();
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    Gfunc.SetSysParm(trans, "test_t", "1");
                    Gfunc.SetSysParm(trans, "test_t", "2");
                    using (DbCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        cmd.CommandText = "SELECT sys_var_value FROM t_sys_system WHERE sys_var_id = 'test_t'";
                        // Read through the transaction, the later set has replaced the earlier
                        // one.
                        Assert.Equal("2", cmd.ExecuteScalar());
                    }
                    trans.Rollback();
                }
            }
            // Checked through the helper's connection after the rollback, the row is gone.
            Assert.Equal("none", Gfunc.GetSysParm("test_t", "none"));
        }

        [Fact]
        public void UpgradeFilesListedInTheIniRunEveryBatch()
        {
            // The GO line splits the file into two batches. The UPDATE can only give '2' if the
            // second batch runs after the first has inserted the row.
            WriteSqlFile("up1.sql",
                "INSERT INTO t_sys_system (sys_var_id, sys_var_value)",
                "VALUES ('test_up', '1')",
                "GO",
                "-- 第二批",
                "UPDATE t_sys_system SET sys_var_value = '2' WHERE sys_var_id = 'test_up'");
            // The ini lists upgrade file names one per line, unencrypted, in the same product
            // folder.
            File.WriteAllLines(Path.Combine(productFolder, "server_up.ini"), new string[] { "up1.sql" });

            // ExcuteSetUpSql runs each listed file so; its failure path shows a message box.
            string errMsg;
            foreach (string fileName in Gfunc.GetIniSqlArray())
            {
                Assert.True(Gfunc.ExcuteSqlFile(DALHelper.DbHelper, fileName, out errMsg));
            }
            Assert.Equal("2", Gfunc.GetSysParm("test_up", "none"));
        }

        [Fact]
        public void AFailingUpgradeFileReturnsItsErrorAndAMissingOneSucceeds()
        {
            // A lowercase go also separates batches, and the second batch fails on a table that
            // does not exist.
            WriteSqlFile("bad.sql", "INSERT INTO t_sys_system (sys_var_id) VALUES ('test_bad')", "go", "SELECT * FROM no_such_table");
            string errMsg;
            Assert.False(Gfunc.ExcuteSqlFile(DALHelper.DbHelper, "bad.sql", out errMsg));
            Assert.Contains("bad.sql", errMsg);
            Assert.Contains("no_such_table", errMsg);

            // A file that is not there counts as success with an empty message.
            Assert.True(Gfunc.ExcuteSqlFile(DALHelper.DbHelper, "missing.sql", out errMsg));
            Assert.Equal("", errMsg);
        }
    }
}
