/*
 * Builds and maintains a parametric house with an L-shaped footprint and an arched front roof.
 * InitHourse inserts floor and raised points into the page and joins them with floor, pillar and
 * main-side lines whose lengths come from formulas over L, W, W1, W2, W3, H and H1. From those
 * lines it builds side faces, a flat top face and an arched top face, and caches the lines and
 * faces it needs later in private fields. The gauge methods, the door-frame method, ChooseLine and
 * Serialize all read those fields, so InitHourse, or Deserialize followed by DeserializeReference,
 * has to fill them first. ApplyBuildLineArc bends a line into an arc whose rise is A, and
 * GetBuildSurfaceDefaultFrame lays the two arched side faces flat and turns them into 2D door-side
 * outlines with measured sizes.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using ZalveZa.DoorDesign;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    //门型: 1626
    //有拱门
    public class Hourse1626 : BuildHourse
    {
        /// <summary>
        /// Leaves every parameter at 0 and creates no geometry; InitHourse or Deserialize has to
        /// fill the fields before any gauge, frame or serialize call.
        /// </summary>
        public Hourse1626()
        {
        }

        /// <summary>
        /// Only hands the page to the base class; no points, lines or faces exist until InitHourse
        /// runs.
        /// </summary>
        public Hourse1626(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Floor edge from floor point 1 to 2, length formula "L". It is passed by ref to
        /// BuildHelper.GetFormulaBuildLine before its end points are read, so that call may replace
        /// it.
        /// </summary>
        private BuildLine _floorBaseLineL;
        /// <summary>
        /// Closing floor edge from floor point 6 back to 1, length formula "W"; the W gauges
        /// measure between its end points.
        /// </summary>
        private BuildLine _floorBaseLineW;
        /// <summary>
        /// Floor edge from floor point 2 to 3, length formula "W1", measured by the W1 gauges.
        /// </summary>
        private BuildLine _floorBaseLineW1;
        /// <summary>
        /// Floor edge from floor point 5 to 6, length formula "W2", measured by the W2 gauges.
        /// </summary>
        private BuildLine _floorBaseLineW2;
        /// <summary>
        /// Pillar over floor point 3 with length formula "H"; the H gauges dimension it vertically.
        /// </summary>
        private BuildLine _pillarBaseLineH;
        /// <summary>
        /// Pillar over floor point 1 with length formula "H1"; the H1 gauges dimension it
        /// vertically.
        /// </summary>
        private BuildLine _pillarBaseLineH1;
        /// <summary>
        /// Arc line from the left arc point to top point 1. Its end points give the W3 dimension,
        /// its arc midpoint (or chord midpoint) anchors the A label, and it is the start line when
        /// the left side face is traced for the door frame.
        /// </summary>
        private BuildLine _leftArcMainSideLine;
        /// <summary>
        /// Arc line from top point 2 to the right arc point; it is the start line when the right
        /// side face is traced for the door frame.
        /// </summary>
        private BuildLine _rightArcMainSideLine;
        /// <summary>
        /// Five-edge side face that contains the left arc line; GetBuildSurfaceDefaultFrame
        /// compares the surface it is given against this reference.
        /// </summary>
        private BuildSurface _leftSideFace;
        /// <summary>
        /// Five-edge side face that contains the right arc line; GetBuildSurfaceDefaultFrame
        /// compares the surface it is given against this reference.
        /// </summary>
        private BuildSurface _rightSideFace;
        /// <summary>
        /// Roof strip between the front main-side line and the crossing line that joins the two arc
        /// points; InitHourse marks it as an arc face.
        /// </summary>
        private BuildSurface _topArcFace;
        /// <summary>
        /// Six-edge flat roof behind the crossing line; ChooseLine acts only on this face.
        /// </summary>
        private BuildSurface _topFace;
        /// <summary>
        /// Read only by ReadBuildHouseParmValue: when true, an H whose integer part is not above
        /// that of H1 raises an exception instead of just leaving H1 out.
        /// </summary>
        private bool _checkHeight;

        #region 属性
        /// <summary>
        /// Each property below is a plain get/set over its backing field. The DisplayName
        /// attributes give the numbered captions shown by property-browsing controls such as
        /// PropertyGrid, and Browsable(true) keeps them listed.
        /// </summary>
        float _L;
        // 属性，供直接设置和获取类内私用成员

        /// <summary>
        /// 1:总宽度L
        /// </summary>
        [System.ComponentModel.DisplayName("1:总宽度L"), System.ComponentModel.Browsable(true)]
        public float L { get { return _L; } set { _L = value; } }

        /// <summary>
        /// Used as the length formula of the closing floor edge and inside "W-W1" for the short
        /// inner edge of the notch.
        /// </summary>
        private float _W;
        /// <summary>
        /// 2:深度W
        /// </summary>
        [System.ComponentModel.DisplayName("2:深度W"), System.ComponentModel.Browsable(true)]
        public float W { get { return _W; } set { _W = value; } }

        /// <summary>
        /// Length of the floor edge from point 2 to 3, and subtracted from W for the notch edge
        /// from point 4 to 5.
        /// </summary>
        float _W1;
        /// <summary>
        /// 3:右下侧宽度W1
        /// </summary>
        [System.ComponentModel.DisplayName("3:右下侧宽度W1"), System.ComponentModel.Browsable(true)]
        public float W1 { get { return _W1; } set { _W1 = value; } }

        /// <summary>
        /// Length of the floor edge from point 5 to 6, and subtracted from L for the notch edge
        /// from point 3 to 4.
        /// </summary>
        float _W2;
        /// <summary>
        /// 4:上侧宽度W2
        /// </summary>
        [System.ComponentModel.DisplayName("4:上侧宽度W2"), System.ComponentModel.Browsable(true)]
        public float W2 { get { return _W2; } set { _W2 = value; } }

        /// <summary>
        /// Length of pillars 3 to 6, and the minuend of "H-H1" in the Z formula of both arc points.
        /// </summary>
        float _H;
        /// <summary>
        /// 5:总高度H
        /// </summary>
        [System.ComponentModel.DisplayName("5:总高度H"), System.ComponentModel.Browsable(true)]
        public float H { get { return _H; } set { _H = value; } }

        /// <summary>
        /// Length of the two front pillars over floor points 1 and 2. ReadBuildHouseParmValue
        /// reports it only when the integer part of H is larger.
        /// </summary>
        float _H1;
        /// <summary>
        /// 6:房体高度H1
        /// </summary>
        [System.ComponentModel.DisplayName("6:房体高度H1"), System.ComponentModel.Browsable(true)]
        public float H1 { get { return _H1; } set { _H1 = value; } }

        /// <summary>
        /// Rise used by ApplyBuildLineArc. When it is 0 or negative at that call, it is replaced by
        /// a value derived from the chord and stored back here.
        /// </summary>
        float _A;
        /// <summary>
        /// 7:拱高 A
        /// </summary>
        [System.ComponentModel.DisplayName("7:拱高A"), System.ComponentModel.Browsable(true)]
        public float A { get { return _A; } set { _A = value; } }

        /// <summary>
        /// Y position formula of both arc points; the W3 gauges measure it as the horizontal
        /// distance along the left arc line.
        /// </summary>
        float _W3;
        /// <summary>
        /// 8:上侧宽度W3
        /// </summary>
        [System.ComponentModel.DisplayName("8:上侧宽度W3"), System.ComponentModel.Browsable(true)]
        public float W3 { get { return _W3; } set { _W3 = value; } }
        #endregion

        /// <summary>
        /// 1626
        /// </summary>
        public override int HourseUnitID
        {
            // Fixed unit id that matches the 1626 type in the class comment.
            get { return 1626; }
        }


        /// <summary>
        /// Creates the whole model in a fixed order: points, then lines, then faces. Faces are
        /// built from the BaseLine entities of lines created just before, and ApplyBuildLineArc and
        /// the gauge methods depend on the fields set here.
        /// </summary>
        public override void InitHourse()
        {
            // Explicit cast: a page of another type throws InvalidCastException before anything is
            // inserted.
            BuildPage page = (BuildPage)FindPage();

            //底边
            devDept.Eyeshot.Entities.Point floorPoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 0, 0), enPointMode.FloorPoint);
            // Going counter-clockwise, the six floor points trace
            // (0,0)→(50,0)→(50,40)→(40,40)→(40,50)→(0,50), which is a 50 by 50 square with a 10 by
            // 10 corner cut out at (50,50). The length formulas set below tie each edge to the
            // parameters.
            devDept.Eyeshot.Entities.Point floorPoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(50, 0, 0), enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(50, 40, 0), enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(40, 40, 0), enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(40, 50, 0), enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point floorPoint6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 50, 0), enPointMode.FloorPoint);
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);
            new BuildPoint(floorPoint4);
            new BuildPoint(floorPoint5);
            new BuildPoint(floorPoint6);

            //地面
            //外地线
            BuildLine floorBaseL = ((Line)page.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase)).EntityData as BuildLine;
            // Around the outline the formulas are L, W1, L-W2, W-W1, W2, W. With the starting
            // points this gives L=50, W1=40, W2=40, W=50, and the notch edges come out as 50-40=10
            // and 50-40=10, matching the 10-unit steps.
            floorBaseL.InputLengthFormula = "L";
            BuildLine floorBaseW1 = ((Line)page.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase)).EntityData as BuildLine;
            floorBaseW1.InputLengthFormula = "W1";
            BuildLine floorBaseLW2 = ((Line)page.InsertLine(this, floorPoint3, floorPoint4, enLineMode.FloorBase)).EntityData as BuildLine;
            floorBaseLW2.InputLengthFormula = "L-W2";
            BuildLine floorBaseWW1 = ((Line)page.InsertLine(this, floorPoint4, floorPoint5, enLineMode.FloorBase)).EntityData as BuildLine;
            floorBaseWW1.InputLengthFormula = "W-W1";
            BuildLine floorBaseW2 = ((Line)page.InsertLine(this, floorPoint5, floorPoint6, enLineMode.FloorBase)).EntityData as BuildLine;
            floorBaseW2.InputLengthFormula = "W2";
            BuildLine floorBaseW = ((Line)page.InsertLine(this, floorPoint6, floorPoint1, enLineMode.FloorBase)).EntityData as BuildLine;
            floorBaseW.InputLengthFormula = "W";
            // Only the last edge, from point 6 back to point 1, is marked as the closing line of
            // the loop.
            floorBaseW.BuildLineType = enBuildLineType.CloseLine;
            // Every edge starts at 90 except the W-W1 edge at 270. That edge begins at (40,40),
            // the inner corner of the notch and the only corner where the outline turns the other
            // way (from -X to +Y instead of a counter-clockwise turn).
            floorBaseL.InputStartAngleFormula = "90";
            floorBaseW1.InputStartAngleFormula = "90";
            floorBaseLW2.InputStartAngleFormula = "90";
            floorBaseWW1.InputStartAngleFormula = "270";
            floorBaseW2.InputStartAngleFormula = "90";
            floorBaseW.InputStartAngleFormula = "90";
            // The same helper is used with other arguments for the pillars (125,0,0,125), the
            // main-side lines (80,0,0,80) and the right arc (30,30,0,60). The floor edges get all
            // zeros, and their face-side pair is the reverse of the one the pillars use.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, floorBaseL, floorBaseW1, floorBaseLW2, floorBaseWW1, floorBaseW2, floorBaseW);
            // Only these four floor edges are cached, because the gauges measure them; the notch
            // edges are reachable only through the page.
            _floorBaseLineL = floorBaseL;
            _floorBaseLineW = floorBaseW;
            _floorBaseLineW1 = floorBaseW1;
            _floorBaseLineW2 = floorBaseW2;

            //主侧顶点
            devDept.Eyeshot.Entities.Point topPoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 0, 40), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(50, 0, 40), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(50, 40, 50), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(40, 40, 50), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(40, 50, 50), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point topPoint6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 50, 50), enPointMode.MainSidePoint);

            //立柱线
            BuildLine pillarLine1 = ((Line)page.InsertLine(this, floorPoint1, topPoint1, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";
            BuildLine pillarLine2 = ((Line)page.InsertLine(this, floorPoint2, topPoint2, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            BuildLine pillarLine3 = ((Line)page.InsertLine(this, floorPoint3, topPoint3, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H";
            BuildLine pillarLine4 = ((Line)page.InsertLine(this, floorPoint4, topPoint4, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H";
            BuildLine pillarLine5 = ((Line)page.InsertLine(this, floorPoint5, topPoint5, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine5.InputLengthFormula = "H";
            BuildLine pillarLine6 = ((Line)page.InsertLine(this, floorPoint6, topPoint6, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine6.InputLengthFormula = "H";
            // All six pillars get one shared set of side and numeric properties.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, pillarLine1, pillarLine2, pillarLine3, pillarLine4, pillarLine5, pillarLine6);
            // Pillar 3 stands for H and pillar 1 for H1 in the gauges; the other pillars are not
            // cached.
            _pillarBaseLineH = pillarLine3;
            _pillarBaseLineH1 = pillarLine1;

            //拱的端点
            devDept.Eyeshot.Entities.Point arcPointLeft = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 10, 50), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point arcPointRight = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(50, 10, 40), enPointMode.MainSidePoint);
            // Reads the BuildPoint that InsertPoint attached to the entity so its position
            // formulas can be set; no separate BuildPoint is constructed for the arc points.
            BuildPoint leftArcPoint = arcPointLeft.EntityData as BuildPoint;
            leftArcPoint.PointXLocationFormula = "0";
            leftArcPoint.PointYLocationFormula = "W3";
            leftArcPoint.PointZLocationFormula = "H-H1";
            BuildPoint rightArcPoint = arcPointRight.EntityData as BuildPoint;
            rightArcPoint.PointXLocationFormula = "L";
            rightArcPoint.PointYLocationFormula = "W3";
            rightArcPoint.PointZLocationFormula = "H-H1";

            //主侧线
            BuildLine mainSideLine1 = ((Line)page.InsertLine(this, topPoint1, topPoint2, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine2 = ((Line)page.InsertLine(this, arcPointRight, topPoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine3 = ((Line)page.InsertLine(this, topPoint3, topPoint4, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine4 = ((Line)page.InsertLine(this, topPoint4, topPoint5, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine5 = ((Line)page.InsertLine(this, topPoint5, topPoint6, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine6 = ((Line)page.InsertLine(this, topPoint6, arcPointLeft, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainSideLine7 = ((Line)page.InsertLine(this, arcPointLeft, arcPointRight, enLineMode.MainSideLine)).EntityData as BuildLine;
            // The left arc runs from back (arcPointLeft) to front (topPoint1), while the right arc
            // runs front to back. Tracing the side faces starts from each arc's StartBasePoint, so
            // this direction fixes the point order in GetBuildSurfaceDefaultFrame.
            BuildLine leftArcLine = ((Line)page.InsertLine(this, arcPointLeft, topPoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            // Marks the line to be bent; ApplyBuildLineArc builds the actual BaseArc from its
            // chord and A.
            leftArcLine.IsArc = true;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, mainSideLine1, mainSideLine2, mainSideLine3, mainSideLine4, mainSideLine5, mainSideLine6, mainSideLine7, leftArcLine);
            _leftArcMainSideLine = leftArcLine;

            // The right arc is created after the shared property call so it can get its own
            // numeric settings (30,30,0,60).
            BuildLine rightArcLine = ((Line)page.InsertLine(this, topPoint2, arcPointRight, enLineMode.MainSideLine)).EntityData as BuildLine;
            rightArcLine.IsArc = true;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30, 30, 0, 60, rightArcLine);
            _rightArcMainSideLine = rightArcLine;

            //侧面
            page.InsertSurface(this, enSurfaceMode.SideFace, out BuildSurface frontFace, (Line)floorBaseL.BaseLine, (Line)pillarLine2.BaseLine, (Line)mainSideLine1.BaseLine, (Line)pillarLine1.BaseLine);
            // The right wall face includes the right arc line; GetBuildSurfaceDefaultFrame expects
            // exactly five points and lines when it traces this face.
            page.InsertSurface(this, enSurfaceMode.SideFace, out BuildSurface rightFace, (Line)pillarLine2.BaseLine, (Line)rightArcLine.BaseLine, (Line)mainSideLine2.BaseLine, (Line)pillarLine3.BaseLine, (Line)floorBaseW1.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, out BuildSurface sideFace3, (Line)floorBaseLW2.BaseLine, (Line)pillarLine3.BaseLine, (Line)mainSideLine3.BaseLine, (Line)pillarLine4.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, out BuildSurface sideFace4, (Line)pillarLine4.BaseLine, (Line)mainSideLine4.BaseLine, (Line)pillarLine5.BaseLine, (Line)floorBaseWW1.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, out BuildSurface sideFace5, (Line)pillarLine5.BaseLine, (Line)mainSideLine5.BaseLine, (Line)pillarLine6.BaseLine, (Line)floorBaseW2.BaseLine);
            // The left wall face includes the left arc line and mainSideLine6, so it also has five
            // edges.
            page.InsertSurface(this, enSurfaceMode.SideFace, out BuildSurface leftFace, (Line)floorBaseW.BaseLine, (Line)pillarLine1.BaseLine, (Line)leftArcLine.BaseLine, (Line)mainSideLine6.BaseLine, (Line)pillarLine6.BaseLine);
            _leftSideFace = leftFace;
            _rightSideFace = rightFace;

            //顶面
            page.InsertSurface(this, enSurfaceMode.TopFace, out BuildSurface topFace, (Line)mainSideLine6.BaseLine, (Line)mainSideLine7.BaseLine, (Line)mainSideLine3.BaseLine, (Line)mainSideLine4.BaseLine, (Line)mainSideLine5.BaseLine, (Line)mainSideLine2.BaseLine);
            _topFace = topFace;

            //圆弧处理
            page.InsertSurface(this, enSurfaceMode.TopFace, out BuildSurface topArcFace, (Line)mainSideLine1.BaseLine, (Line)rightArcLine.BaseLine, (Line)mainSideLine7.BaseLine, (Line)leftArcLine.BaseLine);
            topArcFace.IsArc = true;
            topArcFace.IsChangeCutDirect = true;
            _topArcFace = topArcFace;
        }

        /// <summary>
        /// Returns the parameter values keyed by the same names used in the length and position
        /// formulas. Each value is float.ToString() in the current culture, so the decimal
        /// separator follows the machine settings.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dirReturn = new Dictionary<string, string>();
            dirReturn = new Dictionary<string, string>();
            dirReturn.Add("L", L.ToString());
            dirReturn.Add("W", W.ToString());
            dirReturn.Add("W1", W1.ToString());
            dirReturn.Add("W2", W2.ToString());
            dirReturn.Add("W3", W3.ToString());
            dirReturn.Add("H", H.ToString());
            dirReturn.Add("A", A.ToString());
            // Compares only the integer parts. With H=50.7 and H1=50.2 both truncate to 50, so H1
            // is left out; H=40 with H1=50 also leaves it out.
            if ((int)H > (int)H1)
            {
                dirReturn.Add("H1", H1.ToString());
                return dirReturn;
            }
            // Reached only when H does not exceed H1 by integer part. The message says the two
            // heights must not be the same.
            if (_checkHeight)
            {
                throw new Exception("H与H1两条高不能相同");
            }

            // Returns the seven other values without an H1 entry.
            return dirReturn;
        }

        /// <summary>
        /// 在图形区显示选中的房体尺寸
        /// </summary>
        /// <param name="strGaugeCode"></param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // Lets the base class act first, then removes the house-gauge label layer and clears
            // all labels, so only the dimension drawn for the current code remains.
            base.SelectedHouseGauge(strGaugeCode);
            // Default view direction, straight down. The W3, H1 and A branches do not change it,
            // and neither does a code that matches no branch.
            Vector3D vector = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)FindPage();
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();
            #region 这是图形区显示的设计尺寸
            // Case-sensitive string match; a code with no branch draws nothing and still sets the
            // view.
            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref _floorBaseLineL);
                Point3D startPoint = _floorBaseLineL.StartBasePoint.BasePoint3D;
                Point3D endPoint = _floorBaseLineL.EndBasePoint.BasePoint3D;
                Point3D pointDim1 = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                // LinearDim takes the plane, the two measured points, the dimension-line position
                // and a text height of 300.
                var pointDim2 = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(pointDim1.X, pointDim1.Y - 500, pointDim1.Z), 300)
                {
                    LineWeight = 5,
                };
                page.ViewLayout.Labels.Add(new LeaderAndText(pointDim1, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(pointDim2, 15, Color.Red);
                // Looks from -Y and above, toward the front wall that holds L.
                vector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                // XY rotated 90° about Z makes the dimension measure along Y. The dimension line
                // is placed 500 units toward -X, outside the left wall.
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref _floorBaseLineW);
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D startPoint = _floorBaseLineW.StartBasePoint.BasePoint3D;
                Point3D endPoint = _floorBaseLineW.EndBasePoint.BasePoint3D;
                var pointDim1 = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                var pointDim2 = new LinearDim(plane, startPoint, endPoint, new Point3D(pointDim1.X - 500, pointDim1.Y, pointDim1.Z), 300)
                {
                    LineWeight = 5,
                };
                page.ViewLayout.Labels.Add(new LeaderAndText(pointDim1, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(pointDim2, 15, Color.Red);
                // Looks from +X and above.
                vector = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // Same rotated plane as W, but offset 500 toward +X because this edge lies on the
                // right wall.
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref _floorBaseLineW1);
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D startPoint = _floorBaseLineW1.StartBasePoint.BasePoint3D;
                Point3D endPoint = _floorBaseLineW1.EndBasePoint.BasePoint3D;
                var pointDim1 = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                var pointDim2 = new LinearDim(plane, startPoint, endPoint, new Point3D(pointDim1.X + 500, pointDim1.Y, pointDim1.Z), 300)
                {
                    LineWeight = 5,
                };
                page.ViewLayout.Labels.Add(new LeaderAndText(pointDim1, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(pointDim2, 15, Color.Red);
                vector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                // The back edge is dimensioned in plain XY, offset 200 toward +Y behind the house.
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref _floorBaseLineW2);
                Point3D startPoint = _floorBaseLineW2.StartBasePoint.BasePoint3D;
                Point3D endPoint = _floorBaseLineW2.EndBasePoint.BasePoint3D;
                var pointDim1 = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                var pointDim2 = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(pointDim1.X, pointDim1.Y + 200, pointDim1.Z), 300)
                {
                    LineWeight = 5,
                };
                page.ViewLayout.Labels.Add(new LeaderAndText(pointDim1, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(pointDim2, 15, Color.Red);
                vector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // Plane.ZX makes the dimension vertical; the offset is 500 toward -X from pillar
                // 3's midpoint.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref _pillarBaseLineH);
                Point3D startPoint = _pillarBaseLineH.StartBasePoint.BasePoint3D;
                Point3D endPoint = _pillarBaseLineH.EndBasePoint.BasePoint3D;
                var pointDim1 = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                var pointDim2 = new LinearDim(Plane.ZX, startPoint, endPoint, new Point3D(pointDim1.X - 500, pointDim1.Y, pointDim1.Z), 300)
                {
                    LineWeight = 5,
                };
                page.ViewLayout.Labels.Add(new LeaderAndText(pointDim1, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(pointDim2, 15, Color.Red);
                vector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W3"))
            {
                // Unlike L, W, W1, W2 and H, this branch draws nothing directly. It adds a
                // BuildGauge to Gauges, whose label carries the value.
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D startPoint = _leftArcMainSideLine.StartBasePoint.BasePoint3D;
                Point3D endPoint = _leftArcMainSideLine.EndBasePoint.BasePoint3D;
                // The label sits 300 toward -X from the arc's mid X and Y, at the start point's
                // height.
                var pointDim1 = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, startPoint.Z);
                // The end point is moved to the start point's height, so the rotated plane
                // measures only the Y run of the arc line. With arc ends at Y=12.5 and Y=0 the
                // label reads "W3:12.5".
                var pointDim2 = new LinearDim(plane, startPoint, new Point3D(endPoint.X, endPoint.Y, pointDim1.Z), new Point3D(pointDim1.X, pointDim1.Y, pointDim1.Z), 300)
                {
                    LineWeight = 5,
                };
                // A one-space text override hides the dimension's own text, leaving the
                // "name:value" label as the only readout.
                pointDim2.TextOverride = " ";
                var stritem = strGaugeCode + ":" + pointDim2.Distance.ToString("0.##");
                BuildGauge gauge = new BuildGauge();
                gauge.Name = strGaugeCode;
                gauge.GaugeLabel = new LeaderAndText(pointDim1, stritem, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
                gauge.BaseEntity = pointDim2;
                gauge.ViewType = (viewType)23;
                Gauges.Add(gauge);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                // Dimensions front pillar 1 vertically in the ZX plane, with the label 300 toward
                // -X.
                Point3D startPoint = _pillarBaseLineH1.StartBasePoint.BasePoint3D;
                Point3D endPoint = _pillarBaseLineH1.EndBasePoint.BasePoint3D;
                var pointDim1 = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                var pointDim2 = new LinearDim(Plane.ZX, startPoint, endPoint, new Point3D(pointDim1.X, pointDim1.Y, pointDim1.Z), 300)
                {
                    LineWeight = 5,
                };
                pointDim2.TextOverride = " ";
                var stritem = strGaugeCode + ":" + pointDim2.Distance.ToString("0.##");
                BuildGauge gauge = new BuildGauge();
                gauge.Name = strGaugeCode;
                gauge.GaugeLabel = new LeaderAndText(pointDim1, stritem, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
                gauge.BaseEntity = pointDim2;
                gauge.ViewType = (viewType)35;
                Gauges.Add(gauge);
            }
            else if (strGaugeCode.Equals("A"))
            {
                // Anchors the label on the arc midpoint when BaseArc exists, otherwise on the
                // chord midpoint. With neither, no gauge is added.
                Point3D midPoint = null;
                if (_leftArcMainSideLine != null)
                {
                    if (_leftArcMainSideLine.BaseArc != null)
                    {
                        midPoint = _leftArcMainSideLine.BaseArc.MidPoint;
                    }
                    else if (_leftArcMainSideLine.BaseLine != null)
                    {
                        midPoint = ((Line)_leftArcMainSideLine.BaseLine).MidPoint;
                    }
                }
                if (midPoint != null)
                {
                    // Shows the stored A with up to two decimals, not a measured distance, so the
                    // gauge has no base entity.
                    var stritem = strGaugeCode + ":" + A.ToString("0.##");
                    BuildGauge gauge = new BuildGauge();
                    gauge.Name = strGaugeCode;
                    gauge.GaugeLabel = new LeaderAndText(midPoint, stritem, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
                    gauge.BaseEntity = null;
                    gauge.ViewType = (viewType)11;
                    Gauges.Add(gauge);
                }
            }
            #endregion

            // Turns the view to the chosen direction; for W3, H1, A and unknown codes this is
            // still the top view.
            page.ViewLayout.SetView(vector, true, 10, false);
        }


        /// <summary>
        /// 后台创建标尺，自动对内尺寸进行标注，
        /// </summary>
        public override void CreateGauge()
        {
            string stritem;
            Point3D point1;
            LinearDim linearDim;
            string mystr;
            BuildGauge gauge;
            Point3D startPoint;
            Point3D endPoint;
            Plane plane;

            // Clears Gauges first, so repeated calls rebuild the list instead of adding to it. The
            // list ends as L, W, W1, W2, H, A (only when an anchor is found), W3, H1.
            Gauges.Clear();

            //L
            stritem = "L";
            // Each linear gauge follows one pattern: refresh the cached line, take its end points,
            // place the label 300 units outward from the midpoint, draw a LinearDim there with
            // hidden text, and label it "name:distance" with up to two decimals.
            BuildHelper.GetFormulaBuildLine(this, 1, stritem, ref _floorBaseLineL);
            startPoint = _floorBaseLineL.StartBasePoint.BasePoint3D;
            endPoint = _floorBaseLineL.EndBasePoint.BasePoint3D;
            // For L the label and dimension line go 300 toward -Y, in front of the front wall.
            point1 = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2 - 300, (startPoint.Z + endPoint.Z) / 2);
            linearDim = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(point1.X, point1.Y, point1.Z), 300)
            {
                LineWeight = 5,
            };
            linearDim.TextOverride = " ";
            mystr = stritem + ":" + linearDim.Distance.ToString("0.##");
            gauge = new BuildGauge();
            gauge.Name = stritem;
            gauge.GaugeLabel = new LeaderAndText(point1, mystr, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = linearDim;
            gauge.ViewType = (viewType)11;
            Gauges.Add(gauge);

            //W
            stritem = "W";
            // Rotating XY by 90° about Z measures along Y; the label goes 300 toward +X.
            BuildHelper.GetFormulaBuildLine(this, 2, stritem, ref _floorBaseLineW);
            plane = Plane.XY;
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            startPoint = _floorBaseLineW.StartBasePoint.BasePoint3D;
            endPoint = _floorBaseLineW.EndBasePoint.BasePoint3D;
            point1 = new Point3D((startPoint.X + endPoint.X) / 2 + 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            linearDim = new LinearDim(plane, startPoint, endPoint, new Point3D(point1.X, point1.Y, point1.Z), 300)
            {
                LineWeight = 5,
            };
            linearDim.TextOverride = " ";
            mystr = stritem + ":" + linearDim.Distance.ToString("0.##");
            gauge = new BuildGauge();
            gauge.Name = stritem;
            gauge.GaugeLabel = new LeaderAndText(point1, mystr, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = linearDim;
            gauge.ViewType = (viewType)15;
            Gauges.Add(gauge);

            //W1
            stritem = "W1";
            BuildHelper.GetFormulaBuildLine(this, 6, stritem, ref _floorBaseLineW1);
            plane = Plane.XY;
            // Rotated by -90° instead of +90°, with the label 300 toward -X of the right wall's
            // midpoint.
            plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            startPoint = _floorBaseLineW1.StartBasePoint.BasePoint3D;
            endPoint = _floorBaseLineW1.EndBasePoint.BasePoint3D;
            point1 = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            linearDim = new LinearDim(plane, startPoint, endPoint, new Point3D(point1.X, point1.Y, point1.Z), 300)
            {
                LineWeight = 5,
            };
            linearDim.TextOverride = " ";
            mystr = stritem + ":" + linearDim.Distance.ToString("0.##");
            gauge = new BuildGauge();
            gauge.Name = stritem;
            gauge.GaugeLabel = new LeaderAndText(point1, mystr, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = linearDim;
            gauge.ViewType = (viewType)23;
            Gauges.Add(gauge);

            //W2
            stritem = "W2";
            BuildHelper.GetFormulaBuildLine(this, 3, stritem, ref _floorBaseLineW2);
            startPoint = _floorBaseLineW2.StartBasePoint.BasePoint3D;
            endPoint = _floorBaseLineW2.EndBasePoint.BasePoint3D;
            // The back edge label goes 300 toward +Y.
            point1 = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2 + 300, (startPoint.Z + endPoint.Z) / 2);
            linearDim = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(point1.X, point1.Y, point1.Z), 300)
            {
                LineWeight = 5,
            };
            linearDim.TextOverride = " ";
            mystr = stritem + ":" + linearDim.Distance.ToString("0.##");
            gauge = new BuildGauge();
            gauge.Name = stritem;
            gauge.GaugeLabel = new LeaderAndText(point1, mystr, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = linearDim;
            gauge.ViewType = (viewType)19;
            Gauges.Add(gauge);

            //H
            stritem = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, stritem, ref _pillarBaseLineH);
            startPoint = _pillarBaseLineH.StartBasePoint.BasePoint3D;
            endPoint = _pillarBaseLineH.EndBasePoint.BasePoint3D;
            point1 = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            // Vertical dimension in ZX with the label 300 toward -X of pillar 3.
            linearDim = new LinearDim(Plane.ZX, startPoint, endPoint, new Point3D(point1.X, point1.Y, point1.Z), 300)
            {
                LineWeight = 5,
            };
            linearDim.TextOverride = " ";
            mystr = stritem + ":" + linearDim.Distance.ToString("0.##");
            gauge = new BuildGauge();
            gauge.Name = stritem;
            gauge.GaugeLabel = new LeaderAndText(point1, mystr, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = linearDim;
            gauge.ViewType = (viewType)11;
            Gauges.Add(gauge);

            //拱高
            stritem = "A";
            // Cleared so a missing arc anchor leaves point1 null and skips the A gauge rather than
            // reusing the H label position.
            point1 = null;
            if (_leftArcMainSideLine != null)
            {
                if (_leftArcMainSideLine.BaseArc != null)
                {
                    point1 = _leftArcMainSideLine.BaseArc.MidPoint;
                }
                else if (_leftArcMainSideLine.BaseLine != null)
                {
                    point1 = ((Line)_leftArcMainSideLine.BaseLine).MidPoint;
                }
            }
            if (point1 != null)
            {
                mystr = stritem + ":" + A.ToString("0.##");
                gauge = new BuildGauge();
                gauge.Name = stritem;
                gauge.GaugeLabel = new LeaderAndText(point1, mystr, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
                gauge.BaseEntity = null;
                gauge.ViewType = (viewType)11;
                Gauges.Add(gauge);
            }

            //W3
            stritem = "W3";
            plane = Plane.XY;
            plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // Unlike the A block, this reads _leftArcMainSideLine without a null check, so the
            // left arc line has to be set by now. The end point is lifted to the start height so
            // only the Y run is measured.
            startPoint = _leftArcMainSideLine.StartBasePoint.BasePoint3D;
            endPoint = _leftArcMainSideLine.EndBasePoint.BasePoint3D;
            point1 = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, startPoint.Z);
            linearDim = new LinearDim(plane, startPoint, new Point3D(endPoint.X, endPoint.Y, point1.Z), new Point3D(point1.X, point1.Y, point1.Z), 300)
            {
                LineWeight = 5,
            };
            linearDim.TextOverride = " ";
            mystr = stritem + ":" + linearDim.Distance.ToString("0.##");
            gauge = new BuildGauge();
            gauge.Name = stritem;
            gauge.GaugeLabel = new LeaderAndText(point1, mystr, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = linearDim;
            gauge.ViewType = (viewType)23;
            Gauges.Add(gauge);

            //H1
            stritem = "H1";
            // Same vertical pattern as H, applied to front pillar 1.
            startPoint = _pillarBaseLineH1.StartBasePoint.BasePoint3D;
            endPoint = _pillarBaseLineH1.EndBasePoint.BasePoint3D;
            point1 = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            linearDim = new LinearDim(Plane.ZX, startPoint, endPoint, new Point3D(point1.X, point1.Y, point1.Z), 300)
            {
                LineWeight = 5,
            };
            linearDim.TextOverride = " ";
            mystr = stritem + ":" + linearDim.Distance.ToString("0.##");
            gauge = new BuildGauge();
            gauge.Name = stritem;
            gauge.GaugeLabel = new LeaderAndText(point1, mystr, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = linearDim;
            gauge.ViewType = (viewType)11;
            Gauges.Add(gauge);
        }

        /// <summary>
        /// 根据面的名称获取视图方向
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // Starts from the base vector and overrides it only when the face name contains one of
            // the six tags. Checks run in order, so a name containing two tags takes the first.
            Vector3D vector = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                // Tags 02 and 04 share (1,0,1), and 03 and 05 share (0,1,1).
                vector = new Vector3D(1, 0, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vector = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                vector = new Vector3D(1, 0, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                vector = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                vector = new Vector3D(-1, 0, 1);
            }
            return vector;
        }

        /// <summary>
        /// 按拱高生成拱形线
        /// </summary>
        /// <param name="buildLine"></param>
        public override void ApplyBuildLineArc(BuildLine buildLine)
        {
            // Works on the straight BaseLine, so the arc is always built from the chord between
            // its two end points.
            Line baseLine = (Line)buildLine.BaseLine;
            Point3D startPoint = baseLine.StartPoint;
            Point3D endPoint = baseLine.EndPoint;
            double length = baseLine.Length();
            if (A <= 0f)
            {
                // The default rise is chord × (√2−1)/2, the sagitta of a 90° arc, so a chord of
                // 100 gives A = 20.71. The result is written to A, so a later call with a
                // different chord reuses it instead of recomputing.
                A = BuildHelper.Round2(length * (Math.Sqrt(2d) - 1d) / 2d);
            }
            double archHeight = A;
            // Of the candidate points returned for this rise, only those at or above at least one
            // end point's height are kept, and the highest of them is the arc's top.
            List<Point3D> archPoints = BuildHelper.GetArchHeightPoint(startPoint, endPoint, archHeight);
            Point3D topPoint = null;
            foreach (Point3D point in archPoints)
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
                // Three-point arc from start through the top point to end.
                buildLine.BaseArc = new Arc(startPoint, topPoint, endPoint, false);
            }
            // If no candidate qualified, an arc set by an earlier call is kept. Only when BaseArc
            // is still null does the base class handle the line.
            if (buildLine.BaseArc == null)
            {
                base.ApplyBuildLineArc(buildLine);
            }
        }

        /// <summary>
        /// 获取门洞背景
        /// </summary>
        /// <param name="buildSurface"></param>
        /// <param name="iItemType"></param>
        /// <param name="dicGauge"></param>
        /// <param name="lstDoorSide"></param>
        public override void GetBuildSurfaceDefaultFrame(BuildSurface buildSurface, out int iItemType, out Dictionary<string, float> dicGauge, out List<DoorSide> lstDoorSide)
        {
            // Every out parameter is assigned before any early return, as C# requires. A face that
            // fails a check returns an empty gauge dictionary and a null side list.
            if (buildSurface == _leftSideFace)
            {
                BuildLine arcLine = _leftArcMainSideLine;
                iItemType = 245;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;
                // Traces the face from the arc line and its start point. The rest of this branch
                // needs exactly five corners and five edges, with pillars at edge positions 1 and
                // 3.
                if (BuildHelper.GetSurfacePoints(buildSurface, arcLine, (BuildPoint)arcLine.StartBasePoint, out List<BuildPoint> points, out List<BuildLine> TmpsBase) == false)
                    return;
                if (points.Count != 5 || TmpsBase.Count != 5)
                    return;
                if (!(TmpsBase[1] is BuildLinePillar) || !(TmpsBase[3] is BuildLinePillar))
                    return;

                Point3D pp0 = new Point3D(0, 0, 0);
                Point3D pp1 = new Point3D(0, 1, 0);
                Point3D pp2 = new Point3D(1, 0, 0);
                // Maps corner 3 to the origin, corner 4 toward +Y and corner 2 toward +X, laying
                // the face flat in XY for 2D processing.
                Align3D align3d = new Align3D(points[3].BasePoint3D, pp0, points[4].BasePoint3D, pp1, points[2].BasePoint3D, pp2);

                //贴图按尺寸大小
                Point3D p4 = points[4].BasePoint3D.Clone() as Point3D;
                Point3D p0 = points[0].BasePoint3D.Clone() as Point3D;
                Point3D p1 = points[1].BasePoint3D.Clone() as Point3D;
                Point3D p2 = points[2].BasePoint3D.Clone() as Point3D;
                Point3D p3 = points[3].BasePoint3D.Clone() as Point3D;
                p4.TransformBy(align3d);
                p0.TransformBy(align3d);
                p1.TransformBy(align3d);
                p2.TransformBy(align3d);
                p3.TransformBy(align3d);

                // The arc center is moved with the same alignment, and the radius is copied
                // unchanged.
                Point3D pointCenter = arcLine.BaseArc.Center.Clone() as Point3D;
                pointCenter.TransformBy(align3d);
                float radius = (float)arcLine.BaseArc.Radius;
                // One shared height is passed to every ToScreenPointY call, so the corners and the
                // arc center are converted the same way.
                double height = p4.Y - p3.Y;

                //构建标尺对应字符串
                List<PointF> lstPointF = new List<PointF>();
                lstPointF.Add(ModelHelper.ToScreenPointY(p0, height));
                lstPointF.Add(ModelHelper.ToScreenPointY(p1, height));
                lstPointF.Add(ModelHelper.ToScreenPointY(p2, height));
                lstPointF.Add(ModelHelper.ToScreenPointY(p3, height));
                lstPointF.Add(ModelHelper.ToScreenPointY(p4, height));

                // One DoorSide per edge in traced order: the arc, a pillar's left face width, edge
                // 2's top height, the other pillar's right face width and edge 4's bottom height.
                // GetDoorSidePoints then computes their points from the five corners.
                lstDoorSide = new List<DoorSide>();
                DoorSide DoorSideCenter = new DoorSide((float)arcLine.ActuallyBottomHeight);
                PointF pointfCenter = ModelHelper.ToScreenPointY(pointCenter, height);
                DoorSideCenter.SetArc(pointfCenter, radius);
                lstDoorSide.Add(DoorSideCenter);
                DoorSide doorRight = new DoorSide((TmpsBase[1] as BuildLinePillar).LeftFaceWidth);
                lstDoorSide.Add(doorRight);
                lstDoorSide.Add(new DoorSide((float)TmpsBase[2].ActuallyTopHeight));
                DoorSide doorLeft = new DoorSide((TmpsBase[3] as BuildLinePillar).RightFaceWidth);
                lstDoorSide.Add(doorLeft);
                lstDoorSide.Add(new DoorSide((float)TmpsBase[4].ActuallyBottomHeight));
                DoorHelper.GetDoorSidePoints(lstPointF, lstDoorSide);

                // Puts the arc's inner ends back onto the inner arc rectangle, the start matched
                // by Y and the end by X. The neighbouring straight sides then take these points so
                // the inner outline stays joined.
                DoorSideCenter.StartPointInner = DoorHelper.GetArcPointByY(DoorSideCenter.StartPointInner.Y, DoorSideCenter.ArcRectangleInner, true);
                DoorSideCenter.EndPointInner = DoorHelper.GetArcPointByX(DoorSideCenter.EndPointInner.X, DoorSideCenter.ArcRectangleInner, false);
                lstDoorSide[4].EndPointInner = DoorSideCenter.StartPointInner;
                doorRight.StartPointInner = DoorSideCenter.EndPointInner;
                // The chord between the inner ends and the inner radius give the sweep angle. The
                // start angle is measured against a horizontal reference pointing to -X from the
                // center, minus 180.
                float arcLength = DoorHelper.GetTwoPointsLength(DoorSideCenter.StartPointInner, DoorSideCenter.EndPointInner);
                DoorSideCenter.ArcAngleInner = DoorHelper.CalAngle(arcLength, DoorSideCenter.RadiusInner);
                DoorSideCenter.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(pointfCenter, DoorSideCenter.StartPointInner, new PointF(pointfCenter.X - 100f, pointfCenter.Y)) - 180f;

                // W is the span between the two pillar sides. W1 and H1 are the arc's inner
                // horizontal and vertical extents rounded to two places, and R is the inner
                // radius.
                dicGauge.Add("W", doorRight.StartPointInner.X - doorLeft.StartPointInner.X);
                dicGauge.Add("H", doorLeft.StartPointInner.Y - DoorSideCenter.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(DoorSideCenter.EndPointInner.X - DoorSideCenter.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(DoorSideCenter.EndPointInner.Y - DoorSideCenter.StartPointInner.Y));
                dicGauge.Add("R", DoorSideCenter.RadiusInner);
                return;
            }
            else if (buildSurface == _rightSideFace)
            {
                // Mirrors the left branch with this face's point order: pillars at edge positions
                // 2 and 4, and corner 4 mapped to the origin, corner 0 toward +Y and corner 3
                // toward +X.
                BuildLine arcLine = _rightArcMainSideLine;
                iItemType = 244;
                dicGauge = new Dictionary<string, float>();
                lstDoorSide = null;
                if (!BuildHelper.GetSurfacePoints(buildSurface, arcLine, (BuildPoint)arcLine.StartBasePoint, out List<BuildPoint> points, out List<BuildLine> TmpsBase))
                    return;
                if (points.Count != 5 || TmpsBase.Count != 5)
                    return;
                if (!(TmpsBase[2] is BuildLinePillar) || !(TmpsBase[4] is BuildLinePillar))
                    return;

                Point3D pp0 = new Point3D(0, 0, 0);
                Point3D pp1 = new Point3D(0, 1, 0);
                Point3D pp2 = new Point3D(1, 0, 0);
                Align3D align3d = new Align3D(points[4].BasePoint3D, pp0, points[0].BasePoint3D, pp1, points[3].BasePoint3D, pp2);

                Point3D p0 = points[0].BasePoint3D.Clone() as Point3D;
                Point3D p1 = points[1].BasePoint3D.Clone() as Point3D;
                Point3D p2 = points[2].BasePoint3D.Clone() as Point3D;
                Point3D p3 = points[3].BasePoint3D.Clone() as Point3D;
                Point3D p4 = points[4].BasePoint3D.Clone() as Point3D;
                p0.TransformBy(align3d);
                p1.TransformBy(align3d);
                p2.TransformBy(align3d);
                p3.TransformBy(align3d);
                p4.TransformBy(align3d);

                Point3D pointCenter = arcLine.BaseArc.Center.Clone() as Point3D;
                pointCenter.TransformBy(align3d);
                float radius = (float)arcLine.BaseArc.Radius;
                // Uses corners 2 and 3 for the shared conversion height, in place of corners 4 and
                // 3 on the left face.
                double height = p2.Y - p3.Y;

                List<PointF> lstPointF = new List<PointF>();
                lstPointF.Add(ModelHelper.ToScreenPointY(p0, height));
                lstPointF.Add(ModelHelper.ToScreenPointY(p1, height));
                lstPointF.Add(ModelHelper.ToScreenPointY(p2, height));
                lstPointF.Add(ModelHelper.ToScreenPointY(p3, height));
                lstPointF.Add(ModelHelper.ToScreenPointY(p4, height));

                lstDoorSide = new List<DoorSide>();
                DoorSide DoorSideCenter = new DoorSide((float)arcLine.ActuallyBottomHeight);
                PointF pointfCenter = ModelHelper.ToScreenPointY(pointCenter, height);
                DoorSideCenter.SetArc(pointfCenter, radius);
                lstDoorSide.Add(DoorSideCenter);
                lstDoorSide.Add(new DoorSide((float)TmpsBase[1].ActuallyBottomHeight));
                DoorSide doorRight = new DoorSide((TmpsBase[2] as BuildLinePillar).LeftFaceWidth);
                lstDoorSide.Add(doorRight);
                lstDoorSide.Add(new DoorSide((float)TmpsBase[3].ActuallyTopHeight));
                DoorSide doorLeft = new DoorSide((TmpsBase[4] as BuildLinePillar).RightFaceWidth);
                lstDoorSide.Add(doorLeft);
                DoorHelper.GetDoorSidePoints(lstPointF, lstDoorSide);

                // Here the arc's start is matched by X and its end by Y, the reverse of the left
                // face. The left pillar side ends and edge 1 starts on these points.
                DoorSideCenter.StartPointInner = DoorHelper.GetArcPointByX(DoorSideCenter.StartPointInner.X, DoorSideCenter.ArcRectangleInner, false);
                DoorSideCenter.EndPointInner = DoorHelper.GetArcPointByY(DoorSideCenter.EndPointInner.Y, DoorSideCenter.ArcRectangleInner, false);
                doorLeft.EndPointInner = DoorSideCenter.StartPointInner;
                lstDoorSide[1].StartPointInner = DoorSideCenter.EndPointInner;
                float arcLength = DoorHelper.GetTwoPointsLength(DoorSideCenter.StartPointInner, DoorSideCenter.EndPointInner);
                DoorSideCenter.ArcAngleInner = DoorHelper.CalAngle(arcLength, DoorSideCenter.RadiusInner);
                DoorSideCenter.ArcStartAngleInner = (float)DoorHelper.GetTwoLinesAngle(pointfCenter, DoorSideCenter.StartPointInner, new PointF(pointfCenter.X - 100f, pointfCenter.Y)) - 180f;

                // H is measured from the right pillar side here, and H1 is start minus end because
                // this arc's ends run the other way.
                dicGauge.Add("W", doorRight.StartPointInner.X - doorLeft.StartPointInner.X);
                dicGauge.Add("H", doorLeft.StartPointInner.Y - doorRight.StartPointInner.Y);
                dicGauge.Add("W1", DoorHelper.Round2(DoorSideCenter.EndPointInner.X - DoorSideCenter.StartPointInner.X));
                dicGauge.Add("H1", DoorHelper.Round2(DoorSideCenter.StartPointInner.Y - DoorSideCenter.EndPointInner.Y));
                dicGauge.Add("R", DoorSideCenter.RadiusInner);
                return;
            }
            // Surfaces other than the two arched walls get the base class's default frame.
            base.GetBuildSurfaceDefaultFrame(buildSurface, out iItemType, out dicGauge, out lstDoorSide);
        }

        /// <summary>
        /// 序列化保存数据
        /// </summary>
        /// <param name="writer"></param>
        public override void Serialize(ZalveZa.TD.BuildDesigner.Utils.FRWriter writer)
        {
            // Writes the base data first, then the parameters and the cached references by key.
            // The keys must match those read in Deserialize and the case labels in
            // DeserializeReference.
            base.Serialize(writer);

            writer.WriteFloat("L", L);
            writer.WriteFloat("W", W);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("W2", W2);
            writer.WriteFloat("W3", W3);
            writer.WriteFloat("H", H);
            writer.WriteFloat("H1", H1);
            writer.WriteFloat("A", A);

            writer.WriteRef("FloorBaseLine_L", _floorBaseLineL);
            writer.WriteRef("FloorBaseLine_W", _floorBaseLineW);
            writer.WriteRef("PillarBaseLine_H", _pillarBaseLineH);
            writer.WriteRef("PillarBaseLine_H1", _pillarBaseLineH1);
            writer.WriteRef("LeftArcMainSideLine", _leftArcMainSideLine);
            writer.WriteRef("RightArcMainSideLine", _rightArcMainSideLine);
            writer.WriteRef("LeftSideFace", _leftSideFace);
            writer.WriteRef("RightSideFace", _rightSideFace);
            writer.WriteRef("TopArcFace", _topArcFace);
        }

        /// <summary>
        /// 反序列化读取数据
        /// </summary>
        /// <param name="reader"></param>
        public override void Deserialize(ZalveZa.TD.BuildDesigner.Utils.FRReader reader)
        {
            // Reads the floats under the same keys Serialize wrote. For each reference it records
            // only the stored string, and the objects come back through DeserializeReference under
            // the same keys.
            base.Deserialize(reader);

            L = reader.ReadFloat("L");
            W = reader.ReadFloat("W");
            W1 = reader.ReadFloat("W1");
            W2 = reader.ReadFloat("W2");
            W3 = reader.ReadFloat("W3");
            H = reader.ReadFloat("H");
            H1 = reader.ReadFloat("H1");
            A = reader.ReadFloat("A");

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
        /// 反序列化获取引用的线和面
        /// </summary>
        /// <param name="name"></param>
        /// <param name="refObject"></param>
        public override void DeserializeReference(string name, object refObject)
        {
            base.DeserializeReference(name, refObject);
            // A null object leaves the field as it was; an object of the wrong type throws
            // InvalidCastException at the cast.
            if (refObject == null)
                return;
            // Names without a case are ignored here after the base class has seen them.
            switch (name)
            {
                case "FloorBaseLine_L":
                    _floorBaseLineL = (BuildLine)refObject;
                    break;
                case "FloorBaseLine_W":
                    _floorBaseLineW = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H":
                    _pillarBaseLineH = (BuildLine)refObject;
                    break;
                case "PillarBaseLine_H1":
                    _pillarBaseLineH1 = (BuildLine)refObject;
                    break;
                case "LeftArcMainSideLine":
                    _leftArcMainSideLine = (BuildLine)refObject;
                    break;
                case "RightArcMainSideLine":
                    _rightArcMainSideLine = (BuildLine)refObject;
                    break;
                case "LeftSideFace":
                    _leftSideFace = (BuildSurface)refObject;
                    break;
                case "RightSideFace":
                    _rightSideFace = (BuildSurface)refObject;
                    break;
                case "TopArcFace":
                    _topArcFace = (BuildSurface)refObject;
                    break;
            }
        }
        /// <summary>
        /// 选择顶面的水平线和竖线
        /// </summary>
        /// <param name="face"></param>
        /// <param name="lineHor"></param>
        /// <param name="lineVer"></param>
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            // Leaves both references unchanged for any face other than the cached flat roof.
            if (face != _topFace)
                return;
            // Takes the sixth and first entries of the face's line list, so the face needs at
            // least six lines.
            lineVer = face.BuildLines[5];
            lineHor = face.BuildLines[0];
        }
    }
}
