namespace Server {
    partial class FrmSheetPrint {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.dgvSheetPrint = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.col_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sheet_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printer_name = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSheetPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSheetPrint
            // 
            this.dgvSheetPrint.AllowUserToAddRows = false;
            this.dgvSheetPrint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSheetPrint.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_id,
            this.sheet_name,
            this.printer_name});
            this.dgvSheetPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvSheetPrint.Location = new System.Drawing.Point(0, 0);
            this.dgvSheetPrint.Name = "dgvSheetPrint";
            this.dgvSheetPrint.Size = new System.Drawing.Size(586, 353);
            this.dgvSheetPrint.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new System.Drawing.Point(401, 362);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(83, 38);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(496, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 38);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // col_id
            // 
            this.col_id.DataPropertyName = "col_id";
            this.col_id.HeaderText = "打印编号";
            this.col_id.Name = "col_id";
            this.col_id.ReadOnly = true;
            // 
            // sheet_name
            // 
            this.sheet_name.DataPropertyName = "sheet_name";
            this.sheet_name.FillWeight = 200F;
            this.sheet_name.HeaderText = "单据名称";
            this.sheet_name.Name = "sheet_name";
            this.sheet_name.ReadOnly = true;
            this.sheet_name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sheet_name.Width = 200;
            // 
            // printer_name
            // 
            this.printer_name.DataPropertyName = "printer_name";
            this.printer_name.FillWeight = 200F;
            this.printer_name.HeaderText = "打印机名称";
            this.printer_name.Name = "printer_name";
            this.printer_name.Width = 240;
            // 
            // FrmSheetPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 408);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvSheetPrint);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSheetPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印机对照表";
            this.Load += new System.EventHandler(this.FrmSheetPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSheetPrint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvSheetPrint;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_name;
        private System.Windows.Forms.DataGridViewComboBoxColumn printer_name;
    }
}
