/*
 * Builds a parametric house unit from a rectangular floor, four pillars, an upper outline with two
 * arc edges and an arched split line, and six surfaces. It also derives dimension labels, arc
 * geometry and door-frame outlines from that shape. InitHourse inserts the points, lines and
 * surfaces on the owning page, attaches length and location formulas in the keys L, W, W1, H, H1
 * and A, and keeps selected lines and surfaces in private fields. CreateGauge, ApplyBuildLineArc
 * and GetBuildSurfaceDefaultFrame read those fields, so InitHourse, or Deserialize followed by
 * DeserializeReference, must fill them first. ReadBuildHouseParmValue publishes the parameter
 * values under the formula keys, and Serialize and Deserialize persist both the values and the
 * field references by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using ZalveZa.DoorDesign;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Eyeshot.Labels;
using ModelHelper = ZalveZa.TD.ModelHelper;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// House unit 1403. It overrides the base unit's geometry setup, gauges, view vectors, arc
    /// construction, frame defaults and persistence, and falls back to the base behaviour where its
    /// own cases do not apply.
    /// </summary>
    public class Hourse1403 : BuildHourse
    {
        public Hourse1403()
        {
        }

        /// <summary>
        /// Hands the owning page to the base, which FindPage later returns when InitHourse inserts
        /// geometry.
        /// </summary>
        public Hourse1403(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Lines that CreateGauge measures: the first floor edge for L, the second floor edge for
        /// W, the full-height pillar for H and a body-height pillar for H1.
        /// </summary>
        private BuildLine floorBaseLineL;
        private BuildLine floorBaseLineW;
        private BuildLine pillarBaseLineH;
        private BuildLine pillarBaseLineH1;
        /// <summary>
        /// Special lines read by ApplyBuildLineArc and GetBuildSurfaceDefaultFrame. The two arc
        /// outline edges and the arched split line between them.
        /// </summary>
        private BuildLine leftArcMainSideLine;
        private BuildLine rightArcMainSideLine;
        private BuildLine rightArcTipSideLine;
        /// <summary>
        /// The two side faces that contain an arc edge, and the two arched top faces. The side
        /// faces are matched by reference in GetBuildSurfaceDefaultFrame.
        /// </summary>
        private BuildSurface leftSideFace;
        private BuildSurface backSideFace;
        private BuildSurface frontTopArcFace;
        private BuildSurface rightTopArcFace;

        /// <summary>
        /// The trailing letter in each display name matches the key under which
        /// ReadBuildHouseParmValue, Serialize and Deserialize handle the value.
        /// </summary>
        [Browsable(true)]
        [DisplayName("1:总宽度L")]
        public float TotalWidth { get; set; }
        [DisplayName("2:总深度W")]
        [Browsable(true)]
        public float TotalDepth { get; set; }
        [DisplayName("3:左侧宽度W1")]
        [Browsable(true)]
        public float LeftSideWidth { get; set; }
        [Browsable(true)]
        [DisplayName("4:总高度H")]
        public float TotalHeight { get; set; }
        [DisplayName("5:房体高度H1")]
        [Browsable(true)]
        public float BodyHeight { get; set; }
        /// <summary>
        /// When this is zero or negative, ApplyBuildLineArc replaces it with a computed default and
        /// writes it back here.
        /// </summary>
        [Browsable(true)]
        [DisplayName("6:拱高A")]
        public float ArchHeight { get; set; }

        /// <summary>
        /// Fixed identifier for this unit type.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 1403; }
        }

        public override void InitHourse()
        {
            // Every point, line and surface below is inserted on this page and owned by this unit.
            BuildPage page = (BuildPage)FindPage();
            // Initial floor corners at z 0. The edges run p1→p2→p3→p4 and back to p1.
            Point3D p1 = new Point3D(0, 0, 0);
            Point3D p2 = new Point3D(300, 0, 0);
            Point3D p3 = new Point3D(300, 200, 0);
            Point3D p4 = new Point3D(220, 200, 0);
            Point p1Point = page.InsertPoint(this, p1, enPointMode.FloorPoint) as Point;
            Point p2Point = page.InsertPoint(this, p2, enPointMode.FloorPoint) as Point;
            Point p3Point = page.InsertPoint(this, p3, enPointMode.FloorPoint) as Point;
            Point p4Point = page.InsertPoint(this, p4, enPointMode.FloorPoint) as Point;
            new BuildPoint(p1Point);
            new BuildPoint(p2Point);
            new BuildPoint(p3Point);
            new BuildPoint(p4Point);

            // Each floor edge gets its length from a parameter formula. The EntityData cast relies
            // on InsertLine attaching a BuildLine to the returned entity.
            BuildLine line1 = page.InsertLine(this, p1Point, p2Point, enLineMode.FloorBase).EntityData as BuildLine;
            line1.InputLengthFormula = "L";
            BuildLine line2 = page.InsertLine(this, p2Point, p3Point, enLineMode.FloorBase).EntityData as BuildLine;
            line2.InputLengthFormula = "W";
            BuildLine line3 = page.InsertLine(this, p3Point, p4Point, enLineMode.FloorBase).EntityData as BuildLine;
            line3.InputLengthFormula = "L";
            // The closing edge has no length formula and is marked CloseLine, so it simply joins
            // p4 back to p1.
            BuildLine line4 = page.InsertLine(this, p4Point, p1Point, enLineMode.FloorBase).EntityData as BuildLine;
            line4.InputLengthFormula = "";
            line4.BuildLineType = enBuildLineType.CloseLine;
            // All four floor edges receive the same start-angle formula of 90.
            line1.InputStartAngleFormula = "90";
            line2.InputStartAngleFormula = "90";
            line3.InputStartAngleFormula = "90";
            line4.InputStartAngleFormula = "90";

            // Floor edges use InSide/OutSide and zeros for the numeric settings. Pillars below use
            // 125, 0, 0, 125 and outline edges use 80, 0, 0, 80.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f,
                new BuildLine[] { line1, line2, line3, line4 });
            // Kept so CreateGauge can measure L and W after the formulas have resized the floor.
            floorBaseLineL = line1;
            floorBaseLineW = line2;

            // Upper corners start at height 200. p7 repeats p5's coordinates and p8 repeats p6's.
            Point3D p5 = new Point3D(0, 0, 200);
            Point3D p6 = new Point3D(300, 0, 200);
            Point3D p7 = new Point3D(0, 0, 200);
            Point3D p8 = new Point3D(300, 0, 200);
            Point p5Point = page.InsertPoint(this, p5, enPointMode.MainSidePoint) as Point;
            Point p6Point = page.InsertPoint(this, p6, enPointMode.MainSidePoint) as Point;
            Point p7Point = page.InsertPoint(this, p7, enPointMode.MainSidePoint) as Point;
            Point p8Point = page.InsertPoint(this, p8, enPointMode.MainSidePoint) as Point;

            // One pillar rises from each floor corner. The three at p1, p2 and p3 use body height
            // H1, while the one at p4 uses the total height H.
            BuildLine pillar1 = page.InsertLine(this, p1Point, p5Point, enLineMode.PillarLine).EntityData as BuildLine;
            pillar1.InputLengthFormula = "H1";
            BuildLine pillar2 = page.InsertLine(this, p2Point, p6Point, enLineMode.PillarLine).EntityData as BuildLine;
            pillar2.InputLengthFormula = "H1";
            BuildLine pillar3 = page.InsertLine(this, p3Point, p7Point, enLineMode.PillarLine).EntityData as BuildLine;
            pillar3.InputLengthFormula = "H1";
            BuildLine pillar4 = page.InsertLine(this, p4Point, p8Point, enLineMode.PillarLine).EntityData as BuildLine;
            pillar4.InputLengthFormula = "H";

            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f,
                new BuildLine[] { pillar1, pillar2, pillar3, pillar4 });
            // The p4 pillar is measured for the H gauge and the p1 pillar for the H1 gauge.
            pillarBaseLineH = pillar4;
            pillarBaseLineH1 = pillar1;

            // Three inner outline points whose positions come from formulas rather than these
            // initial coordinates.
            Point3D p9 = new Point3D(50, 50, 200);
            Point3D p10 = new Point3D(250, 50, 200);
            Point3D p11 = new Point3D(200, 200, 200);
            Point p9Point = page.InsertPoint(this, p9, enPointMode.MainSidePoint) as Point;
            Point p10Point = page.InsertPoint(this, p10, enPointMode.MainSidePoint) as Point;
            Point p11Point = page.InsertPoint(this, p11, enPointMode.MainSidePoint) as Point;

            // Example: with L=300, W=200, W1=50, H=250 and H1=200, the formulas give p9 X 0, Y 50,
            // Z 50; p10 X 250, Y 50, Z 50; and p11 X 250, Y 200, Z 50.
            BuildPoint p9Build = p9Point.EntityData as BuildPoint;
            p9Build.PointXLocationFormula = "0";
            p9Build.PointYLocationFormula = "W1";
            p9Build.PointZLocationFormula = "H-H1";
            BuildPoint p10Build = p10Point.EntityData as BuildPoint;
            p10Build.PointXLocationFormula = "L-W1";
            p10Build.PointYLocationFormula = "W1";
            p10Build.PointZLocationFormula = "H-H1";
            BuildPoint p11Build = p11Point.EntityData as BuildPoint;
            p11Build.PointXLocationFormula = "L-W1";
            p11Build.PointYLocationFormula = "W";
            p11Build.PointZLocationFormula = "H-H1";

            // Upper outline: p5→p6→p7, arc p7→p11, p11→p8, p8→p9 and arc p9→p5. The lines p9→p10
            // and p10→p11 are inner edges shared by the top faces.
            BuildLine line5 = page.InsertLine(this, p5Point, p6Point,
                enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line6 = page.InsertLine(this, p6Point, p7Point,
                enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line7 = page.InsertLine(this, p7Point, p11Point,
                enLineMode.MainSideLine).EntityData as BuildLine;
            // Marked as an arc, so its shape is later built in ApplyBuildLineArc using the generic
            // arch-height path.
            line7.IsArc = true;
            BuildLine line8 = page.InsertLine(this, p11Point, p8Point,
                enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line9 = page.InsertLine(this, p8Point, p9Point,
                enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line10 = page.InsertLine(this, p9Point, p5Point,
                enLineMode.MainSideLine).EntityData as BuildLine;
            line10.IsArc = true;
            BuildLine line11 = page.InsertLine(this, p9Point, p10Point,
                enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line12 = page.InsertLine(this, p10Point, p11Point,
                enLineMode.MainSideLine).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f,
                new BuildLine[] { line5, line6, line7, line8, line9, line10, line11, line12 });
            // line10 runs p9→p5 and line7 runs p7→p11. ApplyBuildLineArc uses their endpoints and
            // arc midpoints to shape the split line.
            leftArcMainSideLine = line10;
            rightArcMainSideLine = line7;

            // The split line runs from corner p6 to inner point p10 and has its own property
            // values. Because it is stored as rightArcTipSideLine, ApplyBuildLineArc takes the tip
            // branch for it.
            BuildLine splitLine = page.InsertLine(this, p6Point, p10Point,
                enLineMode.VerSplitLine).EntityData as BuildLine;
            splitLine.IsArc = true;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f,
                new BuildLine[] { splitLine });
            rightArcTipSideLine = splitLine;

            // Four side faces, each bounded by an outline edge, pillars and a floor edge. surface3
            // and surface4 have five boundary lines because they include an arc edge.
            BuildSurface surface1;
            page.InsertSurface(this, enSurfaceMode.SideFace, out surface1,
                new Line[] { line5.BaseLine, pillar2.BaseLine, line1.BaseLine, pillar1.BaseLine });
            BuildSurface surface2;
            page.InsertSurface(this, enSurfaceMode.SideFace, out surface2,
                new Line[] { line6.BaseLine, pillar3.BaseLine, line2.BaseLine, pillar2.BaseLine });
            BuildSurface surface3;
            page.InsertSurface(this, enSurfaceMode.SideFace, out surface3,
                new Line[] { line7.BaseLine, pillar3.BaseLine, line3.BaseLine, pillar4.BaseLine, line8.BaseLine });
            BuildSurface surface4;
            page.InsertSurface(this, enSurfaceMode.SideFace, out surface4,
                new Line[] { line9.BaseLine, line10.BaseLine, pillar1.BaseLine, line4.BaseLine, pillar4.BaseLine });
            // surface4 holds arc line10 and surface3 holds arc line7. GetBuildSurfaceDefaultFrame
            // pairs each face with that arc.
            leftSideFace = surface4;
            backSideFace = surface3;

            // Flat top face bounded by the two inner edges and two outline edges. No reference to
            // it is kept.
            page.InsertSurface(this, enSurfaceMode.TopFace,
                new Line[] { line11.BaseLine, line12.BaseLine, line8.BaseLine, line9.BaseLine });

            // Two arched top faces. Each is bounded by one arc edge, the shared split line and two
            // straight edges, and each is flagged with IsChangeCutDirect and IsArc.
            BuildSurface surface5;
            page.InsertSurface(this, enSurfaceMode.TopFace, out surface5,
                new Line[] { line11.BaseLine, line10.BaseLine, line5.BaseLine, splitLine.BaseLine });
            surface5.IsChangeCutDirect = true;
            surface5.IsArc = true;
            BuildSurface surface6;
            page.InsertSurface(this, enSurfaceMode.TopFace, out surface6,
                new Line[] { line12.BaseLine, line7.BaseLine, line6.BaseLine, splitLine.BaseLine });
            surface6.IsChangeCutDirect = true;
            surface6.IsArc = true;
            frontTopArcFace = surface5;
            rightTopArcFace = surface6;
        }


        /// <summary>
        /// Returns one entry per formula key. Values come from float.ToString, which uses the
        /// current culture's number format.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            ret.Add("L", TotalWidth.ToString());
            ret.Add("W", TotalDepth.ToString());
            ret.Add("W1", LeftSideWidth.ToString());
            ret.Add("H", TotalHeight.ToString());
            ret.Add("H1", BodyHeight.ToString());
            ret.Add("A", ArchHeight.ToString());
            return ret;
        }


        /// <summary>
        /// Rebuilds all gauges from the stored lines. Each linear dimension's own text is blanked
        /// with a single space, and a red label reading "key:distance" shows the value instead.
        /// "0.##" keeps at most two decimals, so a distance of 212.345 shows as "W:212.35" and 300
        /// as "L:300".
        /// </summary>
        public override void CreateGauge()
        {
            Gauges.Clear();

            string length = "L";
            Point3D lStart = floorBaseLineL.StartBasePoint.BasePoint3D;
            Point3D lEnd = floorBaseLineL.EndBasePoint.BasePoint3D;
            // Label sits 300 units in front of the midpoint of the L edge. An edge from (0,0,0) to
            // (300,0,0) puts it at (150,-300,0).
            Point3D LPoint = new Point3D((lStart.X + lEnd.X) / 2,
                (lStart.Y + lEnd.Y) / 2 - 300,
                (lStart.Z + lEnd.Z) / 2);
            LinearDim linearDim1 = new LinearDim(Plane.XY, lStart, lEnd,
                new Point3D(LPoint.X, LPoint.Y, LPoint.Z), 300);
            linearDim1.LineWeight = 5;
            linearDim1.TextOverride = " ";
            string text1 = length + ":" + linearDim1.Distance.ToString("0.##");
            BuildGauge gauge1 = new BuildGauge();
            gauge1.Name = length;
            gauge1.GaugeLabel = new LeaderAndText(LPoint, text1, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge1.BaseEntity = linearDim1;
            gauge1.ViewType = (viewType)11;
            Gauges.Add(gauge1);

            length = "W";
            Point3D wStart = floorBaseLineW.StartBasePoint.BasePoint3D;
            Point3D wEnd = floorBaseLineW.EndBasePoint.BasePoint3D;
            // The XY plane is turned a quarter turn about Z so the W dimension is drawn along the
            // Y direction.
            Plane plane = Plane.XY;
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // Label sits 300 units beyond the W edge's midpoint in X.
            Point3D WPoint = new Point3D((wStart.X + wEnd.X) / 2 + 300,
                (wStart.Y + wEnd.Y) / 2,
                (wStart.Z + wEnd.Z) / 2);
            LinearDim linearDim2 = new LinearDim(plane, wStart, wEnd,
                new Point3D(WPoint.X, WPoint.Y, WPoint.Z), 300);
            linearDim2.LineWeight = 5;
            linearDim2.TextOverride = " ";
            string text2 = length + ":" + linearDim2.Distance.ToString("0.##");
            BuildGauge gauge2 = new BuildGauge();
            gauge2.Name = length;
            gauge2.GaugeLabel = new LeaderAndText(WPoint, text2, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge2.BaseEntity = linearDim2;
            gauge2.ViewType = (viewType)15;
            Gauges.Add(gauge2);

            length = "H";
            Point3D hStart = pillarBaseLineH.StartBasePoint.BasePoint3D;
            Point3D hEnd = pillarBaseLineH.EndBasePoint.BasePoint3D;
            // Height dimensions are drawn in the ZX plane, with labels 300 units to the left of
            // the pillar's midpoint.
            Point3D HPoint = new Point3D((hStart.X + hEnd.X) / 2 - 300,
                (hStart.Y + hEnd.Y) / 2,
                (hStart.Z + hEnd.Z) / 2);
            LinearDim linearDim3 = new LinearDim(Plane.ZX, hStart, hEnd,
                new Point3D(HPoint.X, HPoint.Y, HPoint.Z), 300);
            linearDim3.LineWeight = 5;
            linearDim3.TextOverride = " ";
            string text3 = length + ":" + linearDim3.Distance.ToString("0.##");
            BuildGauge gauge3 = new BuildGauge();
            gauge3.Name = length;
            gauge3.GaugeLabel = new LeaderAndText(HPoint, text3, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge3.BaseEntity = linearDim3;
            gauge3.ViewType = (viewType)35;
            Gauges.Add(gauge3);

            length = "H1";
            Point3D h1Start = pillarBaseLineH1.StartBasePoint.BasePoint3D;
            Point3D h1End = pillarBaseLineH1.EndBasePoint.BasePoint3D;
            Point3D H1Point = new Point3D((h1Start.X + h1End.X) / 2 - 300,
                (h1Start.Y + h1End.Y) / 2,
                (h1Start.Z + h1End.Z) / 2);
            LinearDim linearDim4 = new LinearDim(Plane.ZX, h1Start, h1End,
                new Point3D(H1Point.X, H1Point.Y, H1Point.Z), 300);
            linearDim4.LineWeight = 5;
            linearDim4.TextOverride = " ";
            string text4 = length + ":" + linearDim4.Distance.ToString("0.##");
            BuildGauge gauge4 = new BuildGauge();
            gauge4.Name = length;
            gauge4.GaugeLabel = new LeaderAndText(H1Point, text4, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge4.BaseEntity = linearDim4;
            gauge4.ViewType = (viewType)11;
            Gauges.Add(gauge4);

            length = "W1";
            // W1 is measured along the left arc edge. The end point is dropped to the start
            // point's Z so only the horizontal span counts. With p9 at (0,50,Z) and p5 at
            // (0,0,200), the dimension runs from (0,50,Z) to (0,0,Z) and reads 50.
            Point3D w1Start = leftArcMainSideLine.StartBasePoint.BasePoint3D;
            Point3D w1End = leftArcMainSideLine.EndBasePoint.BasePoint3D;
            Plane planeW1 = Plane.XY;
            planeW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D W1Point = new Point3D((w1Start.X + w1End.X) / 2 - 300,
                (w1Start.Y + w1End.Y) / 2,
                w1Start.Z);
            LinearDim linearDim5 = new LinearDim(planeW1, w1Start,
                new Point3D(w1End.X, w1End.Y, W1Point.Z),
                new Point3D(W1Point.X, W1Point.Y, W1Point.Z), 300);
            linearDim5.LineWeight = 5;
            linearDim5.TextOverride = " ";
            string text5 = length + ":" + linearDim5.Distance.ToString("0.##");
            BuildGauge gauge5 = new BuildGauge();
            gauge5.Name = length;
            gauge5.GaugeLabel = new LeaderAndText(W1Point, text5, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge5.BaseEntity = linearDim5;
            gauge5.ViewType = (viewType)23;
            Gauges.Add(gauge5);

            // The A label has no dimension entity and shows the stored ArchHeight, not a measured
            // value. It is placed at the arc's midpoint, or at the straight line's midpoint if no
            // arc exists, and it is omitted when neither is available.
            length = "A";
            Point3D startPoint = null;
            if (leftArcMainSideLine != null)
            {
                if (leftArcMainSideLine.BaseArc != null)
                {
                    startPoint = leftArcMainSideLine.BaseArc.MidPoint;
                }
                else if (leftArcMainSideLine.BaseLine != null)
                {
                    startPoint = leftArcMainSideLine.BaseLine.MidPoint;
                }
            }
            if (startPoint != null)
            {
                string text6 = length + ":" + ArchHeight.ToString("0.##");
                BuildGauge gauge6 = new BuildGauge();
                gauge6.Name = length;
                gauge6.GaugeLabel = new LeaderAndText(startPoint, text6, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
                gauge6.BaseEntity = null;
                gauge6.ViewType = (viewType)11;
                Gauges.Add(gauge6);
            }
        }

        /// <summary>
        /// Starts from the base view vector and replaces it with (0,-1,1) when the face name
        /// contains "面01" through "面04". All four matches give that same vector, and any other name
        /// keeps the base result.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D viewVector = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
                viewVector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面02"))
                viewVector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面03"))
                viewVector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面04"))
                viewVector = new Vector3D(0, -1, 1);
            return viewVector;
        }

        /// <summary>
        /// The split line is shaped from the two main arcs when both arcs already exist. Every
        /// other line, including the split line before both arcs exist, gets an arc from
        /// ArchHeight.
        /// </summary>
        public override void ApplyBuildLineArc(BuildLine buildLine)
        {
            if (buildLine == this.rightArcTipSideLine
                && this.leftArcMainSideLine.BaseArc != null
                && this.rightArcMainSideLine.BaseArc != null)
            {
                // leftArcMainSideLine ends at p5 and the tip starts at p6, so leftVector is the
                // p5→p6 edge. Moving the left arc's midpoint along it gives the far end of a guide
                // line.
                Vector3D leftVector = new Vector3D(this.leftArcMainSideLine.EndBasePoint.BasePoint3D,
                    this.rightArcTipSideLine.StartBasePoint.BasePoint3D);
                Point leftMidPoint = new Point(this.leftArcMainSideLine.BaseArc.MidPoint.Clone() as Point3D);
                leftMidPoint.Translate(leftVector);

                // rightArcMainSideLine starts at p7, so rightVector is the p7→p6 edge. The right
                // arc's midpoint is moved by it in the same way.
                Vector3D rightVector = new Vector3D(this.rightArcMainSideLine.StartBasePoint.BasePoint3D,
                    this.rightArcTipSideLine.StartBasePoint.BasePoint3D);
                Point rightMidPoint = new Point(this.rightArcMainSideLine.BaseArc.MidPoint.Clone() as Point3D);
                rightMidPoint.Translate(rightVector);

                Line leftLine = new Line(this.leftArcMainSideLine.BaseArc.MidPoint, leftMidPoint.StartPoint);
                Line rightLine = new Line(this.rightArcMainSideLine.BaseArc.MidPoint, rightMidPoint.StartPoint);
                // The two guide lines are intersected. Their first crossing becomes the middle
                // point of the tip arc.
                Point3D[] intersections = Curve.Intersection(leftLine, rightLine, 1);
                // When the guide lines do not cross, the line keeps whatever BaseArc it already
                // had, and the base implementation is not called.
                if (intersections.Length == 0)
                {
                    return;
                }
                Arc tipArc = new Arc(buildLine.BaseLine.StartPoint, intersections[0], buildLine.BaseLine.EndPoint, false);
                buildLine.BaseArc = tipArc;
                return;
            }

            Line baseLine = buildLine.BaseLine;
            Point3D lineStart = baseLine.StartPoint;
            Point3D lineEnd = baseLine.EndPoint;
            double lineLength = baseLine.Length();
            // The default arch height equals the sagitta of a quarter circle over the chord,
            // c·(√2−1)/2, rounded to two decimals. A 200-unit chord gives 41.42. The value is
            // stored, so later arcs and the A gauge reuse it.
            if (this.ArchHeight <= 0)
            {
                this.ArchHeight = BuildHelper.Round2(lineLength * (Math.Sqrt(2) - 1) / 2);
            }
            double archHeight = this.ArchHeight;
            // The helper returns candidate points at the given arch height. The loop keeps the one
            // with the largest Z, so the arc bulges upward.
            List<Point3D> archInfo = BuildHelper.GetArchHeightPoint(lineStart, lineEnd, archHeight);
            Point3D proportionPoint = null;
            foreach (Point3D item in archInfo)
            {
                if (proportionPoint == null)
                {
                    proportionPoint = item;
                    continue;
                }
                if (proportionPoint.Z < item.Z)
                {
                    proportionPoint = item;
                }
            }
            // An empty candidate list leaves proportionPoint null, and no arc is set here.
            if (proportionPoint != null)
            {
                Arc arc = new Arc(lineStart, proportionPoint, lineEnd, false);
                buildLine.BaseArc = arc;
            }
            // Defers to the base only when no arc has been set, either now or earlier.
            if (buildLine.BaseArc == null)
            {
                base.ApplyBuildLineArc(buildLine);
            }
        }

        /// <summary>
        /// Builds a flat, five-sided door outline for the two arc-containing side faces and leaves
        /// every other face to the base. The out values are assigned before any early return, so a
        /// failed check yields an empty gauge dictionary and a null side list.
        /// </summary>
        public override void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface,
            out int iItemType,
            out Dictionary<string, float> dicGauge,
            out List<DoorSide> lstDoorSide)
        {
            if (buildSurface == this.leftSideFace)
            {
                BuildLine buildLine = this.leftArcMainSideLine;
                iItemType = 245;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;
                List<BuildPoint> pointList;
                List<BuildLine> metalLineList;
                // Walks the face's boundary starting at the arc line's start point. The layout
                // below needs exactly five points and five edges, with pillars at edge indices 1
                // and 3.
                if (!BuildHelper.GetSurfacePoints(buildSurface, buildLine,
                    buildLine.StartBasePoint as BuildPoint, out pointList, out metalLineList))
                    return;
                if (pointList.Count != 5 || metalLineList.Count != 5)
                    return;
                if (!(metalLineList[1] is BuildLinePillar) || !(metalLineList[3] is BuildLinePillar))
                    return;

                // Align3D maps three of the face's points onto the unit points, laying the face in
                // the XY plane with pointList[3] at the origin.
                Point3D alignPoint0 = new Point3D(0, 0, 0);
                Point3D alignPoint1 = new Point3D(0, 1, 0);
                Point3D alignPoint5 = new Point3D(1, 0, 0);
                Align3D align3 = new Align3D(pointList[3].BasePoint3D, alignPoint0,
                        pointList[4].BasePoint3D, alignPoint1, pointList[2].BasePoint3D, alignPoint5);

                Point3D point5 = pointList[4].BasePoint3D.Clone() as Point3D;
                Point3D point1 = pointList[0].BasePoint3D.Clone() as Point3D;
                Point3D point2 = pointList[1].BasePoint3D.Clone() as Point3D;
                Point3D point3 = pointList[2].BasePoint3D.Clone() as Point3D;
                Point3D point4 = pointList[3].BasePoint3D.Clone() as Point3D;
                point5.TransformBy(align3);
                point1.TransformBy(align3);
                point2.TransformBy(align3);
                point3.TransformBy(align3);
                point4.TransformBy(align3);

                // The arc centre goes through the same transform. The radius is taken from the arc
                // unchanged.
                Point3D center = buildLine.BaseArc.Center.Clone() as Point3D;
                center.TransformBy(align3);
                float radius = (float)buildLine.BaseArc.Radius;
                // This height is passed to every ToScreenPointY call, so all outline points and
                // the centre share one conversion.
                double height = point5.Y - point4.Y;

                List<PointF> lstPoint = new List<PointF>();
                lstPoint.Add(ModelHelper.ToScreenPointY(point1, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point2, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point3, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point4, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point5, height));

                // Door sides follow the boundary order. The arc side carries its bottom height and
                // circle, then the pillar's left face width, a top height, the other pillar's
                // right face width and a bottom height.
                lstDoorSide = new List<DoorSide>();
                DoorSide ds = new DoorSide((float)buildLine.ActuallyBottomHeight);
                PointF ds_p = ModelHelper.ToScreenPointY(center, height);
                ds.SetArc(ds_p, radius);
                lstDoorSide.Add(ds);
                DoorSide ds_1 = new DoorSide((metalLineList[1] as BuildLinePillar).LeftFaceWidth);
                lstDoorSide.Add(ds_1);
                lstDoorSide.Add(new DoorSide((float)metalLineList[2].ActuallyTopHeight));
                DoorSide ds_3 = new DoorSide((metalLineList[3] as BuildLinePillar).RightFaceWidth);
                lstDoorSide.Add(ds_3);
                lstDoorSide.Add(new DoorSide((float)metalLineList[4].ActuallyBottomHeight));

                // After the helper computes the inner corner points, the arc's inner endpoints are
                // snapped onto its inner arc rectangle. The neighbouring sides are then given the
                // same points, so the outline joins without gaps.
                DoorHelper.GetDoorSidePoints(lstPoint, lstDoorSide);
                ds.StartPointInner = DoorHelper.GetArcPointByY(ds.StartPointInner.Y, ds.ArcRectangleInner, true);
                ds.EndPointInner = DoorHelper.GetArcPointByX(ds.EndPointInner.X, ds.ArcRectangleInner, false);
                lstDoorSide[4].EndPointInner = ds.StartPointInner;
                ds_1.StartPointInner = ds.EndPointInner;
                // The arc's sweep is derived from the chord between its inner endpoints and the
                // inner radius. The start angle is measured against a horizontal ray to the left
                // of the centre, then shifted by 180.
                float arcLength = DoorHelper.GetTwoPointsLength(ds.StartPointInner, ds.EndPointInner);
                ds.ArcAngleInner = DoorHelper.CalAngle(arcLength, ds.RadiusInner);
                ds.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(ds_p, ds.StartPointInner,
                    new PointF(ds_p.X - 100f, ds_p.Y)) - 180f;

                // Frame gauges are read from the inner points. W1 and H1 are the arc's horizontal
                // and vertical spans, rounded to two decimals, and R is the inner radius.
                dicGauge.Add("W", ds_1.StartPointInner.X - ds_3.StartPointInner.X);
                dicGauge.Add("H", ds_3.StartPointInner.Y - ds.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(ds.EndPointInner.X - ds.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(ds.EndPointInner.Y - ds.StartPointInner.Y));
                dicGauge.Add("R", ds.RadiusInner);
            }
            else if (buildSurface == this.backSideFace)
            {
                // The back face repeats the left-face steps with the arc's neighbours in other
                // positions. Pillars sit at indices 2 and 4, alignment uses pointList[4], [0] and
                // [3], the arc start is snapped by X and the end by Y, and H1 is start minus end.
                BuildLine buildLine = this.rightArcMainSideLine;
                iItemType = 244;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;
                List<BuildPoint> pointList;
                List<BuildLine> metalLineList;
                if (!BuildHelper.GetSurfacePoints(buildSurface, buildLine,
                    buildLine.StartBasePoint as BuildPoint, out pointList, out metalLineList))
                    return;
                if (pointList.Count != 5 || metalLineList.Count != 5)
                    return;
                if (!(metalLineList[2] is BuildLinePillar) || !(metalLineList[4] is BuildLinePillar))
                    return;

                Point3D alignPoint0 = new Point3D(0, 0, 0);
                Point3D alignPoint1 = new Point3D(0, 1, 0);
                Point3D alignPoint5 = new Point3D(1, 0, 0);
                Align3D align3 = new Align3D(pointList[4].BasePoint3D, alignPoint0,
                        pointList[0].BasePoint3D, alignPoint1, pointList[3].BasePoint3D, alignPoint5);

                Point3D point1 = pointList[0].BasePoint3D.Clone() as Point3D;
                Point3D point2 = pointList[1].BasePoint3D.Clone() as Point3D;
                Point3D point3 = pointList[2].BasePoint3D.Clone() as Point3D;
                Point3D point4 = pointList[3].BasePoint3D.Clone() as Point3D;
                Point3D point5 = pointList[4].BasePoint3D.Clone() as Point3D;
                point1.TransformBy(align3);
                point2.TransformBy(align3);
                point3.TransformBy(align3);
                point4.TransformBy(align3);
                point5.TransformBy(align3);

                Point3D center = buildLine.BaseArc.Center.Clone() as Point3D;
                center.TransformBy(align3);
                float radius = (float)buildLine.BaseArc.Radius;
                double height = point3.Y - point4.Y;

                List<PointF> lstPoint = new List<PointF>();
                lstPoint.Add(ModelHelper.ToScreenPointY(point1, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point2, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point3, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point4, height));
                lstPoint.Add(ModelHelper.ToScreenPointY(point5, height));

                lstDoorSide = new List<DoorSide>();
                DoorSide ds = new DoorSide((float)buildLine.ActuallyBottomHeight);
                PointF ds_p = ModelHelper.ToScreenPointY(center, height);
                ds.SetArc(ds_p, radius);
                lstDoorSide.Add(ds);
                lstDoorSide.Add(new DoorSide((float)metalLineList[1].ActuallyBottomHeight));
                DoorSide ds_2 = new DoorSide((metalLineList[2] as BuildLinePillar).LeftFaceWidth);
                lstDoorSide.Add(ds_2);
                lstDoorSide.Add(new DoorSide((float)metalLineList[3].ActuallyTopHeight));
                DoorSide ds_4 = new DoorSide((metalLineList[4] as BuildLinePillar).RightFaceWidth);
                lstDoorSide.Add(ds_4);

                DoorHelper.GetDoorSidePoints(lstPoint, lstDoorSide);
                ds.StartPointInner = DoorHelper.GetArcPointByX(ds.StartPointInner.X, ds.ArcRectangleInner, false);
                ds.EndPointInner = DoorHelper.GetArcPointByY(ds.EndPointInner.Y, ds.ArcRectangleInner, false);
                ds_4.EndPointInner = ds.StartPointInner;
                lstDoorSide[1].StartPointInner = ds.EndPointInner;
                float arcLength = DoorHelper.GetTwoPointsLength(ds.StartPointInner, ds.EndPointInner);
                ds.ArcAngleInner = DoorHelper.CalAngle(arcLength, ds.RadiusInner);
                ds.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(ds_p, ds.StartPointInner,
                    new PointF(ds_p.X - 100f, ds_p.Y)) - 180f;

                dicGauge.Add("W", ds_2.StartPointInner.X - ds_4.StartPointInner.X);
                dicGauge.Add("H", ds_4.StartPointInner.Y - ds_2.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(ds.EndPointInner.X - ds.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(ds.StartPointInner.Y - ds.EndPointInner.Y));
                dicGauge.Add("R", ds.RadiusInner);
            }
            else
            {
                // Faces other than the two arc side faces use the base defaults.
                base.GetBuildSurfaceDefaultFrame(buildSurface, out iItemType, out dicGauge, out lstDoorSide);
            }
        }

        /// <summary>
        /// Writes the six parameters under their formula keys, followed by the stored lines and
        /// surfaces as named references.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("L", TotalWidth);
            writer.WriteFloat("W", TotalDepth);
            writer.WriteFloat("W1", LeftSideWidth);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("H1", BodyHeight);
            writer.WriteFloat("A", ArchHeight);
            writer.WriteRef("FloorBaseLine_L", floorBaseLineL);
            writer.WriteRef("FloorBaseLine_W", floorBaseLineW);
            writer.WriteRef("PillarBaseLine_H", pillarBaseLineH);
            writer.WriteRef("PillarBaseLine_H1", pillarBaseLineH1);
            writer.WriteRef("LeftArcMainSideLine", leftArcMainSideLine);
            writer.WriteRef("RightArcMainSideLine", rightArcMainSideLine);
            writer.WriteRef("RightArcTipSideLine", rightArcTipSideLine);
            writer.WriteRef("LeftSideFace", leftSideFace);
            writer.WriteRef("BackSideFace", backSideFace);
            writer.WriteRef("FrontTopArcFace", frontTopArcFace);
            writer.WriteRef("RightTopArcFace", rightTopArcFace);
        }

        /// <summary>
        /// References are read as strings and registered with AddRefInfo. The fields stay unset
        /// until DeserializeReference receives the resolved objects.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            TotalWidth = reader.ReadFloat("L");
            TotalDepth = reader.ReadFloat("W");
            LeftSideWidth = reader.ReadFloat("W1");
            TotalHeight = reader.ReadFloat("H");
            BodyHeight = reader.ReadFloat("H1");
            ArchHeight = reader.ReadFloat("A");
            AddRefInfo("FloorBaseLine_L", reader.ReadStr("FloorBaseLine_L"));
            AddRefInfo("FloorBaseLine_W", reader.ReadStr("FloorBaseLine_W"));
            AddRefInfo("PillarBaseLine_H", reader.ReadStr("PillarBaseLine_H"));
            AddRefInfo("PillarBaseLine_H1", reader.ReadStr("PillarBaseLine_H1"));
            AddRefInfo("LeftArcMainSideLine", reader.ReadStr("LeftArcMainSideLine"));
            AddRefInfo("RightArcMainSideLine", reader.ReadStr("RightArcMainSideLine"));
            AddRefInfo("RightArcTipSideLine", reader.ReadStr("RightArcTipSideLine"));
            AddRefInfo("LeftSideFace", reader.ReadStr("LeftSideFace"));
            AddRefInfo("BackSideFace", reader.ReadStr("BackSideFace"));
            AddRefInfo("FrontTopArcFace", reader.ReadStr("FrontTopArcFace"));
            AddRefInfo("RightTopArcFace", reader.ReadStr("RightTopArcFace"));
        }

        /// <summary>
        /// Each name must match one used in Serialize and Deserialize. A null object or an unknown
        /// name leaves every field unchanged, and a wrong object type makes the cast throw.
        /// </summary>
        public override void DeserializeReference(string name, object refObject)
        {
            base.DeserializeReference(name, refObject);
            if (refObject == null)
                return;
            switch (name)
            {
                case "FloorBaseLine_L":
                    floorBaseLineL = (BuildLine)refObject;
                    break;
                case "FrontTopArcFace":
                    frontTopArcFace = (BuildSurface)refObject;
                    break;
                case "RightTopArcFace":
                    rightTopArcFace = (BuildSurface)refObject;
                    break;
                case "RightArcMainSideLine":
                    rightArcMainSideLine = (BuildLine)refObject;
                    break;
                case "LeftSideFace":
                    leftSideFace = (BuildSurface)refObject;
                    break;
                case "PillarBaseLine_H":
                    pillarBaseLineH = (BuildLine)refObject;
                    break;
                case "FloorBaseLine_W":
                    floorBaseLineW = (BuildLine)refObject;
                    break;
                case "LeftArcMainSideLine":
                    leftArcMainSideLine = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H1":
                    pillarBaseLineH1 = (BuildLine)refObject;
                    break;
                case "BackSideFace":
                    backSideFace = (BuildSurface)refObject;
                    break;
                case "RightArcTipSideLine":
                    rightArcTipSideLine = (BuildLine)refObject;
                    break;
            }
        }
    }
}
