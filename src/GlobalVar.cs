/*
 * Static state shared across the server: DicProducts, the product table that
 * Gfunc.FindProductIndex searches by name in enumeration order, and a connection string holder
 * that starts empty.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;

namespace Server
{
    /// <summary>
    /// Global Veriable
    /// </summary>
    public class GlobalVar
    {
        public GlobalVar()
        { }
        /// <summary>
        /// Key:Name, Value:ProductOrder;ProductType[date|time|float|str];
        /// </summary>
        public static Dictionary<string, string[]> DicProducts = new Dictionary<string, string[]>();

        public static string CurrentConnectStr = "";
    }
}
