/*
 * Builds and measures one parametric house type on a BuildPage. InitHourse lays out eight floor
 * corners that trace a rectangle with a notch cut into its y = 0 edge. It raises pillars to eight
 * matching top corners, adds ridge points and roof edges, and registers the wall and roof
 * surfaces. Lengths and ridge positions are formula strings over L, L1, L2, W, W1, H, H1 and D3,
 * and ReadBuildHouseParmValue supplies their values. InitHourse also caches selected lines and
 * ridge points in fields that CreateGauge reads to place dimension gauges, while Serialize and
 * Deserialize persist the same eight dimensions.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using ZalveZa.TD.BuildDesigner.Utils;
using System.ComponentModel;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// The eight float fields below hold this house's only dimensions, and their short names (L, W,
    /// H, H1, W1, L1, L2, D3) serve as formula variables, dictionary keys and serialization keys
    /// alike.
    /// </summary>
    public class Hourse1615 : BuildHourse
    {
        /// <summary>
        /// Leaves every dimension at 0f until it is set through a property or restored by
        /// Deserialize.
        /// </summary>
        public Hourse1615()
        {
        }

        /// <summary>
        /// Hands the page to the base constructor and creates no geometry; points, lines and
        /// surfaces are inserted by InitHourse.
        /// </summary>
        public Hourse1615(BuildPage page)
            : base(page)
        {
        }

        #region Variables
        /// <summary>
        /// These are the view types CreateGauge tags each gauge with: LengthGaugeView only for L,
        /// FrontGaugeView for L1, L2, H, H1, D1 and D2, SideGaugeView for W and W1, and
        /// EndGaugeView only for D3.
        /// </summary>
        private const viewType LengthGaugeView = (viewType)19;
        private const viewType FrontGaugeView = (viewType)11;
        private const viewType SideGaugeView = (viewType)23;
        private const viewType EndGaugeView = (viewType)15;

        /// <summary>
        /// Total length L along X, which equals the back floor edge; the notch edge formula L-L1-L2
        /// and the right-wing ridge X formulas subtract from it.
        /// </summary>
        private float _l;
        /// <summary>
        /// Depth W, used as the length of the right floor edge and in the ridge Y formula
        /// W1+(W-W1)/2.
        /// </summary>
        private float _w;
        /// <summary>
        /// Total height H; the formulas use it only as H-H1 and (H-H1)/2 for ridge heights.
        /// </summary>
        private float _h;
        /// <summary>
        /// Body height H1 is the length given to all eight pillars and is subtracted from H in the
        /// ridge Z formulas.
        /// </summary>
        private float _h1;
        /// <summary>
        /// Notch depth W1: both inner side edges of the notch get this length, so they stay equal.
        /// </summary>
        private float _w1;
        /// <summary>
        /// Width L1 of the front segment left of the notch; the left-wing ridge X formulas halve
        /// and quarter it.
        /// </summary>
        private float _l1;
        /// <summary>
        /// Width L2 of the front segment right of the notch, mirrored by the right-wing ridge X
        /// formulas.
        /// </summary>
        private float _l2;
        /// <summary>
        /// D3 is the Y formula of ridge points 1 and 4, and half of it places ridge points 7 to 10.
        /// </summary>
        private float _d3;

        /// <summary>
        /// Back floor edge floorLine7, length L; the L gauge is drawn along it.
        /// </summary>
        private BuildLine _baseline_1;//地台线
        /// <summary>
        /// Front-left floor edge floorLine1, length L1, measured by the L1 gauge.
        /// </summary>
        private BuildLine _baseline_2;//地台线
        /// <summary>
        /// Front-right floor edge floorLine5, length L2, measured by the L2 gauge.
        /// </summary>
        private BuildLine _baseline_3;//地台线
        /// <summary>
        /// Right floor edge floorLine6, length W, measured by the W gauge.
        /// </summary>
        private BuildLine _baseline_4;//地台线
        /// <summary>
        /// Left side of the notch, floorLine2, length W1, measured by the W1 gauge.
        /// </summary>
        private BuildLine _baseline_5;//地台线
        /// <summary>
        /// Pillar 0 at the origin corner, length H1, measured by the H1 gauge.
        /// </summary>
        private BuildLine _baseline_6;
        /// <summary>
        /// Ridge point 1 over the left wing; the H and D1 gauges end at it.
        /// </summary>
        private BuildPoint _l1_end_base_start_point;
        /// <summary>
        /// Ridge point 4 over the right wing, the end point of the D2 gauge.
        /// </summary>
        private BuildPoint _l2_end_base_end_point;
        /// <summary>
        /// Ridge point 3 at the back-right of the ridge, the end point of the D3 gauge.
        /// </summary>
        private BuildPoint _l_start_base_end_point;

        /// <summary>
        /// Left top edge topLine8, from top corner 7 back to top corner 0; D1 starts at its
        /// midpoint.
        /// </summary>
        private BuildLine _baseline_7;
        /// <summary>
        /// Right top edge topLine6; D2 starts at its midpoint.
        /// </summary>
        private BuildLine _baseline_8;
        /// <summary>
        /// Front top edge of the right wing, topLine5; D3 starts at its midpoint.
        /// </summary>
        private BuildLine _baseline_9;
        /// <summary>
        /// Wrapper of floor corner 6, initially at (300, 200, 0).
        /// </summary>
        private BuildPoint _small_l1_start_point;
        /// <summary>
        /// Wrapper of floor corner 3, initially at (220, 130, 0), the inner right corner of the
        /// notch.
        /// </summary>
        private BuildPoint _small_l2_end_point;
        #endregion

        #region Properties

        /// <summary>
        /// 总宽
        /// </summary>
        [Browsable(true), DisplayName("01:总宽度L")]
        public float TotalLength
        {
            // Stored as given with no range check, so 0 or negative values reach the formulas
            // unchanged.
            get { return _l; }
            set { _l = value; }
        }
        /// <summary>
        /// 凹出位长度
        /// </summary>
        [Browsable(true), DisplayName("02:凹出位长度L1")]
        public float RecessLength1
        {
            get { return _l1; }
            set { _l1 = value; }
        }
        /// <summary>
        /// 凹出位长度
        /// </summary>
        [Browsable(true), DisplayName("03:凹出位长度L2")]
        public float RecessLength2
        {
            get { return _l2; }
            set { _l2 = value; }
        }
        /// <summary>
        /// 深度
        /// </summary>
        [Browsable(true), DisplayName("04:深度W")]
        public float Depth
        {
            get { return _w; }
            set { _w = value; }
        }
        /// <summary>
        /// 侧面深度
        /// </summary>
        [Browsable(true), DisplayName("05:侧面深度W1")]
        public float SideDepth
        {
            get { return _w1; }
            set { _w1 = value; }
        }
        /// <summary>
        /// 总高
        /// </summary>
        [Browsable(true), DisplayName("06:总高H")]
        public float TotalHeight
        {
            get { return _h; }
            set { _h = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        [Browsable(true), DisplayName("07:房体高度H1")]
        public float BodyHeight
        {
            get { return _h1; }
            set { _h1 = value; }
        }
        /// <summary>
        /// 正面三角面
        /// </summary>
        [Browsable(true), DisplayName("10:正面三角面D3")]
        public float FrontTriangleDepth
        {
            // Named D3 in the formulas, in ReadBuildHouseParmValue and in Serialize, so all three
            // stay tied to this one field.
            get { return _d3; }
            set { _d3 = value; }
        }
        #endregion



        /// <summary>
        /// Returns the constant 1615 for every instance, independent of page and dimensions.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1615;
            }
        }

        /// <summary>
        /// Creates the whole model in one pass: floor corners and edges, top corners, pillars, top
        /// edges, ridge points and lines, sloped roof edges, and then wall and roof surfaces. Each
        /// line joins points inserted earlier and each surface lists lines inserted earlier, so the
        /// sections must keep this order. It also sets the cached fields that CreateGauge reads.
        /// </summary>
        public override void InitHourse()
        {
            // A direct cast, so a page of another type throws InvalidCastException here rather
            // than failing later.
            var page = (BuildPage)this.FindPage();

            //点
            var floorPos0 = new Point3D(0, 0, 0);
            // Traced in order, the outline runs (0,0), (80,0), (80,130), (220,130), (220,0),
            // (300,0), (300,200), (0,200), and the middle three points form the notch. These
            // coordinates agree with the length formulas below for L = 300, L1 = L2 = 80, W = 200
            // and W1 = 130; for example, 300 - 80 - 80 = 140 = 220 - 80.
            var floorPos1 = new Point3D(80, 0, 0);
            var floorPos2 = new Point3D(80, 130, 0);
            var floorPos3 = new Point3D(220, 130, 0);
            var floorPos4 = new Point3D(220, 0, 0);
            var floorPos5 = new Point3D(300, 0, 0);
            var floorPos6 = new Point3D(300, 200, 0);
            var floorPos7 = new Point3D(0, 200, 0);

            // Each corner is inserted in FloorPoint mode, and the returned entity is cast to Point
            // so it can serve as a line endpoint below.
            var floorPoint0 = (Point)page.InsertPoint(this, floorPos0, enPointMode.FloorPoint);
            var floorPoint1 = (Point)page.InsertPoint(this, floorPos1, enPointMode.FloorPoint);
            var floorPoint2 = (Point)page.InsertPoint(this, floorPos2, enPointMode.FloorPoint);
            var floorPoint3 = (Point)page.InsertPoint(this, floorPos3, enPointMode.FloorPoint);
            var floorPoint4 = (Point)page.InsertPoint(this, floorPos4, enPointMode.FloorPoint);
            var floorPoint5 = (Point)page.InsertPoint(this, floorPos5, enPointMode.FloorPoint);
            var floorPoint6 = (Point)page.InsertPoint(this, floorPos6, enPointMode.FloorPoint);
            var floorPoint7 = (Point)page.InsertPoint(this, floorPos7, enPointMode.FloorPoint);

            new BuildPoint(floorPoint0);
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            // Only the wrappers of corners 3 and 6 are kept in locals, because they are assigned
            // to the two point fields further down.
            var floorBuildPoint3 = new BuildPoint(floorPoint3);
            new BuildPoint(floorPoint4);
            new BuildPoint(floorPoint5);
            var floorBuildPoint6 = new BuildPoint(floorPoint6);
            new BuildPoint(floorPoint7);

            //地台线
            var floorLine1 = ((Line)page.InsertLine(this, floorPoint0, floorPoint1, enLineMode.FloorBase)).EntityData as BuildLine;
            // Along the front, L1 + (L-L1-L2) + L2 adds up to L, the length of the back edge, and
            // the two notch sides share W1. The middle front edge therefore stays positive only
            // while L1 + L2 is less than L.
            floorLine1.InputLengthFormula = "L1";
            var floorLine2 = ((Line)page.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine2.InputLengthFormula = "W1";
            var floorLine3 = ((Line)page.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine3.InputLengthFormula = "L-L1-L2";
            var floorLine4 = ((Line)page.InsertLine(this, floorPoint3, floorPoint4, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine4.InputLengthFormula = "W1";
            var floorLine5 = ((Line)page.InsertLine(this, floorPoint4, floorPoint5, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine5.InputLengthFormula = "L2";
            var floorLine6 = ((Line)page.InsertLine(this, floorPoint5, floorPoint6, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine6.InputLengthFormula = "W";
            var floorLine7 = ((Line)page.InsertLine(this, floorPoint6, floorPoint7, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine7.InputLengthFormula = "L";
            var floorLine8 = ((Line)page.InsertLine(this, floorPoint7, floorPoint0, enLineMode.FloorBase)).EntityData as BuildLine;
            // The edge back to corner 0 gets no length formula and is typed CloseLine instead; in
            // the initial layout it spans 200, which equals W.
            floorLine8.BuildLineType = enBuildLineType.CloseLine;

            floorLine1.InputStartAngleFormula = "90";
            floorLine2.InputStartAngleFormula = "90";
            floorLine3.InputStartAngleFormula = "270";
            floorLine4.InputStartAngleFormula = "270";
            floorLine5.InputStartAngleFormula = "90";
            floorLine6.InputStartAngleFormula = "90";
            floorLine7.InputStartAngleFormula = "90";
            floorLine8.InputStartAngleFormula = "90";

            // One shared property set covers all eight floor edges; pillars, top edges, ridge
            // lines and sloped edges each get their own call below with different values.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f,
                new BuildLine[] { floorLine1, floorLine2, floorLine3, floorLine4, floorLine5, floorLine6, floorLine7, floorLine8 });

            // These assignments give the gauge fields their first references, which CreateGauge
            // later passes through BuildHelper by ref before reading their endpoints.
            _baseline_1 = floorLine7;
            _baseline_2 = floorLine1;
            _baseline_3 = floorLine5;
            _small_l1_start_point = floorBuildPoint6;
            _small_l2_end_point = floorBuildPoint3;
            _baseline_5 = floorLine2;
            _baseline_4 = floorLine6;

            //房体顶部点
            var topPos0 = new Point3D(0, 0, 200);
            // Top corners repeat the floor outline at Z = 200 in the same order, so topPointN lies
            // above floorPointN and pillar N joins the two.
            var topPos1 = new Point3D(80, 0, 200);
            var topPos2 = new Point3D(80, 130, 200);
            var topPos3 = new Point3D(220, 130, 200);
            var topPos4 = new Point3D(220, 0, 200);
            var topPos5 = new Point3D(300, 0, 200);
            var topPos6 = new Point3D(300, 200, 200);
            var topPos7 = new Point3D(0, 200, 200);

            // Top corners use MainSidePoint mode, unlike the FloorPoint corners below them.
            var topPoint0 = (Point)page.InsertPoint(this, topPos0, enPointMode.MainSidePoint);
            var topPoint1 = (Point)page.InsertPoint(this, topPos1, enPointMode.MainSidePoint);
            var topPoint2 = (Point)page.InsertPoint(this, topPos2, enPointMode.MainSidePoint);
            var topPoint3 = (Point)page.InsertPoint(this, topPos3, enPointMode.MainSidePoint);
            var topPoint4 = (Point)page.InsertPoint(this, topPos4, enPointMode.MainSidePoint);
            var topPoint5 = (Point)page.InsertPoint(this, topPos5, enPointMode.MainSidePoint);
            var topPoint6 = (Point)page.InsertPoint(this, topPos6, enPointMode.MainSidePoint);
            var topPoint7 = (Point)page.InsertPoint(this, topPos7, enPointMode.MainSidePoint);

            //柱
            var pillarLine0 = ((Line)page.InsertLine(this, floorPoint0, topPoint0, enLineMode.PillarLine)).EntityData as BuildLine;
            // All pillars share the formula H1, which keeps the top outline level at one height.
            pillarLine0.InputLengthFormula = "H1";
            var pillarLine1 = ((Line)page.InsertLine(this, floorPoint1, topPoint1, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";
            var pillarLine2 = ((Line)page.InsertLine(this, floorPoint2, topPoint2, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            var pillarLine3 = ((Line)page.InsertLine(this, floorPoint3, topPoint3, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H1";
            var pillarLine4 = ((Line)page.InsertLine(this, floorPoint4, topPoint4, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H1";
            var pillarLine5 = ((Line)page.InsertLine(this, floorPoint5, topPoint5, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine5.InputLengthFormula = "H1";
            var pillarLine6 = ((Line)page.InsertLine(this, floorPoint6, topPoint6, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine6.InputLengthFormula = "H1";
            var pillarLine7 = ((Line)page.InsertLine(this, floorPoint7, topPoint7, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine7.InputLengthFormula = "H1";

            // Pillars get their own face sides, with OutSide and InSide swapped relative to the
            // floor call.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f,
                new BuildLine[] { pillarLine0, pillarLine1, pillarLine2, pillarLine3, pillarLine4, pillarLine5, pillarLine6, pillarLine7 });

            // Pillar 0 is the edge the H1 gauge measures.
            _baseline_6 = pillarLine0;

            //房体顶线
            var topLine1 = ((Line)page.InsertLine(this, topPoint0, topPoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine2 = ((Line)page.InsertLine(this, topPoint1, topPoint2, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine3 = ((Line)page.InsertLine(this, topPoint2, topPoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine4 = ((Line)page.InsertLine(this, topPoint3, topPoint4, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine5 = ((Line)page.InsertLine(this, topPoint4, topPoint5, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine6 = ((Line)page.InsertLine(this, topPoint5, topPoint6, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine7 = ((Line)page.InsertLine(this, topPoint6, topPoint7, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine8 = ((Line)page.InsertLine(this, topPoint7, topPoint0, enLineMode.MainSideLine)).EntityData as BuildLine;
            topLine8.BuildLineType = enBuildLineType.CloseLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f,
                new BuildLine[] { topLine1, topLine2, topLine3, topLine4, topLine5, topLine6, topLine7, topLine8 });

            // These three top edges are the start sides of the D1, D2 and D3 gauges.
            _baseline_7 = topLine8;
            _baseline_8 = topLine6;
            _baseline_9 = topLine5;

            //屋脊点
            var ridgePos1 = new Point3D(40, 40, 300);
            // These are initial positions; each ridge point also gets X, Y and Z formulas below.
            var ridgePos2 = new Point3D(40, 260, 300);
            var ridgePos3 = new Point3D(260, 260, 300);
            var ridgePos4 = new Point3D(260, 40, 300);
            var ridgePos5 = new Point3D(40, 0, 200);
            var ridgePos6 = new Point3D(260, 0, 200);
            var ridgePos7 = new Point3D(20, 20, 250);
            var ridgePos8 = new Point3D(60, 20, 250);
            var ridgePos9 = new Point3D(240, 20, 250);
            var ridgePos10 = new Point3D(280, 20, 250);

            // Inserted in RidgePoint mode, so each EntityData is cast to BuildPointRidge to
            // receive its formulas.
            var ridgePoint1 = (Point)page.InsertPoint(this, ridgePos1, enPointMode.RidgePoint);
            var ridgePoint2 = (Point)page.InsertPoint(this, ridgePos2, enPointMode.RidgePoint);
            var ridgePoint3 = (Point)page.InsertPoint(this, ridgePos3, enPointMode.RidgePoint);
            var ridgePoint4 = (Point)page.InsertPoint(this, ridgePos4, enPointMode.RidgePoint);
            var ridgePoint5 = (Point)page.InsertPoint(this, ridgePos5, enPointMode.RidgePoint);
            var ridgePoint6 = (Point)page.InsertPoint(this, ridgePos6, enPointMode.RidgePoint);
            var ridgePoint7 = (Point)page.InsertPoint(this, ridgePos7, enPointMode.RidgePoint);
            var ridgePoint8 = (Point)page.InsertPoint(this, ridgePos8, enPointMode.RidgePoint);
            var ridgePoint9 = (Point)page.InsertPoint(this, ridgePos9, enPointMode.RidgePoint);
            var ridgePoint10 = (Point)page.InsertPoint(this, ridgePos10, enPointMode.RidgePoint);

            var ridge1 = ridgePoint1.EntityData as BuildPointRidge;
            // X = L1/2 centres ridge 1 on the left front segment (40 for L1 = 80), Y = D3, and Z =
            // H-H1, the height that H leaves above the H1 walls.
            ridge1.PointXLocationFormula = "L1/2";
            ridge1.PointYLocationFormula = "D3";
            ridge1.PointZLocationFormula = "H-H1";

            var ridge2 = ridgePoint2.EntityData as BuildPointRidge;
            // Same X as ridge 1; Y = W1+(W-W1)/2 lies midway between the notch's inner edge and
            // the back edge, for example 130 + (200 - 130)/2 = 165.
            ridge2.PointXLocationFormula = "L1/2";
            ridge2.PointYLocationFormula = "W1+(W-W1)/2";
            ridge2.PointZLocationFormula = "H-H1";

            var ridge3 = ridgePoint3.EntityData as BuildPointRidge;
            // Mirrors ridge 2 on the right wing: X = L-(L2/2) gives 300 - 40 = 260 for L = 300 and
            // L2 = 80.
            ridge3.PointXLocationFormula = "L-(L2/2)";
            ridge3.PointYLocationFormula = "W1+(W-W1)/2";
            ridge3.PointZLocationFormula = "H-H1";

            var ridge4 = ridgePoint4.EntityData as BuildPointRidge;
            // Same X as ridge 3 and the same Y as ridge 1, so ridge points 1, 2, 3 and 4 trace a U
            // around the notch.
            ridge4.PointXLocationFormula = "L-(L2/2)";
            ridge4.PointYLocationFormula = "D3";
            ridge4.PointZLocationFormula = "H-H1";

            var ridge5 = ridgePoint5.EntityData as BuildPointRidge;
            // Ridge points 5 and 6 share X with ridges 1 and 4 but use the fixed numbers 60 and 0
            // for Y and Z rather than any parameter.
            ridge5.PointXLocationFormula = "L1/2";
            ridge5.PointYLocationFormula = "60";
            ridge5.PointZLocationFormula = "0";

            var ridge6 = ridgePoint6.EntityData as BuildPointRidge;
            ridge6.PointXLocationFormula = "L-L2/2";
            ridge6.PointYLocationFormula = "60";
            ridge6.PointZLocationFormula = "0";

            var ridge7 = ridgePoint7.EntityData as BuildPointRidge;
            // Points 7 and 8 sit at half of ridge 1's Y and Z (D3/2 and (H-H1)/2). Their X is a
            // quarter and three quarters of L1, so for L1 = 80 they fall at 20 and 20 + 40 = 60,
            // on either side of ridge 1's 40.
            ridge7.PointXLocationFormula = "(L1/2)/2";
            ridge7.PointYLocationFormula = "D3/2";
            ridge7.PointZLocationFormula = "(H-H1)/2";

            var ridge8 = ridgePoint8.EntityData as BuildPointRidge;
            ridge8.PointXLocationFormula = "(L1/2)/2+L1/2";
            ridge8.PointYLocationFormula = "D3/2";
            ridge8.PointZLocationFormula = "(H-H1)/2";

            var ridge9 = ridgePoint9.EntityData as BuildPointRidge;
            // On the right wing, point 9 lies L2/4 in from L (300 - 20 = 280 for L = 300, L2 = 80)
            // and point 10 lies 3·L2/4 in (300 - 60 = 240).
            ridge9.PointXLocationFormula = "L-((L2/2)/2)";
            ridge9.PointYLocationFormula = "D3/2";
            ridge9.PointZLocationFormula = "(H-H1)/2";

            var ridge10 = ridgePoint10.EntityData as BuildPointRidge;
            ridge10.PointXLocationFormula = "L-((L2/2)/2+L2/2)";
            ridge10.PointYLocationFormula = "D3/2";
            ridge10.PointZLocationFormula = "(H-H1)/2";

            //屋脊线
            var roofLine1 = (Line)page.InsertLine(this, ridgePoint1, ridgePoint2, enLineMode.RidgeLine);
            var roofLine2 = (Line)page.InsertLine(this, ridgePoint2, ridgePoint3, enLineMode.RidgeLine);
            var roofLine3 = (Line)page.InsertLine(this, ridgePoint3, ridgePoint4, enLineMode.RidgeLine);
            var roofLine4 = (Line)page.InsertLine(this, ridgePoint5, ridgePoint7, enLineMode.VerSplitLine);
            var roofLine5 = (Line)page.InsertLine(this, ridgePoint5, ridgePoint1, enLineMode.VerSplitLine);
            var roofLine6 = (Line)page.InsertLine(this, ridgePoint5, ridgePoint8, enLineMode.VerSplitLine);
            var roofLine7 = (Line)page.InsertLine(this, ridgePoint6, ridgePoint4, enLineMode.VerSplitLine);
            var roofLine8 = (Line)page.InsertLine(this, ridgePoint6, ridgePoint9, enLineMode.VerSplitLine);
            var roofLine9 = (Line)page.InsertLine(this, ridgePoint6, ridgePoint10, enLineMode.VerSplitLine);

            var roofBuildLine1 = roofLine1.EntityData as BuildLine;
            var roofBuildLine2 = roofLine2.EntityData as BuildLine;
            var roofBuildLine3 = roofLine3.EntityData as BuildLine;
            var roofBuildLine4 = roofLine4.EntityData as BuildLine;
            var roofBuildLine5 = roofLine5.EntityData as BuildLine;
            var roofBuildLine6 = roofLine6.EntityData as BuildLine;
            var roofBuildLine7 = roofLine7.EntityData as BuildLine;
            var roofBuildLine8 = roofLine8.EntityData as BuildLine;
            var roofBuildLine9 = roofLine9.EntityData as BuildLine;

            // A single property call covers all nine ridge and split lines.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40f, 40f, 0f, 80f,
                new BuildLine[] { roofBuildLine1, roofBuildLine2, roofBuildLine3, roofBuildLine4, roofBuildLine5, roofBuildLine6, roofBuildLine7, roofBuildLine8, roofBuildLine9 });

            // These three ridge points anchor the H and D1, the D2, and the D3 gauges.
            _l1_end_base_start_point = ridge1;
            _l2_end_base_end_point = ridge4;
            _l_start_base_end_point = ridge3;

            //屋面斜线
            var tipLine1 = (Line)page.InsertLine(this, topPoint0, ridgePoint1, enLineMode.TipSideLine);
            var tipLine2 = (Line)page.InsertLine(this, topPoint1, ridgePoint1, enLineMode.TipSideLine);
            var tipLine3 = (Line)page.InsertLine(this, topPoint2, ridgePoint2, enLineMode.TipSideLine);
            var tipLine4 = (Line)page.InsertLine(this, topPoint3, ridgePoint3, enLineMode.TipSideLine);
            var tipLine5 = (Line)page.InsertLine(this, topPoint4, ridgePoint4, enLineMode.TipSideLine);
            var tipLine6 = (Line)page.InsertLine(this, topPoint5, ridgePoint4, enLineMode.TipSideLine);
            var tipLine7 = (Line)page.InsertLine(this, topPoint6, ridgePoint3, enLineMode.TipSideLine);
            var tipLine8 = (Line)page.InsertLine(this, topPoint7, ridgePoint2, enLineMode.TipSideLine);

            var tipBuildLine1 = tipLine1.EntityData as BuildLine;
            var tipBuildLine2 = tipLine2.EntityData as BuildLine;
            var tipBuildLine3 = tipLine3.EntityData as BuildLine;
            var tipBuildLine4 = tipLine4.EntityData as BuildLine;
            var tipBuildLine5 = tipLine5.EntityData as BuildLine;
            var tipBuildLine6 = tipLine6.EntityData as BuildLine;
            var tipBuildLine7 = tipLine7.EntityData as BuildLine;
            var tipBuildLine8 = tipLine8.EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f,
                new BuildLine[] { tipBuildLine1, tipBuildLine2, tipBuildLine3, tipBuildLine4, tipBuildLine5, tipBuildLine6, tipBuildLine7, tipBuildLine8 });

            //侧面
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)pillarLine0.BaseLine, (Line)topLine1.BaseLine, (Line)pillarLine1.BaseLine, (Line)floorLine1.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)pillarLine1.BaseLine, (Line)floorLine2.BaseLine, (Line)topLine2.BaseLine, (Line)pillarLine2.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine3.BaseLine, (Line)pillarLine2.BaseLine, (Line)topLine3.BaseLine, (Line)pillarLine3.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine4.BaseLine, (Line)pillarLine3.BaseLine, (Line)topLine4.BaseLine, (Line)pillarLine4.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine5.BaseLine, (Line)pillarLine4.BaseLine, (Line)topLine5.BaseLine, (Line)pillarLine5.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine6.BaseLine, (Line)pillarLine5.BaseLine, (Line)topLine6.BaseLine, (Line)pillarLine6.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine7.BaseLine, (Line)pillarLine6.BaseLine, (Line)topLine7.BaseLine, (Line)pillarLine7.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine8.BaseLine, (Line)pillarLine7.BaseLine, (Line)topLine8.BaseLine, (Line)pillarLine0.BaseLine });

            //屋面
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)topLine1.BaseLine, (Line)tipBuildLine2.BaseLine, (Line)tipBuildLine1.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)roofBuildLine1.BaseLine, (Line)tipBuildLine3.BaseLine, (Line)topLine2.BaseLine, (Line)tipBuildLine2.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)roofBuildLine2.BaseLine, (Line)tipBuildLine4.BaseLine, (Line)topLine3.BaseLine, (Line)tipBuildLine3.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)roofBuildLine3.BaseLine, (Line)tipBuildLine4.BaseLine, (Line)topLine4.BaseLine, (Line)tipBuildLine5.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)topLine5.BaseLine, (Line)tipBuildLine6.BaseLine, (Line)tipBuildLine5.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)roofBuildLine3.BaseLine, (Line)tipBuildLine7.BaseLine, (Line)topLine6.BaseLine, (Line)tipBuildLine6.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)roofBuildLine2.BaseLine, (Line)tipBuildLine7.BaseLine, (Line)topLine7.BaseLine, (Line)tipBuildLine8.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)roofBuildLine1.BaseLine, (Line)tipBuildLine8.BaseLine, (Line)topLine8.BaseLine, (Line)tipBuildLine1.BaseLine });
        }

        /// <summary>
        /// 创建量测线
        /// </summary>
        /// <returns></returns>
        public override void CreateGauge()
        {
            // Starting from an empty list means each call rebuilds every gauge from the current
            // geometry instead of appending duplicates.
            this.Gauges.Clear();

            //L
            var name = "L";
            // Passing the field by ref lets the helper replace the cached line before its
            // endpoints are read, so the gauge always uses whatever _baseline_1 holds after the
            // call.
            BuildHelper.GetFormulaBuildLine(this, 7, name, ref _baseline_1);
            // Plane.XY turned half a turn about Z is the dimension plane for the back edge, and
            // the label sits 300 beyond the edge's midpoint in +Y.
            var lPlane = Plane.XY;
            lPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            var lStart = _baseline_1.StartBasePoint.BasePoint3D;
            var lEnd = _baseline_1.EndBasePoint.BasePoint3D;
            var lLabelPos = new Point3D((lStart.X + lEnd.X) / 2, (lStart.Y + lEnd.Y) / 2 + 300, (lStart.Z + lEnd.Z) / 2);
            var lDim = new LinearDim(lPlane, lStart, lEnd, new Point3D(lLabelPos.X, lLabelPos.Y, lLabelPos.Z), 300);
            lDim.LineWeight = 5f;
            // A single space replaces the dimension's own text, so the value is shown only by the
            // LeaderAndText label. "0.##" drops trailing zeros: 300 becomes "L:300" and 123.456
            // becomes "L:123.46".
            lDim.TextOverride = " ";
            var lText = name + ":" + lDim.Distance.ToString("0.##");
            // Each gauge pairs the drawn dimension (BaseEntity) with its red text label and the
            // view it belongs to.
            var lGauge = new BuildGauge();
            lGauge.Name = name;
            lGauge.GaugeLabel = new LeaderAndText(lLabelPos, lText, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            lGauge.BaseEntity = lDim;
            lGauge.ViewType = LengthGaugeView;
            this.Gauges.Add(lGauge);

            //L1
            name = "L1";
            // L1 and L2 use the unrotated XY plane and move the label 300 in -Y from the edge's
            // midpoint, in front of the y = 0 side.
            BuildHelper.GetFormulaBuildLine(this, 1, name, ref _baseline_2);
            var l1Start = _baseline_2.StartBasePoint.BasePoint3D;
            var l1End = _baseline_2.EndBasePoint.BasePoint3D;
            var l1LabelPos = new Point3D((l1Start.X + l1End.X) / 2, (l1Start.Y + l1End.Y) / 2 - 300, (l1Start.Z + l1End.Z) / 2);
            var l1Dim = new LinearDim(Plane.XY, l1Start, l1End, new Point3D(l1LabelPos.X, l1LabelPos.Y, l1LabelPos.Z), 300);
            l1Dim.LineWeight = 5f;
            l1Dim.TextOverride = " ";
            var l1Text = name + ":" + l1Dim.Distance.ToString("0.##");
            var l1Gauge = new BuildGauge();
            l1Gauge.Name = name;
            l1Gauge.GaugeLabel = new LeaderAndText(l1LabelPos, l1Text, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            l1Gauge.BaseEntity = l1Dim;
            l1Gauge.ViewType = FrontGaugeView;
            this.Gauges.Add(l1Gauge);

            //L2
            name = "L2";
            // This is the same construction as L1, applied to the right wing's front edge.
            BuildHelper.GetFormulaBuildLine(this, 5, name, ref _baseline_3);
            var l2Start = _baseline_3.StartBasePoint.BasePoint3D;
            var l2End = _baseline_3.EndBasePoint.BasePoint3D;
            var l2LabelPos = new Point3D((l2Start.X + l2End.X) / 2, (l2Start.Y + l2End.Y) / 2 - 300, (l2Start.Z + l2End.Z) / 2);
            var l2Dim = new LinearDim(Plane.XY, l2Start, l2End, new Point3D(l2LabelPos.X, l2LabelPos.Y, l2LabelPos.Z), 300);
            l2Dim.LineWeight = 5f;
            l2Dim.TextOverride = " ";
            var l2Text = name + ":" + l2Dim.Distance.ToString("0.##");
            var l2Gauge = new BuildGauge();
            l2Gauge.Name = name;
            l2Gauge.GaugeLabel = new LeaderAndText(l2LabelPos, l2Text, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            l2Gauge.BaseEntity = l2Dim;
            l2Gauge.ViewType = FrontGaugeView;
            this.Gauges.Add(l2Gauge);

            //W
            name = "W";
            BuildHelper.GetFormulaBuildLine(this, 6, "", ref _baseline_4);
            // W and W1 turn XY a quarter turn clockwise about Z and move the label 300 in -X from
            // the edge's midpoint.
            var wPlane = Plane.XY;
            wPlane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            var wStart = _baseline_4.StartBasePoint.BasePoint3D;
            var wEnd = _baseline_4.EndBasePoint.BasePoint3D;
            var wLabelPos = new Point3D((wStart.X + wEnd.X) / 2 - 300, (wStart.Y + wEnd.Y) / 2, (wStart.Z + wEnd.Z) / 2);
            var wDim = new LinearDim(wPlane, wStart, wEnd, new Point3D(wLabelPos.X, wLabelPos.Y, wLabelPos.Z), 300);
            wDim.LineWeight = 5f;
            wDim.TextOverride = " ";
            var wText = name + ":" + wDim.Distance.ToString("0.##");
            var wGauge = new BuildGauge();
            wGauge.Name = name;
            wGauge.GaugeLabel = new LeaderAndText(wLabelPos, wText, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            wGauge.BaseEntity = wDim;
            wGauge.ViewType = SideGaugeView;
            this.Gauges.Add(wGauge);

            //W1
            name = "W1";
            // W1 measures the left side of the notch rather than an outer wall.
            BuildHelper.GetFormulaBuildLine(this, 2, name, ref _baseline_5);
            var w1Plane = Plane.XY;
            w1Plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            var w1Start = _baseline_5.StartBasePoint.BasePoint3D;
            var w1End = _baseline_5.EndBasePoint.BasePoint3D;
            var w1LabelPos = new Point3D((w1Start.X + w1End.X) / 2 - 300, (w1Start.Y + w1End.Y) / 2, (w1Start.Z + w1End.Z) / 2);
            var w1Dim = new LinearDim(w1Plane, w1Start, w1End, new Point3D(w1LabelPos.X, w1LabelPos.Y, w1LabelPos.Z), 300);
            w1Dim.LineWeight = 5f;
            w1Dim.TextOverride = " ";
            var w1Text = name + ":" + w1Dim.Distance.ToString("0.##");
            var w1Gauge = new BuildGauge();
            w1Gauge.Name = name;
            w1Gauge.GaugeLabel = new LeaderAndText(w1LabelPos, w1Text, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            w1Gauge.BaseEntity = w1Dim;
            w1Gauge.ViewType = SideGaugeView;
            this.Gauges.Add(w1Gauge);

            //H
            name = "H";
            // H runs from ridge 1 straight down to Z = 0 at the same X and Y, so it reports ridge
            // 1's absolute height rather than a stored line; its label sits at X = -300, halfway
            // up.
            BuildHelper.GetFormulaBuildPointRidge(this, 17, name, ref _l1_end_base_start_point);
            var hPlane = Plane.ZX;
            var hPoint = _l1_end_base_start_point.BasePoint3D;
            var hLabelPos = new Point3D(-300, hPoint.Y, hPoint.Z / 2);
            var hDim = new LinearDim(hPlane, hPoint, new Point3D(hPoint.X, hPoint.Y, 0), new Point3D(hLabelPos.X, hLabelPos.Y, hLabelPos.Z), 300);
            hDim.LineWeight = 5f;
            hDim.TextOverride = " ";
            var hText = name + ":" + hDim.Distance.ToString("0.##");
            var hGauge = new BuildGauge();
            hGauge.Name = name;
            hGauge.GaugeLabel = new LeaderAndText(hLabelPos, hText, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            hGauge.BaseEntity = hDim;
            hGauge.ViewType = FrontGaugeView;
            this.Gauges.Add(hGauge);

            //H1
            name = "H1";
            // H1 measures pillar 0. The dimension line is placed 200 in -X from the pillar's
            // midpoint, while the label stays on the midpoint itself.
            BuildHelper.GetFormulaBuildLine(this, 9, name, ref _baseline_6);
            var h1Plane = Plane.ZX;
            h1Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            var h1Start = _baseline_6.StartBasePoint.BasePoint3D;
            var h1End = _baseline_6.EndBasePoint.BasePoint3D;
            var h1LabelPos = new Point3D((h1Start.X + h1End.X) / 2, (h1Start.Y + h1End.Y) / 2, (h1Start.Z + h1End.Z) / 2);
            var h1Dim = new LinearDim(h1Plane, h1Start, h1End, new Point3D(h1LabelPos.X - 200, h1LabelPos.Y, h1LabelPos.Z), 300);
            h1Dim.LineWeight = 5f;
            h1Dim.TextOverride = " ";
            var h1Text = name + ":" + h1Dim.Distance.ToString("0.##");
            var h1Gauge = new BuildGauge();
            h1Gauge.Name = name;
            h1Gauge.GaugeLabel = new LeaderAndText(h1LabelPos, h1Text, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            h1Gauge.BaseEntity = h1Dim;
            h1Gauge.ViewType = FrontGaugeView;
            this.Gauges.Add(h1Gauge);

            //D1
            name = "D1";
            // This repeats the ridge-1 lookup done for H. D1 then runs from the midpoint of the
            // left top edge to ridge 1, with the label 300 above the ridge point and halfway in X
            // between the ridge point and the edge's start.
            BuildHelper.GetFormulaBuildPointRidge(this, 17, name, ref _l1_end_base_start_point);
            BuildHelper.GetFormulaBuildLine(this, 24, "", ref _baseline_7);
            var d1Plane = Plane.ZX;
            // A quarter turn about Y followed by a half turn about Z gives the plane shared by D1
            // and D2.
            d1Plane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            d1Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            var d1Point = _l1_end_base_start_point.BasePoint3D;
            var d1Start = _baseline_7.StartBasePoint.BasePoint3D;
            var d1End = _baseline_7.EndBasePoint.BasePoint3D;
            var d1LabelPos = new Point3D((d1Point.X + d1Start.X) / 2, d1Point.Y, d1Point.Z + 300);
            var d1Dim = new LinearDim(d1Plane, new Point3D((d1Start.X + d1End.X) / 2, (d1Start.Y + d1End.Y) / 2, (d1Start.Z + d1End.Z) / 2), d1Point, new Point3D(d1LabelPos.X, d1LabelPos.Y, d1LabelPos.Z), 300);
            d1Dim.LineWeight = 5f;
            d1Dim.TextOverride = " ";
            var d1Text = name + ":" + d1Dim.Distance.ToString("0.##");
            var d1Gauge = new BuildGauge();
            d1Gauge.Name = name;
            d1Gauge.GaugeLabel = new LeaderAndText(d1LabelPos, d1Text, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            d1Gauge.BaseEntity = d1Dim;
            d1Gauge.ViewType = FrontGaugeView;
            this.Gauges.Add(d1Gauge);

            //D2
            name = "D2";
            // D2 mirrors D1 on the right side, running from the midpoint of topLine6 to ridge 4.
            BuildHelper.GetFormulaBuildPointRidge(this, 20, "", ref _l2_end_base_end_point);
            BuildHelper.GetFormulaBuildLine(this, 22, "", ref _baseline_8);
            var d2Plane = Plane.ZX;
            d2Plane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            d2Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            var d2Point = _l2_end_base_end_point.BasePoint3D;
            var d2Start = _baseline_8.StartBasePoint.BasePoint3D;
            var d2End = _baseline_8.EndBasePoint.BasePoint3D;
            var d2LabelPos = new Point3D((d2Point.X + d2Start.X) / 2, d2Point.Y, d2Point.Z + 300);
            var d2Dim = new LinearDim(d2Plane, new Point3D((d2Start.X + d2End.X) / 2, (d2Start.Y + d2End.Y) / 2, (d2Start.Z + d2End.Z) / 2), d2Point, new Point3D(d2LabelPos.X, d2LabelPos.Y, d2LabelPos.Z), 300);
            d2Dim.LineWeight = 5f;
            d2Dim.TextOverride = " ";
            var d2Text = name + ":" + d2Dim.Distance.ToString("0.##");
            var d2Gauge = new BuildGauge();
            d2Gauge.Name = name;
            d2Gauge.GaugeLabel = new LeaderAndText(d2LabelPos, d2Text, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            d2Gauge.BaseEntity = d2Dim;
            d2Gauge.ViewType = FrontGaugeView;
            this.Gauges.Add(d2Gauge);

            //D3
            name = "D3";
            // D3 runs from the midpoint of the right wing's front top edge to ridge 3 on YZ turned
            // half a turn about Z. Its label sits halfway in Y between ridge 3 and the edge's
            // start, 300 above the ridge.
            BuildHelper.GetFormulaBuildPointRidge(this, 20, "", ref _l_start_base_end_point);
            BuildHelper.GetFormulaBuildLine(this, 21, "", ref _baseline_9);
            var d3Plane = Plane.YZ;
            d3Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            var d3Point = _l_start_base_end_point.BasePoint3D;
            var d3Start = _baseline_9.StartBasePoint.BasePoint3D;
            var d3End = _baseline_9.EndBasePoint.BasePoint3D;
            var d3LabelPos = new Point3D(d3Point.X, (d3Point.Y + d3Start.Y) / 2, d3Point.Z + 300);
            var d3Dim = new LinearDim(d3Plane, new Point3D((d3Start.X + d3End.X) / 2, (d3Start.Y + d3End.Y) / 2, (d3Start.Z + d3End.Z) / 2), d3Point, new Point3D(d3LabelPos.X, d3LabelPos.Y, d3LabelPos.Z), 300);
            d3Dim.LineWeight = 5f;
            d3Dim.TextOverride = " ";
            var d3Text = name + ":" + d3Dim.Distance.ToString("0.##");
            var d3Gauge = new BuildGauge();
            d3Gauge.Name = name;
            d3Gauge.GaugeLabel = new LeaderAndText(d3LabelPos, d3Text, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            d3Gauge.BaseEntity = d3Dim;
            // EndGaugeView is assigned only to this gauge.
            d3Gauge.ViewType = EndGaugeView;
            this.Gauges.Add(d3Gauge);
        }

        /// <summary>
        /// Maps each formula variable to its current value as text. Every name used in the
        /// InitHourse formula strings (H, H1, L, L1, L2, W, W1, D3) appears here as a key, and
        /// Dictionary.Add throws on a repeated key, so any new parameter needs a new name.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            var parmDict = new Dictionary<string, string>();
            parmDict.Add("H", TotalHeight.ToString());
            parmDict.Add("H1", BodyHeight.ToString());

            parmDict.Add("L", TotalLength.ToString());
            parmDict.Add("L1", RecessLength1.ToString());
            parmDict.Add("L2", RecessLength2.ToString());

            parmDict.Add("W", Depth.ToString());
            parmDict.Add("W1", SideDepth.ToString());
            parmDict.Add("D3", FrontTriangleDepth.ToString());

            return parmDict;
        }

        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base result is kept when the face name contains none of the eight codes.
            var vector = base.GetViewVector(face);
            // The else-if chain stops at the first code found. Faces 02 and 04 get vectors tilted
            // toward -X and +X respectively, while 01, 03 and 05 to 08 all get (0, -1, 1).
            if (face.Name.Contains("面01"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面02"))
                vector = new Vector3D(-1, -1, 1);
            else if (face.Name.Contains("面03"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面04"))
                vector = new Vector3D(1, -1, 1);
            else if (face.Name.Contains("面05"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面06"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面07"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面08"))
                vector = new Vector3D(0, -1, 1);
            return vector;
        }

        public override void Serialize(FRWriter writer)
        {
            // Base state is written first, then the eight dimensions under their formula names.
            base.Serialize(writer);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("H1", BodyHeight);
            writer.WriteFloat("W", Depth);
            writer.WriteFloat("W1", SideDepth);
            writer.WriteFloat("L", TotalLength);
            writer.WriteFloat("L1", RecessLength1);
            writer.WriteFloat("L2", RecessLength2);
            writer.WriteFloat("D3", FrontTriangleDepth);
        }

        public override void Deserialize(FRReader reader)
        {
            // Base state is read before the eight dimensions, in the same key order Serialize
            // writes them, and the values pass unchecked through the properties.
            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            BodyHeight = reader.ReadFloat("H1");
            Depth = reader.ReadFloat("W");
            SideDepth = reader.ReadFloat("W1");
            TotalLength = reader.ReadFloat("L");
            RecessLength1 = reader.ReadFloat("L1");
            RecessLength2 = reader.ReadFloat("L2");
            FrontTriangleDepth = reader.ReadFloat("D3");
        }
    }
}
