/*
 * Shows a DXF outline in a fixed top-down viewport and records its cavity measurements. InputDxf
 * clears the viewport and hands off to GetDxfInfo, which reads a companion .ini with the same base
 * name, imports the curves onto layer 1 in blue, and then adds a light-gray bounding box, a name
 * label and width/height dimensions on layer 0. The cavity range (sX, eX, sY, eY) comes from the
 * .ini when one exists and is otherwise derived from the drawing's extremes. SaveDxf writes the
 * drawing plus a compressed .ini of measurements derived from these shared fields, so it relies on
 * GetDxfInfo having run for the same drawing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.DoorDesign;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text;
using ZalveZa.UIControl;
using ZalveZa.TDRef;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
namespace ZalveZa.TD
{
    public partial class DxfControl : UserControl
    {

        public delegate void GenColorFileEvnetHandler(object sender, DxfColorForm.GenColorFileEvnetArgs args);
        /// <summary>
        /// 显示view窗体名称
        /// </summary>
        private string dxfName = "";
        /// <summary>
        /// 设置dxf的路径
        /// </summary>
        private string savePath = "";
        private DxfViewportLayout.MeasureEventArgs mea;
        /// <summary>
        /// 设置dxf最小的x的尺寸
        /// </summary>
        private double xMin = double.MaxValue;
        /// <summary>
        /// 设置dxf最小的y的尺寸
        /// </summary>
        private double yMin = double.MaxValue;
        /// <summary>
        /// 设置dxf最大的x的尺寸
        /// </summary>
        private double xMax = double.MinValue;
        /// <summary>
        /// 设置dxf最大的y的尺寸
        /// </summary>
        private double yMax = double.MinValue;
        /// <summary>
        /// 记录layer，一个dxf文件对应一个layer
        /// </summary>
        private int layerIndex = 0;
        /// <summary>
        /// Cavity range: start/end X and start/end Y, either read from the companion .ini or
        /// derived from the imported geometry in GetDxfInfo.
        /// </summary>
        private double sX, eX, sY, eY;
        /// <summary>
        /// Base points read from the companion .ini; set to null when the drawing is loaded without
        /// one.
        /// </summary>
        private Point3D bP1;
        private Point3D bP2;
        /// <summary>
        /// Curves from the most recent import, kept after they have been added to the viewport.
        /// </summary>
        private List<CompositeCurve> cvs;
        /// <summary>
        /// Full path of the most recently loaded drawing.
        /// </summary>
        private string ciFileFullPath;
        private System.ComponentModel.IContainer components = null;
        public DxfViewportLayout viewportLayout1;

        public DxfControl()
        {
            Support.StartupHelper.maj();
            afd(this);
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            viewportLayout1.Dock = System.Windows.Forms.DockStyle.Fill;//填充整个窗口区
            TDHelper.InitViewport(viewportLayout1);
            // InitializeComponent creates the layout but never adds it to Controls, so it is added
            // here; without this the viewport would not appear in the control.
            this.Controls.Add(viewportLayout1);
            viewportLayout1.ToolBar.Visible = false;
            viewportLayout1.ViewCubeIcon.Visible = false;
            // Rotation and panning are disabled so the 2D top view stays fixed on the drawing.
            viewportLayout1.Rotate.Enabled = false;
            viewportLayout1.Pan.Enabled = false;
            viewportLayout1.AutoHideLabels = true;
            viewportLayout1.MultipleSelection = true;
            viewportLayout1.Grid.Visible = false;
            viewportLayout1.AntiAliasing = true;
            viewportLayout1.Background.Style = devDept.Graphics.backgroundStyleType.LinearGradient;
            viewportLayout1.Background.BottomColor = System.Drawing.Color.White;
            viewportLayout1.Background.TopColor = System.Drawing.Color.White;
            viewportLayout1.OriginSymbol.Visible = false;
            viewportLayout1.CoordinateSystemIcon.Visible = false;
            // Must run after InitializeComponent, because viewportLayout1 only exists once that
            // method has created it.
            InitLayer();
        }

        /// <summary>
        /// 初始化层
        /// </summary>
        private void InitLayer()
        {
            // Layer 0 holds the helper geometry (box, label, dimensions); layerIndex is set to 1
            // so imported curves go onto a separate layer.
            viewportLayout1.Layers[0].Name = "Default";
            TDLayerIndex.InitLayers(viewportLayout1);
            layerIndex = 1;
        }

        /// <summary>
        /// 截取屏幕当前图像并返回,高分辨率
        /// </summary>
        /// <returns>byte[]</returns>
        public byte[] ScreenShot()
        {
            // Renders to a temporary JPEG under the startup folder's temp directory, reads the
            // bytes back and deletes the file. Any earlier file is removed first so the bytes
            // returned always come from this render.
            string fileString = Path.Combine(Application.StartupPath, "temp", "dxfImage.jpg");
            // Passed to WriteToFileRaster as the resolution factor; a larger value gives a bigger
            // image.
            float dpi = 2;//dpi可以更改截图分辨率
            if (System.IO.File.Exists(fileString))
            {
                System.IO.File.Delete(fileString);
            }
            viewportLayout1.WriteToFileRaster(dpi, fileString, ImageFormat.Jpeg);
            byte[] fileByte = System.IO.File.ReadAllBytes(fileString);
            if (System.IO.File.Exists(fileString))
            {
                System.IO.File.Delete(fileString);
            }
            return fileByte;
        }

        /// <summary>
        /// 读取dxf文件
        /// </summary>
        /// <param name="FileName">dxf文件路径</param>
        public void InputDxf(string FileName)
        {
            // GetDxfInfo only adds entities, so clearing first stops the box and dimensions of a
            // previous drawing from building up.
            viewportLayout1.Entities.Clear();
            GetDxfInfo(FileName);
            viewportLayout1.ZoomFit();
        }

        /// <summary>
        /// 清除dxf图形
        /// </summary>
        public void ClearDxf()
        {
            //清除
            viewportLayout1.Entities.Clear();
        }
        /// <summary>
        /// 保存dxf文件
        /// </summary>
        public void SaveDxf(string SavePath)
        {
            // The selection is cleared, then only the layer 1 entities (the imported curves) are
            // selected while the DXF is written; the selection is cleared again afterwards.
            LayerVisiableAll();
            LayerVisiableIndex(1);
            ModelHelper.WriteDxf(this.viewportLayout1, SavePath, linearUnitsType.Meters, true, true, devDept.Geometry.lineWeightUnitsType.Millimeters);
            // The .ini goes next to the DXF with the same base name, e.g. door.dxf becomes
            // door.ini.
            IniOperate(Path.Combine(Path.GetDirectoryName(SavePath), Path.GetFileNameWithoutExtension(SavePath)));
            LayerVisiableAll();
        }

        private void IniOperate(string dxfFile)
        {
            string file = dxfFile + ".ini";

            // The writer is closed in the finally block, so the file handle is released even if
            // building or compressing the text throws.
            StreamWriter sw = new StreamWriter(file);
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Start=" + sX.ToString("0.##"));
                sb.AppendLine("End=" + eX.ToString("0.##"));
                sb.AppendLine("StartY=" + sY.ToString("0.##"));
                sb.AppendLine("EndY=" + eY.ToString("0.##"));
                // Derived points and widths, worked for xMin=0, xMax=100, sX=10, eX=90, sY=5,
                // eY=60: IP=50,5 (bottom middle of the cavity), GP=90,32.5 (right edge at mid
                // height), WW=10, BW=80, GW=10, BH=55, OX=-10, OY=-5.
                sb.AppendLine("IP=" + ((sX + eX) / 2).ToString("0.##") + "," + sY.ToString("0.##"));
                sb.AppendLine("GP=" + eX.ToString("0.##") + "," + ((sY + eY) / 2).ToString("0.##"));
                sb.AppendLine("W=" + (xMax - xMin).ToString("0.##"));
                sb.AppendLine("H=" + (yMax - yMin).ToString("0.##"));
                sb.AppendLine("WW=" + (sX - xMin).ToString("0.##"));
                sb.AppendLine("BW=" + (eX - sX).ToString("0.##"));
                sb.AppendLine("GW=" + (xMax - eX).ToString("0.##"));
                sb.AppendLine("BH=" + (eY - sY).ToString("0.##"));
                sb.AppendLine("OX=" + (-sX).ToString("0.##"));//原点偏移
                sb.AppendLine("OY=" + (-sY).ToString("0.##"));//原点偏移
                // The whole key=value text is passed through CommonFuntion.Zip and written as a
                // single line, so the file is not read back as plain key=value text.
                string ss = ZalveZa.UIControl.CommonFuntion.Zip(sb.ToString());
                sw.WriteLine(ss);

            }
            finally
            {
                sw.Close();
            }
        }
        /// <summary>
        /// 获取所有曲线的数组,并生成图形
        /// </summary>
        /// <param name="FileName">dxf文件路径</param>
        private void GetDxfInfo(string FileName)
        {
            ciFileFullPath = FileName;
            dxfName = Path.GetFileNameWithoutExtension(FileName);
            savePath = Path.GetDirectoryName(FileName);
            // Looks for the .ini beside the drawing. A null result means there is no companion
            // data: the curve count passed to the import stays 0 and the cavity is derived from
            // the geometry below.
            DxfInfo dxfInfo = ModelHelper.LoadDxfInfo(Path.Combine(savePath, dxfName + ".ini"));
            int curveCount = 0;
            if (dxfInfo != null)
            {
                curveCount = dxfInfo.CurveCount;
            }
            List<CompositeCurve> cs = ModelHelper.ImportDwgFromPath(viewportLayout1, FileName, curveCount);
            cvs = cs;
            foreach (CompositeCurve c in cs)
            {
                // The imported curves get per-entity blue on layer 1, which keeps them apart from
                // the light-gray layer 0 helpers and makes them the set SaveDxf selects.
                c.LayerIndex = layerIndex;
                c.ColorMethod = colorMethodType.byEntity;
                c.Color = Color.Blue;
            }
            this.viewportLayout1.Entities.AddRange(cs);
            // Must come before PlaceText, because the label is centered using the extremes this
            // call computes.
            getBoxMaxMin(cs);
            PlaceText();
            if (dxfInfo != null)
            {
                sX = dxfInfo.StartX;
                eX = dxfInfo.EndX;
                sY = dxfInfo.StartY;
                eY = dxfInfo.EndY;
                bP1 = dxfInfo.BasePoint1;
                bP2 = dxfInfo.BasePoint2;
            }
            else
            {
                // Fallback for the cavity start Y. For each curve whose box reaches xMax, yTemp
                // starts at that curve's top and drops to the lowest Y among segment endpoints
                // lying exactly on x = xMax. Example: right-edge segments (100,20)-(100,80) give
                // yTemp = 20. A later curve touching xMax resets yTemp to its own top, so the last
                // such curve decides.
                double yTemp = yMin;
                if (FileName.EndsWith(""))
                {
                    foreach (CompositeCurve c in cs)
                    {
                        if (c.BoxMax.X == xMax)
                        {
                            yTemp = c.BoxMax.Y;
                            foreach (ICurve cv in c.CurveList)
                            {
                                if (cv.StartPoint.X == xMax)
                                {
                                    yTemp = Math.Min(cv.StartPoint.Y, yTemp);
                                }
                                if (cv.EndPoint.X == xMax)
                                {
                                    yTemp = Math.Min(cv.EndPoint.Y, yTemp);
                                }
                            }
                        }
                    }
                }
                // Without an .ini the cavity spans the full width, and its height runs from the
                // derived right-edge start Y up to yMax.
                sX = xMin;
                eX = xMax;
                sY = yTemp;//最小值的y
                eY = yMax;
                bP1 = null;
                bP2 = null;
            }
            // Cavity dimensions are drawn with whichever range was chosen above, then the view is
            // forced to top and zoomed to fit.
            dimensionWH(sX, eX);
            dimensionHeight(sY, eY);
            AxisOperate();//层的操作
            viewportLayout1.SetView(viewType.Top);
            viewportLayout1.ZoomFit(100);
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// 找到xMin,yMin,xMax,yMax
        /// </summary>
        /// <param name="cs"></param>
        private void getBoxMaxMin(List<CompositeCurve> cs)
        {
            // Extremes are reset to sentinels so values from an earlier drawing never carry over;
            // an empty list leaves them at those sentinels.
            xMin = double.MaxValue;
            yMin = double.MaxValue;
            xMax = double.MinValue;
            yMax = double.MinValue;
            #region add dxf box
            foreach (CompositeCurve c in cs)
            {
                xMin = Math.Min(c.BoxMin.X, xMin);
                yMin = Math.Min(c.BoxMin.Y, yMin);
                xMax = Math.Max(c.BoxMax.X, xMax);
                yMax = Math.Max(c.BoxMax.Y, yMax);
            }
            // Four light-gray lines on layer 0 outline the overall bounding box.
            Line top = new Line(new Point3D(xMin, yMin, 0), new Point3D(xMax, yMin, 0));
            Line bottom = new Line(new Point3D(xMin, yMax, 0), new Point3D(xMax, yMax, 0));
            Line left = new Line(new Point3D(xMin, yMin, 0), new Point3D(xMin, yMax, 0));
            Line right = new Line(new Point3D(xMax, yMin, 0), new Point3D(xMax, yMax, 0));

            top.LayerIndex = 0;
            top.Color = Color.LightGray;
            top.ColorMethod = colorMethodType.byEntity;

            bottom.LayerIndex = 0;
            bottom.Color = Color.LightGray;
            bottom.ColorMethod = colorMethodType.byEntity;

            left.LayerIndex = 0;
            left.Color = Color.LightGray;
            left.ColorMethod = colorMethodType.byEntity;

            right.LayerIndex = 0;
            right.Color = Color.LightGray;
            right.ColorMethod = colorMethodType.byEntity;

            this.viewportLayout1.Entities.Add(top);
            this.viewportLayout1.Entities.Add(bottom);
            this.viewportLayout1.Entities.Add(left);
            this.viewportLayout1.Entities.Add(right);
            #endregion
            //相关标注文字

            Plane plane = Plane.XY;
            // Overall width dimension placed 10 units above the box. With "#.0", a rounded width
            // of 0 prints as ".0".
            LinearDim ld3 = new LinearDim(plane, new Point3D(xMin, yMin, 0), new Point3D(xMax, yMax, 0), new Point3D(xMin + (xMax - xMin) / 2, yMax + 10, 0), 2);
            ld3.LayerIndex = 0;
            ld3.Color = Color.LightGray;
            ld3.ColorMethod = colorMethodType.byEntity;
            // Rounds to one decimal, with halves rounded away from zero, e.g. 12.25 gives 12.3.
            ld3.TextOverride = "W=" + Math.Round(xMax - xMin, 1, MidpointRounding.AwayFromZero).ToString("#.0");
            ld3.TextGap = -3;
            ld3.TextLocation = Dimension.elementPositionType.Inside;
            this.viewportLayout1.Entities.Add(ld3);

            // Rotating the XY plane 90° about Z makes the next dimension measure along Y; it is
            // placed 10 units to the right of the box.
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            LinearDim ld2 = new LinearDim(plane, new Point3D(xMin, yMin, 0), new Point3D(xMax, yMax, 0), new Point3D(xMax + 10, yMin + (yMax - yMin) / 2, 0), 2);
            ld2.LayerIndex = 0;
            ld2.Color = Color.LightGray;
            ld2.ColorMethod = colorMethodType.byEntity;
            ld2.TextOverride = "H=" + Math.Round(yMax - yMin, 1, MidpointRounding.AwayFromZero).ToString("#.0");
            this.viewportLayout1.Entities.Add(ld2);
        }

        /// <summary>
        /// 标原地文字
        /// </summary>
        private void PlaceText()
        {
            // Puts the drawing's base name at the center of the bounding box, 3 units high,
            // middle-center aligned.
            Text t = new Text(new Point3D((xMin + xMax) / 2, (yMin + yMax) / 2, 0), dxfName, 3, devDept.Eyeshot.Entities.Text.alignmentType.MiddleCenter);
            t.LayerIndex = 0;
            t.Color = Color.Blue;
            t.ColorMethod = colorMethodType.byEntity;
            viewportLayout1.Entities.Add(t);
        }

        /// <summary>
        /// 根据大小设置标注的宽
        /// </summary>
        /// <param name="b">腔体宽 起始点x</param>
        /// <param name="e">腔体宽 结束点x</param>
        private void dimensionWH(double b, double e)
        {
            LayerIndex(0);
            Plane plane = Plane.XY;

            LinearDim ld1 = new LinearDim(plane, new Point3D(b, yMin, 0), new Point3D(e, yMax, 0), new Point3D(b + (e - b) / 2, yMin - 10, 0), 2);
            ld1.LayerIndex = 0;
            ld1.Color = Color.LightGray;
            ld1.ColorMethod = colorMethodType.byEntity;
            ld1.TextOverride = "腔体宽=" + Math.Round(e - b, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            ld1.TextGap = 2;
            ld1.TextLocation = Dimension.elementPositionType.Outside;
            this.viewportLayout1.Entities.Add(ld1);

            LinearDim ld2 = new LinearDim(plane, new Point3D(xMin, yMin, 0), new Point3D(b, yMax, 0), new Point3D(xMin + (b - xMin) / 2, yMin - 10, 0), 2);
            ld2.LayerIndex = 0;
            ld2.Color = Color.LightGray;
            ld2.ColorMethod = colorMethodType.byEntity;
            ld2.TextOverride = Math.Round(b - xMin, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            ld2.TextGap = -3;
            ld2.TextLocation = Dimension.elementPositionType.Inside;
            this.viewportLayout1.Entities.Add(ld2);

            LinearDim ld3 = new LinearDim(plane, new Point3D(e, yMin, 0), new Point3D(xMax, yMax, 0), new Point3D(e + (xMax - e) / 2, yMin - 10, 0), 2);
            ld3.LayerIndex = 0;
            ld3.Color = Color.LightGray;
            ld3.ColorMethod = colorMethodType.byEntity;
            ld3.TextOverride = Math.Round(xMax - e, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            ld3.TextGap = -3;
            ld3.TextLocation = Dimension.elementPositionType.Outside;
            this.viewportLayout1.Entities.Add(ld3);
        }
        /// <summary>
        /// 根据大小设置标注的高
        /// </summary>
        /// <param name="b">腔体高 起始点y</param>
        /// <param name="e">腔体高 结束点y</param>
        private void dimensionHeight(double b, double e)
        {
            LayerIndex(0);
            Plane plane = Plane.XY;
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // Cavity height dimension from b to e, drawn on the rotated plane 10 units left of the
            // box at the midpoint height (b+e)/2.
            LinearDim ld2 = new LinearDim(plane, new Point3D(xMin, b, 0), new Point3D(xMax, e, 0), new Point3D(xMin - 10, (b + e) / 2, 0), 2);
            ld2.LayerIndex = 0;
            ld2.Color = Color.LightGray;
            ld2.ColorMethod = colorMethodType.byEntity;
            ld2.TextOverride = "腔体高=" + Math.Round(e - b, 1, MidpointRounding.AwayFromZero).ToString("0.0");
            ld2.TextGap = 2;
            ld2.TextLocation = Dimension.elementPositionType.Outside;
            this.viewportLayout1.Entities.Add(ld2);
        }
        /// <summary>
        /// 层的操作
        /// </summary>
        private void AxisOperate()
        {

            LayerIndex(0);//移除0层的实体
        }
        /// <summary>
        /// 删除相应Layer上的实体
        /// </summary>
        /// <param name="i">layer的标注值</param>
        private void LayerIndex(int i)
        {
            // Walks from the last index down to 0, so RemoveAt never shifts an entity that has not
            // yet been checked.
            int index;
            index = viewportLayout1.Entities.Count - 1;
            while (index >= 0)
            {
                if (viewportLayout1.Entities[index].LayerIndex == i)
                {
                    viewportLayout1.Entities.RemoveAt(index);
                }
                index--;
            }
        }
        /// <summary>
        /// Visible layer
        /// </summary>
        /// <param name="Visible_index"></param>
        private void LayerVisiableIndex(int Visible_index)
        {
            // Despite the name, this only sets Selected on entities of the given layer; visibility
            // is not changed.
            foreach (Entity entity in viewportLayout1.Entities)
            {
                if (entity.LayerIndex == Visible_index)
                {
                    entity.Selected = true;
                }
            }
        }
        /// <summary>
        /// LayerVisiableAll
        /// </summary>
        private void LayerVisiableAll()
        {
            // Clears the selection on every entity.
            foreach (Entity entity in viewportLayout1.Entities)
            {
                entity.Selected = false;
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed explicitly; the viewport layout
            // is a child control, so the base UserControl disposes it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundSettings backgroundSettings1 = new BackgroundSettings(devDept.Graphics.backgroundStyleType.LinearGradient, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.White, System.Drawing.Color.White, 0.75D, null);
            devDept.Eyeshot.Camera camera1 = new devDept.Eyeshot.Camera(new devDept.Geometry.Point3D(1.4210854715202004E-14D, -4.263256414560601E-14D, 72.22029999999998D), 147.11380000000003D, new devDept.Geometry.Quaternion(0.4999999999999999D, 0.5D, 0.5D, 0.5000000000000001D), devDept.Graphics.projectionType.Perspective, 50D, 1.570553907289448D, false);
            ZoomWindowToolBarButton zoomWindowToolBarButton1 = new ZoomWindowToolBarButton("Zoom Window", toolBarButtonStyleType.ToggleButton, true, true);
            ZoomToolBarButton zoomToolBarButton1 = new ZoomToolBarButton("Zoom", toolBarButtonStyleType.ToggleButton, true, true);
            PanToolBarButton panToolBarButton1 = new PanToolBarButton("Pan", toolBarButtonStyleType.ToggleButton, true, true);
            RotateToolBarButton rotateToolBarButton1 = new RotateToolBarButton("Rotate", toolBarButtonStyleType.ToggleButton, true, true);
            ZoomFitToolBarButton zoomFitToolBarButton1 = new ZoomFitToolBarButton("Zoom Fit", toolBarButtonStyleType.PushButton, true, true);
            devDept.Eyeshot.ToolBar toolBar1 = new devDept.Eyeshot.ToolBar(toolBarPositionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] {
            zoomWindowToolBarButton1,
            zoomToolBarButton1,
            panToolBarButton1,
            rotateToolBarButton1,
            zoomFitToolBarButton1});
            Grid grid1 = new Grid(new devDept.Geometry.Point3D(-100D, -100D, 0D), new devDept.Geometry.Point3D(100D, 100D, 0D), 1D, new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0D, 0D, 0D), new devDept.Geometry.Vector3D(0D, 0D, 1D)), System.Drawing.Color.FromArgb(127, 128, 128, 128), System.Drawing.Color.FromArgb(127, 32, 32, 32)
                        , System.Drawing.Color.FromArgb(127, 32, 32, 32)
                        , false, false, false, false, 10, 100, 10, System.Drawing.Color.FromArgb(127, 90, 90, 90), System.Drawing.Color.Transparent);
            OriginSymbol originSymbol1 = new OriginSymbol(10, originSymbolStyleType.Ball, new System.Drawing.Font("Tahoma", 8.25F), System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Green, System.Drawing.Color.Blue, "Origin", "X", "Y", "Z", true);
            RotateSettings rotateSettings1 = new RotateSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.None), 10D, false, 1D, rotationType.Trackball, rotationCenterType.CursorLocation, new Point3D(0D, 0D, 0D));
            ZoomSettings zoomSettings1 = new ZoomSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.Shift), 25, true, zoomStyleType.AtCursorLocation, false, 1D, System.Drawing.Color.DeepSkyBlue, devDept.Eyeshot.Camera.perspectiveFitType.Accurate, false, 10);
            PanSettings panSettings1 = new PanSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.Ctrl), 25, true);
            NavigationSettings navigationSettings1 = new NavigationSettings(devDept.Eyeshot.Camera.navigationType.Examine, new MouseButton(mouseButtonsZPR.Left, modifierKeys.None), new Point3D(-1000D, -1000D, -1000D), new Point3D(1000D, 1000D, 1000D), 8D, 50D, 50D);
            CoordinateSystemIcon coordinateSystemIcon1 = new CoordinateSystemIcon(new System.Drawing.Font("Tahoma", 8.25F), System.Drawing.Color.Black, System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.OrangeRed, "Origin", "X", "Y", "Z", true, coordinateSystemPositionType.BottomLeft, 37);
            ViewCubeIcon viewCubeIcon1 = new ViewCubeIcon(coordinateSystemPositionType.TopRight, false, System.Drawing.Color.FromArgb(255, 69, 0), true, 300, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), 'S', 'N', 'W', 'E', true, null, System.Drawing.Color.White, System.Drawing.Color.Black, 120, true, true, null, null, null, null, null, null);
            Viewport.SavedViewsManager savedViewsManager1 = new Viewport.SavedViewsManager(8);
            Viewport viewport1 = new Viewport(new System.Drawing.Point(0, 0), new System.Drawing.Size(593, 482), backgroundSettings1, camera1, toolBar1, new Legend[0], displayType.Wireframe, true, false, false, false, new Grid[] { grid1 }, originSymbol1, false, rotateSettings1, zoomSettings1, panSettings1, navigationSettings1,
                                                                                    coordinateSystemIcon1, viewCubeIcon1, savedViewsManager1, viewType.Top);
            this.viewportLayout1 = new ZalveZa.TD.DxfViewportLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewportLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // viewportLayout1
            // 
            this.viewportLayout1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.viewportLayout1.Cursor = System.Windows.Forms.Cursors.Default;
            this.viewportLayout1.Location = new System.Drawing.Point(34, 25);
            this.viewportLayout1.Name = "viewportLayout1";
            this.viewportLayout1.objectSnapEnabled = false;
            this.viewportLayout1.Size = new System.Drawing.Size(593, 482);
            this.viewportLayout1.TabIndex = 7;
            this.viewportLayout1.Text = "viewportLayout1";
            viewport1.ViewCubeIcon = viewCubeIcon1;
            this.viewportLayout1.Viewports.Add(viewport1);
            this.viewportLayout1.waitingForSelection = false;
            // 
            // DxfControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DxfControl";
            this.Size = new System.Drawing.Size(486, 455);
            ((System.ComponentModel.ISupportInitialize)(this.viewportLayout1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
