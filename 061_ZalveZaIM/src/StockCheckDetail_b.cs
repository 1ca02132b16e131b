/*
 * Defines the editor for stock check detail lines. It overrides the UIBill base with the
 * edit-presentation, field and child-result types the base uses. The adapter button type is left
 * to the base. InitializeComponent creates the component container, and Dispose releases it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.BaseControl;
using ZalveZa.UIControl;
using ZalveZa.BaseType;

namespace ZalveZa.IM
{
    public class StockCheckDetail_b : UIBill
    {
        public StockCheckDetail_b(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        #region UIBill Members

        protected override Type PresentationEditType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.StockCheckDetail_Bill);
            }
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockCheckDetail_Field); }
        }

        /// <summary>
        /// The event args are ignored; every child result opens as StockCheckDetail_Result.
        /// </summary>
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.IM.Adapter.StockCheckDetail_Result);
        }

        #endregion


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose. The null check covers a call
            // made before InitializeComponent has run.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // The base dispose always runs, whether disposing is true or false.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #endregion
    }
}
