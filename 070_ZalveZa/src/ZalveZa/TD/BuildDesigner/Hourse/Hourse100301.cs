/*
 * Defines a six-edged building unit whose five float parameters (L, W, W1, W2, H) appear in a
 * property grid and are used by name in the length formulas of its lines. InitHourse lays out six
 * floor points and joins them into a closed floor loop. It then raises a pillar of height H at
 * each point, loops the raised points into a top outline, and spans side and top surfaces between
 * these lines. Five of the created lines are cached in fields so that SelectedHouseGauge (one
 * highlighted dimension) and CreateGauge (all five stored gauges) can measure them, after
 * re-fetching each line through BuildHelper.GetFormulaBuildLine. Serialize, Deserialize and
 * ReadBuildHouseParmValue carry the same five parameter names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using System.Drawing;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// Until InitHourse runs, the unit holds only parameter values; the cached line fields stay
    /// null unless a gauge method's helper call supplies them.
    /// </summary>
    public class Hourse100301 : BuildHourse
    {
        /// <summary>
        /// Parameterless constructor; every parameter starts at 0 and no geometry exists until
        /// InitHourse is called.
        /// </summary>
        public Hourse100301()
        {
        }

        /// <summary>
        /// Passes the owning page to the base class; geometry is still created only by InitHourse.
        /// </summary>
        public Hourse100301(BuildPage page)
            : base(page)
        {
        }

        #region 公开参数
        /// <summary>
        /// Backing fields for the five grid parameters; the setters do no validation, so zero,
        /// negative or inconsistent values (for example W2 larger than L) are stored as given.
        /// </summary>
        private float fhL;
        private float fhW;
        private float fhH;
        private float fhW1;
        private float fhW2;

        /// <summary>
        /// Lines measured by the gauges: line_f is the L edge, line_s the W edge, line_r the W1
        /// edge, line_q the W2 edge and line_t the first pillar (H). They are set in InitHourse and
        /// can be replaced through the ref argument of BuildHelper.GetFormulaBuildLine.
        /// </summary>
        private BuildLine line_f;
        private BuildLine line_s;
        private BuildLine line_r;
        private BuildLine line_q;
        private BuildLine line_t;

        /// <summary>
        /// Browsable shows the property in a PropertyGrid, and the leading number in each
        /// DisplayName keeps the five entries in order 1 to 5 when the grid sorts by name. The
        /// property name matches the identifier used in the formula strings and in the parameter
        /// dictionary.
        /// </summary>
        [Browsable(true)]
        [DisplayName("1:总宽度L")]
        public float L
        {
            get { return fhL; }
            set { fhL = value; }
        }

        [Browsable(true)]
        [DisplayName("2:深度W")]
        public float W
        {
            get { return fhW; }
            set { fhW = value; }
        }

        /// <summary>
        /// W1 is the length of the second floor edge, and W-W1 is the length of the fourth.
        /// </summary>
        [Browsable(true)]
        [DisplayName("3:右侧宽度W1")]
        public float W1
        {
            get { return fhW1; }
            set { fhW1 = value; }
        }

        /// <summary>
        /// W2 is the length of the fifth floor edge, and L-W2 is the length of the third.
        /// </summary>
        [Browsable(true)]
        [DisplayName("4:上侧宽度W2")]
        public float W2
        {
            get { return fhW2; }
            set { fhW2 = value; }
        }

        /// <summary>
        /// H is the length formula shared by all six pillar lines.
        /// </summary>
        [Browsable(true)]
        [DisplayName("5:总高度H")]
        public float H
        {
            get { return fhH; }
            set { fhH = value; }
        }
        #endregion

        #region 其它公共属性
        /// <summary>
        /// Fixed identifier for this unit type.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 100301; }
        }
        #endregion

        #region 基础方法
        /// <summary>
        /// Builds the model in a fixed order: floor points, floor lines, top points, pillar lines,
        /// top lines, then surfaces. Each stage takes entities from the earlier stages as
        /// arguments, so the order cannot be rearranged freely.
        /// </summary>
        public override void InitHourse()
        {
            //获取page
            BuildPage page = (BuildPage)this.FindPage();

            //地面点
            devDept.Eyeshot.Entities.Point point1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 0, 0), enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(300, 0, 0), enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(300, 200, 0), enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(220, 200, 0), enPointMode.FloorPoint);
            // Points 5 and 6 are inserted at the same coordinates as points 3 and 4, but they are
            // separate entities, each with its own edges and pillar.
            devDept.Eyeshot.Entities.Point point5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(300, 200, 0), enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(220, 200, 0), enPointMode.FloorPoint);
            // Each inserted point is wrapped in a BuildPoint; the new objects are not kept in
            // local variables.
            new BuildPoint(point1);
            new BuildPoint(point2);
            new BuildPoint(point3);
            new BuildPoint(point4);
            new BuildPoint(point5);
            new BuildPoint(point6);

            //地面线
            BuildLine line1 = page.InsertLine(this, point1, point2, enLineMode.FloorBase).EntityData as BuildLine;
            line1.InputLengthFormula = "L";
            BuildLine line2 = page.InsertLine(this, point2, point3, enLineMode.FloorBase).EntityData as BuildLine;
            line2.InputLengthFormula = "W1";
            BuildLine line3 = page.InsertLine(this, point3, point4, enLineMode.FloorBase).EntityData as BuildLine;
            line3.InputLengthFormula = "L-W2";
            BuildLine line4 = page.InsertLine(this, point4, point5, enLineMode.FloorBase).EntityData as BuildLine;
            line4.InputLengthFormula = "W-W1";
            BuildLine line5 = page.InsertLine(this, point5, point6, enLineMode.FloorBase).EntityData as BuildLine;
            line5.InputLengthFormula = "W2";
            BuildLine line6 = page.InsertLine(this, point6, point1, enLineMode.FloorBase).EntityData as BuildLine;
            line6.InputLengthFormula = "W";
            // Marks the sixth edge as the one closing the loop back to point 1.
            line6.BuildLineType = enBuildLineType.CloseLine;

            //地面线设置
            line1.InputStartAngleFormula = "90";
            line2.InputStartAngleFormula = "90";
            line3.InputStartAngleFormula = "90";
            line4.InputStartAngleFormula = "270";
            line5.InputStartAngleFormula = "90";
            line6.InputStartAngleFormula = "90";
            // Applies one face-side pair and one set of numeric settings to all six floor lines in
            // a single call; the pillar and top groups below get their own values.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, line1, line2, line3, line4, line5, line6);

            // Caches the edges the gauges measure. The indexes 1, 6, 2 and 5 passed to
            // GetFormulaBuildLine later match these lines' positions in creation order.
            line_f = line1;
            line_s = line6;
            line_r = line2;
            line_q = line5;

            //主剖面点
            devDept.Eyeshot.Entities.Point point21 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 0, 200), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point22 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(300, 0, 200), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point23 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 0, 200), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point24 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(300, 0, 200), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point25 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(0, 0, 200), enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point26 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, new Point3D(300, 0, 200), enPointMode.MainSidePoint);

            //柱面线
            BuildLine line41 = page.InsertLine(this, point1, point21, enLineMode.PillarLine).EntityData as BuildLine;
            line41.InputLengthFormula = "H";
            BuildLine line42 = page.InsertLine(this, point2, point22, enLineMode.PillarLine).EntityData as BuildLine;
            line42.InputLengthFormula = "H";
            BuildLine line43 = page.InsertLine(this, point3, point23, enLineMode.PillarLine).EntityData as BuildLine;
            line43.InputLengthFormula = "H";
            BuildLine line44 = page.InsertLine(this, point4, point24, enLineMode.PillarLine).EntityData as BuildLine;
            line44.InputLengthFormula = "H";
            BuildLine line45 = page.InsertLine(this, point5, point25, enLineMode.PillarLine).EntityData as BuildLine;
            line45.InputLengthFormula = "H";
            BuildLine line46 = page.InsertLine(this, point6, point26, enLineMode.PillarLine).EntityData as BuildLine;
            line46.InputLengthFormula = "H";

            //基本面设置
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, line41, line42, line43, line44, line45, line46);

            // The first pillar is the seventh line inserted, which matches index 7 used for the H
            // gauge.
            line_t = line41;

            //主剖面线
            BuildLine line31 = page.InsertLine(this, point21, point22, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line32 = page.InsertLine(this, point22, point23, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line33 = page.InsertLine(this, point23, point24, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line34 = page.InsertLine(this, point24, point25, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line35 = page.InsertLine(this, point25, point26, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine line36 = page.InsertLine(this, point26, point21, enLineMode.MainSideLine).EntityData as BuildLine;

            //主剖面线设置
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, line31, line32, line33, line34, line35, line36);

            //建立面（便于渲染）
            page.InsertSurface(this, enSurfaceMode.SideFace, line1.BaseLine, line42.BaseLine, line31.BaseLine, line41.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line2.BaseLine, line43.BaseLine, line32.BaseLine, line42.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line3.BaseLine, line44.BaseLine, line33.BaseLine, line43.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line4.BaseLine, line45.BaseLine, line34.BaseLine, line44.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line5.BaseLine, line46.BaseLine, line35.BaseLine, line45.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line6.BaseLine, line41.BaseLine, line36.BaseLine, line46.BaseLine);
            // A single top face closes the shape using all six top lines in loop order.
            page.InsertSurface(this, enSurfaceMode.TopFace, line31.BaseLine, line32.BaseLine, line33.BaseLine, line34.BaseLine, line35.BaseLine, line36.BaseLine);
        }
        #endregion

        #region 参数读写
        /// <summary>
        /// Returns the current parameter values keyed by the names used in the formula strings.
        /// float.ToString formats with the current culture, so the decimal separator can be a
        /// comma.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            System.Collections.Generic.Dictionary<string, string> parmList = new System.Collections.Generic.Dictionary<string, string>();

            parmList.Add("H", this.H.ToString());
            parmList.Add("L", this.L.ToString());
            parmList.Add("W", this.W.ToString());
            parmList.Add("W1", this.W1.ToString());
            parmList.Add("W2", this.W2.ToString());

            return parmList;
        }

        /// <summary>
        /// Writes the base data first, then the five parameters under their names in the order H,
        /// W, W1, W2, L. Deserialize reads them in that same order.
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

        /// <summary>
        /// Reads the five parameters after the base data, mirroring Serialize; only the values are
        /// restored, not the cached line fields.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            H = reader.ReadFloat("H");
            W = reader.ReadFloat("W");
            W1 = reader.ReadFloat("W1");
            W2 = reader.ReadFloat("W2");
            L = reader.ReadFloat("L");
        }
        #endregion

        #region 尺寸标注
        /// <summary>
        /// Shows one dimension for the parameter named by strGaugeCode. It removes earlier gauge
        /// labels and all viewport labels, adds a red LinearDim and a red text label holding the
        /// code, and turns the view to a direction chosen per case. A code with no matching case
        /// draws nothing and leaves the direction at (0,0,1).
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D ViewDirector = new Vector3D(0, 0, 1);
            //获取参数对象
            BuildPage page = (BuildPage)this.FindPage();
            // Clearing before the switch keeps at most one highlighted dimension visible at a
            // time.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();
            switch (strGaugeCode)
            {
                case "L":
                    //显示尺寸
                    BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref line_f);
                    // The label anchor is the midpoint of the measured line; the dimension line is
                    // placed 500 units below it in Y.
                    Point3D startPoint = new Point3D((line_f.StartBasePoint.BasePoint3D.X + line_f.EndBasePoint.BasePoint3D.X) / 2,
                                             (line_f.StartBasePoint.BasePoint3D.Y + line_f.EndBasePoint.BasePoint3D.Y) / 2,
                                             (line_f.StartBasePoint.BasePoint3D.Z + line_f.EndBasePoint.BasePoint3D.Z) / 2);
                    // Dimension on the XY plane between the line's end points; the final argument
                    // 300 is the dimension text height.
                    devDept.Eyeshot.Entities.LinearDim linearDim = new devDept.Eyeshot.Entities.LinearDim(Plane.XY, line_f.StartBasePoint.BasePoint3D, line_f.EndBasePoint.BasePoint3D, new Point3D(startPoint.X, startPoint.Y - 500, startPoint.Z), 300);
                    linearDim.LineWeight = 5;
                    //显示标注信息
                    page.ViewLayout.Labels.Add(new LeaderAndText(startPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(linearDim, 15, Color.Red);
                    // The L dimension is viewed from direction (0,-1,1).
                    ViewDirector = new Vector3D(0, -1, 1);
                    break;
                case "W":
                    //显示尺寸
                    BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref line_s);
                    // Rotating the XY plane a quarter turn about Z lays the dimension's measuring
                    // axis along world Y, which the W and W1 edges need.
                    Plane plane1 = Plane.XY;
                    plane1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                    Point3D dt1 = new Point3D((line_s.StartBasePoint.BasePoint3D.X + line_s.EndBasePoint.BasePoint3D.X) / 2,
                                        (line_s.StartBasePoint.BasePoint3D.Y + line_s.EndBasePoint.BasePoint3D.Y) / 2,
                                        (line_s.StartBasePoint.BasePoint3D.Z + line_s.EndBasePoint.BasePoint3D.Z) / 2);
                    // The W dimension line is pushed 500 units toward -X from the midpoint.
                    devDept.Eyeshot.Entities.LinearDim linearDim1 = new devDept.Eyeshot.Entities.LinearDim(plane1, line_s.StartBasePoint.BasePoint3D, line_s.EndBasePoint.BasePoint3D, new Point3D(dt1.X - 500, dt1.Y, dt1.Z), 300);
                    linearDim1.LineWeight = 5;
                    //显示标注信息
                    page.ViewLayout.Labels.Add(new LeaderAndText(dt1, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(linearDim1, 15, Color.Red);
                    // W is the only case viewed from (1,0,1).
                    ViewDirector = new Vector3D(1, 0, 1);
                    break;
                case "W1":
                    //显示尺寸
                    BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref line_r);
                    Plane plane2 = Plane.XY;
                    plane2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                    Point3D dt2 = new Point3D((line_r.StartBasePoint.BasePoint3D.X + line_r.EndBasePoint.BasePoint3D.X) / 2,
                                        (line_r.StartBasePoint.BasePoint3D.Y + line_r.EndBasePoint.BasePoint3D.Y) / 2,
                                        (line_r.StartBasePoint.BasePoint3D.Z + line_r.EndBasePoint.BasePoint3D.Z) / 2);
                    // Uses the same rotated plane as W, but the offset is 500 toward +X, the
                    // opposite side.
                    devDept.Eyeshot.Entities.LinearDim linearDim2 = new devDept.Eyeshot.Entities.LinearDim(plane2, line_r.StartBasePoint.BasePoint3D, line_r.EndBasePoint.BasePoint3D, new Point3D(dt2.X + 500, dt2.Y, dt2.Z), 300);
                    linearDim2.LineWeight = 5;
                    //显示标注信息
                    page.ViewLayout.Labels.Add(new LeaderAndText(dt2, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(linearDim2, 15, Color.Red);
                    ViewDirector = new Vector3D(0, -1, 1);
                    break;
                case "W2":
                    //显示尺寸
                    BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref line_q);
                    Plane plane3 = Plane.XY;
                    Point3D dt3 = new Point3D((line_q.StartBasePoint.BasePoint3D.X + line_q.EndBasePoint.BasePoint3D.X) / 2,
                                        (line_q.StartBasePoint.BasePoint3D.Y + line_q.EndBasePoint.BasePoint3D.Y) / 2,
                                        (line_q.StartBasePoint.BasePoint3D.Z + line_q.EndBasePoint.BasePoint3D.Z) / 2);
                    devDept.Eyeshot.Entities.LinearDim linearDim3 = new devDept.Eyeshot.Entities.LinearDim(plane3, line_q.StartBasePoint.BasePoint3D, line_q.EndBasePoint.BasePoint3D, new Point3D(dt3.X, dt3.Y + 200, dt3.Z), 300);
                    linearDim3.LineWeight = 5;
                    //显示标注信息
                    page.ViewLayout.Labels.Add(new LeaderAndText(dt3, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(linearDim3, 15, Color.Red);
                    ViewDirector = new Vector3D(0, -1, 1);
                    break;
                case "H":
                    //显示尺寸
                    BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref line_t);
                    Plane plane4 = Plane.ZX;
                    Point3D dt4 = new Point3D((line_t.StartBasePoint.BasePoint3D.X + line_t.EndBasePoint.BasePoint3D.X) / 2,
                                        (line_t.StartBasePoint.BasePoint3D.Y + line_t.EndBasePoint.BasePoint3D.Y) / 2,
                                        (line_t.StartBasePoint.BasePoint3D.Z + line_t.EndBasePoint.BasePoint3D.Z) / 2);
                    devDept.Eyeshot.Entities.LinearDim linearDim4 = new devDept.Eyeshot.Entities.LinearDim(plane4, line_t.StartBasePoint.BasePoint3D, line_t.EndBasePoint.BasePoint3D, new Point3D(dt4.X - 500, dt4.Y, dt4.Z), 300);
                    linearDim4.LineWeight = 5;
                    //显示标注信息
                    page.ViewLayout.Labels.Add(new LeaderAndText(dt4, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    page.ViewLayout.Entities.Add(linearDim4, 15, Color.Red);
                    ViewDirector = new Vector3D(0, -1, 1);
                    break;
            }
            //设置视图方向
            page.ViewLayout.SetView(ViewDirector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the stored gauge list from scratch, with one BuildGauge per parameter in the
        /// order L, W, W1, W2, H. Unlike SelectedHouseGauge, it adds nothing to the viewport; each
        /// gauge only carries its LinearDim, label and view type.
        /// </summary>
        public override void CreateGauge()
        {
            this.Gauges.Clear();

            string strLabelName = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, strLabelName, ref line_f);
            // Offsets here are 300 rather than the 500 used in SelectedHouseGauge, and the same
            // point serves as both the dimension line position and the label anchor.
            Point3D dt = new Point3D((line_f.StartBasePoint.BasePoint3D.X + line_f.EndBasePoint.BasePoint3D.X) / 2,
                                            (line_f.StartBasePoint.BasePoint3D.Y + line_f.EndBasePoint.BasePoint3D.Y) / 2 - 300,
                                            (line_f.StartBasePoint.BasePoint3D.Z + line_f.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim linearDim = new devDept.Eyeshot.Entities.LinearDim(Plane.XY, line_f.StartBasePoint.BasePoint3D, line_f.EndBasePoint.BasePoint3D, new Point3D(dt.X, dt.Y, dt.Z), 300);
            linearDim.LineWeight = 5;
            // Blanks the dimension's own text so the value appears once, in the label built below.
            linearDim.TextOverride = " ";
            // The "0.##" format keeps at most two decimals and drops trailing zeros: 300 gives
            // "L:300" and 123.456 gives "L:123.46".
            string strDistance = strLabelName + ":" + linearDim.Distance.ToString("0.##");
            BuildGauge buildGauge = new BuildGauge();
            buildGauge.Name = strLabelName;
            buildGauge.GaugeLabel = new LeaderAndText(dt, strDistance, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge.BaseEntity = linearDim;
            buildGauge.ViewType = (viewType)11;
            this.Gauges.Add(buildGauge);

            strLabelName = "W";
            BuildHelper.GetFormulaBuildLine(this, 6, strLabelName, ref line_s);
            Plane plane1 = Plane.XY;
            plane1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The W label sits 300 toward -X, while the W1 label below sits 300 toward +X, both on
            // the rotated plane.
            Point3D dt1 = new Point3D((line_s.StartBasePoint.BasePoint3D.X + line_s.EndBasePoint.BasePoint3D.X) / 2 - 300,
                                (line_s.StartBasePoint.BasePoint3D.Y + line_s.EndBasePoint.BasePoint3D.Y) / 2,
                                (line_s.StartBasePoint.BasePoint3D.Z + line_s.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim linearDim1 = new devDept.Eyeshot.Entities.LinearDim(plane1, line_s.StartBasePoint.BasePoint3D, line_s.EndBasePoint.BasePoint3D, new Point3D(dt1.X, dt1.Y, dt1.Z), 300);
            linearDim1.LineWeight = 5;
            linearDim1.TextOverride = " ";
            string strDistance1 = strLabelName + ":" + linearDim1.Distance.ToString("0.##");
            BuildGauge buildGauge1 = new BuildGauge();
            buildGauge1.Name = strLabelName;
            buildGauge1.GaugeLabel = new LeaderAndText(dt1, strDistance1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge1.BaseEntity = linearDim1;
            buildGauge1.ViewType = (viewType)23;
            this.Gauges.Add(buildGauge1);

            strLabelName = "W1";
            BuildHelper.GetFormulaBuildLine(this, 2, strLabelName, ref line_r);
            Plane plane2 = Plane.XY;
            plane2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D dt2 = new Point3D((line_r.StartBasePoint.BasePoint3D.X + line_r.EndBasePoint.BasePoint3D.X) / 2 + 300,
                                (line_r.StartBasePoint.BasePoint3D.Y + line_r.EndBasePoint.BasePoint3D.Y) / 2,
                                (line_r.StartBasePoint.BasePoint3D.Z + line_r.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim linearDim2 = new devDept.Eyeshot.Entities.LinearDim(plane2, line_r.StartBasePoint.BasePoint3D, line_r.EndBasePoint.BasePoint3D, new Point3D(dt2.X, dt2.Y, dt2.Z), 300);
            linearDim2.LineWeight = 5;
            linearDim2.TextOverride = " ";
            string strDistance2 = strLabelName + ":" + linearDim2.Distance.ToString("0.##");
            BuildGauge buildGauge2 = new BuildGauge();
            buildGauge2.Name = strLabelName;
            buildGauge2.GaugeLabel = new LeaderAndText(dt2, strDistance2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge2.BaseEntity = linearDim2;
            buildGauge2.ViewType = (viewType)15;
            this.Gauges.Add(buildGauge2);

            strLabelName = "W2";
            BuildHelper.GetFormulaBuildLine(this, 5, strLabelName, ref line_q);
            Plane plane3 = Plane.XY;
            // W2 is offset 300 toward +Y on the unrotated XY plane.
            Point3D dt3 = new Point3D((line_q.StartBasePoint.BasePoint3D.X + line_q.EndBasePoint.BasePoint3D.X) / 2,
                                            (line_q.StartBasePoint.BasePoint3D.Y + line_q.EndBasePoint.BasePoint3D.Y) / 2 + 300,
                                            (line_q.StartBasePoint.BasePoint3D.Z + line_q.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim linearDim3 = new devDept.Eyeshot.Entities.LinearDim(plane3, line_q.StartBasePoint.BasePoint3D, line_q.EndBasePoint.BasePoint3D, new Point3D(dt3.X, dt3.Y, dt3.Z), 300);
            linearDim3.LineWeight = 5;
            linearDim3.TextOverride = " ";
            string strDistance3 = strLabelName + ":" + linearDim3.Distance.ToString("0.##");
            BuildGauge buildGauge3 = new BuildGauge();
            buildGauge3.Name = strLabelName;
            buildGauge3.GaugeLabel = new LeaderAndText(dt3, strDistance3, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge3.BaseEntity = linearDim3;
            buildGauge3.ViewType = (viewType)19;
            this.Gauges.Add(buildGauge3);

            strLabelName = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, strLabelName, ref line_t);
            Plane plane4 = Plane.ZX;
            // H uses the ZX plane, with the label 300 toward -X of the pillar's midpoint.
            Point3D dt4 = new Point3D((line_t.StartBasePoint.BasePoint3D.X + line_t.EndBasePoint.BasePoint3D.X) / 2 - 300,
                                (line_t.StartBasePoint.BasePoint3D.Y + line_t.EndBasePoint.BasePoint3D.Y) / 2,
                                (line_t.StartBasePoint.BasePoint3D.Z + line_t.EndBasePoint.BasePoint3D.Z) / 2);
            devDept.Eyeshot.Entities.LinearDim linearDim4 = new devDept.Eyeshot.Entities.LinearDim(plane4, line_t.StartBasePoint.BasePoint3D, line_t.EndBasePoint.BasePoint3D, new Point3D(dt4.X, dt4.Y, dt4.Z), 300);
            linearDim4.LineWeight = 5;
            linearDim4.TextOverride = " ";
            string strDistance4 = strLabelName + ":" + linearDim4.Distance.ToString("0.##");
            BuildGauge buildGauge4 = new BuildGauge();
            buildGauge4.Name = strLabelName;
            buildGauge4.GaugeLabel = new LeaderAndText(dt4, strDistance4, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge4.BaseEntity = linearDim4;
            buildGauge4.ViewType = (viewType)11;
            this.Gauges.Add(buildGauge4);
        }

        #endregion

        /// <summary>
        /// Starts from the base class's direction and overrides it by face name; the first of "面01"
        /// to "面06" found in the name wins. Faces 01, 02, 03, 05 and 06 get (0,-1,1), face 04 gets
        /// (-1,-1,1), and any other name keeps the base result.
        /// </summary>
        public override devDept.Geometry.Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D ViewDirector = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                ViewDirector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                ViewDirector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                ViewDirector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                ViewDirector = new Vector3D(-1, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                ViewDirector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                ViewDirector = new Vector3D(0, -1, 1);
            }
            return ViewDirector;
        }

        /// <summary>
        /// Takes the horizontal reference from the first entry of face.BuildLines and the vertical
        /// one from the sixth, so the face must hold at least six lines. The incoming ref values
        /// are ignored.
        /// </summary>
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            lineVer = face.BuildLines[5];
            lineHor = face.BuildLines[0];
        }
    }
}
