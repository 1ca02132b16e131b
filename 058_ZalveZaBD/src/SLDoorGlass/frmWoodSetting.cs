/*
 * A small dialog page that shows four wood-content checkboxes for one factory series, reads their
 * state from a view query filtered by that series ID, and writes them back as 0 or 1 through an
 * update on save. The constructor builds the controls, stores the ID and loads the data at once.
 * Save checks the server's reply before closing the dialog, and exceptions from either button go
 * to WinFunction.DealWithError.
 */
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.BD.SLDoorGlass
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.BaseType;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.UIBase;

    public partial class frmWoodSetting : UIPageBase
    {
        /// <summary>
        /// Set once in the constructor and used in the update's where clause, so the save targets
        /// the same series that LoadData read.
        /// </summary>
        private long lFactorySeriesID;
        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnClose;
        private ToolStripButton btnSave;
        private CheckBox cbYTWood;
        private CheckBox cbShaShanContainWood;
        private CheckBox cbFanWood;
        private CheckBox cbFrameWood;

        public frmWoodSetting(long lFactorySeriesID)
        {
            PrepareForm(this);
            this.InitializeComponent();
            this.DialogSizeAuto = true;
            this.lFactorySeriesID = lFactorySeriesID;
            // Must follow InitializeComponent, because LoadData sets Checked on checkbox fields
            // that are null until then.
            this.LoadData(lFactorySeriesID);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        private void LoadData(long lFactorySeriesID)
        {
            DataView view = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1102100, "FactorySeriesID=" + lFactorySeriesID);
            // If no row matches, all four boxes stay unchecked. If several rows match, only the
            // first is used.
            if (view.Count > 0)
            {
                DataRowView rowView = view[0];
                // Convert.ToBoolean throws on DBNull, and that exception leaves the constructor
                // unhandled.
                this.cbFanWood.Checked = Convert.ToBoolean(rowView["IsFanContainWood"]);
                this.cbFrameWood.Checked = Convert.ToBoolean(rowView["IsFrameContainWood"]);
                this.cbShaShanContainWood.Checked = Convert.ToBoolean(rowView["IsShaShanContainWood"]);
                this.cbYTWood.Checked = Convert.ToBoolean(rowView["IsYTContainWood"]);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // These ref variables receive the call's outcome and are passed unchanged to
                // ParseDBReturn, which interprets them.
                int num2 = 0;
                enDataProxyError error = default(enDataProxyError);
                string strMessage = "";
                int num5 = 0;
                // {0} is the series ID and {1} to {4} are the checkboxes mapped to 1 or 0. For
                // example, with only Frame checked the statement sets IsFanContainWood = 0,
                // IsFrameContainWood = 1 and the other two to 0.
                WSSynCaller.DirectCall(string.Format("\r\n                update dbo.SLFactorySeries\r\n                set     IsFanContainWood = {1}, \r\n                        IsFrameContainWood = {2}, \r\n                        IsShaShanContainWood = {3}, \r\n                        IsYTContainWood = {4}\r\n                where FactorySeriesID ={0}\r\n                ", new object[] { this.lFactorySeriesID, this.cbFanWood.Checked ? 1 : 0, this.cbFrameWood.Checked ? 1 : 0, this.cbShaShanContainWood.Checked ? 1 : 0, this.cbYTWood.Checked ? 1 : 0 }), null, ref num2, ref error, ref strMessage, ref num5);
                WinFunction.ParseDBReturn(num2, error, strMessage, num5);
                // Reached only if DirectCall and ParseDBReturn both return without throwing, so a
                // failed save leaves the dialog open.
                this.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four checkboxes sit 22 pixels apart at x = 29: Frame at y = 38, Fan at 60, ShaShan
        /// at 82 and YT at 104, below the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmWoodSetting));
            this.toolStrip1 = new ToolStrip();
            this.btnClose = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.cbYTWood = new CheckBox();
            this.cbShaShanContainWood = new CheckBox();
            this.cbFanWood = new CheckBox();
            this.cbFrameWood = new CheckBox();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.btnClose, this.btnSave });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(166, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            this.btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnClose.Image = (Image) manager.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 22);
            this.btnClose.Text = "";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnSave.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnSave.Image = (Image) manager.GetObject("btnSave.Image");
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(33, 22);
            this.btnSave.Text = "";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.cbYTWood.AutoSize = true;
            this.cbYTWood.Location = new Point(29, 104);
            this.cbYTWood.Name = "cbYTWood";
            this.cbYTWood.Size = new Size(84, 16);
            this.cbYTWood.TabIndex = 13;
            this.cbYTWood.Text = "";
            this.cbYTWood.UseVisualStyleBackColor = true;
            this.cbShaShanContainWood.AutoSize = true;
            this.cbShaShanContainWood.Location = new Point(29, 82);
            this.cbShaShanContainWood.Name = "cbShaShanContainWood";
            this.cbShaShanContainWood.Size = new Size(108, 16);
            this.cbShaShanContainWood.TabIndex = 14;
            this.cbShaShanContainWood.Text = "";
            this.cbShaShanContainWood.UseVisualStyleBackColor = true;
            this.cbFanWood.AutoSize = true;
            this.cbFanWood.Location = new Point(29, 60);
            this.cbFanWood.Name = "cbFanWood";
            this.cbFanWood.Size = new Size(72, 16);
            this.cbFanWood.TabIndex = 12;
            this.cbFanWood.Text = "";
            this.cbFanWood.UseVisualStyleBackColor = true;
            this.cbFrameWood.AutoSize = true;
            this.cbFrameWood.Location = new Point(29, 38);
            this.cbFrameWood.Name = "cbFrameWood";
            this.cbFrameWood.Size = new Size(84, 16);
            this.cbFrameWood.TabIndex = 11;
            this.cbFrameWood.Text = "";
            this.cbFrameWood.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cbYTWood);
            base.Controls.Add(this.cbShaShanContainWood);
            base.Controls.Add(this.cbFanWood);
            base.Controls.Add(this.cbFrameWood);
            base.Controls.Add(this.toolStrip1);
            base.Name = "frmWoodSetting";
            this.PageTitle = "";
            base.Size = new Size(166, 139);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
