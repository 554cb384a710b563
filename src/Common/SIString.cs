using System;

namespace Server.Common
{
    /// <summary>
    /// 字符串辅助类
    /// </summary>
    public class SIString
    {
        /// <summary>
        /// 转为字符串：null 或 DBNull 返回空串
        /// </summary>
        public static string TryStr(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return "";
            }
            return obj.ToString();
        }
    }
}
