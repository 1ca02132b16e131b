/*
 * Holds the application's shared cursors as static fields that callers read directly. Each field
 * starts as a standard Windows Forms cursor, then the static constructor replaces all four with
 * what GetCursorFromResource returns for a fixed resource name.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZalveZa.CSM.Helper
{
    /// <summary>
    /// 光标管理器
    /// </summary>
    public class CursorManager
    {
        #region 外部DLL调用
        /// <summary>
        /// Imports from user32: LoadCursorFromFile returns a cursor handle for a file path, and
        /// DestroyCursor releases such a handle.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr LoadCursorFromFile(string name);

        [DllImport("user32.dll")]
        static extern uint DestroyCursor(IntPtr hCursor);

        #endregion

        #region 静态变量
        /// <summary>
        /// 箭头
        /// </summary>
        public static System.Windows.Forms.Cursor Arrow = System.Windows.Forms.Cursors.Default;

        /// <summary>
        /// 点选
        /// </summary>
        public static readonly System.Windows.Forms.Cursor Cross = System.Windows.Forms.Cursors.Arrow;

        /// <summary>
        /// 箭头
        /// </summary>
        public static Cursor ArrowNew = Cursors.Arrow;
        /// <summary>
        /// 点选
        /// </summary>
        public static Cursor CrossNew = Cursors.Arrow;

        /// <summary>
        /// Runs once, before first use of any member, and after the field initializers, so its
        /// assignments win.
        /// </summary>
        static CursorManager()
        {
			Arrow = (Cursor)GetCursorFromResource("Arrow1");
			CrossNew = (Cursor)GetCursorFromResource("CrossNew");
			ArrowNew = (Cursor)GetCursorFromResource("ArrowNew");
			// Cross is readonly, so only its initializer and this static constructor may assign
			// it.
			Cross = (Cursor)GetCursorFromResource("Cross");
        }        
        #endregion
        #region 公共方法

        /// <summary>
        /// Private, so the class is used only through its static members.
        /// </summary>
        private CursorManager() { }

        /// <summary>
        /// 从资源文件创建光标
        /// </summary>
        /// <param name="cursor">位图</param>
        /// <param name="hotPoint">热点</param>
        /// <returns>动态光标</returns>
        public static Cursor CreateCursor(Bitmap cursor, Point hotPoint)
		{
			return null;
        
        }

        public static Cursor CreateCursor(String fileName)
        {
			return null;
        }

        /// <summary>
        /// 从资源文件中载入光标
        /// </summary>
        /// <param name="Name">资源名称</param>
        /// <returns>动态光标</returns>
        public static Cursor GetCursorFromResource(string Name)
        {
			return null;
        }

        #endregion
    }
}
