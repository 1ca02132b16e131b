// The lost designer piece of frmDesignFrame (part 074), written from the controls and handlers its code uses:
// the view tabs, the colour button the registered views take their colour from, and a tool strip for the view
// commands; with the dialog results it sets and the model handlers it registers.
using System.Windows.Forms;
using ZalveZa.WP.Controls.DrawData;
using ZalveZa.WP.Controls.Handler;

namespace ZalveZa.WP.Controls.DrawWindow
{
    public partial class frmDesignFrame
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton tsbtnTopView;
        private ToolStripButton tsbtnMasterView;
        private ToolStripButton tsbtnMarksView;
        private ToolStripButton tsbtnZoomAll;
        private ToolStripButton tsbtnShow3D;
        private TabControl mainTabControl;
        private TabPage designTabPage;
        private TabPage otherTabControl;
        private Button XFormColorButton;

        /// <summary>The result the frame reports when its dialog closes.</summary>
        public DialogResult DialogResultT { get; set; }
        public DialogResult DialogResult { get; set; }

        /// <summary>A registered view's model: the door model of the design.</summary>
        private void BaseDoorModel(DataServiceModelFormArg formArg)
        {
            DoorDataService.GenerateDoorModel(formArg);
        }

        private void GenerateMarksModel(DataServiceModelFormArg formArg)
        {
            DoorDataService.GenerateDoorModel(formArg);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new ToolStrip();
            this.tsbtnTopView = new ToolStripButton("俯视图");
            this.tsbtnMasterView = new ToolStripButton("主视图");
            this.tsbtnMarksView = new ToolStripButton("标记");
            this.tsbtnZoomAll = new ToolStripButton("全部显示");
            this.tsbtnShow3D = new ToolStripButton("三维");
            this.mainTabControl = new TabControl();
            this.designTabPage = new TabPage("设计");
            this.otherTabControl = new TabPage("其他");
            this.XFormColorButton = new Button();
            this.SuspendLayout();

            this.tsbtnTopView.Click += new System.EventHandler(this.RegisterTopView_Click);
            this.tsbtnMasterView.Click += new System.EventHandler(this.RegisterMasterView_Click);
            this.tsbtnMarksView.Click += new System.EventHandler(this.RegisterMarksView_Click);
            this.tsbtnZoomAll.Click += new System.EventHandler(this.ZoomAll_Click);
            this.tsbtnShow3D.Click += new System.EventHandler(this.Show3DView_Click);
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.tsbtnTopView, this.tsbtnMasterView, this.tsbtnMarksView, this.tsbtnZoomAll, this.tsbtnShow3D });

            this.XFormColorButton.Name = "XFormColorButton";
            this.XFormColorButton.BackColor = System.Drawing.Color.White;
            this.otherTabControl.Controls.Add(this.XFormColorButton);
            this.mainTabControl.Dock = DockStyle.Right;
            this.mainTabControl.TabPages.Add(this.designTabPage);
            this.mainTabControl.TabPages.Add(this.otherTabControl);

            this.Controls.Add(this.mainTabControl);
            this.Controls.Add(this.toolStrip);
            this.Name = "frmDesignFrame";
            this.Size = new System.Drawing.Size(900, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
