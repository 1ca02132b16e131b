/*
 * Models a box-shaped house unit driven by three values: total width L, depth W and total height
 * H. InitHourse inserts floor points, floor lines, pillar lines, top edge lines and five faces
 * into the page, and tags lines with the length formulas "L", "W" and "H". These are the same keys
 * that ReadBuildHouseParmValue fills from the three properties. CreateGauge and SelectedHouseGauge
 * look up formula lines into line_a, line_b and line_c and build linear dimensions from their end
 * points. Serialize and Deserialize store the three values under those same keys.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.TD.BuildDesigner.Utils;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    public class Hourse1001 : BuildHourse
    {
        public Hourse1001()
        {
        }

        public Hourse1001(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Backing fields for TotalWidth, Depth and TotalHeight; Serialize reads them directly
        /// rather than through the properties.
        /// </summary>
        private float l;
        private float w;
        private float h;

        /// <summary>
        /// Lines the gauges measure: line_a for L, line_b for W, line_c for H. InitHourse sets
        /// them, and each gauge method passes them by ref to BuildHelper.GetFormulaBuildLine before
        /// reading their end points.
        /// </summary>
        private BuildLine line_a = null;
        private BuildLine line_b = null;
        private BuildLine line_c = null;

        /// <summary>
        /// The numeric prefixes in the display names keep L, W and H in that order when the
        /// property list is sorted by name.
        /// </summary>
        [Browsable(true), DisplayName("1:总宽度L")]
        public float TotalWidth
        {
            get
            {
                return this.l;
            }
            set
            {
                this.l = value;
            }
        }
        [Browsable(true), DisplayName("2:深度W")]
        public float Depth
        {
            get
            {
                return this.w;
            }
            set
            {
                this.w = value;
            }
        }
        [Browsable(true), DisplayName("3:总高度H")]
        public float TotalHeight
        {
            get
            {
                return this.h;
            }
            set
            {
                this.h = value;
            }
        }
        public override int HourseUnitID => 1001;


        /// <summary>
        /// Builds the unit's geometry in a fixed order: points, then lines, then faces. Each face
        /// takes the BaseLine of lines created earlier, so lines must exist before the
        /// InsertSurface calls.
        /// </summary>
        public override void InitHourse()
        {
            BuildPage page = (BuildPage)this.FindPage();

            //插入一个基础点
            Point3D location_1 = new Point3D(0, 0, 0);
            // The four floor points start at (0,0,0), (300,0,0), (300,200,0) and (220,200,0).
            Point p1 = (Point)page.InsertPoint(this, location_1, enPointMode.FloorPoint);

            Point3D location_2 = new Point3D(300, 0, 0);
            Point p2 = (Point)page.InsertPoint(this, location_2, enPointMode.FloorPoint);

            Point3D location_3 = new Point3D(300, 200, 0);
            Point p3 = (Point)page.InsertPoint(this, location_3, enPointMode.FloorPoint);

            Point3D location_4 = new Point3D(220, 200, 0);
            Point p4 = (Point)page.InsertPoint(this, location_4, enPointMode.FloorPoint);

            // The wrappers are constructed around each point entity, but the results are not
            // stored here.
            new BuildPoint(p1);
            new BuildPoint(p2);
            new BuildPoint(p3);
            new BuildPoint(p4);


            // The floor loop runs p1→p2→p3→p4→p1. The first three edges carry the formulas L, W
            // and L; the closing edge gets an empty formula and is marked CloseLine.
            BuildLine line_f1 = ((Line)page.InsertLine(this, p1, p2, enLineMode.FloorBase)).EntityData as BuildLine;
            line_f1.InputLengthFormula = "L";

            BuildLine line_f2 = ((Line)page.InsertLine(this, p2, p3, enLineMode.FloorBase)).EntityData as BuildLine;
            line_f2.InputLengthFormula = "W";

            BuildLine line_f3 = ((Line)page.InsertLine(this, p3, p4, enLineMode.FloorBase)).EntityData as BuildLine;
            line_f3.InputLengthFormula = "L";

            BuildLine line_f4 = ((Line)page.InsertLine(this, p4, p1, enLineMode.FloorBase)).EntityData as BuildLine;
            line_f4.InputLengthFormula = "";
            line_f4.BuildLineType = enBuildLineType.CloseLine;


            // Every floor edge gets a start angle formula of "90".
            line_f1.InputStartAngleFormula = "90";
            line_f2.InputStartAngleFormula = "90";
            line_f3.InputStartAngleFormula = "90";
            line_f4.InputStartAngleFormula = "90";

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0, 0, 0, line_f1, line_f2, line_f3, line_f4);

            // Keep the first floor edge (formula L) and the second (formula W) as the default
            // lines for the width and depth gauges.
            line_a = line_f1;
            line_b = line_f2;


            // Top points are placed at height 200. Note that c and d reuse the same coordinates as
            // a and b.
            Point3D a_location = new Point3D(0, 0, 200);
            Point3D b_location = new Point3D(300, 0, 200);
            Point3D c_location = new Point3D(0, 0, 200);
            Point3D d_location = new Point3D(300, 0, 200);

            Point p_a = (Point)page.InsertPoint(this, a_location, enPointMode.MainSidePoint);
            Point p_b = (Point)page.InsertPoint(this, b_location, enPointMode.MainSidePoint);
            Point p_c = (Point)page.InsertPoint(this, c_location, enPointMode.MainSidePoint);
            Point p_d = (Point)page.InsertPoint(this, d_location, enPointMode.MainSidePoint);


            // Each pillar runs from a floor point up to its matching top point, with length
            // formula H.
            BuildLine line_p1 = ((Line)page.InsertLine(this, p1, p_a, enLineMode.PillarLine)).EntityData as BuildLine;
            line_p1.InputLengthFormula = "H";
            BuildLine line_p2 = ((Line)page.InsertLine(this, p2, p_b, enLineMode.PillarLine)).EntityData as BuildLine;
            line_p2.InputLengthFormula = "H";
            BuildLine line_p3 = ((Line)page.InsertLine(this, p3, p_c, enLineMode.PillarLine)).EntityData as BuildLine;
            line_p3.InputLengthFormula = "H";
            BuildLine line_p4 = ((Line)page.InsertLine(this, p4, p_d, enLineMode.PillarLine)).EntityData as BuildLine;
            line_p4.InputLengthFormula = "H";

            // Pillars use the face sides in the reverse order from the floor and top lines, with
            // 125 as the first and last numeric arguments.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0, 0, 125, line_p1, line_p2, line_p3, line_p4);

            // The first pillar (from p1) becomes the line the height gauge measures.
            line_c = line_p1;


            // Top edges form the loop a→b→c→d→a, matching the floor loop's order so each side face
            // below pairs edges with the same index.
            BuildLine line_m1 = ((Line)page.InsertLine(this, p_a, p_b, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line_m2 = ((Line)page.InsertLine(this, p_b, p_c, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line_m3 = ((Line)page.InsertLine(this, p_c, p_d, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine line_m4 = ((Line)page.InsertLine(this, p_d, p_a, enLineMode.MainSideLine)).EntityData as BuildLine;

            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0, 0, 80, line_m1, line_m2, line_m3, line_m4);


            // Side face i is bounded by floor edge i, the two pillars at that edge's ends, and top
            // edge i. The fourth face closes the loop using pillars p1 and p4.
            Solid surface1 = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[]{
             (Line)line_f1.BaseLine,
             (Line)line_p1.BaseLine,
             (Line)line_m1.BaseLine,
             (Line)line_p2.BaseLine});


            Solid surface2 = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[]{
             (Line)line_f2.BaseLine,
             (Line)line_p2.BaseLine,
             (Line)line_m2.BaseLine,
             (Line)line_p3.BaseLine});


            Solid surface3 = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[]{
             (Line)line_f3.BaseLine,
             (Line)line_p3.BaseLine,
             (Line)line_m3.BaseLine,
             (Line)line_p4.BaseLine});


            Solid surface4 = (Solid)page.InsertSurface(this, enSurfaceMode.SideFace,
            new Line[]{
             (Line)line_f4.BaseLine,
             (Line)line_p1.BaseLine,
             (Line)line_m4.BaseLine,
             (Line)line_p4.BaseLine
            });


            // The top face is bounded by the four top edges only.
            Solid surface5 = (Solid)page.InsertSurface(this, enSurfaceMode.TopFace,
                new Line[]
                {
 (Line)line_m1.BaseLine,
 (Line)line_m2.BaseLine,
 (Line)line_m3.BaseLine,
 (Line)line_m4.BaseLine
                });
        }
        /// <summary>
        /// Returns the parameter values keyed by the same names used as line formulas. Each float
        /// is converted with ToString(), so the text follows the current culture's formatting.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {

            Dictionary<string, string> dicParmmValue = new Dictionary<string, string>();
            dicParmmValue["H"] = this.TotalHeight.ToString();
            dicParmmValue["L"] = this.TotalWidth.ToString();
            dicParmmValue["W"] = this.Depth.ToString();
            return dicParmmValue;
        }
        /// <summary>
        /// Highlights a single parameter. It clears gauge labels, draws a red dimension and a "L",
        /// "W" or "H" label for the chosen code, then turns the view toward it. For any other code,
        /// only the base call and clearing happen, and the view is set looking down the Z axis.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);

            Vector3D viewVector = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();

            // Both the gauge-label layer items and all view labels are removed first, so repeated
            // calls do not stack old highlights.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            if (strGaugeCode == "L")
            {
                // Refreshes line_a from the unit's formula lines before measuring it.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref line_a);

                // The label and dimension sit at the line's midpoint shifted 300 in −Y. For the
                // initial floor edge (0,0,0)→(300,0,0), that is (150,−300,0).
                Point3D p = new Point3D((line_a.StartBasePoint.BasePoint3D.X + line_a.EndBasePoint.BasePoint3D.X) / 2, (line_a.StartBasePoint.BasePoint3D.Y + line_a.EndBasePoint.BasePoint3D.Y) / 2 - 300, (line_a.StartBasePoint.BasePoint3D.Z + line_a.EndBasePoint.BasePoint3D.Z) / 2);
                LinearDim l_gauge = new LinearDim(Plane.XY, line_a.StartBasePoint.BasePoint3D, line_a.EndBasePoint.BasePoint3D, new Point3D(p.X, p.Y, p.Z), 300);
                l_gauge.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(p, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(l_gauge, 15, Color.Red);

                // The view is tilted from the front-below side so the XY-plane dimension is
                // readable.
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode == "W")
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref line_b);

                // Rotating the XY plane a quarter turn about Z lines the dimension's X direction
                // up with the Y axis, along which the depth edge runs.
                Plane plane = Plane.XY;
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                Point3D p = new Point3D((line_b.StartBasePoint.BasePoint3D.X + line_b.EndBasePoint.BasePoint3D.X) / 2, (line_b.StartBasePoint.BasePoint3D.Y + line_b.EndBasePoint.BasePoint3D.Y) / 2, (line_b.StartBasePoint.BasePoint3D.Z + line_b.EndBasePoint.BasePoint3D.Z) / 2);
                // The dimension line is offset 500 in +X from the midpoint, while the label stays
                // on the edge's midpoint.
                LinearDim w_gauge = new LinearDim(plane, line_b.StartBasePoint.BasePoint3D, line_b.EndBasePoint.BasePoint3D, new Point3D(p.X + 500, p.Y, p.Z), 300);
                w_gauge.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(p, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(w_gauge, 15, Color.Red);

                viewVector = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode == "H")
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref line_c);

                Point3D p = new Point3D((line_c.StartBasePoint.BasePoint3D.X + line_c.EndBasePoint.BasePoint3D.X) / 2, (line_c.StartBasePoint.BasePoint3D.Y + line_c.EndBasePoint.BasePoint3D.Y) / 2, (line_c.StartBasePoint.BasePoint3D.Z + line_c.EndBasePoint.BasePoint3D.Z) / 2);
                // The height dimension lies in the ZX plane and is offset 500 in −X, and the view
                // looks along +Y.
                LinearDim h_gauge = new LinearDim(Plane.ZX, line_c.StartBasePoint.BasePoint3D, line_c.EndBasePoint.BasePoint3D, new Point3D(p.X - 500, p.Y, p.Z), 300);
                h_gauge.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(p, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(h_gauge, 15, Color.Red);

                viewVector = new Vector3D(0, -1, 0);
            }

            page.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the Gauges list from scratch with three entries in order L, W, H. Each pairs a
        /// blank-text linear dimension with a red label reading the code and the measured distance.
        /// </summary>
        public override void CreateGauge()
        {
            BuildGauge gauge;
            string gaugeParmName;
            string gaugeText;
            LinearDim lDim;
            Plane plane;

            Point3D p1;
            Point3D p2;
            Point3D p3;

            this.Gauges.Clear();

            ///长
            {
                gaugeParmName = "L";

                // The 1, 2 and 5 passed to GetFormulaBuildLine here match the ones
                // SelectedHouseGauge uses for the same codes.
                BuildHelper.GetFormulaBuildLine(this, 1, gaugeParmName, ref line_a);

                // This label point is the same one SelectedHouseGauge uses for L. For the initial
                // edge (0,0,0)→(300,0,0) it is (150,−300,0).
                p1 = new Point3D((line_a.StartBasePoint.BasePoint3D.X + line_a.EndBasePoint.BasePoint3D.X) / 2, (line_a.StartBasePoint.BasePoint3D.Y + line_a.EndBasePoint.BasePoint3D.Y) / 2 - 300, (line_a.StartBasePoint.BasePoint3D.Z + line_a.EndBasePoint.BasePoint3D.Z) / 2);

                lDim = new LinearDim(Plane.XY, line_a.StartBasePoint.BasePoint3D, line_a.EndBasePoint.BasePoint3D, new Point3D(p1.X, p1.Y, p1.Z), 300);

                lDim.LineWeight = 5;
                // The dimension's own text is overridden with a space so that only the gauge label
                // shows the value.
                lDim.TextOverride = " ";
                // "0.##" drops trailing zeros: a distance of 300 gives "L:300", and 212.456 gives
                // "L:212.46".
                gaugeText = gaugeParmName + ":" + lDim.Distance.ToString("0.##");

                gauge = new BuildGauge();
                gauge.Name = gaugeParmName;
                gauge.GaugeLabel = new LeaderAndText(p1, gaugeText, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
                gauge.BaseEntity = lDim;
                gauge.ViewType = devDept.Eyeshot.viewType.Top;

                this.Gauges.Add(gauge);
            }

            ///深
            {
                gaugeParmName = "W";

                BuildHelper.GetFormulaBuildLine(this, 2, gaugeParmName, ref line_b);


                plane = Plane.XY;

                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);

                // Unlike SelectedHouseGauge's 500, the offset here is 300 in +X. For the initial
                // edge (300,0,0)→(300,200,0), that gives (600,100,0).
                p2 = new Point3D((line_b.StartBasePoint.BasePoint3D.X + line_b.EndBasePoint.BasePoint3D.X) / 2 + 300, (line_b.StartBasePoint.BasePoint3D.Y + line_b.EndBasePoint.BasePoint3D.Y) / 2, (line_b.StartBasePoint.BasePoint3D.Z + line_b.EndBasePoint.BasePoint3D.Z) / 2);


                lDim = new LinearDim(plane, line_b.StartBasePoint.BasePoint3D, line_b.EndBasePoint.BasePoint3D, new Point3D(p2.X, p2.Y, p2.Z), 300);

                lDim.LineWeight = 5;
                lDim.TextOverride = " ";
                gaugeText = gaugeParmName + ":" + lDim.Distance.ToString("0.##");


                gauge = new BuildGauge();
                gauge.Name = gaugeParmName;
                gauge.GaugeLabel = new LeaderAndText(p2, gaugeText, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
                gauge.BaseEntity = lDim;
                // Each gauge records a view type: Top for L, Left for W, Front for H.
                gauge.ViewType = devDept.Eyeshot.viewType.Left;
                this.Gauges.Add(gauge);
            }
            ///高
            {
                gaugeParmName = "H";


                BuildHelper.GetFormulaBuildLine(this, 5, gaugeParmName, ref line_c);
                plane = Plane.ZX;


                // For the initial pillar (0,0,0)→(0,0,200), this point is (0,0,100) shifted to
                // (−300,0,100).
                p3 = new Point3D((line_c.StartBasePoint.BasePoint3D.X + line_c.EndBasePoint.BasePoint3D.X) / 2 - 300, (line_c.StartBasePoint.BasePoint3D.Y + line_c.EndBasePoint.BasePoint3D.Y) / 2, (line_c.StartBasePoint.BasePoint3D.Z + line_c.EndBasePoint.BasePoint3D.Z) / 2);

                lDim = new LinearDim(plane, line_c.StartBasePoint.BasePoint3D, line_c.EndBasePoint.BasePoint3D, new Point3D(p3.X, p3.Y, p3.Z), 300);

                lDim.LineWeight = 5;
                lDim.TextOverride = " ";
                gaugeText = gaugeParmName + ":" + lDim.Distance.ToString("0.##");

                gauge = new BuildGauge();
                gauge.Name = gaugeParmName;
                gauge.GaugeLabel = new LeaderAndText(p3, gaugeText, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
                gauge.BaseEntity = lDim;
                gauge.ViewType = devDept.Eyeshot.viewType.Front;

                this.Gauges.Add(gauge);


            }

        }


        /// <summary>
        /// Starts from the base class's vector and overrides it for faces whose name contains "面01"
        /// through "面04". All four of these get the same tilted vector (0,−1,1), and any other name
        /// keeps the base result.
        /// </summary>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D view = base.GetViewVector(face);
            if (face.Name.Contains("面01"))
            {
                view = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                view = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                view = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                view = new Vector3D(0, -1, 1);
            }
            return view;
        }

        /// <summary>
        /// Writes the base data first, then H, W and L under keys that Deserialize reads back by
        /// name.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);

            writer.WriteFloat("H", h);
            writer.WriteFloat("W", w);
            writer.WriteFloat("L", l);
        }

        /// <summary>
        /// Calls the base first, mirroring Serialize, then restores each value through its property
        /// using the same keys.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {

            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            Depth = reader.ReadFloat("W");
            TotalWidth = reader.ReadFloat("L");
        }
    }

}
