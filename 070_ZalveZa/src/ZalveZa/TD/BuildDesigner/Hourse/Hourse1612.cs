/*
 * Builds a parametric house unit with an arched roof on an Eyeshot-based design page and exposes
 * six size parameters (L, W, W1, H, H1, A) for editing and for the formula strings attached to its
 * geometry. InitHourse inserts the points, lines and surfaces in a fixed order and keeps
 * references to the floor, pillar and arc lines and the two side faces in private fields.
 * CreateGauge, ApplyBuildLineArc and GetBuildSurfaceDefaultFrame read those fields, so they depend
 * on InitHourse or on deserialization having filled them. Serialize writes the parameters and
 * references by name. Deserialize queues the references, and DeserializeReference stores them once
 * the referenced objects are resolved.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.DoorDesign;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// 1612.拱
    /// </summary>
    public class Hourse1612 : BuildHourse
    {
        public Hourse1612()
        {
        }

        public Hourse1612(BuildPage page)
            : base(page)
        {
        }

        #region 参数

        /// <summary>
        /// Backing fields for the six parameters. Each is exposed through the property that follows
        /// and is written, read and handed to the formula engine under the key shown in its
        /// DisplayName (l as L, w as W, w1 as W1, h as H, h1 as H1, a as A).
        /// </summary>
        private float l;
        private float w;
        private float h;
        private float h1;
        private float w1;
        private float a;
        /// <summary>
        /// Used as L by the length formulas of the front and back floor edges and by the X formulas
        /// of the ridge points. The leading number in each DisplayName puts the six parameters in a
        /// fixed order when the names are sorted.
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public float TotalWidth
        {
            get
            {
                return this.l;
            }
            set
            {
                this.l = value;
            }
        }

        /// <summary>
        /// Used as W by the length formula of the right floor edge and by the Y formulas of the
        /// back ridge points.
        /// </summary>
        [DisplayName("2:总深度W"), Browsable(true)]
        public float TotalDepth
        {
            get
            {
                return this.w;
            }
            set
            {
                this.w = value;
            }
        }

        /// <summary>
        /// Used as W1 for the inset of every ridge point from the outer walls, in both X and Y.
        /// </summary>
        [DisplayName("3:左侧宽度W1"), Browsable(true)]
        public float LeftWidth
        {
            get
            {
                return this.w1;
            }
            set
            {
                this.w1 = value;
            }
        }

        /// <summary>
        /// Used as H only through the ridge Z formula "H-H1", together with BodyHeight.
        /// </summary>
        [DisplayName("4:总高度H"), Browsable(true)]
        public float TotalHeight
        {
            get
            {
                return this.h;
            }
            set
            {
                this.h = value;
            }
        }

        /// <summary>
        /// Used as H1 by all four pillar length formulas and by the ridge Z formula.
        /// </summary>
        [DisplayName("5:房体高度H1"), Browsable(true)]
        public float BodyHeight
        {
            get
            {
                return this.h1;
            }
            set
            {
                this.h1 = value;
            }
        }

        /// <summary>
        /// Read directly by ApplyBuildLineArc instead of through a formula. A value of zero or less
        /// makes that method derive one from the chord and write it back here.
        /// </summary>
        [DisplayName("6:拱高A"), Browsable(true)]
        public float ArchHeight
        {
            get
            {
                return this.a;
            }
            set
            {
                this.a = value;
            }
        }
        #endregion


        /// <summary>
        /// 1612.拱ID
        /// </summary>
        public override int HourseUnitID
        {
            // Fixed identifier for this unit type. The number matches the class name.
            get
            {
                return 1612;
            }
        }

        #region 字段

        /// <summary>
        /// References captured while InitHourse builds the geometry, so later calls can reach
        /// specific parts without searching the page. floorBaseLine_L is the first floor edge and
        /// feeds the L gauge. floorBaseLine_W is the second edge and feeds the W gauge.
        /// </summary>
        private BuildLine floorBaseLine_L;
        private BuildLine floorBaseLine_W;
        /// <summary>
        /// pillarBaseLine_H is the pillar on the third floor corner. pillarBaseLine_H1 is the
        /// pillar on the first corner and is measured by the H1 gauge.
        /// </summary>
        private BuildLine pillarBaseLine_H;
        private BuildLine pillarBaseLine_H1;
        /// <summary>
        /// The arcs that run from the eave corners at x = 0 and x = L on the front up to the
        /// adjacent ridge corners. The left one feeds the W1 and A gauges and the left side frame.
        /// The right one feeds the right side frame.
        /// </summary>
        private BuildLine leftArcMainSideLine;
        private BuildLine rightArcMainSideLine;
        /// <summary>
        /// Ridge corner 0. CreateGauge passes it by ref to BuildHelper.GetFormulaBuildPointRidge
        /// before measuring the H gauge from it. Serialize does not write it.
        /// </summary>
        private BuildPoint startBasePoint;
        /// <summary>
        /// The wall faces on the x = L and x = 0 sides. GetBuildSurfaceDefaultFrame compares
        /// against these references to choose its arch-specific branches.
        /// </summary>
        private BuildSurface rightSideFace;
        private BuildSurface leftSideFace;
        private BuildSurface topArcFace;

        #endregion

        /// <summary>
        /// 初始化拱形
        /// </summary>
        public override void InitHourse()
        {
            // Every insertion below goes through this page and passes this unit as owner. The
            // returned entities carry their Build objects in EntityData, which is where the
            // formulas are attached.
            BuildPage page = (BuildPage)this.FindPage();

            // Initial floor rectangle of 300 by 200 at z = 0, listed counter-clockwise seen from
            // above. The formulas set on its lines below tie the actual edge lengths to L and W.
            Point3D floorPosition0 = new Point3D(0.0, 0.0, 0.0);
            Point3D floorPosition1 = new Point3D(300.0, 0.0, 0.0);
            Point3D floorPosition2 = new Point3D(300.0, 200.0, 0.0);
            Point3D floorPosition3 = new Point3D(0.0, 200.0, 0.0);
            devDept.Eyeshot.Entities.Point floorPoint0 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPosition0, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPosition1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPosition2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, floorPosition3, enPointMode.FloorPoint);
            // Each floor point is wrapped in a BuildPoint. The wrappers are not kept in local
            // variables.
            new BuildPoint(floorPoint0);
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);

            // The four floor edges form a closed loop 0→1→2→3→0. The opposite edges 0 and 2 both
            // follow L, and edge 1 follows W.
            BuildLine floorLine0 = ((Line)page.InsertLine(this, floorPoint0, floorPoint1, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine0.InputLengthFormula = "L";
            BuildLine floorLine1 = ((Line)page.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine1.InputLengthFormula = "W";
            BuildLine floorLine2 = ((Line)page.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine2.InputLengthFormula = "L";
            BuildLine floorLine3 = ((Line)page.InsertLine(this, floorPoint3, floorPoint0, enLineMode.FloorBase)).EntityData as BuildLine;
            // The closing edge gets an empty length formula and the CloseLine type, so no
            // parameter of its own drives it.
            floorLine3.InputLengthFormula = "";
            floorLine3.BuildLineType = enBuildLineType.CloseLine;
            // Every edge starts at 90 degrees, which matches the right-angled rectangle laid out
            // above.
            floorLine0.InputStartAngleFormula = "90";
            floorLine1.InputStartAngleFormula = "90";
            floorLine2.InputStartAngleFormula = "90";
            floorLine3.InputStartAngleFormula = "90";
            // All four floor edges get the same side orientation and zero for the four numeric
            // widths passed to the helper.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[] { floorLine0, floorLine1, floorLine2, floorLine3 });
            this.floorBaseLine_L = floorLine0;
            this.floorBaseLine_W = floorLine1;

            // Eave-level points at z = 200, one for each floor corner, in MainSidePoint mode. The
            // pillars below connect each floor corner to one of them.
            Point3D topPosition0 = new Point3D(0.0, 0.0, 200.0);
            Point3D topPosition1 = new Point3D(300.0, 0.0, 200.0);
            Point3D topPosition2 = new Point3D(300.0, 200.0, 200.0);
            Point3D topPosition3 = new Point3D(300.0, 200.0, 200.0);
            devDept.Eyeshot.Entities.Point topPoint0 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, topPosition0, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, topPosition1, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, topPosition2, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, topPosition3, enPointMode.MainSidePoint);

            // One pillar per floor corner, each with length formula H1. For example, H1 = 2400
            // drives every pillar to 2400 regardless of the initial 200.
            BuildLine pillarLine0 = ((Line)page.InsertLine(this, floorPoint0, topPoint0, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine0.InputLengthFormula = "H1";
            BuildLine pillarLine1 = ((Line)page.InsertLine(this, floorPoint1, topPoint1, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";
            BuildLine pillarLine2 = ((Line)page.InsertLine(this, floorPoint2, topPoint2, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            BuildLine pillarLine3 = ((Line)page.InsertLine(this, floorPoint3, topPoint3, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H1";
            // Pillars get the opposite side orientation to the floor lines and widths of 125 in
            // the first and fourth positions.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[] { pillarLine0, pillarLine1, pillarLine2, pillarLine3 });
            this.pillarBaseLine_H = pillarLine2;
            this.pillarBaseLine_H1 = pillarLine0;

            // The four ridge points form the flat top of the roof. Their real positions come from
            // the formulas below, not from these initial coordinates.
            Point3D ridgePosition0 = new Point3D(50.0, 50.0, 200.0);
            Point3D ridgePosition1 = new Point3D(250.0, 50.0, 200.0);
            Point3D ridgePosition2 = new Point3D(250.0, 50.0, 200.0);
            Point3D ridgePosition3 = new Point3D(250.0, 50.0, 200.0);
            devDept.Eyeshot.Entities.Point ridgePoint0 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ridgePosition0, enPointMode.RidgePoint);
            devDept.Eyeshot.Entities.Point ridgePoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ridgePosition1, enPointMode.RidgePoint);
            devDept.Eyeshot.Entities.Point ridgePoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ridgePosition2, enPointMode.RidgePoint);
            devDept.Eyeshot.Entities.Point ridgePoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ridgePosition3, enPointMode.RidgePoint);

            // Ridge corners are inset by W1 from the walls. With L = 3000, W = 2000 and W1 = 500,
            // they land at x = 500 or 2500 and y = 500 or 1500. Corner 1 is (L-W1, W1), corner 2
            // is (W1, W-W1) and corner 3 is (L-W1, W-W1). Going round the ridge rectangle is
            // therefore 0→1→3→2.
            BuildPoint ridgeBuildPoint0 = ridgePoint0.EntityData as BuildPoint;
            ridgeBuildPoint0.PointXLocationFormula = "W1";
            ridgeBuildPoint0.PointYLocationFormula = "W1";
            // Every ridge corner shares the Z formula H-H1, the height that remains above the
            // body. With H = 3200 and H1 = 2400, that is 800.
            ridgeBuildPoint0.PointZLocationFormula = "H-H1";
            BuildPoint ridgeBuildPoint1 = ridgePoint1.EntityData as BuildPoint;
            ridgeBuildPoint1.PointXLocationFormula = "L-W1";
            ridgeBuildPoint1.PointYLocationFormula = "W1";
            ridgeBuildPoint1.PointZLocationFormula = "H-H1";
            BuildPoint ridgeBuildPoint2 = ridgePoint2.EntityData as BuildPoint;
            ridgeBuildPoint2.PointXLocationFormula = "W1";
            ridgeBuildPoint2.PointYLocationFormula = "W-W1";
            ridgeBuildPoint2.PointZLocationFormula = "H-H1";
            BuildPoint ridgeBuildPoint3 = ridgePoint3.EntityData as BuildPoint;
            ridgeBuildPoint3.PointXLocationFormula = "L-W1";
            ridgeBuildPoint3.PointYLocationFormula = "W-W1";
            ridgeBuildPoint3.PointZLocationFormula = "H-H1";

            // Eave edges run front 0→1, back 2→3, left 3→0 and right 1→2. Ridge edges run 0→1,
            // 2→0, 1→3 and 3→2, which matches the ridge corner order described above.
            BuildLine mainSideLine0 = ((Line)page.InsertLine(this, topPoint0, topPoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            // Ridge corner 0 is kept as the top reference that CreateGauge uses for the H gauge.
            this.startBasePoint = ridgeBuildPoint0;
            BuildLine mainSideLine1 = ((Line)page.InsertLine(this, topPoint2, topPoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine2 = ((Line)page.InsertLine(this, ridgePoint0, ridgePoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine3 = ((Line)page.InsertLine(this, ridgePoint2, ridgePoint0, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine4 = ((Line)page.InsertLine(this, ridgePoint1, ridgePoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine5 = ((Line)page.InsertLine(this, ridgePoint3, ridgePoint2, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine6 = ((Line)page.InsertLine(this, topPoint3, topPoint0, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine7 = ((Line)page.InsertLine(this, topPoint1, topPoint2, enLineMode.MainSideLine)).EntityData as BuildLine;
            // Eave and ridge lines share one orientation and widths of 80 in the first and fourth
            // positions. The order inside the array does not affect which lines are included.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { mainSideLine0, mainSideLine1, mainSideLine2, mainSideLine3, mainSideLine4, mainSideLine5, mainSideLine7, mainSideLine6 });

            // Each eave corner is joined to the nearest ridge corner: top0 to ridge0, top3 to
            // ridge2, ridge3 to top2 and top1 to ridge1. IsArc marks these lines as arcs.
            // ApplyBuildLineArc in this class is the override that builds a BaseArc for a
            // BuildLine.
            BuildLine arcLine0 = ((Line)page.InsertLine(this, topPoint0, ridgePoint0, enLineMode.VerSplitLine)).EntityData as BuildLine;
            arcLine0.IsArc = true;
            BuildLine arcLine1 = ((Line)page.InsertLine(this, topPoint3, ridgePoint2, enLineMode.VerSplitLine)).EntityData as BuildLine;
            arcLine1.IsArc = true;
            BuildLine arcLine2 = ((Line)page.InsertLine(this, ridgePoint3, topPoint2, enLineMode.VerSplitLine)).EntityData as BuildLine;
            arcLine2.IsArc = true;
            BuildLine arcLine3 = ((Line)page.InsertLine(this, topPoint1, ridgePoint1, enLineMode.VerSplitLine)).EntityData as BuildLine;
            arcLine3.IsArc = true;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f, new BuildLine[] { arcLine0, arcLine1, arcLine2, arcLine3 });
            // arcLine3 starts at the front eave corner at x = L, and arcLine0 starts at the front
            // eave corner at x = 0. Their start points are the points GetBuildSurfaceDefaultFrame
            // begins walking from.
            this.rightArcMainSideLine = arcLine3;
            this.leftArcMainSideLine = arcLine0;

            BuildSurface sideFace0;
            // Each wall face is bounded by its floor edge, the two pillars at that edge's ends and
            // the eave edge above it. Face 0 is the front, face 1 is at x = L, face 2 is the back
            // and face 3 is at x = 0.
            page.InsertSurface(this, enSurfaceMode.SideFace, out sideFace0, new Line[] { (Line)floorLine0.BaseLine, (Line)pillarLine1.BaseLine, (Line)mainSideLine0.BaseLine, (Line)pillarLine0.BaseLine });
            BuildSurface sideFace1;
            page.InsertSurface(this, enSurfaceMode.SideFace, out sideFace1, new Line[] { (Line)floorLine1.BaseLine, (Line)pillarLine2.BaseLine, (Line)mainSideLine7.BaseLine, (Line)pillarLine1.BaseLine });
            BuildSurface sideFace2;
            page.InsertSurface(this, enSurfaceMode.SideFace, out sideFace2, new Line[] { (Line)floorLine2.BaseLine, (Line)pillarLine3.BaseLine, (Line)mainSideLine1.BaseLine, (Line)pillarLine2.BaseLine });
            BuildSurface sideFace3;
            page.InsertSurface(this, enSurfaceMode.SideFace, out sideFace3, new Line[] { (Line)floorLine3.BaseLine, (Line)pillarLine3.BaseLine, (Line)pillarLine0.BaseLine, (Line)mainSideLine6.BaseLine });
            // Only the two end walls are kept, because only they get the arch door frame in
            // GetBuildSurfaceDefaultFrame.
            this.leftSideFace = sideFace3;
            this.rightSideFace = sideFace1;

            // The flat top face is bounded by the four ridge edges and is not stored in a field.
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)mainSideLine2.BaseLine, (Line)mainSideLine4.BaseLine, (Line)mainSideLine5.BaseLine, (Line)mainSideLine3.BaseLine });

            // Each curved roof face lies between an eave edge, a ridge edge and the two arc lines
            // joining them. arcFace0 is on the x = 0 side, arcFace1 on the back, arcFace2 on the
            // front and arcFace3 on the x = L side.
            BuildSurface arcFace0;
            page.InsertSurface(this, enSurfaceMode.TopFace, out arcFace0, new Line[] { (Line)mainSideLine3.BaseLine, (Line)arcLine1.BaseLine, (Line)mainSideLine6.BaseLine, (Line)arcLine0.BaseLine });
            arcFace0.IsArc = true;
            BuildSurface arcFace1;
            page.InsertSurface(this, enSurfaceMode.TopFace, out arcFace1, new Line[] { (Line)mainSideLine5.BaseLine, (Line)arcLine2.BaseLine, (Line)mainSideLine1.BaseLine, (Line)arcLine1.BaseLine });
            arcFace1.IsArc = true;
            // The back roof face is the only one that gets IsChangeCutDirect.
            arcFace1.IsChangeCutDirect = true;
            BuildSurface arcFace2;
            page.InsertSurface(this, enSurfaceMode.TopFace, out arcFace2, new Line[] { (Line)mainSideLine2.BaseLine, (Line)arcLine0.BaseLine, (Line)mainSideLine0.BaseLine, (Line)arcLine3.BaseLine });
            arcFace2.IsArc = true;
            BuildSurface arcFace3;
            page.InsertSurface(this, enSurfaceMode.TopFace, out arcFace3, new Line[] { (Line)mainSideLine4.BaseLine, (Line)arcLine2.BaseLine, (Line)mainSideLine7.BaseLine, (Line)arcLine3.BaseLine });
            arcFace3.IsArc = true;
        }

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // The keys match the names used in the formula strings set by InitHourse. Each value
            // is the float's ToString result, which follows the current culture's number format.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("L", this.TotalWidth.ToString());
            dictionary.Add("W", this.TotalDepth.ToString());
            dictionary.Add("W1", this.LeftWidth.ToString());
            dictionary.Add("H", this.TotalHeight.ToString());
            dictionary.Add("H1", this.BodyHeight.ToString());
            dictionary.Add("A", this.ArchHeight.ToString());
            return dictionary;
        }

        /// <summary>
        /// 自动添加标注尺寸
        /// </summary>
        public override void CreateGauge()
        {
            // Gauges are rebuilt from scratch on every call. Clearing first stops repeated calls
            // from stacking duplicate labels.
            this.Gauges.Clear();
            // Refreshes startBasePoint through the ref parameter before the H gauge reads its
            // position.
            BuildHelper.GetFormulaBuildPointRidge(this, 9, "", ref this.startBasePoint);

            // The L gauge measures the first floor edge. Its label sits at the edge midpoint moved
            // 300 in -Y, in front of the house. TextOverride " " blanks the dimension's own text,
            // so only the red LeaderAndText label shows the value.
            string gaugeName = "L";
            Point3D lengthStart = this.floorBaseLine_L.StartBasePoint.BasePoint3D;
            Point3D lengthEnd = this.floorBaseLine_L.EndBasePoint.BasePoint3D;
            Point3D lengthLabelPoint = new Point3D((lengthStart.X + lengthEnd.X) / 2.0, (lengthStart.Y + lengthEnd.Y) / 2.0 - 300.0, (lengthStart.Z + lengthEnd.Z) / 2.0);
            LinearDim lengthDim = new LinearDim(Plane.XY, lengthStart, lengthEnd, new Point3D(lengthLabelPoint.X, lengthLabelPoint.Y, lengthLabelPoint.Z), 300.0);
            lengthDim.LineWeight = 5f;
            lengthDim.TextOverride = " ";
            // Distance is formatted with at most two decimals. A distance of 3000 gives "L:3000",
            // and 2999.456 gives "L:2999.46".
            string lengthText = gaugeName + ":" + lengthDim.Distance.ToString("0.##");
            BuildGauge lengthGauge = new BuildGauge();
            lengthGauge.Name = gaugeName;
            lengthGauge.GaugeLabel = new LeaderAndText(lengthLabelPoint, lengthText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            lengthGauge.BaseEntity = lengthDim;
            // ViewType is set from a raw viewType value. L, H, H1 and A use the same value, while
            // W and W1 use different ones.
            lengthGauge.ViewType = (viewType)11;
            this.Gauges.Add(lengthGauge);

            // The W gauge measures the second floor edge, which runs along Y. The XY plane is
            // turned 90 degrees about Z so the dimension follows that direction, and the label is
            // moved 300 in +X, beyond the x = L wall.
            gaugeName = "W";
            Plane widthPlane = Plane.XY;
            widthPlane.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
            Point3D widthStart = this.floorBaseLine_W.StartBasePoint.BasePoint3D;
            Point3D widthEnd = this.floorBaseLine_W.EndBasePoint.BasePoint3D;
            Point3D widthLabelPoint = new Point3D((widthStart.X + widthEnd.X) / 2.0 + 300.0, (widthStart.Y + widthEnd.Y) / 2.0, widthStart.Z);
            LinearDim widthDim = new LinearDim(widthPlane, widthStart, widthEnd, new Point3D(widthLabelPoint.X, widthLabelPoint.Y, widthLabelPoint.Z), 300.0);
            widthDim.LineWeight = 5f;
            widthDim.TextOverride = " ";
            string widthText = gaugeName + ":" + widthDim.Distance.ToString("0.##");
            BuildGauge widthGauge = new BuildGauge();
            widthGauge.Name = gaugeName;
            widthGauge.GaugeLabel = new LeaderAndText(widthLabelPoint, widthText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            widthGauge.BaseEntity = widthDim;
            widthGauge.ViewType = (viewType)15;
            this.Gauges.Add(widthGauge);

            // The H gauge runs from the ridge reference point down to (0, y, 0) at the ridge
            // point's own y. The label sits at x = -300, halfway up. A ridge point at z = 2800
            // puts the label at z = 1400.
            gaugeName = "H";
            Plane heightPlane = Plane.ZX;
            Point3D heightStart = this.startBasePoint.BasePoint3D;
            Point3D heightLabelPoint = new Point3D(-300.0, heightStart.Y, heightStart.Z / 2.0);
            LinearDim heightDim = new LinearDim(heightPlane, heightStart, new Point3D(0.0, heightStart.Y, 0.0), new Point3D(heightLabelPoint.X, heightLabelPoint.Y, heightLabelPoint.Z), 300.0);
            heightDim.LineWeight = 5f;
            heightDim.TextOverride = " ";
            string heightText = gaugeName + ":" + heightDim.Distance.ToString("0.##");
            BuildGauge heightGauge = new BuildGauge();
            heightGauge.Name = gaugeName;
            heightGauge.GaugeLabel = new LeaderAndText(heightLabelPoint, heightText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            heightGauge.BaseEntity = heightDim;
            heightGauge.ViewType = (viewType)11;
            this.Gauges.Add(heightGauge);

            // The H1 gauge measures the pillar at the first floor corner. Its label is moved 300
            // in -X from the pillar midpoint.
            gaugeName = "H1";
            Plane bodyPlane = Plane.ZX;
            Point3D bodyStart = this.pillarBaseLine_H1.StartBasePoint.BasePoint3D;
            Point3D bodyEnd = this.pillarBaseLine_H1.EndBasePoint.BasePoint3D;
            Point3D bodyLabelPoint = new Point3D((bodyStart.X + bodyEnd.X) / 2.0 - 300.0, (bodyStart.Y + bodyEnd.Y) / 2.0, (bodyStart.Z + bodyEnd.Z) / 2.0);
            LinearDim bodyDim = new LinearDim(bodyPlane, bodyStart, bodyEnd, new Point3D(bodyLabelPoint.X, bodyLabelPoint.Y, bodyLabelPoint.Z), 300.0);
            bodyDim.LineWeight = 5f;
            bodyDim.TextOverride = " ";
            string bodyText = gaugeName + ":" + bodyDim.Distance.ToString("0.##");
            BuildGauge bodyGauge = new BuildGauge();
            bodyGauge.Name = gaugeName;
            bodyGauge.GaugeLabel = new LeaderAndText(bodyLabelPoint, bodyText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            bodyGauge.BaseEntity = bodyDim;
            bodyGauge.ViewType = (viewType)11;
            this.Gauges.Add(bodyGauge);

            // The W1 gauge uses the left arc line's endpoints. The end point is dropped to the
            // start point's Z, so only the horizontal inset is measured. For example, start
            // (0,0,2400) and end (500,500,3200) give the end point (500,500,2400). The plane is
            // turned like W's plane.
            gaugeName = "W1";
            Plane leftWidthPlane = Plane.XY;
            leftWidthPlane.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
            Point3D leftWidthStart = this.leftArcMainSideLine.StartBasePoint.BasePoint3D;
            Point3D leftWidthEnd = this.leftArcMainSideLine.EndBasePoint.BasePoint3D;
            Point3D leftWidthLabelPoint = new Point3D((leftWidthStart.X + leftWidthEnd.X) / 2.0 - 300.0, (leftWidthStart.Y + leftWidthEnd.Y) / 2.0, leftWidthStart.Z);
            LinearDim leftWidthDim = new LinearDim(leftWidthPlane, leftWidthStart, new Point3D(leftWidthEnd.X, leftWidthEnd.Y, leftWidthLabelPoint.Z), new Point3D(leftWidthLabelPoint.X, leftWidthLabelPoint.Y, leftWidthLabelPoint.Z), 300.0);
            leftWidthDim.LineWeight = 5f;
            leftWidthDim.TextOverride = " ";
            string leftWidthText = gaugeName + ":" + leftWidthDim.Distance.ToString("0.##");
            BuildGauge leftWidthGauge = new BuildGauge();
            leftWidthGauge.Name = gaugeName;
            leftWidthGauge.GaugeLabel = new LeaderAndText(leftWidthLabelPoint, leftWidthText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            leftWidthGauge.BaseEntity = leftWidthDim;
            leftWidthGauge.ViewType = (viewType)23;
            this.Gauges.Add(leftWidthGauge);

            // The arch height gauge has no dimension entity. Its text comes from ArchHeight itself
            // rather than from a measurement, and it is placed at the midpoint of the left arc, or
            // of the straight line if no arc exists yet.
            gaugeName = "A";
            Point3D archLabelPoint = null;
            if (this.leftArcMainSideLine != null)
            {
                if (this.leftArcMainSideLine.BaseArc != null)
                {
                    archLabelPoint = (Point3D)this.leftArcMainSideLine.BaseArc.MidPoint;
                }
                else if (this.leftArcMainSideLine.BaseLine != null)
                {
                    archLabelPoint = (Point3D)((Line)this.leftArcMainSideLine.BaseLine).MidPoint;
                }
            }
            // If the left arc line is missing or has neither an arc nor a line, the A gauge is not
            // added.
            if (archLabelPoint != null)
            {
                string archText = gaugeName + ":" + this.ArchHeight.ToString("0.##");
                BuildGauge archGauge = new BuildGauge();
                archGauge.Name = gaugeName;
                archGauge.GaugeLabel = new LeaderAndText(archLabelPoint, archText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
                archGauge.BaseEntity = null;
                archGauge.ViewType = (viewType)11;
                this.Gauges.Add(archGauge);
            }
        }

        public override Vector3D GetViewVector(BuildSurface face)
        {
            // Starts from the base view vector. Faces whose names contain 面01, 面02, 面03 or 面04 get
            // (0, -1, 1) instead, and any other face keeps the base result.
            Vector3D vectord = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                vectord = new Vector3D(0.0, -1.0, 1.0);
            }
            else if (face.Name.Contains("面02"))
            {
                vectord = new Vector3D(0.0, -1.0, 1.0);
            }
            else if (face.Name.Contains("面03"))
            {
                vectord = new Vector3D(0.0, -1.0, 1.0);
            }
            else if (face.Name.Contains("面04"))
            {
                vectord = new Vector3D(0.0, -1.0, 1.0);
            }
            return vectord;
        }

        public override void ApplyBuildLineArc(BuildLine buildLine)
        {
            // The arc is computed from the straight BaseLine, using its endpoints as the arc ends
            // and its length as the chord.
            Line baseLine = (Line)buildLine.BaseLine;
            Point3D startPoint = baseLine.StartPoint;
            Point3D endPoint = baseLine.EndPoint;
            double length = baseLine.Length();
            // A missing or non-positive ArchHeight is derived from the chord as length × (√2 − 1)
            // / 2, rounded by BuildHelper.Round2, and written back into the property. The
            // written-back value is then reused by later calls, shown by the A gauge and
            // serialized. For example, a chord of 1000 gives about 207.1 before rounding.
            if (this.ArchHeight <= 0f)
            {
                this.ArchHeight = BuildHelper.Round2(length * (Math.Sqrt(2.0) - 1.0) / 2.0);
            }
            double archHeight = this.ArchHeight;
            // From the candidate points the helper returns, only those at or above at least one
            // end's Z are considered, and the highest of those is kept. This makes the arc bulge
            // upward.
            List<Point3D> listPoint3D = BuildHelper.GetArchHeightPoint(startPoint, endPoint, archHeight);
            Point3D topPoint = null;
            foreach (Point3D point in listPoint3D)
            {
                if (point.Z >= startPoint.Z || point.Z >= endPoint.Z)
                {
                    if (topPoint == null || topPoint.Z < point.Z)
                    {
                        topPoint = point;
                    }
                }
            }
            if (topPoint != null)
            {
                // A three-point arc through start, top and end replaces any previous BaseArc.
                buildLine.BaseArc = new Arc(startPoint, topPoint, endPoint, false);
            }
            // The base implementation runs only when no candidate qualified and the line had no
            // BaseArc from an earlier call. An arc left over from an earlier call is kept
            // unchanged.
            if (buildLine.BaseArc == null)
            {
                base.ApplyBuildLineArc(buildLine);
            }
        }

        public override void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface, out int iItemType, out Dictionary<string, float> dicGauge, out List<DoorSide> lstDoorSide)
        {
            // Left wall case. It walks the face boundary from the left arc's start point. If the
            // walk fails or the shape is not 5 points and 5 lines with pillars at positions 1 and
            // 3, it returns type 245 with an empty gauge dictionary and a null side list.
            if (buildSurface == this.leftSideFace)
            {
                BuildLine arcLine = this.leftArcMainSideLine;
                iItemType = 245;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;
                List<BuildPoint> list2;
                List<BuildLine> list3;
                if (!BuildHelper.GetSurfacePoints(buildSurface, arcLine, (BuildPoint)arcLine.StartBasePoint, out list2, out list3))
                {
                    return;
                }
                if (list2.Count != 5 || list3.Count != 5 || !(list3[1] is BuildLinePillar) || !(list3[3] is BuildLinePillar))
                {
                    return;
                }
                // Align3D maps boundary point 3 to the origin, point 4 onto +Y and point 2 onto
                // +X, so the face can be handled as a flat 2D outline. The points are cloned first
                // so the model's own points are not moved.
                Transformation align = new Align3D(list2[3].BasePoint3D, new Point3D(0.0, 0.0, 0.0), list2[4].BasePoint3D, new Point3D(0.0, 1.0, 0.0), list2[2].BasePoint3D, new Point3D(1.0, 0.0, 0.0));
                Point3D point4 = (Point3D)list2[4].BasePoint3D.Clone();
                Point3D point0 = (Point3D)list2[0].BasePoint3D.Clone();
                Point3D point1 = (Point3D)list2[1].BasePoint3D.Clone();
                Point3D point2 = (Point3D)list2[2].BasePoint3D.Clone();
                Point3D point3 = (Point3D)list2[3].BasePoint3D.Clone();
                point4.TransformBy(align);
                point0.TransformBy(align);
                point1.TransformBy(align);
                point2.TransformBy(align);
                point3.TransformBy(align);
                // The arc center goes through the same alignment and the same offsetY as the
                // outline points, so it stays consistent with them in the 2D outline.
                Point3D arcCenter = (Point3D)arcLine.BaseArc.Center.Clone();
                arcCenter.TransformBy(align);
                float arcRadius = (float)arcLine.BaseArc.Radius;
                double offsetY = point4.Y - point3.Y;
                List<PointF> list = new List<PointF>();
                list.Add(ModelHelper.ToScreenPointY(point0, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point1, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point2, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point3, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point4, offsetY));
                lstDoorSide = new List<DoorSide>();
                DoorSide arcSide = new DoorSide((float)arcLine.ActuallyBottomHeight);
                PointF arcCenterF = ModelHelper.ToScreenPointY(arcCenter, offsetY);
                arcSide.SetArc(arcCenterF, arcRadius);
                lstDoorSide.Add(arcSide);
                DoorSide leftPillarSide = new DoorSide((float)((BuildLinePillar)list3[1]).LeftFaceWidth);
                lstDoorSide.Add(leftPillarSide);
                lstDoorSide.Add(new DoorSide((float)list3[2].ActuallyTopHeight));
                DoorSide rightPillarSide = new DoorSide((float)((BuildLinePillar)list3[3]).RightFaceWidth);
                lstDoorSide.Add(rightPillarSide);
                lstDoorSide.Add(new DoorSide((float)list3[4].ActuallyBottomHeight));
                // GetDoorSidePoints computes the inner corner points from the outline and the
                // widths. The arc's inner start is then moved onto the inner arc by Y, and its
                // inner end by X. The neighbouring sides take these same points so the inner
                // outline stays closed at both arc ends.
                DoorHelper.GetDoorSidePoints(list, lstDoorSide);
                arcSide.StartPointInner = DoorHelper.GetArcPointByY(arcSide.StartPointInner.Y, arcSide.ArcRectangleInner, true);
                arcSide.EndPointInner = DoorHelper.GetArcPointByX(arcSide.EndPointInner.X, arcSide.ArcRectangleInner, false);
                lstDoorSide[4].EndPointInner = arcSide.StartPointInner;
                leftPillarSide.StartPointInner = arcSide.EndPointInner;
                // The chord between the snapped inner ends, together with the inner radius, gives
                // the inner sweep angle. The start angle is measured against a horizontal
                // reference pointing in -X from the center and then shifted by -180.
                float chordLength = DoorHelper.GetTwoPointsLength(arcSide.StartPointInner, arcSide.EndPointInner);
                arcSide.ArcAngleInner = DoorHelper.CalAngle(chordLength, arcSide.RadiusInner);
                arcSide.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(arcCenterF, arcSide.StartPointInner, new PointF(arcCenterF.X - 100f, arcCenterF.Y)) - 180f;
                // The gauges are read from the inner points. W and H are differences of inner
                // coordinates, W1 and H1 are the arc's horizontal and vertical spans rounded
                // through DoorHelper.Round2, and R is the inner radius.
                dicGauge.Add("W", leftPillarSide.StartPointInner.X - rightPillarSide.StartPointInner.X);
                dicGauge.Add("H", rightPillarSide.StartPointInner.Y - arcSide.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(arcSide.EndPointInner.X - arcSide.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(arcSide.EndPointInner.Y - arcSide.StartPointInner.Y));
                dicGauge.Add("R", arcSide.RadiusInner);
                return;
            }
            if (buildSurface == this.rightSideFace)
            {
                // Right wall case, mirroring the left one with type 244. Here pillars are required
                // at boundary positions 2 and 4, and the failure returns are the same as in the
                // left case.
                BuildLine arcLine = this.rightArcMainSideLine;
                iItemType = 244;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;
                List<BuildPoint> list2;
                List<BuildLine> list3;
                if (!BuildHelper.GetSurfacePoints(buildSurface, arcLine, (BuildPoint)arcLine.StartBasePoint, out list2, out list3))
                {
                    return;
                }
                if (list2.Count != 5 || list3.Count != 5 || !(list3[2] is BuildLinePillar) || !(list3[4] is BuildLinePillar))
                {
                    return;
                }
                // The alignment uses boundary point 4 as the origin, point 0 for +Y and point 3
                // for +X. offsetY is taken from points 2 and 3.
                Transformation align = new Align3D(list2[4].BasePoint3D, new Point3D(0.0, 0.0, 0.0), list2[0].BasePoint3D, new Point3D(0.0, 1.0, 0.0), list2[3].BasePoint3D, new Point3D(1.0, 0.0, 0.0));
                Point3D point0 = (Point3D)list2[0].BasePoint3D.Clone();
                Point3D point1 = (Point3D)list2[1].BasePoint3D.Clone();
                Point3D point2 = (Point3D)list2[2].BasePoint3D.Clone();
                Point3D point3 = (Point3D)list2[3].BasePoint3D.Clone();
                Point3D point4 = (Point3D)list2[4].BasePoint3D.Clone();
                point0.TransformBy(align);
                point1.TransformBy(align);
                point2.TransformBy(align);
                point3.TransformBy(align);
                point4.TransformBy(align);
                Point3D arcCenter = (Point3D)arcLine.BaseArc.Center.Clone();
                arcCenter.TransformBy(align);
                float arcRadius = (float)arcLine.BaseArc.Radius;
                double offsetY = point2.Y - point3.Y;
                List<PointF> list = new List<PointF>();
                list.Add(ModelHelper.ToScreenPointY(point0, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point1, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point2, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point3, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point4, offsetY));
                lstDoorSide = new List<DoorSide>();
                DoorSide arcSide = new DoorSide((float)arcLine.ActuallyBottomHeight);
                PointF arcCenterF = ModelHelper.ToScreenPointY(arcCenter, offsetY);
                arcSide.SetArc(arcCenterF, arcRadius);
                lstDoorSide.Add(arcSide);
                lstDoorSide.Add(new DoorSide((float)list3[1].ActuallyBottomHeight));
                DoorSide leftPillarSide = new DoorSide((float)((BuildLinePillar)list3[2]).LeftFaceWidth);
                lstDoorSide.Add(leftPillarSide);
                lstDoorSide.Add(new DoorSide((float)list3[3].ActuallyTopHeight));
                DoorSide rightPillarSide = new DoorSide((float)((BuildLinePillar)list3[4]).RightFaceWidth);
                lstDoorSide.Add(rightPillarSide);
                DoorHelper.GetDoorSidePoints(list, lstDoorSide);
                // The arc's inner start is snapped by X and its end by Y, the reverse of the left
                // case. The right pillar's inner end and side 1's inner start are then tied to
                // them.
                arcSide.StartPointInner = DoorHelper.GetArcPointByX(arcSide.StartPointInner.X, arcSide.ArcRectangleInner, false);
                arcSide.EndPointInner = DoorHelper.GetArcPointByY(arcSide.EndPointInner.Y, arcSide.ArcRectangleInner, false);
                rightPillarSide.EndPointInner = arcSide.StartPointInner;
                lstDoorSide[1].StartPointInner = arcSide.EndPointInner;
                float chordLength = DoorHelper.GetTwoPointsLength(arcSide.StartPointInner, arcSide.EndPointInner);
                arcSide.ArcAngleInner = DoorHelper.CalAngle(chordLength, arcSide.RadiusInner);
                arcSide.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(arcCenterF, arcSide.StartPointInner, new PointF(arcCenterF.X - 100f, arcCenterF.Y)) - 180f;
                dicGauge.Add("W", leftPillarSide.StartPointInner.X - rightPillarSide.StartPointInner.X);
                dicGauge.Add("H", rightPillarSide.StartPointInner.Y - leftPillarSide.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(arcSide.EndPointInner.X - arcSide.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(arcSide.StartPointInner.Y - arcSide.EndPointInner.Y));
                dicGauge.Add("R", arcSide.RadiusInner);
                return;
            }
            // Every surface other than the two stored end walls gets the base default frame.
            base.GetBuildSurfaceDefaultFrame(buildSurface, out iItemType, out dicGauge, out lstDoorSide);
        }

        public override void Serialize(FRWriter writer)
        {
            // Base data is written first. Then come the six parameters and nine object references
            // under fixed names, which Deserialize and DeserializeReference read back under the
            // same names.
            base.Serialize(writer);
            writer.WriteFloat("L", this.TotalWidth);
            writer.WriteFloat("W", this.TotalDepth);
            writer.WriteFloat("W1", this.LeftWidth);
            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("H1", this.BodyHeight);
            writer.WriteFloat("A", this.ArchHeight);
            writer.WriteRef("FloorBaseLine_L", this.floorBaseLine_L);
            writer.WriteRef("FloorBaseLine_W", this.floorBaseLine_W);
            writer.WriteRef("PillarBaseLine_H", this.pillarBaseLine_H);
            writer.WriteRef("PillarBaseLine_H1", this.pillarBaseLine_H1);
            writer.WriteRef("LeftArcMainSideLine", this.leftArcMainSideLine);
            writer.WriteRef("RightArcMainSideLine", this.rightArcMainSideLine);
            writer.WriteRef("LeftSideFace", this.leftSideFace);
            writer.WriteRef("RightSideFace", this.rightSideFace);
            writer.WriteRef("TopArcFace", this.topArcFace);
        }

        public override void Deserialize(FRReader reader)
        {
            // Parameters are restored through their properties. Each reference is only read as a
            // string and queued with AddRefInfo, so the reference fields stay as they were until
            // DeserializeReference supplies the resolved objects.
            base.Deserialize(reader);
            this.TotalWidth = reader.ReadFloat("L");
            this.TotalDepth = reader.ReadFloat("W");
            this.LeftWidth = reader.ReadFloat("W1");
            this.TotalHeight = reader.ReadFloat("H");
            this.BodyHeight = reader.ReadFloat("H1");
            this.ArchHeight = reader.ReadFloat("A");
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

        public override void DeserializeReference(string name, object refObject)
        {
            base.DeserializeReference(name, refObject);
            // A null resolved object leaves the matching field unchanged. A name not listed below
            // is left to the base call alone.
            if (refObject == null)
            {
                return;
            }
            switch (name)
            {
                case "FloorBaseLine_L":
                    this.floorBaseLine_L = (BuildLine)refObject;
                    break;

                case "FloorBaseLine_W":
                    this.floorBaseLine_W = (BuildLine)refObject;
                    break;

                case "PillarBaseLine_H":
                    this.pillarBaseLine_H = (BuildLine)refObject;
                    break;

                case "PillarBaseLine_H1":
                    this.pillarBaseLine_H1 = (BuildLine)refObject;
                    break;

                case "LeftArcMainSideLine":
                    this.leftArcMainSideLine = (BuildLine)refObject;
                    break;

                case "RightArcMainSideLine":
                    this.rightArcMainSideLine = (BuildLine)refObject;
                    break;

                case "LeftSideFace":
                    this.leftSideFace = (BuildSurface)refObject;
                    break;

                case "RightSideFace":
                    this.rightSideFace = (BuildSurface)refObject;
                    break;

                case "TopArcFace":
                    this.topArcFace = (BuildSurface)refObject;
                    break;
            }
        }
    }
}
