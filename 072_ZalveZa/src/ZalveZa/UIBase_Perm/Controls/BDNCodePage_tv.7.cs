/*
 * Loads the data behind this tree control and lays the control out. Two fetch methods send their
 * request through WSSynCaller, either as a stored-procedure call or as a view query with a
 * condition string, and each shows any proxy error before returning the view. LoadCodeNodes
 * reloads the nodes for one code class, raises dataRefreshed and then rebuilds the tree.
 * InitializeComponent builds the tree view and its toolbar.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.Data;

namespace ZalveZa.UIBase_Perm.Controls
{
    public partial class BDNCodePage_tv : UserControl
    {
        public DataView GetNCodeTVDataBySP(int iSPType, long ifTVNCodeClassID)
        {
            // Holds a single input row: session id, login name and class id; AcceptChanges leaves
            // that row Unchanged before the call.
            DataTable dtcondition = new DataTable("IN");

            dtcondition.Columns.Add("SessionID", typeof(Int64));
            dtcondition.Columns.Add("LoginName", typeof(String));
            dtcondition.Columns.Add("NCodeClassID", typeof(int));

            DataRow rowilevel = dtcondition.NewRow();

            rowilevel["SessionID"] = AppContext.LoginInfo.ULoginID;
            rowilevel["LoginName"] = AppContext.LoginInfo.LoginName;
            rowilevel["NCodeClassID"] = ifTVNCodeClassID;

            dtcondition.Rows.Add(rowilevel);
            dtcondition.AcceptChanges();

            DataView dthead = null;
            DataSet dsbody = null;
            int returnvalue = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = CYSAREX.Data.Contants.enDataProxyError.None;

            string strMessageBoxCaption = "";

            int iMode = 0;

            DataView dvResult = WSSynCaller.Execute(iSPType, dtcondition, "",
                ref dthead, ref dsbody, ref returnvalue,
                ref proxyError, ref strMessageBoxCaption, ref iMode);

            // The error is shown here, but dvResult is still returned, so callers get whatever
            // Execute produced even when a proxy error occurred.
            WSSynCaller.ShowProxyError(returnvalue, proxyError, strMessageBoxCaption);

            return dvResult;
        }

        #region 数据获取相关
        public DataView GetNCodeTVDataByView(int iViewType, string strCondition)
        {
            int returnvalue = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string MBErrorCaption = "";
            DataView myDataView = WSSynCaller.GetOnePage(false,
                iViewType, strCondition, ref returnvalue, ref proxyError, ref MBErrorCaption);
            // As in the stored-procedure path, the view is returned even after an error is
            // displayed.
            WSSynCaller.ShowProxyError(returnvalue, proxyError, MBErrorCaption);
            return myDataView;
        }
        #endregion

        #region 控件相关内部事件

        private void LoadCodeNodes(int NCodeID)
        {
            string strParamNames = "";
            // Collects the BOMParmName values tied to this class, trimmed and wrapped in brackets,
            // e.g. "[A][B]".
            DataView dvRefer = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "NCodeClassID=" + NCodeID);
            foreach (DataRowView rowRefer in dvRefer)
            {
                if (strParamNames != "")
                {
                    strParamNames = strParamNames + "";
                }
                strParamNames = strParamNames + "[" + rowRefer["BOMParmName"].ToString().TrimEnd(new char[0]) + "]";
            }
            // Returns early when any names were found and the dialog result is not Yes; with no
            // names it goes straight on.
            if (strParamNames != "" && MessageBox.Show("" + strParamNames) != DialogResult.Yes)
            {
                return;
            }
            DataTable dataTable = new DataTable();
            DataRow paramsNCodeID;
            dataTable.Columns.Add("NCodeClassID", typeof(int));
            paramsNCodeID = dataTable.NewRow();
            paramsNCodeID["NCodeClassID"] = NCodeID;
            dataTable.Rows.Add(paramsNCodeID);
            dataTable.AcceptChanges();
            DataView DataView_OUT = null;
            DataSet DataSet_OUT = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001720, dataTable, ref DataView_OUT, ref DataSet_OUT);
            // Listeners are told before the tree is rebuilt, so they see the refreshed data but
            // the old nodes.
            if (dataRefreshed != null)
            {
                dataRefreshed(this, null);
            }
            ReBuldTreeView();
        }
        #endregion

        #region Dispose


        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then defers to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Of the toolbar buttons, only addChildButton2 and deleteNodeButton get Click handlers
        /// here; goToButton, removeButton and hideThisButton start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDNCodePage_tv));
            this.tvList = new System.Windows.Forms.TreeView();
            this.toolStrip = new ZalveZa.Controls.ERPToolStrip();
            this.goToButton = new System.Windows.Forms.ToolStripButton();
            this.addChildButton = new System.Windows.Forms.ToolStripButton();
            this.batchMoveButton = new System.Windows.Forms.ToolStripButton();
            this.removeButton = new System.Windows.Forms.ToolStripButton();
            this.hideThisButton = new System.Windows.Forms.ToolStripButton();
            this.addChildButton2 = new ZalveZa.Controls.ERPToolButtonPerm();
            this.deleteNodeButton = new ZalveZa.Controls.ERPToolButtonPerm();
            this.forbidButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvList
            // 
            this.tvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvList.LabelEdit = true;
            this.tvList.Location = new System.Drawing.Point(0, 0);
            this.tvList.Name = "tvList";
            this.tvList.Size = new System.Drawing.Size(273, 494);
            this.tvList.TabIndex = 0;
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.goToButton,
            this.addChildButton2,
            this.deleteNodeButton,
            this.addChildButton,
            this.batchMoveButton,
            this.removeButton,
            this.hideThisButton,
            this.forbidButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "eTSButton";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(273, 35);
            this.toolStrip.TabIndex = 1;
            // 
            // goToButton
            // 
            this.goToButton.Image = ((System.Drawing.Image)(resources.GetObject("btnGoTo.Image")));
            this.goToButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.goToButton.Name = "btnGoTo";
            this.goToButton.Size = new System.Drawing.Size(33, 32);
            this.goToButton.Text = ">>";
            this.goToButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.goToButton.Visible = false;
            // 
            // addChildButton
            // 
            this.addChildButton.Image = ((System.Drawing.Image)(resources.GetObject("btnShowAll.Image")));
            this.addChildButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addChildButton.Name = "btnShowAll";
            this.addChildButton.Size = new System.Drawing.Size(57, 32);
            this.addChildButton.Text = ">>";
            this.addChildButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // batchMoveButton
            // 
            this.batchMoveButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHideAll.Image")));
            this.batchMoveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.batchMoveButton.Name = "btnHideAll";
            this.batchMoveButton.Size = new System.Drawing.Size(57, 32);
            this.batchMoveButton.Text = "<<";
            this.batchMoveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // removeButton
            // 
            this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("btnShowThis.Image")));
            this.removeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeButton.Name = "btnShowThis";
            this.removeButton.Size = new System.Drawing.Size(57, 32);
            this.removeButton.Text = ">>";
            this.removeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.removeButton.Visible = false;
            // 
            // hideThisButton
            // 
            this.hideThisButton.Image = ((System.Drawing.Image)(resources.GetObject("btnHideThis.Image")));
            this.hideThisButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hideThisButton.Name = "btnHideThis";
            this.hideThisButton.Size = new System.Drawing.Size(57, 32);
            this.hideThisButton.Text = "<<";
            this.hideThisButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.hideThisButton.Visible = false;
            // 
            // addChildButton2
            // 
            this.addChildButton2.BtnAlignType = null;
            this.addChildButton2.Image = ((System.Drawing.Image)(resources.GetObject("btnAddChildNode.Image")));
            this.addChildButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addChildButton2.Name = "btnAddChildNode";
            this.addChildButton2.Size = new System.Drawing.Size(57, 32);
            this.addChildButton2.Text = "";
            this.addChildButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.addChildButton2.Click += new System.EventHandler(this.OnAddNodeClick);
            // 
            // deleteNodeButton
            // 
            this.deleteNodeButton.BtnAlignType = null;
            this.deleteNodeButton.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNode.Image")));
            this.deleteNodeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteNodeButton.Name = "btnDeleteNode";
            this.deleteNodeButton.Size = new System.Drawing.Size(57, 32);
            this.deleteNodeButton.Text = "";
            this.deleteNodeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deleteNodeButton.Click += new System.EventHandler(this.OnDeleteNodeClick);
            // 
            // forbidButton
            // 
            this.forbidButton.Image = Modal.GetImageResourceByKey("btnCancel");
            this.forbidButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.forbidButton.Name = "btnNCodeUnForbidden";
            this.forbidButton.Size = new System.Drawing.Size(57, 32);
            this.forbidButton.Text = "btnCancel";
            this.forbidButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // BDNCodePage_tv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.tvList);
            this.Name = "BDNCodePage_tv";
            this.Size = new System.Drawing.Size(273, 494);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
