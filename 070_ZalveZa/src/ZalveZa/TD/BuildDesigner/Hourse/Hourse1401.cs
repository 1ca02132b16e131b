/*
 * Builds a parametric shape with unit ID 1401 from a four-sided floor, four pillars and four top
 * edges, two of them arched, enclosed by four side faces and an arched top face. InitHourse
 * creates this geometry on the owning page, ties line lengths to the parameters L, W, H, H1 and A
 * by formula name, and keeps references to the lines and faces that later steps use. CreateGauge,
 * ApplyBuildLineArc and GetBuildSurfaceDefaultFrame read those references, so InitHourse, or
 * Deserialize followed by DeserializeReference, must have filled them first. Serialize writes the
 * parameters and references under fixed keys that Deserialize and DeserializeReference read back,
 * so all three must keep the same key strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Labels;
using System.Drawing;
using devDept.Eyeshot;
using ZalveZa.TD.BuildDesigner.Utils;
using ZalveZa.DoorDesign;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// The five float parameters are only stored by their setters, with no range checks. Their
    /// names double as the formula names set on the lines in InitHourse and as the keys returned by
    /// ReadBuildHouseParmValue.
    /// </summary>
    public class Hourse1401 : BuildHourse
    {
        public Hourse1401()
        {
        }

        /// <summary>
        /// Hands the page to the base class; the parameterless constructor above does not set one.
        /// </summary>
        public Hourse1401(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// View types given to the gauges: L, H1 and A share this default, while W and H each get
        /// their own value below.
        /// </summary>
        private const viewType DefaultGaugeViewType = (viewType)11;

        private const viewType WidthGaugeViewType = (viewType)15;

        private const viewType HeightGaugeViewType = (viewType)19;

        /// <summary>
        /// Backing values for the browsable properties; each dimension starts at 1000 and the arch
        /// height at 300.
        /// </summary>
        private float mL = 1000F;

        private float mW = 1000F;

        private float mH = 1000F;

        private float mH1 = 1000F;

        private float mA = 300F;

        /// <summary>
        /// Floor and pillar lines set in InitHourse or restored by DeserializeReference.
        /// CreateGauge measures these four, so none may be null when it runs.
        /// </summary>
        private BuildLine mBaseBuildLineL;

        private BuildLine mBaseBuildLineW;

        private BuildLine mBaseBuildLineH;

        private BuildLine mBaseBuildLineH1;

        /// <summary>
        /// The two arched top edges. GetBuildSurfaceDefaultFrame picks one of them by which side
        /// face is asked for, and CreateGauge places the A label on the left one.
        /// </summary>
        private BuildLine mRightArcMainSideLine;

        private BuildLine mLeftArcMainSideLine;

        /// <summary>
        /// Faces compared by reference in GetBuildSurfaceDefaultFrame, which has its own handling
        /// only for the two side faces.
        /// </summary>
        private BuildSurface mLeftSideFace;

        private BuildSurface mRightSideFace;

        private BuildSurface mTopArcFace;

        /// <summary>
        /// The numeric prefixes in the display names make a name-sorted property grid list the
        /// parameters in this order.
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public float L
        {
            get { return mL; }
            set { mL = value; }
        }

        [DisplayName("2:总深度W"), Browsable(true)]
        public float W
        {
            get { return mW; }
            set { mW = value; }
        }

        [DisplayName("3:总高度H"), Browsable(true)]
        public float H
        {
            get { return mH; }
            set { mH = value; }
        }

        [DisplayName("4:正面高度H1"), Browsable(true)]
        public float H1
        {
            get { return mH1; }
            set { mH1 = value; }
        }

        [DisplayName("5:拱高A"), Browsable(true)]
        public float A
        {
            get { return mA; }
            set { mA = value; }
        }

        /// <summary>
        /// Fixed identifier for this shape type.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 1401; }
        }

        /// <summary>
        /// 初始化造型
        /// </summary>
        public override void InitHourse()
        {
            //获取BuildPage
            BuildPage page = this.FindPage() as BuildPage;

            // These are only the first coordinates the points are inserted at; the sizes come from
            // the length formulas set on the lines below.
            Point3D pa = new Point3D(0, 0, 0);
            Point3D pb = new Point3D(300, 0, 0);
            Point3D pc = new Point3D(300, 200, 0);
            Point3D pd = new Point3D(220, 200, 0);

            //地面
            devDept.Eyeshot.Entities.Point pointA = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pa, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pointB = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pb, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pointC = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pc, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pointD = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pd, enPointMode.FloorPoint);
            new BuildPoint(pointA);
            new BuildPoint(pointB);
            new BuildPoint(pointC);
            new BuildPoint(pointD);

            // The cast reaches the BuildLine through the inserted Line's EntityData, which is
            // where the length formula and arc flag are set.
            BuildLine pLineAB = ((Line)page.InsertLine(this, pointA, pointB, enLineMode.FloorBase)).EntityData as BuildLine;
            pLineAB.InputLengthFormula = "L";

            BuildLine pLineBC = ((Line)page.InsertLine(this, pointB, pointC, enLineMode.FloorBase)).EntityData as BuildLine;
            pLineBC.InputLengthFormula = "W";

            BuildLine pLineCD = ((Line)page.InsertLine(this, pointC, pointD, enLineMode.FloorBase)).EntityData as BuildLine;
            pLineCD.InputLengthFormula = "L";

            BuildLine pLineDA = ((Line)page.InsertLine(this, pointD, pointA, enLineMode.FloorBase)).EntityData as BuildLine;
            // The closing edge gets an empty formula and the CloseLine type, so it is not driven
            // by any parameter.
            pLineDA.InputLengthFormula = "";
            pLineDA.BuildLineType = enBuildLineType.CloseLine;

            // Every floor and pillar line gets a start-angle formula of 90.
            pLineAB.InputStartAngleFormula = "90";
            pLineBC.InputStartAngleFormula = "90";
            pLineCD.InputStartAngleFormula = "90";
            pLineDA.InputStartAngleFormula = "90";

            // The four floor lines share one set of face sides and all-zero numeric settings; the
            // pillar and top-edge groups below get their own values.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0F, 0F, 0F, 0F,
                new BuildLine[] { pLineAB, pLineBC, pLineCD, pLineDA });

            // Keeps the L and W floor lines so CreateGauge can dimension them.
            mBaseBuildLineL = pLineAB;
            mBaseBuildLineW = pLineBC;

            //上面的点
            Point3D pa1 = new Point3D(0, 0, 200);
            Point3D pb1 = new Point3D(300, 0, 200);
            Point3D pc1 = new Point3D(0, 0, 200);
            Point3D pd1 = new Point3D(300, 0, 200);

            devDept.Eyeshot.Entities.Point pointA1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pa1, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pointB1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pb1, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pointC1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pc1, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pointD1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pd1, enPointMode.MainSidePoint);

            //立柱
            BuildLine pLineAA1 = ((Line)page.InsertLine(this, pointA, pointA1, enLineMode.PillarLine)).EntityData as BuildLine;
            // The two pillars on the A–B side use H1 and the two on the C–D side use H, so the
            // faces spanning between them step from one height to the other.
            pLineAA1.InputLengthFormula = "H1";

            BuildLine pLineBB1 = ((Line)page.InsertLine(this, pointB, pointB1, enLineMode.PillarLine)).EntityData as BuildLine;
            pLineBB1.InputLengthFormula = "H1";

            BuildLine pLineCC1 = ((Line)page.InsertLine(this, pointC, pointC1, enLineMode.PillarLine)).EntityData as BuildLine;
            pLineCC1.InputLengthFormula = "H";

            BuildLine pLineDD1 = ((Line)page.InsertLine(this, pointD, pointD1, enLineMode.PillarLine)).EntityData as BuildLine;
            pLineDD1.InputLengthFormula = "H";

            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125F, 0F, 0F, 125F,
                new BuildLine[] { pLineAA1, pLineBB1, pLineCC1, pLineDD1 });

            // Keeps one pillar of each height for the H and H1 gauges.
            mBaseBuildLineH = pLineCC1;
            mBaseBuildLineH1 = pLineAA1;

            //上面的线
            BuildLine pLineA1B1 = ((Line)page.InsertLine(this, pointA1, pointB1, enLineMode.MainSideLine)).EntityData as BuildLine;

            BuildLine pLineB1C1 = ((Line)page.InsertLine(this, pointB1, pointC1, enLineMode.MainSideLine)).EntityData as BuildLine;
            // B1–C1 and D1–A1 are the two top edges marked as arcs; A1–B1 and C1–D1 stay straight.
            pLineB1C1.IsArc = true;

            BuildLine pLineC1D1 = ((Line)page.InsertLine(this, pointC1, pointD1, enLineMode.MainSideLine)).EntityData as BuildLine;

            BuildLine pLineD1A1 = ((Line)page.InsertLine(this, pointD1, pointA1, enLineMode.MainSideLine)).EntityData as BuildLine;
            pLineD1A1.IsArc = true;

            // The four top edges share one set of face sides and settings.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80F, 0F, 0F, 80F,
                new BuildLine[] { pLineA1B1, pLineB1C1, pLineC1D1, pLineD1A1 });

            // D1–A1 is kept as the left arc and B1–C1 as the right arc; each borders the side face
            // built from the same edge below.
            mLeftArcMainSideLine = pLineD1A1;
            mRightArcMainSideLine = pLineB1C1;

            //面
            BuildSurface frontFace;
            // Each side face is given its top edge, two pillars and floor edge, in that order.
            page.InsertSurface(this, enSurfaceMode.SideFace, out frontFace,
                new Line[] { pLineA1B1.BaseLine, pLineBB1.BaseLine, pLineAB.BaseLine, pLineAA1.BaseLine });

            BuildSurface rightFace;
            page.InsertSurface(this, enSurfaceMode.SideFace, out rightFace,
                new Line[] { pLineB1C1.BaseLine, pLineCC1.BaseLine, pLineBC.BaseLine, pLineBB1.BaseLine });

            BuildSurface backFace;
            page.InsertSurface(this, enSurfaceMode.SideFace, out backFace,
                new Line[] { pLineC1D1.BaseLine, pLineDD1.BaseLine, pLineCD.BaseLine, pLineCC1.BaseLine });

            BuildSurface leftFace;
            page.InsertSurface(this, enSurfaceMode.SideFace, out leftFace,
                new Line[] { pLineD1A1.BaseLine, pLineAA1.BaseLine, pLineDA.BaseLine, pLineDD1.BaseLine });

            // The faces bounded by the arched edges are kept as the left and right side faces for
            // GetBuildSurfaceDefaultFrame.
            mLeftSideFace = leftFace;
            mRightSideFace = rightFace;

            BuildSurface topFace;
            page.InsertSurface(this, enSurfaceMode.TopFace, out topFace,
                new Line[] { pLineA1B1.BaseLine, pLineB1C1.BaseLine, pLineC1D1.BaseLine, pLineD1A1.BaseLine });
            // The top face is flagged as arched and has its cut direction flag set.
            topFace.IsArc = true;
            topFace.IsChangeCutDirect = true;

            mTopArcFace = topFace;
        }

        /// <summary>
        /// Returns the current parameter values as strings, keyed by the same names the line
        /// formulas use.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("H", this.H.ToString());
            dic.Add("L", this.L.ToString());
            dic.Add("W", this.W.ToString());
            dic.Add("H1", this.H1.ToString());
            dic.Add("A", this.A.ToString());

            return dic;
        }

        public override void CreateGauge()
        {
            // Rebuilds the gauges from scratch each call, so repeated calls do not stack
            // duplicates.
            Gauges.Clear();

            ////////////////////////////////////////////////////////////////////////
            //L
            string parmName = "L";

            // Places the L label at the midpoint of the L floor line, moved 300 units toward
            // negative Y.
            Point3D pointL = new Point3D((mBaseBuildLineL.StartBasePoint.BasePoint3D.X + mBaseBuildLineL.EndBasePoint.BasePoint3D.X) / 2,
                (mBaseBuildLineL.StartBasePoint.BasePoint3D.Y + mBaseBuildLineL.EndBasePoint.BasePoint3D.Y) / 2 - 300,
                (mBaseBuildLineL.StartBasePoint.BasePoint3D.Z + mBaseBuildLineL.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDimL = new LinearDim(Plane.XY, mBaseBuildLineL.StartBasePoint.BasePoint3D,
                mBaseBuildLineL.EndBasePoint.BasePoint3D,
                new Point3D(pointL.X, pointL.Y, pointL.Z), 300);
            linearDimL.LineWeight = 5;
            // A single space as the override text hides the dimension's own number, and the red
            // label carries the text instead. For a measured distance of 1000 the label reads
            // "L:1000".
            linearDimL.TextOverride = " ";
            // The "0.##" format drops trailing zeros, so 1234.5 prints as "1234.5" and 1000 as
            // "1000".
            string textL = parmName + ":" + linearDimL.Distance.ToString("0.##");

            BuildGauge buildGaugeL = new BuildGauge();
            buildGaugeL.Name = parmName;
            buildGaugeL.GaugeLabel = new LeaderAndText(pointL, textL,
                new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red,
                new Vector2D(0, 0));
            buildGaugeL.BaseEntity = linearDimL;
            buildGaugeL.ViewType = DefaultGaugeViewType;
            Gauges.Add(buildGaugeL);

            ////////////////////////////////////////////////////
            //W
            string parmNameW = "W";
            Plane planeW = Plane.XY;
            // The XY plane is turned a quarter turn about Z so the dimension runs along the W
            // line, which lies along Y in the starting layout. The label is moved 300 units toward
            // positive X.
            planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

            Point3D pointW = new Point3D((mBaseBuildLineW.StartBasePoint.BasePoint3D.X + mBaseBuildLineW.EndBasePoint.BasePoint3D.X) / 2 + 300,
                (mBaseBuildLineW.StartBasePoint.BasePoint3D.Y + mBaseBuildLineW.EndBasePoint.BasePoint3D.Y) / 2,
                mBaseBuildLineW.StartBasePoint.BasePoint3D.Z);
            LinearDim linearDimW = new LinearDim(planeW, mBaseBuildLineW.StartBasePoint.BasePoint3D,
                mBaseBuildLineW.EndBasePoint.BasePoint3D,
                new Point3D(pointW.X, pointW.Y, pointW.Z), 300);
            linearDimW.LineWeight = 5;
            linearDimW.TextOverride = " ";
            string textW = parmNameW + ":" + linearDimW.Distance.ToString("0.##");

            BuildGauge buildGaugeW = new BuildGauge();
            buildGaugeW.Name = parmNameW;
            buildGaugeW.GaugeLabel = new LeaderAndText(pointW, textW,
                new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red,
                new Vector2D(0, 0));
            buildGaugeW.BaseEntity = linearDimW;
            buildGaugeW.ViewType = WidthGaugeViewType;
            Gauges.Add(buildGaugeW);

            //////////////////////////////////////////////////////////////////////
            //H
            string parmNameH = "H";
            // Both height dimensions lie in the ZX plane. The H label goes 300 units toward
            // positive X of the H pillar's midpoint, and the H1 label 300 units toward negative X
            // of the H1 pillar's midpoint.
            Plane planeH = Plane.ZX;
            Point3D pointH = new Point3D((mBaseBuildLineH.StartBasePoint.BasePoint3D.X + mBaseBuildLineH.EndBasePoint.BasePoint3D.X) / 2 + 300,
                (mBaseBuildLineH.StartBasePoint.BasePoint3D.Y + mBaseBuildLineH.EndBasePoint.BasePoint3D.Y) / 2,
                (mBaseBuildLineH.StartBasePoint.BasePoint3D.Z + mBaseBuildLineH.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDimH = new LinearDim(planeH, mBaseBuildLineH.StartBasePoint.BasePoint3D,
                mBaseBuildLineH.EndBasePoint.BasePoint3D,
                new Point3D(pointH.X, pointH.Y, pointH.Z), 300);
            linearDimH.LineWeight = 5;
            linearDimH.TextOverride = " ";
            string textH = parmNameH + ":" + linearDimH.Distance.ToString("0.##");

            BuildGauge buildGaugeH = new BuildGauge();
            buildGaugeH.Name = parmNameH;
            buildGaugeH.GaugeLabel = new LeaderAndText(pointH, textH,
                new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red,
                new Vector2D(0, 0));
            buildGaugeH.BaseEntity = linearDimH;
            buildGaugeH.ViewType = HeightGaugeViewType;
            Gauges.Add(buildGaugeH);

            //////////////////////////////////////////////////////////////////////
            //H1
            string parmNameH1 = "H1";
            Plane planeH1 = Plane.ZX;
            Point3D pointH1 = new Point3D((mBaseBuildLineH1.StartBasePoint.BasePoint3D.X + mBaseBuildLineH1.EndBasePoint.BasePoint3D.X) / 2 - 300,
                (mBaseBuildLineH1.StartBasePoint.BasePoint3D.Y + mBaseBuildLineH1.EndBasePoint.BasePoint3D.Y) / 2,
                (mBaseBuildLineH1.StartBasePoint.BasePoint3D.Z + mBaseBuildLineH1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDimH1 = new LinearDim(planeH1, mBaseBuildLineH1.StartBasePoint.BasePoint3D,
                mBaseBuildLineH1.EndBasePoint.BasePoint3D,
                new Point3D(pointH1.X, pointH1.Y, pointH1.Z), 300);
            linearDimH1.LineWeight = 5;
            linearDimH1.TextOverride = " ";
            string textH1 = parmNameH1 + ":" + linearDimH1.Distance.ToString("0.##");

            BuildGauge buildGaugeH1 = new BuildGauge();
            buildGaugeH1.Name = parmNameH1;
            buildGaugeH1.GaugeLabel = new LeaderAndText(pointH1, textH1,
                new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red,
                new Vector2D(0, 0));
            buildGaugeH1.BaseEntity = linearDimH1;
            buildGaugeH1.ViewType = DefaultGaugeViewType;
            Gauges.Add(buildGaugeH1);

            ////////////////////////////////////////////////////////////
            //A
            string parmNameA = "A";
            // The A label goes at the midpoint of the left arched edge, or of its straight base
            // line if no arc has been applied yet. If neither exists, no A gauge is added.
            Point3D pointMidA = null;
            if (mLeftArcMainSideLine != null)
            {
                if (mLeftArcMainSideLine.BaseArc != null)
                {
                    pointMidA = mLeftArcMainSideLine.BaseArc.MidPoint;
                }
                else if (mLeftArcMainSideLine.BaseLine != null)
                {
                    pointMidA = mLeftArcMainSideLine.BaseLine.MidPoint;
                }
            }

            if (pointMidA != null)
            {
                // Unlike the other gauges, this label shows the stored parameter A, not a measured
                // distance.
                string textA = parmNameA + ":" + A.ToString("0.##");
                BuildGauge buildGaugeA = new BuildGauge();
                buildGaugeA.Name = parmNameA;
                buildGaugeA.GaugeLabel = new LeaderAndText(pointMidA, textA,
                    new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red,
                    new Vector2D(0, 0));
                // No dimension entity backs the arch height, only the label.
                buildGaugeA.BaseEntity = null;
                buildGaugeA.ViewType = DefaultGaugeViewType;
                Gauges.Add(buildGaugeA);
            }
        }

        /// <summary>
        /// Faces whose names contain any of the four "面0x" markers all get the view vector (0, -1,
        /// 1); any other face keeps the base class result.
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
        /// Replaces the edge's straight base line with an arc through its two ends and a crest
        /// raised by the arch height A.
        /// </summary>
        public override void ApplyBuildLineArc(BuildLine buildLine)
        {
            Line baseLine = buildLine.BaseLine;
            Point3D startPoint = baseLine.StartPoint;
            Point3D endPoint = baseLine.EndPoint;
            double lineLength = baseLine.Length();

            //计算拱高
            if (this.A <= 0 || this.A > lineLength / 2)
            {
                // When A is not positive or exceeds half the chord, it is reset to the sagitta of
                // a quarter-circle arc over this chord. For a 1000-unit line that is 1000 ×
                // 0.41421 / 2 ≈ 207.107 before Round2. The reset value is written back to A, so it
                // persists and is shared by the other arched edge.
                this.A = BuildHelper.Round2(lineLength * (Math.Sqrt(2) - 1) / 2);
            }

            // Of the candidate crest points returned, the one with the highest Z is used as the
            // arc's middle point.
            List<Point3D> points3d = BuildHelper.GetArchHeightPoint(startPoint, endPoint, this.A);
            Point3D midpoint3D = null;
            foreach (Point3D point in points3d)
            {
                if (midpoint3D == null ||
                    midpoint3D.Z < point.Z)
                {
                    midpoint3D = point;
                }
            }

            if (midpoint3D != null)
            {
                Arc baseArc = new Arc(startPoint, midpoint3D, endPoint, false);
                buildLine.BaseArc = baseArc;
            }

            // Falls back to the base behaviour only when no candidate point was found and the line
            // had no arc already.
            if (buildLine.BaseArc == null)
            {
                base.ApplyBuildLineArc(buildLine);
            }
        }

        public override void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface,
            out int iItemType, out Dictionary<string, float> dicGauge,
           out List<DoorSide> lstDoorSide)
        {
            // Only the two side faces bounded by an arched edge get a custom frame; any other
            // surface uses the base result unchanged.
            if (buildSurface != mLeftSideFace && buildSurface != mRightSideFace)
            {
                base.GetBuildSurfaceDefaultFrame(buildSurface, out iItemType, out dicGauge, out lstDoorSide);
                return;
            }

            BuildLine arcLine = mLeftArcMainSideLine;
            if (buildSurface == mRightSideFace)
            {
                arcLine = mRightArcMainSideLine;
            }

            // These defaults are what the caller receives if any of the checks below return early:
            // type 201, an empty gauge dictionary and a null side list.
            iItemType = 201;
            dicGauge = new Dictionary<string, float>();
            lstDoorSide = null;

            List<BuildPoint> points;
            List<BuildLine> lines;
            // Walks the face's boundary starting at the arc edge's start point. The rest of the
            // method assumes the result has four corners and four edges, with pillars at positions
            // 1 and 3.
            if (!BuildHelper.GetSurfacePoints(buildSurface, arcLine, (BuildPoint)arcLine.StartBasePoint,
                out points, out lines))
            {
                return;
            }

            if (points.Count != 4 || lines.Count != 4)
            {
                return;
            }

            if (!(lines[1] is BuildLinePillar) || !(lines[3] is BuildLinePillar))
            {
                return;
            }

            // Builds a transform from three face corners paired with the origin, (0,1,0) and
            // (1,0,0), so the face corners and arc points can be read as planar X/Y coordinates.
            Transformation worldFrame = new Align3D(points[3].BasePoint3D,
                 new Point3D(0, 0, 0), points[0].BasePoint3D,
                 new Point3D(0, 1, 0), points[2].BasePoint3D,
                 new Point3D(1, 0, 0));

            // The corners are cloned before transforming so the model's own base points are not
            // moved.
            Point3D point1 = points[0].BasePoint3D.Clone() as Point3D;
            Point3D point2 = points[1].BasePoint3D.Clone() as Point3D;
            Point3D point3 = points[2].BasePoint3D.Clone() as Point3D;
            Point3D point4 = points[3].BasePoint3D.Clone() as Point3D;

            point1.TransformBy(worldFrame);
            point2.TransformBy(worldFrame);
            point3.TransformBy(worldFrame);
            point4.TransformBy(worldFrame);

            Point3D arcMidPoint = arcLine.BaseArc.MidPoint.Clone() as Point3D;
            arcMidPoint.TransformBy(worldFrame);

            Point3D arcCenter = arcLine.BaseArc.Center.Clone() as Point3D;
            arcCenter.TransformBy(worldFrame);

            // The radius is taken from the untransformed arc.
            float radius = (float)arcLine.BaseArc.Radius;

            double lineY = 0;
            // The item type and the reference Y depend on which end of the arc is higher in Z. A
            // higher start gives 241 and uses corner 1, a higher end gives 240 and uses corner 2,
            // and equal ends give 210 and use the arc midpoint. In each case the reference is
            // measured relative to corner 4.
            if (arcLine.StartBasePoint.BasePoint3D.Z > arcLine.EndBasePoint.BasePoint3D.Z)
            {
                iItemType = 241;
                lineY = point1.Y - point4.Y;
            }
            else if (arcLine.StartBasePoint.BasePoint3D.Z < arcLine.EndBasePoint.BasePoint3D.Z)
            {
                iItemType = 240;
                lineY = point2.Y - point4.Y;
            }
            else
            {
                iItemType = 210;
                lineY = arcMidPoint.Y - point4.Y;
            }

            // All four corners are converted with the same lineY, so the 2D outline shares one
            // reference. Its order matches the side list built below.
            List<PointF> points2D = new List<PointF>();
            points2D.Add(ModelHelper.ToScreenPointY(point1, lineY));
            points2D.Add(ModelHelper.ToScreenPointY(point2, lineY));
            points2D.Add(ModelHelper.ToScreenPointY(point3, lineY));
            points2D.Add(ModelHelper.ToScreenPointY(point4, lineY));

            lstDoorSide = new List<DoorSide>();

            // The sides are added in the order arc edge, left pillar, top edge, right pillar. Each
            // side's width comes from that element's bottom height, face width or top height.
            DoorSide doorSide = new DoorSide((float)arcLine.ActuallyBottomHeight);
            PointF f1 = ModelHelper.ToScreenPointY(arcCenter, lineY);
            doorSide.SetArc(f1, radius);
            lstDoorSide.Add(doorSide);
            //其它门边
            DoorSide doorSideL = new DoorSide((lines[1] as BuildLinePillar).LeftFaceWidth);
            lstDoorSide.Add(doorSideL);

            DoorSide doorSideUp = new DoorSide((float)lines[2].ActuallyTopHeight);
            lstDoorSide.Add(doorSideUp);

            DoorSide doorSideR = new DoorSide((lines[3] as BuildLinePillar).RightFaceWidth);
            lstDoorSide.Add(doorSideR);

            // Computes each side's inner points from the outline and the side widths.
            DoorHelper.GetDoorSidePoints(points2D,
              lstDoorSide);

            // The arc side's inner end points are moved onto its inner arc at their current X. The
            // neighbouring pillar sides are then given the same points, so the outline stays
            // joined where the arc meets them.
            doorSide.StartPointInner = DoorHelper.GetArcPointByX(doorSide.StartPointInner.X, doorSide.ArcRectangleInner, false);
            doorSide.EndPointInner = DoorHelper.GetArcPointByX(doorSide.EndPointInner.X, doorSide.ArcRectangleInner, false);
            doorSideR.EndPointInner = doorSide.StartPointInner;
            doorSideL.StartPointInner = doorSide.EndPointInner;

            // The inner arc's sweep angle comes from its chord and inner radius. Its start angle
            // is measured from the centre, against a reference point 100 units to the left of the
            // centre, then shifted by 180.
            float chordLength = DoorHelper.GetTwoPointsLength(doorSide.StartPointInner, doorSide.EndPointInner);
            doorSide.ArcAngleInner = DoorHelper.CalAngle(chordLength, doorSide.RadiusInner);
            doorSide.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(f1, doorSide.StartPointInner,
                new PointF(f1.X - 100, f1.Y)) - 180;

            // W is the X span between the left and right pillar sides' inner start points.
            dicGauge.Add("W", doorSideL.StartPointInner.X - doorSideR.StartPointInner.X);
            if (iItemType == 241)
            {
                // For sloped arcs, H is measured from the right side's start down to the lower arc
                // end, and H1 is the rounded height difference between the two arc ends.
                dicGauge.Add("H", doorSideR.StartPointInner.Y - doorSide.StartPointInner.Y);
                dicGauge.Add("H1", DoorHelper.Round2(doorSide.EndPointInner.Y - doorSide.StartPointInner.Y));
            }
            else if (iItemType == 240)
            {
                dicGauge.Add("H", doorSideR.StartPointInner.Y - doorSide.EndPointInner.Y);
                dicGauge.Add("H1", DoorHelper.Round2(doorSide.StartPointInner.Y - doorSide.EndPointInner.Y));
            }
            else
            {
                // For a level arc, the arch height is the inner radius plus the arc start's Y
                // minus the centre's Y. For example, radius 500, start Y 300 and centre Y 600 give
                // 500 + 300 − 600 = 200; this is added to H and also reported as H1.
                float archHeight = doorSide.RadiusInner + doorSide.StartPointInner.Y - doorSide.ArcCircleCenter.Y;
                dicGauge.Add("H", doorSideR.StartPointInner.Y - doorSide.StartPointInner.Y + archHeight);
                dicGauge.Add("H1", archHeight);
            }
            // R, the inner arc radius, is reported for every arc case.
            dicGauge.Add("R", doorSide.RadiusInner);
        }

        /// <summary>
        /// Writes the base data first, then the five parameters, then the kept lines and faces as
        /// references. Every key here must match those read in Deserialize and
        /// DeserializeReference.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);

            // Floats are written in the order H, W, L, H1, A; Deserialize reads them back in the
            // same order.
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("L", this.L);
            writer.WriteFloat("H1", this.H1);
            writer.WriteFloat("A", this.A);

            // Stores the kept lines and faces as references, not copies; DeserializeReference
            // resolves the same key names.
            writer.WriteRef("FloorBaseLine_L", mBaseBuildLineL);
            writer.WriteRef("FloorBaseLine_W", mBaseBuildLineW);
            writer.WriteRef("PillarBaseLine_H", mBaseBuildLineH);
            writer.WriteRef("PillarBaseLine_H1", mBaseBuildLineH1);
            writer.WriteRef("LeftArcMainSideLine", mLeftArcMainSideLine);
            writer.WriteRef("RightArcMainSideLine", mRightArcMainSideLine);

            writer.WriteRef("LeftSideFace", mLeftSideFace);
            writer.WriteRef("RightSideFace", mRightSideFace);
            writer.WriteRef("TopArcFace", mTopArcFace);
        }

        /// <summary>
        /// Parameter values are restored directly. For each kept line or face only its stored
        /// reference string is recorded under its key, to be resolved through DeserializeReference.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);

            H = reader.ReadFloat("H");
            W = reader.ReadFloat("W");
            L = reader.ReadFloat("L");
            H1 = reader.ReadFloat("H1");
            A = reader.ReadFloat("A");

            // Each key here must match both the key written in Serialize and a case label in
            // DeserializeReference.
            AddRefInfo("FloorBaseLine_L", (string)reader.ReadStr("FloorBaseLine_L"));
            AddRefInfo("FloorBaseLine_W", (string)reader.ReadStr("FloorBaseLine_W"));
            AddRefInfo("PillarBaseLine_H", (string)reader.ReadStr("PillarBaseLine_H"));
            AddRefInfo("PillarBaseLine_H1", (string)reader.ReadStr("PillarBaseLine_H1"));
            AddRefInfo("LeftArcMainSideLine", (string)reader.ReadStr("LeftArcMainSideLine"));
            AddRefInfo("RightArcMainSideLine", (string)reader.ReadStr("RightArcMainSideLine"));

            AddRefInfo("LeftSideFace", (string)reader.ReadStr("LeftSideFace"));
            AddRefInfo("RightSideFace", (string)reader.ReadStr("RightSideFace"));
            AddRefInfo("TopArcFace", (string)reader.ReadStr("TopArcFace"));
        }

        /// <summary>
        /// Assigns a resolved line or face to the field named by its key. Unknown keys fall through
        /// the switch unchanged.
        /// </summary>
        public override void DeserializeReference(string name, object refObject)
        {
            base.DeserializeReference(name, refObject);
            // A null object leaves the field as it was, so an unresolved reference can leave a
            // field null for CreateGauge or GetBuildSurfaceDefaultFrame.
            if (refObject == null)
            {
                return;
            }

            // The casts assume each key resolves to the matching type, BuildLine or BuildSurface,
            // and throw if it does not.
            switch (name)
            {
                case "FloorBaseLine_L":
                    mBaseBuildLineL = (BuildLine)refObject;
                    break;
                case "FloorBaseLine_W":
                    mBaseBuildLineW = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H":
                    mBaseBuildLineH = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H1":
                    mBaseBuildLineH1 = (BuildLine)refObject;
                    break;
                case "LeftArcMainSideLine":
                    mLeftArcMainSideLine = (BuildLine)refObject;
                    break;
                case "RightArcMainSideLine":
                    mRightArcMainSideLine = (BuildLine)refObject;
                    break;
                case "LeftSideFace":
                    mLeftSideFace = (BuildSurface)refObject;
                    break;
                case "RightSideFace":
                    mRightSideFace = (BuildSurface)refObject;
                    break;
                case "TopArcFace":
                    mTopArcFace = (BuildSurface)refObject;
                    break;
            }
        }
    }
}
