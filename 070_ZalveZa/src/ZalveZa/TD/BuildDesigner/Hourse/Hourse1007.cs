/*
 * Builds and edits a parametric six-sided house model made of floor, pillar, roof and extension
 * edges, with eleven float parameters that the edge and point formulas refer to by short keys such
 * as L, W, W1 and EL. InitHourse runs once to create the points, edges and faces on the owning
 * BuildPage and caches the edges that carry each parameter. ReadBuildHouseParmValue supplies the
 * values behind those keys. CreateGauge and SelectedHouseGauge then measure the cached edges.
 * CreateGauge stores a dimension for every parameter, while SelectedHouseGauge draws one straight
 * into the view and turns the camera toward it. Serialize and Deserialize store the same eleven
 * values under the same keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;


namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse1007 : BuildHourse
    {
        public Hourse1007()
        {
        }

        /// <summary>
        /// Passes the page to the base class. InitHourse later needs FindPage to yield a BuildPage
        /// for this house.
        /// </summary>
        public Hourse1007(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// These four view types are fixed casts that are handed to each stored gauge. L, H and all
        /// six extension gauges share DefaultGaugeView, and W, W2 and W1 each get their own.
        /// </summary>
        private const viewType DefaultGaugeView = (viewType)11;
        private const viewType DepthGaugeView = (viewType)15;
        private const viewType TopWidthGaugeView = (viewType)19;
        private const viewType LeftWidthGaugeView = (viewType)23;

        #region 参数定义
        /// <summary>
        /// 总宽度
        /// </summary>
        private float totalWidth;
        /// <summary>
        /// Formula key "L". It is the length of the first floor edge and part of the first
        /// extension edge. The setter stores any value as given, including zero or a negative
        /// number.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("1:总宽度L")]
        public float TotalWidth
        {
            get { return totalWidth; }
            set
            {
                totalWidth = value;
            }
        }

        /// <summary>
        /// 深度
        /// </summary>
        private float depth;
        /// <summary>
        /// Formula key "W", used by the second floor edge and, with W1, by the fourth edge
        /// ("W-W1").
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("2:深度W")]
        public float Depth
        {
            get { return depth; }
            set
            {
                depth = value;
            }
        }


        /// <summary>
        /// 左侧部分宽度
        /// </summary>
        private float leftWidth;
        /// <summary>
        /// Formula key "W1", the sixth floor edge. It is subtracted in "W-W1", so the outline
        /// relies on W1 not exceeding W.
        /// </summary>
        [System.ComponentModel.DisplayName("3:左侧宽度W1")]
        [System.ComponentModel.Browsable(true)]
        public float LeftWidth
        {
            get { return leftWidth; }
            set
            {
                leftWidth = value;
            }
        }
        /// <summary>
        /// 上侧部分宽度
        /// </summary>
        private float topWidth;
        /// <summary>
        /// Formula key "W2", the third floor edge. It is subtracted in "L-W2", so the outline
        /// relies on W2 not exceeding L.
        /// </summary>
        [System.ComponentModel.DisplayName("4:上侧宽度W2")]
        [System.ComponentModel.Browsable(true)]
        public float TopWidth
        {
            get { return topWidth; }
            set
            {
                topWidth = value;
            }
        }


        /// <summary>
        /// 房屋总高
        /// </summary>
        private float totalHeight;
        /// <summary>
        /// Formula key "H", the length of every pillar and the Z formula of every extension point.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("5:总高度H")]
        public float TotalHeight
        {
            get { return totalHeight; }
            set
            {
                totalHeight = value;
            }
        }
        /// <summary>
        /// 深度向前延伸
        /// </summary>
        private float forwardExtension;
        /// <summary>
        /// Formula key "EL", the offset of the extension outline beyond the first top edge. It also
        /// sets that edge's midpoint-line length.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("6:向前延伸")]
        public float ForwardExtension
        {
            get { return forwardExtension; }
            set
            {
                forwardExtension = value;
            }
        }

        /// <summary>
        /// 深度向右延伸
        /// </summary>
        private float rightExtension;
        /// <summary>
        /// Formula key "EW", the extension beyond the second top edge.
        /// </summary>
        [System.ComponentModel.DisplayName("7:向右延伸")]
        [System.ComponentModel.Browsable(true)]
        public float RightExtension
        {
            get { return rightExtension; }
            set
            {
                rightExtension = value;
            }
        }
        /// <summary>
        /// 向后左延伸
        /// </summary>
        private float backLeftExtension;
        /// <summary>
        /// Formula key "EL1", the extension beyond the fifth top edge.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("8:向后左部分延伸")]
        public float BackLeftExtension
        {
            get { return backLeftExtension; }
            set
            {
                backLeftExtension = value;
            }
        }

        /// <summary>
        /// 向后右延伸
        /// </summary>
        private float backRightExtension;
        /// <summary>
        /// Formula key "EL2", the extension beyond the third top edge.
        /// </summary>
        [System.ComponentModel.DisplayName("9:向后右部分延伸")]
        [System.ComponentModel.Browsable(true)]
        public float BackRightExtension
        {
            get { return backRightExtension; }
            set
            {
                backRightExtension = value;
            }
        }

        /// <summary>
        /// 向左下部分延伸
        /// </summary>
        private float lowerLeftExtension;
        /// <summary>
        /// Formula key "EW1", the extension beyond the sixth top edge.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("10:向左下部分延伸")]
        public float LowerLeftExtension
        {
            get { return lowerLeftExtension; }
            set
            {
                lowerLeftExtension = value;
            }
        }
        /// <summary>
        /// 向左上部分延伸
        /// </summary>
        private float upperLeftExtension;
        /// <summary>
        /// Formula key "EW2", the extension beyond the fourth top edge.
        /// </summary>
        [System.ComponentModel.DisplayName("11:向左上部分延伸")]
        [System.ComponentModel.Browsable(true)]
        public float UpperLeftExtension
        {
            get { return upperLeftExtension; }
            set
            {
                upperLeftExtension = value;
            }
        }
        #endregion 参数定义

        /// <summary>
        /// Edges cached by InitHourse so the gauge methods can measure them. Each is passed by
        /// reference to BuildHelper.GetFormulaBuildLine before use, so that call may replace the
        /// reference. Until InitHourse runs, they stay null unless that helper fills them.
        /// </summary>
        private BuildLine widthLine;
        private BuildLine depthLine;
        private BuildLine leftWidthLine;
        private BuildLine topWidthLine;
        private BuildLine heightLine;
        private BuildLine forwardExtensionLine;
        private BuildLine backLeftExtensionLine;
        private BuildLine backRightExtensionLine;
        private BuildLine rightExtensionLine;
        private BuildLine lowerLeftExtensionLine;
        private BuildLine upperLeftExtensionLine;

        /// <summary>
        /// Fixed identifier of this house layout, returned the same for every instance.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 1007; }
        }

        public override void InitHourse()
        {
            // A page of another type throws InvalidCastException. A null page fails at the first
            // InsertPoint call.
            BuildPage page = (BuildPage)this.FindPage();

            #region 底面线条
            // These coordinates are only starting positions, and points 3 and 5, and 4 and 6, even
            // start on the same spot. The shape itself is described by the length and angle
            // formulas given to the edges below.
            Point floorPoint1 = page.InsertPoint(this, new Point3D(0, 0, 0), enPointMode.FloorPoint) as Point;
            Point floorPoint2 = page.InsertPoint(this, new Point3D(300, 0, 0), enPointMode.FloorPoint) as Point;
            Point floorPoint3 = page.InsertPoint(this, new Point3D(300, 200, 0), enPointMode.FloorPoint) as Point;
            Point floorPoint4 = page.InsertPoint(this, new Point3D(220, 200, 0), enPointMode.FloorPoint) as Point;
            Point floorPoint5 = page.InsertPoint(this, new Point3D(300, 200, 0), enPointMode.FloorPoint) as Point;
            Point floorPoint6 = page.InsertPoint(this, new Point3D(220, 200, 0), enPointMode.FloorPoint) as Point;
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);
            new BuildPoint(floorPoint4);
            new BuildPoint(floorPoint5);
            new BuildPoint(floorPoint6);

            // Each edge is inserted as a Line whose EntityData holds the BuildLine. If either cast
            // yields null, the formula assignment throws. The formula text uses the keys from
            // ReadBuildHouseParmValue.
            BuildLine floorLine1 = (page.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            floorLine1.InputLengthFormula = "L";
            BuildLine floorLine2 = (page.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            floorLine2.InputLengthFormula = "W";
            BuildLine floorLine3 = (page.InsertLine(this, floorPoint3, floorPoint4, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            floorLine3.InputLengthFormula = "W2";
            BuildLine floorLine4 = (page.InsertLine(this, floorPoint4, floorPoint5, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            // With L=300, W=200, W1=120 and W2=80, the six edges are 300, 200, 80, 80, 220 and
            // 120. The outline can close because W2 plus (L-W2) gives back L, and (W-W1) plus W1
            // gives back W.
            floorLine4.InputLengthFormula = "W-W1";
            BuildLine floorLine5 = (page.InsertLine(this, floorPoint5, floorPoint6, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            floorLine5.InputLengthFormula = "L-W2";
            BuildLine floorLine6 = (page.InsertLine(this, floorPoint6, floorPoint1, enLineMode.FloorBase) as Line).EntityData as BuildLine;
            floorLine6.InputLengthFormula = "W1";
            // Marks the sixth edge as the one that joins the outline back to its first point.
            floorLine6.BuildLineType = enBuildLineType.CloseLine;

            floorLine1.InputStartAngleFormula = "90";
            floorLine2.InputStartAngleFormula = "90";
            floorLine3.InputStartAngleFormula = "90";
            floorLine4.InputStartAngleFormula = "90";
            // The fifth edge is the only one with a start angle of 270; the other five use 90. The
            // extension outline below repeats the same pattern.
            floorLine5.InputStartAngleFormula = "270";
            floorLine6.InputStartAngleFormula = "90";

            // The floor, roof and extension groups pass InSide then OutSide, while the pillars
            // pass them the other way round. The numeric arguments also differ per group: 0 here,
            // 125 for pillars, 80 for roof and extension edges, and 40, 40, 0, 80 for the tip
            // edge.
            BuildHelper.SetBuildLineProperty(
                enFaceSide.InSide,
                enFaceSide.OutSide,
                0f,
                0f,
                0f,
                0f,
                new BuildLine[] { floorLine1, floorLine2, floorLine3, floorLine4, floorLine5, floorLine6 }
                );

            // Keeps the edges whose formulas are L, W, W1 and W2, matching the gauge codes used in
            // CreateGauge and SelectedHouseGauge.
            widthLine = floorLine1;
            depthLine = floorLine2;
            leftWidthLine = floorLine6;
            topWidthLine = floorLine3;
            #endregion 底面线条

            #region 立柱线条
            // Roof points are seeded on only two spots. Each one is tied to a floor point by the
            // pillar of the same index just below.
            Point topPoint1 = page.InsertPoint(this, new Point3D(0, 0, 200), enPointMode.MainSidePoint) as Point;
            Point topPoint2 = page.InsertPoint(this, new Point3D(300, 0, 200), enPointMode.MainSidePoint) as Point;
            Point topPoint3 = page.InsertPoint(this, new Point3D(0, 0, 200), enPointMode.MainSidePoint) as Point;
            Point topPoint4 = page.InsertPoint(this, new Point3D(300, 0, 200), enPointMode.MainSidePoint) as Point;
            Point topPoint5 = page.InsertPoint(this, new Point3D(0, 0, 200), enPointMode.MainSidePoint) as Point;
            Point topPoint6 = page.InsertPoint(this, new Point3D(300, 0, 200), enPointMode.MainSidePoint) as Point;

            // Pillar i runs from floor point i to top point i with length H. The side faces below
            // rely on this index pairing.
            BuildLine pillarLine1 = (page.InsertLine(this, floorPoint1, topPoint1, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H";
            BuildLine pillarLine2 = (page.InsertLine(this, floorPoint2, topPoint2, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H";
            BuildLine pillarLine3 = (page.InsertLine(this, floorPoint3, topPoint3, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H";
            BuildLine pillarLine4 = (page.InsertLine(this, floorPoint4, topPoint4, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H";
            BuildLine pillarLine5 = (page.InsertLine(this, floorPoint5, topPoint5, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            pillarLine5.InputLengthFormula = "H";
            BuildLine pillarLine6 = (page.InsertLine(this, floorPoint6, topPoint6, enLineMode.PillarLine) as Line).EntityData as BuildLine;
            pillarLine6.InputLengthFormula = "H";

            BuildHelper.SetBuildLineProperty(
                enFaceSide.OutSide,
                enFaceSide.InSide,
                125f,
                0f,
                0f,
                125f,
                new BuildLine[] { pillarLine1, pillarLine2, pillarLine3, pillarLine4, pillarLine5, pillarLine6 }
                );

            // The first pillar stands in for H in both gauge methods, since all pillars share the
            // same formula.
            heightLine = pillarLine1;
            #endregion 立柱线条

            #region 顶面线条
            // Roof edges keep their Line objects because the midpoints of these Lines are read
            // later. The edges get no length formulas and follow the roof points in floor-outline
            // order.
            Line topEdge1 = page.InsertLine(this, topPoint1, topPoint2, enLineMode.MainSideLine) as Line;
            BuildLine topLine1 = topEdge1.EntityData as BuildLine;
            Line topEdge2 = page.InsertLine(this, topPoint2, topPoint3, enLineMode.MainSideLine) as Line;
            BuildLine topLine2 = topEdge2.EntityData as BuildLine;
            Line topEdge3 = page.InsertLine(this, topPoint3, topPoint4, enLineMode.MainSideLine) as Line;
            BuildLine topLine3 = topEdge3.EntityData as BuildLine;
            Line topEdge4 = page.InsertLine(this, topPoint4, topPoint5, enLineMode.MainSideLine) as Line;
            BuildLine topLine4 = topEdge4.EntityData as BuildLine;
            Line topEdge5 = page.InsertLine(this, topPoint5, topPoint6, enLineMode.MainSideLine) as Line;
            BuildLine topLine5 = topEdge5.EntityData as BuildLine;
            Line topEdge6 = page.InsertLine(this, topPoint6, topPoint1, enLineMode.MainSideLine) as Line;
            BuildLine topLine6 = topEdge6.EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(
                enFaceSide.InSide,
                enFaceSide.OutSide,
                80f,
                0f,
                0f,
                80f,
                new BuildLine[] { topLine1, topLine2, topLine3, topLine4, topLine5, topLine6 }
                );

            // This edge joins top points 2 and 5 and splits the roof into the two four-edge top
            // faces built below.
            BuildLine tipLine = (page.InsertLine(this, topPoint2, topPoint5, enLineMode.TipSideLine) as Line).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(
                enFaceSide.InSide,
                enFaceSide.OutSide,
                40f,
                40f,
                0f,
                80f,
                new BuildLine[] { tipLine }
                );
            #endregion 顶面线条

            #region 延伸线条
            // The seed coordinates repeat those of the floor. The X, Y and Z formulas set next
            // place each extension point.
            Point extentPoint1 = page.InsertPoint(this, new Point3D(0, 0, 200), enPointMode.ExtentPoint) as Point;
            Point extentPoint2 = page.InsertPoint(this, new Point3D(300, 0, 200), enPointMode.ExtentPoint) as Point;
            Point extentPoint3 = page.InsertPoint(this, new Point3D(300, 200, 200), enPointMode.ExtentPoint) as Point;
            Point extentPoint4 = page.InsertPoint(this, new Point3D(220, 200, 200), enPointMode.ExtentPoint) as Point;
            Point extentPoint5 = page.InsertPoint(this, new Point3D(300, 200, 200), enPointMode.ExtentPoint) as Point;
            Point extentPoint6 = page.InsertPoint(this, new Point3D(220, 200, 200), enPointMode.ExtentPoint) as Point;

            BuildPoint bpoint1 = extentPoint1.EntityData as BuildPoint;
            // Each extension point sits half an extension out from the origin along X and Y. For
            // example, EW1=20 gives an X of -10 and EL=40 gives a Y of -20. Z is H, so the outline
            // lies at roof height.
            bpoint1.PointXLocationFormula = "-EW1/2";
            bpoint1.PointYLocationFormula = "-EL/2";
            bpoint1.PointZLocationFormula = "H";

            BuildPoint bpoint2 = extentPoint2.EntityData as BuildPoint;
            bpoint2.PointXLocationFormula = "EW/2";
            bpoint2.PointYLocationFormula = "-EL/2";
            bpoint2.PointZLocationFormula = "H";

            BuildPoint bpoint3 = extentPoint3.EntityData as BuildPoint;
            bpoint3.PointXLocationFormula = "EW/2";
            bpoint3.PointYLocationFormula = "EL2/2";
            bpoint3.PointZLocationFormula = "H";

            BuildPoint bpoint4 = extentPoint4.EntityData as BuildPoint;
            bpoint4.PointXLocationFormula = "-EW2/2";
            bpoint4.PointYLocationFormula = "EL2/2";
            bpoint4.PointZLocationFormula = "H";

            BuildPoint bpoint5 = extentPoint5.EntityData as BuildPoint;
            bpoint5.PointXLocationFormula = "-EW2/2";
            bpoint5.PointYLocationFormula = "EL1/2";
            bpoint5.PointZLocationFormula = "H";

            BuildPoint bpoint6 = extentPoint6.EntityData as BuildPoint;
            bpoint6.PointXLocationFormula = "-EW1/2";
            bpoint6.PointYLocationFormula = "EL1/2";
            bpoint6.PointZLocationFormula = "H";

            // Each extension edge equals the matching floor edge plus the two extensions at its
            // ends, less the one at the inner corner. For example, with L=300, EW1=20 and EW=30,
            // the first edge is L+EW1+EW = 350.
            Line extentEdge1 = page.InsertLine(this, extentPoint1, extentPoint2, enLineMode.ExtentLine) as Line;
            BuildLine extentLine1 = extentEdge1.EntityData as BuildLine;
            extentLine1.InputLengthFormula = "L+EW1+EW";
            Line extentEdge2 = page.InsertLine(this, extentPoint2, extentPoint3, enLineMode.ExtentLine) as Line;
            BuildLine extentLine2 = extentEdge2.EntityData as BuildLine;
            extentLine2.InputLengthFormula = "W+EL+EL2";
            Line extentEdge3 = page.InsertLine(this, extentPoint3, extentPoint4, enLineMode.ExtentLine) as Line;
            BuildLine extentLine3 = extentEdge3.EntityData as BuildLine;
            extentLine3.InputLengthFormula = "W2+EW+EW2";
            Line extentEdge4 = page.InsertLine(this, extentPoint4, extentPoint5, enLineMode.ExtentLine) as Line;
            BuildLine extentLine4 = extentEdge4.EntityData as BuildLine;
            extentLine4.InputLengthFormula = "W-W1+EL2-EL1";
            Line extentEdge5 = page.InsertLine(this, extentPoint5, extentPoint6, enLineMode.ExtentLine) as Line;
            BuildLine extentLine5 = extentEdge5.EntityData as BuildLine;
            extentLine5.InputLengthFormula = "L-W2+EW1-EW2";
            Line extentEdge6 = page.InsertLine(this, extentPoint6, extentPoint1, enLineMode.ExtentLine) as Line;
            BuildLine extentLine6 = extentEdge6.EntityData as BuildLine;
            extentLine6.InputLengthFormula = "W1+EL1+EL";
            extentLine6.BuildLineType = enBuildLineType.CloseLine;

            // These use the same angle pattern as the floor outline, so extension edge i runs
            // parallel to floor edge i.
            extentLine1.InputStartAngleFormula = "90";
            extentLine2.InputStartAngleFormula = "90";
            extentLine3.InputStartAngleFormula = "90";
            extentLine4.InputStartAngleFormula = "90";
            extentLine5.InputStartAngleFormula = "270";
            extentLine6.InputStartAngleFormula = "90";

            BuildHelper.SetBuildLineProperty(
                enFaceSide.InSide,
                enFaceSide.OutSide,
                80f,
                0f,
                0f,
                80f,
                new BuildLine[] { extentLine1, extentLine2, extentLine3, extentLine4, extentLine5, extentLine6 }
                );

            // Midpoints are read from the Lines as they stand when this runs, which means from the
            // seed coordinates, not from formula results.
            Point topMidPoint1 = page.InsertPoint(this, topEdge1.MidPoint, enPointMode.LineMidPoint) as Point;
            Point topMidPoint2 = page.InsertPoint(this, topEdge2.MidPoint, enPointMode.LineMidPoint) as Point;
            Point topMidPoint3 = page.InsertPoint(this, topEdge3.MidPoint, enPointMode.LineMidPoint) as Point;
            Point topMidPoint4 = page.InsertPoint(this, topEdge4.MidPoint, enPointMode.LineMidPoint) as Point;
            Point topMidPoint5 = page.InsertPoint(this, topEdge5.MidPoint, enPointMode.LineMidPoint) as Point;
            Point topMidPoint6 = page.InsertPoint(this, topEdge6.MidPoint, enPointMode.LineMidPoint) as Point;
            Point extentMidPoint1 = page.InsertPoint(this, extentEdge1.MidPoint, enPointMode.LineMidPoint) as Point;
            Point extentMidPoint2 = page.InsertPoint(this, extentEdge2.MidPoint, enPointMode.LineMidPoint) as Point;
            Point extentMidPoint3 = page.InsertPoint(this, extentEdge3.MidPoint, enPointMode.LineMidPoint) as Point;
            Point extentMidPoint4 = page.InsertPoint(this, extentEdge4.MidPoint, enPointMode.LineMidPoint) as Point;
            Point extentMidPoint5 = page.InsertPoint(this, extentEdge5.MidPoint, enPointMode.LineMidPoint) as Point;
            Point extentMidPoint6 = page.InsertPoint(this, extentEdge6.MidPoint, enPointMode.LineMidPoint) as Point;

            // Midpoint line i joins the middle of roof edge i to the middle of extension edge i.
            // Its length is the extension on that side: EL, EW, EL2, EW2, EL1 and EW1 for edges 1
            // to 6. This matches the extension-point formulas, where edge 1 lies at Y=-EL/2 and
            // edge 2 at X=EW/2.
            BuildLine forwardLine = (page.InsertLine(this, topMidPoint1, extentMidPoint1, enLineMode.MidPointLine) as Line).EntityData as BuildLine;
            forwardLine.InputLengthFormula = "EL";
            BuildLine rightLine = (page.InsertLine(this, topMidPoint2, extentMidPoint2, enLineMode.MidPointLine) as Line).EntityData as BuildLine;
            rightLine.InputLengthFormula = "EW";
            BuildLine backRightLine = (page.InsertLine(this, topMidPoint3, extentMidPoint3, enLineMode.MidPointLine) as Line).EntityData as BuildLine;
            backRightLine.InputLengthFormula = "EL2";
            BuildLine upperLeftLine = (page.InsertLine(this, topMidPoint4, extentMidPoint4, enLineMode.MidPointLine) as Line).EntityData as BuildLine;
            upperLeftLine.InputLengthFormula = "EW2";
            BuildLine backLeftLine = (page.InsertLine(this, topMidPoint5, extentMidPoint5, enLineMode.MidPointLine) as Line).EntityData as BuildLine;
            backLeftLine.InputLengthFormula = "EL1";
            BuildLine lowerLeftLine = (page.InsertLine(this, topMidPoint6, extentMidPoint6, enLineMode.MidPointLine) as Line).EntityData as BuildLine;
            lowerLeftLine.InputLengthFormula = "EW1";

            // Keeps the midpoint lines so that each extension parameter has its own edge to gauge.
            forwardExtensionLine = forwardLine;
            backLeftExtensionLine = backLeftLine;
            backRightExtensionLine = backRightLine;
            rightExtensionLine = rightLine;
            lowerLeftExtensionLine = lowerLeftLine;
            upperLeftExtensionLine = upperLeftLine;
            #endregion 延伸线条

            #region 面
            // Side face i is bounded by floor edge i, pillar i+1, roof edge i and pillar i. The
            // sixth face wraps around to pillar 1.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] {
                floorLine1.BaseLine,
                pillarLine2.BaseLine,
                topLine1.BaseLine,
                pillarLine1.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] {
                floorLine2.BaseLine,
                pillarLine3.BaseLine,
                topLine2.BaseLine,
                pillarLine2.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] {
                floorLine3.BaseLine,
                pillarLine4.BaseLine,
                topLine3.BaseLine,
                pillarLine3.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] {
                floorLine4.BaseLine,
                pillarLine5.BaseLine,
                topLine4.BaseLine,
                pillarLine4.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] {
                floorLine5.BaseLine,
                pillarLine6.BaseLine,
                topLine5.BaseLine,
                pillarLine5.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] {
                floorLine6.BaseLine,
                pillarLine1.BaseLine,
                topLine6.BaseLine,
                pillarLine6.BaseLine
            });

            // The index assignments below assume that ChildItems lists this house's side faces in
            // the order they were inserted above and that exactly six exist. With fewer, indexing
            // throws ArgumentOutOfRangeException. With another order, faces get the wrong
            // extension edge.
            List<BuildSurface> basesurfaces = this.ChildItems.OfType<BuildSurface>()
                .Where(c => c.SurfaceMode == enSurfaceMode.SideFace).ToList();
            basesurfaces[0].ExtentLine = extentLine1;
            basesurfaces[1].ExtentLine = extentLine2;
            basesurfaces[2].ExtentLine = extentLine3;
            basesurfaces[3].ExtentLine = extentLine4;
            basesurfaces[4].ExtentLine = extentLine5;
            basesurfaces[5].ExtentLine = extentLine6;

            // Both top faces include the tip edge. One uses roof edges 1, 6 and 5, and the other
            // uses roof edges 2, 3 and 4.
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] {
                topLine1.BaseLine,
                topLine6.BaseLine,
                topLine5.BaseLine,
                tipLine.BaseLine
            });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] {
                topLine2.BaseLine,
                topLine3.BaseLine,
                topLine4.BaseLine,
                tipLine.BaseLine
            });

            // A single face spans the whole six-edge extension outline.
            page.InsertSurface(this, enSurfaceMode.ExtentFace, new Line[] {
                extentLine1.BaseLine,
                extentLine2.BaseLine,
                extentLine3.BaseLine,
                extentLine4.BaseLine,
                extentLine5.BaseLine,
                extentLine6.BaseLine
            });
            #endregion 面
        }

        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // Each key is a variable used in the formulas set by InitHourse. Values are turned
            // into text with float.ToString, so 12.5f yields "12.5" under a culture that uses a
            // period as its decimal sign.
            return new Dictionary<string, string> {
                { "H" , TotalHeight.ToString()},
                { "L" , TotalWidth.ToString()},
                { "W" , Depth.ToString()},
                { "W1" , LeftWidth.ToString()},
                { "W2" , TopWidth.ToString()},
                { "EL" , ForwardExtension.ToString()},
                { "EW" , RightExtension.ToString()},
                { "EL1" , BackLeftExtension.ToString()},
                { "EL2" , BackRightExtension.ToString()},
                { "EW1" , LowerLeftExtension.ToString()},
                { "EW2" , UpperLeftExtension.ToString()}
            };
        }

        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // Runs the base handling before the page's gauge labels are cleared.
            base.SelectedHouseGauge(strGaugeCode);
            // Straight down is the fallback view. A code that matches no branch leaves no gauge
            // drawn, and the camera looks from above.
            Vector3D viewVector = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();
            // Removes everything on the HouseGaugeLabel layer and then every label, so only the
            // newly selected gauge stays visible.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            // Matching uses string.Equals, so "l" or " L" matches nothing.
            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref widthLine);
                // The dimension line is placed 500 units from the edge centre here, while stored
                // gauges in CreateGauge use 300.
                ShowGauge(page, strGaugeCode, Plane.XY, widthLine, 0, -500);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref depthLine);
                Plane plane = Plane.XY;
                // Rotating XY by a quarter turn about Z gives the dimension plane for the W edge.
                // The W1 branch turns the other way, and its offset lies on the opposite side.
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                ShowGauge(page, strGaugeCode, plane, depthLine, 500, 0);
                viewVector = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref leftWidthLine);
                Plane plane = Plane.XY;
                plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                ShowGauge(page, strGaugeCode, plane, leftWidthLine, -500, 0);
                viewVector = new Vector3D(-1, 0, 1);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref topWidthLine);
                ShowGauge(page, strGaugeCode, Plane.XY, topWidthLine, 0, 500);
                viewVector = new Vector3D(0, 1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref heightLine);
                // The height and all extension gauges use the ZX plane, shift 500 along -X, and
                // look along -Y.
                ShowGauge(page, strGaugeCode, Plane.ZX, heightLine, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("EL"))
            {
                BuildHelper.GetFormulaBuildLine(this, 25, strGaugeCode, ref forwardExtensionLine);
                ShowGauge(page, strGaugeCode, Plane.ZX, forwardExtensionLine, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("EL1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 29, strGaugeCode, ref backLeftExtensionLine);
                ShowGauge(page, strGaugeCode, Plane.ZX, backLeftExtensionLine, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("EL2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 27, strGaugeCode, ref backRightExtensionLine);
                ShowGauge(page, strGaugeCode, Plane.ZX, backRightExtensionLine, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("EW"))
            {
                BuildHelper.GetFormulaBuildLine(this, 26, strGaugeCode, ref rightExtensionLine);
                ShowGauge(page, strGaugeCode, Plane.ZX, rightExtensionLine, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("EW1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 30, strGaugeCode, ref lowerLeftExtensionLine);
                ShowGauge(page, strGaugeCode, Plane.ZX, lowerLeftExtensionLine, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("EW2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 28, strGaugeCode, ref upperLeftExtensionLine);
                ShowGauge(page, strGaugeCode, Plane.ZX, upperLeftExtensionLine, -500, 0);
                viewVector = new Vector3D(0, -1, 0);
            }

            // Applies whichever direction the matched branch chose, or the downward default.
            page.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the stored gauge list from scratch, so repeat calls never add duplicates. The
        /// edge index and code passed to GetFormulaBuildLine match those in SelectedHouseGauge for
        /// each code.
        /// </summary>
        public override void CreateGauge()
        {
            Gauges.Clear();

            string strGaugeCode = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref widthLine);
            Point3D center = GetLineCenter(widthLine);
            // The dimension sits 300 below the edge centre in Y. With floor edge 1 from (0,0,0) to
            // (300,0,0), its centre is (150,0,0) and the dimension line runs through (150,-300,0).
            AddGauge(strGaugeCode, Plane.XY, widthLine, new Point3D(center.X, center.Y - 300, center.Z), DefaultGaugeView);

            strGaugeCode = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref depthLine);
            Plane depthPlane = Plane.XY;
            depthPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            center = GetLineCenter(depthLine);
            // The W dimension sits 300 along +X from the edge centre, on the XY plane turned a
            // quarter turn about Z.
            AddGauge(strGaugeCode, depthPlane, depthLine, new Point3D(center.X + 300, center.Y, center.Z), DepthGaugeView);

            strGaugeCode = "W1";
            BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref leftWidthLine);
            Plane leftWidthPlane = Plane.XY;
            leftWidthPlane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            center = GetLineCenter(leftWidthLine);
            // The W1 dimension is mirrored to -X on the plane turned the other way.
            AddGauge(strGaugeCode, leftWidthPlane, leftWidthLine, new Point3D(center.X - 300, center.Y, center.Z), LeftWidthGaugeView);

            strGaugeCode = "W2";
            BuildHelper.GetFormulaBuildLine(this, 3, strGaugeCode, ref topWidthLine);
            center = GetLineCenter(topWidthLine);
            // The W2 dimension sits 300 along +Y, opposite the L dimension.
            AddGauge(strGaugeCode, Plane.XY, topWidthLine, new Point3D(center.X, center.Y + 300, center.Z), TopWidthGaugeView);

            strGaugeCode = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref heightLine);
            center = GetLineCenter(heightLine);
            // The height and the six extension gauges all sit 300 along -X on the ZX plane and
            // share DefaultGaugeView.
            AddGauge(strGaugeCode, Plane.ZX, heightLine, new Point3D(center.X - 300, center.Y, center.Z), DefaultGaugeView);

            strGaugeCode = "EL";
            BuildHelper.GetFormulaBuildLine(this, 25, strGaugeCode, ref forwardExtensionLine);
            center = GetLineCenter(forwardExtensionLine);
            AddGauge(strGaugeCode, Plane.ZX, forwardExtensionLine, new Point3D(center.X - 300, center.Y, center.Z), DefaultGaugeView);

            strGaugeCode = "EL1";
            BuildHelper.GetFormulaBuildLine(this, 29, strGaugeCode, ref backLeftExtensionLine);
            center = GetLineCenter(backLeftExtensionLine);
            AddGauge(strGaugeCode, Plane.ZX, backLeftExtensionLine, new Point3D(center.X - 300, center.Y, center.Z), DefaultGaugeView);

            strGaugeCode = "EL2";
            BuildHelper.GetFormulaBuildLine(this, 27, strGaugeCode, ref backRightExtensionLine);
            center = GetLineCenter(backRightExtensionLine);
            AddGauge(strGaugeCode, Plane.ZX, backRightExtensionLine, new Point3D(center.X - 300, center.Y, center.Z), DefaultGaugeView);

            strGaugeCode = "EW";
            BuildHelper.GetFormulaBuildLine(this, 26, strGaugeCode, ref rightExtensionLine);
            center = GetLineCenter(rightExtensionLine);
            AddGauge(strGaugeCode, Plane.ZX, rightExtensionLine, new Point3D(center.X - 300, center.Y, center.Z), DefaultGaugeView);

            strGaugeCode = "EW1";
            BuildHelper.GetFormulaBuildLine(this, 30, strGaugeCode, ref lowerLeftExtensionLine);
            center = GetLineCenter(lowerLeftExtensionLine);
            AddGauge(strGaugeCode, Plane.ZX, lowerLeftExtensionLine, new Point3D(center.X - 300, center.Y, center.Z), DefaultGaugeView);

            strGaugeCode = "EW2";
            BuildHelper.GetFormulaBuildLine(this, 28, strGaugeCode, ref upperLeftExtensionLine);
            center = GetLineCenter(upperLeftExtensionLine);
            AddGauge(strGaugeCode, Plane.ZX, upperLeftExtensionLine, new Point3D(center.X - 300, center.Y, center.Z), DefaultGaugeView);
        }

        /// <summary>
        /// Chooses a camera direction from the face name, and any other name keeps the base result.
        /// Names containing 面05 and 面06 get the same directions as 面03 and 面04. Because matching
        /// uses Contains, the first matching branch decides.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {   /// 设置视图
            Vector3D vector3d = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                vector3d = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vector3d = new Vector3D(1, 0, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vector3d = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                vector3d = new Vector3D(-1, 0, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                vector3d = new Vector3D(0, 1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                vector3d = new Vector3D(-1, 0, 1);
            }
            return vector3d;
        }

        public override void Serialize(FRWriter writer)
        {
            // The base data is written first, then the eleven values under the same keys used by
            // the formulas. Deserialize reads them back by the same keys.
            base.Serialize(writer);
            writer.WriteFloat("H", TotalHeight);
            writer.WriteFloat("W", Depth);
            writer.WriteFloat("W1", LeftWidth);
            writer.WriteFloat("W2", TopWidth);
            writer.WriteFloat("L", TotalWidth);
            writer.WriteFloat("EL", ForwardExtension);
            writer.WriteFloat("EL1", BackLeftExtension);
            writer.WriteFloat("EL2", BackRightExtension);
            writer.WriteFloat("EW", RightExtension);
            writer.WriteFloat("EW1", LowerLeftExtension);
            writer.WriteFloat("EW2", UpperLeftExtension);
        }

        public override void Deserialize(FRReader reader)
        {
            // Restores base data first, then assigns each value through its property, whose setter
            // stores it without checks.
            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            Depth = reader.ReadFloat("W");
            LeftWidth = reader.ReadFloat("W1");
            TopWidth = reader.ReadFloat("W2");
            TotalWidth = reader.ReadFloat("L");
            ForwardExtension = reader.ReadFloat("EL");
            BackLeftExtension = reader.ReadFloat("EL1");
            BackRightExtension = reader.ReadFloat("EL2");
            RightExtension = reader.ReadFloat("EW");
            LowerLeftExtension = reader.ReadFloat("EW1");
            UpperLeftExtension = reader.ReadFloat("EW2");
        }

        private static Point3D GetStartPoint(BuildLine line)
        {
            // If StartBasePoint is not a BuildPoint, the as-cast yields null and reading
            // BasePoint3D throws NullReferenceException.
            return (line.StartBasePoint as BuildPoint).BasePoint3D;
        }

        private static Point3D GetEndPoint(BuildLine line)
        {
            return (line.EndBasePoint as BuildPoint).BasePoint3D;
        }

        private static Point3D GetLineCenter(BuildLine line)
        {
            Point3D start = GetStartPoint(line);
            Point3D end = GetEndPoint(line);
            // Plain component-wise average. For example, (0,0,0) and (0,0,200) give (0,0,100).
            return new Point3D((start.X + end.X) / 2, (start.Y + end.Y) / 2, (start.Z + end.Z) / 2);
        }

        /// <summary>
        /// Draws a temporary dimension and a label for the selected gauge directly into the view.
        /// SelectedHouseGauge clears these on its next call.
        /// </summary>
        private static void ShowGauge(BuildPage page, string strGaugeCode, Plane plane, BuildLine line, double offsetX, double offsetY)
        {
            Point3D center = GetLineCenter(line);
            // The dimension line passes through the centre shifted by offsetX and offsetY. Z is
            // unchanged, and 300 is passed as the final constructor argument.
            LinearDim ldGauge = new LinearDim(plane,
                GetStartPoint(line),
                GetEndPoint(line),
                new Point3D(center.X + offsetX, center.Y + offsetY, center.Z),
                300);
            ldGauge.LineWeight = 5f;
            // The label shows only the gauge code at the edge centre, in 20-point red Tahoma, with
            // no leader offset.
            page.ViewLayout.Labels.Add(new LeaderAndText(center, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0)));
            // Added to the view entities with layer argument 15 and red colour, unlike stored
            // gauges, which are only kept in Gauges.
            page.ViewLayout.Entities.Add(ldGauge, 15, System.Drawing.Color.Red);
        }

        /// <summary>
        /// Builds a stored gauge rather than drawing it. The caller chooses the position through
        /// which the dimension line passes.
        /// </summary>
        private void AddGauge(string strGaugeCode, Plane plane, BuildLine line, Point3D position, viewType gaugeViewType)
        {
            LinearDim ldGauge = new LinearDim(plane,
                GetStartPoint(line),
                GetEndPoint(line),
                new Point3D(position.X, position.Y, position.Z),
                300);
            ldGauge.LineWeight = 5f;
            // A single space hides the dimension's own measurement text, so only the separate
            // label below shows a value.
            ldGauge.TextOverride = " ";
            // The label joins code and measured distance with up to two decimals. A distance of
            // 300 reads "L:300", and 123.456 reads "L:123.46".
            string gaugeText = strGaugeCode + ":" + ldGauge.Distance.ToString("0.##");

            BuildGauge gauge = new BuildGauge();
            gauge.Name = strGaugeCode;
            // Unlike ShowGauge, the label is placed at the dimension-line position rather than at
            // the edge centre.
            gauge.GaugeLabel = new LeaderAndText(position, gaugeText, new System.Drawing.Font("Tahoma", 20f), System.Drawing.Color.Red, new Vector2D(0, 0));
            gauge.BaseEntity = ldGauge;
            gauge.ViewType = gaugeViewType;
            Gauges.Add(gauge);
        }
    }
}
