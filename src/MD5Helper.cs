/*
 * Computes MD5 digests of a file, a stream or part of a byte array, and returns each as 32
 * uppercase hexadecimal characters, two per digest byte.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace Server
{
    /// <summary>
    /// MD5加密解密类
    /// </summary>
    public static class MD5Helper
    {

        /// <summary>
        /// Opens the file read-only while still letting others read it; errors from opening or
        /// reading are rethrown to the caller.
        /// </summary>
        public static string CretaeMD5(string fileName)
        {
            string retValue = string.Empty;
            try
            {
                using (FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                    byte[] retVal = md5.ComputeHash(file);
                    retValue = ByteArrayToHexString(retVal);
                    file.Close();
                    file.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retValue;
        }

        /// <summary>
        /// Hashes from the stream's current position to its end and leaves the stream open for the
        /// caller.
        /// </summary>
        public static string CretaeMD5(Stream stream)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            byte[] retVal = md5.ComputeHash(stream);
            return ByteArrayToHexString(retVal);
        }

        /// <summary>
        /// Hashes only the count bytes that start at offset.
        /// </summary>
        public static string CretaeMD5(byte[] buffer, int offset, int count)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            byte[] retVal = md5.ComputeHash(buffer, offset, count);
            return ByteArrayToHexString(retVal);        
        }


        #region 私有方法

        private static string ByteArrayToHexString(byte[] values)
        {

            StringBuilder sb = new StringBuilder();
            foreach (byte bValue in values)
            {
                // X2 pads each byte to two uppercase digits, so 0x0A becomes "0A".
                sb.AppendFormat("{0:X2}", bValue);
            }
            return sb.ToString();
        }

        #endregion
    }
}
