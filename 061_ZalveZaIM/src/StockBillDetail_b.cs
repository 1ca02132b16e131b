/*
 * Defines the editor for stock bill detail lines by telling the UIBill base which field,
 * edit-presentation, child-result and button types to use. StockBillDetailMeterial_b derives from
 * it and replaces most of these types. InitializeComponent creates the component container, and
 * Dispose releases it.
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using System.Windows.Forms;

namespace ZalveZa.IM
{
    public class StockBillDetail_b : UIBill
    {
        public StockBillDetail_b(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockBillDetail_Field); }
        }

        protected override Type PresentationEditType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.StockBillDetail_Bill);
            }
        }

        /// <summary>
        /// The event args are ignored; every child result opens as StockBillDetail_Result, unless a
        /// subclass overrides this.
        /// </summary>
        protected override Type OnGetChildAdapterResultType(UIOpenResultEventArgs e)
        {
            return typeof(ZalveZa.IM.Adapter.StockBillDetail_Result);
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockBillDetail_Button); }
        }

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region UIBill Members

        #endregion

        

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose. During finalization only the
            // base is called.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base dispose runs last, after this control's own container has been released.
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
