/*
 * Defines a parametric building shape with five float dimensions (L, W, W1, H, H1) and turns them
 * into geometry on a BuildPage. InitHourse builds the geometry: six floor points and lines, six
 * pillars up to six top points, six top lines, a tip line, six side faces and two roof faces. It
 * also caches the lines that the gauges measure. CreateGauge and SelectedHouseGauge take those
 * cached lines, pass them through BuildHelper.GetFormulaBuildLine and draw red linear dimensions
 * on them. ReadBuildHouseParmValue returns the dimensions under the same names the length formulas
 * use, and Serialize/Deserialize store them by those names.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using ZalveZa.TD.BuildDesigner.Utils;
using Point = devDept.Eyeshot.Entities.Point;



namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// 屋型 1203。
    /// </summary>
    public class Hourse1203 : BuildHourse
    {
        /// <summary>
        /// Parameterless constructor; leaves every dimension at 0 and every cached gauge line null
        /// until InitHourse runs.
        /// </summary>
        public Hourse1203()
        {
        }

        /// <summary>
        /// Hands the owning page to the base class; InitHourse later retrieves a page through
        /// FindPage rather than keeping this argument itself.
        /// </summary>
        public Hourse1203(BuildPage page)
            : base(page)
        {
        }

        #region 基本属性
        /// <summary>
        /// The name L appears in the floor formulas "L" and "L-W1" and is the key
        /// ReadBuildHouseParmValue emits for this value.
        /// </summary>
        private float totalWidth;

        /// <summary>
        /// 总宽度。
        /// </summary>
        [Browsable(true)]
        [DisplayName("1:总宽度L")]
        public float L
        {
            get
            {
                return totalWidth;
            }
            set
            {
                totalWidth = value;
            }
        }

        /// <summary>
        /// The name W appears in the floor formulas "W" and "W-W1".
        /// </summary>
        private float depth;

        /// <summary>
        /// 深度。
        /// </summary>
        [Browsable(true)]
        [DisplayName("2:深度W")]
        public float W
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
            }
        }

        /// <summary>
        /// The name H is the length formula of pillars 3, 4 and 5.
        /// </summary>
        private float totalHeight;

        /// <summary>
        /// 总高度。
        /// </summary>
        [Browsable(true)]
        [DisplayName("5:总高度H")]
        public float H
        {
            get
            {
                return totalHeight;
            }
            set
            {
                totalHeight = value;
            }
        }

        /// <summary>
        /// The name H1 is the length formula of pillars 1, 2 and 6.
        /// </summary>
        private float frontHeight;

        /// <summary>
        /// 正面高度。
        /// </summary>
        [Browsable(true)]
        [DisplayName("4:正面高度H1")]
        public float H1
        {
            get
            {
                return frontHeight;
            }
            set
            {
                frontHeight = value;
            }
        }
        private float leftWidth;

        /// <summary>
        /// 左侧宽度。
        /// </summary>
        [Browsable(true)]
        [DisplayName("3:左侧宽度W1")]
        public float W1
        {
            get
            {
                return leftWidth;
            }
            set
            {
                leftWidth = value;
            }
        }

        #endregion

        #region 标注线

        /// <summary>
        /// Lines each gauge measures. InitHourse assigns them, and both gauge methods pass them by
        /// ref to BuildHelper.GetFormulaBuildLine, which may replace them before they are measured.
        /// </summary>
        private BuildLine Line_L;
        private BuildLine Line_W;
        private BuildLine Line_W1;
        private BuildLine Line_H;
        private BuildLine Line_H1;

        #endregion

        /// <summary>
        /// 屋型代码。
        /// </summary>
        public override int HourseUnitID
        {
            // Fixed shape code, the same number as in the class name.
            get
            {
                return 1203;
            }
        }

        /// <summary>
        /// 初始化屋型。
        /// </summary>
        public override void InitHourse()
        {
            // Every point, line and surface below is inserted through this page with this shape as
            // owner.
            BuildPage page = (BuildPage)this.FindPage();

            #region 建立线

            //底部点
            Point3D pO1 = new Point3D(0, 0, 0);

            Point3D pO2 = new Point3D(300, 0, 0);

            Point3D pO3 = new Point3D(300, 200, 0);

            Point3D pO4 = new Point3D(220, 200, 0);

            Point3D pO5 = new Point3D(300, 200, 0);

            Point3D pO6 = new Point3D(220, 200, 0);


            // Inserted as FloorPoint. The lines below connect these returned Point entities, not
            // the Point3D values above.
            Point pO1Base = (Point)page.InsertPoint(this, pO1, enPointMode.FloorPoint);
            Point pO2Base = (Point)page.InsertPoint(this, pO2, enPointMode.FloorPoint);
            Point pO3Base = (Point)page.InsertPoint(this, pO3, enPointMode.FloorPoint);
            Point pO4Base = (Point)page.InsertPoint(this, pO4, enPointMode.FloorPoint);
            Point pO5Base = (Point)page.InsertPoint(this, pO5, enPointMode.FloorPoint);
            Point pO6Base = (Point)page.InsertPoint(this, pO6, enPointMode.FloorPoint);

            new BuildPoint(pO1Base);
            new BuildPoint(pO2Base);
            new BuildPoint(pO3Base);
            new BuildPoint(pO4Base);
            new BuildPoint(pO5Base);
            new BuildPoint(pO6Base);

            //底部线
            BuildLine Line1 = page.InsertLine(this, pO1Base, pO2Base, enLineMode.FloorBase).EntityData as BuildLine;
            // Line1 runs from point 1 to point 2; Line_L is set to it further down.
            Line1.InputLengthFormula = "L";

            BuildLine Line2 = page.InsertLine(this, pO2Base, pO3Base, enLineMode.FloorBase).EntityData as BuildLine;
            // Line2 runs from point 2 to point 3 and is the line the W1 gauge measures.
            Line2.InputLengthFormula = "W1";

            BuildLine Line3 = page.InsertLine(this, pO3Base, pO4Base, enLineMode.FloorBase).EntityData as BuildLine;
            // With L=300 and W1=80 this formula evaluates to 220.
            Line3.InputLengthFormula = "L-W1";

            BuildLine Line4 = page.InsertLine(this, pO4Base, pO5Base, enLineMode.FloorBase).EntityData as BuildLine;
            // With W=200 and W1=80 this formula evaluates to 120.
            Line4.InputLengthFormula = "W-W1";

            BuildLine Line5 = page.InsertLine(this, pO5Base, pO6Base, enLineMode.FloorBase).EntityData as BuildLine;
            // Line5 has the same formula as Line2, but only Line2 is cached for the W1 gauge.
            Line5.InputLengthFormula = "W1";

            BuildLine Line6 = page.InsertLine(this, pO6Base, pO1Base, enLineMode.FloorBase).EntityData as BuildLine;
            // Line6 runs from point 6 back to point 1, closing the six-line floor ring.
            Line6.InputLengthFormula = "W";
            Line6.BuildLineType = enBuildLineType.CloseLine;

            // Every floor line gets the start angle "90" except Line4, which gets "270".
            Line1.InputStartAngleFormula = "90";
            Line2.InputStartAngleFormula = "90";
            Line3.InputStartAngleFormula = "90";
            Line4.InputStartAngleFormula = "270";
            Line5.InputStartAngleFormula = "90";
            Line6.InputStartAngleFormula = "90";

            // A single call applies InSide then OutSide and the zero settings to the whole floor
            // ring. The pillar call reverses the two sides, and the top and tip calls repeat this
            // order with other numbers.
            BuildHelper.SetBuildLineProperty(
                enFaceSide.InSide, enFaceSide.OutSide,
                0,
                0, 0, 0,

                Line1,
                Line2,
                Line3,
                Line4,
                Line5,
                Line6
                );

            // These three caches are the starting lines for the L, W and W1 gauges.
            this.Line_L = Line1;
            this.Line_W = Line6;
            this.Line_W1 = Line2;

            //顶部点
            Point3D pT1 = new Point3D(0, 0, 200);

            Point3D pT2 = new Point3D(300, 0, 200);

            Point3D pT3 = new Point3D(0, 0, 200);

            Point3D pT4 = new Point3D(300, 0, 200);

            Point3D pT5 = new Point3D(0, 0, 200);

            Point3D pT6 = new Point3D(300, 0, 200);


            // Top points are inserted as MainSidePoint, in the same 1 to 6 order as the floor
            // points, so pillar i can pair floor point i with top point i.
            Point pT1Base = (Point)page.InsertPoint(this, pT1, enPointMode.MainSidePoint);
            Point pT2Base = (Point)page.InsertPoint(this, pT2, enPointMode.MainSidePoint);
            Point pT3Base = (Point)page.InsertPoint(this, pT3, enPointMode.MainSidePoint);
            Point pT4Base = (Point)page.InsertPoint(this, pT4, enPointMode.MainSidePoint);
            Point pT5Base = (Point)page.InsertPoint(this, pT5, enPointMode.MainSidePoint);
            Point pT6Base = (Point)page.InsertPoint(this, pT6, enPointMode.MainSidePoint);

            //柱线
            BuildLine LineP1 = page.InsertLine(this, pO1Base, pT1Base, enLineMode.PillarLine).EntityData as BuildLine;
            // Pillar i joins floor point i to top point i. Pillars 1, 2 and 6 get H1; pillars 3, 4
            // and 5 get H.
            LineP1.InputLengthFormula = "H1";

            BuildLine LineP2 = page.InsertLine(this, pO2Base, pT2Base, enLineMode.PillarLine).EntityData as BuildLine;
            LineP2.InputLengthFormula = "H1";

            BuildLine LineP3 = page.InsertLine(this, pO3Base, pT3Base, enLineMode.PillarLine).EntityData as BuildLine;
            LineP3.InputLengthFormula = "H";

            BuildLine LineP4 = page.InsertLine(this, pO4Base, pT4Base, enLineMode.PillarLine).EntityData as BuildLine;
            LineP4.InputLengthFormula = "H";

            BuildLine LineP5 = page.InsertLine(this, pO5Base, pT5Base, enLineMode.PillarLine).EntityData as BuildLine;
            LineP5.InputLengthFormula = "H";

            BuildLine LineP6 = page.InsertLine(this, pO6Base, pT6Base, enLineMode.PillarLine).EntityData as BuildLine;
            LineP6.InputLengthFormula = "H1";

            // Pillars use the opposite side order from the floor ring.
            BuildHelper.SetBuildLineProperty(
                enFaceSide.OutSide, enFaceSide.InSide,
                125,
                0, 0, 125,
                LineP1,
                LineP2,
                LineP3,
                LineP4,
                LineP5,
                LineP6
                );

            // The H gauge measures pillar 3 and the H1 gauge measures pillar 1.
            this.Line_H = LineP3;
            this.Line_H1 = LineP1;

            //顶部线
            BuildLine LineT1 = page.InsertLine(this, pT1Base, pT2Base, enLineMode.MainSideLine).EntityData as BuildLine;
            // Top lines join the top points in a ring from 1 to 6 and back to 1, matching the
            // floor ring. Unlike the floor lines, they get no length formulas.
            BuildLine LineT2 = page.InsertLine(this, pT2Base, pT3Base, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine LineT3 = page.InsertLine(this, pT3Base, pT4Base, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine LineT4 = page.InsertLine(this, pT4Base, pT5Base, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine LineT5 = page.InsertLine(this, pT5Base, pT6Base, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine LineT6 = page.InsertLine(this, pT6Base, pT1Base, enLineMode.MainSideLine).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(
                enFaceSide.InSide, enFaceSide.OutSide,
                80,
                0, 0, 80,
                LineT1,
                LineT2,
                LineT3,
                LineT4,
                LineT5,
                LineT6
                );

            //尖线
            BuildLine LineTip = page.InsertLine(this, pT1Base, pT4Base, enLineMode.TipSideLine).EntityData as BuildLine;

            // The tip line runs diagonally from top point 1 to top point 4. It is configured on
            // its own and is the shared edge of the two roof faces below.
            BuildHelper.SetBuildLineProperty(
                enFaceSide.InSide, enFaceSide.OutSide,
                40,
                40, 0, 80,
                LineTip
                );

            //立面侧面
            page.InsertSurface(
                this,
                enSurfaceMode.SideFace,
                Line1.BaseLine,
                LineP2.BaseLine,
                LineT1.BaseLine,
                LineP1.BaseLine
                );

            // Side face i is bounded by floor line i, pillar i+1, top line i and pillar i, passed
            // in that order, so each face shares a pillar with its neighbour.
            page.InsertSurface(
                this,
                enSurfaceMode.SideFace,
                Line2.BaseLine,
                LineP3.BaseLine,
                LineT2.BaseLine,
                LineP2.BaseLine
                );

            page.InsertSurface(
                this,
                enSurfaceMode.SideFace,
                Line3.BaseLine,
                LineP4.BaseLine,
                LineT3.BaseLine,
                LineP3.BaseLine
                );

            page.InsertSurface(
                this,
                enSurfaceMode.SideFace,
                Line4.BaseLine,
                LineP5.BaseLine,
                LineT4.BaseLine,
                LineP4.BaseLine
                );

            page.InsertSurface(
                this,
                enSurfaceMode.SideFace,
                Line5.BaseLine,
                LineP6.BaseLine,
                LineT5.BaseLine,
                LineP5.BaseLine
                );

            page.InsertSurface(
                this,
                enSurfaceMode.SideFace,
                Line6.BaseLine,
                LineP1.BaseLine,
                LineT6.BaseLine,
                LineP6.BaseLine
                );

            //屋顶面
            page.InsertSurface(
                this,
                enSurfaceMode.TopFace,
                LineT1.BaseLine,
                LineT2.BaseLine,
                LineT3.BaseLine,
                LineTip.BaseLine
                );

            page.InsertSurface(
                this,
                enSurfaceMode.TopFace,
                LineT6.BaseLine,
                LineT5.BaseLine,
                LineT4.BaseLine,
                LineTip.BaseLine
                );

            #endregion
        }

        /// <summary>
        /// 读取屋型参数值。
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {


            // Keys match the names used in the length formulas; the five literals are distinct, so
            // Add never meets a duplicate key.
            Dictionary<string, string> dicValue = new Dictionary<string, string>();
            dicValue.Add("H", this.H.ToString());
            dicValue.Add("L", this.L.ToString());
            dicValue.Add("W", this.W.ToString());

            dicValue.Add("W1", this.W1.ToString());
            dicValue.Add("H1", this.H1.ToString());


            return dicValue;
        }

        /// <summary>
        /// 取线的中点。
        /// </summary>
        private static Point3D GetCenterPoint(BuildLine line)
        {
            // Both ends are cast to BuildPoint; any other end type makes the cast throw
            // InvalidCastException.
            Point3D pStart = ((BuildPoint)line.StartBasePoint).BasePoint3D;
            Point3D pEnd = ((BuildPoint)line.EndBasePoint).BasePoint3D;
            // The midpoint is the component-wise average, e.g. (0,0,0) and (300,0,0) give
            // (150,0,0).
            return new Point3D(
                (pStart.X + pEnd.X) / 2,
                (pStart.Y + pEnd.Y) / 2,
                (pStart.Z + pEnd.Z) / 2
                );
        }

        /// <summary>
        /// Highlights a single dimension, chosen by code "L", "W", "W1", "H" or "H1". It clears the
        /// previous highlight, draws a red dimension with a leader label at the line's midpoint,
        /// then turns the view. Any other code draws nothing and leaves the view looking straight
        /// down Z.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            #region 选中标注
            base.SelectedHouseGauge(strGaugeCode);
            // Default view direction; it survives only when strGaugeCode matches none of the five
            // codes.
            Vector3D vView = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();
            // Removes items on the HouseGaugeLabel layer index and every label in the view layout,
            // so earlier highlights don't pile up.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            if (strGaugeCode.Equals("L"))
            {
                // The ref lets the helper swap in another line before the midpoint and end points
                // are read from Line_L.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.Line_L);
                Point3D pGaugeCenter = GetCenterPoint(this.Line_L);
                // The L dimension lies in the XY plane, offset 500 toward -Y from the midpoint,
                // e.g. midpoint (150,0,0) gives (150,-500,0).
                LinearDim ldLine = new LinearDim(Plane.XY,
                    ((BuildPoint)this.Line_L.StartBasePoint).BasePoint3D,
                    ((BuildPoint)this.Line_L.EndBasePoint).BasePoint3D,
                    new Point3D(pGaugeCenter.X, pGaugeCenter.Y - 500, pGaugeCenter.Z), 300
                    );

                ldLine.LineWeight = 5;
                // The label shows only the code, not a measured value.
                page.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(pGaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ldLine, 15, Color.Red);
                // All five branches set the same oblique view from -Y and above.
                vView = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref this.Line_W);
                // The XY plane is turned a quarter turn about Z for the W dimension, and the
                // dimension is offset 200 toward -X.
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D pGaugeCenter = GetCenterPoint(this.Line_W);
                LinearDim ldLine = new LinearDim(plane,
                    ((BuildPoint)this.Line_W.StartBasePoint).BasePoint3D,
                    ((BuildPoint)this.Line_W.EndBasePoint).BasePoint3D,
                    new Point3D(pGaugeCenter.X - 200, pGaugeCenter.Y, pGaugeCenter.Z), 300
                    );

                ldLine.LineWeight = 5;
                page.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(pGaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ldLine, 15, Color.Red);
                vView = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // The W1 dimension uses the same turned plane as W but is offset 500 toward +X.
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref this.Line_W1);
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D pGaugeCenter = GetCenterPoint(this.Line_W1);
                LinearDim ldLine = new LinearDim(plane,
                    ((BuildPoint)this.Line_W1.StartBasePoint).BasePoint3D,
                    ((BuildPoint)this.Line_W1.EndBasePoint).BasePoint3D,
                    new Point3D(pGaugeCenter.X + 500, pGaugeCenter.Y, pGaugeCenter.Z), 300
                    );

                ldLine.LineWeight = 5;
                page.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(pGaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ldLine, 15, Color.Red);
                vView = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.Line_H1);
                // The H1 dimension lies in the ZX plane turned half a turn about Z and is offset
                // 200 toward -X.
                Plane plane = Plane.ZX;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D pGaugeCenter = GetCenterPoint(this.Line_H1);
                LinearDim ldLine = new LinearDim(plane,
                    ((BuildPoint)this.Line_H1.StartBasePoint).BasePoint3D,
                    ((BuildPoint)this.Line_H1.EndBasePoint).BasePoint3D,
                    new Point3D(pGaugeCenter.X - 200, pGaugeCenter.Y, pGaugeCenter.Z), 300
                    );

                ldLine.LineWeight = 5;
                page.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(pGaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ldLine, 15, Color.Red);
                vView = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref this.Line_H);
                // The H dimension lies in the unrotated ZX plane and is offset 500 toward +X.
                Plane plane = Plane.ZX;
                Point3D pGaugeCenter = GetCenterPoint(this.Line_H);
                LinearDim ldLine = new LinearDim(plane,
                    ((BuildPoint)this.Line_H.StartBasePoint).BasePoint3D,
                    ((BuildPoint)this.Line_H.EndBasePoint).BasePoint3D,
                    new Point3D(pGaugeCenter.X + 500, pGaugeCenter.Y, pGaugeCenter.Z), 300
                    );

                ldLine.LineWeight = 5;
                page.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(pGaugeCenter, strGaugeCode, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ldLine, 15, Color.Red);
                vView = new Vector3D(0, -1, 1);
            }

            // The view is applied once, after whichever branch ran.
            page.ViewLayout.SetView(vView, true, 10, false);
            #endregion
        }

        /// <summary>
        /// Rebuilds the Gauges list with five entries in the order L, W, W1, H, H1. Each entry
        /// pairs a blank-text LinearDim with a red label reading "name:value". The offsets are 300
        /// here, whereas SelectedHouseGauge uses 500 or 200.
        /// </summary>
        public override void CreateGauge()
        {
            #region 创建标注
            // Clearing first keeps repeated calls from stacking duplicate gauges.
            this.Gauges.Clear();

            string strGapName = String.Empty;

            strGapName = "L";
            // Line index 1 matches the one SelectedHouseGauge uses for L.
            BuildHelper.GetFormulaBuildLine(this, 1, strGapName, ref this.Line_L);

            Point3D pCenter0 = GetCenterPoint(this.Line_L);
            // Offset 300 toward -Y, e.g. midpoint (150,0,0) gives (150,-300,0).
            Point3D pGaugeCenter0 = new Point3D(pCenter0.X, pCenter0.Y - 300, pCenter0.Z);

            LinearDim ldLine0 = new LinearDim(Plane.XY,
                ((BuildPoint)this.Line_L.StartBasePoint).BasePoint3D,
                ((BuildPoint)this.Line_L.EndBasePoint).BasePoint3D,
                new Point3D(pGaugeCenter0.X, pGaugeCenter0.Y, pGaugeCenter0.Z), 300
                );

            ldLine0.LineWeight = 5;
            // A single-space override blanks the dimension's own text, so the value appears only
            // in the label.
            ldLine0.TextOverride = " ";
            // Distance is formatted with up to two decimals, e.g. 300 gives "L:300" and 2.5 gives
            // "L:2.5".
            string strGaugeText0 = strGapName + ":" + ldLine0.Distance.ToString("0.##");

            BuildGauge objGaugeL = new BuildGauge();
            objGaugeL.Name = strGapName;
            objGaugeL.GaugeLabel =
                new devDept.Eyeshot.Labels.LeaderAndText(
                    pGaugeCenter0, strGaugeText0, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0));
            objGaugeL.BaseEntity = ldLine0;
            // The L and H1 gauges both get view type 11.
            objGaugeL.ViewType = (devDept.Eyeshot.viewType)11;
            this.Gauges.Add(objGaugeL);



            strGapName = "W";
            // Line index 6 matches the one SelectedHouseGauge uses for W.
            BuildHelper.GetFormulaBuildLine(this, 6, strGapName, ref this.Line_W);

            Plane plane1 = Plane.XY;
            // The plane is turned a quarter turn about Z, as in SelectedHouseGauge, and offset 300
            // toward -X.
            plane1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D pCenter = GetCenterPoint(this.Line_W);
            Point3D pGaugeCenter = new Point3D(pCenter.X - 300, pCenter.Y, pCenter.Z);

            LinearDim ldLine = new LinearDim(plane1,
                ((BuildPoint)this.Line_W.StartBasePoint).BasePoint3D,
                ((BuildPoint)this.Line_W.EndBasePoint).BasePoint3D,
                new Point3D(pGaugeCenter.X, pGaugeCenter.Y, pGaugeCenter.Z), 300
                );

            ldLine.LineWeight = 5;
            ldLine.TextOverride = " ";
            string strGaugeText = strGapName + ":" + ldLine.Distance.ToString("0.##");

            BuildGauge objGaugeW = new BuildGauge();
            objGaugeW.Name = strGapName;
            objGaugeW.GaugeLabel =
                new devDept.Eyeshot.Labels.LeaderAndText(
                    pGaugeCenter, strGaugeText, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0));
            objGaugeW.BaseEntity = ldLine;
            // The W gauge gets view type 23.
            objGaugeW.ViewType = (devDept.Eyeshot.viewType)23;
            this.Gauges.Add(objGaugeW);



            strGapName = "W1";
            BuildHelper.GetFormulaBuildLine(this, 2, strGapName, ref this.Line_W1);

            Plane plane2 = Plane.XY;
            plane2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D pCenter1 = GetCenterPoint(this.Line_W1);
            // Offset 300 toward +X from the midpoint of Line_W1.
            Point3D pGaugeCenter1 = new Point3D(pCenter1.X + 300, pCenter1.Y, pCenter1.Z);

            LinearDim ldLine1 = new LinearDim(plane2,
                ((BuildPoint)this.Line_W1.StartBasePoint).BasePoint3D,
                ((BuildPoint)this.Line_W1.EndBasePoint).BasePoint3D,
                new Point3D(pGaugeCenter1.X, pGaugeCenter1.Y, pGaugeCenter1.Z), 300
                );

            ldLine1.LineWeight = 5;
            ldLine1.TextOverride = " ";
            string strGaugeText1 = strGapName + ":" + ldLine1.Distance.ToString("0.##");

            BuildGauge objGaugeW1 = new BuildGauge();
            objGaugeW1.Name = strGapName;
            objGaugeW1.GaugeLabel =
                new devDept.Eyeshot.Labels.LeaderAndText(
                    pGaugeCenter1, strGaugeText1, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0));
            objGaugeW1.BaseEntity = ldLine1;
            // The W1 gauge gets view type 15.
            objGaugeW1.ViewType = (devDept.Eyeshot.viewType)15;
            this.Gauges.Add(objGaugeW1);



            strGapName = "H";
            BuildHelper.GetFormulaBuildLine(this, 9, strGapName, ref this.Line_H);

            Plane plane3 = Plane.ZX;
            Point3D pCenter3 = GetCenterPoint(this.Line_H);
            // The ZX plane is left unrotated here and the dimension is offset 300 toward +X.
            // SelectedHouseGauge uses the same plane with a 500 offset.
            Point3D pGaugeCenter3 = new Point3D(pCenter3.X + 300, pCenter3.Y, pCenter3.Z);

            LinearDim ldLine3 = new LinearDim(plane3,
                ((BuildPoint)this.Line_H.StartBasePoint).BasePoint3D,
                ((BuildPoint)this.Line_H.EndBasePoint).BasePoint3D,
                new Point3D(pGaugeCenter3.X, pGaugeCenter3.Y, pGaugeCenter3.Z), 300
                );

            ldLine3.LineWeight = 5;
            ldLine3.TextOverride = " ";
            string strGaugeText3 = strGapName + ":" + ldLine3.Distance.ToString("0.##");

            BuildGauge objGaugeH = new BuildGauge();
            objGaugeH.Name = strGapName;
            objGaugeH.GaugeLabel =
                new devDept.Eyeshot.Labels.LeaderAndText(
                    pGaugeCenter3, strGaugeText3, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0));
            objGaugeH.BaseEntity = ldLine3;
            // The H gauge gets view type 19.
            objGaugeH.ViewType = (devDept.Eyeshot.viewType)19;
            this.Gauges.Add(objGaugeH);



            strGapName = "H1";
            BuildHelper.GetFormulaBuildLine(this, 7, strGapName, ref this.Line_H1);

            // Unlike SelectedHouseGauge, this H1 plane is not turned a half turn about Z; it is
            // offset 300 toward -X.
            Plane plane4 = Plane.ZX;
            Point3D pCenter2 = GetCenterPoint(this.Line_H1);
            Point3D pGaugeCenter2 = new Point3D(pCenter2.X - 300, pCenter2.Y, pCenter2.Z);

            LinearDim ldLine2 = new LinearDim(plane4,
                ((BuildPoint)this.Line_H1.StartBasePoint).BasePoint3D,
                ((BuildPoint)this.Line_H1.EndBasePoint).BasePoint3D,
                new Point3D(pGaugeCenter2.X, pGaugeCenter2.Y, pGaugeCenter2.Z), 300
                );

            ldLine2.LineWeight = 5;
            ldLine2.TextOverride = " ";
            string strGaugeText2 = strGapName + ":" + ldLine2.Distance.ToString("0.##");

            BuildGauge objGaugeH1 = new BuildGauge();
            objGaugeH1.Name = strGapName;
            objGaugeH1.GaugeLabel =
                new devDept.Eyeshot.Labels.LeaderAndText(
                    pGaugeCenter2, strGaugeText2, new System.Drawing.Font("Tahoma", 20F), Color.Red, new Vector2D(0, 0));
            objGaugeH1.BaseEntity = ldLine2;
            objGaugeH1.ViewType = (devDept.Eyeshot.viewType)11;
            this.Gauges.Add(objGaugeH1);


            #endregion
        }

        #region 视图

        /// <summary>
        /// 获取面的正视图。
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base class result is the fallback for faces whose names match none of the checks
            // below.
            Vector3D vView = base.GetViewVector(face);
            string strFaceName = face.Name;

            // Name substrings are tested in order 面01 to 面06. Only 面04 gets (1,-1,1); the other
            // five get (0,-1,1). Any other face name, such as a roof face's, keeps the base
            // vector.
            if (strFaceName.Contains("面01"))
                vView = new Vector3D(0, -1, 1);
            else if (strFaceName.Contains("面02"))
                vView = new Vector3D(0, -1, 1);
            else if (strFaceName.Contains("面03"))
                vView = new Vector3D(0, -1, 1);
            else if (strFaceName.Contains("面04"))
                vView = new Vector3D(1, -1, 1);
            else if (strFaceName.Contains("面05"))
                vView = new Vector3D(0, -1, 1);
            else if (strFaceName.Contains("面06"))
                vView = new Vector3D(0, -1, 1);

            return vView;
        }

        #endregion

        #region 序列化/反序列化

        /// <summary>
        /// 序列化。
        /// </summary>
        /// <param name="writer"></param>
        public override void Serialize(Utils.FRWriter writer)
        {
            // Base data is written first, then the five dimensions under their own names.
            base.Serialize(writer);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);

            writer.WriteFloat("W1", this.W1);
            writer.WriteFloat("H1", this.H1);
            writer.WriteFloat("L", this.L);
        }

        /// <summary>
        /// 反序列化。
        /// </summary>
        /// <param name="reader"></param>
        public override void Deserialize(Utils.FRReader reader)
        {
            // Base data is read first, then the same five keys in the order Serialize writes them;
            // each value is stored through its property setter.
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.W = reader.ReadFloat("W");

            this.W1 = reader.ReadFloat("W1");
            this.H1 = reader.ReadFloat("H1");
            this.L = reader.ReadFloat("L");
        }

        #endregion
    }
}
