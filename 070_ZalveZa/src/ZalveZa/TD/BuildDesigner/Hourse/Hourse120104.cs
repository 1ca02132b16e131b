/*
 * Defines a buildable part with an L-shaped, six-sided footprint whose outline, pillars, top edges
 * and faces are driven by the length formulas L, W, W1, W2, H, H1 and H2. InitHourse draws the
 * initial geometry and caches the lines that carry each formula. ReadBuildHouseParmValue turns the
 * editable sizes into the name/value map used to evaluate those formulas, and rejects a W1 that
 * would leave the W-W1 edge empty or negative. CalPoint then recomputes the H2 pillars from the
 * slope of the other pillar tops. CreateGauge and SelectedHouseGauge draw dimension lines on the
 * cached lines, and Serialize/Deserialize persist the six stored sizes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Entities;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System.Windows.Forms;
using System.ComponentModel;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// H2 appears in pillar formulas but has no property of its own here; its length comes from
    /// CalPoint, not from user input.
    /// </summary>
    public class Hourse120104 : BuildHourse
    {
        /// <summary>
        /// Creates no geometry; the outline, pillars and faces only exist after InitHourse runs on
        /// a page.
        /// </summary>
        public Hourse120104()
        {
        }

        /// <summary>
        /// Attaches the part to a page, which InitHourse later reaches through FindPage to insert
        /// its points, lines and faces.
        /// </summary>
        public Hourse120104(BuildPage page)
            : base(page)
        {
        }

        #region attribute
        //总宽度
        private float LValue = 0f;
        /// <summary>
        /// The numeric prefix in each DisplayName fixes the order of these six sizes in a property
        /// grid that sorts by display name.
        /// </summary>
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float L { get { return LValue; } set { LValue = value; } }
        //总深度
        private float WValue = 0f;
        [Browsable(true)]
        [DisplayName("2:总深度W")]
        public float W { get { return WValue; } set { WValue = value; } }
        //总高度
        private float HValue = 0f;
        [Browsable(true)]
        [DisplayName("3:总高度H")]
        public float H { get { return HValue; } set { HValue = value; } }
        //正面高度
        private float H1Value = 0f;
        [DisplayName("4:正面高度H1")]
        [Browsable(true)]
        public float H1 { get { return H1Value; } set { H1Value = value; } }
        //左侧宽度
        private float W1Value = 0f;
        [Browsable(true)]
        [DisplayName("5:左侧宽度W1")]
        public float W1 { get { return W1Value; } set { W1Value = value; } }
        //上侧宽度
        private float W2Value = 0f;
        [Browsable(true)]
        [DisplayName("6:上侧宽度W2")]
        public float W2 { get { return W2Value; } set { W2Value = value; } }

        /// <summary>
        /// Last W1 that passed the W1 &lt; W check in ReadBuildHouseParmValue, restored when a
        /// later value fails. It is not serialized, so after loading it is 0 until a valid W1 is
        /// read once.
        /// </summary>
        private float W1Old;
        /// <summary>
        /// Cached lines that carry each formula, filled by InitHourse and refreshed by reference
        /// through GetFormulaBuildLine before every dimension is drawn.
        /// </summary>
        private BuildLine L_Line;
        private BuildLine W_Line;
        private BuildLine H_Line;
        private BuildLine H_Line1;
        private BuildLine H2_Line;
        private BuildLine W1_Line;
        private BuildLine W2_Line;
        #endregion

        #region override function
        /// <summary>
        /// Type code that identifies this part shape; it is constant for every instance.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 120104; }
        }
        

        /// <summary>
        /// Builds the part in a fixed order. Floor points and outline come first, then a pillar up
        /// from each floor point, then the top edges joining the pillar tops, and last the six side
        /// faces and the top face made from those edges. The order matters because each step reuses
        /// the point and line objects the step before it returned.
        /// </summary>
        public override void InitHourse()
        {
            BuildPage CurPage = this.FindPage();
            #region 绘制底座轮廓线
            // Initial footprint, counter-clockwise: a 400 x 400 square with the 200 x 200 quarter
            // at x 0–200, y 200–400 left out, which gives an L shape with an inner corner at p5
            // (200,200).
            Point3D p1 = new Point3D(0, 0, 0);
            Point3D p2 = new Point3D(400, 0, 0);
            Point3D p3 = new Point3D(400, 400, 0);
            Point3D p4 = new Point3D(200, 400, 0);
            Point3D p5 = new Point3D(200, 200, 0);
            Point3D p6 = new Point3D(0, 200, 0);

            // The returned entities are reused below as line endpoints, so every floor line and
            // pillar shares these exact point objects.
            Point pt1 = (Point)CurPage.InsertPoint(this, p1, enPointMode.FloorPoint);
            Point pt2 = (Point)CurPage.InsertPoint(this, p2, enPointMode.FloorPoint);
            Point pt3 = (Point)CurPage.InsertPoint(this, p3, enPointMode.FloorPoint);
            Point pt4 = (Point)CurPage.InsertPoint(this, p4, enPointMode.FloorPoint);
            Point pt5 = (Point)CurPage.InsertPoint(this, p5, enPointMode.FloorPoint);
            Point pt6 = (Point)CurPage.InsertPoint(this, p6, enPointMode.FloorPoint);

            BuildPoint BP1 = new BuildPoint(pt1);
            BuildPoint BP2 = new BuildPoint(pt2);
            BuildPoint BP3 = new BuildPoint(pt3);
            BuildPoint BP4 = new BuildPoint(pt4);
            BuildPoint BP5 = new BuildPoint(pt5);
            BuildPoint BP6 = new BuildPoint(pt6);

            //点1到2
            BuildLine BL1 = CurPage.InsertLine(this, pt1, pt2, enLineMode.FloorBase).EntityData as BuildLine;
            // Edge lengths follow the formulas, so the outline closes for any sizes: the x-edges
            // are L, W2 and L-W2 (W2 + (L-W2) = L), and the y-edges are W, W-W1 and W1 (W-W1 + W1
            // = W). With L=400, W=400, W1=200, W2=200 this reproduces the 200-unit edges above.
            BL1.InputLengthFormula = "L";
            BuildLine BL2 = CurPage.InsertLine(this, pt2, pt3, enLineMode.FloorBase).EntityData as BuildLine;
            BL2.InputLengthFormula = "W";
            BuildLine BL3 = CurPage.InsertLine(this, pt3, pt4, enLineMode.FloorBase).EntityData as BuildLine;
            BL3.InputLengthFormula = "W2";
            BuildLine BL4 = CurPage.InsertLine(this, pt4, pt5, enLineMode.FloorBase).EntityData as BuildLine;
            // This edge is only positive while W1 < W, which is the rule ReadBuildHouseParmValue
            // enforces.
            BL4.InputLengthFormula = "W-W1";
            BuildLine BL5 = CurPage.InsertLine(this, pt5, pt6, enLineMode.FloorBase).EntityData as BuildLine;
            BL5.InputLengthFormula = "L-W2";
            BuildLine BL6 = CurPage.InsertLine(this, pt6, pt1, enLineMode.FloorBase).EntityData as BuildLine;
            BL6.InputLengthFormula = "W1";
            // Marks the sixth edge, from p6 back to p1, as the one that closes the loop.
            BL6.BuildLineType = enBuildLineType.CloseLine;

            // BL5 starts at p5, the inner corner where the outline turns clockwise instead of
            // counter-clockwise (heading -Y, then -X), so it alone gets 270 instead of 90.
            BL1.InputStartAngleFormula = "90";
            BL2.InputStartAngleFormula = "90";
            BL3.InputStartAngleFormula = "90";
            BL4.InputStartAngleFormula = "90";
            BL5.InputStartAngleFormula = "270";
            BL6.InputStartAngleFormula = "90";
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[] { BL1, BL2, BL3, BL4, BL5, BL6 });

            // These cached lines are the ones that CreateGauge and SelectedHouseGauge measure for
            // L, W, W1 and W2.
            L_Line = BL1;
            W_Line = BL2;
            W1_Line = BL6;
            W2_Line = BL3;
            #endregion

            #region 绘制立柱
            // Initial top heights follow the pillar formulas: 200 over p1/p2 (H1), 600 over p3/p4
            // (H) and 400 over p5/p6 (H2), so the top rises along +Y. At the default size the
            // slope is (600-200)/400 = 1.
            Point3D p7 = new Point3D(0, 0, 200);
            Point3D p8 = new Point3D(400, 0, 200);
            Point3D p9 = new Point3D(400, 400, 600);
            Point3D p10 = new Point3D(200, 400, 600);
            Point3D p11 = new Point3D(200, 200, 400);
            Point3D p12 = new Point3D(0, 200, 400);

            Point pt7 = (Point)CurPage.InsertPoint(this, p7, enPointMode.MainSidePoint);
            Point pt8 = (Point)CurPage.InsertPoint(this, p8, enPointMode.MainSidePoint);
            Point pt9 = (Point)CurPage.InsertPoint(this, p9, enPointMode.MainSidePoint);
            Point pt10 = (Point)CurPage.InsertPoint(this, p10, enPointMode.MainSidePoint);
            Point pt11 = (Point)CurPage.InsertPoint(this, p11, enPointMode.MainSidePoint);
            Point pt12 = (Point)CurPage.InsertPoint(this, p12, enPointMode.MainSidePoint);

            // Each pillar joins a floor point to the top point above it. The pillar formulas pair
            // up as H1 for the front corners p1/p2, H for the back corners p3/p4, and H2 for the
            // inner corners p5/p6.
            BuildLine BL7 = CurPage.InsertLine(this, pt1, pt7, enLineMode.PillarLine).EntityData as BuildLine;
            BL7.InputLengthFormula = "H1";
            BuildLine BL8 = CurPage.InsertLine(this, pt2, pt8, enLineMode.PillarLine).EntityData as BuildLine;
            BL8.InputLengthFormula = "H1";
            BuildLine BL9 = CurPage.InsertLine(this, pt3, pt9, enLineMode.PillarLine).EntityData as BuildLine;
            BL9.InputLengthFormula = "H";
            BuildLine BL10 = CurPage.InsertLine(this, pt4, pt10, enLineMode.PillarLine).EntityData as BuildLine;
            BL10.InputLengthFormula = "H";
            BuildLine BL11 = CurPage.InsertLine(this, pt5, pt11, enLineMode.PillarLine).EntityData as BuildLine;
            BL11.InputLengthFormula = "H2";
            BuildLine BL12 = CurPage.InsertLine(this, pt6, pt12, enLineMode.PillarLine).EntityData as BuildLine;
            BL12.InputLengthFormula = "H2";
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 125f, 0f, 0f, 125f, new BuildLine[] { BL7, BL8, BL9, BL10, BL11, BL12 });

            // BL9, BL7 and BL11 are kept as the representative pillars for the H, H1 and H2
            // dimensions.
            H_Line = BL9;
            H_Line1 = BL7;
            H2_Line = BL11;
            #endregion

            #region 绘制构件的顶面与侧面
            // Top edges close the loop through the six pillar tops in the same order as the floor
            // outline, so top edge n sits directly above floor edge n.
            BuildLine BL13 = CurPage.InsertLine(this, pt7, pt8, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine BL14 = CurPage.InsertLine(this, pt8, pt9, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine BL15 = CurPage.InsertLine(this, pt9, pt10, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine BL16 = CurPage.InsertLine(this, pt10, pt11, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine BL17 = CurPage.InsertLine(this, pt11, pt12, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine BL18 = CurPage.InsertLine(this, pt12, pt7, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { BL13, BL14, BL15, BL16, BL17, BL18 });

            // Each side face is bounded by floor edge n, the two pillars at its ends and top edge
            // n. surface06 wraps around to reuse pillar BL7 at p1.
            Solid surface01 = (Solid)CurPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)BL1.BaseLine, (Line)BL7.BaseLine, (Line)BL8.BaseLine, (Line)BL13.BaseLine });
            Solid surface02 = (Solid)CurPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)BL2.BaseLine, (Line)BL8.BaseLine, (Line)BL9.BaseLine, (Line)BL14.BaseLine });
            Solid surface03 = (Solid)CurPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)BL3.BaseLine, (Line)BL9.BaseLine, (Line)BL10.BaseLine, (Line)BL15.BaseLine });
            Solid surface04 = (Solid)CurPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)BL4.BaseLine, (Line)BL10.BaseLine, (Line)BL11.BaseLine, (Line)BL16.BaseLine });
            Solid surface05 = (Solid)CurPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)BL5.BaseLine, (Line)BL11.BaseLine, (Line)BL12.BaseLine, (Line)BL17.BaseLine });
            Solid surface06 = (Solid)CurPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)BL6.BaseLine, (Line)BL12.BaseLine, (Line)BL7.BaseLine, (Line)BL18.BaseLine });
            // The top face uses all six top edges, so it follows the sloped roof that the pillar
            // heights define.
            Solid surface07 = (Solid)CurPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)BL13.BaseLine, (Line)BL14.BaseLine, (Line)BL15.BaseLine, (Line)BL16.BaseLine, (Line)BL17.BaseLine, (Line)BL18.BaseLine });
            #endregion
        }


        /// <summary>
        /// Collects the sizes as strings keyed by formula name, for evaluating the
        /// InputLengthFormula strings set in InitHourse. H2 is not included; CalPoint works out
        /// that height.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dictParam = new Dictionary<string, string>();
            dictParam.Add("H", H.ToString());
            dictParam.Add("L", L.ToString());
            dictParam.Add("W", W.ToString());
            //把中间的值保留下来
            if (W1 >= W)
            {
                // The previous value may also be invalid if W has shrunk since then. Example: W
                // now 150 and W1Old 200 means the fallback becomes 0.
                if (W1Old >= W)
                {
                    W1Old = 0;
                }
                // Writes back through the property, so the rejected value is replaced on the
                // object itself, not only in the returned map.
                W1 = W1Old;
                dictParam.Add("W1", W1.ToString());
                MessageBox.Show("W1的宽度不能大于或者等于W的宽度,W1默认设置前一次的值：" + W1Old, "错误信息", MessageBoxButtons.OK);
            }
            else
            {
                // Remembers a valid W1 as the fallback for the next rejected input.
                W1Old = W1;
                dictParam.Add("W1", W1.ToString());
            }
            dictParam.Add("W2", W2.ToString());
            dictParam.Add("H1", H1.ToString());
            return dictParam;
        }

        /// <summary>
        /// Shows one dimension at a time for the size code being edited. It clears any earlier
        /// gauge labels and view labels, draws a red dimension and a code label for the matching
        /// line, and turns the view to face it. For a code with no branch, nothing is drawn and the
        /// view uses the initial top-down (0,0,1) direction.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D axisNormal = new Vector3D(0, 0, 1);
            BuildPage CurPage = this.FindPage();
            // Both clears come first so that selecting a new code replaces the previous dimension
            // label instead of adding to it.
            TDLayerIndex.RemoveWithLayerIndex(CurPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            CurPage.ViewLayout.Labels.Clear();
            #region 标注L
            // The number passed to GetFormulaBuildLine matches the BL number of the line cached
            // for that code in InitHourse: 1 for L, 2 for W, 6 for W1, 3 for W2, 9 for H, 7 for H1
            // and 11 for H2.
            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref L_Line);
                // Midpoint of the measured line, used as the label anchor. For the initial L line
                // (0,0,0)–(400,0,0) it is (200,0,0).
                Point3D ptMidPoint = new Point3D((L_Line.StartBasePoint.BasePoint3D.X + L_Line.EndBasePoint.BasePoint3D.X) / 2, (L_Line.StartBasePoint.BasePoint3D.Y + L_Line.EndBasePoint.BasePoint3D.Y) / 2, (L_Line.StartBasePoint.BasePoint3D.Z + L_Line.EndBasePoint.BasePoint3D.Z) / 2);
                // The dimension line passes through a point 500 units toward -Y from the midpoint.
                // With the initial outline that is (200,-500,0), in front of the footprint.
                devDept.Eyeshot.Entities.LinearDim lineDim = new devDept.Eyeshot.Entities.LinearDim(Plane.XY, L_Line.StartBasePoint.BasePoint3D, L_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPoint.X, ptMidPoint.Y - 500, ptMidPoint.Z), 300);
                lineDim.LineWeight = 5f;
                CurPage.ViewLayout.Labels.Add(new LeaderAndText(ptMidPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                CurPage.ViewLayout.Entities.Add(lineDim, 15, Color.Red);
                // The view turns to look from the front and above, toward the dimensioned front
                // edge.
                axisNormal = new Vector3D(0, -1, 1);
            }
            #endregion

            #region 标注W
            //标注W
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref W_Line);
                Plane dimPlane = Plane.XY;
                // Rotating the XY plane a quarter turn about Z lines up the dimension's measuring
                // direction with the Y axis, which W runs along.
                dimPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptMidPoint = new Point3D((W_Line.StartBasePoint.BasePoint3D.X + W_Line.EndBasePoint.BasePoint3D.X) / 2, (W_Line.StartBasePoint.BasePoint3D.Y + W_Line.EndBasePoint.BasePoint3D.Y) / 2, (W_Line.StartBasePoint.BasePoint3D.Z + W_Line.EndBasePoint.BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim lineDim = new devDept.Eyeshot.Entities.LinearDim(dimPlane, W_Line.StartBasePoint.BasePoint3D, W_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPoint.X - 500, ptMidPoint.Y, ptMidPoint.Z), 300);
                lineDim.LineWeight = 5f;
                CurPage.ViewLayout.Labels.Add(new LeaderAndText(ptMidPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                CurPage.ViewLayout.Entities.Add(lineDim, 15, Color.Red);
                axisNormal = new Vector3D(1, 0, 1);
            }
            #endregion

            #region 标注W1
            //标注W1
            else if (strGaugeCode.Equals("W1"))
            {
                // W1 is measured on BL6, the edge on the x=0 side. Its dimension is offset 500
                // toward +X, so for the initial line (0,200)–(0,0) it passes through (500,100,0).
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref W1_Line);
                Plane dimPlane = Plane.XY;
                dimPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptMidPoint = new Point3D((W1_Line.StartBasePoint.BasePoint3D.X + W1_Line.EndBasePoint.BasePoint3D.X) / 2, (W1_Line.StartBasePoint.BasePoint3D.Y + W1_Line.EndBasePoint.BasePoint3D.Y) / 2, (W1_Line.StartBasePoint.BasePoint3D.Z + W1_Line.EndBasePoint.BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim lineDim = new devDept.Eyeshot.Entities.LinearDim(dimPlane, W1_Line.StartBasePoint.BasePoint3D, W1_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPoint.X + 500, ptMidPoint.Y, ptMidPoint.Z), 300);
                lineDim.LineWeight = 5f;
                CurPage.ViewLayout.Labels.Add(new LeaderAndText(ptMidPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                CurPage.ViewLayout.Entities.Add(lineDim, 15, Color.Red);
                axisNormal = new Vector3D(0, -1, 1);
            }
            #endregion

            #region 标注W2
            //标注W2
            else if (strGaugeCode.Equals("W2"))
            {
                // W2 runs along X on the back edge, so the plain XY plane is used, with the
                // dimension pushed 200 toward +Y behind the part.
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref W2_Line);
                Plane dimPlane = Plane.XY;
                Point3D ptMidPoint = new Point3D((W2_Line.StartBasePoint.BasePoint3D.X + W2_Line.EndBasePoint.BasePoint3D.X) / 2, (W2_Line.StartBasePoint.BasePoint3D.Y + W2_Line.EndBasePoint.BasePoint3D.Y) / 2, (W2_Line.StartBasePoint.BasePoint3D.Z + W2_Line.EndBasePoint.BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim lineDim = new devDept.Eyeshot.Entities.LinearDim(dimPlane, W2_Line.StartBasePoint.BasePoint3D, W2_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPoint.X, ptMidPoint.Y + 200, ptMidPoint.Z), 300);
                lineDim.LineWeight = 5f;
                CurPage.ViewLayout.Labels.Add(new LeaderAndText(ptMidPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                CurPage.ViewLayout.Entities.Add(lineDim, 15, Color.Red);
                axisNormal = new Vector3D(0, -1, 1);
            }
            #endregion

            #region 标注H
            //标注H
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref H_Line);
                // The vertical pillars are dimensioned in the ZX plane, which contains the Z axis
                // that H runs along. H is offset 500 toward -X from the pillar midpoint.
                Plane dimPlane = Plane.ZX;
                Point3D ptMidPoint = new Point3D((H_Line.StartBasePoint.BasePoint3D.X + H_Line.EndBasePoint.BasePoint3D.X) / 2, (H_Line.StartBasePoint.BasePoint3D.Y + H_Line.EndBasePoint.BasePoint3D.Y) / 2, (H_Line.StartBasePoint.BasePoint3D.Z + H_Line.EndBasePoint.BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim lineDim = new devDept.Eyeshot.Entities.LinearDim(dimPlane, H_Line.StartBasePoint.BasePoint3D, H_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPoint.X - 500, ptMidPoint.Y, ptMidPoint.Z), 300);
                lineDim.LineWeight = 5f;
                CurPage.ViewLayout.Labels.Add(new LeaderAndText(ptMidPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                CurPage.ViewLayout.Entities.Add(lineDim, 15, Color.Red);
                axisNormal = new Vector3D(0, -1, 1);
            }
            #endregion

            #region 标注H1
            //标注H1
            else if (strGaugeCode.Equals("H1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref H_Line1);
                Plane dimPlane = Plane.ZX;
                // H1 and H2 use the ZX plane turned half a turn about Z, which flips the
                // dimension's facing compared with the H dimension.
                dimPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptMidPoint = new Point3D((H_Line1.StartBasePoint.BasePoint3D.X + H_Line1.EndBasePoint.BasePoint3D.X) / 2, (H_Line1.StartBasePoint.BasePoint3D.Y + H_Line1.EndBasePoint.BasePoint3D.Y) / 2, (H_Line1.StartBasePoint.BasePoint3D.Z + H_Line1.EndBasePoint.BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim lineDim = new devDept.Eyeshot.Entities.LinearDim(dimPlane, H_Line1.StartBasePoint.BasePoint3D, H_Line1.EndBasePoint.BasePoint3D, new Point3D(ptMidPoint.X - 200, ptMidPoint.Y, ptMidPoint.Z), 300);
                lineDim.LineWeight = 5f;
                CurPage.ViewLayout.Labels.Add(new LeaderAndText(ptMidPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                CurPage.ViewLayout.Entities.Add(lineDim, 15, Color.Red);
                axisNormal = new Vector3D(0, -1, 1);
            }
            #endregion

            #region 标注H2
            //标注H2
            else if (strGaugeCode.Equals("H2"))
            {
                // H2 is measured on BL11, the pillar at the inner corner p5, with a 350 offset
                // toward -X.
                BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref H2_Line);
                Plane dimPlane = Plane.ZX;
                dimPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptMidPoint = new Point3D((H2_Line.StartBasePoint.BasePoint3D.X + H2_Line.EndBasePoint.BasePoint3D.X) / 2, (H2_Line.StartBasePoint.BasePoint3D.Y + H2_Line.EndBasePoint.BasePoint3D.Y) / 2, (H2_Line.StartBasePoint.BasePoint3D.Z + H2_Line.EndBasePoint.BasePoint3D.Z) / 2);
                devDept.Eyeshot.Entities.LinearDim lineDim = new devDept.Eyeshot.Entities.LinearDim(dimPlane, H2_Line.StartBasePoint.BasePoint3D, H2_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPoint.X - 350, ptMidPoint.Y, ptMidPoint.Z), 300);
                lineDim.LineWeight = 5f;
                CurPage.ViewLayout.Labels.Add(new LeaderAndText(ptMidPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                CurPage.ViewLayout.Entities.Add(lineDim, 15, Color.Red);
                axisNormal = new Vector3D(0, -1, 1);
            }
            #endregion

            // Points the camera along the direction chosen in the matching branch.
            CurPage.ViewLayout.SetView(axisNormal, true, 10, false);
            CurPage.ViewLayout.SetView(axisNormal, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the full set of gauges, one per formula code (L, W, W1, W2, H, H1, H2), from
        /// the current cached lines. Each gauge pairs a dimension entity whose own text is blanked
        /// with a separate red label showing "code:length". Clearing Gauges first keeps repeated
        /// calls from adding duplicates.
        /// </summary>
        public override void CreateGauge()
        {
            string strGaugeCode;
            Gauges.Clear();
            #region 标注L
            //标注L
            strGaugeCode = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref L_Line);
            // Here the label point itself is shifted 300 toward -Y, and the dimension line passes
            // through that same point. SelectedHouseGauge instead keeps the label on the line and
            // moves only the dimension.
            Point3D ptMidPointL = new Point3D((L_Line.StartBasePoint.BasePoint3D.X + L_Line.EndBasePoint.BasePoint3D.X) / 2, (L_Line.StartBasePoint.BasePoint3D.Y + L_Line.EndBasePoint.BasePoint3D.Y) / 2 - 300, (L_Line.StartBasePoint.BasePoint3D.Z + L_Line.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineDimL = new devDept.Eyeshot.Entities.LinearDim(Plane.XY, L_Line.StartBasePoint.BasePoint3D, L_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPointL.X, ptMidPointL.Y, ptMidPointL.Z), 300);
            LineDimL.LineWeight = 5f;
            // A single space hides the dimension's own number, so the length is shown only by the
            // label built on the next line.
            LineDimL.TextOverride = " ";
            // Distance is formatted with at most two decimals, for example 400 gives "L:400" and
            // 412.345 gives "L:412.35".
            string strGValueL = strGaugeCode + ":" + LineDimL.Distance.ToString("0.##");
            BuildGauge GL = new BuildGauge();
            GL.Name = strGaugeCode;
            GL.GaugeLabel = new LeaderAndText(ptMidPointL, strGValueL, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            GL.BaseEntity = LineDimL;
            // The view type is given as a raw numeric viewType value; L, H, H1 and H2 all use the
            // same value 11.
            GL.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(GL);
            #endregion

            #region 标注W
            //标注W
            strGaugeCode = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref W_Line);
            Plane planeW = Plane.XY;
            // As in SelectedHouseGauge, the plane is turned a quarter turn so the W dimension
            // measures along Y. Its label and dimension sit 300 toward -X.
            planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D ptMidPointW = new Point3D((W_Line.StartBasePoint.BasePoint3D.X + W_Line.EndBasePoint.BasePoint3D.X) / 2 - 300, (W_Line.StartBasePoint.BasePoint3D.Y + W_Line.EndBasePoint.BasePoint3D.Y) / 2, (W_Line.StartBasePoint.BasePoint3D.Z + W_Line.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineDimW = new devDept.Eyeshot.Entities.LinearDim(planeW, W_Line.StartBasePoint.BasePoint3D, W_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPointW.X, ptMidPointW.Y, ptMidPointW.Z), 300);
            LineDimW.LineWeight = 5f;
            LineDimW.TextOverride = " ";
            string strGValueW = strGaugeCode + ":" + LineDimW.Distance.ToString("0.##");
            BuildGauge GW = new BuildGauge();
            GW.Name = strGaugeCode;
            GW.GaugeLabel = new LeaderAndText(ptMidPointW, strGValueW, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            GW.BaseEntity = LineDimW;
            GW.ViewType = (devDept.Eyeshot.viewType)23;
            Gauges.Add(GW);
            #endregion

            #region 标注W1
            //标注W1
            strGaugeCode = "W1";
            BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref W1_Line);
            Plane planeW1 = Plane.XY;
            planeW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // W1's label and dimension are placed 300 toward +X, on the opposite side of the x=0
            // edge from the W gauge.
            Point3D ptMidPointW1 = new Point3D((W1_Line.StartBasePoint.BasePoint3D.X + W1_Line.EndBasePoint.BasePoint3D.X) / 2 + 300, (W1_Line.StartBasePoint.BasePoint3D.Y + W1_Line.EndBasePoint.BasePoint3D.Y) / 2, (W1_Line.StartBasePoint.BasePoint3D.Z + W1_Line.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineDimW1 = new devDept.Eyeshot.Entities.LinearDim(planeW1, W1_Line.StartBasePoint.BasePoint3D, W1_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPointW1.X, ptMidPointW1.Y, ptMidPointW1.Z), 300);
            LineDimW1.LineWeight = 5f;
            LineDimW1.TextOverride = " ";
            string strGValueW1 = strGaugeCode + ":" + LineDimW1.Distance.ToString("0.##");
            BuildGauge GW1 = new BuildGauge();
            GW1.Name = strGaugeCode;
            GW1.GaugeLabel = new LeaderAndText(ptMidPointW1, strGValueW1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            GW1.BaseEntity = LineDimW1;
            GW1.ViewType = (devDept.Eyeshot.viewType)15;
            Gauges.Add(GW1);
            #endregion

            #region 标注W2
            //标注W2
            strGaugeCode = "W2";
            BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref W2_Line);
            Plane planeW2 = Plane.XY;
            // W2 measures along X in the unrotated plane, with its label 300 toward +Y, behind the
            // back edge.
            Point3D ptMidPointW2 = new Point3D((W2_Line.StartBasePoint.BasePoint3D.X + W2_Line.EndBasePoint.BasePoint3D.X) / 2, (W2_Line.StartBasePoint.BasePoint3D.Y + W2_Line.EndBasePoint.BasePoint3D.Y) / 2 + 300, (W2_Line.StartBasePoint.BasePoint3D.Z + W2_Line.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineDimW2 = new devDept.Eyeshot.Entities.LinearDim(planeW2, W2_Line.StartBasePoint.BasePoint3D, W2_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPointW2.X, ptMidPointW2.Y, ptMidPointW2.Z), 300);
            LineDimW2.LineWeight = 5f;
            LineDimW2.TextOverride = " ";
            string strGValueW2 = strGaugeCode + ":" + LineDimW2.Distance.ToString("0.##");
            BuildGauge GW2 = new BuildGauge();
            GW2.Name = strGaugeCode;
            GW2.GaugeLabel = new LeaderAndText(ptMidPointW2, strGValueW2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            GW2.BaseEntity = LineDimW2;
            GW2.ViewType = (devDept.Eyeshot.viewType)19;
            Gauges.Add(GW2);
            #endregion

            #region 标注H
            //标注H
            strGaugeCode = "H";
            BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref H_Line);
            Plane planeH = Plane.ZX;
            // H is dimensioned in the ZX plane with a 300 offset toward -X from the pillar
            // midpoint.
            Point3D ptMidPointH = new Point3D((H_Line.StartBasePoint.BasePoint3D.X + H_Line.EndBasePoint.BasePoint3D.X) / 2 - 300, (H_Line.StartBasePoint.BasePoint3D.Y + H_Line.EndBasePoint.BasePoint3D.Y) / 2, (H_Line.StartBasePoint.BasePoint3D.Z + H_Line.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineDimH = new devDept.Eyeshot.Entities.LinearDim(planeH, H_Line.StartBasePoint.BasePoint3D, H_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPointH.X, ptMidPointH.Y, ptMidPointH.Z), 300);
            LineDimH.LineWeight = 5f;
            LineDimH.TextOverride = " ";
            string strGValueH = strGaugeCode + ":" + LineDimH.Distance.ToString("0.##");
            BuildGauge GH = new BuildGauge();
            GH.Name = strGaugeCode;
            GH.GaugeLabel = new LeaderAndText(ptMidPointH, strGValueH, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            GH.BaseEntity = LineDimH;
            GH.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(GH);
            #endregion

            #region 标注H1
            //标注H1
            strGaugeCode = "H1";
            BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref H_Line1);
            Plane planeH1 = Plane.ZX;
            // Same half-turn plane as the H1 branch of SelectedHouseGauge.
            planeH1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D ptMidPointH1 = new Point3D((H_Line1.StartBasePoint.BasePoint3D.X + H_Line1.EndBasePoint.BasePoint3D.X) / 2 - 300, (H_Line1.StartBasePoint.BasePoint3D.Y + H_Line1.EndBasePoint.BasePoint3D.Y) / 2, (H_Line1.StartBasePoint.BasePoint3D.Z + H_Line1.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineDimH1 = new devDept.Eyeshot.Entities.LinearDim(planeH1, H_Line1.StartBasePoint.BasePoint3D, H_Line1.EndBasePoint.BasePoint3D, new Point3D(ptMidPointH1.X, ptMidPointH1.Y, ptMidPointH1.Z), 300);
            LineDimH1.LineWeight = 5f;
            LineDimH1.TextOverride = " ";
            string strGValueH1 = strGaugeCode + ":" + LineDimH1.Distance.ToString("0.##");
            BuildGauge GH1 = new BuildGauge();
            GH1.Name = strGaugeCode;
            GH1.GaugeLabel = new LeaderAndText(ptMidPointH1, strGValueH1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            GH1.BaseEntity = LineDimH1;
            GH1.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(GH1);
            #endregion

            #region 标注H2
            //标注H2
            strGaugeCode = "H2";
            BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref H2_Line);
            Plane planeH2 = Plane.ZX;
            // Unlike the other gauges, the H2 label and dimension point get no offset and sit at
            // the pillar's midpoint.
            Point3D ptMidPointH2 = new Point3D((H2_Line.StartBasePoint.BasePoint3D.X + H2_Line.EndBasePoint.BasePoint3D.X) / 2, (H2_Line.StartBasePoint.BasePoint3D.Y + H2_Line.EndBasePoint.BasePoint3D.Y) / 2, (H2_Line.StartBasePoint.BasePoint3D.Z + H2_Line.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim LineDimH2 = new devDept.Eyeshot.Entities.LinearDim(planeH2, H2_Line.StartBasePoint.BasePoint3D, H2_Line.EndBasePoint.BasePoint3D, new Point3D(ptMidPointH2.X, ptMidPointH2.Y, ptMidPointH2.Z), 300);
            LineDimH2.LineWeight = 5f;
            LineDimH2.TextOverride = " ";
            string strGValueH2 = strGaugeCode + ":" + LineDimH2.Distance.ToString("0.##");
            BuildGauge GH2 = new BuildGauge();
            GH2.Name = strGaugeCode;
            GH2.GaugeLabel = new LeaderAndText(ptMidPointH2, strGValueH2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            GH2.BaseEntity = LineDimH2;
            GH2.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(GH2);
            #endregion
        }


        /// <summary>
        /// Starts from the base class's view direction and replaces it for faces whose name
        /// contains one of the six face numbers. A face whose name matches none of them, such as
        /// one numbered 07, keeps the base vector. The checks run in order, so a name that contains
        /// several of the tokens uses the first match.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D viewVector = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                // Face 04 is the only one viewed from -X as well as from the front and above.
                viewVector = new Vector3D(-1, -1, 1);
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
        /// Stores the six editable sizes after the base state. H2 is not written because CalPoint
        /// derives it. Deserialize reads the same keys in the same order, so a size added to one
        /// method needs adding to the other.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", H);
            writer.WriteFloat("W", W);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("W2", W2);
            writer.WriteFloat("L", L);
            writer.WriteFloat("H1", H1);
        }




        /// <summary>
        /// Assigns the properties directly, without the W1 &lt; W check that
        /// ReadBuildHouseParmValue applies, and leaves W1Old at its current value.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            H = reader.ReadFloat("H");
            W = reader.ReadFloat("W");
            W1 = reader.ReadFloat("W1");
            W2 = reader.ReadFloat("W2");
            L = reader.ReadFloat("L");
            H1 = reader.ReadFloat("H1");
        }
        #endregion

        /// <summary>
        /// 重新计算公式为H2的立柱长度
        /// </summary>
        /// <param name="page"></param>
        public override void CalPoint(BuildPage page, Dictionary<string, string> dictValue)
        {
            //先获取立柱集合
            List<BuildLine> listPillars = page.GetAllBuildLine(enLineMode.PillarLine);
            // The list holds every pillar on the page, and the indexes used below refer to
            // positions in that page-wide list. At least four pillars and four floor lines must be
            // present, or the List indexer throws when it is read.
            foreach (BuildLine cLine in listPillars)
            {
                BuildPoint cP1 = cLine.StartBasePoint;
                BuildPoint cP2 = cLine.EndBasePoint;
                // Only pillars whose formula is exactly "H2" are recomputed. Every other pillar
                // keeps the length from its own formula.
                if (cLine.LineMode == enLineMode.PillarLine && cLine.InputLengthFormula == "H2")
                {
                    List<BuildLine> FloorLines;
                    //找到底座边线                    
                    FloorLines = page.GetAllBuildLine(enLineMode.FloorBase);
                    // When the page returns pillars in InitHourse's creation order, index 0–3 are
                    // the tops of BL7–BL10. kValueB1 is then the Z-per-Y slope between the tops at
                    // (400,0,200) and (400,400,600), which is 400/400 = 1.
                    double sLength;
                    //先获取辅助线段的斜率
                    double kValueB1 = (listPillars[2].EndBasePoint.BasePoint3D.Z - listPillars[1].EndBasePoint.BasePoint3D.Z) / (listPillars[2].EndBasePoint.BasePoint3D.Y - listPillars[1].EndBasePoint.BasePoint3D.Y);
                    // cY is the Y of floor edge 3's end point, which is p5 (y=200) for the initial
                    // outline. bValueB1 projects the top of pillar 3 (200,400,600) down that slope
                    // to Y=cY, giving 600 - 1*(400-200) = 400.
                    double cY = FloorLines[3].EndBasePoint.BasePoint3D.Y;
                    double bValueB1 = (double)listPillars[3].EndBasePoint.BasePoint3D.Z - kValueB1 * ((double)listPillars[3].EndBasePoint.BasePoint3D.Y - cY);
                    // Checks, to two decimals, that the tops of pillar 3 and pillar 0 both lie on
                    // the same slope through (cY, bValueB1). Initial values give
                    // (600-400)/(400-200) = 1 and (400-200)/(200-0) = 1, both equal to kValueB1.
                    // If the check fails, the pillar keeps its current length.
                    if (Math.Round(((double)listPillars[3].EndBasePoint.BasePoint3D.Z - bValueB1) / ((double)listPillars[3].EndBasePoint.BasePoint3D.Y - cY), 2) == Math.Round(kValueB1, 2)
                        && Math.Round(((bValueB1 - (double)listPillars[0].EndBasePoint.BasePoint3D.Z) / (cY - (double)listPillars[0].EndBasePoint.BasePoint3D.Y)), 2) == Math.Round(kValueB1, 2))
                    {
                        // The length assigned is bValueB1, the height of the sloped top at the
                        // pillar's Y. This makes the inner-corner pillars meet the same plane as
                        // the others, at 400 in the example.
                        BuildHelper.BuildParameters(cLine.InputLengthFormula, dictValue, out sLength);
                        sLength = bValueB1;
                        cLine.InputLengthValue = sLength;
                        // Moves the top point only for a positive height; a zero or negative
                        // result leaves the point where it is.
                        if (cLine.InputLengthValue > 0)
                        {
                            // The working point takes the base's X and Y, so ExtendLine receives a
                            // target straight above the base, together with the computed length.
                            Point3D pAngleCal = ((Point)cP2.BaseEntity).StartPoint;
                            pAngleCal.X = ((Point)cP1.BaseEntity).StartPoint.X;
                            pAngleCal.Y = ((Point)cP1.BaseEntity).StartPoint.Y;
                            BuildHelper.ExtendLine(((Point)cP1.BaseEntity).StartPoint, ref pAngleCal, cLine.InputLengthValue);
                        }
                    }
                }
            }
        }
    }
}
