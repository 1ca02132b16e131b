/*
 * Builds a parametric box-shaped house whose geometry is driven by seven float parameters (L, W,
 * H, L1, L2, W1, W2). InitHourse creates seeded points and lines on a BuildPage: a floor loop,
 * four pillars, a top loop and an outer extension loop. It also adds lines joining their
 * midpoints, then side, extension and top surfaces. Lines and points carry text formulas that
 * refer to the parameters by name. ReadBuildHouseParmValue returns the parameters under those same
 * names, and Serialize/Deserialize persist them after the base state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;

using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;

using ZalveZa.TD;
using ZalveZa.UIControl;
using ZalveZa.TD.BuildDesigner;
using ZalveZa.TD.BuildDesigner.Utils;


namespace HouseModels
{
    class HouseModel : BuildHourse
    {
        /// <summary>
        /// Leaves the base in its default state; the page-taking overload hands the page to
        /// BuildHourse instead.
        /// </summary>
        public HouseModel()
        {
        }

        public HouseModel(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Backing fields for the seven parameters; each starts at 0 until set through its property
        /// or read back in Deserialize.
        /// </summary>
        float L_;
        float W_;
        float H_;
        float L1_;
        float L2_;
        float W1_;
        float W2_;
        /// <summary>
        /// References to chosen lines built by InitHourse: the first two floor edges, the first
        /// pillar and the four midpoint lines. They are typed as object and stay null until
        /// InitHourse has run.
        /// </summary>
        object floorLine1;
        object floorLine2;
        object pillarLine1;
        object frontMidLine;
        object backMidLine;
        object leftMidLine;
        object rightMidLine;
        /// <summary>
        /// Browsable plus DisplayName exposes each parameter in a property grid; the "1:" to "7:"
        /// prefixes keep the seven in a fixed order when the grid sorts by name.
        /// </summary>
        [DisplayName("1:总宽度L"), Browsable(true)]
        public float L { get { return L_; } set { L_ = value; } }
        [DisplayName("2:深度W"), Browsable(true)]
        public float W { get { return W_; } set { W_ = value; } }
        [DisplayName("3:总高度H"), Browsable(true)]
        public float H { get { return H_; } set { H_ = value; } }
        [DisplayName("4:前外延宽度L1"), Browsable(true)]
        public float L1 { get { return L1_; } set { L1_ = value; } }
        [DisplayName("5:后外延宽度L2"), Browsable(true)]
        public float L2 { get { return L2_; } set { L2_ = value; } }
        [DisplayName("6:左外延宽度W1"), Browsable(true)]
        public float W1 { get { return W1_; } set { W1_ = value; } }
        [DisplayName("7:右外延宽度W2"), Browsable(true)]
        public float W2 { get { return W2_; } set { W2_ = value; } }
        public override int HourseUnitID
        {
            get { return 1005; }
        }
        /// <summary>
        /// Creation order matters: points must exist before the lines joining them, lines before
        /// the surfaces built from their BaseLine, and side surfaces before the query that pairs
        /// them with extension edges.
        /// </summary>
        public override void InitHourse()
        {
 
            // A page of another type throws InvalidCastException here; a null page passes the cast
            // and fails at the first InsertPoint call instead.
            BuildPage page = (BuildPage)this.FindPage();

            // Seed floor corners at z=0, listed counterclockwise seen from +Z; the formulas set
            // below, not these coordinates, carry the parametric sizes.
            Point3D p1 = new Point3D(0, 0, 0);
            Point3D p2 = new Point3D(300, 0, 0);
            Point3D p3 = new Point3D(300, 200, 0);
            Point3D p4 = new Point3D(220, 200, 0);

            devDept.Eyeshot.Entities.Point pt1 = page.InsertPoint(this, p1, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pt2 = page.InsertPoint(this, p2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pt3 = page.InsertPoint(this, p3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point pt4 = page.InsertPoint(this, p4, enPointMode.FloorPoint);
            new ZalveZa.TD.BuildDesigner.BuildPoint(pt1);
            new ZalveZa.TD.BuildDesigner.BuildPoint(pt2);
            new ZalveZa.TD.BuildDesigner.BuildPoint(pt3);
            new ZalveZa.TD.BuildDesigner.BuildPoint(pt4);

            //对线的操作
            #region
            ZalveZa.TD.BuildDesigner.BuildLine l1 = page.InsertLine(this, pt1, pt2, enLineMode.FloorBase).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            // Opposite floor edges share a formula, l1 and l3 both taking L and l2 taking W, so
            // with L=300 and W=200 the formulas describe a 300 by 200 floor.
            l1.InputLengthFormula = "L";
            ZalveZa.TD.BuildDesigner.BuildLine l2 = page.InsertLine(this, pt2, pt3, enLineMode.FloorBase).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l2.InputLengthFormula = "W";
            ZalveZa.TD.BuildDesigner.BuildLine l3 = page.InsertLine(this, pt3, pt4, enLineMode.FloorBase).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l3.InputLengthFormula = "L";
            ZalveZa.TD.BuildDesigner.BuildLine l4 = page.InsertLine(this, pt4, pt1, enLineMode.FloorBase).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            // The edge from pt4 back to pt1 is the only floor edge with an empty length formula
            // and the CloseLine type, which marks it as the edge that ends the loop.
            l4.InputLengthFormula = "";
            l4.BuildLineType = enBuildLineType.CloseLine;
            // Every floor edge gets a start-angle formula of 90, matching four right-angle
            // corners.
            l1.InputStartAngleFormula = "90";
            l2.InputStartAngleFormula = "90";
            l3.InputStartAngleFormula = "90";
            l4.InputStartAngleFormula = "90";
            // The same helper is applied to each group of four lines (floor, pillars, top,
            // extension), each time with its own face-side pair and numeric arguments.
            ZalveZa.TD.BuildDesigner.BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, l1, l2, l3, l4);
            floorLine1 = l1;
            floorLine2 = l2;

            Point3D p5 = new Point3D(0, 0, 200);
            Point3D p6 = new Point3D(300, 0, 200);
            // p7 and p8 sit above p3 and p4; these seed positions are only starting values, and the
            // pillar formulas (H) and the points below decide the final top outline.
            Point3D p7 = new Point3D(300, 200, 200);
            Point3D p8 = new Point3D(220, 200, 200);
            devDept.Eyeshot.Entities.Point pt5 = page.InsertPoint(this, p5, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pt6 = page.InsertPoint(this, p6, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pt7 = page.InsertPoint(this, p7, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point pt8 = page.InsertPoint(this, p8, enPointMode.MainSidePoint);

            // Pillars run from each floor corner up to the matching top point, and all four take H
            // as their length.
            ZalveZa.TD.BuildDesigner.BuildLine l5 = page.InsertLine(this, pt1, pt5, enLineMode.PillarLine).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l5.InputLengthFormula = "H";
            ZalveZa.TD.BuildDesigner.BuildLine l6 = page.InsertLine(this, pt2, pt6, enLineMode.PillarLine).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l6.InputLengthFormula = "H";
            ZalveZa.TD.BuildDesigner.BuildLine l7 = page.InsertLine(this, pt3, pt7, enLineMode.PillarLine).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l7.InputLengthFormula = "H";
            ZalveZa.TD.BuildDesigner.BuildLine l8 = page.InsertLine(this, pt4, pt8, enLineMode.PillarLine).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l8.InputLengthFormula = "H";
            // The pillars pass OutSide before InSide, the reverse of the floor, top and extension
            // groups.
            ZalveZa.TD.BuildDesigner.BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, l5, l6, l7, l8);
            pillarLine1 = l5;

            // The top edges are kept as Eyeshot Line entities as well as BuildLine data because
            // their MidPoint is read later. No length formula is set on l9 to l12 in this method.
            devDept.Eyeshot.Entities.Line sideLine1 = (devDept.Eyeshot.Entities.Line)page.InsertLine(this, pt5, pt6, enLineMode.MainSideLine);
            ZalveZa.TD.BuildDesigner.BuildLine l9 = sideLine1.EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            devDept.Eyeshot.Entities.Line sideLine2 = (devDept.Eyeshot.Entities.Line)page.InsertLine(this, pt6, pt7, enLineMode.MainSideLine);
            ZalveZa.TD.BuildDesigner.BuildLine l10 = sideLine2.EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            devDept.Eyeshot.Entities.Line sideLine3 = (devDept.Eyeshot.Entities.Line)page.InsertLine(this, pt7, pt8, enLineMode.MainSideLine);
            ZalveZa.TD.BuildDesigner.BuildLine l11 = sideLine3.EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            devDept.Eyeshot.Entities.Line sideLine4 = (devDept.Eyeshot.Entities.Line)page.InsertLine(this, pt8, pt5, enLineMode.MainSideLine);
            ZalveZa.TD.BuildDesigner.BuildLine l12 = sideLine4.EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            ZalveZa.TD.BuildDesigner.BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, l9, l10, l11, l12);
            #endregion
            //对点的操作
            #region
            Point3D p9 = new Point3D(0, 0, 200);
            Point3D p10 = new Point3D(300, 0, 200);
            Point3D p11 = new Point3D(300, 200, 200);
            Point3D p12 = new Point3D(220, 200, 200);
            // The extension points share the top points' seed coordinates, but each gets X, Y and
            // Z formulas. X uses half of W1 or W2, Y uses half of L1 or L2, and Z uses H. For
            // example, W2=40, L1=50 and H=200 give eP the values X=-20, Y=-25, Z=200.
            devDept.Eyeshot.Entities.Point eP = page.InsertPoint(this, p9, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point eP2 = page.InsertPoint(this, p10, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point eP3 = page.InsertPoint(this, p11, enPointMode.ExtentPoint);
            devDept.Eyeshot.Entities.Point eP4 = page.InsertPoint(this, p12, enPointMode.ExtentPoint);

            (eP.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointXLocationFormula = "-W2/2";
            (eP.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointYLocationFormula = "-L1/2";
            (eP.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointZLocationFormula = "H";

            (eP2.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointXLocationFormula = "W1/2";
            (eP2.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointYLocationFormula = "-L1/2";
            (eP2.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointZLocationFormula = "H";

            (eP3.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointXLocationFormula = "W1/2";
            (eP3.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointYLocationFormula = "L2/2";
            (eP3.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointZLocationFormula = "H";

            (eP4.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointXLocationFormula = "-W2/2";
            (eP4.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointYLocationFormula = "L2/2";
            (eP4.EntityData as ZalveZa.TD.BuildDesigner.BuildPoint).PointZLocationFormula = "H";
            #endregion

            // The first and third extension edges span L+W1+W2, e.g. L=300, W1=60, W2=40 gives
            // 400; if this formula and the point formulas disagree, the outline will not close.
            devDept.Eyeshot.Entities.Line extentLine1 = (devDept.Eyeshot.Entities.Line)page.InsertLine(this, eP, eP2, enLineMode.ExtentLine);
            ZalveZa.TD.BuildDesigner.BuildLine l13 = extentLine1.EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l13.InputLengthFormula = "L+W1+W2";
            devDept.Eyeshot.Entities.Line extentLine2 = (devDept.Eyeshot.Entities.Line)page.InsertLine(this, eP2, eP3, enLineMode.ExtentLine);
            ZalveZa.TD.BuildDesigner.BuildLine l14 = extentLine2.EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            // The side extension edges span the depth plus both extension widths, e.g. W=200,
            // L1=50, L2=30 gives 280.
            l14.InputLengthFormula = "W+L1+L2";
            devDept.Eyeshot.Entities.Line extentLine3 = (devDept.Eyeshot.Entities.Line)page.InsertLine(this, eP3, eP4, enLineMode.ExtentLine);
            ZalveZa.TD.BuildDesigner.BuildLine l15 = extentLine3.EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l15.InputLengthFormula = "L+W1+W2";
            devDept.Eyeshot.Entities.Line extentLine4 = (devDept.Eyeshot.Entities.Line)page.InsertLine(this, eP4, eP, enLineMode.ExtentLine);
            ZalveZa.TD.BuildDesigner.BuildLine l16 = extentLine4.EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l16.InputLengthFormula = "W+L1+L2";
            // As on the floor, the last edge closes the loop; it keeps a W+L1+L2 formula so it
            // matches l14 in length.
            l16.BuildLineType = enBuildLineType.CloseLine;
            l13.InputStartAngleFormula = "90";
            l14.InputStartAngleFormula = "90";
            l15.InputStartAngleFormula = "90";
            l16.InputStartAngleFormula = "90";
            // The extension loop gets the same face sides and numeric arguments as the top loop.
            ZalveZa.TD.BuildDesigner.BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, l13, l14, l15, l16);

            // MidPoint is read once at this moment, so m1 to m8 start at the midpoints of the top
            // and extension edges as those lines stand right after insertion.
            devDept.Eyeshot.Entities.Point m1 = page.InsertPoint(this, sideLine1.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point m2 = page.InsertPoint(this, sideLine2.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point m3 = page.InsertPoint(this, sideLine3.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point m4 = page.InsertPoint(this, sideLine4.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point m5 = page.InsertPoint(this, extentLine1.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point m6 = page.InsertPoint(this, extentLine2.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point m7 = page.InsertPoint(this, extentLine3.MidPoint, enPointMode.LineMidPoint);
            devDept.Eyeshot.Entities.Point m8 = page.InsertPoint(this, extentLine4.MidPoint, enPointMode.LineMidPoint);

            // Each midpoint line joins a top edge to the extension edge in the same position, with
            // the matching extension width as its length: front L1, right W1, back L2, left W2.
            // For example, L1=50 makes l17 50 long.
            ZalveZa.TD.BuildDesigner.BuildLine l17 = page.InsertLine(this, m1, m5, enLineMode.MidPointLine).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l17.InputLengthFormula = "L1";
            ZalveZa.TD.BuildDesigner.BuildLine l18 = page.InsertLine(this, m2, m6, enLineMode.MidPointLine).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l18.InputLengthFormula = "W1";
            ZalveZa.TD.BuildDesigner.BuildLine l19 = page.InsertLine(this, m3, m7, enLineMode.MidPointLine).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l19.InputLengthFormula = "L2";
            ZalveZa.TD.BuildDesigner.BuildLine l20 = page.InsertLine(this, m4, m8, enLineMode.MidPointLine).EntityData as ZalveZa.TD.BuildDesigner.BuildLine;
            l20.InputLengthFormula = "W2";
            // Only these four midpoint lines, plus l1, l2 and l5 above, are kept in fields; every
            // other line is reachable only through the page after this method returns.
            frontMidLine = l17;
            backMidLine = l19;
            leftMidLine = l18;
            rightMidLine = l20;

            //添加面
            page.InsertSurface(this, enSurfaceMode.SideFace, l1.BaseLine, l5.BaseLine, l9.BaseLine, l6.BaseLine);
            // Like the first, each side face is bounded by a floor edge, the pillars at its two
            // ends and the top edge above it. The fourth face lists its pillars as l5 then l8.
            page.InsertSurface(this, enSurfaceMode.SideFace, l2.BaseLine, l6.BaseLine, l10.BaseLine, l7.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, l3.BaseLine, l7.BaseLine, l11.BaseLine, l8.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, l4.BaseLine, l5.BaseLine, l12.BaseLine, l8.BaseLine);

            // Picks up the side faces just inserted through this object's ChildItems, filtered to
            // the SideFace mode.
            var surfaceList = from item in ChildItems.OfType<BuildSurface>()
                              where item.SurfaceMode == enSurfaceMode.SideFace
                              select item;
            // Indexing assumes at least four side faces; with fewer, tlist[n] throws
            // ArgumentOutOfRangeException.
            var tlist = surfaceList.ToList();
            var tsurface1 = tlist[0];
            var tsurface2 = tlist[1];
            var tsurface3 = tlist[2];
            var tsurface4 = tlist[3];
            // Pairs side face n with extension edge n (front with l13, right with l14 and so on).
            // This pairing is right only if ChildItems lists the side faces in the order they were
            // inserted.
            tsurface1.ExtentLine = l13;

            tsurface2.ExtentLine = l14;

            tsurface3.ExtentLine = l15;

            tsurface4.ExtentLine = l16;

            // The extension face is built on the outer loop and the top face on the top edges,
            // after the side faces have been paired.
            page.InsertSurface(this, enSurfaceMode.ExtentFace, l13.BaseLine, l14.BaseLine, l15.BaseLine, l16.BaseLine);
            page.InsertSurface(this, enSurfaceMode.TopFace, l9.BaseLine, l10.BaseLine, l11.BaseLine, l12.BaseLine);
        }
        /// <summary>
        /// Keys match the names used in the formula strings in InitHourse, so a new parameter must
        /// be added here under the same name. float.ToString uses the current culture, so 2.5 may
        /// come out as "2,5".
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> ReadBuildHouseParmValue()
        {
            return new System.Collections.Generic.Dictionary<string, string>() { 
                { "H", H.ToString() }, 
                { "L", L.ToString() }, 
                { "W", W.ToString() },
                { "L1", L1.ToString() },
                { "L2", L2.ToString() },
                { "W1", W1.ToString() },
                { "W2", W2.ToString() }
            };
        }
        /// <summary>
        /// Surfaces whose name contains "面01" to "面04" get the view vector (0,-1,1), which tilts 45
        /// degrees between -Y and +Z and is not normalized. Every other surface keeps the base
        /// result. A surface with a null Name throws NullReferenceException at the first Contains.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface b)
        {
            Vector3D v = base.GetViewVector(b);
            if (b.Name.Contains("面01"))
            {
                v = new Vector3D(0, -1, 1);
            }
            else if (b.Name.Contains("面02"))
            {
                v = new Vector3D(0, -1, 1);
            }
            else if (b.Name.Contains("面03"))
            {
                v = new Vector3D(0, -1, 1);
            }
            else if (b.Name.Contains("面04"))
            {
                v = new Vector3D(0, -1, 1);
            }
            return v;
        }
        /// <summary>
        /// The base state is written first, then the seven parameters under their own names.
        /// Deserialize reads the same keys in the same order, so a new parameter belongs in both
        /// methods.
        /// </summary>
        public override void Serialize(FRWriter w)
        {
            base.Serialize(w);
            w.WriteFloat("H", H);
            w.WriteFloat("W", W);
            w.WriteFloat("L", L);
            w.WriteFloat("L1", L1);
            w.WriteFloat("L2", L2);
            w.WriteFloat("W1", W1);
            w.WriteFloat("W2", W2);
        }
        /// <summary>
        /// Restores the parameters through their properties after the base state. The geometry
        /// formulas are not rebuilt here; InitHourse is the only shown code that creates them.
        /// </summary>
        public override void Deserialize(FRReader r)
        {
            base.Deserialize(r);
            this.H=r.ReadFloat("H");
            this.W=r.ReadFloat("W");
            this.L=r.ReadFloat("L");
            this.L1=r.ReadFloat("L1");
            this.L2=r.ReadFloat("L2");
            this.W1=r.ReadFloat("W1");
            this.W2=r.ReadFloat("W2");
        }
    }
}
