/*
 * Defines one parametric building shape and turns its seven size parameters into 3D geometry,
 * dimension gauges and saved data. InitHourse inserts a fixed template of floor points, pillar
 * lines, top edges and faces into the page, giving each line a length formula written in the
 * parameter names. That is a floor outline with a rectangular notch cut into the front edge, and a
 * roof that rises from H1 at the front to H at the back. It keeps seven of those lines in fields.
 * CreateGauge and SelectedHouseGauge later look up those lines again by formula through
 * BuildHelper to place linear dimensions. ReadBuildHouseParmValue, Serialize and Deserialize
 * expose and persist the same seven values under the names the formulas use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using System.Drawing;
using System.ComponentModel;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using ZalveZa.TD.BuildDesigner;
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    using Point = devDept.Eyeshot.Entities.Point;

    /// <summary>
    /// Building unit with ID 1601. Its seven float parameters are shown in the property grid in the
    /// order given by the numeric prefixes of their display names.
    /// </summary>
    public class Hourse1601 : BuildHourse
    {
        /// <summary>
        /// Leaves every parameter at its float default of zero until it is set or read back by
        /// Deserialize.
        /// </summary>
        public Hourse1601()
        {
        }

        /// <summary>
        /// Passes the owning page to the base class. InitHourse and the gauge methods reach the
        /// page through FindPage.
        /// </summary>
        public Hourse1601(BuildPage page)
            : base(page)
        {
        }


        #region 楼盖属性
        /// <summary>
        /// Overall width. It is the formula of the rear floor line and also feeds the notch-width
        /// formula L-L1-L2.
        /// </summary>
        private float _l;
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float L
        {
            get { return _l; }
            set { _l = value; }
        }

        /// <summary>
        /// Width of the front floor segment left of the notch. It is the formula of the first floor
        /// line, from point 1 to point 2.
        /// </summary>
        private float _L1;
        [Browsable(true)]
        [DisplayName("2:左开口宽度L1")]
        public float L1
        {
            get { return _L1; }
            set { _L1 = value; }
        }

        /// <summary>
        /// Width of the front floor segment right of the notch. It is the formula of the floor line
        /// from point 5 to point 6.
        /// </summary>
        private float _l2;
        [DisplayName("3:右开口宽度L2")]
        [Browsable(true)]
        public float L2
        {
            get { return _l2; }
            set { _l2 = value; }
        }

        /// <summary>
        /// Overall depth. It is the formula of both side floor lines, and it is the divisor in the
        /// roof-slope formula for the notch pillars.
        /// </summary>
        private float _w;
        [DisplayName("4:总深度W")]
        [Browsable(true)]
        public float W
        {
            get { return _w; }
            set { _w = value; }
        }

        /// <summary>
        /// Depth of the notch. It is the formula of both floor lines that run into and out of the
        /// notch.
        /// </summary>
        private float _w1;
        [DisplayName("5:开口深度W1")]
        [Browsable(true)]
        public float W1
        {
            get { return _w1; }
            set { _w1 = value; }
        }

        /// <summary>
        /// Height at the rear. Only the two full-height rear pillars use it directly.
        /// </summary>
        private float _h;
        [DisplayName("6:总高度H")]
        [Browsable(true)]
        public float H
        {
            get { return _h; }
            set { _h = value; }
        }

        /// <summary>
        /// Height at the front and at the eaves. The front pillars and the two short rear pillars
        /// up to the side-wall tops use it.
        /// </summary>
        private float _h1;
        [DisplayName("7:正面高度H1")]
        [Browsable(true)]
        public float H1
        {
            get { return _h1; }
            set { _h1 = value; }
        }
        #endregion

        /// <summary>
        /// Lines kept from InitHourse for each gauge. The gauge methods pass them by ref to
        /// BuildHelper.GetFormulaBuildLine, so the helper may put a different line in the field
        /// before it is used.
        /// </summary>
        private BuildLine _lineL;
        private BuildLine _lineW;
        private BuildLine _lineL1;
        private BuildLine _lineL2;
        private BuildLine _lineW1;
        private BuildLine _lineH;
        private BuildLine _lineH1;

        /// <summary>
        /// Fixed type identifier of this shape. Every instance returns 1601.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1601;
            }
        }

        /// <summary>
        /// Builds the whole template in one pass, in this order: floor points, floor lines,
        /// pillars, top edges, then faces. Each face is made from the BaseLine of lines already
        /// inserted, so surfaces must come last. The coordinates only give a starting shape; the
        /// length and angle formulas carry the parametric sizes.
        /// </summary>
        public override void InitHourse()
        {
            BuildPage data = (BuildPage)this.FindPage();

            // Floor outline in the XY plane, walked from the origin. The front edge at y=0 goes
            // from x=0 to 120, steps back to y=100 across x=120..180, returns to y=0, and runs on
            // to x=300. The outline then closes through the rear corners at y=200.
            Point3D PointP1 = new Point3D(0, 0, 0);
            Point3D PointP2 = new Point3D(120, 0, 0);
            Point3D PointP3 = new Point3D(120, 100, 0);
            Point3D PointP4 = new Point3D(180, 100, 0);
            Point3D PointP5 = new Point3D(180, 0, 0);
            Point3D PointP6 = new Point3D(300, 0, 0);
            Point3D PointP7 = new Point3D(300, 200, 0);
            Point3D PointP8 = new Point3D(0, 200, 0);

            // Every floor corner is inserted as a FloorPoint. The returned entity is cast to the
            // Eyeshot Point so that it can later be used as a line endpoint.
            Point PointI1 = (Point)data.InsertPoint(this, PointP1, enPointMode.FloorPoint);
            Point PointI2 = (Point)data.InsertPoint(this, PointP2, enPointMode.FloorPoint);
            Point PointI3 = (Point)data.InsertPoint(this, PointP3, enPointMode.FloorPoint);
            Point PointI4 = (Point)data.InsertPoint(this, PointP4, enPointMode.FloorPoint);
            Point PointI5 = (Point)data.InsertPoint(this, PointP5, enPointMode.FloorPoint);
            Point PointI6 = (Point)data.InsertPoint(this, PointP6, enPointMode.FloorPoint);
            Point PointI7 = (Point)data.InsertPoint(this, PointP7, enPointMode.FloorPoint);
            Point PointI8 = (Point)data.InsertPoint(this, PointP8, enPointMode.FloorPoint);

            new BuildPoint(PointI1);
            new BuildPoint(PointI2);
            new BuildPoint(PointI3);
            new BuildPoint(PointI4);
            new BuildPoint(PointI5);
            new BuildPoint(PointI6);
            new BuildPoint(PointI7);
            new BuildPoint(PointI8);

            // The eight floor lines chain point 1 to 2, 2 to 3, and on to 8 back to 1. Each line
            // gets its length as a formula string in the parameter names, not as a number.
            BuildLine l_1 = data.InsertLine(this, PointI1, PointI2, enLineMode.FloorBase).EntityData as BuildLine;
            l_1.InputLengthFormula = "L1";
            BuildLine l_2 = data.InsertLine(this, PointI2, PointI3, enLineMode.FloorBase).EntityData as BuildLine;
            l_2.InputLengthFormula = "W1";
            BuildLine l_3 = data.InsertLine(this, PointI3, PointI4, enLineMode.FloorBase).EntityData as BuildLine;
            // Notch width is whatever the overall width leaves after both side segments. For
            // example, L=300, L1=120 and L2=120 give 60, which matches the template's x range of
            // 120 to 180.
            l_3.InputLengthFormula = "L-L1-L2";
            BuildLine l_4 = data.InsertLine(this, PointI4, PointI5, enLineMode.FloorBase).EntityData as BuildLine;
            l_4.InputLengthFormula = "W1";
            BuildLine l_5 = data.InsertLine(this, PointI5, PointI6, enLineMode.FloorBase).EntityData as BuildLine;
            l_5.InputLengthFormula = "L2";
            BuildLine l_6 = data.InsertLine(this, PointI6, PointI7, enLineMode.FloorBase).EntityData as BuildLine;
            l_6.InputLengthFormula = "W";
            BuildLine l_7 = data.InsertLine(this, PointI7, PointI8, enLineMode.FloorBase).EntityData as BuildLine;
            l_7.InputLengthFormula = "L";
            BuildLine l_8 = data.InsertLine(this, PointI8, PointI1, enLineMode.FloorBase).EntityData as BuildLine;
            l_8.InputLengthFormula = "W";
            // Only this last line, from point 8 back to the start point, is marked as the closing
            // line of the floor loop.
            l_8.BuildLineType = enBuildLineType.CloseLine;

            // Start angles are 90 on every floor line except the two that follow the notch corners
            // at points 3 and 4, which get 270. That is where the outline turns the other way to
            // go around the notch.
            l_1.InputStartAngleFormula = "90";
            l_2.InputStartAngleFormula = "90";
            l_3.InputStartAngleFormula = "270";
            l_4.InputStartAngleFormula = "270";
            l_5.InputStartAngleFormula = "90";
            l_6.InputStartAngleFormula = "90";
            l_7.InputStartAngleFormula = "90";
            l_8.InputStartAngleFormula = "90";
            // Applies one set of side settings and four numeric values to all eight floor lines
            // together. The pillar and top-edge groups below get their own values.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, l_1, l_2, l_3, l_4, l_5, l_6, l_7, l_8);

            // Keeps the rear line for L, the right side for W, and the notch's right wall for W1.
            // It also keeps the two front segments for L1 and L2.
            _lineL = l_7;
            _lineW = l_6;
            _lineW1 = l_4;
            _lineL1 = l_1;
            _lineL2 = l_5;

            // Upper points. Points 9, 10, 13 and 14 sit above the front corners, and 11 and 12
            // above the notch's back corners. Above each rear corner there are two points: 15 and
            // 16 at the rear height and 17 and 18 at the eave height.
            Point3D PointP9 = new Point3D(0, 0, 200);
            Point3D PointP10 = new Point3D(120, 0, 200);
            Point3D PointP11 = new Point3D(120, 100, 230);
            Point3D PointP12 = new Point3D(180, 100, 230);
            Point3D PointP13 = new Point3D(180, 0, 200);
            Point3D PointP14 = new Point3D(300, 0, 200);
            Point3D PointP15 = new Point3D(300, 200, 300);
            Point3D PointP16 = new Point3D(0, 200, 300);
            Point3D PointP17 = new Point3D(300, 200, 200);
            Point3D PointP18 = new Point3D(0, 200, 200);

            Point PointI9 = (Point)data.InsertPoint(this, PointP9, enPointMode.MainSidePoint);
            Point PointI10 = (Point)data.InsertPoint(this, PointP10, enPointMode.MainSidePoint);
            Point PointI11 = (Point)data.InsertPoint(this, PointP11, enPointMode.MainSidePoint);
            Point PointI12 = (Point)data.InsertPoint(this, PointP12, enPointMode.MainSidePoint);
            Point PointI13 = (Point)data.InsertPoint(this, PointP13, enPointMode.MainSidePoint);
            Point PointI14 = (Point)data.InsertPoint(this, PointP14, enPointMode.MainSidePoint);
            Point PointI15 = (Point)data.InsertPoint(this, PointP15, enPointMode.MainSidePoint);
            Point PointI16 = (Point)data.InsertPoint(this, PointP16, enPointMode.MainSidePoint);
            Point PointI17 = (Point)data.InsertPoint(this, PointP17, enPointMode.MainSidePoint);
            Point PointI18 = (Point)data.InsertPoint(this, PointP18, enPointMode.MainSidePoint);

            // One pillar per floor corner. Both rear corners get a second pillar, so each rear
            // corner carries one line up to the rear height and one up to the eave height.
            BuildLine l_9 = data.InsertLine(this, PointI1, PointI9, enLineMode.PillarLine).EntityData as BuildLine;
            l_9.InputLengthFormula = "H1";
            BuildLine l_10 = data.InsertLine(this, PointI2, PointI10, enLineMode.PillarLine).EntityData as BuildLine;
            l_10.InputLengthFormula = "H1";
            BuildLine l_11 = data.InsertLine(this, PointI3, PointI11, enLineMode.PillarLine).EntityData as BuildLine;
            // Height of the sloped roof at depth W1, by linear interpolation between H1 at the
            // front and H at depth W. For example, H=300, H1=200, W1=100 and W=200 give 200 +
            // (100*100)/200 = 250. The notch's inner pillars therefore meet the roof plane.
            l_11.InputLengthFormula = "H1+((H-H1)*W1)/W";
            BuildLine l_12 = data.InsertLine(this, PointI4, PointI12, enLineMode.PillarLine).EntityData as BuildLine;
            l_12.InputLengthFormula = "H1+((H-H1)*W1)/W";
            BuildLine l_13 = data.InsertLine(this, PointI5, PointI13, enLineMode.PillarLine).EntityData as BuildLine;
            l_13.InputLengthFormula = "H1";
            BuildLine l_14 = data.InsertLine(this, PointI6, PointI14, enLineMode.PillarLine).EntityData as BuildLine;
            l_14.InputLengthFormula = "H1";
            BuildLine l_15 = data.InsertLine(this, PointI7, PointI15, enLineMode.PillarLine).EntityData as BuildLine;
            l_15.InputLengthFormula = "H";
            BuildLine l_16 = data.InsertLine(this, PointI8, PointI16, enLineMode.PillarLine).EntityData as BuildLine;
            l_16.InputLengthFormula = "H";
            BuildLine l_17 = data.InsertLine(this, PointI7, PointI17, enLineMode.PillarLine).EntityData as BuildLine;
            l_17.InputLengthFormula = "H1";
            BuildLine l_18 = data.InsertLine(this, PointI8, PointI18, enLineMode.PillarLine).EntityData as BuildLine;
            l_18.InputLengthFormula = "H1";
            // Same settings applied to all ten pillar lines inserted above, including the short
            // rear pillars l_17 and l_18.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, l_9, l_10, l_11, l_12, l_13, l_14, l_15, l_16, l_17, l_18);

            // The H gauge uses the full-height rear-right pillar, and the H1 gauge uses the
            // front-left corner pillar.
            _lineH = l_15;
            _lineH1 = l_9;

            // Top edges of the sloped roof. They follow the upper points in the same order as the
            // floor loop, with l_24 joining the two rear-height points.
            BuildLine l_19 = data.InsertLine(this, PointI9, PointI10, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine l_20 = data.InsertLine(this, PointI10, PointI11, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine l_21 = data.InsertLine(this, PointI11, PointI12, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine l_22 = data.InsertLine(this, PointI12, PointI13, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine l_23 = data.InsertLine(this, PointI13, PointI14, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine l_24 = data.InsertLine(this, PointI15, PointI16, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine l_25 = data.InsertLine(this, PointI14, PointI15, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine l_26 = data.InsertLine(this, PointI16, PointI9, enLineMode.MainSideLine).EntityData as BuildLine;
            // Vertical pieces from the eave-height points up to the rear-height points at each
            // rear corner. They are left out of the SetBuildLineProperty call below.
            BuildLine l_27 = data.InsertLine(this, PointI17, PointI15, enLineMode.PillarLine).EntityData as BuildLine;
            BuildLine l_28 = data.InsertLine(this, PointI18, PointI16, enLineMode.PillarLine).EntityData as BuildLine;
            // Horizontal lines at eave height along the left and right walls, from the
            // front-corner tops back to the short rear pillars.
            BuildLine l_29 = data.InsertLine(this, PointI18, PointI9, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine l_30 = data.InsertLine(this, PointI14, PointI17, enLineMode.MainSideLine).EntityData as BuildLine;
            // Applies one style to the roof edges and the two eave lines. It does not cover the
            // vertical pieces l_27 and l_28.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, l_19, l_20, l_21, l_22, l_23, l_25, l_24, l_26, l_29, l_30);

            // Eight side faces, one per floor line. Each is bounded by its floor line, the two
            // pillars at its ends and the top edge between their tops.
            data.InsertSurface(this, enSurfaceMode.SideFace, l_1.BaseLine, l_9.BaseLine, l_19.BaseLine, l_10.BaseLine);
            data.InsertSurface(this, enSurfaceMode.SideFace, l_2.BaseLine, l_10.BaseLine, l_20.BaseLine, l_11.BaseLine);
            data.InsertSurface(this, enSurfaceMode.SideFace, l_3.BaseLine, l_11.BaseLine, l_21.BaseLine, l_12.BaseLine);
            data.InsertSurface(this, enSurfaceMode.SideFace, l_4.BaseLine, l_12.BaseLine, l_22.BaseLine, l_13.BaseLine);
            data.InsertSurface(this, enSurfaceMode.SideFace, l_5.BaseLine, l_13.BaseLine, l_23.BaseLine, l_14.BaseLine);
            // The right wall stops at eave height, using l_30 and the short pillar l_17 instead of
            // the roof edge. The triangle above it is added as a separate face further down.
            data.InsertSurface(this, enSurfaceMode.SideFace, l_6.BaseLine, l_14.BaseLine, l_30.BaseLine, l_17.BaseLine);
            // The rear wall uses the full-height pillars and edge l_24, so it reaches the rear
            // height across its whole width.
            data.InsertSurface(this, enSurfaceMode.SideFace, l_7.BaseLine, l_15.BaseLine, l_24.BaseLine, l_16.BaseLine);
            data.InsertSurface(this, enSurfaceMode.SideFace, l_8.BaseLine, l_18.BaseLine, l_29.BaseLine, l_9.BaseLine);
            // One face covers the whole sloped roof, bounded by the eight upper edge lines from
            // the front, through the notch, and across the rear.
            data.InsertSurface(this, enSurfaceMode.TopFace, l_19.BaseLine, l_20.BaseLine, l_21.BaseLine, l_22.BaseLine, l_23.BaseLine, l_25.BaseLine, l_24.BaseLine, l_26.BaseLine);
            // Triangular gable on the left wall between eave height and the rising roof edge l_26.
            // The next line adds the matching triangle on the right.
            data.InsertSurface(this, enSurfaceMode.TopFace, l_26.BaseLine, l_28.BaseLine, l_29.BaseLine);
            data.InsertSurface(this, enSurfaceMode.TopFace, l_25.BaseLine, l_30.BaseLine, l_27.BaseLine);

        }

        /// <summary>
        /// Returns the current parameter values as strings, keyed by the same names used in the
        /// length formulas, so a formula evaluator can substitute them.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>()
             { { "H",H.ToString() }, { "L",L.ToString() }, { "W",W.ToString() }, 
               { "H1",H1.ToString() }, { "W1",W1.ToString() }, 
               { "L1",L1.ToString() }, { "L2",L2.ToString() } 
             };
            return dict;
        }

        /// <summary>
        /// base写完标注后，添加剩下的楼盖标注
        /// </summary>
        /// <param name="strGaugeCode"></param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // Runs after the base call. Anything the base left on the HouseGaugeLabel layer, and
            // everything in the view's label list, is removed before this method draws its own
            // dimension.
            base.SelectedHouseGauge(strGaugeCode);
            // Default view direction, used when the code matches none of the branches. In that
            // case nothing is drawn and the view is still reset.
            Vector3D viewVector = new Vector3D(0, 0, 1);

            BuildPage data = (BuildPage)this.FindPage();
            TDLayerIndex.RemoveWithLayerIndex(data.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            data.ViewLayout.Labels.Clear();

            // Exactly one branch handles each of the seven parameter names. The match is
            // case-sensitive and ordinal.
            if (strGaugeCode.Equals("L"))
            {
                // Looks up the line for this gauge by index and code. It passes the cached field
                // by ref, so the dimension below measures whatever line the helper leaves there.
                BuildHelper.GetFormulaBuildLine(this, 8, strGaugeCode, ref _lineL);
                // Midpoint of the line, used both as the label anchor and as the origin of the
                // dimension-line offset.
                Point3D PointD1 = new Point3D((_lineL.StartBasePoint.BasePoint3D.X + _lineL.EndBasePoint.BasePoint3D.X) / 2, (_lineL.StartBasePoint.BasePoint3D.Y + _lineL.EndBasePoint.BasePoint3D.Y) / 2, (_lineL.StartBasePoint.BasePoint3D.Z + _lineL.EndBasePoint.BasePoint3D.Z) / 2);
                // Horizontal dimension in the XY plane, with the dimension line drawn 500 units
                // toward negative Y, in front of the shape. The last argument, 300, is the text
                // height.
                LinearDim dim1 = new LinearDim(Plane.XY, _lineL.StartBasePoint.BasePoint3D, _lineL.EndBasePoint.BasePoint3D, new Point3D(PointD1.X, PointD1.Y - 500, PointD1.Z), 300);
                dim1.LineWeight = 5;
                // A red text label with the parameter name sits at the line's midpoint. The
                // dimension itself is added to the view's entities in red.
                data.ViewLayout.Labels.Add(new LeaderAndText(PointD1, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                data.ViewLayout.Entities.Add(dim1, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref _lineW);
                // XY plane turned 90 degrees about Z so that the dimension runs along Y, the depth
                // direction. It is offset 500 units in positive X.
                Plane P2 = Plane.XY; P2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D PointD2 = new Point3D((_lineW.StartBasePoint.BasePoint3D.X + _lineW.EndBasePoint.BasePoint3D.X) / 2, (_lineW.StartBasePoint.BasePoint3D.Y + _lineW.EndBasePoint.BasePoint3D.Y) / 2, (_lineW.StartBasePoint.BasePoint3D.Z + _lineW.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim dim2 = new LinearDim(P2, _lineW.StartBasePoint.BasePoint3D, _lineW.EndBasePoint.BasePoint3D, new Point3D(PointD2.X + 500, PointD2.Y, PointD2.Z), 300);
                dim2.LineWeight = 5;
                data.ViewLayout.Labels.Add(new LeaderAndText(PointD2, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                data.ViewLayout.Entities.Add(dim2, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref _lineH);
                // The ZX plane lets the dimension measure the vertical pillar. It is offset 500
                // units toward negative X.
                Plane P3 = Plane.ZX;
                Point3D PointD3 = new Point3D((_lineH.StartBasePoint.BasePoint3D.X + _lineH.EndBasePoint.BasePoint3D.X) / 2, (_lineH.StartBasePoint.BasePoint3D.Y + _lineH.EndBasePoint.BasePoint3D.Y) / 2, (_lineH.StartBasePoint.BasePoint3D.Z + _lineH.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim dim3 = new LinearDim(P3, _lineH.StartBasePoint.BasePoint3D, _lineH.EndBasePoint.BasePoint3D, new Point3D(PointD3.X - 500, PointD3.Y, PointD3.Z), 300);
                dim3.LineWeight = 5;
                data.ViewLayout.Labels.Add(new LeaderAndText(PointD3, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                data.ViewLayout.Entities.Add(dim3, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 10, strGaugeCode, ref _lineH1);
                // ZX plane turned half a turn about Z. The H1 dimension is offset only 200 units
                // in X, closer than the other gauges.
                Plane P6 = Plane.ZX; P6.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D PointD6 = new Point3D((_lineH1.StartBasePoint.BasePoint3D.X + _lineH1.EndBasePoint.BasePoint3D.X) / 2, (_lineH1.StartBasePoint.BasePoint3D.Y + _lineH1.EndBasePoint.BasePoint3D.Y) / 2, (_lineH1.StartBasePoint.BasePoint3D.Z + _lineH1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim dim6 = new LinearDim(P6, _lineH1.StartBasePoint.BasePoint3D, _lineH1.EndBasePoint.BasePoint3D, new Point3D(PointD6.X - 200, PointD6.Y, PointD6.Z), 300);
                dim6.LineWeight = 5;
                data.ViewLayout.Labels.Add(new LeaderAndText(PointD6, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                data.ViewLayout.Entities.Add(dim6, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref _lineW1);
                // Uses the same quarter-turned plane and positive-X offset as the W branch,
                // applied to the notch-side line.
                Plane p3 = Plane.XY; p3.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D pointd3 = new Point3D((_lineW1.StartBasePoint.BasePoint3D.X + _lineW1.EndBasePoint.BasePoint3D.X) / 2, (_lineW1.StartBasePoint.BasePoint3D.Y + _lineW1.EndBasePoint.BasePoint3D.Y) / 2, (_lineW1.StartBasePoint.BasePoint3D.Z + _lineW1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim dim4 = new LinearDim(p3, _lineW1.StartBasePoint.BasePoint3D, _lineW1.EndBasePoint.BasePoint3D, new Point3D(pointd3.X + 500, pointd3.Y, pointd3.Z), 300);
                dim4.LineWeight = 5;
                data.ViewLayout.Labels.Add(new LeaderAndText(pointd3, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                data.ViewLayout.Entities.Add(dim4, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("L1"))
            {
                // L1 and L2 are drawn like L: XY plane, with a 500-unit offset toward negative Y.
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref _lineL1);
                Point3D PointD4 = new Point3D((_lineL1.StartBasePoint.BasePoint3D.X + _lineL1.EndBasePoint.BasePoint3D.X) / 2, (_lineL1.StartBasePoint.BasePoint3D.Y + _lineL1.EndBasePoint.BasePoint3D.Y) / 2, (_lineL1.StartBasePoint.BasePoint3D.Z + _lineL1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim dim5 = new LinearDim(Plane.XY, _lineL1.StartBasePoint.BasePoint3D, _lineL1.EndBasePoint.BasePoint3D, new Point3D(PointD4.X, PointD4.Y - 500, PointD4.Z), 300);
                dim5.LineWeight = 5;
                data.ViewLayout.Labels.Add(new LeaderAndText(PointD4, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                data.ViewLayout.Entities.Add(dim5, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("L2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref _lineL2);
                Point3D PointD5 = new Point3D((_lineL2.StartBasePoint.BasePoint3D.X + _lineL2.EndBasePoint.BasePoint3D.X) / 2, (_lineL2.StartBasePoint.BasePoint3D.Y + _lineL2.EndBasePoint.BasePoint3D.Y) / 2, (_lineL2.StartBasePoint.BasePoint3D.Z + _lineL2.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim dim7 = new LinearDim(Plane.XY, _lineL2.StartBasePoint.BasePoint3D, _lineL2.EndBasePoint.BasePoint3D, new Point3D(PointD5.X, PointD5.Y - 500, PointD5.Z), 300);
                dim7.LineWeight = 5;
                data.ViewLayout.Labels.Add(new LeaderAndText(PointD5, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                data.ViewLayout.Entities.Add(dim7, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }

            // Applies the chosen direction, which is the same oblique front view for every matched
            // code.
            data.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the full gauge list from scratch, one BuildGauge per parameter. Each gauge
        /// holds a dimension entity and a separate label that shows the measured value.
        /// </summary>
        public override void CreateGauge()
        {
            string strname = ""; double d;

            // Clearing first keeps repeated calls from adding duplicate gauges.
            Gauges.Clear();

            strname = "L";
            BuildHelper.GetFormulaBuildLine(this, 7, strname, ref _lineL);
            // The label point is the line midpoint shifted 300 units toward negative Y. The same
            // point is also passed as the dimension-line position.
            Point3D PointD1 = new Point3D((_lineL.StartBasePoint.BasePoint3D.X + _lineL.EndBasePoint.BasePoint3D.X) / 2, (_lineL.StartBasePoint.BasePoint3D.Y + _lineL.EndBasePoint.BasePoint3D.Y) / 2 - 300, (_lineL.StartBasePoint.BasePoint3D.Z + _lineL.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim dim1 = new LinearDim(Plane.XY, _lineL.StartBasePoint.BasePoint3D, _lineL.EndBasePoint.BasePoint3D, new Point3D(PointD1.X, PointD1.Y, PointD1.Z), 300);
            dim1.LineWeight = 5;
            // A single space replaces the dimension's own text, so only the label built below
            // shows the value.
            dim1.TextOverride = " ";
            // Distance is the length the dimension measures between its two base points, so the
            // text reflects the current geometry and not the stored parameter.
            d = dim1.Distance;
            // The format "0.##" keeps up to two decimals and drops trailing zeros. For example, a
            // distance of 300 gives "L:300", and 1250.5 gives "L:1250.5".
            string textL = strname + ":" + d.ToString("0.##");
            BuildGauge gau1 = new BuildGauge();
            gau1.Name = strname;
            gau1.GaugeLabel = new LeaderAndText(PointD1, textL, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gau1.BaseEntity = dim1;
            // The view type is set from a cast number. L, L1 and L2 share one value, W and W1
            // share another, and H and H1 share a third.
            gau1.ViewType = (viewType)11;
            Gauges.Add(gau1);

            strname = "W";
            BuildHelper.GetFormulaBuildLine(this, 8, strname, ref _lineW);
            // The depth gauges use the XY plane turned 90 degrees about Z, with a 300-unit shift
            // in positive X.
            Plane P2 = Plane.XY; P2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D PointD2 = new Point3D((_lineW.StartBasePoint.BasePoint3D.X + _lineW.EndBasePoint.BasePoint3D.X) / 2 + 300, (_lineW.StartBasePoint.BasePoint3D.Y + _lineW.EndBasePoint.BasePoint3D.Y) / 2, (_lineW.StartBasePoint.BasePoint3D.Z + _lineW.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim dim2 = new LinearDim(P2, _lineW.StartBasePoint.BasePoint3D, _lineW.EndBasePoint.BasePoint3D, new Point3D(PointD2.X, PointD2.Y, PointD2.Z), 300);
            dim2.LineWeight = 5;
            dim2.TextOverride = " ";
            d = dim2.Distance;
            string textW = strname + ":" + d.ToString("0.##");
            BuildGauge gau2 = new BuildGauge();
            gau2.Name = strname;
            gau2.GaugeLabel = new LeaderAndText(PointD2, textW, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gau2.BaseEntity = dim2;
            gau2.ViewType = (viewType)15;
            Gauges.Add(gau2);

            strname = "W1";
            BuildHelper.GetFormulaBuildLine(this, 2, strname, ref _lineW1);
            Plane P3 = Plane.XY; P3.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D PointD3 = new Point3D((_lineW1.StartBasePoint.BasePoint3D.X + _lineW1.EndBasePoint.BasePoint3D.X) / 2 + 300, (_lineW1.StartBasePoint.BasePoint3D.Y + _lineW1.EndBasePoint.BasePoint3D.Y) / 2, (_lineW1.StartBasePoint.BasePoint3D.Z + _lineW1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim dim3 = new LinearDim(P3, _lineW1.StartBasePoint.BasePoint3D, _lineW1.EndBasePoint.BasePoint3D, new Point3D(PointD3.X, PointD3.Y, PointD3.Z), 300);
            dim3.LineWeight = 5;
            dim3.TextOverride = " ";
            d = dim3.Distance;
            string textW1 = strname + ":" + d.ToString("0.##");
            BuildGauge gau3 = new BuildGauge();
            gau3.Name = strname;
            gau3.GaugeLabel = new LeaderAndText(PointD3, textW1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gau3.BaseEntity = dim3;
            gau3.ViewType = (viewType)15;
            Gauges.Add(gau3);

            strname = "H";
            BuildHelper.GetFormulaBuildLine(this, 16, strname, ref _lineH);
            // Both height gauges measure in the unrotated ZX plane and are shifted 300 units in
            // positive X.
            Plane P4 = Plane.ZX;
            Point3D PointD4 = new Point3D((_lineH.StartBasePoint.BasePoint3D.X + _lineH.EndBasePoint.BasePoint3D.X) / 2 + 300, (_lineH.StartBasePoint.BasePoint3D.Y + _lineH.EndBasePoint.BasePoint3D.Y) / 2, (_lineH.StartBasePoint.BasePoint3D.Z + _lineH.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim dim4 = new LinearDim(P4, _lineH.StartBasePoint.BasePoint3D, _lineH.EndBasePoint.BasePoint3D, new Point3D(PointD4.X, PointD4.Y, PointD4.Z), 300);
            dim4.LineWeight = 5;
            dim4.TextOverride = " ";
            d = dim4.Distance;
            string textH = strname + ":" + d.ToString("0.##");
            BuildGauge gau4 = new BuildGauge();
            gau4.Name = strname;
            gau4.GaugeLabel = new LeaderAndText(PointD4, textH, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gau4.BaseEntity = dim4;
            gau4.ViewType = (viewType)19;
            Gauges.Add(gau4);

            strname = "H1";
            BuildHelper.GetFormulaBuildLine(this, 9, strname, ref _lineH1);
            Plane P5 = Plane.ZX;
            Point3D PointD5 = new Point3D((_lineH1.StartBasePoint.BasePoint3D.X + _lineH1.EndBasePoint.BasePoint3D.X) / 2 + 300, (_lineH1.StartBasePoint.BasePoint3D.Y + _lineH1.EndBasePoint.BasePoint3D.Y) / 2, (_lineH1.StartBasePoint.BasePoint3D.Z + _lineH1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim dim5 = new LinearDim(P5, _lineH1.StartBasePoint.BasePoint3D, _lineH1.EndBasePoint.BasePoint3D, new Point3D(PointD5.X, PointD5.Y, PointD5.Z), 300);
            dim5.LineWeight = 5;
            dim5.TextOverride = " ";
            d = dim5.Distance;
            string textH1 = strname + ":" + d.ToString("0.##");
            BuildGauge gau5 = new BuildGauge();
            gau5.Name = strname;
            gau5.GaugeLabel = new LeaderAndText(PointD5, textH1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gau5.BaseEntity = dim5;
            gau5.ViewType = (viewType)19;
            Gauges.Add(gau5);

            strname = "L1";
            // L1 and L2 follow the same pattern as L, measured in XY with a shift toward negative
            // Y.
            BuildHelper.GetFormulaBuildLine(this, 1, strname, ref _lineL1);
            Point3D PointD6 = new Point3D((_lineL1.StartBasePoint.BasePoint3D.X + _lineL1.EndBasePoint.BasePoint3D.X) / 2, (_lineL1.StartBasePoint.BasePoint3D.Y + _lineL1.EndBasePoint.BasePoint3D.Y) / 2 - 300, (_lineL1.StartBasePoint.BasePoint3D.Z + _lineL1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim dim6 = new LinearDim(Plane.XY, _lineL1.StartBasePoint.BasePoint3D, _lineL1.EndBasePoint.BasePoint3D, new Point3D(PointD6.X, PointD6.Y, PointD6.Z), 300);
            dim6.LineWeight = 5;
            dim6.TextOverride = " ";
            d = dim6.Distance;
            string textL1 = strname + ":" + d.ToString("0.##");
            BuildGauge gau6 = new BuildGauge();
            gau6.Name = strname;
            gau6.GaugeLabel = new LeaderAndText(PointD6, textL1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gau6.BaseEntity = dim6;
            gau6.ViewType = (viewType)11;
            Gauges.Add(gau6);

            strname = "L2";
            BuildHelper.GetFormulaBuildLine(this, 5, strname, ref _lineL2);
            Point3D PointD7 = new Point3D((_lineL2.StartBasePoint.BasePoint3D.X + _lineL2.EndBasePoint.BasePoint3D.X) / 2, (_lineL2.StartBasePoint.BasePoint3D.Y + _lineL2.EndBasePoint.BasePoint3D.Y) / 2 - 300, (_lineL2.StartBasePoint.BasePoint3D.Z + _lineL2.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim dim7 = new LinearDim(Plane.XY, _lineL2.StartBasePoint.BasePoint3D, _lineL2.EndBasePoint.BasePoint3D, new Point3D(PointD7.X, PointD7.Y, PointD7.Z), 300);
            dim7.LineWeight = 5;
            dim7.TextOverride = " ";
            d = dim7.Distance;
            string textL2 = strname + ":" + d.ToString("0.##");
            BuildGauge gau7 = new BuildGauge();
            gau7.Name = strname;
            gau7.GaugeLabel = new LeaderAndText(PointD7, textL2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gau7.BaseEntity = dim7;
            gau7.ViewType = (viewType)11;
            Gauges.Add(gau7);

        }


        /// <summary>
        /// 展开时的形状方向
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // Starts from the base direction and replaces it only for faces whose name contains
            // one of the four listed tags. All four give the same oblique front view; any other
            // face keeps the base result.
            Vector3D vec = base.GetViewVector(face);
            if (face.Name.Contains("面01")) { vec = new Vector3D(0, -1, 1); }
            else if (face.Name.Contains("面02")) { vec = new Vector3D(0, -1, 1); }
            else if (face.Name.Contains("面03")) { vec = new Vector3D(0, -1, 1); }
            else if (face.Name.Contains("面04")) { vec = new Vector3D(0, -1, 1); }

            return vec;
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="writer"></param>
        public override void Serialize(FRWriter writer)
        {
            // The base data is written first, then the seven parameters, each under its formula
            // name.
            base.Serialize(writer);

            writer.WriteFloat("H", H);
            writer.WriteFloat("W", W);
            writer.WriteFloat("L", L);
            writer.WriteFloat("H1", H1);
            writer.WriteFloat("L1", L1);
            writer.WriteFloat("L2", L2);
            writer.WriteFloat("W1", W1);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="reader"></param>
        public override void Deserialize(FRReader reader)
        {
            // Reads the base data first to mirror Serialize, then each parameter by the same name
            // it was written under.
            base.Deserialize(reader);

            H = reader.ReadFloat("H");
            W = reader.ReadFloat("W");
            L = reader.ReadFloat("L");
            H1 = reader.ReadFloat("H1");
            W1 = reader.ReadFloat("W1");
            L1 = reader.ReadFloat("L1");
            L2 = reader.ReadFloat("L2");
        }

    }
}
