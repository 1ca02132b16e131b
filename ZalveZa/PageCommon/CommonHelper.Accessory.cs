// Types that 063 CommonHelper.2/.3/.6 name and no file holds: the session's login name under the two names
// the pieces read it by (both the settings' LoginName), the column-adding helper of the attachment tables,
// the exception report box, the attachment picture preview that its constructor shows, the data-provider
// names of the fiscal-year calls (the files show no codes for them: negative values, which no request
// carries), and the null-safe decimal conversion with its rounding to a number of digits.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZalveZa.Bill
{
    public static class CommonSessionInfo
    {
        public static string LoginName { get { return ZalveZa.AppConfig.Settings.LoginName; } }
    }
}

namespace ZalveZa.UIBase.LocalUI
{
    public static class DBConnectionOption
    {
        public static string LoginName { get { return ZalveZa.AppConfig.Settings.LoginName; } }
    }
}

namespace ZalveZa.Format { }
namespace Frame.Resource.Format { }
namespace CYSAREX.Reflection { }

namespace CYSAREX
{
    /// <summary>Adds columns to a table; dp is the shared instance the callers use.</summary>
    public class ColumnOp
    {
        public static readonly ColumnOp dp = new ColumnOp();

        public Column Add(DataTable table, string strName, Type type)
        {
            return new Column(table.Columns.Add(strName, type));
        }

        public class Column
        {
            private readonly DataColumn column;
            public Column(DataColumn column) { this.column = column; }
            public bool AllowNull { get { return column.AllowDBNull; } set { column.AllowDBNull = value; } }
        }
    }

    public static class TSMessageBox
    {
        public enum enTSMessageBoxStyle { GeneralExceptionReport }

        public static DialogResult Show(string strText, enTSMessageBoxStyle eStyle, int iOwner)
        {
            return System.Windows.Forms.MessageBox.Show(strText, eStyle.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

namespace CYSAREX.WebService
{
    public enum enDataProviderID
    {
        FiscalYear = -1,
        FiscalYearAdd = -2,
        FiscalPeriodAdd = -3,
        FiscalPeriod = -4,
    }
}

namespace CYSAREX.Data
{
    public static class TConvert
    {
        public static decimal ToDecimal(object value)
        {
            return value == null || value == DBNull.Value || Convert.ToString(value) == "" ? 0m : Convert.ToDecimal(value);
        }

        /// <summary>The value rounded to iDigits decimal places.</summary>
        public static decimal OfSplitDigits(this decimal value, int iDigits)
        {
            return Math.Round(value, iDigits);
        }
    }
}

namespace ZalveZa.Accessory
{
    /// <summary>Shows one attachment picture (bill ID, type, file name) in a dialog opened by its constructor;
    /// with bEditor a picture can be chosen and saved in its place.</summary>
    public class frmDrawingZoomPreview : Form
    {
        private readonly long lBillID;
        private readonly int iBillType;
        private readonly string strFileName;
        private readonly PictureBox picMain = new PictureBox();

        public frmDrawingZoomPreview(long lAccessoryBillID, byte bAccessoryBillType, string strAccessoryFileName, string strTitle, bool bEditor)
        {
            lBillID = lAccessoryBillID;
            iBillType = bAccessoryBillType;
            strFileName = strAccessoryFileName;
            Text = strTitle;
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            picMain.Dock = DockStyle.Fill;
            picMain.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(picMain);
            if (bEditor)
            {
                Button btnSelect = new Button();
                btnSelect.Text = "选择图片";
                btnSelect.Dock = DockStyle.Bottom;
                btnSelect.Click += BtnSelect_Click;
                Controls.Add(btnSelect);
            }
            string strContent;
            byte[] bData;
            ZalveZa.PageCommon.CommonHelper.GetImgFromAccessory(lBillID, iBillType, strFileName, out strContent, out bData);
            if (bData != null && bData.Length > 0)
                picMain.Image = Image.FromStream(new MemoryStream(bData));
            ShowDialog();
        }

        private void BtnSelect_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "*.jpg;*.jpeg;*.png;*.bmp;*.gif|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                byte[] bData = File.ReadAllBytes(dlg.FileName);
                ZalveZa.PageCommon.CommonHelper.SaveFileAccessory(lBillID, iBillType, strFileName, "", bData);
                picMain.Image = Image.FromStream(new MemoryStream(bData));
            }
        }
    }
}

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        private static bool ShowProxyError(int errorDataBase, CYSAREX.Data.Contants.enDataProxyError errorDataProxy, string errorDescription)
        {
            return ZalveZa.Data.WSSynCaller.ShowProxyError(errorDataBase, errorDataProxy, errorDescription);
        }

        /// <summary>Opens the attachment picture of the bill, type and file name in the preview.</summary>
        public static void ShowPicAccesssoryForm2(long lAccessoryBillID, byte bAccessoryBillType, string strAccessoryFileName, string strTitle, bool bEditor)
        {
            new ZalveZa.Accessory.frmDrawingZoomPreview(lAccessoryBillID, bAccessoryBillType, strAccessoryFileName, strTitle, bEditor);
        }
    }
}
