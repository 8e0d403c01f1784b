/*
 * Drives a serial-port test of a character display. The form lists the serial ports, lets the user
 * pick a command mode, a code page and baud rates, and sends byte sequences and text through
 * PortComm. The Test button copies the control values into fields with SetTempValues. A worker
 * thread then runs RunTest, which uses TestThread and TimeTest on the shared port field and
 * returns to the UI thread through Invoke to call Complete. The other buttons each open a fresh
 * port on the UI thread via NewPortComm and send one command. Settings are saved to a Display
 * section of an INI file when the form closes and are read back on Load.
 */
using System;
using System.Data;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;

namespace PrinterUpload
{
    public partial class DisplayTest : Form
    {

        /// <summary>
        /// Worker thread running threadTest; a second click on the Test button aborts it.
        /// </summary>
        Thread td;
        /// <summary>
        /// Port shared by TestThread, RunTest, TimeTest and Complete, and any of them may close it.
        /// TestThread closes any previous instance before replacing it.
        /// </summary>
        PortComm port;
        /// <summary>
        /// Code page bytes copied by SetTempValues from column 2 (Command) of the selected row, so
        /// the worker never reads the combo box.
        /// </summary>
        byte[] codeString;
        /// <summary>
        /// Bytes from the ClearCommand column of the selected mode row; TestThread sends them
        /// first.
        /// </summary>
        byte[] modalClearCmd;
        /// <summary>
        /// True from PrepareData until Complete. It switches the Test button between start and
        /// stop, and it makes FormClosing cancel.
        /// </summary>
        bool IsInThread = false;
        /// <summary>
        /// Copies of the checkboxes, port names and baud rates, taken on the UI thread before the
        /// worker starts; RunTest and TestThread read only these.
        /// </summary>
        bool useCom = false;
        bool useUSB = false;
        string comName = "";
        string usbName = "";
        int baudRate1 = 0;
        int baudRate2 = 0;
        /// <summary>
        /// Text column of the selected code page row, such as seven spaces followed by the page
        /// label, which the worker sends as-is.
        /// </summary>
        string codePage = "";
        string modalString = "";

        /// <summary>
        /// Binds both tables before selecting items, because SelectedIndex needs the bound rows.
        /// Index 2 of each baud list is 9600.
        /// </summary>
        public DisplayTest()
        {
            InitializeComponent();
            cboModal.DataSource = ModalCommand();
            cboModal.DisplayMember = "Mode";
            cboModal.ValueMember = "Text";
            cboModal.SelectedIndex = 0;
            bps1.SelectedIndex = 2;
            bps2.SelectedIndex = 2;

            // A port name can land in both lists. COM5 passes IsCom (5 < 8) and IsUsb (5 > 2),
            // while COM1 goes only to the COM list and COM9 only to the USB list.
            string[] ports = PortComm.GetPortNames();
            if (ports.Length > 0)
            {
                foreach (string port in ports)
                {
                    if (IsCom(port))
                        cboCom.Items.Add(port);
                    if (IsUsb(port))
                        cboUsb.Items.Add(port);
                    
                }
                if (cboCom.Items.Count > 0)
                    cboCom.SelectedIndex = 0;
                // The USB list selects its last entry, and with no entries the USB checkbox is
                // cleared. If no ports were found at all, this branch never runs and the checkbox
                // keeps its designer state of checked.
                if (cboUsb.Items.Count > 0)
                    cboUsb.SelectedIndex = cboUsb.Items.Count - 1;
                else
                    checkBox2.Checked = false;
            }
            // Bound after the port scan. The list shows the Index column, and SelectedValue
            // returns the padded Text column.
            cboCodepage.DataSource = PageCode();
            cboCodepage.DisplayMember = "Index";
            cboCodepage.ValueMember = "Text";

        }

