/*
 * Builds a parametric unit whose floor is a six-edge L-shaped outline under a sloping top.
 * InitHourse inserts into the owning BuildPage the floor points and edges, six pillars, a top
 * outline, six side faces and a top face, and tags each floor edge and pillar with a length
 * formula written in L, W, W1, W2, H1, H and the derived H2. ReadBuildHouseParmValue supplies the
 * parameter values and rejects a W1 that is not below W. CalPoint then sets the H2 pillar lengths
 * so their tops sit on the line through the front and back pillar tops. CreateGauge and
 * SelectedHouseGauge find edges through BuildHelper.GetFormulaBuildLine and the cached line fields
 * to place dimensions, and Serialize/Deserialize persist the six stored parameters by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse120103 : BuildHourse
    {
        /// <summary>
        /// Sets nothing itself, so the dimension fields stay at 0 and the cached line fields stay
        /// null until InitHourse or the gauge helpers fill them.
        /// </summary>
        public Hourse120103()
        {
        }

        /// <summary>
        /// Hands the page to the base constructor; InitHourse later reaches the page through
        /// FindPage rather than through this argument.
        /// </summary>
        public Hourse120103(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Backing fields for the six editable parameters; H2 has no field because CalPoint derives
        /// it from the pillar geometry.
        /// </summary>
        private float m_L;
        private float m_W;
        private float m_H;
        private float m_H1;
        private float m_W1;
        private float m_W2;
        /// <summary>
        /// Last W1 that ReadBuildHouseParmValue accepted, used as the fallback when a new W1 is not
        /// below W. It is not serialized, so it is 0 after construction or loading until a valid W1
        /// has been read.
        /// </summary>
        private float m_W1_temp;
        /// <summary>
        /// Edge and pillar references kept by InitHourse and passed by ref to GetFormulaBuildLine
        /// in the gauge methods, which may replace them. The field names do not match the formula
        /// each one is used for there; for example, m_FloorLine5 serves the W2 gauge.
        /// </summary>
        private BuildLine m_FloorLine1;
        private BuildLine m_FloorLine6;
        private BuildLine m_PillarLine5;
        private BuildLine m_PillarLine1;
        private BuildLine m_PillarLine3;
        private BuildLine m_FloorLine2;
        private BuildLine m_FloorLine5;
        /// <summary>
        /// Each DisplayName starts with a prefix from 1 to 6, so a grid that sorts by display name
        /// lists the parameters in that order.
        /// </summary>
        [System.ComponentModel.DisplayName("1:总宽度L")]
        [System.ComponentModel.Browsable(true)]
        public float L { get { return this.m_L; } set { this.m_L = value; } }

        [System.ComponentModel.DisplayName("2:总深度W")]
        [System.ComponentModel.Browsable(true)]
        public float W { get { return this.m_W; } set { this.m_W = value; } }

        [System.ComponentModel.DisplayName("3:总高度H")]
        [System.ComponentModel.Browsable(true)]
        public float H { get { return this.m_H; } set { this.m_H = value; } }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("4:正面高度H1")]
        public float H1
        {
            get { return this.m_H1; }
            set { this.m_H1 = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("5:右侧宽度W1")]
        public float W1
        {
            get { return this.m_W1; }
            set { this.m_W1 = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("6:下侧宽度W2")]
        public float W2
        {
            get { return this.m_W2; }
            set { this.m_W2 = value; }
        }

        /// <summary>
        /// Fixed identifier of this unit type. It matches the number in the class name.
        /// </summary>
        public override int HourseUnitID { get { return 120103; } }

        /// <summary>
        /// Inserts the geometry in a fixed order: floor points and edges, pillar tops and pillars,
        /// top edges, then faces. The faces are built from the BaseLine of edges that must already
        /// exist. The starting coordinates correspond to L=W=400, W1=W2=200, H1=200, H2=400 and
        /// H=600.
        /// </summary>
        public override void InitHourse()
        {
            BuildPage pageBoard = (BuildPage)this.FindPage();

            // The six floor corners trace a 400 by 400 square with the 200 by 200 block at x
            // 200–400, y 0–200 cut away. The edges run +X, +Y, +X, +Y, -X, -Y.
            devDept.Geometry.Point3D pt1 = new Point3D(0, 0, 0);
            devDept.Geometry.Point3D pt2 = new Point3D(200, 0, 0);
            devDept.Geometry.Point3D pt3 = new Point3D(200, 200, 0);
            devDept.Geometry.Point3D pt4 = new Point3D(400, 200, 0);
            devDept.Geometry.Point3D pt5 = new Point3D(400, 400, 0);
            devDept.Geometry.Point3D pt6 = new Point3D(0, 400, 0);

            //底面的点
            Point pst1 = (Point)pageBoard.InsertPoint(this, pt1, enPointMode.FloorPoint);
            Point pst2 = (Point)pageBoard.InsertPoint(this, pt2, enPointMode.FloorPoint);
            Point pst3 = (Point)pageBoard.InsertPoint(this, pt3, enPointMode.FloorPoint);
            Point pst4 = (Point)pageBoard.InsertPoint(this, pt4, enPointMode.FloorPoint);
            Point pst5 = (Point)pageBoard.InsertPoint(this, pt5, enPointMode.FloorPoint);
            Point pst6 = (Point)pageBoard.InsertPoint(this, pt6, enPointMode.FloorPoint);

            BuildPoint bpt1 = new BuildPoint(pst1);
            BuildPoint bpt2 = new BuildPoint(pst2);
            BuildPoint bpt3 = new BuildPoint(pst3);
            BuildPoint bpt4 = new BuildPoint(pst4);
            BuildPoint bpt5 = new BuildPoint(pst5);
            BuildPoint bpt6 = new BuildPoint(pst6);

            //创建线条
            BuildLine Line1 =
            ((Line)pageBoard.InsertLine(this, pst1, pst2, enLineMode.FloorBase)).EntityData as BuildLine;
            // The formulas close the outline. Along X, W2 + (L-W2) equals the back edge L; along
            // Y, (W-W1) + W1 equals the closing edge W. With L=W=400 and W1=W2=200, the edges are
            // 200, 200, 200, 200, 400 and 400, matching the coordinates above.
            Line1.InputLengthFormula = ("W2");
            BuildLine Line2 =
            ((Line)pageBoard.InsertLine(this, pst2, pst3, enLineMode.FloorBase)).EntityData as BuildLine;
            Line2.InputLengthFormula = ("W-W1");
            BuildLine Line3 =
            ((Line)pageBoard.InsertLine(this, pst3, pst4, enLineMode.FloorBase)).EntityData as BuildLine;
            Line3.InputLengthFormula = ("L-W2");
            BuildLine Line4 =
            ((Line)pageBoard.InsertLine(this, pst4, pst5, enLineMode.FloorBase)).EntityData as BuildLine;
            Line4.InputLengthFormula = ("W1");
            BuildLine Line5 =
            ((Line)pageBoard.InsertLine(this, pst5, pst6, enLineMode.FloorBase)).EntityData as BuildLine;
            Line5.InputLengthFormula = ("L");
            BuildLine Line6 =
            ((Line)pageBoard.InsertLine(this, pst6, pst1, enLineMode.FloorBase)).EntityData as BuildLine;
            Line6.InputLengthFormula = ("W");
            // Only the last edge, from pst6 back to pst1, is marked as the closing line of the
            // floor outline.
            Line6.BuildLineType = enBuildLineType.CloseLine;

            //线条角度公式
            Line1.InputStartAngleFormula = "90";
            Line2.InputStartAngleFormula = "90";
            Line3.InputStartAngleFormula = "270";
            Line4.InputStartAngleFormula = "90";
            Line5.InputStartAngleFormula = "90";
            Line6.InputStartAngleFormula = "90";

            // All six floor edges receive the same side settings with four zero numeric arguments.
            // The pillars and top edges below use 125,0,0,125 and 80,0,0,80.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, Line1, Line2, Line3, Line4, Line5, Line6);

            // These references are kept so the gauge methods can start their edge lookups from
            // them.
            this.m_FloorLine1 = Line1;
            this.m_FloorLine6 = Line6;
            this.m_FloorLine2 = Line2;
            this.m_FloorLine5 = Line5;

            // The tops sit above the floor corners at z = 200 + y: 200 at the front (y=0), 400 at
            // the step (y=200) and 600 at the back (y=400). They therefore lie on one plane
            // sloping only along Y.
            devDept.Geometry.Point3D pt7 = new Point3D(0, 0, 200);
            devDept.Geometry.Point3D pt8 = new Point3D(200, 0, 200);
            devDept.Geometry.Point3D pt9 = new Point3D(200, 200, 400);
            devDept.Geometry.Point3D pt10 = new Point3D(400, 200, 400);
            devDept.Geometry.Point3D pt11 = new Point3D(400, 400, 600);
            devDept.Geometry.Point3D pt12 = new Point3D(0, 400, 600);

            Point pst7 = (Point)pageBoard.InsertPoint(this, pt7, enPointMode.MainSidePoint);
            Point pst8 = (Point)pageBoard.InsertPoint(this, pt8, enPointMode.MainSidePoint);
            Point pst9 = (Point)pageBoard.InsertPoint(this, pt9, enPointMode.MainSidePoint);
            Point pst10 = (Point)pageBoard.InsertPoint(this, pt10, enPointMode.MainSidePoint);
            Point pst11 = (Point)pageBoard.InsertPoint(this, pt11, enPointMode.MainSidePoint);
            Point pst12 = (Point)pageBoard.InsertPoint(this, pt12, enPointMode.MainSidePoint);

            // 绘制立柱的线条
            BuildLine line1 =
            ((Line)pageBoard.InsertLine(this, pst1, pst7, enLineMode.PillarLine)).EntityData as BuildLine;
            // The two front pillars use H1 and the two back pillars use H. The two pillars at the
            // step use H2, which is not an editable parameter; CalPoint computes its value.
            line1.InputLengthFormula = ("H1");
            BuildLine line2 =
            ((Line)pageBoard.InsertLine(this, pst2, pst8, enLineMode.PillarLine)).EntityData as BuildLine;
            line2.InputLengthFormula = ("H1");
            BuildLine line3 =
            ((Line)pageBoard.InsertLine(this, pst3, pst9, enLineMode.PillarLine)).EntityData as BuildLine;
            line3.InputLengthFormula = ("H2");
            BuildLine line4 =
            ((Line)pageBoard.InsertLine(this, pst4, pst10, enLineMode.PillarLine)).EntityData as BuildLine;
            line4.InputLengthFormula = ("H2");
            BuildLine line5 =
            ((Line)pageBoard.InsertLine(this, pst5, pst11, enLineMode.PillarLine)).EntityData as BuildLine;
            line5.InputLengthFormula = ("H");
            BuildLine line6 =
            ((Line)pageBoard.InsertLine(this, pst6, pst12, enLineMode.PillarLine)).EntityData as BuildLine;
            line6.InputLengthFormula = ("H");

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 125, 0, 0, 125, line1, line2, line3, line4, line5, line6);

            // Pillars 5, 1 and 3 are cached because they carry the H, H1 and H2 formulas the
            // gauges need.
            this.m_PillarLine5 = line5;
            this.m_PillarLine1 = line1;
            this.m_PillarLine3 = line3;

            //顶面的线条
            BuildLine topLine1 =
            ((Line)pageBoard.InsertLine(this, pst7, pst8, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine2 =
            ((Line)pageBoard.InsertLine(this, pst8, pst9, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine3 =
            ((Line)pageBoard.InsertLine(this, pst9, pst10, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine4 =
            ((Line)pageBoard.InsertLine(this, pst10, pst11, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine5 =
            ((Line)pageBoard.InsertLine(this, pst11, pst12, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine topLine6 =
            ((Line)pageBoard.InsertLine(this, pst12, pst7, enLineMode.MainSideLine)).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, topLine1, topLine2, topLine3, topLine4, topLine5, topLine6);

            //创建面板面
            Solid solidSide1 = (Solid)pageBoard.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[] { (Line)Line1.BaseLine, (Line)line1.BaseLine, (Line)line2.BaseLine, (Line)topLine1.BaseLine });

            Solid solidSide2 = (Solid)pageBoard.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[] { (Line)Line2.BaseLine, (Line)line2.BaseLine, (Line)line3.BaseLine, (Line)topLine2.BaseLine });

            Solid solidSide3 = (Solid)pageBoard.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[] { (Line)Line3.BaseLine, (Line)line3.BaseLine, (Line)line4.BaseLine, (Line)topLine3.BaseLine });

            Solid solidSide4 = (Solid)pageBoard.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[] { (Line)Line4.BaseLine, (Line)line4.BaseLine, (Line)line5.BaseLine, (Line)topLine4.BaseLine });

            Solid solidSide5 = (Solid)pageBoard.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[] { (Line)Line5.BaseLine, (Line)line5.BaseLine, (Line)line6.BaseLine, (Line)topLine5.BaseLine });

            Solid solidSide6 = (Solid)pageBoard.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[] { (Line)Line6.BaseLine, (Line)line6.BaseLine, (Line)line1.BaseLine, (Line)topLine6.BaseLine });

            // The top face uses all six top edges in outline order.
            Solid solidTop = (Solid)pageBoard.InsertSurface(this, enSurfaceMode.TopFace,
            new Line[] { (Line)topLine1.BaseLine, (Line)topLine2.BaseLine, (Line)topLine3.BaseLine, (Line)topLine4.BaseLine, (Line)topLine5.BaseLine, (Line)topLine6.BaseLine });
            return;
        }

        /// <summary>
        /// Builds the name-to-value map for H, L, W, W1, W2 and H1 using float.ToString() under the
        /// current culture. It leaves out H2 because CalPoint derives it. The method may also
        /// change W1 and show a message box.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dictParam = new Dictionary<string, string>();
            dictParam.Add("H", this.H.ToString());
            dictParam.Add("L", this.L.ToString());
            dictParam.Add("W", this.W.ToString());
            // W1 must be strictly below W; otherwise W - W1, the length of Line2, would be zero or
            // negative. Example: with W=400 and a previous good W1 of 150, entering 450 restores
            // W1 to 150 and reports it.
            if (this.W1 >= this.W)
            {
                // If W has since shrunk so that even the cached W1 is not below it (e.g. cached
                // 150 and new W=100), the fallback becomes 0.
                if (this.m_W1_temp >= this.W)
                {
                    this.m_W1_temp = 0;
                }
                this.W1 = this.m_W1_temp;     //异常时返回上次有效值
                dictParam.Add("W1", this.W1.ToString());
                MessageBox.Show("W1的宽度不能大于或者等于W的宽度,W1默认设置前一次的值：" + this.m_W1_temp, "错误信息", MessageBoxButtons.OK);
            }
            else
            {
                // A valid W1 is cached here so a later invalid entry can revert to it.
                this.m_W1_temp = this.W1;        //有效值缓存
                dictParam.Add("W1", this.W1.ToString());
            }
            dictParam.Add("W2", this.W2.ToString());
            dictParam.Add("H1", this.H1.ToString());
            return dictParam;
        }

        /// <summary>
        /// Shows one highlighted dimension for a single parameter code and turns the view toward
        /// it. Any earlier gauge label layer and all view labels are removed first, so only the
        /// latest selection stays visible. An unrecognised code leaves the view cleared and looks
        /// along (0,0,1).
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D vec;
            vec = new Vector3D(0, 0, 1);
            BuildPage pageBoard = (BuildPage)this.FindPage();

            TDLayerIndex.RemoveWithLayerIndex(pageBoard.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            pageBoard.ViewLayout.Labels.Clear();

            if (strGaugeCode.Equals("L"))
            {
                // The number passed with each code matches the 1-based creation order in
                // InitHourse of the line carrying that formula: floor edges 1–6 and pillars 7–12.
                // For example, 5 is Line5 ("L") and 11 is pillar line5 ("H").
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this.m_FloorLine1);

                // The label anchor is the midpoint of the edge's two base points. The dimension
                // itself is pushed 500 units toward -Y, in front of the back edge.
                Point3D pt3 = new Point3D(
                (this.m_FloorLine1.StartBasePoint.BasePoint3D.X + this.m_FloorLine1.EndBasePoint.BasePoint3D.X) / 2,
                (this.m_FloorLine1.StartBasePoint.BasePoint3D.Y + this.m_FloorLine1.EndBasePoint.BasePoint3D.Y) / 2,
                (this.m_FloorLine1.StartBasePoint.BasePoint3D.Z + this.m_FloorLine1.EndBasePoint.BasePoint3D.Z) / 2);
                Plane plan = Plane.XY;
                LinearDim LengthLineLine1 = new LinearDim(plan, this.m_FloorLine1.StartBasePoint.BasePoint3D, this.m_FloorLine1.EndBasePoint.BasePoint3D, new Point3D(pt3.X, pt3.Y - 500, pt3.Z), 300);
                LengthLineLine1.LineWeight = 5;
                pageBoard.ViewLayout.Labels.Add(new LeaderAndText(pt3, strGaugeCode,
                    new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
                pageBoard.ViewLayout.Entities.Add(LengthLineLine1, 15, System.Drawing.Color.Red);
                // Each branch replaces the default top-down direction with an oblique one. Only W
                // uses (1,0,1); the others use (0,-1,1).
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref this.m_FloorLine6);

                Plane plan3 = Plane.XY;
                // A quarter turn of XY about Z turns its X axis to world +Y, the direction in
                // which the W edge runs.
                plan3.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point3D ptZoon3 = new Point3D(
                        (this.m_FloorLine6.StartBasePoint.BasePoint3D.X + this.m_FloorLine6.EndBasePoint.BasePoint3D.X) / 2,
                        (this.m_FloorLine6.StartBasePoint.BasePoint3D.Y + this.m_FloorLine6.EndBasePoint.BasePoint3D.Y) / 2,
                        (this.m_FloorLine6.StartBasePoint.BasePoint3D.Z + this.m_FloorLine6.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim LengthLine6 = new LinearDim(plan3,
                    this.m_FloorLine6.StartBasePoint.BasePoint3D,
                    this.m_FloorLine6.EndBasePoint.BasePoint3D,
                    new Point3D(ptZoon3.X - 500, ptZoon3.Y, ptZoon3.Z), 300);
                LengthLine6.LineWeight = 5;
                pageBoard.ViewLayout.Labels.Add(new LeaderAndText(ptZoon3, strGaugeCode,
                    new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
                pageBoard.ViewLayout.Entities.Add(LengthLine6, 15, System.Drawing.Color.Red);
                vec = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // Number 4 is Line4, whose formula is W1; it is stored in m_FloorLine2.
                BuildHelper.GetFormulaBuildLine(this, 4, strGaugeCode, ref this.m_FloorLine2);

                Plane plan3 = Plane.XY;
                plan3.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point3D ptZoon3 = new Point3D(
                        (this.m_FloorLine2.StartBasePoint.BasePoint3D.X + this.m_FloorLine2.EndBasePoint.BasePoint3D.X) / 2,
                        (this.m_FloorLine2.StartBasePoint.BasePoint3D.Y + this.m_FloorLine2.EndBasePoint.BasePoint3D.Y) / 2,
                        (this.m_FloorLine2.StartBasePoint.BasePoint3D.Z + this.m_FloorLine2.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim LengthLine3 = new LinearDim(plan3,
                    this.m_FloorLine2.StartBasePoint.BasePoint3D,
                    this.m_FloorLine2.EndBasePoint.BasePoint3D,
                    new Point3D(ptZoon3.X + 500, ptZoon3.Y, ptZoon3.Z), 300);
                LengthLine3.LineWeight = 5;
                pageBoard.ViewLayout.Labels.Add(new LeaderAndText(ptZoon3, strGaugeCode,
                    new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
                pageBoard.ViewLayout.Entities.Add(LengthLine3, 15, System.Drawing.Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.m_FloorLine5);

                Plane plan2 = Plane.XY;

                Point3D pt = new Point3D(
                        (this.m_FloorLine5.StartBasePoint.BasePoint3D.X + this.m_FloorLine5.EndBasePoint.BasePoint3D.X) / 2,
                        (this.m_FloorLine5.StartBasePoint.BasePoint3D.Y + this.m_FloorLine5.EndBasePoint.BasePoint3D.Y) / 2,
                        (this.m_FloorLine5.StartBasePoint.BasePoint3D.Z + this.m_FloorLine5.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim LengthLineLine5 = new LinearDim(plan2,
                    this.m_FloorLine5.StartBasePoint.BasePoint3D,
                    this.m_FloorLine5.EndBasePoint.BasePoint3D,
                    new Point3D(pt.X, pt.Y + 200, pt.Z), 300);
                LengthLineLine5.LineWeight = 5;
                pageBoard.ViewLayout.Labels.Add(new LeaderAndText(pt, strGaugeCode,
                    new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
                pageBoard.ViewLayout.Entities.Add(LengthLineLine5, 15, System.Drawing.Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref this.m_PillarLine5);

                // The height dimensions use the vertical ZX plane, and the H dimension is offset
                // 500 toward -X.
                Plane plan4 = Plane.ZX;

                Point3D pt4 = new Point3D(
                        (this.m_PillarLine5.StartBasePoint.BasePoint3D.X + this.m_PillarLine5.EndBasePoint.BasePoint3D.X) / 2,
                        (this.m_PillarLine5.StartBasePoint.BasePoint3D.Y + this.m_PillarLine5.EndBasePoint.BasePoint3D.Y) / 2,
                        (this.m_PillarLine5.StartBasePoint.BasePoint3D.Z + this.m_PillarLine5.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim LengthLineLine7 = new LinearDim(plan4,
                    this.m_PillarLine5.StartBasePoint.BasePoint3D,
                    this.m_PillarLine5.EndBasePoint.BasePoint3D,
                    new Point3D(pt4.X - 500, pt4.Y, pt4.Z), 300);
                LengthLineLine7.LineWeight = 5.0f;
                pageBoard.ViewLayout.Labels.Add(new LeaderAndText(pt4, strGaugeCode,
                    new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
                pageBoard.ViewLayout.Entities.Add(LengthLineLine7, 15, System.Drawing.Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.m_PillarLine1);

                Plane plan1 = Plane.ZX;
                // A half turn about Z keeps the Z axis and reverses the X axis of the plane. Both
                // H1 and H2 use this plane here, with offsets of 200 and 350.
                plan1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);

                Point3D ptZoon1 = new Point3D(
                        (this.m_PillarLine1.StartBasePoint.BasePoint3D.X + this.m_PillarLine1.EndBasePoint.BasePoint3D.X) / 2,
                        (this.m_PillarLine1.StartBasePoint.BasePoint3D.Y + this.m_PillarLine1.EndBasePoint.BasePoint3D.Y) / 2,
                        (this.m_PillarLine1.StartBasePoint.BasePoint3D.Z + this.m_PillarLine1.EndBasePoint.BasePoint3D.Z) / 2);

                LinearDim LengthLine8Left = new LinearDim(plan1,
                    this.m_PillarLine1.StartBasePoint.BasePoint3D,
                    this.m_PillarLine1.EndBasePoint.BasePoint3D,
                    new Point3D(ptZoon1.X - 200, ptZoon1.Y, ptZoon1.Z), 300);
                LengthLine8Left.LineWeight = 5;
                pageBoard.ViewLayout.Labels.Add(new LeaderAndText(ptZoon1, strGaugeCode,
                    new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
                pageBoard.ViewLayout.Entities.Add(LengthLine8Left, 15, System.Drawing.Color.Red);

                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref this.m_PillarLine3);

                Plane plan4 = Plane.ZX;
                plan4.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);

                Point3D pt4 = new Point3D(
                        (this.m_PillarLine3.StartBasePoint.BasePoint3D.X + this.m_PillarLine3.EndBasePoint.BasePoint3D.X) / 2,
                        (this.m_PillarLine3.StartBasePoint.BasePoint3D.Y + this.m_PillarLine3.EndBasePoint.BasePoint3D.Y) / 2,
                        (this.m_PillarLine3.StartBasePoint.BasePoint3D.Z + this.m_PillarLine3.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim LengthLineLine3 = new LinearDim(plan4,
                    this.m_PillarLine3.StartBasePoint.BasePoint3D,
                    this.m_PillarLine3.EndBasePoint.BasePoint3D,
                    new Point3D(pt4.X - 350, pt4.Y, pt4.Z), 300);
                LengthLineLine3.LineWeight = 5;
                pageBoard.ViewLayout.Labels.Add(new LeaderAndText(pt4, strGaugeCode,
                    new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
                pageBoard.ViewLayout.Entities.Add(LengthLineLine3, 15, System.Drawing.Color.Red);

                vec = new Vector3D(0, -1, 1);
            }

            pageBoard.ViewLayout.SetView(vec, true, 10, false);
            pageBoard.ViewLayout.SetView(vec, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the persistent gauge list with one BuildGauge for each of L, W, W1, W2, H, H1
        /// and H2. Each gauge holds a LinearDim between the edge's base points and a red label.
        /// Each edge is found as in SelectedHouseGauge, with the same code-to-number pairs.
        /// </summary>
        public override void CreateGauge()
        {
            string strGaugeCode;
            string strLabel;
            Point3D pt3;
            Point3D ptZoon3;
            Point3D ptZoon2;
            Point3D ptZoon1;
            Point3D pt;
            Point3D pt4;
            Point3D pt5;

            // Clearing first keeps repeated calls from piling up duplicate gauges.
            Gauges.Clear();

            strGaugeCode = "L";
            BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this.m_FloorLine1);

            // Unlike SelectedHouseGauge, the offset of 300 is built into the anchor, so the label
            // and the dimension line share one offset point.
            pt3 = new Point3D(
                (this.m_FloorLine1.StartBasePoint.BasePoint3D.X + this.m_FloorLine1.EndBasePoint.BasePoint3D.X) / 2,
                (this.m_FloorLine1.StartBasePoint.BasePoint3D.Y + this.m_FloorLine1.EndBasePoint.BasePoint3D.Y) / 2 - 300,
                (this.m_FloorLine1.StartBasePoint.BasePoint3D.Z + this.m_FloorLine1.EndBasePoint.BasePoint3D.Z) / 2);
            Plane plan = Plane.XY;
            LinearDim LengthLineL = new LinearDim(plan, this.m_FloorLine1.StartBasePoint.BasePoint3D, this.m_FloorLine1.EndBasePoint.BasePoint3D, new Point3D(pt3.X, pt3.Y, pt3.Z), 300);
            LengthLineL.LineWeight = 5;
            // A single space replaces the dimension's own text, so the value appears only once, in
            // the label built next.
            LengthLineL.TextOverride = " ";
            // The label reads code:distance with up to two decimals. A 1234.5 edge gives
            // "L:1234.5" and a 400 edge gives "L:400".
            strLabel = strGaugeCode + ":" + LengthLineL.Distance.ToString("0.##");
            BuildGauge gaugeL = new BuildGauge();
            gaugeL.Name = strGaugeCode;
            gaugeL.GaugeLabel = new LeaderAndText(pt3, strLabel,
                new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gaugeL.BaseEntity = LengthLineL;
            gaugeL.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(gaugeL);

            strGaugeCode = "W";
            BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref this.m_FloorLine6);

            Plane plan3 = Plane.XY;
            plan3.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

            ptZoon3 = new Point3D(
                    (this.m_FloorLine6.StartBasePoint.BasePoint3D.X + this.m_FloorLine6.EndBasePoint.BasePoint3D.X) / 2 - 300,
                    (this.m_FloorLine6.StartBasePoint.BasePoint3D.Y + this.m_FloorLine6.EndBasePoint.BasePoint3D.Y) / 2,
                    (this.m_FloorLine6.StartBasePoint.BasePoint3D.Z + this.m_FloorLine6.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim LengthLineW = new LinearDim(plan3,
                this.m_FloorLine6.StartBasePoint.BasePoint3D,
                this.m_FloorLine6.EndBasePoint.BasePoint3D,
                new Point3D(ptZoon3.X, ptZoon3.Y, ptZoon3.Z), 300);
            LengthLineW.LineWeight = 5;
            LengthLineW.TextOverride = " ";
            strLabel = strGaugeCode + ":" + LengthLineW.Distance.ToString("0.##");
            BuildGauge gaugeW = new BuildGauge();
            gaugeW.Name = strGaugeCode;
            gaugeW.GaugeLabel = new LeaderAndText(ptZoon3, strLabel,
                new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gaugeW.BaseEntity = LengthLineW;
            gaugeW.ViewType = (devDept.Eyeshot.viewType)23;
            Gauges.Add(gaugeW);

            strGaugeCode = "W1";
            BuildHelper.GetFormulaBuildLine(this, 4, strGaugeCode, ref this.m_FloorLine2);

            Plane plan2 = Plane.XY;
            plan2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

            // W1 is offset toward +X, and W (above) toward -X.
            ptZoon2 = new Point3D(
                    (this.m_FloorLine2.StartBasePoint.BasePoint3D.X + this.m_FloorLine2.EndBasePoint.BasePoint3D.X) / 2 + 300,
                    (this.m_FloorLine2.StartBasePoint.BasePoint3D.Y + this.m_FloorLine2.EndBasePoint.BasePoint3D.Y) / 2,
                    (this.m_FloorLine2.StartBasePoint.BasePoint3D.Z + this.m_FloorLine2.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim LengthLineW1 = new LinearDim(plan2,
                this.m_FloorLine2.StartBasePoint.BasePoint3D,
                this.m_FloorLine2.EndBasePoint.BasePoint3D,
                new Point3D(ptZoon2.X, ptZoon2.Y, ptZoon2.Z), 300);
            LengthLineW1.LineWeight = 5;
            LengthLineW1.TextOverride = " ";
            strLabel = strGaugeCode + ":" + LengthLineW1.Distance.ToString("0.##");
            BuildGauge gaugeW1 = new BuildGauge();
            gaugeW1.Name = strGaugeCode;
            gaugeW1.GaugeLabel = new LeaderAndText(ptZoon2, strLabel,
                new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gaugeW1.BaseEntity = LengthLineW1;
            gaugeW1.ViewType = (devDept.Eyeshot.viewType)15;
            Gauges.Add(gaugeW1);

            strGaugeCode = "W2";
            BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.m_FloorLine5);

            Plane plan1 = Plane.XY;

            // W2 is offset toward +Y; L is offset toward -Y.
            ptZoon1 = new Point3D(
                    (this.m_FloorLine5.StartBasePoint.BasePoint3D.X + this.m_FloorLine5.EndBasePoint.BasePoint3D.X) / 2,
                    (this.m_FloorLine5.StartBasePoint.BasePoint3D.Y + this.m_FloorLine5.EndBasePoint.BasePoint3D.Y) / 2 + 300,
                    (this.m_FloorLine5.StartBasePoint.BasePoint3D.Z + this.m_FloorLine5.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim LengthLineW2 = new LinearDim(plan1,
                this.m_FloorLine5.StartBasePoint.BasePoint3D,
                this.m_FloorLine5.EndBasePoint.BasePoint3D,
                new Point3D(ptZoon1.X, ptZoon1.Y, ptZoon1.Z), 300);
            LengthLineW2.LineWeight = 5;
            LengthLineW2.TextOverride = " ";
            strLabel = strGaugeCode + ":" + LengthLineW2.Distance.ToString("0.##");
            BuildGauge gaugeW2 = new BuildGauge();
            gaugeW2.Name = strGaugeCode;
            gaugeW2.GaugeLabel = new LeaderAndText(ptZoon1, strLabel,
                new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gaugeW2.BaseEntity = LengthLineW2;
            gaugeW2.ViewType = (devDept.Eyeshot.viewType)19;
            Gauges.Add(gaugeW2);

            strGaugeCode = "H";
            BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref this.m_PillarLine5);

            pt = new Point3D(
                    (this.m_PillarLine5.StartBasePoint.BasePoint3D.X + this.m_PillarLine5.EndBasePoint.BasePoint3D.X) / 2 - 300,
                    (this.m_PillarLine5.StartBasePoint.BasePoint3D.Y + this.m_PillarLine5.EndBasePoint.BasePoint3D.Y) / 2,
                    (this.m_PillarLine5.StartBasePoint.BasePoint3D.Z + this.m_PillarLine5.EndBasePoint.BasePoint3D.Z) / 2);
            Plane plan5 = Plane.ZX;
            LinearDim LengthLineH = new LinearDim(plan5,
                this.m_PillarLine5.StartBasePoint.BasePoint3D,
                this.m_PillarLine5.EndBasePoint.BasePoint3D,
                new Point3D(pt.X, pt.Y, pt.Z), 300);
            LengthLineH.LineWeight = 5;
            LengthLineH.TextOverride = " ";
            strLabel = strGaugeCode + ":" + LengthLineH.Distance.ToString("0.##");
            BuildGauge gaugeH = new BuildGauge();
            gaugeH.Name = strGaugeCode;
            gaugeH.GaugeLabel = new LeaderAndText(pt, strLabel,
                new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gaugeH.BaseEntity = LengthLineH;
            gaugeH.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(gaugeH);

            strGaugeCode = "H1";
            BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.m_PillarLine1);

            // H1 uses the half-turned ZX plane and is offset 300 toward -X, like H.
            Plane plan9 = Plane.ZX;
            plan9.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);

            pt4 = new Point3D(
                    (this.m_PillarLine1.StartBasePoint.BasePoint3D.X + this.m_PillarLine1.EndBasePoint.BasePoint3D.X) / 2 - 300,
                    (this.m_PillarLine1.StartBasePoint.BasePoint3D.Y + this.m_PillarLine1.EndBasePoint.BasePoint3D.Y) / 2,
                    (this.m_PillarLine1.StartBasePoint.BasePoint3D.Z + this.m_PillarLine1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim LengthLineH1 = new LinearDim(plan9,
                this.m_PillarLine1.StartBasePoint.BasePoint3D,
                this.m_PillarLine1.EndBasePoint.BasePoint3D,
                new Point3D(pt4.X, pt4.Y, pt4.Z), 300);
            LengthLineH1.LineWeight = 5;
            LengthLineH1.TextOverride = " ";
            strLabel = strGaugeCode + ":" + LengthLineH1.Distance.ToString("0.##");
            BuildGauge gaugeH1 = new BuildGauge();
            gaugeH1.Name = strGaugeCode;
            gaugeH1.GaugeLabel = new LeaderAndText(pt4, strLabel,
                new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gaugeH1.BaseEntity = LengthLineH1;
            gaugeH1.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(gaugeH1);

            strGaugeCode = "H2";
            BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref this.m_PillarLine3);

            // H2 uses the unrotated ZX plane with no offset, so its label sits at the pillar
            // midpoint.
            Plane plan6 = Plane.ZX;
            pt5 = new Point3D(
                (this.m_PillarLine3.StartBasePoint.BasePoint3D.X + this.m_PillarLine3.EndBasePoint.BasePoint3D.X) / 2,
                (this.m_PillarLine3.StartBasePoint.BasePoint3D.Y + this.m_PillarLine3.EndBasePoint.BasePoint3D.Y) / 2,
                (this.m_PillarLine3.StartBasePoint.BasePoint3D.Z + this.m_PillarLine3.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim LengthLineH2 = new LinearDim(plan6,
                this.m_PillarLine3.StartBasePoint.BasePoint3D,
                this.m_PillarLine3.EndBasePoint.BasePoint3D,
                new Point3D(pt5.X, pt5.Y, pt5.Z), 300);
            LengthLineH2.LineWeight = 5;
            LengthLineH2.TextOverride = " ";
            strLabel = strGaugeCode + ":" + LengthLineH2.Distance.ToString("0.##");
            BuildGauge gaugeH2 = new BuildGauge();
            gaugeH2.Name = strGaugeCode;
            gaugeH2.GaugeLabel = new LeaderAndText(pt5, strLabel,
                new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gaugeH2.BaseEntity = LengthLineH2;
            gaugeH2.ViewType = (devDept.Eyeshot.viewType)11;
            Gauges.Add(gaugeH2);
        }
        
        /// <summary>
        /// Starts from the base class vector and overrides it only for face names containing "面01"
        /// to "面06". All six of those give the same oblique direction (0,-1,1); any other name
        /// keeps the base result.
        /// </summary>
        public override devDept.Geometry.Vector3D GetViewVector(BuildSurface face)
        {
            //提示编程人员注意配置UCS参考面
            Vector3D vec = base.GetViewVector(face);

            if (face.Name.Contains("面01"))
            {
                vec = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vec = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vec = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                vec = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                vec = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                vec = new Vector3D(0, -1, 1);
            }
            return vec;
        }

        /// <summary>
        /// Writes the base data first, then the six parameters under their own names. Deserialize
        /// reads them with the same keys, so a rename must change both methods. H2 and the cached
        /// W1 are not written.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", this.m_H);
            writer.WriteFloat("W", this.m_W);
            writer.WriteFloat("W1", this.m_W1);
            writer.WriteFloat("W2", this.m_W2);
            writer.WriteFloat("L", this.m_L);
            writer.WriteFloat("H1", this.m_H1);
        }

        /// <summary>
        /// Reads the base data first, then the six parameters by the keys Serialize wrote. The line
        /// fields and the cached W1 are not restored.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            this.m_H = reader.ReadFloat("H");
            this.m_W = reader.ReadFloat("W");
            this.m_W1 = reader.ReadFloat("W1");
            this.m_W2 = reader.ReadFloat("W2");
            this.m_L = reader.ReadFloat("L");
            this.m_H1 = reader.ReadFloat("H1");
        }

        /// <summary>
        /// Sets the length of each H2 pillar so its top lies on the straight line, in the Y–Z
        /// profile, through the tops of the first and sixth pillars returned by the page. The list
        /// must hold at least six pillar lines and the floor list at least two, or the indexing
        /// throws.
        /// </summary>
        public override void CalPoint(BuildPage page, Dictionary<string, string> dictValue)
        {
            List<BuildLine> listLine = page.GetAllBuildLine(enLineMode.PillarLine);

            foreach (var line in listLine)
            {
                BuildPoint ptStr = line.StartBasePoint;
                BuildPoint ptEnd = line.EndBasePoint;

                if (line.LineMode == enLineMode.PillarLine)
                {
                    if (line.InputLengthFormula == "H2")
                    {

                        List<BuildLine> listLineFloor = page.GetAllBuildLine(enLineMode.FloorBase);
                        double cmpValue0;
                        // Slope of the top along Y between the sixth and first pillar tops. With
                        // the starting geometry this is (600-200)/(400-0) = 1.
                        double angle0 = (listLine[5].EndBasePoint.BasePoint3D.Z - listLine[0].EndBasePoint.BasePoint3D.Z) / (listLine[5].EndBasePoint.BasePoint3D.Y - listLine[0].EndBasePoint.BasePoint3D.Y);
                        // Y of the end of the second floor edge, the step where the H2 pillars
                        // stand; it is 200 at the start.
                        double cmpValue = listLineFloor[1].EndBasePoint.BasePoint3D.Y;
                        // Height of the line at that Y: 600 - 1 × (400 - 200) = 400, which matches
                        // the step tops in InitHourse.
                        double baseValue = listLine[5].EndBasePoint.BasePoint3D.Z - angle0 * (listLine[5].EndBasePoint.BasePoint3D.Y - cmpValue);

                        // Both slopes from the interpolated point are compared with angle0 after
                        // rounding to two decimals. The second test also requires the second
                        // pillar's top to lie on the same line. If W1 is 0, the step Y equals the
                        // back Y, the first division is 0/0, and the NaN result makes the test
                        // false, so the pillar is left as it was.
                        if (Math.Round((listLine[5].EndBasePoint.BasePoint3D.Z - baseValue) / (listLine[5].EndBasePoint.BasePoint3D.Y - cmpValue), 2) == Math.Round(angle0, 2) && Math.Round((baseValue - listLine[1].EndBasePoint.BasePoint3D.Z) / (cmpValue - listLine[1].EndBasePoint.BasePoint3D.Y), 2) == Math.Round(angle0, 2))
                        {
                            devDept.Geometry.Point3D ptOrg;
                            BuildHelper.BuildParameters(line.InputLengthFormula, dictValue, out cmpValue0);

                            cmpValue0 = baseValue;

                            // The interpolated height is an absolute Z. It equals the pillar
                            // length because the floor points lie at z = 0. Both H2 pillars get
                            // the same value, since the top slopes only along Y.
                            line.InputLengthValue = cmpValue0;

                            // A zero or negative height leaves the pillar's end point untouched.
                            if (line.InputLengthValue > 0)
                            {
                                ptOrg = ((Point)ptEnd.BaseEntity).StartPoint;

                                // Copying the foot's X and Y leaves the two points passed to
                                // ExtendLine differing only in Z, so the pillar stays vertical.
                                ptOrg.X = ((Point)ptStr.BaseEntity).StartPoint.X;
                                ptOrg.Y = ((Point)ptStr.BaseEntity).StartPoint.Y;
                                BuildHelper.ExtendLine(((Point)ptStr.BaseEntity).StartPoint,
                                     ref ptOrg, line.InputLengthValue);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Picks the sixth entry of the face's line list as the vertical reference and the fifth as
        /// the horizontal one. A face with fewer than six entries makes this indexing throw.
        /// </summary>
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            lineVer = face.BuildLines[5];
            lineHor = face.BuildLines[4];
        }
    }
}
