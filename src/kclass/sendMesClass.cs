/*
 * Sends Windows messages to a window handle, using the coredll.dll SendMessage on Windows CE and
 * the user32.dll one elsewhere, as chosen once at type initialization. sendMesClass is the public
 * entry point: its cut, copy, paste, clear and replace helpers each pass a fixed message number,
 * with zero or given arguments, to one of two thin P/Invoke wrappers.
 */
using System;
using System.Runtime.InteropServices;


namespace kclass
{
    /// <summary>
    /// プラットホームごとのWindows API関数を呼び出します。
    /// </summary>
    public class sendMesClass
    {
        /// <summary>
        /// Standard clipboard message numbers; sent with zero wParam and lParam, they act on the
        /// target control's current selection.
        /// </summary>
        public const int WM_CUT = 0x300;
        public const int WM_COPY = 0x301;
        public const int WM_PASTE = 0x302;
        public const int WM_CLEAR = 0x303;

        /// <summary>
        /// Edit control message numbers; EM_REPLACESEL takes a string pointer in lParam.
        /// </summary>
        public const int EM_REPLACESEL = 0xc2;
        public const int EM_LINEINDEX = 0xbb;
        public const int EM_LINEFROMCHAR = 0xc9;

        /// <summary>
        /// True when running on Windows CE. It is set once by the static constructor and read by
        /// every call.
        /// </summary>
        private static bool wm;

        static sendMesClass() 
        {
            wm = false;

            // Only the platform ID is checked, so every platform other than CE uses user32.dll.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                wm = true;
            }
            else
            {
                wm = false;
            }
        }

        /// <summary>
        /// 指定したwindowsにメッセージを送ります。
        /// </summary>
        /// <param name="hWnd">送り先のWindowハンドル</param>
        /// <param name="msg">送るメッセージ</param>
        public static void send(IntPtr hWnd, int msg)
        {
            // This overload discards the value returned by SendMessage.
            if (wm)
            {
                wmSendMessageClass.send(hWnd, msg);
            }
            else
            {
                pcSendMessageClass.send(hWnd, msg);
            }
        }

        /// <summary>
        /// 指定したwindowsにメッセージを送ります。
        /// </summary>
        /// <param name="hWnd">送り先のWindowハンドル</param>
        /// <param name="msg">送るメッセージ</param>
        /// <param name="wParam">メッセージ引数</param>
        /// <param name="lParam">メッセージ引数</param>
        /// <returns></returns>
        public static int send(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            // Returns SendMessage's result unchanged; what it means depends on msg.
            if (wm)
            {
                return wmSendMessageClass.send(hWnd, msg, wParam, lParam);
            }
            else
            {
                return pcSendMessageClass.send(hWnd, msg, wParam, lParam);
            }
        }

        /// <summary>
        /// 指定したWindowsに切り取りメッセージを送ります。
        /// </summary>
        /// <param name="hWnd">送り先のWindowハンドル</param>
        public static void cut(IntPtr hWnd)
        {
            if (wm)
            {
                wmSendMessageClass.send(hWnd, WM_CUT);
            }
            else
            {
                pcSendMessageClass.send(hWnd, WM_CUT);
            }
        }

        /// <summary>
        /// 指定したwindowsにコピーメッセージを送ります
        /// </summary>
        /// <param name="hWnd">送り先のWindowハンドル</param>
        public static void copy(IntPtr hWnd)
        {
            if (wm)
            {
                wmSendMessageClass.send(hWnd, WM_COPY);
            }
            else
            {
                pcSendMessageClass.send(hWnd, WM_COPY);
            }
        }

        /// <summary>
        /// 指定したwindowsに貼り付けメッセージを送ります
        /// </summary>
        /// <param name="hWnd">送り先のWindowハンドル</param>
        public static void paste(IntPtr hWnd)
        {
            if (wm)
            {
                wmSendMessageClass.send(hWnd, WM_PASTE);
            }
            else
            {
                pcSendMessageClass.send(hWnd, WM_PASTE);
            }
        }

        /// <summary>
        /// 指定したwindowsにクリアメッセージを送ります
        /// </summary>
        /// <param name="hWnd">送り先のWindowハンドル</param>
        public static void clear(IntPtr hWnd)
        {
            if (wm)
            {
                wmSendMessageClass.send(hWnd, WM_CLEAR);
            }
            else
            {
                pcSendMessageClass.send(hWnd, WM_CLEAR);
            }
        }

        public static void replace(IntPtr hWnd, string str)
        {
            // StringToBSTR copies str into unmanaged memory as null-terminated UTF-16, the form
            // the wide SendMessage expects for EM_REPLACESEL.
            IntPtr characterBufPointer = Marshal.StringToBSTR(str);

            if (wm)
            {
                // A zero wParam tells the edit control that this replacement cannot be undone.
                wmSendMessageClass.send(hWnd, EM_REPLACESEL, IntPtr.Zero, characterBufPointer);
            }
            else
            {
                pcSendMessageClass.send(hWnd, EM_REPLACESEL, IntPtr.Zero, characterBufPointer);
            }

            // The string is freed only after SendMessage returns, because the call is synchronous
            // and the control reads the string during it.
            Marshal.FreeBSTR( characterBufPointer);
        }
    }

    /// <summary>
    /// pc用に呼び出すSendmessagerを実装しています
    /// </summary>
    class pcSendMessageClass
    {

        /// <summary>
        /// CharSet.Auto resolves to SendMessageW on Unicode Windows, matching the UTF-16 string
        /// that replace passes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(System.IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static void send(IntPtr hWnd, int msg)
        {
            // Passes zero for wParam and lParam and ignores the result.
            pcSendMessageClass.SendMessage(hWnd, msg, IntPtr.Zero, IntPtr.Zero);
        }

        public static int send(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return pcSendMessageClass.SendMessage(hWnd, msg, wParam, lParam);
        }


    }



    /// <summary>
    /// wm用に呼び出すSendmessegeを実装しています
    /// </summary>
    class wmSendMessageClass
    {
        /// <summary>
        /// Same signature as the desktop import, but bound to coredll.dll, the Windows CE system
        /// library.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(System.IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);


        public static void send(IntPtr hWnd, int msg)
        {
            wmSendMessageClass.SendMessage(hWnd, msg, IntPtr.Zero, IntPtr.Zero);
        }

        public static int send(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return wmSendMessageClass.SendMessage(hWnd, msg, wParam, lParam);
        }
    }
}
