/*
 * Builds a parametric building unit from eleven float dimensions: a six-edged floor outline, a
 * pillar at each corner, a matching top outline, side walls, and a roof-extension outline pushed
 * out edge by edge. InitHourse creates the whole model once on the owning BuildPage. Each line's
 * length and each extension corner's position is given as a formula naming the parameters, and
 * ReadBuildHouseParmValue supplies those names with their current values. CreateGauge and
 * SelectedHouseGauge fetch the measuring lines again and turn them into Eyeshot linear dimensions:
 * the first stores them as gauges, and the second draws one in the viewport and turns the camera
 * toward it. Serialize and Deserialize persist the same eleven values under the same names.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ZalveZa.TD.BuildDesigner.Utils;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// Building unit 1006. It holds the dimension parameters and builds, measures and views the
    /// geometry they describe, using the page, child items and gauge list inherited from
    /// BuildHourse.
    /// </summary>
    public class Hourse1006 : BuildHourse
    {
        /// <summary>
        /// Every dimension starts at the float default of zero until it is set or read by
        /// Deserialize.
        /// </summary>
        public Hourse1006()
        {
        }

        /// <summary>
        /// Hands the owning page to the base class. The dimensions still start at zero here.
        /// </summary>
        public Hourse1006(BuildPage page)
            : base(page)
        {
        }

        #region --  1. Development Editor   --

        #region --  1.Hourse Parameters   --

        /// <summary>
        /// The backing fields accept any value with no checks, so zero or negative sizes flow
        /// unchanged into the length formulas that name them.
        /// </summary>
        private float totalWidth;
        /// <summary>
        /// 1:总宽度L
        /// </summary>
        [Browsable(true), DisplayName("1:总宽度L")]
        public float L
        {
            get { return totalWidth; }
            set { totalWidth = value; }
        }

        private float depth;
        /// <summary>
        /// 2:深度W
        /// </summary>
        [Browsable(true), DisplayName("2:深度W")]
        public float W
        {
            get { return depth; }
            set { depth = value; }
        }

        private float totalHeight;
        /// <summary>
        /// 5:总高度H
        /// </summary>
        [Browsable(true), DisplayName("5:总高度H")]
        public float H
        {
            get { return totalHeight; }
            set { totalHeight = value; }
        }

        /// <summary>
        /// W1 and W2 are subtracted in the floor formulas W-W1 and L-W2. With W=200 and W1=250, the
        /// fourth floor edge's formula evaluates to -50.
        /// </summary>
        private float leftWidth;
        /// <summary>
        /// 3:左侧宽度W1
        /// </summary>
        [Browsable(true), DisplayName("3:左侧宽度W1")]
        public float W1
        {
            get { return leftWidth; }
            set { leftWidth = value; }
        }

        private float topWidth;
        /// <summary>
        /// 4:上侧宽度W2
        /// </summary>
        [Browsable(true), DisplayName("4:上侧宽度W2")]
        public float W2
        {
            get { return topWidth; }
            set { topWidth = value; }
        }

        /// <summary>
        /// Each extension amount belongs to one roof edge: EL to the L edge, EW to the W edge, EL2
        /// to the W2 edge, EW2 to the fourth edge, EL1 to the fifth and EW1 to the W1 edge, as the
        /// midpoint lines in InitHourse pair them.
        /// </summary>
        private float frontExtend;
        /// <summary>
        /// 6:向前延伸
        /// </summary>
        [Browsable(true), DisplayName("6:向前延伸")]
        public float EL
        {
            get { return frontExtend; }
            set { frontExtend = value; }
        }

        private float rightExtend;
        /// <summary>
        /// 7:向右延伸
        /// </summary>
        [Browsable(true), DisplayName("7:向右延伸")]
        public float EW
        {
            get { return rightExtend; }
            set { rightExtend = value; }
        }

        private float leftLowerExtend;
        /// <summary>
        /// 10:向左下部分延伸
        /// </summary>
        [Browsable(true), DisplayName("10:向左下部分延伸")]
        public float EW1
        {
            get { return leftLowerExtend; }
            set { leftLowerExtend = value; }
        }

        private float leftUpperExtend;
        /// <summary>
        /// 11:向左上部分延伸
        /// </summary>
        [Browsable(true), DisplayName("11:向左上部分延伸")]
        public float EW2
        {
            get { return leftUpperExtend; }
            set { leftUpperExtend = value; }
        }

        /// <summary>
        /// EL1 and EL2 also appear inside the fourth extension edge's length, which subtracts EL1
        /// and adds EL2.
        /// </summary>
        private float rearLeftExtend;
        /// <summary>
        /// 8:向后左部分延伸
        /// </summary>
        [Browsable(true), DisplayName("8:向后左部分延伸")]
        public float EL1
        {
            get { return rearLeftExtend; }
            set { rearLeftExtend = value; }
        }

        private float rearRightExtend;
        /// <summary>
        /// 9:向后右部分延伸
        /// </summary>
        [Browsable(true), DisplayName("9:向后右部分延伸")]
        public float EL2
        {
            get { return rearRightExtend; }
            set { rearRightExtend = value; }
        }
        #endregion

        #region --  2.BusinessHourse Unit ID   --

        /// <summary>
        /// The same fixed number is returned for every instance, whatever the parameter values.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1006;
            }
        }

        #endregion

        #region --  3.Data Initialize   --

        /// <summary>
        /// The view types are cast from integers rather than named members. CreateGauge stores one
        /// with each gauge it adds.
        /// </summary>
        private const viewType FrontGaugeView = (viewType)11;
        private const viewType RightGaugeView = (viewType)15;
        private const viewType RearGaugeView = (viewType)19;
        private const viewType LeftGaugeView = (viewType)23;

        /// <summary>
        /// These are cached handles to the lines whose lengths show each parameter. InitHourse
        /// assigns them, and both gauge methods refresh them by reference before measuring.
        /// </summary>
        private BuildLine lineL;
        private BuildLine lineW;
        private BuildLine lineW1;
        private BuildLine lineW2;
        private BuildLine lineH;
        private BuildLine lineEL;
        private BuildLine lineEL1;
        private BuildLine lineEL2;
        private BuildLine lineEW;
        private BuildLine lineEW1;
        private BuildLine lineEW2;

        /// <summary>
        /// Builds the model in dependency order: points before the lines that join them, lines
        /// before the faces they bound, and extension lines before the side faces are linked to
        /// them.
        /// </summary>
        public override void InitHourse()
        {
            // The explicit cast throws InvalidCastException if FindPage returns anything other
            // than a BuildPage.
            BuildPage buildPage = (BuildPage)FindPage();

            // The literal coordinates repeat (location 5 equals 3, and 6 equals 4), so the
            // outline's shape comes from the length and angle formulas set on the lines below, not
            // from these values.
            Point3D floorLocation1 = new Point3D(0, 0, 0);
            Point3D floorLocation2 = new Point3D(300, 0, 0);
            Point3D floorLocation3 = new Point3D(300, 200, 0);
            Point3D floorLocation4 = new Point3D(220, 200, 0);
            Point3D floorLocation5 = new Point3D(300, 200, 0);
            Point3D floorLocation6 = new Point3D(220, 200, 0);
            // The floor points are the outline corners in loop order 1 to 6. Each floor line runs
            // from one corner to the next, and the last one returns to corner 1.
            Point floorPoint1 = (Point)buildPage.InsertPoint(this, floorLocation1, enPointMode.FloorPoint);
            Point floorPoint2 = (Point)buildPage.InsertPoint(this, floorLocation2, enPointMode.FloorPoint);
            Point floorPoint3 = (Point)buildPage.InsertPoint(this, floorLocation3, enPointMode.FloorPoint);
            Point floorPoint4 = (Point)buildPage.InsertPoint(this, floorLocation4, enPointMode.FloorPoint);
            Point floorPoint5 = (Point)buildPage.InsertPoint(this, floorLocation5, enPointMode.FloorPoint);
            Point floorPoint6 = (Point)buildPage.InsertPoint(this, floorLocation6, enPointMode.FloorPoint);
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);
            new BuildPoint(floorPoint4);
            new BuildPoint(floorPoint5);
            new BuildPoint(floorPoint6);

            // The edge lengths close the loop because W2 plus L-W2 equals L, and W1 plus W-W1
            // equals W. For example, L=300, W=200, W1=120 and W2=80 give edges of 300, 200, 80,
            // 80, 220 and 120.
            lineL = InsertBuildLine(buildPage, floorPoint1, floorPoint2, enLineMode.FloorBase);
            lineL.InputLengthFormula = "L";
            lineW = InsertBuildLine(buildPage, floorPoint2, floorPoint3, enLineMode.FloorBase);
            lineW.InputLengthFormula = "W";
            lineW2 = InsertBuildLine(buildPage, floorPoint3, floorPoint4, enLineMode.FloorBase);
            lineW2.InputLengthFormula = "W2";
            BuildLine floorLine4 = InsertBuildLine(buildPage, floorPoint4, floorPoint5, enLineMode.FloorBase);
            floorLine4.InputLengthFormula = "W-W1";
            BuildLine floorLine5 = InsertBuildLine(buildPage, floorPoint5, floorPoint6, enLineMode.FloorBase);
            floorLine5.InputLengthFormula = "L-W2";
            lineW1 = InsertBuildLine(buildPage, floorPoint6, floorPoint1, enLineMode.FloorBase);
            lineW1.InputLengthFormula = "W1";
            // CloseLine marks the sixth line as the one that returns to the first point.
            lineW1.BuildLineType = enBuildLineType.CloseLine;
            // Only the fifth line starts at 270. With these lengths the loop can close only if the
            // turn at corner 5 goes the opposite way to the other five, which forms the single
            // inward corner of the notched outline.
            lineL.InputStartAngleFormula = "90";
            lineW.InputStartAngleFormula = "90";
            lineW2.InputStartAngleFormula = "90";
            floorLine4.InputStartAngleFormula = "90";
            floorLine5.InputStartAngleFormula = "270";
            lineW1.InputStartAngleFormula = "90";
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[] { lineL, lineW, lineW2, floorLine4, floorLine5, lineW1 });

            // The top corners start at height 200 and repeat locations 3 and 4 for 5 and 6, just
            // as the floor corners do.
            Point3D topLocation1 = new Point3D(0, 0, 200);
            Point3D topLocation2 = new Point3D(300, 0, 200);
            Point3D topLocation3 = new Point3D(300, 200, 200);
            Point3D topLocation4 = new Point3D(220, 200, 200);
            Point3D topLocation5 = new Point3D(300, 200, 200);
            Point3D topLocation6 = new Point3D(220, 200, 200);
            Point topPoint1 = (Point)buildPage.InsertPoint(this, topLocation1, enPointMode.MainSidePoint);
            Point topPoint2 = (Point)buildPage.InsertPoint(this, topLocation2, enPointMode.MainSidePoint);
            Point topPoint3 = (Point)buildPage.InsertPoint(this, topLocation3, enPointMode.MainSidePoint);
            Point topPoint4 = (Point)buildPage.InsertPoint(this, topLocation4, enPointMode.MainSidePoint);
            Point topPoint5 = (Point)buildPage.InsertPoint(this, topLocation5, enPointMode.MainSidePoint);
            Point topPoint6 = (Point)buildPage.InsertPoint(this, topLocation6, enPointMode.MainSidePoint);

            // A pillar joins each floor corner to the top corner above it, and every pillar has
            // length H. The pillar at corner 1 is the one kept in lineH for the H gauge.
            lineH = InsertBuildLine(buildPage, floorPoint1, topPoint1, enLineMode.PillarLine);
            lineH.InputLengthFormula = "H";
            BuildLine pillar2 = InsertBuildLine(buildPage, floorPoint2, topPoint2, enLineMode.PillarLine);
            pillar2.InputLengthFormula = "H";
            BuildLine pillar3 = InsertBuildLine(buildPage, floorPoint3, topPoint3, enLineMode.PillarLine);
            pillar3.InputLengthFormula = "H";
            BuildLine pillar4 = InsertBuildLine(buildPage, floorPoint4, topPoint4, enLineMode.PillarLine);
            pillar4.InputLengthFormula = "H";
            BuildLine pillar5 = InsertBuildLine(buildPage, floorPoint5, topPoint5, enLineMode.PillarLine);
            pillar5.InputLengthFormula = "H";
            BuildLine pillar6 = InsertBuildLine(buildPage, floorPoint6, topPoint6, enLineMode.PillarLine);
            pillar6.InputLengthFormula = "H";
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[] { lineH, pillar2, pillar3, pillar4, pillar5, pillar6 });

            // The top lines call InsertLine directly rather than the helper because the Line
            // entities themselves are needed later. Their MidPoint values place the midpoint
            // markers further down.
            Line topLine1 = (Line)buildPage.InsertLine(this, topPoint1, topPoint2, enLineMode.MainSideLine);
            BuildLine topBuildLine1 = topLine1.EntityData as BuildLine;
            Line topLine2 = (Line)buildPage.InsertLine(this, topPoint2, topPoint3, enLineMode.MainSideLine);
            BuildLine topBuildLine2 = topLine2.EntityData as BuildLine;
            Line topLine3 = (Line)buildPage.InsertLine(this, topPoint3, topPoint4, enLineMode.MainSideLine);
            BuildLine topBuildLine3 = topLine3.EntityData as BuildLine;
            Line topLine4 = (Line)buildPage.InsertLine(this, topPoint4, topPoint5, enLineMode.MainSideLine);
            BuildLine topBuildLine4 = topLine4.EntityData as BuildLine;
            Line topLine5 = (Line)buildPage.InsertLine(this, topPoint5, topPoint6, enLineMode.MainSideLine);
            BuildLine topBuildLine5 = topLine5.EntityData as BuildLine;
            Line topLine6 = (Line)buildPage.InsertLine(this, topPoint6, topPoint1, enLineMode.MainSideLine);
            BuildLine topBuildLine6 = topLine6.EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { topBuildLine1, topBuildLine2, topBuildLine3, topBuildLine4, topBuildLine5, topBuildLine6 });

            // Each side face is a four-line loop: floor edge, pillar at the edge's end, top edge,
            // then pillar at its start. Face k therefore stands on floor edge k, and the
            // ExtentLine pairing below depends on that.
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineL.BaseLine, pillar2.BaseLine, topBuildLine1.BaseLine, lineH.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineW.BaseLine, pillar3.BaseLine, topBuildLine2.BaseLine, pillar2.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineW2.BaseLine, pillar4.BaseLine, topBuildLine3.BaseLine, pillar3.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { floorLine4.BaseLine, pillar5.BaseLine, topBuildLine4.BaseLine, pillar4.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { floorLine5.BaseLine, pillar6.BaseLine, topBuildLine5.BaseLine, pillar5.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineW1.BaseLine, lineH.BaseLine, topBuildLine6.BaseLine, pillar6.BaseLine });

            // The extension corners start on the top corners. SetPointFormula then ties each
            // corner to the two extension amounts of the edges meeting there. For example, corner
            // 1 lies between the W1 edge (EW1) and the L edge (EL), and corner 2 between the L
            // edge (EL) and the W edge (EW).
            Point3D extentLocation1 = new Point3D(0, 0, 200);
            Point3D extentLocation2 = new Point3D(300, 0, 200);
            Point3D extentLocation3 = new Point3D(300, 200, 200);
            Point3D extentLocation4 = new Point3D(220, 200, 200);
            Point3D extentLocation5 = new Point3D(300, 200, 200);
            Point3D extentLocation6 = new Point3D(220, 200, 200);
            Point extentPoint1 = (Point)buildPage.InsertPoint(this, extentLocation1, enPointMode.ExtentPoint);
            Point extentPoint2 = (Point)buildPage.InsertPoint(this, extentLocation2, enPointMode.ExtentPoint);
            Point extentPoint3 = (Point)buildPage.InsertPoint(this, extentLocation3, enPointMode.ExtentPoint);
            Point extentPoint4 = (Point)buildPage.InsertPoint(this, extentLocation4, enPointMode.ExtentPoint);
            Point extentPoint5 = (Point)buildPage.InsertPoint(this, extentLocation5, enPointMode.ExtentPoint);
            Point extentPoint6 = (Point)buildPage.InsertPoint(this, extentLocation6, enPointMode.ExtentPoint);
            SetPointFormula(extentPoint1, "-EW1/2", "-EL/2", "H");
            SetPointFormula(extentPoint2, "EW/2", "-EL/2", "H");
            SetPointFormula(extentPoint3, "EW/2", "EL2/2", "H");
            SetPointFormula(extentPoint4, "-EW2/2", "EL2/2", "H");
            SetPointFormula(extentPoint5, "-EW2/2", "EL1/2", "H");
            SetPointFormula(extentPoint6, "-EW1/2", "EL1/2", "H");

            Line extentLine1 = (Line)buildPage.InsertLine(this, extentPoint1, extentPoint2, enLineMode.ExtentLine);
            BuildLine extentBuildLine1 = extentLine1.EntityData as BuildLine;
            // Each extension length is the matching roof edge plus the extensions at both of its
            // ends, less the one at the inner corner; for example L=300, EW1=20, EW=40 gives 360.
            extentBuildLine1.InputLengthFormula = "L+EW1+EW";
            // The extension lengths close the loop as the floor lengths do. Edges three plus five
            // give L+EW+EW1, matching edge one, and edges four plus six give W+EL+EL2, matching
            // edge two.
            Line extentLine2 = (Line)buildPage.InsertLine(this, extentPoint2, extentPoint3, enLineMode.ExtentLine);
            BuildLine extentBuildLine2 = extentLine2.EntityData as BuildLine;
            extentBuildLine2.InputLengthFormula = "W+EL+EL2";
            Line extentLine3 = (Line)buildPage.InsertLine(this, extentPoint3, extentPoint4, enLineMode.ExtentLine);
            BuildLine extentBuildLine3 = extentLine3.EntityData as BuildLine;
            extentBuildLine3.InputLengthFormula = "W2+EW+EW2";
            Line extentLine4 = (Line)buildPage.InsertLine(this, extentPoint4, extentPoint5, enLineMode.ExtentLine);
            BuildLine extentBuildLine4 = extentLine4.EntityData as BuildLine;
            // For example, W=200, W1=120, EL2=30 and EL1=10 give a fourth extension edge of
            // 200-120+30-10 = 100.
            extentBuildLine4.InputLengthFormula = "W-W1+EL2-EL1";
            Line extentLine5 = (Line)buildPage.InsertLine(this, extentPoint5, extentPoint6, enLineMode.ExtentLine);
            BuildLine extentBuildLine5 = extentLine5.EntityData as BuildLine;
            extentBuildLine5.InputLengthFormula = "L-W2+EW1-EW2";
            Line extentLine6 = (Line)buildPage.InsertLine(this, extentPoint6, extentPoint1, enLineMode.ExtentLine);
            BuildLine extentBuildLine6 = extentLine6.EntityData as BuildLine;
            extentBuildLine6.InputLengthFormula = "W1+EL1+EL";
            // As on the floor, the sixth extension line is tagged as the one closing back to the
            // first extension corner.
            extentBuildLine6.BuildLineType = enBuildLineType.CloseLine;
            // The start angles repeat the floor pattern, with 270 again on the fifth edge, so the
            // extension outline has the same inward corner as the footprint.
            extentBuildLine1.InputStartAngleFormula = "90";
            extentBuildLine2.InputStartAngleFormula = "90";
            extentBuildLine3.InputStartAngleFormula = "90";
            extentBuildLine4.InputStartAngleFormula = "90";
            extentBuildLine5.InputStartAngleFormula = "270";
            extentBuildLine6.InputStartAngleFormula = "90";
            // The extension lines get the same face sides and values as the top lines.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { extentBuildLine1, extentBuildLine2, extentBuildLine3, extentBuildLine4, extentBuildLine5, extentBuildLine6 });

            // Midpoint markers on each top line and each extension line become the two ends of the
            // six measuring lines built next.
            Point topMid1 = (Point)buildPage.InsertPoint(this, topLine1.MidPoint, enPointMode.LineMidPoint);
            Point topMid2 = (Point)buildPage.InsertPoint(this, topLine2.MidPoint, enPointMode.LineMidPoint);
            Point topMid3 = (Point)buildPage.InsertPoint(this, topLine3.MidPoint, enPointMode.LineMidPoint);
            Point topMid4 = (Point)buildPage.InsertPoint(this, topLine4.MidPoint, enPointMode.LineMidPoint);
            Point topMid5 = (Point)buildPage.InsertPoint(this, topLine5.MidPoint, enPointMode.LineMidPoint);
            Point topMid6 = (Point)buildPage.InsertPoint(this, topLine6.MidPoint, enPointMode.LineMidPoint);
            Point extentMid1 = (Point)buildPage.InsertPoint(this, extentLine1.MidPoint, enPointMode.LineMidPoint);
            Point extentMid2 = (Point)buildPage.InsertPoint(this, extentLine2.MidPoint, enPointMode.LineMidPoint);
            Point extentMid3 = (Point)buildPage.InsertPoint(this, extentLine3.MidPoint, enPointMode.LineMidPoint);
            Point extentMid4 = (Point)buildPage.InsertPoint(this, extentLine4.MidPoint, enPointMode.LineMidPoint);
            Point extentMid5 = (Point)buildPage.InsertPoint(this, extentLine5.MidPoint, enPointMode.LineMidPoint);
            Point extentMid6 = (Point)buildPage.InsertPoint(this, extentLine6.MidPoint, enPointMode.LineMidPoint);

            // Each measuring line runs from a top edge's midpoint to the midpoint of the extension
            // edge over it, and takes that edge's extension amount as its length. These are the
            // lines the EL and EW gauges dimension.
            lineEL = InsertBuildLine(buildPage, topMid1, extentMid1, enLineMode.MidPointLine);
            lineEL.InputLengthFormula = "EL";
            lineEW = InsertBuildLine(buildPage, topMid2, extentMid2, enLineMode.MidPointLine);
            lineEW.InputLengthFormula = "EW";
            lineEL2 = InsertBuildLine(buildPage, topMid3, extentMid3, enLineMode.MidPointLine);
            lineEL2.InputLengthFormula = "EL2";
            lineEW2 = InsertBuildLine(buildPage, topMid4, extentMid4, enLineMode.MidPointLine);
            lineEW2.InputLengthFormula = "EW2";
            lineEL1 = InsertBuildLine(buildPage, topMid5, extentMid5, enLineMode.MidPointLine);
            lineEL1.InputLengthFormula = "EL1";
            lineEW1 = InsertBuildLine(buildPage, topMid6, extentMid6, enLineMode.MidPointLine);
            lineEW1.InputLengthFormula = "EW1";

            // The indexes assume the side faces appear in ChildItems in the order they were
            // inserted above, so face k gets the extension line over the same floor edge. With
            // fewer than six side faces, the indexing throws ArgumentOutOfRangeException.
            List<BuildSurface> sideFaces = ChildItems.OfType<BuildSurface>().Where(buildSurface => buildSurface.SurfaceMode == enSurfaceMode.SideFace).ToList();
            sideFaces[0].ExtentLine = extentBuildLine1;
            sideFaces[1].ExtentLine = extentBuildLine2;
            sideFaces[2].ExtentLine = extentBuildLine3;
            sideFaces[3].ExtentLine = extentBuildLine4;
            sideFaces[4].ExtentLine = extentBuildLine5;
            sideFaces[5].ExtentLine = extentBuildLine6;

            // The roof and extension faces are added last, each bounded by its six lines in loop
            // order, once the extension lines are already linked to the side faces.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { topBuildLine1.BaseLine, topBuildLine2.BaseLine, topBuildLine3.BaseLine, topBuildLine4.BaseLine, topBuildLine5.BaseLine, topBuildLine6.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.ExtentFace, new Line[] { extentBuildLine1.BaseLine, extentBuildLine2.BaseLine, extentBuildLine3.BaseLine, extentBuildLine4.BaseLine, extentBuildLine5.BaseLine, extentBuildLine6.BaseLine });
        }

        /// <summary>
        /// Each parameter is returned under the exact name the formulas use, so a formula such as
        /// "W-W1" or "L+EW1+EW" refers to these keys. Values are formatted with float.ToString().
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            return new Dictionary<string, string>
            {
                {
                    "H",
                    H.ToString()
                },
                {
                    "L",
                    L.ToString()
                },
                {
                    "W",
                    W.ToString()
                },
                {
                    "W1",
                    W1.ToString()
                },
                {
                    "W2",
                    W2.ToString()
                },
                {
                    "EL",
                    EL.ToString()
                },
                {
                    "EW",
                    EW.ToString()
                },
                {
                    "EL1",
                    EL1.ToString()
                },
                {
                    "EL2",
                    EL2.ToString()
                },
                {
                    "EW1",
                    EW1.ToString()
                },
                {
                    "EW2",
                    EW2.ToString()
                }
            };
        }

        #endregion

        #region --  4. Handling other similar events   --

        /// <summary>
        /// Draws one temporary dimension for the chosen parameter and points the camera at it. The
        /// previous highlight is removed first by clearing the house-gauge label layer and every
        /// viewport label. An unknown code draws nothing and leaves the view vector at (0, 0, 1).
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D viewVector = new Vector3D(0, 0, 1);
            BuildPage buildPage = (BuildPage)FindPage();
            ViewportLayout viewLayout = buildPage.ViewLayout;
            TDLayerIndex.RemoveWithLayerIndex(viewLayout, enTDLayerIndex.HouseGaugeLabel);
            viewLayout.Labels.Clear();
            Plane plane;
            switch (strGaugeCode)
            {
                case "L":
                    // GetFormulaBuildLine refreshes the cached field by reference before it is
                    // measured. The number passed differs per parameter and matches the one
                    // CreateGauge uses for the same code.
                    BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref lineL);
                    // The L dimension lies in the XY plane, with its dimension point pushed 500
                    // toward negative Y from the edge midpoint. The camera then looks from the
                    // front and above.
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.XY, lineL, 0.0, -500.0);
                    viewVector = new Vector3D(0, -1, 1);
                    break;
                case "W":
                    BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref lineW);
                    plane = Plane.XY;
                    // Rotating the XY plane by +90° about Z lays the dimension along the W edge's
                    // direction, and the dimension point moves 500 toward positive X.
                    plane.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
                    ShowSelectedGauge(viewLayout, strGaugeCode, plane, lineW, 500.0, 0.0);
                    viewVector = new Vector3D(1, 0, 1);
                    break;
                case "W1":
                    BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref lineW1);
                    plane = Plane.XY;
                    // The W1 dimension mirrors W: the plane turns by -90°, and the dimension point
                    // moves 500 toward negative X.
                    plane.Rotate(-Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
                    ShowSelectedGauge(viewLayout, strGaugeCode, plane, lineW1, -500.0, 0.0);
                    viewVector = new Vector3D(-1, 0, 1);
                    break;
                case "W2":
                    BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref lineW2);
                    // The W2 dimension sits 500 toward positive Y but shares L's front-and-above
                    // view.
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.XY, lineW2, 0.0, 500.0);
                    viewVector = new Vector3D(0, -1, 1);
                    break;
                case "H":
                    BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref lineH);
                    // H and all six extension gauges use the ZX plane, with the dimension point
                    // 500 toward negative X and a straight front view of (0, -1, 0).
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.ZX, lineH, -500.0, 0.0);
                    viewVector = new Vector3D(0, -1, 0);
                    break;
                case "EL":
                    BuildHelper.GetFormulaBuildLine(this, 25, strGaugeCode, ref lineEL);
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.ZX, lineEL, -500.0, 0.0);
                    viewVector = new Vector3D(0, -1, 0);
                    break;
                case "EL1":
                    BuildHelper.GetFormulaBuildLine(this, 29, strGaugeCode, ref lineEL1);
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.ZX, lineEL1, -500.0, 0.0);
                    viewVector = new Vector3D(0, -1, 0);
                    break;
                case "EL2":
                    BuildHelper.GetFormulaBuildLine(this, 27, strGaugeCode, ref lineEL2);
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.ZX, lineEL2, -500.0, 0.0);
                    viewVector = new Vector3D(0, -1, 0);
                    break;
                case "EW":
                    BuildHelper.GetFormulaBuildLine(this, 26, strGaugeCode, ref lineEW);
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.ZX, lineEW, -500.0, 0.0);
                    viewVector = new Vector3D(0, -1, 0);
                    break;
                case "EW1":
                    BuildHelper.GetFormulaBuildLine(this, 30, strGaugeCode, ref lineEW1);
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.ZX, lineEW1, -500.0, 0.0);
                    viewVector = new Vector3D(0, -1, 0);
                    break;
                case "EW2":
                    BuildHelper.GetFormulaBuildLine(this, 28, strGaugeCode, ref lineEW2);
                    ShowSelectedGauge(viewLayout, strGaugeCode, Plane.ZX, lineEW2, -500.0, 0.0);
                    viewVector = new Vector3D(0, -1, 0);
                    break;
            }
            // The camera update runs after the switch in every case, including when no code
            // matched.
            viewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the stored gauge list from scratch; clearing first stops repeated calls from
        /// duplicating entries. The offsets here are 300 rather than the 500 used for the
        /// highlight. L, H and all six extensions store the front view type, while W, W1 and W2
        /// store right, left and rear.
        /// </summary>
        public override void CreateGauge()
        {
            Gauges.Clear();
            Plane plane;

            BuildHelper.GetFormulaBuildLine(this, 1, "L", ref lineL);
            AddGauge("L", Plane.XY, lineL, 0.0, -300.0, FrontGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 2, "W", ref lineW);
            plane = Plane.XY;
            plane.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
            AddGauge("W", plane, lineW, 300.0, 0.0, RightGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 6, "W1", ref lineW1);
            plane = Plane.XY;
            plane.Rotate(-Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
            AddGauge("W1", plane, lineW1, -300.0, 0.0, LeftGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 3, "W2", ref lineW2);
            AddGauge("W2", Plane.XY, lineW2, 0.0, 300.0, RearGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 7, "H", ref lineH);
            AddGauge("H", Plane.ZX, lineH, -300.0, 0.0, FrontGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 25, "EL", ref lineEL);
            AddGauge("EL", Plane.ZX, lineEL, -300.0, 0.0, FrontGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 29, "EL1", ref lineEL1);
            AddGauge("EL1", Plane.ZX, lineEL1, -300.0, 0.0, FrontGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 27, "EL2", ref lineEL2);
            AddGauge("EL2", Plane.ZX, lineEL2, -300.0, 0.0, FrontGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 26, "EW", ref lineEW);
            AddGauge("EW", Plane.ZX, lineEW, -300.0, 0.0, FrontGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 30, "EW1", ref lineEW1);
            AddGauge("EW1", Plane.ZX, lineEW1, -300.0, 0.0, FrontGaugeView);

            BuildHelper.GetFormulaBuildLine(this, 28, "EW2", ref lineEW2);
            AddGauge("EW2", Plane.ZX, lineEW2, -300.0, 0.0, FrontGaugeView);
        }

        /// <summary>
        /// Starts from the base class's vector and replaces it only when the face name matches one
        /// of the six markers.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D viewVector = base.GetViewVector(face);
            string faceName = face.Name;
            // Matching uses Contains, tested in order from 01 to 06, so the first marker found
            // wins. Faces 03 and 05 share (0, 1, 1), and faces 04 and 06 share (-1, 0, 1).
            if (faceName.Contains("面01"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (faceName.Contains("面02"))
            {
                viewVector = new Vector3D(1, 0, 1);
            }
            else if (faceName.Contains("面03"))
            {
                viewVector = new Vector3D(0, 1, 1);
            }
            else if (faceName.Contains("面04"))
            {
                viewVector = new Vector3D(-1, 0, 1);
            }
            else if (faceName.Contains("面05"))
            {
                viewVector = new Vector3D(0, 1, 1);
            }
            else if (faceName.Contains("面06"))
            {
                viewVector = new Vector3D(-1, 0, 1);
            }
            return viewVector;
        }

        /// <summary>
        /// The base state is written first, then each parameter under the same key used by
        /// ReadBuildHouseParmValue.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", H);
            writer.WriteFloat("W", W);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("W2", W2);
            writer.WriteFloat("L", L);
            writer.WriteFloat("EL", EL);
            writer.WriteFloat("EL1", EL1);
            writer.WriteFloat("EL2", EL2);
            writer.WriteFloat("EW", EW);
            writer.WriteFloat("EW1", EW1);
            writer.WriteFloat("EW2", EW2);
        }

        /// <summary>
        /// Each value is read back by the key Serialize wrote, after the base state is restored,
        /// and assigned through the public properties.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            H = reader.ReadFloat("H");
            W = reader.ReadFloat("W");
            W1 = reader.ReadFloat("W1");
            W2 = reader.ReadFloat("W2");
            L = reader.ReadFloat("L");
            EL = reader.ReadFloat("EL");
            EL1 = reader.ReadFloat("EL1");
            EL2 = reader.ReadFloat("EL2");
            EW = reader.ReadFloat("EW");
            EW1 = reader.ReadFloat("EW1");
            EW2 = reader.ReadFloat("EW2");
        }

        /// <summary>
        /// Inserts a line on the page and returns its attached BuildLine. If the entity data is not
        /// a BuildLine, the as-cast yields null and the callers' formula assignments throw
        /// NullReferenceException.
        /// </summary>
        private BuildLine InsertBuildLine(BuildPage buildPage, Point startPoint, Point endPoint, enLineMode lineMode)
        {
            Line line = (Line)buildPage.InsertLine(this, startPoint, endPoint, lineMode);
            return line.EntityData as BuildLine;
        }

        /// <summary>
        /// Sets all three coordinate formulas on the BuildPoint attached to the point. A point
        /// without BuildPoint data makes the first assignment throw NullReferenceException.
        /// </summary>
        private static void SetPointFormula(Point point, string xFormula, string yFormula, string zFormula)
        {
            BuildPoint buildPoint = point.EntityData as BuildPoint;
            buildPoint.PointXLocationFormula = xFormula;
            buildPoint.PointYLocationFormula = yFormula;
            buildPoint.PointZLocationFormula = zFormula;
        }

        /// <summary>
        /// Averages the line's two base points component by component. For example, (0,0,0) and
        /// (300,0,200) give (150,0,100).
        /// </summary>
        private static Point3D GetLineMidPoint(BuildLine line)
        {
            Point3D startPoint = line.StartBasePoint.BasePoint3D;
            Point3D endPoint = line.EndBasePoint.BasePoint3D;
            return new Point3D((startPoint.X + endPoint.X) / 2.0, (startPoint.Y + endPoint.Y) / 2.0, (startPoint.Z + endPoint.Z) / 2.0);
        }

        /// <summary>
        /// Builds the dimension between the line's base points, with the dimension point offset in
        /// X and Y only; Z stays at the midpoint's height. The red code label sits at the midpoint
        /// itself rather than at the offset point. Both are added straight to the viewport.
        /// </summary>
        private static void ShowSelectedGauge(ViewportLayout viewLayout, string strGaugeCode, Plane plane, BuildLine line, double offsetX, double offsetY)
        {
            Point3D midPoint = GetLineMidPoint(line);
            LinearDim dim = new LinearDim(plane, line.StartBasePoint.BasePoint3D, line.EndBasePoint.BasePoint3D, new Point3D(midPoint.X + offsetX, midPoint.Y + offsetY, midPoint.Z), 300.0);
            dim.LineWeight = 5f;
            viewLayout.Labels.Add(new LeaderAndText(midPoint, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
            viewLayout.Entities.Add(dim, 15, Color.Red);
        }

        /// <summary>
        /// Blanks the dimension's own text with a single space and builds a label from the code and
        /// the measured distance instead. For example, a W2 distance of 80 shows "W2:80", and
        /// 12.345 shows "W2:12.35". The label sits at the offset point, and the gauge goes into the
        /// list instead of the viewport.
        /// </summary>
        private void AddGauge(string gaugeCode, Plane plane, BuildLine line, double offsetX, double offsetY, viewType gaugeViewType)
        {
            Point3D midPoint = GetLineMidPoint(line);
            Point3D labelPoint = new Point3D(midPoint.X + offsetX, midPoint.Y + offsetY, midPoint.Z);
            LinearDim dim = new LinearDim(plane, line.StartBasePoint.BasePoint3D, line.EndBasePoint.BasePoint3D, new Point3D(labelPoint.X, labelPoint.Y, labelPoint.Z), 300.0);
            dim.LineWeight = 5f;
            dim.TextOverride = " ";
            string text = gaugeCode + ":" + dim.Distance.ToString("0.##");
            BuildGauge gauge = new BuildGauge();
            gauge.Name = gaugeCode;
            gauge.GaugeLabel = new LeaderAndText(labelPoint, text, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge.BaseEntity = dim;
            gauge.ViewType = gaugeViewType;
            Gauges.Add(gauge);
        }

        #endregion

        #endregion
    }
}
