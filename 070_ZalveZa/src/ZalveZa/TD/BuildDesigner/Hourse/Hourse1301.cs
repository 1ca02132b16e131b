/*
 * Builds a parametric hipped-roof house unit and its dimension annotations on a BuildPage.
 * InitHourse inserts the model in a fixed order: floor points and lines, pillars, top edge loop,
 * two ridge points with a ridge line, four hip lines, and then surfaces bounded by those lines.
 * Lengths and ridge positions are given as formula strings over the names L, W, H, H1, D1 and D2,
 * and ReadBuildHouseParmValue supplies the current values under those same names. InitHourse
 * caches some line and point references in fields, and CreateGauge and SelectedHouseGauge use them
 * for linear dimensions. Each gauge method first passes the cached reference by ref to a
 * BuildHelper lookup, so the dimension is drawn from whatever reference that call leaves.
 * Serialize and Deserialize persist the six parameters under those same names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Labels;
using System.Drawing;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse1301 : BuildHourse
    {
        /// <summary>
        /// Leaves all six parameters at their float default of 0.
        /// </summary>
        public Hourse1301()
        {
        }

        /// <summary>
        /// Hands the owning page to the base class; no parameters or geometry are set here.
        /// </summary>
        public Hourse1301(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Integer casts assigned as gauge view types; CreateGauge gives the W gauge the second
        /// value and every other gauge the first.
        /// </summary>
        private const viewType GaugeViewType = (viewType)11;
        private const viewType LengthGaugeViewType = (viewType)15;

        #region 参数属性
        /// <summary>
        /// 1:L总宽度L
        /// </summary>
        private float totalLength ;
        /// <summary>
        /// 1:L总宽度L
        /// </summary>
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float TotalLength
        {
            get { return totalLength; }
            set { totalLength = value; }
        }
        /// <summary>
        /// 2:L总深度W
        /// </summary>
        private float totalDepth ;
        /// <summary>
        /// 2:L总深度W
        /// </summary>
        [DisplayName("2:总深度W")]
        [Browsable(true)]
        public float TotalDepth
        {
            get { return totalDepth; }
            set { totalDepth = value; }
        }
        /// <summary>
        /// 3:H总高度H
        /// </summary>
        private float totalHeight ;
        /// <summary>
        /// 3:H总高度H
        /// </summary>
        [Browsable(true)]
        [DisplayName("3:总高度H")]
        public float TotalHeight
        {
            get { return totalHeight; }
            set { totalHeight = value; }
        }
        /// <summary>
        /// 4:H1房体高度H1
        /// </summary>
        private float bodyHeight ;
        /// <summary>
        /// 4:H1房体高度H1
        /// </summary>
        [Browsable(true)]
        [DisplayName("4:房体高度H1")]
        public float BodyHeight
        {
            get { return bodyHeight; }
            set { bodyHeight = value; }
        }
        /// <summary>
        /// 5:D1左侧内偏移D1
        /// </summary>
        private float leftInnerOffset1 ;
        /// <summary>
        /// 5:D1左侧内偏移D1
        /// </summary>
        [Browsable(true)]
        [DisplayName("5:左侧内偏移D1")]
        public float LeftInnerOffset1
        {
            get { return leftInnerOffset1; }
            set { leftInnerOffset1 = value; }
        }
        /// <summary>
        /// 6:D2左侧内偏移D2
        /// </summary>
        private float leftInnerOffset2 ;
        /// <summary>
        /// 6:D2左侧内偏移D2
        /// </summary>
        [Browsable(true)]
        [DisplayName("6:左侧内偏移D2")]
        public float LeftInnerOffset2
        {
            get { return leftInnerOffset2; }
            set { leftInnerOffset2 = value; }
        }
        #endregion

        /// <summary>
        /// Returns the same fixed identifier for every instance of this unit type.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 1301; }
        }

        /// <summary>
        /// References cached by InitHourse for the gauge methods. They stay null until InitHourse
        /// runs or a BuildHelper lookup fills them, and each is passed by ref before its points are
        /// read.
        /// </summary>
        BuildLine lengthLine = null;
        BuildLine depthLine = null;
        BuildPoint ridgePoint1 = null;
        BuildLine mainSideLine4 = null;
        BuildPoint ridgePoint2 = null;
        BuildLine mainSideLine2 = null;
        BuildLine pillarLine1 = null;
        /// <summary>
        /// 初始化构件
        /// </summary>
        public override void InitHourse()
        {
            // Every insert below goes through this page. The direct cast throws if the page found
            // is not a BuildPage.
            BuildPage page = (BuildPage)this.FindPage();

            //步骤1、****底面四个点***//
            Point3D basePoint_1 = new Point3D(0, 0, 0);
            // These coordinates are only seed positions. The formulas set on the lines and ridge
            // points below carry the parametric sizes.
            Point3D basePoint_2 = new Point3D(300, 0, 0);
            Point3D basePoint_3 = new Point3D(300, 200, 0);
            Point3D basePoint_4 = new Point3D(220, 200, 0);
            // Each insert returns an Eyeshot Point whose EntityData holds the building object; the
            // casts let later lines connect to these entities.
            var a1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, basePoint_1, enPointMode.FloorPoint);
            var a2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, basePoint_2, enPointMode.FloorPoint);
            var a3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, basePoint_3, enPointMode.FloorPoint);
            var a4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, basePoint_4, enPointMode.FloorPoint);
            new BuildPoint(a1);
            new BuildPoint(a2);
            new BuildPoint(a3);
            new BuildPoint(a4);

            //步骤2、****底面线***//
            BuildLine baseLine1 = ((Line)page.InsertLine(this, a1, a2, enLineMode.FloorBase)).EntityData as BuildLine;
            baseLine1.InputLengthFormula = "L";
            BuildLine baseLine2 = ((Line)page.InsertLine(this, a2, a3, enLineMode.FloorBase)).EntityData as BuildLine;
            baseLine2.InputLengthFormula = "W";
            BuildLine baseLine3 = ((Line)page.InsertLine(this, a3, a4, enLineMode.FloorBase)).EntityData as BuildLine;
            baseLine3.InputLengthFormula = "L";
            BuildLine baseLine4 = ((Line)page.InsertLine(this, a4, a1, enLineMode.FloorBase)).EntityData as BuildLine;
            // The fourth floor segment, back to the first point, gets an empty length formula and
            // is marked as the closing line of the floor loop.
            baseLine4.InputLengthFormula = "";
            baseLine4.BuildLineType = enBuildLineType.CloseLine;
            // All four floor lines receive the same start-angle formula "90".
            baseLine1.InputStartAngleFormula = "90";
            baseLine2.InputStartAngleFormula = "90";
            baseLine3.InputStartAngleFormula = "90";
            baseLine4.InputStartAngleFormula = "90";
            // Applies one shared set of face-side and numeric settings to all four floor lines as
            // a group.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[] { baseLine1, baseLine2, baseLine3, baseLine4 });
            // The first two floor segments are kept because the L and W gauges measure them.
            lengthLine = baseLine1;
            depthLine = baseLine2;

            //步骤3、****顶部四个点***//
            Point3D _basePoint_1 = new Point3D(0, 0, 200);
            Point3D _basePoint_2 = new Point3D(300, 0, 200);
            Point3D _basePoint_3 = new Point3D(300, 200, 200);
            Point3D _basePoint_4 = new Point3D(0, 200, 200);
            var a1_ = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, _basePoint_1, enPointMode.MainSidePoint);
            var a2_ = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, _basePoint_2, enPointMode.MainSidePoint);
            var a3_ = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, _basePoint_3, enPointMode.MainSidePoint);
            var a4_ = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, _basePoint_4, enPointMode.MainSidePoint);

            //步骤4、****立柱线***//
            BuildLine pillar1 = ((Line)page.InsertLine(this, a1, a1_, enLineMode.PillarLine)).EntityData as BuildLine;
            pillar1.InputLengthFormula = "H1";
            BuildLine pillar2 = ((Line)page.InsertLine(this, a2, a2_, enLineMode.PillarLine)).EntityData as BuildLine;
            pillar2.InputLengthFormula = "H1";
            BuildLine pillar3 = ((Line)page.InsertLine(this, a3, a3_, enLineMode.PillarLine)).EntityData as BuildLine;
            pillar3.InputLengthFormula = "H1";
            BuildLine pillar4 = ((Line)page.InsertLine(this, a4, a4_, enLineMode.PillarLine)).EntityData as BuildLine;
            pillar4.InputLengthFormula = "H1";
            // The pillar group gets its own settings, which differ from those of the floor lines.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[] { pillar1, pillar2, pillar3, pillar4 });
            // Only the first pillar is kept, because the H1 gauge measures it.
            pillarLine1 = pillar1;

            //步骤5、****顶部边线***//
            BuildLine mainside1 = ((Line)page.InsertLine(this, a1_, a2_, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainside2 = ((Line)page.InsertLine(this, a2_, a3_, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainside3 = ((Line)page.InsertLine(this, a3_, a4_, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine mainside4 = ((Line)page.InsertLine(this, a4_, a1_, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { mainside1, mainside2, mainside3, mainside4 });
            mainSideLine4 = mainside4;
            mainSideLine2 = mainside2;

            //步骤6、****顶部两个点及屋脊线***//
            Point3D RidgePoint1 = new Point3D(50, 50, 200);
            Point3D RidgePoint2 = new Point3D(250, 50, 200);
            var a5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, RidgePoint1, enPointMode.RidgePoint);
            var a6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, RidgePoint2, enPointMode.RidgePoint);
            // Ridge points are read back as BuildPointRidge, which carries separate X, Y and Z
            // formulas. Take L=300, W=200, H=300, H1=200, D1=50 and D2=50. Ridge point 1's
            // formulas give 50, 100 and 100, and ridge point 2's give 250, 100 and 100.
            BuildPointRidge ridge1 = a5.EntityData as BuildPointRidge;
            ridge1.PointXLocationFormula = "D1";
            ridge1.PointYLocationFormula = "W/2";
            ridge1.PointZLocationFormula = "H-H1";
            // The second ridge end is placed from the far side: its X formula L-D2 gives 250 for
            // L=300 and D2=50.
            BuildPointRidge ridge2 = a6.EntityData as BuildPointRidge;
            ridge2.PointXLocationFormula = "L-D2";
            ridge2.PointYLocationFormula = "W/2";
            ridge2.PointZLocationFormula = "H-H1";
            // The ridge line joins the two ridge points and gets its own settings.
            BuildLine ridgeLine = ((Line)page.InsertLine(this, a5, a6, enLineMode.RidgeLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40f, 40f, 0f, 80f, new BuildLine[] { ridgeLine });
            // Both ridge points are cached for the H, D1 and D2 gauges.
            ridgePoint1 = ridge1;
            ridgePoint2 = ridge2;

            //步骤7、****斜脊线***//
            BuildLine tips1 = ((Line)page.InsertLine(this, a1_, a5, enLineMode.TipSideLine)).EntityData as BuildLine;
            BuildLine tips2 = ((Line)page.InsertLine(this, a4_, a5, enLineMode.TipSideLine)).EntityData as BuildLine;
            BuildLine tips3 = ((Line)page.InsertLine(this, a2_, a6, enLineMode.TipSideLine)).EntityData as BuildLine;
            BuildLine tips4 = ((Line)page.InsertLine(this, a3_, a6, enLineMode.TipSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f, new BuildLine[] { tips1, tips2, tips3, tips4 });

            //构建面1//
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)baseLine1.BaseLine, (Line)pillar1.BaseLine, (Line)mainside1.BaseLine, (Line)pillar2.BaseLine });
            //构建面2//
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)baseLine2.BaseLine, (Line)pillar2.BaseLine, (Line)mainside2.BaseLine, (Line)pillar3.BaseLine });
            //构建面3//
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)baseLine3.BaseLine, (Line)pillar3.BaseLine, (Line)mainside3.BaseLine, (Line)pillar4.BaseLine });
            //构建面4//
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)baseLine4.BaseLine, (Line)pillar1.BaseLine, (Line)mainside4.BaseLine, (Line)pillar4.BaseLine });
            //顶面1//
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)mainside1.BaseLine, (Line)tips3.BaseLine, (Line)ridgeLine.BaseLine, (Line)tips1.BaseLine });
            //顶面2//
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)mainside3.BaseLine, (Line)tips2.BaseLine, (Line)ridgeLine.BaseLine, (Line)tips4.BaseLine });
            //顶面3//
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)mainside4.BaseLine, (Line)tips1.BaseLine, (Line)tips2.BaseLine });
            //顶面4//
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)mainside2.BaseLine, (Line)tips3.BaseLine, (Line)tips4.BaseLine });
        }

        /// <summary>
        /// 读取对房正的参数值
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // The keys must match the names used in the formula strings that InitHourse sets.
            // Values are formatted with float.ToString(), which follows the current culture.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("H", TotalHeight.ToString());
            dic.Add("L", TotalLength.ToString());
            dic.Add("W", TotalDepth.ToString());
            dic.Add("H1", BodyHeight.ToString());
            dic.Add("D1", LeftInnerOffset1.ToString());
            dic.Add("D2", LeftInnerOffset2.ToString());
            return dic;
        }

        /// <summary>
        /// 对选择的房体进行标注
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs first. Then any earlier gauge labels are removed from their
            // layer, and all view labels are cleared, so only the selected gauge is shown.
            base.SelectedHouseGauge(strGaugeCode);
            // This is the default view direction. It stays (0,0,1) when strGaugeCode matches none
            // of the cases.
            var normal = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            // Each case assigns a plane for its own dimension only; the plane is not read after
            // the switch.
            Plane plane;
            switch (strGaugeCode)
            {
                case "L":
                    {
                        // Index 1 and the code "L" are passed with the cached length line before
                        // its end points are read.
                        BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref lengthLine);
                        // The label goes at the segment midpoint. For a segment from (0,0,0) to
                        // (300,0,0) that is (150,0,0), and the dimension line is placed 500 units
                        // toward -Y, at (150,-500,0).
                        var midpoint = new Point3D((lengthLine.StartBasePoint.BasePoint3D.X + lengthLine.EndBasePoint.BasePoint3D.X) / 2, (lengthLine.StartBasePoint.BasePoint3D.Y + lengthLine.EndBasePoint.BasePoint3D.Y) / 2, (lengthLine.StartBasePoint.BasePoint3D.Z + lengthLine.EndBasePoint.BasePoint3D.Z) / 2);
                        plane = Plane.XY;
                        var ll = new LinearDim(plane, lengthLine.StartBasePoint.BasePoint3D, lengthLine.EndBasePoint.BasePoint3D, new Point3D(midpoint.X, midpoint.Y - 500, midpoint.Z), 300);
                        ll.LineWeight = 5;
                        var box = page.ViewLayout;
                        box.Labels.Add(new LeaderAndText(midpoint, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        // The dimension is added in red with layer argument 15, and the label is
                        // placed at the midpoint.
                        box.Entities.Add(ll, 15, System.Drawing.Color.Red);
                        // L and W are shown from a view vector (0,-1,1) that looks down and from
                        // the front.
                        normal = new Vector3D(0, -1, 1);
                    }
                    break;
                case "W":
                    {
                        BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref depthLine);
                        plane = Plane.XY;
                        // Rotating the XY plane a quarter turn about Z turns its X direction into
                        // the Y direction, so the dimension follows the depth line; it is offset
                        // 500 toward +X.
                        plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                        var midpoint = new Point3D((depthLine.StartBasePoint.BasePoint3D.X + depthLine.EndBasePoint.BasePoint3D.X) / 2, (depthLine.StartBasePoint.BasePoint3D.Y + depthLine.EndBasePoint.BasePoint3D.Y) / 2, (depthLine.StartBasePoint.BasePoint3D.Z + depthLine.EndBasePoint.BasePoint3D.Z) / 2);
                        var ll1 = new LinearDim(plane, depthLine.StartBasePoint.BasePoint3D, depthLine.EndBasePoint.BasePoint3D, new Point3D(midpoint.X + 500, midpoint.Y, midpoint.Z), 300);
                        ll1.LineWeight = 5;
                        var box1 = page.ViewLayout;
                        box1.Labels.Add(new LeaderAndText(midpoint, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        box1.Entities.Add(ll1, 15, System.Drawing.Color.Red);
                        normal = new Vector3D(0, -1, 1);
                    }
                    break;
                case "H":
                    {
                        // H is measured from ridge point 1, which is looked up with index 9.
                        BuildHelper.GetFormulaBuildPointRidge(this, 9, strGaugeCode, ref ridgePoint1);
                        plane = Plane.ZX;
                        // H and H1 both use the ZX plane turned half a turn about Z.
                        plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                        var midpoint = new Point3D(ridgePoint1.BasePoint3D.X, ridgePoint1.BasePoint3D.Y, ridgePoint1.BasePoint3D.Z / 2);
                        // The dimension runs from the ridge point to the point (0, half the ridge
                        // Y, 0) and is offset 500 toward -X. Its label sits at half the ridge
                        // point's Z.
                        var ll1 = new LinearDim(plane, ridgePoint1.BasePoint3D, new Point3D(0, ridgePoint1.BasePoint3D.Y / 2, 0), new Point3D(midpoint.X - 500, midpoint.Y, midpoint.Z), 300);
                        ll1.LineWeight = 5;
                        var box1 = page.ViewLayout;
                        box1.Labels.Add(new LeaderAndText(midpoint, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        box1.Entities.Add(ll1, 15, System.Drawing.Color.Red);
                        // The height and offset gauges are all viewed along -Y, from the front.
                        normal = new Vector3D(0, -1, 0);
                    }
                    break;
                case "H1":
                    {
                        // Index 5 and the code "H1" are passed with the cached first pillar.
                        BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref pillarLine1);
                        plane = Plane.ZX;
                        plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                        var midpoint1 = new Point3D((pillarLine1.StartBasePoint.BasePoint3D.X + pillarLine1.EndBasePoint.BasePoint3D.X) / 2, (pillarLine1.StartBasePoint.BasePoint3D.Y + pillarLine1.EndBasePoint.BasePoint3D.Y) / 2, (pillarLine1.StartBasePoint.BasePoint3D.Z + pillarLine1.EndBasePoint.BasePoint3D.Z) / 2);
                        // The H1 dimension spans the pillar's two end points and is offset 200
                        // toward -X.
                        var ll1 = new LinearDim(plane, pillarLine1.StartBasePoint.BasePoint3D, pillarLine1.EndBasePoint.BasePoint3D, new Point3D(midpoint1.X - 200, midpoint1.Y, midpoint1.Z), 300);
                        ll1.LineWeight = 5;
                        var box1 = page.ViewLayout;
                        box1.Labels.Add(new LeaderAndText(midpoint1, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        box1.Entities.Add(ll1, 15, System.Drawing.Color.Red);
                        normal = new Vector3D(0, -1, 0);
                    }
                    break;
                case "D1":
                    {
                        // D1 needs two references: ridge point 1 (index 9) and the end edge at X=0
                        // (index 12, empty formula).
                        BuildHelper.GetFormulaBuildPointRidge(this, 9, strGaugeCode, ref ridgePoint1);
                        BuildHelper.GetFormulaBuildLine(this, 12, "", ref mainSideLine4);
                        plane = Plane.ZX;
                        // Two rotations orient the ZX plane for the D1 and D2 dimensions; both
                        // cases use the same pair.
                        plane.Rotate(Math.PI, Vector3D.AxisX, Point3D.Origin);
                        plane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                        var midpoint2 = new Point3D((ridgePoint1.BasePoint3D.X + mainSideLine4.StartBasePoint.BasePoint3D.X) / 2, ridgePoint1.BasePoint3D.Y, ridgePoint1.BasePoint3D.Z);
                        // D1 runs from the midpoint of the end edge to ridge point 1. Its line is
                        // 200 above the point halfway in X between the ridge point and the edge's
                        // start.
                        var ll1 = new LinearDim(plane, new Point3D((mainSideLine4.StartBasePoint.BasePoint3D.X + mainSideLine4.EndBasePoint.BasePoint3D.X) / 2, (mainSideLine4.StartBasePoint.BasePoint3D.Y + mainSideLine4.EndBasePoint.BasePoint3D.Y) / 2, (mainSideLine4.StartBasePoint.BasePoint3D.Z + mainSideLine4.EndBasePoint.BasePoint3D.Z) / 2), ridgePoint1.BasePoint3D, new Point3D(midpoint2.X, midpoint2.Y, midpoint2.Z + 200), 300);
                        ll1.LineWeight = 5;
                        var box1 = page.ViewLayout;
                        box1.Labels.Add(new LeaderAndText(midpoint2, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        box1.Entities.Add(ll1, 15, System.Drawing.Color.Red);
                        normal = new Vector3D(0, -1, 0);
                    }
                    break;
                case "D2":
                    {
                        // Unlike D1, the ridge point here is looked up with the formula text
                        // "L-D2" and index 10. The end edge at the far side also uses index 10.
                        BuildHelper.GetFormulaBuildPointRidge(this, 10, "L-D2", ref ridgePoint2);
                        BuildHelper.GetFormulaBuildLine(this, 10, "", ref mainSideLine2);
                        plane = Plane.ZX;
                        plane.Rotate(Math.PI, Vector3D.AxisX, Point3D.Origin);
                        plane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                        var midpoint2 = new Point3D((ridgePoint2.BasePoint3D.X + mainSideLine2.StartBasePoint.BasePoint3D.X) / 2, ridgePoint2.BasePoint3D.Y, ridgePoint2.BasePoint3D.Z);
                        // This mirrors D1: D2 runs from the midpoint of the second top edge to
                        // ridge point 2.
                        var ll1 = new LinearDim(plane, new Point3D((mainSideLine2.StartBasePoint.BasePoint3D.X + mainSideLine2.EndBasePoint.BasePoint3D.X) / 2, (mainSideLine2.StartBasePoint.BasePoint3D.Y + mainSideLine2.EndBasePoint.BasePoint3D.Y) / 2, (mainSideLine2.StartBasePoint.BasePoint3D.Z + mainSideLine2.EndBasePoint.BasePoint3D.Z) / 2), ridgePoint2.BasePoint3D, new Point3D(midpoint2.X, midpoint2.Y, midpoint2.Z + 200), 300);
                        ll1.LineWeight = 5;
                        var box1 = page.ViewLayout;
                        box1.Labels.Add(new LeaderAndText(midpoint2, strGaugeCode, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        box1.Entities.Add(ll1, 15, System.Drawing.Color.Red);
                        normal = new Vector3D(0, -1, 0);
                    }
                    break;
            }

            // The view is set after the switch, so it also runs when no dimension was added.
            page.ViewLayout.SetView(normal, true, 10, false);
        }

        /// <summary>
        /// 设置房体零件的标注
        /// </summary>
        public override void CreateGauge()
        {
            string strName = null;

            // The gauge list is rebuilt from scratch in the order L, W, H, H1, D1, D2.
            Gauges.Clear();

            strName = "L";
            // Each gauge first passes its cached reference by ref to the BuildHelper lookup, using
            // the same index and name as SelectedHouseGauge.
            BuildHelper.GetFormulaBuildLine(this, 1, strName, ref lengthLine);
            // The label anchor is the line midpoint moved 300 toward -Y. This is closer than the
            // 500 used in SelectedHouseGauge.
            Point3D startPoint = new Point3D((lengthLine.StartBasePoint.BasePoint3D.X + lengthLine.EndBasePoint.BasePoint3D.X) / 2, (lengthLine.StartBasePoint.BasePoint3D.Y + lengthLine.EndBasePoint.BasePoint3D.Y) / 2 - 300, (lengthLine.StartBasePoint.BasePoint3D.Z + lengthLine.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim yLineDim = new LinearDim(Plane.XY, lengthLine.StartBasePoint.BasePoint3D, lengthLine.EndBasePoint.BasePoint3D, new Point3D(startPoint.X, startPoint.Y, startPoint.Z), 300);
            yLineDim.LineWeight = 5;
            // A single space replaces the dimension's own text. The measured value appears only in
            // the label, in the form name:distance.
            yLineDim.TextOverride = " ";
            // The format "0.##" keeps at most two decimals and drops trailing zeros. A distance of
            // 300 gives "L:300", and 12.5 gives "L:12.5".
            string lable1 = strName + ":" + yLineDim.Distance.ToString("0.##");
            BuildGauge gauge1 = new BuildGauge();
            gauge1.Name = strName;
            gauge1.GaugeLabel = new LeaderAndText(startPoint, lable1, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge1.BaseEntity = yLineDim;
            // The gauge keeps its dimension entity, its label and a view type. Each is added to
            // Gauges in turn.
            gauge1.ViewType = GaugeViewType;
            Gauges.Add(gauge1);

            strName = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, strName, ref depthLine);
            Plane planew = Plane.XY;
            // This is the same quarter-turn plane as the W case in SelectedHouseGauge, with the
            // anchor offset 300 toward +X.
            planew.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D Center3 = new Point3D((depthLine.StartBasePoint.BasePoint3D.X + depthLine.EndBasePoint.BasePoint3D.X) / 2 + 300, (depthLine.StartBasePoint.BasePoint3D.Y + depthLine.EndBasePoint.BasePoint3D.Y) / 2, (depthLine.StartBasePoint.BasePoint3D.Z + depthLine.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim xLineDim = new LinearDim(planew, depthLine.StartBasePoint.BasePoint3D, depthLine.EndBasePoint.BasePoint3D, new Point3D(Center3.X, Center3.Y, Center3.Z), 300);
            xLineDim.LineWeight = 5;
            xLineDim.TextOverride = " ";
            string lable = strName + ":" + xLineDim.Distance.ToString("0.##");
            BuildGauge gauge2 = new BuildGauge();
            gauge2.Name = strName;
            gauge2.GaugeLabel = new LeaderAndText(Center3, lable, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge2.BaseEntity = xLineDim;
            // W is the only gauge that gets the second view type.
            gauge2.ViewType = LengthGaugeViewType;
            Gauges.Add(gauge2);

            strName = "H";
            BuildHelper.GetFormulaBuildPointRidge(this, 9, strName, ref ridgePoint1);
            Plane planeh = Plane.ZX;
            // The H anchor is fixed at X=-300 and half the ridge point's Z. The dimension goes
            // down to (0, ridge Y, 0), which differs from the Y/2 point used in
            // SelectedHouseGauge.
            var hcenter = new Point3D(-300, ridgePoint1.BasePoint3D.Y, ridgePoint1.BasePoint3D.Z / 2);
            var heightlabel = new LinearDim(planeh, ridgePoint1.BasePoint3D, new Point3D(0, ridgePoint1.BasePoint3D.Y, 0), new Point3D(hcenter.X, hcenter.Y, hcenter.Z), 300);
            heightlabel.LineWeight = 5;
            heightlabel.TextOverride = " ";
            string hLable = strName + ":" + heightlabel.Distance.ToString("0.##");
            BuildGauge height = new BuildGauge();
            height.Name = strName;
            height.GaugeLabel = new LeaderAndText(hcenter, hLable, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            height.BaseEntity = heightlabel;
            height.ViewType = GaugeViewType;
            Gauges.Add(height);

            strName = "H1";
            BuildHelper.GetFormulaBuildLine(this, 5, strName, ref pillarLine1);
            Plane planeh1 = Plane.ZX;
            // The H1 anchor is the first pillar's midpoint shifted 300 toward -X.
            var hcente1 = new Point3D((pillarLine1.StartBasePoint.BasePoint3D.X + pillarLine1.EndBasePoint.BasePoint3D.X) / 2 - 300, (pillarLine1.StartBasePoint.BasePoint3D.Y + pillarLine1.EndBasePoint.BasePoint3D.Y) / 2, (pillarLine1.StartBasePoint.BasePoint3D.Z + pillarLine1.EndBasePoint.BasePoint3D.Z) / 2);
            var heightlabel1 = new LinearDim(planeh1, pillarLine1.StartBasePoint.BasePoint3D, pillarLine1.EndBasePoint.BasePoint3D, new Point3D(hcente1.X, hcente1.Y, hcente1.Z), 300);
            heightlabel1.LineWeight = 5;
            heightlabel1.TextOverride = " ";
            string h1Lable = strName + ":" + heightlabel1.Distance.ToString("0.##");
            BuildGauge height1 = new BuildGauge();
            height1.Name = strName;
            height1.GaugeLabel = new LeaderAndText(hcente1, h1Lable, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            height1.BaseEntity = heightlabel1;
            height1.ViewType = GaugeViewType;
            Gauges.Add(height1);

            strName = "D1";
            BuildHelper.GetFormulaBuildPointRidge(this, 9, strName, ref ridgePoint1);
            BuildHelper.GetFormulaBuildLine(this, 12, "", ref mainSideLine4);
            Plane planed = Plane.ZX;
            planed.Rotate(Math.PI, Vector3D.AxisX, Point3D.Origin);
            planed.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            // The D1 anchor sits 300 above the ridge point, halfway in X between the ridge point
            // and the start of the X=0 end edge.
            Point3D dside = new Point3D((ridgePoint1.BasePoint3D.X + mainSideLine4.StartBasePoint.BasePoint3D.X) / 2, ridgePoint1.BasePoint3D.Y, ridgePoint1.BasePoint3D.Z + 300);
            LinearDim dl = new LinearDim(planed, new Point3D((mainSideLine4.StartBasePoint.BasePoint3D.X + mainSideLine4.EndBasePoint.BasePoint3D.X) / 2, (mainSideLine4.StartBasePoint.BasePoint3D.Y + mainSideLine4.EndBasePoint.BasePoint3D.Y) / 2, (mainSideLine4.StartBasePoint.BasePoint3D.Z + mainSideLine4.EndBasePoint.BasePoint3D.Z) / 2), ridgePoint1.BasePoint3D, new Point3D(dside.X, dside.Y, dside.Z), 300);
            dl.LineWeight = 5;
            dl.TextOverride = " ";
            string dLable = strName + ":" + dl.Distance.ToString("0.##");
            BuildGauge gauge3 = new BuildGauge();
            gauge3.Name = strName;
            gauge3.GaugeLabel = new LeaderAndText(dside, dLable, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge3.BaseEntity = dl;
            gauge3.ViewType = GaugeViewType;
            Gauges.Add(gauge3);

            strName = "D2";
            // D2 repeats the D1 construction at the far end, with ridge point 2 and the second top
            // edge.
            BuildHelper.GetFormulaBuildPointRidge(this, 10, "L-D2", ref ridgePoint2);
            BuildHelper.GetFormulaBuildLine(this, 10, "", ref mainSideLine2);
            Plane planed2 = Plane.ZX;
            planed2.Rotate(Math.PI, Vector3D.AxisX, Point3D.Origin);
            planed2.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            Point3D DSCenter = new Point3D((ridgePoint2.BasePoint3D.X + mainSideLine2.StartBasePoint.BasePoint3D.X) / 2, ridgePoint2.BasePoint3D.Y, ridgePoint2.BasePoint3D.Z + 300);
            LinearDim DSCLine = new LinearDim(planed2, new Point3D((mainSideLine2.StartBasePoint.BasePoint3D.X + mainSideLine2.EndBasePoint.BasePoint3D.X) / 2, (mainSideLine2.StartBasePoint.BasePoint3D.Y + mainSideLine2.EndBasePoint.BasePoint3D.Y) / 2, (mainSideLine2.StartBasePoint.BasePoint3D.Z + mainSideLine2.EndBasePoint.BasePoint3D.Z) / 2), ridgePoint2.BasePoint3D, new Point3D(DSCenter.X, DSCenter.Y, DSCenter.Z), 300);
            DSCLine.LineWeight = 5;
            DSCLine.TextOverride = " ";
            string DsLable = strName + ":" + DSCLine.Distance.ToString("0.##");
            BuildGauge gauge4 = new BuildGauge();
            gauge4.Name = strName;
            gauge4.GaugeLabel = new LeaderAndText(DSCenter, DsLable, new Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge4.BaseEntity = DSCLine;
            gauge4.ViewType = GaugeViewType;
            Gauges.Add(gauge4);
        }

        #region 方向计算
        /// <summary>
        /// 计算构件显示的方位向量
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // Starts from the base class's vector and replaces it only for faces whose name
            // contains one of the four listed markers. All four get the same (0,-1,1), and any
            // other face keeps the base result.
            Vector3D faceVector = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
                faceVector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面02"))
                faceVector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面03"))
                faceVector = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面04"))
                faceVector = new Vector3D(0, -1, 1);
            return faceVector;
        }
        #endregion

        public override void Serialize(ZalveZa.TD.BuildDesigner.Utils.FRWriter writer)
        {
            // The base state is written first. The six parameters follow under the same names the
            // formulas use, and Deserialize reads them back under matching keys.
            base.Serialize(writer);
            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("W", this.TotalDepth);
            writer.WriteFloat("L", this.TotalLength);
            writer.WriteFloat("H1", this.BodyHeight);
            writer.WriteFloat("D1", this.LeftInnerOffset1);
            writer.WriteFloat("D2", this.LeftInnerOffset2);
        }
        public override void Deserialize(ZalveZa.TD.BuildDesigner.Utils.FRReader reader)
        {
            // The base state is restored before the parameters, mirroring Serialize. Each key read
            // here must match a key written there.
            base.Deserialize(reader);
            this.TotalHeight = reader.ReadFloat("H");
            this.TotalDepth = reader.ReadFloat("W");
            this.TotalLength = reader.ReadFloat("L");
            this.BodyHeight = reader.ReadFloat("H1");
            this.LeftInnerOffset1 = reader.ReadFloat("D1");
            this.LeftInnerOffset2 = reader.ReadFloat("D2");
        }

    }
}
