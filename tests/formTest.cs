/*
 * Runs the form against a loopback listener and drives it through its controls. Data from the
 * reader thread only reaches the window when this thread processes messages, so every check on the
 * display goes through pump.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace igeterm.Tests
{
    /// <summary>
    /// Programと同じようにformを作り、127.0.0.1のホストとつないで確かめます。
    /// </summary>
    public class formTest : IDisposable
    {
        private form window = new form();

        /// <summary>
        /// Port 0 lets the system choose a free port, which is later read from LocalEndpoint.
        /// </summary>
        private TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public formTest()
        {
            listener.Start();
            // Showing the form gives it a window handle, which the reader thread's Invoke needs.
            window.Show();
        }

        public void Dispose()
        {
            window.Close();
            listener.Stop();
        }

        private T find<T>(string name) where T : Control
        {
            return (T)window.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// doneになるか5秒たつまでメッセージを処理します。
        /// </summary>
        private bool pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(5);

            while (!done() && DateTime.Now < end)
            {
                // receive runs by Invoke on this thread, so it only happens while messages are
                // processed here.
                Application.DoEvents();
                Thread.Sleep(10);
            }

            // Checks once more, so a condition met during the last sleep still counts.
            return done();
        }

        private void connect(string port)
        {
            find<TextBox>("hostBox").Text = "127.0.0.1";
            find<TextBox>("portBox").Text = port;
            find<Button>("connectButton").PerformClick();
        }

        private Socket connect(int encode)
        {
            find<ComboBox>("encodeBox").SelectedIndex = encode;
            connect(((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            // The form has already connected inside PerformClick, so this accepts a connection
            // that is waiting.
            return listener.AcceptSocket();
        }

        private bool shows(string text)
        {
            return pump(() => find<TextBox>("termBox").Text.EndsWith(text));
        }

        private bool disconnected()
        {
            return pump(() => find<Button>("connectButton").Text == "接続");
        }

        [Fact]
        public void showsShiftJisSplitAcrossReads()
        {
            Socket host = connect(0);

            host.Send(new byte[] { 0x41, 0x82 });
            Assert.True(shows("A"));
            // The first send leaves 0xa0 0x42 to complete the 0x82 held from the earlier read.
            host.Send(new byte[] { 0xa0, 0x42 });
            Assert.True(shows("AあB"));
        }

        [Fact]
        public void showsUtf8AndBig5()
        {
            connect(1).Send(Encoding.UTF8.GetBytes("é😀"));
            Assert.True(shows("é😀"));

            // This click disconnects, but termBox keeps the earlier text, which is why the next
            // check expects "é😀中".
            find<Button>("connectButton").PerformClick();
            connect(2).Send(new byte[] { 0xa4, 0xa4 });
            Assert.True(shows("é😀中"));
        }

        [Fact]
        public void enterSendsLine()
        {
            Socket host = connect(0);
            TextBox input = find<TextBox>("inputBox");
            byte[] buffer = new byte[16];

            input.Text = "あ";
            // OnKeyDown is protected, so it is called through reflection to raise the KeyDown
            // event that inputBox_KeyDown handles.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(input, new object[] { new KeyEventArgs(Keys.Enter) });

            Assert.Equal(new byte[] { 0x82, 0xa0, 0x0d, 0x0a }, new ArraySegment<byte>(buffer, 0, host.Receive(buffer)));
            Assert.Equal("", input.Text);
        }

        [Fact]
        public void editMenu()
        {
            TextBox term = find<TextBox>("termBox");
            TextBox input = find<TextBox>("inputBox");
            Menu.MenuItemCollection edit = window.Menu.MenuItems[0].MenuItems;

            term.Text = "abc";
            term.SelectAll();
            window.ActiveControl = term;
            edit[1].PerformClick();

            window.ActiveControl = input;
            // Edit items follow the menu order: 0 cut, 1 copy, 2 paste, 3 delete.
            edit[2].PerformClick();
            Assert.Equal("abc", input.Text);

            input.Select(0, 1);
            edit[0].PerformClick();
            input.Select(0, 1);
            edit[3].PerformClick();
            // Cutting "a" leaves "bc", and deleting "b" leaves "c". The paste then puts "a" back
            // at the start, giving "ac".
            Assert.Equal("c", input.Text);
            edit[2].PerformClick();
            Assert.Equal("ac", input.Text);
        }

        [Fact]
        public void connectFailsWithLine()
        {
            TextBox term = find<TextBox>("termBox");
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);

            closed.Start();
            closed.Stop();
            connect(((IPEndPoint)closed.LocalEndpoint).Port.ToString());
            // The three attempts fail as a refused port, a port that is not a number and an empty
            // host, each writing one line.
            connect("port");
            find<TextBox>("hostBox").Text = "";
            find<Button>("connectButton").PerformClick();

            Assert.Equal(3, term.Text.Split('\n').Length - 1);
            Assert.True(disconnected());
        }

        [Fact]
        public void hostClosingDisconnects()
        {
            connect(0).Close();

            // The close has not been seen yet, because receive only runs once pump processes the
            // pending Invoke.
            Assert.Equal("切断", find<Button>("connectButton").Text);
            Assert.True(disconnected());
        }
    }
}
