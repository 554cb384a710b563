/*
 * Wraps one database connection whose provider factory is looked up from the configured connection
 * entry's provider name on every Open, while the connection string comes from the caller. Each
 * call builds its command with CreateCommand, on this connection or on a given transaction's own
 * connection, and disposes it afterwards.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace Server.Service
{
    /// <summary>
    /// 数据库访问类：一个连接，由 App.config 连接项所指的数据提供程序创建
    /// </summary>
    public class DBHelper
    {
        private DbProviderFactory factory;
        private DbConnection connection;

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public void Open(string connectStr)
        {
            // Reopening first closes and disposes any earlier connection, so at most one
            // connection is held.
            Close();
            // factory is set only here, so CreateParameter needs an earlier Open.
            factory = DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings[Server.Common.AppContext.ConnectName].ProviderName);
            connection = factory.CreateConnection();
            connection.ConnectionString = connectStr;
            connection.Open();
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        public void Close()
        {
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
                // Clearing the field lets a second Close do nothing and makes IsOpen return false.
                connection = null;
            }
        }

        /// <summary>
        /// 数据库是否已连接
        /// </summary>
        public bool IsOpen()
        {
            return connection != null && connection.State == ConnectionState.Open;
        }

        /// <summary>
        /// 执行 SQL 语句，返回影响行数
        /// </summary>
        public int ExecuteNonQuery(CommandType cmdType, string cmdText)
        {
            return ExecuteNonQuery(null, cmdType, cmdText);
        }

        /// <summary>
        /// 带参数执行 SQL 语句，trans 不为 null 时在该事务内执行
        /// </summary>
        public int ExecuteNonQuery(DbTransaction trans, CommandType cmdType, string cmdText, params DbParameter[] parms)
        {
            using (DbCommand cmd = CreateCommand(trans, cmdType, cmdText, parms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 带参数执行查询，返回第一行第一列
        /// </summary>
        public object ExecuteScalar(CommandType cmdType, string cmdText, params DbParameter[] parms)
        {
            using (DbCommand cmd = CreateCommand(null, cmdType, cmdText, parms))
            {
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 创建参数
        /// </summary>
        public DbParameter CreateParameter(string name, object value)
        {
            DbParameter parm = factory.CreateParameter();
            parm.ParameterName = name;
            // A null value is stored as DBNull.Value, which ADO.NET providers read as SQL NULL.
            parm.Value = value ?? DBNull.Value;
            return parm;
        }

        private DbCommand CreateCommand(DbTransaction trans, CommandType cmdType, string cmdText, DbParameter[] parms)
        {
            // With a transaction, the command runs on trans.Connection, which need not be this
            // helper's connection.
            DbCommand cmd = (trans != null ? trans.Connection : connection).CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = cmdType;
            cmd.CommandText = cmdText;
            // The overloads without parameters pass an empty array here, so nothing is added.
            cmd.Parameters.AddRange(parms);
            return cmd;
        }
    }
}