        /// <summary>
        /// Strips the trailing digits to find where the number starts. For "COM12", TrimEnd leaves
        /// "COM" (length 3) and Substring(3) gives "12", so 12 &gt; 2 returns true. A name with no
        /// trailing digits passes an empty string to Convert.ToInt16, which throws.
        /// </summary>
        bool IsUsb(string port)
        {
            string s = port.Substring(port.TrimEnd("0123456789".ToCharArray()).Length);
            return Convert.ToInt16(s) > 2;
        }

        /// <summary>
        /// Uses the same suffix parse as IsUsb, with a bound of below 8.
        /// </summary>
        bool IsCom(string port)
        {
            string s = port.Substring(port.TrimEnd("0123456789".ToCharArray()).Length);
            return Convert.ToInt16(s) < 8;
        }


        private void btExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the code page table. Index is shown in the combo box, Text is the label padded
        /// with seven spaces that is sent to the display, and Command holds 23 bytes: a three-byte
        /// prefix followed by twenty character codes to show.
        /// </summary>
        DataTable PageCode()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Index");
            dt.Columns.Add("Text");
            dt.Columns.Add("Command", typeof(byte[]));
            AddRow(dt, "Page 0 PC437", "       Page 0", new byte[] { 0x1b, 0x74, 0x00, 0x8c, 0x98, 0x9d, 0x9f, 0x9e, 0xa9, 0xc0, 0xc1, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xcb, 0xcc, 0xcd });
            AddRow(dt, "Page 1 Katakana", "       Page 1", new byte[] { 0x1b, 0x74, 0x01, 0xf0, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa, 0xfb, 0xfc, 0xfd, 0xfe, 0x90, 0x91, 0x92, 0x93, 0x94 });
            AddRow(dt, "Page 2 PC850", "       Page 2", new byte[] { 0x1b, 0x74, 0x02, 0xf0, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa, 0xfb, 0xfc, 0xfd, 0xfe, 0xd0, 0xd1, 0xd2, 0xd3, 0xd4 });
            AddRow(dt, "Page 3 PC860", "       Page 3", new byte[] { 0x1b, 0x74, 0x03, 0x8c, 0x98, 0x9d, 0x9f, 0xa9, 0xd0, 0xd1, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda, 0xdb, 0xdc, 0xdd, 0xde });
            AddRow(dt, "Page 4 PC863", "       Page 4", new byte[] { 0x1b, 0x74, 0x04, 0xa0, 0xa1, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xab, 0xac, 0xad, 0xae, 0x90, 0x91, 0x92, 0x93, 0x94 });
            AddRow(dt, "Page 5 PC865", "       Page 5", new byte[] { 0x1b, 0x74, 0x05, 0xf0, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa, 0xfb, 0xfc, 0xfd, 0xfe, 0x9d, 0xaf, 0x89, 0x8b, 0x8c });
            AddRow(dt, "Page 6 Slavoic", "       Page 6", new byte[] { 0x1b, 0x74, 0x06, 0xf0, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa, 0xfb, 0xfc, 0xfd, 0xfe, 0xb5, 0xb6, 0xb7, 0xb8, 0xbd });
            AddRow(dt, "Page 7 Russia", "       Page 7", new byte[] { 0x1b, 0x74, 0x07, 0xe0, 0xe1, 0xe2, 0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xeb, 0xec, 0xed, 0xee, 0xf0, 0xf1, 0xf2, 0xf3, 0xf4 });
            AddRow(dt, "Page 12 Greek", "       Page 12", new byte[] { 0x1b, 0x74, 0x0c, 0xa0, 0xa1, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xab, 0xac, 0xad, 0xae, 0x8c, 0x8e, 0x8f, 0xe0, 0xf9 });
            AddRow(dt, "Page 16 WPC1252", "       Page 16", new byte[] { 0x1b, 0x74, 0x10, 0xc0, 0xc1, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xcb, 0xcc, 0xcd, 0xce, 0xe0, 0xe1, 0xe2, 0xe3, 0xe4 });
            AddRow(dt, "Page 19 PC858 Euro", "       Page 19", new byte[] { 0x1b, 0x74, 0x13, 0xf0, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8, 0xf9, 0xfa, 0xfb, 0xfc, 0xfd, 0xfe, 0xd0, 0xd1, 0xd2, 0xd3, 0xd4 });
            
