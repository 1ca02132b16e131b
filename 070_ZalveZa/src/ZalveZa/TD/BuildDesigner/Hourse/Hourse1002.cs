/*
 * Builds house template 1002: six floor edges whose lengths come from the parameters L, W, W1 and
 * W2, six pillars of height H rising to a matching top outline, six side faces, and two top faces
 * split along one inner edge. InitHourse creates this geometry once through the page's insert
 * methods and keeps the edges that carry L, W, W1, W2 and H in the borLine_ fields.
 * SelectedHouseGauge and CreateGauge re-fetch those edges by edge number through
 * BuildHelper.GetFormulaBuildLine before reading their endpoints. They then draw either one
 * highlighted dimension or the full gauge list. ReadBuildHouseParmValue, Serialize and Deserialize
 * all use the same five names that the length formulas refer to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;
using devDept.Eyeshot;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// Hourse模板1002
    /// </summary>
    public class Hourse1002 : BuildHourse
    {
        public Hourse1002()
        {
        }

        public Hourse1002(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// These five values are the variables named in the length formulas set in InitHourse. Edge
        /// 4 uses W-W1 and edge 5 uses L-W2, so a W1 above W or a W2 above L gives that edge a
        /// negative length formula.
        /// </summary>
        private float fLpara;//总宽度 L
        private float fWpara;//深度 W
        private float fW1para;//左侧宽度 W1
        private float fW2para;//上侧宽度 W2
        private float fHpara;//总高度

        /// <summary>
        /// These fields hold the edges measured by the gauges. InitHourse sets them first, and both
        /// gauge methods pass them by ref to GetFormulaBuildLine, so the helper can replace them
        /// before their endpoints are read.
        /// </summary>
        private BuildLine borLine_W;//与宽度对应的边线
        private BuildLine borLine_W1;//与左侧宽度 W1 对应的边线
        private BuildLine borLine_W2;//与上侧宽度 W2 对应的边线
        private BuildLine borLine_L;//与长度对应的边线
        private BuildLine borLine_H;//与高度对应的边线

        #region 参数属性
        /// <summary>
        /// The numeric prefixes in the display names mean that an alphabetical sort by display name
        /// lists the five parameters in this order.
        /// </summary>
        [System.ComponentModel.DisplayName("1:总宽度L")]
        [System.ComponentModel.Browsable(true)]
        public float L
        {
            get { return fLpara; }
            set { fLpara = value; }
        }


        [System.ComponentModel.DisplayName("2:深度W")]
        [System.ComponentModel.Browsable(true)]
        public float W
        {
            get { return fWpara; }
            set { fWpara = value; }
        }


        [System.ComponentModel.DisplayName("3:左侧宽度W1")]
        [System.ComponentModel.Browsable(true)]
        public float W1
        {
            get { return fW1para; }
            set { fW1para = value; }
        }


        [System.ComponentModel.DisplayName("4:上侧宽度W2")]
        [System.ComponentModel.Browsable(true)]
        public float W2
        {
            get { return fW2para; }
            set { fW2para = value; }
        }


        [System.ComponentModel.DisplayName("5:总高度H")]
        [System.ComponentModel.Browsable(true)]
        public float H
        {
            get { return fHpara; }
            set { fHpara = value; }
        }


        #endregion

        #region 重载Hourse内容
        /// <summary>
        /// 获取HourseID
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                // A constant id for this template, the same number as in the class name.
                return 1002;
            }
        }


        /// <summary>
        /// 初始化Hourse模板
        /// </summary>
        public override void InitHourse()
        {
            // The cast throws InvalidCastException if the page found is of another type. A null
            // result passes the cast and then fails at the first InsertPoint.
            BuildPage bp = (BuildPage)this.FindPage();
            // These are the six floor corners in outline order. pt4 sits at X 220, which is 300
            // minus 80, on the same Y as pt3. pt5 and pt6 start at the same coordinates as pt3 and
            // pt4 but are inserted as separate points, so each of the six outline corners has a
            // point of its own.
            Point3D pt1 = new Point3D(0, 0, 0);
            Point3D pt2 = new Point3D(300, 0, 0);
            Point3D pt3 = new Point3D(300, 200, 0);
            Point3D pt4 = new Point3D(220, 200, 0);
            Point3D pt5 = new Point3D(300, 200, 0);
            Point3D pt6 = new Point3D(220, 200, 0);
            devDept.Eyeshot.Entities.Point st1 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point st2 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point st3 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point st4 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt4, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point st5 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt5, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point st6 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt6, enPointMode.FloorPoint);
            // Each wrapper is built only for its effect on the inserted point and is not kept
            // here. Later code reads edge endpoints back by casting them to BuildPoint.
            new BuildPoint(st1);
            new BuildPoint(st2);
            new BuildPoint(st3);
            new BuildPoint(st4);
            new BuildPoint(st5);
            new BuildPoint(st6);

            // InsertLine returns the drawn line, and its EntityData carries the BuildLine. If that
            // data is not a BuildLine, the as cast yields null and the next line throws
            // NullReferenceException.
            BuildLine Line1 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st1, st2, enLineMode.FloorBase)).EntityData as BuildLine;
            // The six length formulas pair up so the outline can close. Along one axis L equals W2
            // plus (L-W2), and along the other W equals (W-W1) plus W1. For example, with L=300,
            // W=200, W1=120 and W2=80, the edges are 300, 200, 80, 80, 220 and 120.
            Line1.InputLengthFormula = "L";
            BuildLine Line2 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st2, st3, enLineMode.FloorBase)).EntityData as BuildLine;
            Line2.InputLengthFormula = "W";
            BuildLine Line3 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st3, st4, enLineMode.FloorBase)).EntityData as BuildLine;
            Line3.InputLengthFormula = "W2";
            BuildLine Line4 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st4, st5, enLineMode.FloorBase)).EntityData as BuildLine;
            Line4.InputLengthFormula = "W-W1";
            BuildLine Line5 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st5, st6, enLineMode.FloorBase)).EntityData as BuildLine;
            Line5.InputLengthFormula = "L-W2";
            BuildLine Line6 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st6, st1, enLineMode.FloorBase)).EntityData as BuildLine;
            Line6.InputLengthFormula = "W1";
            // Only the sixth edge, which runs from st6 back to st1, is marked as the closing line
            // of the floor loop.
            Line6.BuildLineType = enBuildLineType.CloseLine;
            // Every edge takes the start angle 90 except edge 5, which takes 270. Edge 5 is the
            // one corner where the outline turns the other way, and this lets the W-W1 and L-W2
            // edges form the notch of the shape.
            Line1.InputStartAngleFormula = "90";
            Line2.InputStartAngleFormula = "90";
            Line3.InputStartAngleFormula = "90";
            Line4.InputStartAngleFormula = "90";
            Line5.InputStartAngleFormula = "270";
            Line6.InputStartAngleFormula = "90";
            // All six floor edges receive the same face-side order and the same four numeric
            // settings in a single call.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, Line1, Line2, Line3, Line4, Line5, Line6);
            // These assignments follow the creation order that GetFormulaBuildLine is later given
            // as a number: L is edge 1, W is edge 2, W2 is edge 3 and W1 is edge 6.
            this.borLine_L = Line1;
            this.borLine_W = Line2;
            this.borLine_W1 = Line6;
            this.borLine_W2 = Line3;

            // These are the top corners, inserted as main-side points at Z 200. Their X values
            // alternate between 0 and 300.
            Point3D pt7 = new Point3D(0, 0, 200);
            Point3D pt8 = new Point3D(300, 0, 200);
            Point3D pt9 = new Point3D(0, 0, 200);
            Point3D pt10 = new Point3D(300, 0, 200);
            Point3D pt11 = new Point3D(0, 0, 200);
            Point3D pt12 = new Point3D(300, 0, 200);
            devDept.Eyeshot.Entities.Point en1 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt7, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point en2 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt8, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point en3 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt9, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point en4 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt10, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point en5 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt11, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point en6 = (devDept.Eyeshot.Entities.Point)bp.InsertPoint(this, pt12, enPointMode.MainSidePoint);

            // Each pillar joins floor point stN to top point enN with a length formula of H. This
            // ties every top corner to its floor corner by the same height parameter.
            BuildLine Line7 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st1, en1, enLineMode.PillarLine)).EntityData as BuildLine;
            Line7.InputLengthFormula = "H";
            BuildLine Line8 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st2, en2, enLineMode.PillarLine)).EntityData as BuildLine;
            Line8.InputLengthFormula = "H";
            BuildLine Line9 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st3, en3, enLineMode.PillarLine)).EntityData as BuildLine;
            Line9.InputLengthFormula = "H";
            BuildLine Line10 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st4, en4, enLineMode.PillarLine)).EntityData as BuildLine;
            Line10.InputLengthFormula = "H";
            BuildLine Line11 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st5, en5, enLineMode.PillarLine)).EntityData as BuildLine;
            Line11.InputLengthFormula = "H";
            BuildLine Line12 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, st6, en6, enLineMode.PillarLine)).EntityData as BuildLine;
            Line12.InputLengthFormula = "H";
            // The pillars take the reverse face-side order from the floor edges (OutSide, then
            // InSide), with their own numeric settings.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, Line7, Line8, Line9, Line10, Line11, Line12);
            // Pillar Line7 at st1 is the edge measured for H, and it matches edge number 7 in the
            // gauge methods.
            this.borLine_H = Line7;

            // The top edges follow the same six-edge cycle over en1 to en6 as the floor does over
            // st1 to st6. No length formula is set on them here.
            BuildLine Line13 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, en1, en2, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine Line14 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, en2, en3, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine Line15 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, en3, en4, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine Line16 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, en4, en5, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine Line17 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, en5, en6, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine Line18 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, en6, en1, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, Line13, Line14, Line15, Line16, Line17, Line18);
            // Line19 joins en2 and en5 and splits the top cycle into two four-sided loops: en1,
            // en2, en5, en6 and en2, en3, en4, en5. Both top faces below include it.
            BuildLine Line19 = ((devDept.Eyeshot.Entities.Line)bp.InsertLine(this, en2, en5, enLineMode.TipSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40, 40, 0, 80, Line19);

            // Each side face is bounded by four lines: its floor edge, the pillar at that edge's
            // end, the top edge above, and the pillar at its start. For example, side 1 uses Line1
            // (st1 to st2), Line8 (st2 to en2), Line13 (en1 to en2) and Line7 (st1 to en1).
            devDept.Eyeshot.Entities.Solid SolidSide1 = (devDept.Eyeshot.Entities.Solid)bp.InsertSurface(this, enSurfaceMode.SideFace, (devDept.Eyeshot.Entities.Line)Line1.BaseLine, (devDept.Eyeshot.Entities.Line)Line8.BaseLine, (devDept.Eyeshot.Entities.Line)Line13.BaseLine, (devDept.Eyeshot.Entities.Line)Line7.BaseLine);
            devDept.Eyeshot.Entities.Solid SolidSide2 = (devDept.Eyeshot.Entities.Solid)bp.InsertSurface(this, enSurfaceMode.SideFace, (devDept.Eyeshot.Entities.Line)Line2.BaseLine, (devDept.Eyeshot.Entities.Line)Line9.BaseLine, (devDept.Eyeshot.Entities.Line)Line14.BaseLine, (devDept.Eyeshot.Entities.Line)Line8.BaseLine);
            devDept.Eyeshot.Entities.Solid SolidSide3 = (devDept.Eyeshot.Entities.Solid)bp.InsertSurface(this, enSurfaceMode.SideFace, (devDept.Eyeshot.Entities.Line)Line3.BaseLine, (devDept.Eyeshot.Entities.Line)Line10.BaseLine, (devDept.Eyeshot.Entities.Line)Line15.BaseLine, (devDept.Eyeshot.Entities.Line)Line9.BaseLine);
            devDept.Eyeshot.Entities.Solid SolidSide4 = (devDept.Eyeshot.Entities.Solid)bp.InsertSurface(this, enSurfaceMode.SideFace, (devDept.Eyeshot.Entities.Line)Line4.BaseLine, (devDept.Eyeshot.Entities.Line)Line11.BaseLine, (devDept.Eyeshot.Entities.Line)Line16.BaseLine, (devDept.Eyeshot.Entities.Line)Line10.BaseLine);
            devDept.Eyeshot.Entities.Solid SolidSide5 = (devDept.Eyeshot.Entities.Solid)bp.InsertSurface(this, enSurfaceMode.SideFace, (devDept.Eyeshot.Entities.Line)Line5.BaseLine, (devDept.Eyeshot.Entities.Line)Line12.BaseLine, (devDept.Eyeshot.Entities.Line)Line17.BaseLine, (devDept.Eyeshot.Entities.Line)Line11.BaseLine);
            devDept.Eyeshot.Entities.Solid SolidSide6 = (devDept.Eyeshot.Entities.Solid)bp.InsertSurface(this, enSurfaceMode.SideFace, (devDept.Eyeshot.Entities.Line)Line6.BaseLine, (devDept.Eyeshot.Entities.Line)Line7.BaseLine, (devDept.Eyeshot.Entities.Line)Line18.BaseLine, (devDept.Eyeshot.Entities.Line)Line12.BaseLine);
            // The first top face closes en1-en2, en6-en1, en5-en6 and the inner edge en2-en5. The
            // second face uses the remaining three top edges plus the same inner edge.
            devDept.Eyeshot.Entities.Solid SolidTop1 = (devDept.Eyeshot.Entities.Solid)bp.InsertSurface(this, enSurfaceMode.TopFace, (devDept.Eyeshot.Entities.Line)Line13.BaseLine, (devDept.Eyeshot.Entities.Line)Line18.BaseLine, (devDept.Eyeshot.Entities.Line)Line17.BaseLine, (devDept.Eyeshot.Entities.Line)Line19.BaseLine);
            devDept.Eyeshot.Entities.Solid SolidTop2 = (devDept.Eyeshot.Entities.Solid)bp.InsertSurface(this, enSurfaceMode.TopFace, (devDept.Eyeshot.Entities.Line)Line14.BaseLine, (devDept.Eyeshot.Entities.Line)Line15.BaseLine, (devDept.Eyeshot.Entities.Line)Line16.BaseLine, (devDept.Eyeshot.Entities.Line)Line19.BaseLine);
        }

        /// <summary>
        /// 处理Hourse的Build参数
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // The keys are exactly the variable names used in the length formulas set in
            // InitHourse. Values are written with float.ToString under the current culture.
            Dictionary<string, string> dicBuildHouseParm = new Dictionary<string, string>();
            dicBuildHouseParm.Add("H", H.ToString());
            dicBuildHouseParm.Add("L", L.ToString());
            dicBuildHouseParm.Add("W", W.ToString());
            dicBuildHouseParm.Add("W1", W1.ToString());
            dicBuildHouseParm.Add("W2", W2.ToString());

            return dicBuildHouseParm;
        }

        /// <summary>
        /// 为具体Hourse添加标注
        /// </summary>
        /// <param name="strGaugeCode">标注表达式</param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // A null strGaugeCode throws NullReferenceException at the first Equals call below,
            // unless the base call throws first.
            base.SelectedHouseGauge(strGaugeCode);
            // The default view looks straight down. It stays in use when no branch matches, and in
            // that case the removed labels are not replaced.
            Vector3D vv = new Vector3D(0, 0, 1);
            BuildPage bp = (BuildPage)this.FindPage();
            // The earlier gauge-layer entities and all labels are removed first, so only the
            // dimension for the chosen code is shown.
            TDLayerIndex.RemoveWithLayerIndex(bp.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            bp.ViewLayout.Labels.Clear();
            // The comparisons are case-sensitive and exact, so only the five parameter names draw
            // anything.
            if (strGaugeCode.Equals("W"))
            {
                // Number 2 picks the second floor edge, the one with formula W. The field is
                // refreshed before its endpoints are read.
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref this.borLine_W);
                Plane plnDim = Plane.XY;
                // Rotating the XY plane a quarter turn about Z aligns the dimension's axes with
                // the W edge, which runs along Y.
                plnDim.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                // This is the midpoint of the edge. For an edge from (300,0,0) to (300,200,0), it
                // is (300,100,0).
                Point3D ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_W.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_W.EndBasePoint).BasePoint3D.X) / 2,
                   (((BuildPoint)this.borLine_W.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_W.EndBasePoint).BasePoint3D.Y) / 2, (((BuildPoint)this.borLine_W.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_W.EndBasePoint).BasePoint3D.Z) / 2);
                // The dimension line is placed 500 units toward +X from the midpoint, so in the
                // example it runs through (800,100,0). The last argument is the text height.
                devDept.Eyeshot.Entities.LinearDim LineW = new devDept.Eyeshot.Entities.LinearDim(plnDim,
                   ((BuildPoint)this.borLine_W.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_W.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X + 500, ptMidLinePoint.Y, ptMidLinePoint.Z), 300);
                LineW.LineWeight = 5;
                // The label at the midpoint shows only the parameter name, not the measured value.
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(LineW, 15, System.Drawing.Color.Red);
                // The view comes from +X and above, facing the W edge side.
                vv = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // Number 6 is the closing floor edge with formula W1. The plane turns the opposite
                // way from the W case, and both the dimension and the view go toward -X.
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref this.borLine_W1);
                Plane plnDim = Plane.XY;
                plnDim.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_W1.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_W1.EndBasePoint).BasePoint3D.X) / 2,
                  (((BuildPoint)this.borLine_W1.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_W1.EndBasePoint).BasePoint3D.Y) / 2, (((BuildPoint)this.borLine_W1.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_W1.EndBasePoint).BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim LineW2 = new devDept.Eyeshot.Entities.LinearDim(plnDim,
                   ((BuildPoint)this.borLine_W1.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_W1.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X - 500, ptMidLinePoint.Y, ptMidLinePoint.Z), 300);
                LineW2.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(LineW2, 15, System.Drawing.Color.Red);
                vv = new Vector3D(-1, 0, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                // Number 3 is the W2 edge. The unrotated XY plane is used, with the dimension
                // pushed toward +Y and the view taken from +Y and above.
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref this.borLine_W2);
                Plane plnDim = Plane.XY;
                Point3D ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_W2.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_W2.EndBasePoint).BasePoint3D.X) / 2,
                  (((BuildPoint)this.borLine_W2.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_W2.EndBasePoint).BasePoint3D.Y) / 2, (((BuildPoint)this.borLine_W2.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_W2.EndBasePoint).BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim LineW1 = new devDept.Eyeshot.Entities.LinearDim(plnDim,
                   ((BuildPoint)this.borLine_W2.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_W2.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X, ptMidLinePoint.Y + 500, ptMidLinePoint.Z), 300);
                LineW1.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(LineW1, 15, System.Drawing.Color.Red);
                vv = new Vector3D(0, 1, 1);
            }
            else if (strGaugeCode.Equals("L"))
            {
                // Number 1 is the L edge. It is dimensioned in plain XY, 500 units toward -Y, and
                // viewed from -Y and above.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.borLine_L);
                Point3D ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_L.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_L.EndBasePoint).BasePoint3D.X) / 2,
                  (((BuildPoint)this.borLine_L.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_L.EndBasePoint).BasePoint3D.Y) / 2, (((BuildPoint)this.borLine_L.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_L.EndBasePoint).BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim LineL1 = new devDept.Eyeshot.Entities.LinearDim(Plane.XY,
                     ((BuildPoint)this.borLine_L.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_L.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X, ptMidLinePoint.Y - 500, ptMidLinePoint.Z), 300);
                LineL1.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(LineL1, 15, System.Drawing.Color.Red);
                vv = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // Number 7 is the pillar at st1. Its vertical length is dimensioned in the ZX
                // plane, offset toward -X. The view (0,-1,0) is level, with no upward part.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.borLine_H);
                Plane plnDim = Plane.ZX;
                Point3D ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_H.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_H.EndBasePoint).BasePoint3D.X) / 2,
                  (((BuildPoint)this.borLine_H.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_H.EndBasePoint).BasePoint3D.Y) / 2, (((BuildPoint)this.borLine_H.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_H.EndBasePoint).BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim LineH = new devDept.Eyeshot.Entities.LinearDim(plnDim,
                       ((BuildPoint)this.borLine_H.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_H.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X - 500, ptMidLinePoint.Y, ptMidLinePoint.Z), 300);
                LineH.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(LineH, 15, System.Drawing.Color.Red);
                vv = new Vector3D(0, -1, 0);
            }

            // This applies whichever direction the matched branch chose, or the straight-down
            // default.
            bp.ViewLayout.SetView(vv, true, 10, false);
        }

        /// <summary>
        /// 为具体Hourse的所有Gauge添加Label显示
        /// </summary>
        public override void CreateGauge()
        {
            // The list is cleared first, so each call rebuilds all five gauges in the order L, W,
            // W1, W2, H instead of appending duplicates.
            this.Gauges.Clear();

            string str = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, str, ref this.borLine_L);
            // Unlike SelectedHouseGauge, the offset here is 300, and it is applied to the label
            // point itself. That one point also sets the dimension line position. For an L edge
            // from (0,0,0) to (300,0,0), both sit at (150,-300,0).
            Point3D ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_L.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_L.EndBasePoint).BasePoint3D.X) / 2,
                (((BuildPoint)this.borLine_L.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_L.EndBasePoint).BasePoint3D.Y) / 2 - 300, (((BuildPoint)this.borLine_L.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_L.EndBasePoint).BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineL1 = new devDept.Eyeshot.Entities.LinearDim(Plane.XY,
                ((BuildPoint)this.borLine_L.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_L.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X, ptMidLinePoint.Y, ptMidLinePoint.Z), 300);
            LineL1.LineWeight = 5;
            // A blank override hides the dimension's own text, so the value appears only in the
            // gauge label built next.
            LineL1.TextOverride = " ";
            // The label is name, colon, then measured distance with at most two decimals. A
            // distance of 300 gives "L:300" and 123.456 gives "L:123.46".
            string strLabel = str + ":" + LineL1.Distance.ToString("0.##");
            BuildGauge lg = new BuildGauge();
            lg.Name = str;
            lg.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strLabel, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            lg.BaseEntity = LineL1;
            lg.ViewType = (devDept.Eyeshot.viewType)11;
            this.Gauges.Add(lg);

            str = "W";
            // This is the same edge number and quarter-turn plane as the W case of
            // SelectedHouseGauge, but the label point moves 300 units toward +X.
            BuildHelper.GetFormulaBuildLine(this, 2, str, ref this.borLine_W);
            Plane plnDim = Plane.XY;
            plnDim.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_W.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_W.EndBasePoint).BasePoint3D.X) / 2 + 300,
                (((BuildPoint)this.borLine_W.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_W.EndBasePoint).BasePoint3D.Y) / 2, (((BuildPoint)this.borLine_W.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_W.EndBasePoint).BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineW = new devDept.Eyeshot.Entities.LinearDim(plnDim,
                ((BuildPoint)this.borLine_W.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_W.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X, ptMidLinePoint.Y, ptMidLinePoint.Z), 300);
            LineW.LineWeight = 5;
            LineW.TextOverride = " ";
            strLabel = str + ":" + LineW.Distance.ToString("0.##");
            lg = new BuildGauge();
            lg.Name = str;
            lg.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strLabel, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            lg.BaseEntity = LineW;
            lg.ViewType = (devDept.Eyeshot.viewType)15;
            this.Gauges.Add(lg);

            str = "W1";
            // For edge 6 the plane is rotated by minus a quarter turn and the label point moves
            // 300 toward -X.
            BuildHelper.GetFormulaBuildLine(this, 6, str, ref this.borLine_W1);
            plnDim = Plane.XY;
            plnDim.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_W1.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_W1.EndBasePoint).BasePoint3D.X) / 2 - 300,
                (((BuildPoint)this.borLine_W1.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_W1.EndBasePoint).BasePoint3D.Y) / 2, (((BuildPoint)this.borLine_W1.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_W1.EndBasePoint).BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineW2 = new devDept.Eyeshot.Entities.LinearDim(plnDim,
               ((BuildPoint)this.borLine_W1.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_W1.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X, ptMidLinePoint.Y, ptMidLinePoint.Z), 300);
            LineW2.LineWeight = 5;
            LineW2.TextOverride = " ";
            strLabel = str + ":" + LineW2.Distance.ToString("0.##");
            lg = new BuildGauge();
            lg.Name = str;
            lg.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strLabel, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            lg.BaseEntity = LineW2;
            lg.ViewType = (devDept.Eyeshot.viewType)23;
            this.Gauges.Add(lg);

            str = "W2";
            // Edge 3 is measured in the plain XY plane, with the label point 300 toward +Y.
            BuildHelper.GetFormulaBuildLine(this, 3, str, ref this.borLine_W2);
            plnDim = Plane.XY;
            ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_W2.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_W2.EndBasePoint).BasePoint3D.X) / 2,
                    (((BuildPoint)this.borLine_W2.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_W2.EndBasePoint).BasePoint3D.Y) / 2 + 300, (((BuildPoint)this.borLine_W2.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_W2.EndBasePoint).BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineW1 = new devDept.Eyeshot.Entities.LinearDim(plnDim,
               ((BuildPoint)this.borLine_W2.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_W2.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X, ptMidLinePoint.Y, ptMidLinePoint.Z), 300);
            LineW1.LineWeight = 5;
            LineW1.TextOverride = " ";
            strLabel = str + ":" + LineW1.Distance.ToString("0.##");
            lg = new BuildGauge();
            lg.Name = str;
            lg.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strLabel, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            lg.BaseEntity = LineW1;
            lg.ViewType = (devDept.Eyeshot.viewType)19;
            this.Gauges.Add(lg);

            str = "H";
            // The H gauge measures pillar 7 in the ZX plane. A pillar from (0,0,0) to (0,0,200)
            // puts the label and dimension line at (-300,0,100).
            BuildHelper.GetFormulaBuildLine(this, 7, str, ref this.borLine_H);
            plnDim = Plane.ZX;
            ptMidLinePoint = new Point3D((((BuildPoint)this.borLine_H.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.borLine_H.EndBasePoint).BasePoint3D.X) / 2 - 300,
                      (((BuildPoint)this.borLine_H.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.borLine_H.EndBasePoint).BasePoint3D.Y) / 2, (((BuildPoint)this.borLine_H.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.borLine_H.EndBasePoint).BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineH = new devDept.Eyeshot.Entities.LinearDim(plnDim,
                 ((BuildPoint)this.borLine_H.StartBasePoint).BasePoint3D, ((BuildPoint)this.borLine_H.EndBasePoint).BasePoint3D, new Point3D(ptMidLinePoint.X, ptMidLinePoint.Y, ptMidLinePoint.Z), 300);
            LineH.LineWeight = 5;
            LineH.TextOverride = " ";
            strLabel = str + ":" + LineH.Distance.ToString("0.##");
            lg = new BuildGauge();
            lg.Name = str;
            lg.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(ptMidLinePoint, strLabel, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            lg.BaseEntity = LineH;
            lg.ViewType = (devDept.Eyeshot.viewType)11;
            this.Gauges.Add(lg);
        }

        /// <summary>
        /// 获取面的观察方向
        /// </summary>
        /// <param name="face">面</param>
        /// <returns>观察方向</returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base direction is kept for faces whose names contain none of the six markers.
            // Checks run in order and the first match wins.
            Vector3D vv = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                // Each vector has a +Z part, so the face is seen from above at an angle. The
                // horizontal parts repeat the gauge directions: 01 matches the L view, 02 the W
                // view and 03 the W2 view. 04 to 06 face -X, +Y and -X in turn.
                vv = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vv = new Vector3D(1, 0, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vv = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                vv = new Vector3D(-1, 0, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                vv = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                vv = new Vector3D(-1, 0, 1);
            }

            return vv;
        }

        #endregion
        #region 重载串化Hourse内容

        /// <summary>
        /// 串化BuildHourseUnit
        /// </summary>
        /// <param name="writer"></param>
        public override void Serialize(ZalveZa.TD.BuildDesigner.Utils.FRWriter writer)
        {
            // Base data is written first, then the five parameters under the same keys that
            // Deserialize reads. Renaming a key means changing both methods.
            base.Serialize(writer);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("W1", this.W1);
            writer.WriteFloat("W2", this.W2);
            writer.WriteFloat("L", this.L);
        }

        /// <summary>
        /// 反串化BuildHourseUnit
        /// </summary>
        /// <param name="reader"></param>
        public override void Deserialize(ZalveZa.TD.BuildDesigner.Utils.FRReader reader)
        {
            // Base data is read first, mirroring Serialize. The values are assigned through the
            // public properties, which only store them; nothing here rebuilds the geometry.
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.W = reader.ReadFloat("W");
            this.W1 = reader.ReadFloat("W1");
            this.W2 = reader.ReadFloat("W2");
            this.L = reader.ReadFloat("L");
        }

        #endregion
    }
}
