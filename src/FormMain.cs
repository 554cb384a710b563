/*
 * Main window that opens the database when it loads and runs the setup SQL only if the connection
 * is up, showing the result in the status bar. It closes the connection when the window closes and
 * opens the printer sheet screen from the menu.
 */
using System;
using System.Windows.Forms;

namespace Server {
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FormMain : Form {
        public FormMain() {
            InitializeComponent();
            this.Text = Server.Common.AppContext.AppTitle;
        }

        /// <summary>
        /// 启动时连接数据库，连接成功后执行 SQL 更新文件
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e) {
            Gfunc.DbOpen();
            if (Gfunc.DbIsOpen()) {
                Gfunc.ExcuteSetUpSql();
                lblDbStatus.Text = "数据库已连接";
            } else {
                lblDbStatus.Text = "数据库未连接";
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e) {
            Gfunc.DbClose();
        }

        /// <summary>
        /// 打开打印机对照表
        /// </summary>
        private void menuSheetPrint_Click(object sender, EventArgs e) {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it.
            using (FrmSheetPrint frm = new FrmSheetPrint()) {
                frm.ShowDialog(this);
            }
        }
    }
}
