/*
 * A checkbox list control for choosing leaf items of one class, with items already stored for a
 * door header and parameter pair shown pre-checked. The constructor stores the three IDs, then
 * InitData loads two views through ClientFunction.GetDataView. It adds one list item per leaf row,
 * keeping that row in the item's Tag. GetParamValue later reads the checked items' Tags back into
 * a one-column table of IDs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace ZalveZa.Controls
{
    public class frmParmValueMaster : UserControl
    {
        private long mlDOORHEADERID;

        private long mlBOMDoorParmID;

        private long lNCodeClassID;

        private System.ComponentModel.IContainer components;

        public frmParmValueMaster(long lBOMDoorHeaderID, long lBOMDoorParmID, long lNCodeClassID)
        {
            // This call is required by the designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            this.BackColor = System.Drawing.Color.White;

            // These must be set before InitData runs, because both filter strings are built from
            // them.
            this.mlDOORHEADERID = lBOMDoorHeaderID;
            this.mlBOMDoorParmID = lBOMDoorParmID;
            this.lNCodeClassID = lNCodeClassID;

            this.InitData();
        }

        /// <summary>
        /// Returns one row per checked item, in list order, and an empty table when nothing is
        /// checked.
        /// </summary>
        public DataTable GetParamValue()
        {
            DataTable dataTable;
            DataRow dataRow;
            DataRow sourceRow;
            dataTable = new DataTable();
            dataTable.Columns.Add("NCodeItemID", typeof(System.Int64));
            foreach (ListViewItem listViewItem2 in this.lvParamValue.Items)
            {
                if (listViewItem2.Checked)
                {
                    // The Tag holds the leaf row that InitData attached to the item.
                    sourceRow = listViewItem2.Tag as DataRow;
                    dataRow = dataTable.NewRow();
                    dataRow["NCodeItemID"] = sourceRow["NCodeItemID"];
                    dataTable.Rows.Add(dataRow);
                }
            }
            // Marks the new rows Unchanged instead of Added.
            dataTable.AcceptChanges();
            return dataTable;
        }

        private DataView GetDoorParmValue()
        {
            return ZalveZa.Helper.ClientFunction.GetDataView(1002500, "BOMDoorHeaderID =" + this.mlDOORHEADERID + " and BOMDoorParmID=" + this.mlBOMDoorParmID);
        }

        private DataView GetNCodeItemLeaf()
        {
            // Only leaf rows (NCodeIsLeaf=1) of the stored class are loaded.
            return ZalveZa.Helper.ClientFunction.GetDataView(30300, "NCodeClassID =" + this.lNCodeClassID + " and NCodeIsLeaf=1");
        }

        private void InitData()
        {
            DataView value;
            string strNCodeItemID;
            ListViewItem listViewItem;
            DataView dataView;
            value = this.GetDoorParmValue();
            // An empty leaf view shows the label; it was added before the list, so it sits above
            // it in z-order and covers it.
            if ((dataView = this.GetNCodeItemLeaf()).Count.Equals(0))
            {
                this.lbNoData.Visible = true;
            }
            else
            {
                this.lbNoData.Visible = false;
            }
            foreach (DataRowView dataRowView in dataView)
            {
                // TrimEnd with an empty array strips trailing whitespace.
                strNCodeItemID = dataRowView["NCodeItemID"].ToString().TrimEnd(new char[0]);
                listViewItem = new ListViewItem(dataRowView["NCodeName"].ToString().TrimEnd(new char[0]));
                listViewItem.Tag = dataRowView.Row;
                this.lvParamValue.Items.Add(listViewItem);
                // The stored-values view is re-filtered for each leaf. For example, if it holds a
                // row with NCodeItemID 7, the leaf with ID 7 starts checked.
                value.RowFilter = "NCodeItemID=" + strNCodeItemID;
                if (value.Count > 0)
                {
                    listViewItem.Checked = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvParamValue = new System.Windows.Forms.ListView();
            this.lbNoData = new System.Windows.Forms.Label();
            this.hmetimer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lvParamValue
            // 
            this.lvParamValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParamValue.CheckBoxes = true;
            this.lvParamValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvParamValue.Location = new System.Drawing.Point(0, 0);
            this.lvParamValue.Name = "lvParamValue";
            this.lvParamValue.Size = new System.Drawing.Size(224, 257);
            this.lvParamValue.TabIndex = 0;
            this.lvParamValue.UseCompatibleStateImageBehavior = false;
            this.lvParamValue.View = System.Windows.Forms.View.List;
            // 
            // lbNoData
            // 
            this.lbNoData.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbNoData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNoData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbNoData.Font = new System.Drawing.Font("SimSun", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbNoData.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbNoData.Location = new System.Drawing.Point(0, 0);
            this.lbNoData.Name = "label1";
            this.lbNoData.Size = new System.Drawing.Size(224, 257);
            this.lbNoData.TabIndex = 1;
            this.lbNoData.Text = "";
            this.lbNoData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmParmValueMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 257);
            this.Controls.Add(this.lbNoData);
            this.Controls.Add(this.lvParamValue);
            this.Name = "frmParmValueMaster";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView lvParamValue;

        private Label lbNoData;

        private System.Windows.Forms.Timer hmetimer1;

    }
}
