/*
 * Shows a company logo in a page with a picture control and a toolbar holding Save and Close
 * buttons. The constructor stores the incoming image value, swaps in the toolbar icons and loads
 * the image into the picture control at once. PreShowPage reapplies the toolbar colour and then
 * raises the page-ready event. Save reads the control's current value back into the stored field
 * before handing it to a helper.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.Styles;

namespace ZalveZa.BD
{
    /// <summary>
    /// 公司Logo
    /// </summary>
    public partial class CompanyLogo : UIPageBase
    {
        /// <summary>
        /// Backing store for ItemNCodeID; it stays empty until the constructor assigns it.
        /// </summary>
        string imageName="";

        internal string ItemNCodeID
        {
            get { return imageName; }
            set { imageName = value; }
        }

        /// <summary>
        /// 公司Logo
        /// </summary>
        /// <param name="strImageValue">图片参数</param>
        public CompanyLogo(string strImageValue)
        {
            // Must run first, since the following lines use btnClose, btnSave and tsPic.
            InitializeComponent();
            this.BackColor = Color.White;
            this.ItemNCodeID = strImageValue;
            btnClose.Image = Sheet.GetButtonImage("btnClose");
            btnSave.Image = Sheet.GetButtonImage("btnSave");
            this.DialogSizeAuto = true;
            // Must come after ItemNCodeID is set, because the image is loaded from that value.
            this.SetImageByItemNCodeID();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            this.TSStyleChanged();
            this.OnPageReady(new UIReadyEventArgs());
        }

        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            if (this.erpToolStrip1 != null)
            {
                Color temp = ZalveZa.Styles.CustomStyle.ColorAppBack;
                this.erpToolStrip1.BackColor = temp;
            }
        }

        /// <summary>
        /// 根据传进来的图片参数显示图片
        /// </summary>
        public void SetImageByItemNCodeID()
        {
            this.tsPic.Value4DBSet(ItemNCodeID);
            this.tsPic.ZoomFit();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Any failure while reading or saving is passed to WinFunction.DealWithError instead
            // of leaving the handler.
            try
            {

                // Overwrites the field with the control's value, so later reads of ItemNCodeID
                // return what was saved rather than the constructor argument.
                ItemNCodeID = (string)this.tsPic.Value4DBGet();
                CommonHelper.SaveImageByCompanyLogo(ItemNCodeID, true);

            }
            catch (Exception excep) { WinFunction.DealWithError(excep); }
        }
        /// <summary>
        /// 退出
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception excep)
            {
                WinFunction.DealWithError(excep);
            }
        }
    }
}
