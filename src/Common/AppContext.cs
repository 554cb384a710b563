using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace Server.Common
{
    /// <summary>
    /// 程序上下文：标题、产品目录、数据库连接及升级文件解密
    /// </summary>
    public class AppContext
    {
        /// <summary>
        /// App.config 中数据库连接项的名称
        /// </summary>
        public const string ConnectName = "Server";

        /// <summary>
        /// 升级 SQL 文件逐行加密所用的 DES 密钥与向量（本项目自有常量）
        /// </summary>
        private static readonly byte[] desKey = Encoding.ASCII.GetBytes("SrvUpSql");
        private static readonly byte[] desIV = Encoding.ASCII.GetBytes("SqlUpIv8");

        /// <summary>
        /// 程序标题
        /// </summary>
        public static string AppTitle
        {
            get { return "打印接口服务"; }
        }

        /// <summary>
        /// 当前产品名称，即程序目录下存放 server_up.ini 的文件夹
        /// </summary>
        public static string CurrentProductName
        {
            get { return ConfigurationManager.AppSettings["CurrentProductName"]; }
        }

        /// <summary>
        /// 获取数据库连接串
        /// </summary>
        public static string GetConnectString()
        {
            return ConfigurationManager.ConnectionStrings[ConnectName].ConnectionString;
        }

        /// <summary>
        /// 解密升级 SQL 文件的一行：Base64 编码的 DES-CBC 密文，明文为 UTF-8
        /// </summary>
        public static string DESDecrypt(string encryptedText)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (ICryptoTransform decryptor = des.CreateDecryptor(desKey, desIV))
            {
                byte[] cipher = Convert.FromBase64String(encryptedText);
                byte[] plain = decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
