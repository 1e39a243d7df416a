/*
 * Starts the application by running the Windows Forms message loop on a new form until it closes.
 */
using System;
using System.Windows.Forms;

namespace igeterm
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new form());
        }
    }
}
