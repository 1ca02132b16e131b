// Message boxes and the wait cursor of the grid controls, written from their calls (TSDataGridViewExt).
using System;
using System.Windows.Forms;

namespace ZalveZa.Controls
{
    public static class MessageHelper
    {
        public static void ShowWarning(Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInfo(string msg)
        {
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    public static class CursorHelper
    {
        public static void SetWaitCursor() { Cursor.Current = Cursors.WaitCursor; }

        public static void RestoreCursor() { Cursor.Current = Cursors.Default; }
    }
}
