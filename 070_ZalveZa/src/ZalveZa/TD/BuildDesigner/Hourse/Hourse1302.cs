/*
 * Builds one parametric storehouse module and draws its dimension gauges. InitHourse inserts an
 * L-shaped floor outline, six vertical posts, a matching top ring, three ridge points with ridge
 * and tip lines, and then the side and roof surfaces into the page. Lengths and positions are set
 * from formula strings that use the letters L, W, H, H1, W1, L1 and L2. InitHourse also keeps the
 * lines and ridge points that are measured in private fields. SelectedHouseGauge draws one chosen
 * gauge and turns the view, and CreateGauge rebuilds the full Gauges list; both refresh those
 * fields through BuildHelper before reading them. ReadBuildHouseParmValue, Serialize and
 * Deserialize expose and store the seven dimensions under the same letters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;
using System.ComponentModel;
using System.Drawing;
using Point = devDept.Eyeshot.Entities.Point;


namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// 库房模块1302相关结构设计代码
    /// </summary>
    public class Hourse1302 : BuildHourse
    {
        /// <summary>
        /// Parameterless constructor; all seven dimensions stay at the float default of 0 until
        /// they are set or Deserialize reads them.
        /// </summary>
        public Hourse1302()
        {
        }

        /// <summary>
        /// Only passes the page to BuildHourse; InitHourse and the gauge methods still get their
        /// page through FindPage.
        /// </summary>
        public Hourse1302(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// The letter L also appears in the formula strings in InitHourse and as the key in
        /// ReadBuildHouseParmValue, Serialize and Deserialize, so renaming it means changing all of
        /// these places.
        /// </summary>
        private float _L;
        /// <summary>
        /// 宽度
        /// </summary>
        [Browsable(true), DisplayName("1:总宽度L")]
        public float L
        {
            get { return _L; }
            // Plain store with no range check and no geometry refresh: zero or negative values
            // pass through unchanged. Every dimension setter below works the same way.
            set { _L = value; }
        }

        /// <summary>
        /// W is the length formula of floor edge BuildLine2 and part of "W-W1" on BuildLine4. It is
        /// also part of "W-L2" for the Y position of ridge point 15.
        /// </summary>
        private float _W;
        /// <summary>
        /// 深度
        /// </summary>
        [Browsable(true), DisplayName("2:深度W")]
        public float W
        {
            get { return _W; }
            set { _W = value; }
        }
        /// <summary>
        /// Among the formulas here, H appears only in the ridge Z formula "H-H1". The "H" gauge
        /// measures from ridge point 13 down to Z = 0.
        /// </summary>
        private float _H;
        /// <summary>
        /// 高度
        /// </summary>
        [Browsable(true), DisplayName("3:总高H")]
        public float H
        {
            get { return _H; }
            set { _H = value; }
        }
        /// <summary>
        /// H1 is the length formula of all six posts, BuildLine7 to BuildLine12, and is subtracted
        /// in every ridge point's Z formula.
        /// </summary>
        private float _H1;
        /// <summary>
        /// 房体高度H1
        /// </summary>
        [Browsable(true), DisplayName("4:房体高度H1")]
        public float H1
        {
            get { return _H1; }
            set { _H1 = value; }
        }

        /// <summary>
        /// W1 appears in the edge formulas "W1", "W-W1" and "L-W1" and in the ridge formulas "W1/2"
        /// and "L-W1/2". A change here moves both the wall edges and the ridge.
        /// </summary>
        private float _W1;
        /// <summary>
        /// 深度(侧面)
        /// </summary>
        [Browsable(true), DisplayName("5:侧面深度W1")]
        public float W1
        {
            get { return _W1; }
            set { _W1 = value; }
        }
        /// <summary>
        /// L1 is the X formula of ridge point 13. The "L1" gauge measures from the midpoint of top
        /// edge BuildLine18 to that point.
        /// </summary>
        private float _L1;
        /// <summary>
        /// 深度(侧面)
        /// </summary>
        [Browsable(true), DisplayName("6:侧面深度L1")]
        public float L1
        {
            get { return _L1; }
            set { _L1 = value; }
        }

        /// <summary>
        /// L2 appears only as "W-L2", the Y formula of ridge point 15. The "L2" gauge measures from
        /// the midpoint of top edge BuildLine15 to that point.
        /// </summary>
        private float _L2;
        /// <summary>
        /// 深度(侧面)
        /// </summary>
        [Browsable(true), DisplayName("7:侧面深度L2")]
        public float L2
        {
            get { return _L2; }
            set { _L2 = value; }
        }
        #region Hourse1302

        /// <summary>
        /// InitHourse fills these caches, and the gauge methods pass each one by ref to BuildHelper
        /// before reading it. Their numbers do not follow the BuildLine numbers. This one holds
        /// BuildLine3, the floor edge with formula "W1".
        /// </summary>
        private BuildLine mBuildLineBase1;
        /// <summary>
        /// Holds BuildLine1, the floor edge with formula "L", which the "L" gauge measures.
        /// </summary>
        private BuildLine mBuildLineBase2;
        /// <summary>
        /// Holds BuildLine2, the floor edge with formula "W".
        /// </summary>
        private BuildLine mBuildLineBase3;
        /// <summary>
        /// Holds BuildLine7, the post standing on Point1 at the origin, which the "H1" gauge
        /// measures.
        /// </summary>
        private BuildLine mBuildLineBase4;
        /// <summary>
        /// Holds ridge point 13, whose X formula is "L1". Both the "H" and "L1" gauges read its
        /// BasePoint3D.
        /// </summary>
        private BuildPoint mBuildPointBase5;
        /// <summary>
        /// Holds ridge point 15, whose Y formula is "W-L2". The "L2" gauge reads it.
        /// </summary>
        private BuildPoint mBuildPointBase6;
        /// <summary>
        /// Holds BuildLine18, the top edge from Point12 to Point7 that closes the ring. Its
        /// midpoint anchors the "L1" dimension.
        /// </summary>
        private BuildLine mBuildLineBase5;
        /// <summary>
        /// Holds BuildLine15, the short top edge from Point9 to Point10. Its midpoint anchors the
        /// "L2" dimension.
        /// </summary>
        private BuildLine mBuildLineBase6;
        #endregion
        /// <summary>
        /// 模块编号
        /// </summary>
        public override int HourseUnitID
        {
            // The same constant for every instance; the property has no setter.
            get
            {
                return 1320;
            }
        }
        /// <summary>
        /// 初始化仓房数据
        /// </summary>
        public override void InitHourse()
        {
            #region 房体结构
            // The build order matters. Floor points and edges come first, then the posts from each
            // floor point to a top point, then the top ring, ridge points, ridge lines and tip
            // lines. The surfaces come last because they need the BaseLine of lines made earlier.
            // The cast throws InvalidCastException if FindPage returns something other than a
            // BuildPage.
            BuildPage BuildPage1 = (BuildPage)FindPage();
            // The starting coordinates trace an L-shaped outline, counterclockwise when seen from
            // +Z: from the origin 300 along X, 200 up Y, back to X = 220, down to Y = 80, across
            // to X = 0 and back to the origin.
            Point3D Point3D1 = new Point3D(0, 0, 0);
            Point3D Point3D2 = new Point3D(300, 0, 0);
            Point3D Point3D3 = new Point3D(300, 200, 0);
            Point3D Point3D4 = new Point3D(220, 200, 0);
            Point3D Point3D5 = new Point3D(220, 80, 0);
            Point3D Point3D6 = new Point3D(0, 80, 0);
            // Each InsertPoint result is cast to the Eyeshot Point entity. Its EntityData carries
            // the build object, as the ridge points below rely on.
            Point Point1 = (Point)BuildPage1.InsertPoint(this, Point3D1, enPointMode.FloorPoint);
            Point Point2 = (Point)BuildPage1.InsertPoint(this, Point3D2, enPointMode.FloorPoint);
            Point Point3 = (Point)BuildPage1.InsertPoint(this, Point3D3, enPointMode.FloorPoint);
            Point Point4 = (Point)BuildPage1.InsertPoint(this, Point3D4, enPointMode.FloorPoint);
            Point Point5 = (Point)BuildPage1.InsertPoint(this, Point3D5, enPointMode.FloorPoint);
            Point Point6 = (Point)BuildPage1.InsertPoint(this, Point3D6, enPointMode.FloorPoint);
            new BuildPoint(Point1);
            new BuildPoint(Point2);
            new BuildPoint(Point3);
            new BuildPoint(Point4);
            new BuildPoint(Point5);
            new BuildPoint(Point6);

            // Each edge's EntityData is taken with an as-cast, so a non-BuildLine gives null and
            // the next assignment throws. With L = 300, W = 200 and W1 = 80, the formulas give the
            // starting edges: "L" = 300, "W" = 200, "W1" = 80 for X 300→220, "W-W1" = 120 for Y
            // 200→80, and "L-W1" = 220 for X 220→0.
            BuildLine BuildLine1 = ((Line)BuildPage1.InsertLine(this, Point1, Point2, enLineMode.FloorBase)).EntityData as BuildLine;
            BuildLine1.InputLengthFormula = "L";
            BuildLine BuildLine2 = ((Line)BuildPage1.InsertLine(this, Point2, Point3, enLineMode.FloorBase)).EntityData as BuildLine;
            BuildLine2.InputLengthFormula = "W";
            BuildLine BuildLine3 = ((Line)BuildPage1.InsertLine(this, Point3, Point4, enLineMode.FloorBase)).EntityData as BuildLine;
            BuildLine3.InputLengthFormula = "W1";
            BuildLine BuildLine4 = ((Line)BuildPage1.InsertLine(this, Point4, Point5, enLineMode.FloorBase)).EntityData as BuildLine;
            BuildLine4.InputLengthFormula = "W-W1";
            BuildLine BuildLine5 = ((Line)BuildPage1.InsertLine(this, Point5, Point6, enLineMode.FloorBase)).EntityData as BuildLine;
            BuildLine5.InputLengthFormula = "L-W1";
            BuildLine BuildLine6 = ((Line)BuildPage1.InsertLine(this, Point6, Point1, enLineMode.FloorBase)).EntityData as BuildLine;
            // The closing edge gets a fixed InputLengthValue instead of a formula and is flagged
            // CloseLine, as BuildLine18 is on the top ring.
            BuildLine6.InputLengthValue = 100;
            BuildLine6.BuildLineType = enBuildLineType.CloseLine;

            // Every start angle is 90 except BuildLine5's. BuildLine5 starts at Point5 (220,80,0),
            // the only inward corner of the L outline, and gets 270.
            BuildLine1.InputStartAngleFormula = "90";
            BuildLine2.InputStartAngleFormula = "90";
            BuildLine3.InputStartAngleFormula = "90";
            BuildLine4.InputStartAngleFormula = "90";
            BuildLine5.InputStartAngleFormula = "270";
            BuildLine6.InputStartAngleFormula = "90";

            // One call gives all six floor edges the same face-side pair and the same four
            // numbers. The post, top-ring, ridge and tip groups below each get their own values.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide,
                0, 0, 0, 0, new BuildLine[] { BuildLine1, BuildLine2, BuildLine3, BuildLine4, BuildLine5, BuildLine6 });
            // Keep the L, W and W1 edges for the gauge methods.
            mBuildLineBase2 = BuildLine1;
            mBuildLineBase3 = BuildLine2;
            mBuildLineBase1 = BuildLine3;

            // The top points sit straight above the six floor points at height 200. Each post
            // below joins floor point N to top point N+6.
            Point3D Point3D7 = new Point3D(0, 0, 200);
            Point3D Point3D8 = new Point3D(300, 0, 200);
            Point3D Point3D9 = new Point3D(300, 200, 200);
            Point3D Point3D10 = new Point3D(220, 200, 200);
            Point3D Point3D11 = new Point3D(220, 80, 200);
            Point3D Point3D12 = new Point3D(0, 80, 200);
            Point Point7 = (Point)BuildPage1.InsertPoint(this, Point3D7, enPointMode.MainSidePoint);
            Point Point8 = (Point)BuildPage1.InsertPoint(this, Point3D8, enPointMode.MainSidePoint);
            Point Point9 = (Point)BuildPage1.InsertPoint(this, Point3D9, enPointMode.MainSidePoint);
            Point Point10 = (Point)BuildPage1.InsertPoint(this, Point3D10, enPointMode.MainSidePoint);
            Point Point11 = (Point)BuildPage1.InsertPoint(this, Point3D11, enPointMode.MainSidePoint);
            Point Point12 = (Point)BuildPage1.InsertPoint(this, Point3D12, enPointMode.MainSidePoint);

            // All six posts use PillarLine mode and the same length formula "H1".
            BuildLine BuildLine7 = ((Line)BuildPage1.InsertLine(this, Point1, Point7, enLineMode.PillarLine)).EntityData as BuildLine;
            BuildLine7.InputLengthFormula = "H1";
            BuildLine BuildLine8 = ((Line)BuildPage1.InsertLine(this, Point2, Point8, enLineMode.PillarLine)).EntityData as BuildLine;
            BuildLine8.InputLengthFormula = "H1";
            BuildLine BuildLine9 = ((Line)BuildPage1.InsertLine(this, Point3, Point9, enLineMode.PillarLine)).EntityData as BuildLine;
            BuildLine9.InputLengthFormula = "H1";
            BuildLine BuildLine10 = ((Line)BuildPage1.InsertLine(this, Point4, Point10, enLineMode.PillarLine)).EntityData as BuildLine;
            BuildLine10.InputLengthFormula = "H1";
            BuildLine BuildLine11 = ((Line)BuildPage1.InsertLine(this, Point5, Point11, enLineMode.PillarLine)).EntityData as BuildLine;
            BuildLine11.InputLengthFormula = "H1";
            BuildLine BuildLine12 = ((Line)BuildPage1.InsertLine(this, Point6, Point12, enLineMode.PillarLine)).EntityData as BuildLine;
            BuildLine12.InputLengthFormula = "H1";

            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide,
                125, 0, 0, 125, new BuildLine[] { BuildLine7, BuildLine8, BuildLine9, BuildLine10, BuildLine11, BuildLine12 });
            // BuildLine7, the post on the origin, is kept for the "H1" gauge.
            mBuildLineBase4 = BuildLine7;

            // The top ring follows the floor order from Point7 to Point12 and back to Point7, so
            // each of BuildLine13 to BuildLine18 lies above BuildLine1 to BuildLine6, one for one.
            BuildLine BuildLine13 = ((Line)BuildPage1.InsertLine(this, Point7, Point8, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine BuildLine14 = ((Line)BuildPage1.InsertLine(this, Point8, Point9, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine BuildLine15 = ((Line)BuildPage1.InsertLine(this, Point9, Point10, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine BuildLine16 = ((Line)BuildPage1.InsertLine(this, Point10, Point11, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine BuildLine17 = ((Line)BuildPage1.InsertLine(this, Point11, Point12, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine BuildLine18 = ((Line)BuildPage1.InsertLine(this, Point12, Point7, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine18.BuildLineType = enBuildLineType.CloseLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide,
                80, 0, 0, 80, new BuildLine[] { BuildLine13, BuildLine14, BuildLine15, BuildLine16, BuildLine17, BuildLine18 });
            // BuildLine18 runs over the X = 0 side and BuildLine15 over the short edge at Y = 200.
            // The L1 and L2 dimensions start at their midpoints.
            mBuildLineBase5 = BuildLine18;
            mBuildLineBase6 = BuildLine15;
            #endregion

            #region 房顶结构
            // The ridge points start at Z = 200, the top ring's height; the location formulas set
            // below are what the parameters act on.
            Point3D Point3D13 = new Point3D(50, 50, 200);
            Point3D Point3D14 = new Point3D(250, 50, 200);
            Point3D Point3D15 = new Point3D(250, 150, 200);
            Point Point13 = (Point)BuildPage1.InsertPoint(this, Point3D13, enPointMode.RidgePoint);
            Point Point14 = (Point)BuildPage1.InsertPoint(this, Point3D14, enPointMode.RidgePoint);
            Point Point15 = (Point)BuildPage1.InsertPoint(this, Point3D15, enPointMode.RidgePoint);

            // As-cast to BuildPointRidge; if the inserted point carries anything else, this gives
            // null and the next line throws.
            BuildPointRidge mBuildPointB1 = Point13.EntityData as BuildPointRidge;
            // Point 13 takes X from L1 and Y at half of W1. All three ridge points share the Z
            // formula "H-H1", so they end at the same height.
            mBuildPointB1.PointXLocationFormula = "L1";
            mBuildPointB1.PointYLocationFormula = "W1/2";
            mBuildPointB1.PointZLocationFormula = "H-H1";

            BuildPointRidge mBuildPointB2 = Point14.EntityData as BuildPointRidge;
            // Points 14 and 15 share the X formula "L-W1/2", so ridge 14→15 runs along Y. Point 14
            // shares the Y formula "W1/2" with point 13, so ridge 13→14 runs along X.
            mBuildPointB2.PointXLocationFormula = "L-W1/2";
            mBuildPointB2.PointYLocationFormula = "W1/2";
            mBuildPointB2.PointZLocationFormula = "H-H1";

            BuildPointRidge mBuildPointB3 = Point15.EntityData as BuildPointRidge;
            mBuildPointB3.PointXLocationFormula = "L-W1/2";
            // L2 is subtracted from W, so a larger L2 moves point 15 toward smaller Y, away from
            // Point9 and Point10.
            mBuildPointB3.PointYLocationFormula = "W-L2";
            mBuildPointB3.PointZLocationFormula = "H-H1";

            // Two segments make an L-shaped ridge, 13→14 and then 14→15, following the floor
            // outline.
            Line Line1 = (Line)BuildPage1.InsertLine(this, Point13, Point14, enLineMode.RidgeLine);
            Line Line2 = (Line)BuildPage1.InsertLine(this, Point14, Point15, enLineMode.RidgeLine);
            BuildLine BuildLine19 = Line1.EntityData as BuildLine;
            BuildLine BuildLine20 = Line2.EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide,
                40, 40, 0, 80, new BuildLine[] { BuildLine19, BuildLine20 });
            // Keep the two end ridge points for the H, L1 and L2 gauges.
            mBuildPointBase5 = mBuildPointB1;
            mBuildPointBase6 = mBuildPointB3;

            // Each ridge point gets two tip lines down to top corners: 13 to Point7 and Point12 at
            // the X = 0 end, 14 to outer corner Point8 and inner corner Point11, and 15 to Point9
            // and Point10 at the wing end.
            Line Line3 = (Line)BuildPage1.InsertLine(this, Point13, Point7, enLineMode.TipSideLine);
            Line Line4 = (Line)BuildPage1.InsertLine(this, Point13, Point12, enLineMode.TipSideLine);
            Line Line5 = (Line)BuildPage1.InsertLine(this, Point14, Point8, enLineMode.TipSideLine);
            Line Line6 = (Line)BuildPage1.InsertLine(this, Point14, Point11, enLineMode.TipSideLine);
            Line Line7 = (Line)BuildPage1.InsertLine(this, Point15, Point9, enLineMode.TipSideLine);
            Line Line8 = (Line)BuildPage1.InsertLine(this, Point15, Point10, enLineMode.TipSideLine);
            BuildLine BuildLine21 = Line3.EntityData as BuildLine;
            BuildLine BuildLine22 = Line4.EntityData as BuildLine;
            BuildLine BuildLine23 = Line5.EntityData as BuildLine;
            BuildLine BuildLine24 = Line6.EntityData as BuildLine;
            BuildLine BuildLine25 = Line7.EntityData as BuildLine;
            BuildLine BuildLine26 = Line8.EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide,
                30, 30, 0, 60, new BuildLine[] { BuildLine21, BuildLine22, BuildLine23, BuildLine24, BuildLine25, BuildLine26 });
            #endregion

            // One side face per floor edge. Each is bounded by the floor edge, the two posts at
            // its ends and the top edge above it, listed as floor, post, top, post.
            BuildPage1.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { BuildLine1.BaseLine, BuildLine7.BaseLine, BuildLine13.BaseLine, BuildLine8.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { BuildLine2.BaseLine, BuildLine8.BaseLine, BuildLine14.BaseLine, BuildLine9.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { BuildLine3.BaseLine, BuildLine9.BaseLine, BuildLine15.BaseLine, BuildLine10.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { BuildLine4.BaseLine, BuildLine10.BaseLine, BuildLine16.BaseLine, BuildLine11.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { BuildLine5.BaseLine, BuildLine11.BaseLine, BuildLine17.BaseLine, BuildLine12.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { BuildLine6.BaseLine, BuildLine12.BaseLine, BuildLine18.BaseLine, BuildLine7.BaseLine });
            // Roof faces: four quadrilaterals, each bounded by a ridge segment, two tip lines and
            // a top edge, and two end triangles, BuildLine18 with tips 21 and 22 and BuildLine15
            // with tips 26 and 25. Each top ring edge bounds exactly one roof face.
            BuildPage1.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { BuildLine19.BaseLine, BuildLine23.BaseLine, BuildLine13.BaseLine, BuildLine21.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { BuildLine20.BaseLine, BuildLine23.BaseLine, BuildLine14.BaseLine, BuildLine25.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { BuildLine20.BaseLine, BuildLine24.BaseLine, BuildLine16.BaseLine, BuildLine26.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { BuildLine19.BaseLine, BuildLine24.BaseLine, BuildLine17.BaseLine, BuildLine22.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { BuildLine18.BaseLine, BuildLine21.BaseLine, BuildLine22.BaseLine });
            BuildPage1.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { BuildLine15.BaseLine, BuildLine26.BaseLine, BuildLine25.BaseLine });
        }
        /// <summary>
        /// 获取可移动面的位置
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override List<Plane> GetCutPlanes(BuildItem item)
        {
            #region 按需求获取符合编辑要求的边框的可移动面位置
            // Tip-side lines get an empty list back. Every other item, including lines of other
            // modes and non-line items, gets null, so callers must handle both.
            if (item is BuildLine)
            {
                BuildLine mBuildLine = item as BuildLine;
                if (mBuildLine.LineMode == enLineMode.TipSideLine)
                {
                    List<Plane> mPlaneList = new List<Plane>();
                    BuildPoint StarPoint = mBuildLine.StartBasePoint;
                    List<BuildLine> StarLines = Page.GetAllBuildLine(enLineMode.MainSideLine);
                    return mPlaneList;
                }
            }
            return null;
            #endregion
        }
        /// <summary>
        /// 初始化量筹指引
        /// </summary>
        public override void InitHouseGauge()
        {
            // The base runs first. Then every build line of this module is collected into the list
            // through the ref parameter.
            base.InitHouseGauge();
            BuildPage BuildPage1 = (BuildPage)this.FindPage();
            List<BuildLine> mBuildLineList = new List<BuildLine>();
            BuildPage1.CollectionAllBuildLine(this, ref mBuildLineList);
            // Clears whatever sits on the HouseGaugeLabel layer before drawing.
            TDLayerIndex.RemoveWithLayerIndex(BuildPage1.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            #region 查找量侧识辅助线 生成量侧识标签
            // Only floor-base lines whose length formula is exactly "L" get a dimension;
            // InitHourse gives that formula to BuildLine1 alone. The != comparison is ordinal and
            // case-sensitive.
            foreach (BuildLine var in mBuildLineList)
            {
                if (var.LineMode != enLineMode.FloorBase)
                    continue;
                if (var.InputLengthFormula != "L")
                    continue;
                // The dimension line is placed at Y = -40 under the edge's X midpoint. With the
                // starting points (0,0,0) and (300,0,0) it sits at (150,-40,0), and the label at
                // the 3D midpoint is offset by (0,-100).
                Point3D mPoint3D2 = new Point3D((var.StartBasePoint.BasePoint3D.X + var.EndBasePoint.BasePoint3D.X) / 2, -40, 0);
                LinearDim LinearDim1 = new LinearDim(Plane.XY, var.StartBasePoint.BasePoint3D, var.EndBasePoint.BasePoint3D, mPoint3D2, 300);
                Point3D mPoint3D1 = new Point3D((var.StartBasePoint.BasePoint3D.X + var.EndBasePoint.BasePoint3D.X) / 2, (var.StartBasePoint.BasePoint3D.Y + var.EndBasePoint.BasePoint3D.Y) / 2, (var.StartBasePoint.BasePoint3D.Z + var.EndBasePoint.BasePoint3D.Z) / 2);
                BuildPage1.ViewLayout.Labels.Add(new LeaderAndText(mPoint3D1, "L", new Font("Tahoma", 20), Color.Black, new Vector2D(0, -100)));
                // Added in red with layer index 0.
                BuildPage1.ViewLayout.Entities.Add(LinearDim1, 0, Color.Red);
            }
            #endregion
        }

        /// <summary>
        /// 选中量侧识标签显示尺寸
        /// </summary>
        /// <param name="strGaugeCode"></param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // Clears the gauge layer and then every label in the view, not just this module's,
            // before drawing the one chosen gauge. An unrecognized code draws nothing, and the
            // view is still set to the starting (0,0,1) direction.
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D mVector3D1 = new Vector3D(0, 0, 1);
            BuildPage BuildPage1 = (BuildPage)this.FindPage();
            TDLayerIndex.RemoveWithLayerIndex(BuildPage1.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            BuildPage1.ViewLayout.Labels.Clear();

            #region 按需求选择量侧识辅助线的标签
            // Equals is ordinal and case-sensitive, so "l" matches no branch, and a null code
            // throws NullReferenceException here.
            if (strGaugeCode.Equals("L"))
            {
                // Index 1 matches BuildLine1. Through ref, BuildHelper can replace the cached
                // field before its endpoints are read.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref mBuildLineBase2);
                // With the starting points (0,0,0) and (300,0,0), the midpoint is (150,0,0), and
                // the dimension line is placed 500 lower in Y at (150,-500,0).
                Point3D CentralPoint1 = new Point3D((mBuildLineBase2.StartBasePoint.BasePoint3D.X + mBuildLineBase2.EndBasePoint.BasePoint3D.X) / 2, (mBuildLineBase2.StartBasePoint.BasePoint3D.Y + mBuildLineBase2.EndBasePoint.BasePoint3D.Y) / 2, (mBuildLineBase2.StartBasePoint.BasePoint3D.Z + mBuildLineBase2.EndBasePoint.BasePoint3D.Z) / 2);
                #region 输出量侧识辅助线
                LinearDim LinearDim1 = new LinearDim(Plane.XY, mBuildLineBase2.StartBasePoint.BasePoint3D, mBuildLineBase2.EndBasePoint.BasePoint3D,
                    new Point3D(CentralPoint1.X, CentralPoint1.Y - 500, CentralPoint1.Z), 300);
                LinearDim1.LineWeight = 5;
                BuildPage1.ViewLayout.Labels.Add(new LeaderAndText(CentralPoint1, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                BuildPage1.ViewLayout.Entities.Add(LinearDim1, 15, Color.Red);
                #endregion
                // The camera looks from the -Y side and above.
                mVector3D1 = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                // Index 2 matches BuildLine2, the W edge.
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref mBuildLineBase3);
                Plane plane1 = Plane.XY;
                // Turning XY by a quarter turn about Z puts the plane's X axis along Y, the
                // direction the W edge runs.
                plane1.Rotate(Math.PI * 0.5, Vector3D.AxisZ, Point3D.Origin);
                // With the starting points (300,0,0) and (300,200,0), the midpoint is (300,100,0),
                // and the dimension line is offset 500 in X to (800,100,0).
                Point3D CentralPoint2 = new Point3D((mBuildLineBase3.StartBasePoint.BasePoint3D.X + mBuildLineBase3.EndBasePoint.BasePoint3D.X) / 2, (mBuildLineBase3.StartBasePoint.BasePoint3D.Y + mBuildLineBase3.EndBasePoint.BasePoint3D.Y) / 2, (mBuildLineBase3.StartBasePoint.BasePoint3D.Z + mBuildLineBase3.EndBasePoint.BasePoint3D.Z) / 2);
                #region 输出量侧识辅助线
                LinearDim LinearDim2 = new LinearDim(plane1, mBuildLineBase3.StartBasePoint.BasePoint3D, mBuildLineBase3.EndBasePoint.BasePoint3D,
                    new Point3D(CentralPoint2.X + 500, CentralPoint2.Y, CentralPoint2.Z), 300);
                LinearDim2.LineWeight = 5;
                BuildPage1.ViewLayout.Labels.Add(new LeaderAndText(CentralPoint2, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                BuildPage1.ViewLayout.Entities.Add(LinearDim2, 15, Color.Red);
                #endregion
                mVector3D1 = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // Index 3 matches BuildLine3. The W1 edge runs along X, so the unrotated XY plane
                // is used and the dimension line passes through the edge midpoint with no offset.
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref mBuildLineBase1);
                Plane plane2 = Plane.XY;
                Point3D CentralPoint3 = new Point3D((mBuildLineBase1.StartBasePoint.BasePoint3D.X + mBuildLineBase1.EndBasePoint.BasePoint3D.X) / 2, (mBuildLineBase1.StartBasePoint.BasePoint3D.Y + mBuildLineBase1.EndBasePoint.BasePoint3D.Y) / 2, (mBuildLineBase1.StartBasePoint.BasePoint3D.Z + mBuildLineBase1.EndBasePoint.BasePoint3D.Z) / 2);
                #region 输出量侧识辅助线
                LinearDim LinearDim3 = new LinearDim(plane2, mBuildLineBase1.StartBasePoint.BasePoint3D, mBuildLineBase1.EndBasePoint.BasePoint3D,
                    new Point3D(CentralPoint3.X, CentralPoint3.Y, CentralPoint3.Z), 300);
                LinearDim3.LineWeight = 5;
                BuildPage1.ViewLayout.Labels.Add(new LeaderAndText(CentralPoint3, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                BuildPage1.ViewLayout.Entities.Add(LinearDim3, 15, Color.Red);
                #endregion
                mVector3D1 = new Vector3D(-1, 0, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // The height is read from ridge point 13, matching Point13 in InitHourse, not from
                // a line.
                BuildHelper.GetFormulaBuildPointRidge(this, 13, strGaugeCode, ref mBuildPointBase5);
                Plane plane3 = Plane.ZX;
                // The label sits 1000 toward -X at half the point's height. A point at (50,50,200)
                // gives (-950,50,100).
                Point3D CentralPoint4 = new Point3D(mBuildPointBase5.BasePoint3D.X - 1000, mBuildPointBase5.BasePoint3D.Y, mBuildPointBase5.BasePoint3D.Z / 2);
                #region 输出量侧识辅助线
                // The second end is the point's X with Y and Z both 0.
                LinearDim LinearDim4 = new LinearDim(plane3, mBuildPointBase5.BasePoint3D, new Point3D(mBuildPointBase5.BasePoint3D.X, 0, 0),
                    new Point3D(CentralPoint4.X, CentralPoint4.Y, CentralPoint4.Z), 300);
                LinearDim4.LineWeight = 5;
                BuildPage1.ViewLayout.Labels.Add(new LeaderAndText(CentralPoint4, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                BuildPage1.ViewLayout.Entities.Add(LinearDim4, 15, Color.Red);
                #endregion
                mVector3D1 = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                //房体高度H1
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref mBuildLineBase4);
                // Index 7 matches BuildLine7. The ZX plane is turned half a turn about Z before
                // use.
                Plane plane4 = Plane.ZX;
                plane4.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                // With a post from (0,0,0) to (0,0,200), the midpoint is (0,0,100) and the
                // dimension line is at (-200,0,100).
                Point3D CentralPoint5 = new Point3D((mBuildLineBase4.StartBasePoint.BasePoint3D.X + mBuildLineBase4.EndBasePoint.BasePoint3D.X) / 2, (mBuildLineBase4.StartBasePoint.BasePoint3D.Y + mBuildLineBase4.EndBasePoint.BasePoint3D.Y) / 2, (mBuildLineBase4.StartBasePoint.BasePoint3D.Z + mBuildLineBase4.EndBasePoint.BasePoint3D.Z) / 2);
                #region 输出量侧识辅助线
                LinearDim LinearDim5 = new LinearDim(plane4, mBuildLineBase4.StartBasePoint.BasePoint3D, mBuildLineBase4.EndBasePoint.BasePoint3D,
                    new Point3D(CentralPoint5.X - 200, CentralPoint5.Y, CentralPoint5.Z), 300);
                LinearDim5.LineWeight = 5;
                BuildPage1.ViewLayout.Labels.Add(new LeaderAndText(CentralPoint5, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                BuildPage1.ViewLayout.Entities.Add(LinearDim5, 15, Color.Red);
                #endregion
                mVector3D1 = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("L1"))
            {
                // L1 needs both ridge point 13 and top edge BuildLine18, looked up by their
                // numbers from InitHourse.
                BuildHelper.GetFormulaBuildPointRidge(this, 13, strGaugeCode, ref mBuildPointBase5);
                BuildHelper.GetFormulaBuildLine(this, 18, "", ref mBuildLineBase5);
                Plane plane5 = Plane.ZX;
                // The rotations apply in this order, half a turn about X and then a quarter turn
                // back about Y; swapping them gives a different plane.
                plane5.Rotate(Math.PI, Vector3D.AxisX, Point3D.Origin);
                plane5.Rotate(-Math.PI * 0.5, Vector3D.AxisY, Point3D.Origin);
                // The label's X is halfway between the ridge point and the start of BuildLine18
                // (Point12), at the ridge point's Y and Z.
                Point3D CentralPoint6 = new Point3D((mBuildPointBase5.BasePoint3D.X + mBuildLineBase5.StartBasePoint.BasePoint3D.X) / 2,
                    mBuildPointBase5.BasePoint3D.Y, mBuildPointBase5.BasePoint3D.Z);
                #region 输出量侧识辅助线
                // Measures from the midpoint of BuildLine18 to ridge point 13. With the starting
                // coordinates these are (0,40,200) and (50,50,200).
                LinearDim LinearDim6 = new LinearDim(plane5, new Point3D((mBuildLineBase5.StartBasePoint.BasePoint3D.X + mBuildLineBase5.EndBasePoint.BasePoint3D.X) / 2,
                    (mBuildLineBase5.StartBasePoint.BasePoint3D.Y + mBuildLineBase5.EndBasePoint.BasePoint3D.Y) / 2,
                    (mBuildLineBase5.StartBasePoint.BasePoint3D.Z + mBuildLineBase5.EndBasePoint.BasePoint3D.Z) / 2),
                    mBuildPointBase5.BasePoint3D, new Point3D(CentralPoint6.X, CentralPoint6.Y, CentralPoint6.Z + 200), 300);
                LinearDim6.LineWeight = 5;
                BuildPage1.ViewLayout.Labels.Add(new LeaderAndText(CentralPoint6, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                BuildPage1.ViewLayout.Entities.Add(LinearDim6, 15, Color.Red);
                #endregion
                mVector3D1 = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("L2"))
            {
                BuildHelper.GetFormulaBuildPointRidge(this, 15, strGaugeCode, ref mBuildPointBase6);
                // Ridge point 15 and top edge BuildLine15 both go by number 15.
                BuildHelper.GetFormulaBuildLine(this, 15, "", ref mBuildLineBase6);
                Plane plane6 = Plane.YZ;
                Point3D CentralPoint7 = new Point3D(mBuildPointBase6.BasePoint3D.X,
                    (mBuildPointBase6.BasePoint3D.Y + mBuildLineBase6.StartBasePoint.BasePoint3D.Y) / 2, mBuildPointBase6.BasePoint3D.Z);
                #region 输出量侧识辅助线
                // With the starting coordinates, BuildLine15 runs from (300,200,200) to
                // (220,200,200), so its midpoint (260,200,200) is measured to ridge point 15 at
                // (250,150,200) in the YZ plane.
                LinearDim LinearDim7 = new LinearDim(plane6, new Point3D((mBuildLineBase6.StartBasePoint.BasePoint3D.X + mBuildLineBase6.EndBasePoint.BasePoint3D.X) / 2,
                    (mBuildLineBase6.StartBasePoint.BasePoint3D.Y + mBuildLineBase6.EndBasePoint.BasePoint3D.Y) / 2,
                    (mBuildLineBase6.StartBasePoint.BasePoint3D.Z + mBuildLineBase6.EndBasePoint.BasePoint3D.Z) / 2),
                    mBuildPointBase6.BasePoint3D, new Point3D(CentralPoint7.X, CentralPoint7.Y, CentralPoint7.Z + 200), 300);
                LinearDim7.LineWeight = 5;
                BuildPage1.ViewLayout.Labels.Add(new LeaderAndText(CentralPoint7, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                BuildPage1.ViewLayout.Entities.Add(LinearDim7, 15, Color.Red);
                #endregion
                // The camera looks from +X.
                mVector3D1 = new Vector3D(1, 0, 0);
            }
            // Runs for every code, including ones that matched no branch.
            BuildPage1.ViewLayout.SetView(mVector3D1, true, 10, false);
            #endregion
        }

        /// <summary>
        /// 生成房屋量侧识文本
        /// </summary>
        public override void CreateGauge()
        {
            // Rebuilds the whole Gauges list in a fixed order: L, W, W1, H, H1, L1, L2. Each entry
            // holds the code as Name, a red label and the dimension entity.
            string mStrWidthCompare = String.Empty;
            string mStrLabel;
            Point3D LabelPosition;
            LinearDim LinearHX;
            BuildGauge mBuildGaugeStandard1;
            // Clearing first makes repeated calls replace the list instead of appending to it.
            Gauges.Clear();

            //L
            mStrWidthCompare = "L";
            // Same lookup as in SelectedHouseGauge, but the label is offset 300 instead of 500.
            BuildHelper.GetFormulaBuildLine(this, 1, mStrWidthCompare, ref mBuildLineBase2);
            LabelPosition = new Point3D((mBuildLineBase2.StartBasePoint.BasePoint3D.X + mBuildLineBase2.EndBasePoint.BasePoint3D.X) / 2,
                (mBuildLineBase2.StartBasePoint.BasePoint3D.Y + mBuildLineBase2.EndBasePoint.BasePoint3D.Y) / 2 - 300,
                (mBuildLineBase2.StartBasePoint.BasePoint3D.Z + mBuildLineBase2.EndBasePoint.BasePoint3D.Z) / 2);
            LinearHX = new LinearDim(Plane.XY, mBuildLineBase2.StartBasePoint.BasePoint3D, mBuildLineBase2.EndBasePoint.BasePoint3D,
                new Point3D(LabelPosition.X, LabelPosition.Y, LabelPosition.Z), 300);
            LinearHX.LineWeight = 5f;
            // A one-space override hides the dimension's own text, so the value shows only in the
            // label.
            LinearHX.TextOverride = " ";
            // The label is the code, a colon and the distance with up to two decimals, formatted
            // with the current culture. A distance of 300 gives "L:300" and 120.456 gives
            // "L:120.46".
            mStrLabel = mStrWidthCompare + ":" + LinearHX.Distance.ToString("0.##");
            mBuildGaugeStandard1 = new BuildGauge();
            mBuildGaugeStandard1.Name = mStrWidthCompare;
            mBuildGaugeStandard1.GaugeLabel = new LeaderAndText(LabelPosition, mStrLabel, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            mBuildGaugeStandard1.BaseEntity = LinearHX;
            // ViewType is cast from a plain integer: 11 for L, H, H1 and L1, 15 for W and L2, and
            // 19 for W1.
            mBuildGaugeStandard1.ViewType = (viewType)11;
            Gauges.Add(mBuildGaugeStandard1);

            //W
            mStrWidthCompare = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, mStrWidthCompare, ref mBuildLineBase3);
            Plane plane1 = Plane.XY;
            plane1.Rotate(Math.PI * 0.5, Vector3D.AxisZ, Point3D.Origin);
            // The W label sits 300 toward +X from the edge midpoint; the plane is turned exactly
            // as in SelectedHouseGauge.
            LabelPosition = new Point3D((mBuildLineBase3.StartBasePoint.BasePoint3D.X + mBuildLineBase3.EndBasePoint.BasePoint3D.X) / 2 + 300,
                (mBuildLineBase3.StartBasePoint.BasePoint3D.Y + mBuildLineBase3.EndBasePoint.BasePoint3D.Y) / 2,
                (mBuildLineBase3.StartBasePoint.BasePoint3D.Z + mBuildLineBase3.EndBasePoint.BasePoint3D.Z) / 2);
            LinearHX = new LinearDim(plane1, mBuildLineBase3.StartBasePoint.BasePoint3D, mBuildLineBase3.EndBasePoint.BasePoint3D,
                new Point3D(LabelPosition.X, LabelPosition.Y, LabelPosition.Z), 300);
            LinearHX.LineWeight = 5f;
            LinearHX.TextOverride = " ";
            mStrLabel = mStrWidthCompare + ":" + LinearHX.Distance.ToString("0.##");
            mBuildGaugeStandard1 = new BuildGauge();
            mBuildGaugeStandard1.Name = mStrWidthCompare;
            mBuildGaugeStandard1.GaugeLabel = new LeaderAndText(LabelPosition, mStrLabel, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            mBuildGaugeStandard1.BaseEntity = LinearHX;
            mBuildGaugeStandard1.ViewType = (viewType)15;
            Gauges.Add(mBuildGaugeStandard1);

            //W1侧面宽度
            mStrWidthCompare = "W1";
            BuildHelper.GetFormulaBuildLine(this, 3, mStrWidthCompare, ref mBuildLineBase1);
            Plane plane2 = Plane.XY;
            // The W1 label and the dimension line sit on the edge midpoint itself.
            LabelPosition = new Point3D((mBuildLineBase1.StartBasePoint.BasePoint3D.X + mBuildLineBase1.EndBasePoint.BasePoint3D.X) / 2,
                (mBuildLineBase1.StartBasePoint.BasePoint3D.Y + mBuildLineBase1.EndBasePoint.BasePoint3D.Y) / 2,
                (mBuildLineBase1.StartBasePoint.BasePoint3D.Z + mBuildLineBase1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearHX = new LinearDim(plane2, mBuildLineBase1.StartBasePoint.BasePoint3D, mBuildLineBase1.EndBasePoint.BasePoint3D,
                new Point3D(LabelPosition.X, LabelPosition.Y, LabelPosition.Z), 300);
            LinearHX.LineWeight = 5f;
            LinearHX.TextOverride = " ";
            mStrLabel = mStrWidthCompare + ":" + LinearHX.Distance.ToString("0.##");
            mBuildGaugeStandard1 = new BuildGauge();
            mBuildGaugeStandard1.Name = mStrWidthCompare;
            mBuildGaugeStandard1.GaugeLabel = new LeaderAndText(LabelPosition, mStrLabel, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            mBuildGaugeStandard1.BaseEntity = LinearHX;
            mBuildGaugeStandard1.ViewType = (viewType)19;
            Gauges.Add(mBuildGaugeStandard1);

            //H
            mStrWidthCompare = "H";
            BuildHelper.GetFormulaBuildPointRidge(this, 13, mStrWidthCompare, ref mBuildPointBase5);
            Plane plane3 = Plane.ZX;
            // The label is at a fixed X of -300, whatever the point's X. The dimension runs from
            // ridge point 13 down to the same X and Y at Z = 0, so a point at Z = 200 reads
            // "H:200".
            LabelPosition = new Point3D(-300, mBuildPointBase5.BasePoint3D.Y, mBuildPointBase5.BasePoint3D.Z / 2);
            LinearHX = new LinearDim(plane3, mBuildPointBase5.BasePoint3D, new Point3D(mBuildPointBase5.BasePoint3D.X, mBuildPointBase5.BasePoint3D.Y, 0),
                new Point3D(LabelPosition.X, LabelPosition.Y, LabelPosition.Z), 300);
            LinearHX.LineWeight = 5f;
            LinearHX.TextOverride = " ";
            mStrLabel = mStrWidthCompare + ":" + LinearHX.Distance.ToString("0.##");
            mBuildGaugeStandard1 = new BuildGauge();
            mBuildGaugeStandard1.Name = mStrWidthCompare;
            mBuildGaugeStandard1.GaugeLabel = new LeaderAndText(LabelPosition, mStrLabel, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            mBuildGaugeStandard1.BaseEntity = LinearHX;
            mBuildGaugeStandard1.ViewType = (viewType)11;
            Gauges.Add(mBuildGaugeStandard1);

            //H1房体高度
            mStrWidthCompare = "H1";
            BuildHelper.GetFormulaBuildLine(this, 7, mStrWidthCompare, ref mBuildLineBase4);
            Plane plane4 = Plane.ZX;
            plane4.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            // The H1 label sits 300 toward -X from the midpoint of post BuildLine7.
            LabelPosition = new Point3D((mBuildLineBase4.StartBasePoint.BasePoint3D.X + mBuildLineBase4.EndBasePoint.BasePoint3D.X) / 2 - 300,
                (mBuildLineBase4.StartBasePoint.BasePoint3D.Y + mBuildLineBase4.EndBasePoint.BasePoint3D.Y) / 2,
                (mBuildLineBase4.StartBasePoint.BasePoint3D.Z + mBuildLineBase4.EndBasePoint.BasePoint3D.Z) / 2);
            LinearHX = new LinearDim(plane4, mBuildLineBase4.StartBasePoint.BasePoint3D, mBuildLineBase4.EndBasePoint.BasePoint3D,
                new Point3D(LabelPosition.X, LabelPosition.Y, LabelPosition.Z), 300);
            LinearHX.LineWeight = 5f;
            LinearHX.TextOverride = " ";
            mStrLabel = mStrWidthCompare + ":" + LinearHX.Distance.ToString("0.##");
            mBuildGaugeStandard1 = new BuildGauge();
            mBuildGaugeStandard1.Name = mStrWidthCompare;
            mBuildGaugeStandard1.GaugeLabel = new LeaderAndText(LabelPosition, mStrLabel, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            mBuildGaugeStandard1.BaseEntity = LinearHX;
            mBuildGaugeStandard1.ViewType = (viewType)11;
            Gauges.Add(mBuildGaugeStandard1);

            //L1 侧面深
            mStrWidthCompare = "L1";
            // The L1 label's X is halfway between ridge point 13 and Point12, 300 above the ridge
            // point.
            BuildHelper.GetFormulaBuildPointRidge(this, 13, mStrWidthCompare, ref mBuildPointBase5);
            BuildHelper.GetFormulaBuildLine(this, 18, "", ref mBuildLineBase5);
            Plane plane5 = Plane.ZX;
            plane5.Rotate(Math.PI, Vector3D.AxisX, Point3D.Origin);
            plane5.Rotate(-Math.PI * 0.5, Vector3D.AxisY, Point3D.Origin);
            LabelPosition = new Point3D((mBuildPointBase5.BasePoint3D.X + mBuildLineBase5.StartBasePoint.BasePoint3D.X) / 2,
                mBuildPointBase5.BasePoint3D.Y, mBuildPointBase5.BasePoint3D.Z + 300);
            LinearHX = new LinearDim(plane5, new Point3D((mBuildLineBase5.StartBasePoint.BasePoint3D.X + mBuildLineBase5.EndBasePoint.BasePoint3D.X) / 2,
                (mBuildLineBase5.StartBasePoint.BasePoint3D.Y + mBuildLineBase5.EndBasePoint.BasePoint3D.Y) / 2,
                (mBuildLineBase5.StartBasePoint.BasePoint3D.Z + mBuildLineBase5.EndBasePoint.BasePoint3D.Z) / 2),
                mBuildPointBase5.BasePoint3D, new Point3D(LabelPosition.X, LabelPosition.Y, LabelPosition.Z), 300);
            LinearHX.LineWeight = 5f;
            LinearHX.TextOverride = " ";
            mStrLabel = mStrWidthCompare + ":" + LinearHX.Distance.ToString("0.##");
            mBuildGaugeStandard1 = new BuildGauge();
            mBuildGaugeStandard1.Name = mStrWidthCompare;
            mBuildGaugeStandard1.GaugeLabel = new LeaderAndText(LabelPosition, mStrLabel, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            mBuildGaugeStandard1.BaseEntity = LinearHX;
            mBuildGaugeStandard1.ViewType = (viewType)11;
            Gauges.Add(mBuildGaugeStandard1);

            //L2背部深
            mStrWidthCompare = "L2";
            // The L2 label's Y is halfway between ridge point 15 and the start of BuildLine15, 300
            // above the ridge point.
            BuildHelper.GetFormulaBuildPointRidge(this, 15, mStrWidthCompare, ref mBuildPointBase6);
            BuildHelper.GetFormulaBuildLine(this, 15, "", ref mBuildLineBase6);
            Plane plane6 = Plane.YZ;
            LabelPosition = new Point3D(mBuildPointBase6.BasePoint3D.X,
                (mBuildPointBase6.BasePoint3D.Y + mBuildLineBase6.StartBasePoint.BasePoint3D.Y) / 2, mBuildPointBase6.BasePoint3D.Z + 300);
            LinearHX = new LinearDim(plane6, new Point3D((mBuildLineBase6.StartBasePoint.BasePoint3D.X + mBuildLineBase6.EndBasePoint.BasePoint3D.X) / 2,
                (mBuildLineBase6.StartBasePoint.BasePoint3D.Y + mBuildLineBase6.EndBasePoint.BasePoint3D.Y) / 2,
                (mBuildLineBase6.StartBasePoint.BasePoint3D.Z + mBuildLineBase6.EndBasePoint.BasePoint3D.Z) / 2),
                mBuildPointBase6.BasePoint3D, new Point3D(LabelPosition.X, LabelPosition.Y, LabelPosition.Z), 300);
            LinearHX.LineWeight = 5f;
            LinearHX.TextOverride = " ";
            mStrLabel = mStrWidthCompare + ":" + LinearHX.Distance.ToString("0.##");
            mBuildGaugeStandard1 = new BuildGauge();
            mBuildGaugeStandard1.Name = mStrWidthCompare;
            mBuildGaugeStandard1.GaugeLabel = new LeaderAndText(LabelPosition, mStrLabel, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            mBuildGaugeStandard1.BaseEntity = LinearHX;
            mBuildGaugeStandard1.ViewType = (viewType)15;
            Gauges.Add(mBuildGaugeStandard1);
        }
        /// <summary>
        /// 获取模块参数
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // The keys are the same letters used in the formula strings in InitHourse. The values
            // are float.ToString results in the current culture.
            return new Dictionary<string, string>()
            {
                {"H",this.H.ToString()},
                {"L",this.L.ToString()},
                {"W",this.W.ToString()},
                {"H1",this.H1.ToString()},
                {"W1",this.W1.ToString()},
                {"L1",this.L1.ToString()},
                {"L2",this.L2.ToString()}
            };
        }

        /// <summary>
        /// 获取选择表面的查看向量
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base result is kept when no name matches. The checks run in order, so a name
            // containing two codes gets the first one's vector.
            Vector3D mVector3D1 = base.GetViewVector(face);
            // Faces 03 and 05 get the same vector, and so do faces 04 and 06.
            if (face.Name.Contains("面01"))
                mVector3D1 = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面02"))
                mVector3D1 = new Vector3D(1, 0, 1);
            else if (face.Name.Contains("面03"))
                mVector3D1 = new Vector3D(0, 1, 1);
            else if (face.Name.Contains("面04"))
                mVector3D1 = new Vector3D(-1, 0, 1);
            else if (face.Name.Contains("面05"))
                mVector3D1 = new Vector3D(0, 1, 1);
            else if (face.Name.Contains("面06"))
                mVector3D1 = new Vector3D(-1, 0, 1);
            return mVector3D1;
        }

        #region 序列化
        public override void Serialize(FRWriter writer)
        {
            // The base state is written before the seven dimensions.
            base.Serialize(writer);
            // Each key must match the key Deserialize reads for the same property.
            writer.WriteFloat("H", H);
            writer.WriteFloat("W", W);
            writer.WriteFloat("L", L);
            writer.WriteFloat("H1", H1);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("L1", L1);
            writer.WriteFloat("L2", L2);
        }

        public override void Deserialize(FRReader reader)
        {

            // The base is read first, as in Serialize, and the dimensions follow in the same order
            // they were written. Each one goes through its setter, which rebuilds nothing.
            base.Deserialize(reader);
            H = reader.ReadFloat("H");
            W = reader.ReadFloat("W");
            L = reader.ReadFloat("L");
            H1 = reader.ReadFloat("H1");
            W1 = reader.ReadFloat("W1");
            L1 = reader.ReadFloat("L1");
            L2 = reader.ReadFloat("L2");

        }
        #endregion
    }
}
