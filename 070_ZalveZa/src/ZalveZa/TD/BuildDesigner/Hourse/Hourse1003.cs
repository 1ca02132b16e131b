/*
 * Defines a six-sided house unit. Its floor outline is driven by the parameters L, W, W1 and W2,
 * and its pillar height by H. InitHourse builds the model on the owning page in a fixed order:
 * floor points and base lines with length and angle formulas, then top points joined to them by
 * pillar lines, then top edges with one dividing line, then six side faces and two top faces made
 * from those lines. The lines carrying L, W, W1, W2 and H are kept in fields, and CreateGauge and
 * SelectedHouseGauge look them up again to place dimension lines and red labels near their
 * midpoints. ReadBuildHouseParmValue, Serialize and Deserialize carry the five parameters under
 * the same names the formulas use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using devDept.Eyeshot.Labels;
using ZalveZa.TD.BuildDesigner.Utils;
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// 房屋 1003
    /// </summary>
    public class Hourse1003 : BuildHourse
    {
        public Hourse1003()
        {
        }

        /// <summary>
        /// Passes the owning page to the base class; InitHourse and SelectedHouseGauge get it back
        /// later through FindPage.
        /// </summary>
        public Hourse1003(BuildPage page)
            : base(page)
        {
        }

        private BuildLine line_L;
        private BuildLine line_W;
        private BuildLine line_W1;
        private BuildLine line_W2;
        private BuildLine line_H;

        /// <summary>
        /// 1:总宽度L
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public Single L { get; set; }

        /// <summary>
        /// 2:深度W
        /// </summary>
        [Browsable(true), DisplayName("2:深度W")]
        public Single W { get; set; }

        /// <summary>
        /// 3:右侧宽度W1
        /// </summary>
        [Browsable(true), DisplayName("3:右侧宽度W1")]
        public Single W1 { get; set; }

        /// <summary>
        /// 4:上侧宽度W2
        /// </summary>
        [DisplayName("4:上侧宽度W2"), Browsable(true)]
        public Single W2 { get; set; }

        /// <summary>
        /// 5:总高度H
        /// </summary>
        [DisplayName("5:总高度H"), Browsable(true)]
        public Single H { get; set; }

        /// <summary>
        /// Unit number of this house type; it matches the number in the type name.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1003;
            }
        }

        /// <summary>
        /// 初始化房屋
        /// </summary>
        public override void InitHourse()
        {
            // Every Insert call below goes through this page and passes this house as the owner of
            // the new point, line or surface.
            BuildPage pag = (BuildPage)this.FindPage();
            //初始化6个点位置
            Point3D p0 = new Point3D(0, 0, 0);
            Point3D p1 = new Point3D(300, 0, 0);
            Point3D p2 = new Point3D(300, 200, 0);
            Point3D p3 = new Point3D(220, 200, 0);
            Point3D p4 = new Point3D(300, 200, 0);
            Point3D p5 = new Point3D(220, 200, 0);

            // Floor points are inserted as FloorPoint. Indexes 0–5 name the corners in order
            // around the outline and reappear in line names such as line_2_3.
            devDept.Eyeshot.Entities.Point pnt0 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p0, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pnt1 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pnt2 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pnt3 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pnt4 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p4, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pnt5 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p5, enPointMode.FloorPoint);

            new BuildPoint(pnt0);
            new BuildPoint(pnt1);
            new BuildPoint(pnt2);
            new BuildPoint(pnt3);
            new BuildPoint(pnt4);
            new BuildPoint(pnt5);

            //底座线
            BuildLine line_0_1 = ((Line)pag.InsertLine(this, pnt0, pnt1, enLineMode.FloorBase)).EntityData as BuildLine;
            // The six length formulas close the outline. In x, L − (L−W2) − W2 = 0, and in y, W1 +
            // (W−W1) − W = 0. For L=300, W=200, W1=120 and W2=80 the sides come out as 300, 120,
            // 220, 80, 80 and 200. Formulas name the parameters as text, matching the keys
            // returned by ReadBuildHouseParmValue.
            line_0_1.InputLengthFormula = "L";
            BuildLine line_1_2 = ((Line)pag.InsertLine(this, pnt1, pnt2, enLineMode.FloorBase)).EntityData as BuildLine;
            line_1_2.InputLengthFormula = "W1";
            BuildLine line_2_3 = ((Line)pag.InsertLine(this, pnt2, pnt3, enLineMode.FloorBase)).EntityData as BuildLine;
            line_2_3.InputLengthFormula = "L-W2";
            BuildLine line_3_4 = ((Line)pag.InsertLine(this, pnt3, pnt4, enLineMode.FloorBase)).EntityData as BuildLine;
            line_3_4.InputLengthFormula = "W-W1";
            BuildLine line_4_5 = ((Line)pag.InsertLine(this, pnt4, pnt5, enLineMode.FloorBase)).EntityData as BuildLine;
            line_4_5.InputLengthFormula = "W2";
            BuildLine line_5_0 = ((Line)pag.InsertLine(this, pnt5, pnt0, enLineMode.FloorBase)).EntityData as BuildLine;
            line_5_0.InputLengthFormula = "W";
            line_5_0.BuildLineType = enBuildLineType.CloseLine;

            line_0_1.InputStartAngleFormula = "90";
            line_1_2.InputStartAngleFormula = "90";
            line_2_3.InputStartAngleFormula = "90";
            line_3_4.InputStartAngleFormula = "270";
            line_4_5.InputStartAngleFormula = "90";
            line_5_0.InputStartAngleFormula = "90";

            //底座模块
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, line_0_1, line_1_2, line_2_3, line_3_4,
                line_4_5, line_5_0);

            // Keeps the line that carries each floor parameter, so the gauge methods have a
            // reference to start from.
            line_L = line_0_1;
            line_W = line_5_0;
            line_W1 = line_1_2;
            line_W2 = line_4_5;

            // Top points are numbered 10–15 so that top point 1x pairs with floor point x through
            // a pillar line; they are inserted as MainSidePoint.
            Point3D p10 = new Point3D(0, 0, 200);
            Point3D p11 = new Point3D(300, 0, 200);
            Point3D p12 = new Point3D(0, 0, 200);
            Point3D p13 = new Point3D(300, 0, 200);
            Point3D p14 = new Point3D(0, 0, 200);
            Point3D p15 = new Point3D(300, 0, 200);

            devDept.Eyeshot.Entities.Point pnt10 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p10, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pnt11 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p11, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pnt12 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p12, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pnt13 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p13, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pnt14 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p14, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pnt15 = (devDept.Eyeshot.Entities.Point)pag.InsertPoint(this, p15, enPointMode.MainSidePoint);

            //支柱线
            BuildLine line_0_10 = ((Line)pag.InsertLine(this, pnt0, pnt10, enLineMode.PillarLine)).EntityData as BuildLine;
            // Each pillar uses formula H, so all six share one length.
            line_0_10.InputLengthFormula = "H";
            BuildLine line_1_11 = ((Line)pag.InsertLine(this, pnt1, pnt11, enLineMode.PillarLine)).EntityData as BuildLine;
            line_1_11.InputLengthFormula = "H";
            BuildLine line_2_12 = ((Line)pag.InsertLine(this, pnt2, pnt12, enLineMode.PillarLine)).EntityData as BuildLine;
            line_2_12.InputLengthFormula = "H";
            BuildLine line_3_13 = ((Line)pag.InsertLine(this, pnt3, pnt13, enLineMode.PillarLine)).EntityData as BuildLine;
            line_3_13.InputLengthFormula = "H";
            BuildLine line_4_14 = ((Line)pag.InsertLine(this, pnt4, pnt14, enLineMode.PillarLine)).EntityData as BuildLine;
            line_4_14.InputLengthFormula = "H";
            BuildLine line_5_15 = ((Line)pag.InsertLine(this, pnt5, pnt15, enLineMode.PillarLine)).EntityData as BuildLine;
            line_5_15.InputLengthFormula = "H";

            // One call applies the same face-side and numeric settings to all six pillars, listed
            // in floor-corner order.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, line_0_10, line_1_11, line_2_12, line_3_13,
                line_4_14, line_5_15);

            // Any pillar would measure H; the first one is kept.
            line_H = line_0_10;

            //顶部线
            BuildLine line_10_11 = ((Line)pag.InsertLine(this, pnt10, pnt11, enLineMode.MainSideLine)).EntityData as BuildLine;
            // Top edges have no length formula. They join consecutive top points in the same order
            // as the base lines, so edge 1x–1y sits over base line x–y.
            BuildLine line_11_12 = ((Line)pag.InsertLine(this, pnt11, pnt12, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line_12_13 = ((Line)pag.InsertLine(this, pnt12, pnt13, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line_13_14 = ((Line)pag.InsertLine(this, pnt13, pnt14, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line_14_15 = ((Line)pag.InsertLine(this, pnt14, pnt15, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line_15_10 = ((Line)pag.InsertLine(this, pnt15, pnt10, enLineMode.MainSideLine)).EntityData as BuildLine;

            //顶部模块
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, line_10_11, line_11_12, line_12_13, line_13_14,
                line_14_15, line_15_10);

            //近顶面线
            BuildLine line_TipSideLine10_13 = ((Line)pag.InsertLine(this, pnt10, pnt13, enLineMode.TipSideLine)).EntityData as BuildLine;
            // The TipSideLine from 10 to 13 splits the six-sided top into the two four-sided top
            // faces built below, and gets its own property settings here.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40, 40, 0, 80, line_TipSideLine10_13);

            //侧面
            Solid faceSide1 = (Solid)pag.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)line_0_1.BaseLine, (Line)line_1_11.BaseLine, (Line)line_10_11.BaseLine, (Line)line_0_10.BaseLine });
            // Each side face takes four lines in a loop: base line x→y, the pillar at y, the top
            // edge above, then the pillar at x. The array order follows that loop.
            Solid faceSide2 = (Solid)pag.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)line_1_2.BaseLine, (Line)line_2_12.BaseLine, (Line)line_11_12.BaseLine, (Line)line_1_11.BaseLine });
            Solid faceSide3 = (Solid)pag.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)line_2_3.BaseLine, (Line)line_3_13.BaseLine, (Line)line_12_13.BaseLine, (Line)line_2_12.BaseLine });
            Solid faceSide4 = (Solid)pag.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)line_3_4.BaseLine, (Line)line_4_14.BaseLine, (Line)line_13_14.BaseLine, (Line)line_3_13.BaseLine });
            Solid faceSide5 = (Solid)pag.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)line_4_5.BaseLine, (Line)line_5_15.BaseLine, (Line)line_14_15.BaseLine, (Line)line_4_14.BaseLine });
            Solid faceSide6 = (Solid)pag.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)line_5_0.BaseLine, (Line)line_0_10.BaseLine, (Line)line_15_10.BaseLine, (Line)line_5_15.BaseLine });
            //顶部平面
            Solid faceTop1 = (Solid)pag.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)line_10_11.BaseLine, (Line)line_11_12.BaseLine, (Line)line_12_13.BaseLine, (Line)line_TipSideLine10_13.BaseLine });
            Solid faceTop2 = (Solid)pag.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)line_15_10.BaseLine, (Line)line_14_15.BaseLine, (Line)line_13_14.BaseLine, (Line)line_TipSideLine10_13.BaseLine });
        }

        /// <summary>
        /// Builds a new dictionary on each call, keyed by the same names the length formulas use.
        /// Single.ToString follows the current culture, so a value such as 12.5 can appear with a
        /// comma as the decimal separator in some locales.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict["H"] = this.H.ToString();
            dict["L"] = this.L.ToString();
            dict["W"] = this.W.ToString();
            dict["W1"] = this.W1.ToString();
            dict["W2"] = this.W2.ToString();
            return dict;
        }

        /// <summary>
        /// 选中某个检具,会立即显示其标记线
        /// </summary>
        /// <param name="strGaugeCode">要选择的检具代码，W,H,L等这些</param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // Shows one dimension line and one red label for the chosen parameter, then turns the
            // view. Matching is case-sensitive, and strGaugeCode must not be null because Equals
            // is called on it. Any other code leaves the view cleared and uses the default vector
            // (0,0,1).
            devDept.Geometry.Point3D gaugeLabelPoint;
            BuildPage opage;
            // Runs before the clearing below, so any labels it adds to ViewLayout.Labels are
            // removed by Labels.Clear.
            base.SelectedHouseGauge(strGaugeCode);
            // Default viewing vector; each matched branch replaces it.
            devDept.Geometry.Vector3D xVector = new devDept.Geometry.Vector3D(0, 0, 1);
            opage = (BuildPage)this.FindPage();
            // Removes what an earlier selection drew on the gauge-label layer and clears all
            // labels, so only one gauge is shown at a time.
            TDLayerIndex.RemoveWithLayerIndex(opage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            opage.ViewLayout.Labels.Clear();
            if (strGaugeCode.Equals("L"))
            {
                // Refreshes line_L through the helper before its endpoints are read. The numbers
                // passed (1, 6, 2, 5, 7 for L, W, W1, W2, H) match each line's position in the
                // order InitHourse inserts lines.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref line_L);
                // The label point is the midpoint of the line's two base points; for example,
                // (0,0,0)–(300,0,0) gives (150,0,0).
                gaugeLabelPoint = new devDept.Geometry.Point3D((line_L.StartBasePoint.BasePoint3D.X + line_L.EndBasePoint.BasePoint3D.X) / 2, (line_L.StartBasePoint.BasePoint3D.Y + line_L.EndBasePoint.BasePoint3D.Y) / 2, (line_L.StartBasePoint.BasePoint3D.Z + line_L.EndBasePoint.BasePoint3D.Z) / 2);
                // An XY-plane dimension measures along X. Its line is placed 500 toward −Y from
                // the midpoint, at (150,-500,0) in the example.
                LinearDim gagueline = new LinearDim(Plane.XY, line_L.StartBasePoint.BasePoint3D, line_L.EndBasePoint.BasePoint3D, new Point3D(gaugeLabelPoint.X, gaugeLabelPoint.Y - 500, gaugeLabelPoint.Z), 300);
                //显示为线的样子
                gagueline.LineWeight = 5.0f;
                // The label text is only the code, such as "L", anchored at the midpoint.
                opage.ViewLayout.Labels.Add(new LeaderAndText(gaugeLabelPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                ((devDept.Eyeshot.ViewportLayout)opage.ViewLayout).Entities.Add(gagueline, 15, Color.Red);
                // Viewing vector from −Y and above, toward the side where the dimension was
                // placed.
                xVector = new devDept.Geometry.Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref line_W);
                Plane plane = Plane.XY;
                // Turning the XY plane a quarter turn about Z makes the dimension measure along Y,
                // the direction in which the W line runs.
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                gaugeLabelPoint = new devDept.Geometry.Point3D((line_W.StartBasePoint.BasePoint3D.X + line_W.EndBasePoint.BasePoint3D.X) / 2, (line_W.StartBasePoint.BasePoint3D.Y + line_W.EndBasePoint.BasePoint3D.Y) / 2, (line_W.StartBasePoint.BasePoint3D.Z + line_W.EndBasePoint.BasePoint3D.Z) / 2);
                // Placed 500 toward −X from the midpoint of the W line.
                LinearDim gagueline = new LinearDim(plane, line_W.StartBasePoint.BasePoint3D, line_W.EndBasePoint.BasePoint3D, new Point3D(gaugeLabelPoint.X - 500, gaugeLabelPoint.Y, gaugeLabelPoint.Z), 300);
                //显示为线的样子
                gagueline.LineWeight = 5.0f;
                opage.ViewLayout.Labels.Add(new LeaderAndText(gaugeLabelPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                ((devDept.Eyeshot.ViewportLayout)opage.ViewLayout).Entities.Add(gagueline, 15, Color.Red);
                xVector = new devDept.Geometry.Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref line_W1);
                Plane plane = Plane.XY;
                // W1 also runs along Y, so it uses the same rotated plane, but its dimension goes
                // 500 toward +X, the side opposite W.
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                gaugeLabelPoint = new devDept.Geometry.Point3D((line_W1.StartBasePoint.BasePoint3D.X + line_W1.EndBasePoint.BasePoint3D.X) / 2, (line_W1.StartBasePoint.BasePoint3D.Y + line_W1.EndBasePoint.BasePoint3D.Y) / 2, (line_W1.StartBasePoint.BasePoint3D.Z + line_W1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gagueline = new LinearDim(plane, line_W1.StartBasePoint.BasePoint3D, line_W1.EndBasePoint.BasePoint3D, new Point3D(gaugeLabelPoint.X + 500, gaugeLabelPoint.Y, gaugeLabelPoint.Z), 300);
                //显示为线的样子
                gagueline.LineWeight = 5.0f;
                opage.ViewLayout.Labels.Add(new LeaderAndText(gaugeLabelPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                ((devDept.Eyeshot.ViewportLayout)opage.ViewLayout).Entities.Add(gagueline, 15, Color.Red);
                xVector = new devDept.Geometry.Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref line_W2);
                // W2 runs along X like L, so the plane is left unrotated, and its dimension is
                // offset only 200 toward +Y.
                Plane plane = Plane.XY;
                gaugeLabelPoint = new devDept.Geometry.Point3D((line_W2.StartBasePoint.BasePoint3D.X + line_W2.EndBasePoint.BasePoint3D.X) / 2, (line_W2.StartBasePoint.BasePoint3D.Y + line_W2.EndBasePoint.BasePoint3D.Y) / 2, (line_W2.StartBasePoint.BasePoint3D.Z + line_W2.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gagueline = new LinearDim(plane, line_W2.StartBasePoint.BasePoint3D, line_W2.EndBasePoint.BasePoint3D, new Point3D(gaugeLabelPoint.X, gaugeLabelPoint.Y + 200, gaugeLabelPoint.Z), 300);
                //显示为线的样子
                gagueline.LineWeight = 5.0f;
                opage.ViewLayout.Labels.Add(new LeaderAndText(gaugeLabelPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                ((devDept.Eyeshot.ViewportLayout)opage.ViewLayout).Entities.Add(gagueline, 15, Color.Red);
                xVector = new devDept.Geometry.Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref line_H);
                // H is vertical, so the ZX plane is used to measure it, with the dimension 500
                // toward −X.
                Plane plane = Plane.ZX;
                gaugeLabelPoint = new devDept.Geometry.Point3D((line_H.StartBasePoint.BasePoint3D.X + line_H.EndBasePoint.BasePoint3D.X) / 2, (line_H.StartBasePoint.BasePoint3D.Y + line_H.EndBasePoint.BasePoint3D.Y) / 2, (line_H.StartBasePoint.BasePoint3D.Z + line_H.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gagueline = new LinearDim(plane, line_H.StartBasePoint.BasePoint3D, line_H.EndBasePoint.BasePoint3D, new Point3D(gaugeLabelPoint.X - 500, gaugeLabelPoint.Y, gaugeLabelPoint.Z), 300);
                //显示为线的样子
                gagueline.LineWeight = 5.0f;
                opage.ViewLayout.Labels.Add(new LeaderAndText(gaugeLabelPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                ((devDept.Eyeshot.ViewportLayout)opage.ViewLayout).Entities.Add(gagueline, 15, Color.Red);
                xVector = new devDept.Geometry.Vector3D(0, -1, 1);
            }
            // Applies whichever vector the matched branch chose, or the default if none matched.
            opage.ViewLayout.SetView(xVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the Gauges list with one entry per parameter, in the order L, W, W1, W2, H.
        /// Each entry pairs a LinearDim along that parameter's line with a red label 300 away from
        /// the line's midpoint that shows the measured length. Here the dimensions are only stored
        /// in the list, not added to the view.
        /// </summary>
        public override void CreateGauge()
        {
            //L
            string strLLeanInfo;
            Point3D ptLGaugePos;
            LinearDim linLGauge;
            string name_L;
            BuildGauge gauge_L;
            //W
            string strWLeanInfo;
            Point3D ptWGaugePos;
            LinearDim linWGauge;
            string name_W;
            BuildGauge gauge_W;
            //W1
            string strW1LeanInfo;
            Point3D ptW1GaugePos;
            LinearDim linW1Gauge;
            string name_W1;
            BuildGauge gauge_W1;
            //W2
            string strW2LeanInfo;
            Point3D ptW2GaugePos;
            LinearDim linW2Gauge;
            string name_W2;
            BuildGauge gauge_W2;
            //H
            string strHLeanInfo;
            Point3D ptHGaugePos;
            LinearDim linHGauge;
            string name_H;
            BuildGauge gauge_H;

            // Clearing first keeps repeated calls from leaving a second set of gauges in the list.
            Gauges.Clear();

            //L属性页仅看图时，显示的点
            name_L = "L";
            // Refreshes line_L through the helper before reading its endpoints, as
            // SelectedHouseGauge does.
            BuildHelper.GetFormulaBuildLine(this, 1, name_L, ref line_L);
            // Label and dimension point sit 300 toward −Y of the midpoint; for a line
            // (0,0,0)–(300,0,0) that is (150,-300,0).
            ptLGaugePos = new Point3D((line_L.StartBasePoint.BasePoint3D.X + line_L.EndBasePoint.BasePoint3D.X) / 2,
                                           (line_L.StartBasePoint.BasePoint3D.Y + line_L.EndBasePoint.BasePoint3D.Y) / 2 - 300,
                                             (line_L.StartBasePoint.BasePoint3D.Z + line_L.EndBasePoint.BasePoint3D.Z) / 2);
            linLGauge = new LinearDim(Plane.XY, line_L.StartBasePoint.BasePoint3D, line_L.EndBasePoint.BasePoint3D,
                                        new Point3D(ptLGaugePos.X, ptLGaugePos.Y, ptLGaugePos.Z), 300);
            linLGauge.LineWeight = 5;
            // A single space replaces the dimension's own text, so the measured value shows only
            // in the label.
            linLGauge.TextOverride = " ";
            //组织标注说明
            strLLeanInfo = name_L + ":" + linLGauge.Distance.ToString("0.##");
            gauge_L = new BuildGauge();
            gauge_L.Name = name_L;
            gauge_L.GaugeLabel = new LeaderAndText(ptLGaugePos, strLLeanInfo, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge_L.BaseEntity = linLGauge;
            gauge_L.ViewType = (viewType)11;
            Gauges.Add(gauge_L);

            //W属性页仅看图时，显示的点
            name_W = "W";
            BuildHelper.GetFormulaBuildLine(this, 6, name_W, ref line_W);
            Plane planeWGauge = Plane.XY;
            // Rotated a quarter turn about Z so the W dimension measures along Y; the label goes
            // 300 toward −X.
            planeWGauge.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            ptWGaugePos = new Point3D((line_W.StartBasePoint.BasePoint3D.X + line_W.EndBasePoint.BasePoint3D.X) / 2 - 300,
                                           (line_W.StartBasePoint.BasePoint3D.Y + line_W.EndBasePoint.BasePoint3D.Y) / 2,
                                             (line_W.StartBasePoint.BasePoint3D.Z + line_W.EndBasePoint.BasePoint3D.Z) / 2);
            linWGauge = new LinearDim(planeWGauge, line_W.StartBasePoint.BasePoint3D, line_W.EndBasePoint.BasePoint3D,
                                        new Point3D(ptWGaugePos.X, ptWGaugePos.Y, ptWGaugePos.Z), 300);
            linWGauge.LineWeight = 5;
            linWGauge.TextOverride = " ";
            //组织标注说明
            strWLeanInfo = name_W + ":" + linWGauge.Distance.ToString("0.##");
            gauge_W = new BuildGauge();
            gauge_W.Name = name_W;
            gauge_W.GaugeLabel = new LeaderAndText(ptWGaugePos, strWLeanInfo, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge_W.BaseEntity = linWGauge;
            gauge_W.ViewType = (viewType)23;
            Gauges.Add(gauge_W);

            //W1属性页仅看图时，显示的点
            name_W1 = "W1";
            BuildHelper.GetFormulaBuildLine(this, 2, name_W1, ref line_W1);
            Plane planeW1Gauge = Plane.XY;
            // W1 uses the same rotated plane as W, with the label 300 toward +X instead.
            planeW1Gauge.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            ptW1GaugePos = new Point3D((line_W1.StartBasePoint.BasePoint3D.X + line_W1.EndBasePoint.BasePoint3D.X) / 2 + 300,
                                           (line_W1.StartBasePoint.BasePoint3D.Y + line_W1.EndBasePoint.BasePoint3D.Y) / 2,
                                             (line_W1.StartBasePoint.BasePoint3D.Z + line_W1.EndBasePoint.BasePoint3D.Z) / 2);
            linW1Gauge = new LinearDim(planeW1Gauge, line_W1.StartBasePoint.BasePoint3D, line_W1.EndBasePoint.BasePoint3D,
                                        new Point3D(ptW1GaugePos.X, ptW1GaugePos.Y, ptW1GaugePos.Z), 300);
            linW1Gauge.LineWeight = 5;
            linW1Gauge.TextOverride = " ";
            //组织标注说明
            strW1LeanInfo = name_W1 + ":" + linW1Gauge.Distance.ToString("0.##");
            gauge_W1 = new BuildGauge();
            gauge_W1.Name = name_W1;
            gauge_W1.GaugeLabel = new LeaderAndText(ptW1GaugePos, strW1LeanInfo, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge_W1.BaseEntity = linW1Gauge;
            gauge_W1.ViewType = (viewType)15;
            Gauges.Add(gauge_W1);

            //W2属性页仅看图时，显示的点
            name_W2 = "W2";
            BuildHelper.GetFormulaBuildLine(this, 5, name_W2, ref line_W2);
            // W2 runs along X, so the plane is not rotated; the label goes 300 toward +Y.
            Plane planeW2Gauge = Plane.XY;
            ptW2GaugePos = new Point3D((line_W2.StartBasePoint.BasePoint3D.X + line_W2.EndBasePoint.BasePoint3D.X) / 2,
                                           (line_W2.StartBasePoint.BasePoint3D.Y + line_W2.EndBasePoint.BasePoint3D.Y) / 2 + 300,
                                             (line_W2.StartBasePoint.BasePoint3D.Z + line_W2.EndBasePoint.BasePoint3D.Z) / 2);
            linW2Gauge = new LinearDim(planeW2Gauge, line_W2.StartBasePoint.BasePoint3D, line_W2.EndBasePoint.BasePoint3D,
                                        new Point3D(ptW2GaugePos.X, ptW2GaugePos.Y, ptW2GaugePos.Z), 300);
            linW2Gauge.LineWeight = 5;
            linW2Gauge.TextOverride = " ";
            //组织标注说明
            strW2LeanInfo = name_W2 + ":" + linW2Gauge.Distance.ToString("0.##");
            gauge_W2 = new BuildGauge();
            gauge_W2.Name = name_W2;
            gauge_W2.GaugeLabel = new LeaderAndText(ptW2GaugePos, strW2LeanInfo, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge_W2.BaseEntity = linW2Gauge;
            gauge_W2.ViewType = (viewType)19;
            Gauges.Add(gauge_W2);

            //H属性页仅看图时，显示的点
            name_H = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, name_H, ref line_H);
            // ZX plane for the vertical pillar line, with the label 300 toward −X.
            Plane planeHGauge = Plane.ZX;
            ptHGaugePos = new Point3D((line_H.StartBasePoint.BasePoint3D.X + line_H.EndBasePoint.BasePoint3D.X) / 2 - 300,
                                           (line_H.StartBasePoint.BasePoint3D.Y + line_H.EndBasePoint.BasePoint3D.Y) / 2,
                                             (line_H.StartBasePoint.BasePoint3D.Z + line_H.EndBasePoint.BasePoint3D.Z) / 2);
            linHGauge = new LinearDim(planeHGauge, line_H.StartBasePoint.BasePoint3D, line_H.EndBasePoint.BasePoint3D,
                                        new Point3D(ptHGaugePos.X, ptHGaugePos.Y, ptHGaugePos.Z), 300);
            linHGauge.LineWeight = 5;
            linHGauge.TextOverride = " ";
            //组织标注说明
            strHLeanInfo = name_H + ":" + linHGauge.Distance.ToString("0.##");
            gauge_H = new BuildGauge();
            gauge_H.Name = name_H;
            gauge_H.GaugeLabel = new LeaderAndText(ptHGaugePos, strHLeanInfo, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge_H.BaseEntity = linHGauge;
            gauge_H.ViewType = (viewType)11;
            Gauges.Add(gauge_H);
        }

        /// <summary>
        /// 获取页面2D视图方向
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // Starts from the base class's vector and replaces it only when the face name contains
            // 面01 to 面06. Checks run in order, so the first match wins. 面04 is the only one given
            // (−1,−1,1); the others get (0,−1,1).
            Vector3D v = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
                v = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面02"))
                v = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面03"))
                v = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面04"))
                v = new Vector3D(-1, -1, 1);
            else if (face.Name.Contains("面05"))
                v = new Vector3D(0, -1, 1);
            else if (face.Name.Contains("面06"))
                v = new Vector3D(0, -1, 1);
            return v;
        }

        /// <summary>
        /// Writes the five parameters after the base data. Deserialize reads them back by the same
        /// names in the same order, so a name added here must be added there too.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", H);
            writer.WriteFloat("W", W);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("W2", W2);
            writer.WriteFloat("L", L);
        }

        public override void Deserialize(FRReader reader)
        {
            // Base data is read first, mirroring Serialize; each ReadFloat result is cast to
            // Single for the property.
            base.Deserialize(reader);
            H = (Single)reader.ReadFloat("H");
            W = (Single)reader.ReadFloat("W");
            W1 = (Single)reader.ReadFloat("W1");
            W2 = (Single)reader.ReadFloat("W2");
            L = (Single)reader.ReadFloat("L");
        }
    }
}
