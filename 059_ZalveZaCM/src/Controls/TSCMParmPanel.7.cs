/*
 * Lays out the control: a group box docked to fill it, holding an auto-scrolling editor panel that
 * fills the box; layout stays suspended until both are configured.
 */
using System.Windows.Forms;
using System.ServiceModel;

using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.SLDBAction.DBActionClient;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using TS.DWPUB.Contants;

namespace ZalveZa.CM.Controls
{
     public partial class TSCMParmPanel : UserControl
    {
        // The main piece's group box and editor panel, under the names this designer piece uses.
        private System.Windows.Forms.GroupBox mdr { get { return groupBox; } set { groupBox = value; } }
        private ZalveZa.UIControl.TSAutoPanel mds { get { return autoPanel; } set { autoPanel = value; } }
        /// <summary>
        /// The editor panel starts with zero rows and columns, and a design-mode minimum of eight
        /// columns is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.mdr = new System.Windows.Forms.GroupBox();
            this.mds = new ZalveZa.UIControl.TSAutoPanel();
            this.mdr.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpbAll
            // 
            this.mdr.Controls.Add(this.mds);
            this.mdr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdr.Location = new System.Drawing.Point(0, 0);
            this.mdr.Name = "gpbAll";
            this.mdr.Size = new System.Drawing.Size(617, 569);
            this.mdr.TabIndex = 0;
            this.mdr.TabStop = false;
            // 
            // pnlGroupParm
            // 
            this.mds.AutoScroll = true;
            this.mds.ColumnCount = 0;
            this.mds.DesignModeMinColumnCount = 8;
            this.mds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mds.IsShowConfigInDesgionMode = false;
            this.mds.Location = new System.Drawing.Point(3, 17);
            this.mds.Name = "pnlGroupParm";
            this.mds.RowCount = 0;
            this.mds.Size = new System.Drawing.Size(611, 549);
            this.mds.TabIndex = 9;
            // 
            // TSCMParmPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mdr);
            this.Name = "TSCMParmPanel";
            this.Size = new System.Drawing.Size(617, 569);
            this.mdr.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
