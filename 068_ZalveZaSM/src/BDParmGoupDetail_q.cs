/*
 * Sets up a permission-aware query screen. Its base class builds the screen's parts from the types
 * returned here: the query presentation, the button adapter and the result adapter. The result
 * adapter is wired to the main grid, the subject tab and the expandable panel. The button adapter
 * is taken from the base with the close button hidden. A panel height event keeps the panel and
 * the subject group list at the same height.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.SM.ParmModule;
using ZalveZa.SM.Controls;
using TSPanelParmHeightArgs = ZalveZa.CM.Controls.TSPanelParmHeightArgs;

namespace ZalveZa.SM
{
    public partial class BDParmGoupDetail_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.SM.Presentation.BDParmGoupDetail_Query);
            }
        }

        protected override Type AdapterButtonType
        {
            get
            {
                return typeof(ZalveZa.SM.Adapter.BDParmGoupDetail_Button);
            }
        }

        private ZalveZa.SM.Presentation.BDParmGoupDetail_Query o_BDParmGoupDetail_Query = null;

        private ZalveZa.SM.Presentation.BDParmGoupDetail_Query CreateQueryPresentation()
        {
            // The presentation type needs a constructor that takes the query context and then this
            // control collection. The new object is kept in the field as well as returned. The
            // as-cast gives null if the created object is not a BDParmGoupDetail_Query.
            o_BDParmGoupDetail_Query = Activator.CreateInstance(this.PresentationQueryType, new object[] { queryContext, this.Controls }) as ZalveZa.SM.Presentation.BDParmGoupDetail_Query;
            return o_BDParmGoupDetail_Query;
        }

        protected override Type AdapterResultType
        {
            get { return typeof(ZalveZa.SM.Adapter.BDParmGoupDetail_Result); }
        }

        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            return new ZalveZa.SM.Adapter.BDParmGoupDetail_Result(this.grdMain, swptabSubject, tsbpnlEx);
        }

        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            ZalveZa.SM.Adapter.BDParmGoupDetail_Button tmpAdapterButton = base.OnGetAdapterButton(e) as ZalveZa.SM.Adapter.BDParmGoupDetail_Button;

            e.ShowCloseButton = false; //不显示【关闭】按钮

            return tmpAdapterButton;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(716, 44);
            // 
            // pnlButton
            // 
            this.pnlButton.Size = new System.Drawing.Size(716, 40);
            // 
            // BDParmGoupDetail_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "BDParmGoupDetail_q";
            this.Size = new System.Drawing.Size(716, 468);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// 动态调整Panel高度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tsh"></param>
        private void tsbpnlEx_TSPanelParmHeightChanged(object sender, TSPanelParmHeightArgs tsh)
        {
            try
            {
                // The chained assignment gives both the panel and the subject group list the
                // height carried by the event. Any exception is handed to the shared error handler
                // instead of leaving the event handler.
                this.tsbpnlEx.Height = this.lvwSubjectGroup.Height = tsh.TSPanelParmHeight;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