            return dt;
        }

        /// <summary>
        /// Builds the mode table bound to cboModal. Mode is displayed, Text comes back through
        /// SelectedValue, and ClearCommand is the byte sequence that TestThread and Test send
        /// first. Several entries are a run of spaces ending in one or more control bytes rather
        /// than a single byte.
        /// </summary>
        DataTable ModalCommand()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Mode");
            dt.Columns.Add("Text");
            dt.Columns.Add("ClearCommand", typeof(byte[]));
            AddRow(dt, "EPSON", "EPSON MODE", new byte[] { 0x0c });
            AddRow(dt, "Noritake", "Noritake MODE", new byte[] { 0x0e, 0x0c });
            AddRow(dt, "Futaba", "Futaba MODE", new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 16, 0 });
            AddRow(dt, "PL-200", "PL-200 MODE", new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 13 });
            AddRow(dt, "PTC", "PTC MODE", new byte[] { 0x0c });
            AddRow(dt, "UTC-S", "UTC STANDARD MODE", new byte[] { 0x1f });
            AddRow(dt, "UTC-E", "UTC Enhance MODE", new byte[] { 0x1b, 0x75, 0x42, 0x0d, 0x1b, 0x75, 0x41, 0x0d });
            AddRow(dt, "AEDEX", "AEDEX MODE", new byte[] { 0x21, 0x23, 0x32, 0x0d, 0x21, 0x23, 0x31, 0x0d });
            AddRow(dt, "ADM787", "ADM787 MODE", new byte[] { 0x0c });
            AddRow(dt, "DSP800", "DSP800 MODE", new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 04, 01, 0x50, 0x31, 0x17 });
            AddRow(dt, "CD5220", "CD5220 MODE", new byte[] { 0x0c });
            AddRow(dt, "EMAX", "EMAX MODE", new byte[] { 0x0c });
            AddRow(dt, "LOGIC", "LOGIC MODE", new byte[] { 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 0x20, 16, 0 });
            AddRow(dt, "POS7300", "POS7300 MODE", new byte[] { 0x0c });
            
            return dt;
        }

        /// <summary>
        /// The bound (20 - name.Length) / 2 is re-evaluated after each space is added, so it
        /// shrinks as the string grows. An 11-character string gets 3 spaces and becomes 14 long,
        /// and a 13-character padded page label gets 2. An empty string gets 7 spaces, and 17 or 18
        /// characters get 1. Strings longer than 18 return unchanged.
        /// </summary>
        public string Center(string name)
        {
            if (name.Length > 18)
            {
                return name;
            }
            else
            {
                for (int i = 0; i < (20 - name.Length) / 2; i++)
                {
                    name = " " + name;
                }
                return name;
            }
        }

        /// <summary>
        /// Fills the columns by position, so the argument order must match the column order of the
        /// caller's table.
        /// </summary>
        void AddRow(DataTable dt, string modal, string text, byte[] cmd)
        {
            DataRow dr = dt.NewRow();
            dr[0] = modal;
            dr[1] = text;
            dr[2] = cmd;
            dt.Rows.Add(dr);
        }

        #region test
        /// <summary>
        /// Runs on the UI thread before the worker starts. It disables the single-command buttons,
        /// turns Test into Stop and sets IsInThread, then copies the control values into fields.
        /// </summary>
        void PrepareData()
        {
            btExit.Enabled = false;
            btLightAll.Enabled = false;
            btLightLeftCol.Enabled = false;
            btLightLeftRow.Enabled = false;
            btLightRightCol.Enabled = false;
            btLightRightRow.Enabled = false;
            btShowCodepage.Enabled = false;
            btRunTest.Text = "Stop Test";
            IsInThread = true;
            btRefresh.Enabled = false;
            SetTempValues();
        }
        /// <summary>
        /// Reverses PrepareData, then closes the shared port. The buttons are restored before the
        /// close is tried, and any exception from Close is discarded.
        /// </summary>
        void Complete()
        {
            btExit.Enabled = true;
            btLightAll.Enabled = true;
            btLightLeftCol.Enabled = true;
            btLightLeftRow.Enabled = true;
            btLightRightCol.Enabled = true;
            btLightRightRow.Enabled = true;
            btShowCodepage.Enabled = true;
            btRunTest.Text = "Test";
            IsInThread = false;
            btRefresh.Enabled = true;
            try
            {
                if (port != null)
                {
                    port.Close();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts or stops depending on IsInThread. Stopping aborts the worker, whose RunTest
        /// catches the ThreadAbortException and closes the port; the UI is then restored here.
        /// </summary>
        private void btRunTest_Click(object sender, EventArgs e)
        {
            if (IsInThread == false)
            {
                // Starting requires at least one of the two port checkboxes.
                if (checkBox1.Checked == false && checkBox2.Checked == false)
                {
                    MessageBox.Show("Please select port");
                    return;
                }
                PrepareData();
                td = new Thread(threadTest);
                td.Start();
            }
            else
            {
                td.Abort();
                Complete();
            }
        }
        /// <summary>
        /// Worker body. Complete touches controls, so it is marshalled to the UI thread with
        /// Invoke, which waits for it to finish before the message box appears.
        /// </summary>
        void threadTest()
        {
            RunTest();
            this.Invoke(new EventHandler((d, ex) =>
            {
                Complete();
            }));
            MessageBox.Show("test finish");
        }

        /// <summary>
        /// Must run on the UI thread. Convert.ToInt32 throws on blank or non-numeric baud text, and
        /// both casts read column 2 of the selected DataRowView.
        /// </summary>
        void SetTempValues()
        {
            useCom = checkBox1.Checked;
            comName = cboCom.Text;
            baudRate1 = Convert.ToInt32(bps1.Text);
            baudRate2 = Convert.ToInt32(bps2.Text);
            useUSB = checkBox2.Checked;
            usbName = cboUsb.Text;
            codePage = cboCodepage.SelectedValue.ToString();
            codeString = (byte[])(cboCodepage.SelectedItem as DataRowView).Row[2];
            modalString = cboModal.SelectedValue.ToString();
            modalClearCmd = (byte[])(cboModal.SelectedItem as DataRowView).Row[2];
        }

        /// <summary>
        /// Runs the full sequence on one port. It sends the mode clear bytes and a greeting, pauses
        /// 3 s, sends a command and pauses 20 s, then sends the centred mode text and further
        /// commands. Last come the code page label and its sample bytes. The pauses before TimeTest
        /// add up to 31 s.
        /// </summary>
        void TestThread(string com, int baudrate)
        {
            if (port != null)
            {
                port.Close();
            }
            port = new PortComm(com, baudrate);
            port.SendData(modalClearCmd);
            port.SendData(new byte[] { 0x0c });
            // useCom is true whenever COM testing is selected, so the USB greeting appears only on
            // the USB-only path.
            if (useCom)
                port.SendData("   COM TEST START");
            else
                port.SendData("   USB TEST START");
            Thread.Sleep(3000);
            port.SendData(new byte[] { 0x1b, 0x20, 0x00 });
            Thread.Sleep(20000);
            port.SendData("  " + Center(modalString));
            Thread.Sleep(2000);
            port.SendData(new byte[] { 0x1b, 0x3d, 0x10 });
            Thread.Sleep(2000);
            port.SendData(new byte[] { 0x0c });
            port.SendData(codePage);
            port.SendData(new byte[] { 0x1f, 0x24, 01, 02 });
            port.SendData(codeString);
            Thread.Sleep(4000);
            // When both ports are tested, the time step is left to the USB pass in RunTest, so it
            // runs once, at the end.
            if (!(useCom && useUSB))
            {
                TimeTest();
            }
            port.Close();
        }
        /// <summary>
        /// Worker entry. It tests COM first, then USB as a shorter pass without the mode clear and
        /// the mode text, while USB alone gets the full TestThread. An abort is swallowed silently,
        /// other errors are shown, and the finally block closes the port.
        /// </summary>
        void RunTest()
        {
            try
            {
                if (useCom)
                {
                    TestThread(comName, baudRate1);
                    // An empty USB name skips the USB pass.
                    if (useUSB && usbName.Length > 0)
                    {
                        if (port != null)
                            port.Close();
                        port = new PortComm(usbName, baudRate2);
                        port.SendData(new byte[] { 0x0c });
                        port.SendData("   USB TEST START");
                        Thread.Sleep(3000);
                        port.SendData(new byte[] { 0x0c });
                        port.SendData(codePage);
                        port.SendData(new byte[] { 0x1f, 0x24, 01, 02 });
                        port.SendData(codeString);
                        Thread.Sleep(4000);
                        TimeTest();
                        port.Close();                        
                    }
                }
                else if (useUSB)
                {
                    // With no USB port name the worker finishes without sending anything.
                    if (usbName.Length > 0) 
                        TestThread(usbName, baudRate2);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (port != null)
                {
                    port.Close();
                }
            }
        }

        /// <summary>
        /// Variant of the test that reads the controls directly rather than the copied fields, so
        /// it must run on the UI thread. It disables the Test button while it runs and re-enables
        /// it in finally.
        /// </summary>
        void TestThread()
        {
            btRunTest.Enabled = false;
            try
            {
                if (checkBox1.Checked)
                {
                    Test(cboCom.Text, Convert.ToInt32(bps1.Text));
                    if (checkBox2.Checked && cboUsb.Text.Length > 0)
                    {
                        PortComm usb = new PortComm(cboUsb.Text, Convert.ToInt32(bps2.Text));
                        usb.SendData(new byte[] { 0x1B, 0x3D, 0x10 });
                        usb.SendData(new byte[] { 0x0C }); usb.SendData("   USB TEST START");
                        Thread.Sleep(3000);
                        ShowMessage("开始USB端口测试.");
                        usb.SendData(new byte[] { 0x1B, 0x3D, 0x10 }); usb.SendData(new byte[] { 0x0C });
                        ShowMessage("切换回EPSON MODAL.显示字符.");
                        Thread.Sleep(1000);
                        usb.SendData(Center(cboCodepage.SelectedValue.ToString()));
                        usb.SendData(new byte[] { 0x1f, 0x24, 01, 02 });
                        byte[] cmd = (byte[])(cboCodepage.SelectedItem as DataRowView).Row[2];
                        usb.SendData(cmd);
                        Thread.Sleep(4000);
                        EPSONTest(usb);
                        usb.Close();
                    }
                }
                else if (checkBox2.Checked)
                {
                    if (cboUsb.Text.Length > 0) Test(cboUsb.Text, Convert.ToInt32(bps2.Text));
                }
                MessageBox.Show("测试完成");
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btRunTest.Enabled = true;
            }
        }

        /// <summary>
        /// Sends the current hour and minute as raw byte values (14:05 gives 0x0E and 0x05), waits
        /// 5 s, then sends one more byte and the closing text. It uses the port field, which the
        /// caller must already have opened.
        /// </summary>
        void TimeTest()
        {
            port.SendData(new byte[] { 0x1f, 0x54, (byte)DateTime.Now.Hour, (byte)DateTime.Now.Minute });
            Thread.Sleep(5000);
            port.SendData(new byte[] { 0x0a });
            port.SendData("  THIS TEST FINISH");
        }
        void ShowMessage(string msg)
        {
        }
        /// <summary>
        /// Declares its own PortComm, hiding the field, so RunTest's finally and Complete never see
        /// it; it closes the port itself at the end.
        /// </summary>
        void Test(string com, int baudrate)
        {
            PortComm port = new PortComm(com, baudrate);
            byte[] cmd = (byte[])(cboModal.SelectedItem as DataRowView).Row[2];
            port.SendData(cmd);
            if (checkBox1.Checked)
                port.SendData("   COM TEST START");
            else
                port.SendData("   USB TEST START");
            Thread.Sleep(3000);
            ShowMessage("撒电界面...");
            port.SendData(new byte[] { 0x1b, 0x20, 0x00 });
            Thread.Sleep(20000);
            port.SendData(Center(cboModal.SelectedValue.ToString()));
            Thread.Sleep(1000);
            port.SendData(new byte[] { 0x1b, 0x3D, 0x10 });
            port.SendData(new byte[] { 0x0C });
            ShowMessage("切换回EPSON MODAL.显示字符.");
            Thread.Sleep(1000);
            port.SendData(Center(cboCodepage.SelectedValue.ToString()));
            port.SendData(new byte[] { 0x1f, 0x24, 01, 02 });
            cmd = (byte[])(cboCodepage.SelectedItem as DataRowView).Row[2];
            port.SendData(cmd);
            Thread.Sleep(4000);
            // Skips the time step only when both ports are checked, matching the USB follow-up in
            // the parameterless TestThread.
            if (!checkBox1.Checked || !checkBox2.Checked)
            {
                EPSONTest(port);
            }
            port.Close();
        }

        /// <summary>
        /// Same steps as TimeTest, but on the port passed in.
        /// </summary>
        void EPSONTest(PortComm port)
        {
            ShowMessage("设测时间.");
            port.SendData(new byte[] { 0x1f, 0x54, (byte)DateTime.Now.Hour, (byte)DateTime.Now.Minute });
            Thread.Sleep(5000);
            port.SendData(new byte[] { 0x0a });
            port.SendData("  THIS TEST FINISH");
        }
        #endregion

        /// <summary>
        /// Each light button opens a fresh port via NewPortComm and sends a space-separated hex
        /// string. It passes true for the same flag that the Hex checkbox sets in button1_Click.
        /// Errors, including having no port checked, go to a message box.
        /// </summary>
        private void btLightAll_Click(object sender, EventArgs e)
        {
            try
            {
                NewPortComm().SendData("1b 20 01",true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// COM wins when both boxes are checked; with neither checked, it throws so the calling
        /// button reports the error.
        /// </summary>
        public PortComm NewPortComm()
        {
            if (checkBox1.Checked)
            {
               return new PortComm(cboCom.Text, Convert.ToInt32(bps1.Text));
            }
            else if(checkBox2.Checked)
            {
                return new PortComm(cboUsb.Text, Convert.ToInt32(bps2.Text));
            }
            else
                throw new Exception("端口打开失败！");
        }

        private void btLightLeftCol_Click(object sender, EventArgs e)
        {
            try
            {
                NewPortComm().SendData("1b 20 02",true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btLightLeftRow_Click(object sender, EventArgs e)
        {
            try
            {
                NewPortComm().SendData("1b 20 03",true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btLightRightCol_Click(object sender, EventArgs e)
        {
            try
            {
                NewPortComm().SendData("1b 20 04",true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btLightRightRow_Click(object sender, EventArgs e)
        {
            try
            {
                NewPortComm().SendData("1b 20 05",true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btShowCodepage_Click(object sender, EventArgs e)
        {
            try
            {
                NewPortComm().SendData("1b 20 06",true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sends the combo text, typed or picked, as hex or plain text depending on checkBox3;
        /// empty text sends nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboBox1.Text.Length > 0)
                {
                    NewPortComm().SendData(comboBox1.Text, checkBox3.Checked);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Cycles through every row of a freshly built PageCode table on the UI thread, 4 s per
        /// row. With the 11 rows, the form is unresponsive for about 44 s. The port is closed on
        /// success and on failure.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            PortComm port = null;
            try
            {
                port = NewPortComm();
                foreach (DataRow dr in PageCode().Rows)
                {
                    port.SendData(new byte[] { 12 });
                    // Column 1 is the padded Text label, centred again before sending.
                    port.SendData(Center(dr[1].ToString()));
                    port.SendData(new byte[] { 0x1f, 0x24, 0x01, 0x02 });
                    byte[] cmd = (byte[])dr[2];
                    port.SendData(cmd);
                    System.Threading.Thread.Sleep(4000);
                }
                port.Close();
            }
            catch (Exception ex)
            {
                if (port != null)
                    port.Close();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closing is cancelled while the worker runs, but the settings are written on every
        /// attempt. Baud, port and USB choices are saved as indexes, the mode and code page as
        /// their Text values, and the checkboxes as "1" or "0" through GetCheckString.
        /// </summary>
        private void DisplayTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsInThread)
            {
                e.Cancel = true;
            }
            INIFileHelper ini = new INIFileHelper();
            ini.Write("Display", "Modal", cboModal.SelectedValue.ToString());
            ini.Write("Display", "Codepage", cboCodepage.SelectedValue.ToString());
            ini.Write("Display", "BaudRate1", bps1.SelectedIndex.ToString());
            ini.Write("Display", "BaudRate2", bps2.SelectedIndex.ToString());
            ini.Write("Display", "ComIndex", cboCom.SelectedIndex.ToString());
            ini.Write("Display", "UsbIndex", cboUsb.SelectedIndex.ToString());
            ini.Write("Display", "UsedCom", GetCheckString(checkBox1.Checked));
            ini.Write("Display", "UsedUsb", GetCheckString(checkBox2.Checked));
        }
        public string GetCheckString(bool chk)
        {
            if (chk) return "1";
            else
                return "0";
        }
        /// <summary>
        /// Restores the settings in sequence; the first failed read or conversion ends the block
        /// silently, leaving later settings at their constructor values. The saved mode is not read
        /// back.
        /// </summary>
        private void DisplayTest_Load(object sender, EventArgs e)
        {
            try
            {
                INIFileHelper ini = new INIFileHelper();
                bps1.SelectedIndex = Convert.ToInt16(ini.Read("Display", "BaudRate1"));
                bps2.SelectedIndex = Convert.ToInt16(ini.Read("Display", "BaudRate2"));
                // Prefixes seven spaces to the stored value before matching it against the Text
                // column.
                cboCodepage.SelectedValue = "       "+ini.Read("Display", "Codepage");
                checkBox1.Checked = ini.Read("Display", "UsedCom") == "1";
                
                cboCom.SelectedIndex = Convert.ToInt16(ini.Read("Display","ComIndex"));
                // The USB settings are applied only when USB ports were found, and an out-of-range
                // index is ignored rather than thrown.
                if (cboUsb.Items.Count > 0)
                {
                    checkBox2.Checked = ini.Read("Display", "UsedUsb") == "1";
                    int usbIndex = Convert.ToInt16(ini.Read("Display", "UsbIndex"));
                    if (usbIndex > -1 && usbIndex < cboUsb.Items.Count)
                    {
                        cboUsb.SelectedIndex = usbIndex;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rescans only the USB list, so the COM list keeps its entries from construction. Both the
        /// items and the text are cleared before the rescan.
        /// </summary>
        private void btRefresh_Click(object sender, EventArgs e)
        {
            cboUsb.Items.Clear(); cboUsb.Text = "";
            string[] ports = PortComm.GetPortNames();
            foreach (string port in ports)
            {
                if (IsUsb(port))
                    cboUsb.Items.Add(port);

            }
            if (cboUsb.Items.Count > 0)
                cboUsb.SelectedIndex = cboUsb.Items.Count - 1;
            else
                checkBox2.Checked = false;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
    }
}
