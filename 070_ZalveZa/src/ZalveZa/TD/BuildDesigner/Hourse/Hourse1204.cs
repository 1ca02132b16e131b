/*
 * Defines a component that builds a six-sided prism on a page: a floor loop, a top loop, six
 * upright pillars, six side faces and a top that one diagonal line splits into two faces. Each
 * floor and pillar line gets a length formula in the names L, W, W1, H1 and H.
 * ReadBuildHouseParmValue, Serialize and Deserialize expose the five properties under these same
 * names. CreateGauge and SelectedHouseGauge both work from the same five cached lines, which
 * InitHourse sets. They measure each line between its endpoint midpoint and an offset point and
 * add red labels and linear dimensions. GetViewVector picks a camera direction from the name of a
 * face.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot;
using devDept.Graphics;
using System.Linq;
using EntityPoint = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// 侧转下构件
    /// </summary>
    public class Hourse1204 : BuildHourse
    {
        /// <summary>
        /// Creates the component with all five dimensions left at the float default of zero and no
        /// page passed to the base class.
        /// </summary>
        public Hourse1204()
        {
        }

        /// <summary>
        /// Passes the owning page to the base class, and leaves the dimensions at zero.
        /// </summary>
        public Hourse1204(BuildPage page)
            : base(page)
        {
        }

        #region 私有对象
        /// <summary>
        /// View types handed to the gauges that CreateGauge builds: one for the width gauge L, one
        /// for the depth gauge W, and one shared by W1, H1 and H.
        /// </summary>
        private const viewType WidthGaugeView = (viewType)19;
        private const viewType DepthGaugeView = (viewType)15;
        private const viewType OtherGaugeView = (viewType)11;

        /// <summary>
        /// Backing fields for the five dimensions; the property grid reads and writes them through
        /// the properties below.
        /// </summary>
        private float _L;
        private float _W;
        private float _W1;
        private float _H1;
        private float _H;
        /// <summary>
        /// Floor and pillar lines that InitHourse keeps for the gauge code. Each one is passed by
        /// ref to BuildHelper.GetFormulaBuildLine, so that call can replace the stored line.
        /// </summary>
        private BuildLine _baseLineR;
        private BuildLine _bottomLineB;
        private BuildLine _baseLineL;
        private BuildLine _buildLineF;
        private BuildLine _bottomLineH;

        #endregion

        #region 构件参数配置
        /// <summary>
        /// The digit prefixes in the display names keep the five parameters in this order when the
        /// names are sorted alphabetically.
        /// </summary>
        [Browsable(true), DisplayName("1:总宽度L")]
        public float TotalWidth
        {
            get { return _L; }
            set { _L = value; }
        }
        [Browsable(true), DisplayName("2:深度W")]
        public float Depth
        {
            get { return _W; }
            set { _W = value; }
        }
        [Browsable(true), DisplayName("3:左侧宽度W1")]
        public float LeftWidth
        {
            get { return _W1; }
            set { _W1 = value; }
        }
        [Browsable(true), DisplayName("4:正面高度H1")]
        public float FrontHeight
        {
            get { return _H1; }
            set { _H1 = value; }
        }
        [Browsable(true), DisplayName("5:总高度H")]
        public float TotalHeight
        {
            get { return _H; }
            set { _H = value; }
        }
        #endregion
        /// <summary>
        /// Numeric unit identifier of this component type.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1204;
            }
        }

        /// <summary>
        /// Builds the geometry in a fixed order: floor points and lines, top points, pillars, top
        /// lines with the diagonal, then faces. Each step uses the points and lines made in the
        /// steps before it. The coordinates only seed the points. The line formulas name the
        /// parameters, and those names match the keys from ReadBuildHouseParmValue.
        /// </summary>
        public override void InitHourse()
        {
            BuildPage page = FindPage() as BuildPage;

            #region 底面
            // Six floor corners in loop order. With these seeds, corner 3 to corner 4 spans 80
            // units along X (300 to 220).
            var bottomP1 = new Point3D(0, 0, 0);
            var bottomP2 = new Point3D(300, 0, 0);
            var bottomP3 = new Point3D(300, 200, 0);
            var bottomP4 = new Point3D(220, 200, 0);
            // Corners 5 and 6 start at the same coordinates as corners 3 and 4. Only the line
            // formulas and angles that follow set them apart.
            var bottomP5 = new Point3D(300, 200, 0);
            var bottomP6 = new Point3D(220, 200, 0);

            // Every corner is inserted as a floor point owned by this component. The cast to
            // EntityPoint assumes InsertPoint returns that entity type.
            var floorPoint1 = (EntityPoint)page.InsertPoint(this, bottomP1, enPointMode.FloorPoint);
            var floorPoint2 = (EntityPoint)page.InsertPoint(this, bottomP2, enPointMode.FloorPoint);
            var floorPoint3 = (EntityPoint)page.InsertPoint(this, bottomP3, enPointMode.FloorPoint);
            var floorPoint4 = (EntityPoint)page.InsertPoint(this, bottomP4, enPointMode.FloorPoint);
            var floorPoint5 = (EntityPoint)page.InsertPoint(this, bottomP5, enPointMode.FloorPoint);
            var floorPoint6 = (EntityPoint)page.InsertPoint(this, bottomP6, enPointMode.FloorPoint);
            // The BuildPoint objects are not kept. Only their constructor runs on each inserted
            // point.
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);
            new BuildPoint(floorPoint4);
            new BuildPoint(floorPoint5);
            new BuildPoint(floorPoint6);

            // The floor lines chain the corners 1→2→3→4→5→6→1. Each line's EntityData is read back
            // as a BuildLine so it can take a length formula, for example L-W1 for the first edge.
            var floorLine1 = ((Line)page.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine1.InputLengthFormula = "L-W1";
            var floorLine2 = ((Line)page.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine2.InputLengthFormula = "W-W1";
            var floorLine3 = ((Line)page.InsertLine(this, floorPoint3, floorPoint4, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine3.InputLengthFormula = "W1";
            var floorLine4 = ((Line)page.InsertLine(this, floorPoint4, floorPoint5, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine4.InputLengthFormula = "W";
            var floorLine5 = ((Line)page.InsertLine(this, floorPoint5, floorPoint6, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine5.InputLengthFormula = "L";
            var floorLine6 = ((Line)page.InsertLine(this, floorPoint6, floorPoint1, enLineMode.FloorBase)).EntityData as BuildLine;
            floorLine6.InputLengthFormula = "W1";
            // The sixth line returns to corner 1 and is marked as the line that closes the floor
            // loop.
            floorLine6.BuildLineType = enBuildLineType.CloseLine;

            // Start-angle formulas for each floor edge. Only the second edge uses 270; the other
            // five use 90.
            floorLine1.InputStartAngleFormula = "90";
            floorLine2.InputStartAngleFormula = "270";
            floorLine3.InputStartAngleFormula = "90";
            floorLine4.InputStartAngleFormula = "90";
            floorLine5.InputStartAngleFormula = "90";
            floorLine6.InputStartAngleFormula = "90";
            // All six floor lines get the same face sides, with every numeric argument at zero.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0.0f, 0.0f, 0.0f, 0.0f, floorLine1, floorLine2, floorLine3, floorLine4, floorLine5, floorLine6);
            // These are the lines that measure L, W and W1, so both gauge methods can find them.
            _baseLineR = floorLine5;
            _bottomLineB = floorLine4;
            _baseLineL = floorLine3;
            #endregion

            #region 顶面
            // Top corners at height 200, alternating between X=0 and X=300. Their final positions
            // come from the pillars that stand on them.
            var topP1 = new Point3D(0, 0, 200);
            var topP2 = new Point3D(300, 0, 200);
            var topP3 = new Point3D(0, 0, 200);
            var topP4 = new Point3D(300, 0, 200);
            var topP5 = new Point3D(0, 0, 200);
            var topP6 = new Point3D(300, 0, 200);

            // Top points use the main-side mode, unlike the floor points.
            var topPoint1 = (EntityPoint)page.InsertPoint(this, topP1, enPointMode.MainSidePoint);
            var topPoint2 = (EntityPoint)page.InsertPoint(this, topP2, enPointMode.MainSidePoint);
            var topPoint3 = (EntityPoint)page.InsertPoint(this, topP3, enPointMode.MainSidePoint);
            var topPoint4 = (EntityPoint)page.InsertPoint(this, topP4, enPointMode.MainSidePoint);
            var topPoint5 = (EntityPoint)page.InsertPoint(this, topP5, enPointMode.MainSidePoint);
            var topPoint6 = (EntityPoint)page.InsertPoint(this, topP6, enPointMode.MainSidePoint);
            #endregion

            #region 立柱
            // Pillar i joins floor corner i to top corner i. Pillars 1 to 3 take H1 and pillars 4
            // to 6 take H, so the component is low on one side and tall on the other.
            var pillarLine1 = ((Line)page.InsertLine(this, floorPoint1, topPoint1, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";
            var pillarLine2 = ((Line)page.InsertLine(this, floorPoint2, topPoint2, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            var pillarLine3 = ((Line)page.InsertLine(this, floorPoint3, topPoint3, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H1";
            var pillarLine4 = ((Line)page.InsertLine(this, floorPoint4, topPoint4, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H";
            var pillarLine5 = ((Line)page.InsertLine(this, floorPoint5, topPoint5, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine5.InputLengthFormula = "H";
            var pillarLine6 = ((Line)page.InsertLine(this, floorPoint6, topPoint6, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine6.InputLengthFormula = "H";
            // Same property call for all six pillars, with 125 as the first and last numeric
            // arguments.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125.0f, 0.0f, 0.0f, 125.0f, pillarLine1, pillarLine2, pillarLine3, pillarLine4, pillarLine5, pillarLine6);
            // Pillar 6 (height H) and pillar 1 (height H1) are the lines the H and H1 gauges
            // measure.
            _buildLineF = pillarLine6;
            _bottomLineH = pillarLine1;
            #endregion

            #region 顶线
            // Top lines close a loop 1→2→3→4→5→6→1 over the top points, in the same order as the
            // floor loop.
            var topLine1 = ((Line)page.InsertLine(this, topPoint1, topPoint2, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine2 = ((Line)page.InsertLine(this, topPoint2, topPoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine3 = ((Line)page.InsertLine(this, topPoint3, topPoint4, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine4 = ((Line)page.InsertLine(this, topPoint4, topPoint5, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine5 = ((Line)page.InsertLine(this, topPoint5, topPoint6, enLineMode.MainSideLine)).EntityData as BuildLine;
            var topLine6 = ((Line)page.InsertLine(this, topPoint6, topPoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80.0f, 0.0f, 0.0f, 80.0f, topLine1, topLine2, topLine3, topLine4, topLine5, topLine6);

            // The diagonal from top corner 2 to top corner 5 splits the top loop into the two top
            // faces built below.
            var tipSideLine = ((Line)page.InsertLine(this, topPoint2, topPoint5, enLineMode.TipSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40.0f, 40.0f, 0.0f, 80.0f, tipSideLine);
            #endregion

            #region 面
            // Side face i is bounded by floor line i, pillar i+1, top line i and pillar i, so each
            // face shares its pillars with its neighbours.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                floorLine1.BaseLine,
                pillarLine2.BaseLine,
                topLine1.BaseLine,
                pillarLine1.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                floorLine2.BaseLine,
                pillarLine3.BaseLine,
                topLine2.BaseLine,
                pillarLine2.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                floorLine3.BaseLine,
                pillarLine4.BaseLine,
                topLine3.BaseLine,
                pillarLine3.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                floorLine4.BaseLine,
                pillarLine5.BaseLine,
                topLine4.BaseLine,
                pillarLine4.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                floorLine5.BaseLine,
                pillarLine6.BaseLine,
                topLine5.BaseLine,
                pillarLine5.BaseLine
            });
            // The last side face wraps around, using pillar 1 as its far edge and pillar 6 as its
            // near edge.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                floorLine6.BaseLine,
                pillarLine1.BaseLine,
                topLine6.BaseLine,
                pillarLine6.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                topLine5.BaseLine,
                topLine6.BaseLine,
                topLine1.BaseLine,
                tipSideLine.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                topLine4.BaseLine,
                topLine3.BaseLine,
                topLine2.BaseLine,
                tipSideLine.BaseLine
            });
            #endregion
        }
        /// <summary>
        /// Returns the five dimensions under the same names the line formulas use. Each value is
        /// converted with float.ToString in the current culture.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            return new Dictionary<string, string> {
                { "H", TotalHeight.ToString() },
                { "L", TotalWidth.ToString() },
                { "W", Depth.ToString() },
                { "W1",LeftWidth.ToString() },
                { "H1",FrontHeight.ToString() }
            };
        }

        /// <summary>
        /// Shows one gauge on the page view and turns the camera toward it. The gauge is picked by
        /// its code: L, W, W1, H1 or H.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            #region 重写
            // The base class handles the selection first; this override then replaces what is
            // drawn.
            base.SelectedHouseGauge(strGaugeCode);
            // Default camera direction, which stays in place when the code matches none of the
            // five branches.
            Vector3D viewVector = new Vector3D(0, 0, 1);
            BuildPage page = FindPage() as BuildPage;
            // Removes the labels from earlier selections, both the gauge-label layer items and the
            // view's label collection, so only the new gauge is shown.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            // The codes are compared with exact, case-sensitive Equals.
            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this._baseLineR);
                // Takes the midpoint of the line's endpoints. For example, (300,200,0) and
                // (220,200,0) give (260,200,0).
                var gaugePoint_L = new Point3D(
                (_baseLineR.StartBasePoint.BasePoint3D.X + _baseLineR.EndBasePoint.BasePoint3D.X) / 2d,
                (_baseLineR.StartBasePoint.BasePoint3D.Y + _baseLineR.EndBasePoint.BasePoint3D.Y) / 2d,
                (_baseLineR.StartBasePoint.BasePoint3D.Z + _baseLineR.EndBasePoint.BasePoint3D.Z) / 2d);
                // Measures in the XY plane, with the dimension line placed 500 units further along
                // +Y than the midpoint, for example at (260,700,0). The last argument, 300, is the
                // dimension's text height.
                var gaugeLinear_L = new LinearDim(
                   Plane.XY,
                   _baseLineR.StartBasePoint.BasePoint3D,
                   _baseLineR.EndBasePoint.BasePoint3D,
                   new Point3D(gaugePoint_L.X, gaugePoint_L.Y + 500, gaugePoint_L.Z), 300);
                gaugeLinear_L.LineWeight = 5;
                // The label shows only the code, such as "L", in red at the midpoint.
                page.ViewLayout.Labels.Add(new LeaderAndText(gaugePoint_L, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(gaugeLinear_L, 15, Color.Red);
                // Every matched branch sets this same oblique view from −Y and above.
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 4, strGaugeCode, ref this._bottomLineB);
                var plane2 = Plane.XY;
                // Rotating the XY plane by 90° about Z turns its X axis onto world Y, so the
                // dimension measures along Y.
                plane2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                var gaugePoint_W = new Point3D(
                (_bottomLineB.StartBasePoint.BasePoint3D.X + _bottomLineB.EndBasePoint.BasePoint3D.X) / 2d,
                (_bottomLineB.StartBasePoint.BasePoint3D.Y + _bottomLineB.EndBasePoint.BasePoint3D.Y) / 2d,
                (_bottomLineB.StartBasePoint.BasePoint3D.Z + _bottomLineB.EndBasePoint.BasePoint3D.Z) / 2d);
                var gaugeLinear_W = new LinearDim(
                   plane2,
                   _bottomLineB.StartBasePoint.BasePoint3D,
                   _bottomLineB.EndBasePoint.BasePoint3D,
                   new Point3D(gaugePoint_W.X + 500, gaugePoint_W.Y, gaugePoint_W.Z), 300);
                gaugeLinear_W.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(gaugePoint_W, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(gaugeLinear_W, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref this._baseLineL);
                var plane2 = Plane.XY;
                var gaugePoint_W1 = new Point3D(
                (_baseLineL.StartBasePoint.BasePoint3D.X + _baseLineL.EndBasePoint.BasePoint3D.X) / 2d,
                (_baseLineL.StartBasePoint.BasePoint3D.Y + _baseLineL.EndBasePoint.BasePoint3D.Y) / 2d,
                (_baseLineL.StartBasePoint.BasePoint3D.Z + _baseLineL.EndBasePoint.BasePoint3D.Z) / 2d);
                var gaugeLinear_W1 = new LinearDim(
                   plane2,
                   _baseLineL.StartBasePoint.BasePoint3D,
                   _baseLineL.EndBasePoint.BasePoint3D,
                   new Point3D(gaugePoint_W1.X, gaugePoint_W1.Y - 500, gaugePoint_W1.Z), 300);
                gaugeLinear_W1.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(gaugePoint_W1, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(gaugeLinear_W1, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                // Uses cached pillar 1, the low pillar.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this._bottomLineH);
                var plane2211 = Plane.ZX;
                // The ZX plane turned 180° about Z flips its in-plane axes, so this dimension sits
                // on the opposite side from the H gauge.
                plane2211.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                var gaugePoint_H1 = new Point3D(
                (_bottomLineH.StartBasePoint.BasePoint3D.X + _bottomLineH.EndBasePoint.BasePoint3D.X) / 2d,
                (_bottomLineH.StartBasePoint.BasePoint3D.Y + _bottomLineH.EndBasePoint.BasePoint3D.Y) / 2d,
                (_bottomLineH.StartBasePoint.BasePoint3D.Z + _bottomLineH.EndBasePoint.BasePoint3D.Z) / 2d);
                // This gauge sits closer to its pillar than the others: 200 units along −X instead
                // of 500.
                var gaugeLinear_H1 = new LinearDim(
                   plane2211,
                   _bottomLineH.StartBasePoint.BasePoint3D,
                   _bottomLineH.EndBasePoint.BasePoint3D,
                   new Point3D(gaugePoint_H1.X - 200, gaugePoint_H1.Y, gaugePoint_H1.Z), 300);
                gaugeLinear_H1.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(gaugePoint_H1, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(gaugeLinear_H1, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // Uses cached pillar 6, the tall pillar, measured in the unrotated ZX plane.
                BuildHelper.GetFormulaBuildLine(this, 12, strGaugeCode, ref this._buildLineF);
                var plane2 = Plane.ZX;
                var gaugePoint_H = new Point3D(
                (_buildLineF.StartBasePoint.BasePoint3D.X + _buildLineF.EndBasePoint.BasePoint3D.X) / 2d,
                (_buildLineF.StartBasePoint.BasePoint3D.Y + _buildLineF.EndBasePoint.BasePoint3D.Y) / 2d,
                (_buildLineF.StartBasePoint.BasePoint3D.Z + _buildLineF.EndBasePoint.BasePoint3D.Z) / 2d);
                var gaugeLinear_H = new LinearDim(
                   plane2,
                   _buildLineF.StartBasePoint.BasePoint3D,
                   _buildLineF.EndBasePoint.BasePoint3D,
                   new Point3D(gaugePoint_H.X - 500, gaugePoint_H.Y, gaugePoint_H.Z), 300);
                gaugeLinear_H.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(gaugePoint_H, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(gaugeLinear_H, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }

            // Applies the chosen direction to the page view. An unmatched code still reaches this
            // call, with the top-down vector.
            ViewportLayout viewportLayout = page.ViewLayout;
            viewportLayout.SetView(viewVector, true, 10, false);
            #endregion
        }

        /// <summary>
        /// Rebuilds the component's gauge list from scratch, in the order L, W, W1, H1, H. Each
        /// gauge holds a linear dimension, a label and a view type. Unlike SelectedHouseGauge,
        /// nothing is added to the view here.
        /// </summary>
        public override void CreateGauge()
        {
            string Code;
            // Clears the list first, so calling this method twice does not duplicate gauges.
            this.Gauges.Clear();
            #region 生成标注
            #region L
            Code = "L";
            Point3D gaugePoint21 = null;
            LinearDim gaugeLinear21 = null;
            // Takes the same line index and cached field that SelectedHouseGauge uses for L.
            BuildHelper.GetFormulaBuildLine(this, 5, Code, ref this._baseLineR);

            // The label point is the midpoint moved 300 units along +Y. It is also the dimension
            // line location, so label and dimension line meet.
            gaugePoint21 = new Point3D(
                          (_baseLineR.StartBasePoint.BasePoint3D.X + _baseLineR.EndBasePoint.BasePoint3D.X) / 2d,
                          (_baseLineR.StartBasePoint.BasePoint3D.Y + _baseLineR.EndBasePoint.BasePoint3D.Y) / 2d + 300,
                          (_baseLineR.StartBasePoint.BasePoint3D.Z + _baseLineR.EndBasePoint.BasePoint3D.Z) / 2d);
            gaugeLinear21 = new LinearDim(
                Plane.XY,
                _baseLineR.StartBasePoint.BasePoint3D,
                _baseLineR.EndBasePoint.BasePoint3D,
                new Point3D(gaugePoint21.X, gaugePoint21.Y, gaugePoint21.Z), 300);
            gaugeLinear21.LineWeight = 5;
            // A single space replaces the dimension's own measured text. The value appears only in
            // the separate label.
            gaugeLinear21.TextOverride = " ";
            // Builds the label text from the measured distance with up to two decimals. For
            // example, a distance of 80 gives "L:80" and 1234.567 gives "L:1234.57".
            string gaugeCode23 = Code + ":" + gaugeLinear21.Distance.ToString("0.##");
            BuildGauge gauge41 = new BuildGauge();
            gauge41.Name = Code;
            gauge41.GaugeLabel = new LeaderAndText(gaugePoint21, gaugeCode23, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge41.BaseEntity = gaugeLinear21;
            // Only L uses the width view type.
            gauge41.ViewType = WidthGaugeView;
            this.Gauges.Add(gauge41);
            #endregion

            #region W
            Code = "W";
            Point3D gaugePoint = null;
            LinearDim gaugeLinear = null;
            BuildHelper.GetFormulaBuildLine(this, 4, Code, ref this._bottomLineB);

            var plane22 = Plane.XY;
            // This is the same 90° rotation as the W branch of SelectedHouseGauge, so the
            // dimension measures along world Y.
            plane22.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // Moves the midpoint 300 units along +X to give the label and dimension-line position.
            gaugePoint = new Point3D(
                          (_bottomLineB.StartBasePoint.BasePoint3D.X + _bottomLineB.EndBasePoint.BasePoint3D.X) / 2d + 300,
                          (_bottomLineB.StartBasePoint.BasePoint3D.Y + _bottomLineB.EndBasePoint.BasePoint3D.Y) / 2d,
                          (_bottomLineB.StartBasePoint.BasePoint3D.Z + _bottomLineB.EndBasePoint.BasePoint3D.Z) / 2d);
            gaugeLinear = new LinearDim(
                plane22,
                _bottomLineB.StartBasePoint.BasePoint3D,
                _bottomLineB.EndBasePoint.BasePoint3D,
                new Point3D(gaugePoint.X, gaugePoint.Y, gaugePoint.Z), 300);
            gaugeLinear.LineWeight = 5;
            gaugeLinear.TextOverride = " ";
            string gaugeCode43 = Code + ":" + gaugeLinear.Distance.ToString("0.##");
            BuildGauge gauge43 = new BuildGauge();
            gauge43.Name = Code;
            gauge43.GaugeLabel = new LeaderAndText(gaugePoint, gaugeCode43, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge43.BaseEntity = gaugeLinear;
            // Only W uses the depth view type; the remaining three gauges share the third one.
            gauge43.ViewType = DepthGaugeView;
            this.Gauges.Add(gauge43);
            #endregion

            #region W1
            Code = "W1";
            Point3D gaugePoint12 = null;
            LinearDim gaugeLinear12 = null;
            BuildHelper.GetFormulaBuildLine(this, 3, Code, ref this._baseLineL);

            var plane224 = Plane.XY;
            // Moves the midpoint 300 units along −Y, away from the L gauge on +Y.
            gaugePoint12 = new Point3D(
                          (_baseLineL.StartBasePoint.BasePoint3D.X + _baseLineL.EndBasePoint.BasePoint3D.X) / 2d,
                          (_baseLineL.StartBasePoint.BasePoint3D.Y + _baseLineL.EndBasePoint.BasePoint3D.Y) / 2d - 300,
                          (_baseLineL.StartBasePoint.BasePoint3D.Z + _baseLineL.EndBasePoint.BasePoint3D.Z) / 2d);
            gaugeLinear12 = new LinearDim(
                plane224,
                _baseLineL.StartBasePoint.BasePoint3D,
                _baseLineL.EndBasePoint.BasePoint3D,
                new Point3D(gaugePoint12.X, gaugePoint12.Y, gaugePoint12.Z), 300);
            gaugeLinear12.LineWeight = 5;
            gaugeLinear12.TextOverride = " ";
            string gaugeCode412 = Code + ":" + gaugeLinear12.Distance.ToString("0.##");
            BuildGauge gauge412 = new BuildGauge();
            gauge412.Name = Code;
            gauge412.GaugeLabel = new LeaderAndText(gaugePoint12, gaugeCode412, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge412.BaseEntity = gaugeLinear12;
            gauge412.ViewType = OtherGaugeView;
            this.Gauges.Add(gauge412);
            #endregion

            #region H1
            Code = "H1";
            Point3D gaugePoint3 = null;
            LinearDim gaugeLinear3 = null;
            // Refreshes cached pillar 1 for the H1 gauge.
            BuildHelper.GetFormulaBuildLine(this, 7, Code, ref this._bottomLineH);

            var plane211 = Plane.ZX;
            // Half-turns the ZX plane about Z, matching the H1 branch of SelectedHouseGauge.
            plane211.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            // Moves the pillar midpoint 300 units along −X. For a pillar from z=0 to z=200 at x=0,
            // this gives (−300, y, 100).
            gaugePoint3 = new Point3D(
                          (_bottomLineH.StartBasePoint.BasePoint3D.X + _bottomLineH.EndBasePoint.BasePoint3D.X) / 2d - 300,
                          (_bottomLineH.StartBasePoint.BasePoint3D.Y + _bottomLineH.EndBasePoint.BasePoint3D.Y) / 2d,
                          (_bottomLineH.StartBasePoint.BasePoint3D.Z + _bottomLineH.EndBasePoint.BasePoint3D.Z) / 2d);
            gaugeLinear3 = new LinearDim(
                plane211,
                _bottomLineH.StartBasePoint.BasePoint3D,
                _bottomLineH.EndBasePoint.BasePoint3D,
                new Point3D(gaugePoint3.X, gaugePoint3.Y, gaugePoint3.Z), 300);
            gaugeLinear3.LineWeight = 5;
            gaugeLinear3.TextOverride = " ";
            string gaugeCode433 = Code + ":" + gaugeLinear3.Distance.ToString("0.##");
            BuildGauge gauge44 = new BuildGauge();
            gauge44.Name = Code;
            gauge44.GaugeLabel = new LeaderAndText(gaugePoint3, gaugeCode433, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge44.BaseEntity = gaugeLinear3;
            gauge44.ViewType = OtherGaugeView;
            this.Gauges.Add(gauge44);
            #endregion

            #region H
            Code = "H";
            Point3D gaugePoint2 = null;
            LinearDim gaugeLinear2 = null;
            // Refreshes cached pillar 6 for the H gauge.
            BuildHelper.GetFormulaBuildLine(this, 12, Code, ref this._buildLineF);

            var plane22111 = Plane.ZX;
            // Also offset 300 units along −X, like H1, but measured in the unrotated ZX plane.
            gaugePoint2 = new Point3D(
                          (_buildLineF.StartBasePoint.BasePoint3D.X + _buildLineF.EndBasePoint.BasePoint3D.X) / 2d - 300,
                          (_buildLineF.StartBasePoint.BasePoint3D.Y + _buildLineF.EndBasePoint.BasePoint3D.Y) / 2d,
                          (_buildLineF.StartBasePoint.BasePoint3D.Z + _buildLineF.EndBasePoint.BasePoint3D.Z) / 2d);
            gaugeLinear2 = new LinearDim(
                plane22111,
                _buildLineF.StartBasePoint.BasePoint3D,
                _buildLineF.EndBasePoint.BasePoint3D,
                new Point3D(gaugePoint2.X, gaugePoint2.Y, gaugePoint2.Z), 300);
            gaugeLinear2.LineWeight = 5;
            gaugeLinear2.TextOverride = " ";
            string gaugeCode42 = Code + ":" + gaugeLinear2.Distance.ToString("0.##");
            BuildGauge gauge42 = new BuildGauge();
            gauge42.Name = Code;
            gauge42.GaugeLabel = new LeaderAndText(gaugePoint2, gaugeCode42, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge42.BaseEntity = gaugeLinear2;
            gauge42.ViewType = OtherGaugeView;
            this.Gauges.Add(gauge42);
            #endregion
            #endregion
        }
        /// <summary>
        /// Starts from the base class's view direction and replaces it when the face name contains
        /// one of the markers 面01 to 面06. Any other name keeps the base vector.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D viewVector = base.GetViewVector(face);
            // The checks run in order with Contains, so the first marker found in the name decides
            // the result.
            if (face.Name.Contains("面01"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                // The 面02 face is viewed from −X as well as −Y and above.
                viewVector = new Vector3D(-1, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                // The 面04 face is viewed from +X, the mirror of 面02. The 面01, 面03, 面05 and 面06
                // faces keep the straight front view.
                viewVector = new Vector3D(1, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            return viewVector;

        }
        /// <summary>
        /// Writes the base state first, then the five dimensions under the keys H, W, W1, H1 and L.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("W", Depth);
            writer.WriteFloat("W1", LeftWidth);
            writer.WriteFloat("H1", FrontHeight);
            writer.WriteFloat("L", TotalWidth);
        }

        /// <summary>
        /// Reads the base state first, then each dimension by the same key Serialize wrote, so the
        /// key names in both methods must stay in step.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            Depth = reader.ReadFloat("W");
            LeftWidth = reader.ReadFloat("W1");
            FrontHeight = reader.ReadFloat("H1");
            TotalWidth = reader.ReadFloat("L");
        }
    }
}
