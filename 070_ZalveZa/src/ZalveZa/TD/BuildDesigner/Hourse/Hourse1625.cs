/*
 * Builds a parametric house shell and describes it for the designer: an L-shaped floor, walls of
 * two heights, a flat roof and an arched vault between the lower front wall and a crest line set
 * back by W3. InitHourse inserts every point, line and face into the page, gives them length or
 * position formulas in terms of L, W, W1, W2, W3, H and H1, and keeps the key lines and faces in
 * fields. CreateGauge, SelectedHouseGauge, GetBuildSurfaceDefaultFrame and ChooseLine all read
 * those fields, so InitHourse, or Deserialize followed by DeserializeReference, must have filled
 * them first. The gauge methods turn the cached lines into labelled dimensions.
 * GetBuildSurfaceDefaultFrame turns the left or right arched side face into a flat door-frame
 * outline with sizes. Serialize and Deserialize store the eight parameters and the cached
 * references by name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;

using ZalveZa.TD.BuildDesigner.Utils;
using ZalveZa.DoorDesign;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse1625 : BuildHourse
    {
        public Hourse1625()
        {
        }

        public Hourse1625(BuildPage page)
            : base(page)
        {
        }

        #region 基础参数

        /// <summary>
        /// The eight parameters are plain floats with no range checks. The formulas set in
        /// InitHourse refer to L, W, W1, W2, W3, H and H1 by these exact names, so renaming a
        /// property breaks those formulas. The number prefix in each DisplayName keeps the grid
        /// entries in parameter order when they are sorted by name.
        /// </summary>
        private float l;
        /// <summary>
        /// 总宽度L
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("1:总宽度L")]
        public float L
        {
            get { return l; }
            set { l = value; }
        }

        private float w;
        /// <summary>
        /// 深度W
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("2:深度W")]
        public float W
        {
            get { return w; }
            set { w = value; }
        }

        private float w1;
        /// <summary>
        /// 左侧宽度W1
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("3:左侧宽度W1")]
        public float W1
        {
            get { return w1; }
            set { w1 = value; }
        }

        private float w2;
        /// <summary>
        /// 上侧宽度W2
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("4:上侧宽度W2")]
        public float W2
        {
            get { return w2; }
            set { w2 = value; }
        }

        private float h;
        /// <summary>
        /// 总高度H
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("5:总高度H")]
        public float H
        {
            get { return h; }
            set { h = value; }
        }

        private float h1;
        /// <summary>
        /// 房体高度H1
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("6:房体高度H1")]
        public float H1
        {
            get { return h1; }
            set { h1 = value; }
        }

        /// <summary>
        /// Arch height. A value of zero or below counts as unset: ApplyBuildLineArc then works out
        /// a default from the chord length and writes it back through this property.
        /// </summary>
        private float a;
        /// <summary>
        /// 拱高
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("7:拱高A")]
        public float A
        {
            get { return a; }
            set { a = value; }
        }

        /// <summary>
        /// W3 is the Y formula of both crest points, point12 and point13, so it sets how far the
        /// vault reaches back from the front wall. The W3 gauge measures this distance along the
        /// left arc line.
        /// </summary>
        private float w3;
        /// <summary>
        /// 上侧宽度W3
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("8:上侧宽度W3")]
        public float W3
        {
            get { return w3; }
            set { w3 = value; }
        }

        #endregion 基础参数

        /// <summary>
        /// Lines cached for the gauge methods. The L, W, W1, W2 and H gauges pass them by ref to
        /// BuildHelper.GetFormulaBuildLine, so that call can swap in a different line object.
        /// </summary>
        private BuildLine floorBaseLine_L;
        private BuildLine floorBaseLine_W;
        private BuildLine floorBaseLine_W1;
        private BuildLine floorBaseLine_W2;
        /// <summary>
        /// pillarLine_H is the pillar at (500,500), one of those given the H formula, and
        /// pillarLine_H1 is the pillar at the origin, given the H1 formula. The two height gauges
        /// measure these.
        /// </summary>
        private BuildLine pillarLine_H;
        private BuildLine pillarLine_H1;
        /// <summary>
        /// The curved top edge of the left side face (point12 to point6) and of the right side face
        /// (point7 to point13). GetBuildSurfaceDefaultFrame starts its walk around each face from
        /// these lines, and the A and W3 gauges are placed on the left one.
        /// </summary>
        private BuildLine leftArcMainSideLine;
        private BuildLine rightArcMainSideLine;
        /// <summary>
        /// Faces are kept so that GetBuildSurfaceDefaultFrame and ChooseLine can tell them apart by
        /// reference comparison and give them special handling.
        /// </summary>
        private BuildSurface surfaceLeftSide;
        private BuildSurface surfaceRightSide;
        private BuildSurface archTopSurface;
        private BuildSurface topSurface;

        /// <summary>
        /// Fixed identifier of this house type. It is only read through the override; nothing else
        /// in this class uses it.
        /// </summary>
        public override int HourseUnitID { get { return 1625; } }

        public override void InitHourse()
        {
            // The page is looked up once and every Insert call below adds to it, with this house
            // passed as the owner.
            BuildPage buildPage = FindPage();

            //创建基础点
            Point3D point0 = new Point3D(0, 0, 0);
            // Initial floor corners: a 500 by 500 square with the corner at x 0 to 100, y 400 to
            // 500 cut away. With L = W = 500 and W1 = W2 = 400, these coordinates already match
            // the length formulas given below.
            Point3D point1 = new Point3D(500, 0, 0);
            Point3D point2 = new Point3D(500, 500, 0);
            Point3D point3 = new Point3D(100, 500, 0);
            Point3D point4 = new Point3D(100, 400, 0);
            Point3D point5 = new Point3D(0, 400, 0);

            devDept.Eyeshot.Entities.Point point0Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point0, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point1Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point2Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point3Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point4Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point4, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point5Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point5, enPointMode.FloorPoint);

            // The new objects are not stored anywhere. Any effect comes from the constructor
            // itself, which takes the inserted point entity.
            new BuildPoint(point0Data);
            new BuildPoint(point1Data);
            new BuildPoint(point2Data);
            new BuildPoint(point3Data);
            new BuildPoint(point4Data);
            new BuildPoint(point5Data);

            //创建地面线
            BuildLine floorLine0 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point0Data, point1Data, enLineMode.FloorBase)).EntityData as BuildLine;
            // The floor lines run around the outline in order, point0 to point5 and back. Worked
            // check against the coordinates: floorLine3 from (100,500) to (100,400) has length 100
            // = W - W1 = 500 - 400, and floorLine4 from (100,400) to (0,400) has length 100 = L -
            // W2 = 500 - 400.
            floorLine0.InputLengthFormula = "L";

            BuildLine floorLine1 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point1Data, point2Data, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine1.InputLengthFormula = "W";

            BuildLine floorLine2 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point2Data, point3Data, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine2.InputLengthFormula = "W2";

            BuildLine floorLine3 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point3Data, point4Data, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine3.InputLengthFormula = "W-W1";

            BuildLine floorLine4 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point4Data, point5Data, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine4.InputLengthFormula = "L-W2";

            BuildLine floorLine5 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point5Data, point0Data, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine5.InputLengthFormula = "W1";
            // The last line is marked as the closing line of the floor loop, back to point0.
            floorLine5.BuildLineType = enBuildLineType.CloseLine;

            floorLine0.InputStartAngleFormula = "90";
            floorLine1.InputStartAngleFormula = "90";
            floorLine2.InputStartAngleFormula = "90";
            floorLine3.InputStartAngleFormula = "90";
            // floorLine4 starts at (100,400), the only concave corner of the outline. It is the
            // only floor line given 270; all the others get 90.
            floorLine4.InputStartAngleFormula = "270";
            floorLine5.InputStartAngleFormula = "90";

            // One call sets the same face sides and numeric properties on all six floor lines. The
            // pillars and top lines below use different values through the same helper.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0.0f, 0,
                new BuildLine[] { floorLine0, floorLine1, floorLine2, floorLine3, floorLine4, floorLine5 });

            // Each cached line is the floor line whose formula matches its name: floorLine5
            // carries W1 and floorLine2 carries W2.
            floorBaseLine_L = floorLine0;
            floorBaseLine_W = floorLine1;
            floorBaseLine_W1 = floorLine5;
            floorBaseLine_W2 = floorLine2;

            //创建顶部点
            Point3D point6 = new Point3D(0, 0, 400);
            // Top corners. The two front ones (point6, point7) sit at 400, matching H1, and the
            // rest sit at 500, matching H. This is what makes the front wall lower than the other
            // walls.
            Point3D point7 = new Point3D(500, 0, 400);
            Point3D point8 = new Point3D(500, 500, 500);
            Point3D point9 = new Point3D(100, 500, 500);
            Point3D point10 = new Point3D(100, 400, 500);
            Point3D point11 = new Point3D(0, 400, 500);

            devDept.Eyeshot.Entities.Point point6Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point6, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point7Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point7, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point8Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point8, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point9Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point9, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point10Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point10, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point11Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point11, enPointMode.MainSidePoint);

            //创建立柱线
            BuildLine pillarLine0 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point0Data, point6Data, enLineMode.PillarLine)).EntityData as BuildLine;
            // Pillars rise from each floor corner to the top point with the same index. Only the
            // two front pillars (point0 and point1) use H1; the four others use H.
            pillarLine0.InputLengthFormula = "H1";

            BuildLine pillarLine1 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point1Data, point7Data, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";

            BuildLine pillarLine2 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point2Data, point8Data, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H";

            BuildLine pillarLine3 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point3Data, point9Data, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H";

            BuildLine pillarLine4 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point4Data, point10Data, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H";

            BuildLine pillarLine5 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point5Data, point11Data, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine5.InputLengthFormula = "H";

            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0.0f, 125,
                new BuildLine[] { pillarLine0, pillarLine1, pillarLine2, pillarLine3, pillarLine4, pillarLine5 });

            // pillarLine2 is one of the H pillars and pillarLine0 is an H1 pillar. The height
            // gauges measure these.
            pillarLine_H = pillarLine2;
            pillarLine_H1 = pillarLine0;

            //创建拱形点
            Point3D point12 = new Point3D(0, 100, 500);
            // The crest points sit on the left (x 0) and right (x L) walls at depth W3. Their Z is
            // given by the formula H-H1, not by a fixed height.
            Point3D point13 = new Point3D(500, 100, 400);

            devDept.Eyeshot.Entities.Point point12Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point12, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point13Data = (devDept.Eyeshot.Entities.Point)buildPage.InsertPoint(this, point13, enPointMode.MainSidePoint);

            // The casts below assume that InsertPoint attached a BuildPoint as EntityData. Without
            // one, the as-cast yields null and the formula assignments throw.
            BuildPoint buildPoint12 = point12Data.EntityData as BuildPoint;
            buildPoint12.PointXLocationFormula = "0";
            buildPoint12.PointYLocationFormula = "W3";
            buildPoint12.PointZLocationFormula = "H-H1";

            BuildPoint buildPoint13 = point13Data.EntityData as BuildPoint;
            buildPoint13.PointXLocationFormula = "L";
            buildPoint13.PointYLocationFormula = "W3";
            buildPoint13.PointZLocationFormula = "H-H1";

            //创建顶部线
            BuildLine mainSideLine0 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point6Data, point7Data, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine1 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point13Data, point8Data, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine2 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point8Data, point9Data, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine3 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point9Data, point10Data, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine4 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point10Data, point11Data, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine5 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point11Data, point12Data, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine6 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point12Data, point6Data, enLineMode.MainSideLine)).EntityData as BuildLine;
            // Only the two side edges of the vault are flagged as arcs. Line6 here and line8
            // further on get their curved shape through ApplyBuildLineArc.
            mainSideLine6.IsArc = true;
            BuildLine mainSideLine7 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point12Data, point13Data, enLineMode.MainSideLine)).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0.0f, 80,
                new BuildLine[] { mainSideLine0, mainSideLine1, mainSideLine2, mainSideLine3, mainSideLine4, mainSideLine5, mainSideLine6, mainSideLine7 });

            leftArcMainSideLine = mainSideLine6;

            // The right arc runs from the front corner up to the crest, the opposite direction to
            // the left arc. Its properties are set by a separate call with values of its own.
            BuildLine mainSideLine8 = ((devDept.Eyeshot.Entities.Line)buildPage.InsertLine(this, point7Data, point13Data, enLineMode.MainSideLine)).EntityData as BuildLine;
            mainSideLine8.IsArc = true;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30, 30, 0.0f, 60,
                new BuildLine[] { mainSideLine8 });

            rightArcMainSideLine = mainSideLine8;

            //创建侧面
            BuildSurface frontSurface;
            // Each side face is closed by listing its edges in loop order. The order matters
            // because code that indexes a face's BuildLines, such as ChooseLine for the roof,
            // depends on it.
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out frontSurface,
                                    new devDept.Eyeshot.Entities.Line[] { floorLine0.BaseLine, pillarLine1.BaseLine, mainSideLine0.BaseLine, pillarLine0.BaseLine });

            BuildSurface rightSurface;
            // The right face has five edges because the arc replaces a straight top corner.
            // GetBuildSurfaceDefaultFrame relies on exactly this count.
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out rightSurface,
                                    new devDept.Eyeshot.Entities.Line[] { pillarLine1.BaseLine, mainSideLine8.BaseLine, mainSideLine1.BaseLine, pillarLine2.BaseLine, floorLine1.BaseLine });

            BuildSurface backSurface;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out backSurface,
                                    new devDept.Eyeshot.Entities.Line[] { floorLine2.BaseLine, pillarLine2.BaseLine, mainSideLine2.BaseLine, pillarLine3.BaseLine });

            BuildSurface innerSurface1;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out innerSurface1,
                                    new devDept.Eyeshot.Entities.Line[] { pillarLine3.BaseLine, mainSideLine3.BaseLine, pillarLine4.BaseLine, floorLine3.BaseLine });

            BuildSurface innerSurface2;
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out innerSurface2,
                                    new devDept.Eyeshot.Entities.Line[] { pillarLine4.BaseLine, mainSideLine4.BaseLine, pillarLine5.BaseLine, floorLine4.BaseLine });

            BuildSurface leftSurface;
            // The left face also has five edges, including the left arc. These two arched faces
            // are the only ones cached for the door-frame special case.
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, out leftSurface,
                                    new devDept.Eyeshot.Entities.Line[] { floorLine5.BaseLine, pillarLine0.BaseLine, mainSideLine6.BaseLine, mainSideLine5.BaseLine, pillarLine5.BaseLine });

            surfaceLeftSide = leftSurface;
            surfaceRightSide = rightSurface;

            //创建房体顶部
            BuildSurface roofSurface;
            // The flat roof is bounded by the crest line and the top edges of the back and notch
            // walls. Its first edge is mainSideLine7 and its sixth is mainSideLine5, which
            // ChooseLine reads by index.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, out roofSurface,
                                    new devDept.Eyeshot.Entities.Line[] { mainSideLine7.BaseLine, mainSideLine1.BaseLine, mainSideLine2.BaseLine, mainSideLine3.BaseLine, mainSideLine4.BaseLine, mainSideLine5.BaseLine });
            topSurface = roofSurface;

            //创建拱顶
            BuildSurface archSurface;
            // The vault is bounded by the front top edge, both arcs and the crest line. It is
            // marked as arc-shaped and given the IsChangeCutDirect flag.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, out archSurface,
                                    new devDept.Eyeshot.Entities.Line[] { mainSideLine0.BaseLine, mainSideLine8.BaseLine, mainSideLine7.BaseLine, mainSideLine6.BaseLine });
            archSurface.IsArc = true;
            archSurface.IsChangeCutDirect = true;
            archTopSurface = archSurface;
        }

        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base call runs first. The old gauge-label layer and all labels are then cleared,
            // so only the newly selected gauge is shown.
            base.SelectedHouseGauge(strGaugeCode);

            // Default view direction is straight down the Z axis. Each of the L, W, W1, W2 and H
            // branches replaces it with a direction facing the measured edge.
            Vector3D vct = new Vector3D(0, 0, 1);
            BuildPage buildPage = FindPage();
            TDLayerIndex.RemoveWithLayerIndex(buildPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            buildPage.ViewLayout.Labels.Clear();

            // The L, W, W1, W2 and H branches draw a red dimension entity and a leader label
            // straight into the view. The W3, H1 and A branches add a BuildGauge to Gauges instead
            // and keep the default view direction. Any other code only resets the view.
            if (strGaugeCode.Equals("L"))
            {
                //创建标注
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref floorBaseLine_L);
                Point3D insertPoint = new Point3D((floorBaseLine_L.StartBasePoint.BasePoint3D.X
                    + floorBaseLine_L.EndBasePoint.BasePoint3D.X) / 2,
                    (floorBaseLine_L.StartBasePoint.BasePoint3D.Y + floorBaseLine_L.EndBasePoint.BasePoint3D.Y) / 2,
                    (floorBaseLine_L.StartBasePoint.BasePoint3D.Z + floorBaseLine_L.EndBasePoint.BasePoint3D.Z) / 2);

                // The dimension line is placed 500 units in front of the edge midpoint. With the
                // front edge running from (0,0,0) to (500,0,0), the label sits at (250,0,0) and
                // the dimension location at (250,-500,0).
                var aligned = new LinearDim(Plane.XY, floorBaseLine_L.StartBasePoint.BasePoint3D,
                floorBaseLine_L.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint.X, insertPoint.Y - 500, insertPoint.Z), 300);
                aligned.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(insertPoint, strGaugeCode, new Font("Tahoma", 20),
                    Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(aligned, 15, Color.Red);
                vct = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                //创建标注
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref floorBaseLine_W);
                Plane plane = Plane.XY;
                // XY rotated a quarter turn about Z gives a plane whose X axis points along Y, so
                // the dimension measures the W edge, which runs in the Y direction.
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D insertPoint = new Point3D((floorBaseLine_W.StartBasePoint.BasePoint3D.X
                    + floorBaseLine_W.EndBasePoint.BasePoint3D.X) / 2,
                    (floorBaseLine_W.StartBasePoint.BasePoint3D.Y + floorBaseLine_W.EndBasePoint.BasePoint3D.Y) / 2,
                    (floorBaseLine_W.StartBasePoint.BasePoint3D.Z + floorBaseLine_W.EndBasePoint.BasePoint3D.Z) / 2);

                var aligned = new LinearDim(plane, floorBaseLine_W.StartBasePoint.BasePoint3D,
                floorBaseLine_W.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint.X + 500, insertPoint.Y, insertPoint.Z), 300);
                aligned.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(insertPoint, strGaugeCode, new Font("Tahoma", 20),
                    Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(aligned, 15, Color.Red);
                vct = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                //创建标注
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref floorBaseLine_W1);
                Plane plane = Plane.XY;
                // The rotation is opposite to the W case. The W1 edge runs from (0,400) down to
                // (0,0), so the plane's X axis follows that direction.
                plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D insertPoint = new Point3D((floorBaseLine_W1.StartBasePoint.BasePoint3D.X
                    + floorBaseLine_W1.EndBasePoint.BasePoint3D.X) / 2,
                    (floorBaseLine_W1.StartBasePoint.BasePoint3D.Y + floorBaseLine_W1.EndBasePoint.BasePoint3D.Y) / 2,
                    (floorBaseLine_W1.StartBasePoint.BasePoint3D.Z + floorBaseLine_W1.EndBasePoint.BasePoint3D.Z) / 2);

                var aligned = new LinearDim(plane, floorBaseLine_W1.StartBasePoint.BasePoint3D,
                floorBaseLine_W1.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint.X - 500, insertPoint.Y, insertPoint.Z), 300);
                aligned.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(insertPoint, strGaugeCode, new Font("Tahoma", 20),
                    Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(aligned, 15, Color.Red);
                vct = new Vector3D(-1, 0, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                //创建标注
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref floorBaseLine_W2);
                Point3D insertPoint = new Point3D((floorBaseLine_W2.StartBasePoint.BasePoint3D.X
                    + floorBaseLine_W2.EndBasePoint.BasePoint3D.X) / 2,
                    (floorBaseLine_W2.StartBasePoint.BasePoint3D.Y + floorBaseLine_W2.EndBasePoint.BasePoint3D.Y) / 2,
                    (floorBaseLine_W2.StartBasePoint.BasePoint3D.Z + floorBaseLine_W2.EndBasePoint.BasePoint3D.Z) / 2);

                var aligned = new LinearDim(Plane.XY, floorBaseLine_W2.StartBasePoint.BasePoint3D,
                floorBaseLine_W2.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint.X, insertPoint.Y + 500, insertPoint.Z), 300);
                aligned.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(insertPoint, strGaugeCode, new Font("Tahoma", 20),
                    Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(aligned, 15, Color.Red);
                vct = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W3"))
            {
                //创建标注
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                // The W3 label sits 300 units left of the arc midpoint, at the height of the arc's
                // start. With start (0,100,500) and end (0,0,400), that gives (-300,50,500).
                Point3D insertPoint = new Point3D((leftArcMainSideLine.StartBasePoint.BasePoint3D.X
                    + leftArcMainSideLine.EndBasePoint.BasePoint3D.X) / 2 - 300,
                    (leftArcMainSideLine.StartBasePoint.BasePoint3D.Y + leftArcMainSideLine.EndBasePoint.BasePoint3D.Y) / 2,
                    leftArcMainSideLine.StartBasePoint.BasePoint3D.Z);

                // The end point is lifted to the start's height, so only the horizontal depth is
                // measured. In the example that is the distance from (0,100,500) to (0,0,500),
                // which is 100.
                var aligned = new LinearDim(plane, leftArcMainSideLine.StartBasePoint.BasePoint3D,
                new Point3D(leftArcMainSideLine.EndBasePoint.BasePoint3D.X, leftArcMainSideLine.EndBasePoint.BasePoint3D.Y, insertPoint.Z),
                new Point3D(insertPoint.X, insertPoint.Y, insertPoint.Z), 300);
                aligned.LineWeight = 5;
                // The dimension's own text is blanked, so the value appears only once, in the
                // gauge label "code:distance". For example, 100 becomes "W3:100" and 123.456
                // becomes "W3:123.46".
                aligned.TextOverride = " ";
                string strGaugeValue = strGaugeCode + ":" + aligned.Distance.ToString("0.##");

                BuildGauge buildGauge = new BuildGauge();
                buildGauge.Name = strGaugeCode;
                buildGauge.GaugeLabel = new LeaderAndText(insertPoint, strGaugeValue, new Font("Tahoma", 20),
                    Color.Red, new Vector2D(0, 0));
                buildGauge.BaseEntity = aligned;
                buildGauge.ViewType = (viewType)23;
                Gauges.Add(buildGauge);
            }
            else if (strGaugeCode.Equals("H"))
            {
                //创建标注
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref pillarLine_H);
                Point3D insertPoint = new Point3D((pillarLine_H.StartBasePoint.BasePoint3D.X
                    + pillarLine_H.EndBasePoint.BasePoint3D.X) / 2,
                    (pillarLine_H.StartBasePoint.BasePoint3D.Y + pillarLine_H.EndBasePoint.BasePoint3D.Y) / 2,
                    (pillarLine_H.StartBasePoint.BasePoint3D.Z + pillarLine_H.EndBasePoint.BasePoint3D.Z) / 2);

                // The height is measured in the ZX plane because the pillar runs along Z. The
                // dimension sits 500 units toward -X.
                var aligned = new LinearDim(Plane.ZX, pillarLine_H.StartBasePoint.BasePoint3D,
                pillarLine_H.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint.X - 500, insertPoint.Y, insertPoint.Z), 300);
                aligned.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(insertPoint, strGaugeCode, new Font("Tahoma", 20),
                    Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(aligned, 15, Color.Red);
                vct = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                //创建标注
                Point3D insertPoint = new Point3D((pillarLine_H1.StartBasePoint.BasePoint3D.X
                    + pillarLine_H1.EndBasePoint.BasePoint3D.X) / 2 - 300,
                    (pillarLine_H1.StartBasePoint.BasePoint3D.Y + pillarLine_H1.EndBasePoint.BasePoint3D.Y) / 2,
                    (pillarLine_H1.StartBasePoint.BasePoint3D.Z + pillarLine_H1.EndBasePoint.BasePoint3D.Z) / 2);

                var aligned = new LinearDim(Plane.ZX, pillarLine_H1.StartBasePoint.BasePoint3D,
                pillarLine_H1.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint.X, insertPoint.Y, insertPoint.Z), 300);
                aligned.LineWeight = 5;
                aligned.TextOverride = " ";
                string strGaugeValue = strGaugeCode + ":" + aligned.Distance.ToString("0.##");

                BuildGauge buildGauge = new BuildGauge();
                buildGauge.Name = strGaugeCode;
                buildGauge.GaugeLabel = new LeaderAndText(insertPoint, strGaugeValue, new Font("Tahoma", 20),
                    Color.Red, new Vector2D(0, 0));
                buildGauge.BaseEntity = aligned;
                buildGauge.ViewType = (viewType)35;
                Gauges.Add(buildGauge);
            }
            else if (strGaugeCode.Equals("A"))
            {
                // The A label goes on the midpoint of the left arc when it has been built, or on
                // the straight chord otherwise. If neither exists, no A gauge is added.
                Point3D insertPoint = null;
                if (leftArcMainSideLine != null)
                {
                    if (leftArcMainSideLine.BaseArc != null)
                    {
                        insertPoint = leftArcMainSideLine.BaseArc.MidPoint;
                    }
                    else if (leftArcMainSideLine.BaseLine != null)
                    {
                        insertPoint = leftArcMainSideLine.BaseLine.MidPoint;
                    }
                }

                if (insertPoint != null)
                {
                    // A has no geometry to measure. The label shows the stored parameter, and
                    // BaseEntity stays null.
                    string strGaugeValue = strGaugeCode + ":" + A.ToString("0.##");
                    BuildGauge buildGauge = new BuildGauge();
                    buildGauge.Name = strGaugeCode;
                    buildGauge.GaugeLabel = new LeaderAndText(insertPoint, strGaugeValue, new Font("Tahoma", 20),
                        Color.Red, new Vector2D(0, 0));
                    buildGauge.BaseEntity = null;
                    buildGauge.ViewType = (viewType)11;
                    Gauges.Add(buildGauge);
                }
            }

            // The view is turned to the chosen direction after the labels and entities have been
            // added.
            buildPage.ViewLayout.SetView(vct, true, 10, false);
        }

        public override void CreateGauge()
        {
            string strGaugeCode;
            string strGaugeValue;

            // The list is rebuilt from scratch on every call, so repeated calls do not pile up
            // duplicate gauges. It ends with eight entries, or seven when the A label has no
            // position.
            Gauges.Clear();

            strGaugeCode = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref floorBaseLine_L);
            // Unlike SelectedHouseGauge, the label and the dimension location are the same point:
            // the edge midpoint moved 300 units off the edge. For the front edge that is
            // (250,-300,0).
            Point3D insertPoint = new Point3D((floorBaseLine_L.StartBasePoint.BasePoint3D.X
                + floorBaseLine_L.EndBasePoint.BasePoint3D.X) / 2,
                (floorBaseLine_L.StartBasePoint.BasePoint3D.Y + floorBaseLine_L.EndBasePoint.BasePoint3D.Y) / 2 - 300,
                (floorBaseLine_L.StartBasePoint.BasePoint3D.Z + floorBaseLine_L.EndBasePoint.BasePoint3D.Z) / 2);
            var aligned = new LinearDim(Plane.XY, floorBaseLine_L.StartBasePoint.BasePoint3D,
                floorBaseLine_L.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint.X, insertPoint.Y, insertPoint.Z), 300);
            aligned.LineWeight = 5;
            aligned.TextOverride = " ";
            strGaugeValue = strGaugeCode + ":" + aligned.Distance.ToString("0.##");
            BuildGauge buildGauge = new BuildGauge();
            buildGauge.Name = strGaugeCode;
            buildGauge.GaugeLabel = new LeaderAndText(insertPoint, strGaugeValue, new Font("Tahoma", 20),
                Color.Red, new Vector2D(0, 0));
            buildGauge.BaseEntity = aligned;
            buildGauge.ViewType = (viewType)11;
            Gauges.Add(buildGauge);

            strGaugeCode = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref floorBaseLine_W);
            Plane plane1 = Plane.XY;
            plane1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The offset is +300 in X because the W edge lies on the right wall at x = L.
            Point3D insertPoint1 = new Point3D((floorBaseLine_W.StartBasePoint.BasePoint3D.X
                + floorBaseLine_W.EndBasePoint.BasePoint3D.X) / 2 + 300,
                (floorBaseLine_W.StartBasePoint.BasePoint3D.Y + floorBaseLine_W.EndBasePoint.BasePoint3D.Y) / 2,
                (floorBaseLine_W.StartBasePoint.BasePoint3D.Z + floorBaseLine_W.EndBasePoint.BasePoint3D.Z) / 2);
            var aligned1 = new LinearDim(plane1, floorBaseLine_W.StartBasePoint.BasePoint3D,
                floorBaseLine_W.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint1.X, insertPoint1.Y, insertPoint1.Z), 300);
            aligned1.LineWeight = 5;
            aligned1.TextOverride = " ";
            strGaugeValue = strGaugeCode + ":" + aligned1.Distance.ToString("0.##");
            BuildGauge buildGauge1 = new BuildGauge();
            buildGauge1.Name = strGaugeCode;
            buildGauge1.GaugeLabel = new LeaderAndText(insertPoint1, strGaugeValue, new Font("Tahoma", 20),
                Color.Red, new Vector2D(0, 0));
            buildGauge1.BaseEntity = aligned1;
            buildGauge1.ViewType = (viewType)15;
            Gauges.Add(buildGauge1);

            strGaugeCode = "W1";
            BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref floorBaseLine_W1);
            Plane plane2 = Plane.XY;
            plane2.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The offset is -300 in X because the W1 edge lies on the left wall at x 0.
            Point3D insertPoint2 = new Point3D((floorBaseLine_W1.StartBasePoint.BasePoint3D.X
                + floorBaseLine_W1.EndBasePoint.BasePoint3D.X) / 2 - 300,
                (floorBaseLine_W1.StartBasePoint.BasePoint3D.Y + floorBaseLine_W1.EndBasePoint.BasePoint3D.Y) / 2,
                (floorBaseLine_W1.StartBasePoint.BasePoint3D.Z + floorBaseLine_W1.EndBasePoint.BasePoint3D.Z) / 2);
            var aligned2 = new LinearDim(plane2, floorBaseLine_W1.StartBasePoint.BasePoint3D,
                floorBaseLine_W1.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint2.X, insertPoint2.Y, insertPoint2.Z), 300);
            aligned2.LineWeight = 5;
            aligned2.TextOverride = " ";
            strGaugeValue = strGaugeCode + ":" + aligned2.Distance.ToString("0.##");
            BuildGauge buildGauge2 = new BuildGauge();
            buildGauge2.Name = strGaugeCode;
            buildGauge2.GaugeLabel = new LeaderAndText(insertPoint2, strGaugeValue, new Font("Tahoma", 20),
                Color.Red, new Vector2D(0, 0));
            buildGauge2.BaseEntity = aligned2;
            buildGauge2.ViewType = (viewType)23;
            Gauges.Add(buildGauge2);

            strGaugeCode = "W2";
            BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref floorBaseLine_W2);
            // The offset is +300 in Y because the W2 edge lies on the back wall.
            Point3D insertPoint3 = new Point3D((floorBaseLine_W2.StartBasePoint.BasePoint3D.X
                + floorBaseLine_W2.EndBasePoint.BasePoint3D.X) / 2,
                (floorBaseLine_W2.StartBasePoint.BasePoint3D.Y + floorBaseLine_W2.EndBasePoint.BasePoint3D.Y) / 2 + 300,
                (floorBaseLine_W2.StartBasePoint.BasePoint3D.Z + floorBaseLine_W2.EndBasePoint.BasePoint3D.Z) / 2);
            var aligned3 = new LinearDim(Plane.XY, floorBaseLine_W2.StartBasePoint.BasePoint3D,
                floorBaseLine_W2.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint3.X, insertPoint3.Y, insertPoint3.Z), 300);
            aligned3.LineWeight = 5;
            aligned3.TextOverride = " ";
            strGaugeValue = strGaugeCode + ":" + aligned3.Distance.ToString("0.##");
            BuildGauge buildGauge3 = new BuildGauge();
            buildGauge3.Name = strGaugeCode;
            buildGauge3.GaugeLabel = new LeaderAndText(insertPoint3, strGaugeValue, new Font("Tahoma", 20),
                Color.Red, new Vector2D(0, 0));
            buildGauge3.BaseEntity = aligned3;
            buildGauge3.ViewType = (viewType)19;
            Gauges.Add(buildGauge3);

            strGaugeCode = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref pillarLine_H);
            // The H pillar label is placed 300 units toward -X from the pillar's midpoint.
            Point3D insertPoint4 = new Point3D((pillarLine_H.StartBasePoint.BasePoint3D.X
                + pillarLine_H.EndBasePoint.BasePoint3D.X) / 2 - 300,
                (pillarLine_H.StartBasePoint.BasePoint3D.Y + pillarLine_H.EndBasePoint.BasePoint3D.Y) / 2,
                (pillarLine_H.StartBasePoint.BasePoint3D.Z + pillarLine_H.EndBasePoint.BasePoint3D.Z) / 2);
            var aligned4 = new LinearDim(Plane.ZX, pillarLine_H.StartBasePoint.BasePoint3D,
                pillarLine_H.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint4.X, insertPoint4.Y, insertPoint4.Z), 300);
            aligned4.LineWeight = 5;
            aligned4.TextOverride = " ";
            strGaugeValue = strGaugeCode + ":" + aligned4.Distance.ToString("0.##");
            BuildGauge buildGauge4 = new BuildGauge();
            buildGauge4.Name = strGaugeCode;
            buildGauge4.GaugeLabel = new LeaderAndText(insertPoint4, strGaugeValue, new Font("Tahoma", 20),
                Color.Red, new Vector2D(0, 0));
            buildGauge4.BaseEntity = aligned4;
            buildGauge4.ViewType = (viewType)11;
            Gauges.Add(buildGauge4);

            strGaugeCode = "A";
            // Placed the same way as the A branch of SelectedHouseGauge: the arc midpoint, else
            // the chord midpoint, else skipped.
            Point3D insertPoint5 = null;
            if (leftArcMainSideLine != null)
            {
                if (leftArcMainSideLine.BaseArc != null)
                {
                    insertPoint5 = leftArcMainSideLine.BaseArc.MidPoint;
                }
                else if (leftArcMainSideLine.BaseLine != null)
                {
                    insertPoint5 = leftArcMainSideLine.BaseLine.MidPoint;
                }
            }
            if (insertPoint5 != null)
            {
                strGaugeValue = strGaugeCode + ":" + A.ToString("0.##");
                BuildGauge buildGauge5 = new BuildGauge();
                buildGauge5.Name = strGaugeCode;
                buildGauge5.GaugeLabel = new LeaderAndText(insertPoint5, strGaugeValue, new Font("Tahoma", 20),
                    Color.Red, new Vector2D(0, 0));
                buildGauge5.BaseEntity = null;
                buildGauge5.ViewType = (viewType)11;
                Gauges.Add(buildGauge5);
            }

            strGaugeCode = "W3";
            Plane plane6 = Plane.XY;
            plane6.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The same measurement as the W3 branch of SelectedHouseGauge. This block reads
            // leftArcMainSideLine directly, so that field must be set.
            Point3D insertPoint6 = new Point3D((leftArcMainSideLine.StartBasePoint.BasePoint3D.X
                + leftArcMainSideLine.EndBasePoint.BasePoint3D.X) / 2 - 300,
                (leftArcMainSideLine.StartBasePoint.BasePoint3D.Y + leftArcMainSideLine.EndBasePoint.BasePoint3D.Y) / 2,
                leftArcMainSideLine.StartBasePoint.BasePoint3D.Z);
            var aligned6 = new LinearDim(plane6, leftArcMainSideLine.StartBasePoint.BasePoint3D,
                new Point3D(leftArcMainSideLine.EndBasePoint.BasePoint3D.X, leftArcMainSideLine.EndBasePoint.BasePoint3D.Y, insertPoint6.Z),
                new Point3D(insertPoint6.X, insertPoint6.Y, insertPoint6.Z), 300);
            aligned6.LineWeight = 5;
            aligned6.TextOverride = " ";
            strGaugeValue = strGaugeCode + ":" + aligned6.Distance.ToString("0.##");
            BuildGauge buildGauge6 = new BuildGauge();
            buildGauge6.Name = strGaugeCode;
            buildGauge6.GaugeLabel = new LeaderAndText(insertPoint6, strGaugeValue, new Font("Tahoma", 20),
                Color.Red, new Vector2D(0, 0));
            buildGauge6.BaseEntity = aligned6;
            buildGauge6.ViewType = (viewType)23;
            Gauges.Add(buildGauge6);

            strGaugeCode = "H1";
            // The H1 gauge measures the front-left pillar, which uses the H1 formula, 300 units
            // toward -X from its midpoint.
            Point3D insertPoint7 = new Point3D((pillarLine_H1.StartBasePoint.BasePoint3D.X
                + pillarLine_H1.EndBasePoint.BasePoint3D.X) / 2 - 300,
                (pillarLine_H1.StartBasePoint.BasePoint3D.Y + pillarLine_H1.EndBasePoint.BasePoint3D.Y) / 2,
                (pillarLine_H1.StartBasePoint.BasePoint3D.Z + pillarLine_H1.EndBasePoint.BasePoint3D.Z) / 2);
            var aligned7 = new LinearDim(Plane.ZX, pillarLine_H1.StartBasePoint.BasePoint3D,
                pillarLine_H1.EndBasePoint.BasePoint3D,
                new Point3D(insertPoint7.X, insertPoint7.Y, insertPoint7.Z), 300);
            aligned7.LineWeight = 5;
            aligned7.TextOverride = " ";
            strGaugeValue = strGaugeCode + ":" + aligned7.Distance.ToString("0.##");
            BuildGauge buildGauge7 = new BuildGauge();
            buildGauge7.Name = strGaugeCode;
            buildGauge7.GaugeLabel = new LeaderAndText(insertPoint7, strGaugeValue, new Font("Tahoma", 20),
                Color.Red, new Vector2D(0, 0));
            buildGauge7.BaseEntity = aligned7;
            buildGauge7.ViewType = (viewType)11;
            Gauges.Add(buildGauge7);
        }

        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // Parameter values are turned into strings with float.ToString(), which uses the
            // current culture's default format.
            Dictionary<string, string> dicGauge = new Dictionary<string, string>();

            dicGauge = new Dictionary<string, string>();
            dicGauge.Add("L", L.ToString());
            dicGauge.Add("W", W.ToString());
            dicGauge.Add("W1", W1.ToString());
            dicGauge.Add("W2", W2.ToString());
            dicGauge.Add("W3", W3.ToString());
            dicGauge.Add("H", H.ToString());
            dicGauge.Add("A", A.ToString());
            // H1 is listed only when the whole-number part of H is greater than that of H1. For
            // example, H = 500.7 and H1 = 500.2 both truncate to 500, so H1 is left out; H = 500
            // and H1 = 400 keep it.
            if ((int)H > (int)H1)
            {
                dicGauge.Add("H1", H1.ToString());

                return dicGauge;
            }

            return dicGauge;
        }

        /// <summary>
        /// 获取正面正确的照射角度向量
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base result stays in place unless the face name contains one of six tags. The
            // tags are tested in order and the first match wins.
            Vector3D vector3D = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vector3D = new Vector3D(1, 0, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                // 面03 and 面05 share the same direction, and so do 面04 and 面06.
                vector3D = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                vector3D = new Vector3D(-1, 0, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                vector3D = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                vector3D = new Vector3D(-1, 0, 1);
            }

            return vector3D;
        }

        /// <summary>
        /// 设置绘图面正视角度
        /// 设置门参数
        /// </summary>
        /// <param name="buildSurface">绘图面</param>
        /// <param name="iItemType">门类型</param>
        /// <param name="dicGauge">尺寸</param>
        /// <param name="lstDoorSide">门边</param>
        public override void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface, out int iItemType, out Dictionary<string, float> dicGauge, out List<DoorSide> lstDoorSide)
        {
            // The two arched side faces are matched by reference. Every other face is handed to
            // the base implementation.
            if (buildSurface == surfaceLeftSide)
            {
                BuildLine baseLine = leftArcMainSideLine;
                // The left arched face uses item type 245. dicGauge starts empty and lstDoorSide
                // stays null until every check below passes, so an early return leaves the caller
                // with an empty dictionary and no sides.
                iItemType = 245;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;

                List<BuildPoint> lstPoint;
                List<BuildLine> lstLine;
                // The face is walked starting from the arc line and its start point. Each check
                // that fails returns early: the walk itself, a count other than five points and
                // five lines, or a non-pillar at position 1 or 3.
                if (!BuildHelper.GetSurfacePoints(buildSurface, baseLine, baseLine.StartBasePoint, out lstPoint, out lstLine))
                {
                    return;
                }
                if (lstPoint.Count != 5 || lstLine.Count != 5)
                {
                    return;
                }
                if (!(lstLine[1] is BuildLinePillar) || !(lstLine[3] is BuildLinePillar))
                {
                    return;
                }

                //获取工具点
                Transformation trans = new Align3D(lstPoint[3].BasePoint3D, new Point3D(0, 0, 0),
                                                   lstPoint[4].BasePoint3D, new Point3D(0, 1, 0),
                                                   lstPoint[2].BasePoint3D, new Point3D(1, 0, 0));
                // The transform maps lstPoint[3] to the origin and lines up lstPoint[4] with +Y
                // and lstPoint[2] with +X, bringing the face into a flat XY frame. Clones are
                // transformed so the model's own points are not moved.
                Point3D basePoint4 = lstPoint[4].BasePoint3D.Clone() as Point3D;
                Point3D basePoint0 = lstPoint[0].BasePoint3D.Clone() as Point3D;
                Point3D basePoint1 = lstPoint[1].BasePoint3D.Clone() as Point3D;
                Point3D basePoint2 = lstPoint[2].BasePoint3D.Clone() as Point3D;
                Point3D basePoint3 = lstPoint[3].BasePoint3D.Clone() as Point3D;
                basePoint4.TransformBy(trans);
                basePoint0.TransformBy(trans);
                basePoint1.TransformBy(trans);
                basePoint2.TransformBy(trans);
                basePoint3.TransformBy(trans);

                // The arc centre goes through the same transform. The radius is read directly,
                // since aligning the frame leaves lengths unchanged.
                Point3D arcCenter = baseLine.BaseArc.Center.Clone() as Point3D;
                arcCenter.TransformBy(trans);
                float arcRadius = (float)baseLine.BaseArc.Radius;

                //补高洞口需要改变的高度
                double baseHeight = basePoint4.Y - basePoint3.Y;

                //获取基础的门数据
                List<PointF> lstPointF = new List<PointF>();
                // The five corners are converted to 2D in the same order as lstPoint. baseHeight
                // is measured from lstPoint[3] to lstPoint[4] along the new Y axis.
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint0, baseHeight));
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint1, baseHeight));
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint2, baseHeight));
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint3, baseHeight));
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint4, baseHeight));

                // Sides are listed in loop order: arc, left pillar, top line, right pillar, bottom
                // line. Each is built from that edge's width or height, and this order must follow
                // lstLine for GetDoorSidePoints to pair sides with corners.
                lstDoorSide = new List<DoorSide>();
                DoorSide arcFrame = new DoorSide((float)baseLine.ActuallyBottomHeight);
                PointF arcCenterF = ModelHelper.ToScreenPointY(arcCenter, baseHeight);
                arcFrame.SetArc(arcCenterF, arcRadius);
                lstDoorSide.Add(arcFrame);

                // The pillar widths come from the casts that the index check above guarantees will
                // succeed.
                DoorSide leftFrame = new DoorSide((lstLine[1] as BuildLinePillar).LeftFaceWidth);
                lstDoorSide.Add(leftFrame);
                lstDoorSide.Add(new DoorSide((float)lstLine[2].ActuallyTopHeight));

                DoorSide rightFrame = new DoorSide((lstLine[3] as BuildLinePillar).RightFaceWidth);
                lstDoorSide.Add(rightFrame);
                lstDoorSide.Add(new DoorSide((float)lstLine[4].ActuallyBottomHeight));

                DoorHelper.GetDoorSidePoints(lstPointF, lstDoorSide);

                // The inner arc ends from the straight-corner calculation are moved onto the inner
                // arc. The start keeps its Y and the end keeps its X. The two neighbouring sides
                // are then given the same points, so the inner outline stays closed where it meets
                // the arc.
                arcFrame.StartPointInner = DoorHelper.GetArcPointByY(arcFrame.StartPointInner.Y, arcFrame.ArcRectangleInner, true);
                arcFrame.EndPointInner = DoorHelper.GetArcPointByX(arcFrame.EndPointInner.X, arcFrame.ArcRectangleInner, false);
                lstDoorSide[4].EndPointInner = arcFrame.StartPointInner;
                leftFrame.StartPointInner = arcFrame.EndPointInner;

                // Arc sweep comes from the chord between the adjusted ends and the inner radius.
                // The start angle is measured against a reference point 100 units to the left of
                // the centre, then shifted by 180.
                float chordLength = DoorHelper.GetTwoPointsLength(arcFrame.StartPointInner, arcFrame.EndPointInner);
                arcFrame.ArcAngleInner = DoorHelper.CalAngle(chordLength, arcFrame.RadiusInner);
                arcFrame.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(arcCenterF, arcFrame.StartPointInner,
                                                                    new PointF(arcCenterF.X - 100, arcCenterF.Y)) - 180;

                // W and H are differences of inner corner coordinates taken directly. W1 and H1,
                // the arc's horizontal and vertical spans, go through DoorHelper.Round2, and R is
                // the inner arc radius.
                dicGauge.Add("W", leftFrame.StartPointInner.X - rightFrame.StartPointInner.X);
                dicGauge.Add("H", rightFrame.StartPointInner.Y - arcFrame.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(arcFrame.EndPointInner.X - arcFrame.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(arcFrame.EndPointInner.Y - arcFrame.StartPointInner.Y));
                dicGauge.Add("R", arcFrame.RadiusInner);
            }
            else if (buildSurface == surfaceRightSide)
            {
                BuildLine baseLine = rightArcMainSideLine;
                // The right arched face uses item type 244. It goes through the same steps as the
                // left face, but the loop starts from the other arc, so the pillars are expected
                // at positions 2 and 4.
                iItemType = 244;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;

                List<BuildPoint> lstPoint;
                List<BuildLine> lstLine;
                if (!BuildHelper.GetSurfacePoints(buildSurface, baseLine, baseLine.StartBasePoint, out lstPoint, out lstLine))
                {
                    return;
                }
                if (lstPoint.Count != 5 || lstLine.Count != 5)
                {
                    return;
                }
                if (!(lstLine[2] is BuildLinePillar) || !(lstLine[4] is BuildLinePillar))
                {
                    return;
                }

                //获取工具点
                Transformation trans = new Align3D(lstPoint[4].BasePoint3D, new Point3D(0, 0, 0),
                                                   lstPoint[0].BasePoint3D, new Point3D(0, 1, 0),
                                                   lstPoint[3].BasePoint3D, new Point3D(1, 0, 0));
                // Here lstPoint[4] maps to the origin, lstPoint[0] to +Y and lstPoint[3] to +X.
                // baseHeight is measured from lstPoint[3] to lstPoint[2].
                Point3D basePoint0 = lstPoint[0].BasePoint3D.Clone() as Point3D;
                Point3D basePoint1 = lstPoint[1].BasePoint3D.Clone() as Point3D;
                Point3D basePoint2 = lstPoint[2].BasePoint3D.Clone() as Point3D;
                Point3D basePoint3 = lstPoint[3].BasePoint3D.Clone() as Point3D;
                Point3D basePoint4 = lstPoint[4].BasePoint3D.Clone() as Point3D;
                basePoint0.TransformBy(trans);
                basePoint1.TransformBy(trans);
                basePoint2.TransformBy(trans);
                basePoint3.TransformBy(trans);
                basePoint4.TransformBy(trans);

                Point3D arcCenter = baseLine.BaseArc.Center.Clone() as Point3D;
                arcCenter.TransformBy(trans);
                float arcRadius = (float)baseLine.BaseArc.Radius;

                //补高洞口需要改变的高度
                double baseHeight = basePoint2.Y - basePoint3.Y;

                //获取基础的门数据
                List<PointF> lstPointF = new List<PointF>();
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint0, baseHeight));
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint1, baseHeight));
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint2, baseHeight));
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint3, baseHeight));
                lstPointF.Add(ModelHelper.ToScreenPointY(basePoint4, baseHeight));

                // Side order for this face: arc, the line after it, left pillar, top line, right
                // pillar.
                lstDoorSide = new List<DoorSide>();
                DoorSide arcFrame = new DoorSide((float)baseLine.ActuallyBottomHeight);
                PointF arcCenterF = ModelHelper.ToScreenPointY(arcCenter, baseHeight);
                arcFrame.SetArc(arcCenterF, arcRadius);
                lstDoorSide.Add(arcFrame);
                lstDoorSide.Add(new DoorSide((float)lstLine[1].ActuallyBottomHeight));

                DoorSide leftFrame = new DoorSide((lstLine[2] as BuildLinePillar).LeftFaceWidth);
                lstDoorSide.Add(leftFrame);
                lstDoorSide.Add(new DoorSide((float)lstLine[3].ActuallyTopHeight));

                DoorSide rightFrame = new DoorSide((lstLine[4] as BuildLinePillar).RightFaceWidth);
                lstDoorSide.Add(rightFrame);

                DoorHelper.GetDoorSidePoints(lstPointF, lstDoorSide);

                // The arc's start is snapped by X and its end by Y, the reverse of the left face.
                // The right pillar's inner end and the next side's inner start are set to these
                // points.
                arcFrame.StartPointInner = DoorHelper.GetArcPointByX(arcFrame.StartPointInner.X, arcFrame.ArcRectangleInner, false);
                arcFrame.EndPointInner = DoorHelper.GetArcPointByY(arcFrame.EndPointInner.Y, arcFrame.ArcRectangleInner, false);
                rightFrame.EndPointInner = arcFrame.StartPointInner;
                lstDoorSide[1].StartPointInner = arcFrame.EndPointInner;

                float chordLength = DoorHelper.GetTwoPointsLength(arcFrame.StartPointInner, arcFrame.EndPointInner);
                arcFrame.ArcAngleInner = DoorHelper.CalAngle(chordLength, arcFrame.RadiusInner);
                arcFrame.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(arcCenterF, arcFrame.StartPointInner,
                                                                    new PointF(arcCenterF.X - 100, arcCenterF.Y)) - 180;

                dicGauge.Add("W", leftFrame.StartPointInner.X - rightFrame.StartPointInner.X);
                // H here is taken between the two pillars' inner starts, not against the arc. H1
                // is start Y minus end Y because this arc runs the opposite way.
                dicGauge.Add("H", rightFrame.StartPointInner.Y - leftFrame.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(arcFrame.EndPointInner.X - arcFrame.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(arcFrame.StartPointInner.Y - arcFrame.EndPointInner.Y));
                dicGauge.Add("R", arcFrame.RadiusInner);
            }
            else
            {
                // The base method sets all three out parameters for faces without an arched
                // special case.
                base.GetBuildSurfaceDefaultFrame(buildSurface, out iItemType, out dicGauge, out lstDoorSide);
            }
        }

        public override void Serialize(FRWriter writer)
        {
            // Floats are written first, then references. The reference names must match the keys
            // read in Deserialize and the cases in DeserializeReference.
            base.Serialize(writer);
            writer.WriteFloat("L", L);
            writer.WriteFloat("W", W);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("W2", W2);
            writer.WriteFloat("W3", W3);
            writer.WriteFloat("H", H);
            writer.WriteFloat("H1", H1);
            writer.WriteFloat("A", A);
            writer.WriteRef("FloorBaseLine_L", floorBaseLine_L);
            writer.WriteRef("FloorBaseLine_W", floorBaseLine_W);
            writer.WriteRef("PillarBaseLine_H", pillarLine_H);
            writer.WriteRef("PillarBaseLine_H1", pillarLine_H1);
            writer.WriteRef("LeftArcMainSideLine", leftArcMainSideLine);
            writer.WriteRef("RightArcMainSideLine", rightArcMainSideLine);
            writer.WriteRef("LeftSideFace", surfaceLeftSide);
            writer.WriteRef("RightSideFace", surfaceRightSide);
            writer.WriteRef("TopArcFace", archTopSurface);
        }

        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            L = reader.ReadFloat("L");
            W = reader.ReadFloat("W");
            W1 = reader.ReadFloat("W1");
            W2 = reader.ReadFloat("W2");
            W3 = reader.ReadFloat("W3");
            H = reader.ReadFloat("H");
            H1 = reader.ReadFloat("H1");
            A = reader.ReadFloat("A");
            // References are stored here only as key and string pairs. The actual objects arrive
            // later through DeserializeReference, so the cached fields stay at their current
            // values until then.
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
            // The base handler runs first. A null object, or a name not listed below, leaves every
            // field unchanged.
            base.DeserializeReference(name, refObject);
            if (refObject == null)
            {
                return;
            }

            switch (name)
            {
                case "FloorBaseLine_L":
                    floorBaseLine_L = (BuildLine)refObject;
                    break;

                case "FloorBaseLine_W":
                    floorBaseLine_W = (BuildLine)refObject;
                    break;

                case "PillarBaseLine_H":
                    pillarLine_H = (BuildLine)refObject;
                    break;

                case "PillarBaseLine_H1":
                    pillarLine_H1 = (BuildLine)refObject;
                    break;

                case "LeftArcMainSideLine":
                    leftArcMainSideLine = (BuildLine)refObject;
                    break;

                case "RightArcMainSideLine":
                    rightArcMainSideLine = (BuildLine)refObject;
                    break;

                case "LeftSideFace":
                    surfaceLeftSide = (BuildSurface)refObject;
                    break;

                case "RightSideFace":
                    surfaceRightSide = (BuildSurface)refObject;
                    break;

                case "TopArcFace":
                    archTopSurface = (BuildSurface)refObject;
                    break;
            }
        }

        /// <summary>
        /// 有进行编辑的绘图面
        /// <para>虚拟方法</para>
        /// </summary>
        /// <param name="face">编辑的绘图面</param>
        /// <param name="lineHor">横线</param>
        /// <param name="lineVer">竖线</param>
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            // Only the flat roof sets these lines. Indices 0 and 5 follow the order of the lines
            // given to InsertSurface, which is the crest line and the left edge, as long as that
            // order is kept.
            if (face == topSurface)
            {
                lineVer = face.BuildLines[5];
                lineHor = face.BuildLines[0];
            }
        }

        /// <summary>
        /// 延弧形墙高，设置弧形墙直线
        /// </summary>
        /// <param name="buildLine">设置的墙高线</param>
        public override void ApplyBuildLineArc(BuildLine buildLine)
        {
            // Works on the straight base line of an arc-flagged edge and replaces its shape with a
            // three-point arc through a raised midpoint.
            devDept.Eyeshot.Entities.Line baseLine = buildLine.BaseLine;
            Point3D start = baseLine.StartPoint;
            Point3D end = baseLine.EndPoint;
            double length = baseLine.Length();

            // The default height comes from the chord length. For the left arc, from (0,100,500)
            // to (0,0,400), the length is 141.42 and A = 141.42 × 0.4142 / 2 ≈ 29.29. The value is
            // stored in A and used from then on.
            if (A <= 0)
            {
                A = BuildHelper.Round2(length * (Math.Sqrt(2) - 1) / 2);
            }

            //创建墙高线
            Point3D mid = null;
            // Of the candidate points at height A, only those at least as high as one of the
            // endpoints are kept, and the highest of those wins. This makes the arc bulge upward.
            foreach (Point3D p in BuildHelper.GetArchHeightPoint(start, end, A))
            {
                if (p.Z >= start.Z || p.Z >= end.Z)
                {
                    if (mid == null || mid.Z < p.Z)
                    {
                        mid = p;
                    }
                }
            }

            if (mid != null)
            {
                // The arc is built through start, mid and end, replacing any earlier BaseArc on
                // this line.
                buildLine.BaseArc = new Arc(start, mid, end, false);
            }

            // The base behaviour runs only when no arc exists at all. A line that already had an
            // arc keeps it even when no midpoint was found.
            if (buildLine.BaseArc == null)
            {
                base.ApplyBuildLineArc(buildLine);
            }
        }
    }

}
