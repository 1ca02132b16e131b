/*
 * Shows one or two section drawings in a flat, non-rotating top-view viewport and marks points
 * read from each drawing's .ini file. SetFilePath must be called before the form loads, because
 * OnLoad reads the paths it stores. OnLoad sets up the layers first. When an output path is set,
 * it then hides the file menu items and picks the display mode from whether a joint file was
 * given. LoadDxfFiles then imports drawing A and, after it, drawing B. Drawing A fills the bounds
 * fields, and B is shifted to the right of those bounds. The constructor wires the mouse and
 * measure handlers.
 */
using devDept.Eyeshot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using devDept.Geometry;
using devDept.Graphics;

using devDept.Eyeshot.Entities;
using ViewportInteraction;

namespace ZalveZa.TD
{
    public partial class DxfNodeForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Drawing A's file name without its extension, which is also used to find its .ini file.
        /// </summary>
        private string label = "";
        /// <summary>
        /// Drawing B's file name without its extension, used the same way for B's .ini file.
        /// </summary>
        private string dimensionText = "";
        private string initialDirectory = "";
        private int selectedIndex;
        private int selectedIndex2 = -1;
        private Plane workPlane;
        private Point3D anchorPoint;//截面插入点的原始坐标点
        private InteractiveViewport.LineEventArgs measureLine;

        /// <summary>
        /// These start at the opposite extremes so that the first measured coordinate replaces
        /// them. boundsMaxX later decides where drawing B is placed.
        /// </summary>
        private double boundsMinX = double.MaxValue;//dxf边界左线
        private double boundsMinY = double.MaxValue;//dxf边界下线
        private double boundsMaxX = double.MinValue;//dxf边界右线
        private double boundsMaxY = double.MinValue;//dxf边界上线
        private double minY = double.MaxValue;
        private double outerMinY = double.MaxValue;
        private double maxY = double.MinValue;
        private double heightMaximum = double.MinValue;

        /// <summary>
        /// Layer indices, which stay zero until ApplyDefaultStyles sets them to 8 through 14 in
        /// OnLoad.
        /// </summary>
        private int firstLayer;
        private int secondLayer;
        private int dimensionSize;
        private int glassLayer;
        private int glassTopLayer;
        private int pointLayer;
        private int defaultLayer;

        private OrientationMode PickStep;
        private DragState SnapState;
        /// <summary>
        /// Keeps its default value unless OnLoad finds no joint file and sets SectionOnly; it
        /// decides how drawing B is loaded.
        /// </summary>
        private DisplayMode FileState;

        private ModelProcess modelProcess;

        /// <summary>
        /// An empty string in any of these paths means the value was not supplied; OnLoad and
        /// LoadDxfFiles test for "" rather than null.
        /// </summary>
        private string outputPath = "";//当前文件地址
        private string jointFilePath = "";//接口信息
        private string dxfAFilePath = "";//后缀A
        private string dxfBFilePath = "";//后缀B

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wireframeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.Panel drawingPanel;
        private System.Windows.Forms.Label coordinateLabel;
        private System.Windows.Forms.Label labelRight;
        private System.Windows.Forms.Label labelTop;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.Timer measureTimer;
        private System.Windows.Forms.ToolStripMenuItem undoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem measureMenuItem;
        private InteractiveViewport viewport;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;

        /// <summary>
        /// 设置dxf地址信息
        /// </summary>
        /// <param name="strPath"></param>
        public void SetFilePath(string strPath, String strJoint,String strADxfPath, String strBDxfPath)
        {
            // Only stores the paths; nothing is loaded until OnLoad runs, so this must be called
            // before the form is shown.
            this.outputPath = strPath;
            this.jointFilePath = strJoint;
            this.dxfAFilePath = strADxfPath;
            this.dxfBFilePath = strBDxfPath;
        }

