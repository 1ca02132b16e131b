/*
 * Builds a parametric house unit (HourseUnitID 1611) on a build page: a rectangular body on four
 * pillars, an inner top rectangle, and four arched lines that link the top edges to that
 * rectangle. InitHourse inserts the points, lines and faces once and attaches formula strings over
 * L, W, W1, H and H1. ReadBuildHouseParmValue maps those symbols, plus A, to the six public
 * properties. InitHourse also stores chosen lines, faces and a point in fields, and CreateGauge
 * and GetBuildSurfaceDefaultFrame read those fields, so InitHourse must run before them, or else
 * Deserialize followed by DeserializeReference. Serialize, Deserialize and DeserializeReference
 * round-trip the six values and the stored references under matching keys.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZalveZa.DoorDesign;
using ZalveZa.TD.BuildDesigner.Utils;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// House unit whose side faces carry an arched edge; it overrides gauge creation, arc bending,
    /// view direction and door-frame layout from BuildHourse.
    /// </summary>
    public class Hourse1611 : BuildHourse
    {
        /// <summary>
        /// Creates an instance with every geometry field null; they stay null until InitHourse runs
        /// or DeserializeReference fills them.
        /// </summary>
        public Hourse1611()
        {
        }

        /// <summary>
        /// Passes the owning page to the base constructor; the geometry fields stay null until
        /// InitHourse runs.
        /// </summary>
        public Hourse1611(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// View types for the gauges, cast from raw integers: the L, H, H1 and A gauges use
        /// GaugeViewType, W uses DepthGaugeViewType and W1 uses ArcGaugeViewType.
        /// </summary>
        private const viewType GaugeViewType = (viewType)11;
        private const viewType DepthGaugeViewType = (viewType)15;
        private const viewType ArcGaugeViewType = (viewType)23;

        /// <summary>
        /// First floor edge, from the origin corner along X with formula L; CreateGauge measures it
        /// for the L gauge.
        /// </summary>
        private BuildLine floorLineL;
        /// <summary>
        /// Second floor edge, along Y with formula W; CreateGauge measures it for the W gauge.
        /// </summary>
        private BuildLine floorLineW;
        /// <summary>
        /// Pillar rising from the third floor corner; it is saved and restored under the key
        /// PillarBaseLine_H.
        /// </summary>
        private BuildLine pillarLineH;
        /// <summary>
        /// Pillar rising from the origin corner; CreateGauge measures it for the H1 gauge.
        /// </summary>
        private BuildLine pillarLineH1;
        /// <summary>
        /// Arched split line from the top corner above the origin to the inner point held in
        /// ridgePoint. It feeds the W1 and A gauges and the left side face's door frame.
        /// </summary>
        private BuildLine leftArcMainLine;
        /// <summary>
        /// Inner top point whose formulas are W1, W1 and H-H1. CreateGauge refreshes it through a
        /// helper and uses its height for the H gauge.
        /// </summary>
        private BuildPoint ridgePoint;
        /// <summary>
        /// Arched top line from the front-right top corner to an inner point; it drives the right
        /// side face's door frame.
        /// </summary>
        private BuildLine rightArcMainLine;
        /// <summary>
        /// Left and right side faces. GetBuildSurfaceDefaultFrame compares incoming surfaces
        /// against these by reference to choose its arched-frame branch.
        /// </summary>
        private BuildSurface leftSideFace;
        private BuildSurface rightSideFace;
        /// <summary>
        /// Holds whichever arched top face InitHourse assigned last.
        /// </summary>
        private BuildSurface topArcFace;

        #region 对外属性
        /// <summary>
        /// Each property appears in a property grid under its numbered caption. Each one supplies
        /// one formula symbol in ReadBuildHouseParmValue and one key in Serialize and Deserialize.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("1:总宽度L")]
        public float TotalWidth { get; set; }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("2:总深度W")]
        public float TotalDepth { get; set; }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("3:左侧宽度W1")]
        public float LeftSideWidth { get; set; }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("4:总高度H")]
        public float TotalHeight { get; set; }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("5:房体高度H1")]
        public float HouseBodyHeight { get; set; }
        /// <summary>
        /// Rise of the arched lines. A value at or below zero is replaced by a computed default the
        /// first time ApplyBuildLineArc runs, and that default is then written back here.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("6:拱高A")]
        public float ArchHeight { get; set; }
        public override int HourseUnitID
        {
            get { return 1611; }
        }
        #endregion

        /// <summary>
        /// Inserts the default geometry: a 300 by 200 floor rectangle, four pillars to height 200,
        /// a top outline with an inner rectangle and arched links, then the faces. The coordinates
        /// only seed the positions; the formula strings attached afterwards name the symbols that
        /// ReadBuildHouseParmValue supplies.
        /// </summary>
        public override void InitHourse()
        {
            // Every later insert goes through this page and passes this house as the owner.
            BuildPage buildPage = (BuildPage)FindPage();
            Point3D point3D = new Point3D(0.0, 0.0, 0.0);
            Point3D point3D2 = new Point3D(300.0, 0.0, 0.0);
            Point3D point3D3 = new Point3D(300.0, 200.0, 0.0);
            Point3D point3D4 = new Point3D(0.0, 200.0, 0.0);
            Point point = (Point)buildPage.InsertPoint(this, point3D, enPointMode.FloorPoint);
            Point point2 = (Point)buildPage.InsertPoint(this, point3D2, enPointMode.FloorPoint);
            Point point3 = (Point)buildPage.InsertPoint(this, point3D3, enPointMode.FloorPoint);
            Point point4 = (Point)buildPage.InsertPoint(this, point3D4, enPointMode.FloorPoint);
            new BuildPoint(point);
            new BuildPoint(point2);
            new BuildPoint(point3);
            new BuildPoint(point4);
            // Each InsertLine result carries its BuildLine in EntityData; the formula assignments
            // depend on that cast succeeding.
            BuildLine buildLine = buildPage.InsertLine(this, point, point2, enLineMode.FloorBase).EntityData as BuildLine;
            buildLine.InputLengthFormula = "L";
            BuildLine buildLine2 = buildPage.InsertLine(this, point2, point3, enLineMode.FloorBase).EntityData as BuildLine;
            buildLine2.InputLengthFormula = "W";
            BuildLine buildLine3 = buildPage.InsertLine(this, point3, point4, enLineMode.FloorBase).EntityData as BuildLine;
            buildLine3.InputLengthFormula = "L";
            // The fourth edge returns to the origin. It gets an empty length formula and is marked
            // CloseLine instead, so only three edges carry L or W.
            BuildLine buildLine4 = buildPage.InsertLine(this, point4, point, enLineMode.FloorBase).EntityData as BuildLine;
            buildLine4.InputLengthFormula = "";
            buildLine4.BuildLineType = enBuildLineType.CloseLine;
            // All four floor lines start at "90", the turn a rectangle needs at each corner.
            buildLine.InputStartAngleFormula = "90";
            buildLine2.InputStartAngleFormula = "90";
            buildLine3.InputStartAngleFormula = "90";
            buildLine4.InputStartAngleFormula = "90";
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[]
            {
                buildLine,
                buildLine2,
                buildLine3,
                buildLine4,
            });
            // Kept for CreateGauge: L is measured on the first floor edge and W on the second.
            floorLineL = buildLine;
            floorLineW = buildLine2;

            // Top corners sit directly above the floor corners. They are joined to them by pillars
            // whose length formula is H1.
            Point3D point3D5 = new Point3D(0.0, 0.0, 200.0);
            Point3D point3D6 = new Point3D(300.0, 0.0, 200.0);
            Point3D point3D7 = new Point3D(300.0, 200.0, 200.0);
            Point3D point3D8 = new Point3D(0.0, 200.0, 200.0);
            Point point5 = (Point)buildPage.InsertPoint(this, point3D5, enPointMode.MainSidePoint);
            Point point6 = (Point)buildPage.InsertPoint(this, point3D6, enPointMode.MainSidePoint);
            Point point7 = (Point)buildPage.InsertPoint(this, point3D7, enPointMode.MainSidePoint);
            Point point8 = (Point)buildPage.InsertPoint(this, point3D8, enPointMode.MainSidePoint);
            BuildLine buildLine5 = buildPage.InsertLine(this, point, point5, enLineMode.PillarLine).EntityData as BuildLine;
            buildLine5.InputLengthFormula = "H1";
            BuildLine buildLine6 = buildPage.InsertLine(this, point2, point6, enLineMode.PillarLine).EntityData as BuildLine;
            buildLine6.InputLengthFormula = "H1";
            BuildLine buildLine7 = buildPage.InsertLine(this, point3, point7, enLineMode.PillarLine).EntityData as BuildLine;
            buildLine7.InputLengthFormula = "H1";
            BuildLine buildLine8 = buildPage.InsertLine(this, point4, point8, enLineMode.PillarLine).EntityData as BuildLine;
            buildLine8.InputLengthFormula = "H1";
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[]
            {
                buildLine5,
                buildLine6,
                buildLine7,
                buildLine8,
            });
            // pillarLineH is the pillar at the third corner; pillarLineH1 is the pillar at the
            // origin, which the H1 gauge measures.
            pillarLineH = buildLine7;
            pillarLineH1 = buildLine5;

            // Inner top rectangle whose placement comes from the formulas below. For example, with
            // W=200 and W1=50, the formula W-W1 puts the two back inner points at Y=150, while the
            // front ones sit at Y=50.
            Point3D point3D9 = new Point3D(50.0, 50.0, 200.0);
            Point3D point3D10 = new Point3D(250.0, 50.0, 200.0);
            Point3D point3D11 = new Point3D(250.0, 100.0, 200.0);
            Point3D point3D12 = new Point3D(50.0, 100.0, 200.0);
            Point point9 = (Point)buildPage.InsertPoint(this, point3D9, enPointMode.MainSidePoint);
            Point point10 = (Point)buildPage.InsertPoint(this, point3D10, enPointMode.MainSidePoint);
            Point point11 = (Point)buildPage.InsertPoint(this, point3D11, enPointMode.MainSidePoint);
            Point point12 = (Point)buildPage.InsertPoint(this, point3D12, enPointMode.MainSidePoint);
            // The BuildPoint is read back from the inserted point's EntityData so formulas can be
            // attached to it.
            BuildPoint buildPoint = point9.EntityData as BuildPoint;
            buildPoint.PointXLocationFormula = "W1";
            buildPoint.PointYLocationFormula = "W1";
            buildPoint.PointZLocationFormula = "H-H1";
            BuildPoint buildPoint2 = point10.EntityData as BuildPoint;
            buildPoint2.PointXLocationFormula = "L";
            buildPoint2.PointYLocationFormula = "W1";
            buildPoint2.PointZLocationFormula = "H-H1";
            BuildPoint buildPoint3 = point11.EntityData as BuildPoint;
            buildPoint3.PointXLocationFormula = "W1";
            buildPoint3.PointYLocationFormula = "W-W1";
            buildPoint3.PointZLocationFormula = "H-H1";
            BuildPoint buildPoint4 = point12.EntityData as BuildPoint;
            buildPoint4.PointXLocationFormula = "L";
            buildPoint4.PointYLocationFormula = "W-W1";
            buildPoint4.PointZLocationFormula = "H-H1";

            // Top outline: buildLine9, buildLine18, buildLine11 and buildLine17 are the front,
            // right, back and left edges. buildLine12 to buildLine15 form the inner rectangle.
            // buildLine10 and buildLine16 are arched links from the right-hand corners.
            BuildLine buildLine9 = buildPage.InsertLine(this, point5, point6, enLineMode.MainSideLine).EntityData as BuildLine;
            // Stores the inner front-left point for the H gauge in CreateGauge.
            ridgePoint = buildPoint;
            BuildLine buildLine10 = buildPage.InsertLine(this, point6, point10, enLineMode.MainSideLine).EntityData as BuildLine;
            // IsArc marks this as one of the four arched lines; ApplyBuildLineArc in this class is
            // where such a line gets its arc.
            buildLine10.IsArc = true;
            BuildLine buildLine11 = buildPage.InsertLine(this, point7, point8, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine buildLine12 = buildPage.InsertLine(this, point9, point10, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine buildLine13 = buildPage.InsertLine(this, point11, point9, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine buildLine14 = buildPage.InsertLine(this, point10, point12, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine buildLine15 = buildPage.InsertLine(this, point12, point11, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine buildLine16 = buildPage.InsertLine(this, point12, point7, enLineMode.MainSideLine).EntityData as BuildLine;
            buildLine16.IsArc = true;
            BuildLine buildLine17 = buildPage.InsertLine(this, point8, point5, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine buildLine18 = buildPage.InsertLine(this, point6, point7, enLineMode.MainSideLine).EntityData as BuildLine;
            // All ten top lines share one set of face sides and numeric settings; the pillars and
            // split lines use other values.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[]
            {
                buildLine9,
                buildLine10,
                buildLine11,
                buildLine12,
                buildLine13,
                buildLine14,
                buildLine15,
                buildLine16,
                buildLine17,
                buildLine18,
            });
            // The front-right arched link drives the right side face's door frame.
            rightArcMainLine = buildLine10;
            // Vertical split arcs from the two left top corners to the inner left points; they
            // bound the left arched top strip.
            BuildLine buildLine19 = buildPage.InsertLine(this, point5, point9, enLineMode.VerSplitLine).EntityData as BuildLine;
            buildLine19.IsArc = true;
            BuildLine buildLine20 = buildPage.InsertLine(this, point8, point11, enLineMode.VerSplitLine).EntityData as BuildLine;
            buildLine20.IsArc = true;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f, new BuildLine[]
            {
                buildLine19,
                buildLine20,
            });
            // The front split arc becomes the left side face's arc line and the source of the W1
            // and A gauges.
            leftArcMainLine = buildLine19;

            // Side faces are inserted in the order front, right, back, left. Each is bounded by a
            // floor line, two pillars and a top edge.
            BuildSurface buildSurface;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out buildSurface, new Line[]
            {
                buildLine.BaseLine,
                buildLine6.BaseLine,
                buildLine9.BaseLine,
                buildLine5.BaseLine
            });
            BuildSurface buildSurface2;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out buildSurface2, new Line[]
            {
                buildLine2.BaseLine,
                buildLine7.BaseLine,
                buildLine18.BaseLine,
                buildLine6.BaseLine
            });
            BuildSurface buildSurface3;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out buildSurface3, new Line[]
            {
                buildLine3.BaseLine,
                buildLine8.BaseLine,
                buildLine11.BaseLine,
                buildLine7.BaseLine
            });
            BuildSurface buildSurface4;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out buildSurface4, new Line[]
            {
                buildLine4.BaseLine,
                buildLine8.BaseLine,
                buildLine5.BaseLine,
                buildLine17.BaseLine
            });
            // Only the left and right faces are kept; they are the two faces that
            // GetBuildSurfaceDefaultFrame lays out as arched frames.
            leftSideFace = buildSurface4;
            rightSideFace = buildSurface2;
            // Flat top face over the inner rectangle, inserted without keeping a reference.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                buildLine12.BaseLine,
                buildLine14.BaseLine,
                buildLine15.BaseLine,
                buildLine13.BaseLine
            });
            // Arched top strip on the left, between the two split arcs and the left top edge.
            BuildSurface buildSurface5;
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, out buildSurface5, new Line[]
            {
                buildLine13.BaseLine,
                buildLine20.BaseLine,
                buildLine17.BaseLine,
                buildLine19.BaseLine
            });
            buildSurface5.IsArc = true;
            // Arched top face along the back, bounded by the inner back line, buildLine16, the
            // back edge and the back split arc.
            BuildSurface buildSurface6;
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, out buildSurface6, new Line[]
            {
                buildLine15.BaseLine,
                buildLine16.BaseLine,
                buildLine11.BaseLine,
                buildLine20.BaseLine
            });
            buildSurface6.IsArc = true;
            // IsChangeCutDirect is set on the back and front arched faces but not on the left one.
            buildSurface6.IsChangeCutDirect = true;
            topArcFace = buildSurface6;
            // Arched top face along the front, bounded by the inner front line, buildLine10, the
            // front edge and the front split arc.
            BuildSurface buildSurface7;
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, out buildSurface7, new Line[]
            {
                buildLine12.BaseLine,
                buildLine10.BaseLine,
                buildLine9.BaseLine,
                buildLine19.BaseLine
            });
            buildSurface7.IsArc = true;
            buildSurface7.IsChangeCutDirect = true;
            // This second assignment replaces the back face, so topArcFace ends up holding the
            // front face, and that is the one Serialize writes.
            topArcFace = buildSurface7;
            // Remaining top strip on the right, bounded by both right arcs; it is not flagged as
            // arched.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                buildLine14.BaseLine,
                buildLine16.BaseLine,
                buildLine18.BaseLine,
                buildLine10.BaseLine
            });
        }

        /// <summary>
        /// Maps each formula symbol to its property's text. The keys must match the symbols in
        /// InitHourse's formulas. float.ToString uses the current culture, so a comma-decimal
        /// culture turns 12.5 into "12,5".
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            return new Dictionary<string, string>()
            {
                { "L", this.TotalWidth.ToString() },
                { "W", this.TotalDepth.ToString() },
                { "W1", this.LeftSideWidth.ToString() },
                { "H", this.TotalHeight.ToString() },
                { "H1", this.HouseBodyHeight.ToString() },
                {"A",this.ArchHeight.ToString()}
            };
        }

        /// <summary>
        /// Rebuilds the gauges from the current geometry. Five are linear dimensions whose own text
        /// is blanked and replaced by a red LeaderAndText label that reads symbol, colon, measured
        /// length. The sixth, A, is a label only and shows the stored property. It needs the fields
        /// that InitHourse or DeserializeReference fill.
        /// </summary>
        public override void CreateGauge()
        {
            // Clearing first stops repeated calls from stacking duplicate gauges.
            Gauges.Clear();
            // Refreshes ridgePoint through the helper before its position is read for the H gauge.
            BuildHelper.GetFormulaBuildPointRidge(this, 9, "", ref ridgePoint);

            string str = "L";
            // Label anchor for L: the midpoint of the first floor edge, moved 300 toward -Y so it
            // sits in front of the house.
            Point3D startPoint = new Point3D((floorLineL.StartBasePoint.BasePoint3D.X + floorLineL.EndBasePoint.BasePoint3D.X) / 2.0, (floorLineL.StartBasePoint.BasePoint3D.Y + floorLineL.EndBasePoint.BasePoint3D.Y) / 2.0 - 300.0, (floorLineL.StartBasePoint.BasePoint3D.Z + floorLineL.EndBasePoint.BasePoint3D.Z) / 2.0);
            LinearDim linearDim = new LinearDim(Plane.XY, floorLineL.StartBasePoint.BasePoint3D, floorLineL.EndBasePoint.BasePoint3D, new Point3D(startPoint.X, startPoint.Y, startPoint.Z), 300.0);
            linearDim.LineWeight = 5f;
            // A single space hides the dimension's built-in text, so only the label shows the
            // value.
            linearDim.TextOverride = " ";
            double value = linearDim.Distance;
            // The format "0.##" drops trailing zeros: a distance of 300 prints as "L:300" and
            // 123.456 as "L:123.46".
            string text = str + ":" + value.ToString("0.##");
            BuildGauge item = new BuildGauge();
            item.Name = str;
            item.GaugeLabel = new LeaderAndText(startPoint, text, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            item.BaseEntity = linearDim;
            item.ViewType = GaugeViewType;
            Gauges.Add(item);

            str = "W";
            Plane plane = Plane.XY;
            // Turning the XY plane a quarter turn about Z lines the dimension up with the Y
            // direction of the depth edge.
            plane.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
            // Label anchor for W: the midpoint of the second floor edge, moved 300 toward +X, with
            // the edge's start height.
            Point3D point3D = new Point3D((floorLineW.StartBasePoint.BasePoint3D.X + floorLineW.EndBasePoint.BasePoint3D.X) / 2.0 + 300.0, (floorLineW.StartBasePoint.BasePoint3D.Y + floorLineW.EndBasePoint.BasePoint3D.Y) / 2.0, floorLineW.StartBasePoint.BasePoint3D.Z);
            LinearDim linearDim2 = new LinearDim(plane, floorLineW.StartBasePoint.BasePoint3D, floorLineW.EndBasePoint.BasePoint3D, new Point3D(point3D.X, point3D.Y, point3D.Z), 300.0);
            linearDim2.LineWeight = 5f;
            linearDim2.TextOverride = " ";
            value = linearDim2.Distance;
            string text2 = str + ":" + value.ToString("0.##");
            BuildGauge item2 = new BuildGauge();
            item2.Name = str;
            item2.GaugeLabel = new LeaderAndText(point3D, text2, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            item2.BaseEntity = linearDim2;
            item2.ViewType = DepthGaugeViewType;
            Gauges.Add(item2);

            str = "H";
            // H runs from ridgePoint down to a point at X=0, the same Y and Z=0. The label sits at
            // X=-300 and half the ridge height, so a ridge at Z=250 puts it at Z=125.
            Point3D point3D2 = new Point3D(-300.0, ridgePoint.BasePoint3D.Y, ridgePoint.BasePoint3D.Z / 2.0);
            LinearDim linearDim3 = new LinearDim(Plane.ZX, ridgePoint.BasePoint3D, new Point3D(0.0, ridgePoint.BasePoint3D.Y, 0.0), new Point3D(point3D2.X, point3D2.Y, point3D2.Z), 300.0);
            linearDim3.LineWeight = 5f;
            linearDim3.TextOverride = " ";
            value = linearDim3.Distance;
            string text3 = str + ":" + value.ToString("0.##");
            BuildGauge item3 = new BuildGauge();
            item3.Name = str;
            item3.GaugeLabel = new LeaderAndText(point3D2, text3, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            item3.BaseEntity = linearDim3;
            item3.ViewType = GaugeViewType;
            Gauges.Add(item3);

            str = "H1";
            // Label anchor for H1: the midpoint of the origin pillar, moved 300 toward -X.
            Point3D point3D3 = new Point3D((pillarLineH1.StartBasePoint.BasePoint3D.X + pillarLineH1.EndBasePoint.BasePoint3D.X) / 2.0 - 300.0, (pillarLineH1.StartBasePoint.BasePoint3D.Y + pillarLineH1.EndBasePoint.BasePoint3D.Y) / 2.0, (pillarLineH1.StartBasePoint.BasePoint3D.Z + pillarLineH1.EndBasePoint.BasePoint3D.Z) / 2.0);
            LinearDim linearDim4 = new LinearDim(Plane.ZX, pillarLineH1.StartBasePoint.BasePoint3D, pillarLineH1.EndBasePoint.BasePoint3D, new Point3D(point3D3.X, point3D3.Y, point3D3.Z), 300.0);
            linearDim4.LineWeight = 5f;
            linearDim4.TextOverride = " ";
            value = linearDim4.Distance;
            string text4 = str + ":" + value.ToString("0.##");
            BuildGauge item4 = new BuildGauge();
            item4.Name = str;
            item4.GaugeLabel = new LeaderAndText(point3D3, text4, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            item4.BaseEntity = linearDim4;
            item4.ViewType = GaugeViewType;
            Gauges.Add(item4);

            str = "W1";
            Plane plane2 = Plane.XY;
            plane2.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
            // Label anchor for W1: the midpoint of the left arc's end points, moved 300 toward -X,
            // at the start point's height.
            Point3D point3D4 = new Point3D((leftArcMainLine.StartBasePoint.BasePoint3D.X + leftArcMainLine.EndBasePoint.BasePoint3D.X) / 2.0 - 300.0, (leftArcMainLine.StartBasePoint.BasePoint3D.Y + leftArcMainLine.EndBasePoint.BasePoint3D.Y) / 2.0, leftArcMainLine.StartBasePoint.BasePoint3D.Z);
            // The end point takes the start's Z, so the dimension spans the arc's plan extent
            // rather than its slope. For example, an end at (50,50,250) with a start at Z=200 is
            // measured as (50,50,200).
            LinearDim linearDim5 = new LinearDim(plane2, leftArcMainLine.StartBasePoint.BasePoint3D, new Point3D(leftArcMainLine.EndBasePoint.BasePoint3D.X, leftArcMainLine.EndBasePoint.BasePoint3D.Y, point3D4.Z), new Point3D(point3D4.X, point3D4.Y, point3D4.Z), 300.0);
            linearDim5.LineWeight = 5f;
            linearDim5.TextOverride = " ";
            value = linearDim5.Distance;
            string text5 = str + ":" + value.ToString("0.##");
            BuildGauge item5 = new BuildGauge();
            item5.Name = str;
            item5.GaugeLabel = new LeaderAndText(point3D4, text5, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            item5.BaseEntity = linearDim5;
            item5.ViewType = ArcGaugeViewType;
            Gauges.Add(item5);

            str = "A";
            // A gets no dimension entity. Its label goes on the arc's midpoint, or on the straight
            // line's midpoint when no arc exists, and it is skipped when neither is available.
            Point3D point3D5 = null;
            if (leftArcMainLine != null)
            {
                if (leftArcMainLine.BaseArc != null)
                {
                    point3D5 = leftArcMainLine.BaseArc.MidPoint;
                }
                else if (leftArcMainLine.BaseLine != null)
                {
                    point3D5 = leftArcMainLine.BaseLine.MidPoint;
                }
            }
            if (point3D5 != null)
            {
                // Shows the stored ArchHeight instead of a measured length, so it reflects the
                // value that ApplyBuildLineArc used or set.
                string text6 = str + ":" + ArchHeight.ToString("0.##");
                BuildGauge item6 = new BuildGauge();
                item6.Name = str;
                item6.GaugeLabel = new LeaderAndText(point3D5, text6, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
                item6.BaseEntity = null;
                item6.ViewType = GaugeViewType;
                Gauges.Add(item6);
            }
        }

        /// <summary>
        /// Every face whose name contains one of the four tags gets the same direction (0,-1,1),
        /// halfway between -Y and +Z. Any other name keeps the base result, and a null Name would
        /// throw at Contains.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // Computed first so untagged faces fall through to the base direction.
            Vector3D result = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                result = new Vector3D(0.0, -1.0, 1.0);
            }
            else
            {
                if (face.Name.Contains("面02"))
                {
                    result = new Vector3D(0.0, -1.0, 1.0);
                }
                else
                {
                    if (face.Name.Contains("面03"))
                    {
                        result = new Vector3D(0.0, -1.0, 1.0);
                    }
                    else
                    {
                        if (face.Name.Contains("面04"))
                        {
                            result = new Vector3D(0.0, -1.0, 1.0);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Bends the given line into a three-point arc whose apex lies ArchHeight from the chord.
        /// When no arc results and the line has none already, it defers to the base class.
        /// </summary>
        public override void ApplyBuildLineArc(BuildLine buildLine)
        {
            Line baseLine = buildLine.BaseLine;
            Point3D point3D = baseLine.StartPoint;
            Point3D point3D2 = baseLine.EndPoint;
            double num = baseLine.Length();
            // Default rise when none is set: chord times (√2−1)/2, which is the rise of a
            // quarter-circle arc on that chord; a chord of 200 gives 41.42. The result is written
            // back, so every later arched line reuses the rise taken from whichever line was
            // handled first.
            if (ArchHeight <= 0f)
            {
                ArchHeight = BuildHelper.Round2(num * (Math.Sqrt(2.0) - 1.0) / 2.0);
            }
            double archHeight = ArchHeight;
            // The helper returns candidate apex points. The loop keeps those at or above at least
            // one end and, among them, the one with the greatest Z, so the arch bulges upward.
            List<Point3D> archHeightPoint = BuildHelper.GetArchHeightPoint(point3D, point3D2, archHeight);
            Point3D point3D5 = null;
            foreach (Point3D point3D6 in archHeightPoint)
            {
                if (point3D6.Z >= point3D.Z || point3D6.Z >= point3D2.Z)
                {
                    if (point3D5 == null || point3D5.Z < point3D6.Z)
                    {
                        point3D5 = point3D6;
                    }
                }
            }
            if (point3D5 != null)
            {
                // Arc through the start, the chosen apex and the end.
                Arc baseArc = new Arc(point3D, point3D5, point3D2, false);
                buildLine.BaseArc = baseArc;
            }
            // If no candidate qualified, an arc already on the line is kept; only a line without
            // an arc goes to the base.
            if (buildLine.BaseArc == null)
            {
                base.ApplyBuildLineArc(buildLine);
            }
        }

        /// <summary>
        /// For the left and right side faces, this flattens the face into a 2D door frame: five
        /// outline points, five DoorSide edges with the first one arched, and the gauges W, H, W1,
        /// H1 and R. Other faces go to the base. On an early return, iItemType is set, dicGauge is
        /// empty and lstDoorSide is null.
        /// </summary>
        public override void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface, out int iItemType, out Dictionary<string, float> dicGauge, out List<ZalveZa.DoorDesign.DoorSide> lstDoorSide)
        {
            if (buildSurface == leftSideFace)
            {
                BuildLine buildLine = leftArcMainLine;
                iItemType = 245;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;
                List<BuildPoint> baseFacePoints;
                List<BuildLine> pillarList;
                // Walks the face from the arc's start point. The checks below require exactly five
                // corners and five lines, with BuildLinePillar at indices 1 and 3, because their
                // face widths are read later.
                if (!BuildHelper.GetSurfacePoints(buildSurface, buildLine, buildLine.StartBasePoint, out baseFacePoints, out pillarList))
                {
                    return;
                }
                if (baseFacePoints.Count != 5 || pillarList.Count != 5 || !(pillarList[1] is BuildLinePillar) || !(pillarList[3] is BuildLinePillar))
                {
                    return;
                }
                // Align3D maps corner 3 to the origin, corner 4 toward +Y and corner 2 toward +X,
                // which lays the face flat in XY. Clones are transformed so the model's own points
                // do not move.
                Transformation tran = new Align3D(baseFacePoints[3].BasePoint3D, new Point3D(0.0, 0.0, 0.0), baseFacePoints[4].BasePoint3D, new Point3D(0.0, 1.0, 0.0), baseFacePoints[2].BasePoint3D, new Point3D(1.0, 0.0, 0.0));
                Point3D point3D = baseFacePoints[4].BasePoint3D.Clone() as Point3D;
                Point3D point3D2 = baseFacePoints[0].BasePoint3D.Clone() as Point3D;
                Point3D point3D3 = baseFacePoints[1].BasePoint3D.Clone() as Point3D;
                Point3D point3D4 = baseFacePoints[2].BasePoint3D.Clone() as Point3D;
                Point3D point3D5 = baseFacePoints[3].BasePoint3D.Clone() as Point3D;
                point3D.TransformBy(tran);
                point3D2.TransformBy(tran);
                point3D3.TransformBy(tran);
                point3D4.TransformBy(tran);
                point3D5.TransformBy(tran);
                // The arc centre goes through the same transform, and the radius is used as it is.
                // This step depends on the arc line already carrying a BaseArc.
                Point3D center = buildLine.BaseArc.Center.Clone() as Point3D;
                center.TransformBy(tran);
                float radius = (float)buildLine.BaseArc.Radius;
                // offsetY, the flattened Y difference from corner 3 to corner 4, is passed to
                // every screen conversion so the outline and the centre share one frame.
                double offsetY = point3D.Y - point3D5.Y;
                List<PointF> list = new List<PointF>();
                list.Add(ModelHelper.ToScreenPointY(point3D2, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point3D3, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point3D4, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point3D5, offsetY));
                list.Add(ModelHelper.ToScreenPointY(point3D, offsetY));
                lstDoorSide = new List<ZalveZa.DoorDesign.DoorSide>();
                ZalveZa.DoorDesign.DoorSide item = new ZalveZa.DoorDesign.DoorSide((float)buildLine.ActuallyBottomHeight);
                PointF pointF = ModelHelper.ToScreenPointY(center, offsetY);
                item.SetArc(pointF, radius);
                lstDoorSide.Add(item);
                ZalveZa.DoorDesign.DoorSide item2 = new ZalveZa.DoorDesign.DoorSide((pillarList[1] as BuildLinePillar).LeftFaceWidth);
                lstDoorSide.Add(item2);
                lstDoorSide.Add(new ZalveZa.DoorDesign.DoorSide((float)pillarList[2].ActuallyTopHeight));
                ZalveZa.DoorDesign.DoorSide item3 = new ZalveZa.DoorDesign.DoorSide((pillarList[3] as BuildLinePillar).RightFaceWidth);
                lstDoorSide.Add(item3);
                lstDoorSide.Add(new ZalveZa.DoorDesign.DoorSide((float)pillarList[4].ActuallyBottomHeight));
                // Fills inner offset points for every side from the five outline points.
                DoorHelper.GetDoorSidePoints(list, lstDoorSide);
                // Snaps the arc side's inner ends onto its inner arc, the start by Y and the end
                // by X. It then copies them to side 4's end and side 1's start so the inner
                // outline stays joined at both ends of the arc.
                item.StartPointInner = DoorHelper.GetArcPointByY(item.StartPointInner.Y, item.ArcRectangleInner, true);
                item.EndPointInner = DoorHelper.GetArcPointByX(item.EndPointInner.X, item.ArcRectangleInner, false);
                lstDoorSide[4].EndPointInner = item.StartPointInner;
                item2.StartPointInner = item.EndPointInner;
                // The sweep comes from the chord between the inner ends and the inner radius. The
                // start angle is measured at the centre from a leftward horizontal ray to the
                // inner start, then shifted by −180.
                float archLength = DoorHelper.GetTwoPointsLength(item.StartPointInner, item.EndPointInner);
                item.ArcAngleInner = DoorHelper.CalAngle(archLength, item.RadiusInner);
                item.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(pointF, item.StartPointInner, new PointF(pointF.X - 100f, pointF.Y)) - 180f;
                // Gauges read from inner points: W and H span the opening, W1 and H1 are the arc's
                // horizontal and vertical extent rounded to two places, and R is the inner radius.
                dicGauge.Add("W", item2.StartPointInner.X - item3.StartPointInner.X);
                dicGauge.Add("H", item3.StartPointInner.Y - item.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(item.EndPointInner.X - item.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(item.EndPointInner.Y - item.StartPointInner.Y));
                dicGauge.Add("R", item.RadiusInner);
                return;
            }
            else
            {
                if (buildSurface == rightSideFace)
                {
                    // Mirror of the left branch, using the front-right arc and a different item
                    // type and index layout.
                    BuildLine buildLine2 = rightArcMainLine;
                    iItemType = 244;
                    dicGauge = new Dictionary<string, float>();
                    lstDoorSide = null;
                    List<BuildPoint> basePoints;
                    List<BuildLine> pillarList2;
                    if (!BuildHelper.GetSurfacePoints(buildSurface, buildLine2, buildLine2.StartBasePoint, out basePoints, out pillarList2))
                    {
                        return;
                    }
                    // Here the pillars at indices 2 and 4 must be BuildLinePillar, since their
                    // face widths are read below.
                    if (basePoints.Count != 5 || pillarList2.Count != 5 || !(pillarList2[2] is BuildLinePillar) || !(pillarList2[4] is BuildLinePillar))
                    {
                        return;
                    }
                    // Corner 4 maps to the origin, corner 0 toward +Y and corner 3 toward +X.
                    Transformation tran2 = new Align3D(basePoints[4].BasePoint3D, new Point3D(0.0, 0.0, 0.0), basePoints[0].BasePoint3D, new Point3D(0.0, 1.0, 0.0), basePoints[3].BasePoint3D, new Point3D(1.0, 0.0, 0.0));
                    Point3D point3D6 = basePoints[0].BasePoint3D.Clone() as Point3D;
                    Point3D point3D7 = basePoints[1].BasePoint3D.Clone() as Point3D;
                    Point3D point3D8 = basePoints[2].BasePoint3D.Clone() as Point3D;
                    Point3D point3D9 = basePoints[3].BasePoint3D.Clone() as Point3D;
                    Point3D point3D10 = basePoints[4].BasePoint3D.Clone() as Point3D;
                    point3D6.TransformBy(tran2);
                    point3D7.TransformBy(tran2);
                    point3D8.TransformBy(tran2);
                    point3D9.TransformBy(tran2);
                    point3D10.TransformBy(tran2);
                    Point3D center2 = buildLine2.BaseArc.Center.Clone() as Point3D;
                    center2.TransformBy(tran2);
                    float radius2 = (float)buildLine2.BaseArc.Radius;
                    // The offset here runs from corner 3 to corner 2.
                    double offsetY2 = point3D8.Y - point3D9.Y;
                    List<PointF> rlist = new List<PointF>();
                    rlist.Add(ModelHelper.ToScreenPointY(point3D6, offsetY2));
                    rlist.Add(ModelHelper.ToScreenPointY(point3D7, offsetY2));
                    rlist.Add(ModelHelper.ToScreenPointY(point3D8, offsetY2));
                    rlist.Add(ModelHelper.ToScreenPointY(point3D9, offsetY2));
                    rlist.Add(ModelHelper.ToScreenPointY(point3D10, offsetY2));
                    lstDoorSide = new List<ZalveZa.DoorDesign.DoorSide>();
                    ZalveZa.DoorDesign.DoorSide item4 = new ZalveZa.DoorDesign.DoorSide((float)buildLine2.ActuallyBottomHeight);
                    PointF pointF2 = ModelHelper.ToScreenPointY(center2, offsetY2);
                    item4.SetArc(pointF2, radius2);
                    lstDoorSide.Add(item4);
                    lstDoorSide.Add(new ZalveZa.DoorDesign.DoorSide((float)pillarList2[1].ActuallyBottomHeight));
                    ZalveZa.DoorDesign.DoorSide item5 = new ZalveZa.DoorDesign.DoorSide((pillarList2[2] as BuildLinePillar).LeftFaceWidth);
                    lstDoorSide.Add(item5);
                    lstDoorSide.Add(new ZalveZa.DoorDesign.DoorSide((float)pillarList2[3].ActuallyTopHeight));
                    ZalveZa.DoorDesign.DoorSide item6 = new ZalveZa.DoorDesign.DoorSide((pillarList2[4] as BuildLinePillar).RightFaceWidth);
                    lstDoorSide.Add(item6);
                    DoorHelper.GetDoorSidePoints(rlist, lstDoorSide);
                    // The arc start is snapped by X and the end by Y, the reverse of the left
                    // face. Side 4 then ends at the arc start and side 1 starts at the arc end.
                    item4.StartPointInner = DoorHelper.GetArcPointByX(item4.StartPointInner.X, item4.ArcRectangleInner, false);
                    item4.EndPointInner = DoorHelper.GetArcPointByY(item4.EndPointInner.Y, item4.ArcRectangleInner, false);
                    item6.EndPointInner = item4.StartPointInner;
                    lstDoorSide[1].StartPointInner = item4.EndPointInner;
                    float archLength2 = DoorHelper.GetTwoPointsLength(item4.StartPointInner, item4.EndPointInner);
                    item4.ArcAngleInner = DoorHelper.CalAngle(archLength2, item4.RadiusInner);
                    item4.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(pointF2, item4.StartPointInner, new PointF(pointF2.X - 100f, pointF2.Y)) - 180f;
                    dicGauge.Add("W", item5.StartPointInner.X - item6.StartPointInner.X);
                    dicGauge.Add("H", item6.StartPointInner.Y - item5.StartPointInner.Y);
                    dicGauge.Add("W1", DoorHelper.Round2(item4.EndPointInner.X - item4.StartPointInner.X));
                    // H1 is start minus end here, reversed against the left face to match the
                    // arc's direction.
                    dicGauge.Add("H1", DoorHelper.Round2(item4.StartPointInner.Y - item4.EndPointInner.Y));
                    dicGauge.Add("R", item4.RadiusInner);
                    return;
                }
                else
                {
                    // Faces other than the two stored side faces use the base layout.
                    base.GetBuildSurfaceDefaultFrame(buildSurface, out iItemType, out dicGauge, out lstDoorSide);
                    return;
                }
            }
        }
        /// <summary>
        /// Writes the six values under their formula symbols, then the nine stored references. The
        /// key names must stay identical to those in Deserialize and DeserializeReference.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("L", TotalWidth);
            writer.WriteFloat("W", TotalDepth);
            writer.WriteFloat("W1", LeftSideWidth);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("H1", HouseBodyHeight);
            writer.WriteFloat("A", ArchHeight);
            writer.WriteRef("FloorBaseLine_L", floorLineL);
            writer.WriteRef("FloorBaseLine_W", floorLineW);
            writer.WriteRef("PillarBaseLine_H", pillarLineH);
            writer.WriteRef("PillarBaseLine_H1", pillarLineH1);
            writer.WriteRef("LeftArcMainSideLine", leftArcMainLine);
            writer.WriteRef("RightArcMainSideLine", rightArcMainLine);
            writer.WriteRef("LeftSideFace", leftSideFace);
            writer.WriteRef("RightSideFace", rightSideFace);
            writer.WriteRef("TopArcFace", topArcFace);
        }
        /// <summary>
        /// Reads the values back but only registers each reference name with AddRefInfo. The fields
        /// are filled later, when DeserializeReference receives the resolved objects.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            TotalWidth = reader.ReadFloat("L");
            TotalDepth = reader.ReadFloat("W");
            LeftSideWidth = reader.ReadFloat("W1");
            TotalHeight = reader.ReadFloat("H");
            HouseBodyHeight = reader.ReadFloat("H1");
            ArchHeight = reader.ReadFloat("A");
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
        /// <summary>
        /// Assigns a resolved reference to its field by name. A null object or an unknown name
        /// leaves the fields unchanged, and an object of the wrong type throws at the cast.
        /// </summary>
        public override void DeserializeReference(string name, object refObject)
        {
            base.DeserializeReference(name, refObject);
            if (refObject == null)
            {
                return;
            }
            switch (name)
            {
                case "FloorBaseLine_L":
                    floorLineL = (BuildLine)refObject;
                    break;
                case "FloorBaseLine_W":
                    floorLineW = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H":
                    pillarLineH = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H1":
                    pillarLineH1 = (BuildLine)refObject;
                    break;
                case "LeftArcMainSideLine":
                    leftArcMainLine = (BuildLine)refObject;
                    break;
                case "RightArcMainSideLine":
                    rightArcMainLine = (BuildLine)refObject;
                    break;
                case "LeftSideFace":
                    leftSideFace = (BuildSurface)refObject;
                    break;
                case "RightSideFace":
                    rightSideFace = (BuildSurface)refObject;
                    break;
                case "TopArcFace":
                    topArcFace = (BuildSurface)refObject;
                    break;
            }
        }
    }
}
