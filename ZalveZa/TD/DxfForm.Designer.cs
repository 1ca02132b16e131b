// The lost pieces of DxfForm (profile section window): InitializeComponent built from the controls its code
// declares and uses, and the accessors its code calls, each a cast and one call on the viewport or the DxfInfo
// (as DxfNodeForm.5 and DxfColorForm.4 hold them for their forms). Only menus plain from their names are wired.
using System;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using ZalveZa.TDRef;

namespace ZalveZa.TD
{
    public partial class DxfForm
    {
        // The layer of the section's own curves (LoadDxf puts them on CurveLayer) and of the name label.
        int can => CurveLayer;
        int cap;

        /// <summary>A closed width x height rectangle from the origin, as one CompositeCurve.</summary>
        static object CreateModelPoint(double width, double height)
        {
            devDept.Geometry.Point3D a = new devDept.Geometry.Point3D(0, 0, 0), b = new devDept.Geometry.Point3D(width, 0, 0),
                c = new devDept.Geometry.Point3D(width, height, 0), d = new devDept.Geometry.Point3D(0, height, 0);
            return new CompositeCurve(new System.Collections.Generic.List<ICurve> { new Line(a, b), new Line(b, c), new Line(c, d), new Line(d, a) });
        }
        void ProcessModel(Exception ex) { ModelHelper.ShowInfoMessage(ex); }
        static void InitViewport(object viewport) { TDHelper.InitViewport((ViewportLayout)viewport); }
        static object GetViewportToolBar(object viewport) => ((ViewportLayout)viewport).ToolBar;
        static object GetViewCubeIcon(object viewport) => ((ViewportLayout)viewport).ViewCubeIcon;
        static object GetOriginSymbol(object viewport) => ((ViewportLayout)viewport).OriginSymbol;
        static object GetViewportRotate(object viewport) => ((ViewportLayout)viewport).Rotate;
        static object GetViewportGrid(object viewport) => ((ViewportLayout)viewport).Grid;
        static object GetViewportBackground(object viewport) => ((ViewportLayout)viewport).Background;
        static void SetToolBarVisible(object toolBar, bool value) { ((devDept.Eyeshot.ToolBar)toolBar).Visible = value; }
        static void SetSymbolVisible(object symbol, bool value)
        {
            if (symbol is ViewCubeIcon) ((ViewCubeIcon)symbol).Visible = value;
            else ((OriginSymbol)symbol).Visible = value;
        }
        static void SetMovementEnabled(object rotate, bool value) { ((RotateSettings)rotate).Enabled = value; }
        static void SetGridVisible(object grid, bool value) { ((Grid)grid).Visible = value; }
        static void SetBackgroundStyle(object background, backgroundStyleType style) { ((BackgroundSettings)background).StyleMode = style; }
        static void SetBackgroundBottomColor(object background, Color color) { ((BackgroundSettings)background).BottomColor = color; }
        static void SetBackgroundTopColor(object background, Color color) { ((BackgroundSettings)background).TopColor = color; }
        static void SetAutoHideLabels(object viewport, bool value) { ((ViewportLayout)viewport).AutoHideLabels = value; }
        static void SetMultipleSelection(object viewport, bool value) { ((ViewportLayout)viewport).MultipleSelection = value; }
        static void SetAntiAliasing(object viewport, bool value) { ((ViewportLayout)viewport).AntiAliasing = value; }
        static void ApplySnapSetting(object viewport, DxfViewportLayout.LayoutRefreshHandler handler) { ((DxfViewportLayout)viewport).AddDefineBodyDimHandler(handler); }
        static void ApplyCursorSetting(object viewport, DxfViewportLayout.LayoutSetupHandler handler) { ((DxfViewportLayout)viewport).AddMeasureHandler(handler); }
        static void InitLayersForViewport(object viewport) { TDLayerIndex.InitLayers((ViewportLayout)viewport); }
        static object LoadDxfInfo(string iniFile) => ModelHelper.LoadDxfInfo(iniFile);
        static int GetCurveCount(DxfInfo info) => info.LstCurves.Count;
        static double GetStartX(DxfInfo info) => info.StartX;
        static double GetEndX(DxfInfo info) => info.EndX;
        static double GetStartY(DxfInfo info) => info.StartY;
        static double GetEndY(DxfInfo info) => info.EndY;
        static object GetBasePoint1(DxfInfo info) => info.BasePoint1;
        static object GetBasePoint2(DxfInfo info) => info.BasePoint2;
        /// <summary>Back to plain viewing: no view action, nothing selected.</summary>
        static void ResetViewportState(object viewport) { ((ViewportLayout)viewport).ActionMode = actionType.None; ((ViewportLayout)viewport).Entities.ClearSelection(); }
        static void SetObjectSnapEnabled(object viewport, bool enabled) { ((DxfViewportLayout)viewport).objectSnapEnabled = enabled; }
        static void ZoomFitToLevel(object viewport, int margin) { ((ViewportLayout)viewport).ZoomFit(margin); }
        static string ZipText(string text) => (string)ZalveZa.UIControl.CommonFuntion.Zip(text);
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new MenuStrip();
            this.fileMenu = new ToolStripMenuItem("File");
            this.exportMenuItem = new ToolStripMenuItem("Import");
            this.saveMenuItem = new ToolStripMenuItem("Save");
            this.printMenuItem = new ToolStripMenuItem("Print");
            this.exitMenuItem = new ToolStripMenuItem("Exit");
            this.viewMenuItem = new ToolStripMenuItem("View");
            this.zoomMenuItem = new ToolStripMenuItem("Zoom");
            this.shadeMenuItem = new ToolStripMenuItem("Shaded");
            this.wireMenuItem = new ToolStripMenuItem("Wireframe");
            this.hideMenuItem = new ToolStripMenuItem("Hidden");
            this.layerMenuItem = new ToolStripMenuItem("Layers");
            this.resetMenuItem = new ToolStripMenuItem("Reset");
            this.toolMenuItem = new ToolStripMenuItem("Tools");
            this.lineMenuItem = new ToolStripMenuItem("Line");
            this.arcMenuItem = new ToolStripMenuItem("Arc");
            this.circleMenuItem = new ToolStripMenuItem("Circle");
            this.menuBody = new ToolStripMenuItem("Body");
            this.dimensionMenuItem = new ToolStripMenuItem("Dimension");
            this.undoMenuItem = new ToolStripMenuItem("Undo");
            this.redoMenuItem = new ToolStripMenuItem("Redo");
            this.copyMenuItem = new ToolStripMenuItem("Copy");
            this.pasteMenuItem = new ToolStripMenuItem("Paste");
            this.mergeMenuItem = new ToolStripMenuItem("Merge");
            this.settingsMenuItem = new ToolStripMenuItem("Settings");
            this.helpMenuItem = new ToolStripMenuItem("Help");
            this.aboutMenuItem = new ToolStripMenuItem("About");
            this.measureTimer = new Timer(this.components);
            this.drawingPanel = new Panel();
            this.viewport = new DxfViewportLayout();
            this.labelLeft = new Label();
            this.labelRight = new Label();
            this.heightLabel = new Label();
            this.labelBottom = new Label();
            this.typeLabel = new Label();
            this.modeComboBox = new ComboBox();
            this.nameLabel = new Label();
            this.widthCaption = new Label();
            this.BaseXBox = new TextBox();
            this.BaseYBox = new TextBox();
            this.heightCaption = new Label();
            this.SecondXBox = new TextBox();
            this.SecondYBox = new TextBox();
            this.scaleCaption = new Label();
            this.mainMenu.SuspendLayout();
            this.drawingPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // mainMenu
            //
            this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] {
                this.exportMenuItem, this.saveMenuItem, this.printMenuItem, this.exitMenuItem });
            this.viewMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.zoomMenuItem, this.shadeMenuItem, this.wireMenuItem, this.hideMenuItem, this.layerMenuItem, this.resetMenuItem });
            this.toolMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.lineMenuItem, this.arcMenuItem, this.circleMenuItem });
            this.helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.aboutMenuItem });
            this.mainMenu.Items.AddRange(new ToolStripItem[] {
                this.fileMenu, this.undoMenuItem, this.redoMenuItem, this.copyMenuItem, this.pasteMenuItem, this.viewMenuItem,
                this.toolMenuItem, this.menuBody, this.dimensionMenuItem, this.mergeMenuItem, this.settingsMenuItem, this.helpMenuItem });
            this.mainMenu.Dock = DockStyle.Top;
            this.mainMenu.Name = "mainMenu";
            this.exportMenuItem.Click += new EventHandler(this.SelectDxfFile);
            this.saveMenuItem.Click += new EventHandler(this.SaveButtonClick);
            this.menuBody.Click += new EventHandler(this.DefineBodyWidth);
            this.dimensionMenuItem.Click += new EventHandler(this.DefineBodyHeight);
            this.mergeMenuItem.Click += new EventHandler(this.OpenMergeDialog);
            //
            // measureTimer
            //
            this.measureTimer.Tick += new EventHandler(this.ShowMeasureResult);
            //
            // drawingPanel: the point boxes above the viewport with its labels
            //
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(4, 8);
            this.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.modeComboBox.Location = new System.Drawing.Point(60, 4);
            this.modeComboBox.Width = 120;
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(190, 8);
            this.widthCaption.AutoSize = true;
            this.widthCaption.Location = new System.Drawing.Point(300, 8);
            this.BaseXBox.Location = new System.Drawing.Point(340, 4);
            this.BaseXBox.Width = 60;
            this.BaseYBox.Location = new System.Drawing.Point(405, 4);
            this.BaseYBox.Width = 60;
            this.heightCaption.AutoSize = true;
            this.heightCaption.Location = new System.Drawing.Point(475, 8);
            this.SecondXBox.Location = new System.Drawing.Point(515, 4);
            this.SecondXBox.Width = 60;
            this.SecondYBox.Location = new System.Drawing.Point(580, 4);
            this.SecondYBox.Width = 60;
            this.scaleCaption.AutoSize = true;
            this.scaleCaption.Location = new System.Drawing.Point(650, 8);
            this.viewport.Location = new System.Drawing.Point(0, 30);
            this.viewport.Size = new Size(800, 540);
            this.viewport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.viewport.Name = "viewport";
            this.viewport.Resize += new EventHandler(this.PositionLabels);
            this.heightLabel.AutoSize = true;
            this.heightLabel.Top = 30;
            this.labelBottom.AutoSize = true;
            this.labelBottom.Top = 550;
            this.labelLeft.AutoSize = true;
            this.labelRight.AutoSize = true;
            this.labelRight.Left = 760;
            this.drawingPanel.Controls.AddRange(new Control[] {
                this.heightLabel, this.labelBottom, this.labelLeft, this.labelRight, this.viewport,
                this.typeLabel, this.modeComboBox, this.nameLabel, this.widthCaption, this.BaseXBox, this.BaseYBox,
                this.heightCaption, this.SecondXBox, this.SecondYBox, this.scaleCaption });
            this.drawingPanel.Dock = DockStyle.Fill;
            this.drawingPanel.Name = "drawingPanel";
            //
            // DxfForm
            //
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.drawingPanel);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "DxfForm";
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.drawingPanel.ResumeLayout(false);
            this.drawingPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
