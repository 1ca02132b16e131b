/*
 * Defines a parametric house outline whose floor plan is a six-edge closed loop, sized by five
 * float parameters: L, W, W1, W2 and H. InitHourse builds the geometry on the owning BuildPage:
 * floor points and lines, pillars, top lines, and then side faces and a top face. Each floor edge
 * and pillar gets a length formula written in those parameter names, and ReadBuildHouseParmValue
 * supplies the current values under the same names. InitHourse also caches one line per parameter
 * in fields, and CreateGauge and SelectedHouseGauge use those lines to place red dimensions and
 * labels. Serialize and Deserialize persist the five values under the same keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System.Runtime.CompilerServices;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// Component type whose HourseUnitID is fixed at 100201. Its geometry comes from InitHourse,
    /// and its measurements come from the five parameter properties.
    /// </summary>
    public class Hourse100201 : BuildHourse
    {
        /// <summary>
        /// Leaves all five dimensions at 0 and every cached line null until InitHourse runs.
        /// </summary>
        public Hourse100201()
        {
        }

        /// <summary>
        /// The page is handed to the base class; the dimensions still start at 0.
        /// </summary>
        public Hourse100201(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Backing fields for the five parameters, exposed through the browsable properties. The
        /// number prefix in each DisplayName ("1:" to "5:") fixes the order the fields are listed
        /// in.
        /// </summary>
        private float totalLength,depth,totalHeight,leftWidth,topWidth;

        /// <summary>
        /// Lines cached by InitHourse, one per parameter. The gauge methods pass each one by ref to
        /// BuildHelper.GetFormulaBuildLine, so that call can replace the cached line before its
        /// endpoints are read.
        /// </summary>
        private BuildLine lengthLine,depthLine,leftWidthLine,topWidthLine,heightLine;

        /// <summary>
        /// 总宽度L
        /// </summary>
        [Browsable(true)]
        [DisplayName("1:总宽度L")]
        public float TotalLength { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return totalLength; } [MethodImpl(MethodImplOptions.NoInlining)]
        set { totalLength = value; } }
        /// <summary>
        /// 深度W
        /// </summary>
        [Browsable(true)]
        [DisplayName("2:深度W")]
        public float Depth { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return depth; } [MethodImpl(MethodImplOptions.NoInlining)]
        set { depth = value; } }
        /// <summary>
        /// 左侧宽度W1
        /// </summary>
        [Browsable(true)]
        [DisplayName("3:左侧宽度W1")]
        public float LeftWidth { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return leftWidth; } [MethodImpl(MethodImplOptions.NoInlining)]
        set { leftWidth = value; } }
        /// <summary>
        /// 上侧宽度W2
        /// </summary>
        [Browsable(true)]
        [DisplayName("4:上侧宽度W2")]
        public float TopWidth { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return topWidth; } [MethodImpl(MethodImplOptions.NoInlining)]
        set { topWidth = value; } }
        /// <summary>
        /// 总高度H
        /// </summary>
        [Browsable(true)]
        [DisplayName("5:总高度H")]
        public float TotalHeight { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return totalHeight; } [MethodImpl(MethodImplOptions.NoInlining)]
        set { totalHeight = value; } }

        /// <summary>
        /// 构件库中的户型外框ID。
        /// </summary>
        public override int HourseUnitID { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return 100201; } }

        /// <summary>
        /// Builds the whole outline in a fixed order: points, then lines that reference those
        /// points, then surfaces that reference the lines' BaseLine. Each step needs the objects
        /// from the step before it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitHourse()
        {
            // Uses an "as" cast, so if FindPage does not return a BuildPage, page is null and the
            // first InsertPoint call throws NullReferenceException.
            BuildPage page = (this.FindPage() as BuildPage);

            // 插入点：
            Point3D pt1 = new Point3D(0, 0, 0);
            // pt5 has the same coordinates as pt3, and pt6 the same as pt4. The six floor points
            // therefore start at only four distinct positions.
            Point3D pt2 = new Point3D(300, 0, 0);
            Point3D pt3 = new Point3D(300, 200, 0);
            Point3D pt4 = new Point3D(220, 200, 0);
            Point3D pt5 = new Point3D(300, 200, 0);
            Point3D pt6 = new Point3D(220, 200, 0);

            // Each floor point is registered on the page with this component as owner. The
            // returned objects become the endpoints of the floor lines and pillars below.
            var pointFloor1 = page.InsertPoint(this, pt1, ZalveZa.TD.BuildDesigner.Utils.enPointMode.FloorPoint);
            var pointFloor2 = page.InsertPoint(this, pt2, ZalveZa.TD.BuildDesigner.Utils.enPointMode.FloorPoint);
            var pointFloor3 = page.InsertPoint(this, pt3, ZalveZa.TD.BuildDesigner.Utils.enPointMode.FloorPoint);
            var pointFloor4 = page.InsertPoint(this, pt4, ZalveZa.TD.BuildDesigner.Utils.enPointMode.FloorPoint);
            var pointFloor5 = page.InsertPoint(this, pt5, ZalveZa.TD.BuildDesigner.Utils.enPointMode.FloorPoint);
            var pointFloor6 = page.InsertPoint(this, pt6, ZalveZa.TD.BuildDesigner.Utils.enPointMode.FloorPoint);

            // The constructed BuildPoint objects are not stored, so any effect comes from the
            // BuildPoint constructor itself.
            new BuildPoint(pointFloor1);
            new BuildPoint(pointFloor2);
            new BuildPoint(pointFloor3);
            new BuildPoint(pointFloor4);
            new BuildPoint(pointFloor5);
            new BuildPoint(pointFloor6);

            // The floor lines run from point 1 to point 6 and then back to point 1. The EntityData
            // "as" cast yields null if the entity is not a BuildLine, and the formula assignment
            // would then throw. For L=300, W=200, W1=80, W2=120 the formulas give 300, 200, 120,
            // 120, 180 and 80. Edges 3 and 5 sum to L (120 + 180), and edges 6 and 4 sum to W (80
            // + 120).
            var LineFloor1 = page.InsertLine(this, pointFloor1, pointFloor2, ZalveZa.TD.BuildDesigner.Utils.enLineMode.FloorBase).EntityData as BuildLine;
            LineFloor1.InputLengthFormula = "L";
            var LineFloor2 = page.InsertLine(this, pointFloor2, pointFloor3, ZalveZa.TD.BuildDesigner.Utils.enLineMode.FloorBase).EntityData as BuildLine;
            LineFloor2.InputLengthFormula = "W";
            var LineFloor3 = page.InsertLine(this, pointFloor3, pointFloor4, ZalveZa.TD.BuildDesigner.Utils.enLineMode.FloorBase).EntityData as BuildLine;
            LineFloor3.InputLengthFormula = "W2";
            var LineFloor4 = page.InsertLine(this, pointFloor4, pointFloor5, ZalveZa.TD.BuildDesigner.Utils.enLineMode.FloorBase).EntityData as BuildLine;
            LineFloor4.InputLengthFormula = "W-W1";
            var LineFloor5 = page.InsertLine(this, pointFloor5, pointFloor6, ZalveZa.TD.BuildDesigner.Utils.enLineMode.FloorBase).EntityData as BuildLine;
            LineFloor5.InputLengthFormula = "L-W2";
            var LineFloor6 = page.InsertLine(this, pointFloor6, pointFloor1, ZalveZa.TD.BuildDesigner.Utils.enLineMode.FloorBase).EntityData as BuildLine;
            LineFloor6.InputLengthFormula = "W1";
            // Only the sixth edge, which joins pointFloor6 back to pointFloor1, is marked
            // CloseLine.
            LineFloor6.BuildLineType = enBuildLineType.CloseLine;

            // Every floor edge gets a start-angle formula of "90" except LineFloor5, which gets
            // "270".
            LineFloor1.InputStartAngleFormula = "90";
            LineFloor2.InputStartAngleFormula = "90";
            LineFloor3.InputStartAngleFormula = "90";
            LineFloor4.InputStartAngleFormula = "90";
            LineFloor5.InputStartAngleFormula = "270";
            LineFloor6.InputStartAngleFormula = "90";

            // Applies the same pair of face sides and the same four numeric arguments (here all 0)
            // to all six floor lines in one call.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide
                , enFaceSide.OutSide
                , 0, 0, 0, 0
                , LineFloor1
                , LineFloor2
                , LineFloor3
                , LineFloor4
                , LineFloor5
                , LineFloor6);

            // Caches the lines that CreateGauge and SelectedHouseGauge dimension. Edge 1 is used
            // for L, edge 2 for W, edge 6 for W1 and edge 3 for W2.
            lengthLine = LineFloor1;
            depthLine = LineFloor2;
            leftWidthLine = LineFloor6;
            topWidthLine = LineFloor3;

            // All six top points start at z=200 and alternate between (0,0,200) and (300,0,200).
            Point3D ptTop1 = new Point3D(0, 0, 200);
            Point3D ptTop2 = new Point3D(300, 0, 200);
            Point3D ptTop3 = new Point3D(0, 0, 200);
            Point3D ptTop4 = new Point3D(300, 0, 200);
            Point3D ptTop5 = new Point3D(0, 0, 200);
            Point3D ptTop6 = new Point3D(300, 0, 200);

            // Top points use MainSidePoint mode, unlike the FloorPoint mode of the floor.
            var pointTop1 = page.InsertPoint(this, ptTop1, ZalveZa.TD.BuildDesigner.Utils.enPointMode.MainSidePoint);
            var pointTop2 = page.InsertPoint(this, ptTop2, ZalveZa.TD.BuildDesigner.Utils.enPointMode.MainSidePoint);
            var pointTop3 = page.InsertPoint(this, ptTop3, ZalveZa.TD.BuildDesigner.Utils.enPointMode.MainSidePoint);
            var pointTop4 = page.InsertPoint(this, ptTop4, ZalveZa.TD.BuildDesigner.Utils.enPointMode.MainSidePoint);
            var pointTop5 = page.InsertPoint(this, ptTop5, ZalveZa.TD.BuildDesigner.Utils.enPointMode.MainSidePoint);
            var pointTop6 = page.InsertPoint(this, ptTop6, ZalveZa.TD.BuildDesigner.Utils.enPointMode.MainSidePoint);

            // Pillar i runs from floor point i up to top point i, and every pillar has the length
            // formula "H".
            var LinePillar1 = page.InsertLine(this, pointFloor1, pointTop1, ZalveZa.TD.BuildDesigner.Utils.enLineMode.PillarLine).EntityData as BuildLine;
            LinePillar1.InputLengthFormula = "H";
            var LinePillar2 = page.InsertLine(this, pointFloor2, pointTop2, ZalveZa.TD.BuildDesigner.Utils.enLineMode.PillarLine).EntityData as BuildLine;
            LinePillar2.InputLengthFormula = "H";
            var LinePillar3 = page.InsertLine(this, pointFloor3, pointTop3, ZalveZa.TD.BuildDesigner.Utils.enLineMode.PillarLine).EntityData as BuildLine;
            LinePillar3.InputLengthFormula = "H";
            var LinePillar4 = page.InsertLine(this, pointFloor4, pointTop4, ZalveZa.TD.BuildDesigner.Utils.enLineMode.PillarLine).EntityData as BuildLine;
            LinePillar4.InputLengthFormula = "H";
            var LinePillar5 = page.InsertLine(this, pointFloor5, pointTop5, ZalveZa.TD.BuildDesigner.Utils.enLineMode.PillarLine).EntityData as BuildLine;
            LinePillar5.InputLengthFormula = "H";
            var LinePillar6 = page.InsertLine(this, pointFloor6, pointTop6, ZalveZa.TD.BuildDesigner.Utils.enLineMode.PillarLine).EntityData as BuildLine;
            LinePillar6.InputLengthFormula = "H";

            // The pillars get the face sides in the opposite order from the floor and top lines
            // (OutSide first), with 125 as the first and last numeric argument.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide
                , enFaceSide.InSide
                , 125, 0, 0, 125
                , LinePillar1
                , LinePillar2
                , LinePillar3
                , LinePillar4
                , LinePillar5
                , LinePillar6);

            // The first pillar stands for H in both gauge methods.
            heightLine = LinePillar1;

            // The top lines close a loop from top point 1 through 6 and back to 1. No length or
            // angle formulas are set on them here.
            var LineTop1 = page.InsertLine(this, pointTop1, pointTop2, ZalveZa.TD.BuildDesigner.Utils.enLineMode.MainSideLine).EntityData as BuildLine;
            var LineTop2 = page.InsertLine(this, pointTop2, pointTop3, ZalveZa.TD.BuildDesigner.Utils.enLineMode.MainSideLine).EntityData as BuildLine;
            var LineTop3 = page.InsertLine(this, pointTop3, pointTop4, ZalveZa.TD.BuildDesigner.Utils.enLineMode.MainSideLine).EntityData as BuildLine;
            var LineTop4 = page.InsertLine(this, pointTop4, pointTop5, ZalveZa.TD.BuildDesigner.Utils.enLineMode.MainSideLine).EntityData as BuildLine;
            var LineTop5 = page.InsertLine(this, pointTop5, pointTop6, ZalveZa.TD.BuildDesigner.Utils.enLineMode.MainSideLine).EntityData as BuildLine;
            var LineTop6 = page.InsertLine(this, pointTop6, pointTop1, ZalveZa.TD.BuildDesigner.Utils.enLineMode.MainSideLine).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide
                , enFaceSide.OutSide
                , 80, 0, 0, 80
                , LineTop1
                , LineTop2
                , LineTop3
                , LineTop4
                , LineTop5
                , LineTop6);

            // 插入面
            page.InsertSurface(this
                , enSurfaceMode.SideFace
                , new Line[] { LineFloor1.BaseLine, LinePillar2.BaseLine, LineTop1.BaseLine, LinePillar1.BaseLine });
            // Every side face has the same four-line pattern: floor edge i, pillar i+1, top edge
            // i, pillar i. The first face above also follows it, and the sixth face wraps from
            // pillar 6 to pillar 1.
            page.InsertSurface(this
                , enSurfaceMode.SideFace
                , new Line[] { LineFloor2.BaseLine, LinePillar3.BaseLine, LineTop2.BaseLine, LinePillar2.BaseLine });
            page.InsertSurface(this
                , enSurfaceMode.SideFace
                , new Line[] { LineFloor3.BaseLine, LinePillar4.BaseLine, LineTop3.BaseLine, LinePillar3.BaseLine });
            page.InsertSurface(this
                , enSurfaceMode.SideFace
                , new Line[] { LineFloor4.BaseLine, LinePillar5.BaseLine, LineTop4.BaseLine, LinePillar4.BaseLine });
            page.InsertSurface(this
                , enSurfaceMode.SideFace
                , new Line[] { LineFloor5.BaseLine, LinePillar6.BaseLine, LineTop5.BaseLine, LinePillar5.BaseLine });
            page.InsertSurface(this
                , enSurfaceMode.SideFace
                , new Line[] { LineFloor6.BaseLine, LinePillar1.BaseLine, LineTop6.BaseLine, LinePillar6.BaseLine });
            // The top face is bounded by all six top lines, in the same loop order they were
            // created.
            page.InsertSurface(this
                , enSurfaceMode.TopFace
                , new Line[] { LineTop1.BaseLine, LineTop2.BaseLine, LineTop3.BaseLine, LineTop4.BaseLine, LineTop5.BaseLine, LineTop6.BaseLine });
        }

        /// <summary>
        /// Maps each formula variable name used in InitHourse to the current parameter value as a
        /// string. float.ToString() uses the current culture, so a value such as 2800.5 may be
        /// written with a comma separator. Dictionary.Add would throw on a repeated key, and the
        /// five keys here are distinct.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            var hash = new Dictionary<string, string>();

            hash.Add("H", this.TotalHeight.ToString());      
            hash.Add("L", this.TotalLength.ToString());
            hash.Add("W", this.Depth.ToString());
            hash.Add("W1", this.LeftWidth.ToString());
            hash.Add("W2", this.TopWidth.ToString());

            return hash;
        }

        /// <summary>
        /// Shows one red dimension and label for the chosen parameter code and turns the view
        /// toward it. It clears the earlier gauge first, so only one is on screen at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);

            // Default view vector for codes that match none of the branches. In that case the
            // method only clears the old gauge and sets this view.
            Vector3D viewVector = new Vector3D(0, 0, 1);

            BuildPage page = (this.FindPage() as BuildPage);
            // The previous gauge layer and all labels are removed before anything is added.
            // Without this step, selecting another code would stack a new label on the old one.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            // The comparison is string.Equals, which is ordinal and case-sensitive, so "l" matches
            // nothing and falls through to the default view.
            if (strGaugeCode.Equals("L"))
            {
                // The number 1 passed here is the same one CreateGauge passes for L.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref lengthLine);

                // Midpoint of the line. With endpoints (0,0,0) and (300,0,0) it is (150,0,0).
                Point3D pointLength = new Point3D(
                    (lengthLine.StartBasePoint.BasePoint3D.X + lengthLine.EndBasePoint.BasePoint3D.X) / 2,
                    (lengthLine.StartBasePoint.BasePoint3D.Y + lengthLine.EndBasePoint.BasePoint3D.Y) / 2,
                    (lengthLine.StartBasePoint.BasePoint3D.Z + lengthLine.EndBasePoint.BasePoint3D.Z) / 2);

                LinearDim dim = new LinearDim(Plane.XY,
                     lengthLine.StartBasePoint.BasePoint3D,
                     lengthLine.EndBasePoint.BasePoint3D,
                     new Point3D(pointLength.X, pointLength.Y - 500, pointLength.Z),
                     300);

                dim.LineWeight = 5f;
                // The label sits at the line's midpoint, not at the offset dimension line, and its
                // text is just the code.
                page.ViewLayout.Labels.Add(new LeaderAndText(pointLength, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dim, 15, Color.Red);

                // Looks from the -Y side and from above, facing the L edge.
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                // The number 2 matches the one CreateGauge uses for W.
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref depthLine);

                Plane plane = Plane.XY;
                // Rotating the XY plane a quarter turn about Z makes the dimension measure along
                // Y, the direction of the depth edge.
                plane.Rotate(System.Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point3D pointDepth = new Point3D(
                    (depthLine.StartBasePoint.BasePoint3D.X + depthLine.EndBasePoint.BasePoint3D.X) / 2,
                    (depthLine.StartBasePoint.BasePoint3D.Y + depthLine.EndBasePoint.BasePoint3D.Y) / 2,
                    (depthLine.StartBasePoint.BasePoint3D.Z + depthLine.EndBasePoint.BasePoint3D.Z) / 2);

                // Offset +500 in X, on the side opposite the W1 dimension.
                LinearDim dimDepth = new LinearDim(plane,
                    depthLine.StartBasePoint.BasePoint3D,
                    depthLine.EndBasePoint.BasePoint3D,
                    new Point3D(pointDepth.X + 500, pointDepth.Y, pointDepth.Z), 300);

                dimDepth.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(pointDepth, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dimDepth, 15, Color.Red);

                // Looks from +X and above.
                viewVector = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // The number 6 matches LineFloor6, which InitHourse cached as leftWidthLine.
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref leftWidthLine);

                Plane plane = Plane.XY;
                // A quarter turn the other way about Z from the W case, so this dimension is also
                // measured along Y.
                plane.Rotate(-System.Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point3D pointLeftWidth = new Point3D(
                    (leftWidthLine.StartBasePoint.BasePoint3D.X + leftWidthLine.EndBasePoint.BasePoint3D.X) / 2,
                    (leftWidthLine.StartBasePoint.BasePoint3D.Y + leftWidthLine.EndBasePoint.BasePoint3D.Y) / 2,
                    (leftWidthLine.StartBasePoint.BasePoint3D.Z + leftWidthLine.EndBasePoint.BasePoint3D.Z) / 2);

                // Offset -500 in X.
                LinearDim dimLeftWidth = new LinearDim(plane,
                    leftWidthLine.StartBasePoint.BasePoint3D,
                    leftWidthLine.EndBasePoint.BasePoint3D,
                    new Point3D(pointLeftWidth.X - 500, pointLeftWidth.Y, pointLeftWidth.Z), 300);

                dimLeftWidth.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(pointLeftWidth, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dimLeftWidth, 15, Color.Red);

                // Looks from -X and above.
                viewVector = new Vector3D(-1, 0, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                // The number 3 matches LineFloor3, which InitHourse cached as topWidthLine.
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref topWidthLine);

                // Unrotated XY, because this edge runs along X like L.
                Plane plane = Plane.XY;

                Point3D pointTopWidth = new Point3D(
                    (topWidthLine.StartBasePoint.BasePoint3D.X + topWidthLine.EndBasePoint.BasePoint3D.X) / 2,
                    (topWidthLine.StartBasePoint.BasePoint3D.Y + topWidthLine.EndBasePoint.BasePoint3D.Y) / 2,
                    (topWidthLine.StartBasePoint.BasePoint3D.Z + topWidthLine.EndBasePoint.BasePoint3D.Z) / 2);

                // Offset +500 in Y, on the side opposite the L dimension.
                LinearDim dimTopWidth = new LinearDim(plane,
                    topWidthLine.StartBasePoint.BasePoint3D,
                    topWidthLine.EndBasePoint.BasePoint3D,
                    new Point3D(pointTopWidth.X, pointTopWidth.Y + 500, pointTopWidth.Z), 300);

                dimTopWidth.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(pointTopWidth, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dimTopWidth, 15, Color.Red);

                // Looks from +Y and above.
                viewVector = new Vector3D(0, 1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // The number 7 is used only for H, in both gauge methods.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref heightLine);

                // ZX is used because the pillar is vertical and the dimension must lie in a plane
                // that contains Z.
                Plane plane = Plane.ZX;

                Point3D pointHeight = new Point3D(
                    (heightLine.StartBasePoint.BasePoint3D.X + heightLine.EndBasePoint.BasePoint3D.X) / 2, 
                    (heightLine.StartBasePoint.BasePoint3D.Y + heightLine.EndBasePoint.BasePoint3D.Y) / 2,
                    (heightLine.StartBasePoint.BasePoint3D.Z + heightLine.EndBasePoint.BasePoint3D.Z) / 2);

                // Offset -500 in X from the pillar midpoint. For a pillar from z=0 to z=200 at the
                // origin, the midpoint is (0,0,100), so the dimension line is at (-500,0,100).
                LinearDim dimHeight = new LinearDim(plane,
                    heightLine.StartBasePoint.BasePoint3D,
                    heightLine.EndBasePoint.BasePoint3D,
                    new Point3D(pointHeight.X - 500, pointHeight.Y, pointHeight.Z), 300);

                dimHeight.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(pointHeight, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(dimHeight, 15, Color.Red);

                // A horizontal view from -Y with no Z part, so the pillar is seen side-on.
                viewVector = new Vector3D(0, -1, 0);
            }

            // Runs once after whichever branch was taken, including when no branch matched.
            page.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the Gauges list with one BuildGauge per parameter, in the order L, W, W1, W2,
        /// H. Each gauge holds a dimension entity and a label that shows the name and the measured
        /// distance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateGauge()
        {
            string name = null;
            string str = null;

            // Clearing first keeps repeated calls from adding duplicate gauges.
            Gauges.Clear();
            {
                name = "L";
                BuildHelper.GetFormulaBuildLine(this, 1, name, ref lengthLine);

                // The label and dimension point sit 300 below the midpoint in Y. With endpoints
                // (0,0,0) and (300,0,0) that is (150,-300,0). SelectedHouseGauge uses 500 instead.
                var pointLength = new Point3D(
                    (lengthLine.StartBasePoint.BasePoint3D.X + lengthLine.EndBasePoint.BasePoint3D.X) / 2,
                    (lengthLine.StartBasePoint.BasePoint3D.Y + lengthLine.EndBasePoint.BasePoint3D.Y) / 2 - 300,
                    (lengthLine.StartBasePoint.BasePoint3D.Z + lengthLine.EndBasePoint.BasePoint3D.Z) / 2);

                LinearDim dimOne = new LinearDim(Plane.XY,
                     lengthLine.StartBasePoint.BasePoint3D,
                     lengthLine.EndBasePoint.BasePoint3D,
                     new Point3D(pointLength.X, pointLength.Y, pointLength.Z),
                     300);

                dimOne.LineWeight = 5f;
                // A single space replaces the dimension's own text. The value then appears only in
                // the gauge label.
                dimOne.TextOverride = " ";
                // Distance is formatted with up to two decimals, so 300 gives "L:300" and 123.456
                // gives "L:123.46".
                str = name + ":" + dimOne.Distance.ToString("0.##");

                var gauge1 = new BuildGauge();
                gauge1.Name = name;
                gauge1.GaugeLabel = new LeaderAndText(pointLength, str, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
                gauge1.BaseEntity = dimOne;
                // L and H are given the same ViewType value; the other three each get their own.
                gauge1.ViewType = (devDept.Eyeshot.viewType)11;
                Gauges.Add(gauge1);
            }

            {
                name = "W";
                BuildHelper.GetFormulaBuildLine(this, 2, name, ref depthLine);

                // Uses the same quarter-turn plane as the W branch of SelectedHouseGauge.
                Plane plane = Plane.XY;
                plane.Rotate(System.Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                // Offset +300 in X from the midpoint of the depth line.
                Point3D pointDepth = new Point3D(
                    (depthLine.StartBasePoint.BasePoint3D.X + depthLine.EndBasePoint.BasePoint3D.X) / 2 + 300,
                    (depthLine.StartBasePoint.BasePoint3D.Y + depthLine.EndBasePoint.BasePoint3D.Y) / 2,
                    (depthLine.StartBasePoint.BasePoint3D.Z + depthLine.EndBasePoint.BasePoint3D.Z) / 2);

                LinearDim dimTwo = new LinearDim(plane,
                    depthLine.StartBasePoint.BasePoint3D,
                    depthLine.EndBasePoint.BasePoint3D,
                    new Point3D(pointDepth.X, pointDepth.Y, pointDepth.Z), 300);

                dimTwo.LineWeight = 5f;
                dimTwo.TextOverride = " ";
                str = name + ":" + dimTwo.Distance.ToString("0.##");

                var gauge2 = new BuildGauge();
                gauge2.Name = name;
                gauge2.GaugeLabel = new LeaderAndText(pointDepth, str, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
                gauge2.BaseEntity = dimTwo;
                // W's ViewType value differs from those used for L, W1 and W2.
                gauge2.ViewType = (devDept.Eyeshot.viewType)15;
                Gauges.Add(gauge2);
            }

            {
                name = "W1";
                // The number 6 refers to the same cached left-width line as in SelectedHouseGauge.
                BuildHelper.GetFormulaBuildLine(this, 6, name, ref leftWidthLine);

                Plane plane = Plane.XY;
                plane.Rotate(-System.Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                // Offset -300 in X, on the side opposite W.
                var pointLeftWidth = new Point3D(
                    (leftWidthLine.StartBasePoint.BasePoint3D.X + leftWidthLine.EndBasePoint.BasePoint3D.X) / 2 - 300,
                    (leftWidthLine.StartBasePoint.BasePoint3D.Y + leftWidthLine.EndBasePoint.BasePoint3D.Y) / 2,
                    (leftWidthLine.StartBasePoint.BasePoint3D.Z + leftWidthLine.EndBasePoint.BasePoint3D.Z) / 2);

                LinearDim dimThree = new LinearDim(plane,
                    leftWidthLine.StartBasePoint.BasePoint3D,
                    leftWidthLine.EndBasePoint.BasePoint3D,
                    new Point3D(pointLeftWidth.X, pointLeftWidth.Y, pointLeftWidth.Z), 300);

                dimThree.LineWeight = 5f;
                dimThree.TextOverride = " ";
                str = name + ":" + dimThree.Distance.ToString("0.##");

                var gauge3 = new BuildGauge();
                gauge3.Name = name;
                gauge3.GaugeLabel = new LeaderAndText(pointLeftWidth, str, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
                gauge3.BaseEntity = dimThree;
                gauge3.ViewType = (devDept.Eyeshot.viewType)23;
                Gauges.Add(gauge3);
            }

            {
                name = "W2";
                // The number 3 again selects the top-width line.
                BuildHelper.GetFormulaBuildLine(this, 3, name, ref topWidthLine);

                Plane plane = Plane.XY;

                // Offset +300 in Y, on the side opposite L.
                var pointTopWidth = new Point3D(
                    (topWidthLine.StartBasePoint.BasePoint3D.X + topWidthLine.EndBasePoint.BasePoint3D.X) / 2,
                    (topWidthLine.StartBasePoint.BasePoint3D.Y + topWidthLine.EndBasePoint.BasePoint3D.Y) / 2 + 300,
                    (topWidthLine.StartBasePoint.BasePoint3D.Z + topWidthLine.EndBasePoint.BasePoint3D.Z) / 2);

                LinearDim dimFour = new LinearDim(plane,
                    topWidthLine.StartBasePoint.BasePoint3D,
                    topWidthLine.EndBasePoint.BasePoint3D,
                    new Point3D(pointTopWidth.X, pointTopWidth.Y, pointTopWidth.Z), 300);

                dimFour.LineWeight = 5f;
                dimFour.TextOverride = " ";
                str = name + ":" + dimFour.Distance.ToString("0.##");

                var gauge4 = new BuildGauge();
                gauge4.Name = name;
                gauge4.GaugeLabel = new LeaderAndText(pointTopWidth, str, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
                gauge4.BaseEntity = dimFour;
                gauge4.ViewType = (devDept.Eyeshot.viewType)19;
                Gauges.Add(gauge4);
            }

            {
                name = "H";
                // The number 7 again selects the height pillar.
                BuildHelper.GetFormulaBuildLine(this, 7, name, ref heightLine);

                Plane plane = Plane.ZX;

                // Offset -300 in X from the pillar midpoint, in the ZX plane.
                var pointHeight = new Point3D(
                    (heightLine.StartBasePoint.BasePoint3D.X + heightLine.EndBasePoint.BasePoint3D.X) / 2 - 300,
                    (heightLine.StartBasePoint.BasePoint3D.Y + heightLine.EndBasePoint.BasePoint3D.Y) / 2,
                    (heightLine.StartBasePoint.BasePoint3D.Z + heightLine.EndBasePoint.BasePoint3D.Z) / 2);

                LinearDim dimFive = new LinearDim(plane,
                    heightLine.StartBasePoint.BasePoint3D,
                    heightLine.EndBasePoint.BasePoint3D,
                    new Point3D(pointHeight.X, pointHeight.Y, pointHeight.Z), 300);

                dimFive.LineWeight = 5f;
                dimFive.TextOverride = " ";
                str = name + ":" + dimFive.Distance.ToString("0.##");

                var gauge5 = new BuildGauge();
                gauge5.Name = name;
                gauge5.GaugeLabel = new LeaderAndText(pointHeight, str, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
                gauge5.BaseEntity = dimFive;
                gauge5.ViewType = (devDept.Eyeshot.viewType)11;
                Gauges.Add(gauge5);
            }
        }

        /// <summary>
        /// Starts from the base class's vector and overrides it only for faces whose Name contains
        /// one of the six markers. The first matching marker wins, and a name matching none keeps
        /// the base result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D vector = base.GetViewVector(face);

            if (face.Name.Contains("面01"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vector = new Vector3D(1, 0, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                // Faces "面03" and "面05" get the same vector.
                vector = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                // Faces "面04" and "面06" get the same vector.
                vector = new Vector3D(-1, 0, 1);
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
        /// Writes the base state first, then the five parameters under the same keys the length
        /// formulas use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            // The write order is H, W, W1, W2, L, and Deserialize reads back in that same order.
            // Any key or order change must be made in both methods.
            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("W", this.Depth);
            writer.WriteFloat("W1", this.LeftWidth);
            writer.WriteFloat("W2", this.TopWidth);
            writer.WriteFloat("L", this.TotalLength);
        }

        /// <summary>
        /// Restores the base state first, then the five parameters. It does not rebuild the
        /// geometry or the cached lines.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            // Each key must match the one written by Serialize.
            this.TotalHeight = reader.ReadFloat("H");
            this.Depth = reader.ReadFloat("W");
            this.LeftWidth = reader.ReadFloat("W1");
            this.TopWidth = reader.ReadFloat("W2");
            this.TotalLength = reader.ReadFloat("L");
        }
    }
}
