/*
 * UI tests for the printer sheet screen and the local printer list, plus a trace of the INI
 * helper. Each test starts and ends with no SetPrint.ini in the startup folder, the file the
 * screen takes its saved printers from, so saved values never carry over between tests. OpenScreen
 * shows the form, reads its grid by reflection and closes it with Cancel.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Server.Common;
using Xunit;

namespace Server.Tests
{
    public class SheetPrintTests : IDisposable
    {
        private readonly string iniFile = Path.Combine(Application.StartupPath, "SetPrint.ini");

        public SheetPrintTests()
        {
            File.Delete(iniFile);
        }

        public void Dispose()
        {
            File.Delete(iniFile);
        }

        /// <summary>
        /// Opens the screen and returns each row's printer cell and the choices its box offers.
        /// </summary>
        private static string[][] OpenScreen(out string[] choices)
        {
            using (FrmSheetPrint frm = new FrmSheetPrint())
            {
                frm.Show();
                DataGridView dgv = StartTests.Field<DataGridView>(frm, "dgvSheetPrint");
                // The choices come from the first row's combo cell, whose items are DataRowViews
                // with a printer_name column.
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgv.Rows[0].Cells["printer_name"];
                choices = cell.Items.Cast<DataRowView>().Select(r => r["printer_name"].ToString()).ToArray();
                string[][] rows = dgv.Rows.Cast<DataGridViewRow>()
                    .Select(r => new string[] { SIString.TryStr(r.Cells["col_id"].Value), SIString.TryStr(r.Cells["printer_name"].Value) }).ToArray();
                StartTests.Field<Button>(frm, "btnCancel").PerformClick();
                Assert.False(frm.Visible);
                return rows;
            }
        }

        [Fact]
        public void ScreenShowsTheSavedPrinterOfEachSheetAndOffersTheMachinesPrinters()
        {
            SIIniFile.SetLocalSysParam("LocalSetPrinter", "01", LocalPrinter.DefaultPrinter, iniFile);
            SIIniFile.SetLocalSysParam("LocalSetPrinter", "03", "默认打印机", iniFile);
            string[] choices;
            string[][] rows = OpenScreen(out choices);

            // The grid always lists sheets 01 to 07, and only 01 shows its saved printer. Every
            // other row shows '默认打印机', whether it was saved with that value or not saved at all.
            Assert.Equal(new string[] { "01", "02", "03", "04", "05", "06", "07" }, rows.Select(r => r[0]));
            Assert.Equal(LocalPrinter.DefaultPrinter, rows[0][1]);
            Assert.All(rows.Skip(1), r => Assert.Equal("默认打印机", r[1]));
            // The choices are '默认打印机' followed by the machine's printers in GetLocalPrinters
            // order.
            Assert.Equal(new string[] { "默认打印机" }.Concat(LocalPrinter.GetLocalPrinters()), choices);
        }

        [Fact]
        public void WithoutTheFileThePrinterCellsStayEmpty()
        {
            string[] choices;
            // Without the file, no row falls back to '默认打印机', and every printer cell is empty.
            Assert.All(OpenScreen(out choices), r => Assert.Equal("", r[1]));
        }

        [Fact]
        public void LocalPrintersListTheDefaultFirstAndNoneTwice()
        {
            string[] printers = LocalPrinter.GetLocalPrinters().ToArray();
            // The machine's default printer comes first, so this test needs a default printer to
            // be set.
            Assert.Equal(new PrinterSettings().PrinterName, printers[0]);
            Assert.NotEqual("", printers[0]);
            Assert.Equal(printers.Distinct(), printers);
            // No printer is listed twice, and the set matches InstalledPrinters. Both are sorted
            // before comparing because the default is moved to the front.
            Assert.Equal(PrinterSettings.InstalledPrinters.Cast<string>().OrderBy(p => p), printers.OrderBy(p => p));
        }

        [Fact]
        public void IniFileGivesTheDefaultWhenMissingAndReplacesOnlyTheKeysValue()
        {
            Assert.Equal("d", SIIniFile.GetLocalSysParam("S", "k", "d", iniFile));
            SIIniFile.SetLocalSysParam("S", "a", "1", iniFile);
            SIIniFile.SetLocalSysParam("T", "k", "2", iniFile);
            SIIniFile.SetLocalSysParam("S", "k", "3", iniFile);
            Assert.Equal("d", SIIniFile.GetLocalSysParam("U", "k", "d", iniFile));
            Assert.Equal("d", SIIniFile.GetLocalSysParam("S", "b", "d", iniFile));

            SIIniFile.SetLocalSysParam("S", "k", "4", iniFile);
            Assert.Equal("1", SIIniFile.GetLocalSysParam("S", "a", "d", iniFile));
            Assert.Equal("4", SIIniFile.GetLocalSysParam("S", "k", "d", iniFile));
            Assert.Equal("2", SIIniFile.GetLocalSysParam("T", "k", "d", iniFile));
            // Trace: S/a=1 creates [S] with a=1, and T/k=2 appends [T] with k=2. S/k=3 goes in
            // after a=1, and S/k=4 replaces k=3 in place, leaving T's k untouched.
            Assert.Equal(new string[] { "[S]", "a=1", "k=4", "[T]", "k=2" }, File.ReadAllLines(iniFile));
        }
    }
}
