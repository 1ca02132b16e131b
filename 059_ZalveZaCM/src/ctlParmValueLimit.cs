/*
 * A WinForms user control lists candidate code items as checkboxes, pre-checks those already
 * stored for one door header and parameter, and hands back the checked item IDs as a table. The
 * constructor stores four IDs and then fills the list from two query-backed properties: one for
 * the current selections, one for the candidates. Each list item keeps its candidate row in Tag,
 * so GetParamValue can read NCodeItemID later. When there are no candidates, a label docked over
 * the whole control is brought to the front.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.CM
{
    public class ctlParmValueLimit : UserControl
    {
        /// <summary>
        /// Together with _BOMDoorParmID, forms the filter for the current-selection query.
        /// </summary>
        long _BOMDoorHeaderID;
        long _BOMDoorParmID;

        long _NCodeClassID; //参数类型-NCodeClassID
        /// <summary>
        /// The value 155 here selects the candidate query ahead of any check on _NCodeClassID.
        /// </summary>
        int _ParmCodeContent;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lvParamValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel pnlParm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel lklShareTo;

        public ctlParmValueLimit(long lBOMDoorHeaderID, long lBOMDoorParmID, long lNCodeClassID, int iParmCodeContent)
        {
            // Must run first: InitlvParamValue fills lvParamValue and toggles label1, which only
            // exist after this call.
            this.InitializeComponent();
            _BOMDoorHeaderID = lBOMDoorHeaderID;
            _BOMDoorParmID = lBOMDoorParmID;
            _NCodeClassID = lNCodeClassID;
            _ParmCodeContent = iParmCodeContent;
            this.BackColor = System.Drawing.Color.White;

            InitlvParamValue();
        }

        /// <summary>
        /// 选择参数值的设定限制
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetParamValue()
        {
            // Builds one row per checked item. If nothing is checked, the table has just the
            // column and no rows.
            System.Data.DataTable dtResult;
            dtResult = new System.Data.DataTable();
            dtResult.Columns.Add("NCodeItemID", typeof(System.Int64));
            foreach (ListViewItem item in this.lvParamValue.Items)
            {
                if (item.Checked)
                {
                    // Tag holds the candidate row set in InitlvParamValue, so its NCodeItemID
                    // column name comes from the renaming done in the candidate property.
                    DataRow dataRow = item.Tag as DataRow;
                    System.Data.DataRow dataRowR = dtResult.NewRow();
                    dataRowR["NCodeItemID"] = dataRow["NCodeItemID"];
                    dtResult.Rows.Add(dataRowR);
                }
            }
            // Leaves every added row in the Unchanged state.
            dtResult.AcceptChanges();

            return dtResult;
        }

        /// <summary>
        /// 已经选择的参数
        /// </summary>
        private DataView dataViewCurrentNCodeItemID
        {
            // Each read runs a new query. The filter is built by joining the two stored IDs into
            // the string.
            get { return (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002500, "BOMDoorHeaderID =" + _BOMDoorHeaderID + " and BOMDoorParmID=" + _BOMDoorParmID); }
        }

        /// <summary>
        /// 可选择的数值项
        /// </summary>
        private DataView dataViewNotSelectedNCodeCommon
        {
            get
            {
                DataView dataView;
                if (_ParmCodeContent == 155)
                {
                    dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, " ItemType=20");
                    // Renames the columns on the returned table so that this branch exposes
                    // NCodeItemID and NCodeName, the names InitlvParamValue and GetParamValue
                    // read.
                    if (!dataView.Table.Columns.Contains("NCodeItemID") && dataView.Table.Columns.Contains("ItemNCodeID"))
                        dataView.Table.Columns["ItemNCodeID"].ColumnName = "NCodeItemID";
                    if (!dataView.Table.Columns.Contains("NCodeName") && dataView.Table.Columns.Contains("ItemNCodeName"))
                        dataView.Table.Columns["ItemNCodeName"].ColumnName = "NCodeName";
                }
                else if (_NCodeClassID == 3)
                {
                    dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, " ItemType=10");
                    if (!dataView.Table.Columns.Contains("NCodeItemID") && dataView.Table.Columns.Contains("ItemNCodeID"))
                        dataView.Table.Columns["ItemNCodeID"].ColumnName = "NCodeItemID";
                    if (!dataView.Table.Columns.Contains("NCodeName") && dataView.Table.Columns.Contains("ItemNCodeName"))
                        dataView.Table.Columns["ItemNCodeName"].ColumnName = "NCodeName";
                }
                else
                    dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30301, "NCodeClassID =" + _NCodeClassID + " and NCodeIsLeaf=1");

                return dataView;
            }
        }

        /// <summary>
        /// 初始化控件LVParamValue
        /// </summary>
        private void InitlvParamValue()
        {
            // Each property is read once here, so each query runs once per construction.
            DataView dataView = dataViewCurrentNCodeItemID;
            DataView dataViewCurrent = dataViewNotSelectedNCodeCommon;
            if (dataViewCurrent.Count == 0)
            {
                this.label1.Visible = true;
                // label1 is docked Fill and sits under pnlParm, so it has to be brought to the
                // front to cover the empty list.
                this.label1.BringToFront();
            }
            else
                this.label1.Visible = false;

            ListViewItem lvi;
            string strValue;
            foreach (DataRowView iData in dataViewCurrent)
            {
                // The trimmed ID feeds the row filter. For example, ID 42 gives "NCodeItemID=42",
                // and any matching current row checks the item.
                strValue = (iData["NCodeItemID"].ToString()).TrimEnd();
                lvi = new ListViewItem((iData["NCodeName"].ToString()).TrimEnd());
                lvi.Tag = iData.Row;
                this.lvParamValue.Items.Add(lvi);
                // The same view is reused, and its filter is replaced on each pass.
                dataView.RowFilter = "NCodeItemID=" + strValue;
                if (dataView.Count > 0)
                    lvi.Checked = true;
            }
        }

        private void lklShareTo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns timer1, so disposing it also disposes the timer.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlParm fills the control with the list above a bottom strip that holds the link label,
        /// and label1 fills the same area beneath it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lklShareTo = new System.Windows.Forms.LinkLabel();
            this.pnlParm = new System.Windows.Forms.Panel();
            this.lvParamValue = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlParm.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lklShareTo
            // 
            this.lklShareTo.AutoSize = true;
            this.lklShareTo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lklShareTo.Location = new System.Drawing.Point(0, 0);
            this.lklShareTo.Name = "lklShareTo";
            this.lklShareTo.Size = new System.Drawing.Size(137, 12);
            this.lklShareTo.TabIndex = 0;
            this.lklShareTo.TabStop = true;
            this.lklShareTo.Text = "";
            this.lklShareTo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklShareTo_LinkClicked);
            // 
            // pnlParm
            // 
            this.pnlParm.Controls.Add(this.lvParamValue);
            this.pnlParm.Controls.Add(this.panel1);
            this.pnlParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParm.Location = new System.Drawing.Point(0, 0);
            this.pnlParm.Name = "pnlParm";
            this.pnlParm.Size = new System.Drawing.Size(298, 289);
            this.pnlParm.TabIndex = 2;
            // 
            // lvParamValue
            // 
            this.lvParamValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParamValue.CheckBoxes = true;
            this.lvParamValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParamValue.Location = new System.Drawing.Point(0, 0);
            this.lvParamValue.Name = "lvParamValue";
            this.lvParamValue.Size = new System.Drawing.Size(298, 270);
            this.lvParamValue.TabIndex = 0;
            this.lvParamValue.UseCompatibleStateImageBehavior = false;
            this.lvParamValue.View = System.Windows.Forms.View.List;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(298, 289);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lklShareTo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 270);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(298, 19);
            this.panel1.TabIndex = 1;
            // 
            // ctlParmValueLimit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlParm);
            this.Controls.Add(this.label1);
            this.Name = "ctlParmValueLimit";
            this.Size = new System.Drawing.Size(298, 289);
            this.pnlParm.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
