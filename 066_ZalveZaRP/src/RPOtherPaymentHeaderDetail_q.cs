/*
 * Other-payment detail query tab built on the UIQuery base. It supplies
 * RPOtherPaymentHeaderDetail_Query as the presentation type and the shared Common.ResultGridHelper
 * as the result type, leaving the other types to the base, and disposes the presentation object on
 * disposal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.BaseObject;
using ZalveZa.UITool;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.UIBase;

namespace ZalveZa.RP
{
    /// <summary>
    /// 其他付款单明细查询TAB UI
    /// </summary>
    public partial class RPOtherPaymentHeaderDetail_q : UIQuery
    {
        #region 重载QueryPage中的方法，定义Query中的UI显示以及关联的Adaptor类型
        /// <summary>
        /// 查询显示的Adaptor
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.RP.Presentation.RPOtherPaymentHeaderDetail_Query);
            }
        }
        /// <summary>
        /// 设置Result结果集
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                // Uses the common grid helper rather than a result type specific to this page.
                return typeof(global::Common.ResultGridHelper);
            }
        }       
        #endregion Query事件

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposed before base.Dispose runs, and only on the disposing path.
                if (presentationQuery != null)
                    presentationQuery.Dispose();
            }

            base.Dispose(disposing);
        }

        #region 控件的事件代码
        /// <summary>
        /// Sizes the 44-high title and 40-high button panels to the page's 973 width, with layout
        /// suspended while the sizes are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // pnlTitle
            //
            this.pnlTitle.Size = new System.Drawing.Size(973, 44);
            //
            // pnlButton
            //
            this.pnlButton.Size = new System.Drawing.Size(973, 40);
            //
            // RPOtherPaymentHeaderDetail_q
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DialogSizeAuto = true;
            
            this.Name = "RPOtherPaymentHeaderDetail_q";
            this.Size = new System.Drawing.Size(973, 648);
            this.ResumeLayout(false);
        }

        #endregion 控件的事件代码
    }
}
