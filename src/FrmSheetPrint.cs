/*
 * Lets the user pick a printer for each of seven fixed document types and keeps those choices in
 * an ini file in the application's startup folder. On load, the form builds the document rows in
 * code and offers "默认打印机" plus the local printers as choices. If the ini file exists, it then
 * fills each row from that file. Save writes every row back under section "LocalSetPrinter", keyed
 * by the row's code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Server.Common;

namespace Server {
    /// <summary>
    /// 打印机对照表
    /// </summary>
    public partial class FrmSheetPrint : Form {
        public FrmSheetPrint() {
            InitializeComponent();
        }

        /// <summary>
        /// Rows carry codes "01" to "07" with an empty printer cell. Any exception is shown in a
        /// message box, and the grid keeps whatever was loaded before the failure.
        /// </summary>
        private void FrmSheetPrint_Load(object sender, EventArgs e) {
            try {
                DataTable dt = new DataTable();
                dt.Columns.Add("col_id");
                dt.Columns.Add("sheet_name");
                dt.Columns.Add("printer_name");
                dt.Rows.Add(new object[] { "01", "批发销售单" });
                dt.Rows.Add(new object[] { "02", "配送出库单" });
                dt.Rows.Add(new object[] { "03", "采购订单" });
                dt.Rows.Add(new object[] { "04", "采购收货单" });
                dt.Rows.Add(new object[] { "05", "采购退货单" });
                dt.Rows.Add(new object[] { "06", "要货单" });
                dt.Rows.Add(new object[] { "07", "批发退货单" });
                // 打印机列表
                DataTable dtPrint = new DataTable();
                // The combo's ValueMember and DisplayMember both use this one column, so a cell
                // holds the printer name text itself.
                dtPrint.Columns.Add("printer_name");
                // This entry comes first and is the same text used as the fallback when reading
                // and saving.
                dtPrint.Rows.Add(new object[] { "默认打印机" });
                foreach (string printerName in LocalPrinter.GetLocalPrinters()) {
                    dtPrint.Rows.Add(new object[] { printerName });
                }
                var setupColumn = dgvSheetPrint.Columns["printer_name"] as DataGridViewComboBoxColumn;
                if (setupColumn != null) {
                    setupColumn.DataPropertyName = "printer_name";
                    setupColumn.ValueMember = "printer_name";
                    setupColumn.DisplayMember = "printer_name";
                    setupColumn.DataSource = dtPrint;
                }
                // Rows are bound after the printer list is set, so that each row's cell takes the
                // list: Mono gives a column's DataSource only to cells made afterwards.
                dgvSheetPrint.DataSource = dt;

                // 执行阅读配置文件
                if (System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, _setPrintIni))) {
                    // Row "03" reads key "03"; a missing key gives "默认打印机". Without the file,
                    // printer cells stay empty.
                    foreach (DataGridViewRow dr in dgvSheetPrint.Rows) {
                        dr.Cells["printer_name"].Value = SIString.TryStr(SIIniFile.GetLocalSysParam("LocalSetPrinter", SIString.TryStr(dr.Cells["col_id"].Value), "默认打印机", System.Windows.Forms.Application.StartupPath + "\\" + _setPrintIni));
                    }
                }
                dgvSheetPrint.Refresh();
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 存储 对照表
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            // One key per grid row; an empty cell is saved as "默认打印机", so every saved row has a
            // printer name.
            try {
                string setPrintCfgFilePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, _setPrintIni);
                foreach (DataGridViewRow dr in dgvSheetPrint.Rows) {
                    SIIniFile.SetLocalSysParam("LocalSetPrinter", SIString.TryStr(dr.Cells["col_id"].Value), string.IsNullOrEmpty(SIString.TryStr(dr.Cells["printer_name"].Value)) ? "默认打印机" : SIString.TryStr(dr.Cells["printer_name"].Value), System.Windows.Forms.Application.StartupPath + "\\" + _setPrintIni);
                }
                MessageBox.Show("保存成功！");
            } catch (Exception ex) {
                MessageBox.Show("保存失败，请联系管理员处理！\n\r" + ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Closes without writing, so unsaved grid edits are lost.
            this.Close();
        }

        /// <summary>
        /// Load and save both resolve this name under the application startup folder.
        /// </summary>
        private static string _setPrintIni = "SetPrint.ini";//打印机对照表文件名
    }
}
