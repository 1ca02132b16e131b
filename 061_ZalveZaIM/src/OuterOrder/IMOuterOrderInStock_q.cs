/*
 * Fast query page for outer-order in-stock bills that only names its presentation query and result
 * types, so the UIQueryFast base creates and runs both. The constructor hands the page parameters
 * to the base before building its own components, and Dispose releases those components before the
 * base cleans up.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon.Controls;
using ZalveZa.Presentation;
using ZalveZa.IUI;
using ZalveZa.UIBase;
using ZalveZa.IM.Adapter;
using ZalveZa.IM.Presentation;
using C = CYSAREX.DWPUB.Contants;
using ZalveZa.UIBase_Perm;
#endregion	


namespace ZalveZa.IM.OuterOrder
{
    public class IMOuterOrderInStock_q : UIQueryFast
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        /// <summary>
        /// Page parameters go to the base first, which keeps them for the presentation query it
        /// creates.
        /// </summary>
        public IMOuterOrderInStock_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }


        #region Dispose

        /// <summary>
        /// Components are released only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Basic
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

        #endregion

        #region Properties

        //O/R PRESENTATION MAP属性 
        protected override Type PresentationQueryType
        {
            get { return typeof(IMOuterOrderInStock_Query); }
        }
        protected override Type AdapterResultType
        {
            get { return typeof(IMOuterOrderInStock_Result); }
        }


        #endregion
    }
}
