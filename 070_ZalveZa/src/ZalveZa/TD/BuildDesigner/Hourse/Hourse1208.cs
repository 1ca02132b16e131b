/*
 * Builds a parametric 3D body with a stepped six-corner footprint. InitHourse creates, in order,
 * the floor outline, pillars at three heights, the top outline, a raised extension outline and two
 * extension width lines, then the side, top and extension surfaces; each line carries a formula in
 * the parameter names L, W, H, H1, H2, W1, W2, EL1 and EL2. ReadBuildHouseParmValue, Serialize and
 * Deserialize use those same names as keys. SelectedHouseGauge draws one red dimension on a line
 * cached by InitHourse, so InitHourse must run first. CalPoint and SetExtendPointLocation derive
 * H2 from the pillar geometry and rewrite the extension points' location formulas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using System.Drawing;
using System.Windows.Forms;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// 行李架
    /// </summary>
    public class Hourse1208 : BuildHourse
    {
        public Hourse1208()
        {
        }

        public Hourse1208(BuildPage page)
            : base(page)
        {
        }

        #region 参数属性定义

        /// <summary>
        /// Each backing field in this region sits behind a property shown with a numbered
        /// DisplayName, and is keyed in formulas, ReadBuildHouseParmValue, Serialize and
        /// Deserialize by the letter code in its name: L, W, H, H1, W1, W2, EL1, EL2.
        /// </summary>
        private float m_L;
        /// <summary>
        /// 1:总宽度L
        /// </summary>
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float TotalLength
        {
            get { return m_L; }
            set { m_L = value; }
        }

        private float m_W;
        /// <summary>
        /// 2:总深度W
        /// </summary>
        [DisplayName("2:总深度W")]
        [Browsable(true)]
        public float TotalDepth
        {
            get { return m_W; }
            set { m_W = value; }
        }

        private float m_H;
        /// <summary>
        /// 3:总高度H
        /// </summary>
        [DisplayName("3:总高度H")]
        [Browsable(true)]
        public float TotalHeight
        {
            get { return m_H; }
            set { m_H = value; }
        }

        private float m_H1;
        /// <summary>
        /// 4:正面高度H1
        /// </summary>
        [DisplayName("4:正面高度H1")]
        [Browsable(true)]
        public float FrontHeight
        {
            get { return m_H1; }
            set { m_H1 = value; }
        }

        private float m_W1;
        /// <summary>
        /// 5:左侧宽度W1
        /// </summary>
        [DisplayName("5:左侧宽度W1")]
        [Browsable(true)]
        public float LeftWidth
        {
            get { return m_W1; }
            set { m_W1 = value; }
        }

        private float m_W2;
        /// <summary>
        /// 6:下侧宽度W2
        /// </summary>
        [DisplayName("6:下侧宽度W2")]
        [Browsable(true)]
        public float BottomWidth
        {
            get { return m_W2; }
            set { m_W2 = value; }
        }


        private float m_EL1;
        /// <summary>
        /// 7:左下延伸宽度EL1
        /// </summary>
        [DisplayName("7:左下延伸宽度EL1")]
        [Browsable(true)]
        public float LeftExtensionWidth
        {
            get { return m_EL1; }
            set { m_EL1 = value; }
        }

        private float m_EL2;
        /// <summary>
        /// 8:右下延伸宽度EL2
        /// </summary>
        [DisplayName("8:右下延伸宽度EL2")]
        [Browsable(true)]
        public float RightExtensionWidth
        {
            get { return m_EL2; }
            set { m_EL2 = value; }
        }


        // 参数一般原则，针对那些用来固定位置的参数，尽量写到类外面去，以方便数据库IO
        // 内部的一些计算参数写进节点实现里面，无IO的必要性
        // 比如 定位相关参数
        private float m_H2;
        /// <summary>
        /// H2
        /// </summary>
        public float RearHeight
        {
            // Unlike the parameters above, this one has no DisplayName or Browsable attribute.
            // SetExtendPointLocation overwrites its backing field from the pillar geometry, and
            // Deserialize sets it from key H2.
            get { return m_H2; }
            set { m_H2 = value; }
        }

        #endregion

        #region 标注用的线

        /// <summary>
        /// Lines cached by InitHourse and used by SelectedHouseGauge as dimension targets. The Di
        /// fields are floor segments and the Lei fields are pillars.
        /// </summary>
        private BuildLine m_blDi0;
        private BuildLine m_blDi5;
        private BuildLine m_blLei4;
        private BuildLine m_blLei0;
        private BuildLine m_blLei2;
        private BuildLine m_blDi1;
        private BuildLine m_blDi4;
        /// <summary>
        /// The EL1 and EL2 width lines created at the end of InitHourse.
        /// </summary>
        private BuildLine m_blExt0;
        private BuildLine m_blExt1;

        #endregion

        /// <summary>
        /// 返回行李架类型ID(请参考SSD_BUILD_HOURSE表)
        /// </summary>
        public override int HourseUnitID
        {
            // Fixed type id, the same for every instance.
            get { return 1208; }
        }

        // 初始化产生行李架
        public override void InitHourse()
        {
            // Every insert below goes into this page. The method assumes FindPage returns a
            // BuildPage, and it casts and dereferences each InsertPoint and InsertLine result
            // directly.
            BuildPage page = FindPage() as BuildPage;

            #region 地板面
            // The floor outline is a stepped polygon at z = 0: 200 along X, 200 along Y, another
            // 200 along X, 200 more along Y, then 400 back along X and 400 back along Y to close.
            // These coordinates are only starting positions; the parametric lengths come from the
            // formulas set on the lines below.
            Point3D tZpoint0 = new Point3D(0, 0, 0);
            Point3D tZpoint1 = new Point3D(200, 0, 0);
            Point3D tZpoint2 = new Point3D(200, 200, 0);
            Point3D tZpoint3 = new Point3D(400, 200, 0);
            Point3D tZpoint4 = new Point3D(400, 400, 0);
            Point3D tZpoint5 = new Point3D(0, 400, 0);

            Point tPoint0 = page.InsertPoint(this, tZpoint0, enPointMode.FloorPoint) as Point;
            Point tPoint1 = page.InsertPoint(this, tZpoint1, enPointMode.FloorPoint) as Point;
            Point tPoint2 = page.InsertPoint(this, tZpoint2, enPointMode.FloorPoint) as Point;
            Point tPoint3 = page.InsertPoint(this, tZpoint3, enPointMode.FloorPoint) as Point;
            Point tPoint4 = page.InsertPoint(this, tZpoint4, enPointMode.FloorPoint) as Point;
            Point tPoint5 = page.InsertPoint(this, tZpoint5, enPointMode.FloorPoint) as Point;

            new BuildPoint(tPoint0);
            new BuildPoint(tPoint1);
            new BuildPoint(tPoint2);
            new BuildPoint(tPoint3);
            new BuildPoint(tPoint4);
            new BuildPoint(tPoint5);

            // 地板
            BuildLine blDi0 = (page.InsertLine(this, tPoint0, tPoint1, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            // The six floor formulas keep the outline closed for any parameter values: along X, W2
            // + (L - W2) = L, and along Y, (W - W1) + W1 = W. With L = 1000, W2 = 400, W = 600 and
            // W1 = 250, the segments are 400, 350, 600, 250, 1000 and 600.
            blDi0.InputLengthFormula = "W2";
            BuildLine blDi1 = (page.InsertLine(this, tPoint1, tPoint2, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            blDi1.InputLengthFormula = "W-W1";
            BuildLine blDi2 = (page.InsertLine(this, tPoint2, tPoint3, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            blDi2.InputLengthFormula = "L-W2";
            BuildLine blDi3 = (page.InsertLine(this, tPoint3, tPoint4, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            blDi3.InputLengthFormula = "W1";
            BuildLine blDi4 = (page.InsertLine(this, tPoint4, tPoint5, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            blDi4.InputLengthFormula = "L";
            BuildLine blDi5 = (page.InsertLine(this, tPoint5, tPoint0, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            blDi5.InputLengthFormula = "W";
            // Only the last segment, the one running back to the first point, is marked CloseLine.
            blDi5.BuildLineType = enBuildLineType.CloseLine;

            // Each segment's start angle is 90, except blDi2, which starts at the inner step
            // corner (200, 200) and takes 270.
            blDi0.InputStartAngleFormula = "90";
            blDi1.InputStartAngleFormula = "90";
            blDi2.InputStartAngleFormula = "270";
            blDi3.InputStartAngleFormula = "90";
            blDi4.InputStartAngleFormula = "90";
            blDi5.InputStartAngleFormula = "90";

            // All six floor lines get the same side settings, with all four numeric values zero.
            // The pillar and top lines below use 125 and 80 in the first and last slots instead.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0.0f, 0.0f, 0.0f, 0.0f, new BuildLine[] { blDi0, blDi1, blDi2, blDi3, blDi4, blDi5 });

            // Kept for the L, W, W1 and W2 branches of SelectedHouseGauge.
            m_blDi0 = blDi0;
            m_blDi5 = blDi5;
            m_blDi1 = blDi1;
            m_blDi4 = blDi4;
            #endregion

            #region 立柱
            // Pillar tops sit straight above the floor corners, paired at heights 200, 400 and
            // 600. These match the formulas H1, H2 and H on the pillar lines below, so the top
            // outline steps up from the front pair to the rear pair.
            Point3D tZpoint6 = new Point3D(0, 0, 200);
            Point3D tZpoint7 = new Point3D(200, 0, 200);
            Point3D tZpoint8 = new Point3D(200, 200, 400);
            Point3D tZpoint9 = new Point3D(400, 200, 400);
            Point3D tZpoint10 = new Point3D(400, 400, 600);
            Point3D tZpoint11 = new Point3D(0, 400, 600);

            Point tPoint6 = page.InsertPoint(this, tZpoint6, enPointMode.MainSidePoint) as Point;
            Point tPoint7 = page.InsertPoint(this, tZpoint7, enPointMode.MainSidePoint) as Point;
            Point tPoint8 = page.InsertPoint(this, tZpoint8, enPointMode.MainSidePoint) as Point;
            Point tPoint9 = page.InsertPoint(this, tZpoint9, enPointMode.MainSidePoint) as Point;
            Point tPoint10 = page.InsertPoint(this, tZpoint10, enPointMode.MainSidePoint) as Point;
            Point tPoint11 = page.InsertPoint(this, tZpoint11, enPointMode.MainSidePoint) as Point;

            // 立柱线
            BuildLine blLei0 = (page.InsertLine(this, tPoint0, tPoint6, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            // Pillar i runs from floor corner i to top point i + 6, so pillar and floor indices
            // stay aligned. The side faces built at the end depend on that pairing.
            blLei0.InputLengthFormula = "H1";
            BuildLine blLei1 = (page.InsertLine(this, tPoint1, tPoint7, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            blLei1.InputLengthFormula = "H1";
            BuildLine blLei2 = (page.InsertLine(this, tPoint2, tPoint8, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            blLei2.InputLengthFormula = "H2";
            BuildLine blLei3 = (page.InsertLine(this, tPoint3, tPoint9, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            blLei3.InputLengthFormula = "H2";
            BuildLine blLei4 = (page.InsertLine(this, tPoint4, tPoint10, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            blLei4.InputLengthFormula = "H";
            BuildLine blLei5 = (page.InsertLine(this, tPoint5, tPoint11, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            blLei5.InputLengthFormula = "H";

            // The pillars use 125 in the first and last numeric slots, where the floor used zeros.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 125.0f, 0.0f, 0.0f, 125.0f, new BuildLine[] { blLei0, blLei1, blLei2, blLei3, blLei4, blLei5 });

            // Kept for the H, H1 and H2 branches of SelectedHouseGauge.
            m_blLei4 = blLei4;
            m_blLei0 = blLei0;
            m_blLei2 = blLei2;
            #endregion

            #region 水平线
            // The top outline joins the pillar tops in the same order as the floor and ends back
            // at tPoint6. These lines get no length formula. lShui0 and lShui2 are kept as Line
            // objects because their midpoints anchor the extension width lines.
            Line lShui0 = page.InsertLine(this, tPoint6, tPoint7, enLineMode.MainSideLine) as Line;
            BuildLine blShui0 = lShui0.EntityData as BuildLine;
            BuildLine blShui1 = (page.InsertLine(this, tPoint7, tPoint8, enLineMode.MainSideLine) as Line).EntityData as BuildLine;
            Line lShui2 = page.InsertLine(this, tPoint8, tPoint9, enLineMode.MainSideLine) as Line;
            BuildLine blShui2 = lShui2.EntityData as BuildLine;
            BuildLine blShui3 = (page.InsertLine(this, tPoint9, tPoint10, enLineMode.MainSideLine) as Line).EntityData as BuildLine;
            BuildLine blShui4 = (page.InsertLine(this, tPoint10, tPoint11, enLineMode.MainSideLine) as Line).EntityData as BuildLine;
            BuildLine blShui5 = (page.InsertLine(this, tPoint11, tPoint6, enLineMode.MainSideLine) as Line).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80.0f, 0.0f, 0.0f, 80.0f, new BuildLine[] { blShui0, blShui1, blShui2, blShui3, blShui4, blShui5 });
            #endregion

            #region 延伸面
            // The extension outline starts at exactly the pillar-top coordinates, but it uses
            // separate ExtentPoint points. That lets SetExtendPointLocation rewrite their location
            // formulas without touching the pillar tops.
            Point3D tZpoint12 = new Point3D(0, 0, 200);
            Point3D tZpoint13 = new Point3D(200, 0, 200);
            Point3D tZpoint14 = new Point3D(200, 200, 400);
            Point3D tZpoint15 = new Point3D(400, 200, 400);
            Point3D tZpoint16 = new Point3D(400, 400, 600);
            Point3D tZpoint17 = new Point3D(0, 400, 600);

            Point tPoint12 = page.InsertPoint(this, tZpoint12, enPointMode.ExtentPoint) as Point;
            Point tPoint13 = page.InsertPoint(this, tZpoint13, enPointMode.ExtentPoint) as Point;
            Point tPoint14 = page.InsertPoint(this, tZpoint14, enPointMode.ExtentPoint) as Point;
            Point tPoint15 = page.InsertPoint(this, tZpoint15, enPointMode.ExtentPoint) as Point;
            Point tPoint16 = page.InsertPoint(this, tZpoint16, enPointMode.ExtentPoint) as Point;
            Point tPoint17 = page.InsertPoint(this, tZpoint17, enPointMode.ExtentPoint) as Point;

            // 设置位置公式
            BuildPoint h = tPoint12.EntityData as BuildPoint;
            // X and Y formulas start empty. Each Z formula names the same height parameter as the
            // pillar under that point. SetExtendPointLocation later finds the front and middle
            // pairs by searching these Z formulas for H1 and H2, and it leaves the H pair alone.
            h.PointXLocationFormula = "";
            h.PointYLocationFormula = "";
            h.PointZLocationFormula = "H1";

            h = tPoint13.EntityData as BuildPoint;
            h.PointXLocationFormula = "";
            h.PointYLocationFormula = "";
            h.PointZLocationFormula = "H1";

            h = tPoint14.EntityData as BuildPoint;
            h.PointXLocationFormula = "";
            h.PointYLocationFormula = "";
            h.PointZLocationFormula = "H2";

            h = tPoint15.EntityData as BuildPoint;
            h.PointXLocationFormula = "";
            h.PointYLocationFormula = "";
            h.PointZLocationFormula = "H2";

            h = tPoint16.EntityData as BuildPoint;
            h.PointXLocationFormula = "";
            h.PointYLocationFormula = "";
            h.PointZLocationFormula = "H";

            h = tPoint17.EntityData as BuildPoint;
            h.PointXLocationFormula = "";
            h.PointYLocationFormula = "";
            h.PointZLocationFormula = "H";

            // 延伸线
            Line lYan0 = page.InsertLine(this, tPoint12, tPoint13, enLineMode.ExtentLine) as Line;
            BuildLine blYan0 = lYan0.EntityData as BuildLine;
            // Extension lengths follow the floor pattern with the Y sides widened. The closing
            // side is W + EL1, and the step pair splits it as ((W + EL1) - (W1 + EL2)) + (W1 +
            // EL2). With W = 600, EL1 = 50, W1 = 250 and EL2 = 30, that is 370 + 280 = 650.
            blYan0.InputLengthFormula = "W2";
            BuildLine blYan1 = (page.InsertLine(this, tPoint13, tPoint14, enLineMode.ExtentLine) as Line).EntityData as BuildLine;
            blYan1.InputLengthFormula = "(W+EL1)-(W1+EL2)";
            Line lYan2 = page.InsertLine(this, tPoint14, tPoint15, enLineMode.ExtentLine) as Line;
            BuildLine blYan2 = lYan2.EntityData as BuildLine;
            blYan2.InputLengthFormula = "L-W2";
            BuildLine blYan3 = (page.InsertLine(this, tPoint15, tPoint16, enLineMode.ExtentLine) as Line).EntityData as BuildLine;
            blYan3.InputLengthFormula = "W1+EL2";
            BuildLine blYan4 = (page.InsertLine(this, tPoint16, tPoint17, enLineMode.ExtentLine) as Line).EntityData as BuildLine;
            blYan4.InputLengthFormula = "L";
            BuildLine blYan5 = (page.InsertLine(this, tPoint17, tPoint12, enLineMode.ExtentLine) as Line).EntityData as BuildLine;
            blYan5.InputLengthFormula = "W+EL1";
            blYan5.BuildLineType = enBuildLineType.CloseLine;

            // The angles mirror the floor outline, with 270 again at the step corner.
            blYan0.InputStartAngleFormula = "90";
            blYan1.InputStartAngleFormula = "90";
            blYan2.InputStartAngleFormula = "270";
            blYan3.InputStartAngleFormula = "90";
            blYan4.InputStartAngleFormula = "90";
            blYan5.InputStartAngleFormula = "90";

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0.0f, 0.0f, 0.0f, 0.0f, new BuildLine[] { blYan0, blYan1, blYan2, blYan3, blYan4, blYan5 });
            #endregion

            #region 延伸宽度线
            // These are the midpoints of the front and middle top lines and of the matching
            // extension lines. At creation each pair coincides because the extension points copy
            // the top-point coordinates; for example, both front midpoints are (100, 0, 200).
            Point tPoint18 = page.InsertPoint(this, lShui0.MidPoint, enPointMode.LineMidPoint) as Point;
            Point tPoint19 = page.InsertPoint(this, lShui2.MidPoint, enPointMode.LineMidPoint) as Point;
            Point tPoint20 = page.InsertPoint(this, lYan0.MidPoint, enPointMode.LineMidPoint) as Point;
            Point tPoint21 = page.InsertPoint(this, lYan2.MidPoint, enPointMode.LineMidPoint) as Point;

            // Each line joins a top midpoint to its extension midpoint and carries the EL1 or EL2
            // formula. Both lines start with zero length.
            BuildLine blExt0 = (page.InsertLine(this, tPoint18, tPoint20, enLineMode.MainSideLine) as Line).EntityData as BuildLine;
            blExt0.InputLengthFormula = "EL1";
            BuildLine blExt1 = (page.InsertLine(this, tPoint19, tPoint21, enLineMode.MainSideLine) as Line).EntityData as BuildLine;
            blExt1.InputLengthFormula = "EL2";

            m_blExt0 = blExt0;
            m_blExt1 = blExt1;
            #endregion

            // 生成所有面
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)blDi0.BaseLine, (Line)blLei0.BaseLine, (Line)blLei1.BaseLine, (Line)blShui0.BaseLine });
            // Each side face, like the first one above, is bounded by floor segment i, pillars i
            // and i + 1, and top segment i. The last face wraps around to pillar 0.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)blDi1.BaseLine, (Line)blLei1.BaseLine, (Line)blLei2.BaseLine, (Line)blShui1.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)blDi2.BaseLine, (Line)blLei2.BaseLine, (Line)blLei3.BaseLine, (Line)blShui2.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)blDi3.BaseLine, (Line)blLei3.BaseLine, (Line)blLei4.BaseLine, (Line)blShui3.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)blDi4.BaseLine, (Line)blLei4.BaseLine, (Line)blLei5.BaseLine, (Line)blShui4.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)blDi5.BaseLine, (Line)blLei5.BaseLine, (Line)blLei0.BaseLine, (Line)blShui5.BaseLine });

            // 顶面
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)blShui0.BaseLine, (Line)blShui1.BaseLine, (Line)blShui2.BaseLine, (Line)blShui3.BaseLine, (Line)blShui4.BaseLine, (Line)blShui5.BaseLine });

            // 延伸面
            page.InsertSurface(this, enSurfaceMode.ExtentFace, new Line[] { (Line)blYan0.BaseLine, (Line)blYan1.BaseLine, (Line)blYan2.BaseLine, (Line)blYan3.BaseLine, (Line)blYan4.BaseLine, (Line)blYan5.BaseLine });
        }


        /// <summary>
        /// 获取内部计算的参数值
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // The keys match the variable names used in the formulas set in InitHourse. Values are
            // formatted with float.ToString under the current culture.
            Dictionary<string, string> dictValue = new Dictionary<string, string>()
            {
                 { "H", this.TotalHeight.ToString()},   
            { "H1", this.FrontHeight.ToString()},
            {"H2", this.RearHeight.ToString()},
             { "W", this.TotalDepth.ToString() },
             { "W1",this.LeftWidth.ToString()},
             { "W2", this.BottomWidth.ToString()},
             { "L", this.TotalLength.ToString() },
             { "EL1", this.LeftExtensionWidth.ToString() },
             { "EL2", this.RightExtensionWidth.ToString() },
            };

            return dictValue;
        }

        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // 调用基类
            base.SelectedHouseGauge(strGaugeCode);

            // The default direction looks straight down the Z axis. It is kept only when
            // strGaugeCode matches none of the branches; every branch below replaces it with (0,
            // -1, 1).
            Vector3D direct = new Vector3D(0, 0, 1);
            BuildPage page = FindPage() as BuildPage;

            // 清除原有的标注
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            // 外部总宽度L
            if (strGaugeCode.Equals("L"))
            {
                // The cached line is passed by ref, so GetFormulaBuildLine can replace it before
                // use; the number argument differs per branch. The label anchor is the midpoint of
                // the line's two base points, and the dimension line is placed 500 units toward -Y
                // in the XY plane.
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref m_blDi0);
                BuildLine bl = m_blDi0;
                Point3D reference = new Point3D((bl.StartBasePoint.BasePoint3D.X + bl.EndBasePoint.BasePoint3D.X) / 2,
                    (bl.StartBasePoint.BasePoint3D.Y + bl.EndBasePoint.BasePoint3D.Y) / 2,
                    (bl.StartBasePoint.BasePoint3D.Z + bl.EndBasePoint.BasePoint3D.Z) / 2);
                Plane p = Plane.XY;
                LinearDim ld = new LinearDim(p, bl.StartBasePoint.BasePoint3D, bl.EndBasePoint.BasePoint3D, new Point3D(reference.X, reference.Y - 500, reference.Z), 300);
                ld.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(reference, strGaugeCode, new Font("Tahoma", 20f), Color.Red,
                                    new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ld, 15, Color.Red);
                direct = new Vector3D(0, -1, 1);
            }
            // 总深度W
            else if (strGaugeCode.Equals("W"))
            {
                // For W, the XY plane is turned 90 degrees about Z so the dimension reads along Y.
                // The dimension line is offset 500 units toward +X.
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref m_blDi5);
                BuildLine bl = m_blDi5;
                Plane p = Plane.XY;
                p.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D reference = new Point3D((bl.StartBasePoint.BasePoint3D.X + bl.EndBasePoint.BasePoint3D.X) / 2,
                    (bl.StartBasePoint.BasePoint3D.Y + bl.EndBasePoint.BasePoint3D.Y) / 2,
                    (bl.StartBasePoint.BasePoint3D.Z + bl.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim ld = new LinearDim(p, bl.StartBasePoint.BasePoint3D, bl.EndBasePoint.BasePoint3D, new Point3D(reference.X + 500, reference.Y, reference.Z), 300);
                ld.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(reference, strGaugeCode, new Font("Tahoma", 20f), Color.Red,
                                    new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ld, 15, Color.Red);
                direct = new Vector3D(0, -1, 1);
            }
            // 左侧宽度W1
            else if (strGaugeCode.Equals("W1"))
            {
                // Same layout as the W branch, starting from m_blDi1 with index 4.
                BuildHelper.GetFormulaBuildLine(this, 4, strGaugeCode, ref m_blDi1);
                BuildLine bl = m_blDi1;
                Plane p = Plane.XY;
                p.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D reference = new Point3D((bl.StartBasePoint.BasePoint3D.X + bl.EndBasePoint.BasePoint3D.X) / 2,
                    (bl.StartBasePoint.BasePoint3D.Y + bl.EndBasePoint.BasePoint3D.Y) / 2,
                    (bl.StartBasePoint.BasePoint3D.Z + bl.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim ld = new LinearDim(p, bl.StartBasePoint.BasePoint3D, bl.EndBasePoint.BasePoint3D, new Point3D(reference.X + 500, reference.Y, reference.Z), 300);
                ld.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(reference, strGaugeCode, new Font("Tahoma", 20f), Color.Red,
                                    new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ld, 15, Color.Red);
                direct = new Vector3D(0, -1, 1);
            }
            // 下侧宽度W2
            else if (strGaugeCode.Equals("W2"))
            {
                // Uses the unrotated XY plane like L, but the dimension line goes 200 units toward
                // +Y instead of 500 toward -Y. Starts from m_blDi4.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref m_blDi4);
                BuildLine bl = m_blDi4;
                Plane p = Plane.XY;
                Point3D reference = new Point3D((bl.StartBasePoint.BasePoint3D.X + bl.EndBasePoint.BasePoint3D.X) / 2,
                    (bl.StartBasePoint.BasePoint3D.Y + bl.EndBasePoint.BasePoint3D.Y) / 2,
                    (bl.StartBasePoint.BasePoint3D.Z + bl.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim ld = new LinearDim(p, bl.StartBasePoint.BasePoint3D, bl.EndBasePoint.BasePoint3D, new Point3D(reference.X, reference.Y + 200, reference.Z), 300);
                ld.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(reference, strGaugeCode, new Font("Tahoma", 20f), Color.Red,
                                    new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ld, 15, Color.Red);
                direct = new Vector3D(0, -1, 1);
            }
            // 总高度H
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref m_blLei4);
                BuildLine bl = m_blLei4;
                Plane p = Plane.ZX;
                Point3D reference = new Point3D((bl.StartBasePoint.BasePoint3D.X + bl.EndBasePoint.BasePoint3D.X) / 2,
                    (bl.StartBasePoint.BasePoint3D.Y + bl.EndBasePoint.BasePoint3D.Y) / 2,
                    (bl.StartBasePoint.BasePoint3D.Z + bl.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim ld = new LinearDim(p, bl.StartBasePoint.BasePoint3D, bl.EndBasePoint.BasePoint3D, new Point3D(reference.X - 500, reference.Y, reference.Z), 300);
                ld.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(reference, strGaugeCode, new Font("Tahoma", 20f), Color.Red,
                                    new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ld, 15, Color.Red);
                direct = new Vector3D(0, -1, 1);
            }
            // 正面高度H1
            else if (strGaugeCode.Equals("H1"))
            {
                // For H1, the ZX plane is turned half a turn about Z and the offset shrinks to
                // 200.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref m_blLei0);
                BuildLine bl = m_blLei0;
                Plane p = Plane.ZX;
                p.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D reference = new Point3D((bl.StartBasePoint.BasePoint3D.X + bl.EndBasePoint.BasePoint3D.X) / 2,
                    (bl.StartBasePoint.BasePoint3D.Y + bl.EndBasePoint.BasePoint3D.Y) / 2,
                    (bl.StartBasePoint.BasePoint3D.Z + bl.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim ld = new LinearDim(p, bl.StartBasePoint.BasePoint3D, bl.EndBasePoint.BasePoint3D, new Point3D(reference.X - 200, reference.Y, reference.Z), 300);
                ld.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(reference, strGaugeCode, new Font("Tahoma", 20f), Color.Red,
                                    new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ld, 15, Color.Red);
                direct = new Vector3D(0, -1, 1);
            }
            // 高度H2
            else if (strGaugeCode.Equals("H2"))
            {
                // Same as H1 with a 350 offset, starting from m_blLei2.
                BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref m_blLei2);
                BuildLine bl = m_blLei2;
                Plane p = Plane.ZX;
                p.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D reference = new Point3D((bl.StartBasePoint.BasePoint3D.X + bl.EndBasePoint.BasePoint3D.X) / 2,
                    (bl.StartBasePoint.BasePoint3D.Y + bl.EndBasePoint.BasePoint3D.Y) / 2,
                    (bl.StartBasePoint.BasePoint3D.Z + bl.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim ld = new LinearDim(p, bl.StartBasePoint.BasePoint3D, bl.EndBasePoint.BasePoint3D, new Point3D(reference.X - 350, reference.Y, reference.Z), 300);
                ld.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(reference, strGaugeCode, new Font("Tahoma", 20f), Color.Red,
                                    new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(ld, 15, Color.Red);
                direct = new Vector3D(0, -1, 1);
            }

            // Turns the view toward the chosen direction after the dimension has been added.
            page.ViewLayout.SetView(direct, true, 10, false);
        }
        /// <summary>
        /// 判断长宽高 比例 返回图标视图角度
        /// </summary>
        /// <param name="face">面</param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base direction is the fallback for any face whose name contains none of the tags
            // below. Names containing 面01 to 面05 all look along (0, -1, 1), and only a name
            // containing 面06 gets (-1, -1, 1).
            Vector3D direct = base.GetViewVector(face);
            if (face.Name.Contains("面01") || face.Name.Contains("面02"))
            {
                direct = new Vector3D(0, -1, 1);
                return direct;
            }

            if (face.Name.Contains("面03") || face.Name.Contains("面04"))
            {
                direct = new Vector3D(0, -1, 1);
                return direct;
            }

            if (face.Name.Contains("面05"))
            {
                direct = new Vector3D(0, -1, 1);
                return direct;
            }

            if (face.Name.Contains("面06"))
            {
                direct = new Vector3D(-1, -1, 1);
                return direct;
            }
            return direct;
        }

        public override void Serialize(ZalveZa.TD.BuildDesigner.Utils.FRWriter writer)
        {
            // Writes the nine parameters after the base data, under the same keys as the formula
            // variables. Deserialize reads the same keys in a different order.
            base.Serialize(writer);
            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("H2", this.RearHeight);
            writer.WriteFloat("W", this.TotalDepth);
            writer.WriteFloat("W1", this.LeftWidth);
            writer.WriteFloat("W2", this.BottomWidth);
            writer.WriteFloat("L", this.TotalLength);
            writer.WriteFloat("H1", this.FrontHeight);
            writer.WriteFloat("EL1", this.LeftExtensionWidth);
            writer.WriteFloat("EL2", this.RightExtensionWidth);
        }

        public override void Deserialize(ZalveZa.TD.BuildDesigner.Utils.FRReader reader)
        {
            // Base data is read first, matching Serialize. Each property is then assigned by key,
            // including RearHeight, which SetExtendPointLocation otherwise recomputes.
            base.Deserialize(reader);
            this.TotalHeight = reader.ReadFloat("H");
            this.TotalDepth = reader.ReadFloat("W");
            this.RearHeight = reader.ReadFloat("H2");
            this.LeftWidth = reader.ReadFloat("W1");
            this.BottomWidth = reader.ReadFloat("W2");
            this.TotalLength = reader.ReadFloat("L");
            this.FrontHeight = reader.ReadFloat("H1");
            this.LeftExtensionWidth = reader.ReadFloat("EL1");
            this.RightExtensionWidth = reader.ReadFloat("EL2");
        }
        // 数值计算
        //
        /// <summary>
        /// 扩展线的处理 计算扩展点的位置
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dictValue"></param>
        public override void CalPoint(BuildPage page, Dictionary<string, string> dictValue)
        {
            // 获取所有的立柱线
            List<BuildLine> allbl = page.GetAllBuildLine(enLineMode.PillarLine);

            // 用相邻两个立柱线之间的长度确定H2

            foreach (var item in allbl)
            {
                // These base points are used only when this pillar carries the H2 formula.
                BuildPoint startp = item.StartBasePoint;
                BuildPoint endp = item.EndBasePoint;
                // Only pillars with the H2 formula are recalculated. Their height comes from a
                // straight line in the Y-Z plane through the top ends of pillar-list entries 0 and
                // 5, evaluated at Y0, the Y of the end of floor-list entry 1.
                if (item.LineMode == enLineMode.PillarLine && item.InputLengthFormula == "H2")
                {
                    List<BuildLine> allDi3 = page.GetAllBuildLine(enLineMode.FloorBase);
                    double value;
                    // se is the Z-per-Y slope between those two tops. For example, tops at (Y 0, Z
                    // 200) and (Y 400, Z 600) give se = 1, and Y0 = 200 then gives z2 = 600 - 1 *
                    // (400 - 200) = 400. If the two tops share the same Y, the slope is
                    // non-finite.
                    double se = (allbl[5].EndBasePoint.BasePoint3D.Z - allbl[0].EndBasePoint.BasePoint3D.Z) / (allbl[5].EndBasePoint.BasePoint3D.Y - allbl[0].EndBasePoint.BasePoint3D.Y);
                    // 右下角 地板 阶梯交汇点
                    double Y0 = allDi3[1].EndBasePoint.BasePoint3D.Y;
                    // 点2的z值
                    double z2 = allbl[5].EndBasePoint.BasePoint3D.Z - se * (allbl[5].EndBasePoint.BasePoint3D.Y - Y0);
                    // Both checks compare slopes with exact floating-point equality. The first
                    // holds by construction, up to rounding. The second holds only when the top of
                    // entry 1 lies on the same line; if either check fails, the pillar is left
                    // unchanged.
                    if ((allbl[5].EndBasePoint.BasePoint3D.Z - z2) / (allbl[5].EndBasePoint.BasePoint3D.Y - Y0) == se
                        && (z2 - allbl[1].EndBasePoint.BasePoint3D.Z) / (Y0 - allbl[1].EndBasePoint.BasePoint3D.Y) == se)
                    {
                        // The formula is still evaluated into value, but that result is
                        // immediately replaced by z2.
                        BuildHelper.BuildParameters(item.InputLengthFormula, dictValue, out value);

                        value = z2;

                        // 用设置的值 不需要 之前的计算
                        item.InputLengthValue = value;

                        // A zero or negative height skips moving the end point, though the
                        // computed value is still stored.
                        if (item.InputLengthValue > 0)
                        {
                            // The end point takes the start point's X and Y, so the pillar stays
                            // vertical. It is then passed to ExtendLine together with the start
                            // point and the new length.
                            Point3D endpoint = (endp.BaseEntity as Point).StartPoint;
                            endpoint.X = (startp.BaseEntity as Point).StartPoint.X;
                            endpoint.Y = (startp.BaseEntity as Point).StartPoint.Y;
                            BuildHelper.ExtendLine((startp.BaseEntity as Point).StartPoint, ref endpoint, item.InputLengthValue);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 选择边线 用来计算长度
        /// </summary>
        /// <param name="face"></param>
        /// <param name="lineHor"></param>
        /// <param name="lineVer"></param>
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            // Takes the sixth line as the vertical reference and the fifth as the horizontal one,
            // whatever the face. The face must therefore carry at least six lines.
            lineVer = face.BuildLines[5];
            lineHor = face.BuildLines[4];
        }

        public override void SetExtendPointLocation()
        {
            // 找到所有的线和扩展点
            List<BuildLine> tbls = new List<BuildLine>();
            // Lines and points are gathered for this house only, and the points are then narrowed
            // to the extension points.
            Page.CollectionAllBuildLine(this, ref tbls);
            List<BuildPoint> bps = new List<BuildPoint>();

            Page.CollectionAllBuildPoint(this, ref bps);
            bps = bps.Where(p => p.PointMode == enPointMode.ExtentPoint).ToList();

            // 左侧延伸
            float l1 = TotalHeight - FrontHeight;
            float l2 = TotalDepth;
            // When H equals H1 and W is zero, the hypotenuse is zero, so the sine, cosine, w1 and
            // z1 all become NaN.
            float hypotenuse1 = (float)Math.Sqrt(l1 * l1 + l2 * l2);

            float sinA1 = l1 / hypotenuse1;
            float cosA1 = l2 / hypotenuse1;

            float hypotenuse11 = hypotenuse1 + LeftExtensionWidth;

            float h1 = sinA1 * hypotenuse11;
            float w1 = cosA1 * hypotenuse11;

            float z1 = (l2 - w1) / 2.0f;

            float y1 = l1 - h1;

            // 由立柱线计算H2
            foreach (var item in tbls)
            {
                // Every H2 pillar yields the same value, taken from fixed positions in the
                // collected list: the slope between the ends of entries 6 and 11, applied back
                // from the end of entry 10 to the start Y of entry 3. The result goes straight
                // into m_H2, so RearHeight is replaced before the right side reads it. If no line
                // matches, the stored RearHeight is used.
                if (item.LineMode == enLineMode.PillarLine && item.InputLengthFormula == "H2")
                {
                    double se = (tbls[11].EndBasePoint.BasePoint3D.Z - tbls[6].EndBasePoint.BasePoint3D.Z) / (tbls[11].EndBasePoint.BasePoint3D.Y - tbls[6].EndBasePoint.BasePoint3D.Y);
                    double z2 = tbls[10].EndBasePoint.BasePoint3D.Z - se * (tbls[10].EndBasePoint.BasePoint3D.Y - tbls[3].StartBasePoint.BasePoint3D.Y);
                    m_H2 = (float)z2;
                }
            }

            // 右侧延伸
            float l3 = TotalHeight - RearHeight;
            float l4 = LeftWidth;
            float hypotenuse3 = (float)Math.Sqrt(l3 * l3 + l4 * l4);

            float sinA2 = l3 / hypotenuse3;
            float cosA2 = l4 / hypotenuse3;

            float hypotenuse21 = hypotenuse3 + RightExtensionWidth;

            float h2 = sinA2 * hypotenuse21;
            float w2 = cosA2 * hypotenuse21;
            float x1 = (l4 - w2) / 2.0f;
            float y0 = l3 - h2;

            // The right-side run after extension must be strictly shorter than the left one.
            // Because the test is negated, it also stops when either value is NaN. On failure a
            // message is shown, its result is ignored, and no extension point is changed, although
            // m_H2 has already been updated.
            if (!(w2 < w1))
            {
                MessageBox.Show("右侧长度不能超过左侧长度", "", MessageBoxButtons.OKCancel);
                return;
            }

            foreach (var extendPoint in bps)
            {
                // 左侧
                if (extendPoint.PointZLocationFormula.Contains("H1"))
                {
                    extendPoint.PointYLocationFormula = z1.ToString();
                    // An exact zero keeps the bare H1 formula rather than appending 0 to the name.
                    if (y1 == 0)
                    {
                        extendPoint.PointZLocationFormula = "H1";
                    }
                    else
                    {
                        extendPoint.PointZLocationFormula = "H1" + y1.ToString();
                    }
                }
                // 右侧
                else if (extendPoint.PointZLocationFormula.Contains("H2"))
                {
                    // Middle extension points, found by H2, take x1 as their Y formula and H2
                    // followed by y0 in Z. Points whose Z formula is plain H match neither test
                    // and keep their formulas.
                    extendPoint.PointYLocationFormula = x1.ToString();
                    if (y0 == 0)
                    {
                        extendPoint.PointZLocationFormula = "H2";
                    }
                    else
                    {
                        extendPoint.PointZLocationFormula = "H2" + y0.ToString();
                    }
                }
            }
        }
    }
}
