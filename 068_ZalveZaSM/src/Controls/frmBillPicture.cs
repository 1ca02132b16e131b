using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using CYSAREX.Data.Contants;
using System.Data;

namespace ZalveZa.SM.Controls
{
    public class frmBillPicture : UIPageBase
    {
        #region private variable
        private long _BillID = 0;
        private string _ImageValue = "";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpBillPicture;
        private ZalveZa.UIControl.TSPicture tsPicBill;
        #endregion

        #region get and set
        public string strImageValue
        {
            get
            {
                return _ImageValue;
            }
        }
        #endregion

        #region 子类在构造函数中可以修改的属性
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmBillPicture(long InvoiceDetailID)
        {
            InitializeComponent();

            // The ImageChanged handler is attached after the bill ID is set, and before the first
            // load.
            DialogSizeAuto = true;
            _BillID = InvoiceDetailID;
            //同步图片
            tsPicBill.ImageChanged += PictureChanged;
            //读取图片
            ReadPicture(_BillID);
        }
        #endregion

        #region UIF 事件响应相关
        private void PictureChanged(object sender, EventArgs e)
        {
            try
            {
                //修改图片
                SaveBillPicture(_BillID, (string)tsPicBill.Value4DBGet());
                // The value is read again after the save, so a compressed picture written back
                // during SaveBillPicture is what the caller sees in strImageValue.
                _ImageValue = (string)tsPicBill.Value4DBGet();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs eventArgs = new UIReadyEventArgs();
            OnPageReady(eventArgs);
        }

        private void SaveBillPicture(long lngOrderSecondID, string strBillValue)
        {
            // An empty value means the picture was cleared, so there is nothing to compress.
            if (strBillValue != "")
            {
                // The limit counts characters of the stored string, not bytes of the image.
                if (strBillValue.Length > 1024 * 300)
                {
                    // Only values longer than 1024 * 300 = 307,200 characters are shrunk, to a
                    // width of 500; shorter values pass through untouched. Writing the result back
                    // with Value4DBSet puts the smaller picture into the control.
                    strBillValue = CommonFuntion.GetValue4DBFromImage(DealWithImage.GetCompressedImageWithWidth(CommonFuntion.GetImageFromValue4DB(strBillValue), 500));
                    tsPicBill.Value4DBSet(strBillValue);
                }
            }
        }

        private void ReadPicture(long lngOrderID)
        {
            // A bill ID of zero has no stored attachment, so the control is cleared without
            // calling the server.
            if (lngOrderID == 0)
            {
                tsPicBill.Value4DBSet("");
                return;
            }

            string strBillValue = "";
            // The attachment is looked up by the file name "2" for this bill.
            strBillValue = GetAccessoryDataFromID(lngOrderID, "2");

            try
            {
                // If the stored value cannot be shown, the picture is cleared instead of the error
                // reaching the constructor.
                tsPicBill.Value4DBSet(strBillValue);
                tsPicBill.ZoomFit();
            }
            catch (Exception)
            {
                tsPicBill.Image = null;
            }
        }

        /// <summary>
        /// 获取账单附件的方法
        /// </summary>
        /// <param name="lngAccessoryID"></param>
        /// <param name="strAccessoryFileName"></param>
        /// <returns></returns>
        public String GetAccessoryDataFromID(long lngAccessoryID, string strAccessoryFileName)
        {
            byte lngAccessoryType = 0;

            int iTotalRecords = 0;
            enDataProxyError objCSLAError = enDataProxyError.None;
            string strErrorMsg = "";

            // Doubling single quotes keeps the name inside its quoted literal in the filter
            // string.
            string strSafeFileName = (strAccessoryFileName ?? "").Replace("'", "''");
            DataView pDataView = WSSynCaller.GetOnePage(false, 49802,
                          "AccessoryBillID= " + lngAccessoryID + " and AccessoryBillType =" + lngAccessoryType + " and AccessoryFileName = '" + strSafeFileName + "'", out iTotalRecords, out objCSLAError, out strErrorMsg);

            WinFunction.ParseDBReturn(iTotalRecords, objCSLAError, strErrorMsg);

            // Returns null when no attachment row matches; ReadPicture passes this straight to the
            // control.
            if (pDataView.Count <= 0)
                return null;

            return pDataView[0]["AccessoryContent"].ToString(); //图片
        }

        #endregion

        #region 资源清理
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 自动生成代码
        /// <summary>
        /// 设计器支持所需的方法，不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBillPicture = new System.Windows.Forms.GroupBox();
            this.tsPicBill = new ZalveZa.UIControl.TSPicture();
            this.grpBillPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsPicBill)).BeginInit();
            // 
            // grpBillPicture
            // 
            this.grpBillPicture.Controls.Add(this.tsPicBill);
            this.grpBillPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBillPicture.Location = new System.Drawing.Point(0, 209);
            this.grpBillPicture.Name = "gbBillPicture";
            this.grpBillPicture.Size = new System.Drawing.Size(180, 448);
            this.grpBillPicture.TabIndex = 3;
            this.grpBillPicture.TabStop = false;
            this.grpBillPicture.Text = "订单图片";
            // 
            // tsPicBill
            // 
            this.tsPicBill.DeleteButtonVisible = true;
            this.tsPicBill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsPicBill.DoubleClickViewPicture = false;
            this.tsPicBill.Image = null;
            this.tsPicBill.ImageName = "";
            this.tsPicBill.LeftButton4Select = false;
            this.tsPicBill.LoadButtonVisible = true;
            this.tsPicBill.LoadFilePromptSize = 0;
            this.tsPicBill.Location = new System.Drawing.Point(3, 17);
            this.tsPicBill.Name = "tsPicBill";
            this.tsPicBill.SaveButtonVisible = true;
            this.tsPicBill.SaveFileDefaultName = "";
            this.tsPicBill.Size = new System.Drawing.Size(174, 428);
            this.tsPicBill.TabIndex = 0;
            this.tsPicBill.TabStop = false;
            this.tsPicBill.ZoomPercent = 100;
            // 
            // frmBillPicture
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBillPicture);
            this.grpBillPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsPicBill)).EndInit();
            this.Size = new System.Drawing.Size(350, 350);

        }
        #endregion

    }
}