        public DxfNodeForm(ModelProcess modelProcess)
        {
            InitializeComponent();

            //控制工程
            this.modelProcess = modelProcess;

            if (ModelHelper.AppIcon != null)
            {
                this.Icon = ModelHelper.AppIcon;
            }

            workPlane = new Plane();

            // The viewport is set up for 2D work: no origin symbol, grid or view cube, rotation
            // switched off, and a fixed top view.
            InitViewportLayout(viewport);
            viewport.OriginSymbol.Visible = false;
            viewport.Grid.Visible = false;
            viewport.ViewCubeIcon.Visible = false;
            viewport.Rotate.Enabled = false;
            viewport.SetView(devDept.Eyeshot.viewType.Top);

            viewport.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleMouseDown);
            viewport.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PickEntity);
            viewport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ClearSelection);
            // Connects the measure-line event and the snap event to this form's handlers.
            RegisterControllerHandlerA(viewport, new InteractiveViewport.LineEventHandler(OnMeasureSelected));
            RegisterControllerHandlerB(viewport, new InteractiveViewport.SnapEventHandler(ApplyMeasureTransform));
        }

        internal devDept.Eyeshot.ViewportLayout GetViewport()
        {
            return viewport;
        }

        /// <summary>
        /// 窗口load
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            viewport.AutoHideLabels = true;
            SetMultipleSelection(viewport, true);
            viewport.AntiAliasing = true;

            //设置背景为白色
            viewport.Background.StyleMode = devDept.Graphics.backgroundStyleType.LinearGradient;
            viewport.Background.BottomColor = Color.White;
            viewport.Background.TopColor = Color.White;

            base.OnLoad(e);

            // Must run before LoadDxfFiles, because the imports give entities the layer indices
            // this sets; before it those indices are all 0.
            ApplyDefaultStyles();

            // A non-empty output path puts the form in working mode, where the file-related menu
            // items are hidden and the drawings load at once.
            if (outputPath != "")
            {
                /*工作界面不需要以下功能*/
                openMenuItem.Visible = false;
                saveMenuItem.Visible = false;
                exportMenuItem.Visible = false;
                printMenuItem.Visible = false;
                helpMenuItem.Visible = false;
                undoMenuItem.Visible = false;

                // With no joint file, drawing B is imported as a second section instead of being
                // drawn as joint geometry.
                if (jointFilePath == "")
                {
                    FileState = DisplayMode.SectionOnly;
                }

                // Can throw if a named drawing or its .ini file is missing, and the exception
                // leaves OnLoad.
                LoadDxfFiles();

                // The existing output file is processed only after both drawings are in the
                // viewport.
                if (File.Exists(outputPath))
                {
                    ProcessJoint(outputPath);
                }
            }
        }

        /// <summary>
        /// 载入A、B文本
        /// </summary>
        private void LoadDxfFiles()
        {
            // Clearing first means a reload replaces the entities instead of adding them a second
            // time.
            viewport.Entities.Clear();

            if (dxfAFilePath != "")
            {
                // A path that is given but does not exist is treated as an error; an empty path
                // just skips that drawing.
                if (!File.Exists(dxfAFilePath))
                {
                    throw new Exception("文件[" + dxfAFilePath + "]不存在");
                }
                ImportDxfA(dxfAFilePath);
            }

            if (dxfBFilePath != "")
            {
                if (!File.Exists(dxfBFilePath))
                {
                    throw new Exception("文件[" + dxfBFilePath + "]不存在");
                }
                // In SectionOnly mode B becomes a second section; otherwise B is drawn as joint
                // geometry.
                if (FileState == DisplayMode.SectionOnly)
                {
                    ImportDxfB(dxfBFilePath);
                }
                else
                {
                    DrawJointGeometry(dxfBFilePath);
                }
            }
        }

        private void ApplyDefaultStyles()
        {
            // Layer 0 is named here. The fixed indices below assume InitializeLayers leaves layers
            // at positions 8 to 14.
            viewport.Layers[0].Name = "Default";
            InitializeLayers(viewport);

            firstLayer = 8;
            secondLayer = 9;
            dimensionSize = 10;
            glassLayer = 11;
            glassTopLayer = 12;
            pointLayer = 13;
            defaultLayer = 14;

            // Passes the indices of A's layer and B's layer to the viewport.
            viewport.firstLayerIndex = firstLayer;
            viewport.secondLayerIndex = glassLayer;
        }

        /// <summary>
        /// 载入a文本，在cad绘图
        /// </summary>
        private void ImportDxfA(string b)
        {
            // For example, "dir/S1.dxf" gives the label "S1", and the cavity data is then read
            // from "dir/S1.ini".
            label = Path.GetFileNameWithoutExtension(b);
            initialDirectory = Path.GetDirectoryName(b);

            // The file is parsed through the ModelProcess viewport layout, and the resulting
            // curves are added to this form's viewport.
            List<CompositeCurve> compositeCurveList = ModelHelper.ImportDwg(modelProcess.M_ViewportLayout, b);

            foreach (var compositeCurveT in compositeCurveList)
            {
                compositeCurveT.LayerIndex = firstLayer;
                // With byLayer colouring, the curves are drawn in their layer's colour, not in the
                // Color set on the next line.
                compositeCurveT.ColorMethod = colorMethodType.byLayer;
                compositeCurveT.Color = Color.Blue;
            }

            viewport.Entities.AddRange(compositeCurveList);

            // Records A's extents in the bounds fields; ImportDxfB later reads boundsMaxX to place
            // B.
            MeasureBounds(compositeCurveList.ToList<Entity>());
            AddLabel();

            double dim1, dim2, dim3, dim4, dim5, dim6, dim7;
            Point3D startPoint, endPoint;
            // Only the start and end points are used here; the seven numeric values are read and
            // then dropped. A missing or incomplete .ini stops the load with an exception.
            if (!ModelHelper.GetDoorDimensions(Path.Combine(Path.GetDirectoryName(b), label + ".ini"), out dim1, out dim2, out dim3, out dim4, out startPoint, out endPoint, out dim5, out dim6, out dim7))
            {
                throw new Exception("截面未设置腔体信息。");
            }

            // The two .ini points are added as markers on the dimension layer.
            var breakPoints1 = new devDept.Eyeshot.Entities.Point(startPoint);
            breakPoints1.Color = Color.Red;
            breakPoints1.ColorMethod = colorMethodType.byLayer;
            breakPoints1.LayerIndex = dimensionSize;
            viewport.Entities.Add(breakPoints1);

            var breakPoints2 = new devDept.Eyeshot.Entities.Point(endPoint);
            breakPoints2.Color = Color.Red;
            breakPoints2.ColorMethod = colorMethodType.byLayer;
            breakPoints2.LayerIndex = dimensionSize;
            viewport.Entities.Add(breakPoints2);

            viewport.SetView(devDept.Eyeshot.viewType.Top);
            // Zooms to fit all entities, with a margin value of 100.
            viewport.ZoomFit(100);
            viewport.Invalidate();
        }

        /// <summary>
        /// 载入b文本，在cad绘图
        /// </summary>
        private void ImportDxfB(string b)
        {
            // B's name is stored separately from label, so A's name is kept.
            dimensionText = Path.GetFileNameWithoutExtension(b);

            List<CompositeCurve> compositeCurveList = ModelHelper.ImportDwg(modelProcess.M_ViewportLayout, b);

            foreach (var compositeCurveT in compositeCurveList)
            {
                compositeCurveT.LayerIndex = glassLayer;
                compositeCurveT.ColorMethod = colorMethodType.byLayer;
                compositeCurveT.Color = Color.Black;
            }

            viewport.Entities.AddRange(compositeCurveList);

            // Uses its own bounds method, so A's bounds stay as they were for the shift below.
            MeasureOuterBounds(compositeCurveList.ToList<Entity>());

            double dim1, dim2, dim3, dim4, dim5, dim6, dim7;
            Point3D startPoint, endPoint;
            if (!ModelHelper.GetDoorDimensions(Path.Combine(Path.GetDirectoryName(b), dimensionText + ".ini"), out dim1, out dim2, out dim3, out dim4, out startPoint, out endPoint, out dim5, out dim6, out dim7))
            {
                throw new Exception("截面未设置腔体信息。");
            }

            var breakPoints1 = new devDept.Eyeshot.Entities.Point(startPoint);
            breakPoints1.Color = Color.Red;
            breakPoints1.ColorMethod = colorMethodType.byLayer;
            // B's markers go on pointLayer, apart from A's markers on the dimension layer.
            breakPoints1.LayerIndex = pointLayer;
            viewport.Entities.Add(breakPoints1);

            var breakPoints2 = new devDept.Eyeshot.Entities.Point(endPoint);
            breakPoints2.Color = Color.Red;
            breakPoints2.ColorMethod = colorMethodType.byLayer;
            breakPoints2.LayerIndex = pointLayer;
            viewport.Entities.Add(breakPoints2);

            AddTitleText();

            // Shifts only the glassLayer entities along X, by A's right bound plus 20. For
            // example, if boundsMaxX is 150, B's curves move 170 in X and 0 in Y. This works only
            // because A was imported first.
            MoveLayerEntities(glassLayer, new Vector3D(boundsMaxX + 20d, 0d));

            viewport.SetView(devDept.Eyeshot.viewType.Top);
            // Refits with a smaller margin, so both drawings stay in view after the shift.
            viewport.ZoomFit(30);
            viewport.Invalidate();
        }
    }
}
