/*
 * Query screen for PeriodCloseBillUnAprove that only plugs two types into the UIQuery base: the
 * presentation query type and the adapter criteria type, each returned by a property override. The
 * base constructor receives the page parameters first, and the designer container is created after
 * that.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.IM.Adapter;



namespace ZalveZa.IM
{
    public class PeriodCloseBillUnAprove_q : UIQuery
    {
        private System.ComponentModel.IContainer components = null;

        public PeriodCloseBillUnAprove_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        protected override System.Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.IM.Presentation.PeriodCloseBillUnAprove_Query);
            }
        }
        protected override System.Type AdapterCriteriaType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.PeriodCloseBillUnAprove_Criteria);
            }
        }
        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Web 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
