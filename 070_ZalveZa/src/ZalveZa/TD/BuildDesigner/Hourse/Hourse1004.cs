/*
 * Builds a parametric house on a BuildPage from seven float parameters and draws dimension
 * annotations for them in the Eyeshot viewport. InitHourse inserts eight floor points and eight
 * top points, joins them with floor, pillar and top lines whose lengths are formula strings over
 * the parameter names, spans side faces and a top face across those lines, and caches the lines
 * and points that the dimensions need in fields. ReadBuildHouseParmValue supplies the parameter
 * values under the same names the formulas use. CreateGauge fills the Gauges list with one
 * dimension per parameter, and SelectedHouseGauge draws a single dimension straight into the
 * viewport. Both first pass the cached fields to BuildHelper by ref, then measure between the base
 * points of what comes back. Serialize and Deserialize persist the seven parameters after the base
 * state.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using ZalveZa.TD.BuildDesigner.Utils;
using ZalveZa.TD.BuildDesigner.Hourse;
using Point = devDept.Eyeshot.Entities.Point;
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// House shape with unit id 1004: an eight-point outline extruded by pillar lines to a matching
    /// top outline, sized by L, W, W1, W2, H, L1 and L2.
    /// </summary>
    public class Hourse1004 : BuildHourse
    {
        /// <summary>
        /// Parameterless constructor; it passes no page to the base, so FindPage must still resolve
        /// a BuildPage before InitHourse or the gauge methods run.
        /// </summary>
        public Hourse1004()
        {
        }

        /// <summary>
        /// Attaches the house to the given page through the base constructor.
        /// </summary>
        public Hourse1004(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Cached lines and points that the dimensions measure. InitHourse assigns them, and each
        /// gauge method hands them to BuildHelper by ref, which may replace them before they are
        /// read.
        /// </summary>
        private BuildLine lineL;
        private BuildLine lineW1;
        private BuildLine lineW2;
        private BuildLine lineH;
        private BuildLine lineL1;
        private BuildLine lineL2;
        /// <summary>
        /// Two outline corners measured against each other for W; W is taken between corners rather
        /// than along one line.
        /// </summary>
        private BuildPoint pointWStart;
        private BuildPoint pointWEnd;
        /// <summary>
        /// The top closing line and two top edges, kept from InitHourse (line24, line22 and
        /// line19).
        /// </summary>
        private BuildLine topCloseLine;
        private BuildLine topLine06;
        private BuildLine topLine03;

        /// <summary>
        /// Parameters are shown in a property grid through DisplayName and Browsable; the number
        /// before the colon is part of the display name text.
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public float L { get; set; }
        [DisplayName("2:深度W"), Browsable(true)]
        public float W { get; set; }
        [DisplayName("3:左侧宽度W1"), Browsable(true)]
        public float W1 { get; set; }
        [DisplayName("4:右侧宽度W2"), Browsable(true)]
        public float W2 { get; set; }
        [DisplayName("5:总高度H"), Browsable(true)]
        public float H { get; set; }
        [DisplayName("6:左侧长度L1"), Browsable(true)]
        public float L1 { get; set; }
        [DisplayName("6:右侧长度L2"), Browsable(true)]
        public float L2 { get; set; }
        /// <summary>
        /// Fixed unit id this shape reports to the framework.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1004;
            }
        }
        /// <summary>
        /// Creates the geometry in a fixed order: points, floor lines, pillars, top lines, then
        /// surfaces. Surfaces are built from the BaseLine of lines that already exist, and pillars
        /// join floor points to top points, so this order cannot be rearranged.
        /// </summary>
        public override void InitHourse()
        {
            // The cast throws InvalidCastException if the owning page is not a BuildPage.
            BuildPage pg = ((BuildPage)this.FindPage());
            // Initial floor coordinates on z = 0. The line formulas carry the real sizes, so these
            // only seed the layout. p6, p7 and p8 share one position, which gives three points at
            // the same spot.
            Point3D p1 = new Point3D(0, 0, 0);
            Point3D p2 = new Point3D(300, 0, 0);
            Point3D p3 = new Point3D(300, 200, 0);
            Point3D p4 = new Point3D(220, 200, 0);
            Point3D p5 = new Point3D(220, 80, 0);
            Point3D p6 = new Point3D(0, 80, 0);
            Point3D p7 = new Point3D(0, 80, 0);
            Point3D p8 = new Point3D(0, 80, 0);

            // Each floor point is registered as a FloorPoint of this house. The result is cast to
            // the Eyeshot Point entity through the alias in the using list.
            Point station01 = (Point)pg.InsertPoint(this, p1, enPointMode.FloorPoint);
            Point station02 = (Point)pg.InsertPoint(this, p2, enPointMode.FloorPoint);
            Point station03 = (Point)pg.InsertPoint(this, p3, enPointMode.FloorPoint);
            Point station04 = (Point)pg.InsertPoint(this, p4, enPointMode.FloorPoint);
            Point station05 = (Point)pg.InsertPoint(this, p5, enPointMode.FloorPoint);
            Point station06 = (Point)pg.InsertPoint(this, p6, enPointMode.FloorPoint);
            Point station07 = (Point)pg.InsertPoint(this, p7, enPointMode.FloorPoint);
            Point station08 = (Point)pg.InsertPoint(this, p8, enPointMode.FloorPoint);

            // Only the wrappers for station04 and station07 are kept; they become pointWEnd and
            // pointWStart for the W dimension.
            new BuildPoint(station01);
            new BuildPoint(station02);
            new BuildPoint(station03);
            BuildPoint bpoint04 = new BuildPoint(station04);
            new BuildPoint(station05);
            new BuildPoint(station06);
            BuildPoint bpoint07 = new BuildPoint(station07);
            new BuildPoint(station08);

            // The inserted entity's EntityData is read with 'as', so a non-BuildLine result gives
            // null and the next line throws NullReferenceException.
            BuildLine line01 = pg.InsertLine(this, station01, station02, enLineMode.FloorBase).EntityData as BuildLine;
            line01.InputLengthFormula = "L1";
            BuildLine line02 = pg.InsertLine(this, station02, station03, enLineMode.FloorBase).EntityData as BuildLine;
            line02.InputLengthFormula = "W-W1";
            BuildLine line03 = pg.InsertLine(this, station03, station04, enLineMode.FloorBase).EntityData as BuildLine;
            // Formulas are text over the parameter names from ReadBuildHouseParmValue. As
            // arithmetic, L=300, L1=100 and L2=80 gives this edge 120.
            line03.InputLengthFormula = "L-L1-L2";
            BuildLine line04 = pg.InsertLine(this, station04, station05, enLineMode.FloorBase).EntityData as BuildLine;
            line04.InputLengthFormula = "W-W2";
            BuildLine line05 = pg.InsertLine(this, station05, station06, enLineMode.FloorBase).EntityData as BuildLine;
            line05.InputLengthFormula = "L2";
            BuildLine line06 = pg.InsertLine(this, station06, station07, enLineMode.FloorBase).EntityData as BuildLine;
            line06.InputLengthFormula = "W2";
            BuildLine line07 = pg.InsertLine(this, station07, station08, enLineMode.FloorBase).EntityData as BuildLine;
            line07.InputLengthFormula = "L";
            // The last floor line closes the loop back to station01, is marked CloseLine and gets
            // no length formula.
            BuildLine line08 = pg.InsertLine(this, station08, station01, enLineMode.FloorBase).EntityData as BuildLine;
            line08.BuildLineType = enBuildLineType.CloseLine;

            // Start angles are formula strings too. line02 and line05 get 270 and every other
            // floor line gets 90.
            line01.InputStartAngleFormula = "90";
            line02.InputStartAngleFormula = "270";
            line03.InputStartAngleFormula = "90";
            line04.InputStartAngleFormula = "90";
            line05.InputStartAngleFormula = "270";
            line06.InputStartAngleFormula = "90";
            line07.InputStartAngleFormula = "90";
            line08.InputStartAngleFormula = "90";

            // All eight floor lines get InSide and OutSide with the four numeric values at 0.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, line01, line02, line03, line04, line05, line06, line07, line08);

            // Stores the floor lines and corners that the gauges start from: L on line07, L1 on
            // line01, L2 on line05, W1 on line08, W2 on line06.
            this.lineL = line07;
            this.lineL1 = line01;
            this.lineL2 = line05;
            this.pointWStart = bpoint07;
            this.pointWEnd = bpoint04;
            this.lineW1 = line08;
            this.lineW2 = line06;

            // Top outline seeds at z = 200, inserted as MainSidePoint instead of FloorPoint.
            Point3D p9 = new Point3D(0, 0, 200);
            Point3D p10 = new Point3D(300, 0, 200);
            Point3D p11 = new Point3D(300, 200, 200);
            Point3D p12 = new Point3D(220, 200, 200);
            Point3D p13 = new Point3D(220, 80, 200);
            Point3D p14 = new Point3D(0, 80, 200);
            Point3D p15 = new Point3D(220, 80, 200);
            Point3D p16 = new Point3D(0, 80, 200);

            // station09 to station16 pair with station01 to station08 by index; the pillars and
            // top lines below rely on that pairing.
            Point station09 = (Point)pg.InsertPoint(this, p9, enPointMode.MainSidePoint);
            Point station10 = (Point)pg.InsertPoint(this, p10, enPointMode.MainSidePoint);
            Point station11 = (Point)pg.InsertPoint(this, p11, enPointMode.MainSidePoint);
            Point station12 = (Point)pg.InsertPoint(this, p12, enPointMode.MainSidePoint);
            Point station13 = (Point)pg.InsertPoint(this, p13, enPointMode.MainSidePoint);
            Point station14 = (Point)pg.InsertPoint(this, p14, enPointMode.MainSidePoint);
            Point station15 = (Point)pg.InsertPoint(this, p15, enPointMode.MainSidePoint);
            Point station16 = (Point)pg.InsertPoint(this, p16, enPointMode.MainSidePoint);

            // Each pillar runs from a floor point to its paired top point, and every pillar gets
            // the formula H.
            BuildLine line09 = pg.InsertLine(this, station01, station09, enLineMode.PillarLine).EntityData as BuildLine;
            line09.InputLengthFormula = "H";
            BuildLine line10 = pg.InsertLine(this, station02, station10, enLineMode.PillarLine).EntityData as BuildLine;
            line10.InputLengthFormula = "H";
            BuildLine line11 = pg.InsertLine(this, station03, station11, enLineMode.PillarLine).EntityData as BuildLine;
            line11.InputLengthFormula = "H";
            BuildLine line12 = pg.InsertLine(this, station04, station12, enLineMode.PillarLine).EntityData as BuildLine;
            line12.InputLengthFormula = "H";
            BuildLine line13 = pg.InsertLine(this, station05, station13, enLineMode.PillarLine).EntityData as BuildLine;
            line13.InputLengthFormula = "H";
            BuildLine line14 = pg.InsertLine(this, station06, station14, enLineMode.PillarLine).EntityData as BuildLine;
            line14.InputLengthFormula = "H";
            BuildLine line15 = pg.InsertLine(this, station07, station15, enLineMode.PillarLine).EntityData as BuildLine;
            line15.InputLengthFormula = "H";
            BuildLine line16 = pg.InsertLine(this, station08, station16, enLineMode.PillarLine).EntityData as BuildLine;
            line16.InputLengthFormula = "H";

            // Pillars reverse the face sides used for the floor and put 125 in the first and last
            // numeric slots.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, line09, line10, line11, line12, line13, line14, line15, line16);
            this.lineH = line09;

            // Top edges follow the same point order as the floor, so lineN+16 lies over floor
            // lineN. line24 closes the top loop.
            BuildLine line17 = pg.InsertLine(this, station09, station10, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line18 = pg.InsertLine(this, station10, station11, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line19 = pg.InsertLine(this, station11, station12, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line20 = pg.InsertLine(this, station12, station13, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line21 = pg.InsertLine(this, station13, station14, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line22 = pg.InsertLine(this, station14, station15, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line23 = pg.InsertLine(this, station15, station16, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line24 = pg.InsertLine(this, station16, station09, enLineMode.MainSideLine).EntityData as BuildLine;
            line24.BuildLineType = enBuildLineType.CloseLine;

            // Top lines use the floor's face sides with 80 in the first and last numeric slots.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, line17, line18, line19, line20, line21, line22, line23, line24);
            this.topCloseLine = line24;
            this.topLine06 = line22;
            this.topLine03 = line19;

            // Each side face is bounded by a floor line, the pillar at its start, the top line
            // above it and the pillar at its end. For example, line01 (station01→02) pairs with
            // line09, line17 and line10.
            pg.InsertSurface(this, enSurfaceMode.SideFace, line01.BaseLine, line09.BaseLine, line17.BaseLine, line10.BaseLine);
            pg.InsertSurface(this, enSurfaceMode.SideFace, line02.BaseLine, line10.BaseLine, line18.BaseLine, line11.BaseLine);
            pg.InsertSurface(this, enSurfaceMode.SideFace, line03.BaseLine, line11.BaseLine, line19.BaseLine, line12.BaseLine);
            pg.InsertSurface(this, enSurfaceMode.SideFace, line04.BaseLine, line12.BaseLine, line20.BaseLine, line13.BaseLine);
            pg.InsertSurface(this, enSurfaceMode.SideFace, line05.BaseLine, line13.BaseLine, line21.BaseLine, line14.BaseLine);
            pg.InsertSurface(this, enSurfaceMode.SideFace, line06.BaseLine, line14.BaseLine, line22.BaseLine, line15.BaseLine);
            pg.InsertSurface(this, enSurfaceMode.SideFace, line07.BaseLine, line15.BaseLine, line23.BaseLine, line16.BaseLine);
            // The eighth face wraps around, reusing line09 as its closing pillar so the side faces
            // form a closed ring.
            pg.InsertSurface(this, enSurfaceMode.SideFace, line08.BaseLine, line16.BaseLine, line24.BaseLine, line09.BaseLine);

            // The top face is bounded by all eight top lines in loop order.
            pg.InsertSurface(this, enSurfaceMode.TopFace, line17.BaseLine, line18.BaseLine, line19.BaseLine, line20.BaseLine, line21.BaseLine, line22.BaseLine, line23.BaseLine, line24.BaseLine);
        }

        /// <summary>
        /// Returns every parameter keyed by the names used in the length formulas. float.ToString
        /// uses the current culture, so the decimal separator depends on the machine settings.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>() { 
                { "H",this.H.ToString() }, { "L",this.L.ToString() }, { "W",this.W.ToString() }, 
                { "W1",this.W1.ToString() },{ "W2",this.W2.ToString() },{ "L1",this.L1.ToString() }, { "L2",this.L2.ToString() }};
            return dict;
        }
        /// <summary>
        /// Shows the dimension for one parameter code straight in the viewport, replacing any
        /// earlier gauge graphics. Codes are matched with case-sensitive Equals. An unknown code
        /// leaves the viewport cleared with nothing added, and a null code throws at the first
        /// Equals, after the base call has already run.
        /// </summary>
        public override void  SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs first, before this class clears and redraws.
            base.SelectedHouseGauge(strGaugeCode);

            BuildPage pg = ((BuildPage)this.FindPage());
            // The cast assumes the page's ViewLayout is an Eyeshot ViewportLayout.
            ViewportLayout vpl = (ViewportLayout)pg.ViewLayout;

            //移除所有的标注尺寸下次重新创建
            TDLayerIndex.RemoveWithLayerIndex(vpl, enTDLayerIndex.HouseGaugeLabel);
            // Clears every viewport label, not only gauge labels. Entities are removed only on the
            // HouseGaugeLabel layer index.
            vpl.Labels.Clear();

            if (strGaugeCode.Equals("L"))
            {
                // Index 7 and the code go to BuildHelper together with the field by ref, so the
                // field may be swapped for the line that currently carries this formula.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.lineL);

                // The XY plane is turned half a turn about Z before the dimension is built on it.
                Plane plane01 = Plane.XY;
                plane01.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineL.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineL.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineL.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineL.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineL.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineL.EndBasePoint).BasePoint3D.Z) / 2.0);
                // The dimension runs between the line's two base points, with its line at midpoint
                // Y + 500 and text height 300.
                LinearDim linearDim = new LinearDim(plane01, ((BuildPoint)this.lineL.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineL.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y + 500.0, gaugeCenter.Z), 300);

                linearDim.LineWeight = 5;
                // The label reads only the code, for example "L", without the measured value.
                vpl.Labels.Add(new LeaderAndText(gaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0)));
                // The dimension is added with index 15 and colour red.
                vpl.Entities.Add(linearDim, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("L1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.lineL1);

                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineL1.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineL1.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineL1.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineL1.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineL1.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineL1.EndBasePoint).BasePoint3D.Z) / 2.0);
                // L1 uses the plain XY plane and sits 500 below the midpoint. With the seed points
                // (0,0,0) and (300,0,0), the midpoint is (150,0,0) and the dimension line passes
                // through (150,-500,0).
                LinearDim linearDim = new LinearDim(Plane.XY, ((BuildPoint)this.lineL1.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineL1.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y - 500.0, gaugeCenter.Z), 300);

                linearDim.LineWeight = 5;
                vpl.Labels.Add(new LeaderAndText(gaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0)));
                vpl.Entities.Add(linearDim, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("L2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this.lineL2);

                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineL2.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineL2.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineL2.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineL2.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineL2.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineL2.EndBasePoint).BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(Plane.XY, ((BuildPoint)this.lineL2.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineL2.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y - 500.0, gaugeCenter.Z), 300);

                linearDim.LineWeight = 5;
                vpl.Labels.Add(new LeaderAndText(gaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0)));
                vpl.Entities.Add(linearDim, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("W"))
            {
                // W is measured between two corner points, not along a line, so both ends are
                // refreshed separately: index 7 for the start and index 4 for the end.
                BuildHelper.GetFormulaBuildPointRidge(this, 7, strGaugeCode, ref this.pointWStart);
                BuildHelper.GetFormulaBuildPointRidge(this, 4, strGaugeCode, ref this.pointWEnd);

                // A quarter turn about Z aligns the plane with the Y direction for W.
                Plane plane01 = Plane.XY;
                plane01.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
                // X comes from the start point alone, while Y and Z are midpoints. With the seed
                // corners (0,80,0) and (220,200,0), the anchor is (0,140,0) and the dimension line
                // passes through (500,140,0).
                Point3D gaugeCenter = new Point3D(
                    this.pointWStart.BasePoint3D.X,
                    (this.pointWEnd.BasePoint3D.Y + this.pointWStart.BasePoint3D.Y) / 2.0,
                    (this.pointWEnd.BasePoint3D.Z + this.pointWStart.BasePoint3D.Z) / 2.0);
                // The offset is +500 on X, so the W dimension line sits beside the anchor rather
                // than through it.
                LinearDim linearDim = new LinearDim(plane01, this.pointWStart.BasePoint3D, this.pointWEnd.BasePoint3D, new Point3D(gaugeCenter.X + 500.0, gaugeCenter.Y, gaugeCenter.Z), 300);

                linearDim.LineWeight = 5;
                vpl.Labels.Add(new LeaderAndText(gaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0)));
                vpl.Entities.Add(linearDim, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // The W1 and W2 branches pass an empty name to BuildHelper, unlike the other
                // codes, and use a plane rotated a quarter turn the other way. W1 is offset to -X
                // and W2 to +X.
                BuildHelper.GetFormulaBuildLine(this, 8, "", ref this.lineW1);

                Plane plane01 = Plane.XY;
                plane01.Rotate(-Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineW1.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineW1.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineW1.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineW1.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineW1.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineW1.EndBasePoint).BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(plane01, ((BuildPoint)this.lineW1.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineW1.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X - 500.0, gaugeCenter.Y, gaugeCenter.Z), 300);

                linearDim.LineWeight = 5;
                vpl.Labels.Add(new LeaderAndText(gaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0)));
                vpl.Entities.Add(linearDim, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, "", ref this.lineW2);

                Plane plane01 = Plane.XY;
                plane01.Rotate(-Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineW2.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineW2.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineW2.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineW2.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineW2.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineW2.EndBasePoint).BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(plane01, ((BuildPoint)this.lineW2.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineW2.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X + 500.0, gaugeCenter.Y, gaugeCenter.Z), 300);

                linearDim.LineWeight = 5;
                vpl.Labels.Add(new LeaderAndText(gaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0)));
                vpl.Entities.Add(linearDim, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref this.lineH);

                // H is dimensioned on the ZX plane turned half a turn about Z, because the pillar
                // is vertical.
                Plane plane01 = Plane.ZX;
                plane01.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineH.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineH.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineH.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineH.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineH.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineH.EndBasePoint).BasePoint3D.Z) / 2.0);
                // The H dimension line sits 200 units toward -X from the pillar midpoint.
                LinearDim linearDim = new LinearDim(plane01, ((BuildPoint)this.lineH.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineH.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X - 200.0, gaugeCenter.Y, gaugeCenter.Z), 300);

                linearDim.LineWeight = 5;
                vpl.Labels.Add(new LeaderAndText(gaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0)));
                vpl.Entities.Add(linearDim, 15, Color.Red);
            }
        }

        /// <summary>
        /// 生成标注
        /// </summary>
        public override void CreateGauge()
        {
            // Clears the list first so repeated calls rebuild the gauges instead of adding to
            // them. Seven gauges are added in the order L, L1, L2, W, W1, W2, H.
            Gauges.Clear();
            string strName = "L";
            // The same by-ref refresh as SelectedHouseGauge, so both methods measure the same
            // geometry.
            BuildHelper.GetFormulaBuildLine(this, 7, strName, ref this.lineL);
            {
                Plane plane01 = Plane.XY;
                plane01.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineL.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineL.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineL.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineL.EndBasePoint).BasePoint3D.Y) / 2.0 + 300.0,
                    (((BuildPoint)this.lineL.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineL.EndBasePoint).BasePoint3D.Z) / 2.0);
                // Unlike SelectedHouseGauge, the offset is already part of gaugeCenter, here +300
                // on Y. The label anchor and the dimension line therefore share one point.
                LinearDim linearDim = new LinearDim(plane01, ((BuildPoint)this.lineL.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineL.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y, gaugeCenter.Z), 300);
                linearDim.LineWeight = 5;
                // A single space blanks the dimension's own number, and the value appears in the
                // gauge label instead.
                linearDim.TextOverride = " ";
                // The label is the name and the distance with up to two decimals. 300 gives
                // "L:300" and 123.456 gives "L:123.46".
                string strLabel = strName + ":" + linearDim.Distance.ToString("0.##");

                BuildGauge gauge = new BuildGauge();
                gauge.Name = strName;
                gauge.GaugeLabel = new LeaderAndText(gaugeCenter, strLabel, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0));
                gauge.BaseEntity = linearDim;
                // Each gauge stores an Eyeshot viewType cast from an integer, and the integer
                // differs per dimension.
                gauge.ViewType = (devDept.Eyeshot.viewType)19;
                Gauges.Add(gauge);
            }

            // L1 and L2 use the unrotated XY plane with the anchor 300 below the line midpoint.
            strName = "L1";
            BuildHelper.GetFormulaBuildLine(this, 1, strName, ref this.lineL1);
            {
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineL1.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineL1.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineL1.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineL1.EndBasePoint).BasePoint3D.Y) / 2.0 - 300.0,
                    (((BuildPoint)this.lineL1.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineL1.EndBasePoint).BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(Plane.XY, ((BuildPoint)this.lineL1.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineL1.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y, gaugeCenter.Z), 300);
                linearDim.LineWeight = 5;
                linearDim.TextOverride = " ";
                string strLabel = strName + ":" + linearDim.Distance.ToString("0.##");

                BuildGauge gauge = new BuildGauge();
                gauge.Name = strName;
                gauge.GaugeLabel = new LeaderAndText(gaugeCenter, strLabel, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0));
                gauge.BaseEntity = linearDim;
                gauge.ViewType = (devDept.Eyeshot.viewType)11;
                Gauges.Add(gauge);
            }

            strName = "L2";
            BuildHelper.GetFormulaBuildLine(this, 5, strName, ref this.lineL2);
            {
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineL2.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineL2.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineL2.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineL2.EndBasePoint).BasePoint3D.Y) / 2.0 - 300.0,
                    (((BuildPoint)this.lineL2.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineL2.EndBasePoint).BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(Plane.XY, ((BuildPoint)this.lineL2.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineL2.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y, gaugeCenter.Z), 300);
                linearDim.LineWeight = 5;
                linearDim.TextOverride = " ";
                string strLabel = strName + ":" + linearDim.Distance.ToString("0.##");

                BuildGauge gauge = new BuildGauge();
                gauge.Name = strName;
                gauge.GaugeLabel = new LeaderAndText(gaugeCenter, strLabel, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0));
                gauge.BaseEntity = linearDim;
                gauge.ViewType = (devDept.Eyeshot.viewType)11;
                Gauges.Add(gauge);
            }

            // W again refreshes both corner points, with index 7 for the start and index 4 for the
            // end.
            strName = "W";
            BuildHelper.GetFormulaBuildPointRidge(this, 7, strName, ref this.pointWStart);
            BuildHelper.GetFormulaBuildPointRidge(this, 4, strName, ref this.pointWEnd);
            {
                Plane plane01 = Plane.XY;
                plane01.Rotate(Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
                // The anchor's X is the start corner's X plus 300, and Y and Z are the midpoints
                // of the two corners.
                Point3D gaugeCenter = new Point3D(
                    this.pointWStart.BasePoint3D.X + 300.0,
                    (this.pointWEnd.BasePoint3D.Y + this.pointWStart.BasePoint3D.Y) / 2.0,
                    (this.pointWEnd.BasePoint3D.Z + this.pointWStart.BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(plane01, this.pointWStart.BasePoint3D, this.pointWEnd.BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y, gaugeCenter.Z), 300);
                linearDim.LineWeight = 5;
                linearDim.TextOverride = " ";
                string strLabel = strName + ":" + linearDim.Distance.ToString("0.##");

                BuildGauge gauge = new BuildGauge();
                gauge.Name = strName;
                gauge.GaugeLabel = new LeaderAndText(gaugeCenter, strLabel, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0));
                gauge.BaseEntity = linearDim;
                gauge.ViewType = (devDept.Eyeshot.viewType)15;
                Gauges.Add(gauge);
            }

            strName = "W1";
            // W1 passes an empty name to BuildHelper while W2 below passes "W2". Its anchor sits
            // 300 toward -X, and W2's sits 300 toward +X.
            BuildHelper.GetFormulaBuildLine(this, 8, "", ref this.lineW1);
            {
                Plane plane01 = Plane.XY;
                plane01.Rotate(-Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineW1.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineW1.EndBasePoint).BasePoint3D.X) / 2.0 - 300.0,
                    (((BuildPoint)this.lineW1.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineW1.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineW1.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineW1.EndBasePoint).BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(plane01, ((BuildPoint)this.lineW1.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineW1.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y, gaugeCenter.Z), 300);
                linearDim.LineWeight = 5;
                linearDim.TextOverride = " ";
                string strLabel = strName + ":" + linearDim.Distance.ToString("0.##");

                BuildGauge gauge = new BuildGauge();
                gauge.Name = strName;
                gauge.GaugeLabel = new LeaderAndText(gaugeCenter, strLabel, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0));
                gauge.BaseEntity = linearDim;
                gauge.ViewType = (devDept.Eyeshot.viewType)23;
                Gauges.Add(gauge);
            }

            strName = "W2";
            BuildHelper.GetFormulaBuildLine(this, 6, strName, ref this.lineW2);
            {
                Plane plane01 = Plane.XY;
                plane01.Rotate(-Math.PI / 2.0, Vector3D.AxisZ, Point3D.Origin);
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineW2.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineW2.EndBasePoint).BasePoint3D.X) / 2.0 + 300.0,
                    (((BuildPoint)this.lineW2.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineW2.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineW2.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineW2.EndBasePoint).BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(plane01, ((BuildPoint)this.lineW2.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineW2.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X, gaugeCenter.Y, gaugeCenter.Z), 300);
                linearDim.LineWeight = 5;
                linearDim.TextOverride = " ";
                string strLabel = strName + ":" + linearDim.Distance.ToString("0.##");

                BuildGauge gauge = new BuildGauge();
                gauge.Name = strName;
                gauge.GaugeLabel = new LeaderAndText(gaugeCenter, strLabel, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0));
                gauge.BaseEntity = linearDim;
                gauge.ViewType = (devDept.Eyeshot.viewType)15;
                Gauges.Add(gauge);
            }

            strName = "H";
            // H keeps its anchor at the pillar midpoint and offsets only the dimension line by
            // -200 on X, so here the label and the line do not coincide.
            BuildHelper.GetFormulaBuildLine(this, 9, strName, ref this.lineH);
            {
                Plane plane01 = Plane.ZX;
                plane01.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D gaugeCenter = new Point3D(
                    (((BuildPoint)this.lineH.StartBasePoint).BasePoint3D.X + ((BuildPoint)this.lineH.EndBasePoint).BasePoint3D.X) / 2.0,
                    (((BuildPoint)this.lineH.StartBasePoint).BasePoint3D.Y + ((BuildPoint)this.lineH.EndBasePoint).BasePoint3D.Y) / 2.0,
                    (((BuildPoint)this.lineH.StartBasePoint).BasePoint3D.Z + ((BuildPoint)this.lineH.EndBasePoint).BasePoint3D.Z) / 2.0);
                LinearDim linearDim = new LinearDim(plane01, ((BuildPoint)this.lineH.StartBasePoint).BasePoint3D, ((BuildPoint)this.lineH.EndBasePoint).BasePoint3D, new Point3D(gaugeCenter.X - 200.0, gaugeCenter.Y, gaugeCenter.Z), 300);
                linearDim.LineWeight = 5;
                linearDim.TextOverride = " ";
                string strLabel = strName + ":" + linearDim.Distance.ToString("0.##");

                BuildGauge gauge = new BuildGauge();
                gauge.Name = strName;
                gauge.GaugeLabel = new LeaderAndText(gaugeCenter, strLabel, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0.0, 0.0));
                gauge.BaseEntity = linearDim;
                gauge.ViewType = (devDept.Eyeshot.viewType)11;
                Gauges.Add(gauge);
            }
        }

        /// <summary>
        /// Starts from the base view vector and replaces it when the face name contains one of the
        /// listed substrings. Names that match none of them, such as any not containing 面01 to 面06,
        /// keep the base vector.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D vect = base.GetViewVector(face);
            // Branches are tested in order and the first Contains match wins, so a name containing
            // both 面01 and 面04 takes the 面01 vector.
            if (((BuildBase)face).Name.Contains("面01"))
            {
                vect = new Vector3D(0, -1.0, 1);
            }
            else if (((BuildBase)face).Name.Contains("面02"))
            {
                vect = new Vector3D(0, -1.0, 1);
            }
            else if (((BuildBase)face).Name.Contains("面03"))
            {
                vect = new Vector3D(0, -1.0, 1);
            }
            else if (((BuildBase)face).Name.Contains("面04"))
            {
                // Only 面04 gets (-1,-1,1). Every other listed face gets (0,-1,1).
                vect = new Vector3D(-1.0, -1.0, 1.0);
            }
            else if (((BuildBase)face).Name.Contains("面05"))
            {
                vect = new Vector3D(0, -1.0, 1);
            }
            else if (((BuildBase)face).Name.Contains("面06"))
            {
                vect = new Vector3D(0, -1.0, 1);
            }

            return vect;
        }
        #region 新增序列化参数
        /// <summary>
        /// Writes the base state, then the seven parameters as named floats. Deserialize reads the
        /// same names, so a renamed key must change in both methods.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", H);
            writer.WriteFloat("W", W);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("W2", W2);
            writer.WriteFloat("L", L);
            writer.WriteFloat("L1", L1);
            writer.WriteFloat("L2", L2);
        }
        /// <summary>
        /// Restores the base state first, then reads each parameter by the key Serialize wrote. The
        /// geometry itself is not rebuilt here.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            H = reader.ReadFloat("H");
            W = reader.ReadFloat("W");
            W1 = reader.ReadFloat("W1");
            W2 = reader.ReadFloat("W2");
            L = reader.ReadFloat("L");
            L1 = reader.ReadFloat("L1");
            L2 = reader.ReadFloat("L2");
        }
        #endregion
    }
}
