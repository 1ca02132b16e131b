/*
 * Builds a strip 800 by 28 pixels at design size, with a check box docked on the left and a tool
 * strip filling the rest. The tool strip holds, in order: Select All, Invert, Previous and Next
 * buttons, thirteen buttons labelled 1 to 13, a district drop-down and a Send button. Select All,
 * Invert, Previous, Next and Send each raise a Click handler on this control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.DoorDesign;

namespace ZalveZa.WP.Controls.DrawWindow
{
    public class TSDoorLabelToolStrip : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnlToolStrip;
        private ToolStrip tsDoorLabel;
        private ToolStripButton tsbtnAllSelect;
        private ToolStripButton tsbtnReversSelect;
        private ToolStripButton tsbtnGoBLDistrickPre;
        private ToolStripButton tsbtnGoBLDistrickNext;
        private ToolStripButton tsbtnLabel1;
        private ToolStripButton tsbtnLabel2;
        private ToolStripButton tsbtnLabel3;
        private ToolStripButton tsbtnLabel4;
        private ToolStripButton tsbtnLabel5;
        private ToolStripButton tsbtnLabel6;
        private ToolStripButton tsbtnLabel7;
        private Panel pnlSelect;
        private CheckBox chkSelect;
        private ToolStripButton tsbtnLabel8;
        private ToolStripButton tsbtnLabel9;
        private ToolStripButton tsbtnLabel10;
        private ToolStripButton tsbtnLabel11;
        private ToolStripButton tsbtnLabel12;
        private ToolStripButton tsbtnLabel13;
        /// <summary>
        /// DropDownList style lets the user only pick listed district items, not type free text.
        /// </summary>
        private ToolStripComboBox tscboDistrick;
        private ToolStripButton tsbtnSendToWindowSetting;

        public TSDoorLabelToolStrip(DoorDesigner designControl)
        {
            InitializeComponent();
        }

        private void tsbtnAllSelect_Click(object sender, EventArgs e)

        {
           
        }

        private void tsbtnReversSelect_Click(object sender, EventArgs e)
        {
           
        }

        private void DistrickUnselect()
        {
            
        }

        private void tsbtnGoBLDistrickPre_Click(object sender, EventArgs e)
        {
            
        }

        private void tsbtnGoBLDistrickNext_Click(object sender, EventArgs e)
        {
            
        }

        private void tsbtnSendToWindowSetting_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Only the designer container is released here; the base call disposes the child controls
        /// in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on each container until every property is set, so docking is worked
        /// out once. pnlSelect is added after tsDoorLabel but still takes the left edge, because
        /// docking is applied in reverse z-order. The tool strip then fills what remains: 800 minus
        /// the 24-pixel select panel minus 2 border pixels gives 774.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlToolStrip = new Panel();
            this.tsDoorLabel = new ToolStrip();
            this.tsbtnAllSelect = new ToolStripButton();
            this.tsbtnReversSelect = new ToolStripButton();
            this.tsbtnGoBLDistrickPre = new ToolStripButton();
            this.tsbtnGoBLDistrickNext = new ToolStripButton();
            this.tsbtnLabel1 = new ToolStripButton();
            this.tsbtnLabel2 = new ToolStripButton();
            this.tsbtnLabel3 = new ToolStripButton();
            this.tsbtnLabel4 = new ToolStripButton();
            this.tsbtnLabel5 = new ToolStripButton();
            this.tsbtnLabel6 = new ToolStripButton();
            this.tsbtnLabel7 = new ToolStripButton();
            this.pnlSelect = new Panel();
            this.chkSelect = new CheckBox();
            this.tsbtnLabel8 = new ToolStripButton();
            this.tsbtnLabel9 = new ToolStripButton();
            this.tsbtnLabel10 = new ToolStripButton();
            this.tsbtnLabel11 = new ToolStripButton();
            this.tsbtnLabel12 = new ToolStripButton();
            this.tsbtnLabel13 = new ToolStripButton();
            this.tscboDistrick = new ToolStripComboBox();
            this.tsbtnSendToWindowSetting = new ToolStripButton();
            this.pnlToolStrip.SuspendLayout();
            this.tsDoorLabel.SuspendLayout();
            this.pnlSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlToolStrip
            // 
            this.pnlToolStrip.BackColor = SystemColors.Control;
            this.pnlToolStrip.BorderStyle = BorderStyle.FixedSingle;
            this.pnlToolStrip.Controls.Add(this.tsDoorLabel);
            this.pnlToolStrip.Controls.Add(this.pnlSelect);
            this.pnlToolStrip.Dock = DockStyle.Fill;
            this.pnlToolStrip.Location = new Point(0, 0);
            this.pnlToolStrip.Name = "pnlToolStrip";
            this.pnlToolStrip.Size = new Size(800, 28);
            this.pnlToolStrip.TabIndex = 0;
            // 
            // tsDoorLabel
            // 
            this.tsDoorLabel.BackColor = SystemColors.Control;
            this.tsDoorLabel.Dock = DockStyle.Fill;
            this.tsDoorLabel.GripStyle = ToolStripGripStyle.Hidden;
            this.tsDoorLabel.Items.AddRange(new ToolStripItem[] {
            this.tsbtnAllSelect,
            this.tsbtnReversSelect,
            this.tsbtnGoBLDistrickPre,
            this.tsbtnGoBLDistrickNext,
            this.tsbtnLabel1,
            this.tsbtnLabel2,
            this.tsbtnLabel3,
            this.tsbtnLabel4,
            this.tsbtnLabel5,
            this.tsbtnLabel6,
            this.tsbtnLabel7,
            this.tsbtnLabel8,
            this.tsbtnLabel9,
            this.tsbtnLabel10,
            this.tsbtnLabel11,
            this.tsbtnLabel12,
            this.tsbtnLabel13,
            this.tscboDistrick,
            this.tsbtnSendToWindowSetting});
            this.tsDoorLabel.Location = new Point(24, 0);
            this.tsDoorLabel.Name = "tsDoorLabel";
            this.tsDoorLabel.Size = new Size(774, 26);
            this.tsDoorLabel.TabIndex = 1;
            // 
            // tsbtnAllSelect
            // 
            this.tsbtnAllSelect.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnAllSelect.Name = "tsbtnAllSelect";
            this.tsbtnAllSelect.Text = "Select All";
            this.tsbtnAllSelect.Click += new EventHandler(this.tsbtnAllSelect_Click);
            // 
            // tsbtnReversSelect
            // 
            this.tsbtnReversSelect.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnReversSelect.Name = "tsbtnReversSelect";
            this.tsbtnReversSelect.Text = "Invert";
            this.tsbtnReversSelect.Click += new EventHandler(this.tsbtnReversSelect_Click);
            // 
            // tsbtnGoBLDistrickPre
            // 
            this.tsbtnGoBLDistrickPre.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnGoBLDistrickPre.Name = "tsbtnGoBLDistrickPre";
            this.tsbtnGoBLDistrickPre.Text = "Previous";
            this.tsbtnGoBLDistrickPre.Click += new EventHandler(this.tsbtnGoBLDistrickPre_Click);
            // 
            // tsbtnGoBLDistrickNext
            // 
            this.tsbtnGoBLDistrickNext.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnGoBLDistrickNext.Name = "tsbtnGoBLDistrickNext";
            this.tsbtnGoBLDistrickNext.Text = "Next";
            this.tsbtnGoBLDistrickNext.Click += new EventHandler(this.tsbtnGoBLDistrickNext_Click);
            // 
            // tsbtnLabel1
            // 
            this.tsbtnLabel1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel1.Name = "tsbtnLabel1";
            this.tsbtnLabel1.Text = "1";
            // 
            // tsbtnLabel2
            // 
            this.tsbtnLabel2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel2.Name = "tsbtnLabel2";
            this.tsbtnLabel2.Text = "2";
            // 
            // tsbtnLabel3
            // 
            this.tsbtnLabel3.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel3.Name = "tsbtnLabel3";
            this.tsbtnLabel3.Text = "3";
            // 
            // tsbtnLabel4
            // 
            this.tsbtnLabel4.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel4.Name = "tsbtnLabel4";
            this.tsbtnLabel4.Text = "4";
            // 
            // tsbtnLabel5
            // 
            this.tsbtnLabel5.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel5.Name = "tsbtnLabel5";
            this.tsbtnLabel5.Text = "5";
            // 
            // tsbtnLabel6
            // 
            this.tsbtnLabel6.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel6.Name = "tsbtnLabel6";
            this.tsbtnLabel6.Text = "6";
            // 
            // tsbtnLabel7
            // 
            this.tsbtnLabel7.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel7.Name = "tsbtnLabel7";
            this.tsbtnLabel7.Text = "7";
            // 
            // tsbtnLabel8
            // 
            this.tsbtnLabel8.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel8.Name = "tsbtnLabel8";
            this.tsbtnLabel8.Text = "8";
            // 
            // tsbtnLabel9
            // 
            this.tsbtnLabel9.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel9.Name = "tsbtnLabel9";
            this.tsbtnLabel9.Text = "9";
            // 
            // tsbtnLabel10
            // 
            this.tsbtnLabel10.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel10.Name = "tsbtnLabel10";
            this.tsbtnLabel10.Text = "10";
            // 
            // tsbtnLabel11
            // 
            this.tsbtnLabel11.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel11.Name = "tsbtnLabel11";
            this.tsbtnLabel11.Text = "11";
            // 
            // tsbtnLabel12
            // 
            this.tsbtnLabel12.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel12.Name = "tsbtnLabel12";
            this.tsbtnLabel12.Text = "12";
            // 
            // tsbtnLabel13
            // 
            this.tsbtnLabel13.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnLabel13.Name = "tsbtnLabel13";
            this.tsbtnLabel13.Text = "13";
            // 
            // tscboDistrick
            // 
            this.tscboDistrick.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tscboDistrick.Name = "tscboDistrick";
            this.tscboDistrick.Size = new Size(120, 26);
            // 
            // tsbtnSendToWindowSetting
            // 
            this.tsbtnSendToWindowSetting.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbtnSendToWindowSetting.Name = "tsbtnSendToWindowSetting";
            this.tsbtnSendToWindowSetting.Text = "Send";
            this.tsbtnSendToWindowSetting.Click += new EventHandler(this.tsbtnSendToWindowSetting_Click);
            // 
            // pnlSelect
            // 
            this.pnlSelect.Controls.Add(this.chkSelect);
            this.pnlSelect.Dock = DockStyle.Left;
            this.pnlSelect.Location = new Point(0, 0);
            this.pnlSelect.Name = "pnlSelect";
            this.pnlSelect.Size = new Size(24, 26);
            this.pnlSelect.TabIndex = 0;
            // 
            // chkSelect
            // 
            this.chkSelect.AutoSize = true;
            this.chkSelect.Location = new Point(5, 6);
            this.chkSelect.Name = "chkSelect";
            this.chkSelect.Size = new Size(15, 14);
            this.chkSelect.TabIndex = 0;
            this.chkSelect.UseVisualStyleBackColor = true;
            // 
            // TSDoorLabelToolStrip
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlToolStrip);
            this.Name = "TSDoorLabelToolStrip";
            this.Size = new Size(800, 28);
            this.pnlToolStrip.ResumeLayout(false);
            this.pnlToolStrip.PerformLayout();
            this.tsDoorLabel.ResumeLayout(false);
            this.tsDoorLabel.PerformLayout();
            this.pnlSelect.ResumeLayout(false);
            this.pnlSelect.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
