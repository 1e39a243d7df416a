/*
 * Connects over TCP from the connect button, then a background thread reads the socket and hands
 * each chunk to the window thread through Invoke. There it becomes text in the encoding picked in
 * encodeBox and is appended to termBox. The client field is the state shared by both sides:
 * receive drops chunks from any other client, and disconnect nulls it. Lines typed in inputBox are
 * sent in the same encoding, and the Edit menu acts on whichever control is active.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using kclass;

namespace igeterm
{
    /// <summary>
    /// ホストにTCPでつないで、受け取った文字を表示し、入力した行を送るウィンドウです。
    /// </summary>
    public partial class form : Form
    {
        /// <summary>
        /// 受信したバイト列を文字列にします。接続ごと、文字コードを変えるごとにバッファを消します。
        /// </summary>
        private encodeClass encode = new encodeClass();

        /// <summary>
        /// 接続中のホストです。切断しているときはnullです。
        /// </summary>
        private TcpClient client;

        public form()
        {
            InitializeComponent();

            // Index 0 makes Shift_JIS the default; without it the drop-down list has no selection.
            // The change also fires encodeBox_SelectedIndexChanged, which only clears the buffer.
            encodeBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 接続していなければ接続し、接続していれば切断します。
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            if (client != null)
            {
                disconnect();
                return;
            }

            if (hostBox.Text.Length == 0)
            {
                write("ホストを入力してください\r\n");
                return;
            }

            try
            {
                // int.Parse is inside the try, so a port such as "port" is reported like a refused
                // connection. The constructor connects before returning, so the window waits
                // during the attempt.
                client = new TcpClient(hostBox.Text, int.Parse(portBox.Text));
            }
            catch (Exception ex)
            {
                write("接続できません: " + ex.Message + "\r\n");
                return;
            }

            // Partial bytes held from an earlier connection must not be joined to the first chunk
            // of this one.
            encode.ClearBuffer();
            connectButton.Text = "切断";

            Thread thread = new Thread(new ParameterizedThreadStart(read));
            // A background thread does not keep the process alive once the window has closed.
            thread.IsBackground = true;
            // The client is passed in so the thread keeps reading the connection it started with,
            // even after the field changes.
            thread.Start(client);
        }

        /// <summary>
        /// 受信スレッドです。届いたバイト列をウィンドウのスレッドに渡します。
        /// 読めなくなったら長さ0を渡して終わります。
        /// </summary>
        /// <param name="state">読み出すTcpClient</param>
        private void read(object state)
        {
            TcpClient tcp = (TcpClient)state;
            byte[] buffer = new byte[4096];
            int count;

            do
            {
                try
                {
                    count = tcp.GetStream().Read(buffer, 0, buffer.Length);
                }
                catch (Exception)
                {
                    // A failed read is treated like an end of stream, so receive disconnects and
                    // the loop stops.
                    count = 0;
                }

                try
                {
                    // Invoke waits until receive has run, which is why the same buffer can be
                    // reused for the next Read.
                    Invoke(new MethodInvoker(delegate { receive(tcp, buffer, count); }));
                }
                catch (Exception)
                {
                    // ウィンドウが閉じられました。
                    return;
                }
            }
            while (count > 0);
        }

        /// <summary>
        /// 受信したバイト列を選んだ文字コードで文字列にして表示します。
        /// 長さ0はホストが切断したことを表します。
        /// </summary>
        private void receive(TcpClient tcp, byte[] buffer, int count)
        {
            // 切断したあとの接続から届いたものは捨てます。
            if (tcp != client)
            {
                // After disconnect, client is null or a newer connection. The old thread's final
                // count of 0 lands here, so disconnect is not called a second time on a null
                // client.
                return;
            }

            if (count == 0)
            {
                disconnect();
                return;
            }

            // These indexes follow the encodeBox items: 0 is Shift_JIS, 1 is UTF-8 and 2 is Big5.
            // Any other index falls back to Shift_JIS.
            switch (encodeBox.SelectedIndex)
            {
                case 1:
                    write(encode.GetStringUTF8(buffer, 0, count));
                    break;
                case 2:
                    write(encode.GetStringBig5(buffer, 0, count));
                    break;
                default:
                    write(encode.GetStringSJIS(buffer, 0, count));
                    break;
            }
        }

        /// <summary>
        /// termBoxの末尾に文字列を加えて、末尾を表示します。
        /// </summary>
        private void write(string text)
        {
            // An empty selection at the end means the new text goes after what is already shown,
            // not over it.
            termBox.SelectionStart = termBox.TextLength;
            termBox.SelectionLength = 0;
            sendMesClass.replace(termBox.Handle, text);
            termBox.ScrollToCaret();
        }

        private void disconnect()
        {
            client.Close();
            client = null;
            connectButton.Text = "接続";
        }

        /// <summary>
        /// Enterで入力した行を改行をつけて選んだ文字コードで送ります。
        /// </summary>
        private void inputBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || client == null)
            {
                return;
            }

            // Keeps the Enter key from reaching the text box after the line has been sent.
            e.SuppressKeyPress = true;

            // This uses the same index mapping as receive. For example, "あ" in Shift_JIS is sent
            // as 0x82 0xa0 0x0d 0x0a.
            Encoding encoding = Encoding.GetEncoding("shift_jis");

            if (encodeBox.SelectedIndex == 1)
            {
                encoding = Encoding.UTF8;
            }
            else if (encodeBox.SelectedIndex == 2)
            {
                encoding = Encoding.GetEncoding("big5");
            }

            byte[] data = encoding.GetBytes(inputBox.Text + "\r\n");
            client.GetStream().Write(data, 0, data.Length);
            inputBox.Text = "";
        }

        private void encodeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Bytes held while waiting for the rest of a character would be misread under the new
            // encoding.
            encode.ClearBuffer();
        }

        private void cutMenuItem_Click(object sender, EventArgs e)
        {
            // Each Edit item acts on the focused control, so copying from termBox and pasting into
            // inputBox both work.
            sendMesClass.cut(ActiveControl.Handle);
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            sendMesClass.copy(ActiveControl.Handle);
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            sendMesClass.paste(ActiveControl.Handle);
        }

        private void clearMenuItem_Click(object sender, EventArgs e)
        {
            sendMesClass.clear(ActiveControl.Handle);
        }

        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (client != null)
            {
                // Closing the client ends the reader's Read. Its next Invoke then fails on the
                // closed window and the thread returns.
                client.Close();
            }
        }
    }
}
