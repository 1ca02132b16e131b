/*
 * Reads view 34900 rows for the given NCodeClassID and asks for confirmation when any exist, then
 * passes that ID to stored procedure 1001720 in a one-row table. It then raises
 * ReGetDataSourceEventHandler, if subscribed, before calling ReBuldTreeView. The designer code
 * docks a TreeView to fill the control beneath a four-button toolbar.
 */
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
        private void Forbidden(int NCodeClassID)
        {
            string sBomParmName = "";

            DataTable dtonlyForbidden = null;

            DataView dvResult = null;

            // Each matching row adds its trimmed BOMParmName in brackets, so the names A and B
            // give [A][B].
            foreach (DataRowView dr in PageCommonHelper.ClientExcuteSQL.GetDataView(34900, "NCodeClassID=" + NCodeClassID))
            {
                if (sBomParmName != "")
                    sBomParmName = sBomParmName + "";
                sBomParmName = sBomParmName + "[" + dr["BOMParmName"].ToString().TrimEnd() + "]";
            }

            // With no matching rows the prompt is skipped and the procedure runs at once; any
            // answer but Yes returns before anything is changed.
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

            // AcceptChanges marks the added row as unchanged before the table is handed to
            // ExecuteSP.
            dtonlyForbidden.AcceptChanges();

            DataSet myds = null;

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001720, dtonlyForbidden, ref dvResult, ref myds);

            if (null != ReGetDataSourceEventHandler)
            {
                ReGetDataSourceEventHandler(this, null);
            }

            ReBuldTreeView();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMNCodePage_tv));
            this.tvList = new System.Windows.Forms.TreeView();
            this.toolStripControl = new ZalveZa.Controls.ERPToolStrip();
            this.btnAddNCode = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnDeleteNCode = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnExpandAll = new System.Windows.Forms.ToolStripButton();
            this.btnCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripControl.SuspendLayout();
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
            this.toolStripControl.ImageDockLeft = false;
            this.toolStripControl.RightRenderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.toolStripControl.ItemSize = new System.Drawing.Size(33, 33);
            this.toolStripControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddNCode,
            this.btnDeleteNCode,
            this.btnExpandAll,
            this.btnCollapseAll});
            this.toolStripControl.Location = new System.Drawing.Point(0, 0);
            this.toolStripControl.Name = "eTSButton";
            this.toolStripControl.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripControl.Size = new System.Drawing.Size(273, 74);
            this.toolStripControl.TabIndex = 2;
            // 
            // btnAddChildNode
            // 
            this.btnAddNCode.PermControl = null;
            this.btnAddNCode.Image = ((System.Drawing.Image)(resources.GetObject("btnAddChildNode.Image")));
            this.btnAddNCode.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnAddNCode.Name = "btnAddChildNode";
            this.btnAddNCode.Size = new System.Drawing.Size(57, 71);
            this.btnAddNCode.Text = "";
            this.btnAddNCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnDeleteNode
            // 
            this.btnDeleteNCode.PermControl = null;
            this.btnDeleteNCode.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteNode.Image")));
            this.btnDeleteNCode.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnDeleteNCode.Name = "btnDeleteNode";
            this.btnDeleteNCode.Size = new System.Drawing.Size(57, 71);
            this.btnDeleteNCode.Text = "";
            this.btnDeleteNCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnShowAll
            // 
            this.btnExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("btnShowAll.Image")));
            this.btnExpandAll.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnExpandAll.Name = "btnShowAll";
            this.btnExpandAll.Size = new System.Drawing.Size(57, 71);
            this.btnExpandAll.Text = "";
            this.btnExpandAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnHideAll
            // 
            this.btnCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("btnHideAll.Image")));
            this.btnCollapseAll.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnCollapseAll.Name = "btnHideAll";
            this.btnCollapseAll.Size = new System.Drawing.Size(57, 71);
            this.btnCollapseAll.Text = "";
            this.btnCollapseAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // CMNCodePage_tv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripControl);
            this.Controls.Add(this.tvList);
            this.Name = "CMNCodePage_tv";
            this.Size = new System.Drawing.Size(273, 494);
            this.toolStripControl.ResumeLayout(false);
            this.toolStripControl.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
