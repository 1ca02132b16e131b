/*
 * Defines a house unit, with ID 1502, whose three parameters L, H and H1 are edited through the
 * property grid, stored by the writer and reader, and exposed by name for the formulas attached to
 * its geometry. InitHourse builds the model on its page: a six-cornered floor outline, six pillars
 * up to an upper outline, six lines rising from the upper corners to one ridge point, and the side
 * and top surfaces those lines enclose. It keeps the corner, ridge and pillar objects in fields so
 * that CreateGauge and SelectedHouseGauge can later refresh them through BuildHelper and place
 * width and height dimensions between them. InitHourse therefore has to run before either gauge
 * method. CreateGauge fills the stored gauge list, while SelectedHouseGauge draws a single gauge
 * straight into the view and turns the camera towards it.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.TD.BuildDesigner;
using ZalveZa.TD.BuildDesigner.Utils;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// House unit 1502; geometry and gauges are built on the BuildPage the instance belongs to,
    /// found through FindPage.
    /// </summary>
    public class Hourse1502 : BuildHourse
    {
        public Hourse1502()
        {
        }

        public Hourse1502(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Cast from a raw number and assigned as the ViewType of all three gauges that CreateGauge
        /// builds.
        /// </summary>
        private const viewType GaugeViewType = (viewType)11;

        /// <summary>
        /// Backing values for the L, H and H1 parameters; they are read and written only through
        /// the properties below, which accept any float without checking it.
        /// </summary>
        private float fL;
        private float fH;
        private float fH1;
        /// <summary>
        /// These references are set in InitHourse and are then passed by ref to BuildHelper in the
        /// gauge methods, which may replace them before their coordinates are read.
        /// </summary>
        private BuildPoint widthStartPoint;
        private BuildPoint widthEndPoint;
        private BuildPoint heightBasePoint;
        private BuildPoint ridgePoint;
        private BuildLine roomHeightLine;

        /// <summary>
        /// The property grid shows parameters in the order set by the numeric prefix of each
        /// display name.
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public float TotalWidth
        {
            get
            {
                return fL;
            }
            set
            {
                fL = value;
            }
        }

        [DisplayName("2:总高度H"), Browsable(true)]
        public float TotalHeight
        {
            get
            {
                return fH;
            }
            set
            {
                fH = value;
            }
        }

        [DisplayName("3:房体高度H1"), Browsable(true)]
        public float RoomHeight
        {
            get
            {
                return fH1;
            }
            set
            {
                fH1 = value;
            }
        }
        /// <summary>
        /// Fixed identifier for this unit type; the gauge methods and InitHourse do not read it.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1502;
            }
        }

        /// <summary>
        /// Builds the full model in dependency order: points first, then the lines between them,
        /// then surfaces that reference those lines' BaseLine entities, so that each step only uses
        /// objects already inserted.
        /// </summary>
        public override void InitHourse()
        {
            BuildLine LineA1, LineA2, LineA3, LineA4, LineA5, LineA6;
            BuildLine LineC1, LineC2, LineC3, LineC4, LineC5, LineC6;
            BuildLine LineB1, LineB2, LineB3, LineB4, LineB5, LineB6;
            BuildLine LineD1, LineD2, LineD3, LineD4, LineD5, LineD6;

            // Assumes the owning page is a BuildPage; otherwise the cast throws before anything is
            // inserted.
            BuildPage p = (BuildPage)this.FindPage();

            //设定这些点的坐标
            Point3D point1 = new Point3D(0, 0, 0);
            // The six floor corners at Z = 0 run (0,0) → (300,0) → (300,200) → (220,200) →
            // (220,80) → (0,80), an L-shaped outline. These are only starting coordinates, because
            // the lines carry formula strings in L.
            Point3D point2 = new Point3D(300, 0, 0);
            Point3D point3 = new Point3D(300, 200, 0);
            Point3D point4 = new Point3D(220, 200, 0);
            Point3D point5 = new Point3D(220, 80, 0);
            Point3D point6 = new Point3D(0, 80, 0);

            //先插入所有的点
            Point point1_Point = p.InsertPoint(this, point1, enPointMode.FloorPoint);
            // Each InsertPoint registers the corner with this house as a floor point, and the
            // returned Point entity becomes the endpoint for the lines that follow.
            Point point2_Point = p.InsertPoint(this, point2, enPointMode.FloorPoint);
            Point point3_Point = p.InsertPoint(this, point3, enPointMode.FloorPoint);
            Point point4_Point = p.InsertPoint(this, point4, enPointMode.FloorPoint);
            Point point5_Point = p.InsertPoint(this, point5, enPointMode.FloorPoint);
            Point point6_Point = p.InsertPoint(this, point6, enPointMode.FloorPoint);

            // The wrappers for point1, point3 and point6 are kept because they seed
            // heightBasePoint, widthEndPoint and widthStartPoint further down.
            BuildPoint point1_Build = new BuildPoint(point1_Point);
            new BuildPoint(point2_Point);
            BuildPoint point3_Build = new BuildPoint(point3_Point);
            new BuildPoint(point4_Point);
            new BuildPoint(point5_Point);
            BuildPoint point6_Build = new BuildPoint(point6_Point);

            //更改关键点和线的值
            Line line1_Line = p.InsertLine(this, point1_Point, point2_Point, enLineMode.FloorBase);
            LineA1 = line1_Line.EntityData as BuildLine;
            // Every floor edge gets the same length formula "L/2" and start angle "120". For
            // example, with L = 300 each edge's formula gives 150.
            LineA1.InputLengthFormula = "L/2";
            LineA1.InputStartAngleFormula = "120";
            Line line2_Line = p.InsertLine(this, point2_Point, point3_Point, enLineMode.FloorBase);
            LineA2 = line2_Line.EntityData as BuildLine;
            LineA2.InputLengthFormula = "L/2";
            LineA2.InputStartAngleFormula = "120";
            Line line3_Line = p.InsertLine(this, point3_Point, point4_Point, enLineMode.FloorBase);
            LineA3 = line3_Line.EntityData as BuildLine;
            LineA3.InputLengthFormula = "L/2";
            LineA3.InputStartAngleFormula = "120";
            Line line4_Line = p.InsertLine(this, point4_Point, point5_Point, enLineMode.FloorBase);
            LineA4 = line4_Line.EntityData as BuildLine;
            LineA4.InputLengthFormula = "L/2";
            LineA4.InputStartAngleFormula = "120";
            Line line5_Line = p.InsertLine(this, point5_Point, point6_Point, enLineMode.FloorBase);
            LineA5 = line5_Line.EntityData as BuildLine;
            LineA5.InputLengthFormula = "L/2";
            LineA5.InputStartAngleFormula = "120";
            Line line6_Line = p.InsertLine(this, point6_Point, point1_Point, enLineMode.FloorBase);
            LineA6 = line6_Line.EntityData as BuildLine;
            LineA6.InputLengthFormula = "L/2";
            LineA6.InputStartAngleFormula = "120";
            // Only the edge that returns to the first corner is flagged as the closing line of the
            // ring.
            LineA6.BuildLineType = enBuildLineType.CloseLine;
            // Applies one set of face sides and four numeric values to all six floor edges in one
            // call.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f,
                new BuildLine[] { LineA1, LineA2, LineA3, LineA4, LineA5, LineA6 });

            // Corners 6 and 3 bound the L width gauge, and corner 1 is the lower end of the H
            // gauge in SelectedHouseGauge.
            widthStartPoint = point6_Build;
            widthEndPoint = point3_Build;
            heightBasePoint = point1_Build;

            // Upper corners sit at Z = 200 and reuse the floor X and Y values, so each pillar
            // starts out vertical.
            Point3D point7 = new Point3D(300, 0, 200);
            Point3D point8 = new Point3D(300, 200, 200);
            Point3D point9 = new Point3D(220, 200, 200);
            Point3D point10 = new Point3D(220, 80, 200);
            Point3D point11 = new Point3D(0, 80, 200);
            Point3D point12 = new Point3D(220, 80, 200);
            Point point7_Point = p.InsertPoint(this, point7, enPointMode.MainSidePoint);
            Point point8_Point = p.InsertPoint(this, point8, enPointMode.MainSidePoint);
            Point point9_Point = p.InsertPoint(this, point9, enPointMode.MainSidePoint);
            Point point10_Point = p.InsertPoint(this, point10, enPointMode.MainSidePoint);
            Point point11_Point = p.InsertPoint(this, point11, enPointMode.MainSidePoint);
            Point point12_Point = p.InsertPoint(this, point12, enPointMode.MainSidePoint);

            // Pillar i joins floor corner i to its upper corner. Its length formula "H1" uses the
            // same name that ReadBuildHouseParmValue supplies.
            Line line7_Line = p.InsertLine(this, point1_Point, point7_Point, enLineMode.PillarLine);
            LineC1 = line7_Line.EntityData as BuildLine;
            LineC1.InputLengthFormula = "H1";
            Line line8_Line = p.InsertLine(this, point2_Point, point8_Point, enLineMode.PillarLine);
            LineC2 = line8_Line.EntityData as BuildLine;
            LineC2.InputLengthFormula = "H1";
            Line line9_Line = p.InsertLine(this, point3_Point, point9_Point, enLineMode.PillarLine);
            LineC3 = line9_Line.EntityData as BuildLine;
            LineC3.InputLengthFormula = "H1";
            Line line10_Line = p.InsertLine(this, point4_Point, point10_Point, enLineMode.PillarLine);
            LineC4 = line10_Line.EntityData as BuildLine;
            LineC4.InputLengthFormula = "H1";
            Line line11_Line = p.InsertLine(this, point5_Point, point11_Point, enLineMode.PillarLine);
            LineC5 = line11_Line.EntityData as BuildLine;
            LineC5.InputLengthFormula = "H1";
            Line line12_Line = p.InsertLine(this, point6_Point, point12_Point, enLineMode.PillarLine);
            LineC6 = line12_Line.EntityData as BuildLine;
            LineC6.InputLengthFormula = "H1";
            // The face sides are passed in the reverse order of the floor and top rings, OutSide
            // first.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f,
                new BuildLine[] { LineC1, LineC2, LineC3, LineC4, LineC5, LineC6 });

            // LineC1 was created as line7, which is why the gauge methods later pass 7 when they
            // refresh roomHeightLine.
            roomHeightLine = LineC1;

            // Single apex shared by all six rising lines. Its location comes from formulas, so the
            // Point3D is only where it starts out.
            Point3D point13 = new Point3D(50, 50, 200);
            Point point13_Point = p.InsertPoint(this, point13, enPointMode.RidgePoint);
            // Relies on RidgePoint mode attaching a BuildPointRidge; the location formulas below
            // need that type.
            BuildPointRidge point13_Ridge = point13_Point.EntityData as BuildPointRidge;
            // For L = 300, "L/4" gives 75 and "L/2*Math.sqrt(3)/2" gives 150 × 0.866 ≈ 129.9.
            // "H-H1" is the gap between total height and room height, for example 500 − 200 = 300.
            point13_Ridge.PointXLocationFormula = "L/4";
            point13_Ridge.PointYLocationFormula = "L/2*Math.sqrt(3)/2";
            point13_Ridge.PointZLocationFormula = "H-H1";

            ridgePoint = point13_Ridge;

            // The top ring mirrors the floor ring, edge i running from upper corner i to the next
            // and the sixth edge closing back on point7.
            Line line13_Line = p.InsertLine(this, point7_Point, point8_Point, enLineMode.MainSideLine);
            LineB1 = line13_Line.EntityData as BuildLine;
            Line line14_Line = p.InsertLine(this, point8_Point, point9_Point, enLineMode.MainSideLine);
            LineB2 = line14_Line.EntityData as BuildLine;
            Line line15_Line = p.InsertLine(this, point9_Point, point10_Point, enLineMode.MainSideLine);
            LineB3 = line15_Line.EntityData as BuildLine;
            Line line16_Line = p.InsertLine(this, point10_Point, point11_Point, enLineMode.MainSideLine);
            LineB4 = line16_Line.EntityData as BuildLine;
            Line line17_Line = p.InsertLine(this, point11_Point, point12_Point, enLineMode.MainSideLine);
            LineB5 = line17_Line.EntityData as BuildLine;
            Line line18_Line = p.InsertLine(this, point12_Point, point7_Point, enLineMode.MainSideLine);
            LineB6 = line18_Line.EntityData as BuildLine;
            LineB6.BuildLineType = enBuildLineType.CloseLine;

            // These left and right sides match the first two arguments of the SetBuildLineProperty
            // call for this ring.
            LineB6.LeftFaceSide = enFaceSide.InSide;
            LineB5.LeftFaceSide = enFaceSide.InSide;
            LineB4.LeftFaceSide = enFaceSide.InSide;
            LineB3.LeftFaceSide = enFaceSide.InSide;
            LineB2.LeftFaceSide = enFaceSide.InSide;
            LineB1.LeftFaceSide = enFaceSide.InSide;
            LineB6.RightFaceSide = enFaceSide.OutSide;
            LineB5.RightFaceSide = enFaceSide.OutSide;
            LineB4.RightFaceSide = enFaceSide.OutSide;
            LineB3.RightFaceSide = enFaceSide.OutSide;
            LineB2.RightFaceSide = enFaceSide.OutSide;
            LineB1.RightFaceSide = enFaceSide.OutSide;
            // Top ring widths are 8 inside and 2 outside, with top height 0 and bottom height 10.
            LineB6.ActuallyInWidth = 8;
            LineB5.ActuallyInWidth = 8;
            LineB4.ActuallyInWidth = 8;
            LineB3.ActuallyInWidth = 8;
            LineB2.ActuallyInWidth = 8;
            LineB1.ActuallyInWidth = 8;
            LineB6.ActuallyOutWidth = 2;
            LineB5.ActuallyOutWidth = 2;
            LineB4.ActuallyOutWidth = 2;
            LineB3.ActuallyOutWidth = 2;
            LineB2.ActuallyOutWidth = 2;
            LineB1.ActuallyOutWidth = 2;
            LineB6.ActuallyTopHeight = 0;
            LineB5.ActuallyTopHeight = 0;
            LineB4.ActuallyTopHeight = 0;
            LineB3.ActuallyTopHeight = 0;
            LineB2.ActuallyTopHeight = 0;
            LineB1.ActuallyTopHeight = 0;
            LineB6.ActuallyBottomHeight = 10;
            LineB5.ActuallyBottomHeight = 10;
            LineB4.ActuallyBottomHeight = 10;
            LineB3.ActuallyBottomHeight = 10;
            LineB2.ActuallyBottomHeight = 10;
            LineB1.ActuallyBottomHeight = 10;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f,
                new BuildLine[] { LineB1, LineB2, LineB3, LineB4, LineB5, LineB6 });

            // Each rising line goes from an upper corner to point13, so all six meet at the ridge
            // point and close the roof.
            Line line19_Line = p.InsertLine(this, point7_Point, point13_Point, enLineMode.TipSideLine);
            LineD1 = line19_Line.EntityData as BuildLine;
            Line line20_Line = p.InsertLine(this, point8_Point, point13_Point, enLineMode.TipSideLine);
            LineD2 = line20_Line.EntityData as BuildLine;
            Line line21_Line = p.InsertLine(this, point9_Point, point13_Point, enLineMode.TipSideLine);
            LineD3 = line21_Line.EntityData as BuildLine;
            Line line22_Line = p.InsertLine(this, point10_Point, point13_Point, enLineMode.TipSideLine);
            LineD4 = line22_Line.EntityData as BuildLine;
            Line line23_Line = p.InsertLine(this, point11_Point, point13_Point, enLineMode.TipSideLine);
            LineD5 = line23_Line.EntityData as BuildLine;
            Line line24_Line = p.InsertLine(this, point12_Point, point13_Point, enLineMode.TipSideLine);
            LineD6 = line24_Line.EntityData as BuildLine;

            LineD6.LeftFaceSide = enFaceSide.InSide;
            LineD5.LeftFaceSide = enFaceSide.InSide;
            LineD4.LeftFaceSide = enFaceSide.InSide;
            LineD3.LeftFaceSide = enFaceSide.InSide;
            LineD2.LeftFaceSide = enFaceSide.InSide;
            LineD1.LeftFaceSide = enFaceSide.InSide;
            LineD6.RightFaceSide = enFaceSide.OutSide;
            LineD5.RightFaceSide = enFaceSide.OutSide;
            LineD4.RightFaceSide = enFaceSide.OutSide;
            LineD3.RightFaceSide = enFaceSide.OutSide;
            LineD2.RightFaceSide = enFaceSide.OutSide;
            LineD1.RightFaceSide = enFaceSide.OutSide;
            // Rising lines use equal widths of 5 on each side, with top height 0 and bottom height
            // 10. This differs from the top ring's 8/2 split.
            LineD6.ActuallyInWidth = 5;
            LineD5.ActuallyInWidth = 5;
            LineD4.ActuallyInWidth = 5;
            LineD3.ActuallyInWidth = 5;
            LineD2.ActuallyInWidth = 5;
            LineD1.ActuallyInWidth = 5;
            LineD6.ActuallyOutWidth = 5;
            LineD5.ActuallyOutWidth = 5;
            LineD4.ActuallyOutWidth = 5;
            LineD3.ActuallyOutWidth = 5;
            LineD2.ActuallyOutWidth = 5;
            LineD1.ActuallyOutWidth = 5;
            LineD6.ActuallyTopHeight = 0;
            LineD5.ActuallyTopHeight = 0;
            LineD4.ActuallyTopHeight = 0;
            LineD3.ActuallyTopHeight = 0;
            LineD2.ActuallyTopHeight = 0;
            LineD1.ActuallyTopHeight = 0;
            LineD6.ActuallyBottomHeight = 10;
            LineD5.ActuallyBottomHeight = 10;
            LineD4.ActuallyBottomHeight = 10;
            LineD3.ActuallyBottomHeight = 10;
            LineD2.ActuallyBottomHeight = 10;
            LineD1.ActuallyBottomHeight = 10;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f,
                new BuildLine[] { LineD1, LineD2, LineD3, LineD4, LineD5, LineD6 });

            // Side wall i is bounded by floor edge i, the next pillar, top edge i and pillar i.
            // The sixth wall wraps round to pillar C1. BaseLine must be a Line entity for these
            // casts to succeed.
            p.InsertSurface(this, enSurfaceMode.SideFace,
                       new Line[] { (Line)LineA1.BaseLine, (Line)LineC2.BaseLine, (Line)LineB1.BaseLine, (Line)LineC1.BaseLine });
            p.InsertSurface(this, enSurfaceMode.SideFace,
                       new Line[] { (Line)LineA2.BaseLine, (Line)LineC3.BaseLine, (Line)LineB2.BaseLine, (Line)LineC2.BaseLine });
            p.InsertSurface(this, enSurfaceMode.SideFace,
                       new Line[] { (Line)LineA3.BaseLine, (Line)LineC4.BaseLine, (Line)LineB3.BaseLine, (Line)LineC3.BaseLine });
            p.InsertSurface(this, enSurfaceMode.SideFace,
                       new Line[] { (Line)LineA4.BaseLine, (Line)LineC5.BaseLine, (Line)LineB4.BaseLine, (Line)LineC4.BaseLine });
            p.InsertSurface(this, enSurfaceMode.SideFace,
                       new Line[] { (Line)LineA5.BaseLine, (Line)LineC6.BaseLine, (Line)LineB5.BaseLine, (Line)LineC5.BaseLine });
            p.InsertSurface(this, enSurfaceMode.SideFace,
                       new Line[] { (Line)LineA6.BaseLine, (Line)LineC1.BaseLine, (Line)LineB6.BaseLine, (Line)LineC6.BaseLine });

            // Roof triangle i is bounded by top edge i and the two rising lines from its ends. The
            // sixth triangle wraps round to LineD1.
            p.InsertSurface(this, enSurfaceMode.TopFace,
                       new Line[] { (Line)LineB1.BaseLine, (Line)LineD2.BaseLine, (Line)LineD1.BaseLine });
            p.InsertSurface(this, enSurfaceMode.TopFace,
                       new Line[] { (Line)LineB2.BaseLine, (Line)LineD2.BaseLine, (Line)LineD3.BaseLine });
            p.InsertSurface(this, enSurfaceMode.TopFace,
                       new Line[] { (Line)LineB3.BaseLine, (Line)LineD3.BaseLine, (Line)LineD4.BaseLine });
            p.InsertSurface(this, enSurfaceMode.TopFace,
                       new Line[] { (Line)LineB4.BaseLine, (Line)LineD4.BaseLine, (Line)LineD5.BaseLine });
            p.InsertSurface(this, enSurfaceMode.TopFace,
                       new Line[] { (Line)LineB5.BaseLine, (Line)LineD5.BaseLine, (Line)LineD6.BaseLine });
            p.InsertSurface(this, enSurfaceMode.TopFace,
                       new Line[] { (Line)LineB6.BaseLine, (Line)LineD6.BaseLine, (Line)LineD1.BaseLine });
        }

        /// <summary>
        /// 显示标尺
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs first, and then any gauge drawn earlier is removed from the
            // gauge label layer and the label list. Only the gauge requested now stays visible.
            base.SelectedHouseGauge(strGaugeCode);
            // This default camera direction is still applied when the code matches none of "L",
            // "H" or "H1", leaving the view cleared and looking down the Z axis.
            Vector3D viewVector = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();
            Point3D dimPoint;
            LinearDim linearDim;

            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            if (strGaugeCode.Equals("L"))
            {
                // Refreshes the width endpoints before reading coordinates. Indices 6 and 3 follow
                // the corner numbering used in InitHourse.
                BuildHelper.GetFormulaBuildPointRidge(this, 6, "", ref widthStartPoint);
                BuildHelper.GetFormulaBuildPointRidge(this, 3, "", ref widthEndPoint);
                // The label sits at the midpoint of the two corners, moved 1500 back along Y. With
                // the initial corners (0,80,0) and (300,200,0) that gives (150,-1360,0), and the
                // dimension line is drawn 200 further back.
                dimPoint = new Point3D((widthStartPoint.BasePoint3D.X + widthEndPoint.BasePoint3D.X) / 2, (widthStartPoint.BasePoint3D.Y + widthEndPoint.BasePoint3D.Y) / 2 - 1500, (widthStartPoint.BasePoint3D.Z + widthEndPoint.BasePoint3D.Z) / 2);
                linearDim = new LinearDim(Plane.XY, widthStartPoint.BasePoint3D, widthEndPoint.BasePoint3D, new Point3D(dimPoint.X, dimPoint.Y - 200, dimPoint.Z), 300);
                linearDim.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDim, 15, Color.Red);
                // Views the width from the front and above, so that the XY-plane dimension is
                // readable.
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // Index 13 is the ridge point and index 1 is the floor origin corner, the two ends
                // of the total height.
                BuildHelper.GetFormulaBuildPointRidge(this, 13, "", ref ridgePoint);
                BuildHelper.GetFormulaBuildPointRidge(this, 1, "", ref heightBasePoint);
                // The height dimension lies in the ZX plane and is offset 1000 in −X from the
                // midpoint, so it stands beside the house rather than through it.
                Plane plane = Plane.ZX;
                dimPoint = new Point3D((ridgePoint.BasePoint3D.X + heightBasePoint.BasePoint3D.X) / 2, (ridgePoint.BasePoint3D.Y + heightBasePoint.BasePoint3D.Y) / 2, (ridgePoint.BasePoint3D.Z + heightBasePoint.BasePoint3D.Z) / 2);
                linearDim = new LinearDim(plane, ridgePoint.BasePoint3D, heightBasePoint.BasePoint3D, new Point3D(dimPoint.X - 1000, dimPoint.Y, dimPoint.Z), 300);
                linearDim.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDim, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                // Refreshes the pillar that InitHourse created as line7 and passes the gauge code,
                // as CreateGauge also does for H1.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref roomHeightLine);
                Plane plane1 = Plane.ZX;
                // Turns the ZX plane half a turn about the Z axis before the pillar dimension is
                // laid out in it.
                plane1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D startPoint = roomHeightLine.StartBasePoint.BasePoint3D;
                Point3D endPoint = roomHeightLine.EndBasePoint.BasePoint3D;
                dimPoint = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                linearDim = new LinearDim(plane1, roomHeightLine.StartBasePoint.BasePoint3D, roomHeightLine.EndBasePoint.BasePoint3D, new Point3D(dimPoint.X - 200, dimPoint.Y, dimPoint.Z), 300);
                linearDim.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(linearDim, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 0);
            }

            // Applied last so the camera turns only after the new dimension and label have been
            // added.
            page.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the three stored gauges from the current geometry. Each gauge pairs a LinearDim
        /// with a red label reading "code:value".
        /// </summary>
        public override void CreateGauge()
        {
            string strHourseUnitCode;

            Point3D dim3DPT;
            LinearDim linearDim;
            string strLeng;
            BuildGauge gauge_L;
            Point3D dim3DPT_H;
            LinearDim linear_H;
            string strLeng_H;
            BuildGauge gauge_H;
            Point3D dim3DPT_H1;
            LinearDim linear_H1;
            string strLeng_H1;
            BuildGauge gauge_H1;

            // Cleared first so that repeated calls replace the gauges instead of adding
            // duplicates.
            Gauges.Clear();

            // Refreshes all three point fields before any coordinate is read. roomHeightLine is
            // refreshed later, just before its own gauge.
            BuildHelper.GetFormulaBuildPointRidge(this, 6, "", ref widthStartPoint);
            BuildHelper.GetFormulaBuildPointRidge(this, 3, "", ref widthEndPoint);
            BuildHelper.GetFormulaBuildPointRidge(this, 13, "", ref ridgePoint);

            //总宽度
            strHourseUnitCode = "L";
            // Unlike SelectedHouseGauge, the label's Y is fixed at −300 instead of being offset
            // from the corners' mean Y.
            dim3DPT = new Point3D((widthStartPoint.BasePoint3D.X + widthEndPoint.BasePoint3D.X) / 2, -300, (widthStartPoint.BasePoint3D.Z + widthEndPoint.BasePoint3D.Z) / 2);
            linearDim = new LinearDim(Plane.XY, widthStartPoint.BasePoint3D, widthEndPoint.BasePoint3D, new Point3D(dim3DPT.X, dim3DPT.Y, dim3DPT.Z), 300);
            linearDim.LineWeight = 5f;
            // Blanks the dimension's own text, so the value appears only once, in the gauge label.
            linearDim.TextOverride = " ";
            // The "0.##" format drops trailing zeros and rounds to two decimals. For example, 300
            // gives "L:300" and 212.456 gives "L:212.46".
            strLeng = strHourseUnitCode + ":" + linearDim.Distance.ToString("0.##");
            gauge_L = new BuildGauge();
            gauge_L.Name = strHourseUnitCode;
            gauge_L.GaugeLabel = new LeaderAndText(dim3DPT, strLeng, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge_L.BaseEntity = linearDim;
            gauge_L.ViewType = GaugeViewType;
            Gauges.Add(gauge_L);

            //总高度
            strHourseUnitCode = "H";
            Plane planeH = Plane.ZX;
            // The lower end takes widthStartPoint's X and Z but the ridge's Y, so both ends of the
            // height dimension share one Y. The label is placed 300 to the −X side of that corner,
            // at the mid-height.
            dim3DPT_H = new Point3D(widthStartPoint.BasePoint3D.X - 300, ridgePoint.BasePoint3D.Y, (ridgePoint.BasePoint3D.Z + widthStartPoint.BasePoint3D.Z) / 2);
            linear_H = new LinearDim(planeH, ridgePoint.BasePoint3D, new Point3D(widthStartPoint.BasePoint3D.X, ridgePoint.BasePoint3D.Y, widthStartPoint.BasePoint3D.Z), new Point3D(dim3DPT_H.X, dim3DPT_H.Y, dim3DPT_H.Z), 300);
            linear_H.LineWeight = 5f;
            linear_H.TextOverride = " ";
            strLeng_H = strHourseUnitCode + ":" + linear_H.Distance.ToString("0.##");
            gauge_H = new BuildGauge();
            gauge_H.Name = strHourseUnitCode;
            gauge_H.GaugeLabel = new LeaderAndText(dim3DPT_H, strLeng_H, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge_H.BaseEntity = linear_H;
            gauge_H.ViewType = GaugeViewType;
            Gauges.Add(gauge_H);

            //房体高度
            strHourseUnitCode = "H1";
            // Index 7 selects the pillar built as line7 (LineC1), the same one InitHourse stored
            // in roomHeightLine.
            BuildHelper.GetFormulaBuildLine(this, 7, strHourseUnitCode, ref roomHeightLine);
            Plane planeH1 = Plane.ZX;
            planeH1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D startPoint = roomHeightLine.StartBasePoint.BasePoint3D;
            Point3D endPoint = roomHeightLine.EndBasePoint.BasePoint3D;
            // The label sits at the pillar's midpoint, moved 300 in −X. The dimension uses the
            // half-turned ZX plane, as in SelectedHouseGauge.
            dim3DPT_H1 = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            linear_H1 = new LinearDim(planeH1, roomHeightLine.StartBasePoint.BasePoint3D, roomHeightLine.EndBasePoint.BasePoint3D, new Point3D(dim3DPT_H1.X, dim3DPT_H1.Y, dim3DPT_H1.Z), 300);
            linear_H1.LineWeight = 5f;
            linear_H1.TextOverride = " ";
            strLeng_H1 = strHourseUnitCode + ":" + linear_H1.Distance.ToString("0.##");
            gauge_H1 = new BuildGauge();
            gauge_H1.Name = strHourseUnitCode;
            gauge_H1.GaugeLabel = new LeaderAndText(dim3DPT_H1, strLeng_H1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gauge_H1.BaseEntity = linear_H1;
            gauge_H1.ViewType = GaugeViewType;
            Gauges.Add(gauge_H1);
        }

        /// <summary>
        /// 获取查看该标尺时的查看角度
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {   
            // The base result is discarded and the face argument is not read, so every face gets
            // the same front-and-above direction (0,-1,1).
            base.GetViewVector(face);
            return new Vector3D(0, -1, 1);
        }

        /// <summary>
        /// Maps each parameter name to its current value as text. The keys are the same names that
        /// the formula strings in InitHourse use.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
             return new Dictionary<string, string>
             {
                 { "H", TotalHeight.ToString() },
                { "L", TotalWidth.ToString() }, 
                 {"H1", RoomHeight.ToString() }
             };
        }

        /// <summary>
        /// The base state is written first, and then the three parameters under keys that
        /// Deserialize must read back with the same names.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("L", TotalWidth);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("H1", RoomHeight);
        }

        /// <summary>
        /// Mirrors Serialize: the base state is read first, and then L, H and H1 are read by their
        /// keys through the property setters.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            TotalWidth = reader.ReadFloat("L");
            TotalHeight = reader.ReadFloat("H");
            RoomHeight = reader.ReadFloat("H1");
        }
    }
}
