/*
 * Defines building unit 1402. InitHourse lays its geometry out once on a BuildPage as points,
 * lines and surfaces, binding lengths and positions to the formula variables L, W, W1, H and H1.
 * The floor, pillar and arc lines and the side and arched top faces are kept in fields.
 * CreateGauge reads those fields to place dimension labels, and GetBuildSurfaceDefaultFrame uses
 * them to turn either arched side face into a 2D door-frame outline. ApplyBuildLineArc bends a
 * given line into an arc whose height is A, and fills A from the line length when A is not
 * positive. Serialize writes the parameters and the field references; on load, Deserialize records
 * the reference names and DeserializeReference later assigns the fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using devDept.Eyeshot; using devDept.Graphics; using devDept.Eyeshot.Entities; using devDept.Geometry; using devDept.Eyeshot.Translators; using devDept.Eyeshot.Labels;

using System.Drawing;

using ZalveZa.TD.BuildDesigner.Utils;
using ZalveZa.DoorDesign;

using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse1402 : BuildHourse
    {
        public Hourse1402()
        {
        }

        /// <summary>
        /// Hands the page to BuildHourse. InitHourse does not take the page as an argument and
        /// looks it up again through FindPage.
        /// </summary>
        public Hourse1402(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Backing fields for the parameters below. The setters do no checking, so zero and
        /// negative values are stored as given. ApplyBuildLineArc treats an m_A of zero or less as
        /// unset.
        /// </summary>
        float m_L;
        float m_W;
        float m_H;
        float m_H1;
        float m_W1;
        float m_A;

        /// <summary>
        /// Entities made by InitHourse that later calls need. CreateGauge measures the floor and
        /// pillar lines, and GetBuildSurfaceDefaultFrame uses the arc lines and side faces. Each
        /// field is null until InitHourse runs or DeserializeReference restores it.
        /// </summary>
        BuildLine FloorBaseLine_L;
        BuildLine FloorBaseLine_W;
        BuildLine PillarBaseLine_H;
        BuildLine PillarBaseLine_H1;
        BuildLine LeftArcMainSideLine;
        BuildLine RightArcMainSideLine;
        BuildSurface LeftSideFace;
        BuildSurface RightSideFace;
        BuildSurface TopArcFace;

        /// <summary>
        /// Length formula of the first and third floor lines, and X formula of the right arc point
        /// p10.
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public float L
        {
            get { return m_L; }
            set { m_L = value; }
        }
       
        /// <summary>
        /// Length formula of the second floor line, p2 to p3.
        /// </summary>
        [DisplayName("2:总深度W"), Browsable(true)]
        public float W
        {
            get { return m_W; }
            set { m_W = value; }
        }

        /// <summary>
        /// Y formula of both arc points, p9 and p10.
        /// </summary>
        [DisplayName("3:左侧宽度W1"), Browsable(true)]
        public float W1
        {
            get { return m_W1; }
            set { m_W1 = value; }
        }

        /// <summary>
        /// Length formula of the two pillars standing on p3 and p4. It also enters the "H-H1" Z
        /// formula of the arc points.
        /// </summary>
        [DisplayName("4:总高度H"), Browsable(true)]
        public float H
        {
            get { return m_H; }
            set { m_H = value; }
        }

        /// <summary>
        /// Length formula of the two pillars standing on p1 and p2, and the subtracted term in the
        /// arc points' Z formula.
        /// </summary>
        [DisplayName("5:房体高度H1"), Browsable(true)]
        public float H1
        {
            get { return m_H1; }
            set { m_H1 = value; }
        }

        /// <summary>
        /// Not used by any formula set in InitHourse. ApplyBuildLineArc uses it as the arch height,
        /// and CreateGauge shows it as the A label.
        /// </summary>
        [DisplayName("6:拱高A"), Browsable(true)]
        public float A
        {
            get { return m_A; }
            set { m_A = value; }
        }
     
        public override int HourseUnitID
        {
            get { return 1402; }
        }

        public override void InitHourse()
        {
            // The unit must already belong to a BuildPage. The cast throws for any other page
            // type, and a null page fails at the first InsertPoint.
            BuildPage page = (BuildPage)this.FindPage();

            // Starting coordinates for the four floor corners, all at Z = 0.
            Point3D ind1 = new Point3D(0, 0, 0);
            Point3D ind2 = new Point3D(300, 0, 0);
            Point3D ind3 = new Point3D(300, 200, 0);
            Point3D ind4 = new Point3D(220, 200, 0);

            Point p1 = (Point)page.InsertPoint(this, ind1, enPointMode.FloorPoint);
            Point p2 = (Point)page.InsertPoint(this, ind2, enPointMode.FloorPoint);
            Point p3 = (Point)page.InsertPoint(this, ind3, enPointMode.FloorPoint);
            Point p4 = (Point)page.InsertPoint(this, ind4, enPointMode.FloorPoint);

            new BuildPoint(p1);
            new BuildPoint(p2);
            new BuildPoint(p3);
            new BuildPoint(p4);

            // Each InsertLine result is cast to Line, and its EntityData is taken as the BuildLine
            // that holds the formulas. Together the four floor lines close the loop
            // p1→p2→p3→p4→p1, with the first and third lengths bound to L and the second to W.
            BuildLine floorLine1 = ((Line)page.InsertLine(this, p1, p2, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine1.InputLengthFormula = "L";
            BuildLine floorLine2 = ((Line)page.InsertLine(this, p2, p3, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine2.InputLengthFormula = "W";
            BuildLine floorLine3 = ((Line)page.InsertLine(this, p3, p4, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine3.InputLengthFormula = "L";
            BuildLine floorLine4 = ((Line)page.InsertLine(this, p4, p1, enLineMode.FloorBase)).EntityData as BuildLine;
            // The closing line p4→p1 gets an empty length formula and is typed CloseLine. It is
            // the only floor line with no parameter behind its length.
            floorLine4.InputLengthFormula = "";
            floorLine4.BuildLineType = enBuildLineType.CloseLine;

            // Every floor line gets the same start-angle formula "90".
            floorLine1.InputStartAngleFormula = "90";
            floorLine2.InputStartAngleFormula = "90";
            floorLine3.InputStartAngleFormula = "90";
            floorLine4.InputStartAngleFormula = "90";

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f,
                new BuildLine[] { floorLine1, floorLine2, floorLine3, floorLine4 });

            // Kept so CreateGauge can draw the L and W dimensions along them.
            FloorBaseLine_L = floorLine1;
            FloorBaseLine_W = floorLine2;

            // Tops of the four pillars. p7 and p8 start at the same coordinates as p5 and p6, but
            // each is inserted as its own point and tops its own pillar below.
            Point3D ind5 = new Point3D(0, 0, 200);
            Point3D ind6 = new Point3D(300, 0, 200);
            Point3D ind7 = new Point3D(0, 0, 200);
            Point3D ind8 = new Point3D(300, 0, 200);

            Point p5 = (Point)page.InsertPoint(this, ind5, enPointMode.MainSidePoint);
            Point p6 = (Point)page.InsertPoint(this, ind6, enPointMode.MainSidePoint);
            Point p7 = (Point)page.InsertPoint(this, ind7, enPointMode.MainSidePoint);
            Point p8 = (Point)page.InsertPoint(this, ind8, enPointMode.MainSidePoint);

            // The pillars on p1 and p2 take length H1, and those on p3 and p4 take length H. The
            // two pairs can therefore stand at different heights.
            BuildLine pillarLine1 = ((Line)page.InsertLine(this, p1, p5, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";
            BuildLine pillarLine2 = ((Line)page.InsertLine(this, p2, p6, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            BuildLine pillarLine3 = ((Line)page.InsertLine(this, p3, p7, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H";
            BuildLine pillarLine4 = ((Line)page.InsertLine(this, p4, p8, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H";

            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f,
                new BuildLine[] { pillarLine1, pillarLine2, pillarLine3, pillarLine4 });

            // Kept for the H gauge (the pillar on p3) and the H1 gauge (the pillar on p1).
            PillarBaseLine_H = pillarLine3;
            PillarBaseLine_H1 = pillarLine1;

            // The two arc points. Their starting coordinates are followed by X, Y and Z formulas.
            // For example, H = 3000 and H1 = 2400 make the Z formula "H-H1" evaluate to 600.
            Point3D ind9 = new Point3D(50, 50, 200);
            Point3D ind10 = new Point3D(250, 50, 200);

            Point p9 = (Point)page.InsertPoint(this, ind9, enPointMode.MainSidePoint);
            Point p10 = (Point)page.InsertPoint(this, ind10, enPointMode.MainSidePoint);

            // InsertPoint must have attached a BuildPoint as the point's EntityData. Otherwise
            // this `as` gives null and the formula assignments throw.
            BuildPoint leftArcPoint = p9.EntityData as BuildPoint;
            leftArcPoint.PointXLocationFormula = "0";
            leftArcPoint.PointYLocationFormula = "W1";
            leftArcPoint.PointZLocationFormula = "H-H1";

            BuildPoint rightArcPoint = p10.EntityData as BuildPoint;
            rightArcPoint.PointXLocationFormula = "L";
            rightArcPoint.PointYLocationFormula = "W1";
            rightArcPoint.PointZLocationFormula = "H-H1";

            // Top outline: front edge p5→p6, right arc p6→p10, p10→p7, back edge p7→p8, p8→p9,
            // left arc p9→p5. The extra line p9→p10 crosses the top and splits it into a flat part
            // and an arched part.
            BuildLine topLine1 = ((Line)page.InsertLine(this, p5, p6, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine2 = ((Line)page.InsertLine(this, p6, p10, enLineMode.MainSideLine)).EntityData as BuildLine;
            topLine2.IsArc = true;
            BuildLine topLine3 = ((Line)page.InsertLine(this, p10, p7, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine4 = ((Line)page.InsertLine(this, p7, p8, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine5 = ((Line)page.InsertLine(this, p8, p9, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine6 = ((Line)page.InsertLine(this, p9, p5, enLineMode.MainSideLine)).EntityData as BuildLine;
            topLine6.IsArc = true;
            BuildLine topLine7 = ((Line)page.InsertLine(this, p9, p10, enLineMode.MainSideLine)).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f,
                new BuildLine[] { topLine1, topLine2, topLine6, topLine3, topLine4, topLine5, topLine7 });

            // The two arcs run in opposite directions. The left one starts at arc point p9, and
            // the right one starts at pillar top p6. GetBuildSurfaceDefaultFrame starts its walk
            // from each line's StartBasePoint, and the W1 gauge measures from that same start
            // point.
            LeftArcMainSideLine = topLine6;
            RightArcMainSideLine = topLine2;

            // The front face is bounded by the front top edge, the two front pillars and the first
            // floor line.
            BuildSurface frontFace;
            page.InsertSurface(this, enSurfaceMode.SideFace, out frontFace,
                new Line[] { topLine1.BaseLine, pillarLine2.BaseLine, floorLine1.BaseLine, pillarLine1.BaseLine });

            // The right face has five edges: the right arc, p10→p7, the pillars on p3 and p2, and
            // the second floor line. GetBuildSurfaceDefaultFrame expects exactly five points and
            // five lines on a side face.
            BuildSurface surfaceR;
            page.InsertSurface(this, enSurfaceMode.SideFace, out surfaceR,
                new Line[] { topLine2.BaseLine, topLine3.BaseLine, pillarLine3.BaseLine, floorLine2.BaseLine, pillarLine2.BaseLine });

            BuildSurface backFace;
            page.InsertSurface(this, enSurfaceMode.SideFace, out backFace,
                new Line[] { topLine4.BaseLine, pillarLine4.BaseLine, floorLine3.BaseLine, pillarLine3.BaseLine });

            // The left face is the mirror five-edge loop, made of the left arc, p8→p9, the pillars
            // on p1 and p4, and the closing floor line.
            BuildSurface surfaceL;
            page.InsertSurface(this, enSurfaceMode.SideFace, out surfaceL,
                new Line[] { topLine5.BaseLine, topLine6.BaseLine, pillarLine1.BaseLine, floorLine4.BaseLine, pillarLine4.BaseLine });

            LeftSideFace = surfaceL;
            RightSideFace = surfaceR;

            // Flat top face behind the crossing line p9→p10. It is inserted without an out
            // variable and is not kept.
            page.InsertSurface(this, enSurfaceMode.TopFace,
                new Line[] { topLine4.BaseLine, topLine3.BaseLine, topLine7.BaseLine, topLine5.BaseLine });

            // Arched top face between the crossing line and the front top edge, bounded on its
            // sides by both arcs. It is flagged IsArc and IsChangeCutDirect.
            BuildSurface surfaceH;
            page.InsertSurface(this, enSurfaceMode.TopFace, out surfaceH,
                new Line[] { topLine7.BaseLine, topLine2.BaseLine, topLine1.BaseLine, topLine6.BaseLine });
            surfaceH.IsArc = true;
            surfaceH.IsChangeCutDirect = true;

            TopArcFace = surfaceH;
        }

        /// <summary>
        /// The keys are the variable names used in the formulas set by InitHourse, plus A. The
        /// values come from float.ToString() under the current culture, so 2400.5f gives "2400.5"
        /// where the decimal separator is a period and "2400,5" where it is a comma.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("L", this.L.ToString());
            dic.Add("W", this.W.ToString());
            dic.Add("W1", this.W1.ToString());
            dic.Add("H", this.H.ToString());
            dic.Add("H1", this.H1.ToString());
            dic.Add("A", this.A.ToString());
            return dic;
        }

        public override void CreateGauge()
        {
            string text;

            // Cleared first so a repeated call replaces the gauges instead of adding a second set.
            this.Gauges.Clear();

            // Each linear gauge blanks the dimension's own text with " " and instead shows a
            // LeaderAndText label "name:distance" formatted with "0.##". A distance of 2999.456
            // gives "L:2999.46", and 3000 gives "L:3000". The L label sits 300 units toward −Y
            // from the midpoint of the first floor line.
            text = "L";
            Point3D startL = ((BuildPoint)this.FloorBaseLine_L.StartBasePoint).BasePoint3D;
            Point3D endL = ((BuildPoint)this.FloorBaseLine_L.EndBasePoint).BasePoint3D;
            Point3D point3D = new Point3D((startL.X + endL.X) / 2, (startL.Y + endL.Y) / 2 - 300, (startL.Z + endL.Z) / 2);
            LinearDim item = new LinearDim(Plane.XY, startL, endL, new Point3D(point3D.X, point3D.Y, point3D.Z), 300);
            item.LineWeight = 5f;
            item.TextOverride = " ";
            string str = string.Concat(text, ":", item.Distance.ToString("0.##"));
            BuildGauge gauge = new BuildGauge();
            gauge.Name = text;
            gauge.GaugeLabel = new LeaderAndText(point3D, str, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = item;
            gauge.ViewType = (viewType)11;
            this.Gauges.Add(gauge);

            text = "W";
            Plane planeW = Plane.XY;
            // Turning the XY plane a quarter turn about Z makes the dimension run along the second
            // floor line. The label sits 300 units toward +X from that line's midpoint.
            planeW.Rotate(System.Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D startW = ((BuildPoint)this.FloorBaseLine_W.StartBasePoint).BasePoint3D;
            Point3D endW = ((BuildPoint)this.FloorBaseLine_W.EndBasePoint).BasePoint3D;
            Point3D point3D1 = new Point3D((startW.X + endW.X) / 2 + 300, (startW.Y + endW.Y) / 2, startW.Z);
            LinearDim linearDim = new LinearDim(planeW, startW, endW, new Point3D(point3D1.X, point3D1.Y, point3D1.Z), 300);
            linearDim.LineWeight = 5f;
            linearDim.TextOverride = " ";
            string str1 = string.Concat(text, ":", linearDim.Distance.ToString("0.##"));
            BuildGauge buildGauge = new BuildGauge();
            buildGauge.Name = text;
            buildGauge.GaugeLabel = new LeaderAndText(point3D1, str1, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            buildGauge.BaseEntity = linearDim;
            buildGauge.ViewType = (viewType)15;
            this.Gauges.Add(buildGauge);

            text = "H";
            Point3D startH = ((BuildPoint)this.PillarBaseLine_H.StartBasePoint).BasePoint3D;
            Point3D endH = ((BuildPoint)this.PillarBaseLine_H.EndBasePoint).BasePoint3D;
            Point3D point3D2 = new Point3D((startH.X + endH.X) / 2 + 300, (startH.Y + endH.Y) / 2, (startH.Z + endH.Z) / 2);
            // H is measured on the ZX plane along the pillar on p3, with its label 300 units
            // toward +X.
            LinearDim linearDim1 = new LinearDim(Plane.ZX, startH, endH, new Point3D(point3D2.X, point3D2.Y, point3D2.Z), 300);
            linearDim1.LineWeight = 5f;
            linearDim1.TextOverride = " ";
            string str2 = string.Concat(text, ":", linearDim1.Distance.ToString("0.##"));
            BuildGauge buildGauge1 = new BuildGauge();
            buildGauge1.Name = text;
            buildGauge1.GaugeLabel = new LeaderAndText(point3D2, str2, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            buildGauge1.BaseEntity = linearDim1;
            buildGauge1.ViewType = (viewType)19;
            this.Gauges.Add(buildGauge1);

            text = "H1";
            Point3D startH1 = ((BuildPoint)this.PillarBaseLine_H1.StartBasePoint).BasePoint3D;
            Point3D endH1 = ((BuildPoint)this.PillarBaseLine_H1.EndBasePoint).BasePoint3D;
            // H1 is measured along the pillar on p1, with its label placed 300 units toward −X, on
            // the side opposite the H label.
            Point3D point3D3 = new Point3D((startH1.X + endH1.X) / 2 - 300, (startH1.Y + endH1.Y) / 2, (startH1.Z + endH1.Z) / 2);
            LinearDim linearDim2 = new LinearDim(Plane.ZX, startH1, endH1, new Point3D(point3D3.X, point3D3.Y, point3D3.Z), 300);
            linearDim2.LineWeight = 5f;
            linearDim2.TextOverride = " ";
            string str3 = string.Concat(text, ":", linearDim2.Distance.ToString("0.##"));
            BuildGauge str4 = new BuildGauge();
            str4.Name = text;
            str4.GaugeLabel = new LeaderAndText(point3D3, str3, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            str4.BaseEntity = linearDim2;
            str4.ViewType = (viewType)11;
            this.Gauges.Add(str4);

            text = "W1";
            Plane planeW1 = Plane.XY;
            planeW1.Rotate(System.Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D startArc = ((BuildPoint)this.LeftArcMainSideLine.StartBasePoint).BasePoint3D;
            Point3D endArc = ((BuildPoint)this.LeftArcMainSideLine.EndBasePoint).BasePoint3D;
            Point3D point3D4 = new Point3D((startArc.X + endArc.X) / 2 - 300, (startArc.Y + endArc.Y) / 2, startArc.Z);
            // The end point is moved to the start's Z before measuring, so only the horizontal
            // offset between the left arc's ends counts. For a start at Z 600 and an end at Z
            // 2400, the end is measured as if it were at Z 600.
            LinearDim linearDim3 = new LinearDim(planeW1, startArc, new Point3D(endArc.X, endArc.Y, point3D4.Z), new Point3D(point3D4.X, point3D4.Y, point3D4.Z), 300);
            linearDim3.LineWeight = 5f;
            linearDim3.TextOverride = " ";
            string str5 = string.Concat(text, ":", linearDim3.Distance.ToString("0.##"));
            BuildGauge str6 = new BuildGauge();
            str6.Name = text;
            str6.GaugeLabel = new LeaderAndText(point3D4, str5, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            str6.BaseEntity = linearDim3;
            str6.ViewType = (viewType)23;
            this.Gauges.Add(str6);

            text = "A";
            // The A label is placed at the left arc's midpoint, or at its straight line's midpoint
            // when no arc exists. It has no dimension entity, shows the stored A rather than a
            // measured value, and is skipped when neither midpoint is available.
            Point3D point3D5 = null;
            if (this.LeftArcMainSideLine != null)
            {
                if (this.LeftArcMainSideLine.BaseArc != null)
                {
                    point3D5 = (Point3D)this.LeftArcMainSideLine.BaseArc.MidPoint;
                }
                else if (this.LeftArcMainSideLine.BaseLine != null)
                {
                    point3D5 = (Point3D)this.LeftArcMainSideLine.BaseLine.MidPoint;
                }
            }

            if (point3D5 != null)
            {
                string text1 = string.Concat(text, ":", this.A.ToString("0.##"));
                BuildGauge buildGauge2 = new BuildGauge();
                buildGauge2.Name = text;
                buildGauge2.GaugeLabel = new LeaderAndText(point3D5, text1, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
                buildGauge2.BaseEntity = null;
                buildGauge2.ViewType = (viewType)11;
                this.Gauges.Add(buildGauge2);
            }
        }

        //获取视图
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // Starts from the base result. Faces whose names contain any of the four markers all
            // get the same vector (0, −1, 1), and every other face keeps the base vector.
            Vector3D viewTopVec = base.GetViewVector(face);
            if(face.Name.Contains("面01"))
            {
                viewTopVec = new Vector3D(0, -1, 1);
            }
            else if(face.Name.Contains("面03"))
            {
                 viewTopVec = new Vector3D(0, -1, 1);
            }
            else if(face.Name.Contains("面02"))
            {
                 viewTopVec = new Vector3D(0, -1, 1);
            }
            else if(face.Name.Contains("面04"))
            {
                viewTopVec = new Vector3D(0, -1, 1);
            }

            return viewTopVec;
        }

        public override void ApplyBuildLineArc(BuildLine buildLine)
        {
            Line baseLine = buildLine.BaseLine;
            Point3D StartPoint = (Point3D)(baseLine.StartPoint);
            Point3D EndPoint = (Point3D)(baseLine.EndPoint);
            double lineLength = baseLine.Length();

            // With no positive A, the arch height defaults to length × (√2 − 1) / 2 and is passed
            // through Round2. A 2000-long line gives about 414.21. Because A is a member of the
            // unit, the first arc applied sets it and every later arc reuses it.
            if (this.A <= 0)
            {
                this.A = BuildHelper.Round2(lineLength * (System.Math.Sqrt(2d) - 1d) / 2d);
            }

            double height = A;
            // Among the candidate points, any that lies below both endpoints is dropped, and the
            // highest of the rest becomes the arc's middle point.
            List<Point3D> heightPoints = BuildHelper.GetArchHeightPoint(StartPoint, EndPoint, height);
            Point3D MidPoint = null;
            foreach (Point3D tmp in heightPoints)
            {
                if (tmp.Z < StartPoint.Z && tmp.Z < EndPoint.Z)
                {
                    continue;
                }
                if (MidPoint == null || MidPoint.Z < tmp.Z)
                {
                    MidPoint = tmp;
                }
            }
            if (MidPoint != null)
            {
                // Three-point arc through start, chosen middle and end. It replaces any arc the
                // line already had.
                Arc arc = new Arc(StartPoint, MidPoint, EndPoint, false);
                buildLine.BaseArc = arc;
            }
            // When no candidate qualifies, an arc already on the line is kept. Only a line with no
            // arc at all falls back to the base implementation.
            if (buildLine.BaseArc == null)
            {
                base.ApplyBuildLineArc(buildLine);
            }
        }

        /// <summary>
        /// Only the two arched side faces get a custom frame, and every other face goes to the
        /// base. On an early return, iItemType is set, dicGauge is empty and lstDoorSide is null,
        /// so a face that doesn't match the expected shape yields no gauges.
        /// </summary>
        public override void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface, out int iItemType, out Dictionary<string, float> dicGauge, out List<DoorSide> lstDoorSide)
        {
            if (buildSurface == LeftSideFace)
            {
                BuildLine first = this.LeftArcMainSideLine;
                iItemType = 245;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;

                List<BuildPoint> buildPoints;
                List<BuildLine> buildLines;
                // The walk starts at the left arc's start point, p9.
                if (!BuildHelper.GetSurfacePoints(buildSurface, first, (BuildPoint)first.StartBasePoint, out buildPoints, out buildLines))
                {
                    return;
                }
                if (buildPoints.Count != 5 || buildLines.Count != 5)
                {
                    return;
                }
                // The walk must return the arc first, with pillars at positions 1 and 3. The door
                // sides built below read width and height from the lines at these fixed positions.
                if (!(buildLines[1] is BuildLinePillar) || !(buildLines[3] is BuildLinePillar))
                {
                    return;
                }

                Point3D point3D2 = new Point3D(0, 0, 0);
                Point3D point3D3 = new Point3D(0, 1, 0);
                Point3D point3D4 = new Point3D(1, 0, 0);
                // Maps the face's corners into a flat frame by pairing buildPoints[3], [4] and [2]
                // with the origin, (0,1,0) and (1,0,0). The same transformation is then applied to
                // every corner and to the arc center.
                Transformation align3D = new Align3D(buildPoints[3].BasePoint3D, point3D2, buildPoints[4].BasePoint3D, point3D3, buildPoints[2].BasePoint3D, point3D4);

                Point3D corner4 = buildPoints[4].BasePoint3D.Clone() as Point3D;
                Point3D corner0 = buildPoints[0].BasePoint3D.Clone() as Point3D;
                Point3D corner1 = buildPoints[1].BasePoint3D.Clone() as Point3D;
                Point3D corner2 = buildPoints[2].BasePoint3D.Clone() as Point3D;
                Point3D corner3 = buildPoints[3].BasePoint3D.Clone() as Point3D;
                corner4.TransformBy(align3D);
                corner0.TransformBy(align3D);
                corner1.TransformBy(align3D);
                corner2.TransformBy(align3D);
                corner3.TransformBy(align3D);

                // The line must already carry an arc, set by ApplyBuildLineArc, or BaseArc is null
                // here. The radius is read from the arc directly and is not transformed.
                Point3D center = first.BaseArc.Center.Clone() as Point3D;
                center.TransformBy(align3D);
                float radius = (float)first.BaseArc.Radius;
                // One height difference from the aligned corners is passed to every ToScreenPointY
                // call, including the one for the center. This keeps the corners and the arc in
                // one consistent screen frame.
                double z = corner4.Y - corner3.Y;
                List<PointF> pointFs = new List<PointF>();
                pointFs.Add(ModelHelper.ToScreenPointY(corner0, z));
                pointFs.Add(ModelHelper.ToScreenPointY(corner1, z));
                pointFs.Add(ModelHelper.ToScreenPointY(corner2, z));
                pointFs.Add(ModelHelper.ToScreenPointY(corner3, z));
                pointFs.Add(ModelHelper.ToScreenPointY(corner4, z));

                // The door sides are listed in walk order: the arc, the pillar at index 1, the
                // line at index 2, the pillar at index 3, and the line at index 4.
                // GetDoorSidePoints pairs them with the five screen points by position, so both
                // lists must keep this order.
                lstDoorSide = new List<DoorSide>();
                DoorSide doorSide = new DoorSide((float)first.ActuallyBottomHeight);
                PointF centerPoint = ModelHelper.ToScreenPointY(center, z);
                doorSide.SetArc(centerPoint, radius);
                lstDoorSide.Add(doorSide);
                DoorSide leftSide = new DoorSide(((BuildLinePillar)buildLines[1]).LeftFaceWidth);
                lstDoorSide.Add(leftSide);
                lstDoorSide.Add(new DoorSide((float)buildLines[2].ActuallyTopHeight));
                DoorSide rightSide = new DoorSide(((BuildLinePillar)buildLines[3]).RightFaceWidth);
                lstDoorSide.Add(rightSide);
                lstDoorSide.Add(new DoorSide((float)buildLines[4].ActuallyBottomHeight));

                DoorHelper.GetDoorSidePoints(pointFs, lstDoorSide);
                // The inner arc ends are snapped onto the arc's inner rectangle, the start by Y
                // and the end by X. They are then copied to the neighbouring sides so the outline
                // meets exactly at both arc ends.
                doorSide.StartPointInner = DoorHelper.GetArcPointByY(doorSide.StartPointInner.Y, doorSide.ArcRectangleInner, true);
                doorSide.EndPointInner = DoorHelper.GetArcPointByX(doorSide.EndPointInner.X, doorSide.ArcRectangleInner, false);
                lstDoorSide[4].EndPointInner = doorSide.StartPointInner;
                leftSide.StartPointInner = doorSide.EndPointInner;
                // The sweep comes from the chord length and the inner radius. The start angle is
                // measured from a reference point 100 units left of the center and then reduced by
                // 180.
                float length = DoorHelper.GetTwoPointsLength(doorSide.StartPointInner, doorSide.EndPointInner);
                doorSide.ArcAngleInner = DoorHelper.CalAngle(length, doorSide.RadiusInner);
                doorSide.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(centerPoint, doorSide.StartPointInner, new PointF(centerPoint.X - 100f, centerPoint.Y)) - 180f;

                // The gauges are differences of inner points in screen units. For example, a
                // left-side start at X 1200 and a right-side start at X 0 give W 1200. W1 and H1
                // are the arc's horizontal and vertical extents, and R is its inner radius.
                dicGauge.Add("W", leftSide.StartPointInner.X - rightSide.StartPointInner.X);
                dicGauge.Add("H", rightSide.StartPointInner.Y - doorSide.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(doorSide.EndPointInner.X - doorSide.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(doorSide.EndPointInner.Y - doorSide.StartPointInner.Y));
                dicGauge.Add("R", doorSide.RadiusInner);
                return;
            }
            if (buildSurface == RightSideFace)
            {
                // Right face: the walk starts at p6, the start of the right arc. The pillars are
                // expected at positions 2 and 4, and the non-pillar line at 1 sits between the arc
                // and the first pillar.
                BuildLine item = this.RightArcMainSideLine;
                iItemType = 244;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;

                List<BuildPoint> buildPoints;
                List<BuildLine> buildLines;
                if (!BuildHelper.GetSurfacePoints(buildSurface, item, (BuildPoint)item.StartBasePoint, out buildPoints, out buildLines))
                {
                    return;
                }
                if (buildPoints.Count != 5 || buildLines.Count != 5)
                {
                    return;
                }
                if (!(buildLines[2] is BuildLinePillar) || !(buildLines[4] is BuildLinePillar))
                {
                    return;
                }

                Point3D point3D2 = new Point3D(0, 0, 0);
                Point3D point3D3 = new Point3D(0, 1, 0);
                Point3D point3D4 = new Point3D(1, 0, 0);
                // Pairs buildPoints[4], [0] and [3] with the origin, (0,1,0) and (1,0,0),
                // reflecting the different walk order on this face.
                Transformation align3D = new Align3D(buildPoints[4].BasePoint3D, point3D2, buildPoints[0].BasePoint3D, point3D3, buildPoints[3].BasePoint3D, point3D4);

                Point3D corner0 = buildPoints[0].BasePoint3D.Clone() as Point3D;
                Point3D corner1 = buildPoints[1].BasePoint3D.Clone() as Point3D;
                Point3D corner2 = buildPoints[2].BasePoint3D.Clone() as Point3D;
                Point3D corner3 = buildPoints[3].BasePoint3D.Clone() as Point3D;
                Point3D corner4 = buildPoints[4].BasePoint3D.Clone() as Point3D;
                corner0.TransformBy(align3D);
                corner1.TransformBy(align3D);
                corner2.TransformBy(align3D);
                corner3.TransformBy(align3D);
                corner4.TransformBy(align3D);

                Point3D center = item.BaseArc.Center.Clone() as Point3D;
                center.TransformBy(align3D);
                float radius = (float)item.BaseArc.Radius;
                double actuallyBottomHeight = corner2.Y - corner3.Y;
                List<PointF> endPointInners = new List<PointF>();
                endPointInners.Add(ModelHelper.ToScreenPointY(corner0, actuallyBottomHeight));
                endPointInners.Add(ModelHelper.ToScreenPointY(corner1, actuallyBottomHeight));
                endPointInners.Add(ModelHelper.ToScreenPointY(corner2, actuallyBottomHeight));
                endPointInners.Add(ModelHelper.ToScreenPointY(corner3, actuallyBottomHeight));
                endPointInners.Add(ModelHelper.ToScreenPointY(corner4, actuallyBottomHeight));

                lstDoorSide = new List<DoorSide>();
                DoorSide doorSide = new DoorSide((float)item.ActuallyBottomHeight);
                PointF centerPoint = ModelHelper.ToScreenPointY(center, actuallyBottomHeight);
                doorSide.SetArc(centerPoint, radius);
                lstDoorSide.Add(doorSide);
                lstDoorSide.Add(new DoorSide((float)buildLines[1].ActuallyBottomHeight));
                DoorSide leftSide = new DoorSide(((BuildLinePillar)buildLines[2]).LeftFaceWidth);
                lstDoorSide.Add(leftSide);
                lstDoorSide.Add(new DoorSide((float)buildLines[3].ActuallyTopHeight));
                DoorSide rightSide = new DoorSide(((BuildLinePillar)buildLines[4]).RightFaceWidth);
                lstDoorSide.Add(rightSide);

                DoorHelper.GetDoorSidePoints(endPointInners, lstDoorSide);
                // Here the arc start snaps by X and the end by Y. The right-hand pillar side ends
                // at the arc start, and side 1 begins at the arc end.
                doorSide.StartPointInner = DoorHelper.GetArcPointByX(doorSide.StartPointInner.X, doorSide.ArcRectangleInner, false);
                doorSide.EndPointInner = DoorHelper.GetArcPointByY(doorSide.EndPointInner.Y, doorSide.ArcRectangleInner, false);
                rightSide.EndPointInner = doorSide.StartPointInner;
                lstDoorSide[1].StartPointInner = doorSide.EndPointInner;
                float length = DoorHelper.GetTwoPointsLength(doorSide.StartPointInner, doorSide.EndPointInner);
                doorSide.ArcAngleInner = DoorHelper.CalAngle(length, doorSide.RadiusInner);
                doorSide.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(centerPoint, doorSide.StartPointInner, new PointF(centerPoint.X - 100f, centerPoint.Y)) - 180f;

                dicGauge.Add("W", leftSide.StartPointInner.X - rightSide.StartPointInner.X);
                // Height here runs between the two pillar sides' start points, whereas the left
                // face measures from the arc start. H1 takes start minus end because this arc runs
                // the other way.
                dicGauge.Add("H", rightSide.StartPointInner.Y - leftSide.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(doorSide.EndPointInner.X - doorSide.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(doorSide.StartPointInner.Y - doorSide.EndPointInner.Y));
                dicGauge.Add("R", doorSide.RadiusInner);
                return;
            }

            base.GetBuildSurfaceDefaultFrame(buildSurface, out iItemType, out dicGauge, out lstDoorSide);
        }

        public override void Serialize(FRWriter writer)
        {
            // The base data is written first, then the parameters, then the references. The key
            // strings must match those read in Deserialize and switched on in
            // DeserializeReference.
            base.Serialize(writer);
            writer.WriteFloat("L", L);
            writer.WriteFloat("W", W);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("H", H);
            writer.WriteFloat("H1", H1);
            writer.WriteFloat("A", A);

            writer.WriteRef("FloorBaseLine_L", FloorBaseLine_L);
            writer.WriteRef("FloorBaseLine_W", FloorBaseLine_W);
            writer.WriteRef("PillarBaseLine_H", PillarBaseLine_H);
            writer.WriteRef("PillarBaseLine_H1", PillarBaseLine_H1);
            writer.WriteRef("LeftArcMainSideLine", LeftArcMainSideLine);
            writer.WriteRef("RightArcMainSideLine", RightArcMainSideLine);

            writer.WriteRef("LeftSideFace", LeftSideFace);
            writer.WriteRef("RightSideFace", RightSideFace);
            writer.WriteRef("TopArcFace", TopArcFace);
        }

        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            L = reader.ReadFloat("L");
            W = reader.ReadFloat("W");
            W1 = reader.ReadFloat("W1");
            H = reader.ReadFloat("H");
            H1 = reader.ReadFloat("H1");
            A = reader.ReadFloat("A");

            // References are only recorded by name here. The fields stay unset until
            // DeserializeReference is called with the resolved object.
            AddRefInfo("FloorBaseLine_L", reader.ReadStr("FloorBaseLine_L"));
            AddRefInfo("FloorBaseLine_W", reader.ReadStr("FloorBaseLine_W"));
            AddRefInfo("PillarBaseLine_H", reader.ReadStr("PillarBaseLine_H"));
            AddRefInfo("PillarBaseLine_H1", reader.ReadStr("PillarBaseLine_H1"));
            AddRefInfo("LeftArcMainSideLine", reader.ReadStr("LeftArcMainSideLine"));
            AddRefInfo("RightArcMainSideLine", reader.ReadStr("RightArcMainSideLine"));

            AddRefInfo("LeftSideFace", reader.ReadStr("LeftSideFace"));
            AddRefInfo("RightSideFace", reader.ReadStr("RightSideFace"));
            AddRefInfo("TopArcFace", reader.ReadStr("TopArcFace"));
        }

        public override void DeserializeReference(string name, object refObject)
        {
            base.DeserializeReference(name, refObject);
            // A null object leaves the field unchanged, and names not listed below are ignored
            // after the base has handled them.
            if (refObject == null) return;
            switch (name)
            {
                case "PillarBaseLine_H":
                    PillarBaseLine_H = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H1":
                    PillarBaseLine_H1 = (BuildLine)refObject;
                    break;
                case "FloorBaseLine_L":
                    FloorBaseLine_L = (BuildLine)refObject;
                    break;
                case "FloorBaseLine_W":
                    FloorBaseLine_W = (BuildLine)refObject;
                    break;
                case "RightArcMainSideLine":
                    RightArcMainSideLine = (BuildLine)refObject;
                    break;
                case "LeftArcMainSideLine":
                    LeftArcMainSideLine = (BuildLine)refObject;
                    break;
                case "LeftSideFace":
                    LeftSideFace = (BuildSurface)refObject;
                    break;
                case "RightSideFace":
                    RightSideFace = (BuildSurface)refObject;
                    break;
                case "TopArcFace":
                    TopArcFace = (BuildSurface)refObject;
                    break;
            }
        }
    }
}
