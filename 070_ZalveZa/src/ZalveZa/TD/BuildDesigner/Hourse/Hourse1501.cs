/*
 * Defines a building model whose base is an eight-sided loop of floor lines, with eight vertical
 * pillars of length H1, an eight-edged top loop and eight slanted lines meeting at one ridge point
 * whose position is driven by formulas in L, H and H1. InitHourse creates all of these on the page
 * returned by FindPage, wiring each line and face to the points and lines it shares with its
 * neighbours. It keeps references to three floor points, the ridge point and one pillar for
 * dimensioning. CreateGauge and SelectedHouseGauge refresh those references by index through
 * BuildHelper and build linear dimensions for L, H and H1 from their current positions. The three
 * parameters are also shown in the property grid, returned as a name-to-text map, and written and
 * read by Serialize and Deserialize in a fixed order.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Eyeshot.Entities;
using System.ComponentModel;

using devDept.Graphics;
using devDept.Eyeshot.Labels;
using Point = devDept.Eyeshot.Entities.Point;
using Line = devDept.Eyeshot.Entities.Line;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse1501 : BuildHourse
    {
        public Hourse1501()
        {
        }

        public Hourse1501(BuildPage page)
            : base(page)
        {
        }

        #region 格式定义
        /// <summary>
        /// Backing field for L; the property adds no checks, so zero or negative values reach the
        /// formulas unchanged.
        /// </summary>
        float fL;
        /// <summary>
        /// 宽度
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public float L
        {
            get { return fL; }
            set { fL = value; }
        }
        float fH;
        /// <summary>
        /// 高度
        /// </summary>
        [Browsable(true), DisplayName("2:总高度H")]
        public float H
        {
            get { return fH; }
            set { fH = value; }
        }
        float fH1;
        /// <summary>
        /// 高度
        /// </summary>
        [DisplayName("3:房体高度H1"), Browsable(true)]
        public float H1
        {
            get { return fH1; }
            set { fH1 = value; }
        }

        #region 标注基准
        /// <summary>
        /// Gauge reference points: InitHourse seeds P_H1, P_H2 and P_H3 with floor points 7, 2 and
        /// 0 and P_H4 with the ridge point. The gauge methods overwrite them through ref calls
        /// before measuring, so after a gauge call their values come from BuildHelper, not from
        /// InitHourse.
        /// </summary>
        BuildPoint P_H1;
        BuildPoint P_H2;
        BuildPoint P_H3;
        BuildPoint P_H4;
        /// <summary>
        /// Pillar measured for H1; seeded with the first pillar and refreshed by
        /// GetFormulaBuildLine before each H1 dimension.
        /// </summary>
        BuildLine L_R;
        #endregion

        /// <summary>
        /// View type stamped on each of the three gauges CreateGauge adds.
        /// </summary>
        private const viewType GaugeViewType = (viewType)11;

        /// <summary>
        /// Fixed identifier for this model; the same number appears in the class name.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1501;
            }
        }


        #endregion

        #region 初始化数据
        /// <summary>
        /// Builds the model in a fixed order: floor points and lines, gauge references, top points,
        /// pillars, ridge point, top edges, slanted lines, and finally side and roof faces. Each
        /// step uses Point entities or BuildLine base lines made by earlier steps, so the steps
        /// cannot be reordered.
        /// </summary>
        public override void InitHourse()
        {
            #region 变量定义

            //绘图页面
            BuildPage MyPage;
            #endregion

            // The cast assumes FindPage returns a BuildPage; anything else throws
            // InvalidCastException here before anything is inserted.
            MyPage = (BuildPage)FindPage();

            #region 底面
            // Starting coordinates; some coincide (P5, P6 and P7 are all (0,80,0)), and the
            // intended sizes are written as formulas on the lines and ridge point below.
            Point3D P0 = new Point3D(0, 0, 0);
            Point3D P1 = new Point3D(300, 0, 0);
            Point3D P2 = new Point3D(300, 200, 0);
            Point3D P3 = new Point3D(220, 200, 0);
            Point3D P4 = new Point3D(220, 80, 0);
            Point3D P5 = new Point3D(0, 80, 0);
            Point3D P6 = new Point3D(0, 80, 0);
            Point3D P7 = new Point3D(0, 80, 0);

            // Each insert returns the page entity, cast to Point so the same entity can be passed
            // as an end of the floor line and pillar that meet there.
            Point P_Floor0 = (Point)MyPage.InsertPoint(this, P0, enPointMode.FloorPoint);
            Point P_Floor1 = (Point)MyPage.InsertPoint(this, P1, enPointMode.FloorPoint);
            Point P_Floor2 = (Point)MyPage.InsertPoint(this, P2, enPointMode.FloorPoint);
            Point P_Floor3 = (Point)MyPage.InsertPoint(this, P3, enPointMode.FloorPoint);
            Point P_Floor4 = (Point)MyPage.InsertPoint(this, P4, enPointMode.FloorPoint);
            Point P_Floor5 = (Point)MyPage.InsertPoint(this, P5, enPointMode.FloorPoint);
            Point P_Floor6 = (Point)MyPage.InsertPoint(this, P6, enPointMode.FloorPoint);
            Point P_Floor7 = (Point)MyPage.InsertPoint(this, P7, enPointMode.FloorPoint);

            // Floor points 0, 2 and 7 are kept in variables; they become the gauge references
            // P_H3, P_H2 and P_H1 below.
            BuildPoint BP_Floor0 = new BuildPoint(P_Floor0);
            new BuildPoint(P_Floor1);
            BuildPoint BP_Floor2 = new BuildPoint(P_Floor2);
            new BuildPoint(P_Floor3);
            new BuildPoint(P_Floor4);
            new BuildPoint(P_Floor5);
            new BuildPoint(P_Floor6);
            BuildPoint BP_Floor7 = new BuildPoint(P_Floor7);

            // Floor lines run P_Floor0 to 1 and on to 7, then back to 0. Each gets length L/(1+√2)
            // and start angle 135 degrees, the side and interior angle of a regular octagon that
            // measures L across opposite flats: for L = 100 the side is 100/2.4142 ≈ 41.42, and
            // 41.42 × (1+√2) gives back 100.
            BuildLine L_Floor0 = MyPage.InsertLine(this, P_Floor0, P_Floor1, enLineMode.FloorBase).EntityData as BuildLine;
            L_Floor0.InputLengthFormula = "L/(1+Math.sqrt(2))";
            L_Floor0.InputStartAngleFormula = "135";

            BuildLine L_Floor1 = MyPage.InsertLine(this, P_Floor1, P_Floor2, enLineMode.FloorBase).EntityData as BuildLine;
            L_Floor1.InputLengthFormula = "L/(1+Math.sqrt(2))";
            L_Floor1.InputStartAngleFormula = "135";

            BuildLine L_Floor2 = MyPage.InsertLine(this, P_Floor2, P_Floor3, enLineMode.FloorBase).EntityData as BuildLine;
            L_Floor2.InputLengthFormula = "L/(1+Math.sqrt(2))";
            L_Floor2.InputStartAngleFormula = "135";

            BuildLine L_Floor3 = MyPage.InsertLine(this, P_Floor3, P_Floor4, enLineMode.FloorBase).EntityData as BuildLine;
            L_Floor3.InputLengthFormula = "L/(1+Math.sqrt(2))";
            L_Floor3.InputStartAngleFormula = "135";

            BuildLine L_Floor4 = MyPage.InsertLine(this, P_Floor4, P_Floor5, enLineMode.FloorBase).EntityData as BuildLine;
            L_Floor4.InputLengthFormula = "L/(1+Math.sqrt(2))";
            L_Floor4.InputStartAngleFormula = "135";

            BuildLine L_Floor5 = MyPage.InsertLine(this, P_Floor5, P_Floor6, enLineMode.FloorBase).EntityData as BuildLine;
            L_Floor5.InputLengthFormula = "L/(1+Math.sqrt(2))";
            L_Floor5.InputStartAngleFormula = "135";

            BuildLine L_Floor6 = MyPage.InsertLine(this, P_Floor6, P_Floor7, enLineMode.FloorBase).EntityData as BuildLine;
            L_Floor6.InputLengthFormula = "L/(1+Math.sqrt(2))";
            L_Floor6.InputStartAngleFormula = "135";

            // The last floor line gets the angle but no length formula; it is flagged CloseLine
            // and joins P_Floor7 back to P_Floor0.
            BuildLine L_Floor7 = MyPage.InsertLine(this, P_Floor7, P_Floor0, enLineMode.FloorBase).EntityData as BuildLine;
            L_Floor7.InputStartAngleFormula = "135";
            L_Floor7.BuildLineType = enBuildLineType.CloseLine;

            // All eight floor lines get left face InSide and right face OutSide, with all four
            // numeric arguments zero.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, new BuildLine[] { L_Floor0, L_Floor1, L_Floor2, L_Floor3, L_Floor4, L_Floor5, L_Floor6, L_Floor7 });
            #endregion

            // Initial gauge references; CreateGauge and SelectedHouseGauge replace them by index
            // before measuring.
            P_H1 = BP_Floor7;
            P_H2 = BP_Floor2;
            P_H3 = BP_Floor0;

            #region 顶面点
            // Top points start at z = 200 and pair with floor points by index, so pillar i runs
            // from P_Floor i to P_Top i. As with the floor, several coincide (T3 and T5, T4 and
            // T6).
            Point3D T0 = new Point3D(300, 0, 200);
            Point3D T1 = new Point3D(300, 200, 200);
            Point3D T2 = new Point3D(220, 200, 200);
            Point3D T3 = new Point3D(220, 80, 200);
            Point3D T4 = new Point3D(0, 80, 200);
            Point3D T5 = new Point3D(220, 80, 200);
            Point3D T6 = new Point3D(0, 80, 200);
            Point3D T7 = new Point3D(0, 0, 200);

            Point P_Top0 = (Point)MyPage.InsertPoint(this, T0, enPointMode.MainSidePoint);
            Point P_Top1 = (Point)MyPage.InsertPoint(this, T1, enPointMode.MainSidePoint);
            Point P_Top2 = (Point)MyPage.InsertPoint(this, T2, enPointMode.MainSidePoint);
            Point P_Top3 = (Point)MyPage.InsertPoint(this, T3, enPointMode.MainSidePoint);
            Point P_Top4 = (Point)MyPage.InsertPoint(this, T4, enPointMode.MainSidePoint);
            Point P_Top5 = (Point)MyPage.InsertPoint(this, T5, enPointMode.MainSidePoint);
            Point P_Top6 = (Point)MyPage.InsertPoint(this, T6, enPointMode.MainSidePoint);
            Point P_Top7 = (Point)MyPage.InsertPoint(this, T7, enPointMode.MainSidePoint);
            #endregion

            #region 立柱
            // Every pillar's length formula is H1, so the top loop stands H1 above the floor loop;
            // the H1 gauge measures one of these pillars.
            BuildLine L_Pillar0 = MyPage.InsertLine(this, P_Floor0, P_Top0, enLineMode.PillarLine).EntityData as BuildLine;
            L_Pillar0.InputLengthFormula = "H1";
            BuildLine L_Pillar1 = MyPage.InsertLine(this, P_Floor1, P_Top1, enLineMode.PillarLine).EntityData as BuildLine;
            L_Pillar1.InputLengthFormula = "H1";
            BuildLine L_Pillar2 = MyPage.InsertLine(this, P_Floor2, P_Top2, enLineMode.PillarLine).EntityData as BuildLine;
            L_Pillar2.InputLengthFormula = "H1";
            BuildLine L_Pillar3 = MyPage.InsertLine(this, P_Floor3, P_Top3, enLineMode.PillarLine).EntityData as BuildLine;
            L_Pillar3.InputLengthFormula = "H1";
            BuildLine L_Pillar4 = MyPage.InsertLine(this, P_Floor4, P_Top4, enLineMode.PillarLine).EntityData as BuildLine;
            L_Pillar4.InputLengthFormula = "H1";
            BuildLine L_Pillar5 = MyPage.InsertLine(this, P_Floor5, P_Top5, enLineMode.PillarLine).EntityData as BuildLine;
            L_Pillar5.InputLengthFormula = "H1";
            BuildLine L_Pillar6 = MyPage.InsertLine(this, P_Floor6, P_Top6, enLineMode.PillarLine).EntityData as BuildLine;
            L_Pillar6.InputLengthFormula = "H1";
            BuildLine L_Pillar7 = MyPage.InsertLine(this, P_Floor7, P_Top7, enLineMode.PillarLine).EntityData as BuildLine;
            L_Pillar7.InputLengthFormula = "H1";

            // Pillar sides are the reverse of the floor lines (OutSide left, InSide right), with
            // 125 in the first and last numeric slots.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, new BuildLine[] { L_Pillar0, L_Pillar1, L_Pillar2, L_Pillar3, L_Pillar4, L_Pillar5, L_Pillar6, L_Pillar7 });
            // The first pillar becomes the H1 gauge reference.
            L_R = L_Pillar0;
            #endregion

            #region 人字脊
            // The ridge point is inserted as a BuildPointRidge so it can carry the three location
            // formulas set below, which express its position in L, H and H1.
            Point3D TopPoint = new Point3D(50, 50, 200);
            Point P_Ridge = (Point)MyPage.InsertPoint(this, TopPoint, enPointMode.RidgePoint);
            BuildPointRidge Pr_ax1 = P_Ridge.EntityData as BuildPointRidge;
            // X is half an octagon side and Y half the width: for L = 100, X ≈ 41.42 / 2 ≈ 20.71
            // and Y = 50.
            Pr_ax1.PointXLocationFormula = "L/(1+Math.sqrt(2))/2";
            Pr_ax1.PointYLocationFormula = "L/2";
            // Z is the height left once the body height H1 is taken from the total H: H = 300 and
            // H1 = 200 give 100.
            Pr_ax1.PointZLocationFormula = "H-H1";
            // The ridge point becomes the upper end of the H dimension.
            P_H4 = Pr_ax1;
            #endregion

            #region 顶边
            // Top edges mirror the floor loop, P_Top0 through 7 and back to 0, with the last edge
            // flagged CloseLine; they carry no length formulas.
            BuildLine L_Top0 = MyPage.InsertLine(this, P_Top0, P_Top1, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine L_Top1 = MyPage.InsertLine(this, P_Top1, P_Top2, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine L_Top2 = MyPage.InsertLine(this, P_Top2, P_Top3, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine L_Top3 = MyPage.InsertLine(this, P_Top3, P_Top4, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine L_Top4 = MyPage.InsertLine(this, P_Top4, P_Top5, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine L_Top5 = MyPage.InsertLine(this, P_Top5, P_Top6, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine L_Top6 = MyPage.InsertLine(this, P_Top6, P_Top7, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine L_Top7 = MyPage.InsertLine(this, P_Top7, P_Top0, enLineMode.MainSideLine).EntityData as BuildLine;
            L_Top7.BuildLineType = enBuildLineType.CloseLine;

            BuildLine[] TopLines = new BuildLine[] { L_Top0, L_Top1, L_Top2, L_Top3, L_Top4, L_Top5, L_Top6, L_Top7 };
            // Per-line widths and heights are set here first; SetBuildLineProperty then runs on
            // the same array afterwards with its own values.
            foreach (BuildLine line in TopLines)
            {
                line.LeftFaceSide = enFaceSide.InSide;
                line.RightFaceSide = enFaceSide.OutSide;
                line.ActuallyInWidth = 8;
                line.ActuallyOutWidth = 2;
                line.ActuallyTopHeight = 0;
                line.ActuallyBottomHeight = 10;
            }
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, TopLines);
            #endregion

            #region 脊线
            // Each top point gets a slanted line to the single ridge point, so the roof closes to
            // one apex over the eight-sided top loop.
            BuildLine L_Tip0 = MyPage.InsertLine(this, P_Top0, P_Ridge, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine L_Tip1 = MyPage.InsertLine(this, P_Top1, P_Ridge, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine L_Tip2 = MyPage.InsertLine(this, P_Top2, P_Ridge, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine L_Tip3 = MyPage.InsertLine(this, P_Top3, P_Ridge, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine L_Tip4 = MyPage.InsertLine(this, P_Top4, P_Ridge, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine L_Tip5 = MyPage.InsertLine(this, P_Top5, P_Ridge, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine L_Tip6 = MyPage.InsertLine(this, P_Top6, P_Ridge, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine L_Tip7 = MyPage.InsertLine(this, P_Top7, P_Ridge, enLineMode.TipSideLine).EntityData as BuildLine;

            BuildLine[] TipLines = new BuildLine[] { L_Tip0, L_Tip1, L_Tip2, L_Tip3, L_Tip4, L_Tip5, L_Tip6, L_Tip7 };
            foreach (BuildLine line in TipLines)
            {
                line.LeftFaceSide = enFaceSide.InSide;
                line.RightFaceSide = enFaceSide.OutSide;
                line.ActuallyInWidth = 5;
                line.ActuallyOutWidth = 5;
                line.ActuallyTopHeight = 0;
                line.ActuallyBottomHeight = 10;
            }
            // Same pattern as the top edges: per-line values first, then the helper call with 30,
            // 30, 0 and 60.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30, 30, 0, 60, TipLines);
            #endregion

            #region 最后生成
            //侧面
            MyPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { L_Floor0.BaseLine, L_Pillar0.BaseLine, L_Top0.BaseLine, L_Pillar1.BaseLine });
            // Each side face is bounded by floor line i, pillar i, top edge i and pillar i+1,
            // wrapping so the eighth face uses pillar 0; faces take the BaseLine geometry, so they
            // are inserted only after every line exists.
            MyPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { L_Floor1.BaseLine, L_Pillar1.BaseLine, L_Top1.BaseLine, L_Pillar2.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { L_Floor2.BaseLine, L_Pillar2.BaseLine, L_Top2.BaseLine, L_Pillar3.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { L_Floor3.BaseLine, L_Pillar3.BaseLine, L_Top3.BaseLine, L_Pillar4.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { L_Floor4.BaseLine, L_Pillar4.BaseLine, L_Top4.BaseLine, L_Pillar5.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { L_Floor5.BaseLine, L_Pillar5.BaseLine, L_Top5.BaseLine, L_Pillar6.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { L_Floor6.BaseLine, L_Pillar6.BaseLine, L_Top6.BaseLine, L_Pillar7.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { L_Floor7.BaseLine, L_Pillar7.BaseLine, L_Top7.BaseLine, L_Pillar0.BaseLine });

            //顶面
            MyPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { L_Top0.BaseLine, L_Tip0.BaseLine, L_Tip1.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { L_Top1.BaseLine, L_Tip1.BaseLine, L_Tip2.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { L_Top2.BaseLine, L_Tip2.BaseLine, L_Tip3.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { L_Top3.BaseLine, L_Tip3.BaseLine, L_Tip4.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { L_Top4.BaseLine, L_Tip4.BaseLine, L_Tip5.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { L_Top5.BaseLine, L_Tip5.BaseLine, L_Tip6.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { L_Top6.BaseLine, L_Tip6.BaseLine, L_Tip7.BaseLine });
            MyPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { L_Top7.BaseLine, L_Tip7.BaseLine, L_Tip0.BaseLine });
            #endregion
        }
        #endregion

        #region 要继承
        /// <summary>
        /// 根据指定剖面代号显示横断面标注
        /// </summary>
        /// <param name="strGaugeCode"></param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            Vector3D vDir;
            Point3D p;
            BuildPage ParentBuildPage;

            base.SelectedHouseGauge(strGaugeCode);
            vDir = new Vector3D(0, 0, 1);
            ParentBuildPage = (BuildPage)FindPage();
            // After the base call, the gauge label layer and every label on the view layout are
            // cleared, so only the dimension for the requested code remains shown.
            TDLayerIndex.RemoveWithLayerIndex(ParentBuildPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            ParentBuildPage.ViewLayout.Labels.Clear();

            // Codes are compared case-sensitively; only "L", "H" and "H1" draw anything. Any other
            // code leaves the layout cleared and the view along (0,0,1), and a null code throws
            // NullReferenceException here after the clearing has already happened.
            if (strGaugeCode.Equals("L"))
            {
                // P_H1 and P_H2 are refreshed by index through BuildHelper before measuring, so
                // the dimension follows current point positions rather than those stored by
                // InitHourse.
                BuildHelper.GetFormulaBuildPointRidge(this, 8, "", ref P_H1);
                BuildHelper.GetFormulaBuildPointRidge(this, 3, "", ref P_H2);
                p = new Point3D((P_H1.BasePoint3D.X + P_H2.BasePoint3D.X) / 2, (P_H1.BasePoint3D.Y + P_H2.BasePoint3D.Y) / 2 - 1500, (P_H1.BasePoint3D.Z + P_H2.BasePoint3D.Z) / 2);
                // Measures between the two points in the XY plane, with the third point placing
                // the dimension line and 300 as text height.
                LinearDim testP = new LinearDim(Plane.XY, P_H1.BasePoint3D, P_H2.BasePoint3D, new Point3D(p.X, p.Y - 200, p.Z), 300);
                testP.LineWeight = 5;
                ParentBuildPage.ViewLayout.Labels.Add(new LeaderAndText(p, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                ParentBuildPage.ViewLayout.Entities.Add(testP, 15, System.Drawing.Color.Red);
                // The L view tilts 45 degrees between -Y and +Z, the same direction GetViewVector
                // returns.
                vDir = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildPointRidge(this, 17, "", ref P_H4);
                BuildHelper.GetFormulaBuildPointRidge(this, 1, "", ref P_H3);
                Plane planeH = Plane.ZX;
                Point3D psh = new Point3D((P_H4.BasePoint3D.X + P_H3.BasePoint3D.X) / 2, (P_H4.BasePoint3D.Y + P_H3.BasePoint3D.Y) / 2, (P_H4.BasePoint3D.Z + P_H3.BasePoint3D.Z) / 2);
                LinearDim testPh = new LinearDim(planeH, P_H4.BasePoint3D, P_H3.BasePoint3D, new Point3D(psh.X - 1000, psh.Y, psh.Z), 300);
                testPh.LineWeight = 5;
                ParentBuildPage.ViewLayout.Labels.Add(new LeaderAndText(psh, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                ParentBuildPage.ViewLayout.Entities.Add(testPh, 15, System.Drawing.Color.Red);
                vDir = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                // L_R is replaced by a line fetched by index, with the gauge code passed along.
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref L_R);
                Plane tp5 = Plane.ZX;
                // A half turn about Z through the origin keeps the Z axis but reverses the X
                // direction and the normal (Z × X = +Y becomes -Y), so the dimension is laid out
                // as seen from the opposite side.
                tp5.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                // The casts assume both ends of the line are BuildPoint; spanning the two ends
                // makes the dimension read the pillar's length.
                BuildPoint bpStart = (BuildPoint)L_R.StartBasePoint;
                BuildPoint bpEnd = (BuildPoint)L_R.EndBasePoint;
                Point3D p1 = new Point3D((bpStart.BasePoint3D.X + bpEnd.BasePoint3D.X) / 2, (bpStart.BasePoint3D.Y + bpEnd.BasePoint3D.Y) / 2, (bpStart.BasePoint3D.Z + bpEnd.BasePoint3D.Z) / 2);
                LinearDim H1testP = new LinearDim(tp5, bpStart.BasePoint3D, bpEnd.BasePoint3D, new Point3D(p1.X - 200, p1.Y, p1.Z), 300);
                H1testP.LineWeight = 5;
                ParentBuildPage.ViewLayout.Labels.Add(new LeaderAndText(p1, strGaugeCode, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0)));
                ParentBuildPage.ViewLayout.Entities.Add(H1testP, 15, System.Drawing.Color.Red);
                vDir = new Vector3D(0, -1, 0);
            }

            // Applies the chosen view direction after the label and dimension are in place.
            ParentBuildPage.ViewLayout.SetView(vDir, true, 10, false);
        }

        #region 格式輸出
        /// <summary>
        /// Rebuilds Gauges from scratch with three entries named L, H and H1 in that order, each
        /// holding a LinearDim and a label that carries the measured value; unlike
        /// SelectedHouseGauge it adds nothing to the view layout.
        /// </summary>
        public override void CreateGauge()
        {
            string strEB;
            Point3D p;
            Point3D p2, p3;
            BuildGauge Frame;
            BuildGauge Frame2;
            BuildGauge Frame4;

            Gauges.Clear();
            // Refreshes P_H1, P_H2 and P_H4 with the same indices SelectedHouseGauge uses; P_H3 is
            // not read here.
            BuildHelper.GetFormulaBuildPointRidge(this, 8, "", ref P_H1);
            BuildHelper.GetFormulaBuildPointRidge(this, 3, "", ref P_H2);
            BuildHelper.GetFormulaBuildPointRidge(this, 17, "", ref P_H4);

            //L
            strEB = "L";
            // Y is fixed at -300 rather than offset from the points, so the L label stays at that
            // depth whatever the points' Y.
            p = new Point3D((P_H1.BasePoint3D.X + P_H2.BasePoint3D.X) / 2, -300, (P_H1.BasePoint3D.Z + P_H2.BasePoint3D.Z) / 2);
            LinearDim testP1 = new LinearDim(Plane.XY, P_H1.BasePoint3D, P_H2.BasePoint3D, new Point3D(p.X, p.Y, p.Z), 300);
            testP1.LineWeight = 5;
            // A single space hides the dimension's own text; the value appears in the gauge label
            // instead, formatted "0.##": a distance of 1234.567 reads "L:1234.57", and 1200 reads
            // "L:1200".
            testP1.TextOverride = " ";
            string strYZ = strEB + ":" + testP1.Distance.ToString("0.##");
            Frame = new BuildGauge();
            Frame.Name = strEB;
            Frame.GaugeLabel = new LeaderAndText(p, strYZ, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            Frame.BaseEntity = testP1;
            Frame.ViewType = GaugeViewType;
            Gauges.Add(Frame);

            //H
            strEB = "H";
            Plane planeH = Plane.ZX;
            // The H label sits 300 toward negative X from P_H1, at P_H4's Y, halfway between the
            // two heights.
            p2 = new Point3D(P_H1.BasePoint3D.X - 300, P_H4.BasePoint3D.Y, (P_H4.BasePoint3D.Z + P_H1.BasePoint3D.Z) / 2);
            // The second point takes P_H1's X and Z but P_H4's Y, so both measured points share
            // one Y and lie in a plane parallel to ZX.
            LinearDim testh = new LinearDim(planeH, P_H4.BasePoint3D, new Point3D(P_H1.BasePoint3D.X, P_H4.BasePoint3D.Y, P_H1.BasePoint3D.Z), new Point3D(p2.X, p2.Y, p2.Z), 300);
            testh.LineWeight = 5;
            testh.TextOverride = " ";
            string strYZ1 = strEB + ":" + testh.Distance.ToString("0.##");
            Frame2 = new BuildGauge();
            Frame2.Name = strEB;
            Frame2.GaugeLabel = new LeaderAndText(p2, strYZ1, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            Frame2.BaseEntity = testh;
            Frame2.ViewType = GaugeViewType;
            Gauges.Add(Frame2);

            //H1
            strEB = "H1";
            // Same pillar refresh and flipped plane as the H1 case of SelectedHouseGauge, except
            // that label and dimension line share one point, 300 toward negative X from the
            // pillar's midpoint.
            BuildHelper.GetFormulaBuildLine(this, 9, strEB, ref L_R);
            Plane tp5 = Plane.ZX;
            tp5.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            BuildPoint bpStart = (BuildPoint)L_R.StartBasePoint;
            BuildPoint bpEnd = (BuildPoint)L_R.EndBasePoint;
            p3 = new Point3D((bpStart.BasePoint3D.X + bpEnd.BasePoint3D.X) / 2 - 300, (bpStart.BasePoint3D.Y + bpEnd.BasePoint3D.Y) / 2, (bpStart.BasePoint3D.Z + bpEnd.BasePoint3D.Z) / 2);
            LinearDim tp10 = new LinearDim(tp5, bpStart.BasePoint3D, bpEnd.BasePoint3D, new Point3D(p3.X, p3.Y, p3.Z), 300);
            tp10.LineWeight = 5;
            tp10.TextOverride = " ";
            string strRZ1 = strEB + ":" + tp10.Distance.ToString("0.##");
            Frame4 = new BuildGauge();
            Frame4.Name = strEB;
            Frame4.GaugeLabel = new LeaderAndText(p3, strRZ1, new System.Drawing.Font("Tahoma", 20), System.Drawing.Color.Red, new Vector2D(0, 0));
            Frame4.BaseEntity = tp10;
            Frame4.ViewType = GaugeViewType;
            Gauges.Add(Frame4);
        }
        #endregion

        /// <summary>
        /// 指定面顯示視圖角度
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base override is called, then the same direction (0,-1,1) is returned for every
            // face, the 45-degree tilt also used for the L gauge view.
            base.GetViewVector(face);
            return new Vector3D(0, -1, 1);
        }
        /// <summary>
        /// 读取横断面参数
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // Keys match the names L, H and H1 used in the formulas InitHourse sets; values come
            // from float.ToString() under the current culture, so the decimal separator can differ
            // between machines.
            return new Dictionary<string, string>()
            {
         {"L",this.L.ToString()},
         {"H",this.H.ToString()},
         {"H1",this.H1.ToString()}
            };
        }
        #region 序列化存储及解析数据
        public override void Serialize(FRWriter writer)
        {
            // Base data is written first, then L, H and H1 by name; Deserialize reads them in the
            // same order with the same names, so a new parameter has to be added to both.
            base.Serialize(writer);
            writer.WriteFloat("L", L);
            writer.WriteFloat("H", H);
            writer.WriteFloat("H1", H1);
        }

        public override void Deserialize(FRReader reader)
        {
            // Mirrors Serialize: base data first, then the three named floats assigned through
            // their properties.
            base.Deserialize(reader);
            L = reader.ReadFloat("L");
            H = reader.ReadFloat("H");
            H1 = reader.ReadFloat("H1");
        }
        #endregion
        #endregion
    }
}
