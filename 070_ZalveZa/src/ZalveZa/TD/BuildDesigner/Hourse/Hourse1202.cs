/*
 * Builds a parametric house unit from five user dimensions: total width L, depth W, left width W1,
 * total height H and front height H1. InitHourse inserts the floor outline, six pillars, a top
 * ring and eight faces into the BuildPage. Their lengths are formula strings naming those
 * parameters, and ReadBuildHouseParmValue supplies the values for those names. InitHourse also
 * caches five of the lines in the m_linHouseWall_* fields. CreateGauge and SelectedHouseGauge pass
 * each cached field by ref to BuildHelper.GetFormulaBuildLine and then place a linear dimension on
 * it. GetViewVector picks a camera direction per face, and Serialize/Deserialize persist the five
 * values under matching keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /* 
     * 面1202
     * 用户输入： 长度  深度  左侧边窗宽   总高度  正面高度
     * 
     */
    public class Hourse1202 : BuildHourse
    {
        public Hourse1202()
        {
        }

        /// <summary>
        /// Hands the page to BuildHourse. This class keeps no page of its own and reaches it later
        /// through FindPage.
        /// </summary>
        public Hourse1202(BuildPage page)
            : base(page)
        {
        }


    #region 变量

        /// <summary>
        /// Backing fields for the five parameters. They stay 0 until set through the property grid
        /// or Deserialize.
        /// </summary>
        private float m_L;
        private float m_W;
        private float m_H;
        private float m_H1;
        private float m_W1;

    #endregion

    #region 属性

        /// <summary>
        /// The number before the colon in each DisplayName orders the entries in the property grid.
        /// The name after it is the formula identifier used by InitHourse and
        /// ReadBuildHouseParmValue.
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public float L { get => m_L; set => m_L = value; }
        [DisplayName("2:深度W"), Browsable(true)]
        public float W { get => m_W; set => m_W = value; }
        [DisplayName("3:左侧宽度W1"), Browsable(true)]
        public float W1 { get => m_W1; set => m_W1 = value; }
        [DisplayName("4:总高度H"), Browsable(true)]
        public float H { get => m_H; set => m_H = value; }
        [DisplayName("5:正面高度H1"), Browsable(true)]
        public float H1 { get => m_H1; set => m_H1 = value; }


        /// <summary>
        /// Unit code that identifies this house shape.
        /// </summary>
        public override int HourseUnitID => 1202;

        // 墙体线
        private BuildLine m_linHouseWall_Left;
        /// <summary>
        /// Set by InitHourse. Left, Bottom and Right hold floor lines, and Front and Back hold
        /// pillar lines. Each later goes by ref into GetFormulaBuildLine, which may replace the
        /// reference.
        /// </summary>
        private BuildLine m_linHouseWall_Front;
        private BuildLine m_linHouseWall_Right;
        private BuildLine m_linHouseWall_Back;
        private BuildLine m_linHouseWall_Bottom;

    #endregion

    #region 方法

        #region 初始化
        // 初始化
        public override void InitHourse()
        {
            // 初始页面
            BuildPage oBuildPage = FindPage() as BuildPage;

            #region 外墙

            // 地面点
            Point3D p1 = new Point3D(0, 0, 0);
            // p5 repeats p3 and p6 repeats p4, yet each gets its own floor point entity below.
            // Whatever separates them must come from the length and angle formulas.
            Point3D p2 = new Point3D(300, 0, 0);
            Point3D p3 = new Point3D(300, 200, 0);
            Point3D p4 = new Point3D(220, 200, 0);
            Point3D p5 = new Point3D(300, 200, 0);
            Point3D p6 = new Point3D(220, 200, 0);

            // Each result is cast with "as", so a returned object that is not a Point becomes null
            // here and fails at first use in InsertLine.
            Point pntWall_P1 = oBuildPage.InsertPoint(this, p1, enPointMode.FloorPoint) as Point;
            Point pntWall_P2 = oBuildPage.InsertPoint(this, p2, enPointMode.FloorPoint) as Point;
            Point pntWall_P3 = oBuildPage.InsertPoint(this, p3, enPointMode.FloorPoint) as Point;
            Point pntWall_P4 = oBuildPage.InsertPoint(this, p4, enPointMode.FloorPoint) as Point;
            Point pntWall_P5 = oBuildPage.InsertPoint(this, p5, enPointMode.FloorPoint) as Point;
            Point pntWall_P6 = oBuildPage.InsertPoint(this, p6, enPointMode.FloorPoint) as Point;

            // Each floor point is wrapped in a BuildPoint. This method does not keep the instance.
            new BuildPoint(pntWall_P1);
            new BuildPoint(pntWall_P2);
            new BuildPoint(pntWall_P3);
            new BuildPoint(pntWall_P4);
            new BuildPoint(pntWall_P5);
            new BuildPoint(pntWall_P6);

            // P1- P2
            BuildLine linWall_P1_to_P2 = ((Line)oBuildPage.InsertLine(this, pntWall_P1, pntWall_P2, enLineMode.FloorBase)).EntityData as BuildLine;
            // InsertLine returns a Line whose EntityData carries the BuildLine. If EntityData is
            // not a BuildLine, the "as" gives null and setting the formula throws.
            linWall_P1_to_P2.InputLengthFormula = "L";

            // P2 - P3
            BuildLine linWall_P2_to_P3 = ((Line)oBuildPage.InsertLine(this, pntWall_P2, pntWall_P3, enLineMode.FloorBase)).EntityData as BuildLine;
            linWall_P2_to_P3.InputLengthFormula = "W";

            // P3 - P4
            BuildLine linWall_P3_to_P4 = ((Line)oBuildPage.InsertLine(this, pntWall_P3, pntWall_P4, enLineMode.FloorBase)).EntityData as BuildLine;
            linWall_P3_to_P4.InputLengthFormula = "W1";

            //P4 - P5
            BuildLine linWall_P4_to_P5 = ((Line)oBuildPage.InsertLine(this, pntWall_P4, pntWall_P5, enLineMode.FloorBase)).EntityData as BuildLine;
            // The six floor formulas are L, W, W1, W-W1, L-W1 and W1. For example, L=300, W=200
            // and W1=80 give 300, 200, 80, 120, 220 and 80.
            linWall_P4_to_P5.InputLengthFormula = "W-W1";

            //P5 - P6
            BuildLine linWall_P5_to_P6 = ((Line)oBuildPage.InsertLine(this, pntWall_P5, pntWall_P6, enLineMode.FloorBase)).EntityData as BuildLine;
            // W-W1 and L-W1 give positive lengths only while W1 is smaller than both W and L.
            linWall_P5_to_P6.InputLengthFormula = "L-W1";

            //P6 - P1
            BuildLine linWall_P6_to_P1 = ((Line)oBuildPage.InsertLine(this, pntWall_P6, pntWall_P1, enLineMode.FloorBase)).EntityData as BuildLine;
            linWall_P6_to_P1.InputLengthFormula = "W1";
            // Marks the segment that returns to P1 as the one closing the outline.
            linWall_P6_to_P1.BuildLineType = enBuildLineType.CloseLine;

            // The fifth segment alone uses 270 instead of 90. This makes the outline turn the
            // other way once, which gives the step in the six-sided floor.
            linWall_P1_to_P2.InputStartAngleFormula = "90";
            linWall_P2_to_P3.InputStartAngleFormula = "90";
            linWall_P3_to_P4.InputStartAngleFormula = "90";
            linWall_P4_to_P5.InputStartAngleFormula = "90";
            linWall_P5_to_P6.InputStartAngleFormula = "270";
            linWall_P6_to_P1.InputStartAngleFormula = "90";

            // Applies one shared face-side setting to all six floor lines, with every numeric
            // argument 0.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, new BuildLine[] { linWall_P1_to_P2, linWall_P2_to_P3, linWall_P3_to_P4, linWall_P4_to_P5, linWall_P5_to_P6, linWall_P6_to_P1 });

            // Bottom is the L segment, Right the W segment and Left the closing W1 segment. The
            // gauges look these up by the numbers 1, 2 and 6, matching their creation order here.
            m_linHouseWall_Bottom = linWall_P1_to_P2;
            m_linHouseWall_Right = linWall_P2_to_P3;
            m_linHouseWall_Left = linWall_P6_to_P1;

            // 顶部点
            Point3D p7 = new Point3D(0, 0, 200);
            // Like the floor points, several top coordinates repeat. The pillar length formulas
            // below set the heights.
            Point3D p8 = new Point3D(300, 0, 200);
            Point3D p9 = new Point3D(0, 0, 200);
            Point3D p10 = new Point3D(300, 0, 200);
            Point3D p11 = new Point3D(0, 0, 200);
            Point3D p12 = new Point3D(300, 0, 200);

            // Top points use MainSidePoint mode rather than FloorPoint.
            Point pntWall_P7 = oBuildPage.InsertPoint(this, p7, enPointMode.MainSidePoint) as Point;
            Point pntWall_P8 = oBuildPage.InsertPoint(this, p8, enPointMode.MainSidePoint) as Point;
            Point pntWall_P9 = oBuildPage.InsertPoint(this, p9, enPointMode.MainSidePoint) as Point;
            Point pntWall_P10 = oBuildPage.InsertPoint(this, p10, enPointMode.MainSidePoint) as Point;
            Point pntWall_P11 = oBuildPage.InsertPoint(this, p11, enPointMode.MainSidePoint) as Point;
            Point pntWall_P12 = oBuildPage.InsertPoint(this, p12, enPointMode.MainSidePoint) as Point;

            // 立柱线
            BuildLine linWall_P1_to_P7 = ((Line)oBuildPage.InsertLine(this, pntWall_P1, pntWall_P7, enLineMode.PillarLine)).EntityData as BuildLine;
            // The pillars at P1, P2 and P3 take the front height H1, and those at P4, P5 and P6
            // take the full height H. So P7, P8 and P9 sit at H1 and P10, P11 and P12 at H.
            linWall_P1_to_P7.InputLengthFormula = "H1";

            BuildLine linWall_P2_to_P8 = ((Line)oBuildPage.InsertLine(this, pntWall_P2, pntWall_P8, enLineMode.PillarLine)).EntityData as BuildLine;
            linWall_P2_to_P8.InputLengthFormula = "H1";

            BuildLine linWall_P3_to_P9 = ((Line)oBuildPage.InsertLine(this, pntWall_P3, pntWall_P9, enLineMode.PillarLine)).EntityData as BuildLine;
            linWall_P3_to_P9.InputLengthFormula = "H1";

            BuildLine linWall_P4_to_P10 = ((Line)oBuildPage.InsertLine(this, pntWall_P4, pntWall_P10, enLineMode.PillarLine)).EntityData as BuildLine;
            linWall_P4_to_P10.InputLengthFormula = "H";

            BuildLine linWall_P5_to_P11 = ((Line)oBuildPage.InsertLine(this, pntWall_P5, pntWall_P11, enLineMode.PillarLine)).EntityData as BuildLine;
            linWall_P5_to_P11.InputLengthFormula = "H";

            BuildLine linWall_P6_to_P12 = ((Line)oBuildPage.InsertLine(this, pntWall_P6, pntWall_P12, enLineMode.PillarLine)).EntityData as BuildLine;
            linWall_P6_to_P12.InputLengthFormula = "H";

            // The pillars get their own side order (OutSide, InSide) and non-zero values 125.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, new BuildLine[] { linWall_P1_to_P7, linWall_P2_to_P8, linWall_P3_to_P9, linWall_P4_to_P10, linWall_P5_to_P11, linWall_P6_to_P12 });

            m_linHouseWall_Back = linWall_P6_to_P12;
            m_linHouseWall_Front = linWall_P1_to_P7;

            // 顶部线
            BuildLine linWall_P7_to_P8 = ((Line)oBuildPage.InsertLine(this, pntWall_P7, pntWall_P8, enLineMode.MainSideLine)).EntityData as BuildLine;
            // The top ring joins P7 through P12 in order and closes back to P7. It has no length
            // formulas; its ends are the pillar tops.
            BuildLine linWall_P8_to_P9 = ((Line)oBuildPage.InsertLine(this, pntWall_P8, pntWall_P9, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine linWall_P9_to_P10 = ((Line)oBuildPage.InsertLine(this, pntWall_P9, pntWall_P10, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine linWall_P10_to_P11 = ((Line)oBuildPage.InsertLine(this, pntWall_P10, pntWall_P11, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine linWall_P11_to_P12 = ((Line)oBuildPage.InsertLine(this, pntWall_P11, pntWall_P12, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine linWall_P12_to_P7 = ((Line)oBuildPage.InsertLine(this, pntWall_P12, pntWall_P7, enLineMode.MainSideLine)).EntityData as BuildLine;

            // The ring lines share one setting with value 80 at both ends of the numeric list.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, new BuildLine[] { linWall_P7_to_P8, linWall_P8_to_P9, linWall_P9_to_P10, linWall_P10_to_P11, linWall_P11_to_P12, linWall_P12_to_P7 });

            //P8 - P11
            BuildLine linWall_P8_to_P11 = ((Line)oBuildPage.InsertLine(this, pntWall_P8, pntWall_P11, enLineMode.TipSideLine)).EntityData as BuildLine;
            // The diagonal P8-P11 joins an H1 corner to an H corner. It splits the top into two
            // quadrilaterals that each slope from the front height up to the full height.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40, 40, 0, 80, new BuildLine[] { linWall_P8_to_P11 });

            // 侧面墙
            oBuildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)linWall_P1_to_P2.BaseLine, (Line)linWall_P2_to_P8.BaseLine, (Line)linWall_P7_to_P8.BaseLine, (Line)linWall_P1_to_P7.BaseLine });
            // Each side face is a quad built from a floor edge, the two pillars at its ends and
            // the top edge above. The six faces follow the floor segments in order.
            oBuildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)linWall_P2_to_P3.BaseLine, (Line)linWall_P3_to_P9.BaseLine, (Line)linWall_P8_to_P9.BaseLine, (Line)linWall_P2_to_P8.BaseLine });
            oBuildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)linWall_P3_to_P4.BaseLine, (Line)linWall_P4_to_P10.BaseLine, (Line)linWall_P9_to_P10.BaseLine, (Line)linWall_P3_to_P9.BaseLine });
            oBuildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)linWall_P4_to_P5.BaseLine, (Line)linWall_P5_to_P11.BaseLine, (Line)linWall_P10_to_P11.BaseLine, (Line)linWall_P4_to_P10.BaseLine });
            oBuildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)linWall_P5_to_P6.BaseLine, (Line)linWall_P6_to_P12.BaseLine, (Line)linWall_P11_to_P12.BaseLine, (Line)linWall_P5_to_P11.BaseLine });
            oBuildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)linWall_P6_to_P1.BaseLine, (Line)linWall_P1_to_P7.BaseLine, (Line)linWall_P12_to_P7.BaseLine, (Line)linWall_P6_to_P12.BaseLine });
            // 顶端墙
            oBuildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)linWall_P7_to_P8.BaseLine, (Line)linWall_P12_to_P7.BaseLine, (Line)linWall_P11_to_P12.BaseLine, (Line)linWall_P8_to_P11.BaseLine });
            // The two top faces share the diagonal P8-P11. The first covers P7, P8, P11 and P12,
            // and the second covers P8, P9, P10 and P11.
            oBuildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)linWall_P8_to_P9.BaseLine, (Line)linWall_P9_to_P10.BaseLine, (Line)linWall_P10_to_P11.BaseLine, (Line)linWall_P8_to_P11.BaseLine });
            #endregion
        }
        #endregion

        #region 读用户参数

        // 读用户参数
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {

            #region 代码

            // 用户设置值
            return new Dictionary<string, string>
            {
                {"L",this.L.ToString()},
                {"W", this.W.ToString()},
                {"W1", this.W1.ToString()},
                {"H", this.H.ToString()},
                {"H1", this.H1.ToString()},
            };

            #endregion
        }
        #endregion

        #region 当选择参数设置时添加标注

        // 当选择参数设置时添加标注
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // 刷新页面
            base.SelectedHouseGauge(strGaugeCode);

            // This default view direction is kept when strGaugeCode matches none of the branches.
            Vector3D vector3D = new Vector3D(0, 0, 1);

            // 初始页面
            BuildPage oBuildPage = FindPage() as BuildPage;

            // Only one branch runs per call, so only one of these points and dimensions gets
            // assigned.
            Plane oPlane;
            Point3D p1;
            LinearDim gL1;
            Point3D p2;
            LinearDim gL2;
            Point3D p3;
            LinearDim gL3;

            Point3D p5;
            LinearDim gH1;
            Point3D p6;
            LinearDim gH2;


            #region 先清空标注
            // Removes the previous gauge entities and then every label, so only the selected
            // parameter's dimension is shown.
            TDLayerIndex.RemoveWithLayerIndex(oBuildPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            // 点清空
            oBuildPage.ViewLayout.Labels.Clear();
            #endregion

            #region 添加标注

            // An unknown code adds nothing and only resets the view to the default direction.
            if (strGaugeCode == "L")
            {
                // 线1: 长标注
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref m_linHouseWall_Bottom);
                // The label anchor is the midpoint of the line's two base points. For example,
                // (0,0,0) to (300,0,0) gives (150,0,0).
                p1 = new Point3D((m_linHouseWall_Bottom.StartBasePoint.BasePoint3D.X + m_linHouseWall_Bottom.EndBasePoint.BasePoint3D.X) / 2.0, (m_linHouseWall_Bottom.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Bottom.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Bottom.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Bottom.EndBasePoint.BasePoint3D.Z) / 2.0);
                // The dimension line is placed 500 below the midpoint in Y and measured in the XY
                // plane.
                gL1 = new LinearDim(Plane.XY, m_linHouseWall_Bottom.StartBasePoint.BasePoint3D, m_linHouseWall_Bottom.EndBasePoint.BasePoint3D, new Point3D(p1.X, p1.Y - 500, p1.Z), 300);
                gL1.LineWeight = 5;
                oBuildPage.ViewLayout.Labels.Add(new LeaderAndText(p1, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                // The dimension goes on layer index 15 in red, and the text label is added
                // separately at the midpoint.
                oBuildPage.ViewLayout.Entities.Add(gL1, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "W")
            {
                // 线3: 深度
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref m_linHouseWall_Right);
                // Plane.XY turned 90 degrees about Z is used for dimensions along the Y direction,
                // here the W segment.
                oPlane = Plane.XY;
                oPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                p3 = new Point3D((m_linHouseWall_Right.StartBasePoint.BasePoint3D.X + m_linHouseWall_Right.EndBasePoint.BasePoint3D.X) / 2.0, (m_linHouseWall_Right.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Right.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Right.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Right.EndBasePoint.BasePoint3D.Z) / 2.0);
                // The W dimension sits 500 to the right of the midpoint in X.
                gL3 = new LinearDim(oPlane, m_linHouseWall_Right.StartBasePoint.BasePoint3D, m_linHouseWall_Right.EndBasePoint.BasePoint3D, new Point3D(p3.X + 500, p3.Y, p3.Z), 300);
                gL3.LineWeight = 5;
                oBuildPage.ViewLayout.Labels.Add(new LeaderAndText(p3, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                oBuildPage.ViewLayout.Entities.Add(gL3, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "W1")
            {
                // 线2：左侧边窗
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref m_linHouseWall_Left);
                oPlane = Plane.XY;
                oPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                p2 = new Point3D((m_linHouseWall_Left.StartBasePoint.BasePoint3D.X + m_linHouseWall_Left.EndBasePoint.BasePoint3D.X) / 2.0, (m_linHouseWall_Left.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Left.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Left.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Left.EndBasePoint.BasePoint3D.Z) / 2.0);
                // The W1 dimension is offset 200 toward negative X, away from the W dimension on
                // the other side.
                gL2 = new LinearDim(oPlane, m_linHouseWall_Left.StartBasePoint.BasePoint3D, m_linHouseWall_Left.EndBasePoint.BasePoint3D, new Point3D(p2.X - 200, p2.Y, p2.Z), 300);
                gL2.LineWeight = 5;
                oBuildPage.ViewLayout.Labels.Add(new LeaderAndText(p2, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                oBuildPage.ViewLayout.Entities.Add(gL2, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "H1")
            {
                // 线6：前边高度
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref m_linHouseWall_Front);
                // The front pillar is dimensioned in the ZX plane turned 180 degrees about Z,
                // which keeps it vertical but flips its in-plane axes.
                oPlane = Plane.ZX;
                oPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                p6 = new Point3D((m_linHouseWall_Front.StartBasePoint.BasePoint3D.X + m_linHouseWall_Front.EndBasePoint.BasePoint3D.X) / 2.0, (m_linHouseWall_Front.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Front.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Front.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Front.EndBasePoint.BasePoint3D.Z) / 2.0);
                // The H1 dimension is offset 200 toward negative X.
                gH2 = new LinearDim(oPlane, m_linHouseWall_Front.StartBasePoint.BasePoint3D, m_linHouseWall_Front.EndBasePoint.BasePoint3D, new Point3D(p6.X - 200, p6.Y, p6.Z), 300);
                gH2.LineWeight = 5;
                oBuildPage.ViewLayout.Labels.Add(new LeaderAndText(p6, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                oBuildPage.ViewLayout.Entities.Add(gH2, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "H")
            {
                // 线5：总高度
                BuildHelper.GetFormulaBuildLine(this, 12, strGaugeCode, ref m_linHouseWall_Back);
                // The full-height pillar uses the unrotated ZX plane and a larger offset of 500
                // toward negative X.
                oPlane = Plane.ZX;
                p5 = new Point3D((m_linHouseWall_Back.StartBasePoint.BasePoint3D.X + m_linHouseWall_Back.EndBasePoint.BasePoint3D.X) / 2.0, (m_linHouseWall_Back.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Back.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Back.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Back.EndBasePoint.BasePoint3D.Z) / 2.0);
                gH1 = new LinearDim(oPlane, m_linHouseWall_Back.StartBasePoint.BasePoint3D, m_linHouseWall_Back.EndBasePoint.BasePoint3D, new Point3D(p5.X - 500, p5.Y, p5.Z), 300);
                gH1.LineWeight = 5;
                oBuildPage.ViewLayout.Labels.Add(new LeaderAndText(p5, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                oBuildPage.ViewLayout.Entities.Add(gH1, 15, Color.Red);
                vector3D = new Vector3D(0, -1, 1);
            }
            
            
            #endregion

            // Turns the camera to the direction chosen above. Every matched branch sets (0,-1,1),
            // which looks down from the front.
            oBuildPage.ViewLayout.SetView(vector3D, true, 10, false);
        }

        #endregion

        #region 创建房产参数标注

        // 创建房产参数标注
        public override void CreateGauge()
        {
            // Rebuilds the whole gauge list on every call, so earlier gauges never accumulate.
            Gauges.Clear();

            #region 代码

            #region 长标注

            // The name doubles as the formula identifier passed to GetFormulaBuildLine and as the
            // label prefix.
            string strL = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, strL, ref m_linHouseWall_Bottom);
            Plane oPlane = Plane.XY;
            // The anchor is the bottom line's midpoint shifted 300 toward negative Y. It serves
            // both as the dimension line position and as the label position.
            Point3D p1 = new Point3D((m_linHouseWall_Bottom.StartBasePoint.BasePoint3D.X + m_linHouseWall_Bottom.EndBasePoint.BasePoint3D.X) / 2.0, (m_linHouseWall_Bottom.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Bottom.EndBasePoint.BasePoint3D.Y) / 2.0 - 300, (m_linHouseWall_Bottom.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Bottom.EndBasePoint.BasePoint3D.Z) / 2.0);
            LinearDim gL1 = new LinearDim(oPlane, m_linHouseWall_Bottom.StartBasePoint.BasePoint3D, m_linHouseWall_Bottom.EndBasePoint.BasePoint3D, new Point3D(p1.X, p1.Y, p1.Z), 300);
            gL1.LineWeight = 5;
            // Blanks the dimension's own text so only the LeaderAndText label shows the value.
            gL1.TextOverride = " ";
            // Formats the distance with up to two decimals. For example, 300 gives "L:300" and
            // 120.456 gives "L:120.46".
            string strLabel1 = strL + ":" + gL1.Distance.ToString("0.##");

            BuildGauge oGauge1 = new BuildGauge();
            oGauge1.Name = strL;
            oGauge1.GaugeLabel = new LeaderAndText(p1, strLabel1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            oGauge1.BaseEntity = gL1;
            // The view type is a raw numeric value cast to viewType. H and H1 use the same value
            // as L.
            oGauge1.ViewType = (viewType)11;
            Gauges.Add(oGauge1);
            #endregion

            #region 深度标注
            string strW = "W";

            // Refreshes the cached Right line (number 2) before reading its base points.
            BuildHelper.GetFormulaBuildLine(this, 2, strW, ref m_linHouseWall_Right);
            oPlane = Plane.XY;
            oPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The anchor is shifted 300 toward positive X, on the outer side of the right wall.
            Point3D p2 = new Point3D((m_linHouseWall_Right.StartBasePoint.BasePoint3D.X + m_linHouseWall_Right.EndBasePoint.BasePoint3D.X) / 2.0 + 300, (m_linHouseWall_Right.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Right.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Right.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Right.EndBasePoint.BasePoint3D.Z) / 2.0);
            LinearDim gL2 = new LinearDim(oPlane, m_linHouseWall_Right.StartBasePoint.BasePoint3D, m_linHouseWall_Right.EndBasePoint.BasePoint3D, new Point3D(p2.X, p2.Y, p2.Z), 300);
            gL2.LineWeight = 5;
            gL2.TextOverride = " ";
            string strLabel2 = strW + ":" + gL2.Distance.ToString("0.##");

            BuildGauge oGauge2 = new BuildGauge();
            oGauge2.Name = strW;
            oGauge2.GaugeLabel = new LeaderAndText(p2, strLabel2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            oGauge2.BaseEntity = gL2;
            oGauge2.ViewType = (viewType)15;
            Gauges.Add(oGauge2);

            #endregion

            #region 左侧边窗标注

            string strW1 = "W1";
            // Refreshes the cached Left line (number 6), the closing W1 floor segment.
            BuildHelper.GetFormulaBuildLine(this, 6, strW1, ref m_linHouseWall_Left);
            oPlane = Plane.XY;
            oPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The anchor is shifted 300 toward negative X, opposite the W gauge.
            Point3D p3 = new Point3D((m_linHouseWall_Left.StartBasePoint.BasePoint3D.X + m_linHouseWall_Left.EndBasePoint.BasePoint3D.X) / 2.0 - 300, (m_linHouseWall_Left.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Left.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Left.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Left.EndBasePoint.BasePoint3D.Z) / 2.0);
            LinearDim gL3 = new LinearDim(oPlane, m_linHouseWall_Left.StartBasePoint.BasePoint3D, m_linHouseWall_Left.EndBasePoint.BasePoint3D, new Point3D(p3.X, p3.Y, p3.Z), 300);
            gL3.LineWeight = 5;
            gL3.TextOverride = " ";
            string strLabel3 = strW1 + ":" + gL3.Distance.ToString("0.##");

            BuildGauge oGauge3 = new BuildGauge();
            oGauge3.Name = strW1;
            oGauge3.GaugeLabel = new LeaderAndText(p3, strLabel3, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            oGauge3.BaseEntity = gL3;
            oGauge3.ViewType = (viewType)23;
            Gauges.Add(oGauge3);

            #endregion

            #region 高度标注

            // H
            string strH = "H";

            // Number 12 is the back pillar P6-P12, whose length formula is H.
            BuildHelper.GetFormulaBuildLine(this, 12, strH, ref m_linHouseWall_Back);
            Plane oPlane1 = Plane.ZX;
            // The anchor is shifted 300 toward negative X from the pillar's midpoint, which sits
            // halfway up the pillar.
            Point3D p4 = new Point3D((m_linHouseWall_Back.StartBasePoint.BasePoint3D.X + m_linHouseWall_Back.EndBasePoint.BasePoint3D.X) / 2.0 - 300, (m_linHouseWall_Back.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Back.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Back.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Back.EndBasePoint.BasePoint3D.Z) / 2.0);
            LinearDim gL4 = new LinearDim(oPlane1, m_linHouseWall_Back.StartBasePoint.BasePoint3D, m_linHouseWall_Back.EndBasePoint.BasePoint3D, new Point3D(p4.X, p4.Y, p4.Z), 300);
            gL4.LineWeight = 5;
            gL4.TextOverride = " ";
            string strLabel4 = strH + ":" + gL4.Distance.ToString("0.##");

            BuildGauge oGauge4 = new BuildGauge();
            oGauge4.Name = strH;
            oGauge4.GaugeLabel = new LeaderAndText(p4, strLabel4, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            oGauge4.BaseEntity = gL4;
            oGauge4.ViewType = (viewType)11;
            // The H gauge is added before H1, so the list order is L, W, W1, H, H1.
            Gauges.Add(oGauge4);

            // H1
            string strH1 = "H1";

            // Number 7 is the front pillar P1-P7, whose length formula is H1.
            BuildHelper.GetFormulaBuildLine(this, 7, strH1, ref m_linHouseWall_Front);
            Plane oPlane2 = Plane.ZX;
            Point3D p5 = new Point3D((m_linHouseWall_Front.StartBasePoint.BasePoint3D.X + m_linHouseWall_Front.EndBasePoint.BasePoint3D.X) / 2.0 - 300, (m_linHouseWall_Front.StartBasePoint.BasePoint3D.Y + m_linHouseWall_Front.EndBasePoint.BasePoint3D.Y) / 2.0, (m_linHouseWall_Front.StartBasePoint.BasePoint3D.Z + m_linHouseWall_Front.EndBasePoint.BasePoint3D.Z) / 2.0);
            // Both height gauges use the unrotated ZX plane here, whereas SelectedHouseGauge
            // rotates the plane for H1.
            LinearDim gL5 = new LinearDim(oPlane2, m_linHouseWall_Front.StartBasePoint.BasePoint3D, m_linHouseWall_Front.EndBasePoint.BasePoint3D, new Point3D(p5.X, p5.Y, p5.Z), 300);
            gL5.LineWeight = 5;
            gL5.TextOverride = " ";
            string strLabel5 = strH1 + ":" + gL5.Distance.ToString("0.##");

            BuildGauge oGauge5 = new BuildGauge();
            oGauge5.Name = strH1;
            oGauge5.GaugeLabel = new LeaderAndText(p5, strLabel5, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            oGauge5.BaseEntity = gL5;
            oGauge5.ViewType = (viewType)11;
            Gauges.Add(oGauge5);

            #endregion


            #endregion
        }

        #endregion

        #region 计算得到视图方向

        // 计算得到视图方向
        public override Vector3D GetViewVector(BuildSurface face)
        {
            #region 代码

            // Faces whose name matches none of the checks keep the base class direction.
            Vector3D vector3D = base.GetViewVector(face);


            // The checks run in order and the first substring match wins.
            if (face.Name.Contains("面01"))
            {
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vector3D = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                // Face 04 is the only one given a view from the left as well as the front and
                // above.
                vector3D = new Vector3D(-1, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                vector3D = new Vector3D(0, -1, 1);

            }
            else if (face.Name.Contains("面06"))
            {
                vector3D = new Vector3D(0, -1, 1);

            }
            // Every other matched face shares the front-above direction (0,-1,1).
            return vector3D;

            #endregion
        }

        #endregion

        #region 序列化

        // 序列化
        public override void Serialize(FRWriter writer)
        {
            #region 代码
            // Base state is written first, then this unit's five values.
            base.Serialize(writer);

            // The key names here must match those read in Deserialize, or a saved house reloads
            // with wrong dimensions.
            writer.WriteFloat("H", H);
            writer.WriteFloat("W", W);
            writer.WriteFloat("W1", W1);
            writer.WriteFloat("H1", H1);
            writer.WriteFloat("L", L);

            #endregion
        }

        #endregion

        #region 反序列化

        // 反序列化
        public override void Deserialize(FRReader reader)
        {
            #region 代码

            // Reads the base state first, mirroring Serialize.
            base.Deserialize(reader);

            // Keys are read in the same order Serialize writes them, H, W, W1, H1, L, and assigned
            // through the public properties.
            H = reader.ReadFloat("H");
            W = reader.ReadFloat("W");
            W1 = reader.ReadFloat("W1");
            H1 = reader.ReadFloat("H1");
            L = reader.ReadFloat("L");

            #endregion
        }

        #endregion

    #endregion
    }
}
