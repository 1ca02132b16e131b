// Short-named helpers that the obfuscator left as calls (f.r, l.z, b.n, c.p, d.q), declared from their
// use in Register.exe.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace f
{
    internal static class r
    {
        /// <summary>Log line: a place and a message.</summary>
        internal static void bip(object tag, object msg)
        {
            Console.WriteLine("{0} : {1}", tag, msg);
        }

        /// <summary>Message box.</summary>
        internal static void bim(object msg)
        {
            MessageBox.Show(Convert.ToString(msg));
        }

        /// <summary>Notice to the user.</summary>
        internal static void bin(object msg)
        {
            MessageBox.Show(Convert.ToString(msg), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

namespace l
{
    internal static class z
    {
        /// <summary>Start-up initialisation of the obfuscator's runtime; nothing to do here.</summary>
        internal static void chi()
        {
        }
    }
}

namespace b
{
    internal class n
    {
        /// <summary>Signature of the SOAP header: MD5 of user name and password.</summary>
        internal static string cj(object userName, object passWord)
        {
            return c.p.db(Convert.ToString(userName) + Convert.ToString(passWord));
        }
    }
}

namespace c
{
    internal static class p
    {
        /// <summary>MD5 of a text, upper-case hex.</summary>
        internal static string db(string text)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        /// <summary>Error message box.</summary>
        internal static void cz(string msg)
        {
            MessageBox.Show(msg, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}

namespace d
{
    internal static class q
    {
        /// <summary>The registration service's address: the application setting (Register.exe.config).</summary>
        internal static string dx()
        {
            return ZENROVIOWin.Properties.Settings.Default.TS_DWWin_Register_WebReference_WebRegister;
        }
    }
}

namespace CYSAREX.Helpers
{
    internal static class DB
    {
        /// <summary>The address the WebRegister client starts with: the same setting as d.q.dx().</summary>
        internal static string GetComponentConnectionStr()
        {
            return d.q.dx();
        }
    }
}
