using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.SM
{
    public partial class SMInvoiceAdvanceReceive_d : ZalveZa.UIBase.UIDefine
    {
        /// <summary>
        /// The base define form creates its field adapter from this type.
        /// </summary>
        protected override Type AdapterFieldType
        {
            get { return typeof(ZalveZa.SM.Adapter.SMInvoiceAdvanceReceive_Field); }
        }

        protected override Type PresentationEditType
        {
            // The edit presentation that binds the advance-receipt fields is created from this
            // type.
            get { return typeof(ZalveZa.SM.Presentation.SMInvoiceAdvanceReceive_Edit); }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called from Dispose(), not from a finalizer, and
            // only if the designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
