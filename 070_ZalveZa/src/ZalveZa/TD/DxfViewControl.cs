/*
 * Hosts an Eyeshot viewport that shows an imported DXF profile, annotates it, and computes a net
 * area from its closed contours. Loading, by file path or by stream, puts the imported composite
 * curves on the Dxf layer. DrawBoundary then records the overall extents in _left, _bottom, _right
 * and _top, which DrawName, DrawCavityDimensions and SaveIni all read, so it has to run first.
 * Cavity start and end X values come either from an .ini file in _initPath or from a line the user
 * defines in the viewport; they are drawn as three dimensions and written back by SaveIni. Mirror
 * and rotate transform only Dxf-layer entities through ApplyTransformation, which rebuilds the
 * dimension and name layers from the new extents. Layer indices are assigned in the Load handler,
 * so drawings should be loaded only after the control has loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using Entity = devDept.Eyeshot.Entities.Entity;
using Region = devDept.Eyeshot.Entities.Region;

namespace ZalveZa.TD
{
    /// <summary>
    /// A WinForms user control wrapping a DxfViewportLayout plus eight side labels: four fixed
    /// captions and four face letters that rotate and mirror along with the drawing.
    /// </summary>
    public class DxfViewControl : UserControl
    {
        /// <summary>
        /// Set from the file name without its extension, or from the name passed to the stream
        /// overload. It is used both as the centred label text and as the base name of the .ini
        /// file that is looked up.
        /// </summary>
        string _dxfName = string.Empty;                        //当前的Dxf文件名称
        /// <summary>
        /// Filled by CalculateActiveArea with every pair of contours where one encloses the other.
        /// It is cleared at the start of each calculation.
        /// </summary>
        public List<LstCurve> curvelist;
        /// <summary>
        /// Filled by CalculateActiveArea with the contours that belong to no nested pair; each of
        /// them adds its full area to the result.
        /// </summary>
        public List<CompositeCurve> listCompositeCurve;
        /// <summary>
        /// Folder used three ways: as the open dialog's start directory, to find the .ini cavity
        /// file on load, and as the target folder for Save and SaveIni.
        /// </summary>
        public string _initPath;                               //模型配置参数文件夹路径
        /// <summary>
        /// The last measurement event, stored by OnMeasure and read later by MeasureTimer_Tick.
        /// </summary>
        DxfViewportLayout.MeasureEventArgs _measureArgs = null;
        /// <summary>
        /// Receives this control's viewport in the constructor; the stream overload of LoadDxf
        /// imports through it.
        /// </summary>
        ModelProcess _modelProcess;

        #region 定义变量

        /// <summary>
        /// The four extents start at opposite extremes so the first Min/Max in DrawBoundary takes
        /// the curve's value. With no curves they stay there, and DxfHeight and DxfWidth then
        /// overflow to negative infinity.
        /// </summary>
        double _left = double.MaxValue;      //最左边X坐标
        double _bottom = double.MaxValue;    //最下边Y坐标
        double _right = double.MinValue;     //最右边X坐标
        double _top = double.MinValue;       //最上边Y坐标
        /// <summary>
        /// The five layer indices below are returned by Layers.Add in InitLayers and stay 0 until
        /// the Load event has fired.
        /// </summary>
        int _dxfLayer;                       //Dxf图层
        int _dimensionLayer;                 //宽高标注图层
        int _nameLayer;                      //名称文本图层
        int _bodyLayer;                      //腔体标注图层
        int _pointLayer;                     //基准点图层
        /// <summary>
        /// Cavity bounds in drawing X coordinates. OnDefineBodyDimension keeps start &lt;= end,
        /// LoadDxf fills them from the .ini file, and SaveIni writes them out.
        /// </summary>
        double _cavityStart = 0.0;           //拉条左坐标
        double _cavityEnd = 0.0;             //拉条右坐标
        /// <summary>
        /// These two flags are read only in DxfViewControl_Load, so a change has to be made before
        /// the control loads to affect the caption labels.
        /// </summary>
        bool _showTopBottom = true;          //上下相对显示
        bool _showLeftRight = true;          //左右相对显示
        /// <summary>
        /// 获取Dxf图形的高度
        /// </summary>
        public float DxfHeight
        {
            // Taken from the extents DrawBoundary last computed, so it follows mirrors and
            // rotations but not a load that has not yet drawn a boundary.
            get { return (float)(this._top - this._bottom); }
        }

        /// <summary>
        /// 获取Dxf图形的宽度
        /// </summary>
        public float DxfWidth
        {
            // Same extents as DxfHeight; for example, _left 0 and _right 120 give 120.
            get { return (float)(this._right - this._left); }
        }

        /// <summary>
        /// 获取Dxf图形的面积
        /// </summary>
        private double _dxfArea = 0.0;
        /// <summary>
        /// Reset to 0 at the start of LoadDxf(string) and set at its end from CalculateActiveArea.
        /// The stream overloads never assign it.
        /// </summary>
        public double DxfArea
        {
            get { return _dxfArea; }
            set { _dxfArea = value; }
        }

        //拉条宽度
        public float CavityWidth
        {
            get
            {
                // Computed from the overall extents, so it equals DxfWidth; the cavity span itself
                // is held in _cavityStart and _cavityEnd.
                return (float)(this._right - this._left);
            }
        }
        #endregion

        #region 外部调用函数
        /// <summary>
        /// 导入Dxf文件活动面积
        /// </summary>
        public double ImportDxfWindPressure()
        {
            // Shows a DXF file dialog, and on OK clears the viewport and both area lists, loads
            // the file, and returns the area LoadDxf computed. A cancelled dialog returns 0.
            OpenFileDialog openFileDialog = new OpenFileDialog();//实列化一个对话框类
            try
            {
                openFileDialog.InitialDirectory = _initPath;//打开指定文件夹下的Dxf文件
                openFileDialog.Filter = "Dxf files(.dxf)|*.dxf";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // CalculateActiveArea clears the two lists again, so these clears only matter
                    // if loading fails before it runs.
                    this.viewportLayout1.Entities.Clear();
                    this.curvelist.Clear();
                    this.listCompositeCurve.Clear();
                    this.LoadDxf(openFileDialog.FileName);

                    // LoadDxf catches its own exceptions, so a failed load still returns here with
                    // whatever DxfArea holds, which is 0 once LoadDxf has reset it.
                    return this.DxfArea;
                }
            }
            finally
            {
                // Runs on both the return inside the if and the fall-through, so the dialog is
                // released either way.
                if (openFileDialog != null)
                    openFileDialog.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// 计算活动面积
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        private double CalculateActiveArea(string strFile)
        {
            // Builds the net area from a fresh import of the file rather than from the displayed
            // entities. Arcs become chords; nested contours are found by sampling; each ring
            // between an outer and inner contour is added, and then every unpaired contour's full
            // area is added.
            List<CompositeCurve> lstCompositeCurve = ModelHelper.ImportDwg(this.viewportLayout1, strFile);

            //1.圆弧按弦线处理
            for (int m = 0; m < lstCompositeCurve.Count; m++)
            {
                for (int n = 0; n < lstCompositeCurve[m].CurveList.Count; n++)
                {
                    ICurve curve = lstCompositeCurve[m].CurveList[n];
                    // Replacing arcs and elliptical arcs with chords means every segment is a Line
                    // afterwards, which the (Line) cast during sampling depends on. Areas are
                    // therefore those of the chord polygon: a semicircular edge of radius 10 loses
                    // about 157.
                    if (curve is Arc || curve is EllipticalArc)
                    {
                        Line line = new Line(curve.StartPoint, curve.EndPoint);
                        lstCompositeCurve[m].CurveList[n] = line;
                    }
                }
            }

            //2.查找相互包含的区域
            List<CompositeCurve> pairedCurves = new List<CompositeCurve>();
            // Both member lists are rebuilt from this file only.
            this.listCompositeCurve.Clear();
            this.curvelist.Clear();
            // With exactly one contour there is nothing to nest, and with none both lists stay
            // empty and the method returns 0.
            if (lstCompositeCurve.Count > 1)
            {
                for (int i = 0; i < lstCompositeCurve.Count; i++)
                {
                    List<Line> sampleLines = new List<Line>();
                    // Segment choice is random, so which endpoints are tested can vary between
                    // runs for contours with more than five segments.
                    Random random = new Random();
                    List<int> indexes = new List<int>();
                    int curveCount = lstCompositeCurve[i].CurveList.Count;
                    // Picks up to five distinct segment indexes, or every index when the contour
                    // has fewer than five. A contour with no segments gets no samples, so isInside
                    // stays true and it is paired as enclosed by every other contour.
                    while (indexes.Count < 5 && indexes.Count < curveCount)
                    {
                        int index = random.Next(curveCount);
                        if (!indexes.Contains(index))
                        {
                            indexes.Add(index);
                        }
                    }
                    // Adds the chosen segments in the order their indexes were drawn; the inner
                    // loop only locates the segment whose position equals each index.
                    for (int k = 0; k < indexes.Count; k++)
                    {
                        for (int j = 0; j < lstCompositeCurve[i].CurveList.Count; j++)
                        {
                            if (indexes[k] == j)
                            {
                                // Relies on the chord pass above having turned every arc into a
                                // Line.
                                sampleLines.Add((Line)lstCompositeCurve[i].CurveList[j]);
                            }
                        }
                    }

                    for (int n = 0; n < lstCompositeCurve.Count; n++)
                    {
                        bool isInside = true;
                        // Reference comparison, so a contour is never tested against itself.
                        if (lstCompositeCurve[n] == lstCompositeCurve[i])
                        {
                            continue;
                        }
                        for (int k = 0; k < sampleLines.Count; k++)
                        {
                            Point3D startPoint = sampleLines[k].StartPoint;
                            Point3D endPoint = sampleLines[k].EndPoint;
                            // The candidate enclosing contour n is turned into a Region for
                            // point-in-region tests.
                            Region region = new Region(lstCompositeCurve[n]);
                            // Both endpoints of every sampled segment must lie inside; a single
                            // outside point clears the flag, and the remaining samples are still
                            // checked.
                            if (!region.IsPointInside(startPoint) || !region.IsPointInside(endPoint))
                            {
                                isInside = false;
                            }
                        }
                        if (isInside)
                        {
                            // region1 is the enclosing contour and region2 the enclosed one.
                            // curvelist is cleared at the start of this method, so only pairs
                            // from the current load are kept.
                            LstCurve pair = new LstCurve();
                            pair.region1 = lstCompositeCurve[n];
                            pair.region2 = lstCompositeCurve[i];
                            this.curvelist.Add(pair);
                        }
                    }
                }

                // Gathers each contour that appears in any pair, in either role, exactly once.
                for (int i = 0; i < lstCompositeCurve.Count; i++)
                {
                    for (int j = 0; j < this.curvelist.Count; j++)
                    {
                        if (this.curvelist[j].region1 == lstCompositeCurve[i] || this.curvelist[j].region2 == lstCompositeCurve[i])
                        {
                            if (!pairedCurves.Contains(lstCompositeCurve[i]))
                            {
                                pairedCurves.Add(lstCompositeCurve[i]);
                            }
                        }
                    }
                }

                // Whatever remains was found inside nothing and encloses nothing, so it is
                // measured on its own in step 4.
                for (int i = 0; i < lstCompositeCurve.Count; i++)
                {
                    if (!pairedCurves.Contains(lstCompositeCurve[i]))
                    {
                        this.listCompositeCurve.Add(lstCompositeCurve[i]);
                    }
                }
            }
            else if (lstCompositeCurve.Count == 1)
            {
                // A lone contour is always counted with its full area.
                this.listCompositeCurve.Add(lstCompositeCurve[0]);
            }

            //3.相互包含区域的面积差
            double num1 = 0;
            // For the first pair of an outer contour the result is |area(outer) − area(inner)|,
            // the ring between them; later pairs with the same outer only subtract their inner
            // area. For
            // example, outer 100 and inner 30: len = 100 − 0 = 100, then 30 − 100 = −70, and the
            // absolute value is 70.
            for (int i = 0; i < this.curvelist.Count; i++)
            {
                // len alternates as |area| - len, so processing outer then inner yields inner
                // minus outer.
                double len = 0;
                bool outerCounted = false;
                // Looks for an earlier pair with the same outer contour, compared by reference.
                for (int j = 0; j < i; j++)
                {
                    if (this.curvelist[j].region1 == this.curvelist[i].region1)
                    {
                        outerCounted = true;
                    }
                }
                // When the outer was already counted the loop starts at k = 1, so only the inner
                // area is read. For example, outer 100 with inners 30 and 20: the first pair adds
                // 70, the second gives len 20 and subtracts it, for 50 in total.
                for (int k = outerCounted ? 1 : 0; k < 2; k++)
                {
                    CompositeCurve region = (k == 0) ? this.curvelist[i].region1 : this.curvelist[i].region2;
                    AreaProperties area = new AreaProperties();
                    area.Add(CollectPoints(region));
                    // A region whose area properties report no centroid is skipped and leaves len
                    // unchanged.
                    if (area.Centroid != null)
                    {
                        len = Math.Abs(area.Area) - len;
                    }
                }
                // An outer contour already counted only has the inner area subtracted. Otherwise
                // the sign depends on which contour came second, so only the magnitude is added.
                if (outerCounted)
                {
                    num1 -= len;
                }
                else if (len < 0)
                {
                    num1 += -len;
                }
                else
                {
                    num1 += len;
                }
            }

            //4.独立区域的面积
            double num2 = 0;
            // Standalone contours add the absolute value of their area, so contour winding
            // direction does not matter.
            for (int i = 0; i < this.listCompositeCurve.Count; i++)
            {
                AreaProperties area = new AreaProperties();
                area.Add(CollectPoints(this.listCompositeCurve[i]));
                if (area.Centroid != null)
                {
                    num2 += Math.Abs(area.Area);
                }
            }
            // Sum of the nested-ring areas and the standalone areas.
            return (num1 + num2);
        }

        /// <summary>
        /// 按首尾相连的顺序获取线条的端点集合
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        private static List<Point3D> CollectPoints(CompositeCurve curve)
        {
            // Orders segment endpoints into a chain for AreaProperties, flipping a segment when
            // its stored direction runs against the chain. Every segment contributes two points,
            // so a four-sided contour yields eight points with the shared corners repeated.
            List<Point3D> points = new List<Point3D>();
            int count = curve.CurveList.Count;
            for (int i = 0; i < count; i++)
            {
                ICurve item = curve.CurveList[i];
                bool forward;
                // The first segment fixes the chain's starting point and direction.
                if (i == 0)
                {
                    forward = true;
                }
                else if (i == count - 1)
                {
                    // The last segment is forward only if its end closes the loop at the first
                    // segment's start.
                    forward = item.EndPoint == curve.CurveList[0].StartPoint;
                }
                else
                {
                    // A middle segment is forward when its start matches the last point added. For
                    // example, after A,B a segment stored as C to B does not start at B, so B,C is
                    // appended.
                    forward = item.StartPoint == points[points.Count - 1];
                }

                if (forward)
                {
                    points.Add(item.StartPoint);
                    points.Add(item.EndPoint);
                }
                else
                {
                    points.Add(item.EndPoint);
                    points.Add(item.StartPoint);
                }
            }
            return points;
        }

        /// <summary>
        /// 清除Dxf图形
        /// </summary>
        public void ClearDxf()
        {
            // Removes every entity on every layer, but leaves the extents, area lists and DxfArea
            // as they were.
            this.viewportLayout1.Entities.Clear();
            this.Refresh();
        }

        /// <summary>
        /// 主视图垂直镜像对应的翻转标注
        /// </summary>
        public void VMirrorFaceName()
        {
            // Swaps the top and bottom face letters to match a vertical mirror of the drawing.
            String strTopFaceName = lblTopFace.Text;
            lblTopFace.Text = lblBottomFace.Text;
            lblBottomFace.Text = strTopFaceName;
        }

        /// <summary>
        /// 主视图水平镜像对应的翻转标注
        /// </summary>
        public void HMirrorFaceName()
        {
            // Swaps the left and right face letters to match a horizontal mirror.
            String strLeftFaceName = lblLeftFace.Text;
            lblLeftFace.Text = lblRightFace.Text;
            lblRightFace.Text = strLeftFaceName;
        }

        /// <summary>
        /// 主视图顺时针旋转90度对应的翻转标注
        /// </summary>
        public void SRotate90FactName()
        {
            // Moves each letter one side clockwise. Starting from left A, right B, top C, bottom
            // D, the result is left D, bottom B, right C, top A.
            String strtemp = this.lblLeftFace.Text;
            lblLeftFace.Text = lblBottomFace.Text;
            lblBottomFace.Text = lblRightFace.Text;
            lblRightFace.Text = lblTopFace.Text;
            lblTopFace.Text = strtemp;
        }

        /// <summary>
        /// 主视图逆时针旋转90度对应的翻转标注
        /// </summary>
        public void NRotate90FactName()
        {
            // The reverse rotation: from left A, right B, top C, bottom D, the result is left C,
            // top B, right D, bottom A.
            String strtemp = this.lblLeftFace.Text;
            lblLeftFace.Text = lblTopFace.Text;
            lblTopFace.Text = lblRightFace.Text;
            lblRightFace.Text = lblBottomFace.Text;
            lblBottomFace.Text = strtemp;
        }

        /// <summary>
        /// 上边标注对应的名称代号
        /// </summary>
        public string TopFaceName
        {
            get { return lblTopFace.Text; }
        }
        /// <summary>
        /// 下边标注对象的名称代号
        /// </summary>
        public string BottomFaceName
        {
            get { return lblBottomFace.Text; }
        }
        /// <summary>
        /// 左边标注对象的名称代号
        /// </summary>
        public string LeftFaceName
        {
            get { return lblLeftFace.Text; }
        }
        /// <summary>
        /// 右边标注对象的名称代号
        /// </summary>
        public string RightFaceName
        {
            get { return lblRightFace.Text; }
        }
        /// <summary>
        /// 显示-隐藏上下标注按钮标识属性值
        /// </summary>
        public bool ShowTopButtom
        {
            // Only read when the control loads.
            get { return this._showTopBottom; }
            set { this._showTopBottom = value; }
        }
        /// <summary>
        /// 显示-隐藏左右标注按钮标识属性值
        /// </summary>
        public bool ShowLeftRight
        {
            get { return this._showLeftRight; }
            set { this._showLeftRight = value; }
        }
        /// <summary>
        /// 是否显示四边名称代号标识属性值
        /// </summary>
        public bool IsFaceNameVisible
        {
            // Write-only; shows or hides all four face letters together. The designer starts them
            // hidden.
            set
            {
                this.lblRightFace.Visible = value;
                this.lblLeftFace.Visible = value;
                this.lblTopFace.Visible = value;
                this.lblBottomFace.Visible = value;
            }
        }
        #endregion

        /// <summary>
        /// 构造函数  初始化绑定事件
        /// </summary>
        /// <param name="modelProcess"></param>
        public DxfViewControl(ModelProcess modelProcess)
        {
            // The lists must exist before any load, because CalculateActiveArea and
            // ImportDxfWindPressure clear them unconditionally.
            curvelist = new List<LstCurve>();
            listCompositeCurve = new List<CompositeCurve>();
            _initPath = string.Empty;
            InitializeComponent();
            // The same viewport is shared with ModelProcess, which the stream overload of LoadDxf
            // imports through.
            ZalveZa.TDRef.TDHelper.InitViewport(this.viewportLayout1);
            _modelProcess = modelProcess;
            _modelProcess.M_ViewportLayout = this.viewportLayout1;
            // The toolbar and view cube are hidden and rotation is disabled, so the user only pans
            // and zooms the top view.
            this.viewportLayout1.ToolBar.Visible = false;
            this.viewportLayout1.ViewCubeIcon.Visible = false;
            this.viewportLayout1.Rotate.Enabled = false;

            #region 修改拉条绑定
            // Registers callbacks for the user-drawn cavity line and for measurements. Both
            // handlers show errors instead of throwing.
            this.viewportLayout1.AddDefineBodyDimHandler(OnDefineBodyDimension);                   //绑定画ui拉条的函数
            this.viewportLayout1.AddMeasureHandler(OnMeasure);                                          //测量
            #endregion
            // Layer creation is deferred to Load, so the layer index fields are 0 until this
            // handler runs.
            this.Load += (DxfViewControl_Load);
        }

        #region 事件
        /// <summary>
        /// 绑定Dxf导入事件
        /// </summary>
        public event Action<object, string> DxfLoaded;
        #endregion

        /// <summary>
        /// 加载事件 初始化视图和图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DxfViewControl_Load(object sender, EventArgs e)
        {
            try
            {
                // The caption labels follow the flags only as they are at load time.
                this.lblBottom.Visible = this._showTopBottom;
                this.lblTop.Visible = this._showTopBottom;
                this.lblRight.Visible = this._showLeftRight;
                this.lblLeft.Visible = this._showLeftRight;
                this.viewportLayout1.AutoHideLabels = true;
                this.viewportLayout1.MultipleSelection = true;
                this.viewportLayout1.Grid.Visible = false;
                this.viewportLayout1.AntiAliasing = true;
                this.viewportLayout1.Background.Style = backgroundStyleType.LinearGradient;
                this.viewportLayout1.Background.BottomColor = Color.White;
                this.viewportLayout1.Background.TopColor = Color.White;
                this.viewportLayout1.OriginSymbol.Visible = false;

                // Runs after the viewport settings, and any exception from it is reported through
                // ModelHelper rather than propagated.
                this.InitLayers();
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);                                     //调用弹出提示出错信息窗体
            }

        }

        /// <summary>
        /// 创建图层
        /// </summary>
        private void InitLayers()
        {
            // Layers.Add returns the new layer's index, which every later LayerIndex assignment
            // and layer filter uses.
            this.viewportLayout1.Layers[0].Name = "Default";
            this._dxfLayer = this.viewportLayout1.Layers.Add("Dxf");
            this._dimensionLayer = this.viewportLayout1.Layers.Add("WH");
            this._nameLayer = this.viewportLayout1.Layers.Add("Name");
            this._bodyLayer = this.viewportLayout1.Layers.Add("Body");
            this._pointLayer = this.viewportLayout1.Layers.Add("Point");
        }

        /// <summary>
        /// 画出水平和垂直方向上的两条拉条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDefineBodyDimension(object sender, DxfViewportLayout.DefineBodyDimEventArgs e)
        {
            // Takes only the X coordinates of the user's line as the cavity bounds, so a vertical
            // line gives zero width and is rejected with a message.
            double temp = 0;
            try
            {
                if (e.GetBodyLine().StartPoint.X == e.GetBodyLine().EndPoint.X)
                {
                    throw new Exception("腔体宽度不能为零。");
                }

                this._cavityStart = e.GetBodyLine().StartPoint.X;         //左边的点
                this._cavityEnd = e.GetBodyLine().EndPoint.X;             //右边的点
                // Swaps so start <= end regardless of drawing direction; for example, a line from
                // X 80 to X 20 gives start 20 and end 80.
                if (this._cavityStart > this._cavityEnd)
                {
                    temp = this._cavityStart;
                    this._cavityStart = this._cavityEnd;
                    this._cavityEnd = temp;
                }
                // Redraws the three width dimensions; they rely on the extents set by
                // DrawBoundary.
                this.DrawCavityDimensions(this._cavityStart, this._cavityEnd);
                this.viewportLayout1.ZoomFit();
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);  //将程序的出错信息弹出
            }


        }

        /// <summary>
        /// 测量计算函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMeasure(object sender, DxfViewportLayout.MeasureEventArgs e)
        {
            try
            {
                // Only stores the event; the message box is shown from the timer tick, which
                // WinForms runs on the UI thread after this handler returns.
                this.measureTimer.Start();
                this._measureArgs = e;
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }

        private void MeasureTimer_Tick(object sender, EventArgs e)
        {
            try
            {

                // Stopped first so that each measurement produces one dialog.
                this.measureTimer.Stop();
                if (null != this._measureArgs)
                {
                    // Shows the line length and its absolute X and Y spans to one decimal. For a
                    // line from (0,0) to (30,40) that is 50.0, 30.0 and 40.0.
                    MessageBox.Show(string.Concat(new string[]
					{
						"直线距离=",
						this._measureArgs.GetMeasureLine().Length().ToString("0.0"),
						"    水平距离=",
						Math.Abs(this._measureArgs.GetMeasureLine().StartPoint.X - this._measureArgs.GetMeasureLine().EndPoint.X).ToString("0.0"),
						"    垂直距离=",
						Math.Abs(this._measureArgs.GetMeasureLine().StartPoint.Y - this._measureArgs.GetMeasureLine().EndPoint.Y).ToString("0.0")
					}), "测量结果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // MessageBox.Show is modal, so the measure line is removed only after the user
                    // closes the dialog.
                    this.viewportLayout1.Entities.Remove(this._measureArgs.GetMeasureLine());
                    this.viewportLayout1.Entities.Regen();
                    this.viewportLayout1.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }

        /// <summary>
        /// 绘制腔体、墙侧和玻璃侧的水平标注线
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private void DrawCavityDimensions(double start, double end)
        {
            // Replaces the Body and Point layers with three dimensions placed 10 units below
            // _bottom. They measure the cavity (start to end), the wall side (_left to start) and
            // the glass side (end to _right). With extents 0 to 100 and a cavity of 30 to 70 they
            // read 40.0, 30.0 and 30.0.
            LinearDim linearDim;
            this.RemoveLayerEntities(this._bodyLayer);
            this.RemoveLayerEntities(this._pointLayer);
            #region 腔体区间标准线
            linearDim = new LinearDim(Plane.XY, new Point3D(start, this._bottom, 0.0), new Point3D(end, this._top, 0.0), new Point3D(start + (end - start) / 2.0, this._bottom - 10.0, 0.0), 2.0);
            linearDim.LayerIndex = this._bodyLayer;
            linearDim.Color = Color.LightGray;
            linearDim.ColorMethod = colorMethodType.byLayer;
            // Rounded half away from zero to one decimal, so 12.25 shows as 12.3.
            linearDim.TextOverride = "腔体宽=" + Math.Round((end - start), 1, MidpointRounding.AwayFromZero).ToString("0.0");
            linearDim.TextGap = 2.0;
            linearDim.TextLocation = Dimension.elementPositionType.DimensionLineCenter;
            this.viewportLayout1.Entities.Add(linearDim);
            #endregion
            #region 墙体区间标准线
            // The wall-side dimension spans from the left extent to the cavity start, with its
            // line at the midpoint of that span.
            LinearDim hDim = new LinearDim(Plane.XY, new Point3D(this._left, this._bottom, 0.0), new Point3D(start, this._top, 0.0), new Point3D(this._left + (start - this._left) / 2.0, this._bottom - 10.0, 0.0), 2.0);
            hDim.LayerIndex = this._bodyLayer;
            hDim.Color = Color.LightGray;
            hDim.ColorMethod = colorMethodType.byLayer;
            hDim.TextOverride = "墙侧宽=" + Math.Round((start - this._left), 1, MidpointRounding.AwayFromZero).ToString("0.0");
            hDim.TextGap = -3.0;
            hDim.TextLocation = Dimension.elementPositionType.DimensionLineAboveOnTheLeft;
            this.viewportLayout1.Entities.Add(hDim);
            #endregion
            #region 玻璃区间标准线
            // The glass-side dimension spans from the cavity end to the right extent.
            linearDim = new LinearDim(Plane.XY, new Point3D(end, this._bottom, 0.0), new Point3D(this._right, this._top, 0.0), new Point3D(end + (this._right - end) / 2.0, this._bottom - 10.0, 0.0), 2.0);
            linearDim.LayerIndex = this._bodyLayer;
            linearDim.Color = Color.LightGray;
            linearDim.TextLocation = Dimension.elementPositionType.DimensionLineCenter;
            linearDim.ColorMethod = colorMethodType.byLayer;
            linearDim.TextOverride = "玻璃侧宽=" + Math.Round((this._right - end), 1, MidpointRounding.AwayFromZero).ToString("0.0");
            linearDim.TextGap = -3.0;
            this.viewportLayout1.Entities.Add(linearDim);
            #endregion
        }

        /// <summary>
        /// 删除指定图层上的所有图元
        /// </summary>
        /// <param name="layerIndex"></param>
        private void RemoveLayerEntities(int layerIndex)
        {
            // Walks backwards so RemoveAt does not shift entities that are still to be visited. A
            // forward walk removing index 2 would move index 3 into slot 2 and skip it.
            for (int i = this.viewportLayout1.Entities.Count - 1; i >= 0; i--)
            {
                if (this.viewportLayout1.Entities[i].LayerIndex == layerIndex)
                {
                    this.viewportLayout1.Entities.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds measureTimer, which was created with the container, so disposing it
            // also disposes the timer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private DxfViewportLayout viewportLayout1;
        /// <summary>
        /// Created with the components container and wired to MeasureTimer_Tick in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Timer measureTimer;
        private Label lblTopFace;
        private Label lblLeftFace;
        private Label lblRightFace;
        private Label lblBottomFace;
        /// <summary>
        /// Lays out the white panel, the four red caption labels, the four hidden face letters, and
        /// the single top-view viewport.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            devDept.Graphics.BackgroundSettings backgroundSettings1 = new devDept.Graphics.BackgroundSettings(devDept.Graphics.backgroundStyleType.LinearGradient, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.White, System.Drawing.Color.White, 0.75D, null);
            devDept.Eyeshot.Camera camera1 = new devDept.Eyeshot.Camera(new devDept.Geometry.Point3D(1.4210854715202004E-14D, -4.263256414560601E-14D, 72.22029999999998D), 147.11380000000003D, new devDept.Geometry.Quaternion(0.4999999999999999D, 0.5D, 0.5D, 0.5000000000000001D), devDept.Graphics.projectionType.Perspective, 50D, 1.1339261976799817D, false);
            devDept.Eyeshot.ZoomWindowToolBarButton zoomWindowToolBarButton1 = new devDept.Eyeshot.ZoomWindowToolBarButton("Zoom Window", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.ZoomToolBarButton zoomToolBarButton1 = new devDept.Eyeshot.ZoomToolBarButton("Zoom", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.PanToolBarButton panToolBarButton1 = new devDept.Eyeshot.PanToolBarButton("Pan", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.RotateToolBarButton rotateToolBarButton1 = new devDept.Eyeshot.RotateToolBarButton("Rotate", devDept.Eyeshot.toolBarButtonStyleType.ToggleButton, true, true);
            devDept.Eyeshot.ZoomFitToolBarButton zoomFitToolBarButton1 = new devDept.Eyeshot.ZoomFitToolBarButton("Zoom Fit", devDept.Eyeshot.toolBarButtonStyleType.PushButton, true, true);
            devDept.Eyeshot.ToolBar toolBar1 = new devDept.Eyeshot.ToolBar(devDept.Eyeshot.toolBarPositionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] {
            zoomWindowToolBarButton1,
            zoomToolBarButton1,
            panToolBarButton1,
            rotateToolBarButton1,
            zoomFitToolBarButton1});
            devDept.Eyeshot.Grid grid1 = new devDept.Eyeshot.Grid(new devDept.Geometry.Point3D(-100D, -100D, 0D), new devDept.Geometry.Point3D(100D, 100D, 0D), 1D, new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0D, 0D, 0D), new devDept.Geometry.Vector3D(0D, 0D, 1D)), System.Drawing.Color.FromArgb(127, 128, 128, 128), System.Drawing.Color.FromArgb(127, 32, 32, 32), System.Drawing.Color.FromArgb(127, 32, 32, 32), false, false, false, false, 10, 100, 10, System.Drawing.Color.FromArgb(127, 90, 90, 90), System.Drawing.Color.Transparent);
            devDept.Eyeshot.OriginSymbol originSymbol1 = new devDept.Eyeshot.OriginSymbol(10, devDept.Eyeshot.originSymbolStyleType.Ball, new System.Drawing.Font("Tahoma", 8.25F), System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Green, System.Drawing.Color.Blue, "Origin", "X", "Y", "Z", true);
            devDept.Eyeshot.RotateSettings rotateSettings1 = new devDept.Eyeshot.RotateSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.None), 10D, false, 1D, devDept.Eyeshot.rotationType.Trackball, devDept.Eyeshot.rotationCenterType.ViewportCenter, new devDept.Geometry.Point3D(0D, 0D, 0D));
            devDept.Eyeshot.ZoomSettings zoomSettings1 = new devDept.Eyeshot.ZoomSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Shift), 25, true, devDept.Eyeshot.zoomStyleType.ViewportCenter, false, 1D, System.Drawing.Color.DeepSkyBlue, devDept.Eyeshot.Camera.perspectiveFitType.Quick, false, 10);
            devDept.Eyeshot.PanSettings panSettings1 = new devDept.Eyeshot.PanSettings(new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Middle, devDept.Eyeshot.modifierKeys.Ctrl), 25, true);
            devDept.Eyeshot.NavigationSettings navigationSettings1 = new devDept.Eyeshot.NavigationSettings(devDept.Eyeshot.Camera.navigationType.Examine, new devDept.Eyeshot.MouseButton(devDept.Eyeshot.mouseButtonsZPR.Left, devDept.Eyeshot.modifierKeys.None), new devDept.Geometry.Point3D(-1000D, -1000D, -1000D), new devDept.Geometry.Point3D(1000D, 1000D, 1000D), 8D, 50D, 50D);
            devDept.Eyeshot.CoordinateSystemIcon coordinateSystemIcon1 = new devDept.Eyeshot.CoordinateSystemIcon(new System.Drawing.Font("Tahoma", 8.25F), System.Drawing.Color.Black, System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.FromArgb(80, 80, 80), System.Drawing.Color.OrangeRed, "Origin", "X", "Y", "Z", true, devDept.Eyeshot.coordinateSystemPositionType.BottomLeft, 37);
            devDept.Eyeshot.ViewCubeIcon viewCubeIcon1 = new devDept.Eyeshot.ViewCubeIcon(devDept.Eyeshot.coordinateSystemPositionType.TopRight, false, System.Drawing.Color.FromArgb(255, 69, 0), true, 300, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), System.Drawing.Color.FromArgb(240, 77, 77, 77), 'S', 'N', 'W', 'E', true, null, System.Drawing.Color.White, System.Drawing.Color.Black, 120, true, true, null, null, null, null, null, null);
            devDept.Eyeshot.Viewport.SavedViewsManager savedViewsManager1 = new devDept.Eyeshot.Viewport.SavedViewsManager(8);
            devDept.Eyeshot.Viewport viewport1 = new devDept.Eyeshot.Viewport(new System.Drawing.Point(0, 0), new System.Drawing.Size(700, 348), backgroundSettings1, camera1, toolBar1, new devDept.Eyeshot.Legend[0], devDept.Eyeshot.displayType.Wireframe, true, false, false, false, new devDept.Eyeshot.Grid[] {
            grid1}, originSymbol1, false, rotateSettings1, zoomSettings1, panSettings1, navigationSettings1, coordinateSystemIcon1, viewCubeIcon1, savedViewsManager1, devDept.Eyeshot.viewType.Top);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblBottom = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.measureTimer = new System.Windows.Forms.Timer(this.components);
            this.lblTopFace = new System.Windows.Forms.Label();
            this.lblLeftFace = new System.Windows.Forms.Label();
            this.lblRightFace = new System.Windows.Forms.Label();
            this.lblBottomFace = new System.Windows.Forms.Label();
            this.viewportLayout1 = new ZalveZa.TD.DxfViewportLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewportLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblBottomFace);
            this.panel1.Controls.Add(this.lblRightFace);
            this.panel1.Controls.Add(this.lblLeftFace);
            this.panel1.Controls.Add(this.lblTopFace);
            this.panel1.Controls.Add(this.viewportLayout1);
            this.panel1.Controls.Add(this.lblBottom);
            this.panel1.Controls.Add(this.lblLeft);
            this.panel1.Controls.Add(this.lblTop);
            this.panel1.Controls.Add(this.lblRight);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(770, 399);
            this.panel1.TabIndex = 7;
            // 
            // lblBottom
            // 
            this.lblBottom.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblBottom.AutoSize = true;
            this.lblBottom.BackColor = System.Drawing.Color.White;
            this.lblBottom.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBottom.ForeColor = System.Drawing.Color.Red;
            this.lblBottom.Location = new System.Drawing.Point(361, 376);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(46, 18);
            this.lblBottom.TabIndex = 6;
            this.lblBottom.Text = "室内";
            // 
            // lblLeft
            // 
            this.lblLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLeft.BackColor = System.Drawing.Color.White;
            this.lblLeft.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLeft.ForeColor = System.Drawing.Color.Red;
            this.lblLeft.Location = new System.Drawing.Point(2, 142);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(33, 45);
            this.lblLeft.TabIndex = 2;
            this.lblLeft.Text = "墙体";
            this.lblLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTop
            // 
            this.lblTop.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTop.AutoSize = true;
            this.lblTop.BackColor = System.Drawing.Color.White;
            this.lblTop.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTop.ForeColor = System.Drawing.Color.Red;
            this.lblTop.Location = new System.Drawing.Point(361, 4);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(46, 18);
            this.lblTop.TabIndex = 4;
            this.lblTop.Text = "室外";
            // 
            // lblRight
            // 
            this.lblRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRight.BackColor = System.Drawing.Color.White;
            this.lblRight.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRight.ForeColor = System.Drawing.Color.Red;
            this.lblRight.Location = new System.Drawing.Point(733, 142);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(33, 45);
            this.lblRight.TabIndex = 3;
            this.lblRight.Text = "玻璃";
            this.lblRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // measureTimer
            // 
            this.measureTimer.Tick += new System.EventHandler(this.MeasureTimer_Tick);
            // 
            // lblTopFace
            // 
            this.lblTopFace.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTopFace.AutoSize = true;
            this.lblTopFace.BackColor = System.Drawing.Color.White;
            this.lblTopFace.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTopFace.ForeColor = System.Drawing.Color.Red;
            this.lblTopFace.Location = new System.Drawing.Point(413, 4);
            this.lblTopFace.Name = "lblTopFace";
            this.lblTopFace.Size = new System.Drawing.Size(18, 18);
            this.lblTopFace.TabIndex = 8;
            this.lblTopFace.Text = "C";
            this.lblTopFace.Visible = false;
            // 
            // lblLeftFace
            // 
            this.lblLeftFace.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLeftFace.BackColor = System.Drawing.Color.White;
            this.lblLeftFace.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLeftFace.ForeColor = System.Drawing.Color.Red;
            this.lblLeftFace.Location = new System.Drawing.Point(3, 187);
            this.lblLeftFace.Name = "lblLeftFace";
            this.lblLeftFace.Size = new System.Drawing.Size(25, 45);
            this.lblLeftFace.TabIndex = 9;
            this.lblLeftFace.Text = "A";
            this.lblLeftFace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLeftFace.Visible = false;
            // 
            // lblRightFace
            // 
            this.lblRightFace.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRightFace.BackColor = System.Drawing.Color.White;
            this.lblRightFace.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRightFace.ForeColor = System.Drawing.Color.Red;
            this.lblRightFace.Location = new System.Drawing.Point(738, 188);
            this.lblRightFace.Name = "lblRightFace";
            this.lblRightFace.Size = new System.Drawing.Size(25, 45);
            this.lblRightFace.TabIndex = 10;
            this.lblRightFace.Text = "B";
            this.lblRightFace.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRightFace.Visible = false;
            // 
            // lblBottomFace
            // 
            this.lblBottomFace.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblBottomFace.AutoSize = true;
            this.lblBottomFace.BackColor = System.Drawing.Color.White;
            this.lblBottomFace.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblBottomFace.ForeColor = System.Drawing.Color.Red;
            this.lblBottomFace.Location = new System.Drawing.Point(413, 376);
            this.lblBottomFace.Name = "lblBottomFace";
            this.lblBottomFace.Size = new System.Drawing.Size(18, 18);
            this.lblBottomFace.TabIndex = 11;
            this.lblBottomFace.Text = "D";
            this.lblBottomFace.Visible = false;
            // 
            // viewportLayout1
            // 
            this.viewportLayout1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.viewportLayout1.Cursor = System.Windows.Forms.Cursors.Default;
            this.viewportLayout1.Location = new System.Drawing.Point(34, 25);
            this.viewportLayout1.Name = "viewportLayout1";
            this.viewportLayout1.objectSnapEnabled = false;
            this.viewportLayout1.Size = new System.Drawing.Size(700, 348);
            this.viewportLayout1.TabIndex = 7;
            this.viewportLayout1.Text = "viewportLayout1";
            viewport1.ViewCubeIcon = viewCubeIcon1;
            this.viewportLayout1.Viewports.Add(viewport1);
            this.viewportLayout1.waitingForSelection = false;
            // 
            // DxfViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "DxfViewControl";
            this.Size = new System.Drawing.Size(770, 399);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewportLayout1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The fixed caption labels whose visibility follows ShowTopButtom and ShowLeftRight at
        /// load time.
        /// </summary>
        private Label lblBottom;
        private Label lblTop;
        private Label lblRight;
        private Label lblLeft;
        #endregion

        /// <summary>
        /// 导入Dxf文件
        /// </summary>
        public void ImportDxf()
        {
            // Same dialog flow as ImportDxfWindPressure, but it neither clears the area lists
            // itself nor returns the area; errors from the dialog are shown as messages.
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();//实列化一个对话框类
                try
                {
                    openFileDialog.InitialDirectory = _initPath;//打开指定文件夹下的Dxf文件
                    openFileDialog.Filter = "Dxf files(.dxf)|*.dxf";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // LoadDxf calls ClearDxf as well, so the viewport is empty before the
                        // import either way.
                        this.viewportLayout1.Entities.Clear();
                        this.LoadDxf(openFileDialog.FileName);      //导入当前Dxf文件
                    }
                }
                finally
                {
                    if (openFileDialog != null)
                        openFileDialog.Dispose();
                }
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }

        /// <summary>
        /// 先选择Dxf图形，在了解其形状和大小
        /// </summary>
        /// <param name="strFile"></param>
        public void LoadDxf(string strFile)
        {
            // Order matters here: entities are added, DrawBoundary sets the extents, and only then
            // can DrawName and DrawCavityDimensions place their annotations. The area is computed
            // last, and DxfLoaded is raised only if nothing threw.
            try
            {

                this.ClearDxf();
                // Reset early, so a failure partway through leaves the area at 0.
                this.DxfArea = 0;
                this._dxfName = Path.GetFileNameWithoutExtension(strFile);
                // Each curve moves to the Dxf layer, which is what GetDxfCurves,
                // ApplyTransformation and Save filter on. With ColorMethod byLayer the viewport
                // draws them in the layer's colour.
                List<CompositeCurve> entities = ModelHelper.ImportDwg(this.viewportLayout1, strFile);
                foreach (CompositeCurve e in entities)
                {
                    e.LayerIndex = this._dxfLayer;
                    e.ColorMethod = colorMethodType.byLayer;
                    e.Color = Color.Blue;
                }
                this.viewportLayout1.Entities.AddRange(entities.ToArray());
                // Must precede DrawName and the cavity dimensions, which read the extents it sets.
                this.DrawBoundary(entities);
                this.DrawName();
                double StartTime;
                double EndTime;
                double GlassStartTime;
                double GlassEndTime;
                Point3D pointIP, pointGP;
                double LintelHeight, GlassOffset, CavityOffset;
                // The cavity file is looked up in _initPath under the drawing's name. When it is
                // found, StartTime becomes the cavity start and GlassStartTime the cavity end; the
                // other values read are not used here.
                if (ModelHelper.GetDoorDimensions(Path.Combine(_initPath, _dxfName + ".ini"), out StartTime, out GlassStartTime, out GlassEndTime, out EndTime, out pointIP, out pointGP, out LintelHeight, out GlassOffset, out CavityOffset))
                {
                    _cavityStart = StartTime;
                    _cavityEnd = GlassStartTime;
                    DrawCavityDimensions(StartTime, GlassStartTime);
                }
                this.viewportLayout1.SetView(viewType.Top);
                this.viewportLayout1.ZoomFit();
                this.viewportLayout1.Invalidate();
                // Reads the file a second time for the area calculation, so the figure describes
                // the file as stored rather than any later mirror or rotation.
                this.DxfArea = CalculateActiveArea(strFile);
                if (null != DxfLoaded) DxfLoaded(this, strFile);
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }

        /// <summary>
        /// 自外而传入的Stream对象导入Dxf
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="strDxfName"></param>
        public void LoadDxf(Stream stream, string strDxfName)
        {
            // Loads in blue and discards the segment list.
            List<TSCurve> curves;
            LoadDxf(stream, strDxfName, Color.Blue, out curves);
        }

        /// <summary>
        /// 自外而传入的Stream对象导入Dxf
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="strDxfName"></param>
        /// <param name="color"></param>
        /// <param name="lstTSCurve"></param>
        public void LoadDxf(Stream stream, string strDxfName, Color color, out List<TSCurve> lstTSCurve)
        {
            // Assigned before the try, so the caller receives an empty or partly filled list if
            // loading fails.
            lstTSCurve = new List<TSCurve>();
            try
            {
                this._dxfName = strDxfName;
                // Unlike the file overload, existing entities are not cleared first, DxfArea is
                // not recomputed, and DxfLoaded is not raised.
                List<CompositeCurve> entities = ModelHelper.ImportDwg(this._modelProcess, stream);
                foreach (CompositeCurve e in entities)
                {
                    e.LayerIndex = this._dxfLayer;
                    e.ColorMethod = colorMethodType.byLayer;
                    e.Color = color;
                    foreach (ICurve ic in e.CurveList)
                    {
                        TSCurve curve;
                        // Arcs keep their centre and are flagged true; every other segment becomes
                        // a straight TSCurve with an empty centre. Y is not negated here, unlike
                        // in GetTSCurves.
                        if (ic is Arc)
                        {
                            PointF start = new PointF((float)ic.StartPoint.X, (float)ic.StartPoint.Y);
                            PointF end = new PointF((float)ic.EndPoint.X, (float)ic.EndPoint.Y);
                            PointF center = new PointF((float)((Arc)ic).Center.X, (float)((Arc)ic).Center.Y);
                            curve = new TSCurve(start, end, center, true);
                        }
                        else
                        {
                            PointF start = new PointF((float)ic.StartPoint.X, (float)ic.StartPoint.Y);
                            PointF end = new PointF((float)ic.EndPoint.X, (float)ic.EndPoint.Y);
                            curve = new TSCurve(start, end, PointF.Empty, false);
                        }
                        lstTSCurve.Add(curve);
                    }
                }
                this.viewportLayout1.Entities.AddRange(entities.ToArray());
                this.DrawBoundary(entities);
                this.DrawName();
                double StartTime;
                double EndTime;
                double GlassStartTime;
                double GlassEndTime;
                Point3D pointIP, pointGP;
                double LintelHeight, GlassOffset, CavityOffset;


                // Same .ini lookup and cavity drawing as the file overload.
                if (ModelHelper.GetDoorDimensions(Path.Combine(_initPath, this._dxfName + ".ini"), out StartTime, out GlassStartTime, out GlassEndTime, out EndTime, out pointIP, out pointGP, out LintelHeight, out GlassOffset, out CavityOffset))
                {
                    _cavityStart = StartTime;
                    _cavityEnd = GlassStartTime;
                    DrawCavityDimensions(StartTime, GlassStartTime);
                }
                this.viewportLayout1.SetView(viewType.Top);
                this.viewportLayout1.ZoomFit();
                this.viewportLayout1.Invalidate();
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }

        /// <summary>
        /// 获取传入颜色的交互式2D线条点的集合用于创建3D门窗
        /// </summary>
        /// <returns></returns>
        /// <param name="color"></param>
        public List<TSCurve> GetTSCurves(Color color)
        {
            // Converts every Dxf-layer segment into a TSCurve with Y negated, so (10, 20) becomes
            // (10, -20). The mirror and rotate methods negate Y again when they need drawing
            // coordinates.
            List<TSCurve> lstTSCurve = new List<TSCurve>();
            //3D门窗对应的2D门窗交互式线条集合   
            foreach (CompositeCurve entity in this.GetDxfCurves())
            {
                // Side effect: these layer and colour settings are written onto the displayed
                // entities themselves.
                entity.LayerIndex = this._dxfLayer;
                entity.ColorMethod = colorMethodType.byLayer;
                entity.Color = color;
                foreach (ICurve ic in entity.CurveList)           //一个CompositeCurve中包含了多少条线
                {
                    // Only Arc keeps a centre; any other curve type is reduced to its two
                    // endpoints.
                    if (ic is Arc)
                    {
                        PointF start = new PointF((float)ic.StartPoint.X, -(float)ic.StartPoint.Y);
                        PointF end = new PointF((float)ic.EndPoint.X, -(float)ic.EndPoint.Y);
                        PointF center = new PointF((float)((Arc)ic).Center.X, -(float)((Arc)ic).Center.Y);
                        TSCurve curve = new TSCurve(start, end, center, true);
                        lstTSCurve.Add(curve);

                    }
                    else
                    {
                        PointF start = new PointF((float)ic.StartPoint.X, -(float)ic.StartPoint.Y);
                        PointF end = new PointF((float)ic.EndPoint.X, -(float)ic.EndPoint.Y);
                        TSCurve curve = new TSCurve(start, end, PointF.Empty, false);
                        lstTSCurve.Add(curve);
                    }
                }
            }
            return lstTSCurve;
        }

        /// <summary>
        /// Calculate and store total width and height
        /// </summary>
        /// <param name="lstComposite"></param>
        private void DrawBoundary(List<CompositeCurve> lstComposite)
        {
            // The extents are reset before the union, so each call reflects only the list passed
            // in.
            this._left = double.MaxValue;
            this._bottom = double.MaxValue;
            this._right = double.MinValue;
            this._top = double.MinValue;
            foreach (CompositeCurve item in lstComposite)
            {
                this._left = Math.Min(item.BoxMin.X, this._left);
                this._bottom = Math.Min(item.BoxMin.Y, this._bottom);
                this._right = Math.Max(item.BoxMax.X, this._right);
                this._top = Math.Max(item.BoxMax.Y, this._top);
            }


            // Four lines outline the extents rectangle: the first two are horizontal at _bottom
            // and _top, the last two vertical at _left and _right.
            Line leftTopToRigTop = new Line(new Point3D(this._left, this._bottom, 0), new Point3D(this._right, this._bottom, 0));
            Line leftBottom = new Line(new Point3D(this._left, this._top, 0), new Point3D(this._right, this._top, 0));
            Line leftTopToLeftBottom = new Line(new Point3D(this._left, this._bottom, 0), new Point3D(this._left, this._top, 0));
            Line rightTopLeftBottom = new Line(new Point3D(this._right, this._bottom, 0), new Point3D(this._right, this._top, 0));
            leftTopToRigTop.LayerIndex = this._dimensionLayer;
            leftBottom.LayerIndex = this._dimensionLayer;
            leftTopToLeftBottom.LayerIndex = this._dimensionLayer;
            rightTopLeftBottom.LayerIndex = this._dimensionLayer;


            leftTopToRigTop.Color = Color.LightGray;
            leftBottom.Color = Color.LightGray;
            leftTopToLeftBottom.Color = Color.LightGray;
            rightTopLeftBottom.Color = Color.LightGray;


            leftTopToRigTop.ColorMethod = colorMethodType.byLayer;
            leftBottom.ColorMethod = colorMethodType.byLayer;
            leftTopToLeftBottom.ColorMethod = colorMethodType.byLayer;
            rightTopLeftBottom.ColorMethod = colorMethodType.byLayer;
            this.viewportLayout1.Entities.Add(leftTopToRigTop);
            this.viewportLayout1.Entities.Add(leftBottom);
            this.viewportLayout1.Entities.Add(leftTopToLeftBottom);
            this.viewportLayout1.Entities.Add(rightTopLeftBottom);
            //水平标注线
            Plane horizonPlane = Plane.XY;
            // The width dimension sits 10 units above _top. With format "#.0" a width of 0.5
            // prints as ".5".
            LinearDim hDim = new LinearDim(horizonPlane, new Point3D(this._left, this._bottom, 0), new Point3D(this._right, this._top, 0), new Point3D(this._left + (this._right - this._left) / 2, (this._top + 10), 0), 2);
            hDim.LayerIndex = this._dimensionLayer;
            hDim.Color = Color.LightGray;
            hDim.ColorMethod = colorMethodType.byLayer;
            hDim.TextOverride = "W=" + Math.Round((this._right - this._left), 1, MidpointRounding.AwayFromZero).ToString("#.0");
            hDim.TextGap = -3;
            hDim.TextLocation = Dimension.elementPositionType.DimensionLineAboveOnTheLeft;


            this.viewportLayout1.Entities.Add(hDim);
            // Rotating the plane 90 degrees about Z makes the second dimension measure along Y. It
            // is placed 10 units right of _right at mid-height.
            horizonPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

            //垂直标注线
            LinearDim vDim = new LinearDim(horizonPlane, new Point3D(this._left, this._bottom, 0), new Point3D(this._right, this._top, 0), new Point3D(this._right + 10, this._bottom + (this._top - this._bottom) / 2, 0), 2);
            vDim.LayerIndex = this._dimensionLayer;
            vDim.Color = Color.LightGray;
            vDim.ColorMethod = colorMethodType.byLayer;
            vDim.TextOverride = "H=" + Math.Round((this._top - this._bottom), 1, MidpointRounding.AwayFromZero).ToString("#.0");
            this.viewportLayout1.Entities.Add(vDim);
        }

        /// <summary>
        /// 绘制名称
        /// </summary>
        private void DrawName()
        {
            Text text;
            // The name text is centred in the current extents at height 3, so DrawBoundary must
            // have run first.
            text = new Text(new Point3D(this._left + (this._right - this._left) / 2, this._bottom + (this._top - this._bottom) / 2, 0), this._dxfName, 3);
            text.LayerIndex = this._nameLayer;
            text.Color = Color.Blue;
            text.ColorMethod = colorMethodType.byLayer;
            this.viewportLayout1.Entities.Add(text);
        }

        /// <summary>
        /// Dxf图形垂直镜像
        /// </summary>
        public void VMirror()
        {
            try
            {
                if (this.viewportLayout1.Entities.Count == 0)
                {
                    return;
                }

                // Extents come from segment end points only. Arc bulges beyond the end points are
                // not included.
                List<TSCurve> curvelist = this.GetTSCurves(Color.Black);
                // The starting values 10000 and 0 act as the initial min and max; extents are
                // taken from end points only, with the Y negation of GetTSCurves undone.
                float xMin = 10000;
                float yMin = 10000;
                float xMax = 0;
                float yMax = 0;
                foreach (TSCurve item in curvelist)
                {
                    xMin = Math.Min(item.StartPoint.X, xMin);
                    xMin = Math.Min(item.EndPoint.X, xMin);

                    yMin = Math.Min(-item.StartPoint.Y, yMin);
                    yMin = Math.Min(-item.EndPoint.Y, yMin);


                    xMax = Math.Max(item.StartPoint.X, xMax);
                    xMax = Math.Max(item.EndPoint.X, xMax);

                    yMax = Math.Max(-item.StartPoint.Y, yMax);
                    yMax = Math.Max(-item.EndPoint.Y, yMax);
                }

                // The three points define the plane y = centre, parallel to XZ, so the mirror
                // flips Y about the middle. With Y from 0 to 50 the plane is y = 25 and a point at
                // y = 10 moves to 40.
                Point3D point1 = new Point3D(0, (yMax + yMin) / 2, 100.0);
                Point3D point2 = new Point3D(100, (yMax + yMin) / 2, 0.0);
                Point3D point3 = new Point3D(0, (yMax + yMin) / 2, 0);

                Plane myPlane = new Plane(point1, point2, point3);

                Transformation tr = new Transformation();
                tr.Mirror(myPlane);
                ApplyTransformation(tr);
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }
        /// <summary>
        /// Dxf图形的水平镜像
        /// </summary>
        public void HMirror()
        {
            try
            {
                if (this.viewportLayout1.Entities.Count == 0)
                {
                    return;
                }

                // Only X is used for the plane here, so leaving Y un-negated has no effect.
                List<TSCurve> curvelist = this.GetTSCurves(Color.Black);
                float xMin = 10000;
                float yMin = 10000;
                float xMax = 0;
                float yMax = 0;
                foreach (TSCurve item in curvelist)
                {
                    xMin = Math.Min(item.StartPoint.X, xMin);
                    xMin = Math.Min(item.EndPoint.X, xMin);

                    yMin = Math.Min(item.StartPoint.Y, yMin);
                    yMin = Math.Min(item.EndPoint.Y, yMin);


                    xMax = Math.Max(item.StartPoint.X, xMax);
                    xMax = Math.Max(item.EndPoint.X, xMax);

                    yMax = Math.Max(item.StartPoint.Y, yMax);
                    yMax = Math.Max(item.EndPoint.Y, yMax);
                }

                // Plane x = centre, parallel to YZ. With X from 0 to 80 the plane is x = 40 and a
                // point at x = 10 moves to 70.
                Point3D point1 = new Point3D((xMax + xMin) / 2, 0, 100);
                Point3D point2 = new Point3D((xMax + xMin) / 2, 100, 0);
                Point3D point3 = new Point3D((xMax + xMin) / 2, 0, 0);

                Plane myPlane = new Plane(point1, point2, point3);

                Transformation tr = new Transformation();
                tr.Mirror(myPlane);
                ApplyTransformation(tr);
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }

        /// <summary>
        /// Dxf图形的垂直镜像
        /// </summary>
        public void VMirrorDirect()
        {
            try
            {
                if (this.viewportLayout1.Entities.Count == 0)
                {
                    return;
                }

                // Mirrors about the plane y = 0 without measuring the drawing, so (30, 20) becomes
                // (30, -20).
                Point3D point1 = new Point3D(0, 0, 100);
                Point3D point2 = new Point3D(100, 0, 0);
                Point3D point3 = new Point3D(0, 0, 0);

                Plane myPlane = new Plane(point1, point2, point3);

                Transformation tr = new Transformation();
                tr.Mirror(myPlane);
                ApplyTransformation(tr);
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }


        /// <summary>
        /// Dxf图形的水平镜像
        /// </summary>
        public void HMirrorDirect()
        {
            try
            {
                if (this.viewportLayout1.Entities.Count == 0)
                {
                    return;
                }

                // Mirrors about the plane x = 0, so (30, 20) becomes (-30, 20).
                Point3D point1 = new Point3D(0, 0, 100);
                Point3D point2 = new Point3D(0, 100, 0);
                Point3D point3 = new Point3D(0, 0, 0);

                Plane myPlane = new Plane(point1, point2, point3);

                Transformation tr = new Transformation();
                tr.Mirror(myPlane);
                ApplyTransformation(tr);
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
            }
        }

        /// <summary>
        /// 内外Dxf图形旋转
        /// </summary>
        /// <param name="iAngle"></param>
        public void RotateDxf(int iAngle)
        {
            // Finds the centre the same way as VMirror, then rotates iAngle degrees about Z
            // through it. Unlike the mirror methods, exceptions are not caught here and an empty
            // viewport is not checked.
            float xMin = 10000;
            float yMin = 10000;
            float xMax = 0;
            float yMax = 0;
            foreach (TSCurve item in this.GetTSCurves(Color.Black))
            {
                xMin = Math.Min(item.StartPoint.X, xMin);
                xMin = Math.Min(item.EndPoint.X, xMin);
                yMin = Math.Min(-item.StartPoint.Y, yMin);
                yMin = Math.Min(-item.EndPoint.Y, yMin);

                xMax = Math.Max(item.StartPoint.X, xMax);
                xMax = Math.Max(item.EndPoint.X, xMax);
                yMax = Math.Max(-item.StartPoint.Y, yMax);
                yMax = Math.Max(-item.EndPoint.Y, yMax);
            }
            Transformation trans = new Transformation();
            // Degrees are converted to radians; 90 gives π/2, turning a point 10 units right of
            // the centre to 10 units above it.
            trans.Rotation(iAngle * Math.PI / 180.0, new Vector3D(0, 0, 1), new Point3D((xMax + xMin) / 2, (yMax + yMin) / 2, 0));
            ApplyTransformation(trans);
        }

        /// <summary>
        /// 缩放至全部显示
        /// </summary>
        public void ZoomFit()
        {
            this.viewportLayout1.ZoomFit();
        }

        /// <summary>
        /// 对Dxf图形执行变换并重新绘制标注
        /// </summary>
        /// <param name="tr"></param>
        private void ApplyTransformation(Transformation tr)
        {
            // Only Dxf-layer entities are transformed. The annotation layers are rebuilt rather
            // than transformed.
            using (IEnumerator<Entity> enumerator = this.viewportLayout1.Entities.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Entity entity = enumerator.Current;
                    if (entity.LayerIndex != this._dxfLayer)
                    {
                        continue;
                    }
                    entity.TransformBy(tr);
                }
            }
            // Regen refreshes the transformed entities before their bounding boxes are read by
            // DrawBoundary.
            this.viewportLayout1.Entities.Regen();
            this.RemoveLayerEntities(this._dimensionLayer);
            List<CompositeCurve> lstComposite = this.GetDxfCurves();   //获取Dxf图形关联的线条集合
            this.DrawBoundary(lstComposite);
            this.RemoveLayerEntities(this._nameLayer);
            this.DrawName();
            // Cavity dimensions are dropped after any transform, while _cavityStart and _cavityEnd
            // keep their previous values.
            this.RemoveLayerEntities(this._bodyLayer);
            this.RemoveLayerEntities(this._pointLayer);
            this.viewportLayout1.ZoomFit(100);
            this.viewportLayout1.Invalidate();
        }


        /// <summary>
        /// 获取Dxf图形关联的线条集合
        /// </summary>
        /// <returns></returns>
        private List<CompositeCurve> GetDxfCurves()
        {
            // Casts every Dxf-layer entity to CompositeCurve, so only composite curves may be
            // placed on that layer; the load methods put nothing else there.
            List<CompositeCurve> entities = new List<CompositeCurve>();
            foreach (Entity item in this.viewportLayout1.Entities)
            {
                if (item.LayerIndex == this._dxfLayer)
                {
                    entities.Add((CompositeCurve)item);
                }
            }
            return entities;
        }

        /// <summary>
        /// 保存Dxf图形和腔体参数
        /// </summary>
        /// <returns>保存失败时返回空字符串</returns>
        public string Save(string strFileName)
        {
            // Returns the full .dxf path, or an empty string when the viewport is empty or an
            // exception occurs.
            string strFile;
            try
            {
                if (this.viewportLayout1.Entities.Count == 0)
                {
                    return string.Empty;
                }
                // Selection is set to exactly the Dxf layer just before writing, and cleared again
                // once the file is written.
                this.DeselectAll();
                this.SelectLayer(this._dxfLayer);

                // For example, strFileName "P1" gives _initPath\P1.dxf, and SaveIni writes
                // _initPath\P1.ini alongside it.
                strFile = _initPath + "\\" + strFileName + ".dxf";
                ModelHelper.WriteDxf(this.viewportLayout1, strFile, linearUnitsType.Millimeters, true, true, lineWeightUnitsType.Millimeters);
                this.SaveIni(Path.GetFileNameWithoutExtension(strFile));

                this.DeselectAll();
                return strFile;
            }
            catch (Exception ex)
            {
                ModelHelper.ShowInfoMessage(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 返回当前Dxf图形的缩略图
        /// </summary>
        /// <param name="iSize"></param>
        /// <returns></returns>
        public Bitmap GetBitmap(int iSize)
        {
            // Returns null when nothing is loaded.
            if (this.viewportLayout1.Entities.Count > 0)
            {
                return this.viewportLayout1.GetThumbnail(iSize);
            }
            return null;
        }

        /// <summary>
        /// 设置所有的线->未选中状态
        /// </summary>
        private void DeselectAll()
        {
            // Clears the selection flag on every entity, whatever its layer.
            using (IEnumerator<Entity> enumerator = this.viewportLayout1.Entities.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Entity entity = enumerator.Current;
                    entity.Selected = false;
                }
            }
        }

        /// <summary>
        /// 选中指定图层上的所有线条
        /// </summary>
        /// <param name="iLayerIndex"></param>
        private void SelectLayer(int iLayerIndex)
        {
            // Selects every entity on the given layer and leaves other entities' selection
            // unchanged.
            using (IEnumerator<Entity> enumerator = this.viewportLayout1.Entities.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Entity entity = enumerator.Current;
                    if (entity.LayerIndex != iLayerIndex)
                    {
                        continue;
                    }
                    entity.Selected = true;
                }
            }
        }
        /// <summary>
        /// 保存腔体参数到ini文件中
        /// </summary>
        /// <param name="strDxfName"></param>
        /// <returns></returns>
        private string SaveIni(string strDxfName)
        {
            // Writes to the same path that LoadDxf passes to GetDoorDimensions, replacing any
            // existing file. Numbers are formatted by string concatenation with the current
            // culture.
            string strFileName = Path.Combine(_initPath, strDxfName + ".ini");
            StreamWriter streamWriter = new StreamWriter(strFileName);
            try
            {
                // BW=BodyWidth  GW=GlassWidth  IP=室内 GP=窗内面离玻璃内面中心的坐标
                streamWriter.WriteLine("Start=" + _cavityStart);
                // With X extents 0 to 100, Y extents 0 to 50 and a cavity of 30 to 70, the lines
                // are Start=30, End=70, IP=50,0, GP=70,25, W=100, H=50, WW=30, BW=40 and GW=30.
                streamWriter.WriteLine("End=" + _cavityEnd);
                streamWriter.WriteLine("IP=" + (_cavityStart + (_cavityEnd - _cavityStart) / 2) + "," + _bottom);
                streamWriter.WriteLine("GP=" + _cavityEnd + "," + (_bottom + (_top - _bottom) / 2));
                streamWriter.WriteLine("W=" + (_right - _left));
                streamWriter.WriteLine("H=" + (_top - _bottom));
                streamWriter.WriteLine("WW=" + (_cavityStart - _left));
                streamWriter.WriteLine("BW=" + (_cavityEnd - _cavityStart));
                streamWriter.WriteLine("GW=" + (_right - _cavityEnd));
            }
            finally
            {
                // Closing in finally flushes the file even when a write throws.
                if (streamWriter != null)
                    streamWriter.Close();
            }
            // Save ignores this return value.
            return strFileName;
        }

        /// <summary>
        /// 清空图形缓存，恢复Dxf图形面板每一个文本域名称
        /// </summary>
        public void Clear()
        {
            // Empties the viewport and restores the face letters to their designer defaults. The
            // extents and area lists are left unchanged.
            this.viewportLayout1.Entities.Clear();
            this.viewportLayout1.Invalidate();
            this.lblLeftFace.Text = "A";
            this.lblRightFace.Text = "B";
            this.lblBottomFace.Text = "D";
            this.lblTopFace.Text = "C";
        }

        /// <summary>
        /// 相互包含的两个区域
        /// </summary>
        public class LstCurve
        {
            /// <summary>
            /// CalculateActiveArea compares this property by reference to detect an outer contour
            /// that encloses several inner ones.
            /// </summary>
            public CompositeCurve region1 { get; set; }

            public CompositeCurve region2 { get; set; }
        }
    }
}
