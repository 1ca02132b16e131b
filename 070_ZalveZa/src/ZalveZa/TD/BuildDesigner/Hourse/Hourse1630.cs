/*
 * Builds, measures and persists a parametric building unit in an Eyeshot viewport. InitHourse
 * places a six-corner floor outline and raises pillars to two heights. It joins their tops with
 * roof and split lines and spans side and top surfaces across them, tagging many lines with length
 * formulas over L, W, W1, H1 and H. The five float fields hold those parameters;
 * ReadBuildHouseParmValue hands them out under the same names and Serialize/Deserialize persist
 * them. CreateGauge and SelectedHouseGauge both work from the five BuildLine fields that
 * InitHourse fills, each first passed by ref to BuildHelper.GetFormulaBuildLine, which may replace
 * it.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using devDept.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZalveZa.TD.BuildDesigner.Utils;



namespace ZalveZa.TD.BuildDesigner.Hourse
{

    /// <summary>
    /// 1630开间
    /// </summary>
    public class Hourse1630 : BuildHourse
    {
        /// <summary>
        /// Leaves the five parameters at 0 and the five gauge-line fields null; nothing in this
        /// constructor sets them.
        /// </summary>
        public Hourse1630()
        {
        }

        /// <summary>
        /// Hands the page to BuildHourse; the methods below reach the page again only through
        /// FindPage rather than keeping it here.
        /// </summary>
        public Hourse1630(BuildPage page)
            : base(page)
        {
        }

               
        #region 宽度系数，高度系数

        //总宽度L
        float fL = 0;

        //深度W
        float fW = 0;

        //左侧宽度W1
        float fW1 = 0;

        //正面高度H1
        float fH1 = 0;

        //总高度H
        float fH = 0;
        

        #endregion

        #region 标注基准线

        //L总宽度
        private BuildLine totalWidthLine;

        //W深度
        private BuildLine depthLine;

        //W1左侧宽度
        private BuildLine leftWidthLine;

        //H总高度
        private BuildLine totalHeightLine;

        //H1正面高度
        private BuildLine frontHeightLine;

        #endregion

        #region 表格属性

        /// <summary>
        /// 总宽度L
        /// </summary>
        [Browsable(true)]
        [DisplayName("1:总宽度L")]
        public float TotalWidth
        {
            // L in every length formula and in the parameter and serialization keys. The "1:" to
            // "5:" prefixes on the display names make an alphabetical sort list the five
            // properties in that numbered order.
            get { return this.fL; }
            set { this.fL = value; }
        }

        /// <summary>
        /// 深度W
        /// </summary>
        [Browsable(true)]
        [DisplayName("2:深度W")]
        public float Depth
        {
            // W, used alone on Layer1_Line4 and as "W-W1" on Layer1_Line2.
            get { return this.fW; }
            set { this.fW = value; }
        }

        /// <summary>
        /// 左侧宽度W1
        /// </summary>
        [Browsable(true)]
        [DisplayName("3:左侧宽度W1")]
        public float LeftWidth
        {
            // W1, used on the notch edge, the closing edge and both z=200 split lines.
            get { return this.fW1; }
            set { this.fW1 = value; }
        }

        /// <summary>
        /// 正面高度H1
        /// </summary>
        [Browsable(true)]
        [DisplayName("4:正面高度H1")]
        public float FrontHeight
        {
            // H1, the length formula of the three pillars over pt1 to pt3 and of the lower pillars
            // at pt4 and pt6, and part of "H-H1".
            get { return this.fH1; }
            set { this.fH1 = value; }
        }

        /// <summary>
        /// 总高度H
        /// </summary>
        [Browsable(true)]
        [DisplayName("5:总高度H")]
        public float TotalHeight
        {
            // H, the length formula of the three tall pillars over pt4 to pt6.
            get { return this.fH; }
            set { this.fH = value; }
        }
        

        #endregion

        #region 开间基础属性重写

        public override int HourseUnitID
        {
            // A fixed value, the same for every instance regardless of parameters.
            get { return 1630; }
        }

        #endregion

        #region 方法重写

        /// <summary>
        /// 开间初始化
        /// </summary>
        public override void InitHourse()
        {
            #region 自有底图初始化

            // An explicit cast, so a page object of another type throws InvalidCastException
            // before anything is inserted.
            BuildPage curPage = (BuildPage)this.FindPage();

            // Floor outline traced pt1 to pt6 and back: 300 along +X, down 200 to y=-200, 220
            // along +X to x=520, up 400 to y=200, then 520 back to x=0.
            Point3D pt1 = new Point3D(0, 0, 0);
            Point3D pt2 = new Point3D(300, 0, 0);
            Point3D pt3 = new Point3D(300, -200, 0);
            Point3D pt4 = new Point3D(520, -200, 0);
            Point3D pt5 = new Point3D(520, 200, 0);
            Point3D pt6 = new Point3D(0, 200, 0);

            // Each returned entity is cast to an Eyeshot Point so it can serve as a line endpoint
            // below.
            devDept.Eyeshot.Entities.Point Point3D1 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point Point3D2 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point Point3D3 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point Point3D4 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt4, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point Point3D5 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt5, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point Point3D6 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt6, enPointMode.FloorPoint);

            new BuildPoint(Point3D1);
            new BuildPoint(Point3D2);
            new BuildPoint(Point3D3);
            new BuildPoint(Point3D4);
            new BuildPoint(Point3D5);
            new BuildPoint(Point3D6);

            #region 基础线

            // Base ring, one line per outline edge. Trace of the first formula with the outline's
            // own lengths: L=520 (pt5 to pt6) minus W1=220 (pt3 to pt4) gives 300, the pt1 to pt2
            // run.
            BuildLine Layer1_Line1 = this.InsertBuildLine(curPage, Point3D1, Point3D2, enLineMode.FloorBase);
            Layer1_Line1.InputLengthFormula = "L-W1";
            BuildLine Layer1_Line2 = this.InsertBuildLine(curPage, Point3D2, Point3D3, enLineMode.FloorBase);
            Layer1_Line2.InputLengthFormula = "W-W1";
            BuildLine Layer1_Line3 = this.InsertBuildLine(curPage, Point3D3, Point3D4, enLineMode.FloorBase);
            Layer1_Line3.InputLengthFormula = "W1";
            BuildLine Layer1_Line4 = this.InsertBuildLine(curPage, Point3D4, Point3D5, enLineMode.FloorBase);
            Layer1_Line4.InputLengthFormula = "W";
            BuildLine Layer1_Line5 = this.InsertBuildLine(curPage, Point3D5, Point3D6, enLineMode.FloorBase);
            Layer1_Line5.InputLengthFormula = "L";
            BuildLine Layer1_Line6 = this.InsertBuildLine(curPage, Point3D6, Point3D1, enLineMode.FloorBase);
            Layer1_Line6.InputLengthFormula = "W1";
            // Layer1_Line6 runs from pt6 back to pt1, the segment that closes the ring.
            Layer1_Line6.BuildLineType = enBuildLineType.CloseLine;

            // Only Line2 gets 270. At pt2 the outline turns clockwise, from +X to -Y. Every other
            // corner turns counterclockwise, including pt1, where Line6 heading -Y meets Line1
            // heading +X.
            Layer1_Line1.InputStartAngleFormula = "90";
            Layer1_Line2.InputStartAngleFormula = "270";
            Layer1_Line3.InputStartAngleFormula = "90";
            Layer1_Line4.InputStartAngleFormula = "90";
            Layer1_Line5.InputStartAngleFormula = "90";
            Layer1_Line6.InputStartAngleFormula = "90";

            // Each line group in this method goes through this helper with its own face-side pair
            // and four numbers; the base ring uses InSide/OutSide and all zeros.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0,
         Layer1_Line1, Layer1_Line2, Layer1_Line3, Layer1_Line4, Layer1_Line5, Layer1_Line6);

            // Gauge references, in the outline's coordinates: L is measured on pt5 to pt6 (520), W
            // on pt4 to pt5 (400) and W1 on pt3 to pt4 (220).
            this.totalWidthLine = Layer1_Line5;
            this.depthLine = Layer1_Line4;
            this.leftWidthLine = Layer1_Line3;

            #endregion

            // pt7 to pt9 sit at z=200 above pt1 to pt3, and pt10 to pt12 at z=300 above pt4 to
            // pt6. pt13 and pt14 sit at z=200 above pt6 and pt4, marking where the low height
            // meets the tall corners.
            Point3D pt7 = new Point3D(0, 0, 200);
            Point3D pt8 = new Point3D(300, 0, 200);
            Point3D pt9 = new Point3D(300, -200, 200);
            Point3D pt10 = new Point3D(520, -200, 300);
            Point3D pt11 = new Point3D(520, 200, 300);
            Point3D pt12 = new Point3D(0, 200, 300);
            Point3D pt13 = new Point3D(0, 200, 200);
            Point3D pt14 = new Point3D(520, -200, 200);

            devDept.Eyeshot.Entities.Point Point3D7 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt7, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point Point3D8 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt8, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point Point3D9 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt9, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point Point3D10 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt10, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point Point3D11 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt11, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point Point3D12 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt12, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point Point3D13 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt13, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point Point3D14 = (devDept.Eyeshot.Entities.Point)curPage.InsertPoint(this, pt14, enPointMode.MainSidePoint);

            #region 立柱体

            // The pillars over pt1 to pt3 take H1 (200 here) and those over pt4 to pt6 take H (300
            // here).
            BuildLine Layer2_Line1 = this.InsertBuildLine(curPage, Point3D1, Point3D7, enLineMode.PillarLine);
            Layer2_Line1.InputLengthFormula = "H1";
            BuildLine Layer2_Line2 = this.InsertBuildLine(curPage, Point3D2, Point3D8, enLineMode.PillarLine);
            Layer2_Line2.InputLengthFormula = "H1";
            BuildLine Layer2_Line3 = this.InsertBuildLine(curPage, Point3D3, Point3D9, enLineMode.PillarLine);
            Layer2_Line3.InputLengthFormula = "H1";
            BuildLine Layer2_Line4 = this.InsertBuildLine(curPage, Point3D4, Point3D10, enLineMode.PillarLine);
            Layer2_Line4.InputLengthFormula = "H";
            BuildLine Layer2_Line5 = this.InsertBuildLine(curPage, Point3D5, Point3D11, enLineMode.PillarLine);
            Layer2_Line5.InputLengthFormula = "H";
            BuildLine Layer2_Line6 = this.InsertBuildLine(curPage, Point3D6, Point3D12, enLineMode.PillarLine);
            Layer2_Line6.InputLengthFormula = "H";

            // Pillars take the reversed face-side pair (OutSide, InSide) and nonzero first and
            // last values, unlike the base ring.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125,
           Layer2_Line1, Layer2_Line2, Layer2_Line3, Layer2_Line4, Layer2_Line5, Layer2_Line6);

            // H is measured on the pt6 to pt12 pillar and H1 on the pt1 to pt7 pillar.
            this.totalHeightLine = Layer2_Line6;
            this.frontHeightLine = Layer2_Line1;

            #endregion

            #region 外围基础线

            // Roof ring joining pillar tops in outline order, pt7 through pt12 and back to pt7.
            // Layer3_Line3 (pt9 to pt10) and Layer3_Line6 (pt12 to pt7) climb between z=200 and
            // z=300. None of these lines gets a length formula.
            BuildLine Layer3_Line1 = this.InsertBuildLine(curPage, Point3D7, Point3D8, enLineMode.MainSideLine);
            BuildLine Layer3_Line2 = this.InsertBuildLine(curPage, Point3D8, Point3D9, enLineMode.MainSideLine);
            BuildLine Layer3_Line3 = this.InsertBuildLine(curPage, Point3D9, Point3D10, enLineMode.MainSideLine);
            BuildLine Layer3_Line4 = this.InsertBuildLine(curPage, Point3D10, Point3D11, enLineMode.MainSideLine);
            BuildLine Layer3_Line5 = this.InsertBuildLine(curPage, Point3D11, Point3D12, enLineMode.MainSideLine);
            BuildLine Layer3_Line6 = this.InsertBuildLine(curPage, Point3D12, Point3D7, enLineMode.MainSideLine);

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80,
           Layer3_Line1, Layer3_Line2, Layer3_Line3, Layer3_Line4, Layer3_Line5, Layer3_Line6);

            // Diagonal pt8 to pt11 across the roof; both main top faces share it as their split
            // edge.
            BuildLine Layer3_Line7 = this.InsertBuildLine(curPage, Point3D8, Point3D11, enLineMode.TipSideLine);

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40, 40, 0, 80,
           Layer3_Line7);

            #endregion

            #region 分隔线

            // Layer4_Line1 (pt13 to pt7, 200 long) and Layer4_Line2 (pt9 to pt14, 220 long) run at
            // z=200. Layer4_Line3 spans pt14 to pt10 with "H-H1": 300 - 200 = 100. Layer4_Line4
            // rises H1 from pt4 along the same vertical as the tall pillar Layer2_Line4.
            BuildLine Layer4_Line1 = this.InsertBuildLine(curPage, Point3D13, Point3D7, enLineMode.MainSideLine);
            Layer4_Line1.InputLengthFormula = "W1";
            BuildLine Layer4_Line2 = this.InsertBuildLine(curPage, Point3D9, Point3D14, enLineMode.MainSideLine);
            Layer4_Line2.InputLengthFormula = "W1";
            BuildLine Layer4_Line3 = this.InsertBuildLine(curPage, Point3D10, Point3D14, enLineMode.VerSplitLine);
            Layer4_Line3.InputLengthFormula = "H-H1";
            BuildLine Layer4_Line4 = this.InsertBuildLine(curPage, Point3D4, Point3D14, enLineMode.PillarLine);
            Layer4_Line4.InputLengthFormula = "H1";

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0,
           Layer4_Line3, Layer4_Line4, Layer4_Line1, Layer4_Line2);

            // The same pair at the pt6 corner: a 100-unit split from pt13 to pt12 and an H1 pillar
            // from pt6 to pt13.
            BuildLine Layer4_Line5 = this.InsertBuildLine(curPage, Point3D12, Point3D13, enLineMode.VerSplitLine);
            Layer4_Line5.InputLengthFormula = "H-H1";
            BuildLine Layer4_Line6 = this.InsertBuildLine(curPage, Point3D6, Point3D13, enLineMode.PillarLine);
            Layer4_Line6.InputLengthFormula = "H1";

            // These two take the pillars' reversed face-side pair, while the pt4-corner pair above
            // takes the base ring's pair.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 0, 0, 0, 0,
           Layer4_Line5, Layer4_Line6);

            #endregion

            #region 侧面板

            // Each side face is bounded by four lines that close a loop. For example, the first
            // face runs base pt1 to pt2, pillar pt2 to pt8, roof edge pt7 to pt8 and pillar pt1 to
            // pt7. The third and sixth faces stop at z=200 on the split lines instead of reaching
            // the 300-high corners.
            curPage.InsertSurface(this, enSurfaceMode.SideFace, Layer1_Line1.BaseLine, Layer2_Line2.BaseLine, Layer3_Line1.BaseLine, Layer2_Line1.BaseLine);
            curPage.InsertSurface(this, enSurfaceMode.SideFace, Layer1_Line2.BaseLine, Layer2_Line3.BaseLine, Layer3_Line2.BaseLine, Layer2_Line2.BaseLine);
            curPage.InsertSurface(this, enSurfaceMode.SideFace, Layer1_Line3.BaseLine, Layer4_Line4.BaseLine, Layer4_Line2.BaseLine, Layer2_Line3.BaseLine);
            curPage.InsertSurface(this, enSurfaceMode.SideFace, Layer1_Line4.BaseLine, Layer2_Line5.BaseLine, Layer3_Line4.BaseLine, Layer2_Line4.BaseLine);
            curPage.InsertSurface(this, enSurfaceMode.SideFace, Layer1_Line5.BaseLine, Layer2_Line6.BaseLine, Layer3_Line5.BaseLine, Layer2_Line5.BaseLine);
            curPage.InsertSurface(this, enSurfaceMode.SideFace, Layer1_Line6.BaseLine, Layer2_Line1.BaseLine, Layer4_Line1.BaseLine, Layer4_Line6.BaseLine);

            #endregion

            #region 主顶板

            // Two quadrilaterals meet along the pt8 to pt11 diagonal. Two three-line faces,
            // pt7-pt12-pt13 and pt9-pt10-pt14, fill the 100-unit rise between H1 and H at the tall
            // corners.
            curPage.InsertSurface(this, enSurfaceMode.TopFace, Layer3_Line5.BaseLine, Layer3_Line6.BaseLine, Layer3_Line1.BaseLine, Layer3_Line7.BaseLine);
            curPage.InsertSurface(this, enSurfaceMode.TopFace, Layer3_Line4.BaseLine, Layer3_Line3.BaseLine, Layer3_Line2.BaseLine, Layer3_Line7.BaseLine);
            curPage.InsertSurface(this, enSurfaceMode.TopFace, Layer4_Line1.BaseLine, Layer4_Line5.BaseLine, Layer3_Line6.BaseLine);
            curPage.InsertSurface(this, enSurfaceMode.TopFace, Layer4_Line2.BaseLine, Layer4_Line3.BaseLine, Layer3_Line3.BaseLine);

            #endregion

            #endregion

        }

        /// <summary>
        /// 读取开间参数值
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // Keys match the variable names used in the InputLengthFormula strings. float.ToString
            // uses the current culture, so the decimal separator can vary; the five keys are
            // distinct, so Add does not throw.
            Dictionary<string, string> hourseParmDict = new Dictionary<string, string>();
            
            hourseParmDict.Add("H", this.TotalHeight.ToString());
            hourseParmDict.Add("L", this.TotalWidth.ToString());
            hourseParmDict.Add("W", this.Depth.ToString());
            hourseParmDict.Add("W1", this.LeftWidth.ToString());
            hourseParmDict.Add("H1", this.FrontHeight.ToString());

            return hourseParmDict;
        }

        /// <summary>
        /// 选中指定开间表格
        /// </summary>
        /// <param name="strGaugeCode"></param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs first. Then the house-gauge layer is emptied and every label
            // in the layout is cleared, not only gauge labels.
            base.SelectedHouseGauge(strGaugeCode);

            // A straight-down view stays in effect when the code matches none of the five
            // branches; every matched branch switches to (0,-1,1).
            Vector3D viewVector = new Vector3D(0, 0, 1);

            BuildPage curPage = (BuildPage)this.FindPage();
            ViewportLayout viewLayout = (ViewportLayout)curPage.ViewLayout;

            //清除已有的开间标注
            TDLayerIndex.RemoveWithLayerIndex(viewLayout, enTDLayerIndex.HouseGaugeLabel);
            viewLayout.Labels.Clear();

            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this.totalWidthLine);
                Point3D midPoint = GetMidPoint3D(this.totalWidthLine);

                this.ShowHouseGauge(viewLayout, strGaugeCode, this.totalWidthLine, Plane.XY, midPoint,
                    new Point3D(midPoint.X, midPoint.Y + 500, midPoint.Z));

                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                // The plane is turned a quarter turn about Z so that it lines up with pt4 to pt5,
                // which runs along Y. Midpoint (520,0,0) puts the dimension at (1020,0,0).
                BuildHelper.GetFormulaBuildLine(this, 4, strGaugeCode, ref this.depthLine);
                Plane dimPlane = Plane.XY;
                dimPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D midPoint = GetMidPoint3D(this.depthLine);

                this.ShowHouseGauge(viewLayout, strGaugeCode, this.depthLine, dimPlane, midPoint,
                    new Point3D(midPoint.X + 500, midPoint.Y, midPoint.Z));

                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // Offset toward -Y, outward from the notch edge at y=-200.
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref this.leftWidthLine);
                Point3D midPoint = GetMidPoint3D(this.leftWidthLine);

                this.ShowHouseGauge(viewLayout, strGaugeCode, this.leftWidthLine, Plane.XY, midPoint,
                    new Point3D(midPoint.X, midPoint.Y - 500, midPoint.Z));

                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                // The ZX plane is turned a half turn about Z. This offset is 200 in -X, smaller
                // than the 500 used by the other branches.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.frontHeightLine);
                Plane dimPlane = Plane.ZX;
                dimPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D midPoint = GetMidPoint3D(this.frontHeightLine);

                this.ShowHouseGauge(viewLayout, strGaugeCode, this.frontHeightLine, dimPlane, midPoint,
                    new Point3D(midPoint.X - 200, midPoint.Y, midPoint.Z));

                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // Unrotated ZX plane with the dimension 500 toward -X; the pt6 to pt12 line has
                // midpoint (0,200,150).
                BuildHelper.GetFormulaBuildLine(this, 12, strGaugeCode, ref this.totalHeightLine);
                Point3D midPoint = GetMidPoint3D(this.totalHeightLine);

                this.ShowHouseGauge(viewLayout, strGaugeCode, this.totalHeightLine, Plane.ZX, midPoint,
                    new Point3D(midPoint.X - 500, midPoint.Y, midPoint.Z));

                viewVector = new Vector3D(0, -1, 1);
            }

            // Applied after the dimension and label are added, so the new view frames the freshly
            // drawn gauge.
            viewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// 创建表格
        /// </summary>
        public override void CreateGauge()
        {
            // Emptied first, so repeated calls rebuild the five gauges instead of appending
            // duplicates.
            Gauges.Clear();

            #region L总宽度

            string strL = "L";

            BuildHelper.GetFormulaBuildLine(this, 5, strL, ref this.totalWidthLine);

            Point3D lMidPoint = GetMidPoint3D(this.totalWidthLine);
            // Here the offset point is 300 away and serves as both the label position and the
            // dimension line position. L gives (260,500,0) from midpoint (260,200,0).
            this.AddHouseGauge(strL, this.totalWidthLine, Plane.XY,
                new Point3D(lMidPoint.X, lMidPoint.Y + 300, lMidPoint.Z), (viewType)19);

            #endregion

            #region W深度

            string strW = "W";

            BuildHelper.GetFormulaBuildLine(this, 4, strW, ref this.depthLine);

            Plane wPlane = Plane.XY;
            // Same quarter-turn plane as the W branch of SelectedHouseGauge, with a 300 offset in
            // +X.
            wPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D wMidPoint = GetMidPoint3D(this.depthLine);
            this.AddHouseGauge(strW, this.depthLine, wPlane,
                new Point3D(wMidPoint.X + 300, wMidPoint.Y, wMidPoint.Z), (viewType)15);

            #endregion

            #region W1左侧宽度

            string strW1 = "W1";

            BuildHelper.GetFormulaBuildLine(this, 3, strW1, ref this.leftWidthLine);

            Point3D w1MidPoint = GetMidPoint3D(this.leftWidthLine);
            this.AddHouseGauge(strW1, this.leftWidthLine, Plane.XY,
                new Point3D(w1MidPoint.X, w1MidPoint.Y - 300, w1MidPoint.Z), (viewType)11);

            #endregion

            #region H1正面高度

            string strH1 = "H1";

            // Same half-turned ZX plane as the H1 branch of SelectedHouseGauge, but offset 300
            // rather than 200.
            BuildHelper.GetFormulaBuildLine(this, 7, strH1, ref this.frontHeightLine);

            Plane h1Plane = Plane.ZX;
            h1Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D h1MidPoint = GetMidPoint3D(this.frontHeightLine);
            this.AddHouseGauge(strH1, this.frontHeightLine, h1Plane,
                new Point3D(h1MidPoint.X - 300, h1MidPoint.Y, h1MidPoint.Z), (viewType)11);

            #endregion

            #region H总高度

            string strH = "H";

            BuildHelper.GetFormulaBuildLine(this, 12, strH, ref this.totalHeightLine);

            Point3D hMidPoint = GetMidPoint3D(this.totalHeightLine);
            this.AddHouseGauge(strH, this.totalHeightLine, Plane.ZX,
                new Point3D(hMidPoint.X - 300, hMidPoint.Y, hMidPoint.Z), (viewType)11);

            #endregion
        }

        /// <summary>
        /// 获取当前开间实体的视角向量
        /// </summary>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base vector is kept for any face whose name matches none of the six tests. The
            // tests run in order, so the first matching name fragment wins. Only 面02 and 面04 tilt
            // sideways, toward -X and +X respectively.
            Vector3D viewVector = base.GetViewVector(face);

            if (face.Name.Contains("面01"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                viewVector = new Vector3D(-1, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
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
        /// 保存数据
        /// </summary>
        /// <param name="writer"></param>
        public override void Serialize(Utils.FRWriter writer)
        {
            // Base data is written first, then the five parameters under the same keys the
            // formulas use.
            base.Serialize(writer);

            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("W", this.Depth);
            writer.WriteFloat("W1", this.LeftWidth);
            writer.WriteFloat("H1", this.FrontHeight);
            writer.WriteFloat("L", this.TotalWidth);
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="reader"></param>
        public override void Deserialize(Utils.FRReader reader)
        {
            // Reads the same keys in the same order Serialize writes them. Only the parameters are
            // restored; the gauge-line fields keep whatever they held.
            base.Deserialize(reader);

            this.TotalHeight = reader.ReadFloat("H");
            this.Depth = reader.ReadFloat("W");
            this.LeftWidth = reader.ReadFloat("W1");
            this.FrontHeight = reader.ReadFloat("H1");
            this.TotalWidth = reader.ReadFloat("L");
        }


        #endregion

        #region 辅助方法

        /// <summary>
        /// 插入线并返回其建筑线
        /// </summary>
        private BuildLine InsertBuildLine(BuildPage curPage, devDept.Eyeshot.Entities.Point startPoint, devDept.Eyeshot.Entities.Point endPoint, enLineMode lineMode)
        {
            // The inserted entity is cast to an Eyeshot Line. Its EntityData is taken with "as",
            // so a non-BuildLine yields null, and callers that set formulas on it at once then
            // throw NullReferenceException.
            return ((devDept.Eyeshot.Entities.Line)curPage.InsertLine(this, startPoint, endPoint, lineMode)).EntityData as BuildLine;
        }

        /// <summary>
        /// 线的起点坐标
        /// </summary>
        private static Point3D GetStartPoint3D(BuildLine line)
        {
            // Both casts are explicit, so an endpoint that is not a BuildPoint throws
            // InvalidCastException; GetEndPoint3D behaves the same way.
            return (Point3D)((BuildPoint)line.StartBasePoint).BasePoint3D;
        }

        /// <summary>
        /// 线的终点坐标
        /// </summary>
        private static Point3D GetEndPoint3D(BuildLine line)
        {
            return (Point3D)((BuildPoint)line.EndBasePoint).BasePoint3D;
        }

        /// <summary>
        /// 线的中点坐标
        /// </summary>
        private static Point3D GetMidPoint3D(BuildLine line)
        {
            // Component-wise average: pt1 (0,0,0) and pt7 (0,0,200) give (0,0,100).
            Point3D startPoint = GetStartPoint3D(line);
            Point3D endPoint = GetEndPoint3D(line);

            return new Point3D((startPoint.X + endPoint.X) / 2,
                (startPoint.Y + endPoint.Y) / 2,
                (startPoint.Z + endPoint.Z) / 2);
        }

        /// <summary>
        /// 在视图中显示选中的标注
        /// </summary>
        private void ShowHouseGauge(ViewportLayout viewLayout, string strGaugeCode, BuildLine gaugeLine, Plane dimPlane, Point3D labelPoint, Point3D dimPoint)
        {
            // The dimension spans the line's two endpoints and is drawn through dimPoint, while
            // the label sits separately at labelPoint.
            LinearDim gaugeLDim = new LinearDim(dimPlane, GetStartPoint3D(gaugeLine), GetEndPoint3D(gaugeLine), dimPoint, 300);

            gaugeLDim.LineWeight = 5;

            // Shows only the gauge code, without a value, unlike the stored gauges built by
            // AddHouseGauge.
            viewLayout.Labels.Add(new LeaderAndText(labelPoint,
                                                    strGaugeCode,
                                                    new System.Drawing.Font("Tahoma", 20f),
                                                    System.Drawing.Color.Red,
                                                    new Vector2D(0, 0)));

            // Added straight to the viewport's entities in red and not recorded in Gauges.
            viewLayout.Entities.Add(gaugeLDim, 15, System.Drawing.Color.Red);
        }

        /// <summary>
        /// 创建一个开间标注并加入表格
        /// </summary>
        private void AddHouseGauge(string strGaugeName, BuildLine gaugeLine, Plane dimPlane, Point3D labelPoint, viewType gaugeViewType)
        {
            LinearDim gaugeLinearDim = new LinearDim(dimPlane, GetStartPoint3D(gaugeLine), GetEndPoint3D(gaugeLine),
                new Point3D(labelPoint.X, labelPoint.Y, labelPoint.Z), 300);
            gaugeLinearDim.LineWeight = 5;
            // A single space replaces the dimension's own text, so the value appears only in the
            // label below.
            gaugeLinearDim.TextOverride = " ";

            // Formats to at most two decimals: a distance of 520 gives "L:520" and 1234.567 gives
            // "L:1234.57".
            string strGaugeText = strGaugeName + ":" + gaugeLinearDim.Distance.ToString("0.##");

            //setting属性
            BuildGauge buildGauge = new BuildGauge();
            // The gauge bundles its name, the red label, the dimension entity and the caller's
            // view type, then is appended to the list CreateGauge just cleared.
            buildGauge.Name = strGaugeName;
            buildGauge.GaugeLabel = new LeaderAndText(labelPoint,
                                                      strGaugeText,
                                                      new System.Drawing.Font("Tahoma", 20f),
                                                      System.Drawing.Color.Red,
                                                      new Vector2D(0, 0));
            buildGauge.BaseEntity = gaugeLinearDim;
            buildGauge.ViewType = gaugeViewType;

            Gauges.Add(buildGauge);
        }

        #endregion
    }


}
