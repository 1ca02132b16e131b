/*
 * Builds the form's menu, labels, hidden input boxes and Eyeshot viewport, and wires their events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.TD
{
    public partial class DxfColorForm : Form
    {
        /// <summary>
        /// Layout is suspended until every control is set, then resumed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            devDept.Graphics.BackgroundSettings backgroundSettings = new devDept.Graphics.BackgroundSettings(devDept.Graphics.backgroundStyleType.LinearGradient, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.White, System.Drawing.Color.White, 0.75D, ((System.Drawing.Image)(null)));
            devDept.Eyeshot.Camera camera = new devDept.Eyeshot.Camera(new devDept.Geometry.Point3D(1.4210854715202004E-14D, -4.263256414560601E-14D, 72.22029999999998D), 147.11380000000003D, new devDept.Geometry.Quaternion(0.4999999999999999D, 0.5D, 0.5D, 0.5000000000000001D), devDept.Graphics.projectionType.Perspective, 50D, 1.691115206026426D, false);
            devDept.Eyeshot.ZoomWindowToolBarButton zoomWindowToolBarButton = new devDept.Eyeshot.ZoomWindowToolBarButton("Zoom Window", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.ZoomToolBarButton zoomToolBarButton = new devDept.Eyeshot.ZoomToolBarButton("Zoom", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.PanToolBarButton panToolBarButton = new devDept.Eyeshot.PanToolBarButton("Pan", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.RotateToolBarButton rotateToolBarButton = new devDept.Eyeshot.RotateToolBarButton("Rotate", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.ZoomFitToolBarButton zoomFitToolBarButton = new devDept.Eyeshot.ZoomFitToolBarButton("Zoom Fit", devDept.Eyeshot.toolBarButtonStyleType.PushButton, true, true);
            devDept.Eyeshot.ToolBar toolBar = new devDept.Eyeshot.ToolBar(devDept.Eyeshot.toolBarPositionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] {
                zoomWindowToolBarButton,
                zoomToolBarButton,
                panToolBarButton,
                rotateToolBarButton,
                zoomFitToolBarButton});
            devDept.Eyeshot.Grid grid = new devDept.Eyeshot.Grid(new devDept.Geometry.Point3D(-100D, -100D, 0D), new devDept.Geometry.Point3D(100D, 100D, 0D), 1D, new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0D, 0D, 0D), new devDept.Geometry.Vector3D(0D, 0D, 1D)), System.Drawing.Color.FromArgb(127, 128, 128, 128), System.Drawing.Color.FromArgb(127, 32, 32, 32), System.Drawing.Color.FromArgb(127, 32, 32, 32), false, false, false, false, 10, 100, 10, System.Drawing.Color.FromArgb(127, 90, 90, 90), System.Drawing.Color.Transparent);
            devDept.Eyeshot.OriginSymbol originSymbol = new devDept.Eyeshot.OriginSymbol(10, devDept.Eyeshot.originSymbolStyleType.Ball, new System.Drawing.Font("Tahoma", 8.25F), System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Green, System.Drawing.Color.Blue, "Origin", "X", "Y", "Z", true);
            devDept.Eyeshot.RotateSettings rotateSettings = new devDept.Eyeshot.RotateSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.None), 10D, false, 1D, devDept.Eyeshot.rotationType.Trackball, devDept.Eyeshot.rotationCenterType.ViewportCenter, new devDept.Geometry.Point3D(0D, 0D, 0D));
            devDept.Eyeshot.ZoomSettings zoomSettings = new devDept.Eyeshot.ZoomSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Shift), 25, true, devDept.Eyeshot.zoomStyleType.AtCursorLocation, false, 1D, System.Drawing.Color.DeepSkyBlue, devDept.Eyeshot.Camera.perspectiveFitType.Accurate, false, 10);
            devDept.Eyeshot.PanSettings panSettings = new devDept.Eyeshot.PanSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Ctrl), 25, true);
            devDept.Eyeshot.NavigationSettings navigationSettings = new devDept.Eyeshot.NavigationSettings(devDept.Eyeshot.Camera.navigationType.Examine, new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Left, devDept.Eyeshot.modifierKeys.None), new devDept.Geometry.Point3D(-1000D, -1000D, -1000D), new devDept.Geometry.Point3D(1000D, 1000D, 1000D), 8D, 50D, 50D);
            devDept.Eyeshot.CoordinateSystemIcon coordinateSystemIcon = new devDept.Eyeshot.CoordinateSystemIcon(new System.Drawing.Font("Tahoma", 8.25F), System.Drawing.Color.Black, System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.OrangeRed, "Origin", "X", "Y", "Z", true, devDept.Eyeshot.coordinateSystemPositionType.BottomLeft, 37);
            devDept.Eyeshot.ViewCubeIcon viewCubeIcon = new devDept.Eyeshot.ViewCubeIcon(devDept.Eyeshot.coordinateSystemPositionType.TopRight, false, System.Drawing.Color.FromArgb(255, 69, 0), true, 300, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), 'S', 'N', 'W', 'E', true, ((System.Drawing.Font)(null)), System.Drawing.Color.White, System.Drawing.Color.Black, 120, true, true, ((System.Drawing.Image)(null)), ((System.Drawing.Image)(null)), ((System.Drawing.Image)(null)), ((System.Drawing.Image)(null)), ((System.Drawing.Image)(null)), ((System.Drawing.Image)(null)));
            devDept.Eyeshot.Viewport.SavedViewsManager savedViewsManager = new devDept.Eyeshot.Viewport.SavedViewsManager(8);
            devDept.Eyeshot.Viewport viewportItem = new devDept.Eyeshot.Viewport(new System.Drawing.Point(0, 0), new System.Drawing.Size(677, 519), backgroundSettings, camera, toolBar, new devDept.Eyeshot.Legend[0], devDept.Eyeshot.displayType.Wireframe, true, false, false, false, new devDept.Eyeshot.Grid[] {
                grid}, originSymbol, false, rotateSettings, zoomSettings, panSettings, navigationSettings, coordinateSystemIcon, viewCubeIcon, savedViewsManager, devDept.Eyeshot.viewType.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DxfColorForm));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.optionMenu01 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu02 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu03 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu07 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu08 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu09 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu10 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu11 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu12 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu04 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu05 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu06 = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenu13 = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuItem01 = new System.Windows.Forms.ToolStripMenuItem();
            this.displayModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuItem03 = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuItem04 = new System.Windows.Forms.ToolStripMenuItem();
            this.bodyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMenuItem06 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem01 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem02 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem03 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem04 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem05 = new System.Windows.Forms.ToolStripMenuItem();
            this.measureTimer = new System.Windows.Forms.Timer(this.components);
            this.leftLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.bodyLabel = new System.Windows.Forms.Label();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.viewport = new DxfViewportLayout();
            this.bottomLabel = new System.Windows.Forms.Label();
            this.colorComboBox = new System.Windows.Forms.ComboBox();
            this.typeLabel = new System.Windows.Forms.Label();
            this.nameLabel2 = new System.Windows.Forms.Label();
            this.FirstPointXBox = new System.Windows.Forms.TextBox();
            this.FirstPointYBox = new System.Windows.Forms.TextBox();
            this.captionLabel01 = new System.Windows.Forms.Label();
            this.SecondPointYBox = new System.Windows.Forms.TextBox();
            this.captionLabel02 = new System.Windows.Forms.Label();
            this.SecondPointXBox = new System.Windows.Forms.TextBox();
            this.captionLabel03 = new System.Windows.Forms.Label();
            this.mainMenu.SuspendLayout();
            this.previewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewport)).BeginInit();
            this.SuspendLayout();
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.optionMenu01,
                this.optionMenu02,
                this.helpMenuItem,
                this.viewMenuItem05,
                this.optionMenu03,
                this.optionMenu04,
                this.optionMenu05,
                this.optionMenu06,
                this.editMenuItem,
                this.optionMenu13,
                this.fileMenuItem01,
                this.viewMenuItem01,
                this.viewMenuItem02});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "menuStrip1";
            this.mainMenu.Size = new System.Drawing.Size(771, 25);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = "";
            this.optionMenu01.Name = "btnSave";
            this.optionMenu01.Size = new System.Drawing.Size(44, 21);
            this.optionMenu01.Text = "";
            this.optionMenu01.Visible = false;
            this.optionMenu01.Click += new System.EventHandler(this.SaveDxfClick);
            this.optionMenu02.Name = "btnOpen";
            this.optionMenu02.Size = new System.Drawing.Size(44, 21);
            this.optionMenu02.Text = "";
            this.optionMenu02.Visible = false;
            this.optionMenu02.Click += new System.EventHandler(this.ImportDwgClick);
            this.helpMenuItem.Name = "btnDxf";
            this.helpMenuItem.Size = new System.Drawing.Size(67, 21);
            this.helpMenuItem.Text = "";
            this.helpMenuItem.Click += new System.EventHandler(this.OpenDxfClick);
            this.optionMenu03.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.optionMenu07,
                this.optionMenu08,
                this.optionMenu09,
                this.optionMenu10,
                this.optionMenu11,
                this.optionMenu12});
            this.optionMenu03.Name = "btnRotain";
            this.optionMenu03.Size = new System.Drawing.Size(44, 21);
            this.optionMenu03.Text = "";
            this.optionMenu07.Name = "btnRotain90";
            this.optionMenu07.Size = new System.Drawing.Size(152, 22);
            this.optionMenu07.Text = "";
            this.optionMenu07.Click += new System.EventHandler(this.OnRotate90Click);
            this.optionMenu08.Name = "btnRotain180";
            this.optionMenu08.Size = new System.Drawing.Size(152, 22);
            this.optionMenu08.Text = "";
            this.optionMenu08.Click += new System.EventHandler(this.OnRotate180Click);
            this.optionMenu09.Name = "btnRotain270";
            this.optionMenu09.Size = new System.Drawing.Size(152, 22);
            this.optionMenu09.Text = "";
            this.optionMenu09.Click += new System.EventHandler(this.OnRotate270Click);
            this.optionMenu10.Name = "btnRotainM90";
            this.optionMenu10.Size = new System.Drawing.Size(152, 22);
            this.optionMenu10.Text = "";
            this.optionMenu10.Click += new System.EventHandler(this.OnRotateMinus90Click);
            this.optionMenu11.Name = "btnRotainM180";
            this.optionMenu11.Size = new System.Drawing.Size(152, 22);
            this.optionMenu11.Text = "";
            this.optionMenu11.Click += new System.EventHandler(this.OnRotateMinus180Click);
            this.optionMenu12.Name = "btnRotainM270";
            this.optionMenu12.Size = new System.Drawing.Size(152, 22);
            this.optionMenu12.Text = "";
            this.optionMenu12.Click += new System.EventHandler(this.OnRotateMinus270Click);
            this.optionMenu04.Name = "btnHMirror";
            this.optionMenu04.Size = new System.Drawing.Size(68, 21);
            this.optionMenu04.Text = "";
            this.optionMenu04.Click += new System.EventHandler(this.ApplyFrontPlaneTransform);
            this.optionMenu05.Name = "btnVMirror";
            this.optionMenu05.Size = new System.Drawing.Size(68, 21);
            this.optionMenu05.Text = "";
            this.optionMenu05.Click += new System.EventHandler(this.ApplySidePlaneTransform);
            this.optionMenu06.Name = "btnBodyWidth";
            this.optionMenu06.Size = new System.Drawing.Size(56, 21);
            this.optionMenu06.Text = "";
            this.optionMenu06.Visible = false;
            this.optionMenu06.Click += new System.EventHandler(this.BeginBodyWidthDefine);
            this.editMenuItem.Name = "btnBodyHeight";
            this.editMenuItem.Size = new System.Drawing.Size(56, 21);
            this.editMenuItem.Text = "";
            this.editMenuItem.Visible = false;
            this.editMenuItem.Click += new System.EventHandler(this.OnBodyHeightClick);
            this.optionMenu13.Name = "btnMeasure";
            this.optionMenu13.Size = new System.Drawing.Size(68, 21);
            this.optionMenu13.Text = "";
            this.optionMenu13.Click += new System.EventHandler(this.OnMeasureDistanceClick);
            this.fileMenuItem01.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.displayModeMenuItem,
                this.fileMenuItem03,
                this.fileMenuItem04,
                this.bodyMenuItem,
                this.fileMenuItem06});
            this.fileMenuItem01.Name = "DxfToolStripMenuItem";
            this.fileMenuItem01.Size = new System.Drawing.Size(44, 21);
            this.fileMenuItem01.Text = "";
            this.fileMenuItem01.Visible = false;
            this.displayModeMenuItem.Name = "btnLayerDxf";
            this.displayModeMenuItem.Size = new System.Drawing.Size(152, 22);
            this.displayModeMenuItem.Text = "";
            this.displayModeMenuItem.Click += new System.EventHandler(this.OnDisplayModeMenuClick);
            this.fileMenuItem03.Name = "btnLayerWH";
            this.fileMenuItem03.Size = new System.Drawing.Size(152, 22);
            this.fileMenuItem03.Text = "";
            this.fileMenuItem03.Click += new System.EventHandler(this.WireMenuItemClick);
            this.fileMenuItem04.Name = "btnLayerName";
            this.fileMenuItem04.Size = new System.Drawing.Size(152, 22);
            this.fileMenuItem04.Text = "";
            this.fileMenuItem04.Click += new System.EventHandler(this.NameMenuItemClick);
            this.bodyMenuItem.Name = "btnLayerBody";
            this.bodyMenuItem.Size = new System.Drawing.Size(152, 22);
            this.bodyMenuItem.Text = "";
            this.bodyMenuItem.Click += new System.EventHandler(this.BodyMenuItemClick);
            this.fileMenuItem06.Name = "btnLayerPoint";
            this.fileMenuItem06.Size = new System.Drawing.Size(152, 22);
            this.fileMenuItem06.Text = "";
            this.fileMenuItem06.Click += new System.EventHandler(this.PointMenuItemClick);
            this.viewMenuItem01.Name = "btnBasePoint";
            this.viewMenuItem01.Size = new System.Drawing.Size(44, 21);
            this.viewMenuItem01.Text = "";
            this.viewMenuItem01.Visible = false;
            this.viewMenuItem01.Click += new System.EventHandler(this.OnBasePointClick);
            this.viewMenuItem02.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.viewMenuItem03,
                this.viewMenuItem04});
            this.viewMenuItem02.Name = "btnAddDxf";
            this.viewMenuItem02.Size = new System.Drawing.Size(68, 21);
            this.viewMenuItem02.Text = "";
            this.viewMenuItem02.Visible = false;
            this.viewMenuItem03.Name = "btnAddRectangle";
            this.viewMenuItem03.Size = new System.Drawing.Size(152, 22);
            this.viewMenuItem03.Text = "";
            this.viewMenuItem03.Click += new System.EventHandler(this.AddCompositeCurves);
            this.viewMenuItem04.Name = "btnAddWaterChannel";
            this.viewMenuItem04.Size = new System.Drawing.Size(152, 22);
            this.viewMenuItem04.Text = "";
            this.viewMenuItem04.Click += new System.EventHandler(this.AddOutlineCompositeCurve);
            this.viewMenuItem05.Name = "btnWave";
            this.viewMenuItem05.Size = new System.Drawing.Size(68, 21);
            this.viewMenuItem05.Text = "";
            this.viewMenuItem05.Click += new System.EventHandler(this.OnGenerateColorFileClick);
            this.measureTimer.Tick += new System.EventHandler(this.OnMeasureFinished);
            this.leftLabel.BackColor = System.Drawing.Color.White;
            this.leftLabel.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.leftLabel.ForeColor = System.Drawing.Color.Red;
            this.leftLabel.Location = new System.Drawing.Point(2, 216);
            this.leftLabel.Name = "lblLeft";
            this.leftLabel.Size = new System.Drawing.Size(26, 41);
            this.leftLabel.TabIndex = 2;
            this.leftLabel.Text = "";
            this.nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nameLabel.BackColor = System.Drawing.Color.White;
            this.nameLabel.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.nameLabel.ForeColor = System.Drawing.Color.Red;
            this.nameLabel.Location = new System.Drawing.Point(717, 203);
            this.nameLabel.Name = "lblRight";
            this.nameLabel.Size = new System.Drawing.Size(26, 66);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = "";
            this.bodyLabel.AutoSize = true;
            this.bodyLabel.BackColor = System.Drawing.Color.White;
            this.bodyLabel.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bodyLabel.ForeColor = System.Drawing.Color.Red;
            this.bodyLabel.Location = new System.Drawing.Point(292, 4);
            this.bodyLabel.Name = "lblTop";
            this.bodyLabel.Size = new System.Drawing.Size(46, 18);
            this.bodyLabel.TabIndex = 4;
            this.bodyLabel.Text = "";
            this.previewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.previewPanel.BackColor = System.Drawing.Color.White;
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPanel.Controls.Add(this.viewport);
            this.previewPanel.Controls.Add(this.bottomLabel);
            this.previewPanel.Controls.Add(this.leftLabel);
            this.previewPanel.Controls.Add(this.bodyLabel);
            this.previewPanel.Controls.Add(this.nameLabel);
            this.previewPanel.Location = new System.Drawing.Point(12, 30);
            this.previewPanel.Name = "panel1";
            this.previewPanel.Size = new System.Drawing.Size(747, 570);
            this.previewPanel.TabIndex = 6;
            this.viewport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.viewport.Cursor = System.Windows.Forms.Cursors.Default;
            this.viewport.Location = new System.Drawing.Point(34, 25);
            this.viewport.Name = "viewportLayout1";
            this.viewport.objectSnapEnabled = false;
            this.viewport.Size = new System.Drawing.Size(677, 519);
            this.viewport.TabIndex = 7;
            this.viewport.Text = "";
            viewportItem.ViewCubeIcon = viewCubeIcon;
            this.viewport.Viewports.Add(viewportItem);
            this.viewport.waitingForSelection = false;
            this.bottomLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bottomLabel.AutoSize = true;
            this.bottomLabel.BackColor = System.Drawing.Color.White;
            this.bottomLabel.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bottomLabel.ForeColor = System.Drawing.Color.Red;
            this.bottomLabel.Location = new System.Drawing.Point(292, 547);
            this.bottomLabel.Name = "lblBottom";
            this.bottomLabel.Size = new System.Drawing.Size(46, 18);
            this.bottomLabel.TabIndex = 6;
            this.bottomLabel.Text = "";
            this.colorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorComboBox.FormattingEnabled = true;
            this.colorComboBox.Location = new System.Drawing.Point(98, 27);
            this.colorComboBox.Name = "cmbXCType";
            this.colorComboBox.Size = new System.Drawing.Size(121, 20);
            this.colorComboBox.TabIndex = 7;
            this.colorComboBox.Visible = false;
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(12, 30);
            this.typeLabel.Name = "label1";
            this.typeLabel.Size = new System.Drawing.Size(53, 12);
            this.typeLabel.TabIndex = 8;
            this.typeLabel.Text = "";
            this.typeLabel.Visible = false;
            this.nameLabel2.AutoSize = true;
            this.nameLabel2.Location = new System.Drawing.Point(236, 30);
            this.nameLabel2.Name = "label2";
            this.nameLabel2.Size = new System.Drawing.Size(53, 12);
            this.nameLabel2.TabIndex = 9;
            this.nameLabel2.Text = "";
            this.nameLabel2.Visible = false;
            this.FirstPointXBox.Location = new System.Drawing.Point(282, 27);
            this.FirstPointXBox.Name = "txtBasePoint1X";
            this.FirstPointXBox.Size = new System.Drawing.Size(40, 21);
            this.FirstPointXBox.TabIndex = 10;
            this.FirstPointXBox.Visible = false;
            this.FirstPointYBox.Location = new System.Drawing.Point(343, 27);
            this.FirstPointYBox.Name = "txtBasePoint1Y";
            this.FirstPointYBox.Size = new System.Drawing.Size(40, 21);
            this.FirstPointYBox.TabIndex = 12;
            this.FirstPointYBox.Visible = false;
            this.captionLabel01.AutoSize = true;
            this.captionLabel01.Location = new System.Drawing.Point(328, 30);
            this.captionLabel01.Name = "label3";
            this.captionLabel01.Size = new System.Drawing.Size(23, 12);
            this.captionLabel01.TabIndex = 11;
            this.captionLabel01.Text = "";
            this.captionLabel01.Visible = false;
            this.SecondPointYBox.Location = new System.Drawing.Point(496, 27);
            this.SecondPointYBox.Name = "txtBasePoint2Y";
            this.SecondPointYBox.Size = new System.Drawing.Size(40, 21);
            this.SecondPointYBox.TabIndex = 16;
            this.SecondPointYBox.Visible = false;
            this.captionLabel02.AutoSize = true;
            this.captionLabel02.Location = new System.Drawing.Point(481, 30);
            this.captionLabel02.Name = "label4";
            this.captionLabel02.Size = new System.Drawing.Size(23, 12);
            this.captionLabel02.TabIndex = 15;
            this.captionLabel02.Text = "";
            this.captionLabel02.Visible = false;
            this.SecondPointXBox.Location = new System.Drawing.Point(435, 27);
            this.SecondPointXBox.Name = "txtBasePoint2X";
            this.SecondPointXBox.Size = new System.Drawing.Size(40, 21);
            this.SecondPointXBox.TabIndex = 14;
            this.SecondPointXBox.Visible = false;
            this.captionLabel03.AutoSize = true;
            this.captionLabel03.Location = new System.Drawing.Point(389, 30);
            this.captionLabel03.Name = "label5";
            this.captionLabel03.Size = new System.Drawing.Size(53, 12);
            this.captionLabel03.TabIndex = 13;
            this.captionLabel03.Text = "";
            this.captionLabel03.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(771, 612);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.SecondPointYBox);
            this.Controls.Add(this.captionLabel02);
            this.Controls.Add(this.SecondPointXBox);
            this.Controls.Add(this.captionLabel03);
            this.Controls.Add(this.FirstPointYBox);
            this.Controls.Add(this.captionLabel01);
            this.Controls.Add(this.FirstPointXBox);
            this.Controls.Add(this.nameLabel2);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.colorComboBox);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.Name = "DxfColorForm";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.SizeChanged += new System.EventHandler(this.PositionLabels);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.previewPanel.ResumeLayout(false);
            this.previewPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
