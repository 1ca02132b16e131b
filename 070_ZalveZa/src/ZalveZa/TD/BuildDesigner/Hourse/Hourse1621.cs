/*
 * Models a parametric house unit, numbered 1621, from eight editable sizes: width L, depth W,
 * total height H, body height H1 and four inward offsets D1–D4. InitHourse lays out a floor loop,
 * pillars, a wall-top loop, an inset ridge loop and split lines between them. It then builds four
 * wall faces and five roof faces from those lines and keeps selected lines and points in private
 * fields. ReadBuildHouseParmValue returns the sizes keyed by the letters that the formulas use.
 * CreateGauge and SelectedHouseGauge read the stored references to draw dimensions, so they need
 * those fields filled first; Serialize and Deserialize persist the eight sizes.
 */
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using devDept.Eyeshot.Entities;
    using devDept.Eyeshot.Labels;
    using devDept.Geometry;
    using ZalveZa.TD.BuildDesigner.Utils;
    using devDept.Eyeshot;
    using ZalveZa.TD.BuildDesigner;

    /// <summary>
    /// Each public float property below carries a DisplayName whose number orders it in a property
    /// grid and whose trailing letter is the key used in the formulas and in the parameter
    /// dictionary.
    /// </summary>
    public class Hourse1621 : BuildHourse
    {
        /// <summary>
        /// A parameterless constructor leaves every size at 0 and every stored reference null until
        /// InitHourse or CreateGauge fills them.
        /// </summary>
        public Hourse1621()
        {
        }

        /// <summary>
        /// Passes the page to the base class; FindPage later retrieves it when geometry and
        /// dimensions are inserted.
        /// </summary>
        public Hourse1621(BuildPage page)
            : base(page)
        {
        }

        [DisplayName("1:总宽度L"), Browsable(true)]
        public float TotalWidth { get; set; }

        [DisplayName("2:总深度W"), Browsable(true)]
        public float TotalDepth { get; set; }

        [DisplayName("3:总高度H"), Browsable(true)]
        public float TotalHeight { get; set; }

        [DisplayName("4:房体高度H1"), Browsable(true)]
        public float BodyHeight { get; set; }

        [DisplayName("5:左侧内偏移D1"), Browsable(true)]
        public float LeftInnerOffset { get; set; }

        [DisplayName("6:右侧内偏移D2"), Browsable(true)]
        public float RightInnerOffset { get; set; }

        [DisplayName("7:正面内偏移D3"), Browsable(true)]
        public float FrontInnerOffset { get; set; }

        [DisplayName("8:背面内偏移D4"), Browsable(true)]
        public float BackInnerOffset { get; set; }

        /// <summary>
        /// Holds the last accepted value of LeftInnerOffset. ReadBuildHouseParmValue copies it back
        /// onto the property when an edit is refused. It starts at 0 and is not serialized.
        /// </summary>
        private float varD1;
        /// <summary>
        /// Counterpart of varD1 for BackInnerOffset, with the same 0 start and the same reset role.
        /// </summary>
        private float varD4;
        /// <summary>
        /// The right floor line (second corner to third), whose two end points the W dimension
        /// spans.
        /// </summary>
        private BuildLine varZB;
        /// <summary>
        /// The front floor line (first corner to second), whose two end points the L dimension
        /// spans.
        /// </summary>
        private BuildLine varAB;
        /// <summary>
        /// Ridge point with formulas X = D1, Y = D3. It supplies the height reference for H and the
        /// ridge-side anchor for D1 and D3.
        /// </summary>
        private BuildPoint varEC1;
        /// <summary>
        /// Ridge point with formulas X = D1, Y = W-D4, used as the ridge-side anchor for the D4
        /// dimension.
        /// </summary>
        private BuildPoint varEC2;
        /// <summary>
        /// Set first to the wall-top line running from the fourth side point back to the first. The
        /// D1, D3 and D4 dimensions take their wall-side end from its start or end point.
        /// </summary>
        private BuildLine varCD2;
        /// <summary>
        /// Ridge point with formulas X = L-D2, Y = D3, used as the ridge-side anchor for D2 and as
        /// the second X reference when the D3 label is placed.
        /// </summary>
        private BuildPoint varFB;
        /// <summary>
        /// Ridge point with formulas X = L-D2, Y = W-D4, used to place the D2, D3 and D4 labels.
        /// </summary>
        private BuildPoint varFA;
        /// <summary>
        /// Set first to the wall-top line from the second side point to the third. D2 takes its
        /// wall-side end from this line.
        /// </summary>
        private BuildLine varAD2;
        /// <summary>
        /// The first pillar, from the origin floor corner up to its side point, whose two ends the
        /// H1 dimension spans.
        /// </summary>
        private BuildLine varBD1;
        private BuildLine varAD;

        /// <summary>
        /// Identifies this unit type as 1621 to the base class and any code that selects units by
        /// ID.
        /// </summary>
        public override int HourseUnitID { get { return 1621; } }

        /// <summary>
        /// Builds the whole wireframe and its faces on the owning page, in dependency order: points
        /// before the lines that join them, and lines before the surfaces bounded by them.
        /// </summary>
        public override void InitHourse()
        {
            // The page owns insertion of every point, line and surface, so each Insert call below
            // passes this unit as the owner.
            BuildPage page = (BuildPage)this.FindPage();

            // Starting coordinates only: a 300 by 200 footprint with corners at (0,0), (300,0),
            // (300,200) and (220,200). The formulas attached to the lines afterwards express the
            // sizes through L, W, H, H1 and D1–D4.
            Point3D point3Ds = new Point3D(0, 0, 0);
            Point3D point3Dq = new Point3D(300, 0, 0);
            Point3D point3Db = new Point3D(300, 200, 0);
            Point3D point3Db1 = new Point3D(220, 200, 0);

            // Each inserted entity is cast to an Eyeshot Point so it can be passed as a line end
            // point to InsertLine.
            devDept.Eyeshot.Entities.Point p1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Ds, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point p2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dq, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point p3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Db, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point p4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Db1, enPointMode.FloorPoint);
            new BuildPoint(p1);
            new BuildPoint(p2);
            new BuildPoint(p3);
            new BuildPoint(p4);

            // The floor loop runs first corner, second, third, fourth and back to the first. Front
            // and back lines take L, the right line takes W, and the left line has no length
            // formula; it is marked CloseLine so it simply closes the loop.
            BuildLine floorFront = page.InsertLine(this, p1, p2, enLineMode.FloorBase).EntityData as BuildLine;
            floorFront.InputLengthFormula = "L";
            BuildLine floorRight = page.InsertLine(this, p2, p3, enLineMode.FloorBase).EntityData as BuildLine;
            floorRight.InputLengthFormula = "W";
            BuildLine floorBack = page.InsertLine(this, p3, p4, enLineMode.FloorBase).EntityData as BuildLine;
            floorBack.InputLengthFormula = "L";
            BuildLine floorLeft = page.InsertLine(this, p4, p1, enLineMode.FloorBase).EntityData as BuildLine;
            floorLeft.InputLengthFormula = "";
            floorLeft.BuildLineType = enBuildLineType.CloseLine;
            // Every floor segment starts at 90 degrees relative to the one before, so the loop
            // stays rectangular when lengths change.
            floorFront.InputStartAngleFormula = "90";
            floorRight.InputStartAngleFormula = "90";
            floorBack.InputStartAngleFormula = "90";
            floorLeft.InputStartAngleFormula = "90";
            // Floor lines get inside/outside face sides and four zero values, unlike the non-zero
            // values later given to pillars, wall tops, ridges and splits.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide,
                0, 0, 0, 0, new BuildLine[] { floorFront, floorRight, floorBack, floorLeft });
            // Kept so CreateGauge and SelectedHouseGauge can measure L and W along these two floor
            // lines.
            this.varAB = floorFront;
            this.varZB = floorRight;

            Point3D point3Dy4 = new Point3D(0, 0, 200);
            Point3D point3Dwy = new Point3D(300, 0, 200);
            Point3D point3Dhy = new Point3D(0, 0, 200);
            Point3D point3Dhb = new Point3D(300, 0, 200);
            Point3D point3Dxy = new Point3D(250, 50, 200);

            // Five points are inserted in MainSidePoint mode. The four corner points at height 200
            // take the tops of the H1 pillars, and the fifth, at (250,50,200), becomes the fourth
            // ridge corner further down.
            devDept.Eyeshot.Entities.Point sideP4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dhb, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point sideP1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dy4, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point sideP2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dwy, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point sideP3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dhy, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point ridgeP4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dxy, enPointMode.MainSidePoint);

            // Pillars rise from the floor corners. Three run from the first three corners to their
            // side points with length H1. From the fourth corner, one pillar runs to the ridge
            // corner with length H and another to the fourth side point with length H1.
            BuildLine pillar1 = page.InsertLine(this, p1, sideP1, enLineMode.PillarLine).EntityData as BuildLine;
            pillar1.InputLengthFormula = "H1";
            BuildLine pillar2 = page.InsertLine(this, p2, sideP2, enLineMode.PillarLine).EntityData as BuildLine;
            pillar2.InputLengthFormula = "H1";
            BuildLine pillar3 = page.InsertLine(this, p3, sideP3, enLineMode.PillarLine).EntityData as BuildLine;
            pillar3.InputLengthFormula = "H1";
            BuildLine pillarHip = page.InsertLine(this, p4, ridgeP4, enLineMode.PillarLine).EntityData as BuildLine;
            pillarHip.InputLengthFormula = "H";
            BuildLine pillar4 = page.InsertLine(this, p4, sideP4, enLineMode.PillarLine).EntityData as BuildLine;
            pillar4.InputLengthFormula = "H1";
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide,
                125, 0, 0, 125, new BuildLine[] { pillar1, pillar2, pillar3, pillarHip });
            // pillar1 anchors the H1 dimension. pillarHip is the H-length pillar from the fourth
            // floor corner to the ridge corner.
            this.varBD1 = pillar1;
            this.varAD = pillarHip;

            // The wall-top loop joins the four side points in order and closes back to the first.
            // The side faces and the top faces both reuse these lines.
            BuildLine side1 = page.InsertLine(this, sideP1, sideP2, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine side2 = page.InsertLine(this, sideP2, sideP3, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine side3 = page.InsertLine(this, sideP3, sideP4, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine side4 = page.InsertLine(this, sideP4, sideP1, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide,
                80, 0, 0, 80, new BuildLine[] { side1, side2, side3, side4 });
            // side4 and side2 give the wall-side ends for the offset dimensions D1, D3, D4 and D2.
            this.varCD2 = side4;
            this.varAD2 = side2;

            // Only placeholders until the formulas below apply; the first and second ridge points
            // sit 50 inside the 300-wide footprint.
            Point3D point3Dr1 = new Point3D(50, 50, 200);
            Point3D point3Dr2 = new Point3D(250, 50, 200);
            Point3D point3Dr3 = new Point3D(250, 50, 200);

            // These three points plus ridgeP4 form the inset ridge rectangle. EntityData on each
            // Eyeshot point is read as the BuildPoint that carries its location formulas.
            devDept.Eyeshot.Entities.Point ridgeP1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dr1, enPointMode.RidgePoint);
            devDept.Eyeshot.Entities.Point ridgeP2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dr2, enPointMode.RidgePoint);
            devDept.Eyeshot.Entities.Point ridgeP3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point3Dr3, enPointMode.RidgePoint);

            // Every ridge corner is inset by the offsets and lifted to H-H1. For example, with L =
            // 300, D1 = 50, D2 = 50, W = 200, D3 = 50, D4 = 50, H = 500 and H1 = 300, the corners
            // come out at X 50 or 250, Y 50 or 150, and Z 200.
            BuildPoint ridge1 = ridgeP1.EntityData as BuildPoint;
            ridge1.PointXLocationFormula = "D1";
            ridge1.PointYLocationFormula = "D3";
            ridge1.PointZLocationFormula = "H-H1";
            BuildPoint ridge2 = ridgeP2.EntityData as BuildPoint;
            ridge2.PointXLocationFormula = "L-D2";
            ridge2.PointYLocationFormula = "D3";
            ridge2.PointZLocationFormula = "H-H1";
            BuildPoint ridge3 = ridgeP3.EntityData as BuildPoint;
            ridge3.PointXLocationFormula = "L-D2";
            ridge3.PointYLocationFormula = "W-D4";
            ridge3.PointZLocationFormula = "H-H1";
            BuildPoint ridge4 = ridgeP4.EntityData as BuildPoint;
            ridge4.PointXLocationFormula = "D1";
            ridge4.PointYLocationFormula = "W-D4";
            ridge4.PointZLocationFormula = "H-H1";

            // The ridge loop runs first ridge point, second, third, fourth and back to the first,
            // so each line pairs with the wall-top line on the same side.
            BuildLine ridgeLine1 = page.InsertLine(this, ridgeP1, ridgeP2, enLineMode.RidgeLine).EntityData as BuildLine;
            BuildLine ridgeLine2 = page.InsertLine(this, ridgeP2, ridgeP3, enLineMode.RidgeLine).EntityData as BuildLine;
            BuildLine ridgeLine3 = page.InsertLine(this, ridgeP3, ridgeP4, enLineMode.RidgeLine).EntityData as BuildLine;
            BuildLine ridgeLine4 = page.InsertLine(this, ridgeP4, ridgeP1, enLineMode.RidgeLine).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide,
                40, 40, 0, 80, new BuildLine[] { ridgeLine1, ridgeLine2, ridgeLine3, ridgeLine4 });
            // Kept for the H and offset dimensions, which measure from these points to the
            // wall-top lines.
            this.varEC1 = ridge1;
            this.varFB = ridge2;
            this.varFA = ridge3;
            this.varEC2 = ridge4;

            // Each split line joins a wall-top corner to the ridge corner with the same index.
            // Together with a wall-top line and a ridge line, two neighbouring split lines bound
            // one sloped roof face.
            BuildLine split1 = page.InsertLine(this, sideP1, ridgeP1, enLineMode.VerSplitLine).EntityData as BuildLine;
            BuildLine split2 = page.InsertLine(this, sideP2, ridgeP2, enLineMode.VerSplitLine).EntityData as BuildLine;
            BuildLine split3 = page.InsertLine(this, sideP3, ridgeP3, enLineMode.VerSplitLine).EntityData as BuildLine;
            BuildLine split4 = page.InsertLine(this, sideP4, ridgeP4, enLineMode.VerSplitLine).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide,
                30, 30, 0, 60, new BuildLine[] { split1, split2, split3, split4 });

            // Four side faces follow. Each is bounded by one floor line, the wall-top line above
            // it, and the two pillars at its ends. The left face uses the CloseLine floor segment
            // with pillar1 and pillar4.
            page.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)floorFront.BaseLine, (devDept.Eyeshot.Entities.Line)pillar1.BaseLine,
                (devDept.Eyeshot.Entities.Line)side1.BaseLine, (devDept.Eyeshot.Entities.Line)pillar2.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)floorRight.BaseLine, (devDept.Eyeshot.Entities.Line)pillar2.BaseLine,
                (devDept.Eyeshot.Entities.Line)side2.BaseLine, (devDept.Eyeshot.Entities.Line)pillar3.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)floorBack.BaseLine, (devDept.Eyeshot.Entities.Line)pillar3.BaseLine,
                (devDept.Eyeshot.Entities.Line)side3.BaseLine, (devDept.Eyeshot.Entities.Line)pillar4.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)floorLeft.BaseLine, (devDept.Eyeshot.Entities.Line)pillar1.BaseLine,
                (devDept.Eyeshot.Entities.Line)side4.BaseLine, (devDept.Eyeshot.Entities.Line)pillar4.BaseLine });
            // Four sloped top faces follow. Each is bounded by a wall-top line, the split lines at
            // its two corners, and the parallel ridge line, going side1/ridgeLine1 through
            // side4/ridgeLine4.
            page.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)side1.BaseLine, (devDept.Eyeshot.Entities.Line)split2.BaseLine,
                (devDept.Eyeshot.Entities.Line)ridgeLine1.BaseLine, (devDept.Eyeshot.Entities.Line)split1.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)side2.BaseLine, (devDept.Eyeshot.Entities.Line)split3.BaseLine,
                (devDept.Eyeshot.Entities.Line)ridgeLine2.BaseLine, (devDept.Eyeshot.Entities.Line)split2.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)side3.BaseLine, (devDept.Eyeshot.Entities.Line)split4.BaseLine,
                (devDept.Eyeshot.Entities.Line)ridgeLine3.BaseLine, (devDept.Eyeshot.Entities.Line)split3.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)side4.BaseLine, (devDept.Eyeshot.Entities.Line)split1.BaseLine,
                (devDept.Eyeshot.Entities.Line)ridgeLine4.BaseLine, (devDept.Eyeshot.Entities.Line)split4.BaseLine });
            // The fifth top face is the flat ridge rectangle enclosed by the four ridge lines,
            // giving nine surfaces in all.
            page.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[] {
                (devDept.Eyeshot.Entities.Line)ridgeLine1.BaseLine, (devDept.Eyeshot.Entities.Line)ridgeLine2.BaseLine,
                (devDept.Eyeshot.Entities.Line)ridgeLine3.BaseLine, (devDept.Eyeshot.Entities.Line)ridgeLine4.BaseLine });
        }

        /// <summary>
        /// Returns every size as a string keyed by the letter its formulas use (H, L, W, H1,
        /// D1–D4). D1 and D4 pass through a gate that can refuse an edit.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("H", TotalHeight.ToString());
            dict.Add("L", TotalWidth.ToString());
            dict.Add("W", TotalDepth.ToString());
            dict.Add("H1", BodyHeight.ToString());
            // The comparison is on the text of each value. When both offsets print as "1", the
            // else branch accepts them and stores them in varD1/varD4. If either prints anything
            // else (for example "1.5" or "50"), both properties are reset to the stored values and
            // a message box is shown. Before the first acceptance, the stored values are 0.
            if (LeftInnerOffset.ToString() != "1" || BackInnerOffset.ToString() != "1")
            {
                // The reset writes back to the properties before they go into the dictionary, so
                // the formulas and any later Serialize call see the restored values and not the
                // refused ones.
                LeftInnerOffset = varD1;
                BackInnerOffset = varD4;
                dict.Add("D1", LeftInnerOffset.ToString());
                dict.Add("D4", BackInnerOffset.ToString());
                MessageBox.Show("左侧内偏移的值和背面内偏移的值不可更改", "提示", MessageBoxButtons.OK);
            }
            else
            {
                // Records the accepted offsets so a later refused edit has values to fall back to.
                varD1 = LeftInnerOffset;
                varD4 = BackInnerOffset;
                dict.Add("D1", LeftInnerOffset.ToString());
                dict.Add("D4", BackInnerOffset.ToString());
            }
            dict.Add("D2", RightInnerOffset.ToString());
            dict.Add("D3", FrontInnerOffset.ToString());

            return dict;
        }

        /// <summary>
        /// Shows a single dimension for the chosen size code in the view and turns the camera to
        /// face it. An unknown code only clears the existing labels and switches to the top-down
        /// view.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs first; then the gauge-label layer and every label in the view
            // layout are cleared, so only one highlighted dimension is left on screen.
            base.SelectedHouseGauge(strGaugeCode);
            // The view direction defaults to straight down the Z axis. Each case replaces it:
            // (0,-1,1) looks from the front and above, and (0,-1,0) looks straight from the front.
            Vector3D viewVector = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            switch (strGaugeCode)
            {
                case "L":
                    // The label sits at the middle of the front floor line; with ends (0,0,0) and
                    // (300,0,0) that is (150,0,0). The dimension line is drawn 200 units toward
                    // negative Y.
                    Point3D startL = this.varAB.StartBasePoint.BasePoint3D;
                    Point3D endL = this.varAB.EndBasePoint.BasePoint3D;
                    Point3D point3Dl = new Point3D((startL.X + endL.X) / 2,
                        (startL.Y + endL.Y) / 2,
                        (startL.Z + endL.Z) / 2);
                    LinearDim ldl = new LinearDim(
                        Plane.XY,
                        this.varAB.StartBasePoint.BasePoint3D,
                        this.varAB.EndBasePoint.BasePoint3D,
                        new Point3D(point3Dl.X, point3Dl.Y - 200, point3Dl.Z),
                        300);
                    ldl.LineWeight = 5;
                    page.ViewLayout.Labels.Add(new LeaderAndText(point3Dl, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    // The dimension entity is added with a line weight of 5 and the colour red,
                    // matching the red label text.
                    page.ViewLayout.Entities.Add(ldl, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 1);
                    break;

                case "W":
                    // Plane.XY is rotated a quarter turn about Z so the W dimension lies along the
                    // right floor line, which runs in Y. Its dimension line is pushed 200 units
                    // toward positive X.
                    Plane planeW = Plane.XY;
                    planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                    Point3D startW = this.varZB.StartBasePoint.BasePoint3D;
                    Point3D endW = this.varZB.EndBasePoint.BasePoint3D;
                    Point3D point3Dw = new Point3D((startW.X + endW.X) / 2,
                        (startW.Y + endW.Y) / 2,
                        (startW.Z + endW.Z) / 2);
                    LinearDim ldw = new LinearDim(
                        planeW,
                        this.varZB.StartBasePoint.BasePoint3D,
                        this.varZB.EndBasePoint.BasePoint3D,
                        new Point3D(point3Dw.X + 200, point3Dw.Y, point3Dw.Z),
                        300);
                    ldw.LineWeight = 5;
                    page.ViewLayout.Labels.Add(new LeaderAndText(point3Dw, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(ldw, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 1);
                    break;

                case "H":
                    // The label is placed at half the Z of the first ridge point, keeping its X
                    // and Y. The dimension runs from that ridge point down to a Z = 0 point at X =
                    // 0 and half its Y, and is drawn in the ZX plane offset 200 toward negative X.
                    Point3D point3Dh = new Point3D(this.varEC1.BasePoint3D.X,
                        this.varEC1.BasePoint3D.Y,
                        this.varEC1.BasePoint3D.Z / 2);
                    LinearDim ldh = new LinearDim(
                        Plane.ZX,
                        this.varEC1.BasePoint3D,
                        new Point3D(0, this.varEC1.BasePoint3D.Y / 2, 0),
                        new Point3D(point3Dh.X - 200, point3Dh.Y, point3Dh.Z),
                        300);
                    ldh.LineWeight = 5;
                    page.ViewLayout.Labels.Add(new LeaderAndText(point3Dh, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(ldh, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 0);
                    break;

                case "H1":
                    // Midpoint of the first pillar; for a pillar from (0,0,0) to (0,0,300) the
                    // label goes at (0,0,150).
                    Point3D startH1 = this.varBD1.StartBasePoint.BasePoint3D;
                    Point3D endH1 = this.varBD1.EndBasePoint.BasePoint3D;
                    Point3D point3Dh1 = new Point3D((startH1.X + endH1.X) / 2,
                        (startH1.Y + endH1.Y) / 2,
                        (startH1.Z + endH1.Z) / 2);
                    LinearDim ldh1 = new LinearDim(
                        Plane.ZX,
                        this.varBD1.StartBasePoint.BasePoint3D,
                        this.varBD1.EndBasePoint.BasePoint3D,
                        new Point3D(point3Dh1.X - 200, point3Dh1.Y, point3Dh1.Z),
                        300);
                    ldh1.LineWeight = 5;
                    page.ViewLayout.Labels.Add(new LeaderAndText(point3Dh1, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(ldh1, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 0);
                    break;

                case "D1":
                    // The four offset cases share one pattern. Plane.ZX is turned a quarter turn
                    // about Y. The dimension runs from the midpoint of a wall-top line to a ridge
                    // point, with the dimension line lifted 200 in Z above the label.
                    Plane planeD1 = Plane.ZX;
                    planeD1.Rotate(Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                    Point3D startD1 = this.varCD2.StartBasePoint.BasePoint3D;
                    Point3D endD1 = this.varCD2.EndBasePoint.BasePoint3D;
                    // The label X is halfway between the first ridge point and the start of
                    // varCD2, and its Y and Z are taken from the ridge point.
                    Point3D point3Dd1 = new Point3D((this.varEC1.BasePoint3D.X + startD1.X) / 2,
                        this.varEC1.BasePoint3D.Y,
                        this.varEC1.BasePoint3D.Z);
                    LinearDim ldd1 = new LinearDim(
                        planeD1,
                        new Point3D((startD1.X + endD1.X) / 2,
                            (startD1.Y + endD1.Y) / 2,
                            (startD1.Z + endD1.Z) / 2),
                        this.varEC1.BasePoint3D,
                        new Point3D(point3Dd1.X, point3Dd1.Y, point3Dd1.Z + 200),
                        300);
                    ldd1.LineWeight = 5;
                    page.ViewLayout.Labels.Add(new LeaderAndText(point3Dd1, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(ldd1, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 0);
                    break;

                case "D2":
                    Plane planeD2 = Plane.ZX;
                    planeD2.Rotate(Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                    Point3D startD2 = this.varAD2.StartBasePoint.BasePoint3D;
                    Point3D endD2 = this.varAD2.EndBasePoint.BasePoint3D;
                    // Here the label keeps the X of the second ridge point and halves the Y
                    // between it and the start of varAD2.
                    Point3D point3Dd2 = new Point3D(this.varFB.BasePoint3D.X,
                        (this.varFB.BasePoint3D.Y + startD2.Y) / 2,
                        this.varFB.BasePoint3D.Z);
                    LinearDim ldd2 = new LinearDim(
                        planeD2,
                        new Point3D((startD2.X + endD2.X) / 2,
                            (startD2.Y + endD2.Y) / 2,
                            (startD2.Z + endD2.Z) / 2),
                        this.varFB.BasePoint3D,
                        new Point3D(point3Dd2.X, point3Dd2.Y, point3Dd2.Z + 200),
                        300);
                    ldd2.LineWeight = 5;
                    page.ViewLayout.Labels.Add(new LeaderAndText(point3Dd2, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(ldd2, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 0);
                    break;

                case "D3":
                    Plane planeD3 = Plane.ZX;
                    planeD3.Rotate(Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                    Point3D startD3 = this.varAD2.StartBasePoint.BasePoint3D;
                    Point3D endD3 = this.varAD2.EndBasePoint.BasePoint3D;
                    // D3 takes its label X from the third ridge point and varAD2. Its Y, Z and the
                    // measured ridge end come from the second ridge point, the same end point that
                    // the D2 case measures to.
                    Point3D point3Dd3 = new Point3D((this.varFA.BasePoint3D.X + startD3.X) / 2,
                        this.varFB.BasePoint3D.Y,
                        this.varFB.BasePoint3D.Z);
                    LinearDim ldd3 = new LinearDim(
                        planeD3,
                        new Point3D((startD3.X + endD3.X) / 2,
                            (startD3.Y + endD3.Y) / 2,
                            (startD3.Z + endD3.Z) / 2),
                        this.varFB.BasePoint3D,
                        new Point3D(point3Dd3.X, point3Dd3.Y, point3Dd3.Z + 200),
                        300);
                    ldd3.LineWeight = 5;
                    page.ViewLayout.Labels.Add(new LeaderAndText(point3Dd3, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(ldd3, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 0);
                    break;

                case "D4":
                    Plane planeD4 = Plane.ZX;
                    planeD4.Rotate(Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                    Point3D startD4 = this.varCD2.StartBasePoint.BasePoint3D;
                    Point3D endD4 = this.varCD2.EndBasePoint.BasePoint3D;
                    // D4 mirrors D1 but uses the fourth ridge point in place of the first.
                    Point3D point3Dd4 = new Point3D((this.varEC2.BasePoint3D.X + startD4.X) / 2,
                        this.varEC2.BasePoint3D.Y,
                        this.varEC2.BasePoint3D.Z);
                    LinearDim ldd4 = new LinearDim(
                        planeD4,
                        new Point3D((startD4.X + endD4.X) / 2,
                            (startD4.Y + endD4.Y) / 2,
                            (startD4.Z + endD4.Z) / 2),
                        this.varEC2.BasePoint3D,
                        new Point3D(point3Dd4.X, point3Dd4.Y, point3Dd4.Z + 200),
                        300);
                    ldd4.LineWeight = 5;
                    page.ViewLayout.Labels.Add(new LeaderAndText(point3Dd4, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(ldd4, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 0);
                    break;

                default:
                    break;
            }

            // Applies the chosen direction; the remaining arguments are passed unchanged for every
            // case.
            page.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the persistent gauge list. One BuildGauge is made per size, in the order L, W,
        /// H, H1, D1, D2, D3, D4, and each pairs a LinearDim with a red label reading code:value.
        /// </summary>
        public override void CreateGauge()
        {
            // Clearing first means repeated calls replace the gauges rather than adding
            // duplicates.
            this.Gauges.Clear();

            // Each helper call receives a field by ref, so it can replace the stored ridge point
            // or line reference using the index and code given. These calls come before every
            // region because the regions read these fields.
            BuildHelper.GetFormulaBuildPointRidge(this, 9, "", ref this.varEC1);
            BuildHelper.GetFormulaBuildPointRidge(this, 10, "", ref this.varFB);
            BuildHelper.GetFormulaBuildPointRidge(this, 11, "", ref this.varFA);
            BuildHelper.GetFormulaBuildPointRidge(this, 12, "", ref this.varEC2);
            BuildHelper.GetFormulaBuildLine(this, 12, "", ref this.varCD2);
            BuildHelper.GetFormulaBuildLine(this, 10, "", ref this.varAD2);

            #region L
            string gaugeCode = "L";
            // The L region refreshes varAB through the helper and then measures between its two
            // end points. The label is placed 300 toward negative Y from the line's midpoint.
            BuildHelper.GetFormulaBuildLine(this, 1, gaugeCode, ref this.varAB);
            Point3D startL = this.varAB.StartBasePoint.BasePoint3D;
            Point3D endL = this.varAB.EndBasePoint.BasePoint3D;
            Point3D point3Dl = new Point3D((startL.X + endL.X) / 2,
                (startL.Y + endL.Y) / 2 - 300,
                (startL.Z + endL.Z) / 2);
            LinearDim landim = new LinearDim(
                Plane.XY,
                this.varAB.StartBasePoint.BasePoint3D,
                this.varAB.EndBasePoint.BasePoint3D,
                new Point3D(point3Dl.X, point3Dl.Y, point3Dl.Z),
                300);
            landim.LineWeight = 5;
            // The dimension's own text is blanked with a single space, so the distance appears
            // only in the label. For example, a distance of 300 formats as "L:300" and 212.5 as
            // "L:212.5".
            landim.TextOverride = " ";
            string valLength = gaugeCode + ":" + landim.Distance.ToString("0.##");

            BuildGauge linetextl = new BuildGauge();
            linetextl.Name = gaugeCode;
            linetextl.GaugeLabel = new LeaderAndText(point3Dl, valLength, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            linetextl.BaseEntity = landim;
            // The numeric view types used for the gauges are cast straight to the viewType enum;
            // the same cast value is reused for gauges shown alike.
            linetextl.ViewType = (viewType)11;
            this.Gauges.Add(linetextl);
            #endregion

            #region W
            gaugeCode = "W";
            // W refreshes varZB in the same way and places its label 300 toward positive X of the
            // right floor line's midpoint, in the plane rotated a quarter turn about Z.
            BuildHelper.GetFormulaBuildLine(this, 1, gaugeCode, ref this.varZB);
            Plane plane = Plane.XY;
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D startW = this.varZB.StartBasePoint.BasePoint3D;
            Point3D endW = this.varZB.EndBasePoint.BasePoint3D;
            Point3D point3Dw = new Point3D((startW.X + endW.X) / 2 + 300,
                (startW.Y + endW.Y) / 2,
                (startW.Z + endW.Z) / 2);
            LinearDim widthdim = new LinearDim(
                plane,
                this.varZB.StartBasePoint.BasePoint3D,
                this.varZB.EndBasePoint.BasePoint3D,
                new Point3D(point3Dw.X, point3Dw.Y, point3Dw.Z),
                300);
            widthdim.LineWeight = 5;
            widthdim.TextOverride = " ";
            string valWidth = gaugeCode + ":" + widthdim.Distance.ToString("0.##");

            BuildGauge linetextw = new BuildGauge();
            linetextw.Name = gaugeCode;
            linetextw.GaugeLabel = new LeaderAndText(point3Dw, valWidth, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            linetextw.BaseEntity = widthdim;
            linetextw.ViewType = (viewType)15;
            this.Gauges.Add(linetextw);
            #endregion

            #region H
            gaugeCode = "H";
            // The H label sits at X = -300 with the ridge point's Y, at half its height. The
            // dimension runs from the first ridge point down to (0, same Y, 0), so the measured
            // distance includes the ridge point's X and Z offsets from that base point.
            Point3D point3DH = new Point3D(
                -300,
                this.varEC1.BasePoint3D.Y,
                this.varEC1.BasePoint3D.Z / 2);
            LinearDim hdim = new LinearDim(
                Plane.ZX,
                this.varEC1.BasePoint3D,
                new Point3D(0, this.varEC1.BasePoint3D.Y, 0),
                new Point3D(point3DH.X, point3DH.Y, point3DH.Z),
                300);
            hdim.LineWeight = 5;
            hdim.TextOverride = " ";
            string valHeight = gaugeCode + ":" + hdim.Distance.ToString("0.##");

            BuildGauge linetextH = new BuildGauge();
            linetextH.Name = gaugeCode;
            linetextH.GaugeLabel = new LeaderAndText(point3DH, valHeight, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            linetextH.BaseEntity = hdim;
            linetextH.ViewType = (viewType)11;
            this.Gauges.Add(linetextH);
            #endregion

            #region H1
            gaugeCode = "H1";
            // H1 refreshes varBD1 and measures the full pillar, placing its label 300 toward
            // negative X from the pillar's midpoint.
            BuildHelper.GetFormulaBuildLine(this, 1, gaugeCode, ref this.varBD1);
            Point3D startH1 = this.varBD1.StartBasePoint.BasePoint3D;
            Point3D endH1 = this.varBD1.EndBasePoint.BasePoint3D;
            Point3D pointrod = new Point3D((startH1.X + endH1.X) / 2 - 300,
                (startH1.Y + endH1.Y) / 2,
                (startH1.Z + endH1.Z) / 2);
            LinearDim lrod = new LinearDim(
                Plane.ZX,
                this.varBD1.StartBasePoint.BasePoint3D,
                this.varBD1.EndBasePoint.BasePoint3D,
                new Point3D(pointrod.X, pointrod.Y, pointrod.Z),
                300);
            lrod.LineWeight = 5;
            lrod.TextOverride = " ";
            string valhh = gaugeCode + ":" + lrod.Distance.ToString("0.##");

            BuildGauge linetexth = new BuildGauge();
            linetexth.Name = gaugeCode;
            linetexth.GaugeLabel = new LeaderAndText(pointrod, valhh, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            linetexth.BaseEntity = lrod;
            linetexth.ViewType = (viewType)11;
            this.Gauges.Add(linetexth);
            #endregion

            #region D1
            gaugeCode = "D1";
            // For D1, both measured points share the Y halfway between the first and fourth ridge
            // points. That leaves the difference in X and Z between the first ridge point and the
            // end of varCD2, and the label sits 300 above the ridge point's height.
            Plane plane1 = Plane.ZX;
            plane1.Rotate(Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            Point3D sideEndD1 = this.varCD2.EndBasePoint.BasePoint3D;
            Point3D point3Dd1 = new Point3D((sideEndD1.X + this.varEC1.BasePoint3D.X) / 2,
                (this.varEC1.BasePoint3D.Y + this.varEC2.BasePoint3D.Y) / 2,
                this.varEC1.BasePoint3D.Z + 300);
            LinearDim d1dim = new LinearDim(
                plane1,
                new Point3D(this.varEC1.BasePoint3D.X, point3Dd1.Y, this.varEC1.BasePoint3D.Z),
                new Point3D(sideEndD1.X, point3Dd1.Y, sideEndD1.Z),
                new Point3D(point3Dd1.X, point3Dd1.Y, point3Dd1.Z),
                300);
            d1dim.LineWeight = 5;
            d1dim.TextOverride = " ";
            string valDD1 = gaugeCode + ":" + d1dim.Distance.ToString("0.##");

            BuildGauge linetextd1 = new BuildGauge();
            linetextd1.Name = gaugeCode;
            linetextd1.GaugeLabel = new LeaderAndText(point3Dd1, valDD1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            linetextd1.BaseEntity = d1dim;
            linetextd1.ViewType = (viewType)11;
            this.Gauges.Add(linetextd1);
            #endregion

            #region D2
            gaugeCode = "D2";
            // D2 does the same on the right side. It measures from the second ridge point to the
            // start of varAD2, at the Y halfway between the second and third ridge points.
            Plane plane2 = Plane.ZX;
            plane2.Rotate(Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            Point3D sideStartD2 = this.varAD2.StartBasePoint.BasePoint3D;
            Point3D point3Dd2 = new Point3D((sideStartD2.X + this.varFB.BasePoint3D.X) / 2,
                (this.varFB.BasePoint3D.Y + this.varFA.BasePoint3D.Y) / 2,
                this.varFB.BasePoint3D.Z + 300);
            LinearDim d2dim = new LinearDim(
                plane2,
                new Point3D(this.varFB.BasePoint3D.X, point3Dd2.Y, this.varFB.BasePoint3D.Z),
                new Point3D(sideStartD2.X, point3Dd2.Y, sideStartD2.Z),
                new Point3D(point3Dd2.X, point3Dd2.Y, point3Dd2.Z),
                300);
            d2dim.LineWeight = 5;
            d2dim.TextOverride = " ";
            string valDD2 = gaugeCode + ":" + d2dim.Distance.ToString("0.##");

            BuildGauge linetextd2 = new BuildGauge();
            linetextd2.Name = gaugeCode;
            linetextd2.GaugeLabel = new LeaderAndText(point3Dd2, valDD2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            linetextd2.BaseEntity = d2dim;
            linetextd2.ViewType = (viewType)11;
            this.Gauges.Add(linetextd2);
            #endregion

            #region D3
            gaugeCode = "D3";
            // D3 works in Plane.YZ. Both measured points share the label's X, halfway between the
            // first and second ridge points, so only the Y and Z gap between the first ridge point
            // and the end of varCD2 is measured.
            Point3D sideEndD3 = this.varCD2.EndBasePoint.BasePoint3D;
            Point3D point3Dd3 = new Point3D((this.varEC1.BasePoint3D.X + this.varFB.BasePoint3D.X) / 2,
                (sideEndD3.Y + this.varEC1.BasePoint3D.Y) / 2,
                this.varEC1.BasePoint3D.Z + 300);
            LinearDim d3dim = new LinearDim(
                Plane.YZ,
                new Point3D(point3Dd3.X, this.varEC1.BasePoint3D.Y, this.varEC1.BasePoint3D.Z),
                new Point3D(point3Dd3.X, sideEndD3.Y, sideEndD3.Z),
                new Point3D(point3Dd3.X, point3Dd3.Y, point3Dd3.Z),
                300);
            d3dim.LineWeight = 5;
            d3dim.TextOverride = " ";
            string valDD3 = gaugeCode + ":" + d3dim.Distance.ToString("0.##");

            BuildGauge linetextd3 = new BuildGauge();
            linetextd3.Name = gaugeCode;
            linetextd3.GaugeLabel = new LeaderAndText(point3Dd3, valDD3, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            linetextd3.BaseEntity = d3dim;
            linetextd3.ViewType = (viewType)15;
            this.Gauges.Add(linetextd3);
            #endregion

            #region D4
            gaugeCode = "D4";
            Point3D sideStartD4 = this.varCD2.StartBasePoint.BasePoint3D;
            // D4 works like D3 but from the fourth ridge point's Y to the start of varCD2. Its
            // ridge-side Z is taken from the first ridge point, which has the same H-H1 formula.
            Point3D point3Dd4 = new Point3D((this.varEC2.BasePoint3D.X + this.varFA.BasePoint3D.X) / 2,
                (sideStartD4.Y + this.varEC2.BasePoint3D.Y) / 2,
                this.varEC2.BasePoint3D.Z + 300);
            LinearDim d4dim = new LinearDim(
                Plane.YZ,
                new Point3D(point3Dd4.X, this.varEC2.BasePoint3D.Y, this.varEC1.BasePoint3D.Z),
                new Point3D(point3Dd4.X, sideStartD4.Y, sideStartD4.Z),
                new Point3D(point3Dd4.X, point3Dd4.Y, point3Dd4.Z),
                300);
            d4dim.LineWeight = 5;
            d4dim.TextOverride = " ";
            string valDD4 = gaugeCode + ":" + d4dim.Distance.ToString("0.##");

            BuildGauge linetextd4 = new BuildGauge();
            linetextd4.Name = gaugeCode;
            linetextd4.GaugeLabel = new LeaderAndText(point3Dd4, valDD4, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            linetextd4.BaseEntity = d4dim;
            linetextd4.ViewType = (viewType)15;
            this.Gauges.Add(linetextd4);
            #endregion
        }

        /// <summary>
        /// Starts from the base class's view direction. Faces whose names contain any of the four
        /// numbered markers 01 to 04 are switched to the front-and-above direction (0,-1,1); all
        /// other faces keep the base result.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D viewVector = base.GetViewVector(face);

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
                viewVector = new Vector3D(0, -1, 1);
            }

            return viewVector;
        }

        /// <summary>
        /// Writes the base state first, then the eight sizes under their formula letters. varD1,
        /// varD4 and the stored line and point references are not written.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("W", TotalDepth);
            writer.WriteFloat("L", TotalWidth);
            writer.WriteFloat("H1", BodyHeight);
            writer.WriteFloat("D1", LeftInnerOffset);
            writer.WriteFloat("D2", RightInnerOffset);
            writer.WriteFloat("D3", FrontInnerOffset);
            writer.WriteFloat("D4", BackInnerOffset);
        }

        /// <summary>
        /// Reads the base state first, then the eight sizes in the same order and under the same
        /// keys that Serialize writes. varD1 and varD4 stay at 0 until ReadBuildHouseParmValue
        /// accepts a pair of offsets.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            TotalDepth = reader.ReadFloat("W");
            TotalWidth = reader.ReadFloat("L");
            BodyHeight = reader.ReadFloat("H1");
            LeftInnerOffset = reader.ReadFloat("D1");
            RightInnerOffset = reader.ReadFloat("D2");
            FrontInnerOffset = reader.ReadFloat("D3");
            BackInnerOffset = reader.ReadFloat("D4");
        }
    }
}
