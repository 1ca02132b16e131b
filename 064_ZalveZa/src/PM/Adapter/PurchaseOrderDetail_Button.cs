/*
 * Adapts the purchase order detail page's tool strip. After the base adapter creates the buttons,
 * it looks up nine of them by key and keeps them in fields. On each page status change, the base
 * status rules run first. Then, only in the subscription client edition, those nine buttons are
 * hidden.
 */
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;

namespace ZalveZa.PM.Adapter
{
    public class PurchaseOrderDetail_Button : AdapterButtonToolStrip
    {
        /// <summary>
        /// The strip goes to the base adapter, and the button fields stay null until
        /// OnButtonCreated fills them.
        /// </summary>
        public PurchaseOrderDetail_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
        // Lost button fields, declared from their use (OnButtonCreated fills them from GetButton).
        private ZalveZa.BaseType.IERPButton _btnGridSelectSourceMT, btnCreateRefStockBill, btnDownRefStockBill, btnMoreNew,
            EnterAdd, Complete, UnComplete, LineClose, LineUnClose;

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            // Every field set here is null-checked before use in ChangeButtonStatus, so a lookup
            // that yields null is simply skipped there.
            _btnGridSelectSourceMT = GetButton("_btnGridSelectSourceMT");

            btnCreateRefStockBill = GetButton("btnCreateRefStockBill");
            btnDownRefStockBill = GetButton("btnDownRefStockBill");

            btnMoreNew = GetButton("btnMoreNew");

            #region 追加"EnterAdd"
            this.EnterAdd = GetButton("EnterAdd");
            #endregion

            Complete = GetButton("Complete");
            UnComplete = GetButton("UnComplete");

            #region 行关闭追加两个个按钮(LineClose/LineUnClose)
            LineClose = GetButton("LineClose");
            LineUnClose = GetButton("LineUnClose");
            #endregion


        }

        /// <summary>
        /// 按单据状态设置按钮
        /// </summary>
        public override void ChangeButtonStatus(string strPageStatus)
        {
            // The base rules must run first, because the hiding below comes after them and so
            // overrides any visibility they gave these buttons.
            base.ChangeButtonStatus(strPageStatus);

            #region 订阅版本隐藏以下按钮
            // In any other edition this method changes nothing beyond the base, and these buttons
            // keep whatever visibility the base set.
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.Subscription)
            {
                if (_btnGridSelectSourceMT != null)
                    _btnGridSelectSourceMT.Visible = false;

                if (LineClose != null)
                    LineClose.Visible = false;

                if (LineUnClose != null)
                    LineUnClose.Visible = false;

                if (btnCreateRefStockBill != null)
                    btnCreateRefStockBill.Visible = false;

                if (btnDownRefStockBill != null)
                    btnDownRefStockBill.Visible = false;
                      
                if (btnMoreNew != null)
                    btnMoreNew.Visible = false;

                if (Complete != null)
                    Complete.Visible = false;
                if (UnComplete != null)
                    UnComplete.Visible = false;

                if (EnterAdd != null) 
                    EnterAdd.Visible = false;
            }
            #endregion


        }

    }
}
