namespace PrinterUpload
{
    partial class DisplayTest
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cboModal = new System.Windows.Forms.ComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboCodepage = new System.Windows.Forms.ComboBox();
            this.cboCom = new System.Windows.Forms.ComboBox();
            this.bps1 = new System.Windows.Forms.ComboBox();
            this.cboUsb = new System.Windows.Forms.ComboBox();
            this.bps2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btRunTest = new System.Windows.Forms.Button();
            this.btLightAll = new System.Windows.Forms.Button();
            this.btLightLeftRow = new System.Windows.Forms.Button();
            this.btLightLeftCol = new System.Windows.Forms.Button();
            this.btLightRightRow = new System.Windows.Forms.Button();
            this.btLightRightCol = new System.Windows.Forms.Button();
            this.btShowCodepage = new System.Windows.Forms.Button();
            this.btExit = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.btRefresh = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(64, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Command Mode";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // cboModal
            // 
            this.cboModal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModal.FormattingEnabled = true;
            this.cboModal.Items.AddRange(new object[] {
            "EPSON",
            "Noritake",
            "Futaba",
            "PL-200",
            "PLC",
            "UTC标准",
            "UTC增强",
            "AEDEX",
            "ADM787",
            "DSP800",
            "CD5220",
            "EMAX",
            "LOGIC",
            "POS7300"});
            this.cboModal.Location = new System.Drawing.Point(140, 38);
            this.cboModal.Name = "cboModal";
            this.cboModal.Size = new System.Drawing.Size(147, 20);
            this.cboModal.TabIndex = 1;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(64, 66);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(54, 16);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Port1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(64, 92);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(66, 16);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.Text = "USB-Com";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(64, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "Codepage";
            // 
            // cboCodepage
            // 
            this.cboCodepage.FormattingEnabled = true;
            this.cboCodepage.Items.AddRange(new object[] {
            "PC437",
            "Katakana",
            "PC850",
            "PC860",
            "PC863",
            "PC865",
            "Slavoic",
            "Russia",
            "Gree",
            "WPC1252",
            "PC858"});
            this.cboCodepage.Location = new System.Drawing.Point(140, 116);
            this.cboCodepage.Name = "cboCodepage";
            this.cboCodepage.Size = new System.Drawing.Size(147, 20);
            this.cboCodepage.TabIndex = 5;
            // 
            // cboCom
            // 
            this.cboCom.FormattingEnabled = true;
            this.cboCom.Location = new System.Drawing.Point(140, 64);
            this.cboCom.Name = "cboCom";
            this.cboCom.Size = new System.Drawing.Size(78, 20);
            this.cboCom.TabIndex = 6;
            // 
            // bps1
            // 
            this.bps1.FormattingEnabled = true;
            this.bps1.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400"});
            this.bps1.Location = new System.Drawing.Point(224, 62);
            this.bps1.Name = "bps1";
            this.bps1.Size = new System.Drawing.Size(63, 20);
            this.bps1.TabIndex = 7;
            // 
            // cboUsb
            // 
            this.cboUsb.FormattingEnabled = true;
            this.cboUsb.Location = new System.Drawing.Point(140, 90);
            this.cboUsb.Name = "cboUsb";
            this.cboUsb.Size = new System.Drawing.Size(78, 20);
            this.cboUsb.TabIndex = 8;
            // 
            // bps2
            // 
            this.bps2.FormattingEnabled = true;
            this.bps2.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400"});
            this.bps2.Location = new System.Drawing.Point(224, 88);
            this.bps2.Name = "bps2";
            this.bps2.Size = new System.Drawing.Size(63, 20);
            this.bps2.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(293, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "BPS";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(293, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "BPS";
            // 
            // btRunTest
            // 
            this.btRunTest.Location = new System.Drawing.Point(54, 182);
            this.btRunTest.Name = "btRunTest";
            this.btRunTest.Size = new System.Drawing.Size(75, 23);
            this.btRunTest.TabIndex = 12;
            this.btRunTest.Text = "Test";
            this.btRunTest.UseVisualStyleBackColor = true;
            this.btRunTest.Click += new System.EventHandler(this.btRunTest_Click);
            // 
            // btLightAll
            // 
            this.btLightAll.Location = new System.Drawing.Point(12, 20);
            this.btLightAll.Name = "btLightAll";
            this.btLightAll.Size = new System.Drawing.Size(101, 25);
            this.btLightAll.TabIndex = 13;
            this.btLightAll.Text = "All On";
            this.btLightAll.UseVisualStyleBackColor = true;
            this.btLightAll.Click += new System.EventHandler(this.btLightAll_Click);
            // 
            // btLightLeftRow
            // 
            this.btLightLeftRow.Location = new System.Drawing.Point(363, 90);
            this.btLightLeftRow.Name = "btLightLeftRow";
            this.btLightLeftRow.Size = new System.Drawing.Size(99, 25);
            this.btLightLeftRow.TabIndex = 14;
            this.btLightLeftRow.Text = "Odd Row On";
            this.btLightLeftRow.UseVisualStyleBackColor = true;
            this.btLightLeftRow.Click += new System.EventHandler(this.btLightLeftRow_Click);
            // 
            // btLightLeftCol
            // 
            this.btLightLeftCol.Location = new System.Drawing.Point(363, 59);
            this.btLightLeftCol.Name = "btLightLeftCol";
            this.btLightLeftCol.Size = new System.Drawing.Size(99, 25);
            this.btLightLeftCol.TabIndex = 15;
            this.btLightLeftCol.Text = "Odd Col On";
            this.btLightLeftCol.UseVisualStyleBackColor = true;
            this.btLightLeftCol.Click += new System.EventHandler(this.btLightLeftCol_Click);
            // 
            // btLightRightRow
            // 
            this.btLightRightRow.Location = new System.Drawing.Point(363, 151);
            this.btLightRightRow.Name = "btLightRightRow";
            this.btLightRightRow.Size = new System.Drawing.Size(99, 25);
            this.btLightRightRow.TabIndex = 16;
            this.btLightRightRow.Text = "Even Row On";
            this.btLightRightRow.UseVisualStyleBackColor = true;
            this.btLightRightRow.Click += new System.EventHandler(this.btLightRightRow_Click);
            // 
            // btLightRightCol
            // 
            this.btLightRightCol.Location = new System.Drawing.Point(363, 120);
            this.btLightRightCol.Name = "btLightRightCol";
            this.btLightRightCol.Size = new System.Drawing.Size(99, 25);
            this.btLightRightCol.TabIndex = 17;
            this.btLightRightCol.Text = "Even Col On";
            this.btLightRightCol.UseVisualStyleBackColor = true;
            this.btLightRightCol.Click += new System.EventHandler(this.btLightRightCol_Click);
            // 
            // btShowCodepage
            // 
            this.btShowCodepage.Location = new System.Drawing.Point(363, 182);
            this.btShowCodepage.Name = "btShowCodepage";
            this.btShowCodepage.Size = new System.Drawing.Size(99, 23);
            this.btShowCodepage.TabIndex = 18;
            this.btShowCodepage.Text = "Show Codepage";
            this.btShowCodepage.UseVisualStyleBackColor = true;
            this.btShowCodepage.Click += new System.EventHandler(this.btShowCodepage_Click);
            // 
            // btExit
            // 
            this.btExit.Location = new System.Drawing.Point(241, 182);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(75, 23);
            this.btExit.TabIndex = 19;
            this.btExit.Text = "Exit";
            this.btExit.UseVisualStyleBackColor = true;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(54, 263);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 21;
            this.button1.Text = "运行指令";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "0C",
            "0E",
            "1F 55",
            "1B 49",
            "1B 20 00"});
            this.comboBox1.Location = new System.Drawing.Point(140, 263);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(53, 20);
            this.comboBox1.TabIndex = 22;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(224, 265);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(42, 16);
            this.checkBox3.TabIndex = 23;
            this.checkBox3.Text = "Hex";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btLightAll);
            this.groupBox1.Location = new System.Drawing.Point(349, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(128, 208);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Option";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(276, 258);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 25;
            this.button2.Text = "测试字符集";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btRefresh
            // 
            this.btRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btRefresh.Location = new System.Drawing.Point(140, 182);
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.Size = new System.Drawing.Size(78, 23);
            this.btRefresh.TabIndex = 26;
            this.btRefresh.Text = "Fresh USB";
            this.btRefresh.UseVisualStyleBackColor = true;
            this.btRefresh.Click += new System.EventHandler(this.btRefresh_Click);
            // 
            // DisplayTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 225);
            this.Controls.Add(this.btRefresh);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.checkBox3);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.btShowCodepage);
            this.Controls.Add(this.btLightRightCol);
            this.Controls.Add(this.btLightRightRow);
            this.Controls.Add(this.btLightLeftCol);
            this.Controls.Add(this.btLightLeftRow);
            this.Controls.Add(this.btRunTest);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.bps2);
            this.Controls.Add(this.cboUsb);
            this.Controls.Add(this.bps1);
            this.Controls.Add(this.cboCom);
            this.Controls.Add(this.cboCodepage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.cboModal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DisplayTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MIROVIA-VFD2300 Test　V1.1";
            this.Load += new System.EventHandler(this.DisplayTest_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DisplayTest_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboModal;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboCodepage;
        private System.Windows.Forms.ComboBox cboCom;
        private System.Windows.Forms.ComboBox bps1;
        private System.Windows.Forms.ComboBox cboUsb;
        private System.Windows.Forms.ComboBox bps2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btRunTest;
        private System.Windows.Forms.Button btLightAll;
        private System.Windows.Forms.Button btLightLeftRow;
        private System.Windows.Forms.Button btLightLeftCol;
        private System.Windows.Forms.Button btLightRightRow;
        private System.Windows.Forms.Button btLightRightCol;
        private System.Windows.Forms.Button btShowCodepage;
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btRefresh;
    }
}
