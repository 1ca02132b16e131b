namespace ZalveZa.TD
{
    using devDept.Eyeshot;
    using devDept.Geometry;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class DxfMergeForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeControls()
        {
            this.components = new Container();

            devDept.Graphics.BackgroundSettings backgroundSettings1 = new devDept.Graphics.BackgroundSettings(devDept.Graphics.backgroundStyleType.LinearGradient, Color.WhiteSmoke, Color.White, Color.White, 0.75, null);
            Camera camera1 = new Camera(new Point3D(1.4210854715202004E-14, -4.263256414560601E-14, 72.22029999999998), 147.11380000000003, new Quaternion(0.4999999999999999, 0.5, 0.5, 0.5000000000000001), devDept.Graphics.projectionType.Perspective, 50.0, 1.4565087030096715, false);
            ZoomWindowToolBarButton zoomWindowToolBarButton1 = new ZoomWindowToolBarButton("Zoom Window", toolBarButtonStyleType.ToggleButton, true, true);
            ZoomToolBarButton zoomToolBarButton1 = new ZoomToolBarButton("Zoom", toolBarButtonStyleType.ToggleButton, true, true);
            PanToolBarButton panToolBarButton1 = new PanToolBarButton("Pan", toolBarButtonStyleType.ToggleButton, true, true);
            RotateToolBarButton rotateToolBarButton1 = new RotateToolBarButton("Rotate", toolBarButtonStyleType.ToggleButton, true, true);
            ZoomFitToolBarButton zoomFitToolBarButton1 = new ZoomFitToolBarButton("Zoom Fit", toolBarButtonStyleType.PushButton, true, true);
            devDept.Eyeshot.ToolBar toolBar1 = new devDept.Eyeshot.ToolBar(toolBarPositionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] { zoomWindowToolBarButton1, zoomToolBarButton1, panToolBarButton1, rotateToolBarButton1, zoomFitToolBarButton1 });
            Grid grid1 = new Grid(new Point3D(-100.0, -100.0, 0.0), new Point3D(100.0, 100.0, 0.0), 1.0, new Plane(new Point3D(0.0, 0.0, 0.0), new Vector3D(0.0, 0.0, 1.0)), Color.FromArgb(127, 128, 128, 128), Color.FromArgb(127, 32, 32, 32), Color.FromArgb(127, 32, 32, 32), false, false, false, false, 10, 100, 10, Color.FromArgb(127, 90, 90, 90), Color.Transparent);
            OriginSymbol originSymbol1 = new OriginSymbol(10, originSymbolStyleType.Ball, new Font("Tahoma", 8.25f), Color.Black, Color.Red, Color.Green, Color.Blue, "Origin", "X", "Y", "Z", true);
            RotateSettings rotateSettings1 = new RotateSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.None), 10.0, false, 1.0, rotationType.Trackball, rotationCenterType.ViewportCenter, new Point3D(0.0, 0.0, 0.0));
            ZoomSettings zoomSettings1 = new ZoomSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.Shift), 25, true, zoomStyleType.ViewportCenter, false, 1.0, Color.DeepSkyBlue, Camera.perspectiveFitType.Accurate, false, 10);
            PanSettings panSettings1 = new PanSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.Ctrl), 25, true);
            NavigationSettings navigationSettings1 = new NavigationSettings(Camera.navigationType.Examine, new MouseButton(mouseButtonsZPR.Left, modifierKeys.None), new Point3D(-1000.0, -1000.0, -1000.0), new Point3D(1000.0, 1000.0, 1000.0), 8.0, 50.0, 50.0);
            CoordinateSystemIcon coordinateSystemIcon1 = new CoordinateSystemIcon(new Font("Tahoma", 8.25f), Color.Black, Color.FromArgb(80, 80, 80), Color.FromArgb(80, 80, 80), Color.OrangeRed, "Origin", "X", "Y", "Z", true, coordinateSystemPositionType.BottomLeft, 37);
            ViewCubeIcon viewCubeIcon1 = new ViewCubeIcon(coordinateSystemPositionType.TopRight, false, Color.FromArgb(255, 69, 0), true, 300, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), 'S', 'N', 'W', 'E', true, null, Color.White, Color.Black, 120, true, true, null, null, null, null, null, null);
            Viewport.SavedViewsManager savedViewsManager1 = new Viewport.SavedViewsManager(8);
            Viewport viewportItem1 = new Viewport(new Point(0, 0), new Size(924, 447), backgroundSettings1, camera1, toolBar1, new Legend[0], displayType.Wireframe, true, false, false, false, new Grid[] { grid1 }, originSymbol1, false, rotateSettings1, zoomSettings1, panSettings1, navigationSettings1, coordinateSystemIcon1, viewCubeIcon1, savedViewsManager1, viewType.Left);

            devDept.Graphics.BackgroundSettings backgroundSettings2 = new devDept.Graphics.BackgroundSettings(devDept.Graphics.backgroundStyleType.LinearGradient, Color.WhiteSmoke, Color.White, Color.White, 0.75, null);
            Camera camera2 = new Camera(new Point3D(1.4210854715202004E-14, -4.263256414560601E-14, 72.22029999999998), 147.11380000000003, new Quaternion(0.4999999999999999, 0.5, 0.5, 0.5000000000000001), devDept.Graphics.projectionType.Perspective, 50.0, 1.4565095126570564, false);
            ZoomWindowToolBarButton zoomWindowToolBarButton2 = new ZoomWindowToolBarButton("Zoom Window", toolBarButtonStyleType.ToggleButton, true, true);
            ZoomToolBarButton zoomToolBarButton2 = new ZoomToolBarButton("Zoom", toolBarButtonStyleType.ToggleButton, true, true);
            PanToolBarButton panToolBarButton2 = new PanToolBarButton("Pan", toolBarButtonStyleType.ToggleButton, true, true);
            RotateToolBarButton rotateToolBarButton2 = new RotateToolBarButton("Rotate", toolBarButtonStyleType.ToggleButton, true, true);
            ZoomFitToolBarButton zoomFitToolBarButton2 = new ZoomFitToolBarButton("Zoom Fit", toolBarButtonStyleType.PushButton, true, true);
            devDept.Eyeshot.ToolBar toolBar2 = new devDept.Eyeshot.ToolBar(toolBarPositionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] { zoomWindowToolBarButton2, zoomToolBarButton2, panToolBarButton2, rotateToolBarButton2, zoomFitToolBarButton2 });
            Grid grid2 = new Grid(new Point3D(-100.0, -100.0, 0.0), new Point3D(100.0, 100.0, 0.0), 1.0, new Plane(new Point3D(0.0, 0.0, 0.0), new Vector3D(0.0, 0.0, 1.0)), Color.FromArgb(127, 128, 128, 128), Color.FromArgb(127, 32, 32, 32), Color.FromArgb(127, 32, 32, 32), false, false, false, false, 10, 100, 10, Color.FromArgb(127, 90, 90, 90), Color.Transparent);
            OriginSymbol originSymbol2 = new OriginSymbol(10, originSymbolStyleType.Ball, new Font("Tahoma", 8.25f), Color.Black, Color.Red, Color.Green, Color.Blue, "Origin", "X", "Y", "Z", true);
            RotateSettings rotateSettings2 = new RotateSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.None), 10.0, false, 1.0, rotationType.Trackball, rotationCenterType.ViewportCenter, new Point3D(0.0, 0.0, 0.0));
            ZoomSettings zoomSettings2 = new ZoomSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.Shift), 25, true, zoomStyleType.ViewportCenter, false, 1.0, Color.DeepSkyBlue, Camera.perspectiveFitType.Accurate, false, 10);
            PanSettings panSettings2 = new PanSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.Ctrl), 25, true);
            NavigationSettings navigationSettings2 = new NavigationSettings(Camera.navigationType.Examine, new MouseButton(mouseButtonsZPR.Left, modifierKeys.None), new Point3D(-1000.0, -1000.0, -1000.0), new Point3D(1000.0, 1000.0, 1000.0), 8.0, 50.0, 50.0);
            CoordinateSystemIcon coordinateSystemIcon2 = new CoordinateSystemIcon(new Font("Tahoma", 8.25f), Color.Black, Color.FromArgb(80, 80, 80), Color.FromArgb(80, 80, 80), Color.OrangeRed, "Origin", "X", "Y", "Z", true, coordinateSystemPositionType.BottomLeft, 37);
            ViewCubeIcon viewCubeIcon2 = new ViewCubeIcon(coordinateSystemPositionType.TopRight, false, Color.FromArgb(255, 69, 0), true, 300, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), 'S', 'N', 'W', 'E', true, null, Color.White, Color.Black, 120, true, true, null, null, null, null, null, null);
            Viewport.SavedViewsManager savedViewsManager2 = new Viewport.SavedViewsManager(8);
            Viewport viewportItem2 = new Viewport(new Point(0, 0), new Size(924, 447), backgroundSettings2, camera2, toolBar2, new Legend[0], displayType.Wireframe, true, false, false, false, new Grid[] { grid2 }, originSymbol2, false, rotateSettings2, zoomSettings2, panSettings2, navigationSettings2, coordinateSystemIcon2, viewCubeIcon2, savedViewsManager2, viewType.Left);

            this.mainMenu = new MenuStrip();
            this.fileMenuItem = new ToolStripMenuItem();
            this.undoMenuItem = new ToolStripMenuItem();
            this.redoMenuItem = new ToolStripMenuItem();
            this.fitMenuItem = new ToolStripMenuItem();
            this.exportMenuItem = new ToolStripMenuItem();
            this.importMenuItem = new ToolStripMenuItem();
            this.fitMenuItem2 = new ToolStripMenuItem();
            this.resetMenuItem = new ToolStripMenuItem();
            this.cancelMenuItem = new ToolStripMenuItem();
            this.editMenuItem = new ToolStripMenuItem();
            this.timer = new Timer(this.components);
            this.toolPanel = new Panel();
            this.originLabel = new Label();
            this.heightLabel = new Label();
            this.spacingLabel = new Label();
            this.bottomLabel = new Label();
            this.previewPanel = new Panel();
            this.sectionLabel = new Label();
            this.layerLabel = new Label();
            this.colorLabel = new Label();
            this.cavityLabel = new Label();
            this.viewport2 = new ViewportInteraction.InteractiveViewport();
            this.viewport = new DxfViewportLayout();
            this.mainMenu.SuspendLayout();
            this.toolPanel.SuspendLayout();
            this.previewPanel.SuspendLayout();
            ((ISupportInitialize)this.viewport2).BeginInit();
            ((ISupportInitialize)this.viewport).BeginInit();
            this.SuspendLayout();

            this.mainMenu.Items.AddRange(new ToolStripItem[] { this.fileMenuItem, this.undoMenuItem, this.redoMenuItem, this.fitMenuItem, this.exportMenuItem, this.importMenuItem, this.fitMenuItem2, this.resetMenuItem, this.cancelMenuItem, this.editMenuItem });
            this.mainMenu.Location = new Point(0, 0);
            this.mainMenu.Name = "menuStrip1";
            this.mainMenu.Size = new Size(1018, 24);
            this.mainMenu.TabIndex = 1;
            this.mainMenu.Text = "";

            this.fileMenuItem.Name = "btnDxf";
            this.fileMenuItem.Size = new Size(59, 20);
            this.fileMenuItem.Text = "";
            this.fileMenuItem.Click += new EventHandler(this.OnImportClicked);

            this.undoMenuItem.Name = "btnSplitJoint";
            this.undoMenuItem.Size = new Size(59, 20);
            this.undoMenuItem.Text = "";
            this.undoMenuItem.Click += new EventHandler(this.OnOpenFileClicked);

            this.redoMenuItem.Name = "btnAlign";
            this.redoMenuItem.Size = new Size(65, 20);
            this.redoMenuItem.Text = "";
            this.redoMenuItem.Click += new EventHandler(this.OnPlaneViewClicked);

            this.fitMenuItem.Name = "btnAlignX";
            this.fitMenuItem.Size = new Size(59, 20);
            this.fitMenuItem.Text = "";
            this.fitMenuItem.Click += new EventHandler(this.OnTopViewClicked);

            this.exportMenuItem.Name = "btnAlignY";
            this.exportMenuItem.Size = new Size(59, 20);
            this.exportMenuItem.Text = "";
            this.exportMenuItem.Click += new EventHandler(this.OnRightViewClicked);

            this.importMenuItem.Name = "btnMove";
            this.importMenuItem.Size = new Size(41, 20);
            this.importMenuItem.Text = "";
            this.importMenuItem.Click += new EventHandler(this.OnPickModeClicked);

            this.fitMenuItem2.Name = "btnMerge";
            this.fitMenuItem2.Size = new Size(65, 20);
            this.fitMenuItem2.Text = "";
            this.fitMenuItem2.Click += new EventHandler(this.OnSaveClicked);

            this.resetMenuItem.Name = "btnSave";
            this.resetMenuItem.Size = new Size(41, 20);
            this.resetMenuItem.Text = "";
            this.resetMenuItem.Click += new EventHandler(this.OnSaveClick);

            this.cancelMenuItem.Name = "btnBodyWidth";
            this.cancelMenuItem.Size = new Size(53, 20);
            this.cancelMenuItem.Text = "";
            this.cancelMenuItem.Click += new EventHandler(this.OnBodyWidthClicked);

            this.editMenuItem.Name = "btnBodyHeight";
            this.editMenuItem.Size = new Size(53, 20);
            this.editMenuItem.Text = "";
            this.editMenuItem.Click += new EventHandler(this.OnBodyHeightClicked);

            this.toolPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.toolPanel.BackColor = Color.White;
            this.toolPanel.BorderStyle = BorderStyle.FixedSingle;
            this.toolPanel.Controls.Add(this.viewport);
            this.toolPanel.Controls.Add(this.originLabel);
            this.toolPanel.Controls.Add(this.heightLabel);
            this.toolPanel.Controls.Add(this.spacingLabel);
            this.toolPanel.Controls.Add(this.bottomLabel);
            this.toolPanel.Location = new Point(12, 27);
            this.toolPanel.Name = "panel1";
            this.toolPanel.Size = new Size(994, 498);
            this.toolPanel.TabIndex = 9;

            this.originLabel.Anchor = AnchorStyles.Bottom;
            this.originLabel.AutoSize = true;
            this.originLabel.BackColor = Color.White;
            this.originLabel.Font = new Font("宋体", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.originLabel.ForeColor = Color.Red;
            this.originLabel.Location = new Point(490, 473);
            this.originLabel.Name = "lblBottom";
            this.originLabel.Size = new Size(46, 18);
            this.originLabel.TabIndex = 6;
            this.originLabel.Text = "";

            this.heightLabel.Anchor = AnchorStyles.Left;
            this.heightLabel.BackColor = Color.White;
            this.heightLabel.Font = new Font("宋体", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.heightLabel.ForeColor = Color.Red;
            this.heightLabel.Location = new Point(2, 216);
            this.heightLabel.Name = "lblLeft";
            this.heightLabel.Size = new Size(26, 41);
            this.heightLabel.TabIndex = 2;
            this.heightLabel.Text = "";

            this.spacingLabel.Anchor = AnchorStyles.Top;
            this.spacingLabel.AutoSize = true;
            this.spacingLabel.BackColor = Color.White;
            this.spacingLabel.Font = new Font("宋体", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.spacingLabel.ForeColor = Color.Red;
            this.spacingLabel.Location = new Point(490, 4);
            this.spacingLabel.Name = "lblTop";
            this.spacingLabel.Size = new Size(46, 18);
            this.spacingLabel.TabIndex = 4;
            this.spacingLabel.Text = "";

            this.bottomLabel.Anchor = AnchorStyles.Right;
            this.bottomLabel.BackColor = Color.White;
            this.bottomLabel.Font = new Font("宋体", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.bottomLabel.ForeColor = Color.Red;
            this.bottomLabel.Location = new Point(964, 203);
            this.bottomLabel.Name = "lblRight";
            this.bottomLabel.Size = new Size(26, 66);
            this.bottomLabel.TabIndex = 3;
            this.bottomLabel.Text = "";

            this.previewPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.previewPanel.BackColor = Color.White;
            this.previewPanel.BorderStyle = BorderStyle.FixedSingle;
            this.previewPanel.Controls.Add(this.viewport2);
            this.previewPanel.Controls.Add(this.sectionLabel);
            this.previewPanel.Controls.Add(this.layerLabel);
            this.previewPanel.Controls.Add(this.colorLabel);
            this.previewPanel.Controls.Add(this.cavityLabel);
            this.previewPanel.Location = new Point(12, 27);
            this.previewPanel.Name = "panel2";
            this.previewPanel.Size = new Size(994, 498);
            this.previewPanel.TabIndex = 11;

            this.sectionLabel.Anchor = AnchorStyles.Bottom;
            this.sectionLabel.AutoSize = true;
            this.sectionLabel.BackColor = Color.White;
            this.sectionLabel.Font = new Font("宋体", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.sectionLabel.ForeColor = Color.Red;
            this.sectionLabel.Location = new Point(490, 475);
            this.sectionLabel.Name = "label1";
            this.sectionLabel.Size = new Size(46, 18);
            this.sectionLabel.TabIndex = 6;
            this.sectionLabel.Text = "";

            this.layerLabel.Anchor = AnchorStyles.Left;
            this.layerLabel.BackColor = Color.White;
            this.layerLabel.Font = new Font("宋体", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.layerLabel.ForeColor = Color.Red;
            this.layerLabel.Location = new Point(2, 216);
            this.layerLabel.Name = "label2";
            this.layerLabel.Size = new Size(26, 41);
            this.layerLabel.TabIndex = 2;
            this.layerLabel.Text = "";

            this.colorLabel.Anchor = AnchorStyles.Top;
            this.colorLabel.AutoSize = true;
            this.colorLabel.BackColor = Color.White;
            this.colorLabel.Font = new Font("宋体", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.colorLabel.ForeColor = Color.Red;
            this.colorLabel.Location = new Point(490, 4);
            this.colorLabel.Name = "label3";
            this.colorLabel.Size = new Size(46, 18);
            this.colorLabel.TabIndex = 4;
            this.colorLabel.Text = "";

            this.cavityLabel.Anchor = AnchorStyles.Right;
            this.cavityLabel.BackColor = Color.White;
            this.cavityLabel.Font = new Font("宋体", 13f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.cavityLabel.ForeColor = Color.Red;
            this.cavityLabel.Location = new Point(964, 203);
            this.cavityLabel.Name = "label4";
            this.cavityLabel.Size = new Size(26, 66);
            this.cavityLabel.TabIndex = 3;
            this.cavityLabel.Text = "";

            this.viewport2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.viewport2.Cursor = Cursors.Default;
            this.viewport2.Location = new Point(35, 25);
            this.viewport2.Name = "viewportLayout1";
            SetAiFlag(this.viewport2, false);
            this.viewport2.Size = new Size(924, 447);
            this.viewport2.TabIndex = 7;
            this.viewport2.Text = "";
            SetViewportCubeIcon(viewportItem1, viewCubeIcon1);
            this.viewport2.Viewports.Add(viewportItem1);
            SetDisplayFlag(this.viewport2, false);

            this.viewport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.viewport.Cursor = Cursors.Default;
            this.viewport.Location = new Point(34, 25);
            this.viewport.Name = "viewportLayout1";
            SetObjectSnapEnabled(this.viewport, false);
            this.viewport.Size = new Size(924, 447);
            this.viewport.TabIndex = 7;
            this.viewport.Text = "";
            SetViewportCubeIcon(viewportItem2, viewCubeIcon2);
            this.viewport.Viewports.Add(viewportItem2);
            SetWaitingForSelection(this.viewport, false);

            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1018, 537);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.toolPanel);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "DxfMergeForm";
            this.Text = "";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.HandleMenuStateChange);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            this.previewPanel.ResumeLayout(false);
            this.previewPanel.PerformLayout();
            ((ISupportInitialize)this.viewport2).EndInit();
            ((ISupportInitialize)this.viewport).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
