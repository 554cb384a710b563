/*
 * Lists the printers on this machine with the default printer first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using Server.Service;

namespace Server
{
    public class LocalPrinter
    {
        /// <summary>
        /// A new PrintDocument targets the system default printer, so its printer name serves as
        /// the default.
        /// </summary>
        private static PrintDocument fPrintDocument = new PrintDocument();

        public static string DefaultPrinter
        {
            get
            {
                return fPrintDocument.PrinterSettings.PrinterName;
            }
        }
        public static List<string> GetLocalPrinters()
        {
            List<string> printList = new List<string>();

            // The default printer is added first. The Contains check then skips it during the
            // loop, so it appears once.
            printList.Add(DefaultPrinter);
            foreach (string printName in PrinterSettings.InstalledPrinters)
            {
                if (!printList.Contains(printName))
                {
                    printList.Add(printName);
                }
            }

            return printList;
        }
    }
}
