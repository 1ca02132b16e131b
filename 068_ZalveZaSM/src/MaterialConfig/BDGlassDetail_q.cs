/*
 * Runs a query page for glass records: a series tree on the left filters a result grid, and a
 * docked area shows the selected row's item settings and images. The Load handler builds the tree,
 * then picks a layout from the "_PromptMode" page parameter. Prompt mode shows the bare grid with
 * buttons. Any other mode docks the grid, item panel and image panel into separate frames. Each
 * change of the grid's current cell feeds the selected row to the item panel and its ID to the
 * image panel. The query and adapter objects made by the override hooks are kept in fields so that
 * TransferItemSeries can read selected rows and re-run the query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.Jalnelia.Public.Docking.IEventArgs;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;

namespace ZalveZa.SM.MaterialConfig
{
	public partial class BDGlassDetail_q : UIQueryPerm
	{
		#region override MYButton  function   用于工具栏按钮
		
			/// <summary>
			/// 加载页面
		/// </summary>
        private void BDNCodePage_q_Load(object sender, System.EventArgs e)
        {
            // The tree is built first in both modes, because the layout branches below only move
            // the grid and panels.
            this.InitTreeView();
            // Only the exact value "1" selects prompt mode. A missing key or any other value takes
            // the docked layout.
            if (this.PageParms.ContainsKey("_PromptMode") == true && this.PageParms["_PromptMode"] == "1")
            {
                this.pnlButton.Visible = true;
                // In prompt mode the dock container is taken out of Panel2 and the grid sits there
                // directly, so no dock frames are ever created.
                this.splitContainer1.Panel2.Controls.Remove(this.dockContainer);
                this.splitContainer1.Panel2.Controls.Add(this.grdMain);
                this.queryItemCompany.Visible = false;
            }
            else
            {
                // InitDock must run before the three Controls.Add calls below, because it is what
                // creates frmMain, frmItemCompany and frmImage.
                this.InitDock();
                this.pnlButton.Visible = false;
                this.frmMain.Controls.Add(this.grdMain);
                this.frmItemCompany.Controls.Add(this.queryItemCompany);
                this.frmImage.Controls.Add(this.itemImageConfig);
                this.itemImageConfig.Dock = DockStyle.Fill;
                this.queryItemCompany.Dock = DockStyle.Fill;
            }
            // The handler is attached after layout, so every current-cell change, whether from the
            // mouse or the keyboard, goes through grdMain_Click.
            this.grdMain.CurrentCellChanged += new System.EventHandler(this.grdMain_Click);
        }

        /// <summary>
        /// 初始化玻璃系列树
        /// </summary>
        private void InitTreeView()
        {
            this.tvList.TreeType = 4;
            this.tvList.RootName = "玻璃系列";
            this.tvList.SelectedItemTitle = "所属玻璃系列："; 
            // This must be set before the next line, which uses it to build the filter
            // "NCodeClassID=" plus this value.
            this.tvList.TVNCodeClassID = 2068;
            this.tvList.TreeViewDataSource = (DataView)this.tvList.GetNCodeTVDataByView(1006601, "NCodeClassID=" + this.tvList.TVNCodeClassID);
            // The tree is rebuilt only after its data source is assigned, so it shows the filtered
            // view.
            this.tvList.ReBuldTreeView();
        }

        private void InitDock()
        {
            DockableFormInfo dockablemenctrl1;
            DockableFormInfo dockablemenctrl2;
            DockableFormInfo dockablemenctrl3;

            this.frmMain = new Form();
            this.frmMain.ControlBox = false;
            this.frmImage = new Form();
            this.frmImage.Text = "图片设置";
            this.frmItemCompany = new Form();
            this.frmItemCompany.Text = "物料设置";
            this.frmItemCompany.Bounds = new Rectangle(0, 0, 400, 400);
            // With TopLevel false, frmMain can be hosted as a child inside the dock container
            // rather than as its own window.
            this.frmMain.TopLevel = false;

            //形成停靠窗口的框架
            dockablemenctrl1 = this.dockContainer.Add(this.frmMain, zAllowedDock.All, new Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"));
            dockablemenctrl2 = this.dockContainer.Add(this.frmImage, zAllowedDock.Top, new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"));
            dockablemenctrl3 = this.dockContainer.Add(this.frmItemCompany, zAllowedDock.Top, new Guid("1da6e328-d158-47de-a4ea-14172c287006"));
            // Docking order matters: the item form goes to the right first, and the image form is
            // then docked below it, relative to it.
            this.dockContainer.DockForm(dockablemenctrl3, System.Windows.Forms.DockStyle.Right, zDockMode.Inner);
            this.dockContainer.DockForm(dockablemenctrl2, dockablemenctrl3, System.Windows.Forms.DockStyle.Bottom, zDockMode.Inner);
            // The main grid frame fills the remaining outer area left by the two right-hand
            // frames.
            this.dockContainer.DockForm(dockablemenctrl1, System.Windows.Forms.DockStyle.Fill, zDockMode.Outer);

            if (ZalveZa.AppConfig.Settings.ClientSoftFlag != ZalveZa.AppConfig.Settings.enClientSoftFlag.aldera)
            {
                // The panel is removed only after the image panel has been placed against it.
                // Outside the aldera client the right side shows pictures only.
                this.dockContainer.Remove(dockablemenctrl3);
            }
        }

        private void dockContainer_FormClose(object sender, FormEventArgs e)
        {
            e.Form.Close();
        }

        private void dockContainer_FormClosing(object sender, DockableFormClosingEventArgs e)
        {
            this.dockContainer.GetFormInfo(e.Form);
            // Every close request from the dock container is cancelled, so the docked frames stay
            // in place.
            e.Cancel = true;
        }

        /// <summary>
        /// 创建一个可停靠的窗口
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        private static System.Windows.Forms.Form CreateWindowByGuid(Guid uid)
        {
            if (uid == new Guid("a6402b80-2ebd-4fd3-8930-024a6201d001"))
            {
                return CreateWindow(200, 100, 150, 450, System.Drawing.Color.LemonChiffon, "Form1");
            }
            if (uid == new Guid("096b52a7-5f4b-44ee-ab77-9830ec717002"))
            {
                return CreateWindow(700, 100, 150, 450, System.Drawing.Color.LightBlue, "入库记录");
            }
            if (uid == new Guid("3d8466c1-e406-4e47-b744-6915afe6e003"))
            {
                return CreateWindow(700, 100, 150, 450, System.Drawing.Color.LightBlue, "采购在途");
            }
            if (uid == new Guid("0a3f4468-080b-404e-b012-997b93ed2005"))
            {
                return CreateWindow(700, 100, 200, 150, System.Drawing.Color.LightBlue, "Form 5 - [close disabled]");
            }
            if (uid == new Guid("1da6e328-d158-47de-a4ea-14172c287006"))
            {
                return CreateWindow(700, 100, 200, 150, System.Drawing.Color.LightBlue, "出库记录");
            }
            if (uid == new Guid("fe4d6143-1934-4df3-9fca-be8ddfe19008"))
            {
                return CreateWindow(700, 100, 300, 450, System.Drawing.Color.LightGreen, "Form 7");
            }

            throw new InvalidOperationException();
        }

        private static Form CreateWindow(int x, int y, int width, int height, System.Drawing.Color color, object text)
        {
            Form form = new Form();
            form.Bounds = new Rectangle(x, y, width, height);
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            form.Text = (string)text;
            form.TopLevel = false;
            return form;
        }


		/// <summary>
		/// 释放资源
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Only managed components are released, and only on an explicit Dispose call; the base
            // class then does its own cleanup.
            if (disposing && this.components != null)
                this.components.Dispose();

			base.Dispose( disposing );
        }
		#endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvList = new ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv();
            this.queryItemCompany = new ZalveZa.SM.MaterialConfig.ItemCompanyQuery();
            this.dockContainer = new ZalveZa.Jalnelia.Public.Docking.DockContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 84);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.queryItemCompany);
            this.splitContainer1.Panel2.Controls.Add(this.dockContainer);
            this.splitContainer1.Size = new System.Drawing.Size(793, 465);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 11;
            // 
            // tvList
            // 
            this.tvList.CanNodeMove = false;
            this.tvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvList.IsExpand = false;
            this.tvList.Location = new System.Drawing.Point(0, 0);
            this.tvList.Name = "tvList";
            this.tvList.NCodeIDStr = "";
            this.tvList.RootName = null;
            this.tvList.SelectedItemName = null;
            this.tvList.SelectedItemTitle = null;
            this.tvList.Size = new System.Drawing.Size(150, 465);
            this.tvList.TabIndex = 13;
            this.tvList.TreeType = 0;
            this.tvList.TreeViewDataSource = null;
            this.tvList.TVNCodeClassID = 0;
            //
            //queryItemCompany
            //
            this.queryItemCompany.Dock = System.Windows.Forms.DockStyle.Right;
            this.queryItemCompany.Location = new System.Drawing.Point(278, 0);
            this.queryItemCompany.Name = "queryItemCompany";
            this.queryItemCompany.Size = new System.Drawing.Size(363, 465);
            this.queryItemCompany.TabIndex = 4;
            // 
            // dockContainer
            // 
            this.dockContainer.BackColor = System.Drawing.Color.FromArgb(118, 118, 118);
            this.dockContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockContainer.Location = new System.Drawing.Point(0, 0);
            this.dockContainer.Name = "dockContainer";
            this.dockContainer.Size = new System.Drawing.Size(641, 465);
            this.dockContainer.TabIndex = 3;
            // 
            // BDGlassDetail_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "BDGlassDetail_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        
        #region 选择玻璃系列 数据
        /// <summary>
        /// 选择产品名称
        /// </summary>
        /// <returns></returns>
        public long SelectNCodeItemID()
        {
            // Returns 0 when nothing is selected or the cell is DBNull. For example, if the first
            // selected cell lies in a row whose NCodeItemID is 57, the method returns 57.
            long NCodeItemID = 0;

            if (grdMain.SelectedCells.Count > 0)
            {
                // Only the first selected cell's row counts, even when several rows are selected.
                int CurrentCell = grdMain.SelectedCells[0].RowIndex;
                //取ID
                if (grdMain["NCodeItemID", CurrentCell].Value != DBNull.Value)
                    NCodeItemID = Convert.ToInt64(grdMain["NCodeItemID", CurrentCell].Value);
            }
            return NCodeItemID;
        }

        private void grdMain_Click(object sender, EventArgs e)
        {
            try
            {

                // Cleared on every cell change, so a value left over from an earlier transfer is
                // not kept.
                this.MaterialCodeValue = "";

                if (this.PageParms.ContainsKey("_PromptMode") == true && this.PageParms["_PromptMode"] == "1")
                {
                    // InitDock, which creates frmImage, runs only outside prompt mode, so this
                    // return also keeps the method from touching the image frame here.
                    return;
                }
                //取当前行ID
                if (grdMain.SelectedCells.Count > 0)
                {
                    int CurrentCell = grdMain.SelectedCells[0].RowIndex;
                    int iCurrentColIndex = grdMain.SelectedCells[0].ColumnIndex;

                    // Header cells report a row or column index of -1, and these clear the image
                    // panel instead.
                    if (CurrentCell >= 0 && iCurrentColIndex >= 0)
                    {

                        DataRowView drv = grdMain.Rows[CurrentCell].DataBoundItem as DataRowView;
                        // The four flags are set to 1 under a lock on the table before the row is
                        // passed on, so the item panel reads them already set.
                        lock (drv.DataView.Table)
                        {
                            drv["UseItemAttrib1"] = 1;
                            drv["UseItemAttrib2"] = 1;
                            drv["UseItemAttrib3"] = 1;
                            drv["UseItemAttrib6"] = 1;
                        }

                        queryItemCompany.SetDataSource(grdMain.Rows[CurrentCell]);

                        // A DBNull ID becomes 0, the same value the image panel gets when there is
                        // no valid selection.
                        long NCodeItemID = grdMain["NCodeItemID", CurrentCell].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain["NCodeItemID", CurrentCell].Value);

                        string Scte = grdMain["NCodeName", CurrentCell].Value.ToString();
                        // For example, NCodeName "G100" sets the frame title to "[G100]图片", and an
                        // empty name restores the default title.
                        if (Scte != "")
                            this.frmImage.Text = "[" + Scte + "]图片";
                        else
                            this.frmImage.Text = "图片设置";
                        itemImageConfig.NCodeItemID = NCodeItemID;
                    }
                    else
                    {
                        itemImageConfig.NCodeItemID = 0;
                    }
                }
                else
                {
                    itemImageConfig.NCodeItemID = 0;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported through DealWithError rather than thrown out of the
                // cell-change event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion


        #region PrePareNew

        public override void PreShowPage()
        {
            base.PreShowPage();
        }


       

        #region 定制页面
        /// <summary>
        /// 定义查询条件类型
        /// </summary>
        protected override Type PresentationQueryType
        {
            get { return typeof(BDGlassDetail_Query); }
        }

        /// <summary>
        /// 定义数据适配器类型
        /// </summary>
        protected override Type AdapterResultType
        {
            get { return typeof(BDGlassDetail_Result); }
        }
        /// <summary>
        /// 获得查询结果适配器
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            //适配器，将界面显示的数据单元格与查询类指定的字段进行绑定
            adapterResutl = new BDGlassDetail_Result(grdMain, this.tvList,this.queryItemCompany);

            return adapterResutl;
        }


        

        /// <summary>
        /// 获得查询类，用于查询数据库
        /// </summary>
        /// <returns></returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The "as" cast yields null if the base returns another query type. The stored query
            // is what TransferItemSeries re-runs.
            this.mBDGlassDetail_Query = base.OnGetPresentationQuery() as BDGlassDetail_Query;
            return this.mBDGlassDetail_Query;
        }
        #endregion
        #endregion

        #region 用于

        /// <summary>
        /// 将选中的玻璃移动到其它系列
        /// </summary>
        public void TransferItemSeries()
        {
            this.MaterialCodeValue = "";
            List<DataRow> ls = ((AdapterResultGrid)this.adapterResutl).ReadSelectedLine();
            int DataType = 2068;
            string seqClassValue = "";
            // Builds a comma-separated ID list and a "、"-separated code list. For example, rows
            // with IDs 11 and 12 and codes G1 and G2 give "11,12" and "G1、G2、".
            foreach (DataRow dr in ls)
            {
                string seqClassType = "";
                if (DataType == 3)
                {
                    seqClassType = dr["ItemNCodeID"].ToString().TrimEnd();
                }
                else
                {
                    // With DataType fixed at 2068, the NCodeItemID column is the one read for each
                    // row.
                    seqClassType = dr["NCodeItemID"].ToString().TrimEnd();
                }
                if (seqClassValue != "")
                {
                    seqClassValue = seqClassValue + ",";
                }
                seqClassValue = seqClassValue + seqClassType;
                this.MaterialCodeValue = this.MaterialCodeValue + dr["NCode"].ToString() + "、";
            }
            //判断是否选择了有效的数据行
            if (seqClassValue == "")
            {
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
            MaterialFunName = "原材料";
            LogOperator = "操作";
            LogObject = "系统管理_基础资料_原材料_移动（玻璃）";
            LogContent = string.Format("对产品信息原材料玻璃界面中选中【玻璃编码】为{0}数据行进行移动", this.MaterialCodeValue);

            // The log entry is written before the transfer dialog opens, using the code list built
            // above.
            CommonHelper.SysLog(MaterialFunName, LogOperator, LogObject, LogContent);
            RequestPage.ShowDialogPage(new BDTransferMeterial(seqClassValue, DataType)); 
            // The query is re-run after the dialog call returns, so the grid is reloaded from the
            // database.
            mBDGlassDetail_Query.PerformQuery();
        }


        #endregion
			
		}

}
