/*
 * Shows the door parameter records whose Forbidden flag is 1 in a checkable list and sends the IDs
 * of the checked rows to stored procedure 34910 on save. ShowData fills the list and stores each
 * source DataRow in the item's Tag. btnSave_Click reads the hidden BOMDoorParmID back from that
 * Tag, then calls ShowData again so the list shows the state after the call. The header checkbox
 * cbBatch sets the check state of every row at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    public class BDParmDetailForbidden_q : UIPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private ListView lvParm;
        private ToolStrip toolStrip1;
        private ToolStripButton btnClose;
        private ToolStripButton btnSave;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private CheckBox cbBatch;

        #region constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public BDParmDetailForbidden_q()
        {
            InitializeComponent();

            this.DialogSizeAuto = true;
        }
        #endregion

        #region data load
        /// <summary>
        /// 装载加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list is filled before the batch handler is attached, so the handler only reacts
            // to user clicks after load.
            ShowData();
            cbBatch.CheckedChanged += new EventHandler(OnCheckBoxCheckChange); 
        }

        /// <summary>
        /// PreShowPage
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs args = new UIReadyEventArgs();

            // Signals that the page is ready, using event args with no properties set.
            OnPageReady(args);
        }

        private void ShowData()
        {
            // Query 34900 returns only rows matching the filter Forbidden=1, with just the listed
            // columns.
            DataView dvDoorParmForbidden = ClientExcuteSQL.ExecuteViewQuery(
                34900, 
                "BOMDoorParmID, BOMParmCode, BOMParmName," +
                "Forbidden, ForbiddenBy, ForbiddenTime",
                "Forbidden=1");
            // Clearing first keeps the reload after a save from adding the rows a second time.
            lvParm.Items.Clear();
            
            foreach (DataRowView drvDoorParm in dvDoorParmForbidden)
            {
                // The item's own text stays empty because column 1 only holds the check box, and
                // the four sub-items fill columns 2 to 5.
                ListViewItem item = new ListViewItem();

                // An empty char array makes TrimEnd strip trailing white space, so "A01  "
                // displays as "A01".
                item.SubItems.Add(drvDoorParm["BOMParmCode"].ToString().TrimEnd(new char[] { }));
                item.SubItems.Add(drvDoorParm["BOMParmName"].ToString().TrimEnd(new char[] { }));
                item.SubItems.Add(drvDoorParm["ForbiddenBy"].ToString().TrimEnd(new char[] { }));
                item.SubItems.Add(drvDoorParm["ForbiddenTime"].ToString().TrimEnd(new char[] { }));
                
                // BOMDoorParmID is not displayed, so save can only find it through this row
                // reference.
                item.Tag = drvDoorParm.Row;

                lvParm.Items.Add(item);
            }
        }
        #endregion

        #region event handler
        /// <summary>
        /// 选择批量选择操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCheckBoxCheckChange(object sender, EventArgs e)
        {
            try
            {
                // This overwrites any rows the user checked or unchecked one by one.
                foreach (ListViewItem item in lvParm.Items)
                    item.Checked = cbBatch.Checked;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            DataView postData = null;
            DataSet resultData = null;
            try
            {
                DataTable dtDoorParm = new DataTable();

                // The procedure receives one long column per checked row. If nothing is checked,
                // the table is still sent with zero rows.
                dtDoorParm.Columns.Add("BOMDoorParmID", typeof(long));

                foreach (ListViewItem item in lvParm.CheckedItems)
                {
                    DataRow drDoorParm = item.Tag as DataRow;

                    DataRow dr = dtDoorParm.NewRow();

                    dr["BOMDoorParmID"] = drDoorParm["BOMDoorParmID"];

                    dtDoorParm.Rows.Add(dr);
                }

                // postData and resultData are filled by reference but never read afterwards.
                ClientExcuteSQL.ExecuteSP(
                    34910,
                    dtDoorParm,
                    ref postData,
                    ref resultData);

                // The list is reloaded only when the call did not throw. On error the handler
                // below runs and the old list stays.
                ShowData();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cbBatch is placed at (5, 37), just under the 35-pixel tool strip, over the first column
        /// header. It is added to Controls first so it is drawn above the docked list.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvParm = new ListView();
            this.toolStrip1 = new ToolStrip();
            this.btnClose = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.cbBatch = new CheckBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvParm
            // 
            this.lvParm.BorderStyle = BorderStyle.FixedSingle;
            this.lvParm.CheckBoxes = true;
            this.lvParm.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5});
            this.lvParm.Dock = DockStyle.Fill;
            this.lvParm.FullRowSelect = true;
            this.lvParm.Location = new Point(0, 35);
            this.lvParm.Name = "lvParm";
            this.lvParm.Size = new Size(428, 474);
            this.lvParm.TabIndex = 0;
            this.lvParm.UseCompatibleStateImageBehavior = false;
            this.lvParm.View = View.Details;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnClose,
                this.btnSave});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(428, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = Properties.Resources.btnClose;
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = Properties.Resources.btnSave;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(81, 32);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 63;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 100;
            // 
            // cbBatch
            // 
            this.cbBatch.AutoSize = true;
            this.cbBatch.Location = new Point(5, 37);
            this.cbBatch.Name = "cbBatch";
            this.cbBatch.Size = new Size(15, 14);
            this.cbBatch.TabIndex = 2;
            this.cbBatch.UseVisualStyleBackColor = true;
            // 
            // BDParmDetailForbidden_q
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cbBatch);
            this.Controls.Add(this.lvParm);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BDParmDetailForbidden_q";
            this.PageTitle = "";
            this.Size = new Size(428, 509);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
