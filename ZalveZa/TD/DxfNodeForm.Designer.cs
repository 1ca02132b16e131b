// The lost designer piece of DxfNodeForm: InitializeComponent built from the controls its code declares and uses
// (menu, drawing panel with the viewport, the four labels that LayoutLabels centres, the measure timer), and the
// three state enums its code switches on. Only handlers whose menu is plain from the names are wired.
using System.Windows.Forms;
using ViewportInteraction;

namespace ZalveZa.TD
{
    public partial class DxfNodeForm
    {
        private enum DisplayMode { Normal, Overlap, SectionOnly, Split, pin }

        private enum DragState { None, SnapOn, SnapOff, Mirror, TransValue }

        private enum OrientationMode { None, Front, Top, Side }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new MenuStrip();
            this.fileMenu = new ToolStripMenuItem("File");
            this.openMenuItem = new ToolStripMenuItem("Open");
            this.saveMenuItem = new ToolStripMenuItem("Save");
            this.exportMenuItem = new ToolStripMenuItem("Export");
            this.printMenuItem = new ToolStripMenuItem("Print");
            this.settingsMenuItem = new ToolStripMenuItem("Settings");
            this.viewMenuItem = new ToolStripMenuItem("View");
            this.zoomMenuItem = new ToolStripMenuItem("Zoom");
            this.rotateMenuItem = new ToolStripMenuItem("Rotate");
            this.shadeMenuItem = new ToolStripMenuItem("Shaded");
            this.wireframeMenuItem = new ToolStripMenuItem("Wireframe");
            this.selectMenuItem = new ToolStripMenuItem("Select");
            this.measureMenuItem = new ToolStripMenuItem("Measure");
            this.undoMenuItem = new ToolStripMenuItem("Undo");
            this.redoMenuItem = new ToolStripMenuItem("Redo");
            this.cutMenuItem = new ToolStripMenuItem("Cut");
            this.copyMenuItem = new ToolStripMenuItem("Copy");
            this.pasteMenuItem = new ToolStripMenuItem("Paste");
            this.deleteMenuItem = new ToolStripMenuItem("Delete");
            this.helpMenuItem = new ToolStripMenuItem("Help");
            this.aboutMenuItem = new ToolStripMenuItem("About");
            this.drawingPanel = new Panel();
            this.viewport = new InteractiveViewport();
            this.coordinateLabel = new Label();
            this.labelRight = new Label();
            this.labelTop = new Label();
            this.infoLabel = new Label();
            this.measureTimer = new Timer(this.components);
            this.mainMenu.SuspendLayout();
            this.drawingPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // mainMenu
            //
            this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] {
                this.openMenuItem, this.saveMenuItem, this.exportMenuItem, this.printMenuItem, this.settingsMenuItem });
            this.viewMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.zoomMenuItem, this.rotateMenuItem, this.shadeMenuItem, this.wireframeMenuItem, this.selectMenuItem, this.measureMenuItem });
            this.helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.aboutMenuItem });
            this.mainMenu.Items.AddRange(new ToolStripItem[] {
                this.fileMenu, this.undoMenuItem, this.redoMenuItem, this.cutMenuItem, this.copyMenuItem,
                this.pasteMenuItem, this.deleteMenuItem, this.viewMenuItem, this.helpMenuItem });
            this.mainMenu.Dock = DockStyle.Top;
            this.mainMenu.Name = "mainMenu";
            this.openMenuItem.Click += new System.EventHandler(this.LoadNodFile);
            this.saveMenuItem.Click += new System.EventHandler(this.SaveNodeFile);
            this.zoomMenuItem.Click += new System.EventHandler(this.OnZoomClick);
            this.shadeMenuItem.Click += new System.EventHandler(this.OnShadeClick);
            this.wireframeMenuItem.Click += new System.EventHandler(this.OnWireframeClick);
            //
            // drawingPanel: the viewport with its labels
            //
            this.viewport.Dock = DockStyle.Fill;
            this.viewport.Name = "viewport";
            this.viewport.Resize += new System.EventHandler(this.LayoutLabels);
            this.labelTop.AutoSize = true;
            this.labelTop.Top = 0;
            this.coordinateLabel.AutoSize = true;
            this.coordinateLabel.Dock = DockStyle.Bottom;
            this.labelRight.AutoSize = true;
            this.labelRight.Dock = DockStyle.Right;
            this.infoLabel.AutoSize = true;
            this.infoLabel.Dock = DockStyle.Left;
            this.drawingPanel.Controls.Add(this.viewport);
            this.drawingPanel.Controls.Add(this.labelTop);
            this.drawingPanel.Controls.Add(this.coordinateLabel);
            this.drawingPanel.Controls.Add(this.labelRight);
            this.drawingPanel.Controls.Add(this.infoLabel);
            this.drawingPanel.Dock = DockStyle.Fill;
            this.drawingPanel.Name = "drawingPanel";
            //
            // measureTimer
            //
            this.measureTimer.Tick += new System.EventHandler(this.ShowMeasureResult);
            //
            // DxfNodeForm
            //
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.drawingPanel);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "DxfNodeForm";
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.drawingPanel.ResumeLayout(false);
            this.drawingPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
