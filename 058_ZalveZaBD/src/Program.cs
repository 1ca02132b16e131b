/*
 * Entry point that sets Windows Forms rendering defaults on an STA thread.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.CM;
using ZalveZa.UIControl;

namespace ZalveZa.BD
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must be called before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
