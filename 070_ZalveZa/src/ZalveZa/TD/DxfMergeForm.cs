/*
 * Builds a window that loads a section drawing and a cavity drawing into one 2D left-view viewport
 * so they can be merged. LoadSourceFile clears that viewport and imports the section first and
 * then the cavity, each through the parent's viewport layout. Each import places its curves and
 * two red reference points on fixed layers and reads the points from an .ini file that sits beside
 * the drawing. The cavity is then shifted right of the section using the section's range field
 * maxX, so the section must be loaded first. Layer numbers are fixed in ApplyViewportSettings,
 * which OnLoad runs before any import.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.UIControl;
using devDept.Eyeshot;
using devDept.Graphics;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.DoorDesign;
using ViewportInteraction;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD
{
    /// <summary>
    /// 截面图档与腔体图档的导入及合并
    /// </summary>
    public partial class DxfMergeForm : Form
    {
        //-- 截面文件名
        private string noteText = "";
        //-- 腔体文件名
        private string captionText = "";
        //-- 最近导入截面的目录
        private string LastFilePath = "";
        private int SelectedIndex;
        /// <summary>
        /// Starts at -1 rather than at a valid index.
        /// </summary>
        private int SelectedId = -1;
        private Plane DrawingPlane;
        /// <summary>
        /// 参照点
        /// </summary>
        private Point3D PickedPoint;
        private InteractiveViewport.LineEventArgs lastSelection;
        //-- 截面范围
        private double minX = double.MaxValue;
        private double minY = double.MaxValue;
        private double maxX = double.MinValue;
        private double maxY = double.MinValue;
        //-- 腔体范围
        private double BoundsMin = double.MaxValue;
        private double gridMinY = double.MaxValue;
        private double BoundsMax = double.MinValue;
        private double gridMaxY = double.MinValue;

        //-- 图层编号
        private int LineLayerId;
        private int ArcLayerId;
        private int TextLayerId;
        private int PointLayerId;
        private int SolidLayerId;
        private int BlockLayerId;
        private int DimensionLayerId;
        private int curveLayer;
        private int dimensionLayerIndex;
        private int textLayer;
        private int dimStyleId;
        private int centerLayerIndex;
        private int arcLayer;
        private int auxLayerIndex;

        private DxfSourceKind sourceKind;
        private DxfTargetKind interactionState;
        private DxfImportMode importMode;

        //-- 父窗体句柄
        private ModelProcess modelProcess;

        private string cavityFilePath = "";
        private string lastOpenedPath = "";
        private string importPath = "";
        private string openPath = "";
        private double bodyOriginX;
        private double bodyOriginY;
        private double bodyDepth;
        private double bodyDepthLimit;
        private Point3D basePoint;
        private Point3D cornerPoint;
        private enDefineType bodyDefineType = enDefineType.BodyWidth;

        private System.ComponentModel.IContainer components;
        private MenuStrip mainMenu;
        private Timer timer;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem editMenuItem;
        private ToolStripMenuItem undoMenuItem;
        private ToolStripMenuItem redoMenuItem;
        private ToolStripMenuItem fitMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem importMenuItem;
        private ToolStripMenuItem fitMenuItem2;
        private ToolStripMenuItem cancelMenuItem;
        private ToolStripMenuItem resetMenuItem;
        private Panel toolPanel;
        private DxfViewportLayout viewport;
        private Label originLabel;
        private Label heightLabel;
        private Label spacingLabel;
        private Label bottomLabel;
        private Panel previewPanel;
        private InteractiveViewport viewport2;
        private Label sectionLabel;
        private Label layerLabel;
        private Label colorLabel;
        private Label cavityLabel;

        #region 菜单状态切换
        /// <summary>
        /// Switches the menus to the preview state: the tool panel, cancel, edit and reset entries
        /// are hidden, and the preview panel and file, undo, redo, fit, export and import entries
        /// are shown.
        /// </summary>
        private void HandleMenuStateChange(object sender, EventArgs e)
        {
            toolPanel.Visible = false;
            cancelMenuItem.Visible = false;
            editMenuItem.Visible = false;
            resetMenuItem.Visible = false;
            previewPanel.Visible = true;
            fileMenuItem.Visible = true;
            undoMenuItem.Visible = true;
            redoMenuItem.Visible = true;
            fitMenuItem.Visible = true;
            exportMenuItem.Visible = true;
            importMenuItem.Visible = true;
            fitMenuItem2.Visible = true;
        }
        #endregion

        public DxfMergeForm(ModelProcess modelProcess)
        {
            // Must run first, because every control used below, including both viewports, is
            // created here.
            InitializeControls();

            //-- 获取父窗体句柄 
            this.modelProcess = modelProcess;

            if (ModelHelper.AppIcon != null)
                this.Icon = ModelHelper.AppIcon;

            DrawingPlane = new Plane();

            // viewport2 is the merge view; it is fixed to the left view with rotation off, so all
            // picking and dragging happens in that plane.
            viewport2.InitializeViewports();
            viewport2.OriginSymbol.Visible = false;
            viewport2.Grid.Visible = false;
            viewport2.ViewCubeIcon.Visible = false;
            viewport2.Rotate.Enabled = false;
            viewport2.SetView(viewType.Left);
            viewport2.MouseDown += new MouseEventHandler(HandleMouseDown);
            viewport2.MouseMove += new MouseEventHandler(HandleMouseMove);
            viewport2.MouseUp += new MouseEventHandler(HandleMouseUp);
            viewport2.LineMeasured += new InteractiveViewport.LineEventHandler(OnViewportSelected);
            viewport2.SnapPicked += new InteractiveViewport.SnapEventHandler(OnDragTransform);

            // The second viewport has its toolbar, view cube and rotation turned off, and it
            // reports body-dimension definitions back through OnDefineBodyDim.
            viewport.ToolBar.Visible = false;
            viewport.ViewCubeIcon.Visible = false;
            viewport.Rotate.Enabled = false;
            viewport.AddDefineBodyDimHandler(new DxfViewportLayout.LayoutRefreshHandler(OnDefineBodyDim));
        }

        /// <summary>
        /// 界面构造函数
        /// </summary>
        #region 界面构造函数
        protected override void OnLoad(EventArgs e)
        {
            viewport2.AutoHideLabels = true;
            viewport2.MultipleSelection = true;
            viewport2.AntiAliasing = true;
            viewport2.Background.StyleMode = backgroundStyleType.LinearGradient;
            viewport2.Background.BottomColor = Color.White;
            viewport2.Background.TopColor = Color.White;

            // The background settings above are applied before base.OnLoad raises the Load event;
            // the layer setup and imports run after it.
            base.OnLoad(e);

            // Layer numbers have to be assigned before any import, because the import methods
            // place curves and points by these fields.
            ApplyViewportSettings();

            // Only a non-empty cavityFilePath triggers loading; the import mode is forced to
            // Cavity only when lastOpenedPath is empty, otherwise the current importMode is kept.
            if (cavityFilePath != "")
            {
                undoMenuItem.Visible = false;
                if (lastOpenedPath == "")
                    importMode = DxfImportMode.Cavity;

                LoadSourceFile();

                // MergeJoints runs only when the file actually exists; a non-empty path to a
                // missing file just skips the merge without an error.
                if (File.Exists(cavityFilePath))
                {
                    MergeJoints(cavityFilePath);
                }
            }
        }
        #endregion

        #region 访问数据并处理
        /// <summary>
        /// 清屏后导入截面及腔体图档
        /// </summary>
        private void LoadSourceFile()
        {
            // Clearing first means each load rebuilds the view from scratch instead of stacking a
            // second copy of the drawings.
            viewport2.Entities.Clear();

            // An empty path skips that drawing, while a non-empty path to a missing file throws
            // before anything is imported.
            if (importPath != "")
            {
                if (!File.Exists(importPath))
                    throw new Exception("文件[" + importPath + "]不存在");

                ImportSectionGeometry(importPath);
            }

            if (openPath != "")
            {
                if (!File.Exists(openPath))
                    throw new Exception("文件[" + openPath + "]不存在");

                // The cavity import reads maxX from the section, so this branch relies on the
                // section import above having already run.
                if (importMode == DxfImportMode.Cavity)
                    ImportCavityGeometry(openPath);
                else
                    BuildEntities(openPath);
            }
        }
        #endregion

        #region 图层设置
        private void ApplyViewportSettings()
        {
            viewport2.Layers[0].Name = "Default";
            // The fixed numbers 8 to 14 below are assumed to be valid layer indices once
            // InitLayers has run on viewport2.
            TDLayerIndex.InitLayers(viewport2);

            LineLayerId = 8;
            ArcLayerId = 9;
            TextLayerId = 10;
            PointLayerId = 11;
            SolidLayerId = 12;
            BlockLayerId = 13;
            DimensionLayerId = 14;

            // viewport2 is told which two layers hold the section curves (LineLayerId) and the
            // cavity curves (PointLayerId).
            viewport2.firstLayerIndex = LineLayerId;
            viewport2.secondLayerIndex = PointLayerId;
        }
        #endregion

        /// <summary>
        /// 添加图档函数，截面图
        /// </summary>
        /// <param name="pathIn">添加截面的路径</param>
        #region 添加图档,并显示出来
        private void ImportSectionGeometry(string pathIn)
        {
            // The base name is reused below to find the matching .ini file, and the folder is
            // remembered as the last section directory.
            noteText = Path.GetFileNameWithoutExtension(pathIn);
            LastFilePath = Path.GetDirectoryName(pathIn);

            List<CompositeCurve> listQQ = ModelHelper.ImportDwg(modelProcess.M_ViewportLayout, pathIn);

            foreach (CompositeCurve curve in listQQ)
            {
                // With the byLayer colour method the displayed colour comes from the layer, and
                // the Blue value is only stored on the entity.
                curve.LayerIndex = LineLayerId;
                curve.ColorMethod = colorMethodType.byLayer;
                curve.Color = Color.Blue;
            }
            ((EyeshotCollection<Entity>)viewport2.Entities).AddRange(listQQ);

            // The section bounds are computed from the new curves before the note text and before
            // any cavity import, which reads maxX.
            ComputeBounds(listQQ.ToList<Entity>());
            AddNoteText();

            double left, right, bottom, top, xx, yy, zz;
            Point3D refIn, refOut;
            // The settings file shares the drawing's folder and base name, so A.dwg is paired with
            // A.ini in the same folder.
            string pathIni = Path.Combine(Path.GetDirectoryName(pathIn), noteText + ".ini");
            // Only the two reference points are used; the other seven outputs are read and then
            // ignored.
            if (!ModelHelper.GetDoorDimensions(pathIni, out left, out right, out bottom, out top, out refIn, out refOut, out xx, out yy,
                out zz))
            {
                // The curves added above stay in viewport2 when this throws, because nothing
                // removes them.
                throw new Exception("截面未设置腔体信息。");
            }

            //-- 添加红颜色的点
            Point pointRef = new Point(refIn);
            pointRef.Color = Color.Red;
            pointRef.ColorMethod = colorMethodType.byLayer;
            // The section's reference points go on TextLayerId, separate from the section curves
            // on LineLayerId.
            pointRef.LayerIndex = TextLayerId;
            ((EyeshotCollection<Entity>)viewport2.Entities).Add(pointRef);

            Point pointRef2 = new Point(refOut);
            pointRef2.Color = Color.Red;
            pointRef2.ColorMethod = colorMethodType.byLayer;
            pointRef2.LayerIndex = TextLayerId;
            ((EyeshotCollection<Entity>)viewport2.Entities).Add(pointRef2);

            viewport2.SetView(viewType.Left);
            // Fits the view to the section alone, using 100 where the cavity import uses 30.
            viewport2.ZoomFit(100);
            viewport2.Invalidate();
        }
        #endregion

        /// <summary>
        /// 添加图档函数，腔体图
        /// </summary>
        /// <param name="pathCavity">添加腔体的路径</param>
        #region 添加腔体图档,并显示出来
        private void ImportCavityGeometry(string pathCavity)
        {
            // The cavity's base name is kept in captionText and also picks the cavity's .ini file
            // below.
            captionText = Path.GetFileNameWithoutExtension(pathCavity);

            List<CompositeCurve> listMID = ModelHelper.ImportDwg(modelProcess.M_ViewportLayout, pathCavity);

            foreach (CompositeCurve curve in listMID)
            {
                // Cavity curves go on PointLayerId, the layer registered as viewport2's second
                // layer, so the whole cavity can later be moved as one layer.
                curve.LayerIndex = PointLayerId;
                curve.ColorMethod = colorMethodType.byLayer;
                curve.Color = Color.Black;
            }
            ((EyeshotCollection<Entity>)viewport2.Entities).AddRange(listMID);

            ComputeGridBounds(listMID.ToList<Entity>());

            double left, right, bottom, top, xx, yy, zz;
            Point3D refIn, refOut;
            string pathIni = Path.Combine(Path.GetDirectoryName(pathCavity), captionText + ".ini");
            if (!ModelHelper.GetDoorDimensions(pathIni, out left, out right, out bottom, out top, out refIn, out refOut, out xx, out yy,
                out zz))
            {
                // The same message as the section import is raised here; as there, the curves
                // already added stay in the viewport.
                throw new Exception("截面未设置腔体信息。");
            }

            //-- 添加红颜色的点
            Point pointRef = new Point(refIn);
            pointRef.Color = Color.Red;
            pointRef.ColorMethod = colorMethodType.byLayer;
            // The cavity's reference points sit on BlockLayerId, not on PointLayerId, so the layer
            // move below leaves them at their imported positions.
            pointRef.LayerIndex = BlockLayerId;
            ((EyeshotCollection<Entity>)viewport2.Entities).Add(pointRef);

            Point pointRef2 = new Point(refOut);
            pointRef2.Color = Color.Red;
            pointRef2.ColorMethod = colorMethodType.byLayer;
            pointRef2.LayerIndex = BlockLayerId;
            ((EyeshotCollection<Entity>)viewport2.Entities).Add(pointRef2);

            AddCaptionText();

            //-- 腔体移至截面右侧
            MoveLayerEntities(PointLayerId, new Vector3D(maxX + 20d, 0d));

            viewport2.SetView(viewType.Left);
            viewport2.ZoomFit(30);
            viewport2.Invalidate();
        }
        #endregion
    }
}
