/*
 * Drives a DisplayTest window through its named controls and checks the bytes that reach a serial
 * port. Two environment variables configure every run: VFD_PORT names the port to select, and the
 * tests treat the file named by VFD_RECEIVED as a growing capture of what that port received. Each
 * test records the capture's length first and compares only the bytes added after that point. A
 * fresh temporary working directory per test isolates whatever the form or INIFileHelper stores.
 * Waits pump the message loop, so timers and other queued work on the form's UI thread can run
 * while the test thread waits.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PrinterUpload.Tests
{
    public class DisplayTestTests : IDisposable
    {
        static readonly string Port = Environment.GetEnvironmentVariable("VFD_PORT");
        static readonly string Received = Environment.GetEnvironmentVariable("VFD_RECEIVED");
        readonly DisplayTest form;

        public DisplayTestTests()
        {
            // xUnit creates a new instance for each test, so each test gets an empty directory;
            // IniFileHelperKeepsKeysInFileConfig relies on this to read "" before its first write.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
            form = new DisplayTest();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
            // The recursive delete removes any configuration written during the test.
            Directory.Delete(Environment.CurrentDirectory, true);
        }

        T Find<T>(string name) where T : Control
        {
            // Searches nested containers too; a missing name throws from the [0] index instead of
            // returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Returns silently on timeout, so the caller's following assertions decide pass or fail;
        /// WaitFor(() =&gt; false, n) is simply an n-second pump.
        /// </summary>
        static void WaitFor(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        int CloseMessageBoxes()
        {
            // Any open form other than the one under test counts as a box to close.
            Form[] boxes = Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray();
            foreach (Form box in boxes)
                box.Invoke(new MethodInvoker(box.Close));
            return boxes.Length;
        }

        static long Length()
        {
            return new FileInfo(Received).Length;
        }

        static byte[] ReceivedSince(long start)
        {
            // The cast to int limits offsets to files under 2 GB.
            return File.ReadAllBytes(Received).Skip((int)start).ToArray();
        }

        void ShowWithPort1OnDisplay()
        {
            form.Show();
            Find<CheckBox>("checkBox1").Checked = true;
            Find<CheckBox>("checkBox2").Checked = false;
            Find<ComboBox>("cboCom").SelectedItem = Port;
            // Fails early if VFD_PORT is not among the combo's items, because the SelectedItem
            // assignment would then not take effect.
            Assert.Equal(Port, Find<ComboBox>("cboCom").Text);
        }

        [Fact]
        public void NewWindowListsModesAndCodepages()
        {
            ComboBox modes = Find<ComboBox>("cboModal");
            ComboBox pages = Find<ComboBox>("cboCodepage");
            Assert.Equal(14, modes.Items.Count);
            Assert.Equal("EPSON", modes.Text);
            Assert.Equal(11, pages.Items.Count);
            Assert.Equal("Page 0 PC437", pages.Text);
        }

        [Fact]
        public void FreshUsbListsTheDisplayPortAgain()
        {
            ComboBox usb = Find<ComboBox>("cboUsb");
            Assert.Contains(Port, usb.Items.Cast<string>());
            form.Show();
            usb.Items.Clear();
            Find<Button>("btRefresh").PerformClick();
            Assert.Contains(Port, usb.Items.Cast<string>());
        }

        [Fact]
        public void TestSendsTheWholeSequenceToPort1()
        {
            ShowWithPort1OnDisplay();
            Find<ComboBox>("cboModal").SelectedIndex = 1;
            Button run = Find<Button>("btRunTest");
            long start = Length();
            // Minutes since midnight at the start give the lower bound for the two time bytes
            // checked below.
            int startMinute = (int)DateTime.Now.TimeOfDay.TotalMinutes;
            run.PerformClick();
            Assert.Equal("Stop Test", run.Text);
            Assert.False(Find<Button>("btExit").Enabled);
            // The test runs for up to 60 seconds; afterwards a box is expected, and it must be
            // closed before the buttons are checked.
            WaitFor(() => run.Text == "Test", 60);
            WaitFor(() => Application.OpenForms.Count > 1, 5);
            CloseMessageBoxes();
            WaitFor(() => Application.OpenForms.Count == 1, 5);
            Assert.True(Find<Button>("btExit").Enabled && Find<Button>("btLightAll").Enabled && Find<Button>("btRefresh").Enabled);

            byte[] sent = ReceivedSince(start);
            byte[] head = new byte[] { 0x0e, 0x0c, 0x0c }
                .Concat(Encoding.ASCII.GetBytes("   COM TEST START"))
                .Concat(new byte[] { 0x1b, 0x20, 0x00 })
                .Concat(Encoding.ASCII.GetBytes("    Noritake MODE"))
                .Concat(new byte[] { 0x1b, 0x3d, 0x10, 0x0c })
                .Concat(Encoding.ASCII.GetBytes("       Page 0"))
                .Concat(new byte[] { 0x1f, 0x24, 0x01, 0x02, 0x1b, 0x74, 0x00, 0x8c, 0x98, 0x9d, 0x9f, 0x9e, 0xa9, 0xc0, 0xc1, 0xc2, 0xc3, 0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xcb, 0xcc, 0xcd, 0x1f, 0x54 }).ToArray();
            // The two bytes after the fixed head vary with the clock; with sent[time]=14 and
            // sent[time+1]=5 the value is 14*60+5=845.
            int time = head.Length;
            Assert.True(sent.Length > time + 1);
            Assert.InRange(sent[time] * 60 + sent[time + 1], startMinute, (int)DateTime.Now.TimeOfDay.TotalMinutes);
            // The time bytes are copied from the actual output, so this equality checks the fixed
            // bytes around them, including the total length.
            byte[] expected = head.Concat(new byte[] { sent[time], sent[time + 1], 0x0a })
                .Concat(Encoding.ASCII.GetBytes("  THIS TEST FINISH")).ToArray();
            Assert.Equal(expected, sent);
        }

        [Fact]
        public void StopTestAbortsTheRunningTest()
        {
            ShowWithPort1OnDisplay();
            Button run = Find<Button>("btRunTest");
            long start = Length();
            run.PerformClick();
            WaitFor(() => Encoding.ASCII.GetString(ReceivedSince(start)).EndsWith("COM TEST START"), 5);
            run.PerformClick();
            Assert.Equal("Test", run.Text);
            Assert.True(Find<Button>("btExit").Enabled && Find<Button>("btShowCodepage").Enabled && Find<Button>("btRefresh").Enabled);
            long stopped = Length();
            // A fixed four-second pause; an unchanged length shows nothing was written after the
            // stop.
            WaitFor(() => false, 4);
            Assert.Equal(stopped, Length());
        }

        [Fact]
        public void PatternButtonsLightTheCheckedPort()
        {
            ShowWithPort1OnDisplay();
            long start = Length();
            foreach (string name in new[] { "btLightAll", "btLightLeftCol", "btLightLeftRow", "btLightRightCol", "btLightRightRow", "btShowCodepage" })
                Find<Button>(name).PerformClick();
            // The six clicks should produce six three-byte sequences, 18 bytes, whose last byte
            // counts from 1 to 6 in click order.
            WaitFor(() => Length() - start >= 18, 5);
            Assert.Equal(new byte[] { 0x1b, 0x20, 0x01, 0x1b, 0x20, 0x02, 0x1b, 0x20, 0x03, 0x1b, 0x20, 0x04, 0x1b, 0x20, 0x05, 0x1b, 0x20, 0x06 }, ReceivedSince(start));
        }

        [Fact]
        public void CommandIsSentAsHexOrAsText()
        {
            ShowWithPort1OnDisplay();
            long start = Length();
            Find<ComboBox>("comboBox1").Text = "1B 49";
            // With checkBox3 still checked, "1B 49" goes out as the two bytes it spells; once
            // unchecked, it goes out as its five ASCII characters, 7 bytes in all.
            Find<Button>("button1").PerformClick();
            Find<CheckBox>("checkBox3").Checked = false;
            Find<Button>("button1").PerformClick();
            WaitFor(() => Length() - start >= 7, 5);
            Assert.Equal(new byte[] { 0x1b, 0x49 }.Concat(Encoding.ASCII.GetBytes("1B 49")), ReceivedSince(start));
        }

        [Fact]
        public void CodepageShowSendsEveryCodepageInTurn()
        {
            ShowWithPort1OnDisplay();
            long start = Length();
            Find<Button>("button2").PerformClick();
            // 11 * 41 is only a lower bound for the wait; the loop below checks exact positions.
            WaitFor(() => Length() - start >= 11 * 41, 5);
            // Code page 28591 maps each byte to the char with the same value, so control bytes and
            // the page byte survive the round trip.
            string sent = Encoding.GetEncoding(28591).GetString(ReceivedSince(start));
            int at = 0;
            foreach (int page in new[] { 0, 1, 2, 3, 4, 5, 6, 7, 12, 16, 19 })
            {
                // For page 12 the part is 24 characters: form feed, nine spaces, "Page ", "12",
                // six command chars and char 12.
                string part = "\x0c         Page " + page + "\x1f\x24\x01\x02\x1b\x74" + (char)page;
                Assert.Equal(at, sent.IndexOf(part, at));
                // Skips the 20 bytes after each part without checking them; IndexOf must match
                // exactly at 'at', so parts are contiguous and in order.
                at += part.Length + 20;
            }
            // Proves nothing follows the last page's 20 bytes.
            Assert.Equal(at, sent.Length);

            Find<CheckBox>("checkBox1").Checked = false;
            int shown = 0;
            // The timer is started before the click so its ticks, run by the UI thread's message
            // loop, can close a box shown during the click; exactly one box is expected with
            // checkBox1 cleared.
            System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 200 };
            close.Tick += (s, e) => shown += CloseMessageBoxes();
            close.Start();
            Find<Button>("button2").PerformClick();
            close.Dispose();
            Assert.Equal(1, shown);
        }

        [Fact]
        public void ChoicesAreKeptForTheNextStart()
        {
            form.Show();
            Find<ComboBox>("cboCodepage").SelectedIndex = 7;
            Find<ComboBox>("bps1").SelectedItem = "19200";
            Find<CheckBox>("checkBox2").Checked = false;
            // Closing the first window must store the choices, because the second window reads
            // them from the same working directory.
            form.Close();
            using (DisplayTest again = new DisplayTest())
            {
                again.Show();
                // Index 7 of cboCodepage is expected to show as "Page 7 Russia".
                Assert.Equal("Page 7 Russia", again.Controls.Find("cboCodepage", true)[0].Text);
                Assert.Equal("19200", again.Controls.Find("bps1", true)[0].Text);
                Assert.False(((CheckBox)again.Controls.Find("checkBox2", true)[0]).Checked);
                again.Close();
            }
        }

        [Fact]
        public void IniFileHelperKeepsKeysInFileConfig()
        {
            INIFileHelper ini = new INIFileHelper();
            Assert.Equal("", ini.Read("Port"));
            ini.Write("Port", "COM3");
            Assert.Equal("COM3", ini.Read("Port"));
            // Read with one argument behaves like reading section "FileConfig".
            Assert.Equal("COM3", ini.Read("FileConfig", "Port"));
            Assert.Equal("", ini.Read("Missing"));
        }
    }
}
