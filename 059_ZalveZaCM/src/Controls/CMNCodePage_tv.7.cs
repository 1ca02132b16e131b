using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Ctxs;
using ZalveZa.Helper;
using ZalveZa.IDBAction;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;

using ZalveZa.Styles;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.Controls
{
    public partial class CMNCodePage_tv : UserControl
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private ZalveZa.Controls.ERPToolStrip kzj;
        private ZalveZa.Controls.ERPToolButtonPerm kzk;
        private ZalveZa.Controls.ERPToolButtonPerm kzl;
        private System.Windows.Forms.ToolStripButton kzm;
        private System.Windows.Forms.ToolStripButton kzn;
        private void Forbidden(int NCodeClassID)
        {
            string sBomParmName = "";

            DataTable dtonlyForbidden = null;

            DataView dvResult = null;

            foreach (DataRowView dr in PageCommonHelper.ClientExcuteSQL.GetDataView(34900, "NCodeClassID=" + NCodeClassID))
            {
                if (sBomParmName != "")
                    sBomParmName = sBomParmName + "";
                sBomParmName = sBomParmName + "[" + dr["BOMParmName"].ToString().TrimEnd() + "]";
            }

            if (sBomParmName != "")
            {
                if (DialogResult.Yes != WinFunction.ShowNormalMessage("" + sBomParmName))
                {
                    return;
                }
            }

            dtonlyForbidden = new DataTable();

            dtonlyForbidden.Columns.Add("NCodeClassID", typeof(int));

            DataRow dr2 = dtonlyForbidden.NewRow();

            dr2["NCodeClassID"] = NCodeClassID;
            dtonlyForbidden.Rows.Add(dr2);

            dtonlyForbidden.AcceptChanges();

            DataSet myds = null;

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001720, dtonlyForbidden, ref dvResult, ref myds);

            if (null != kyn)
            {
                kyn(this, null);
            }

            ReBuldTreeView();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (kzi != null))
            {
                kzi.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMNCodePage_tv));
            this.tvList = new System.Windows.Forms.TreeView();
            this.kzj = new ZalveZa.Controls.ERPToolStrip();
            this.kzk = new ZalveZa.Controls.ERPToolButtonPerm();
            this.kzl = new ZalveZa.Controls.ERPToolButtonPerm();
            this.kzm = new System.Windows.Forms.ToolStripButton();
            this.kzn = new System.Windows.Forms.ToolStripButton();
            this.kzj.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvList
            // 
            this.tvList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvList.AllowDrop = true;
            this.tvList.Location = new System.Drawing.Point(0, 0);
            this.tvList.Name = "tvList";
            this.tvList.Size = new System.Drawing.Size(273, 494);
            this.tvList.TabIndex = 0;
            // 
            // eTSButton
            // 
            this.kzj.ImageDockLeft = false;
            this.kzj.RightRenderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.kzj.ItemSize = new System.Drawing.Size(33, 33);
            this.kzj.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kzk,
            this.kzl,
            this.kzm,
            this.kzn});
            this.kzj.Location = new System.Drawing.Point(0, 0);
            this.kzj.Name = "eTSButton";
            this.kzj.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.kzj.Size = new System.Drawing.Size(273, 74);
            this.kzj.TabIndex = 2;
            // 
            // btnAddChildNode
            // 
            this.kzk.PermControl = null;
            this.kzk.Image = ((System.Drawing.Image)(resources.GetObject("btnAddChildNode.Image")));
            this.kzk.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.kzk.Name = "btnAddChildNode";
            this.kzk.Size = new System.Drawing.Size(57, 71);
            this.kzk.Text = "";
            this.kzk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnDeleteNode
            // 
            this.kzl.PermControl = null;
            this.kzl.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNode.Image")));
            this.kzl.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.kzl.Name = "btnDeleteNode";
            this.kzl.Size = new System.Drawing.Size(57, 71);
            this.kzl.Text = "";
            this.kzl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnShowAll
            // 
            this.kzm.Image = ((System.Drawing.Image)(resources.GetObject("btnShowAll.Image")));
            this.kzm.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.kzm.Name = "btnShowAll";
            this.kzm.Size = new System.Drawing.Size(57, 71);
            this.kzm.Text = "";
            this.kzm.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnHideAll
            // 
            this.kzn.Image = ((System.Drawing.Image)(resources.GetObject("btnHideAll.Image")));
            this.kzn.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.kzn.Name = "btnHideAll";
            this.kzn.Size = new System.Drawing.Size(57, 71);
            this.kzn.Text = "";
            this.kzn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // CMNCodePage_tv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kzj);
            this.Controls.Add(this.tvList);
            this.Name = "CMNCodePage_tv";
            this.Size = new System.Drawing.Size(273, 494);
            this.kzj.ResumeLayout(false);
            this.kzj.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
