/*
 * Builds a parametric six-sided house shell on a BuildPage from named parameters H, H1, H2, W, W1,
 * W2, L, EL1 and EL2. InitHourse inserts a floor outline, a pillar at each corner, a top outline,
 * an offset extent outline and two connecting mid-point lines, and gives each edge a length
 * formula in those names. ReadBuildHouseParmValue maps each name to a float property so the
 * formulas can be evaluated. InitHourse keeps nine of the lines in fields, and CreateGauge and
 * SelectedHouseGauge pass them by ref to BuildHelper.GetFormulaBuildLine before they place red
 * LinearDim dimensions and labels on them. SetExtendPointLocation derives SideHeight (H2) from the
 * sloped top and rewrites the extent point formulas, and Serialize/Deserialize store the
 * parameters under the same keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Labels;
using System.Drawing;
using devDept.Eyeshot;
using System.ComponentModel;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse1207 : BuildHourse
    {
        public Hourse1207()
        {
        }

        /// <summary>
        /// Hands the owning page to the base class; InitHourse gets its page through FindPage and
        /// casts it to BuildPage.
        /// </summary>
        public Hourse1207(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Lines recorded in InitHourse for the gauges: each one measures one parameter.
        /// CreateGauge and SelectedHouseGauge pass the field by ref to
        /// BuildHelper.GetFormulaBuildLine and then read its StartBasePoint and EndBasePoint, so a
        /// field must not be null when those methods run.
        /// </summary>
        private BuildLine totalWidthLine;
        private BuildLine totalDepthLine;
        private BuildLine totalHeightLine;
        private BuildLine frontHeightLine;
        private BuildLine sideHeightLine;
        private BuildLine leftWidthLine;
        private BuildLine bottomWidthLine;
        /// <summary>
        /// Unlike the other fields, the two extend lines are the mid-point connectors between the
        /// top outline and the extent outline, not edges of an outline.
        /// </summary>
        private BuildLine leftExtendLine;
        private BuildLine rightExtendLine;

        /// <summary>
        /// The number before the colon sets the order in the property grid, and the letter after it
        /// is the variable used in the edge formulas. TotalWidth is "L": it is the length of floor
        /// edge 3 and extent edge 3, and it also appears in "L-W2".
        /// </summary>
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float TotalWidth { get; set; }

        /// <summary>
        /// "W" is the length of floor edge 2. It is also part of "W-W1" for the floor's closing
        /// edge and of "W+EL2" for extent edge 2.
        /// </summary>
        [DisplayName("2:总深度W")]
        [Browsable(true)]
        public float TotalDepth { get; set; }

        /// <summary>
        /// "H" is the length of pillars 3 and 4. SetExtendPointLocation subtracts FrontHeight and
        /// SideHeight from it to get the rises of the two sloped sides.
        /// </summary>
        [DisplayName("3:总高度H")]
        [Browsable(true)]
        public float TotalHeight { get; set; }

        /// <summary>
        /// "H1" is the length of pillars 1 and 2 and the Z formula of extent points 1 and 2.
        /// </summary>
        [DisplayName("4:正面高度H1")]
        [Browsable(true)]
        public float FrontHeight { get; set; }

        /// <summary>
        /// "W1" is the length of floor edge 4 and is part of the extent formulas "W1+EL1" and
        /// "(W+EL2)-(W1+EL1)".
        /// </summary>
        [DisplayName("5:左侧宽度W1")]
        [Browsable(true)]
        public float LeftWidth { get; set; }

        /// <summary>
        /// "W2" is the length of floor edge 1 and extent edge 1. It is also subtracted from L for
        /// edge 5 of both outlines.
        /// </summary>
        [DisplayName("6:下侧宽度W2")]
        [Browsable(true)]
        public float BottomWidth { get; set; }

        /// <summary>
        /// "EL1" is the length of the left mid-point connector and adds to W1 on extent edge 4.
        /// </summary>
        [DisplayName("7:左下延伸宽度EL1")]
        [Browsable(true)]
        public float LeftExtendWidth { get; set; }

        /// <summary>
        /// "EL2" is the length of the right mid-point connector and adds to W on extent edge 2.
        /// </summary>
        [DisplayName("8:右下延伸宽度EL2")]
        [Browsable(true)]
        public float RightExtendWidth { get; set; }

        /// <summary>
        /// "H2" has no grid attributes. SetExtendPointLocation writes it from the pillar geometry
        /// and Deserialize reads it, and CreateGauge uses it as the Z of the EL1 dimension.
        /// </summary>
        public float SideHeight { get; set; }

        /// <summary>
        /// Fixed unit number 1207, which the base class reads through the override.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 1207; }
        }


        /// <summary>
        /// The build order matters. Floor points and edges come first, then side points and the
        /// pillars joining them, then the top edges and the side faces that need all three kinds of
        /// line. The extent outline and mid-point lines come last, followed by the top and extent
        /// faces. The placeholder coordinates form an L-shaped footprint whose edges match their
        /// formulas.
        /// </summary>
        public override void InitHourse()
        {
            BuildPage page = (BuildPage)FindPage();

            // The floor footprint goes (0,0) → (200,0) → (200,600) → (-200,600) → (-200,400) →
            // (0,400), and the last point is joined back to the first.
            Point3D floorPt1 = new Point3D(0, 0, 0);
            Point3D floorPt2 = new Point3D(200, 0, 0);
            Point3D floorPt3 = new Point3D(200, 600, 0);
            Point3D floorPt4 = new Point3D(-200, 600, 0);
            Point3D floorPt5 = new Point3D(-200, 400, 0);
            Point3D floorPt6 = new Point3D(0, 400, 0);
            devDept.Eyeshot.Entities.Point floorPoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPt1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPt2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPt3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPt4, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPt5, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPt6, enPointMode.FloorPoint);
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);
            new BuildPoint(floorPoint4);
            new BuildPoint(floorPoint5);
            new BuildPoint(floorPoint6);

            //======================================================底面
            BuildLine floorLine1 = ((Line)page.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase)).EntityData as BuildLine;
            // Worked check with the placeholder footprint: W2=200, W=600, L=400 and W1=200. The
            // derived edges then give L-W2=200 and W-W1=400, which are the distances between floor
            // points 5→6 and 6→1.
            floorLine1.InputLengthFormula = "W2";
            BuildLine floorLine2 = ((Line)page.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine2.InputLengthFormula = "W";
            BuildLine floorLine3 = ((Line)page.InsertLine(this, floorPoint3, floorPoint4, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine3.InputLengthFormula = "L";
            BuildLine floorLine4 = ((Line)page.InsertLine(this, floorPoint4, floorPoint5, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine4.InputLengthFormula = "W1";
            BuildLine floorLine5 = ((Line)page.InsertLine(this, floorPoint5, floorPoint6, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine5.InputLengthFormula = "L-W2";
            BuildLine floorLine6 = ((Line)page.InsertLine(this, floorPoint6, floorPoint1, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine6.InputLengthFormula = "W-W1";
            // Marks the sixth edge as the one that closes the floor loop.
            floorLine6.BuildLineType = enBuildLineType.CloseLine;
            // Every corner of the footprint is a right angle, so each floor edge gets a start
            // angle formula of 90.
            floorLine1.InputStartAngleFormula = "90";
            floorLine2.InputStartAngleFormula = "90";
            floorLine3.InputStartAngleFormula = "90";
            floorLine4.InputStartAngleFormula = "90";
            floorLine5.InputStartAngleFormula = "90";
            floorLine6.InputStartAngleFormula = "90";
            // All six floor edges get the same face sides and zero values. The pillar, top and
            // extent groups below use the same call with 125, 70 and 80.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[] { floorLine1, floorLine2, floorLine3, floorLine4, floorLine5, floorLine6 });
            // Edge 3 holds L, edge 2 holds W, edge 4 holds W1 and edge 1 holds W2. The gauge
            // methods dimension these lines.
            totalWidthLine = floorLine3;
            totalDepthLine = floorLine2;
            leftWidthLine = floorLine4;
            bottomWidthLine = floorLine1;

            //======================================================侧面
            Point3D sidePt1 = new Point3D(0, 0, 200);
            Point3D sidePt2 = new Point3D(200, 0, 200);
            Point3D sidePt3 = new Point3D(200, 600, 600);
            Point3D sidePt4 = new Point3D(-200, 600, 600);
            Point3D sidePt5 = new Point3D(-200, 400, 400);
            Point3D sidePt6 = new Point3D(0, 400, 400);
            devDept.Eyeshot.Entities.Point sidePoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, sidePt1, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point sidePoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, sidePt2, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point sidePoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, sidePt3, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point sidePoint4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, sidePt4, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point sidePoint5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, sidePt5, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point sidePoint6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, sidePt6, enPointMode.MainSidePoint);

            // Each pillar runs from a floor point up to its side point. The pillar's formula (H1,
            // H or H2) sets its length and so the height of that corner of the top.
            BuildLine pillarLine1 = ((Line)page.InsertLine(this, floorPoint1, sidePoint1, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";
            BuildLine pillarLine2 = ((Line)page.InsertLine(this, floorPoint2, sidePoint2, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            BuildLine pillarLine3 = ((Line)page.InsertLine(this, floorPoint3, sidePoint3, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H";
            BuildLine pillarLine4 = ((Line)page.InsertLine(this, floorPoint4, sidePoint4, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H";
            BuildLine pillarLine5 = ((Line)page.InsertLine(this, floorPoint5, sidePoint5, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine5.InputLengthFormula = "H2";
            BuildLine pillarLine6 = ((Line)page.InsertLine(this, floorPoint6, sidePoint6, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine6.InputLengthFormula = "H2";
            // Face side settings for the listed pillars.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 125f, 0f, 0f, 125f, new BuildLine[] { pillarLine2, pillarLine3, pillarLine4, pillarLine5, pillarLine6 });
            // Pillar 3 measures H, pillar 1 measures H1 and pillar 5 measures H2. CalPoint and
            // SetExtendPointLocation find the H2 pillars by their formula string.
            totalHeightLine = pillarLine3;
            frontHeightLine = pillarLine1;
            sideHeightLine = pillarLine5;

            //======================================================顶面
            Line topLineEntity1 = (Line)page.InsertLine(this, sidePoint1, sidePoint2, enLineMode.MainSideLine);
            BuildLine topLine1 = topLineEntity1.EntityData as BuildLine;
            BuildLine topLine2 = ((Line)page.InsertLine(this, sidePoint2, sidePoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine3 = ((Line)page.InsertLine(this, sidePoint3, sidePoint4, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine4 = ((Line)page.InsertLine(this, sidePoint4, sidePoint5, enLineMode.MainSideLine)).EntityData as BuildLine;
            Line topLineEntity5 = (Line)page.InsertLine(this, sidePoint5, sidePoint6, enLineMode.MainSideLine);
            BuildLine topLine5 = topLineEntity5.EntityData as BuildLine;
            BuildLine topLine6 = ((Line)page.InsertLine(this, sidePoint6, sidePoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 70f, 0f, 0f, 70f, new BuildLine[] { topLine1, topLine2, topLine3, topLine4, topLine5, topLine6 });

            // Side face n is bounded by floor edge n, the pillars at both ends of that edge and
            // top edge n. The last face wraps around from pillar 6 to pillar 1.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine1.BaseLine, (Line)pillarLine1.BaseLine, (Line)pillarLine2.BaseLine, (Line)topLine1.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine2.BaseLine, (Line)pillarLine2.BaseLine, (Line)pillarLine3.BaseLine, (Line)topLine2.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine3.BaseLine, (Line)pillarLine3.BaseLine, (Line)pillarLine4.BaseLine, (Line)topLine3.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine4.BaseLine, (Line)pillarLine4.BaseLine, (Line)pillarLine5.BaseLine, (Line)topLine4.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine5.BaseLine, (Line)pillarLine5.BaseLine, (Line)pillarLine6.BaseLine, (Line)topLine5.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)floorLine6.BaseLine, (Line)pillarLine6.BaseLine, (Line)pillarLine1.BaseLine, (Line)topLine6.BaseLine });

            //======================================================延伸面
            Point3D extentPt1 = new Point3D(0, 0, 200);
            Point3D extentPt2 = new Point3D(200, 0, 200);
            Point3D extentPt3 = new Point3D(200, 600, 600);
            Point3D extentPt4 = new Point3D(-200, 600, 600);
            Point3D extentPt5 = new Point3D(-200, 400, 400);
            Point3D extentPt6 = new Point3D(0, 400, 400);
            devDept.Eyeshot.Entities.Point extentPoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, extentPt1, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point extentPoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, extentPt2, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point extentPoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, extentPt3, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point extentPoint4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, extentPt4, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point extentPoint5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, extentPt5, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point extentPoint6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, extentPt6, enPointMode.ExtentPoint);

            // X and Y formulas start as empty strings, and only Z is given a formula at this
            // point.
            BuildPoint bpoint1 = extentPoint1.EntityData as BuildPoint;
            bpoint1.PointXLocationFormula = "";
            bpoint1.PointYLocationFormula = "";
            bpoint1.PointZLocationFormula = "H1";
            BuildPoint bpoint2 = extentPoint2.EntityData as BuildPoint;
            bpoint2.PointXLocationFormula = "";
            bpoint2.PointYLocationFormula = "";
            bpoint2.PointZLocationFormula = "H1";
            BuildPoint bpoint3 = extentPoint3.EntityData as BuildPoint;
            bpoint3.PointXLocationFormula = "";
            bpoint3.PointYLocationFormula = "";
            bpoint3.PointZLocationFormula = "H";
            BuildPoint bpoint4 = extentPoint4.EntityData as BuildPoint;
            bpoint4.PointXLocationFormula = "";
            bpoint4.PointYLocationFormula = "";
            bpoint4.PointZLocationFormula = "H";
            BuildPoint bpoint5 = extentPoint5.EntityData as BuildPoint;
            bpoint5.PointXLocationFormula = "";
            bpoint5.PointYLocationFormula = "";
            bpoint5.PointZLocationFormula = "H2";
            BuildPoint bpoint6 = extentPoint6.EntityData as BuildPoint;
            bpoint6.PointXLocationFormula = "";
            bpoint6.PointYLocationFormula = "";
            bpoint6.PointZLocationFormula = "H2";

            // The extent edges repeat the top outline but include the extensions. For example,
            // with W=600 and EL2=100, edge 2 becomes 700.
            Line extentLineEntity1 = (Line)page.InsertLine(this, extentPoint1, extentPoint2, enLineMode.ExtentLine);
            BuildLine extentLine1 = extentLineEntity1.EntityData as BuildLine;
            extentLine1.InputLengthFormula = "W2";
            BuildLine extentLine2 = ((Line)page.InsertLine(this, extentPoint2, extentPoint3, enLineMode.ExtentLine)).EntityData as BuildLine;
            extentLine2.InputLengthFormula = "W+EL2";
            BuildLine extentLine3 = ((Line)page.InsertLine(this, extentPoint3, extentPoint4, enLineMode.ExtentLine)).EntityData as BuildLine;
            extentLine3.InputLengthFormula = "L";
            BuildLine extentLine4 = ((Line)page.InsertLine(this, extentPoint4, extentPoint5, enLineMode.ExtentLine)).EntityData as BuildLine;
            extentLine4.InputLengthFormula = "W1+EL1";
            Line extentLineEntity5 = (Line)page.InsertLine(this, extentPoint5, extentPoint6, enLineMode.ExtentLine);
            BuildLine extentLine5 = extentLineEntity5.EntityData as BuildLine;
            extentLine5.InputLengthFormula = "L-W2";
            BuildLine extentLine6 = ((Line)page.InsertLine(this, extentPoint6, extentPoint1, enLineMode.ExtentLine)).EntityData as BuildLine;
            // The closing extent edge is the difference of the two sides. With W=600, EL2=100,
            // W1=200 and EL1=50 it is 700-250=450.
            extentLine6.InputLengthFormula = "(W+EL2)-(W1+EL1)";
            extentLine6.BuildLineType = enBuildLineType.CloseLine;
            extentLine1.InputStartAngleFormula = "90";
            extentLine2.InputStartAngleFormula = "90";
            extentLine3.InputStartAngleFormula = "90";
            extentLine4.InputStartAngleFormula = "90";
            extentLine5.InputStartAngleFormula = "90";
            extentLine6.InputStartAngleFormula = "90";
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { extentLine1, extentLine2, extentLine3, extentLine4, extentLine5, extentLine6 });

            // Mid points of top edges 1 and 5 and of extent edges 1 and 5. Each top edge and its
            // extent edge start at the same points, so both connectors start with zero length
            // until EL2 and EL1 are applied.
            devDept.Eyeshot.Entities.Point midPoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, topLineEntity1.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point midPoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, topLineEntity5.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point midPoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, extentLineEntity1.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point midPoint4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, extentLineEntity5.MidPoint, enPointMode.LineMidPoint);
            BuildLine rightMidLine = ((Line)page.InsertLine(this, midPoint1, midPoint3, enLineMode.MidPointLine)).EntityData as BuildLine;
            rightMidLine.InputLengthFormula = "EL2";
            BuildLine leftMidLine = ((Line)page.InsertLine(this, midPoint2, midPoint4, enLineMode.MidPointLine)).EntityData as BuildLine;
            leftMidLine.InputLengthFormula = "EL1";
            // The connectors are stored as the EL1/EL2 gauge lines. CreateGauge measures them with
            // index 26 for EL1 and 25 for EL2.
            leftExtendLine = leftMidLine;
            rightExtendLine = rightMidLine;

            // The top face and the extent face each use the six edges of their own outline, in
            // loop order.
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)topLine1.BaseLine, (Line)topLine2.BaseLine, (Line)topLine3.BaseLine, (Line)topLine4.BaseLine, (Line)topLine5.BaseLine, (Line)topLine6.BaseLine });
            page.InsertSurface(this, enSurfaceMode.ExtentFace, new Line[] { (Line)extentLine1.BaseLine, (Line)extentLine2.BaseLine, (Line)extentLine3.BaseLine, (Line)extentLine4.BaseLine, (Line)extentLine5.BaseLine, (Line)extentLine6.BaseLine });
        }

        /// <summary>
        /// Maps each formula variable to its property's text through float.ToString(), so the
        /// values follow the current culture's number format. The keys must match the names used in
        /// the edge formulas and in Serialize.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            return new Dictionary<string, string>()
            { { "H", this.TotalHeight.ToString()},
            { "H1", this.FrontHeight.ToString()},
            { "H2", this.SideHeight.ToString()},
            { "W", this.TotalDepth.ToString()},
            { "W1", this.LeftWidth.ToString()},
            { "W2", this.BottomWidth.ToString()},
            { "L", this.TotalWidth.ToString()},
            { "EL1", this.LeftExtendWidth.ToString()},
            { "EL2", this.RightExtendWidth.ToString()}};
        }
        /// <summary>
        /// Shows a single dimension for the gauge code chosen by the user. It removes the old gauge
        /// labels, adds a red LinearDim and a label at the midpoint of the matching line, and turns
        /// the view. Codes without a branch here, such as EL1 and EL2, add nothing, and the view
        /// then uses the default (0,0,1).
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            Vector3D vector3D;
            base.SelectedHouseGauge(strGaugeCode);
            vector3D = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)FindPage();
            // The previous gauge layer and all labels are removed first, so only the chosen gauge
            // is shown.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();
            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref totalWidthLine);
                Point3D start = totalWidthLine.StartBasePoint.BasePoint3D;
                Point3D end = totalWidthLine.EndBasePoint.BasePoint3D;
                Point3D pt = new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
                // Example with the placeholder footprint: the L line runs from (200,600,0) to
                // (-200,600,0), so the label goes at (0,600,0) and the dimension line is drawn 500
                // lower in Y, at (0,100,0).
                LinearDim dim = new LinearDim(Plane.XY, start, end, new Point3D(pt.X, pt.Y - 500, pt.Z), 300);
                dim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(pt, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim, 15, Color.Red);
                // Every branch that draws a dimension turns the view to (0,-1,1), which differs
                // from the default (0,0,1).
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref totalDepthLine);
                // The XY plane is rotated a quarter turn about Z so the dimension measures along
                // Y, the direction of the depth edge. The label is offset 500 along X.
                Plane pl = Plane.XY;
                pl.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D start = totalDepthLine.StartBasePoint.BasePoint3D;
                Point3D end = totalDepthLine.EndBasePoint.BasePoint3D;
                Point3D pt = new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
                LinearDim dim = new LinearDim(pl, start, end, new Point3D(pt.X + 500, pt.Y, pt.Z), 300);
                dim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(pt, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 4, strGaugeCode, ref leftWidthLine);
                Plane pl = Plane.XY;
                pl.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D start = leftWidthLine.StartBasePoint.BasePoint3D;
                Point3D end = leftWidthLine.EndBasePoint.BasePoint3D;
                Point3D pt = new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
                LinearDim dim = new LinearDim(pl, start, end, new Point3D(pt.X + 500, pt.Y, pt.Z), 300);
                dim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(pt, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                // W2 lies along X like L, so it uses the plain XY plane and is offset 200 in +Y
                // instead of -Y.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref bottomWidthLine);
                Plane pl = Plane.XY;
                Point3D start = bottomWidthLine.StartBasePoint.BasePoint3D;
                Point3D end = bottomWidthLine.EndBasePoint.BasePoint3D;
                Point3D pt = new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
                LinearDim dim = new LinearDim(pl, start, end, new Point3D(pt.X, pt.Y + 200, pt.Z), 300);
                dim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(pt, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref totalHeightLine);
                // Height lines are vertical, so they are dimensioned in the ZX plane and offset
                // along X.
                Plane pl = Plane.ZX;
                Point3D start = totalHeightLine.StartBasePoint.BasePoint3D;
                Point3D end = totalHeightLine.EndBasePoint.BasePoint3D;
                Point3D pt = new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
                LinearDim dim = new LinearDim(pl, start, end, new Point3D(pt.X - 500, pt.Y, pt.Z), 300);
                dim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(pt, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref frontHeightLine);
                Plane pl = Plane.ZX;
                // H1 and H2 rotate the ZX plane half a turn about Z. This makes their dimensions
                // face the other way from the H dimension, with offsets of 200 and 350 instead of
                // 500.
                pl.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D start = frontHeightLine.StartBasePoint.BasePoint3D;
                Point3D end = frontHeightLine.EndBasePoint.BasePoint3D;
                Point3D pt = new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
                LinearDim dim = new LinearDim(pl, start, end, new Point3D(pt.X - 200, pt.Y, pt.Z), 300);
                dim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(pt, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref sideHeightLine);
                Plane pl = Plane.ZX;
                pl.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D start = sideHeightLine.StartBasePoint.BasePoint3D;
                Point3D end = sideHeightLine.EndBasePoint.BasePoint3D;
                Point3D pt = new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
                LinearDim dim = new LinearDim(pl, start, end, new Point3D(pt.X - 350, pt.Y, pt.Z), 300);
                dim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(pt, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            // The view direction is applied after the dimension entities are added.
            page.ViewLayout.SetView(vector3D, true, 10, false);
        }
        /// <summary>
        /// Rebuilds the whole Gauges list with nine entries in this order: L, W, W1, W2, H, H1, H2,
        /// EL1, EL2. Each entry is a LinearDim with its text hidden, plus a separate red label that
        /// reads "code:distance". Each block passes its line field and an index to
        /// BuildHelper.GetFormulaBuildLine before reading the end points, so those fields must
        /// already have been set by InitHourse.
        /// </summary>
        public override void CreateGauge()
        {
            string s;
            Gauges.Clear();

            s = "L";
            BuildHelper.GetFormulaBuildLine(this, 3, s, ref totalWidthLine);
            Point3D widthStart = totalWidthLine.StartBasePoint.BasePoint3D;
            Point3D widthEnd = totalWidthLine.EndBasePoint.BasePoint3D;
            // The label sits 300 below the L line's midpoint in Y, and the same point is used as
            // the dimension line location.
            Point3D pt = new Point3D((widthStart.X + widthEnd.X) / 2, (widthStart.Y + widthEnd.Y) / 2 - 300, (widthStart.Z + widthEnd.Z) / 2);
            LinearDim dim = new LinearDim(Plane.XY, widthStart, widthEnd, new Point3D(pt.X, pt.Y, pt.Z), 300);
            dim.LineWeight = 5;
            // A single space replaces the dimension's own text, so the value appears only in the
            // LeaderAndText label.
            dim.TextOverride = " ";
            // The "0.##" format keeps at most two decimals. A distance of 400 gives "L:400" and
            // 123.456 gives "L:123.46".
            string text = s + ":" + dim.Distance.ToString("0.##");
            BuildGauge gauge = new BuildGauge();
            gauge.Name = s;
            gauge.GaugeLabel = new LeaderAndText(pt, text, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = dim;
            // The view type is cast from a plain integer, and this code gives no meaning for it.
            gauge.ViewType = (viewType)11;
            Gauges.Add(gauge);

            s = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, s, ref totalDepthLine);
            Plane pl2 = Plane.XY;
            // As in SelectedHouseGauge, depth dimensions rotate the XY plane about Z to measure
            // along Y, but here the offset is +300 in X.
            pl2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D depthStart = totalDepthLine.StartBasePoint.BasePoint3D;
            Point3D depthEnd = totalDepthLine.EndBasePoint.BasePoint3D;
            Point3D pt2 = new Point3D((depthStart.X + depthEnd.X) / 2 + 300, (depthStart.Y + depthEnd.Y) / 2, (depthStart.Z + depthEnd.Z) / 2);
            LinearDim dim2 = new LinearDim(pl2, depthStart, depthEnd, new Point3D(pt2.X, pt2.Y, pt2.Z), 300);
            dim2.LineWeight = 5;
            dim2.TextOverride = " ";
            string text2 = s + ":" + dim2.Distance.ToString("0.##");
            BuildGauge gauge2 = new BuildGauge();
            gauge2.Name = s;
            gauge2.GaugeLabel = new LeaderAndText(pt2, text2, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge2.BaseEntity = dim2;
            gauge2.ViewType = (viewType)15;
            Gauges.Add(gauge2);

            s = "W1";
            BuildHelper.GetFormulaBuildLine(this, 4, s, ref leftWidthLine);
            Plane pl3 = Plane.XY;
            pl3.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D leftWidthStart = leftWidthLine.StartBasePoint.BasePoint3D;
            Point3D leftWidthEnd = leftWidthLine.EndBasePoint.BasePoint3D;
            Point3D pt3 = new Point3D((leftWidthStart.X + leftWidthEnd.X) / 2 + 300, (leftWidthStart.Y + leftWidthEnd.Y) / 2, (leftWidthStart.Z + leftWidthEnd.Z) / 2);
            LinearDim dim3 = new LinearDim(pl3, leftWidthStart, leftWidthEnd, new Point3D(pt3.X, pt3.Y, pt3.Z), 300);
            dim3.LineWeight = 5;
            dim3.TextOverride = " ";
            string text3 = s + ":" + dim3.Distance.ToString("0.##");
            BuildGauge gauge3 = new BuildGauge();
            gauge3.Name = s;
            gauge3.GaugeLabel = new LeaderAndText(pt3, text3, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge3.BaseEntity = dim3;
            gauge3.ViewType = (viewType)15;
            Gauges.Add(gauge3);

            s = "W2";
            // W2 is the only floor gauge placed on the +Y side of its line.
            BuildHelper.GetFormulaBuildLine(this, 1, s, ref bottomWidthLine);
            Plane pl4 = Plane.XY;
            Point3D bottomStart = bottomWidthLine.StartBasePoint.BasePoint3D;
            Point3D bottomEnd = bottomWidthLine.EndBasePoint.BasePoint3D;
            Point3D pt4 = new Point3D((bottomStart.X + bottomEnd.X) / 2, (bottomStart.Y + bottomEnd.Y) / 2 + 300, (bottomStart.Z + bottomEnd.Z) / 2);
            LinearDim dim4 = new LinearDim(pl4, bottomStart, bottomEnd, new Point3D(pt4.X, pt4.Y, pt4.Z), 300);
            dim4.LineWeight = 5;
            dim4.TextOverride = " ";
            string text4 = s + ":" + dim4.Distance.ToString("0.##");
            BuildGauge gauge4 = new BuildGauge();
            gauge4.Name = s;
            gauge4.GaugeLabel = new LeaderAndText(pt4, text4, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge4.BaseEntity = dim4;
            gauge4.ViewType = (viewType)19;
            Gauges.Add(gauge4);

            s = "H";
            BuildHelper.GetFormulaBuildLine(this, 9, s, ref totalHeightLine);
            // The H gauge uses the unrotated ZX plane with the label 300 to +X, while H1 and H2
            // rotate the plane half a turn.
            Plane pl5 = Plane.ZX;
            Point3D heightStart = totalHeightLine.StartBasePoint.BasePoint3D;
            Point3D heightEnd = totalHeightLine.EndBasePoint.BasePoint3D;
            Point3D pt5 = new Point3D((heightStart.X + heightEnd.X) / 2 + 300, (heightStart.Y + heightEnd.Y) / 2, (heightStart.Z + heightEnd.Z) / 2);
            LinearDim dim5 = new LinearDim(pl5, heightStart, heightEnd, new Point3D(pt5.X, pt5.Y, pt5.Z), 300);
            dim5.LineWeight = 5;
            dim5.TextOverride = " ";
            string text5 = s + ":" + dim5.Distance.ToString("0.##");
            BuildGauge gauge5 = new BuildGauge();
            gauge5.Name = s;
            gauge5.GaugeLabel = new LeaderAndText(pt5, text5, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge5.BaseEntity = dim5;
            gauge5.ViewType = (viewType)19;
            Gauges.Add(gauge5);

            s = "H1";
            BuildHelper.GetFormulaBuildLine(this, 7, s, ref frontHeightLine);
            Plane pl6 = Plane.ZX;
            pl6.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D frontStart = frontHeightLine.StartBasePoint.BasePoint3D;
            Point3D frontEnd = frontHeightLine.EndBasePoint.BasePoint3D;
            Point3D pt6 = new Point3D((frontStart.X + frontEnd.X) / 2 - 300, (frontStart.Y + frontEnd.Y) / 2, (frontStart.Z + frontEnd.Z) / 2);
            LinearDim dim6 = new LinearDim(pl6, frontStart, frontEnd, new Point3D(pt6.X, pt6.Y, pt6.Z), 300);
            dim6.LineWeight = 5;
            dim6.TextOverride = " ";
            string text6 = s + ":" + dim6.Distance.ToString("0.##");
            BuildGauge gauge6 = new BuildGauge();
            gauge6.Name = s;
            gauge6.GaugeLabel = new LeaderAndText(pt6, text6, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge6.BaseEntity = dim6;
            gauge6.ViewType = (viewType)11;
            Gauges.Add(gauge6);

            s = "H2";
            BuildHelper.GetFormulaBuildLine(this, 11, s, ref sideHeightLine);
            Plane pl7 = Plane.ZX;
            pl7.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D sideStart = sideHeightLine.StartBasePoint.BasePoint3D;
            Point3D sideEnd = sideHeightLine.EndBasePoint.BasePoint3D;
            // The H2 label and dimension line sit exactly at the pillar's midpoint, with no
            // offset.
            Point3D pt7 = new Point3D((sideStart.X + sideEnd.X) / 2, (sideStart.Y + sideEnd.Y) / 2, (sideStart.Z + sideEnd.Z) / 2);
            LinearDim dim7 = new LinearDim(pl7, sideStart, sideEnd, new Point3D(pt7.X, pt7.Y, pt7.Z), 300);
            dim7.LineWeight = 5;
            dim7.TextOverride = " ";
            string text7 = s + ":" + dim7.Distance.ToString("0.##");
            BuildGauge gauge7 = new BuildGauge();
            gauge7.Name = s;
            gauge7.GaugeLabel = new LeaderAndText(pt7, text7, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge7.BaseEntity = dim7;
            gauge7.ViewType = (viewType)11;
            Gauges.Add(gauge7);

            s = "EL1";
            // Before measuring, both ends of the left connector are set to SideHeight in Z. The
            // EL1 dimension is therefore taken at the H2 level, so SetExtendPointLocation should
            // run first to keep SideHeight up to date.
            BuildHelper.GetFormulaBuildLine(this, 26, s, ref leftExtendLine);
            Plane pl8 = Plane.XY;
            leftExtendLine.StartBasePoint.BasePoint3D.Z = SideHeight;
            leftExtendLine.EndBasePoint.BasePoint3D.Z = SideHeight;
            pl8.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D leftStart = leftExtendLine.StartBasePoint.BasePoint3D;
            Point3D leftEnd = leftExtendLine.EndBasePoint.BasePoint3D;
            // The plane is tilted about X by the slope of the connector in the YZ plane. For
            // example, a rise of 100 over a run of 200 gives atan(0.5) ≈ 0.464 rad. When the two
            // ends have equal Y, the division gives infinity and Atan returns ±π/2.
            double leftRise = leftStart.Z - leftEnd.Z;
            double leftRun = leftStart.Y - leftEnd.Y;
            double angle = Math.Atan(leftRise / leftRun);
            if (angle.ToString() != "")
                pl8.Rotate(angle, Vector3D.AxisX, Point3D.Origin);
            Point3D pt8 = new Point3D((leftStart.X + leftEnd.X) / 2 + 300, (leftStart.Y + leftEnd.Y) / 2, (leftStart.Z + leftEnd.Z) / 2);
            LinearDim dim8 = new LinearDim(pl8, leftStart, leftEnd, new Point3D(pt8.X, pt8.Y, pt8.Z), 300);
            dim8.LineWeight = 5;
            dim8.TextOverride = " ";
            string text8 = s + ":" + dim8.Distance.ToString("0.##");
            BuildGauge gauge8 = new BuildGauge();
            gauge8.Name = s;
            gauge8.GaugeLabel = new LeaderAndText(pt8, text8, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge8.BaseEntity = dim8;
            gauge8.ViewType = (viewType)11;
            Gauges.Add(gauge8);

            s = "EL2";
            // EL2 is measured like EL1 but keeps the connector's own Z values.
            BuildHelper.GetFormulaBuildLine(this, 25, s, ref rightExtendLine);
            Plane pl9 = Plane.XY;
            pl9.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D rightStart = rightExtendLine.StartBasePoint.BasePoint3D;
            Point3D rightEnd = rightExtendLine.EndBasePoint.BasePoint3D;
            double rightRise = rightStart.Z - rightEnd.Z;
            double rightRun = rightStart.Y - rightEnd.Y;
            double angle2 = Math.Atan(rightRise / rightRun);
            if (angle2.ToString() != "")
                pl9.Rotate(angle2, Vector3D.AxisX, Point3D.Origin);
            Point3D pt9 = new Point3D((rightStart.X + rightEnd.X) / 2 + 300, (rightStart.Y + rightEnd.Y) / 2, (rightStart.Z + rightEnd.Z) / 2);
            LinearDim dim9 = new LinearDim(pl9, rightStart, rightEnd, new Point3D(pt9.X, pt9.Y, pt9.Z), 300);
            dim9.LineWeight = 5;
            dim9.TextOverride = " ";
            string text9 = s + ":" + dim9.Distance.ToString("0.##");
            BuildGauge gauge9 = new BuildGauge();
            gauge9.Name = s;
            gauge9.GaugeLabel = new LeaderAndText(pt9, text9, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge9.BaseEntity = dim9;
            gauge9.ViewType = (viewType)11;
            Gauges.Add(gauge9);
        }
        /// <summary>
        /// Faces whose name contains one of the five numbered tags 01 to 05 are viewed from
        /// (0,-1,1), and tag 06 from (-1,-1,1). Any other face keeps the vector from the base
        /// class. Names are tested in this order, so the first tag that matches wins.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D vector = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面02"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面03"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面04"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面05"))
                vector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面06"))
                vector = new Vector3D(-1, -1, 1);
            return vector;
        }
        /// <summary>
        /// Writes the nine parameters after the base data, using the same keys as
        /// ReadBuildHouseParmValue. SideHeight is saved as "H2" even though it is computed.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("H2", this.SideHeight);
            writer.WriteFloat("W", this.TotalDepth);
            writer.WriteFloat("W1", this.LeftWidth);
            writer.WriteFloat("W2", this.BottomWidth);
            writer.WriteFloat("L", this.TotalWidth);
            writer.WriteFloat("H1", this.FrontHeight);
            writer.WriteFloat("EL1", this.LeftExtendWidth);
            writer.WriteFloat("EL2", this.RightExtendWidth);
        }
        /// <summary>
        /// Reads the same nine keys back after the base data, so every key written by Serialize is
        /// restored into its property.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            TotalDepth = reader.ReadFloat("W");
            SideHeight = reader.ReadFloat("H2");
            LeftWidth = reader.ReadFloat("W1");
            BottomWidth = reader.ReadFloat("W2");
            TotalWidth = reader.ReadFloat("L");
            FrontHeight = reader.ReadFloat("H1");
            LeftExtendWidth = reader.ReadFloat("EL1");
            RightExtendWidth = reader.ReadFloat("EL2");
        }
        /// <summary>
        /// Takes the entries at index 2 and 1 of the face's BuildLines as the horizontal and
        /// vertical reference, so the face must have at least three lines.
        /// </summary>
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            lineHor = face.BuildLines[2];
            lineVer = face.BuildLines[1];
        }
        public override void CalPoint(BuildPage page, Dictionary<string, string> dictValue)
        {
            List<BuildLine> bline = page.GetAllBuildLine(enLineMode.PillarLine);
            foreach (BuildLine line in bline)
            {
                BuildPoint startPoint = line.StartBasePoint;
                BuildPoint endPoint = line.EndBasePoint;
                // The LineMode test repeats the filter already applied by GetAllBuildLine, so only
                // the formula string decides which pillars change.
                if (line.LineMode == enLineMode.PillarLine && line.InputLengthFormula == "H2")
                {
                    List<BuildLine> floorLines = page.GetAllBuildLine(enLineMode.FloorBase);
                    double value;
                    double slope = (bline[2].EndBasePoint.BasePoint3D.Z - bline[1].EndBasePoint.BasePoint3D.Z) / (bline[2].EndBasePoint.BasePoint3D.Y - bline[1].EndBasePoint.BasePoint3D.Y);
                    double floorY = floorLines[3].EndBasePoint.BasePoint3D.Y;
                    // Worked example: with a slope of 0.5, pillar 3 ending at Y=600 and Z=600, and
                    // floorY=400, the height is 600-0.5·200=500.
                    double height = bline[3].EndBasePoint.BasePoint3D.Z - slope * (bline[3].EndBasePoint.BasePoint3D.Y - floorY);
                    // The step runs only when both ratios, one from pillar 3 and one from pillar
                    // 0, are exactly equal to slope under ==.
                    if ((bline[3].EndBasePoint.BasePoint3D.Z - height) / (bline[3].EndBasePoint.BasePoint3D.Y - floorY) == slope && (height - bline[0].EndBasePoint.BasePoint3D.Z) / (floorY - bline[0].EndBasePoint.BasePoint3D.Y) == slope)
                    {
                        // After the H2 formula is parsed, the height found from the slope replaces
                        // the result and becomes the input length.
                        BuildHelper.BuildParameters(line.InputLengthFormula, dictValue, out value);
                        value = height;
                        line.InputLengthValue = value;
                        // The end point is moved only when the length is positive, so a zero or
                        // negative height leaves the pillar as it is.
                        if (line.InputLengthValue > 0)
                        {
                            // The end point's Point3D is given the start's X and Y, so the pillar
                            // stays vertical. It is then passed by ref to BuildHelper.ExtendLine
                            // with the new length.
                            Point3D newPoint = ((devDept.Eyeshot.Entities.Point)endPoint.BaseEntity).StartPoint;
                            newPoint.X = ((devDept.Eyeshot.Entities.Point)startPoint.BaseEntity).StartPoint.X;
                            newPoint.Y = ((devDept.Eyeshot.Entities.Point)startPoint.BaseEntity).StartPoint.Y;
                            BuildHelper.ExtendLine(((devDept.Eyeshot.Entities.Point)startPoint.BaseEntity).StartPoint, ref newPoint, line.InputLengthValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Places the extent outline. The right sloped side has rise H-H1 over depth W, giving
        /// length L2 with sine Sl and cosine Cl. Adding EL2 to L2 and projecting gives deltaH and
        /// deltaW, and from these the Y offset offer and the Z correction Hdate. The left side is
        /// handled the same way with rise H-H2 over W1 and extension EL1, after SideHeight has been
        /// recomputed from the pillars.
        /// </summary>
        public override void SetExtendPointLocation()
        {
            List<BuildPoint> points = new List<BuildPoint>();
            List<BuildLine> bline = new List<BuildLine>();
            Page.CollectionAllBuildPoint(this, ref points);
            Page.CollectionAllBuildLine(this, ref bline);
            // Only points inserted as ExtentPoint are repositioned, and the lines stay in the
            // order returned by CollectionAllBuildLine.
            points = points.Where(n => n.PointMode == enPointMode.ExtentPoint).ToList();
            // Worked example: H=600, H1=200, W=300 and EL2=100. Then rise=400, L2=500, Sl=0.8 and
            // Cl=0.6, so l2All=600, deltaH=480 and deltaW=360, which gives offer=-30 and
            // Hdate=-80. With EL2=0, deltaH equals rise and deltaW equals depth, so offer and
            // Hdate are both 0.
            float rise = TotalHeight - FrontHeight;
            float depth = TotalDepth;
            float L2 = (float)Math.Sqrt(rise * rise + depth * depth);
            float Sl = rise / L2;
            float Cl = depth / L2;
            float l2All = L2 + RightExtendWidth;
            float deltaH = Sl * l2All;
            float deltaW = Cl * l2All;
            float offer = (depth - deltaW) / 2f;
            float Hdate = rise - deltaH;
            foreach (var into in bline)
            {
                if (into.LineMode != enLineMode.PillarLine)
                {
                    continue;
                }
                if (into.InputLengthFormula == "H2")
                {
                    double tang = (bline[8].EndBasePoint.BasePoint3D.Z - bline[7].EndBasePoint.BasePoint3D.Z) / (bline[8].EndBasePoint.BasePoint3D.Y - bline[7].EndBasePoint.BasePoint3D.Y);
                    double sideHeight = bline[9].EndBasePoint.BasePoint3D.Z - tang * (bline[9].EndBasePoint.BasePoint3D.Y - bline[5].StartBasePoint.BasePoint3D.Y);
                    // SideHeight has to be set here, before H3 is computed below, because both the
                    // left-side values and the EL1 gauge depend on it.
                    SideHeight = (float)sideHeight;
                }
            }
            // Left side, same method as the right: H3 is the rise from H2 to H, and W1Len is the
            // sloped length.
            float H3 = TotalHeight - SideHeight;
            float width1 = LeftWidth;
            float W1Len = (float)Math.Sqrt(H3 * H3 + width1 * width1);
            float l1All = W1Len + LeftExtendWidth;
            float deltaH1 = (TotalHeight - SideHeight) / W1Len * l1All;
            float deltaW1 = LeftWidth / W1Len * l1All;
            float offer1 = (width1 - deltaW1) / 2f;
            float Hdate2 = H3 - deltaH1;
            // Extent points whose Z formula contains "H1" get the right-side values, and those
            // containing "H2" get the left-side values. Points on plain "H" match neither branch
            // and are left unchanged.
            foreach (var p in points)
            {
                if (p.PointZLocationFormula.Contains("H1"))
                {
                    // The Y formula becomes the literal offset text, for example "-30" from the
                    // worked example above.
                    p.PointYLocationFormula = offer.ToString();
                    // A zero correction restores the plain "H1" formula. Otherwise the number's
                    // text is appended, so Hdate=-80 gives "H1-80". The result still contains
                    // "H1", so a later call matches it again.
                    if (Hdate == 0f)
                        p.PointZLocationFormula = "H1";
                    else
                        p.PointZLocationFormula = "H1" + Hdate.ToString();
                }
                else if (p.PointZLocationFormula.Contains("H2"))
                {
                    // Same rewrite for the left side, with offer1 as the Y formula and Hdate2
                    // appended to "H2".
                    p.PointYLocationFormula = offer1.ToString();
                    if (Hdate2 == 0f)
                        p.PointZLocationFormula = "H2";
                    else
                        p.PointZLocationFormula = "H2" + Hdate2.ToString();
                }
            }
        }
    }
}
