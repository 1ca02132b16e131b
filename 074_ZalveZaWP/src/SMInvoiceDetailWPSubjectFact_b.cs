/*
 * Holds the code side of a bill detail page that also implements IPlugin. It exposes a PassValue
 * dictionary and overrides the field, edit, button and child hooks of UIBill so that each one
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.IUI;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.PageExec;
using ZalveZa.TD;
using ZENROVIO.Base;
using ZENROVIO.Base.Datas;
using ZENROVIO.Base.Commons;
using ZENROVIOBase.Commons;
using CYSAREX.DWPUB.Contants;
using ZENROVIO;

namespace ZalveZa.WP
{
    public partial class SMInvoiceDetailWPSubjectFact_b : UIBill, IPlugin
    {
        /// <summary>
        /// A dictionary of named values that any caller can set.
        /// </summary>
        public Dictionary<string, object> PassValue { get; set; }
        void pgBaseDetailWPSubjectFact_b_TSStyleChanged(object sender, EventArgs e)
        {
        }

        void pgBaseDetailWPSubjectFact_b_CultureChanged(object sender, EventArgs e)
        {
        }


        #region AdapterField

        /// <summary>
        /// Returns null, so this page supplies no field adapter type of its own;
        /// PresentationEditType and AdapterButtonType do the same for their types.
        /// </summary>
        protected override Type AdapterFieldType { get { return null; } }

        #endregion

        #region PresentationEdit

        protected override Type PresentationEditType { get { return null; } }

        #endregion



        #region Child Proc

        /// <summary>
        /// Both child hooks return null for every request, so this page provides no child adapter
        /// or child presentation.
        /// </summary>
        protected override IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e)
        {
            return null;
        }

        protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            return null;
        }


        #endregion

        #region AdapterButton

        protected override Type AdapterButtonType
        {
            get
            {
                return null;

            }
        }

        #endregion AdapterButton

        protected override void Dispose(bool disposing)
        {
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception) { }
        }

        private void ReadAuthBackClickButton()
        {
        }
    }
}
