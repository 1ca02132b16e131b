/*
 * Defines a building unit shaped by five values: total length L, depth W, height H, front height
 * H1 and lower extension L1. InitHourse inserts its floor outline, pillars, top outline, side
 * faces, an extended outline and a linking midpoint line into the page, and tags lines and points
 * with formulas written in those parameter names. ReadBuildHouseParmValue supplies the values for
 * those names, and SetExtendPointLocation rewrites the extent points' Y and Z formulas from the
 * same values. CreateGauge and SelectedHouseGauge draw dimensions along the line fields that
 * InitHourse fills, and Serialize and Deserialize store the five values under the same keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using System.ComponentModel;
using ZalveZa.TD.BuildDesigner.Utils;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse1206 : BuildHourse
    {
        /// <summary>
        /// Parameterless constructor; it leaves every dimension at 0 and every line field null
        /// until InitHourse runs.
        /// </summary>
        public Hourse1206()
        {
        }

        /// <summary>
        /// Ties the unit to the given page through the base class; FindPage and Page later resolve
        /// the page that receives inserted entities.
        /// </summary>
        public Hourse1206(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// View type for the L, H1 and L1 gauges in CreateGauge; the number is passed to the cast
        /// as it stands.
        /// </summary>
        private const viewType DefaultGaugeView = (viewType)11;
        /// <summary>
        /// View type for the W gauge only.
        /// </summary>
        private const viewType WidthGaugeView = (viewType)15;
        /// <summary>
        /// View type for the H gauge only.
        /// </summary>
        private const viewType HeightGaugeView = (viewType)19;

        /// <summary>
        /// Floor edge tagged with formula L; InitHourse sets it, and the gauge methods pass it by
        /// ref to BuildHelper.GetFormulaBuildLine, so that call may replace it before its end
        /// points are read.
        /// </summary>
        private BuildLine lengthLine;
        /// <summary>
        /// Floor edge tagged with formula W; it is measured for the W gauge and refreshed the same
        /// way.
        /// </summary>
        private BuildLine widthLine;
        /// <summary>
        /// Back pillar tagged with formula H, used as the measured line for the H gauge.
        /// </summary>
        private BuildLine heightLine;
        /// <summary>
        /// Front pillar tagged with formula H1, used for the H1 gauge.
        /// </summary>
        private BuildLine frontHeightLine;
        /// <summary>
        /// Line from the top front edge's midpoint to the extended front edge's midpoint, tagged
        /// with formula L1 and measured for the L1 gauge.
        /// </summary>
        private BuildLine extensionLine;

        #region 参数
        /// <summary>
        /// Backing value for L; the formulas "L" and "L+L1" read it through
        /// ReadBuildHouseParmValue.
        /// </summary>
        private float totalLength;

        [Browsable(true)]
        [DisplayName("1:总宽度L")]
        public float TotalLength
        {
            get { return totalLength; }
            set { totalLength = value; }
        }
        /// <summary>
        /// Backing value for W, used by floor and extent line formulas and as the horizontal run in
        /// SetExtendPointLocation.
        /// </summary>
        private float totalWidth;

        [DisplayName("2:总深度W")]
        [Browsable(true)]
        public float TotalWidth
        {
            get { return totalWidth; }
            set { totalWidth = value; }
        }
        /// <summary>
        /// Backing value for H, the height given to the two back pillars and the back extent
        /// points.
        /// </summary>
        private float totalHeight;

        [DisplayName("3:总高度H")]
        [Browsable(true)]
        public float TotalHeight
        {
            get { return totalHeight; }
            set { totalHeight = value; }
        }
        /// <summary>
        /// Backing value for H1, the height given to the two front pillars and the front extent
        /// points; H minus H1 is the rise used in SetExtendPointLocation.
        /// </summary>
        private float frontHeight;

        [DisplayName("4:正面高度H1")]
        [Browsable(true)]
        public float FrontHeight
        {
            get { return frontHeight; }
            set { frontHeight = value; }
        }
        /// <summary>
        /// Backing value for L1; it lengthens the extent front and back edges to L+L1 and is the
        /// length of the midpoint line.
        /// </summary>
        private float lowerExtension;

        [DisplayName("5:下延伸值L1")]
        [Browsable(true)]
        public float LowerExtension
        {
            get { return lowerExtension; }
            set { lowerExtension = value; }
        } 
        #endregion 参数
      
        #region 单元编号
        /// <summary>
        /// Fixed unit number that this class reports for every instance.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1206;
            }
        } 
        #endregion

        #region 生成房屋
        /// <summary>
        /// Builds the geometry in a fixed order because later steps need earlier entities: floor
        /// points and lines come first, then pillars on those points, then top lines on the pillar
        /// tops, then faces bounded by those lines, and finally extent points and lines, the
        /// midpoint link and the extent and top faces. The coordinates are placeholders; the
        /// formulas attached to each line and point carry the real sizes.
        /// </summary>
        public override void InitHourse()
        {
            // Every insert below goes through this page, and each call passes this unit as owner
            // so the entities become its children.
            BuildPage curPage = (BuildPage)FindPage();
            Point3D pStart = new Point3D(0, 0, 0);
            Point3D pEnd = new Point3D(300, 0, 0);
            Point3D pEnd1 = new Point3D(300, 200, 0);
            Point3D pEnd2 = new Point3D(220, 200, 0);

            // Four floor corners at z = 0: two front corners on y = 0 and two back corners on y =
            // 200.
            Point pPath0 = (Point)curPage.InsertPoint(this, pStart, enPointMode.FloorPoint);
            Point pPath1 = (Point)curPage.InsertPoint(this, pEnd, enPointMode.FloorPoint);
            Point pPath2 = (Point)curPage.InsertPoint(this, pEnd1, enPointMode.FloorPoint);
            Point pPath3 = (Point)curPage.InsertPoint(this, pEnd2, enPointMode.FloorPoint);
            // Wraps each floor point in a BuildPoint; the results are discarded, and only the
            // construction is needed.
            new BuildPoint(pPath0);
            new BuildPoint(pPath1);
            new BuildPoint(pPath2);
            new BuildPoint(pPath3);

            // Floor loop: edges 0 to 2 take lengths L, W and L, and edge 3 has an empty formula
            // and is marked CloseLine, so it shuts the loop from the last corner back to the start
            // instead of having its own length.
            BuildLine line0 = ((Line)curPage.InsertLine(this, pPath0, pPath1, enLineMode.FloorBase)).EntityData as BuildLine;
            line0.InputLengthFormula = "L";
            BuildLine line1 = ((Line)curPage.InsertLine(this, pPath1, pPath2, enLineMode.FloorBase)).EntityData as BuildLine;
            line1.InputLengthFormula = "W";
            BuildLine line2 = ((Line)curPage.InsertLine(this, pPath2, pPath3, enLineMode.FloorBase)).EntityData as BuildLine;
            line2.InputLengthFormula = "L";
            BuildLine line3 = ((Line)curPage.InsertLine(this, pPath3, pPath0, enLineMode.FloorBase)).EntityData as BuildLine;
            line3.InputLengthFormula = "";
            line3.BuildLineType = enBuildLineType.CloseLine;
            // Each floor edge starts at 90 degrees to the previous one, which turns the outline
            // into a closed rectangle.
            line0.InputStartAngleFormula = "90";
            line1.InputStartAngleFormula = "90";
            line2.InputStartAngleFormula = "90";
            line3.InputStartAngleFormula = "90";
            // Floor lines face InSide and OutSide with all four offsets at 0; the pillars and top
            // lines below use other face sides and offsets.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, line0, line1, line2, line3);
            lengthLine = line0;
            widthLine = line1;

            Point3D revPoint0 = new Point3D(0, 0, 200);
            Point3D revPoint1 = new Point3D(300, 0, 200);
            Point3D revPoint2 = new Point3D(0, 0, 200);
            Point3D revPoint3 = new Point3D(300, 0, 200);
            // Pillar top points at z = 200, marked MainSidePoint; their real heights come from the
            // pillar length formulas.
            Point pPath4 = (Point)curPage.InsertPoint(this, revPoint0, enPointMode.MainSidePoint);
            Point pPath5 = (Point)curPage.InsertPoint(this, revPoint1, enPointMode.MainSidePoint);
            Point pPath6 = (Point)curPage.InsertPoint(this, revPoint2, enPointMode.MainSidePoint);
            Point pPath7 = (Point)curPage.InsertPoint(this, revPoint3, enPointMode.MainSidePoint);

            // Pillars from each floor corner: the two front corners (pPath0, pPath1) rise by H1
            // and the two back corners (pPath2, pPath3) rise by H, so the top slopes whenever H
            // differs from H1.
            BuildLine line4 = ((Line)curPage.InsertLine(this, pPath0, pPath4, enLineMode.PillarLine)).EntityData as BuildLine;
            line4.InputLengthFormula = "H1";
            BuildLine line5 = ((Line)curPage.InsertLine(this, pPath1, pPath5, enLineMode.PillarLine)).EntityData as BuildLine;
            line5.InputLengthFormula = "H1";
            BuildLine line6 = ((Line)curPage.InsertLine(this, pPath2, pPath6, enLineMode.PillarLine)).EntityData as BuildLine;
            line6.InputLengthFormula = "H";
            BuildLine line7 = ((Line)curPage.InsertLine(this, pPath3, pPath7, enLineMode.PillarLine)).EntityData as BuildLine;
            line7.InputLengthFormula = "H";
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, line4, line5, line6, line7);
            heightLine = line6;
            frontHeightLine = line4;

            // topLine is kept as an entity because its midpoint later anchors the L1 link; it
            // joins the two front pillar tops.
            Line topLine = (Line)curPage.InsertLine(this, pPath4, pPath5, enLineMode.MainSideLine);
            BuildLine line8 = topLine.EntityData as BuildLine;
            // The other top edges close the loop through the back pillar tops, with no length
            // formula, so their lengths follow the pillar ends.
            BuildLine line9 = ((Line)curPage.InsertLine(this, pPath5, pPath6, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line10 = ((Line)curPage.InsertLine(this, pPath6, pPath7, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line11 = ((Line)curPage.InsertLine(this, pPath7, pPath4, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, line8, line9, line10, line11);

            // Four side faces, each bounded by one floor edge, the two pillars at its ends and the
            // matching top edge, inserted front, right, back and then left.
            curPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line0.BaseLine, line4.BaseLine, line8.BaseLine, line5.BaseLine });
            curPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line1.BaseLine, line5.BaseLine, line9.BaseLine, line6.BaseLine });
            curPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line2.BaseLine, line6.BaseLine, line10.BaseLine, line7.BaseLine });
            curPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { line3.BaseLine, line4.BaseLine, line11.BaseLine, line7.BaseLine });

            Point3D extentPoint0 = new Point3D(0, 0, 200);
            Point3D extentPoint1 = new Point3D(300, 0, 200);
            Point3D extentPoint2 = new Point3D(300, 200, 200);
            Point3D extentPoint3 = new Point3D(220, 200, 200);
            // Extent points mirror the floor outline above it and are marked ExtentPoint;
            // SetExtendPointLocation later finds them by that mode.
            Point pPath8 = (Point)curPage.InsertPoint(this, extentPoint0, enPointMode.ExtentPoint);
            Point pPath9 = (Point)curPage.InsertPoint(this, extentPoint1, enPointMode.ExtentPoint);
            Point pPath10 = (Point)curPage.InsertPoint(this, extentPoint2, enPointMode.ExtentPoint);
            Point pPath11 = (Point)curPage.InsertPoint(this, extentPoint3, enPointMode.ExtentPoint);

            // Empty X and Y formulas with Z set to H1 on the front pair and H on the back pair;
            // SetExtendPointLocation tells front from back by checking for "H1".
            BuildPoint buildPoint8 = pPath8.EntityData as BuildPoint;
            buildPoint8.PointXLocationFormula = "";
            buildPoint8.PointYLocationFormula = "";
            buildPoint8.PointZLocationFormula = "H1";
            BuildPoint buildPoint9 = pPath9.EntityData as BuildPoint;
            buildPoint9.PointXLocationFormula = "";
            buildPoint9.PointYLocationFormula = "";
            buildPoint9.PointZLocationFormula = "H1";
            BuildPoint buildPoint10 = pPath10.EntityData as BuildPoint;
            buildPoint10.PointXLocationFormula = "";
            buildPoint10.PointYLocationFormula = "";
            buildPoint10.PointZLocationFormula = "H";
            BuildPoint buildPoint11 = pPath11.EntityData as BuildPoint;
            buildPoint11.PointXLocationFormula = "";
            buildPoint11.PointYLocationFormula = "";
            buildPoint11.PointZLocationFormula = "H";

            // Extent outline: the front and back edges run L+L1, so they stretch by L1 beyond the
            // base length, and the side edges run W; the last edge is marked CloseLine like the
            // floor loop.
            Line extentLine = (Line)curPage.InsertLine(this, pPath8, pPath9, enLineMode.ExtentLine);
            BuildLine line12 = extentLine.EntityData as BuildLine;
            line12.InputLengthFormula = "L+L1";
            BuildLine line13 = ((Line)curPage.InsertLine(this, pPath9, pPath10, enLineMode.ExtentLine)).EntityData as BuildLine;
            line13.InputLengthFormula = "W";
            BuildLine line14 = ((Line)curPage.InsertLine(this, pPath10, pPath11, enLineMode.ExtentLine)).EntityData as BuildLine;
            line14.InputLengthFormula = "L+L1";
            BuildLine line15 = ((Line)curPage.InsertLine(this, pPath11, pPath8, enLineMode.ExtentLine)).EntityData as BuildLine;
            line15.InputLengthFormula = "W";
            line15.BuildLineType = enBuildLineType.CloseLine;
            line12.InputStartAngleFormula = "90";
            line13.InputStartAngleFormula = "90";
            line14.InputStartAngleFormula = "90";
            line15.InputStartAngleFormula = "90";
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, line12, line13, line14, line15);

            // Midpoints of the top front edge and the extent front edge are joined by a line of
            // length L1, which shows how far the extent reaches beyond the top.
            Point pMid0 = (Point)curPage.InsertPoint(this, topLine.MidPoint, enPointMode.LineMidPoint);
            Point pMid1 = (Point)curPage.InsertPoint(this, extentLine.MidPoint, enPointMode.LineMidPoint);
            BuildLine line16 = ((Line)curPage.InsertLine(this, pMid0, pMid1, enLineMode.MidPointLine)).EntityData as BuildLine;
            line16.InputLengthFormula = "L1";
            extensionLine = line16;

            // The indexes assume this unit has exactly the four side faces inserted above, found
            // in insertion order; with fewer, indexing throws, and with a different order the
            // extent lines would be paired with the wrong faces.
            List<BuildSurface> sideFaces = ChildItems.OfType<BuildSurface>().Where(s => s.SurfaceMode == enSurfaceMode.SideFace).ToList();
            sideFaces[0].ExtentLine = line12;
            sideFaces[1].ExtentLine = line13;
            sideFaces[2].ExtentLine = line14;
            sideFaces[3].ExtentLine = line15;

            // Extent and top faces come last because they need all four lines of their loops
            // already inserted.
            curPage.InsertSurface(this, enSurfaceMode.ExtentFace, new Line[] { line12.BaseLine, line13.BaseLine, line14.BaseLine, line15.BaseLine });
            curPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { line8.BaseLine, line9.BaseLine, line10.BaseLine, line11.BaseLine });
        }

        #endregion 生成房屋

        #region 读取参数
        /// <summary>
        /// Maps each formula name to its current value as text; the keys must match the names used
        /// in the formulas, for example "L+L1" with L = 300 and L1 = 50 reads "300" and "50".
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            return new Dictionary<string, string>
            {
                {"H",this.TotalHeight.ToString()},
                {"L",this.TotalLength.ToString()},
                {"W",this.TotalWidth.ToString()},
                {"H1",this.FrontHeight.ToString()},
                {"L1",this.LowerExtension.ToString()},
            };
        } 
        #endregion 读取参数

        #region 显示参数
        /// <summary>
        /// Draws a dimension and a red text label for a single chosen parameter after removing
        /// earlier gauge labels and clearing all view labels. Codes L, W, H and H1 switch the view
        /// to (0, -1, 1); any other code, L1 included, leaves the view cleared and looks straight
        /// down (0, 0, 1).
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D viewVector = new Vector3D(0, 0, 1);
            BuildPage curPage = (BuildPage)FindPage();
            // Clearing before drawing keeps at most one gauge on screen at a time.
            TDLayerIndex.RemoveWithLayerIndex(curPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            curPage.ViewLayout.Labels.Clear();
            Point3D startPoint;
            Point3D endPoint;
            Point3D labelLocation;
            Plane plane;
            LinearDim LD;
            switch (strGaugeCode)
            {
                case "L":
                    // The label sits at the midpoint of the edge, and the dimension line is placed
                    // 500 units toward negative Y on the XY plane.
                    BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref lengthLine);
                    startPoint = lengthLine.StartBasePoint.BasePoint3D;
                    endPoint = lengthLine.EndBasePoint.BasePoint3D;
                    labelLocation = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                    LD = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(labelLocation.X, labelLocation.Y - 500, labelLocation.Z), 300);
                    LD.LineWeight = 5;
                    curPage.ViewLayout.Labels.Add(new LeaderAndText(labelLocation, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    curPage.ViewLayout.Entities.Add(LD, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 1);
                    break;
                case "W":
                    // The XY plane is turned 90 degrees about Z so the dimension runs along the
                    // Y-directed edge, and the dimension is offset 500 units in +X.
                    BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref widthLine);
                    plane = Plane.XY;
                    plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                    startPoint = widthLine.StartBasePoint.BasePoint3D;
                    endPoint = widthLine.EndBasePoint.BasePoint3D;
                    labelLocation = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                    LD = new LinearDim(plane, startPoint, endPoint, new Point3D(labelLocation.X + 500, labelLocation.Y, labelLocation.Z), 300);
                    LD.LineWeight = 5;
                    curPage.ViewLayout.Labels.Add(new LeaderAndText(labelLocation, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    curPage.ViewLayout.Entities.Add(LD, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 1);
                    break;
                case "H":
                    // Heights are measured on the ZX plane so the dimension stands vertically,
                    // offset 500 units toward negative X.
                    BuildHelper.GetFormulaBuildLine(this, 8, strGaugeCode, ref heightLine);
                    plane = Plane.ZX;
                    startPoint = heightLine.StartBasePoint.BasePoint3D;
                    endPoint = heightLine.EndBasePoint.BasePoint3D;
                    labelLocation = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                    LD = new LinearDim(plane, startPoint, endPoint, new Point3D(labelLocation.X - 500, labelLocation.Y, labelLocation.Z), 300);
                    LD.LineWeight = 5;
                    curPage.ViewLayout.Labels.Add(new LeaderAndText(labelLocation, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    curPage.ViewLayout.Entities.Add(LD, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 1);
                    break;
                case "H1":
                    // The ZX plane is turned 180 degrees about Z so the H1 dimension faces the
                    // other way, and it is offset only 200 units toward negative X.
                    BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref frontHeightLine);
                    plane = Plane.ZX;
                    plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                    startPoint = frontHeightLine.StartBasePoint.BasePoint3D;
                    endPoint = frontHeightLine.EndBasePoint.BasePoint3D;
                    labelLocation = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                    LD = new LinearDim(plane, startPoint, endPoint, new Point3D(labelLocation.X - 200, labelLocation.Y, labelLocation.Z), 300);
                    LD.LineWeight = 5;
                    curPage.ViewLayout.Labels.Add(new LeaderAndText(labelLocation, strGaugeCode, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                    curPage.ViewLayout.Entities.Add(LD, 15, Color.Red);
                    viewVector = new Vector3D(0, -1, 1);
                    break;
                default:
                    break;
            }
            // Applies the chosen view direction once, after the switch, whichever case ran.
            curPage.ViewLayout.SetView(viewVector, true, 10, false);
        }
        #endregion 显示参数
        /// <summary>
        /// Rebuilds the gauge list from scratch with five gauges in the order L, W, H, H1, L1, each
        /// pairing a LinearDim with a LeaderAndText label. Each dimension's own text is overridden
        /// with a space, so only the label shows the value, written as name, colon and distance
        /// with "0.##": a distance of 300 shows "L:300" and 12.3456 shows "L:12.35".
        /// </summary>
        public override void CreateGauge()
        {
            // Clearing first keeps gauges from piling up when this runs again.
            Gauges.Clear();

            string parmName = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, parmName, ref lengthLine);
            Point3D startPoint = lengthLine.StartBasePoint.BasePoint3D;
            Point3D endPoint = lengthLine.EndBasePoint.BasePoint3D;
            // The label is placed 300 units toward negative Y from the edge midpoint, and the
            // dimension line passes through that label point.
            Point3D labelLocation = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2 - 300, (startPoint.Z + endPoint.Z) / 2);
            LinearDim lengthDim = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z), 300);
            lengthDim.LineWeight = 5;
            lengthDim.TextOverride = " ";
            string lengthText = parmName + ":" + lengthDim.Distance.ToString("0.##");
            BuildGauge lengthGauge = new BuildGauge();
            lengthGauge.Name = parmName;
            lengthGauge.GaugeLabel = new LeaderAndText(labelLocation, lengthText, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            lengthGauge.BaseEntity = lengthDim;
            lengthGauge.ViewType = DefaultGaugeView;
            Gauges.Add(lengthGauge);

            parmName = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, parmName, ref widthLine);
            Plane widthPlane = Plane.XY;
            widthPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            startPoint = widthLine.StartBasePoint.BasePoint3D;
            endPoint = widthLine.EndBasePoint.BasePoint3D;
            // For W the label moves 300 units in +X, and the dimension uses the XY plane turned 90
            // degrees about Z so it runs along Y.
            labelLocation = new Point3D((startPoint.X + endPoint.X) / 2 + 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            LinearDim widthDim = new LinearDim(widthPlane, startPoint, endPoint, new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z), 300);
            widthDim.LineWeight = 5;
            widthDim.TextOverride = " ";
            string widthText = parmName + ":" + widthDim.Distance.ToString("0.##");
            BuildGauge widthGauge = new BuildGauge();
            widthGauge.Name = parmName;
            widthGauge.BaseEntity = widthDim;
            widthGauge.ViewType = WidthGaugeView;
            widthGauge.GaugeLabel = new LeaderAndText(labelLocation, widthText, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            Gauges.Add(widthGauge);

            parmName = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, parmName, ref heightLine);
            Plane heightPlane = Plane.ZX;
            startPoint = heightLine.StartBasePoint.BasePoint3D;
            endPoint = heightLine.EndBasePoint.BasePoint3D;
            // For H the dimension lies on the unrotated ZX plane, and the label is 300 units in +X
            // from the pillar midpoint.
            labelLocation = new Point3D((startPoint.X + endPoint.X) / 2 + 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            LinearDim heightDim = new LinearDim(heightPlane, startPoint, endPoint, new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z), 300);
            heightDim.LineWeight = 5;
            heightDim.TextOverride = " ";
            string heightText = parmName + ":" + heightDim.Distance.ToString("0.##");
            BuildGauge heightGauge = new BuildGauge();
            heightGauge.Name = parmName;
            heightGauge.GaugeLabel = new LeaderAndText(labelLocation, heightText, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            heightGauge.BaseEntity = heightDim;
            heightGauge.ViewType = HeightGaugeView;
            Gauges.Add(heightGauge);

            parmName = "H1";
            BuildHelper.GetFormulaBuildLine(this, 5, parmName, ref frontHeightLine);
            Plane frontHeightPlane = Plane.ZX;
            frontHeightPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            startPoint = frontHeightLine.StartBasePoint.BasePoint3D;
            endPoint = frontHeightLine.EndBasePoint.BasePoint3D;
            // For H1 the ZX plane is turned 180 degrees and the label moves 300 units toward
            // negative X, the opposite side from H.
            labelLocation = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            LinearDim frontHeightDim = new LinearDim(frontHeightPlane, startPoint, endPoint, new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z), 300);
            frontHeightDim.LineWeight = 5;
            frontHeightDim.TextOverride = " ";
            string frontHeightText = parmName + ":" + frontHeightDim.Distance.ToString("0.##");
            BuildGauge frontHeightGauge = new BuildGauge();
            frontHeightGauge.Name = parmName;
            frontHeightGauge.GaugeLabel = new LeaderAndText(labelLocation, frontHeightText, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            frontHeightGauge.BaseEntity = frontHeightDim;
            frontHeightGauge.ViewType = DefaultGaugeView;
            Gauges.Add(frontHeightGauge);

            parmName = "L1";
            // The L1 line slopes in Y and Z, so the plane is first turned to run along Y and then
            // tilted about X by the line's slope angle so the dimension lies along it.
            BuildHelper.GetFormulaBuildLine(this, 17, parmName, ref extensionLine);
            Plane extensionPlane = Plane.XY;
            extensionPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            startPoint = extensionLine.StartBasePoint.BasePoint3D;
            endPoint = extensionLine.EndBasePoint.BasePoint3D;
            double deltaZ = startPoint.Z - endPoint.Z;
            double deltaY = startPoint.Y - endPoint.Y;
            // Slope angle from the Z and Y differences: for deltaZ = 30 and deltaY = 40 the tilt
            // is atan(0.75), about 0.64 radians.
            double angle = Math.Atan(deltaZ / deltaY);
            extensionPlane.Rotate(angle, Vector3D.AxisX, Point3D.Origin);
            startPoint = extensionLine.StartBasePoint.BasePoint3D;
            endPoint = extensionLine.EndBasePoint.BasePoint3D;
            labelLocation = new Point3D((startPoint.X + endPoint.X) / 2 + 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            LinearDim extensionDim = new LinearDim(extensionPlane, startPoint, endPoint, new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z), 300);
            extensionDim.LineWeight = 5;
            extensionDim.TextOverride = " ";
            string extensionText = parmName + ":" + extensionDim.Distance.ToString("0.##");
            BuildGauge extensionGauge = new BuildGauge();
            extensionGauge.Name = parmName;
            extensionGauge.GaugeLabel = new LeaderAndText(labelLocation, extensionText, new System.Drawing.Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            extensionGauge.BaseEntity = extensionDim;
            extensionGauge.ViewType = DefaultGaugeView;
            Gauges.Add(extensionGauge);
        }
        #region 获取视图
        /// <summary>
        /// 获取视图
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D viewVector = base.GetViewVector(face);

            if (face.Name.Contains("面01") || face.Name.Contains("面02") || face.Name.Contains("面03") || face.Name.Contains("面04"))
            {
                viewVector = new Vector3D(0, -1, 1);
            }

            return viewVector;
        }
        #endregion 获取视图
        #region 设置延伸点位置

        /// <summary>
        /// Recomputes the Y and Z formulas of the front extent points, the ones whose Z formula
        /// contains "H1", from the slope between front and back heights extended by L1. Example: H
        /// = 350, H1 = 200, W = 200, L1 = 50 gives rise 150, slope length 250, ratios 0.6 and 0.8,
        /// extended length 300, fX = 180, fY = 240, so Y becomes "-20" and Z becomes "H1-30".
        /// </summary>
        public override void SetExtendPointLocation()
        {
            List<BuildPoint> allPointChildsForExtentPointLocation = new List<BuildPoint>();
            // Collects every BuildPoint under this unit, then keeps only the extent points.
            Page.CollectionAllBuildPoint(this, ref allPointChildsForExtentPointLocation);
            allPointChildsForExtentPointLocation = allPointChildsForExtentPointLocation.Where(b => b.PointMode == enPointMode.ExtentPoint).ToList();
            float sHeight = TotalHeight - FrontHeight;
            float sWidth = TotalWidth;
            // Slope length is the hypotenuse of rise (H minus H1) and run (W); the two ratios
            // below are rise and run divided by it.
            float sLineLength = (float)Math.Sqrt(sHeight * sHeight + sWidth * sWidth);
            float sTan1 = sHeight / sLineLength;
            float sTan = sWidth / sLineLength;
            // Extending the slope by L1 and projecting it back gives the horizontal (fY) and
            // vertical (fX) reach of the longer slope.
            float allLineLength = sLineLength + LowerExtension;
            float fX = sTan1 * allLineLength;
            float fY = sTan * allLineLength;
            float calculationLength = (sWidth - fY) / 2;
            float calculationHeight = sHeight - fX;
            foreach (BuildPoint pStart in allPointChildsForExtentPointLocation)
            {
                // Back extent points carry Z formula "H" without "H1" and are left unchanged.
                if (pStart.PointZLocationFormula.Contains("H1"))
                {
                    pStart.PointYLocationFormula = calculationLength.ToString();
                    // Appends the height adjustment's text right after "H1" and leaves plain "H1"
                    // when the adjustment is exactly zero.
                    if (calculationHeight != 0)
                        pStart.PointZLocationFormula = "H1" + calculationHeight.ToString();
                    else
                        pStart.PointZLocationFormula = "H1";
                }
            }
        } 
        #endregion 设置延伸点位置

        #region 序列化
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="writer">写对象锁定的流</param>
        public override void Serialize(FRWriter writer)
        {
            // Base state is written first, then the five values under the same keys that
            // ReadBuildHouseParmValue and the formulas use.
            base.Serialize(writer);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("W", TotalWidth);
            writer.WriteFloat("L", TotalLength);
            writer.WriteFloat("H1", FrontHeight);
            writer.WriteFloat("L1", LowerExtension);
        }
        #endregion 序列化

        #region 反序列化
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="reader">读对象</param>
        public override void Deserialize(FRReader reader)
        {
            // Reads the five values back under the keys Serialize wrote; a renamed key on either
            // side would break saved files.
            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            TotalWidth = reader.ReadFloat("W");
            TotalLength = reader.ReadFloat("L");
            FrontHeight = reader.ReadFloat("H1");
            LowerExtension = reader.ReadFloat("L1");
        } 
        #endregion 反序列化
    }
}
