/*
 * Outer-order detail bill page that uses PTOuterOrderDetailGlue_Bill as its edit presentation and
 * hosts two child grids. OnGetPresentationEdit creates a move panel, adds it to the form and hands
 * it to that presentation. InitializeLayout places fields on top and a horizontal split below,
 * with grdChild in the upper half and grdInStock in the lower half. OnGetPresentationChild and
 * OnGetChildAdapterResult route child tabs by business object ID: 20035 goes to grdChild, and
 * every other ID goes to grdInStock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.PT.Presentation;
using ZalveZa.PT.Adapter;
using ZalveZa.PT.OuterOrder;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.PrjLib;


namespace ZalveZa.PT.OuterOrder
{
    /// <summary>  
    /// PTOuterOrderDetailGlue_b 的摘要说明.
    /// </summary>  
    public class PTOuterOrderDetailGlue_b : ZalveZa.UIBase.UIBill
    {
        /// <summary>  
        /// 设计器变量
        /// </summary>  
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.GroupBox grpInStock;
        private System.Windows.Forms.GroupBox tabDetail;
        private System.Windows.Forms.SplitContainer sctMain;
        private ZalveZa.UIControl.TSMovePanel presMove;
        /// <summary>
        /// Protected, while the other layout fields are private; it receives the in-stock detail
        /// result for every child ID other than 20035.
        /// </summary>
        protected ZalveZa.Controls.TSDataGridViewExt grdInStock;


        #region 业务代码
        /// <summary>
        /// PTOuterOrderDetailGlue_Bill
        /// </summary>
        protected override Type PresentationEditType
        {
            get
            {
                return typeof(PTOuterOrderDetailGlue_Bill);
            }
        }


        /// <summary>
        /// 获得编辑用的呈现服务
        /// </summary>
        /// <returns></returns>
        protected override PresentationEdit OnGetPresentationEdit()
        {
            // The "as" cast yields null if the base returns another presentation type; no move
            // panel is created then, and null is returned.
            PTOuterOrderDetailGlue_Bill presEdit = base.OnGetPresentationEdit() as PTOuterOrderDetailGlue_Bill;
            if(presEdit != null)
            {
                //定制移动面板
                presMove = new ZalveZa.UIControl.TSMovePanel();
                presMove.Title = "";

                presMove.Height = 100;
                // The panel is placed on the form before SetupMovePanel is called, so the
                // presentation receives a panel that already has a parent.
                this.Controls.Add(presMove);

                //挂接移动面板
                presEdit.SetupMovePanel(presMove);
            }
            return presEdit;
        }
        #endregion

        /// <summary>
        /// InStock
        /// </summary>
        protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
        {
            // The cast throws InvalidCastException if PageParms is not a string array.
            PresentationQuery presQry = new PresentationQuery(RequestPage.ConvertArrayToDict((string[])e.PageParms), this.Controls);

            #region 控制台菜单
            // The developer configuration menu is built only when AllowDevConfig is true;
            // otherwise the query is returned without it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig == true)
            {
                // This uses the same ID test as OnGetChildAdapterResult, so the menu targets the
                // grid that receives the results; change both together.
                if(e.BizObjID == 20035)
                {
                    presQry.CreateDevConfigMenu(new Control[] { grdChild });
                }
                else
                {
                    presQry.CreateDevConfigMenu(new Control[] { grdInStock });

                }
            }
            #endregion

            return presQry;

        }

        /// <summary>
        /// 取子Tab的业务对象适配器结果集
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e)
        {

            // For example, ID 20035 binds the out-stock result to grdChild, and any other ID,
            // including unknown ones, binds the in-stock result to grdInStock.
            if (e.BizObjID == 20035)
            {
                return new PTOuterOrdeOutStockDetail_Result(grdChild);
            }
            else
            {
                return new PTOuterOrdeInStockDetail_Result(grdInStock);
            }

        }

        /// <summary>  
        /// 清理所有正在使用的资源。
        /// </summary>  
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>  
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);

        }


        /// <summary>  
        /// 页面布局
        /// </summary>  
        private void InitializeLayout()
        {
            this.grpInStock = new System.Windows.Forms.GroupBox();
            this.grpInStock.Text = "";
            this.tabDetail = new System.Windows.Forms.GroupBox();
            this.tabDetail.Text = "";
            this.sctMain = new System.Windows.Forms.SplitContainer();
            this.grdInStock = new ZalveZa.Controls.TSDataGridViewExt();

            // pnlFields docks to the top of pnlPage, and sctMain fills whatever height remains.
            this.pnlFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.sctMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdInStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpInStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDetail.Dock = System.Windows.Forms.DockStyle.Fill;

            // grdChild is moved into tabDetail, which sits in the upper split panel; grdInStock
            // sits inside grpInStock in the lower one.
            this.tabDetail.Controls.Add(this.grdChild);
            this.grpInStock.Controls.Add(this.grdInStock);
            this.sctMain.Panel1.Controls.Add(this.tabDetail);
            this.sctMain.Panel2.Controls.Add(this.grpInStock);
            this.pnlPage.Controls.Add(this.pnlFields);
            this.pnlPage.Controls.Add(this.sctMain);

            this.pnlFields.BringToFront();
            this.grdInStock.BringToFront();
            this.grdChild.BringToFront();
            this.grpInStock.BringToFront();
            this.tabDetail.BringToFront();
            // WinForms docks from the back of the z-order to the front, so bringing sctMain
            // forward after pnlFields lets the top panel claim its strip first and the split fill
            // the rest.
            this.sctMain.BringToFront();
            this.pnlPage.BringToFront();

            // Horizontal orientation stacks Panel1 above Panel2 instead of side by side.
            this.sctMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // Panel1 gets 200 pixels of height, and Panel2 takes the remainder.
            this.sctMain.SplitterDistance = 200;
        }



        #region Windows 窗体设计器生成的代码
        /// <summary>  
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改  
        /// 此方法的内容。  
        /// </summary>  
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            // 
            // PTOuterOrderDetailGlue_b
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion  
    }
}
