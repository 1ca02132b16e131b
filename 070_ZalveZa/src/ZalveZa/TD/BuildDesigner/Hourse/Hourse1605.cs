/*
 * Builds a parametric building model whose outline, pillars and sloped top follow four dimensions:
 * total width L, depth W, total height H and front height H1. InitHourse inserts points, lines and
 * surfaces into the owning BuildPage and gives each line a length formula over those parameters.
 * It also keeps four of the lines in fields. SelectedHouseGauge and CreateGauge later look those
 * lines up again through BuildHelper.GetFormulaBuildLine and measure along them with red linear
 * dimensions. The parameter values are exposed as strings and stored or restored through FRWriter
 * and FRReader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// Building unit 1605: four floor corners, pillars at H1 on two corners and at H on the other
    /// two, and a top surface that rises from the H1 edge to the H edge.
    /// </summary>
    public class Hourse1605 : BuildHourse
    {
        public Hourse1605()
        {
        }

        public Hourse1605(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// The numeric prefix in each DisplayName gives the property grid a fixed sort order, 1 to
        /// 4. L is used as the length formula of two floor edges.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("1:总宽度L")]

        public float L { get; set; }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("2:总深度W")]

        public float W { get; set; }

        /// <summary>
        /// H is the full height of the pillars raised from floor points W and S. The segments above
        /// H1 on those pillars have length H-H1.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("3:总高度H")]

        public float H { get; set; }

        /// <summary>
        /// H1 is the height of the pillars at the origin and L corners, where the top surface meets
        /// the side edges.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("4:正面高度H1")]

        public float H1 { get; set; }





        /// <summary>
        /// These lines are set in InitHourse and passed by ref to BuildHelper.GetFormulaBuildLine
        /// before each dimension is drawn, so that call can replace them. They are null until one
        /// of those two paths sets them.
        /// </summary>
        private BuildLine BuildLineL;
        private BuildLine BuildLineW;
        private BuildLine BuildLineH;
        private BuildLine BuildLineH1;

        /// <summary>
        /// Fixed identifier for this model type; every instance reports 1605.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1605;
            }
        }


        /// <summary>
        /// Builds the whole model in three stages: floor outline, vertical and top lines, then
        /// surfaces. Later stages reuse the points and lines created earlier, so the stages must
        /// run in this order.
        /// </summary>
        public override void InitHourse()
        {
            // Every insertion below goes through this page with this model passed as owner.
            BuildPage thisPage = (BuildPage)this.FindPage();
            #region *底面* 

            // Starting positions of the four floor corners, in traversal order origin, L, W, S:
            // (0,0), (300,0), (300,200), (220,200) at floor level.
            Point3D PointZero = new Point3D(0, 0, 0);
            Point3D PointL = new Point3D(300, 0, 0);
            Point3D PointLW = new Point3D(300, 200, 0);
            Point3D PointSS = new Point3D(220, 200, 0);


            // Each corner is inserted as a FloorPoint. The returned Point objects are the
            // endpoints for both the floor edges and the pillars.
            Point FloorPointZero = (Point)thisPage.InsertPoint(this, PointZero, enPointMode.FloorPoint);
            Point FloorPointL = (Point)thisPage.InsertPoint(this, PointL, enPointMode.FloorPoint);
            Point FloorPointW = (Point)thisPage.InsertPoint(this, PointLW, enPointMode.FloorPoint);
            Point FloorPointS = (Point)thisPage.InsertPoint(this, PointSS, enPointMode.FloorPoint);

            new BuildPoint(FloorPointZero);
            new BuildPoint(FloorPointL);
            new BuildPoint(FloorPointW);
            new BuildPoint(FloorPointS);

            // The floor edges run origin to L to W to S and back, forming a closed loop. Each edge
            // is taken from the inserted entity's EntityData.
            BuildLine BrmFloorBaseLineL = thisPage.InsertLine(this, FloorPointZero, FloorPointL, enLineMode.FloorBase).EntityData as BuildLine;
            BrmFloorBaseLineL.InputLengthFormula = "L";

            BuildLine BuildLineY = thisPage.InsertLine(this, FloorPointL, FloorPointW, enLineMode.FloorBase).EntityData as BuildLine;
            BuildLineY.InputLengthFormula = "W";

            BuildLine BuildLineLen = thisPage.InsertLine(this, FloorPointW, FloorPointS, enLineMode.FloorBase).EntityData as BuildLine;
            BuildLineLen.InputLengthFormula = "L";

            // The last edge, S back to the origin, gets an empty length formula and is typed
            // CloseLine, so no parameter names its length.
            BuildLine BuildLineLen1 = thisPage.InsertLine(this, FloorPointS, FloorPointZero, enLineMode.FloorBase).EntityData as BuildLine;
            BuildLineLen1.InputLengthFormula = "";
            BuildLineLen1.BuildLineType = enBuildLineType.CloseLine;

            // All four floor edges get the same start-angle formula, 90.
            BrmFloorBaseLineL.InputStartAngleFormula = "90";
            BuildLineY.InputStartAngleFormula = "90";
            BuildLineLen.InputStartAngleFormula = "90";
            BuildLineLen1.InputStartAngleFormula = "90";

            // Applies one face-side pair (InSide, OutSide) and all-zero numeric settings to the
            // four floor edges together.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, BrmFloorBaseLineL, BuildLineY, BuildLineLen, BuildLineLen1);
            // The origin-to-L edge and the L-to-W edge are kept for the L and W dimensions.
            this.BuildLineL = BrmFloorBaseLineL;
            this.BuildLineW = BuildLineY;

            #endregion

            #region 主视图正面
            // The upper points sit at z=200 (the H1 level) and z=300 (the H level). With these
            // values H-H1 is 100, matching the length of the top segments created below.
            Point3D PointBaseZero_H1 = new Point3D(0, 0, 200);
            Point3D PointBaseL_H1 = new Point3D(300, 0, 200);
            Point3D PointBaseW_H1 = new Point3D(0, 0, 200);
            Point3D PointBaseS_H1 = new Point3D(300, 0, 200);
            Point3D PointBaseW_H = new Point3D(0, 0, 300);
            Point3D PointBaseS_H = new Point3D(300, 0, 300);

            Point MainSidePointZero = (Point)thisPage.InsertPoint(this, PointBaseZero_H1, enPointMode.MainSidePoint);
            Point MainSidePointL = (Point)thisPage.InsertPoint(this, PointBaseL_H1, enPointMode.MainSidePoint);
            Point MainSidePointW = (Point)thisPage.InsertPoint(this, PointBaseW_H1, enPointMode.MainSidePoint);
            Point MainSidePointS = (Point)thisPage.InsertPoint(this, PointBaseS_H1, enPointMode.MainSidePoint);
            Point MainSidePointWH = (Point)thisPage.InsertPoint(this, PointBaseW_H, enPointMode.MainSidePoint);
            Point MainSidePointSH = (Point)thisPage.InsertPoint(this, PointBaseS_H, enPointMode.MainSidePoint);

            // Pillars from the origin, L, W and S floor points reach the H1 level. Two more
            // pillars from W and S reach the H level.
            BuildLine PillarLineZero = thisPage.InsertLine(this, FloorPointZero, MainSidePointZero, enLineMode.PillarLine).EntityData as BuildLine;
            PillarLineZero.InputLengthFormula = "H1";
            BuildLine PillarLineL = thisPage.InsertLine(this, FloorPointL, MainSidePointL, enLineMode.PillarLine).EntityData as BuildLine;
            PillarLineL.InputLengthFormula = "H1";
            BuildLine PillarLineW = thisPage.InsertLine(this, FloorPointW, MainSidePointW, enLineMode.PillarLine).EntityData as BuildLine;
            PillarLineW.InputLengthFormula = "H1";
            BuildLine PillarLineS = thisPage.InsertLine(this, FloorPointS, MainSidePointS, enLineMode.PillarLine).EntityData as BuildLine;
            PillarLineS.InputLengthFormula = "H1";
            BuildLine PillarLineWH = thisPage.InsertLine(this, FloorPointW, MainSidePointWH, enLineMode.PillarLine).EntityData as BuildLine;
            PillarLineWH.InputLengthFormula = "H";
            BuildLine PillarLineSH = thisPage.InsertLine(this, FloorPointS, MainSidePointSH, enLineMode.PillarLine).EntityData as BuildLine;
            PillarLineSH.InputLengthFormula = "H";
            // These segments join the H1 point to the H point above W and S. For example, H=300
            // and H1=200 give 300-200=100.
            BuildLine PillarLineSTop = thisPage.InsertLine(this, MainSidePointS, MainSidePointSH, enLineMode.PillarLine).EntityData as BuildLine;
            PillarLineSTop.InputLengthFormula = "H-H1";
            BuildLine PillarLineWTop = thisPage.InsertLine(this, MainSidePointW, MainSidePointWH, enLineMode.PillarLine).EntityData as BuildLine;
            PillarLineWTop.InputLengthFormula = "H-H1";

            // The pillars listed here share OutSide/InSide faces, with 125 in the first and last
            // numeric slots.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, PillarLineZero, PillarLineL, PillarLineWH, PillarLineSH, PillarLineSTop, PillarLineWTop);
            // The W-to-H pillar, rising the full height, becomes the H reference. The origin
            // pillar becomes the H1 reference.
            this.BuildLineH = PillarLineWH;
            this.BuildLineH1 = PillarLineZero;

            // Top edges: the front edge at H1, the back edge at H, and the two sloped edges
            // joining H1 corners to H corners. Together they outline the sloped top.
            BuildLine MainSideLineZeroL = thisPage.InsertLine(this, MainSidePointZero, MainSidePointL, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine MainSideLineWHSH = thisPage.InsertLine(this, MainSidePointWH, MainSidePointSH, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine MainSideLineLWH = thisPage.InsertLine(this, MainSidePointL, MainSidePointWH, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine MainSideLineSHZero = thisPage.InsertLine(this, MainSidePointSH, MainSidePointZero, enLineMode.MainSideLine).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, MainSideLineZeroL, MainSideLineWHSH, MainSideLineLWH, MainSideLineSHZero);

            // These edges join the H1 corners along the two sides. Each closes a side face
            // underneath and a triangle above.
            BuildLine MainSideLineLW = thisPage.InsertLine(this, MainSidePointL, MainSidePointW, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine MainSideLineSZero = thisPage.InsertLine(this, MainSidePointS, MainSidePointZero, enLineMode.MainSideLine).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, MainSideLineLW, MainSideLineSZero);
            #endregion

            #region 实体模型
            // Each side face is bounded by one floor edge, two pillars and one top edge, all
            // passed as their BaseLine geometry.
            thisPage.InsertSurface(this, enSurfaceMode.SideFace, BrmFloorBaseLineL.BaseLine, PillarLineZero.BaseLine, MainSideLineZeroL.BaseLine, PillarLineL.BaseLine);
            thisPage.InsertSurface(this, enSurfaceMode.SideFace, BuildLineY.BaseLine, PillarLineL.BaseLine, MainSideLineLW.BaseLine, PillarLineW.BaseLine);
            thisPage.InsertSurface(this, enSurfaceMode.SideFace, BuildLineLen.BaseLine, PillarLineSH.BaseLine, MainSideLineWHSH.BaseLine, PillarLineWH.BaseLine);
            thisPage.InsertSurface(this, enSurfaceMode.SideFace, BuildLineLen1.BaseLine, PillarLineZero.BaseLine, MainSideLineSZero.BaseLine, PillarLineS.BaseLine);

            // The two triangles fill the gap on each side between the H1 edge, the sloped edge and
            // the H-H1 segment.
            thisPage.InsertSurface(this, enSurfaceMode.TopFace, MainSideLineSZero.BaseLine, MainSideLineSHZero.BaseLine, PillarLineSTop.BaseLine);
            thisPage.InsertSurface(this, enSurfaceMode.TopFace, MainSideLineLW.BaseLine, MainSideLineLWH.BaseLine, PillarLineWTop.BaseLine);
            // The four-sided top face spans the low front edge and the high back edge, forming the
            // sloped top.
            thisPage.InsertSurface(this, enSurfaceMode.TopFace, MainSideLineWHSH.BaseLine, MainSideLineSHZero.BaseLine, MainSideLineZeroL.BaseLine, MainSideLineLWH.BaseLine);

            #endregion

        }







        /// <summary>
        /// Shows one dimension for the parameter named by strGaugeCode and turns the view toward
        /// it. Any earlier gauge labels and labels are removed first, so only one parameter is
        /// dimensioned at a time.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);
            // Default view direction along +Z. An unmatched code draws nothing and keeps this
            // vector.
            Vector3D vecX = new Vector3D(0, 0, 1);
            BuildPage thisPage = (BuildPage)this.FindPage();
            // Clears the gauge-label layer and all view labels before drawing, so repeated calls
            // do not stack dimensions.
            TDLayerIndex.RemoveWithLayerIndex(thisPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            thisPage.ViewLayout.Labels.Clear();
            switch (strGaugeCode)
            {
                case "L":
                    {

                        // Looks up the L line by index 1 and formula name before measuring, so the
                        // dimension follows the line's current endpoints.
                        BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref BuildLineL);

                        // Midpoint of the line. For the starting edge (0,0,0)-(300,0,0) this gives
                        // (150,0,0), and the dimension line is placed at (150,-500,0).
                        Point3D pMiddle = new Point3D((BuildLineL.StartBasePoint.BasePoint3D.X + BuildLineL.EndBasePoint.BasePoint3D.X) / 2, (BuildLineL.StartBasePoint.BasePoint3D.Y + BuildLineL.EndBasePoint.BasePoint3D.Y) / 2, (BuildLineL.StartBasePoint.BasePoint3D.Z + BuildLineL.EndBasePoint.BasePoint3D.Z) / 2);

                        // Measured in the XY plane, so it reads the horizontal length. The last
                        // argument, 300, is the text height.
                        LinearDim ld = new LinearDim(Plane.XY, BuildLineL.StartBasePoint.BasePoint3D, BuildLineL.EndBasePoint.BasePoint3D,
                        new Point3D(pMiddle.X, pMiddle.Y - 500, pMiddle.Z), 300);

                        ld.LineWeight = 5;
                        // Puts a red label showing the code at the line's midpoint.
                        thisPage.ViewLayout.Labels.Add(new LeaderAndText(pMiddle, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        // Adds the dimension in red with layer index 15.
                        thisPage.ViewLayout.Entities.Add(ld, 15, System.Drawing.Color.Red);

                        // Each matched case ends with the same view vector, (0,-1,1), looking from
                        // the front and above.
                        vecX = new Vector3D(0, -1, 1);
                    }
                    break;
                case "W":
                    {

                        BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref BuildLineW);

                        // XY rotated a quarter turn about Z, so the dimension runs along Y, the
                        // depth direction. It is offset by 500 in +X.
                        Plane planeW = Plane.XY;
                        planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                        Point3D pMiddle = new Point3D((BuildLineW.StartBasePoint.BasePoint3D.X + BuildLineW.EndBasePoint.BasePoint3D.X) / 2, (BuildLineW.StartBasePoint.BasePoint3D.Y + BuildLineW.EndBasePoint.BasePoint3D.Y) / 2, (BuildLineW.StartBasePoint.BasePoint3D.Z + BuildLineW.EndBasePoint.BasePoint3D.Z) / 2);
                        LinearDim ld = new LinearDim(planeW, BuildLineW.StartBasePoint.BasePoint3D, BuildLineW.EndBasePoint.BasePoint3D,
                        new Point3D(pMiddle.X + 500, pMiddle.Y, pMiddle.Z), 300);

                        ld.LineWeight = 5;
                        thisPage.ViewLayout.Labels.Add(new LeaderAndText(pMiddle, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        thisPage.ViewLayout.Entities.Add(ld, 15, System.Drawing.Color.Red);

                        vecX = new Vector3D(0, -1, 1);
                    }
                    break;
                case "H":
                    {

                        // The H line is looked up by index 8 here; CreateGauge uses index 7 for H.
                        BuildHelper.GetFormulaBuildLine(this, 8, strGaugeCode, ref BuildLineH);

                        // Measured in the ZX plane so it reads vertical height, offset by 500 in
                        // -X.
                        Plane planeH = Plane.ZX;
                        Point3D pMiddle = new Point3D((BuildLineH.StartBasePoint.BasePoint3D.X + BuildLineH.EndBasePoint.BasePoint3D.X) / 2, (BuildLineH.StartBasePoint.BasePoint3D.Y + BuildLineH.EndBasePoint.BasePoint3D.Y) / 2, (BuildLineH.StartBasePoint.BasePoint3D.Z + BuildLineH.EndBasePoint.BasePoint3D.Z) / 2);
                        LinearDim ld1 = new LinearDim(planeH, BuildLineH.StartBasePoint.BasePoint3D, BuildLineH.EndBasePoint.BasePoint3D,
                         new Point3D(pMiddle.X - 500, pMiddle.Y, pMiddle.Z), 300);

                        ld1.LineWeight = 5;
                        thisPage.ViewLayout.Labels.Add(new LeaderAndText(pMiddle, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        thisPage.ViewLayout.Entities.Add(ld1, 15, System.Drawing.Color.Red);

                        vecX = new Vector3D(0, -1, 1);
                    }
                    break;
                case "H1":
                    {

                        BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref BuildLineH1);

                        // ZX rotated a half turn about Z, so the dimension is drawn facing the
                        // opposite way. Its offset is 200, smaller than the other cases.
                        Plane planeH1 = Plane.ZX;
                        planeH1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                        Point3D pMiddle = new Point3D((BuildLineH1.StartBasePoint.BasePoint3D.X + BuildLineH1.EndBasePoint.BasePoint3D.X) / 2, (BuildLineH1.StartBasePoint.BasePoint3D.Y + BuildLineH1.EndBasePoint.BasePoint3D.Y) / 2, (BuildLineH1.StartBasePoint.BasePoint3D.Z + BuildLineH1.EndBasePoint.BasePoint3D.Z) / 2);
                        LinearDim ld2 = new LinearDim(planeH1, BuildLineH1.StartBasePoint.BasePoint3D, BuildLineH1.EndBasePoint.BasePoint3D,
                        new Point3D(pMiddle.X - 200, pMiddle.Y, pMiddle.Z), 300);

                        ld2.LineWeight = 5;
                        thisPage.ViewLayout.Labels.Add(new LeaderAndText(pMiddle, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                        thisPage.ViewLayout.Entities.Add(ld2, 15, System.Drawing.Color.Red);

                        vecX = new Vector3D(0, -1, 1);
                    }
                    break;
            }
            // Applies whichever direction the switch left in vecX.
            thisPage.ViewLayout.SetView(vecX, true, 10, false);
        }

        /// <summary>
        /// Returns the four parameters keyed by their names. float.ToString uses the current
        /// culture, so the decimal separator can vary between machines.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            return new Dictionary<string, string>()
           {
               { "H",this.H.ToString()},
               { "L", this.L.ToString()},
               { "W", this.W.ToString()},
                { "H1", this.H1.ToString()}
           };
        }



        /// <summary>
        /// Rebuilds the Gauges list from scratch with one entry per parameter, in the order L, W,
        /// H, H1. Each entry pairs a dimension with a separate label, and each line is looked up
        /// again first.
        /// </summary>
        public override void CreateGauge()
        {
            string parmname = string.Empty;

            Gauges.Clear();

            parmname = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, parmname, ref BuildLineL);

            // The label point is the line's midpoint moved 300 in -Y. The dimension line is placed
            // through the same point, so the label sits on it.
            Point3D pLengthNote = new Point3D((BuildLineL.StartBasePoint.BasePoint3D.X + BuildLineL.EndBasePoint.BasePoint3D.X) / 2, (BuildLineL.StartBasePoint.BasePoint3D.Y + BuildLineL.EndBasePoint.BasePoint3D.Y) / 2 - 300, (BuildLineL.StartBasePoint.BasePoint3D.Z + BuildLineL.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim LengthGauge = new LinearDim(Plane.XY, BuildLineL.StartBasePoint.BasePoint3D, BuildLineL.EndBasePoint.BasePoint3D,
              new Point3D(pLengthNote.X, pLengthNote.Y, pLengthNote.Z), 300);
            LengthGauge.LineWeight = 5;
            // Hides the dimension's own text with a single space; the LeaderAndText label carries
            // the value instead.
            LengthGauge.TextOverride = " ";
            // The label reads name, colon, then the measured distance with at most two decimals.
            // For example, 300 gives "L:300" and 123.456 gives "L:123.46".
            string strLGauge = parmname + ":" + LengthGauge.Distance.ToString("0.##");
            BuildGauge LNG = new BuildGauge();
            LNG.Name = parmname;
            LNG.GaugeLabel = new LeaderAndText(pLengthNote, strLGauge, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            LNG.BaseEntity = LengthGauge;
            // Each gauge records a view type given as a numeric cast of devDept.Eyeshot.viewType.
            LNG.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(LNG);

            parmname = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, parmname, ref BuildLineW);

            Plane SGPlaneXYW = Plane.XY;
            SGPlaneXYW.Rotate((Math.PI / 2), Vector3D.AxisZ, Point3D.Origin);
            // The W label moves 300 in +X from the midpoint of the depth edge. The plane is
            // rotated a quarter turn so the measurement runs along Y.
            Point3D pWNote = new Point3D((BuildLineW.StartBasePoint.BasePoint3D.X + BuildLineW.EndBasePoint.BasePoint3D.X) / 2 + 300, (BuildLineW.StartBasePoint.BasePoint3D.Y + BuildLineW.EndBasePoint.BasePoint3D.Y) / 2, (BuildLineW.StartBasePoint.BasePoint3D.Z + BuildLineW.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim WGauge = new LinearDim(SGPlaneXYW, BuildLineW.StartBasePoint.BasePoint3D, BuildLineW.EndBasePoint.BasePoint3D,
              new Point3D(pWNote.X, pWNote.Y, pWNote.Z), 300);
            WGauge.LineWeight = 5;
            WGauge.TextOverride = " ";
            string strWGauge = parmname + ":" + WGauge.Distance.ToString("0.##");
            BuildGauge WNG = new BuildGauge();
            WNG.Name = parmname;
            WNG.GaugeLabel = new LeaderAndText(pWNote, strWGauge, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            WNG.BaseEntity = WGauge;
            WNG.ViewType = (devDept.Eyeshot.viewType)15;
            Gauges.Add(WNG);

            parmname = "H";
            // H uses lookup index 7 here, against 8 in SelectedHouseGauge.
            BuildHelper.GetFormulaBuildLine(this, 7, parmname, ref BuildLineH);

            Plane SGPlaneZXH = Plane.ZX;
            // The H label moves 300 in +X in the unrotated ZX plane. The H1 label below moves 300
            // in -X with the plane turned a half turn.
            Point3D pHNote = new Point3D((BuildLineH.StartBasePoint.BasePoint3D.X + BuildLineH.EndBasePoint.BasePoint3D.X) / 2 + 300, (BuildLineH.StartBasePoint.BasePoint3D.Y + BuildLineH.EndBasePoint.BasePoint3D.Y) / 2, (BuildLineH.StartBasePoint.BasePoint3D.Z + BuildLineH.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim HGauge = new LinearDim(SGPlaneZXH, BuildLineH.StartBasePoint.BasePoint3D, BuildLineH.EndBasePoint.BasePoint3D,
              new Point3D(pHNote.X, pHNote.Y, pHNote.Z), 300);
            HGauge.LineWeight = 5;
            HGauge.TextOverride = " ";
            string strHGauge = parmname + ":" + HGauge.Distance.ToString("0.##");
            BuildGauge HNG = new BuildGauge();
            HNG.Name = parmname;
            HNG.GaugeLabel = new LeaderAndText(pHNote, strHGauge, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            HNG.BaseEntity = HGauge;
            HNG.ViewType = (devDept.Eyeshot.viewType)19;
            Gauges.Add(HNG);

            parmname = "H1";
            BuildHelper.GetFormulaBuildLine(this, 5, parmname, ref BuildLineH1);

            Plane SGPlaneZXH1 = Plane.ZX;
            SGPlaneZXH1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pH1Note = new Point3D((BuildLineH1.StartBasePoint.BasePoint3D.X + BuildLineH1.EndBasePoint.BasePoint3D.X) / 2 - 300, (BuildLineH1.StartBasePoint.BasePoint3D.Y + BuildLineH1.EndBasePoint.BasePoint3D.Y) / 2, (BuildLineH1.StartBasePoint.BasePoint3D.Z + BuildLineH1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim H1Gauge = new LinearDim(SGPlaneZXH1, BuildLineH1.StartBasePoint.BasePoint3D, BuildLineH1.EndBasePoint.BasePoint3D,
              new Point3D(pH1Note.X, pH1Note.Y, pH1Note.Z), 300);
            H1Gauge.LineWeight = 5;
            H1Gauge.TextOverride = " ";
            string strH1Gauge = parmname + ":" + H1Gauge.Distance.ToString("0.##");
            BuildGauge H1NG = new BuildGauge();
            H1NG.Name = parmname;
            H1NG.GaugeLabel = new LeaderAndText(pH1Note, strH1Gauge, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            H1NG.BaseEntity = H1Gauge;
            H1NG.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(H1NG);

        }
        /// <summary>
        /// Starts from the base class vector and overrides it for faces whose name contains any of
        /// the four markers below. Every match yields (0,-1,1), so the nesting order does not
        /// change the result; other faces keep the base vector.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D VT = base.GetViewVector(face);
            if (face.Name.Contains("面04"))
            {
                VT = new Vector3D(0, -1, 1);
            }
            else
            {
                if (face.Name.Contains("面02"))
                {
                    VT = new Vector3D(0, -1, 1);
                }
                else
                {
                    if (face.Name.Contains("面01"))
                    {
                        VT = new Vector3D(0, -1, 1);
                    }
                    else
                    {
                        if (face.Name.Contains("面03"))
                        {
                            VT = new Vector3D(0, -1, 1);
                        }
                    }
                }
            }

            return VT;
        }

        /// <summary>
        /// Writes the base state first, then the parameters under the keys H, W, L, H and H1, with
        /// H written twice.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("L", this.L);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("H1", this.H1);

        }
        /// <summary>
        /// Reads the base state first, then the same keys in the same order Serialize wrote them, H
        /// included twice. Any change to one method needs the same change in the other.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.W = reader.ReadFloat("W");
            this.L = reader.ReadFloat("L");
            this.H = reader.ReadFloat("H");
            this.H1= reader.ReadFloat("H1");
        }

    }
}
