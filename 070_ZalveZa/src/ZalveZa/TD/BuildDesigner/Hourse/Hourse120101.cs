/*
 * Defines one parametric building shape: a six-cornered floor outline at Z 0, six vertical
 * pillars, a six-edge top ring, six side faces and a top face. Each line's length is tied to a
 * formula over L, W, W1, W2, H, H1 and H2. The property setters hold the user's dimensions, and
 * ReadBuildHouseParmValue turns them into a name-to-string dictionary after checking W1 against W.
 * CalPoint then derives the H2 pillar heights from the slope of the other pillar tops.
 * SelectedHouseGauge and CreateGauge re-find the cached edge lines through
 * BuildHelper.GetFormulaBuildLine and build red linear dimensions on them. Serialize and
 * Deserialize persist the six float dimensions under the same letter keys.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Graphics;
using devDept.Geometry;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.TD.BuildDesigner;
using ZalveZa.TD.BuildDesigner.Utils;
using System.ComponentModel;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse120101 : BuildHourse
    {
        /// <summary>
        /// Leaves every dimension field at 0 and every cached line null until InitHourse or
        /// Deserialize fills them.
        /// </summary>
        public Hourse120101()
        {
        }

        /// <summary>
        /// Hands the page to the base class; the other methods cast the result of FindPage to
        /// BuildPage, and that cast throws if the hosting page is of another type.
        /// </summary>
        public Hourse120101(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Backing fields for the six editable dimensions; each letter suffix is the variable name
        /// used in the line formulas of InitHourse and in the dictionary keys.
        /// </summary>
        private float m_L;
        private float m_W;
        private float m_H;
        private float m_H1;
        private float m_W1;
        private float m_W2;
        /// <summary>
        /// Last W1 value that ReadBuildHouseParmValue accepted, used to restore W1 when a new value
        /// is not below W. It is not serialized, so a new or freshly loaded instance starts with 0
        /// here.
        /// </summary>
        private float m_BackW1Value;

        /// <summary>
        /// The number before the colon in each DisplayName fixes the order of the entries when the
        /// property grid sorts them by name, and the trailing letter names the formula variable the
        /// value feeds. Setters store values as given, with no range check.
        /// </summary>
        [DisplayName("1:总宽度L"),Browsable(true)]
        public float TotalWidth
        {
            get { return this.m_L; }
            set
            {
                this.m_L = value;
            }
        }
        [DisplayName("2:总深度W"), Browsable(true)]
        public float TotalDepth
        {
            get { return this.m_W; }
            set
            {
                this.m_W = value;
            }
        }
        [DisplayName("3:总高度H"), Browsable(true)]
        public float TotalHeight
        {
            get { return this.m_H; }
            set
            {
                this.m_H = value;
            }
        }
        [DisplayName("4:正面高度H1"), Browsable(true)]
        public float FrontHeight
        {
            get { return this.m_H1; }
            set
            {
                this.m_H1 = value;
            }
        }
        [DisplayName("5:左侧宽度W1"), Browsable(true)]
        public float LeftWidth
        {
            get { return this.m_W1; }
            set
            {
                this.m_W1 = value;
            }
        }
        [DisplayName("6:下侧宽度W2"), Browsable(true)]
        public float BottomWidth
        {
            get { return this.m_W2; }
            set
            {
                this.m_W2 = value;
            }
        }
        /// <summary>
        /// 货源Id
        /// </summary>
        public override int HourseUnitID
        {
            // Constant 120101, the same number as the class name suffix.
            get
            {
                return 120101;
            }
        }

        /// <summary>
        /// Cached edge lines used as gauge sources: LD is the L floor edge, W, W1 and W2 are the
        /// floor edges with those formulas, HL is a back H pillar, HH1 a front H1 pillar and HH an
        /// H2 pillar. InitHourse sets them, and every gauge method passes them by ref to
        /// GetFormulaBuildLine before reading them.
        /// </summary>
        BuildLine m_LineLD;//新建线
        BuildLine m_LineHL;//新建线
        BuildLine m_LineHH;//新建线
        BuildLine m_LineHH1;//新建线
        BuildLine m_LineW;//新建线
        BuildLine m_LineW1;//新建线
        BuildLine m_LineW2;//新建线



        /// <summary>
        /// 初始化货型
        /// </summary>
        public override void InitHourse()
        {
            // The starting coordinates below only give the shape something to draw; the length
            // formulas attached to each line carry the dimensions. The floor corners at Z 0 trace
            // an outline with a notch cut from the corner around X -200..0, Y 0..400.
            BuildPage page = (BuildPage)this.FindPage();
            //底面
            Point3D ppoint1 = new Point3D(0, 0, 0);
            Point3D ppoint2 = new Point3D(200, 0, 0);
            Point3D ppoint3 = new Point3D(200, 600, 0);
            Point3D ppoint4 = new Point3D(-200, 600, 0);
            Point3D ppoint5 = new Point3D(-200, 400, 0);
            Point3D ppoint6 = new Point3D(0, 400, 0);

            // InsertPoint returns a general entity; the cast to an Eyeshot Point throws if the
            // page returns any other entity type.
            devDept.Eyeshot.Entities.Point pPoint1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pPoint2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pPoint3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pPoint4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint4, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pPoint5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint5, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pPoint6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint6, enPointMode.FloorPoint);

            new BuildPoint(pPoint1);
            new BuildPoint(pPoint2);
            new BuildPoint(pPoint3);
            new BuildPoint(pPoint4);
            new BuildPoint(pPoint5);
            new BuildPoint(pPoint6);

            BuildLine buildLine1 = ((Line)page.InsertLine(this, pPoint1, pPoint2, enLineMode.FloorBase)).EntityData as BuildLine;
            buildLine1.InputLengthFormula = "W2";
            BuildLine buildLine2 = ((Line)page.InsertLine(this, pPoint2, pPoint3, enLineMode.FloorBase)).EntityData as BuildLine;
            buildLine2.InputLengthFormula = "W";
            BuildLine buildLine3 = ((Line)page.InsertLine(this, pPoint3, pPoint4, enLineMode.FloorBase)).EntityData as BuildLine;
            buildLine3.InputLengthFormula = "L";
            BuildLine buildLine4 = ((Line)page.InsertLine(this, pPoint4, pPoint5, enLineMode.FloorBase)).EntityData as BuildLine;
            buildLine4.InputLengthFormula = "W1";
            BuildLine buildLine5 = ((Line)page.InsertLine(this, pPoint5, pPoint6, enLineMode.FloorBase)).EntityData as BuildLine;
            buildLine5.InputLengthFormula = "L-W2";
            BuildLine buildLine6 = ((Line)page.InsertLine(this, pPoint6, pPoint1, enLineMode.FloorBase)).EntityData as BuildLine;
            buildLine6.InputLengthFormula = "W-W1";
            buildLine6.BuildLineType = enBuildLineType.CloseLine;

            // Every floor edge gets the constant start-angle formula 90. At the starting
            // coordinates, each pair of consecutive edges does meet at a right angle, the inner
            // notch corner at pPoint6 included.
            buildLine1.InputStartAngleFormula = "90";
            buildLine2.InputStartAngleFormula = "90";
            buildLine3.InputStartAngleFormula = "90";
            buildLine4.InputStartAngleFormula = "90";
            buildLine5.InputStartAngleFormula = "90";
            buildLine6.InputStartAngleFormula = "90";

            //修改线属性
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0,
                 buildLine1, buildLine2, buildLine3, buildLine4, buildLine5, buildLine6);

            // Keeps the floor edges whose formulas are L, W, W1 and W2 as the sources for those
            // gauges.
            this.m_LineLD = buildLine3;
            this.m_LineW = buildLine2;
            this.m_LineW1 = buildLine4;
            this.m_LineW2 = buildLine1;

            //顶面
            Point3D ppoint7 = new Point3D(0, 0, 200);
            Point3D ppoint8 = new Point3D(200, 0, 200);
            Point3D ppoint9 = new Point3D(200, 600, 600);
            Point3D ppoint10 = new Point3D(-200, 600, 600);
            Point3D ppoint11 = new Point3D(-200, 400, 400);
            Point3D ppoint12 = new Point3D(0, 400, 400);

            devDept.Eyeshot.Entities.Point pPoint7 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint7, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pPoint8 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint8, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pPoint9 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint9, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pPoint10 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint10, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pPoint11 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint11, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pPoint12 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, ppoint12, enPointMode.MainSidePoint);

            // Pillars join floor and top points in matching order. The front pair at Y 0 uses H1
            // and the back pair at Y 600 uses H. The inner pair at Y 400 uses H2, which no
            // property holds; CalPoint computes it.
            BuildLine buildLine7 = ((Line)page.InsertLine(this, pPoint1, pPoint7, enLineMode.PillarLine)).EntityData as BuildLine;
            buildLine7.InputLengthFormula = "H1";
            BuildLine buildLine8 = ((Line)page.InsertLine(this, pPoint2, pPoint8, enLineMode.PillarLine)).EntityData as BuildLine;
            buildLine8.InputLengthFormula = "H1";
            BuildLine buildLine9 = ((Line)page.InsertLine(this, pPoint3, pPoint9, enLineMode.PillarLine)).EntityData as BuildLine;
            buildLine9.InputLengthFormula = "H";
            BuildLine buildLine10 = ((Line)page.InsertLine(this, pPoint4, pPoint10, enLineMode.PillarLine)).EntityData as BuildLine;
            buildLine10.InputLengthFormula = "H";
            BuildLine buildLine11 = ((Line)page.InsertLine(this, pPoint5, pPoint11, enLineMode.PillarLine)).EntityData as BuildLine;
            buildLine11.InputLengthFormula = "H2";
            BuildLine buildLine12 = ((Line)page.InsertLine(this, pPoint6, pPoint12, enLineMode.PillarLine)).EntityData as BuildLine;
            buildLine12.InputLengthFormula = "H2";

            //修改线属性
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 125, 0, 0, 125,
                 buildLine7, buildLine8, buildLine9, buildLine10, buildLine11, buildLine12);

            // Keeps one pillar of each height formula (back H, front H1, inner H2) as the source
            // for those height gauges.
            this.m_LineHL = buildLine9;
            this.m_LineHH1 = buildLine7;
            this.m_LineHH = buildLine11;

            // The top ring lines get no length formula; their ends are the pillar tops, so their
            // lengths follow from where those tops end up.
            BuildLine buildLine13 = ((Line)page.InsertLine(this, pPoint7, pPoint8, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine buildLine14 = ((Line)page.InsertLine(this, pPoint8, pPoint9, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine buildLine15 = ((Line)page.InsertLine(this, pPoint9, pPoint10, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine buildLine16 = ((Line)page.InsertLine(this, pPoint10, pPoint11, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine buildLine17 = ((Line)page.InsertLine(this, pPoint11, pPoint12, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine buildLine18 = ((Line)page.InsertLine(this, pPoint12, pPoint7, enLineMode.MainSideLine)).EntityData as BuildLine;

            //修改线属性
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80,
                 buildLine13, buildLine14, buildLine15, buildLine16, buildLine17, buildLine18);

            //侧面
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)buildLine1.BaseLine, (Line)buildLine7.BaseLine, (Line)buildLine8.BaseLine, (Line)buildLine13.BaseLine });
            // Each side face is bounded by floor edge i, the pillars at its two ends and top edge
            // i. The face before this one pairs floor edge 1 with pillars 7 and 8, and the sixth
            // wraps round to pillar 7 again.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)buildLine2.BaseLine, (Line)buildLine8.BaseLine, (Line)buildLine9.BaseLine, (Line)buildLine14.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)buildLine3.BaseLine, (Line)buildLine9.BaseLine, (Line)buildLine10.BaseLine, (Line)buildLine15.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)buildLine4.BaseLine, (Line)buildLine10.BaseLine, (Line)buildLine11.BaseLine, (Line)buildLine16.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)buildLine5.BaseLine, (Line)buildLine11.BaseLine, (Line)buildLine12.BaseLine, (Line)buildLine17.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { (Line)buildLine6.BaseLine, (Line)buildLine12.BaseLine, (Line)buildLine7.BaseLine, (Line)buildLine18.BaseLine });

            //上面
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { (Line)buildLine13.BaseLine, (Line)buildLine14.BaseLine, (Line)buildLine15.BaseLine, (Line)buildLine16.BaseLine, (Line)buildLine17.BaseLine, (Line)buildLine18.BaseLine });

        }



        /// <summary>
        /// 读取货型参数列表中的参数值字典
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // Keys are the formula variable names used by the lines in InitHourse; H2 is not added
            // here because CalPoint derives it. Values come from float.ToString, which formats
            // with the current culture.
            Dictionary<string, string> houseParm = new Dictionary<string, string>();
            houseParm.Add("H", this.TotalHeight.ToString());
            houseParm.Add("H1", this.FrontHeight.ToString());
            houseParm.Add("W", this.TotalDepth.ToString());
            if (this.LeftWidth >= this.TotalDepth)
            {
                // If W itself has shrunk below the remembered value (for example W 150 with a
                // remembered 200), the fallback would fail the same rule, so it drops to 0.
                if (this.m_BackW1Value >= this.TotalDepth)
                {
                    this.m_BackW1Value = 0;
                }
                // Written through the property so the grid shows the corrected value; the message
                // then reports the value after any reset to 0.
                this.LeftWidth = this.m_BackW1Value;
                houseParm.Add("W1", this.LeftWidth.ToString());
                MessageBox.Show("W1的宽度不能大于或等于W的宽度，W1默认设置前一次的值：" + this.m_BackW1Value, "错误信息", MessageBoxButtons.OK);
            }

            else
            {
                // A valid W1 becomes the fallback for the next failed check.
                this.m_BackW1Value = this.LeftWidth;
                houseParm.Add("W1", this.LeftWidth.ToString());
            }
            houseParm.Add("W2", this.BottomWidth.ToString());
            houseParm.Add("L", this.TotalWidth.ToString());

            return houseParm;
        }

        /// <summary>
        /// 标注规格参数根据标号历遍值
        /// </summary>
        /// <param name="strGaugeCode">标注代码编号</param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // Removes the labels on the HouseGaugeLabel layer index and clears all view labels
            // before drawing, so only the newly chosen gauge is shown.
            base.SelectedHouseGauge(strGaugeCode);
            // Stays (0,0,1) when strGaugeCode matches none of the seven codes; the comparison is
            // ordinal and case-sensitive, so "l" draws nothing and only resets the view.
            Vector3D vec = new Vector3D(0, 0, 1);

            BuildPage page = (BuildPage)this.FindPage();
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            // Every branch follows the same steps: refresh the cached line, take the midpoint of
            // its two base points as the label anchor, and build a dimension whose line is offset
            // from that midpoint. It then adds a red label showing the bare code together with the
            // dimension entity.
            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref this.m_LineLD);
                // Midpoint of the edge; with the starting floor corners at (200,600,0) and
                // (-200,600,0) it is (0,600,0).
                Point3D ptLabel1 = new Point3D((m_LineLD.StartBasePoint.BasePoint3D.X + m_LineLD.EndBasePoint.BasePoint3D.X) / 2, (m_LineLD.StartBasePoint.BasePoint3D.Y + m_LineLD.EndBasePoint.BasePoint3D.Y) / 2, (m_LineLD.StartBasePoint.BasePoint3D.Z + m_LineLD.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim linearDim1 = new LinearDim(Plane.XY, m_LineLD.StartBasePoint.BasePoint3D, m_LineLD.EndBasePoint.BasePoint3D, new Point3D(ptLabel1.X, ptLabel1.Y - 500, ptLabel1.Z), 300);
                linearDim1.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(ptLabel1, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)
                ));
                page.ViewLayout.Entities.Add(linearDim1, 15, Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref this.m_LineW);
                Plane plane2 = Plane.XY;
                // Turning the XY plane a quarter turn about Z lays its X axis along world Y, the
                // direction of the W edge, so the dimension measures that edge's length; the same
                // is done for W1.
                plane2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptLabel2 = new Point3D((m_LineW.StartBasePoint.BasePoint3D.X + m_LineW.EndBasePoint.BasePoint3D.X) / 2, (m_LineW.StartBasePoint.BasePoint3D.Y + m_LineW.EndBasePoint.BasePoint3D.Y) / 2, (m_LineW.StartBasePoint.BasePoint3D.Z + m_LineW.EndBasePoint.BasePoint3D.Z) / 2);
                // The W dimension line is offset 500 toward +X, outside the right-hand edge at X
                // 200.
                LinearDim linearDim2 = new LinearDim(plane2, m_LineW.StartBasePoint.BasePoint3D, m_LineW.EndBasePoint.BasePoint3D, new Point3D(ptLabel2.X + 500, ptLabel2.Y, ptLabel2.Z), 300);
                linearDim2.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(ptLabel2, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)
                ));
                page.ViewLayout.Entities.Add(linearDim2, 15, Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 4, strGaugeCode, ref this.m_LineW1);
                Plane plane3 = Plane.XY;
                plane3.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptLabel3 = new Point3D((m_LineW1.StartBasePoint.BasePoint3D.X + m_LineW1.EndBasePoint.BasePoint3D.X) / 2, (m_LineW1.StartBasePoint.BasePoint3D.Y + m_LineW1.EndBasePoint.BasePoint3D.Y) / 2, (m_LineW1.StartBasePoint.BasePoint3D.Z + m_LineW1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim linearDim3 = new LinearDim(plane3, m_LineW1.StartBasePoint.BasePoint3D, m_LineW1.EndBasePoint.BasePoint3D, new Point3D(ptLabel3.X + 500, ptLabel3.Y, ptLabel3.Z), 300);
                linearDim3.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(ptLabel3, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)
                ));
                page.ViewLayout.Entities.Add(linearDim3, 15, Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                // The W2 edge lies along X at Y 0, so the unrotated XY plane is used and the
                // dimension line is moved 200 toward +Y.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.m_LineW2);
                Point3D ptLabel4 = new Point3D((m_LineW2.StartBasePoint.BasePoint3D.X + m_LineW2.EndBasePoint.BasePoint3D.X) / 2, (m_LineW2.StartBasePoint.BasePoint3D.Y + m_LineW2.EndBasePoint.BasePoint3D.Y) / 2, (m_LineW2.StartBasePoint.BasePoint3D.Z + m_LineW2.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim linearDim4 = new LinearDim(Plane.XY, m_LineW2.StartBasePoint.BasePoint3D, m_LineW2.EndBasePoint.BasePoint3D, new Point3D(ptLabel4.X, ptLabel4.Y + 200, ptLabel4.Z), 300);
                linearDim4.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(ptLabel4, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)
                ));
                page.ViewLayout.Entities.Add(linearDim4, 15, Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref this.m_LineHL);
                Point3D ptLabel5 = new Point3D((m_LineHL.StartBasePoint.BasePoint3D.X + m_LineHL.EndBasePoint.BasePoint3D.X) / 2, (m_LineHL.StartBasePoint.BasePoint3D.Y + m_LineHL.EndBasePoint.BasePoint3D.Y) / 2, (m_LineHL.StartBasePoint.BasePoint3D.Z + m_LineHL.EndBasePoint.BasePoint3D.Z) / 2);
                // Heights are measured in the ZX plane, which contains the vertical pillar; the
                // dimension line for H is offset 500 toward -X.
                LinearDim linearDim5 = new LinearDim(Plane.ZX, m_LineHL.StartBasePoint.BasePoint3D, m_LineHL.EndBasePoint.BasePoint3D, new Point3D(ptLabel5.X - 500, ptLabel5.Y, ptLabel5.Z), 300);
                linearDim5.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(ptLabel5, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)
                ));
                page.ViewLayout.Entities.Add(linearDim5, 15, Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.m_LineHH1);
                Plane plane6 = Plane.ZX;
                // H1 and H2 use the ZX plane turned half a turn about Z, with X offsets of -200
                // and -350 respectively.
                plane6.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptLabel6 = new Point3D((m_LineHH1.StartBasePoint.BasePoint3D.X + m_LineHH1.EndBasePoint.BasePoint3D.X) / 2, (m_LineHH1.StartBasePoint.BasePoint3D.Y + m_LineHH1.EndBasePoint.BasePoint3D.Y) / 2, (m_LineHH1.StartBasePoint.BasePoint3D.Z + m_LineHH1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim linearDim6 = new LinearDim(plane6, m_LineHH1.StartBasePoint.BasePoint3D, m_LineHH1.EndBasePoint.BasePoint3D, new Point3D(ptLabel6.X - 200, ptLabel6.Y, ptLabel6.Z), 300);
                linearDim6.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(ptLabel6, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)
                ));
                page.ViewLayout.Entities.Add(linearDim6, 15, Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 11, strGaugeCode, ref this.m_LineHH);
                Plane plane7 = Plane.ZX;
                plane7.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D ptLabel7 = new Point3D((m_LineHH.StartBasePoint.BasePoint3D.X + m_LineHH.EndBasePoint.BasePoint3D.X) / 2, (m_LineHH.StartBasePoint.BasePoint3D.Y + m_LineHH.EndBasePoint.BasePoint3D.Y) / 2, (m_LineHH.StartBasePoint.BasePoint3D.Z + m_LineHH.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim linearDim7 = new LinearDim(plane7, m_LineHH.StartBasePoint.BasePoint3D, m_LineHH.EndBasePoint.BasePoint3D, new Point3D(ptLabel7.X - 350, ptLabel7.Y, ptLabel7.Z), 300);
                linearDim7.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(ptLabel7, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)
                ));
                page.ViewLayout.Entities.Add(linearDim7, 15, Color.Red);
                vec = new Vector3D(0, -1, 1);
            }
            // Every matched branch sets the same oblique (0,-1,1) direction, so the view changes
            // only between that and the top-down default.
            page.ViewLayout.SetView(vec, true, 10, false);
        }
        /// <summary>
        /// 生成标注
        /// </summary>
        public override void CreateGauge()
        {
            // Rebuilds all seven gauges (L, W, W1, W2, H, H1, H2) from scratch; clearing Gauges
            // first keeps repeated calls from piling up duplicates. Nothing is added to
            // page.ViewLayout here; each BuildGauge just holds its dimension and label.
            string strLableValue = "";
            Gauges.Clear();

            BuildHelper.GetFormulaBuildLine(this, 3, "L", ref this.m_LineLD);
            // The label anchor and the dimension line share one point, 300 toward -Y from the edge
            // midpoint.
            Point3D ptLabel1 = new Point3D((m_LineLD.StartBasePoint.BasePoint3D.X + m_LineLD.EndBasePoint.BasePoint3D.X) / 2, (m_LineLD.StartBasePoint.BasePoint3D.Y + m_LineLD.EndBasePoint.BasePoint3D.Y) / 2 - 300, (m_LineLD.StartBasePoint.BasePoint3D.Z + m_LineLD.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDim1 = new LinearDim(Plane.XY, m_LineLD.StartBasePoint.BasePoint3D, m_LineLD.EndBasePoint.BasePoint3D, new Point3D(ptLabel1.X, ptLabel1.Y, ptLabel1.Z), 300);
            #region 标签
            linearDim1.LineWeight = 5;
            // A single space replaces the dimension's own text, so the measured value appears only
            // in the gauge label. With a Distance of 400 the label reads "L:400"; with 123.456,
            // "0.##" rounds it to "L:123.46".
            linearDim1.TextOverride = " ";
            strLableValue = "L" + ":" + linearDim1.Distance.ToString("0.##");
            BuildGauge buildGauge1 = new BuildGauge();
            buildGauge1.Name = "L";
            buildGauge1.GaugeLabel = new LeaderAndText(ptLabel1, strLableValue, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge1.BaseEntity = linearDim1;
            // ViewType is cast from a raw integer: 11 is used for L, H1 and H2, 15 for W and W1,
            // and 19 for W2 and H.
            buildGauge1.ViewType = (viewType)11;
            Gauges.Add(buildGauge1);
            #endregion

            BuildHelper.GetFormulaBuildLine(this, 2, "W", ref this.m_LineW);
            Plane plane2 = Plane.XY;
            plane2.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // W and W1 labels sit 300 toward +X from their edge midpoints, in the XY plane turned
            // a quarter turn about Z as in SelectedHouseGauge.
            Point3D ptLabel2 = new Point3D((m_LineW.StartBasePoint.BasePoint3D.X + m_LineW.EndBasePoint.BasePoint3D.X) / 2 + 300, (m_LineW.StartBasePoint.BasePoint3D.Y + m_LineW.EndBasePoint.BasePoint3D.Y) / 2, (m_LineW.StartBasePoint.BasePoint3D.Z + m_LineW.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDim2 = new LinearDim(plane2, m_LineW.StartBasePoint.BasePoint3D, m_LineW.EndBasePoint.BasePoint3D, new Point3D(ptLabel2.X, ptLabel2.Y, ptLabel2.Z), 300);
            #region 标签
            linearDim2.LineWeight = 5;
            linearDim2.TextOverride = " ";
            strLableValue = "W" + ":" + linearDim2.Distance.ToString("0.##");
            BuildGauge buildGauge2 = new BuildGauge();
            buildGauge2.Name = "W";
            buildGauge2.GaugeLabel = new LeaderAndText(ptLabel2, strLableValue, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge2.BaseEntity = linearDim2;
            buildGauge2.ViewType = (viewType)15;
            Gauges.Add(buildGauge2);
            #endregion

            BuildHelper.GetFormulaBuildLine(this, 4, "W1", ref this.m_LineW1);
            Plane plane3 = Plane.XY;
            plane3.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D ptLabel3 = new Point3D((m_LineW1.StartBasePoint.BasePoint3D.X + m_LineW1.EndBasePoint.BasePoint3D.X) / 2 + 300, (m_LineW1.StartBasePoint.BasePoint3D.Y + m_LineW1.EndBasePoint.BasePoint3D.Y) / 2, (m_LineW1.StartBasePoint.BasePoint3D.Z + m_LineW1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDim3 = new LinearDim(plane3, m_LineW1.StartBasePoint.BasePoint3D, m_LineW1.EndBasePoint.BasePoint3D, new Point3D(ptLabel3.X, ptLabel3.Y, ptLabel3.Z), 300);
            #region 标签
            linearDim3.LineWeight = 5;
            linearDim3.TextOverride = " ";
            strLableValue = "W1" + ":" + linearDim3.Distance.ToString("0.##");
            BuildGauge buildGauge3 = new BuildGauge();
            buildGauge3.Name = "W1";
            buildGauge3.GaugeLabel = new LeaderAndText(ptLabel3, strLableValue, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge3.BaseEntity = linearDim3;
            buildGauge3.ViewType = (viewType)15;
            Gauges.Add(buildGauge3);
            #endregion

            BuildHelper.GetFormulaBuildLine(this, 1, "W2", ref this.m_LineW2);
            // The W2 label moves 300 toward +Y, toward the inside of the footprint from the front
            // edge.
            Point3D ptLabel4 = new Point3D((m_LineW2.StartBasePoint.BasePoint3D.X + m_LineW2.EndBasePoint.BasePoint3D.X) / 2, (m_LineW2.StartBasePoint.BasePoint3D.Y + m_LineW2.EndBasePoint.BasePoint3D.Y) / 2 + 300, (m_LineW2.StartBasePoint.BasePoint3D.Z + m_LineW2.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDim4 = new LinearDim(Plane.XY, m_LineW2.StartBasePoint.BasePoint3D, m_LineW2.EndBasePoint.BasePoint3D, new Point3D(ptLabel4.X, ptLabel4.Y, ptLabel4.Z), 300);
            #region 标签
            linearDim4.LineWeight = 5;
            linearDim4.TextOverride = " ";
            strLableValue = "W2" + ":" + linearDim4.Distance.ToString("0.##");
            BuildGauge buildGauge4 = new BuildGauge();
            buildGauge4.Name = "W2";
            buildGauge4.GaugeLabel = new LeaderAndText(ptLabel4, strLableValue, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge4.BaseEntity = linearDim4;
            buildGauge4.ViewType = (viewType)19;
            Gauges.Add(buildGauge4);
            #endregion

            BuildHelper.GetFormulaBuildLine(this, 9, "H", ref this.m_LineHL);
            // The H label is offset 300 toward +X, the opposite side from the -500 used in
            // SelectedHouseGauge.
            Point3D ptLabel5 = new Point3D((m_LineHL.StartBasePoint.BasePoint3D.X + m_LineHL.EndBasePoint.BasePoint3D.X) / 2 + 300, (m_LineHL.StartBasePoint.BasePoint3D.Y + m_LineHL.EndBasePoint.BasePoint3D.Y) / 2, (m_LineHL.StartBasePoint.BasePoint3D.Z + m_LineHL.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDim5 = new LinearDim(Plane.ZX, m_LineHL.StartBasePoint.BasePoint3D, m_LineHL.EndBasePoint.BasePoint3D, new Point3D(ptLabel5.X, ptLabel5.Y, ptLabel5.Z), 300);
            #region 标签
            linearDim5.LineWeight = 5;
            linearDim5.TextOverride = " ";
            strLableValue = "H" + ":" + linearDim5.Distance.ToString("0.##");
            BuildGauge buildGauge5 = new BuildGauge();
            buildGauge5.Name = "H";
            buildGauge5.GaugeLabel = new LeaderAndText(ptLabel5, strLableValue, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge5.BaseEntity = linearDim5;
            buildGauge5.ViewType = (viewType)19;
            Gauges.Add(buildGauge5);
            #endregion

            BuildHelper.GetFormulaBuildLine(this, 7, "H1", ref this.m_LineHH1);
            Plane plane6 = Plane.ZX;
            plane6.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            // The H1 label sits 300 toward -X from the front pillar's midpoint.
            Point3D ptLabel6 = new Point3D((m_LineHH1.StartBasePoint.BasePoint3D.X + m_LineHH1.EndBasePoint.BasePoint3D.X) / 2 - 300, (m_LineHH1.StartBasePoint.BasePoint3D.Y + m_LineHH1.EndBasePoint.BasePoint3D.Y) / 2, (m_LineHH1.StartBasePoint.BasePoint3D.Z + m_LineHH1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDim6 = new LinearDim(plane6, m_LineHH1.StartBasePoint.BasePoint3D, m_LineHH1.EndBasePoint.BasePoint3D, new Point3D(ptLabel6.X, ptLabel6.Y, ptLabel6.Z), 300);
            #region 标签
            linearDim6.LineWeight = 5;
            linearDim6.TextOverride = " ";
            strLableValue = "H1" + ":" + linearDim6.Distance.ToString("0.##");
            BuildGauge buildGauge6 = new BuildGauge();
            buildGauge6.Name = "H1";
            buildGauge6.GaugeLabel = new LeaderAndText(ptLabel6, strLableValue, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge6.BaseEntity = linearDim6;
            buildGauge6.ViewType = (viewType)11;
            Gauges.Add(buildGauge6);
            #endregion

            BuildHelper.GetFormulaBuildLine(this, 11, "H2", ref this.m_LineHH);
            Plane plane7 = Plane.ZX;
            plane7.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            // The H2 label has no offset, so label and dimension line sit on the pillar's own
            // midpoint.
            Point3D ptLabel7 = new Point3D((m_LineHH.StartBasePoint.BasePoint3D.X + m_LineHH.EndBasePoint.BasePoint3D.X) / 2, (m_LineHH.StartBasePoint.BasePoint3D.Y + m_LineHH.EndBasePoint.BasePoint3D.Y) / 2, (m_LineHH.StartBasePoint.BasePoint3D.Z + m_LineHH.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim linearDim7 = new LinearDim(plane7, m_LineHH.StartBasePoint.BasePoint3D, m_LineHH.EndBasePoint.BasePoint3D, new Point3D(ptLabel7.X, ptLabel7.Y, ptLabel7.Z), 300);
            #region 标签
            linearDim7.LineWeight = 5;
            linearDim7.TextOverride = " ";
            strLableValue = "H2" + ":" + linearDim7.Distance.ToString("0.##");
            BuildGauge buildGauge7 = new BuildGauge();
            buildGauge7.Name = "H2";
            buildGauge7.GaugeLabel = new LeaderAndText(ptLabel7, strLableValue, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            buildGauge7.BaseEntity = linearDim7;
            buildGauge7.ViewType = (viewType)11;
            Gauges.Add(buildGauge7);
            #endregion
        }

        /// <summary>
        /// 取得与视角垂直的向量
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // Starts from the base class's vector and overrides it only for faces whose name
            // contains one of the six markers. Contains is used, so any name that includes "面01"
            // takes the first branch; faces matching no marker keep the base result.
            Vector3D vector = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                vector = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                // Only the sixth face gets a view that also looks along -X; the other five share
                // (0,-1,1).
                vector = new Vector3D(-1, -1, 1);
            }
            return vector;
        }

        /// <summary>
        /// 重定义BUILDHOURSE计算其他点
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dictValue"></param>
        public override void CalPoint(BuildPage page, Dictionary<string, string> dictValue)
        {
            // Recomputes the length of every pillar whose formula is "H2" so that its top lies on
            // the straight slope through the other pillar tops in the Y-Z plane. Pillars with any
            // other formula are left as they are.
            List<BuildLine> lstLine = page.GetAllBuildLine(enLineMode.PillarLine);
            foreach (BuildLine l in lstLine)
            {
                BuildPoint bpStart = l.StartBasePoint;
                BuildPoint bpEnd = l.EndBasePoint;
                if (l.LineMode == enLineMode.PillarLine && l.InputLengthFormula == "H2")
                {
                    List<BuildLine> lstLine1 = page.GetAllBuildLine(enLineMode.FloorBase);
                    double dbLen7;
                    // k1 is the dZ/dY slope between the top points of pillar entries 1 and 2. With
                    // tops at Y 0/Z 200 and Y 600/Z 600, k1 = 400/600 ≈ 0.67. If both Y values are
                    // equal, the double division yields infinity or NaN rather than throwing.
                    double k1 = (lstLine[2].EndBasePoint.BasePoint3D.Z - lstLine[1].EndBasePoint.BasePoint3D.Z) / (lstLine[2].EndBasePoint.BasePoint3D.Y - lstLine[1].EndBasePoint.BasePoint3D.Y);
                    // Y1 is the Y of the end point of floor line entry 3, the depth at which the
                    // H2 height is taken.
                    double Y1 = lstLine1[3].EndBasePoint.BasePoint3D.Y;
                    // Steps back along the slope from pillar entry 3's top to Y1. With that top at
                    // Y 600/Z 600 and Y1 400: ZB = 600 - 0.67 × 200 ≈ 466.67.
                    double ZB = lstLine[3].EndBasePoint.BasePoint3D.Z - k1 * (lstLine[3].EndBasePoint.BasePoint3D.Y - Y1);
                    // Both slopes, from pillar 3's top and from pillar 0's top to the point (Y1,
                    // ZB), must match k1 to two decimals, so the tops must lie on one straight
                    // line in Y-Z. In the example, (600-466.67)/200 and (466.67-200)/400 both
                    // round to 0.67. A NaN never compares equal, so that case leaves the line
                    // unchanged.
                    if (Math.Round((lstLine[3].EndBasePoint.BasePoint3D.Z - ZB) / (lstLine[3].EndBasePoint.BasePoint3D.Y - Y1), 2) == Math.Round(k1, 2) &&
                         Math.Round((ZB - lstLine[0].EndBasePoint.BasePoint3D.Z) / (Y1 - lstLine[0].EndBasePoint.BasePoint3D.Y), 2) == Math.Round(k1, 2))
                    {
                        BuildHelper.BuildParameters(l.InputLengthFormula, dictValue, out dbLen7);
                        // The length is set to ZB, an absolute Z; this equals the pillar height
                        // because InitHourse puts the floor at Z 0.
                        dbLen7 = ZB;
                        l.InputLengthValue = dbLen7;
                        // Only a positive height moves the top point; zero or negative ZB leaves
                        // the geometry alone, though InputLengthValue keeps the value.
                        if (l.InputLengthValue > 0)
                        {
                            Point3D endInsert = ((devDept.Eyeshot.Entities.Point)bpEnd.BaseEntity).StartPoint;
                            // Copies X and Y from the pillar's start point so the pillar is
                            // vertical, then passes the point by ref to BuildHelper.ExtendLine
                            // along with the new length. Both H2 pillars receive the same ZB,
                            // because nothing in the calculation depends on which H2 pillar is
                            // being processed.
                            endInsert.X = ((devDept.Eyeshot.Entities.Point)bpStart.BaseEntity).StartPoint.X; endInsert.Y = ((devDept.Eyeshot.Entities.Point)bpStart.BaseEntity).StartPoint.Y;
                            BuildHelper.ExtendLine(((devDept.Eyeshot.Entities.Point)bpStart.BaseEntity).StartPoint, ref endInsert, l.InputLengthValue);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="writer"></param>
        public override void Serialize(ZalveZa.TD.BuildDesigner.Utils.FRWriter writer)
        {
            // The base class writes its data first; the six keys here must match those read back
            // in Deserialize.
            base.Serialize(writer);

            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("W", this.TotalDepth);
            writer.WriteFloat("W1", this.LeftWidth);
            writer.WriteFloat("W2", this.BottomWidth);
            writer.WriteFloat("L", this.TotalWidth);
            writer.WriteFloat("H1", this.FrontHeight);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="reader"></param>
        public override void Deserialize(ZalveZa.TD.BuildDesigner.Utils.FRReader reader)
        {

            // Values go through the setters, which do no checks, so a stored W1 at or above W is
            // kept until ReadBuildHouseParmValue next runs. m_BackW1Value is not restored and
            // keeps its current value, 0 on a new instance.
            base.Deserialize(reader);

            this.TotalHeight = reader.ReadFloat("H");
            this.TotalDepth = reader.ReadFloat("W");
            this.LeftWidth = reader.ReadFloat("W1");
            this.BottomWidth = reader.ReadFloat("W2");
            this.TotalWidth = reader.ReadFloat("L");
            this.FrontHeight = reader.ReadFloat("H1");
        }

        #region 四面筛选条件 取用于标尺的线
        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            // Takes the face's second line as the vertical ruler line and its third as the
            // horizontal one, so any face passed in needs at least three lines or the indexing
            // throws.
            lineVer = (BuildLine)face.BuildLines[1];
            lineHor = (BuildLine)face.BuildLines[2];
        }
        #endregion
    }
}
