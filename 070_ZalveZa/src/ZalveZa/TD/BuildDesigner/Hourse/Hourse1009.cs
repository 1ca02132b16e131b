/*
 * Builds one parametric body with a six-sided footprint whose shape is driven by eleven float
 * dimensions. These dimensions are edited through property-grid attributes and referenced by name
 * in the length, angle and location formulas that InitHourse attaches to the points, lines and
 * surfaces it inserts into the page. InitHourse builds, in order, the floor outline, the pillars,
 * the top outline and the side faces. It then adds an offset extension outline, the midpoint lines
 * joining it to the top, and the top and extension faces, keeping eleven of those lines in fields.
 * CreateGauge and SelectedHouseGauge pass those fields to BuildHelper.GetFormulaBuildLine and read
 * their end points to place linear dimensions. ReadBuildHouseParmValue, Serialize and Deserialize
 * carry the same eleven values under the same names the formulas use.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZalveZa.TD.BuildDesigner.Utils;
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// Overrides the base body hooks for this one shape: building its geometry, listing and
    /// persisting its parameters, creating and selecting gauges, choosing view vectors per face and
    /// picking a face's reference lines.
    /// </summary>
    public class Hourse1009 : BuildHourse
    {
        /// <summary>
        /// Creates an instance with every dimension at zero and no geometry; the eleven line fields
        /// stay null until InitHourse assigns them.
        /// </summary>
        public Hourse1009()
        {
        }

        /// <summary>
        /// Passes the page on to the base constructor; like the parameterless overload it creates
        /// no geometry and leaves the line fields null.
        /// </summary>
        public Hourse1009(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// View type values attached to the gauges made in CreateGauge. W, W1 and W2 each get their
        /// own constant, while L, H and all six extension gauges share GaugeViewType, so changing
        /// one constant affects only the gauges that use it.
        /// </summary>
        private const devDept.Eyeshot.viewType GaugeViewType = (devDept.Eyeshot.viewType)11;
        private const devDept.Eyeshot.viewType DepthGaugeViewType = (devDept.Eyeshot.viewType)23;
        private const devDept.Eyeshot.viewType RightWidthGaugeViewType = (devDept.Eyeshot.viewType)15;
        private const devDept.Eyeshot.viewType TopWidthGaugeViewType = (devDept.Eyeshot.viewType)19;
        /// <summary>
        /// 总宽度
        /// </summary>
        private float totalLength;
        /// <summary>
        /// Plain pass-through to totalLength with no checks, so zero or negative values are stored
        /// as given. L is also the variable used by the l1 floor formula and several extension
        /// formulas, and the key under which the value is listed, saved and loaded.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("1:总宽度L")]
        public float L
        {



            get { return totalLength; }

            set { totalLength = value; }

        }
        /// <summary>
        /// 深度
        /// </summary>
        private float depth;
        /// <summary>
        /// Stores depth unchecked. W is the length formula of the closing floor side l6 and appears
        /// in W-W1, so W must exceed W1 for that side to stay positive; W=200 and W1=120 give 80.
        /// </summary>
        [System.ComponentModel.DisplayName("2:深度W")]
        [System.ComponentModel.Browsable(true)]
        public float W
        {



            get { return depth; }

            set { depth = value; }

        }
        /// <summary>
        /// 总高度
        /// </summary>
        private float totalHeight;
        /// <summary>
        /// 右侧宽度
        /// </summary>
        private float rightWidth;
        /// <summary>
        /// Stores rightWidth unchecked; W1 is the length formula of floor side l2 and is subtracted
        /// from W for side l4 and in the l22 extension formula.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("3:右侧宽度W1")]
        public float W1
        {



            get { return rightWidth; }

            set { rightWidth = value; }

        }
        /// <summary>
        /// Reads and writes topWidth, whose field is declared after this property. W2 is the length
        /// of floor side l5 and is subtracted from L for side l3, so L above W2 keeps that side
        /// positive; L=300 and W2=220 give 80.
        /// </summary>
        [System.ComponentModel.DisplayName("4:上侧宽度W2")]
        [System.ComponentModel.Browsable(true)]
        public float W2{




            get { return topWidth; }

            set { topWidth = value; }

        }
        /// <summary>
        /// 上侧宽度
        /// </summary>
        private float topWidth;
        /// <summary>
        /// Stores totalHeight unchecked; H is the length formula of all six pillar lines and the Z
        /// formula of all six extension points.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("5:总高度H")]
        public float H
        {



            get { return totalHeight; }

            set { totalHeight = value; }

        }
        /// <summary>
        /// 长度1
        /// </summary>
        private float extendFront;
        /// <summary>
        /// Stores extendFront unchecked; EL is the length of midpoint line l25, the negative Y
        /// offset of extension points ept1 and ept2, and a term in the extension lengths of l20 and
        /// l24.
        /// </summary>
        [System.ComponentModel.DisplayName("6:向前延伸")]
        [System.ComponentModel.Browsable(true)]

        public float EL
        {



            get { return extendFront; }

            set { extendFront = value; }

        }
        /// <summary>
        /// 长度2
        /// </summary>
        private float extendLeft;
        /// <summary>
        /// 长度3
        /// </summary>
        private float extendRightLower;
        /// <summary>
        /// Stores extendLeft unchecked; EW is the length of midpoint line l30, the negative X
        /// offset of ept1 and ept6, and a term in the extension lengths of l19 and l23.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("7:向左延伸")]
        public float EW
        {



            get { return extendLeft; }

            set { extendLeft = value; }

        }
        /// <summary>
        /// Backed by extendBackLeft; EL1 is the length of midpoint line l29, the Y offset of ept5
        /// and ept6, and a term in l22 and l24.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("8:向后左部分延伸")]
        public float EL1
        {



            get { return extendBackLeft; }

            set { extendBackLeft = value; }

        }
        /// <summary>
        /// Backed by extendBackRight; EL2 sets midpoint line l27 and the Y offset of ept3 and ept4,
        /// and is added in l20 but subtracted in l22.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("9:向后右部分延伸")]
        public float EL2
        {



            get { return extendBackRight; }

            set { extendBackRight = value; }

        }
        /// <summary>
        /// Backed by extendRightLower; EW1 sets midpoint line l26 and the X offset of ept2 and
        /// ept3, and is added in both l19 and l21.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("10:向右下部分延伸")]
        public float EW1
        {



            get { return extendRightLower; }

            set { extendRightLower = value; }

        }
        /// <summary>
        /// Backed by extendRightUpper; EW2 sets midpoint line l28 and the X offset of ept4 and
        /// ept5, and is subtracted in l21 but added in l23.
        /// </summary>
        [System.ComponentModel.DisplayName("11:向右上部分延伸")]
        [System.ComponentModel.Browsable(true)]

        public float EW2
        {



            get { return extendRightUpper; }

            set { extendRightUpper = value; }

        }
        /// <summary>
        /// 长度4
        /// </summary>
        private float extendRightUpper;
        /// <summary>
        /// 长度5
        /// </summary>
        private float extendBackLeft;
        /// <summary>
        /// 长度6
        /// </summary>
        private float extendBackRight;
        /// <summary>
        /// Lines kept from InitHourse, one per dimension, for the gauge methods to measure; each is
        /// passed by ref to BuildHelper.GetFormulaBuildLine, which may replace it before its end
        /// points are read.
        /// </summary>
        private BuildLine lineL;
        private BuildLine lineW;
        private BuildLine lineW1;
        private BuildLine lineW2;
        private BuildLine lineH;
        private BuildLine lineEL;
        private BuildLine lineEL1;
        private BuildLine lineEL2;
        private BuildLine lineEW;
        private BuildLine lineEW1;
        private BuildLine lineEW2;
        /// <summary>
        /// Fixed identifier for this body type, the same number that ends the class name.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 1009; }
        }
        /// <summary>
        /// Builds the whole body in a fixed order: floor points and lines, pillars, top lines, side
        /// faces, extension points and lines, midpoint points and lines, then top and extension
        /// faces. Later steps take entities made by earlier ones as arguments. The side faces need
        /// the top lines, the midpoint points need line13 to line24, and the sideFaces lookup needs
        /// the six side faces already inserted, so the steps cannot be freely reordered.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void InitHourse()
        {
            // All inserts below go to this one page, each passing this body as its first argument.
            BuildPage buildPage = FindPage();
            // point3D4 repeats point3D2 and point3D5 repeats point3D3, so the six floor points
            // start at four distinct positions; the floor lines below still join them in the order
            // pt1 through pt6 and back to pt1.
            Point3D point3D = new Point3D(0, 0, 0);
            Point3D point3D1 = new Point3D(300, 0, 0);
            Point3D point3D2 = new Point3D(300, 200, 0);
            Point3D point3D3 = new Point3D(220, 200, 0);
            Point3D point3D4 = new Point3D(300, 200, 0);
            Point3D point3D5 = new Point3D(220, 200, 0);
            // Floor points use FloorPoint mode; they are the ends of the six floor lines and the
            // bottoms of the six pillars.
            devDept.Eyeshot.Entities.Point pt1 = buildPage.InsertPoint(this, point3D, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pt2 = buildPage.InsertPoint(this, point3D1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pt3 = buildPage.InsertPoint(this, point3D2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pt4 = buildPage.InsertPoint(this, point3D3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pt5 = buildPage.InsertPoint(this, point3D4, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pt6 = buildPage.InsertPoint(this, point3D5, enPointMode.FloorPoint);
            new BuildPoint(pt1);
            new BuildPoint(pt2);
            new BuildPoint(pt3);
            new BuildPoint(pt4);
            new BuildPoint(pt5);
            new BuildPoint(pt6);
            // The six floor lines chain pt1 to pt6 head to tail and back to pt1, each reading its
            // EntityData as a BuildLine to receive a length formula; the as cast yields null for
            // any other type, and the next assignment would then throw NullReferenceException.
            devDept.Eyeshot.Entities.Line line1 = buildPage.InsertLine(this, pt1, pt2, enLineMode.FloorBase);
            BuildLine l1 = line1.EntityData as BuildLine;
            l1.InputLengthFormula = "L";
            devDept.Eyeshot.Entities.Line line2 = buildPage.InsertLine(this, pt2, pt3, enLineMode.FloorBase);
            BuildLine l2 = line2.EntityData as BuildLine;
            l2.InputLengthFormula = "W1";
            devDept.Eyeshot.Entities.Line line3 = buildPage.InsertLine(this, pt3, pt4, enLineMode.FloorBase);
            BuildLine l3 = line3.EntityData as BuildLine;
            // The side opposite l1 is shortened by the W2 step: L=300 and W2=220 give 80, and 80
            // plus the W2 side makes up L again along that axis.
            l3.InputLengthFormula = "L-W2";
            devDept.Eyeshot.Entities.Line line4 = buildPage.InsertLine(this, pt4, pt5, enLineMode.FloorBase);
            BuildLine l4 = line4.EntityData as BuildLine;
            // Mirrors l3 on the other axis: W=200 and W1=120 give 80, and W1 plus this side equals
            // the W of the closing side l6.
            l4.InputLengthFormula = "W-W1";
            devDept.Eyeshot.Entities.Line line5 = buildPage.InsertLine(this, pt5, pt6, enLineMode.FloorBase);
            BuildLine l5 = line5.EntityData as BuildLine;
            l5.InputLengthFormula = "W2";
            devDept.Eyeshot.Entities.Line line6 = buildPage.InsertLine(this, pt6, pt1, enLineMode.FloorBase);
            BuildLine l6 = line6.EntityData as BuildLine;
            l6.InputLengthFormula = "W";
            // Only the last floor side is marked CloseLine.
            l6.BuildLineType = enBuildLineType.CloseLine;
            // Every floor side gets 90 except l4, which gets 270; the extension lines further down
            // repeat this pattern side for side.
            l1.InputStartAngleFormula = "90";
            l2.InputStartAngleFormula = "90";
            l3.InputStartAngleFormula = "90";
            l4.InputStartAngleFormula = "270";
            l5.InputStartAngleFormula = "90";
            l6.InputStartAngleFormula = "90";
            // One call applies the same face sides and numeric settings to all six floor lines;
            // the pillar, top, extension and tip groups below each get their own call with
            // different numbers.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, new BuildLine[] { l1, l2, l3, l4, l5, l6 });
            // Keep the floor lines the gauges measure: l1 for L, l6 for W, l2 for W1, l5 for W2.
            // The indices 1, 6, 2 and 5 passed to GetFormulaBuildLine in the gauge methods equal
            // these local suffixes.
            lineL = l1;
            lineW = l6;
            lineW1 = l2;
            lineW2 = l5;
            // Top coordinates repeat the floor coordinates at Z=200, including the same two
            // repeated positions.
            Point3D point3D6 = new Point3D(0, 0, 200);
            Point3D point3D7 = new Point3D(300, 0, 200);
            Point3D point3D8 = new Point3D(300, 200, 200);
            Point3D point3D9 = new Point3D(220, 200, 200);
            Point3D point3D10 = new Point3D(300, 200, 200);
            Point3D point3D11 = new Point3D(220, 200, 200);
            // Top points use MainSidePoint mode; pt7 to pt12 pair with pt1 to pt6 in the same
            // order.
            devDept.Eyeshot.Entities.Point pt7 = buildPage.InsertPoint(this, point3D6, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pt8 = buildPage.InsertPoint(this, point3D7, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pt9 = buildPage.InsertPoint(this, point3D8, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pt10 = buildPage.InsertPoint(this, point3D9, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pt11 = buildPage.InsertPoint(this, point3D10, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pt12 = buildPage.InsertPoint(this, point3D11, enPointMode.MainSidePoint);
            // Each pillar runs from a floor point to the top point of the same index and takes H
            // as its length, so all six pillars share one height formula.
            devDept.Eyeshot.Entities.Line line7 = buildPage.InsertLine(this, pt1, pt7, enLineMode.PillarLine);
            BuildLine l7 = line7.EntityData as BuildLine;
            l7.InputLengthFormula = "H";
            devDept.Eyeshot.Entities.Line line8 = buildPage.InsertLine(this, pt2, pt8, enLineMode.PillarLine);
            BuildLine l8 = line8.EntityData as BuildLine;
            l8.InputLengthFormula = "H";
            devDept.Eyeshot.Entities.Line line9 = buildPage.InsertLine(this, pt3, pt9, enLineMode.PillarLine);
            BuildLine l9 = line9.EntityData as BuildLine;
            l9.InputLengthFormula = "H";
            devDept.Eyeshot.Entities.Line line10 = buildPage.InsertLine(this, pt4, pt10, enLineMode.PillarLine);
            BuildLine l10 = line10.EntityData as BuildLine;
            l10.InputLengthFormula = "H";
            devDept.Eyeshot.Entities.Line line11 = buildPage.InsertLine(this, pt5, pt11, enLineMode.PillarLine);
            BuildLine l11 = line11.EntityData as BuildLine;
            l11.InputLengthFormula = "H";
            devDept.Eyeshot.Entities.Line line12 = buildPage.InsertLine(this, pt6, pt12, enLineMode.PillarLine);
            BuildLine l12 = line12.EntityData as BuildLine;
            l12.InputLengthFormula = "H";
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, new BuildLine[] { l7, l8, l9, l10, l11, l12 });
            // Only l7, the pillar at pt1, is kept for the H gauge, matching index 7 used in the
            // gauge methods.
            lineH = l7;
            // Top lines chain pt7 to pt12 and back like the floor, but get no length formula here;
            // they span between pillar tops.
            devDept.Eyeshot.Entities.Line line13 = buildPage.InsertLine(this, pt7, pt8, enLineMode.MainSideLine);
            BuildLine l13 = line13.EntityData as BuildLine;
            devDept.Eyeshot.Entities.Line line14 = buildPage.InsertLine(this, pt8, pt9, enLineMode.MainSideLine);
            BuildLine l14 = line14.EntityData as BuildLine;
            devDept.Eyeshot.Entities.Line line15 = buildPage.InsertLine(this, pt9, pt10, enLineMode.MainSideLine);
            BuildLine l15 = line15.EntityData as BuildLine;
            devDept.Eyeshot.Entities.Line line16 = buildPage.InsertLine(this, pt10, pt11, enLineMode.MainSideLine);
            BuildLine l16 = line16.EntityData as BuildLine;
            devDept.Eyeshot.Entities.Line line17 = buildPage.InsertLine(this, pt11, pt12, enLineMode.MainSideLine);
            BuildLine l17 = line17.EntityData as BuildLine;
            devDept.Eyeshot.Entities.Line line18 = buildPage.InsertLine(this, pt12, pt7, enLineMode.MainSideLine);
            BuildLine l18 = line18.EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, new BuildLine[] { l13, l14, l15, l16, l17, l18 });
            // Each side face is bounded by a floor line, the pillar at its end, the top line above
            // it and the pillar at its start. The six faces are inserted in floor-side order l1 to
            // l6, which the sideFaces pairing further down depends on.
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] { l1.BaseLine, l8.BaseLine, l13.BaseLine, l7.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] { l2.BaseLine, l9.BaseLine, l14.BaseLine, l8.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] { l3.BaseLine, l10.BaseLine, l15.BaseLine, l9.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] { l4.BaseLine, l11.BaseLine, l16.BaseLine, l10.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] { l5.BaseLine, l12.BaseLine, l17.BaseLine, l11.BaseLine });
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new devDept.Eyeshot.Entities.Line[] { l6.BaseLine, l7.BaseLine, l18.BaseLine, l12.BaseLine });
            // Extension points start at the same coordinates as the top points and then get
            // location formulas below.
            Point3D point3D12 = new Point3D(0, 0, 200);
            Point3D point3D13 = new Point3D(300, 0, 200);
            Point3D point3D14 = new Point3D(300, 200, 200);
            Point3D point3D15 = new Point3D(220, 200, 200);
            Point3D point3D16 = new Point3D(300, 200, 200);
            Point3D point3D17 = new Point3D(220, 200, 200);
            devDept.Eyeshot.Entities.Point ept1 = buildPage.InsertPoint(this, point3D12, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point ept2 = buildPage.InsertPoint(this, point3D13, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point ept3 = buildPage.InsertPoint(this, point3D14, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point ept4 = buildPage.InsertPoint(this, point3D15, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point ept5 = buildPage.InsertPoint(this, point3D16, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point ept6 = buildPage.InsertPoint(this, point3D17, enPointMode.ExtentPoint);
            // Each extension corner takes its X offset from the EW-type and its Y offset from the
            // EL-type extension of the two sides meeting there. For example, ept2 sits between the
            // EL side and the EW1 side, so it uses EW1/2 and -EL/2. Only ept1 and ept6 use a
            // negative X, and only ept1 and ept2 a negative Y.
            BuildPoint bp1 = ept1.EntityData as BuildPoint;
            bp1.PointXLocationFormula = "-EW/2";
            bp1.PointYLocationFormula = "-EL/2";
            // Every extension point uses H for Z, the same formula as the pillars.
            bp1.PointZLocationFormula = "H";
            BuildPoint bp2 = ept2.EntityData as BuildPoint;
            bp2.PointXLocationFormula = "EW1/2";
            bp2.PointYLocationFormula = "-EL/2";
            bp2.PointZLocationFormula = "H";
            BuildPoint bp3 = ept3.EntityData as BuildPoint;
            bp3.PointXLocationFormula = "EW1/2";
            bp3.PointYLocationFormula = "EL2/2";
            bp3.PointZLocationFormula = "H";
            BuildPoint bp4 = ept4.EntityData as BuildPoint;
            bp4.PointXLocationFormula = "EW2/2";
            bp4.PointYLocationFormula = "EL2/2";
            bp4.PointZLocationFormula = "H";
            BuildPoint bp5 = ept5.EntityData as BuildPoint;
            bp5.PointXLocationFormula = "EW2/2";
            bp5.PointYLocationFormula = "EL1/2";
            bp5.PointZLocationFormula = "H";
            BuildPoint bp6 = ept6.EntityData as BuildPoint;
            bp6.PointXLocationFormula = "-EW/2";
            bp6.PointYLocationFormula = "EL1/2";
            bp6.PointZLocationFormula = "H";
            // Extension lines chain ept1 to ept6 and back in floor order, so l19 pairs with l1,
            // l20 with l2, and so on up to l24 with l6.
            devDept.Eyeshot.Entities.Line line19 = buildPage.InsertLine(this, ept1, ept2, enLineMode.ExtentLine);
            BuildLine l19 = line19.EntityData as BuildLine;
            // Each extension length is the matching floor length plus the extensions at its two
            // ends, except that the two notch sides subtract the extension at their notch end.
            // With L=300, EW1=40 and EW=20 the front line is 360. The formulas must stay in
            // step with the point offsets above, or the outline no longer closes.
            l19.InputLengthFormula = "L+EW1+EW";
            // The W1 side extended at both ends: W1=120, EL=30 and EL2=10 give 160.
            devDept.Eyeshot.Entities.Line line20 = buildPage.InsertLine(this, ept2, ept3, enLineMode.ExtentLine);
            BuildLine l20 = line20.EntityData as BuildLine;
            l20.InputLengthFormula = "W1+EL+EL2";
            devDept.Eyeshot.Entities.Line line21 = buildPage.InsertLine(this, ept3, ept4, enLineMode.ExtentLine);
            BuildLine l21 = line21.EntityData as BuildLine;
            // With L=300, W2=220, EW1=40 and EW2=20 this gives 100. For any values l19 equals l21
            // plus l23, here 100 plus 260 against 360, because the W2, EW1, EW2 and EW terms
            // cancel.
            l21.InputLengthFormula = "L-W2+EW1-EW2";
            devDept.Eyeshot.Entities.Line line22 = buildPage.InsertLine(this, ept4, ept5, enLineMode.ExtentLine);
            BuildLine l22 = line22.EntityData as BuildLine;
            // W=200, W1=120, EL2=10 and EL1=20 give 90. For any values l20 plus this side equals
            // l24, here 160 plus 90 against 250.
            l22.InputLengthFormula = "W-W1-EL2+EL1";
            devDept.Eyeshot.Entities.Line line23 = buildPage.InsertLine(this, ept5, ept6, enLineMode.ExtentLine);
            BuildLine l23 = line23.EntityData as BuildLine;
            // W2=220, EW2=20 and EW=20 give 260.
            l23.InputLengthFormula = "W2+EW2+EW";
            devDept.Eyeshot.Entities.Line line24 = buildPage.InsertLine(this, ept6, ept1, enLineMode.ExtentLine);
            BuildLine l24 = line24.EntityData as BuildLine;
            // Closing extension side; with W=200, EL1=20 and EL=30 it is 250, and it carries
            // CloseLine like l6.
            l24.InputLengthFormula = "W+EL1+EL";
            l24.BuildLineType = enBuildLineType.CloseLine;
            // Same angle pattern as the floor, with 270 again on the fourth side only.
            l19.InputStartAngleFormula = "90";
            l20.InputStartAngleFormula = "90";
            l21.InputStartAngleFormula = "90";
            l22.InputStartAngleFormula = "270";
            l23.InputStartAngleFormula = "90";
            l24.InputStartAngleFormula = "90";
            // Extension lines share the numbers given to the top lines rather than the floor's
            // zeros.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, new BuildLine[] { l19, l20, l21, l22, l23, l24 });
            // mid1 to mid6 sit on the top lines line13 to line18 and mid7 to mid12 on the
            // extension lines line19 to line24, both in side order.
            devDept.Eyeshot.Entities.Point mid1 = buildPage.InsertPoint(this, line13.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid2 = buildPage.InsertPoint(this, line14.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid3 = buildPage.InsertPoint(this, line15.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid4 = buildPage.InsertPoint(this, line16.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid5 = buildPage.InsertPoint(this, line17.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid6 = buildPage.InsertPoint(this, line18.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid7 = buildPage.InsertPoint(this, line19.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid8 = buildPage.InsertPoint(this, line20.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid9 = buildPage.InsertPoint(this, line21.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid10 = buildPage.InsertPoint(this, line22.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid11 = buildPage.InsertPoint(this, line23.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point mid12 = buildPage.InsertPoint(this, line24.MidPoint, enPointMode.LineMidPoint);
            // Each midpoint line joins a top side to its extension side and takes that side's
            // extension as its length. l25 uses EL, l26 EW1, l27 EL2, l28 EW2, l29 EL1 and l30 EW,
            // matching the offsets given to the extension corners.
            BuildLine l25 = buildPage.InsertLine(this, mid1, mid7, enLineMode.MidPointLine).EntityData as BuildLine;
            l25.InputLengthFormula = "EL";
            BuildLine l26 = buildPage.InsertLine(this, mid2, mid8, enLineMode.MidPointLine).EntityData as BuildLine;
            l26.InputLengthFormula = "EW1";
            BuildLine l27 = buildPage.InsertLine(this, mid3, mid9, enLineMode.MidPointLine).EntityData as BuildLine;
            l27.InputLengthFormula = "EL2";
            BuildLine l28 = buildPage.InsertLine(this, mid4, mid10, enLineMode.MidPointLine).EntityData as BuildLine;
            l28.InputLengthFormula = "EW2";
            BuildLine l29 = buildPage.InsertLine(this, mid5, mid11, enLineMode.MidPointLine).EntityData as BuildLine;
            l29.InputLengthFormula = "EL1";
            BuildLine l30 = buildPage.InsertLine(this, mid6, mid12, enLineMode.MidPointLine).EntityData as BuildLine;
            l30.InputLengthFormula = "EW";
            // These six fields feed the extension gauges; the indices 25 to 30 passed to
            // GetFormulaBuildLine later equal the local suffixes kept here.
            lineEL = l25;
            lineEL1 = l29;
            lineEL2 = l27;
            lineEW = l30;
            lineEW1 = l26;
            lineEW2 = l28;
            // Collects this body's side faces in enumeration order. The pairings below assume
            // these are exactly the six faces inserted above, in insertion order. With fewer than
            // six, the list indexer throws ArgumentOutOfRangeException, and any earlier SideFace
            // would shift every pairing.
            List<BuildSurface> sideFaces = ChildItems.OfType<BuildSurface>().Where(s => s.SurfaceMode == enSurfaceMode.SideFace).ToList();
            sideFaces[0].ExtentLine = l19;
            sideFaces[1].ExtentLine = l20;
            sideFaces[2].ExtentLine = l21;
            sideFaces[3].ExtentLine = l22;
            sideFaces[4].ExtentLine = l23;
            sideFaces[5].ExtentLine = l24;
            // Diagonal top line from pt7 to pt10 splits the six-sided top into two four-sided
            // faces; both top faces below include it.
            BuildLine l31 = buildPage.InsertLine(this, pt7, pt10, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40, 40, 0, 80, new BuildLine[] { l31 });
            // First top face: line13, line14 and line15 walk pt7 to pt10, and l31 closes back to
            // pt7.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[] { l13.BaseLine, l14.BaseLine, l15.BaseLine, l31.BaseLine });
            // Second top face: line18, line17 and line16 cover the other side between pt10 and
            // pt7, listed in reverse chain order, with l31 again closing it.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new devDept.Eyeshot.Entities.Line[] { l18.BaseLine, l17.BaseLine, l16.BaseLine, l31.BaseLine });
            // One extension face bounded by all six extension lines in chain order.
            buildPage.InsertSurface(this, enSurfaceMode.ExtentFace, new devDept.Eyeshot.Entities.Line[] { l19.BaseLine, l20.BaseLine, l21.BaseLine, l22.BaseLine, l23.BaseLine, l24.BaseLine });
        }
    
 /// <summary>
 /// Returns the eleven dimensions keyed by the variable names that appear in the formula strings of
 /// InitHourse. Each value goes through float.ToString() with the current culture, so the decimal
 /// separator follows the thread's culture. Dictionary.Add throws on a repeated key, so each name
 /// must appear only once; the eleven here are distinct.
 /// </summary>
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> infor = new Dictionary<string, string>();
            infor.Add("H", this.H.ToString());
            infor.Add("L", this.L.ToString());
            infor.Add("W", this.W.ToString());
            infor.Add("W1", this.W1.ToString());
            infor.Add("W2", this.W2.ToString());
            infor.Add("EL", this.EL.ToString());
            infor.Add("EW", this.EW.ToString());
            infor.Add("EL1", this.EL1.ToString());
            infor.Add("EL2", this.EL2.ToString());
            infor.Add("EW1", this.EW1.ToString());
            infor.Add("EW2", this.EW2.ToString());
            return infor;
        }
        /// <summary>
        /// Rebuilds the persistent gauge list. For each of the eleven dimensions it refreshes the
        /// kept line through GetFormulaBuildLine, places a LinearDim between that line's end base
        /// points with the dimension text blanked, and adds a BuildGauge carrying the dimension, a
        /// red Tahoma label and a view type. The blocks repeat the same steps; only the line index,
        /// offset direction, plane and view type vary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void CreateGauge()
        {
            // Clearing first means repeated calls replace the gauges instead of adding a second
            // set.
            this.Gauges.Clear();

            string gaugeText = "L";
            // Index 1 equals the suffix of l1, from which lineL was taken in InitHourse; the ref
            // lets the helper swap in a different line before its end points are read below.
            BuildHelper.GetFormulaBuildLine(this, 1, gaugeText, ref lineL);
            // Label and text point: the line's midpoint moved 300 toward negative Y. For a line
            // from (0,0,0) to (300,0,0) this is (150,-300,0).
            Point3D pointL = new Point3D((lineL.StartBasePoint.BasePoint3D.X + lineL.EndBasePoint.BasePoint3D.X) / 2, ((lineL.StartBasePoint.BasePoint3D.Y + lineL.EndBasePoint.BasePoint3D.Y) / 2) - 300, (lineL.StartBasePoint.BasePoint3D.Z + lineL.EndBasePoint.BasePoint3D.Z) / 2);
            // The dimension lies in the XY plane with its text at that point; the final argument
            // is 300, the same figure as the offset.
            LinearDim gaugeL = new LinearDim(Plane.XY, lineL.StartBasePoint.BasePoint3D, lineL.EndBasePoint.BasePoint3D, new Point3D(pointL.X, pointL.Y, pointL.Z), 300);
            gaugeL.LineWeight = 5;
            // A single space blanks the dimension's own text, leaving the LeaderAndText label as
            // the visible value.
            gaugeL.TextOverride = " ";
            // Distance is formatted with up to two decimals and no trailing zeros: 300 shows as
            // L:300 and 12.3456 as L:12.35.
            string labelL = gaugeText + ":" + gaugeL.Distance.ToString("0.##");
            BuildGauge gaugeByL = new BuildGauge();
            gaugeByL.Name = gaugeText;
            gaugeByL.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointL, labelL, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByL.BaseEntity = gaugeL;
            // L shares GaugeViewType with H and the six extension gauges.
            gaugeByL.ViewType = GaugeViewType;
            this.Gauges.Add(gaugeByL);

            // W gauge: measures l6 (index 6) in an XY plane turned a quarter turn about Z at the
            // origin, with the label 300 toward negative X from the midpoint.
            gaugeText = "W";
            BuildHelper.GetFormulaBuildLine(this, 6, gaugeText, ref lineW);
            Plane planeW = Plane.XY;
            planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D pointW = new Point3D(((lineW.StartBasePoint.BasePoint3D.X + lineW.EndBasePoint.BasePoint3D.X) / 2) - 300, (lineW.StartBasePoint.BasePoint3D.Y + lineW.EndBasePoint.BasePoint3D.Y) / 2, (lineW.StartBasePoint.BasePoint3D.Z + lineW.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeW = new LinearDim(planeW, lineW.StartBasePoint.BasePoint3D, lineW.EndBasePoint.BasePoint3D, new Point3D(pointW.X, pointW.Y, pointW.Z), 300);
            gaugeW.LineWeight = 5;
            gaugeW.TextOverride = " ";
            string labelW = gaugeText + ":" + gaugeW.Distance.ToString("0.##");
            BuildGauge gaugeByW = new BuildGauge();
            gaugeByW.Name = gaugeText;
            gaugeByW.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointW, labelW, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByW.BaseEntity = gaugeW;
            // W uses its own view type constant.
            gaugeByW.ViewType = DepthGaugeViewType;
            this.Gauges.Add(gaugeByW);

            // W1 gauge: measures l2 in the same turned plane as W, but places the label 300 toward
            // positive X, on the other side from W.
            gaugeText = "W1";
            BuildHelper.GetFormulaBuildLine(this, 2, gaugeText, ref lineW1);
            Plane planeW1 = Plane.XY;
            planeW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D pointW1 = new Point3D(((lineW1.StartBasePoint.BasePoint3D.X + lineW1.EndBasePoint.BasePoint3D.X) / 2) + 300, (lineW1.StartBasePoint.BasePoint3D.Y + lineW1.EndBasePoint.BasePoint3D.Y) / 2, (lineW1.StartBasePoint.BasePoint3D.Z + lineW1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeW1 = new LinearDim(planeW1, lineW1.StartBasePoint.BasePoint3D, lineW1.EndBasePoint.BasePoint3D, new Point3D(pointW1.X, pointW1.Y, pointW1.Z), 300);
            gaugeW1.LineWeight = 5;
            gaugeW1.TextOverride = " ";
            string labelW1 = gaugeText + ":" + gaugeW1.Distance.ToString("0.##");
            BuildGauge gaugeByW1 = new BuildGauge();
            gaugeByW1.Name = gaugeText;
            gaugeByW1.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointW1, labelW1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByW1.BaseEntity = gaugeW1;
            gaugeByW1.ViewType = RightWidthGaugeViewType;
            this.Gauges.Add(gaugeByW1);

            // W2 gauge: measures l5 in the unturned XY plane, with the label 300 toward positive
            // Y, opposite the L label.
            gaugeText = "W2";
            BuildHelper.GetFormulaBuildLine(this, 5, gaugeText, ref lineW2);
            Point3D pointW2 = new Point3D((lineW2.StartBasePoint.BasePoint3D.X + lineW2.EndBasePoint.BasePoint3D.X) / 2, ((lineW2.StartBasePoint.BasePoint3D.Y + lineW2.EndBasePoint.BasePoint3D.Y) / 2) + 300, (lineW2.StartBasePoint.BasePoint3D.Z + lineW2.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeW2 = new LinearDim(Plane.XY, lineW2.StartBasePoint.BasePoint3D, lineW2.EndBasePoint.BasePoint3D, new Point3D(pointW2.X, pointW2.Y, pointW2.Z), 300);
            gaugeW2.LineWeight = 5;
            gaugeW2.TextOverride = " ";
            string labelW2 = gaugeText + ":" + gaugeW2.Distance.ToString("0.##");
            BuildGauge gaugeByW2 = new BuildGauge();
            gaugeByW2.Name = gaugeText;
            gaugeByW2.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointW2, labelW2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByW2.BaseEntity = gaugeW2;
            gaugeByW2.ViewType = TopWidthGaugeViewType;
            this.Gauges.Add(gaugeByW2);

            // H gauge: measures pillar l7 in the ZX plane, with the label 300 toward negative X,
            // and shares GaugeViewType.
            gaugeText = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, gaugeText, ref lineH);
            Point3D pointH = new Point3D(((lineH.StartBasePoint.BasePoint3D.X + lineH.EndBasePoint.BasePoint3D.X) / 2) - 300, (lineH.StartBasePoint.BasePoint3D.Y + lineH.EndBasePoint.BasePoint3D.Y) / 2, (lineH.StartBasePoint.BasePoint3D.Z + lineH.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeH = new LinearDim(Plane.ZX, lineH.StartBasePoint.BasePoint3D, lineH.EndBasePoint.BasePoint3D, new Point3D(pointH.X, pointH.Y, pointH.Z), 300);
            gaugeH.LineWeight = 5;
            gaugeH.TextOverride = " ";
            string labelH = gaugeText + ":" + gaugeH.Distance.ToString("0.##");
            BuildGauge gaugeByH = new BuildGauge();
            gaugeByH.Name = gaugeText;
            gaugeByH.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointH, labelH, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByH.BaseEntity = gaugeH;
            gaugeByH.ViewType = GaugeViewType;
            this.Gauges.Add(gaugeByH);

            // The extension gauges from EL through EW2 all follow the H pattern: ZX plane, label
            // 300 toward negative X, GaugeViewType. EL measures midpoint line l25.
            gaugeText = "EL";
            BuildHelper.GetFormulaBuildLine(this, 25, gaugeText, ref lineEL);
            Point3D pointEL = new Point3D(((lineEL.StartBasePoint.BasePoint3D.X + lineEL.EndBasePoint.BasePoint3D.X) / 2) - 300, (lineEL.StartBasePoint.BasePoint3D.Y + lineEL.EndBasePoint.BasePoint3D.Y) / 2, (lineEL.StartBasePoint.BasePoint3D.Z + lineEL.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeEL = new LinearDim(Plane.ZX, lineEL.StartBasePoint.BasePoint3D, lineEL.EndBasePoint.BasePoint3D, new Point3D(pointEL.X, pointEL.Y, pointEL.Z), 300);
            gaugeEL.LineWeight = 5;
            gaugeEL.TextOverride = " ";
            string labelEL = gaugeText + ":" + gaugeEL.Distance.ToString("0.##");
            BuildGauge gaugeByEL = new BuildGauge();
            gaugeByEL.Name = gaugeText;
            gaugeByEL.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointEL, labelEL, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByEL.BaseEntity = gaugeEL;
            gaugeByEL.ViewType = GaugeViewType;
            this.Gauges.Add(gaugeByEL);

            // EL1 measures midpoint line l29.
            gaugeText = "EL1";
            BuildHelper.GetFormulaBuildLine(this, 29, gaugeText, ref lineEL1);
            Point3D pointEL1 = new Point3D(((lineEL1.StartBasePoint.BasePoint3D.X + lineEL1.EndBasePoint.BasePoint3D.X) / 2) - 300, (lineEL1.StartBasePoint.BasePoint3D.Y + lineEL1.EndBasePoint.BasePoint3D.Y) / 2, (lineEL1.StartBasePoint.BasePoint3D.Z + lineEL1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeEL1 = new LinearDim(Plane.ZX, lineEL1.StartBasePoint.BasePoint3D, lineEL1.EndBasePoint.BasePoint3D, new Point3D(pointEL1.X, pointEL1.Y, pointEL1.Z), 300);
            gaugeEL1.LineWeight = 5;
            gaugeEL1.TextOverride = " ";
            string labelEL1 = gaugeText + ":" + gaugeEL1.Distance.ToString("0.##");
            BuildGauge gaugeByEL1 = new BuildGauge();
            gaugeByEL1.Name = gaugeText;
            gaugeByEL1.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointEL1, labelEL1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByEL1.BaseEntity = gaugeEL1;
            gaugeByEL1.ViewType = GaugeViewType;
            this.Gauges.Add(gaugeByEL1);

            // EL2 measures midpoint line l27.
            gaugeText = "EL2";
            BuildHelper.GetFormulaBuildLine(this, 27, gaugeText, ref lineEL2);
            Point3D pointEL2 = new Point3D(((lineEL2.StartBasePoint.BasePoint3D.X + lineEL2.EndBasePoint.BasePoint3D.X) / 2) - 300, (lineEL2.StartBasePoint.BasePoint3D.Y + lineEL2.EndBasePoint.BasePoint3D.Y) / 2, (lineEL2.StartBasePoint.BasePoint3D.Z + lineEL2.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeEL2 = new LinearDim(Plane.ZX, lineEL2.StartBasePoint.BasePoint3D, lineEL2.EndBasePoint.BasePoint3D, new Point3D(pointEL2.X, pointEL2.Y, pointEL2.Z), 300);
            gaugeEL2.LineWeight = 5;
            gaugeEL2.TextOverride = " ";
            string labelEL2 = gaugeText + ":" + gaugeEL2.Distance.ToString("0.##");
            BuildGauge gaugeByEL2 = new BuildGauge();
            gaugeByEL2.Name = gaugeText;
            gaugeByEL2.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointEL2, labelEL2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByEL2.BaseEntity = gaugeEL2;
            gaugeByEL2.ViewType = GaugeViewType;
            this.Gauges.Add(gaugeByEL2);

            // EW measures midpoint line l30.
            gaugeText = "EW";
            BuildHelper.GetFormulaBuildLine(this, 30, gaugeText, ref lineEW);
            Point3D pointEW = new Point3D(((lineEW.StartBasePoint.BasePoint3D.X + lineEW.EndBasePoint.BasePoint3D.X) / 2) - 300, (lineEW.StartBasePoint.BasePoint3D.Y + lineEW.EndBasePoint.BasePoint3D.Y) / 2, (lineEW.StartBasePoint.BasePoint3D.Z + lineEW.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeEW = new LinearDim(Plane.ZX, lineEW.StartBasePoint.BasePoint3D, lineEW.EndBasePoint.BasePoint3D, new Point3D(pointEW.X, pointEW.Y, pointEW.Z), 300);
            gaugeEW.LineWeight = 5;
            gaugeEW.TextOverride = " ";
            string labelEW = gaugeText + ":" + gaugeEW.Distance.ToString("0.##");
            BuildGauge gaugeByEW = new BuildGauge();
            gaugeByEW.Name = gaugeText;
            gaugeByEW.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointEW, labelEW, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByEW.BaseEntity = gaugeEW;
            gaugeByEW.ViewType = GaugeViewType;
            this.Gauges.Add(gaugeByEW);

            // EW1 measures midpoint line l26.
            gaugeText = "EW1";
            BuildHelper.GetFormulaBuildLine(this, 26, gaugeText, ref lineEW1);
            Point3D pointEW1 = new Point3D(((lineEW1.StartBasePoint.BasePoint3D.X + lineEW1.EndBasePoint.BasePoint3D.X) / 2) - 300, (lineEW1.StartBasePoint.BasePoint3D.Y + lineEW1.EndBasePoint.BasePoint3D.Y) / 2, (lineEW1.StartBasePoint.BasePoint3D.Z + lineEW1.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeEW1 = new LinearDim(Plane.ZX, lineEW1.StartBasePoint.BasePoint3D, lineEW1.EndBasePoint.BasePoint3D, new Point3D(pointEW1.X, pointEW1.Y, pointEW1.Z), 300);
            gaugeEW1.LineWeight = 5;
            gaugeEW1.TextOverride = " ";
            string labelEW1 = gaugeText + ":" + gaugeEW1.Distance.ToString("0.##");
            BuildGauge gaugeByEW1 = new BuildGauge();
            gaugeByEW1.Name = gaugeText;
            gaugeByEW1.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointEW1, labelEW1, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByEW1.BaseEntity = gaugeEW1;
            gaugeByEW1.ViewType = GaugeViewType;
            this.Gauges.Add(gaugeByEW1);

            // EW2 measures midpoint line l28; this is the last of the eleven gauges added.
            gaugeText = "EW2";
            BuildHelper.GetFormulaBuildLine(this, 28, gaugeText, ref lineEW2);
            Point3D pointEW2 = new Point3D(((lineEW2.StartBasePoint.BasePoint3D.X + lineEW2.EndBasePoint.BasePoint3D.X) / 2) - 300, (lineEW2.StartBasePoint.BasePoint3D.Y + lineEW2.EndBasePoint.BasePoint3D.Y) / 2, (lineEW2.StartBasePoint.BasePoint3D.Z + lineEW2.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim gaugeEW2 = new LinearDim(Plane.ZX, lineEW2.StartBasePoint.BasePoint3D, lineEW2.EndBasePoint.BasePoint3D, new Point3D(pointEW2.X, pointEW2.Y, pointEW2.Z), 300);
            gaugeEW2.LineWeight = 5;
            gaugeEW2.TextOverride = " ";
            string labelEW2 = gaugeText + ":" + gaugeEW2.Distance.ToString("0.##");
            BuildGauge gaugeByEW2 = new BuildGauge();
            gaugeByEW2.Name = gaugeText;
            gaugeByEW2.GaugeLabel = new devDept.Eyeshot.Labels.LeaderAndText(pointEW2, labelEW2, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            gaugeByEW2.BaseEntity = gaugeEW2;
            gaugeByEW2.ViewType = GaugeViewType;
            this.Gauges.Add(gaugeByEW2);
        }

        /// <summary>
        /// Shows one temporary dimension for the given gauge code and turns the view toward it. It
        /// first clears the gauge label layer and every label. For a matching code it draws a red
        /// LinearDim 500 off the line's midpoint (200 for W2), with a label showing only the code,
        /// not the value. An unknown code draws nothing and leaves the view direction at (0,0,1).
        /// Matching uses case-sensitive string.Equals, so a null code throws no later than the
        /// first comparison.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs before anything here is removed or drawn.
            base.SelectedHouseGauge(strGaugeCode);
            // Default view direction, kept only when no code below matches.
            Vector3D tempPoint = new Vector3D(0, 0, 1);
            BuildPage buildPage = FindPage();
            // Removing the gauge label layer and clearing labels keeps the previous selection's
            // dimension and label from staying on screen; Labels.Clear removes every label in the
            // layout, not only gauge ones.
            TDLayerIndex.RemoveWithLayerIndex(buildPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            buildPage.ViewLayout.Labels.Clear();
            // The blocks are separate ifs rather than else-ifs, but the codes are distinct, so at
            // most one runs.
            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref lineL);
                Point3D point3D = new Point3D((lineL.StartBasePoint.BasePoint3D.X + lineL.EndBasePoint.BasePoint3D.X) / 2, (lineL.StartBasePoint.BasePoint3D.Y + lineL.EndBasePoint.BasePoint3D.Y) / 2, (lineL.StartBasePoint.BasePoint3D.Z + lineL.EndBasePoint.BasePoint3D.Z) / 2);
                // The selection dimension sits 500 from the midpoint, farther out than the 300
                // used in CreateGauge; for a line from (0,0,0) to (300,0,0) the text point is
                // (150,-500,0).
                LinearDim gaugeL = new LinearDim(Plane.XY, lineL.StartBasePoint.BasePoint3D, lineL.EndBasePoint.BasePoint3D, new Point3D(point3D.X, point3D.Y - 500, point3D.Z), 300);
                gaugeL.LineWeight = 5;
                // The label sits on the line's midpoint itself and shows just the code.
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                // The dimension goes straight into the layout's entity list in red, not into
                // Gauges.
                buildPage.ViewLayout.Entities.Add(gaugeL, 15, Color.Red);
                // View from negative Y and above.
                tempPoint = new Vector3D(0, -1, 1);
            }
            // W: same turned plane as in CreateGauge, dimension 500 toward negative X, viewed from
            // positive X and above.
            if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref lineW);
                Plane planeW = Plane.XY;
                planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D point3D = new Point3D((lineW.StartBasePoint.BasePoint3D.X + lineW.EndBasePoint.BasePoint3D.X) / 2, (lineW.StartBasePoint.BasePoint3D.Y + lineW.EndBasePoint.BasePoint3D.Y) / 2, (lineW.StartBasePoint.BasePoint3D.Z + lineW.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeW = new LinearDim(planeW, lineW.StartBasePoint.BasePoint3D, lineW.EndBasePoint.BasePoint3D, new Point3D(point3D.X - 500, point3D.Y, point3D.Z), 300);
                gaugeW.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeW, 15, Color.Red);
                tempPoint = new Vector3D(1, 0, 1);
            }
            // W1: dimension 500 toward positive X, yet viewed like L from negative Y and above.
            if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref lineW1);
                Plane planeW1 = Plane.XY;
                planeW1.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D point3D = new Point3D((lineW1.StartBasePoint.BasePoint3D.X + lineW1.EndBasePoint.BasePoint3D.X) / 2, (lineW1.StartBasePoint.BasePoint3D.Y + lineW1.EndBasePoint.BasePoint3D.Y) / 2, (lineW1.StartBasePoint.BasePoint3D.Z + lineW1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeW1 = new LinearDim(planeW1, lineW1.StartBasePoint.BasePoint3D, lineW1.EndBasePoint.BasePoint3D, new Point3D(point3D.X + 500, point3D.Y, point3D.Z), 300);
                gaugeW1.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeW1, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 1);
            }
            // W2 uses a 200 offset toward positive Y, the only block not using 500.
            if (strGaugeCode.Equals("W2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref lineW2);
                Point3D point3D = new Point3D((lineW2.StartBasePoint.BasePoint3D.X + lineW2.EndBasePoint.BasePoint3D.X) / 2, (lineW2.StartBasePoint.BasePoint3D.Y + lineW2.EndBasePoint.BasePoint3D.Y) / 2, (lineW2.StartBasePoint.BasePoint3D.Z + lineW2.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeW2 = new LinearDim(Plane.XY, lineW2.StartBasePoint.BasePoint3D, lineW2.EndBasePoint.BasePoint3D, new Point3D(point3D.X, point3D.Y + 200, point3D.Z), 300);
                gaugeW2.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeW2, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 1);
            }
            // H: ZX plane, 500 toward negative X, viewed from negative Y and above.
            if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref lineH);
                Point3D point3D = new Point3D((lineH.StartBasePoint.BasePoint3D.X + lineH.EndBasePoint.BasePoint3D.X) / 2, (lineH.StartBasePoint.BasePoint3D.Y + lineH.EndBasePoint.BasePoint3D.Y) / 2, (lineH.StartBasePoint.BasePoint3D.Z + lineH.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeH = new LinearDim(Plane.ZX, lineH.StartBasePoint.BasePoint3D, lineH.EndBasePoint.BasePoint3D, new Point3D(point3D.X - 500, point3D.Y, point3D.Z), 300);
                gaugeH.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeH, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 1);
            }
            // The extension codes use the same ZX layout as H, but a level view from negative Y
            // with no Z component.
            if (strGaugeCode.Equals("EL"))
            {
                BuildHelper.GetFormulaBuildLine(this, 25, strGaugeCode, ref lineEL);
                Point3D point3D = new Point3D((lineEL.StartBasePoint.BasePoint3D.X + lineEL.EndBasePoint.BasePoint3D.X) / 2, (lineEL.StartBasePoint.BasePoint3D.Y + lineEL.EndBasePoint.BasePoint3D.Y) / 2, (lineEL.StartBasePoint.BasePoint3D.Z + lineEL.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeEL = new LinearDim(Plane.ZX, lineEL.StartBasePoint.BasePoint3D, lineEL.EndBasePoint.BasePoint3D, new Point3D(point3D.X - 500, point3D.Y, point3D.Z), 300);
                gaugeEL.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeEL, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 0);
            }
            if (strGaugeCode.Equals("EL1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 29, strGaugeCode, ref lineEL1);
                Point3D point3D = new Point3D((lineEL1.StartBasePoint.BasePoint3D.X + lineEL1.EndBasePoint.BasePoint3D.X) / 2, (lineEL1.StartBasePoint.BasePoint3D.Y + lineEL1.EndBasePoint.BasePoint3D.Y) / 2, (lineEL1.StartBasePoint.BasePoint3D.Z + lineEL1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeEL1 = new LinearDim(Plane.ZX, lineEL1.StartBasePoint.BasePoint3D, lineEL1.EndBasePoint.BasePoint3D, new Point3D(point3D.X - 500, point3D.Y, point3D.Z), 300);
                gaugeEL1.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeEL1, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 0);
            }
            if (strGaugeCode.Equals("EL2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 27, strGaugeCode, ref lineEL2);
                Point3D point3D = new Point3D((lineEL2.StartBasePoint.BasePoint3D.X + lineEL2.EndBasePoint.BasePoint3D.X) / 2, (lineEL2.StartBasePoint.BasePoint3D.Y + lineEL2.EndBasePoint.BasePoint3D.Y) / 2, (lineEL2.StartBasePoint.BasePoint3D.Z + lineEL2.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeEL2 = new LinearDim(Plane.ZX, lineEL2.StartBasePoint.BasePoint3D, lineEL2.EndBasePoint.BasePoint3D, new Point3D(point3D.X - 500, point3D.Y, point3D.Z), 300);
                gaugeEL2.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeEL2, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 0);
            }
            if (strGaugeCode.Equals("EW"))
            {
                BuildHelper.GetFormulaBuildLine(this, 30, strGaugeCode, ref lineEW);
                Point3D point3D = new Point3D((lineEW.StartBasePoint.BasePoint3D.X + lineEW.EndBasePoint.BasePoint3D.X) / 2, (lineEW.StartBasePoint.BasePoint3D.Y + lineEW.EndBasePoint.BasePoint3D.Y) / 2, (lineEW.StartBasePoint.BasePoint3D.Z + lineEW.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeEW = new LinearDim(Plane.ZX, lineEW.StartBasePoint.BasePoint3D, lineEW.EndBasePoint.BasePoint3D, new Point3D(point3D.X - 500, point3D.Y, point3D.Z), 300);
                gaugeEW.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeEW, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 0);
            }
            if (strGaugeCode.Equals("EW1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 26, strGaugeCode, ref lineEW1);
                Point3D point3D = new Point3D((lineEW1.StartBasePoint.BasePoint3D.X + lineEW1.EndBasePoint.BasePoint3D.X) / 2, (lineEW1.StartBasePoint.BasePoint3D.Y + lineEW1.EndBasePoint.BasePoint3D.Y) / 2, (lineEW1.StartBasePoint.BasePoint3D.Z + lineEW1.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeEW1 = new LinearDim(Plane.ZX, lineEW1.StartBasePoint.BasePoint3D, lineEW1.EndBasePoint.BasePoint3D, new Point3D(point3D.X - 500, point3D.Y, point3D.Z), 300);
                gaugeEW1.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeEW1, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 0);
            }
            if (strGaugeCode.Equals("EW2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 28, strGaugeCode, ref lineEW2);
                Point3D point3D = new Point3D((lineEW2.StartBasePoint.BasePoint3D.X + lineEW2.EndBasePoint.BasePoint3D.X) / 2, (lineEW2.StartBasePoint.BasePoint3D.Y + lineEW2.EndBasePoint.BasePoint3D.Y) / 2, (lineEW2.StartBasePoint.BasePoint3D.Z + lineEW2.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim gaugeEW2 = new LinearDim(Plane.ZX, lineEW2.StartBasePoint.BasePoint3D, lineEW2.EndBasePoint.BasePoint3D, new Point3D(point3D.X - 500, point3D.Y, point3D.Z), 300);
                gaugeEW2.LineWeight = 5;
                buildPage.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                buildPage.ViewLayout.Entities.Add(gaugeEW2, 15, Color.Red);
                tempPoint = new Vector3D(0, -1, 0);
            }
            // Applies the direction chosen by the matching block, or (0,0,1) if none matched.
            buildPage.ViewLayout.SetView(tempPoint, true, 10, false);
        }
        /// <summary>
        /// Chooses a view direction for a face from the text in its name. Names containing 面01 to
        /// 面06 map to fixed vectors, all (0,-1,1) except 面04, which gets (-1,-1,1). Any other name
        /// falls back to the base result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base vector is computed on every call, even when a name match returns something
            // else.
            Vector3D baseVector = base.GetViewVector(face);
            // Checks run in order and stop at the first match, so a name containing two of these
            // tags takes the earlier one; Contains is ordinal and case-sensitive, and a null name
            // throws.
            if (face.Name.Contains("面01"))
            {
                return new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                return new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                return new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                // The only tag with a nonzero X component.
                return new Vector3D(-1, -1, 1);

            }
            else if (face.Name.Contains("面05"))
            {
                return new Vector3D(0, -1, 1);

            }
            else if (face.Name.Contains("面06"))
            {
                return new Vector3D(0, -1, 1);

            }
            else
                return baseVector;
        }
        /// <summary>
        /// Writes the base data first, then the eleven dimensions under their formula names.
        /// Deserialize reads the same keys in the same order, so keep both lists in step when
        /// adding a dimension.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void Serialize(Utils.FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("W1", this.W1);
            writer.WriteFloat("W2", this.W2);
            writer.WriteFloat("L", this.L);
            writer.WriteFloat("EL", this.EL);
            writer.WriteFloat("EL1", this.EL1);
            writer.WriteFloat("EL2", this.EL2);
            writer.WriteFloat("EW", this.EW);
            writer.WriteFloat("EW1", this.EW1);
            writer.WriteFloat("EW2", this.EW2);
        }
        /// <summary>
        /// Restores the eleven dimensions after the base data, in the order Serialize wrote them.
        /// Only the float values are set; the line fields and the geometry built by InitHourse are
        /// not touched here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void Deserialize(Utils.FRReader reader)
        {
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.W = reader.ReadFloat("W");
            this.W1 = reader.ReadFloat("W1");
            this.W2 = reader.ReadFloat("W2");
            this.L = reader.ReadFloat("L");
            this.EL = reader.ReadFloat("EL");
            this.EL1 = reader.ReadFloat("EL1");
            this.EL2 = reader.ReadFloat("EL2");
            this.EW = reader.ReadFloat("EW");
            this.EW1 = reader.ReadFloat("EW1");
            this.EW2 = reader.ReadFloat("EW2");
        }
        /// <summary>
        /// Returns fixed entries of the face's BuildLines: index 5 as the vertical line and index 0
        /// as the horizontal one, so the face must hold at least six lines.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void ChooseLine(BuildSurface face, ref BuildLine lineHor, ref BuildLine lineVer)
        {
            // Both ref arguments are overwritten whatever the caller passed in.
            lineVer = face.BuildLines[5];
            lineHor = face.BuildLines[0];
        }
    }
}
