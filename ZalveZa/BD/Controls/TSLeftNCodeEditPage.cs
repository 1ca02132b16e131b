// The edit dialog of the left code tree (TSLeftNCodePage's Add/Edit buttons): one code of the tree's coding class,
// its name and description, read from the tree's view and saved as the coding pages save a code (procedure 1001700
// adds, 1001701 updates; the tree deletes with 1001702). Written from its two callers: the item id (0 adds), the
// tree's view, key column, name column and coding class.
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.BD.Controls
{
    public class TSLeftNCodeEditPage : UIPageBase
    {
        private readonly long itemID;
        private readonly string classID;
        private ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButton tsbClose;
        private ZalveZa.Controls.ERPToolButton tsbSave;
        private Label lblName;
        private TextBox txtName;
        private Label lblDescription;
        private TextBox txtDescription;

        public TSLeftNCodeEditPage(long itemID, int viewID, string keyName, string nameColumn, string classID)
        {
            this.itemID = itemID;
            this.classID = classID;
            Init();
            this.DialogSizeAuto = true;

            if (itemID > 0 && viewID > 0)
            {
                DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewID, keyName + "=" + itemID);
                if (dv != null && dv.Count > 0)
                {
                    txtName.Text = dv[0][nameColumn].ToString().TrimEnd();
                    if (dv.Table.Columns.Contains("Description"))
                        txtDescription.Text = dv[0]["Description"].ToString().TrimEnd();
                }
            }
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtName.Text.Trim() == "")
                {
                    WinFunction.ShowNormalMessage("名称不能为空！");
                    return;
                }
                DataTable dt = new DataTable("IN");
                dt.Columns.Add("NCodeItemID", typeof(long));
                dt.Columns.Add("NCodeClassID", typeof(long));
                dt.Columns.Add("NCodeName", typeof(string));
                dt.Columns.Add("Description", typeof(string));
                dt.Columns.Add("ParentNCodeItemID", typeof(long));
                dt.Columns.Add("NCodeIsLeaf", typeof(int));
                dt.Columns.Add("IsFromDirect", typeof(int));
                DataRow dr = dt.NewRow();
                if (itemID > 0)
                    dr["NCodeItemID"] = itemID;
                dr["NCodeClassID"] = Convert.ToInt64(classID);
                dr["NCodeName"] = txtName.Text.Trim();
                dr["Description"] = txtDescription.Text;
                dr["NCodeIsLeaf"] = 1;
                dr["IsFromDirect"] = 0;
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                DataView dv = null;
                DataSet ds = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(itemID > 0 ? 1001701 : 1001700, dt, ref dv, ref ds);
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Init()
        {
            this.toolStrip1 = new ToolStrip();
            this.tsbClose = new ZalveZa.Controls.ERPToolButton();
            this.tsbSave = new ZalveZa.Controls.ERPToolButton();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbClose, this.tsbSave });
            this.toolStrip1.Name = "toolStrip1";
            this.tsbClose.Name = "btnClose";
            this.tsbClose.Text = "关闭";
            this.tsbClose.Click += new EventHandler(this.tsbClose_Click);
            this.tsbSave.Name = "btnSave";
            this.tsbSave.Text = "保存";
            this.tsbSave.Click += new EventHandler(this.tsbSave_Click);
            this.lblName.Text = "名称";
            this.lblName.Location = new System.Drawing.Point(20, 48);
            this.lblName.AutoSize = true;
            this.txtName.Name = "txtName";
            this.txtName.Location = new System.Drawing.Point(90, 45);
            this.txtName.Size = new System.Drawing.Size(200, 21);
            this.lblDescription.Text = "描述";
            this.lblDescription.Location = new System.Drawing.Point(20, 78);
            this.lblDescription.AutoSize = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Location = new System.Drawing.Point(90, 75);
            this.txtDescription.Size = new System.Drawing.Size(200, 21);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.toolStrip1);
            this.Name = "TSLeftNCodeEditPage";
            this.Size = new System.Drawing.Size(320, 120);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
