/*
 * Collects a product name and a parameter group in a small dialog page, then passes them to a
 * CMEditItem dialog as a string dictionary and closes itself. The constructor stores a
 * caller-supplied ItemPropertyNCodeID01 value, limits the group picker's list to the name column
 * and wires the two buttons. OK checks both inputs before building the dictionary, while Cancel
 * just closes the page. Errors from either handler go to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.CM.Controls;
using ZalveZa.CM.Properties;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.CM
{
    public partial class CMAddProduct : UIPageBase
    {
        /// <summary>
        /// Passed on unchanged as the ItemPropertyNCodeID01 entry in btnOK_Click.
        /// </summary>
        private string ItemPropertyNCodeID01s;

        #region SYS GEN METHOD

        /// <summary>
        /// 构造方法
        /// </summary>
        public CMAddProduct(string strItemPropertyNCodeID01s)
        {
            InitializeComponent();

            ItemPropertyNCodeID01s = strItemPropertyNCodeID01s;

            // Clearing first leaves DoorParmGroupHeaderName as the only list column.
            txtDoorParmGroup.ListColumns.Clear();
            txtDoorParmGroup.ListColumns.Add("DoorParmGroupHeaderName");

            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only trailing whitespace is trimmed, so a name made only of spaces is rejected;
                // the value sent on is read from Value4DB, not from s.
                string s = txtItemNCodeName.Text.TrimEnd();

                if (s == "")
                {
                    WinFunction.ShowNormalMessage("产品名称不能为空");
                    return;
                }

                // DBNull here means no parameter group has been picked.
                if (txtDoorParmGroup.Value4DB == System.DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请选择参数组");
                    return;
                }

                // Every entry is a string, so both Value4DB values are converted with ToString.
                ZalveZa.BaseType.StringDict sd = new StringDict();
                sd.Add("_BizObjID", "30010");
                sd.Add("ItemNCodeID", "0");
                sd.Add("BOMDoorHeaderID", "0");
                sd.Add("ItemPropertyNCodeID01", ItemPropertyNCodeID01s);
                sd.Add("ItemNCodeName", txtItemNCodeName.Value4DB.ToString());
                sd.Add("BOMDoorGroupID", txtDoorParmGroup.Value4DB.ToString());

                // This page closes only after ShowDialogPage returns.
                RequestPage.ShowDialogPage(new CMEditItem(sd));
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        ///  界面加载完成后触发的方法
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raised after the base preparation has run.
            UIReadyEventArgs sysPageReadyEventArgs = new UIReadyEventArgs();
            OnPageReady(sysPageReadyEventArgs);
        }

        /// <summary>
        /// 清理任何正在使用的资源。必须重载基类Dispose方法才能清理自定义组件。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(Boolean disposing)
        {
            // The designer container is disposed only on an explicit Dispose call.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
