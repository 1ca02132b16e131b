/*
 * Defines a parametric building unit, numbered 1010, driven by fifteen float parameters: an
 * eight-sided floor loop, pillars, a top loop with side faces, and an overhang (extension) loop.
 * InitHourse inserts all of these into the owning BuildPage, attaching length, start-angle and
 * point-location formulas written in the parameter names, and keeps selected lines and points in
 * fields. CreateGauge and SelectedHouseGauge pass those fields by ref to BuildHelper, read the
 * endpoints that come back and build red Eyeshot linear dimensions with text labels from them.
 * ReadBuildHouseParmValue, Serialize and Deserialize use the same fifteen names as the formula
 * strings, so all four must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ZalveZa.TD.BuildDesigner;
using ZalveZa.TD.BuildDesigner.Utils;
using ZalveZa.TD.BuildDesigner.Hourse;
using Point = devDept.Eyeshot.Entities.Point;
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// A BuildHourse subclass in which every geometric size comes from the properties below;
    /// HourseUnitID ties the class to unit number 1010.
    /// </summary>
    public class Hourse1010 : BuildHourse
    {
        /// <summary>
        /// Takes no page argument; the methods below find their page through FindPage rather than
        /// through a constructor argument.
        /// </summary>
        public Hourse1010()
        {
        }

        /// <summary>
        /// Passes the owning page on to the BuildHourse constructor and sets nothing else.
        /// </summary>
        public Hourse1010(BuildPage page)
            : base(page)
        {
        }

        #region 属性
        /// <summary>
        /// Backing field for L, the full length of the plan. Defaults are L 1220, W 890, W1 and W2
        /// 225, H 978, and L1 and L2 320, which leaves 1220-320-320 = 580 for the middle floor run.
        /// </summary>
        private float hxt = 1220f;
        /// <summary>
        /// The numeric prefix in each DisplayName sets the order in a property grid, and
        /// Browsable(true) keeps the property visible there. Formulas, the parameter dictionary and
        /// the stored keys all use the property name, never this display text.
        /// </summary>
        [System.ComponentModel.DisplayName("1:总宽度L")]
        [System.ComponentModel.Browsable(true)]
        public float L
        {
            get
            {
                return hxt;
            }
            set
            {
                hxt = value;
            }
        }
        /// <summary>
        /// Backing field for W, the full depth. Floor edges 12 and 34 use it as W-W1 and W-W2,
        /// which is 665 with defaults, and extension edges 12 and 34 build on the same terms.
        /// </summary>
        private float hxu = 890f;
        [System.ComponentModel.DisplayName("2:深度W")]
        [System.ComponentModel.Browsable(true)]
        public float W
        {
            get
            {
                return hxu;
            }
            set
            {
                hxu = value;
            }
        }
        /// <summary>
        /// Backing field for W1. The closing floor edge 70 has no formula. If edge 12 runs opposite
        /// to edges 34 and 56, their depths net to (W-W1)-(W-W2)-W2 = W1, and that is the length
        /// left for edge 70. The W1 gauge measures that edge.
        /// </summary>
        private float hxw = 225f;
        [System.ComponentModel.DisplayName("3:左侧宽度W1")]
        [System.ComponentModel.Browsable(true)]
        public float W1
        {
            get
            {
                return hxw;
            }
            set
            {
                hxw = value;
            }
        }
        /// <summary>
        /// Backing field for W2. Floor edge 56 is exactly W2 long, and floor edge 34 is W-W2 long.
        /// </summary>
        private float hxx = 225f;
        [System.ComponentModel.DisplayName("4:右侧宽度W2")]
        [System.ComponentModel.Browsable(true)]
        public float W2
        {
            get
            {
                return hxx;
            }
            set
            {
                hxx = value;
            }
        }
        /// <summary>
        /// Backing field for H. Every pillar has the length H, and every extension point has H as
        /// its Z formula, so the overhang outline sits at pillar-top height.
        /// </summary>
        private float hxv = 978f;
        [System.ComponentModel.DisplayName("5:总高度H")]
        [System.ComponentModel.Browsable(true)]
        public float H
        {
            get
            {
                return hxv;
            }
            set
            {
                hxv = value;
            }
        }
        /// <summary>
        /// Backing field for L1. Floor edge 01 is exactly L1 long, and L1 is also taken off L to
        /// size the middle run 23.
        /// </summary>
        private float hxy = 320f;
        [System.ComponentModel.DisplayName("6:左侧长度L1")]
        [System.ComponentModel.Browsable(true)]
        public float L1
        {
            get { return hxy; }
            set { hxy = value; }
        }
        /// <summary>
        /// Backing field for L2. Floor edge 45 is exactly L2 long. With defaults L1+L2 = 640 of the
        /// 1220, which leaves 580 for edge 23; if L1+L2 were larger than L, the formula L-L1-L2
        /// would give a negative length.
        /// </summary>
        private float hxz = 320f;
        [System.ComponentModel.DisplayName("6:右侧长度L2")]
        [System.ComponentModel.Browsable(true)]
        public float L2
        {
            get
            {
                return hxz;
            }
            set
            {
                hxz = value;
            }
        }
        /// <summary>
        /// Backing field for EL, the extension of the back edge 67. The gauge line from top edge 67
        /// is EL long, corners X6 and X7 take a Y offset of +EL/2, and extension edges 56 and 70
        /// each add EL.
        /// </summary>
        private float hyb = 100f;
        [System.ComponentModel.DisplayName("7:后侧延伸长度EL")]
        [System.ComponentModel.Browsable(true)]
        public float EL
        {
            get
            {
                return hyb;
            }
            set
            {
                hyb = value;
            }
        }
        /// <summary>
        /// Backing field for EL1, the extension of the middle run 23. It sets the length of the 23
        /// gauge line and the -EL1/2 Y offsets of X2 and X3, and it is added to extension edges 12
        /// and 34.
        /// </summary>
        private float hya = 150f;
        [System.ComponentModel.DisplayName("8:前侧中间延伸长度EL1")]
        [System.ComponentModel.Browsable(true)]
        public float EL1
        {
            get { return hya; }
            set { hya = value; }
        }
        /// <summary>
        /// Backing field for EL2, which belongs to edge 01. It sets the 01 gauge line and the Y
        /// offsets of X0 and X1. It is subtracted in extension edge 12 and added in extension edge
        /// 70.
        /// </summary>
        private float hyc = 100f;
        [System.ComponentModel.DisplayName("8:前侧左边延伸长度EL2")]
        [System.ComponentModel.Browsable(true)]
        public float EL2
        {
            get
            {
                return hyc;
            }
            set
            {
                hyc = value;
            }
        }
        /// <summary>
        /// Backing field for EL3, which plays the same part for edge 45. It sets the 45 gauge line
        /// and the Y offsets of X4 and X5. It is subtracted in extension edge 34 and added in
        /// extension edge 56.
        /// </summary>
        private float hyd = 100f;
        [System.ComponentModel.DisplayName("8:前侧右边延伸长度EL")]
        [System.ComponentModel.Browsable(true)]
        public float EL3
        {
            get
            {
                return hyd;
            }
            set
            {
                hyd = value;
            }
        }
        /// <summary>
        /// Backing field for EW1, the extension of the closing edge 70. It sets the 70 gauge line
        /// and the -EW1/2 X offset at X0 and X7, and it is added to extension edges 01 and 67.
        /// </summary>
        private float hye = 100f;
        [System.ComponentModel.DisplayName("9:左边后侧延伸长度EW1")]
        [System.ComponentModel.Browsable(true)]
        public float EW1
        {
            get
            {
                return hye;
            }
            set
            {
                hye = value;
            }
        }
        /// <summary>
        /// Backing field for EW2, the extension of edge 12. It sets the 12 gauge line and the
        /// -EW2/2 X offset at X1 and X2. It is subtracted in extension edge 01 and added in
        /// extension edge 23.
        /// </summary>
        private float hyf = 100f;
        [System.ComponentModel.DisplayName("9:左边前侧延伸长度EW2")]
        [System.ComponentModel.Browsable(true)]
        public float EW2
        {
            get { return hyf; }
            set { hyf = value; }
        }
        /// <summary>
        /// Backing field for EW3, the extension of edge 56. It sets the 56 gauge line and the
        /// +EW3/2 X offset at X5 and X6, and it is added to extension edges 45 and 67.
        /// </summary>
        private float hyg = 100f;
        [System.ComponentModel.DisplayName("9:右边后侧延伸长度EW3")]
        [System.ComponentModel.Browsable(true)]
        public float EW3
        {
            get
            {
                return hyg;
            }
            set
            {
                hyg = value;
            }
        }
        /// <summary>
        /// Backing field for EW4, the extension of edge 34. It sets the 34 gauge line and the
        /// +EW4/2 X offset at X3 and X4. It is subtracted in extension edge 45 and added in
        /// extension edge 23.
        /// </summary>
        private float hyh = 100f;
        [System.ComponentModel.DisplayName("9:右边前侧延伸长度EW4")]
        [System.ComponentModel.Browsable(true)]
        public float EW4
        {
            get
            {
                return hyh;
            }
            set
            {
                hyh = value;
            }
        }
        #endregion

        /// <summary>
        /// Lines and points that InitHourse keeps for the gauge code. Each one is passed by ref to
        /// BuildHelper, which can replace it, before its endpoints are read. floorLineL is floor
        /// edge 67, the only edge whose length formula is plain L.
        /// </summary>
        private BuildLine floorLineL;
        private BuildLine floorLineW1;
        private BuildLine floorLineW2;
        /// <summary>
        /// Pillar 0, which runs from F0 up to T0 and is used for the H gauge. All eight pillars
        /// carry the same formula H.
        /// </summary>
        private BuildLine pillarLineH;
        private BuildLine floorLineL1;
        private BuildLine floorLineL2;
        private BuildLine topLineClose;
        private BuildLine topLine56;
        private BuildLine topLine23;
        /// <summary>
        /// No edge has W as its length, so the W gauge spans two floor points instead: F6, where
        /// the back edge 67 starts, and F3, where the middle run 23 ends.
        /// </summary>
        private BuildPoint widthPointStart;
        private BuildPoint widthPointEnd;
        /// <summary>
        /// The eight midpoint lines that join each top edge to its extension edge, one for each
        /// extension parameter. Each line's length formula is just that parameter's name.
        /// </summary>
        private BuildLine gaugeLineEL;
        private BuildLine gaugeLineEL1;
        private BuildLine gaugeLineEL2;
        private BuildLine gaugeLineEL3;
        private BuildLine gaugeLineEW1;
        private BuildLine gaugeLineEW2;
        private BuildLine gaugeLineEW3;
        private BuildLine gaugeLineEW4;

        /// <summary>
        /// Fixed identifier for this unit type; it matches the 1010 in the class name.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1010;
            }
        }

        /// <summary>
        /// Builds the unit in stages that depend on each other: the floor loop; the pillars, the
        /// top loop and the side faces; the extension loop; and last the midpoint gauge lines and
        /// the top and extension faces. Later stages use BaseLine and MidPoint from entities made
        /// earlier, so the blocks cannot be reordered.
        /// </summary>
        public override void InitHourse()
        {
            // Finds the page through the object tree and casts it; every Insert call below passes
            // this unit as the owner.
            BuildPage bp = (BuildPage)this.FindPage();
            // Starting floor coordinates at Z 0. The edges below carry the length and angle
            // formulas that tie the corners to L, W and the other parameters.
            Point3D p_F0 = new Point3D(0, 0, 0);
            Point3D p_F1 = new Point3D(300, 0, 0);
            Point3D p_F2 = new Point3D(300, 200, 0);
            Point3D p_F3 = new Point3D(220, 200, 0);
            Point3D p_F4 = new Point3D(220, 80, 0);
            Point3D p_F5 = new Point3D(0, 80, 0);
            Point3D p_F6 = new Point3D(0, 80, 0);
            Point3D p_F7 = new Point3D(0, 80, 0);
            // Each floor point is registered on the page in FloorPoint mode and cast to an Eyeshot
            // Point entity. The lines below connect these entities, not the Point3D values.
            Point p_pF0 = (Point)bp.InsertPoint(this, p_F0, enPointMode.FloorPoint);
            Point p_pF1 = (Point)bp.InsertPoint(this, p_F1, enPointMode.FloorPoint);
            Point p_pF2 = (Point)bp.InsertPoint(this, p_F2, enPointMode.FloorPoint);
            Point p_pF3 = (Point)bp.InsertPoint(this, p_F3, enPointMode.FloorPoint);
            Point p_pF4 = (Point)bp.InsertPoint(this, p_F4, enPointMode.FloorPoint);
            Point p_pF5 = (Point)bp.InsertPoint(this, p_F5, enPointMode.FloorPoint);
            Point p_pF6 = (Point)bp.InsertPoint(this, p_F6, enPointMode.FloorPoint);
            Point p_pF7 = (Point)bp.InsertPoint(this, p_F7, enPointMode.FloorPoint);
            // BuildPoint wrappers are created for all eight floor points, but only the ones for F3
            // and F6 are kept, as the two ends of the W gauge.
            new BuildPoint(p_pF0);
            new BuildPoint(p_pF1);
            new BuildPoint(p_pF2);
            BuildPoint ptF3 = new BuildPoint(p_pF3);
            new BuildPoint(p_pF4);
            new BuildPoint(p_pF5);
            BuildPoint ptF6 = new BuildPoint(p_pF6);
            new BuildPoint(p_pF7);

            // 底面轮廓
            BuildLine bottomLine01 = bp.InsertLine(this, p_pF0, p_pF1, enLineMode.FloorBase).EntityData as BuildLine;
            // Floor edge 01 is the L1 run; its formula is the parameter alone, 320 with defaults.
            bottomLine01.InputLengthFormula = "L1";
            BuildLine bottomLine12 = bp.InsertLine(this, p_pF1, p_pF2, enLineMode.FloorBase).EntityData as BuildLine;
            // Step from the L1 run to the middle run: W-W1 = 890-225 = 665 with defaults. If W1
            // were larger than W, this length would be negative.
            bottomLine12.InputLengthFormula = "W-W1";
            BuildLine bottomLine23 = bp.InsertLine(this, p_pF2, p_pF3, enLineMode.FloorBase).EntityData as BuildLine;
            // The middle run takes whatever length the two side runs leave: 1220-320-320 = 580.
            // Edges 01, 23 and 45 together make L1+(L-L1-L2)+L2 = L, the same as edge 67 on the
            // other side of the loop.
            bottomLine23.InputLengthFormula = "L-L1-L2";
            BuildLine bottomLine34 = bp.InsertLine(this, p_pF3, p_pF4, enLineMode.FloorBase).EntityData as BuildLine;
            // Step back from the middle run on the L2 side, W-W2. When W1 equals W2 it has the
            // same length as edge 12.
            bottomLine34.InputLengthFormula = "W-W2";
            BuildLine bottomLine45 = bp.InsertLine(this, p_pF4, p_pF5, enLineMode.FloorBase).EntityData as BuildLine;
            bottomLine45.InputLengthFormula = "L2";
            BuildLine bottomLine56 = bp.InsertLine(this, p_pF5, p_pF6, enLineMode.FloorBase).EntityData as BuildLine;
            bottomLine56.InputLengthFormula = "W2";
            BuildLine bottomLine67 = bp.InsertLine(this, p_pF6, p_pF7, enLineMode.FloorBase).EntityData as BuildLine;
            // Edge 67 spans the full length L and is the line the L gauge measures.
            bottomLine67.InputLengthFormula = "L";
            BuildLine bottomLine70 = bp.InsertLine(this, p_pF7, p_pF0, enLineMode.FloorBase).EntityData as BuildLine;
            // The eighth edge gets no length formula. It is flagged as the loop's closing line and
            // joins F7 back to F0.
            bottomLine70.BuildLineType = enBuildLineType.CloseLine;
            // Edges 12 and 45 take the start angle 270 and the other six take 90. The extension
            // loop later repeats this pattern edge for edge, so both outlines turn the same way at
            // each corner.
            bottomLine01.InputStartAngleFormula = "90";
            bottomLine12.InputStartAngleFormula = "270";
            bottomLine23.InputStartAngleFormula = "90";
            bottomLine34.InputStartAngleFormula = "90";
            bottomLine45.InputStartAngleFormula = "270";
            bottomLine56.InputStartAngleFormula = "90";
            bottomLine67.InputStartAngleFormula = "90";
            bottomLine70.InputStartAngleFormula = "90";
            // One helper call gives all eight floor edges the same face sides and four zero
            // values. The pillars and top edges get their own values later from the same helper.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, bottomLine01, bottomLine12, bottomLine23, bottomLine34, bottomLine45, bottomLine56, bottomLine67, bottomLine70);
            // Caches the floor edges the gauge methods need: 67 for L, 01 for L1, 45 for L2, 70
            // for W1 and 56 for W2.
            this.floorLineL = bottomLine67;
            this.floorLineL1 = bottomLine01;
            this.floorLineL2 = bottomLine45;
            this.widthPointStart = ptF6;
            this.widthPointEnd = ptF3;
            this.floorLineW1 = bottomLine70;
            this.floorLineW2 = bottomLine56;

            // 主体框架
            Point3D p_T0 = new Point3D(0, 0, 200);
            Point3D p_T1 = new Point3D(300, 0, 200);
            Point3D p_T2 = new Point3D(300, 200, 200);
            Point3D p_T3 = new Point3D(220, 200, 200);
            Point3D p_T4 = new Point3D(220, 80, 200);
            Point3D p_T5 = new Point3D(0, 80, 200);
            Point3D p_T6 = new Point3D(220, 80, 200);
            Point3D p_T7 = new Point3D(0, 80, 200);
            // Top corners are registered as MainSidePoint. Pillar k connects floor point k to top
            // point k, and the top edges join consecutive top points in the same order as the
            // floor loop.
            Point p_pT0 = (Point)bp.InsertPoint(this, p_T0, enPointMode.MainSidePoint);
            Point p_pT1 = (Point)bp.InsertPoint(this, p_T1, enPointMode.MainSidePoint);
            Point p_pT2 = (Point)bp.InsertPoint(this, p_T2, enPointMode.MainSidePoint);
            Point p_pT3 = (Point)bp.InsertPoint(this, p_T3, enPointMode.MainSidePoint);
            Point p_pT4 = (Point)bp.InsertPoint(this, p_T4, enPointMode.MainSidePoint);
            Point p_pT5 = (Point)bp.InsertPoint(this, p_T5, enPointMode.MainSidePoint);
            Point p_pT6 = (Point)bp.InsertPoint(this, p_T6, enPointMode.MainSidePoint);
            Point p_pT7 = (Point)bp.InsertPoint(this, p_T7, enPointMode.MainSidePoint);
            // Each pillar is a vertical member whose length formula is H, 978 with defaults.
            BuildLine pillarLine0 = bp.InsertLine(this, p_pF0, p_pT0, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine0.InputLengthFormula = "H";
            BuildLine pillarLine1 = bp.InsertLine(this, p_pF1, p_pT1, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H";
            BuildLine pillarLine2 = bp.InsertLine(this, p_pF2, p_pT2, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H";
            BuildLine pillarLine3 = bp.InsertLine(this, p_pF3, p_pT3, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H";
            BuildLine pillarLine4 = bp.InsertLine(this, p_pF4, p_pT4, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H";
            BuildLine pillarLine5 = bp.InsertLine(this, p_pF5, p_pT5, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine5.InputLengthFormula = "H";
            BuildLine pillarLine6 = bp.InsertLine(this, p_pF6, p_pT6, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine6.InputLengthFormula = "H";
            BuildLine pillarLine7 = bp.InsertLine(this, p_pF7, p_pT7, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine7.InputLengthFormula = "H";
            // All eight pillars share one set of face sides and values, with the face sides in the
            // reverse order from the floor edges.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, pillarLine0, pillarLine1, pillarLine2, pillarLine3, pillarLine4, pillarLine5, pillarLine6, pillarLine7);
            // Pillar 0 is the one the H gauge measures.
            this.pillarLineH = pillarLine0;

            // The Eyeshot Line entity is kept as well as its BuildLine, because the midpoint stage
            // reads lineTop01.MidPoint. Top edges get no length formula of their own.
            Line lineTop01 = (Line)bp.InsertLine(this, p_pT0, p_pT1, enLineMode.MainSideLine);
            BuildLine mainLine01 = lineTop01.EntityData as BuildLine;
            Line lineTop12 = (Line)bp.InsertLine(this, p_pT1, p_pT2, enLineMode.MainSideLine);
            BuildLine mainLine12 = lineTop12.EntityData as BuildLine;
            Line lineTop23 = (Line)bp.InsertLine(this, p_pT2, p_pT3, enLineMode.MainSideLine);
            BuildLine mainLine23 = lineTop23.EntityData as BuildLine;
            Line lineTop34 = (Line)bp.InsertLine(this, p_pT3, p_pT4, enLineMode.MainSideLine);
            BuildLine mainLine34 = lineTop34.EntityData as BuildLine;
            Line lineTop45 = (Line)bp.InsertLine(this, p_pT4, p_pT5, enLineMode.MainSideLine);
            BuildLine mainLine45 = lineTop45.EntityData as BuildLine;
            Line lineTop56 = (Line)bp.InsertLine(this, p_pT5, p_pT6, enLineMode.MainSideLine);
            BuildLine mainLine56 = lineTop56.EntityData as BuildLine;
            Line lineTop67 = (Line)bp.InsertLine(this, p_pT6, p_pT7, enLineMode.MainSideLine);
            BuildLine mainLine67 = lineTop67.EntityData as BuildLine;
            Line lineTop70 = (Line)bp.InsertLine(this, p_pT7, p_pT0, enLineMode.MainSideLine);
            BuildLine mainLine70 = lineTop70.EntityData as BuildLine;
            // As on the floor, the eighth top edge is flagged as the loop's closing line.
            mainLine70.BuildLineType = enBuildLineType.CloseLine;
            // Top edges get the same face sides as the floor edges, but with 80 in the first and
            // last value positions where the floor used 0.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, mainLine01, mainLine12, mainLine23, mainLine34, mainLine45, mainLine56, mainLine67, mainLine70);
            this.topLineClose = mainLine70;
            this.topLine56 = mainLine56;
            this.topLine23 = mainLine23;

            // Side faces are inserted in loop order from 01 to 70. Each is bounded by floor edge
            // k, pillar k, top edge k and the next pillar, and the last one wraps back to pillar
            // 0. This insertion order is what later lets the k-th SideFace be paired with
            // extension edge k.
            bp.InsertSurface(this, enSurfaceMode.SideFace, bottomLine01.BaseLine, pillarLine0.BaseLine, mainLine01.BaseLine, pillarLine1.BaseLine);
            bp.InsertSurface(this, enSurfaceMode.SideFace, bottomLine12.BaseLine, pillarLine1.BaseLine, mainLine12.BaseLine, pillarLine2.BaseLine);
            bp.InsertSurface(this, enSurfaceMode.SideFace, bottomLine23.BaseLine, pillarLine2.BaseLine, mainLine23.BaseLine, pillarLine3.BaseLine);
            bp.InsertSurface(this, enSurfaceMode.SideFace, bottomLine34.BaseLine, pillarLine3.BaseLine, mainLine34.BaseLine, pillarLine4.BaseLine);
            bp.InsertSurface(this, enSurfaceMode.SideFace, bottomLine45.BaseLine, pillarLine4.BaseLine, mainLine45.BaseLine, pillarLine5.BaseLine);
            bp.InsertSurface(this, enSurfaceMode.SideFace, bottomLine56.BaseLine, pillarLine5.BaseLine, mainLine56.BaseLine, pillarLine6.BaseLine);
            bp.InsertSurface(this, enSurfaceMode.SideFace, bottomLine67.BaseLine, pillarLine6.BaseLine, mainLine67.BaseLine, pillarLine7.BaseLine);
            bp.InsertSurface(this, enSurfaceMode.SideFace, bottomLine70.BaseLine, pillarLine7.BaseLine, mainLine70.BaseLine, pillarLine0.BaseLine);

            // 延伸框架
            Point3D p_X0 = new Point3D(0, 0, 200);
            Point3D p_X1 = new Point3D(300, 0, 200);
            Point3D p_X2 = new Point3D(300, 200, 200);
            Point3D p_X3 = new Point3D(220, 200, 200);
            Point3D p_X4 = new Point3D(220, 80, 200);
            Point3D p_X5 = new Point3D(0, 80, 200);
            Point3D p_X6 = new Point3D(220, 80, 200);
            Point3D p_X7 = new Point3D(0, 80, 200);
            // Extension corners start at the same coordinates as the top corners and are
            // registered as ExtentPoint; their X, Y and Z location formulas follow.
            Point p_pX0 = (Point)bp.InsertPoint(this, p_X0, enPointMode.ExtentPoint);
            Point p_pX1 = (Point)bp.InsertPoint(this, p_X1, enPointMode.ExtentPoint);
            Point p_pX2 = (Point)bp.InsertPoint(this, p_X2, enPointMode.ExtentPoint);
            Point p_pX3 = (Point)bp.InsertPoint(this, p_X3, enPointMode.ExtentPoint);
            Point p_pX4 = (Point)bp.InsertPoint(this, p_X4, enPointMode.ExtentPoint);
            Point p_pX5 = (Point)bp.InsertPoint(this, p_X5, enPointMode.ExtentPoint);
            Point p_pX6 = (Point)bp.InsertPoint(this, p_X6, enPointMode.ExtentPoint);
            Point p_pX7 = (Point)bp.InsertPoint(this, p_X7, enPointMode.ExtentPoint);
            // Each extension corner is offset by half the extension of each of its two
            // neighbouring edges. X0 lies between edge 70 (EW1) and edge 01 (EL2), so with
            // defaults it is offset -50 in X and -50 in Y.
            BuildPoint ptX0 = p_pX0.EntityData as BuildPoint;
            ptX0.PointXLocationFormula = "-EW1/2";
            ptX0.PointYLocationFormula = "-EL2/2";
            // Every Z formula is H, which keeps all eight corners at pillar-top height, 978 with
            // defaults.
            ptX0.PointZLocationFormula = "H";
            BuildPoint ptX1 = p_pX1.EntityData as BuildPoint;
            ptX1.PointXLocationFormula = "-EW2/2";
            ptX1.PointYLocationFormula = "-EL2/2";
            ptX1.PointZLocationFormula = "H";
            // X2 lies between edge 12 (EW2) and the middle run 23 (EL1). Because EL1 defaults to
            // 150, its Y offset is -75, compared with -50 at X0 and X1.
            BuildPoint ptX2 = p_pX2.EntityData as BuildPoint;
            ptX2.PointXLocationFormula = "-EW2/2";
            ptX2.PointYLocationFormula = "-EL1/2";
            ptX2.PointZLocationFormula = "H";
            // From X3 on, the X offsets are positive: corners on the EW3 and EW4 side take +half,
            // while corners on the EW1 and EW2 side take -half.
            BuildPoint ptX3 = p_pX3.EntityData as BuildPoint;
            ptX3.PointXLocationFormula = "EW4/2";
            ptX3.PointYLocationFormula = "-EL1/2";
            ptX3.PointZLocationFormula = "H";
            BuildPoint ptX4 = p_pX4.EntityData as BuildPoint;
            ptX4.PointXLocationFormula = "EW4/2";
            ptX4.PointYLocationFormula = "-EL3/2";
            ptX4.PointZLocationFormula = "H";
            BuildPoint ptX5 = p_pX5.EntityData as BuildPoint;
            ptX5.PointXLocationFormula = "EW3/2";
            ptX5.PointYLocationFormula = "-EL3/2";
            ptX5.PointZLocationFormula = "H";
            // X6 and X7, at the two ends of the back edge 67, are the only corners with a positive
            // Y offset: +EL/2, which is +50 with defaults.
            BuildPoint ptX6 = p_pX6.EntityData as BuildPoint;
            ptX6.PointXLocationFormula = "EW3/2";
            ptX6.PointYLocationFormula = "EL/2";
            ptX6.PointZLocationFormula = "H";
            BuildPoint ptX7 = p_pX7.EntityData as BuildPoint;
            ptX7.PointXLocationFormula = "-EW1/2";
            ptX7.PointYLocationFormula = "EL/2";
            ptX7.PointZLocationFormula = "H";

            // Each extension edge is its floor edge plus the extensions at both of its ends, less
            // the one at an inner corner. With the defaults, edge 01 is L1+EW1-EW2 = 320+100-100 =
            // 320. Edge 12 is (890-225)+150-100 = 715. Edge 23 is 580+100+100 = 780. Edge 67 is
            // 1220+100+100 = 1420.
            Line lineExtent01 = (Line)bp.InsertLine(this, p_pX0, p_pX1, enLineMode.ExtentLine);
            BuildLine extentLine01 = lineExtent01.EntityData as BuildLine;
            extentLine01.InputLengthFormula = "L1+EW1-EW2";
            Line lineExtent12 = (Line)bp.InsertLine(this, p_pX1, p_pX2, enLineMode.ExtentLine);
            BuildLine extentLine12 = lineExtent12.EntityData as BuildLine;
            // EL1 defaults to 150, not 100, so the two edges that include it, 12 and 34, come out
            // at 715 rather than 665.
            extentLine12.InputLengthFormula = "W-W1+EL1-EL2";
            Line lineExtent23 = (Line)bp.InsertLine(this, p_pX2, p_pX3, enLineMode.ExtentLine);
            BuildLine extentLine23 = lineExtent23.EntityData as BuildLine;
            extentLine23.InputLengthFormula = "L-L1-L2+EW2+EW4";
            Line lineExtent34 = (Line)bp.InsertLine(this, p_pX3, p_pX4, enLineMode.ExtentLine);
            BuildLine extentLine34 = lineExtent34.EntityData as BuildLine;
            extentLine34.InputLengthFormula = "W-W2+EL1-EL3";
            Line lineExtent45 = (Line)bp.InsertLine(this, p_pX4, p_pX5, enLineMode.ExtentLine);
            BuildLine extentLine45 = lineExtent45.EntityData as BuildLine;
            // Edge 45 mirrors edge 01: L2+EW3-EW4 = 320+100-100 = 320 with defaults.
            extentLine45.InputLengthFormula = "L2+EW3-EW4";
            Line lineExtent56 = (Line)bp.InsertLine(this, p_pX5, p_pX6, enLineMode.ExtentLine);
            BuildLine extentLine56 = lineExtent56.EntityData as BuildLine;
            // Edge 56 is W2 plus the extensions at both of its ends, EL3 and EL: 225+100+100 = 425
            // with defaults.
            extentLine56.InputLengthFormula = "W2+EL3+EL";
            Line lineExtent67 = (Line)bp.InsertLine(this, p_pX6, p_pX7, enLineMode.ExtentLine);
            BuildLine extentLine67 = lineExtent67.EntityData as BuildLine;
            extentLine67.InputLengthFormula = "L+EW3+EW1";
            Line lineExtent70 = (Line)bp.InsertLine(this, p_pX7, p_pX0, enLineMode.ExtentLine);
            BuildLine extentLine70 = lineExtent70.EntityData as BuildLine;
            // Unlike the closing floor and top edges, the closing extension edge gets a formula,
            // W1+EL+EL2 = 225+100+100 = 425 with defaults, and it is still flagged as the closing
            // line.
            extentLine70.InputLengthFormula = "W1+EL+EL2";
            extentLine70.BuildLineType = enBuildLineType.CloseLine;
            extentLine01.InputStartAngleFormula = "90";
            extentLine12.InputStartAngleFormula = "270";
            extentLine23.InputStartAngleFormula = "90";
            extentLine34.InputStartAngleFormula = "90";
            extentLine45.InputStartAngleFormula = "270";
            extentLine56.InputStartAngleFormula = "90";
            extentLine67.InputStartAngleFormula = "90";
            extentLine70.InputStartAngleFormula = "90";
            // Extension edges get the floor edges' face sides and zero values, not the 80 used on
            // the top edges.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, extentLine01, extentLine12, extentLine23, extentLine34, extentLine45, extentLine56, extentLine67, extentLine70);

            // 延伸线中点连线
            Point p_mT01 = (Point)bp.InsertPoint(this, lineTop01.MidPoint, enPointMode.LineMidPoint);
            // Midpoints of the eight top edges are read from the Line entities kept earlier and
            // registered as LineMidPoint points.
            Point p_mT12 = (Point)bp.InsertPoint(this, lineTop12.MidPoint, enPointMode.LineMidPoint);
            Point p_mT23 = (Point)bp.InsertPoint(this, lineTop23.MidPoint, enPointMode.LineMidPoint);
            Point p_mT34 = (Point)bp.InsertPoint(this, lineTop34.MidPoint, enPointMode.LineMidPoint);
            Point p_mT45 = (Point)bp.InsertPoint(this, lineTop45.MidPoint, enPointMode.LineMidPoint);
            Point p_mT56 = (Point)bp.InsertPoint(this, lineTop56.MidPoint, enPointMode.LineMidPoint);
            Point p_mT67 = (Point)bp.InsertPoint(this, lineTop67.MidPoint, enPointMode.LineMidPoint);
            Point p_mT70 = (Point)bp.InsertPoint(this, lineTop70.MidPoint, enPointMode.LineMidPoint);
            // Midpoints of the eight extension edges; these are the far ends of the gauge lines.
            Point p_mX01 = (Point)bp.InsertPoint(this, lineExtent01.MidPoint, enPointMode.LineMidPoint);
            Point p_mX12 = (Point)bp.InsertPoint(this, lineExtent12.MidPoint, enPointMode.LineMidPoint);
            Point p_mX23 = (Point)bp.InsertPoint(this, lineExtent23.MidPoint, enPointMode.LineMidPoint);
            Point p_mX34 = (Point)bp.InsertPoint(this, lineExtent34.MidPoint, enPointMode.LineMidPoint);
            Point p_mX45 = (Point)bp.InsertPoint(this, lineExtent45.MidPoint, enPointMode.LineMidPoint);
            Point p_mX56 = (Point)bp.InsertPoint(this, lineExtent56.MidPoint, enPointMode.LineMidPoint);
            Point p_mX67 = (Point)bp.InsertPoint(this, lineExtent67.MidPoint, enPointMode.LineMidPoint);
            Point p_mX70 = (Point)bp.InsertPoint(this, lineExtent70.MidPoint, enPointMode.LineMidPoint);
            // Joins each top-edge midpoint to the matching extension-edge midpoint and uses that
            // edge's own extension parameter as the length formula: 01 with EL2, 12 with EW2, 23
            // with EL1, 34 with EW4, 45 with EL3, 56 with EW3, 67 with EL and 70 with EW1.
            BuildLine midLineEL2 = bp.InsertLine(this, p_mT01, p_mX01, enLineMode.MidPointLine).EntityData as BuildLine;
            midLineEL2.InputLengthFormula = "EL2";
            BuildLine midLineEW2 = bp.InsertLine(this, p_mT12, p_mX12, enLineMode.MidPointLine).EntityData as BuildLine;
            midLineEW2.InputLengthFormula = "EW2";
            BuildLine midLineEL1 = bp.InsertLine(this, p_mT23, p_mX23, enLineMode.MidPointLine).EntityData as BuildLine;
            midLineEL1.InputLengthFormula = "EL1";
            BuildLine midLineEW4 = bp.InsertLine(this, p_mT34, p_mX34, enLineMode.MidPointLine).EntityData as BuildLine;
            midLineEW4.InputLengthFormula = "EW4";
            BuildLine midLineEL3 = bp.InsertLine(this, p_mT45, p_mX45, enLineMode.MidPointLine).EntityData as BuildLine;
            midLineEL3.InputLengthFormula = "EL3";
            BuildLine midLineEW3 = bp.InsertLine(this, p_mT56, p_mX56, enLineMode.MidPointLine).EntityData as BuildLine;
            midLineEW3.InputLengthFormula = "EW3";
            BuildLine midLineEL = bp.InsertLine(this, p_mT67, p_mX67, enLineMode.MidPointLine).EntityData as BuildLine;
            midLineEL.InputLengthFormula = "EL";
            BuildLine midLineEW1 = bp.InsertLine(this, p_mT70, p_mX70, enLineMode.MidPointLine).EntityData as BuildLine;
            midLineEW1.InputLengthFormula = "EW1";
            // Caches the eight midpoint lines for the EL and EW gauges.
            this.gaugeLineEL = midLineEL;
            this.gaugeLineEL1 = midLineEL1;
            this.gaugeLineEL2 = midLineEL2;
            this.gaugeLineEL3 = midLineEL3;
            this.gaugeLineEW1 = midLineEW1;
            this.gaugeLineEW2 = midLineEW2;
            this.gaugeLineEW3 = midLineEW3;
            this.gaugeLineEW4 = midLineEW4;

            // Collects the side faces in ChildItems order and pairs face k with extension edge k
            // by index. This depends on ChildItems listing at least eight side faces, in the order
            // the InsertSurface calls above created them. With fewer, the indexing throws
            // ArgumentOutOfRangeException; with a different order, faces get the wrong extension
            // edge.
            List<BuildSurface> listSurfaces = this.ChildItems.OfType<BuildSurface>().Where(t => t.SurfaceMode == enSurfaceMode.SideFace).ToList();
            listSurfaces[0].ExtentLine = extentLine01;
            listSurfaces[1].ExtentLine = extentLine12;
            listSurfaces[2].ExtentLine = extentLine23;
            listSurfaces[3].ExtentLine = extentLine34;
            listSurfaces[4].ExtentLine = extentLine45;
            listSurfaces[5].ExtentLine = extentLine56;
            listSurfaces[6].ExtentLine = extentLine67;
            listSurfaces[7].ExtentLine = extentLine70;
            // The top face is bounded by the eight top edges in loop order.
            bp.InsertSurface(this, enSurfaceMode.TopFace, mainLine01.BaseLine, mainLine12.BaseLine, mainLine23.BaseLine, mainLine34.BaseLine, mainLine45.BaseLine, mainLine56.BaseLine, mainLine67.BaseLine, mainLine70.BaseLine);
            // The extension face is bounded by the eight extension edges. Both faces are made
            // after the pairing above, and the SideFace filter would leave them out in any case.
            bp.InsertSurface(this, enSurfaceMode.ExtentFace, extentLine01.BaseLine, extentLine12.BaseLine, extentLine23.BaseLine, extentLine34.BaseLine, extentLine45.BaseLine, extentLine56.BaseLine, extentLine67.BaseLine, extentLine70.BaseLine);
        }

        /// <summary>
        /// Returns the current parameter values keyed by the same names that appear in the formula
        /// strings. Each value is the float's ToString, so the default L gives "1220".
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dcGaugeParms = new Dictionary<string, string>() { { "H", this.H.ToString() }, { "L", this.L.ToString() }, { "W", this.W.ToString() }, { "W1", this.W1.ToString() }, { "W2", this.W2.ToString() }, { "L1", this.L1.ToString() }, { "L2", this.L2.ToString() }, { "EL", this.EL.ToString() }, { "EL1", this.EL1.ToString() }, { "EL2", this.EL2.ToString() }, { "EL3", this.EL3.ToString() }, { "EW1", this.EW1.ToString() }, { "EW2", this.EW2.ToString() }, { "EW3", this.EW3.ToString() }, { "EW4", this.EW4.ToString() } };
            return dcGaugeParms;
        }

        /// <summary>
        /// Highlights one parameter in the view by drawing a red dimension and a red label for the
        /// gauge named by strGaugeCode, after clearing earlier markup. Each branch repeats the same
        /// steps with its own cached line or points, plane and offset.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base implementation runs first, before this method clears view labels and adds
            // its own.
            base.SelectedHouseGauge(strGaugeCode);
            BuildPage bp = (BuildPage)this.FindPage();
            // Clears earlier markup first: entities that TDLayerIndex finds under HouseGaugeLabel
            // are removed, and every label in the view is dropped, not only gauge labels.
            TDLayerIndex.RemoveWithLayerIndex(bp.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            bp.ViewLayout.Labels.Clear();
            // Codes are matched with exact, case-sensitive Equals. A code other than the fifteen
            // names matches no branch, so the call only clears the view. A null code throws a
            // NullReferenceException here.
            if (strGaugeCode.Equals("L"))
            {
                // The cached floor edge is passed by ref, so the helper can swap in another line
                // object; the endpoints are read from whatever the field holds after the call.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref this.floorLineL);
                Point3D p_start = this.floorLineL.StartBasePoint.BasePoint3D;
                Point3D p_end = this.floorLineL.EndBasePoint.BasePoint3D;
                // Turns the XY plane half a turn about Z, which reverses its in-plane axes for the
                // back-edge dimension.
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                // The midpoint of the two endpoints anchors the label; the dimension line is
                // pushed 500 in +Y from it.
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X, p_pos.Y + 500, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                // The label text is just the code, in 20-point Tahoma, red, anchored at the edge
                // midpoint with a zero offset vector.
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("L1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.floorLineL1);
                Point3D p_start = this.floorLineL1.StartBasePoint.BasePoint3D;
                Point3D p_end = this.floorLineL1.EndBasePoint.BasePoint3D;
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                // L1 and L2 use the unrotated XY plane and push the dimension 500 in -Y, the
                // opposite side from the L gauge.
                LinearDim dimLine_pos = new LinearDim(Plane.XY, p_start, p_end, new Point3D(p_pos.X, p_pos.Y - 500, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("L2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this.floorLineL2);
                Point3D p_start = this.floorLineL2.StartBasePoint.BasePoint3D;
                Point3D p_end = this.floorLineL2.EndBasePoint.BasePoint3D;
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(Plane.XY, p_start, p_end, new Point3D(p_pos.X, p_pos.Y - 500, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("W"))
            {
                // Both width points go through the ridge helper, each with its own numeric
                // argument; start and end are then read from the updated fields.
                BuildHelper.GetFormulaBuildPointRidge(this, 7, strGaugeCode, ref this.widthPointStart);
                BuildHelper.GetFormulaBuildPointRidge(this, 4, strGaugeCode, ref this.widthPointEnd);
                Point3D p_start = this.widthPointStart.BasePoint3D;
                Point3D p_end = this.widthPointEnd.BasePoint3D;
                Plane plane = Plane.XY;
                // A quarter turn about Z points the plane's X axis along world Y, so the dimension
                // measures the Y span between the two points.
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                // The label's X is the start point's X rather than an average, so the label lines
                // up with F6; its Y and Z are midpoints.
                Point3D p_pos = new Point3D(p_start.X, (p_end.Y + p_start.Y) / 2, (p_end.Z + p_start.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X + 500, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 8, "", ref this.floorLineW1);
                Point3D p_start = this.floorLineW1.StartBasePoint.BasePoint3D;
                Point3D p_end = this.floorLineW1.EndBasePoint.BasePoint3D;
                Plane plane = Plane.XY;
                // W1 and W2 use the plane turned the other way, by -π/2. W1 pushes its dimension
                // 500 in -X and W2 pushes 500 in +X, so they sit on opposite sides.
                plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 500, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("W2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 6, "", ref this.floorLineW2);
                Point3D p_start = this.floorLineW2.StartBasePoint.BasePoint3D;
                Point3D p_end = this.floorLineW2.EndBasePoint.BasePoint3D;
                Plane plane = Plane.XY;
                plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X + 500, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // H reads the cached pillar and uses the ZX plane turned half a turn, which puts
                // the dimension in a vertical plane; the dimension is pushed only 200 in -X.
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref this.pillarLineH);
                Point3D p_start = this.pillarLineH.StartBasePoint.BasePoint3D;
                Point3D p_end = this.pillarLineH.EndBasePoint.BasePoint3D;
                Plane plane = Plane.ZX;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 200, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("EL"))
            {
                // EL, EL1, EL2 and EL3 draw on their midpoint gauge lines with the same vertical
                // plane and 200 offset as H; only the line and the numeric helper argument change.
                BuildHelper.GetFormulaBuildLine(this, 39, strGaugeCode, ref this.gaugeLineEL);
                Point3D p_start = this.gaugeLineEL.StartBasePoint.BasePoint3D;
                Point3D p_end = this.gaugeLineEL.EndBasePoint.BasePoint3D;
                Plane plane = Plane.ZX;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 200, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("EL1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 35, strGaugeCode, ref this.gaugeLineEL1);
                Point3D p_start = this.gaugeLineEL1.StartBasePoint.BasePoint3D;
                Point3D p_end = this.gaugeLineEL1.EndBasePoint.BasePoint3D;
                Plane plane = Plane.ZX;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 200, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("EL2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 33, strGaugeCode, ref this.gaugeLineEL2);
                Point3D p_start = this.gaugeLineEL2.StartBasePoint.BasePoint3D;
                Point3D p_end = this.gaugeLineEL2.EndBasePoint.BasePoint3D;
                Plane plane = Plane.ZX;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 200, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("EL3"))
            {
                BuildHelper.GetFormulaBuildLine(this, 37, strGaugeCode, ref this.gaugeLineEL3);
                Point3D p_start = this.gaugeLineEL3.StartBasePoint.BasePoint3D;
                Point3D p_end = this.gaugeLineEL3.EndBasePoint.BasePoint3D;
                Plane plane = Plane.ZX;
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 200, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("EW1"))
            {
                // EW1 to EW4 use the XY plane turned by -π/2 with a 500 push in -X, the same as
                // W1.
                BuildHelper.GetFormulaBuildLine(this, 40, strGaugeCode, ref this.gaugeLineEW1);
                Point3D p_start = this.gaugeLineEW1.StartBasePoint.BasePoint3D;
                Point3D p_end = this.gaugeLineEW1.EndBasePoint.BasePoint3D;
                Plane plane = Plane.XY;
                plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 500, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("EW2"))
            {
                BuildHelper.GetFormulaBuildLine(this, 34, strGaugeCode, ref this.gaugeLineEW2);
                Point3D p_start = this.gaugeLineEW2.StartBasePoint.BasePoint3D;
                Point3D p_end = this.gaugeLineEW2.EndBasePoint.BasePoint3D;
                Plane plane = Plane.XY;
                plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 500, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("EW3"))
            {
                BuildHelper.GetFormulaBuildLine(this, 38, strGaugeCode, ref this.gaugeLineEW3);
                Point3D p_start = this.gaugeLineEW3.StartBasePoint.BasePoint3D;
                Point3D p_end = this.gaugeLineEW3.EndBasePoint.BasePoint3D;
                Plane plane = Plane.XY;
                plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 500, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
            else if (strGaugeCode.Equals("EW4"))
            {
                BuildHelper.GetFormulaBuildLine(this, 36, strGaugeCode, ref this.gaugeLineEW4);
                Point3D p_start = this.gaugeLineEW4.StartBasePoint.BasePoint3D;
                Point3D p_end = this.gaugeLineEW4.EndBasePoint.BasePoint3D;
                Plane plane = Plane.XY;
                plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D p_pos = new Point3D((p_start.X + p_end.X) / 2, (p_start.Y + p_end.Y) / 2, (p_start.Z + p_end.Z) / 2);
                LinearDim dimLine_pos = new LinearDim(plane, p_start, p_end, new Point3D(p_pos.X - 500, p_pos.Y, p_pos.Z), 300);
                dimLine_pos.LineWeight = 5;
                bp.ViewLayout.Labels.Add(new devDept.Eyeshot.Labels.LeaderAndText(p_pos, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bp.ViewLayout.Entities.Add(dimLine_pos, 15, Color.Red);
            }
        }

        /// <summary>
        /// Rebuilds the whole gauge list with one BuildGauge per parameter. Each gauge holds a red
        /// dimension as BaseEntity and a label that shows the measured value. Unlike
        /// SelectedHouseGauge, this method adds nothing to the view itself.
        /// </summary>
        public override void CreateGauge()
        {
            // Empties the list first so that repeated calls do not pile up gauges.
            this.Gauges.Clear();

            string Lable_Code = "L";
            BuildHelper.GetFormulaBuildLine(this, 7, Lable_Code, ref this.floorLineL);
            Point3D p_startL = this.floorLineL.StartBasePoint.BasePoint3D;
            Point3D p_endL = this.floorLineL.EndBasePoint.BasePoint3D;
            Plane planeL = Plane.XY;
            planeL.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            // The label position is the edge midpoint moved 300 in +Y, and the same point is used
            // as the dimension line position, so the label and the dimension line meet.
            Point3D pos_L = new Point3D((p_startL.X + p_endL.X) / 2, (p_startL.Y + p_endL.Y) / 2 + 300, (p_startL.Z + p_endL.Z) / 2);
            LinearDim dimLine_L = new LinearDim(planeL, p_startL, p_endL, new Point3D(pos_L.X, pos_L.Y, pos_L.Z), 300);
            dimLine_L.LineWeight = 5;
            // A single space replaces the dimension's own text, so the number appears only in the
            // label built next.
            dimLine_L.TextOverride = (" ");
            // The label reads code, colon, and the measured distance with up to two decimals: a
            // 1220 span gives "L:1220", and 320.456 would give "L:320.46".
            string strLabel_L = (Lable_Code + ":" + dimLine_L.Distance.ToString("0.##"));
            BuildGauge gauge_L = new BuildGauge();
            gauge_L.Name = (Lable_Code);
            gauge_L.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_L, strLabel_L, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_L.BaseEntity = dimLine_L;
            // Each gauge sets its view from a raw integer cast: 19 here, 11 for L1, L2, H and the
            // extension gauges, 15 for W and W2, and 23 for W1.
            gauge_L.ViewType = (viewType)19;
            // Gauges are appended in a fixed order: L, L1, L2, W, W1, W2, H, then EL to EL3 and
            // EW1 to EW4.
            this.Gauges.Add(gauge_L);//添加到配置列表

            Lable_Code = "L1";
            BuildHelper.GetFormulaBuildLine(this, 1, Lable_Code, ref this.floorLineL1);
            Point3D p_startL1 = this.floorLineL1.StartBasePoint.BasePoint3D;
            Point3D p_endL1 = this.floorLineL1.EndBasePoint.BasePoint3D;
            // The L1 and L2 labels sit 300 on the -Y side of their edges, the opposite side from
            // L.
            Point3D pos_L1 = new Point3D((p_startL1.X + p_endL1.X) / 2, (p_startL1.Y + p_endL1.Y) / 2 - 300, (p_startL1.Z + p_endL1.Z) / 2);
            LinearDim dimLine_L1 = new LinearDim(Plane.XY, p_startL1, p_endL1, new Point3D(pos_L1.X, pos_L1.Y, pos_L1.Z), 300);
            dimLine_L1.LineWeight = 5;
            dimLine_L1.TextOverride = (" ");
            string strLabel_L1 = (Lable_Code + ":" + dimLine_L1.Distance.ToString("0.##"));
            BuildGauge gauge_L1 = new BuildGauge();
            gauge_L1.Name = (Lable_Code);
            gauge_L1.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_L1, strLabel_L1, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_L1.BaseEntity = dimLine_L1;
            gauge_L1.ViewType = (viewType)11;
            this.Gauges.Add(gauge_L1);//添加到配置列表

            Lable_Code = "L2";
            BuildHelper.GetFormulaBuildLine(this, 5, Lable_Code, ref this.floorLineL2);
            Point3D p_startL2 = this.floorLineL2.StartBasePoint.BasePoint3D;
            Point3D p_endL2 = this.floorLineL2.EndBasePoint.BasePoint3D;
            Point3D pos_L2 = new Point3D((p_startL2.X + p_endL2.X) / 2, (p_startL2.Y + p_endL2.Y) / 2 - 300, (p_startL2.Z + p_endL2.Z) / 2);
            LinearDim dimLine_L2 = new LinearDim(Plane.XY, p_startL2, p_endL2, new Point3D(pos_L2.X, pos_L2.Y, pos_L2.Z), 300);
            dimLine_L2.LineWeight = 5;
            dimLine_L2.TextOverride = (" ");
            string strLabel_L2 = (Lable_Code + ":" + dimLine_L2.Distance.ToString("0.##"));
            BuildGauge gauge_L2 = new BuildGauge();
            gauge_L2.Name = (Lable_Code);
            gauge_L2.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_L2, strLabel_L2, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_L2.BaseEntity = dimLine_L2;
            gauge_L2.ViewType = (viewType)11;
            this.Gauges.Add(gauge_L2);//添加到配置列表

            Lable_Code = "W";
            // As in SelectedHouseGauge, W spans the two cached floor points rather than an edge.
            BuildHelper.GetFormulaBuildPointRidge(this, 7, Lable_Code, ref this.widthPointStart);
            BuildHelper.GetFormulaBuildPointRidge(this, 4, Lable_Code, ref this.widthPointEnd);
            Point3D p_startW = this.widthPointStart.BasePoint3D;
            Point3D p_endW = this.widthPointEnd.BasePoint3D;
            Plane planeW = Plane.XY;
            planeW.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The W label uses the start point's X plus 300, with midpoint Y and Z.
            Point3D pos_W = new Point3D(p_startW.X + 300, (p_endW.Y + p_startW.Y) / 2, (p_endW.Z + p_startW.Z) / 2);
            LinearDim dimLine_W = new LinearDim(planeW, p_startW, p_endW, new Point3D(pos_W.X, pos_W.Y, pos_W.Z), 300);
            dimLine_W.LineWeight = 5;
            dimLine_W.TextOverride = (" ");
            string strLabel_W = (Lable_Code + ":" + dimLine_W.Distance.ToString("0.##"));
            BuildGauge gauge_W = new BuildGauge();
            gauge_W.Name = (Lable_Code);
            gauge_W.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_W, strLabel_W, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_W.BaseEntity = dimLine_W;
            gauge_W.ViewType = (viewType)15;
            this.Gauges.Add(gauge_W);//添加到配置列表

            Lable_Code = "W1";
            BuildHelper.GetFormulaBuildLine(this, 8, "", ref this.floorLineW1);
            Point3D p_startW1 = this.floorLineW1.StartBasePoint.BasePoint3D;
            Point3D p_endW1 = this.floorLineW1.EndBasePoint.BasePoint3D;
            Plane planeW1 = Plane.XY;
            planeW1.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            // The W1 label is moved 300 in -X; the W2 label below is moved 300 in +X.
            Point3D pos_W1 = new Point3D((p_startW1.X + p_endW1.X) / 2 - 300, (p_startW1.Y + p_endW1.Y) / 2, (p_startW1.Z + p_endW1.Z) / 2);
            LinearDim dimLine_W1 = new LinearDim(planeW1, p_startW1, p_endW1, new Point3D(pos_W1.X, pos_W1.Y, pos_W1.Z), 300);
            dimLine_W1.LineWeight = 5;
            dimLine_W1.TextOverride = (" ");
            string strLabel_W1 = (Lable_Code + ":" + dimLine_W1.Distance.ToString("0.##"));
            BuildGauge gauge_W1 = new BuildGauge();
            gauge_W1.Name = (Lable_Code);
            gauge_W1.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_W1, strLabel_W1, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_W1.BaseEntity = dimLine_W1;
            gauge_W1.ViewType = (viewType)23;
            this.Gauges.Add(gauge_W1);//添加到配置列表

            Lable_Code = "W2";
            BuildHelper.GetFormulaBuildLine(this, 6, Lable_Code, ref this.floorLineW2);
            Point3D p_startW2 = this.floorLineW2.StartBasePoint.BasePoint3D;
            Point3D p_endW2 = this.floorLineW2.EndBasePoint.BasePoint3D;
            Plane planeW2 = Plane.XY;
            planeW2.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_W2 = new Point3D((p_startW2.X + p_endW2.X) / 2 + 300, (p_startW2.Y + p_endW2.Y) / 2, (p_startW2.Z + p_endW2.Z) / 2);
            LinearDim dimLine_W2 = new LinearDim(planeW2, p_startW2, p_endW2, new Point3D(pos_W2.X, pos_W2.Y, pos_W2.Z), 300);
            dimLine_W2.LineWeight = 5;
            dimLine_W2.TextOverride = (" ");
            string strLabel_W2 = (Lable_Code + ":" + dimLine_W2.Distance.ToString("0.##"));
            BuildGauge gauge_W2 = new BuildGauge();
            gauge_W2.Name = (Lable_Code);
            gauge_W2.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_W2, strLabel_W2, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_W2.BaseEntity = dimLine_W2;
            gauge_W2.ViewType = (viewType)15;
            this.Gauges.Add(gauge_W2);//添加到配置列表

            Lable_Code = "H";
            BuildHelper.GetFormulaBuildLine(this, 9, Lable_Code, ref this.pillarLineH);
            Point3D p_startH = this.pillarLineH.StartBasePoint.BasePoint3D;
            Point3D p_endH = this.pillarLineH.EndBasePoint.BasePoint3D;
            Plane planeH = Plane.ZX;
            planeH.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_H = new Point3D((p_startH.X + p_endH.X) / 2, (p_startH.Y + p_endH.Y) / 2, (p_startH.Z + p_endH.Z) / 2);
            LinearDim dimLine_H = new LinearDim(planeH, p_startH, p_endH, new Point3D(pos_H.X - 200, pos_H.Y, pos_H.Z), 300);
            dimLine_H.LineWeight = 5;
            dimLine_H.TextOverride = (" ");
            string strLabel_H = (Lable_Code + ":" + dimLine_H.Distance.ToString("0.##"));
            BuildGauge gauge_H = new BuildGauge();
            gauge_H.Name = (Lable_Code);
            gauge_H.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_H, strLabel_H, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_H.BaseEntity = dimLine_H;
            gauge_H.ViewType = (viewType)11;
            this.Gauges.Add(gauge_H);//添加到配置列表

            Lable_Code = "EL";
            BuildHelper.GetFormulaBuildLine(this, 39, Lable_Code, ref this.gaugeLineEL);
            Point3D p_startEL = this.gaugeLineEL.StartBasePoint.BasePoint3D;
            Point3D p_endEL = this.gaugeLineEL.EndBasePoint.BasePoint3D;
            Plane planeEL = Plane.ZX;
            planeEL.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_EL = new Point3D((p_startEL.X + p_endEL.X) / 2, (p_startEL.Y + p_endEL.Y) / 2, (p_startEL.Z + p_endEL.Z) / 2);
            LinearDim dimLine_EL = new LinearDim(planeEL, p_startEL, p_endEL, new Point3D(pos_EL.X - 200, pos_EL.Y, pos_EL.Z), 300);
            dimLine_EL.LineWeight = 5;
            dimLine_EL.TextOverride = (" ");
            string strLabel_EL = (Lable_Code + ":" + dimLine_EL.Distance.ToString("0.##"));
            BuildGauge gauge_EL = new BuildGauge();
            gauge_EL.Name = (Lable_Code);
            gauge_EL.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_EL, strLabel_EL, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_EL.BaseEntity = dimLine_EL;
            gauge_EL.ViewType = (viewType)11;
            this.Gauges.Add(gauge_EL);//添加到配置列表

            Lable_Code = "EL1";
            BuildHelper.GetFormulaBuildLine(this, 35, Lable_Code, ref this.gaugeLineEL1);
            Point3D p_startEL1 = this.gaugeLineEL1.StartBasePoint.BasePoint3D;
            Point3D p_endEL1 = this.gaugeLineEL1.EndBasePoint.BasePoint3D;
            Plane planeEL1 = Plane.ZX;
            planeEL1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_EL1 = new Point3D((p_startEL1.X + p_endEL1.X) / 2, (p_startEL1.Y + p_endEL1.Y) / 2, (p_startEL1.Z + p_endEL1.Z) / 2);
            LinearDim dimLine_EL1 = new LinearDim(planeEL1, p_startEL1, p_endEL1, new Point3D(pos_EL1.X - 200, pos_EL1.Y, pos_EL1.Z), 300);
            dimLine_EL1.LineWeight = 5;
            dimLine_EL1.TextOverride = (" ");
            string strLabel_EL1 = (Lable_Code + ":" + dimLine_EL1.Distance.ToString("0.##"));
            BuildGauge gauge_EL1 = new BuildGauge();
            gauge_EL1.Name = (Lable_Code);
            gauge_EL1.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_EL1, strLabel_EL1, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_EL1.BaseEntity = dimLine_EL1;
            gauge_EL1.ViewType = (viewType)11;
            this.Gauges.Add(gauge_EL1);//添加到配置列表

            Lable_Code = "EL2";
            BuildHelper.GetFormulaBuildLine(this, 33, Lable_Code, ref this.gaugeLineEL2);
            Point3D p_startEL2 = this.gaugeLineEL2.StartBasePoint.BasePoint3D;
            Point3D p_endEL2 = this.gaugeLineEL2.EndBasePoint.BasePoint3D;
            Plane planeEL2 = Plane.ZX;
            planeEL2.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_EL2 = new Point3D((p_startEL2.X + p_endEL2.X) / 2, (p_startEL2.Y + p_endEL2.Y) / 2, (p_startEL2.Z + p_endEL2.Z) / 2);
            LinearDim dimLine_EL2 = new LinearDim(planeEL2, p_startEL2, p_endEL2, new Point3D(pos_EL2.X - 200, pos_EL2.Y, pos_EL2.Z), 300);
            dimLine_EL2.LineWeight = 5;
            dimLine_EL2.TextOverride = (" ");
            string strLabel_EL2 = (Lable_Code + ":" + dimLine_EL2.Distance.ToString("0.##"));
            BuildGauge gauge_EL2 = new BuildGauge();
            gauge_EL2.Name = (Lable_Code);
            gauge_EL2.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_EL2, strLabel_EL2, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_EL2.BaseEntity = dimLine_EL2;
            gauge_EL2.ViewType = (viewType)11;
            this.Gauges.Add(gauge_EL2);//添加到配置列表

            Lable_Code = "EL3";
            BuildHelper.GetFormulaBuildLine(this, 37, Lable_Code, ref this.gaugeLineEL3);
            Point3D p_startEL3 = this.gaugeLineEL3.StartBasePoint.BasePoint3D;
            Point3D p_endEL3 = this.gaugeLineEL3.EndBasePoint.BasePoint3D;
            Plane planeEL3 = Plane.ZX;
            planeEL3.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_EL3 = new Point3D((p_startEL3.X + p_endEL3.X) / 2, (p_startEL3.Y + p_endEL3.Y) / 2, (p_startEL3.Z + p_endEL3.Z) / 2);
            LinearDim dimLine_EL3 = new LinearDim(planeEL3, p_startEL3, p_endEL3, new Point3D(pos_EL3.X - 200, pos_EL3.Y, pos_EL3.Z), 300);
            dimLine_EL3.LineWeight = 5;
            dimLine_EL3.TextOverride = (" ");
            string strLabel_EL3 = (Lable_Code + ":" + dimLine_EL3.Distance.ToString("0.##"));
            BuildGauge gauge_EL3 = new BuildGauge();
            gauge_EL3.Name = (Lable_Code);
            gauge_EL3.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_EL3, strLabel_EL3, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_EL3.BaseEntity = dimLine_EL3;
            gauge_EL3.ViewType = (viewType)11;
            this.Gauges.Add(gauge_EL3);//添加到配置列表

            Lable_Code = "EW1";
            BuildHelper.GetFormulaBuildLine(this, 40, Lable_Code, ref this.gaugeLineEW1);
            Point3D p_startEW1 = this.gaugeLineEW1.StartBasePoint.BasePoint3D;
            Point3D p_endEW1 = this.gaugeLineEW1.EndBasePoint.BasePoint3D;
            // In this method the EW gauges use the same rotated ZX plane and 200 push as H and the
            // EL gauges.
            Plane planeEW1 = Plane.ZX;
            planeEW1.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_EW1 = new Point3D((p_startEW1.X + p_endEW1.X) / 2, (p_startEW1.Y + p_endEW1.Y) / 2, (p_startEW1.Z + p_endEW1.Z) / 2);
            LinearDim dimLine_EW1 = new LinearDim(planeEW1, p_startEW1, p_endEW1, new Point3D(pos_EW1.X - 200, pos_EW1.Y, pos_EW1.Z), 300);
            dimLine_EW1.LineWeight = 5;
            dimLine_EW1.TextOverride = (" ");
            string strLabel_EW1 = (Lable_Code + ":" + dimLine_EW1.Distance.ToString("0.##"));
            BuildGauge gauge_EW1 = new BuildGauge();
            gauge_EW1.Name = (Lable_Code);
            gauge_EW1.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_EW1, strLabel_EW1, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_EW1.BaseEntity = dimLine_EW1;
            gauge_EW1.ViewType = (viewType)11;
            this.Gauges.Add(gauge_EW1);//添加到配置列表

            Lable_Code = "EW2";
            BuildHelper.GetFormulaBuildLine(this, 34, Lable_Code, ref this.gaugeLineEW2);
            Point3D p_startEW2 = this.gaugeLineEW2.StartBasePoint.BasePoint3D;
            Point3D p_endEW2 = this.gaugeLineEW2.EndBasePoint.BasePoint3D;
            Plane planeEW2 = Plane.ZX;
            planeEW2.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_EW2 = new Point3D((p_startEW2.X + p_endEW2.X) / 2, (p_startEW2.Y + p_endEW2.Y) / 2, (p_startEW2.Z + p_endEW2.Z) / 2);
            LinearDim dimLine_EW2 = new LinearDim(planeEW2, p_startEW2, p_endEW2, new Point3D(pos_EW2.X - 200, pos_EW2.Y, pos_EW2.Z), 300);
            dimLine_EW2.LineWeight = 5;
            dimLine_EW2.TextOverride = (" ");
            string strLabel_EW2 = (Lable_Code + ":" + dimLine_EW2.Distance.ToString("0.##"));
            BuildGauge gauge_EW2 = new BuildGauge();
            gauge_EW2.Name = (Lable_Code);
            gauge_EW2.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_EW2, strLabel_EW2, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_EW2.BaseEntity = dimLine_EW2;
            gauge_EW2.ViewType = (viewType)11;
            this.Gauges.Add(gauge_EW2);//添加到配置列表

            Lable_Code = "EW3";
            BuildHelper.GetFormulaBuildLine(this, 38, Lable_Code, ref this.gaugeLineEW3);
            Point3D p_startEW3 = this.gaugeLineEW3.StartBasePoint.BasePoint3D;
            Point3D p_endEW3 = this.gaugeLineEW3.EndBasePoint.BasePoint3D;
            Plane planeEW3 = Plane.ZX;
            planeEW3.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_EW3 = new Point3D((p_startEW3.X + p_endEW3.X) / 2, (p_startEW3.Y + p_endEW3.Y) / 2, (p_startEW3.Z + p_endEW3.Z) / 2);
            LinearDim dimLine_EW3 = new LinearDim(planeEW3, p_startEW3, p_endEW3, new Point3D(pos_EW3.X - 200, pos_EW3.Y, pos_EW3.Z), 300);
            dimLine_EW3.LineWeight = 5;
            dimLine_EW3.TextOverride = (" ");
            string strLabel_EW3 = (Lable_Code + ":" + dimLine_EW3.Distance.ToString("0.##"));
            BuildGauge gauge_EW3 = new BuildGauge();
            gauge_EW3.Name = (Lable_Code);
            gauge_EW3.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_EW3, strLabel_EW3, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_EW3.BaseEntity = dimLine_EW3;
            gauge_EW3.ViewType = (viewType)11;
            this.Gauges.Add(gauge_EW3);//添加到配置列表

            Lable_Code = "EW4";
            BuildHelper.GetFormulaBuildLine(this, 36, Lable_Code, ref this.gaugeLineEW4);
            Point3D p_startEW4 = this.gaugeLineEW4.StartBasePoint.BasePoint3D;
            Point3D p_endEW4 = this.gaugeLineEW4.EndBasePoint.BasePoint3D;
            Plane planeEW4 = Plane.ZX;
            planeEW4.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D pos_EW4 = new Point3D((p_startEW4.X + p_endEW4.X) / 2, (p_startEW4.Y + p_endEW4.Y) / 2, (p_startEW4.Z + p_endEW4.Z) / 2);
            LinearDim dimLine_EW4 = new LinearDim(planeEW4, p_startEW4, p_endEW4, new Point3D(pos_EW4.X - 200, pos_EW4.Y, pos_EW4.Z), 300);
            dimLine_EW4.LineWeight = 5;
            dimLine_EW4.TextOverride = (" ");
            string strLabel_EW4 = (Lable_Code + ":" + dimLine_EW4.Distance.ToString("0.##"));
            BuildGauge gauge_EW4 = new BuildGauge();
            gauge_EW4.Name = (Lable_Code);
            gauge_EW4.GaugeLabel = (new devDept.Eyeshot.Labels.LeaderAndText(pos_EW4, strLabel_EW4, new Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
            gauge_EW4.BaseEntity = dimLine_EW4;
            gauge_EW4.ViewType = (viewType)11;
            this.Gauges.Add(gauge_EW4);//添加到配置列表
        }

        /// <summary>
        /// Chooses a viewing direction for a face from its name. Names containing 面01 to 面06 get
        /// fixed vectors; any other face keeps the base result.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base direction is computed first and stays as the fallback.
            Vector3D tem_v = base.GetViewVector(face);
            // The checks run in order and the first substring match wins.
            if (face.Name.Contains("面01"))
            {
                tem_v = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                tem_v = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                tem_v = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                // Face 04 is the only one that leans in -X as well as -Y; faces 01, 02, 03, 05 and
                // 06 all use (0,-1,1).
                tem_v = new Vector3D(-1, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                tem_v = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                tem_v = new Vector3D(0, -1, 1);
            }
            return tem_v;
        }


        /// <summary>
        /// Writes the fifteen parameters after the base data, under the same names the formulas
        /// use; Deserialize must read the same keys.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            // Float values are written one key at a time, so the order here matters only if
            // FRWriter depends on it; the names are what Deserialize looks up.
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("W1", this.W1);
            writer.WriteFloat("W2", this.W2);
            writer.WriteFloat("L", this.L);
            writer.WriteFloat("L1", this.L1);
            writer.WriteFloat("L2", this.L2);
            writer.WriteFloat("EL", this.EL);
            writer.WriteFloat("EL1", this.EL1);
            writer.WriteFloat("EL2", this.EL2);
            writer.WriteFloat("EL3", this.EL3);
            writer.WriteFloat("EW1", this.EW1);
            writer.WriteFloat("EW2", this.EW2);
            writer.WriteFloat("EW3", this.EW3);
            writer.WriteFloat("EW4", this.EW4);
        }

        /// <summary>
        /// Reads back, after the base data, the keys that Serialize writes, and sets each one
        /// through its property setter.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.W = reader.ReadFloat("W");
            this.W1 = reader.ReadFloat("W1");
            this.W2 = reader.ReadFloat("W2");
            this.L = reader.ReadFloat("L");
            this.L1 = reader.ReadFloat("L1");
            this.L2 = reader.ReadFloat("L2");
            this.EL = reader.ReadFloat("EL");
            this.EL1 = reader.ReadFloat("EL1");
            this.EL2 = reader.ReadFloat("EL2");
            this.EL3 = reader.ReadFloat("EL3");
            this.EW1 = reader.ReadFloat("EW1");
            this.EW2 = reader.ReadFloat("EW2");
            this.EW3 = reader.ReadFloat("EW3");
            this.EW4 = reader.ReadFloat("EW4");
        }
    }
}
