/*
 * Builds, measures and persists an L-shaped house model, type 1008, whose shape is driven by
 * eleven float parameters. InitHourse inserts entities through the owning BuildPage in a fixed
 * order: floor outline, pillars, top outline, side faces, an outer extension outline, midpoint
 * lines, then the top and extension faces. Each of these lines and points gets a length, angle or
 * location formula written in the parameter names, and ReadBuildHouseParmValue supplies those same
 * names with their current values. The BuildLine fields captured during InitHourse are passed by
 * ref to BuildHelper.GetFormulaBuildLine and then dimensioned, either as stored gauges in
 * CreateGauge or as an on-screen highlight in SelectedHouseGauge. Serialize and Deserialize save
 * and restore the eleven parameters under the same names.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZalveZa.TD.BuildDesigner;
using ZalveZa.TD.BuildDesigner.Utils;
using Line = devDept.Eyeshot.Entities.Line;
using Point = devDept.Eyeshot.Entities.Point;
namespace ZalveZa.TD.BuildDesigner.Hourse
{

    /// <summary>
    /// 1008型房屋
    /// </summary>
    public class Hourse1008 : BuildHourse
    {
        public Hourse1008()
        {
        }

        public Hourse1008(BuildPage page)
            : base(page)
        {
        }

        #region  定义参数属性

        /// <summary>
        /// 总宽度
        /// </summary>
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float L { get; set; } = 0f;
        /// <summary>
        /// 深度
        /// </summary>
        [Browsable(true)]
        [DisplayName("2:深度W")]
        public float W { get; set; } = 0f;

        /// <summary>
        /// 右侧宽度
        /// </summary>
        [Browsable(true)]
        [DisplayName("3:右侧宽度W1")]
        public float W1 { get; set; } = 0f;
        /// <summary>
        /// 上侧宽度
        /// </summary>
        [Browsable(true)]
        [DisplayName("4:上侧宽度W2")]
        public float W2 { get; set; } = 0f;


        /// <summary>
        /// 总高度
        /// </summary>
        [Browsable(true)]
        [DisplayName("5:总高度H")]
        public float H { get; set; } = 0f;

        /// <summary>
        /// 向前延伸
        /// </summary>
        [Browsable(true)]
        [DisplayName("6:向前延伸")]
        public float EL { get; set; } = 0f;
        /// <summary>
        /// 向左延伸
        /// </summary>
        [Browsable(true)]
        [DisplayName("7:向左延伸")]
        public float EW { get; set; } = 0f;

        /// <summary>
        /// 向后左部分延伸
        /// </summary>
        [Browsable(true)]
        [DisplayName("8:向后左部分延伸")]
        public float EL1 { get; set; } = 0f;
        /// <summary>
        /// 向后右部分延伸
        /// </summary>
        [Browsable(true)]
        [DisplayName("9:向后右部分延伸")]
        public float EL2 { get; set; } = 0f;

        /// <summary>
        /// 向右下侧延伸
        /// </summary>
        [Browsable(true)]
        [DisplayName("10:向右下部分延伸")]
        public float EW1 { get; set; } = 0f;
        /// <summary>
        /// 向右上侧延伸
        /// </summary>
        [Browsable(true)]
        [DisplayName("11:向右上部分延伸")]
        public float EW2 { get; set; } = 0f;


        #endregion

        /// <summary>
        /// Each field holds the line one gauge code measures. InitHourse first sets them, and every
        /// gauge method passes them by ref to BuildHelper.GetFormulaBuildLine before use. Until
        /// then they are null.
        /// </summary>
        private BuildLine lineDataL;
        private BuildLine lineDataW;
        private BuildLine lineDataW1;
        private BuildLine lineDataW2;
        private BuildLine lineDataH;
        private BuildLine lineDataEL;
        private BuildLine lineDataEL1;
        private BuildLine lineDataEL2;
        private BuildLine lineDataEW;
        private BuildLine lineDataEW1;
        private BuildLine lineDataEW2;

        public override int HourseUnitID => 1008;

        /// <summary>
        /// Inserts all entities in a fixed sequence. The side-face pairing near the end depends on
        /// the six side faces having been inserted in floor-edge order.
        /// </summary>
        public override void InitHourse()
        {
            // The "as" cast yields null if the found page is not a BuildPage, and the first
            // InsertPoint call would then throw a NullReferenceException.
            BuildPage buildPage = this.FindPage() as BuildPage;

            #region 地面点线

            // Six floor points are inserted even though p4 repeats p2's coordinates and p5 repeats
            // p3's. The outline has six edges, and each edge needs its own pair of points.
            Point3D ps1 = new Point3D(0, 0, 0);
            Point p0 = (Point)buildPage.InsertPoint(this, ps1, enPointMode.FloorPoint);

            Point3D ps2 = new Point3D(300, 0, 0);
            Point p1 = (Point)buildPage.InsertPoint(this, ps2, enPointMode.FloorPoint);

            Point3D ps3 = new Point3D(300, 200, 0);
            Point p2 = (Point)buildPage.InsertPoint(this, ps3, enPointMode.FloorPoint);

            Point3D ps4 = new Point3D(220, 200, 0);
            Point p3 = (Point)buildPage.InsertPoint(this, ps4, enPointMode.FloorPoint);

            Point3D ps5 = new Point3D(300, 200, 0);
            Point p4 = (Point)buildPage.InsertPoint(this, ps5, enPointMode.FloorPoint);

            Point3D ps6 = new Point3D(220, 200, 0);
            Point p5 = (Point)buildPage.InsertPoint(this, ps6, enPointMode.FloorPoint);

            new BuildPoint(p0);
            new BuildPoint(p1);
            new BuildPoint(p2);
            new BuildPoint(p3);
            new BuildPoint(p4);
            new BuildPoint(p5);

            // The edges run p0→p1→p2→p3→p4→p5→p0 with lengths L, W1, L-W2, W-W1, W2, W. Along X,
            // edge 0 cancels edges 2 and 4: L-(L-W2)-W2=0. Along Y, edges 1 and 3 cancel edge 5:
            // W1+(W-W1)-W=0. So the loop closes for any values; for example, L=300, W=200, W1=120,
            // W2=80 gives 300, 120, 220, 80, 80, 200.
            Line Line0 = (Line)buildPage.InsertLine(this, p0, p1, enLineMode.FloorBase);
            BuildLine LineData0 = Line0.EntityData as BuildLine;
            LineData0.InputLengthFormula = "L";

            Line Line1 = (Line)buildPage.InsertLine(this, p1, p2, enLineMode.FloorBase);
            BuildLine LineData1 = Line1.EntityData as BuildLine;
            LineData1.InputLengthFormula = "W1";

            Line Line2 = (Line)buildPage.InsertLine(this, p2, p3, enLineMode.FloorBase);
            BuildLine LineData2 = Line2.EntityData as BuildLine;
            // This length turns negative if W2 exceeds L, so W2 ≤ L is needed for a valid outline.
            LineData2.InputLengthFormula = "L-W2";

            Line Line3 = (Line)buildPage.InsertLine(this, p3, p4, enLineMode.FloorBase);
            BuildLine LineData3 = Line3.EntityData as BuildLine;
            // Likewise, this length is negative if W1 exceeds W.
            LineData3.InputLengthFormula = "W-W1";

            Line Line4 = (Line)buildPage.InsertLine(this, p4, p5, enLineMode.FloorBase);
            BuildLine LineData4 = Line4.EntityData as BuildLine;
            LineData4.InputLengthFormula = "W2";

            Line Line5 = (Line)buildPage.InsertLine(this, p5, p0, enLineMode.FloorBase);
            BuildLine LineData5 = Line5.EntityData as BuildLine;
            LineData5.InputLengthFormula = "W";
            // Marks the sixth edge, the one from p5 back to p0, as the line that closes the floor
            // loop.
            LineData5.BuildLineType = enBuildLineType.CloseLine;

            // Every edge gets 90 except edge 3, which gets 270. That matches the one inner corner
            // of the L, where the outline turns the other way: edge 2 runs back along −X and edge
            // 3 continues along +Y.
            LineData0.InputStartAngleFormula = "90";
            LineData1.InputStartAngleFormula = "90";
            LineData2.InputStartAngleFormula = "90";
            LineData3.InputStartAngleFormula = "270";
            LineData4.InputStartAngleFormula = "90";
            LineData5.InputStartAngleFormula = "90";

            // All six floor edges receive identical face-side and numeric settings in one call.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, new BuildLine[] { LineData0, LineData1, LineData2, LineData3, LineData4, LineData5 });

            // These references are the lines gauged later: edge 0 for L, edge 5 for W, edge 1 for
            // W1 and edge 4 for W2.
            lineDataL = LineData0;
            lineDataW = LineData5;
            lineDataW1 = LineData1;
            lineDataW2 = LineData4;

            #endregion

            #region 立柱与顶面线

            //插入顶部点
            Point3D ps7 = new Point3D(0, 0, 200);
            // The six top points mirror the floor points at height 200, including the repeated
            // pairs. Their index order matches the floor, so pillar i joins floor point i to top
            // point i.
            Point p6 = (Point)buildPage.InsertPoint(this, ps7, enPointMode.MainSidePoint);

            Point3D ps8 = new Point3D(300, 0, 200);
            Point p7 = (Point)buildPage.InsertPoint(this, ps8, enPointMode.MainSidePoint);

            Point3D ps9 = new Point3D(300, 200, 200);
            Point p8 = (Point)buildPage.InsertPoint(this, ps9, enPointMode.MainSidePoint);

            Point3D ps10 = new Point3D(220, 200, 200);
            Point p9 = (Point)buildPage.InsertPoint(this, ps10, enPointMode.MainSidePoint);

            Point3D ps11 = new Point3D(300, 200, 200);
            Point p10 = (Point)buildPage.InsertPoint(this, ps11, enPointMode.MainSidePoint);

            Point3D ps12 = new Point3D(220, 200, 200);
            Point p11 = (Point)buildPage.InsertPoint(this, ps12, enPointMode.MainSidePoint);

            //插入立柱线
            BuildLine PillarData0 = ((Line)buildPage.InsertLine(this, p0, p6, enLineMode.PillarLine)).EntityData as BuildLine;
            // Each pillar takes H as its length. Only pillar 0 is kept (as lineDataH) for the H
            // gauge.
            PillarData0.InputLengthFormula = "H";

            BuildLine PillarData1 = ((Line)buildPage.InsertLine(this, p1, p7, enLineMode.PillarLine)).EntityData as BuildLine;
            PillarData1.InputLengthFormula = "H";

            BuildLine PillarData2 = ((Line)buildPage.InsertLine(this, p2, p8, enLineMode.PillarLine)).EntityData as BuildLine;
            PillarData2.InputLengthFormula = "H";

            BuildLine PillarData3 = ((Line)buildPage.InsertLine(this, p3, p9, enLineMode.PillarLine)).EntityData as BuildLine;
            PillarData3.InputLengthFormula = "H";

            BuildLine PillarData4 = ((Line)buildPage.InsertLine(this, p4, p10, enLineMode.PillarLine)).EntityData as BuildLine;
            PillarData4.InputLengthFormula = "H";

            BuildLine PillarData5 = ((Line)buildPage.InsertLine(this, p5, p11, enLineMode.PillarLine)).EntityData as BuildLine;
            PillarData5.InputLengthFormula = "H";

            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, new BuildLine[] { PillarData0, PillarData1, PillarData2, PillarData3, PillarData4, PillarData5 });

            lineDataH = PillarData0;

            //插入顶面线
            Line TopLine0 = (Line)buildPage.InsertLine(this, p6, p7, enLineMode.MainSideLine);
            // Unlike the floor and extension edges, the top edges get no length or angle formula
            // of their own.
            BuildLine TopData0 = TopLine0.EntityData as BuildLine;

            Line TopLine1 = (Line)buildPage.InsertLine(this, p7, p8, enLineMode.MainSideLine);
            BuildLine TopData1 = TopLine1.EntityData as BuildLine;

            Line TopLine2 = (Line)buildPage.InsertLine(this, p8, p9, enLineMode.MainSideLine);
            BuildLine TopData2 = TopLine2.EntityData as BuildLine;

            Line TopLine3 = (Line)buildPage.InsertLine(this, p9, p10, enLineMode.MainSideLine);
            BuildLine TopData3 = TopLine3.EntityData as BuildLine;

            Line TopLine4 = (Line)buildPage.InsertLine(this, p10, p11, enLineMode.MainSideLine);
            BuildLine TopData4 = TopLine4.EntityData as BuildLine;

            Line TopLine5 = (Line)buildPage.InsertLine(this, p11, p6, enLineMode.MainSideLine);
            BuildLine TopData5 = TopLine5.EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, new BuildLine[] { TopData0, TopData1, TopData2, TopData3, TopData4, TopData5 });

            //插入侧面
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)LineData0.BaseLine, (Line)PillarData1.BaseLine, (Line)TopData0.BaseLine, (Line)PillarData0.BaseLine });
            // Like the first face above, each side face is a quad of floor edge i, pillar i+1, top
            // edge i and pillar i. Face i therefore stands over floor edge i, and the last face
            // wraps back to pillar 0.
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)LineData1.BaseLine, (Line)PillarData2.BaseLine, (Line)TopData1.BaseLine, (Line)PillarData1.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)LineData2.BaseLine, (Line)PillarData3.BaseLine, (Line)TopData2.BaseLine, (Line)PillarData2.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)LineData3.BaseLine, (Line)PillarData4.BaseLine, (Line)TopData3.BaseLine, (Line)PillarData3.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)LineData4.BaseLine, (Line)PillarData5.BaseLine, (Line)TopData4.BaseLine, (Line)PillarData4.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)LineData5.BaseLine, (Line)PillarData0.BaseLine, (Line)TopData5.BaseLine, (Line)PillarData5.BaseLine });

            #endregion

            #region 延伸点线

            //插入延伸点
            Point3D ps13 = new Point3D(0, 0, 200);
            Point3D ps14 = new Point3D(300, 0, 200);
            Point3D ps15 = new Point3D(300, 200, 200);
            Point3D ps16 = new Point3D(220, 200, 200);
            Point3D ps17 = new Point3D(300, 200, 200);
            Point3D ps18 = new Point3D(220, 200, 200);

            // The extension corners start at the top corner coordinates and are inserted as
            // ExtentPoint, in the same order as the top points.
            Point p12 = (Point)buildPage.InsertPoint(this, ps13, enPointMode.ExtentPoint);
            Point p13 = (Point)buildPage.InsertPoint(this, ps14, enPointMode.ExtentPoint);
            Point p14 = (Point)buildPage.InsertPoint(this, ps15, enPointMode.ExtentPoint);
            Point p15 = (Point)buildPage.InsertPoint(this, ps16, enPointMode.ExtentPoint);
            Point p16 = (Point)buildPage.InsertPoint(this, ps17, enPointMode.ExtentPoint);
            Point p17 = (Point)buildPage.InsertPoint(this, ps18, enPointMode.ExtentPoint);

            // Each corner's X and Y formulas name the extensions of the two extension edges that
            // meet there. p12 joins edge 5 (EW) and edge 0 (EL); p13 joins edge 0 (EL) and edge 1
            // (EW1); p14 joins EW1 and EL2; p15 joins EL2 and EW2; p16 joins EW2 and EL1; p17
            // joins EL1 and EW. Every Z formula is H.
            BuildPoint PointData12 = p12.EntityData as BuildPoint;
            // The negative signs put this corner on the −X and −Y side, opposite the positive EW1
            // and EL2 used at the right and back corners.
            PointData12.PointXLocationFormula = "-EW/2";
            PointData12.PointYLocationFormula = "-EL/2";
            PointData12.PointZLocationFormula = "H";

            BuildPoint PointData13 = p13.EntityData as BuildPoint;
            PointData13.PointXLocationFormula = "EW1/2";
            PointData13.PointYLocationFormula = "-EL/2";
            PointData13.PointZLocationFormula = "H";

            BuildPoint PointData14 = p14.EntityData as BuildPoint;
            PointData14.PointXLocationFormula = "EW1/2";
            PointData14.PointYLocationFormula = "EL2/2";
            PointData14.PointZLocationFormula = "H";

            BuildPoint PointData15 = p15.EntityData as BuildPoint;
            PointData15.PointXLocationFormula = "EW2/2";
            PointData15.PointYLocationFormula = "EL2/2";
            PointData15.PointZLocationFormula = "H";

            BuildPoint PointData16 = p16.EntityData as BuildPoint;
            PointData16.PointXLocationFormula = "EW2/2";
            PointData16.PointYLocationFormula = "EL1/2";
            PointData16.PointZLocationFormula = "H";

            BuildPoint PointData17 = p17.EntityData as BuildPoint;
            PointData17.PointXLocationFormula = "-EW/2";
            PointData17.PointYLocationFormula = "EL1/2";
            PointData17.PointZLocationFormula = "H";

            //插入延伸线
            Line ExtentLine0 = (Line)buildPage.InsertLine(this, p12, p13, enLineMode.ExtentLine);
            BuildLine ExtentData0 = ExtentLine0.EntityData as BuildLine;
            // The extension lengths close the same way the floor loop does. Along X:
            // (L+EW1+EW)-(L-W2+EW1-EW2)-(W2+EW2+EW)=0. Along Y:
            // (W1+EL+EL2)+(W-W1+EL1-EL2)-(W+EL1+EL)=0. With L=300, W=200, W1=120, W2=80 and every
            // extension 20, the edges are 340, 160, 220, 80, 120, 240.
            ExtentData0.InputLengthFormula = "L+EW1+EW";

            Line ExtentLine1 = (Line)buildPage.InsertLine(this, p13, p14, enLineMode.ExtentLine);
            BuildLine ExtentData1 = ExtentLine1.EntityData as BuildLine;
            ExtentData1.InputLengthFormula = "W1+EL+EL2";

            Line ExtentLine2 = (Line)buildPage.InsertLine(this, p14, p15, enLineMode.ExtentLine);
            BuildLine ExtentData2 = ExtentLine2.EntityData as BuildLine;
            // This follows the floor edge L-W2, adds the outer extension and subtracts the one at
            // the inner corner.
            ExtentData2.InputLengthFormula = "L-W2+EW1-EW2";

            Line ExtentLine3 = (Line)buildPage.InsertLine(this, p15, p16, enLineMode.ExtentLine);
            BuildLine ExtentData3 = ExtentLine3.EntityData as BuildLine;
            // This mirrors edge 2: it follows floor edge W-W1, adds the outer extension EL1 and
            // subtracts EL2 at the inner corner.
            ExtentData3.InputLengthFormula = "W-W1+EL1-EL2";

            Line ExtentLine4 = (Line)buildPage.InsertLine(this, p16, p17, enLineMode.ExtentLine);
            BuildLine ExtentData4 = ExtentLine4.EntityData as BuildLine;
            ExtentData4.InputLengthFormula = "W2+EW2+EW";

            Line ExtentLine5 = (Line)buildPage.InsertLine(this, p17, p12, enLineMode.ExtentLine);
            BuildLine ExtentData5 = ExtentLine5.EntityData as BuildLine;
            ExtentData5.InputLengthFormula = "W+EL1+EL";
            // Closes the extension loop from p17 back to p12, as the floor loop is closed.
            ExtentData5.BuildLineType = enBuildLineType.CloseLine;

            // The angle pattern copies the floor, with 270 at edge 3, so the extension outline
            // keeps the same L shape.
            ExtentData0.InputStartAngleFormula = "90";
            ExtentData1.InputStartAngleFormula = "90";
            ExtentData2.InputStartAngleFormula = "90";
            ExtentData3.InputStartAngleFormula = "270";
            ExtentData4.InputStartAngleFormula = "90";
            ExtentData5.InputStartAngleFormula = "90";

            // The extension edges get the same settings as the top edges.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, new BuildLine[] { ExtentData0, ExtentData1, ExtentData2, ExtentData3, ExtentData4, ExtentData5 });

            //插入中点
            Point TopMid0 = (Point)buildPage.InsertPoint(this, TopLine0.MidPoint, enPointMode.LineMidPoint);
            // A midpoint is inserted on each top edge here, and on each extension edge below. Top
            // midpoint i is later joined to extension midpoint i.
            Point TopMid1 = (Point)buildPage.InsertPoint(this, TopLine1.MidPoint, enPointMode.LineMidPoint);
            Point TopMid2 = (Point)buildPage.InsertPoint(this, TopLine2.MidPoint, enPointMode.LineMidPoint);
            Point TopMid3 = (Point)buildPage.InsertPoint(this, TopLine3.MidPoint, enPointMode.LineMidPoint);
            Point TopMid4 = (Point)buildPage.InsertPoint(this, TopLine4.MidPoint, enPointMode.LineMidPoint);
            Point TopMid5 = (Point)buildPage.InsertPoint(this, TopLine5.MidPoint, enPointMode.LineMidPoint);

            // Extension midpoints are taken from the extension lines as just inserted, in edge
            // order 0–5.
            Point ExtentMid0 = (Point)buildPage.InsertPoint(this, ExtentLine0.MidPoint, enPointMode.LineMidPoint);
            Point ExtentMid1 = (Point)buildPage.InsertPoint(this, ExtentLine1.MidPoint, enPointMode.LineMidPoint);
            Point ExtentMid2 = (Point)buildPage.InsertPoint(this, ExtentLine2.MidPoint, enPointMode.LineMidPoint);
            Point ExtentMid3 = (Point)buildPage.InsertPoint(this, ExtentLine3.MidPoint, enPointMode.LineMidPoint);
            Point ExtentMid4 = (Point)buildPage.InsertPoint(this, ExtentLine4.MidPoint, enPointMode.LineMidPoint);
            Point ExtentMid5 = (Point)buildPage.InsertPoint(this, ExtentLine5.MidPoint, enPointMode.LineMidPoint);

            //插入中点连线
            lineDataEL = ((Line)buildPage.InsertLine(this, TopMid0, ExtentMid0, enLineMode.MidPointLine)).EntityData as BuildLine;
            // Each midpoint line's length is the extension of its edge: edge 0 EL, edge 1 EW1,
            // edge 2 EL2, edge 3 EW2, edge 4 EL1, edge 5 EW. These lines become the six extension
            // gauge fields.
            lineDataEL.InputLengthFormula = "EL";

            lineDataEW1 = ((Line)buildPage.InsertLine(this, TopMid1, ExtentMid1, enLineMode.MidPointLine)).EntityData as BuildLine;
            lineDataEW1.InputLengthFormula = "EW1";

            lineDataEL2 = ((Line)buildPage.InsertLine(this, TopMid2, ExtentMid2, enLineMode.MidPointLine)).EntityData as BuildLine;
            lineDataEL2.InputLengthFormula = "EL2";

            lineDataEW2 = ((Line)buildPage.InsertLine(this, TopMid3, ExtentMid3, enLineMode.MidPointLine)).EntityData as BuildLine;
            lineDataEW2.InputLengthFormula = "EW2";

            lineDataEL1 = ((Line)buildPage.InsertLine(this, TopMid4, ExtentMid4, enLineMode.MidPointLine)).EntityData as BuildLine;
            lineDataEL1.InputLengthFormula = "EL1";

            lineDataEW = ((Line)buildPage.InsertLine(this, TopMid5, ExtentMid5, enLineMode.MidPointLine)).EntityData as BuildLine;
            lineDataEW.InputLengthFormula = "EW";

            //侧面关联延伸线
            List<BuildSurface> sideFaces = ChildItems.OfType<BuildSurface>().Where(s => s.SurfaceMode == enSurfaceMode.SideFace).ToList();
            // The pairing is by list position, so side face i gets extension edge i only if
            // ChildItems lists the side faces in insertion order. Fewer than six side faces would
            // throw ArgumentOutOfRangeException.
            sideFaces[0].ExtentLine = ExtentData0;
            sideFaces[1].ExtentLine = ExtentData1;
            sideFaces[2].ExtentLine = ExtentData2;
            sideFaces[3].ExtentLine = ExtentData3;
            sideFaces[4].ExtentLine = ExtentData4;
            sideFaces[5].ExtentLine = ExtentData5;

            //插入顶面
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)TopData0.BaseLine, (Line)TopData1.BaseLine, (Line)TopData2.BaseLine, (Line)TopData3.BaseLine, (Line)TopData4.BaseLine, (Line)TopData5.BaseLine });

            //插入延伸面
            buildPage.InsertSurface(this, enSurfaceMode.ExtentFace, new Line[] { (Line)ExtentData0.BaseLine, (Line)ExtentData1.BaseLine, (Line)ExtentData2.BaseLine, (Line)ExtentData3.BaseLine, (Line)ExtentData4.BaseLine, (Line)ExtentData5.BaseLine });

            #endregion
        }

        //读取参数值
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // The keys are the exact variable names used in the formula strings above, so renaming
            // a key breaks the formulas that use it. float.ToString() follows the current culture.
            var dicValue = new Dictionary<string, string>() {{"H",this.H.ToString()},{ "L",this.L.ToString()},{ "W",this.W.ToString()},{ "W1",this.W1.ToString()},{ "W2",this.W2.ToString()},{"EL",this.EL.ToString()},{"EW",this.EW.ToString()},{"EL1",this.EL1.ToString()},
                {"EL2",this.EL2.ToString()},{"EW1",this.EW1.ToString()},{"EW2",this.EW2.ToString()} };
            return dicValue;
        }

        /// <summary>
        /// Shows a single parameter's dimension on the page and turns the view toward it. Each
        /// branch pairs the gauge code with its line, a dimension plane and an X/Y offset.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);

            // If strGaugeCode matches no branch, only the clearing below happens and the view
            // turns to this top-down vector.
            Vector3D viewVector = new Vector3D(0, 0, 1);
            var buildPage = this.FindPage() as BuildPage;

            // The previous highlight's layer content and labels are removed first, so only one
            // gauge is shown at a time.
            TDLayerIndex.RemoveWithLayerIndex(buildPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            buildPage.ViewLayout.Labels.Clear();

            if (strGaugeCode == "L")
            {
                // The number passed with each code is the same one CreateGauge uses for that code.
                // The ref argument lets the helper replace the stored field.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref lineDataL);
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataL, Plane.XY, 0, -500);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "W")
            {
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref lineDataW);
                Plane planeW = Plane.XY;
                // Rotating XY a quarter turn about Z makes the dimension measure along Y, which is
                // the direction the W edge runs.
                planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                // A −500 X offset places the W dimension to the −X side of its edge. W1 uses +500
                // because its edge lies on the far X side.
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataW, planeW, -500, 0);
                viewVector = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode == "W1")
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref lineDataW1);
                Plane planeW1 = Plane.XY;
                planeW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataW1, planeW1, 500, 0);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "W2")
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref lineDataW2);
                // W2 runs along X, so it keeps plain XY and is pushed 200 toward +Y instead.
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataW2, Plane.XY, 0, 200);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "H")
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref lineDataH);
                // H is a vertical pillar, so it is dimensioned in the ZX plane.
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataH, Plane.ZX, -500, 0);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "EL")
            {
                // All six extension codes share the ZX plane, the −500 X offset and a straight
                // front view (0,-1,0); only the line and number differ.
                BuildHelper.GetFormulaBuildLine(this, 25, strGaugeCode, ref lineDataEL);
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataEL, Plane.ZX, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode == "EL1")
            {
                BuildHelper.GetFormulaBuildLine(this, 29, strGaugeCode, ref lineDataEL1);
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataEL1, Plane.ZX, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode == "EL2")
            {
                BuildHelper.GetFormulaBuildLine(this, 27, strGaugeCode, ref lineDataEL2);
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataEL2, Plane.ZX, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode == "EW")
            {
                BuildHelper.GetFormulaBuildLine(this, 30, strGaugeCode, ref lineDataEW);
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataEW, Plane.ZX, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode == "EW1")
            {
                BuildHelper.GetFormulaBuildLine(this, 26, strGaugeCode, ref lineDataEW1);
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataEW1, Plane.ZX, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode == "EW2")
            {
                BuildHelper.GetFormulaBuildLine(this, 28, strGaugeCode, ref lineDataEW2);
                ShowGaugeDimension(buildPage, strGaugeCode, lineDataEW2, Plane.ZX, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }

            // The view is set once, after the branch, using whichever vector the matched code
            // chose.
            buildPage.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Draws one red linear dimension between the line's endpoints, with a label showing only
        /// the code.
        /// </summary>
        private static void ShowGaugeDimension(BuildPage buildPage, string strGaugeCode, BuildLine lineData, Plane plane, double offsetX, double offsetY)
        {
            var parseMidPoint = GetMidPoint(lineData);
            // Only X and Y are shifted; Z is kept. For example, midpoint (150,0,0) with offset
            // (0,-500) gives (150,-500,0).
            var newMidPoint = new Point3D(parseMidPoint.X + offsetX, parseMidPoint.Y + offsetY, parseMidPoint.Z);

            LinearDim hDim = new LinearDim(plane, lineData.StartBasePoint.BasePoint3D, lineData.EndBasePoint.BasePoint3D, newMidPoint, 300);
            hDim.LineWeight = 5;

            // The label sits at the unshifted midpoint and shows the code without any value.
            buildPage.ViewLayout.Labels.Add(new LeaderAndText(parseMidPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
            buildPage.ViewLayout.Entities.Add(hDim, 15, System.Drawing.Color.Red);
        }

        /// <summary>
        /// Rebuilds the gauge list from scratch each call, one entry per parameter, eleven in all.
        /// </summary>
        public override void CreateGauge()
        {
            Gauges.Clear();

            #region 创建L尺寸线

            BuildHelper.GetFormulaBuildLine(this, 1, "L", ref lineDataL);
            // CreateGauge offsets by 300, while SelectedHouseGauge uses 500 (200 for W2) for the
            // same codes.
            AddGauge("L", lineDataL, Plane.XY, 0, -300, (viewType)11);

            #endregion

            #region 创建W尺寸线

            BuildHelper.GetFormulaBuildLine(this, 6, "W", ref lineDataW);
            Plane newPlaneW = Plane.XY;
            newPlaneW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            AddGauge("W", lineDataW, newPlaneW, -300, 0, (viewType)23);

            #endregion

            #region 创建 右侧宽度W1 尺寸线

            BuildHelper.GetFormulaBuildLine(this, 2, "W1", ref lineDataW1);
            Plane newPlaneW1 = Plane.XY;
            newPlaneW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            AddGauge("W1", lineDataW1, newPlaneW1, 300, 0, (viewType)15);

            #endregion

            #region 创建 上侧宽度W2尺寸线

            BuildHelper.GetFormulaBuildLine(this, 5, "W2", ref lineDataW2);
            AddGauge("W2", lineDataW2, Plane.XY, 0, 300, (viewType)19);

            #endregion

            #region 创建高度H

            BuildHelper.GetFormulaBuildLine(this, 7, "H", ref lineDataH);
            AddGauge("H", lineDataH, Plane.ZX, -300, 0, (viewType)11);

            #endregion

            #region 创建延伸尺寸线

            BuildHelper.GetFormulaBuildLine(this, 25, "EL", ref lineDataEL);
            AddGauge("EL", lineDataEL, Plane.ZX, -300, 0, (viewType)11);

            BuildHelper.GetFormulaBuildLine(this, 29, "EL1", ref lineDataEL1);
            AddGauge("EL1", lineDataEL1, Plane.ZX, -300, 0, (viewType)11);

            BuildHelper.GetFormulaBuildLine(this, 27, "EL2", ref lineDataEL2);
            AddGauge("EL2", lineDataEL2, Plane.ZX, -300, 0, (viewType)11);

            BuildHelper.GetFormulaBuildLine(this, 30, "EW", ref lineDataEW);
            AddGauge("EW", lineDataEW, Plane.ZX, -300, 0, (viewType)11);

            BuildHelper.GetFormulaBuildLine(this, 26, "EW1", ref lineDataEW1);
            AddGauge("EW1", lineDataEW1, Plane.ZX, -300, 0, (viewType)11);

            BuildHelper.GetFormulaBuildLine(this, 28, "EW2", ref lineDataEW2);
            AddGauge("EW2", lineDataEW2, Plane.ZX, -300, 0, (viewType)11);

            #endregion
        }

        /// <summary>
        /// Builds one BuildGauge holding a linear dimension and a label, then appends it to Gauges.
        /// </summary>
        private void AddGauge(string gaugeCode, BuildLine lineData, Plane plane, double offsetX, double offsetY, viewType gaugeViewType)
        {
            var midPoint = GetMidPoint(lineData);
            var resultPoint = new Point3D(midPoint.X + offsetX, midPoint.Y + offsetY, midPoint.Z);

            LinearDim newHLengthDim = new LinearDim(plane, lineData.StartBasePoint.BasePoint3D, lineData.EndBasePoint.BasePoint3D, new Point3D(resultPoint.X, resultPoint.Y, resultPoint.Z), 300.0);
            newHLengthDim.LineWeight = 5f;
            // A single space suppresses the dimension's own text, so the label carries the value
            // instead.
            newHLengthDim.TextOverride = " ";

            // The format "0.##" drops trailing zeros. A distance of 254.456 gives "L:254.46", and
            // 300 gives "L:300".
            string labelText = gaugeCode + ":" + newHLengthDim.Distance.ToString("0.##");

            BuildGauge gauge = new BuildGauge();
            gauge.Name = gaugeCode;
            // Unlike ShowGaugeDimension, this label is placed at the offset point rather than at
            // the midpoint.
            gauge.GaugeLabel = new LeaderAndText(resultPoint, labelText, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = newHLengthDim;
            gauge.ViewType = gaugeViewType;
            Gauges.Add(gauge);
        }

        /// <summary>
        /// Averages the two base points coordinate by coordinate. For example, (0,0,0) and
        /// (300,0,0) give (150,0,0).
        /// </summary>
        private static Point3D GetMidPoint(BuildLine lineData)
        {
            Point3D start = lineData.StartBasePoint.BasePoint3D;
            Point3D end = lineData.EndBasePoint.BasePoint3D;
            return new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
        }

        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D viewVector = base.GetViewVector(face);

            // The name checks run in order, and the first match wins. Only "面04" gets a view
            // tilted toward −X; the other five matches use (0,-1,1).
            if (face.Name.Contains("面01"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                viewVector = new Vector3D(-1, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            // A face whose name contains none of the six markers keeps the base class's vector.
            return viewVector;
        }

        /// <summary>
        /// 序列化方法
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            #region 保存数据
            // The base data is written first, and each parameter is saved under the same name it
            // has in the formulas.
            base.Serialize(writer);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("W1", this.W1);
            writer.WriteFloat("W2", this.W2);
            writer.WriteFloat("L", this.L);
            writer.WriteFloat("EL", this.EL);
            writer.WriteFloat("EL1", this.EL1);
            writer.WriteFloat("EL2", this.EL2);
            writer.WriteFloat("EW", this.EW);
            writer.WriteFloat("EW1", this.EW1);
            writer.WriteFloat("EW2", this.EW2);
            #endregion
        }

        /// <summary>
        /// 恢复方法
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            #region 恢复数据
            // The base reads first, matching Serialize, and the keys must match the names written
            // there.
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.W = reader.ReadFloat("W");
            this.W1 = reader.ReadFloat("W1");
            this.W2 = reader.ReadFloat("W2");
            this.L = reader.ReadFloat("L");
            this.EL = reader.ReadFloat("EL");
            this.EL1 = reader.ReadFloat("EL1");
            this.EL2 = reader.ReadFloat("EL2");
            this.EW = reader.ReadFloat("EW");
            this.EW1 = reader.ReadFloat("EW1");
            this.EW2 = reader.ReadFloat("EW2");
            #endregion
        }


        /// <summary>
        /// 该方法是为线的三维显示做准备
        /// </summary>
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            // Takes the sixth entry of the face's BuildLines as the vertical line and the first as
            // the horizontal. The face needs at least six lines, or the index throws.
            lineVer = face.BuildLines[5];
            lineHor = face.BuildLines[0];
        }

    }
}
