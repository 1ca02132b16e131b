/*
 * Defines a parametric house shape whose four values L, W, H and H1 drive the lengths of lines it
 * builds on a BuildPage. InitHourse inserts four floor points and lines, four pillars up to four
 * top points, four top lines and five surfaces. It keeps the front floor line, the right floor
 * line, a back pillar and a front pillar as the lines those values are measured on. CreateGauge
 * and SelectedHouseGauge re-fetch those lines through BuildHelper.GetFormulaBuildLine and draw red
 * linear dimensions and labels for them, so both depend on the geometry InitHourse builds.
 * Serialize, Deserialize and ReadBuildHouseParmValue expose the same four values under the same
 * keys that the lines use as length formulas.
 */
namespace ZalveZa.TD.BuildDesigner.Hourse
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using ZalveZa.TD.BuildDesigner.Utils;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Eyeshot.Labels;
    using devDept.Geometry;
    using ZalveZa.TD.BuildDesigner;
    using Line = devDept.Eyeshot.Entities.Line;
    using Point = devDept.Eyeshot.Entities.Point;

    public class Hourse1201 : BuildHourse
    {
        public Hourse1201()
        {
        }

        public Hourse1201(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Backing value for L. The front and back floor lines use "L" as their length formula, and
        /// the value is saved under the key "L".
        /// </summary>
        private float length;

        private float depth;

        private float height;

        private float frontHeight;

        /// <summary>
        /// These four fields hold the line each value is measured on. InitHourse sets them, and
        /// they are passed by ref to BuildHelper.GetFormulaBuildLine, which can therefore replace
        /// them before a dimension is drawn.
        /// </summary>
        private BuildLine lengthLine;

        private BuildLine depthLine;

        private BuildLine heightLine;

        private BuildLine frontHeightLine;

        /// <summary>
        /// The display name puts this value first in the property grid. The accessors only pass the
        /// value through, with no range check, so zero or negative widths are accepted.
        /// </summary>
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float L
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.length;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.length = value;
            }
        }

        [Browsable(true)]
        [DisplayName("2:总深度W")]
        public float W
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.depth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.depth = value;
            }
        }

        [DisplayName("3:总高度H")]
        [Browsable(true)]
        public float H
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.height;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.height = value;
            }
        }

        /// <summary>
        /// The front height drives the two front pillars, while H drives the two back pillars, so
        /// the front and back can have different heights.
        /// </summary>
        [Browsable(true)]
        [DisplayName("4:正面高度H1")]
        public float H1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frontHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frontHeight = value;
            }
        }

        /// <summary>
        /// Fixed identifier for this shape, the same for every instance.
        /// </summary>
        public override int HourseUnitID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 1201;
            }
        }

        /// <summary>
        /// Builds the default geometry. The hard-coded coordinates give only an initial shape, and
        /// the formula attached to each line ties its length to a value. Points must be inserted
        /// before lines and lines before surfaces, because each step takes entities made by the
        /// previous one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitHourse()
        {
            BuildPage page = (BuildPage)this.FindPage();

            // The floor outline lies in the z=0 plane, traced from the origin through (300,0),
            // (300,200) and (220,200).
            Point3D floorPosition0 = new Point3D(0.0, 0.0, 0.0);
            Point3D floorPosition1 = new Point3D(300.0, 0.0, 0.0);
            Point3D floorPosition2 = new Point3D(300.0, 200.0, 0.0);
            Point3D floorPosition3 = new Point3D(220.0, 200.0, 0.0);

            Point floorPoint0 = page.InsertPoint(this, floorPosition0, enPointMode.FloorPoint) as Point;
            Point floorPoint1 = page.InsertPoint(this, floorPosition1, enPointMode.FloorPoint) as Point;
            Point floorPoint2 = page.InsertPoint(this, floorPosition2, enPointMode.FloorPoint) as Point;
            Point floorPoint3 = page.InsertPoint(this, floorPosition3, enPointMode.FloorPoint) as Point;
            // Each inserted point is wrapped in a BuildPoint, and none of these objects is stored
            // in this method.
            new BuildPoint(floorPoint0);
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);

            // EntityData is cast with "as", so an entity of another type gives null and the next
            // assignment throws.
            BuildLine frontLine = page.InsertLine(this, floorPoint0, floorPoint1, enLineMode.FloorBase).EntityData as BuildLine;
            frontLine.InputLengthFormula = "L";
            BuildLine rightLine = page.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase).EntityData as BuildLine;
            rightLine.InputLengthFormula = "W";
            BuildLine backLine = page.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase).EntityData as BuildLine;
            backLine.InputLengthFormula = "L";
            BuildLine leftLine = page.InsertLine(this, floorPoint3, floorPoint0, enLineMode.FloorBase).EntityData as BuildLine;
            // The closing edge from point 3 back to the origin gets an empty length formula and
            // the CloseLine type, which leaves it as the only floor edge not tied to a value.
            leftLine.InputLengthFormula = "";
            leftLine.BuildLineType = enBuildLineType.CloseLine;
            // Every floor corner gets a start angle formula of 90.
            frontLine.InputStartAngleFormula = "90";
            rightLine.InputStartAngleFormula = "90";
            backLine.InputStartAngleFormula = "90";
            leftLine.InputStartAngleFormula = "90";
            // Applies the same face-side and offset settings to all four floor lines. The pillar
            // and top-line calls below pass 125 and 80 where these calls pass zeros.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0.0f, 0.0f, 0.0f, 0.0f, new BuildLine[] { frontLine, rightLine, backLine, leftLine });
            // The front line carries L and the right line carries W, so these become the measured
            // lines for those two gauges.
            this.lengthLine = frontLine;
            this.depthLine = rightLine;

            // The top corners repeat the floor corners at z=200. The pillars between floor and top
            // take their lengths from H1 at the front and H at the back.
            Point3D topPosition0 = new Point3D(0.0, 0.0, 200.0);
            Point3D topPosition1 = new Point3D(300.0, 0.0, 200.0);
            Point3D topPosition2 = new Point3D(300.0, 200.0, 200.0);
            Point3D topPosition3 = new Point3D(220.0, 200.0, 200.0);

            Point topPoint0 = page.InsertPoint(this, topPosition0, enPointMode.MainSidePoint) as Point;
            Point topPoint1 = page.InsertPoint(this, topPosition1, enPointMode.MainSidePoint) as Point;
            Point topPoint2 = page.InsertPoint(this, topPosition2, enPointMode.MainSidePoint) as Point;
            Point topPoint3 = page.InsertPoint(this, topPosition3, enPointMode.MainSidePoint) as Point;

            BuildLine frontLeftPillar = page.InsertLine(this, floorPoint0, topPoint0, enLineMode.PillarLine).EntityData as BuildLine;
            frontLeftPillar.InputLengthFormula = "H1";
            BuildLine frontRightPillar = page.InsertLine(this, floorPoint1, topPoint1, enLineMode.PillarLine).EntityData as BuildLine;
            frontRightPillar.InputLengthFormula = "H1";
            BuildLine backRightPillar = page.InsertLine(this, floorPoint2, topPoint2, enLineMode.PillarLine).EntityData as BuildLine;
            backRightPillar.InputLengthFormula = "H";
            BuildLine backLeftPillar = page.InsertLine(this, floorPoint3, topPoint3, enLineMode.PillarLine).EntityData as BuildLine;
            backLeftPillar.InputLengthFormula = "H";
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[] { frontLeftPillar, frontRightPillar, backRightPillar, backLeftPillar });
            // The back-right pillar stands for H and the front-left pillar stands for H1.
            this.heightLine = backRightPillar;
            this.frontHeightLine = frontLeftPillar;

            BuildLine topFrontLine = page.InsertLine(this, topPoint0, topPoint1, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine topRightLine = page.InsertLine(this, topPoint1, topPoint2, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine topBackLine = page.InsertLine(this, topPoint2, topPoint3, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine topLeftLine = page.InsertLine(this, topPoint3, topPoint0, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { topFrontLine, topRightLine, topBackLine, topLeftLine });

            // Each side face is bounded by its floor line, the two pillars at its ends and the
            // matching top line. For example, the front face uses frontLine, both front pillars
            // and topFrontLine.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { frontLine.BaseLine, frontLeftPillar.BaseLine, topFrontLine.BaseLine, frontRightPillar.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { rightLine.BaseLine, frontRightPillar.BaseLine, topRightLine.BaseLine, backRightPillar.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { backLine.BaseLine, backRightPillar.BaseLine, topBackLine.BaseLine, backLeftPillar.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { leftLine.BaseLine, frontLeftPillar.BaseLine, topLeftLine.BaseLine, backLeftPillar.BaseLine });
            // The top face closes the shape using the four top lines.
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { topFrontLine.BaseLine, topRightLine.BaseLine, topBackLine.BaseLine, topLeftLine.BaseLine });
        }

        /// <summary>
        /// Returns the current values keyed by the names the line formulas use, each formatted with
        /// float.ToString defaults, so L=300 gives "300". The four keys are distinct, so
        /// Dictionary.Add does not throw here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("H", this.H.ToString());
            dictionary.Add("L", this.L.ToString());
            dictionary.Add("W", this.W.ToString());
            dictionary.Add("H1", this.H1.ToString());
            return dictionary;
        }

        /// <summary>
        /// Highlights one value. It clears earlier gauge labels, draws a single red dimension on
        /// that value's line and turns the view. Matching is exact and case-sensitive, and any
        /// other code draws nothing and leaves the view vector at (0,0,1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D viewVector = new Vector3D(0.0, 0.0, 1.0);
            BuildPage page = (BuildPage)this.FindPage();
            // Both the gauge-label layer and the whole label list are cleared first, so only the
            // newly selected gauge is shown.
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            if (strGaugeCode.Equals("L"))
            {
                // The line is re-fetched by ref before its endpoints are read.
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref this.lengthLine);
                // With the default front line from (0,0,0) to (300,0,0), the midpoint is
                // (150,0,0). The dimension line therefore sits through (150,-500,0), in front of
                // the shape, while the text label stays on the midpoint.
                Point3D labelPoint = GetMidPoint(this.lengthLine);
                LinearDim linearDim = new LinearDim(Plane.XY, this.lengthLine.StartBasePoint.BasePoint3D, this.lengthLine.EndBasePoint.BasePoint3D, new Point3D(labelPoint.X, labelPoint.Y - 500.0, labelPoint.Z), 300.0);
                linearDim.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(labelPoint, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                page.ViewLayout.Entities.Add(linearDim, 15, Color.Red);
                viewVector = new Vector3D(0.0, -1.0, 1.0);
            }
            else if (strGaugeCode.Equals("W"))
            {
                BuildHelper.GetFormulaBuildLine(this, 2, strGaugeCode, ref this.depthLine);
                Plane plane = Plane.XY;
                // Rotating the XY plane a quarter turn about Z aligns the dimension with the right
                // edge, which runs along Y. Its offset goes +500 in X, outside the right side.
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D labelPoint = GetMidPoint(this.depthLine);
                LinearDim linearDim = new LinearDim(plane, this.depthLine.StartBasePoint.BasePoint3D, this.depthLine.EndBasePoint.BasePoint3D, new Point3D(labelPoint.X + 500.0, labelPoint.Y, labelPoint.Z), 300.0);
                linearDim.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(labelPoint, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                page.ViewLayout.Entities.Add(linearDim, 15, Color.Red);
                viewVector = new Vector3D(0.0, -1.0, 1.0);
            }
            else if (strGaugeCode.Equals("H"))
            {
                BuildHelper.GetFormulaBuildLine(this, 8, strGaugeCode, ref this.heightLine);
                // Height is measured in the ZX plane, with the dimension offset -500 in X.
                Plane plane = Plane.ZX;
                Point3D labelPoint = GetMidPoint(this.heightLine);
                LinearDim linearDim = new LinearDim(plane, this.heightLine.StartBasePoint.BasePoint3D, this.heightLine.EndBasePoint.BasePoint3D, new Point3D(labelPoint.X - 500.0, labelPoint.Y, labelPoint.Z), 300.0);
                linearDim.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(labelPoint, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                page.ViewLayout.Entities.Add(linearDim, 15, Color.Red);
                viewVector = new Vector3D(0.0, -1.0, 1.0);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref this.frontHeightLine);
                Plane plane = Plane.ZX;
                // For H1 the ZX plane is turned half a turn about Z, and the offset is only 200.
                plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D labelPoint = GetMidPoint(this.frontHeightLine);
                LinearDim linearDim = new LinearDim(plane, this.frontHeightLine.StartBasePoint.BasePoint3D, this.frontHeightLine.EndBasePoint.BasePoint3D, new Point3D(labelPoint.X - 200.0, labelPoint.Y, labelPoint.Z), 300.0);
                linearDim.LineWeight = 5f;
                page.ViewLayout.Labels.Add(new LeaderAndText(labelPoint, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                page.ViewLayout.Entities.Add(linearDim, 15, Color.Red);
                viewVector = new Vector3D(0.0, -1.0, 1.0);
            }

            // All four branches set the same tilted view (0,-1,1), looking from the front and
            // above.
            page.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the stored gauge list in the order L, W, H, H1, and clearing it first keeps
        /// repeated calls from adding duplicates. Each gauge pairs a dimension entity with a
        /// separate label placed 300 units off the midpoint of its line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateGauge()
        {
            this.Gauges.Clear();

            string gaugeCode = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, gaugeCode, ref this.lengthLine);
            Point3D lengthPoint = GetMidPoint(this.lengthLine);
            lengthPoint = new Point3D(lengthPoint.X, lengthPoint.Y - 300.0, lengthPoint.Z);
            LinearDim lengthDim = new LinearDim(Plane.XY, this.lengthLine.StartBasePoint.BasePoint3D, this.lengthLine.EndBasePoint.BasePoint3D, new Point3D(lengthPoint.X, lengthPoint.Y, lengthPoint.Z), 300.0);
            lengthDim.LineWeight = 5f;
            // A single space hides the dimension's own text, so only the gauge label shows. That
            // label gives the code and the measured distance with up to two decimals: a distance
            // of 300 gives "L:300" and 212.5 gives "L:212.5".
            lengthDim.TextOverride = " ";
            string lengthText = string.Concat(gaugeCode, ":", lengthDim.Distance.ToString("0.##"));
            BuildGauge lengthGauge = new BuildGauge();
            lengthGauge.Name = gaugeCode;
            lengthGauge.GaugeLabel = new LeaderAndText(lengthPoint, lengthText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            lengthGauge.BaseEntity = lengthDim;
            lengthGauge.ViewType = (viewType)11;
            this.Gauges.Add(lengthGauge);

            gaugeCode = "W";
            BuildHelper.GetFormulaBuildLine(this, 2, gaugeCode, ref this.depthLine);
            Plane depthPlane = Plane.XY;
            depthPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D depthPoint = GetMidPoint(this.depthLine);
            // The depth gauge sits 300 units toward +X of the right edge, in the quarter-turned XY
            // plane.
            depthPoint = new Point3D(depthPoint.X + 300.0, depthPoint.Y, depthPoint.Z);
            LinearDim depthDim = new LinearDim(depthPlane, this.depthLine.StartBasePoint.BasePoint3D, this.depthLine.EndBasePoint.BasePoint3D, new Point3D(depthPoint.X, depthPoint.Y, depthPoint.Z), 300.0);
            depthDim.LineWeight = 5f;
            depthDim.TextOverride = " ";
            string depthText = string.Concat(gaugeCode, ":", depthDim.Distance.ToString("0.##"));
            BuildGauge depthGauge = new BuildGauge();
            depthGauge.Name = gaugeCode;
            depthGauge.GaugeLabel = new LeaderAndText(depthPoint, depthText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            depthGauge.BaseEntity = depthDim;
            depthGauge.ViewType = (viewType)15;
            this.Gauges.Add(depthGauge);

            gaugeCode = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, gaugeCode, ref this.heightLine);
            Plane heightPlane = Plane.ZX;
            Point3D heightPoint = GetMidPoint(this.heightLine);
            // The height label is offset +300 in X, while the selected H gauge offsets its
            // dimension -500.
            heightPoint = new Point3D(heightPoint.X + 300.0, heightPoint.Y, heightPoint.Z);
            LinearDim heightDim = new LinearDim(heightPlane, this.heightLine.StartBasePoint.BasePoint3D, this.heightLine.EndBasePoint.BasePoint3D, new Point3D(heightPoint.X, heightPoint.Y, heightPoint.Z), 300.0);
            heightDim.LineWeight = 5f;
            heightDim.TextOverride = " ";
            string heightText = string.Concat(gaugeCode, ":", heightDim.Distance.ToString("0.##"));
            BuildGauge heightGauge = new BuildGauge();
            heightGauge.Name = gaugeCode;
            heightGauge.GaugeLabel = new LeaderAndText(heightPoint, heightText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            heightGauge.BaseEntity = heightDim;
            heightGauge.ViewType = (viewType)19;
            this.Gauges.Add(heightGauge);

            gaugeCode = "H1";
            BuildHelper.GetFormulaBuildLine(this, 5, gaugeCode, ref this.frontHeightLine);
            Plane frontHeightPlane = Plane.ZX;
            // Uses the same half-turned ZX plane as SelectedHouseGauge, with the label 300 units
            // toward -X of the front pillar.
            frontHeightPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D frontHeightPoint = GetMidPoint(this.frontHeightLine);
            frontHeightPoint = new Point3D(frontHeightPoint.X - 300.0, frontHeightPoint.Y, frontHeightPoint.Z);
            LinearDim frontHeightDim = new LinearDim(frontHeightPlane, this.frontHeightLine.StartBasePoint.BasePoint3D, this.frontHeightLine.EndBasePoint.BasePoint3D, new Point3D(frontHeightPoint.X, frontHeightPoint.Y, frontHeightPoint.Z), 300.0);
            frontHeightDim.LineWeight = 5f;
            frontHeightDim.TextOverride = " ";
            string frontHeightText = string.Concat(gaugeCode, ":", frontHeightDim.Distance.ToString("0.##"));
            BuildGauge frontHeightGauge = new BuildGauge();
            frontHeightGauge.Name = gaugeCode;
            frontHeightGauge.GaugeLabel = new LeaderAndText(frontHeightPoint, frontHeightText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            frontHeightGauge.BaseEntity = frontHeightDim;
            frontHeightGauge.ViewType = (viewType)11;
            this.Gauges.Add(frontHeightGauge);
        }

        /// <summary>
        /// Starts from the base result and replaces it with the front-and-above vector for any
        /// surface whose name contains one of the four listed substrings. All other faces keep the
        /// base vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D result = base.GetViewVector(face);
            string faceName = face.Name;
            if (faceName.Contains("面01") || faceName.Contains("面02") || faceName.Contains("面03") || faceName.Contains("面04"))
            {
                result = new Vector3D(0.0, -1.0, 1.0);
            }
            return result;
        }

        /// <summary>
        /// Writes the four values under named keys after the base data. Deserialize reads the same
        /// keys, so a new value needs an entry in both methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("L", this.L);
            writer.WriteFloat("H1", this.H1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Deserialize(FRReader reader)
        {
            // Base data is read first, mirroring Serialize, and each value is then set through its
            // property.
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.W = reader.ReadFloat("W");
            this.L = reader.ReadFloat("L");
            this.H1 = reader.ReadFloat("H1");
        }

        /// <summary>
        /// Averages the coordinates of the line's two base points, so (300,0,0) and (300,200,0)
        /// give (300,100,0).
        /// </summary>
        private static Point3D GetMidPoint(BuildLine line)
        {
            Point3D start = line.StartBasePoint.BasePoint3D;
            Point3D end = line.EndBasePoint.BasePoint3D;
            return new Point3D((start.X + end.X) / 2.0, (start.Y + end.Y) / 2.0, (start.Z + end.Z) / 2.0);
        }
    }
}
