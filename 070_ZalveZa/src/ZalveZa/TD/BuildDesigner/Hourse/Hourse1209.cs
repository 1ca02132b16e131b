/*
 * Builds and describes house type 1209: a box whose floor outline has a rectangular notch pushed
 * into the front edge, between a left part of width L1 and a right part of width L2, under a roof
 * that slopes from front height H1 up to back height H. Seven float dimensions (L, L1, L2, W, W1,
 * H, H1) are shown in a property grid, written and read by name in Serialize and Deserialize, and
 * returned as a name-to-text map by ReadBuildHouseParmValue. The same names appear in the length
 * formulas that InitHourse attaches to floor lines and pillars. InitHourse builds the points,
 * lines and faces on the page and stores seven of those lines in fields, which start null.
 * SelectedHouseGauge and CreateGauge then pass those fields by ref to
 * BuildHelper.GetFormulaBuildLine and read their end points to place red dimensions and labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;
using System.Windows.Forms;
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    // 1209 外侧上扇开口
    public class Hourse1209 : BuildHourse
    {
        /// <summary>
        /// Neither constructor does any work of its own; every dimension starts at 0 until a
        /// caller, the property grid or Deserialize sets it.
        /// </summary>
        public Hourse1209()
        {
        }

        /// <summary>
        /// Hands the owning page to the base class; InitHourse later gets the page back through
        /// FindPage rather than storing it here.
        /// </summary>
        public Hourse1209(BuildPage page)
            : base(page)
        {
        }

        #region 尺寸属性
        /// <summary>
        /// Backing value for formula variable L; the floor lines use it for the back edge
        /// (line0007) and for the middle notch width L-L1-L2.
        /// </summary>
        private float _L = 0f;
        /// <summary>
        /// 1:总宽度L
        /// </summary>
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float TotalWidth
        {
            get { return _L; }
            set { _L = value; }
        }
        /// <summary>
        /// Backing value for formula variable L1, the length of the first front floor edge from p1
        /// to p2.
        /// </summary>
        private float _L1 = 0f;
        /// <summary>
        /// 2:左开口宽度L1
        /// </summary>
        [DisplayName("2:左开口宽度L1")]
        [Browsable(true)]
        public float LeftOpeningWidth
        {
            get { return _L1; }
            set { _L1 = value; }
        }
        /// <summary>
        /// Backing value for formula variable L2, the length of the front floor edge from p5 to p6
        /// on the far side of the notch.
        /// </summary>
        private float _L2 = 0f;
        /// <summary>
        /// 3:右开口宽度L2
        /// </summary>
        [DisplayName("3:右开口宽度L2")]
        [Browsable(true)]
        public float RightOpeningWidth
        {
            get { return _L2; }
            set { _L2 = value; }
        }
        /// <summary>
        /// Backing value for formula variable W, used for both side floor edges and in the slope
        /// term of the notch pillar heights.
        /// </summary>
        private float _W = 0f;
        /// <summary>
        /// 4:总深度W
        /// </summary>
        [DisplayName("4:总深度W")]
        [Browsable(true)]
        public float TotalDepth
        {
            get { return _W; }
            set { _W = value; }
        }
        /// <summary>
        /// Backing value for formula variable W1, the depth of the notch, used for both notch side
        /// edges and in the notch pillar height formula.
        /// </summary>
        private float _W1 = 0f;
        /// <summary>
        /// 5:开口深度W1
        /// </summary>
        [Browsable(true)]
        [DisplayName("5:开口深度W1")]
        public float OpeningDepth
        {
            get { return _W1; }
            set { _W1 = value; }
        }
        /// <summary>
        /// Backing value for formula variable H, the height of the two back pillars and the top of
        /// the roof slope.
        /// </summary>
        private float _H = 0f;
        /// <summary>
        /// 6:总高度H
        /// </summary>
        [Browsable(true)]
        [DisplayName("6:总高度H")]
        public float TotalHeight
        {
            get { return _H; }
            set { _H = value; }
        }
        /// <summary>
        /// Backing value for formula variable H1, the height of the front pillars and of the side
        /// walls, where the roof slope begins.
        /// </summary>
        private float _H1 = 0f;
        /// <summary>
        /// 7:正面高度H1
        /// </summary>
        [Browsable(true)]
        [DisplayName("7:正面高度H1")]
        public float FrontHeight
        {
            get { return _H1; }
            set { _H1 = value; }
        }
        #endregion
        #region 尺寸线
        /// <summary>
        /// Cached floor or pillar lines chosen in InitHourse as the reference for each dimension;
        /// both gauge methods pass them by ref, so the helper may replace them before their end
        /// points are read.
        /// </summary>
        private BuildLine _totalWidthLine;
        private BuildLine _totalDepthLine;
        private BuildLine _leftOpeningLine;
        private BuildLine _rightOpeningLine;
        private BuildLine _openingDepthLine;
        private BuildLine _totalHeightLine;
        private BuildLine _frontHeightLine;
        #endregion
        #region 样品代码
        /// <summary>
        /// Fixed identifier this subclass reports through the base class's overridable unit id.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 1209; }
        }
        #endregion
        #region 生成模型
        /// <summary>
        /// Creates the whole model in one pass: eight floor points and a closed floor outline,
        /// pillars, top edges and then faces. Faces are built last because they are assembled from
        /// the BaseLine of lines created earlier. The cast on the next lines throws if FindPage
        /// returns anything other than a BuildPage.
        /// </summary>
        public override void InitHourse()
        {
            #region 初始变量
            BuildPage page = (BuildPage)this.FindPage();
            BuildLine line0001 = null;
            BuildLine line0002 = null;
            BuildLine line0003 = null;
            BuildLine line0004 = null;
            BuildLine line0005 = null;
            BuildLine line0006 = null;
            BuildLine line0007 = null;
            BuildLine line0008 = null;
            BuildLine line0009 = null;
            BuildLine line0010 = null;
            BuildLine line0011 = null;
            BuildLine line0012 = null;
            BuildLine line0013 = null;
            BuildLine line0014 = null;
            BuildLine line0015 = null;
            BuildLine line0016 = null;
            BuildLine line0017 = null;
            BuildLine line0018 = null;
            BuildLine line0019 = null;
            BuildLine line0020 = null;
            BuildLine line0021 = null;
            BuildLine line0022 = null;
            BuildLine line0023 = null;
            BuildLine line0024 = null;
            BuildLine line0025 = null;
            BuildLine line0026 = null;
            BuildLine line0027 = null;
            BuildLine line0028 = null;
            BuildLine line0029 = null;
            BuildLine line0030 = null;
            devDept.Eyeshot.Entities.Point p1 = null;
            devDept.Eyeshot.Entities.Point p2 = null;
            devDept.Eyeshot.Entities.Point p3 = null;
            devDept.Eyeshot.Entities.Point p4 = null;
            devDept.Eyeshot.Entities.Point p5 = null;
            devDept.Eyeshot.Entities.Point p6 = null;
            devDept.Eyeshot.Entities.Point p7 = null;
            devDept.Eyeshot.Entities.Point p8 = null;
            devDept.Eyeshot.Entities.Point p9 = null;
            devDept.Eyeshot.Entities.Point p10 = null;
            devDept.Eyeshot.Entities.Point p11 = null;
            devDept.Eyeshot.Entities.Point p12 = null;
            devDept.Eyeshot.Entities.Point p13 = null;
            devDept.Eyeshot.Entities.Point p14 = null;
            devDept.Eyeshot.Entities.Point p15 = null;
            devDept.Eyeshot.Entities.Point p16 = null;
            devDept.Eyeshot.Entities.Point p17 = null;
            devDept.Eyeshot.Entities.Point p18 = null;


            // These coordinates only seed where each point is first inserted; every floor line and
            // pillar also gets a length formula over the seven dimensions. The z values 200, 230
            // and 300 match the roles of front height, notch height and back height.
            Point3D pos0001 = new Point3D(0, 0, 0);
            Point3D pos0002 = new Point3D(300, 0, 0);
            Point3D pos0003 = new Point3D(120, 0, 0);
            Point3D pos0004 = new Point3D(180, 0, 0);
            Point3D pos0006 = new Point3D(180, 0, 200);
            Point3D pos0007 = new Point3D(0, 0, 200);
            Point3D pos0008 = new Point3D(180, 100, 0);
            Point3D pos0009 = new Point3D(300, 200, 0);
            Point3D pos0010 = new Point3D(120, 100, 0);
            Point3D pos0011 = new Point3D(180, 100, 230);
            Point3D pos0012 = new Point3D(300, 0, 200);
            Point3D pos0013 = new Point3D(0, 200, 200);
            Point3D pos0014 = new Point3D(120, 100, 230);
            Point3D pos0015 = new Point3D(120, 0, 200);
            Point3D pos0016 = new Point3D(300, 200, 300);
            Point3D pos0017 = new Point3D(0, 200, 300);
            Point3D pos0019 = new Point3D(300, 200, 200);
            Point3D pos0020 = new Point3D(-200, -200, 0);

            #endregion
            #region 底面
            // Floor points in outline order: p1 and p2 along the left front part, p3 and p4 at the
            // back of the notch, p5 and p6 along the right front part, then p7 and p8 at the back
            // corners.
            p1 = page.InsertPoint(this, pos0001, enPointMode.FloorPoint);
            p2 = page.InsertPoint(this, pos0003, enPointMode.FloorPoint);
            p3 = page.InsertPoint(this, pos0010, enPointMode.FloorPoint);
            p4 = page.InsertPoint(this, pos0008, enPointMode.FloorPoint);
            p5 = page.InsertPoint(this, pos0004, enPointMode.FloorPoint);
            p6 = page.InsertPoint(this, pos0002, enPointMode.FloorPoint);
            p7 = page.InsertPoint(this, pos0009, enPointMode.FloorPoint);
            p8 = page.InsertPoint(this, pos0020, enPointMode.FloorPoint);
            new BuildPoint(p1);
            new BuildPoint(p2);
            new BuildPoint(p3);
            new BuildPoint(p4);
            new BuildPoint(p5);
            new BuildPoint(p6);
            new BuildPoint(p7);
            new BuildPoint(p8);
            // The three front parts add up to the back edge: with L=3000, L1=1000 and L2=800, the
            // notch is 3000-1000-800 = 1200 wide, and 1000+1200+800 equals L on line0007.
            line0001 = page.InsertLine(this, p1, p2, enLineMode.FloorBase).EntityData as BuildLine;
            line0001.InputLengthFormula = "L1";
            line0002 = page.InsertLine(this, p2, p3, enLineMode.FloorBase).EntityData as BuildLine;
            line0002.InputLengthFormula = "W1";
            line0003 = page.InsertLine(this, p3, p4, enLineMode.FloorBase).EntityData as BuildLine;
            line0003.InputLengthFormula = "L-L1-L2";
            line0004 = page.InsertLine(this, p4, p5, enLineMode.FloorBase).EntityData as BuildLine;
            line0004.InputLengthFormula = "W1";
            line0005 = page.InsertLine(this, p5, p6, enLineMode.FloorBase).EntityData as BuildLine;
            line0005.InputLengthFormula = "L2";
            line0006 = page.InsertLine(this, p6, p7, enLineMode.FloorBase).EntityData as BuildLine;
            line0006.InputLengthFormula = "W";
            line0007 = page.InsertLine(this, p7, p8, enLineMode.FloorBase).EntityData as BuildLine;
            line0007.InputLengthFormula = "L";
            // The eighth edge returns from p8 to p1 and is marked CloseLine, which makes the
            // outline a closed loop.
            line0008 = page.InsertLine(this, p8, p1, enLineMode.FloorBase).EntityData as BuildLine;
            line0008.InputLengthFormula = "W";
            line0008.BuildLineType = enBuildLineType.CloseLine;
            // Read as turns at each start point, 90 is a left turn and 270 a right turn. Only the
            // two lines that run along and out of the notch back turn right. Six left turns minus
            // two right turns give 6*90-2*90 = 360, which is one full loop.
            line0001.InputStartAngleFormula = "90";
            line0002.InputStartAngleFormula = "90";
            line0003.InputStartAngleFormula = "270";
            line0004.InputStartAngleFormula = "270";
            line0005.InputStartAngleFormula = "90";
            line0006.InputStartAngleFormula = "90";
            line0007.InputStartAngleFormula = "90";
            line0008.InputStartAngleFormula = "90";
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[] { line0001, line0002, line0003, line0004, line0005, line0006, line0007, line0008 });
            // Dimension references: the back edge for L, the right side edge for W, the notch's
            // right side for W1 and the two outer front parts for L1 and L2.
            _totalWidthLine = line0007;
            _totalDepthLine = line0006;
            _openingDepthLine = line0004;
            _leftOpeningLine = line0001;
            _rightOpeningLine = line0005;
            #endregion
            #region 立柱
            // Top points of the pillars: p9, p10, p13 and p14 sit above the front floor points,
            // p11 and p12 above the notch back, p15 and p16 at full height above the back corners,
            // and p17 and p18 at front height above those same back corners.
            p9 = page.InsertPoint(this, pos0007, enPointMode.MainSidePoint);
            p10 = page.InsertPoint(this, pos0015, enPointMode.MainSidePoint);
            p11 = page.InsertPoint(this, pos0014, enPointMode.MainSidePoint);
            p12 = page.InsertPoint(this, pos0011, enPointMode.MainSidePoint);
            p13 = page.InsertPoint(this, pos0006, enPointMode.MainSidePoint);
            p14 = page.InsertPoint(this, pos0012, enPointMode.MainSidePoint);
            p15 = page.InsertPoint(this, pos0016, enPointMode.MainSidePoint);
            p16 = page.InsertPoint(this, pos0017, enPointMode.MainSidePoint);
            p17 = page.InsertPoint(this, pos0019, enPointMode.MainSidePoint);
            p18 = page.InsertPoint(this, pos0013, enPointMode.MainSidePoint);
            // Each pillar is a vertical line from a floor point to its top point, in PillarLine
            // mode, with a length formula over the dimensions.
            line0009 = page.InsertLine(this, p1, p9, enLineMode.PillarLine).EntityData as BuildLine;
            line0009.InputLengthFormula = "H1";
            line0010 = page.InsertLine(this, p2, p10, enLineMode.PillarLine).EntityData as BuildLine;
            line0010.InputLengthFormula = "H1";
            line0011 = page.InsertLine(this, p3, p11, enLineMode.PillarLine).EntityData as BuildLine;
            // The notch-back pillars meet the sloping roof at depth W1, so their height is
            // interpolated linearly between H1 at the front and H at the back. For example, with
            // H=3000, H1=2400, W=2000 and W1=500 the result is 2400+(600*500)/2000 = 2550.
            line0011.InputLengthFormula = "H1+((H-H1)*W1)/W";
            line0012 = page.InsertLine(this, p4, p12, enLineMode.PillarLine).EntityData as BuildLine;
            line0012.InputLengthFormula = "H1+((H-H1)*W1)/W";
            line0013 = page.InsertLine(this, p5, p13, enLineMode.PillarLine).EntityData as BuildLine;
            line0013.InputLengthFormula = "H1";
            line0014 = page.InsertLine(this, p6, p14, enLineMode.PillarLine).EntityData as BuildLine;
            line0014.InputLengthFormula = "H1";
            // Each back corner has two pillar lines from the same floor point: one of full height
            // H (line0015, line0016) and one of height H1 (line0017, line0018). The H1 line ends
            // where the flat side wall stops and the triangular gable above it starts.
            line0015 = page.InsertLine(this, p7, p15, enLineMode.PillarLine).EntityData as BuildLine;
            line0015.InputLengthFormula = "H";
            line0016 = page.InsertLine(this, p8, p16, enLineMode.PillarLine).EntityData as BuildLine;
            line0016.InputLengthFormula = "H";
            line0017 = page.InsertLine(this, p7, p17, enLineMode.PillarLine).EntityData as BuildLine;
            line0017.InputLengthFormula = "H1";
            line0018 = page.InsertLine(this, p8, p18, enLineMode.PillarLine).EntityData as BuildLine;
            line0018.InputLengthFormula = "H1";
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[] { line0009, line0010, line0011, line0012, line0013, line0014, line0015, line0016, line0017, line0018 });
            // The full-height back-right pillar is the reference for H, and the front-left pillar
            // for H1.
            _totalHeightLine = line0015;
            _frontHeightLine = line0009;
            #endregion
            #region 顶面
            // line0019 to line0023 trace the roof's front edge over the notch. line0025 and
            // line0026 are the sloping roof edges that climb from front height to the back top
            // points, and line0024 joins those back top points.
            line0019 = page.InsertLine(this, p9, p10, enLineMode.MainSideLine).EntityData as BuildLine;
            line0020 = page.InsertLine(this, p10, p11, enLineMode.MainSideLine).EntityData as BuildLine;
            line0021 = page.InsertLine(this, p11, p12, enLineMode.MainSideLine).EntityData as BuildLine;
            line0022 = page.InsertLine(this, p12, p13, enLineMode.MainSideLine).EntityData as BuildLine;
            line0023 = page.InsertLine(this, p13, p14, enLineMode.MainSideLine).EntityData as BuildLine;
            line0024 = page.InsertLine(this, p15, p16, enLineMode.MainSideLine).EntityData as BuildLine;
            line0025 = page.InsertLine(this, p14, p15, enLineMode.MainSideLine).EntityData as BuildLine;
            line0026 = page.InsertLine(this, p16, p9, enLineMode.MainSideLine).EntityData as BuildLine;
            // These two short segments rise from the H1 point to the H point at each back corner,
            // closing the triangular gables; they use PillarLine mode like the other vertical
            // lines.
            line0027 = page.InsertLine(this, p17, p15, enLineMode.PillarLine).EntityData as BuildLine;
            line0028 = page.InsertLine(this, p18, p16, enLineMode.PillarLine).EntityData as BuildLine;
            // line0029 and line0030 run along the left and right sides at height H1, forming the
            // top edges of the side walls.
            line0029 = page.InsertLine(this, p18, p9, enLineMode.MainSideLine).EntityData as BuildLine;
            line0030 = page.InsertLine(this, p14, p17, enLineMode.MainSideLine).EntityData as BuildLine;
            // Only the ten horizontal and sloping top lines are passed here; the two vertical
            // gable segments are not in this list.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { line0019, line0020, line0021, line0022, line0023, line0025, line0024, line0026, line0029, line0030 });
            #endregion
            #region 生成面
            // Each side face is a four-line loop: a floor edge, the pillar at one end, the top
            // edge and the pillar at the other end. The order follows the floor outline: the left
            // front part, the notch left side, the notch back, the notch right side and the right
            // front part.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0001.BaseLine, line0009.BaseLine, line0019.BaseLine, line0010.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0002.BaseLine, line0010.BaseLine, line0020.BaseLine, line0011.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0003.BaseLine, line0011.BaseLine, line0021.BaseLine, line0012.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0004.BaseLine, line0012.BaseLine, line0022.BaseLine, line0013.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0005.BaseLine, line0013.BaseLine, line0023.BaseLine, line0014.BaseLine });
            // The right wall rises only to H1, so its loop uses the H1 pillar at the back-right
            // corner and the H1 side edge rather than the full-height pillar.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0006.BaseLine, line0014.BaseLine, line0030.BaseLine, line0017.BaseLine });
            // The back wall is the only side face of full height H, bounded by the two full-height
            // back pillars and the back roof edge.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0007.BaseLine, line0015.BaseLine, line0024.BaseLine, line0016.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0008.BaseLine, line0018.BaseLine, line0029.BaseLine, line0009.BaseLine });
            // The sloping roof is one eight-line face: the five front top edges around the notch,
            // the right slope, the back edge and the left slope.
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { line0019.BaseLine, line0020.BaseLine, line0021.BaseLine, line0022.BaseLine, line0023.BaseLine, line0025.BaseLine, line0024.BaseLine, line0026.BaseLine });
            // The two triangular TopFace pieces fill the gap on each side between the H1 side wall
            // and the sloping roof. Each is bounded by a roof slope, a vertical gable segment and
            // an H1 side edge.
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { line0026.BaseLine, line0028.BaseLine, line0029.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { line0025.BaseLine, line0030.BaseLine, line0027.BaseLine });
            #endregion
        }
        #endregion
        #region 拆分算料
        /// <summary>
        /// Returns the seven dimensions under the same variable names used in the length formulas,
        /// so those formulas can be evaluated. Each float is turned to text with the current
        /// culture's ToString. The keys are distinct constants, so Add never meets a duplicate.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> ReadBuildHouseParmValue()
        {
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            dic.Add("H", TotalHeight.ToString());
            dic.Add("L", TotalWidth.ToString());
            dic.Add("W", TotalDepth.ToString());
            dic.Add("H1", FrontHeight.ToString());
            dic.Add("W1", OpeningDepth.ToString());
            dic.Add("L1", LeftOpeningWidth.ToString());
            dic.Add("L2", RightOpeningWidth.ToString());
            return dic;
        }
        /// <summary>
        /// Shows a single dimension for the chosen code. It clears the gauge-label layer and every
        /// label first, so only the new dimension stays on screen. The ifs are not chained, but the
        /// codes are distinct, so at most one block runs. An unknown code adds nothing and leaves
        /// the view vector at (0,0,1); any known code switches it to (0,-1,1).
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D vec01 = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();
            Plane plane;
            Point3D refPoint;
            LinearDim dim01;
            Point3D refPoint02;
            LinearDim dim02;
            Point3D refPoint03;
            LinearDim dim03;
            Point3D refPoint04;
            LinearDim dim04;
            Point3D refPoint05;
            LinearDim dim05;
            Point3D refPoint06;
            LinearDim dim06;
            Point3D refPoint07;
            LinearDim dim07;
            if (strGaugeCode.Equals("L"))
            {
                // The label anchor is the midpoint of the reference line. For a line from (0,0,0)
                // to (3000,0,0) the label sits at (1500,0,0), and the dimension line is placed 500
                // below it at (1500,-500,0).
                BuildHelper.GetFormulaBuildLine(this, 8, strGaugeCode, ref _totalWidthLine);
                refPoint = new Point3D((_totalWidthLine.StartBasePoint.BasePoint3D.X + _totalWidthLine.EndBasePoint.BasePoint3D.X) / 2, (_totalWidthLine.StartBasePoint.BasePoint3D.Y + _totalWidthLine.EndBasePoint.BasePoint3D.Y) / 2, (_totalWidthLine.StartBasePoint.BasePoint3D.Z + _totalWidthLine.EndBasePoint.BasePoint3D.Z) / 2);
                dim01 = new LinearDim(Plane.XY, _totalWidthLine.StartBasePoint.BasePoint3D, _totalWidthLine.EndBasePoint.BasePoint3D, new Point3D(refPoint.X, refPoint.Y - 500, refPoint.Z), 300);
                dim01.LineWeight = 5f;
                // The code text is added as a red leader label at the midpoint, while the
                // dimension itself goes into the entity list in red with 15 as its second
                // argument.
                page.ViewLayout.Labels.Add(new LeaderAndText(refPoint, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim01, 15, System.Drawing.Color.Red);
                vec01 = new Vector3D(0, -1, 1);
            } if (strGaugeCode.Equals("L1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref _leftOpeningLine);
                refPoint02 = new Point3D((_leftOpeningLine.StartBasePoint.BasePoint3D.X + _leftOpeningLine.EndBasePoint.BasePoint3D.X) / 2, (_leftOpeningLine.StartBasePoint.BasePoint3D.Y + _leftOpeningLine.EndBasePoint.BasePoint3D.Y) / 2, (_leftOpeningLine.StartBasePoint.BasePoint3D.Z + _leftOpeningLine.EndBasePoint.BasePoint3D.Z) / 2);
                dim02 = new LinearDim(Plane.XY, _leftOpeningLine.StartBasePoint.BasePoint3D, _leftOpeningLine.EndBasePoint.BasePoint3D, new Point3D(refPoint02.X, refPoint02.Y - 500, refPoint02.Z), 300);
                dim02.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(refPoint02, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim02, 15, System.Drawing.Color.Red);
                vec01 = new Vector3D(0, -1, 1);
            } if (strGaugeCode.Equals("L2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref _rightOpeningLine);
                refPoint03 = new Point3D((_rightOpeningLine.StartBasePoint.BasePoint3D.X + _rightOpeningLine.EndBasePoint.BasePoint3D.X) / 2, (_rightOpeningLine.StartBasePoint.BasePoint3D.Y + _rightOpeningLine.EndBasePoint.BasePoint3D.Y) / 2, (_rightOpeningLine.StartBasePoint.BasePoint3D.Z + _rightOpeningLine.EndBasePoint.BasePoint3D.Z) / 2);
                dim03 = new LinearDim(Plane.XY, _rightOpeningLine.StartBasePoint.BasePoint3D, _rightOpeningLine.EndBasePoint.BasePoint3D, new Point3D(refPoint03.X, refPoint03.Y - 500, refPoint03.Z), 300);
                dim03.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(refPoint03, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim03, 15, System.Drawing.Color.Red);
                vec01 = new Vector3D(0, -1, 1);
            } if (strGaugeCode.Equals("W"))
            {
                // Depth lines run along Y, so the XY plane is turned a quarter turn about Z to
                // measure along them, and the dimension line is pushed 500 along +X instead of -Y.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref _totalDepthLine);
                plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                refPoint04 = new Point3D((_totalDepthLine.StartBasePoint.BasePoint3D.X + _totalDepthLine.EndBasePoint.BasePoint3D.X) / 2, (_totalDepthLine.StartBasePoint.BasePoint3D.Y + _totalDepthLine.EndBasePoint.BasePoint3D.Y) / 2, (_totalDepthLine.StartBasePoint.BasePoint3D.Z + _totalDepthLine.EndBasePoint.BasePoint3D.Z) / 2);
                dim04 = new LinearDim(plane, _totalDepthLine.StartBasePoint.BasePoint3D, _totalDepthLine.EndBasePoint.BasePoint3D, new Point3D(refPoint04.X + 500, refPoint04.Y, refPoint04.Z), 300);
                dim04.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(refPoint04, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim04, 15, System.Drawing.Color.Red);
                vec01 = new Vector3D(0, -1, 1);
            } if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref _totalHeightLine);
                // Heights are measured in the ZX plane and offset 500 along -X from the pillar
                // midpoint.
                plane = Plane.ZX;
                refPoint05 = new Point3D((_totalHeightLine.StartBasePoint.BasePoint3D.X + _totalHeightLine.EndBasePoint.BasePoint3D.X) / 2, (_totalHeightLine.StartBasePoint.BasePoint3D.Y + _totalHeightLine.EndBasePoint.BasePoint3D.Y) / 2, (_totalHeightLine.StartBasePoint.BasePoint3D.Z + _totalHeightLine.EndBasePoint.BasePoint3D.Z) / 2);
                dim05 = new LinearDim(plane, _totalHeightLine.StartBasePoint.BasePoint3D, _totalHeightLine.EndBasePoint.BasePoint3D, new Point3D(refPoint05.X - 500, refPoint05.Y, refPoint05.Z), 300);
                dim05.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(refPoint05, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim05, 15, System.Drawing.Color.Red);
                vec01 = new Vector3D(0, -1, 1);
            } if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref _openingDepthLine);
                plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                refPoint06 = new Point3D((_openingDepthLine.StartBasePoint.BasePoint3D.X + _openingDepthLine.EndBasePoint.BasePoint3D.X) / 2, (_openingDepthLine.StartBasePoint.BasePoint3D.Y + _openingDepthLine.EndBasePoint.BasePoint3D.Y) / 2, (_openingDepthLine.StartBasePoint.BasePoint3D.Z + _openingDepthLine.EndBasePoint.BasePoint3D.Z) / 2);
                dim06 = new LinearDim(plane, _openingDepthLine.StartBasePoint.BasePoint3D, _openingDepthLine.EndBasePoint.BasePoint3D, new Point3D(refPoint06.X + 500, refPoint06.Y, refPoint06.Z), 300);
                dim06.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(refPoint06, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim06, 15, System.Drawing.Color.Red);
                vec01 = new Vector3D(0, -1, 1);
            } if (strGaugeCode.Equals("H1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 10, strGaugeCode, ref _frontHeightLine);
                // For H1 the ZX plane is also turned half a turn about Z, and the offset is only
                // 200 along -X.
                plane = Plane.ZX;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                refPoint07 = new Point3D((_frontHeightLine.StartBasePoint.BasePoint3D.X + _frontHeightLine.EndBasePoint.BasePoint3D.X) / 2, (_frontHeightLine.StartBasePoint.BasePoint3D.Y + _frontHeightLine.EndBasePoint.BasePoint3D.Y) / 2, (_frontHeightLine.StartBasePoint.BasePoint3D.Z + _frontHeightLine.EndBasePoint.BasePoint3D.Z) / 2);
                dim07 = new LinearDim(plane, _frontHeightLine.StartBasePoint.BasePoint3D, _frontHeightLine.EndBasePoint.BasePoint3D, new Point3D(refPoint07.X - 200, refPoint07.Y, refPoint07.Z), 300);
                dim07.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(refPoint07, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim07, 15, System.Drawing.Color.Red);
                vec01 = new Vector3D(0, -1, 1);
            }
            // Called once after the branches, so the camera direction is the one left in vec01 by
            // whichever block ran, or the default when none ran.
            page.ViewLayout.SetView(vec01, true, 10, false);
        }
        #endregion
        #region 产生算料公式
        /// <summary>
        /// Rebuilds the whole Gauges list from scratch in the fixed order L, W, W1, H, H1, L1, L2.
        /// Each entry pairs a blank-text LinearDim with a red label showing the code and the
        /// measured length. Calling it again never duplicates entries, because the list is cleared
        /// first.
        /// </summary>
        public override void CreateGauge()
        {
            string strDimValue;
            Plane plane;
            Point3D refPoint;
            LinearDim dim01;
            BuildGauge gauge01=null;
            string strCode01;
            Point3D refPoint02;
            LinearDim dim02;
            BuildGauge gauge02=null;
            string strCode02;
            Point3D refPoint03;
            LinearDim dim03;
            BuildGauge gauge03=null;
            string strCode03;
            Point3D refPoint04;
            LinearDim dim04;
            BuildGauge gauge04=null;
            string strCode04;
            Point3D refPoint05;
            LinearDim dim05;
            BuildGauge gauge05=null;
            string strCode05;
            Point3D refPoint06;
            LinearDim dim06;
            BuildGauge gauge06=null;
            string strCode06;
            Point3D refPoint07;
            LinearDim dim07;
            BuildGauge gauge07=null;
            string strCode07;

            Gauges.Clear();

            strCode01 = "L";
            BuildHelper.GetFormulaBuildLine(this, 7, strCode01, ref _totalWidthLine);
            // Width dimensions are anchored 300 below the line midpoint in Y. The dimension line
            // is drawn through that same point, so the label and the line coincide.
            refPoint = new Point3D((_totalWidthLine.StartBasePoint.BasePoint3D.X + _totalWidthLine.EndBasePoint.BasePoint3D.X) / 2, (_totalWidthLine.StartBasePoint.BasePoint3D.Y + _totalWidthLine.EndBasePoint.BasePoint3D.Y) / 2 - 300, (_totalWidthLine.StartBasePoint.BasePoint3D.Z + _totalWidthLine.EndBasePoint.BasePoint3D.Z) / 2);
            dim01 = new LinearDim(Plane.XY, _totalWidthLine.StartBasePoint.BasePoint3D, _totalWidthLine.EndBasePoint.BasePoint3D, new Point3D(refPoint.X, refPoint.Y, refPoint.Z), 300);
            dim01.LineWeight = 5f;
            // The dimension's own text is overridden with a single space, so the measured value
            // appears only once, in the separate label below.
            dim01.TextOverride = " ";
            // The label text comes from the geometry, not from the TotalWidth property. The "0.##"
            // format keeps at most two decimals and drops trailing zeros, so 3000 gives "L:3000"
            // and 1234.567 gives "L:1234.57".
            strDimValue = strCode01 + ":" + dim01.Distance.ToString("0.##");
            gauge01 = new BuildGauge();
            gauge01.Name = strCode01;
            gauge01.GaugeLabel = new LeaderAndText(refPoint, strDimValue, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge01.BaseEntity = dim01;
            // The three width gauges (L, L1, L2) share one view type value, the two depth gauges
            // another and the two height gauges a third.
            gauge01.ViewType = (viewType)11;
            Gauges.Add(gauge01);

            strCode04 = "W";
            BuildHelper.GetFormulaBuildLine(this, 8, strCode04, ref _totalDepthLine);
            plane = Plane.XY;
            // As in SelectedHouseGauge, depth is measured in the XY plane turned a quarter turn
            // about Z. Here the anchor moves 300 along +X.
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            refPoint04 = new Point3D((_totalDepthLine.StartBasePoint.BasePoint3D.X + _totalDepthLine.EndBasePoint.BasePoint3D.X) / 2 + 300, (_totalDepthLine.StartBasePoint.BasePoint3D.Y + _totalDepthLine.EndBasePoint.BasePoint3D.Y) / 2, (_totalDepthLine.StartBasePoint.BasePoint3D.Z + _totalDepthLine.EndBasePoint.BasePoint3D.Z) / 2);
            dim04 = new LinearDim(plane, _totalDepthLine.StartBasePoint.BasePoint3D, _totalDepthLine.EndBasePoint.BasePoint3D, new Point3D(refPoint04.X, refPoint04.Y, refPoint04.Z), 300);
            dim04.LineWeight = 5f;
            dim04.TextOverride = " "; 
            strDimValue = strCode04 + ":" + dim04.Distance.ToString("0.##");
            gauge04 = new BuildGauge();
            gauge04.Name = strCode04;
            gauge04.GaugeLabel = new LeaderAndText(refPoint04, strDimValue, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge04.BaseEntity = dim04;
            gauge04.ViewType = (viewType)15;
            Gauges.Add(gauge04);

            strCode06 = "W1";
            BuildHelper.GetFormulaBuildLine(this, 2, strCode06, ref _openingDepthLine);
            plane = Plane.XY;
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            refPoint06 = new Point3D((_openingDepthLine.StartBasePoint.BasePoint3D.X + _openingDepthLine.EndBasePoint.BasePoint3D.X) / 2 + 300, (_openingDepthLine.StartBasePoint.BasePoint3D.Y + _openingDepthLine.EndBasePoint.BasePoint3D.Y) / 2, (_openingDepthLine.StartBasePoint.BasePoint3D.Z + _openingDepthLine.EndBasePoint.BasePoint3D.Z) / 2);
            dim06 = new LinearDim(plane, _openingDepthLine.StartBasePoint.BasePoint3D, _openingDepthLine.EndBasePoint.BasePoint3D, new Point3D(refPoint06.X, refPoint06.Y, refPoint06.Z), 300);
            dim06.LineWeight = 5f;
            dim06.TextOverride = " ";
            strDimValue = strCode06 + ":" + dim06.Distance.ToString("0.##");
            gauge06 = new BuildGauge();
            gauge06.Name = strCode06;
            gauge06.GaugeLabel = new LeaderAndText(refPoint06, strDimValue, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge06.BaseEntity = dim06;
            gauge06.ViewType = (viewType)15;
            Gauges.Add(gauge06);

            strCode05 = "H";
            BuildHelper.GetFormulaBuildLine(this, 16, strCode05, ref _totalHeightLine);
            // Height gauges use the untouched ZX plane and move the anchor 300 along +X, for both
            // H and H1.
            plane = Plane.ZX;
            refPoint05 = new Point3D((_totalHeightLine.StartBasePoint.BasePoint3D.X + _totalHeightLine.EndBasePoint.BasePoint3D.X) / 2 + 300, (_totalHeightLine.StartBasePoint.BasePoint3D.Y + _totalHeightLine.EndBasePoint.BasePoint3D.Y) / 2, (_totalHeightLine.StartBasePoint.BasePoint3D.Z + _totalHeightLine.EndBasePoint.BasePoint3D.Z) / 2);
            dim05 = new LinearDim(plane, _totalHeightLine.StartBasePoint.BasePoint3D, _totalHeightLine.EndBasePoint.BasePoint3D, new Point3D(refPoint05.X, refPoint05.Y, refPoint05.Z), 300);
            dim05.LineWeight = 5f;
            dim05.TextOverride = " ";
            strDimValue = strCode05 + ":" + dim05.Distance.ToString("0.##"); 
            gauge05 = new BuildGauge();
            gauge05.Name = strCode05;
            gauge05.GaugeLabel = new LeaderAndText(refPoint05, strDimValue, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge05.BaseEntity = dim05;
            gauge05.ViewType = (viewType)19;
            Gauges.Add(gauge05);

            strCode07 = "H1";
            BuildHelper.GetFormulaBuildLine(this, 9, strCode07, ref _frontHeightLine);
            plane = Plane.ZX;
            refPoint07 = new Point3D((_frontHeightLine.StartBasePoint.BasePoint3D.X + _frontHeightLine.EndBasePoint.BasePoint3D.X) / 2 + 300, (_frontHeightLine.StartBasePoint.BasePoint3D.Y + _frontHeightLine.EndBasePoint.BasePoint3D.Y) / 2, (_frontHeightLine.StartBasePoint.BasePoint3D.Z + _frontHeightLine.EndBasePoint.BasePoint3D.Z) / 2);
            dim07 = new LinearDim(plane, _frontHeightLine.StartBasePoint.BasePoint3D, _frontHeightLine.EndBasePoint.BasePoint3D, new Point3D(refPoint07.X, refPoint07.Y, refPoint07.Z), 300);
            dim07.LineWeight = 5f;
            dim07.TextOverride = " ";
            strDimValue = strCode07 + ":" + dim07.Distance.ToString("0.##");
            gauge07 = new BuildGauge();
            gauge07.Name = strCode07;
            gauge07.GaugeLabel = new LeaderAndText(refPoint07, strDimValue, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge07.BaseEntity = dim07;
            gauge07.ViewType = (viewType)19;
            Gauges.Add(gauge07);

            // The two front-part widths use the same layout as L: the XY plane with the anchor 300
            // below the line midpoint.
            strCode02 = "L1";
            BuildHelper.GetFormulaBuildLine(this, 1, strCode02, ref _leftOpeningLine);
            refPoint02 = new Point3D((_leftOpeningLine.StartBasePoint.BasePoint3D.X + _leftOpeningLine.EndBasePoint.BasePoint3D.X) / 2, (_leftOpeningLine.StartBasePoint.BasePoint3D.Y + _leftOpeningLine.EndBasePoint.BasePoint3D.Y) / 2 - 300, (_leftOpeningLine.StartBasePoint.BasePoint3D.Z + _leftOpeningLine.EndBasePoint.BasePoint3D.Z) / 2);
            dim02 = new LinearDim(Plane.XY, _leftOpeningLine.StartBasePoint.BasePoint3D, _leftOpeningLine.EndBasePoint.BasePoint3D, new Point3D(refPoint02.X, refPoint02.Y, refPoint02.Z), 300);
            dim02.LineWeight = 5f;
            dim02.TextOverride = " ";
            strDimValue = strCode02 + ":" + dim02.Distance.ToString("0.##");
            gauge02 = new BuildGauge();
            gauge02.Name = strCode02;
            gauge02.GaugeLabel = new LeaderAndText(refPoint02, strDimValue, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge02.BaseEntity = dim02;
            gauge02.ViewType = (viewType)11;
            Gauges.Add(gauge02);

            strCode03 = "L2";
            BuildHelper.GetFormulaBuildLine(this, 5, strCode03, ref _rightOpeningLine);
            refPoint03 = new Point3D((_rightOpeningLine.StartBasePoint.BasePoint3D.X + _rightOpeningLine.EndBasePoint.BasePoint3D.X) / 2, (_rightOpeningLine.StartBasePoint.BasePoint3D.Y + _rightOpeningLine.EndBasePoint.BasePoint3D.Y) / 2 - 300, (_rightOpeningLine.StartBasePoint.BasePoint3D.Z + _rightOpeningLine.EndBasePoint.BasePoint3D.Z) / 2);
            dim03 = new LinearDim(Plane.XY, _rightOpeningLine.StartBasePoint.BasePoint3D, _rightOpeningLine.EndBasePoint.BasePoint3D, new Point3D(refPoint03.X, refPoint03.Y, refPoint03.Z), 300);
            dim03.LineWeight = 5f;
            dim03.TextOverride = " ";
            strDimValue = strCode03 + ":" + dim03.Distance.ToString("0.##"); 
            gauge03 = new BuildGauge();
            gauge03.Name = strCode03;
            gauge03.GaugeLabel = new LeaderAndText(refPoint03, strDimValue, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge03.BaseEntity = dim03;
            gauge03.ViewType = (viewType)11;
            Gauges.Add(gauge03);
        }
        #endregion
    
        #region 得到生产时的图形方向
        /// <summary>
        /// Starts from the base class's direction and replaces it with (0,-1,1) when the face name
        /// contains any of four markers. The test is a substring match, so any name that includes
        /// one of the markers, such as a longer numbered one, also takes the override. Every other
        /// face keeps the base vector.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D vector = base.GetViewVector(face);
            if (face.Name.Contains("面02"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面01"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            return vector;
        }
        #endregion
        #region 保存文件
        /// <summary>
        /// Writes the base data first, then the seven dimensions under the same keys that
        /// ReadBuildHouseParmValue and the formulas use.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("W", TotalDepth);
            writer.WriteFloat("L", TotalWidth);
            writer.WriteFloat("H1", FrontHeight);
            writer.WriteFloat("L1",LeftOpeningWidth) ;
            writer.WriteFloat("L2", RightOpeningWidth);
            writer.WriteFloat("W1", OpeningDepth);
        }
        #endregion
        #region 读取文件
        /// <summary>
        /// Reads the base data first, matching Serialize, then reads each dimension by one of the
        /// keys Serialize wrote. The values go through the property setters, which store them
        /// without any check or rebuild of the model.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            TotalDepth = reader.ReadFloat("W");
            TotalWidth = reader.ReadFloat("L");
            FrontHeight = reader.ReadFloat("H1");
            OpeningDepth = reader.ReadFloat("W1");
            LeftOpeningWidth = reader.ReadFloat("L1");
            RightOpeningWidth = reader.ReadFloat("L2");
        }
        #endregion


    }
}
