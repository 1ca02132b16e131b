/*
 * Builds a parametric building unit on its owning BuildPage. The unit is a four-sided body on a
 * floor outline, with a ring of four ridge points set in from the body's top, and eight float
 * parameters drive its size. InitHourse inserts the points, lines and surfaces and attaches length
 * and location formulas that name those parameters. It also keeps references to a few of the
 * created lines and ridge points in fields, which the gauge methods later read to place dimension
 * annotations. ReadBuildHouseParmValue, Serialize and Deserialize all expose the parameters under
 * the same names the formulas use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot;
using System.Runtime.CompilerServices;
using Point = devDept.Eyeshot.Entities.Point;
using Line = devDept.Eyeshot.Entities.Line;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// A parametric unit whose geometry is built once by InitHourse and then measured by
    /// CreateGauge and SelectedHouseGauge through the entity references held in its fields.
    /// </summary>
    public class Hourse2101 : BuildHourse
    {
        /// <summary>
        /// Every parameter keeps its default of 0f until a property setter or Deserialize assigns
        /// it.
        /// </summary>
        public Hourse2101()
        {
        }

        /// <summary>
        /// Hands the owning page to the base constructor; the parameters still start at 0f.
        /// </summary>
        public Hourse2101(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// View type given to the L, H, H1, D1 and D2 gauges built in CreateGauge.
        /// </summary>
        private const viewType FrontGaugeViewType = (viewType)11;

        /// <summary>
        /// View type given to the W, D3 and D4 gauges built in CreateGauge.
        /// </summary>
        private const viewType SideGaugeViewType = (viewType)15;

        /// <summary>
        /// Backing value for L, the length formula of the first and third floor base lines.
        /// </summary>
        private float length;

        private float width;

        /// <summary>
        /// Backing value for H, used in the ridge Z formula "H-H1" and measured by the H gauge.
        /// </summary>
        private float height;

        /// <summary>
        /// Backing value for H1, the length formula of all four pillar lines, which is also
        /// subtracted in the ridge Z formula.
        /// </summary>
        private float bodyHeight;

        /// <summary>
        /// Backing value for D1, the X formula of the two left ridge points.
        /// </summary>
        private float leftOffset;

        /// <summary>
        /// Backing value for D2, subtracted from L to give the X of the two right ridge points.
        /// </summary>
        private float rightOffset;

        /// <summary>
        /// Backing value for D3, the Y formula of the two front ridge points.
        /// </summary>
        private float frontOffset;

        /// <summary>
        /// Backing value for D4, subtracted from W to give the Y of the two back ridge points.
        /// </summary>
        private float backOffset;

        /// <summary>
        /// First floor base line, running from the corner at the origin to the next corner, with
        /// length formula "L"; both gauge methods measure L along it.
        /// </summary>
        private BuildLine lengthBaseLine;

        /// <summary>
        /// Second floor base line, with length formula "W"; the W gauges measure along it.
        /// </summary>
        private BuildLine widthBaseLine;

        /// <summary>
        /// Ridge point with X = D1 and Y = D3. It anchors the H, D1 and D3 gauges and supplies the
        /// Z of the D4 gauge's first endpoint.
        /// </summary>
        private BuildPoint frontLeftRidgePoint;

        /// <summary>
        /// Ridge point with X = D1 and Y = W-D4; CreateGauge uses its Y to centre the D1 dimension
        /// between front and back.
        /// </summary>
        private BuildPoint backLeftRidgePoint;

        /// <summary>
        /// Fourth main side line, running from mainPoint4 to mainPoint1. Its end lies above the
        /// origin corner and anchors D1 and D3, while its start anchors D4.
        /// </summary>
        private BuildLine closingSideLine;

        /// <summary>
        /// Ridge point with X = L-D2 and Y = D3; the D2 and D3 gauges read it.
        /// </summary>
        private BuildPoint frontRightRidgePoint;

        /// <summary>
        /// Ridge point with X = L-D2 and Y = W-D4; it centres the D2 dimension and positions the D4
        /// label.
        /// </summary>
        private BuildPoint backRightRidgePoint;

        /// <summary>
        /// Second main side line, running from mainPoint2 to mainPoint3; its start anchors the D2
        /// gauges.
        /// </summary>
        private BuildLine secondSideLine;

        /// <summary>
        /// Pillar line from the origin floor corner up to mainPoint1, with length formula "H1"; its
        /// start is the floor end.
        /// </summary>
        private BuildLine firstPillarLine;

        /// <summary>
        /// The numeric prefix in each display name keeps the eight parameters in order when a
        /// property grid sorts them by name.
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
                // Stores the value as given with no range check, so zero or negative values reach
                // the L formulas unchanged.
                this.length = value;
            }
        }

        /// <summary>
        /// Named by the second base line's length formula and by the back ridge Y formula "W-D4".
        /// </summary>
        [DisplayName("2:总深度W")]
        [Browsable(true)]
        public float W
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// Only the ridge Z formula refers to it here, through "H-H1".
        /// </summary>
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
        /// All four pillar lengths use this value, so the body's height is uniform.
        /// </summary>
        [DisplayName("4:房体高度H1")]
        [Browsable(true)]
        public float H1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.bodyHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.bodyHeight = value;
            }
        }

        /// <summary>
        /// Distance of the left ridge points from X = 0, through formula "D1".
        /// </summary>
        [DisplayName("5:左侧内偏移D1")]
        [Browsable(true)]
        public float D1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.leftOffset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.leftOffset = value;
            }
        }

        /// <summary>
        /// Distance of the right ridge points from X = L, through formula "L-D2".
        /// </summary>
        [DisplayName("6:左侧内偏移D2")]
        [Browsable(true)]
        public float D2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.rightOffset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.rightOffset = value;
            }
        }

        /// <summary>
        /// Distance of the front ridge points from Y = 0, through formula "D3".
        /// </summary>
        [DisplayName("7:正面内偏移D3")]
        [Browsable(true)]
        public float D3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frontOffset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frontOffset = value;
            }
        }

        /// <summary>
        /// Distance of the back ridge points from Y = W, through formula "W-D4".
        /// </summary>
        [DisplayName("8:背面内偏移D4")]
        [Browsable(true)]
        public float D4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.backOffset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.backOffset = value;
            }
        }

        /// <summary>
        /// Fixed unit identifier; it does not depend on any parameter.
        /// </summary>
        public override int HourseUnitID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 2101;
            }
        }

        /// <summary>
        /// Points are inserted before the lines that join them, and lines before the surfaces that
        /// list them. Changing that order would leave InsertLine or InsertSurface without the
        /// entities it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitHourse()
        {
            // An explicit cast, so it throws InvalidCastException if the found page is not a
            // BuildPage.
            BuildPage buildPage = (BuildPage)this.FindPage();

            // Seed positions for the floor corners, listed counterclockwise from the origin. The
            // length formulas, angle formulas and closing line set below describe the shape from
            // the parameters.
            Point3D floorPoint3D1 = new Point3D(0.0, 0.0, 0.0);
            Point3D floorPoint3D2 = new Point3D(300.0, 0.0, 0.0);
            Point3D floorPoint3D3 = new Point3D(300.0, 200.0, 0.0);
            Point3D floorPoint3D4 = new Point3D(220.0, 200.0, 0.0);

            // Each inserted point is cast to the Eyeshot Point entity so that InsertLine can join
            // the points later.
            Point floorPoint1 = (Point)buildPage.InsertPoint(this, floorPoint3D1, enPointMode.FloorPoint);
            Point floorPoint2 = (Point)buildPage.InsertPoint(this, floorPoint3D2, enPointMode.FloorPoint);
            Point floorPoint3 = (Point)buildPage.InsertPoint(this, floorPoint3D3, enPointMode.FloorPoint);
            Point floorPoint4 = (Point)buildPage.InsertPoint(this, floorPoint3D4, enPointMode.FloorPoint);
            // These BuildPoint objects are not stored; any effect comes from the constructor
            // alone.
            new BuildPoint(floorPoint1);
            new BuildPoint(floorPoint2);
            new BuildPoint(floorPoint3);
            new BuildPoint(floorPoint4);

            // EntityData is read with "as", so a line without BuildLine data yields null and the
            // formula assignment on the next line throws NullReferenceException.
            BuildLine baseLine1 = ((Line)buildPage.InsertLine(this, floorPoint1, floorPoint2, enLineMode.FloorBase)).EntityData as BuildLine;
            baseLine1.InputLengthFormula = "L";
            BuildLine baseLine2 = ((Line)buildPage.InsertLine(this, floorPoint2, floorPoint3, enLineMode.FloorBase)).EntityData as BuildLine;
            baseLine2.InputLengthFormula = "W";
            BuildLine baseLine3 = ((Line)buildPage.InsertLine(this, floorPoint3, floorPoint4, enLineMode.FloorBase)).EntityData as BuildLine;
            // The third base line reuses "L", so the two lines opposite each other share one
            // length.
            baseLine3.InputLengthFormula = "L";
            BuildLine baseLine4 = ((Line)buildPage.InsertLine(this, floorPoint4, floorPoint1, enLineMode.FloorBase)).EntityData as BuildLine;
            // The fourth line has no length formula of its own and is typed CloseLine, joining
            // floorPoint4 back to floorPoint1 to close the loop.
            baseLine4.InputLengthFormula = "";
            baseLine4.BuildLineType = enBuildLineType.CloseLine;

            // Every base line gets the same start angle formula "90".
            baseLine1.InputStartAngleFormula = "90";
            baseLine2.InputStartAngleFormula = "90";
            baseLine3.InputStartAngleFormula = "90";
            baseLine4.InputStartAngleFormula = "90";
            // The same helper is applied to each ring of lines, each time with a face-side pair
            // and four numbers. The floor ring gets all zeros.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[]
            {
                baseLine1,
                baseLine2,
                baseLine3,
                baseLine4
            });

            // Kept for the L and W gauges, which read the line endpoints once the formulas have
            // taken effect.
            this.lengthBaseLine = baseLine1;
            this.widthBaseLine = baseLine2;

            // Seed tops of the pillars at z = 200; the pillar length formula "H1" governs their
            // height.
            Point3D mainPoint3D1 = new Point3D(0.0, 0.0, 200.0);
            Point3D mainPoint3D2 = new Point3D(300.0, 0.0, 200.0);
            Point3D mainPoint3D3 = new Point3D(0.0, 0.0, 200.0);
            Point3D mainPoint3D4 = new Point3D(300.0, 0.0, 200.0);

            Point mainPoint1 = (Point)buildPage.InsertPoint(this, mainPoint3D1, enPointMode.MainSidePoint);
            Point mainPoint2 = (Point)buildPage.InsertPoint(this, mainPoint3D2, enPointMode.MainSidePoint);
            Point mainPoint3 = (Point)buildPage.InsertPoint(this, mainPoint3D3, enPointMode.MainSidePoint);
            Point mainPoint4 = (Point)buildPage.InsertPoint(this, mainPoint3D4, enPointMode.MainSidePoint);

            // Each pillar runs from floor corner N to main point N, so its start is on the floor
            // and its end is at the top.
            BuildLine pillarLine1 = ((Line)buildPage.InsertLine(this, floorPoint1, mainPoint1, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine1.InputLengthFormula = "H1";
            BuildLine pillarLine2 = ((Line)buildPage.InsertLine(this, floorPoint2, mainPoint2, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            BuildLine pillarLine3 = ((Line)buildPage.InsertLine(this, floorPoint3, mainPoint3, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H1";
            BuildLine pillarLine4 = ((Line)buildPage.InsertLine(this, floorPoint4, mainPoint4, enLineMode.PillarLine)).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H1";
            // This ring swaps the face sides used for the floor lines and passes 125f in the first
            // and last numeric slots.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[]
            {
                pillarLine1,
                pillarLine2,
                pillarLine3,
                pillarLine4
            });

            // Only the first pillar is kept, because the H1 gauges measure just this one.
            this.firstPillarLine = pillarLine1;

            // The side lines form the closed loop mainPoint1→2→3→4→1 at the pillar tops; no length
            // formula is set on them.
            BuildLine sideLine1 = ((Line)buildPage.InsertLine(this, mainPoint1, mainPoint2, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine2 = ((Line)buildPage.InsertLine(this, mainPoint2, mainPoint3, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine3 = ((Line)buildPage.InsertLine(this, mainPoint3, mainPoint4, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildLine sideLine4 = ((Line)buildPage.InsertLine(this, mainPoint4, mainPoint1, enLineMode.MainSideLine)).EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[]
            {
                sideLine1,
                sideLine2,
                sideLine3,
                sideLine4
            });

            // Stored so its end (above the origin corner) and its start (above floorPoint4) can
            // anchor the D1, D3 and D4 gauges.
            this.closingSideLine = sideLine4;
            // Stored so its start, above floorPoint2, can anchor the D2 gauges.
            this.secondSideLine = sideLine2;

            // Seed ridge positions; the X, Y and Z formulas set below locate each ridge point from
            // the parameters.
            Point3D ridgePoint3D1 = new Point3D(50.0, 50.0, 200.0);
            Point3D ridgePoint3D2 = new Point3D(250.0, 50.0, 200.0);
            Point3D ridgePoint3D3 = new Point3D(250.0, 50.0, 200.0);
            Point3D ridgePoint3D4 = new Point3D(250.0, 50.0, 200.0);

            Point ridgePoint1 = (Point)buildPage.InsertPoint(this, ridgePoint3D1, enPointMode.RidgePoint);
            Point ridgePoint2 = (Point)buildPage.InsertPoint(this, ridgePoint3D2, enPointMode.RidgePoint);
            Point ridgePoint3 = (Point)buildPage.InsertPoint(this, ridgePoint3D3, enPointMode.RidgePoint);
            Point ridgePoint4 = (Point)buildPage.InsertPoint(this, ridgePoint3D4, enPointMode.RidgePoint);

            // Ridge points carry BuildPointRidge data, read with "as", so a mismatch shows up as a
            // NullReferenceException on the formula assignment.
            BuildPointRidge buildPointRidge = ridgePoint1.EntityData as BuildPointRidge;
            // Example: with L=300, W=200, H=250, H1=200 and D1=D2=D3=50, D4=30, the formulas give
            // front-left (50,50,50), front-right (250,50,50), back-right (250,170,50) and
            // back-left (50,170,50).
            buildPointRidge.PointXLocationFormula = "D1";
            buildPointRidge.PointYLocationFormula = "D3";
            buildPointRidge.PointZLocationFormula = "H-H1";

            BuildPointRidge buildPointRidge2 = ridgePoint2.EntityData as BuildPointRidge;
            buildPointRidge2.PointXLocationFormula = "L-D2";
            buildPointRidge2.PointYLocationFormula = "D3";
            buildPointRidge2.PointZLocationFormula = "H-H1";

            BuildPointRidge buildPointRidge3 = ridgePoint3.EntityData as BuildPointRidge;
            buildPointRidge3.PointXLocationFormula = "L-D2";
            buildPointRidge3.PointYLocationFormula = "W-D4";
            buildPointRidge3.PointZLocationFormula = "H-H1";

            BuildPointRidge buildPointRidge4 = ridgePoint4.EntityData as BuildPointRidge;
            buildPointRidge4.PointXLocationFormula = "D1";
            buildPointRidge4.PointYLocationFormula = "W-D4";
            buildPointRidge4.PointZLocationFormula = "H-H1";

            // The ridge lines join the ridge points in the loop 1→2→3→4→1, matching the order of
            // the side lines below them.
            Line line = (Line)buildPage.InsertLine(this, ridgePoint1, ridgePoint2, enLineMode.RidgeLine);
            Line line2 = (Line)buildPage.InsertLine(this, ridgePoint2, ridgePoint3, enLineMode.RidgeLine);
            Line line3 = (Line)buildPage.InsertLine(this, ridgePoint3, ridgePoint4, enLineMode.RidgeLine);
            Line line4 = (Line)buildPage.InsertLine(this, ridgePoint4, ridgePoint1, enLineMode.RidgeLine);
            BuildLine ridgeLine1 = line.EntityData as BuildLine;
            BuildLine ridgeLine2 = line2.EntityData as BuildLine;
            BuildLine ridgeLine3 = line3.EntityData as BuildLine;
            BuildLine ridgeLine4 = line4.EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40f, 40f, 0f, 80f, new BuildLine[]
            {
                ridgeLine1,
                ridgeLine2,
                ridgeLine3,
                ridgeLine4
            });

            // Each ridge point is stored under the corner its formulas place it at, not by
            // insertion order.
            this.frontLeftRidgePoint = buildPointRidge;
            this.frontRightRidgePoint = buildPointRidge2;
            this.backRightRidgePoint = buildPointRidge3;
            this.backLeftRidgePoint = buildPointRidge4;

            // Tip line N joins main point N to ridge point N, linking the top of the body to the
            // inset ridge ring.
            Line line5 = (Line)buildPage.InsertLine(this, mainPoint1, ridgePoint1, enLineMode.TipSideLine);
            Line line6 = (Line)buildPage.InsertLine(this, mainPoint2, ridgePoint2, enLineMode.TipSideLine);
            Line line7 = (Line)buildPage.InsertLine(this, mainPoint3, ridgePoint3, enLineMode.TipSideLine);
            Line line8 = (Line)buildPage.InsertLine(this, mainPoint4, ridgePoint4, enLineMode.TipSideLine);
            BuildLine tipLine1 = line5.EntityData as BuildLine;
            BuildLine tipLine2 = line6.EntityData as BuildLine;
            BuildLine tipLine3 = line7.EntityData as BuildLine;
            BuildLine tipLine4 = line8.EntityData as BuildLine;
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f, new BuildLine[]
            {
                tipLine1,
                tipLine2,
                tipLine3,
                tipLine4
            });

            // Side face N is bounded by base line N, side line N and the two pillars at that base
            // line's ends.
            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                (Line)baseLine1.BaseLine,
                (Line)pillarLine1.BaseLine,
                (Line)sideLine1.BaseLine,
                (Line)pillarLine2.BaseLine
            });

            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                (Line)baseLine2.BaseLine,
                (Line)pillarLine2.BaseLine,
                (Line)sideLine2.BaseLine,
                (Line)pillarLine3.BaseLine
            });

            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                (Line)baseLine3.BaseLine,
                (Line)pillarLine3.BaseLine,
                (Line)sideLine3.BaseLine,
                (Line)pillarLine4.BaseLine
            });

            buildPage.InsertSurface(this, enSurfaceMode.SideFace, new Line[]
            {
                (Line)baseLine4.BaseLine,
                (Line)pillarLine1.BaseLine,
                (Line)sideLine4.BaseLine,
                (Line)pillarLine4.BaseLine
            });

            // Each of these four top faces joins side line N to ridge line N through tip lines N
            // and N+1, wrapping from 4 back to 1.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                (Line)ridgeLine1.BaseLine,
                (Line)tipLine2.BaseLine,
                (Line)sideLine1.BaseLine,
                (Line)tipLine1.BaseLine
            });

            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                (Line)ridgeLine2.BaseLine,
                (Line)tipLine2.BaseLine,
                (Line)sideLine2.BaseLine,
                (Line)tipLine3.BaseLine
            });

            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                (Line)ridgeLine3.BaseLine,
                (Line)tipLine3.BaseLine,
                (Line)sideLine3.BaseLine,
                (Line)tipLine4.BaseLine
            });

            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                (Line)ridgeLine4.BaseLine,
                (Line)tipLine4.BaseLine,
                (Line)sideLine4.BaseLine,
                (Line)tipLine1.BaseLine
            });

            // The ninth surface is enclosed by the four ridge lines alone.
            buildPage.InsertSurface(this, enSurfaceMode.TopFace, new Line[]
            {
                (Line)ridgeLine1.BaseLine,
                (Line)ridgeLine2.BaseLine,
                (Line)ridgeLine3.BaseLine,
                (Line)ridgeLine4.BaseLine
            });
        }

        /// <summary>
        /// The keys are the same names used in the formulas set by InitHourse. Values use
        /// float.ToString() under the current culture, so 2.5 may appear as "2,5" on some systems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("H", this.H.ToString());
            dictionary.Add("L", this.L.ToString());
            dictionary.Add("W", this.W.ToString());
            dictionary.Add("H1", this.H1.ToString());
            dictionary.Add("D1", this.D1.ToString());
            dictionary.Add("D2", this.D2.ToString());
            dictionary.Add("D3", this.D3.ToString());
            dictionary.Add("D4", this.D4.ToString());

            return dictionary;
        }

        /// <summary>
        /// Shows one parameter's dimension and label on the view layout, then turns the view toward
        /// it. Codes without a branch, including "D3" and "D4", leave the view cleared and turned
        /// along the default direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs before this method removes and replaces the gauge entities
            // and labels.
            base.SelectedHouseGauge(strGaugeCode);
            // Default view direction along +Z, kept when the code matches no branch.
            Vector3D vector3D = new Vector3D(0.0, 0.0, 1.0);
            BuildPage buildPage = (BuildPage)this.FindPage();
            // Earlier gauge entities on the house-gauge layer and every label are removed first,
            // so only the newly chosen gauge is visible.
            TDLayerIndex.RemoveWithLayerIndex(buildPage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            buildPage.ViewLayout.Labels.Clear();

            // string.Equals here is ordinal and case-sensitive, so "l" matches nothing; a null
            // code throws NullReferenceException at this call.
            if (strGaugeCode.Equals("L"))
            {
                Point3D startPoint = this.lengthBaseLine.StartBasePoint.BasePoint3D;
                Point3D endPoint = this.lengthBaseLine.EndBasePoint.BasePoint3D;
                // Midpoint of the length line. With the seed corners (0,0,0) and (300,0,0) it is
                // (150,0,0), and the dimension line is placed 200 toward -Y at (150,-200,0).
                Point3D point3D = new Point3D((startPoint.X + endPoint.X) / 2.0, (startPoint.Y + endPoint.Y) / 2.0, (startPoint.Z + endPoint.Z) / 2.0);
                LinearDim gauge = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(point3D.X, point3D.Y - 200.0, point3D.Z), 300.0);
                gauge.LineWeight = 5f;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(point3D, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                buildPage.ViewLayout.Entities.Add(gauge, 15, Color.Red);
                // Looks in from -Y and above, so the front dimension is seen at an angle.
                vector3D = new Vector3D(0.0, -1.0, 1.0);
            }
            else if (strGaugeCode.Equals("W"))
            {
                // Rotating the XY plane by π/2 about Z turns its X axis toward Y, so the dimension
                // measures along the width line.
                Plane plane = Plane.XY;
                plane.Rotate(1.5707963267948966, Vector3D.AxisZ, Point3D.Origin);
                Point3D startPoint = this.widthBaseLine.StartBasePoint.BasePoint3D;
                Point3D endPoint = this.widthBaseLine.EndBasePoint.BasePoint3D;
                Point3D point3D2 = new Point3D((startPoint.X + endPoint.X) / 2.0, (startPoint.Y + endPoint.Y) / 2.0, (startPoint.Z + endPoint.Z) / 2.0);
                // The dimension line is set 200 beyond the midpoint in +X, outside the second
                // side.
                LinearDim gauge2 = new LinearDim(plane, startPoint, endPoint, new Point3D(point3D2.X + 200.0, point3D2.Y, point3D2.Z), 300.0);
                gauge2.LineWeight = 5f;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(point3D2, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                buildPage.ViewLayout.Entities.Add(gauge2, 15, Color.Red);
                vector3D = new Vector3D(0.0, -1.0, 1.0);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // Measures from the front-left ridge point down to (0, ridge.Y/2, 0), with the
                // label at half the ridge point's height.
                Plane plane2 = Plane.ZX;
                Point3D ridgePoint = this.frontLeftRidgePoint.BasePoint3D;
                Point3D point3D3 = new Point3D(ridgePoint.X, ridgePoint.Y, ridgePoint.Z / 2.0);
                LinearDim gauge3 = new LinearDim(plane2, ridgePoint, new Point3D(0.0, ridgePoint.Y / 2.0, 0.0), new Point3D(point3D3.X - 200.0, point3D3.Y, point3D3.Z), 300.0);
                gauge3.LineWeight = 5f;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(point3D3, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                buildPage.ViewLayout.Entities.Add(gauge3, 15, Color.Red);
                // A horizontal view from -Y suits the vertical dimensions of this branch and the
                // next three.
                vector3D = new Vector3D(0.0, -1.0, 0.0);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                Plane plane3 = Plane.ZX;
                // The pillar runs from the floor corner to the top, so the dimension spans exactly
                // the H1 length.
                Point3D startPoint = this.firstPillarLine.StartBasePoint.BasePoint3D;
                Point3D endPoint = this.firstPillarLine.EndBasePoint.BasePoint3D;
                Point3D point3D4 = new Point3D((startPoint.X + endPoint.X) / 2.0, (startPoint.Y + endPoint.Y) / 2.0, (startPoint.Z + endPoint.Z) / 2.0);
                LinearDim gauge4 = new LinearDim(plane3, startPoint, endPoint, new Point3D(point3D4.X - 200.0, point3D4.Y, point3D4.Z), 300.0);
                gauge4.LineWeight = 5f;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(point3D4, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                buildPage.ViewLayout.Entities.Add(gauge4, 15, Color.Red);
                vector3D = new Vector3D(0.0, -1.0, 0.0);
            }
            else if (strGaugeCode.Equals("D1"))
            {
                Plane plane4 = Plane.ZX;
                // ZX rotated by π/2 about Y, giving the plane for the horizontal offset dimensions
                // of the D1 and D2 branches.
                plane4.Rotate(1.5707963267948966, Vector3D.AxisY, Point3D.Origin);
                Point3D ridgePoint = this.frontLeftRidgePoint.BasePoint3D;
                Point3D startPoint = this.closingSideLine.StartBasePoint.BasePoint3D;
                Point3D endPoint = this.closingSideLine.EndBasePoint.BasePoint3D;
                // The label sits halfway in X between the front-left ridge point and the start of
                // the closing side line, at the ridge point's Y and Z.
                Point3D point3D5 = new Point3D((ridgePoint.X + startPoint.X) / 2.0, ridgePoint.Y, ridgePoint.Z);
                // The dimension runs from the midpoint of the closing side line to the front-left
                // ridge point, 200 above the label point.
                LinearDim gauge5 = new LinearDim(plane4, new Point3D((startPoint.X + endPoint.X) / 2.0, (startPoint.Y + endPoint.Y) / 2.0, (startPoint.Z + endPoint.Z) / 2.0), ridgePoint, new Point3D(point3D5.X, point3D5.Y, point3D5.Z + 200.0), 300.0);
                gauge5.LineWeight = 5f;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(point3D5, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                buildPage.ViewLayout.Entities.Add(gauge5, 15, Color.Red);
                vector3D = new Vector3D(0.0, -1.0, 0.0);
            }
            else if (strGaugeCode.Equals("D2"))
            {
                Plane plane5 = Plane.ZX;
                plane5.Rotate(1.5707963267948966, Vector3D.AxisY, Point3D.Origin);
                Point3D ridgePoint = this.frontRightRidgePoint.BasePoint3D;
                Point3D startPoint = this.secondSideLine.StartBasePoint.BasePoint3D;
                Point3D endPoint = this.secondSideLine.EndBasePoint.BasePoint3D;
                // The D2 label is halved in Y instead of X, lying between the front-right ridge
                // point and the start of the second side line.
                Point3D point3D6 = new Point3D(ridgePoint.X, (ridgePoint.Y + startPoint.Y) / 2.0, ridgePoint.Z);
                LinearDim gauge6 = new LinearDim(plane5, new Point3D((startPoint.X + endPoint.X) / 2.0, (startPoint.Y + endPoint.Y) / 2.0, (startPoint.Z + endPoint.Z) / 2.0), ridgePoint, new Point3D(point3D6.X, point3D6.Y, point3D6.Z + 200.0), 300.0);
                gauge6.LineWeight = 5f;
                buildPage.ViewLayout.Labels.Add(new LeaderAndText(point3D6, strGaugeCode, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0)));
                buildPage.ViewLayout.Entities.Add(gauge6, 15, Color.Red);
                vector3D = new Vector3D(0.0, -1.0, 0.0);
            }

            // Applied after every branch, including the case where no gauge was added.
            buildPage.ViewLayout.SetView(vector3D, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the Gauges list with eight entries in the order L, W, H, H1, D1, D2, D3, D4.
        /// Each entry pairs a dimension entity, whose own text is blanked, with a red "code:value"
        /// label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CreateGauge()
        {
            string gaugetext;
            double distance;

            // Clearing first keeps repeated calls from piling up duplicate gauges.
            this.Gauges.Clear();
            // The ridge points and the two side lines are refreshed through BuildHelper by
            // reference before any gauge below reads their positions.
            BuildHelper.GetFormulaBuildPointRidge(this, 9, "", ref this.frontLeftRidgePoint);
            BuildHelper.GetFormulaBuildPointRidge(this, 10, "", ref this.frontRightRidgePoint);
            BuildHelper.GetFormulaBuildPointRidge(this, 11, "", ref this.backRightRidgePoint);
            BuildHelper.GetFormulaBuildPointRidge(this, 12, "", ref this.backLeftRidgePoint);
            BuildHelper.GetFormulaBuildLine(this, 12, "", ref this.closingSideLine);
            BuildHelper.GetFormulaBuildLine(this, 10, "", ref this.secondSideLine);

            gaugetext = "L";
            BuildHelper.GetFormulaBuildLine(this, 1, gaugetext, ref this.lengthBaseLine);
            Point3D startPoint = this.lengthBaseLine.StartBasePoint.BasePoint3D;
            Point3D endPoint = this.lengthBaseLine.EndBasePoint.BasePoint3D;
            // Same placement rule as SelectedHouseGauge, but the dimension line is 300 toward -Y
            // instead of 200.
            Point3D point3D = new Point3D((startPoint.X + endPoint.X) / 2.0, (startPoint.Y + endPoint.Y) / 2.0 - 300.0, (startPoint.Z + endPoint.Z) / 2.0);
            LinearDim linearDim = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(point3D.X, point3D.Y, point3D.Z), 300.0);
            linearDim.LineWeight = 5f;
            // A single space hides the dimension's own text; the measured value appears in the
            // separate label instead.
            linearDim.TextOverride = " ";
            distance = linearDim.Distance;
            // The format "0.##" drops trailing zeros: 300 gives "L:300", 2.5 gives "L:2.5", and
            // 12.345 gives "L:12.35".
            string labelText = gaugetext + ":" + distance.ToString("0.##");
            BuildGauge gauge = new BuildGauge();
            gauge.Name = gaugetext;
            gauge.GaugeLabel = new LeaderAndText(point3D, labelText, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge.BaseEntity = linearDim;
            gauge.ViewType = FrontGaugeViewType;
            this.Gauges.Add(gauge);

            gaugetext = "W";
            BuildHelper.GetFormulaBuildLine(this, 1, gaugetext, ref this.widthBaseLine);
            Plane plane = Plane.XY;
            plane.Rotate(1.5707963267948966, Vector3D.AxisZ, Point3D.Origin);
            startPoint = this.widthBaseLine.StartBasePoint.BasePoint3D;
            endPoint = this.widthBaseLine.EndBasePoint.BasePoint3D;
            // The label is pushed 300 toward +X from the width line's midpoint.
            Point3D point3D2 = new Point3D((startPoint.X + endPoint.X) / 2.0 + 300.0, (startPoint.Y + endPoint.Y) / 2.0, (startPoint.Z + endPoint.Z) / 2.0);
            LinearDim linearDim2 = new LinearDim(plane, startPoint, endPoint, new Point3D(point3D2.X, point3D2.Y, point3D2.Z), 300.0);
            linearDim2.LineWeight = 5f;
            linearDim2.TextOverride = " ";
            distance = linearDim2.Distance;
            string labelText2 = gaugetext + ":" + distance.ToString("0.##");
            BuildGauge gauge2 = new BuildGauge();
            gauge2.Name = gaugetext;
            gauge2.GaugeLabel = new LeaderAndText(point3D2, labelText2, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge2.BaseEntity = linearDim2;
            gauge2.ViewType = SideGaugeViewType;
            this.Gauges.Add(gauge2);

            // No refresh call precedes this gauge; it reuses the front-left ridge point fetched at
            // the top of the method.
            gaugetext = "H";
            Plane plane2 = Plane.ZX;
            Point3D frontLeft = this.frontLeftRidgePoint.BasePoint3D;
            // The label is fixed at X = -300, left of the body, at half the ridge point's height.
            Point3D point3D3 = new Point3D(-300.0, frontLeft.Y, frontLeft.Z / 2.0);
            // The dimension runs from the ridge point to the floor point (0, ridge.Y, 0) directly
            // beneath the origin side.
            LinearDim linearDim3 = new LinearDim(plane2, frontLeft, new Point3D(0.0, frontLeft.Y, 0.0), new Point3D(point3D3.X, point3D3.Y, point3D3.Z), 300.0);
            linearDim3.LineWeight = 5f;
            linearDim3.TextOverride = " ";
            distance = linearDim3.Distance;
            string labelText3 = gaugetext + ":" + distance.ToString("0.##");
            BuildGauge gauge3 = new BuildGauge();
            gauge3.Name = gaugetext;
            gauge3.GaugeLabel = new LeaderAndText(point3D3, labelText3, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge3.BaseEntity = linearDim3;
            gauge3.ViewType = FrontGaugeViewType;
            this.Gauges.Add(gauge3);

            gaugetext = "H1";
            // The pillar line is refreshed with formula text "H1", just as the L and W lines are
            // with their own names.
            BuildHelper.GetFormulaBuildLine(this, 1, gaugetext, ref this.firstPillarLine);
            Plane plane3 = Plane.ZX;
            startPoint = this.firstPillarLine.StartBasePoint.BasePoint3D;
            endPoint = this.firstPillarLine.EndBasePoint.BasePoint3D;
            // The label sits 300 toward -X from the pillar's midpoint.
            Point3D point3D4 = new Point3D((startPoint.X + endPoint.X) / 2.0 - 300.0, (startPoint.Y + endPoint.Y) / 2.0, (startPoint.Z + endPoint.Z) / 2.0);
            LinearDim linearDim4 = new LinearDim(plane3, startPoint, endPoint, new Point3D(point3D4.X, point3D4.Y, point3D4.Z), 300.0);
            linearDim4.LineWeight = 5f;
            linearDim4.TextOverride = " ";
            distance = linearDim4.Distance;
            string labelText4 = gaugetext + ":" + distance.ToString("0.##");
            BuildGauge gauge4 = new BuildGauge();
            gauge4.Name = gaugetext;
            gauge4.GaugeLabel = new LeaderAndText(point3D4, labelText4, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge4.BaseEntity = linearDim4;
            gauge4.ViewType = FrontGaugeViewType;
            this.Gauges.Add(gauge4);

            // Both endpoints share the Y halfway between the front-left and back-left ridge
            // points, so the dimension reads the X offset of the left ridge points from the
            // closing line's end.
            gaugetext = "D1";
            Plane plane4 = Plane.ZX;
            plane4.Rotate(1.5707963267948966, Vector3D.AxisY, Point3D.Origin);
            frontLeft = this.frontLeftRidgePoint.BasePoint3D;
            Point3D backLeft = this.backLeftRidgePoint.BasePoint3D;
            Point3D closingEnd = this.closingSideLine.EndBasePoint.BasePoint3D;
            // Example: with front-left (50,50,50), back-left (50,170,50) and closing end
            // (0,0,200), the label lands at (25,110,350).
            Point3D point3D5 = new Point3D((closingEnd.X + frontLeft.X) / 2.0, (frontLeft.Y + backLeft.Y) / 2.0, frontLeft.Z + 300.0);
            LinearDim linearDim5 = new LinearDim(plane4, new Point3D(frontLeft.X, point3D5.Y, frontLeft.Z), new Point3D(closingEnd.X, point3D5.Y, closingEnd.Z), new Point3D(point3D5.X, point3D5.Y, point3D5.Z), 300.0);
            linearDim5.LineWeight = 5f;
            linearDim5.TextOverride = " ";
            distance = linearDim5.Distance;
            string labelText5 = gaugetext + ":" + distance.ToString("0.##");
            BuildGauge gauge5 = new BuildGauge();
            gauge5.Name = gaugetext;
            gauge5.GaugeLabel = new LeaderAndText(point3D5, labelText5, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge5.BaseEntity = linearDim5;
            gauge5.ViewType = FrontGaugeViewType;
            this.Gauges.Add(gauge5);

            // Mirrors D1 on the right side, using the front-right and back-right ridge points and
            // the second side line's start.
            gaugetext = "D2";
            Plane plane5 = Plane.ZX;
            plane5.Rotate(1.5707963267948966, Vector3D.AxisY, Point3D.Origin);
            Point3D frontRight = this.frontRightRidgePoint.BasePoint3D;
            Point3D backRight = this.backRightRidgePoint.BasePoint3D;
            Point3D secondStart = this.secondSideLine.StartBasePoint.BasePoint3D;
            Point3D point3D6 = new Point3D((secondStart.X + frontRight.X) / 2.0, (frontRight.Y + backRight.Y) / 2.0, frontRight.Z + 300.0);
            LinearDim linearDim6 = new LinearDim(plane5, new Point3D(frontRight.X, point3D6.Y, frontRight.Z), new Point3D(secondStart.X, point3D6.Y, secondStart.Z), new Point3D(point3D6.X, point3D6.Y, point3D6.Z), 300.0);
            linearDim6.LineWeight = 5f;
            linearDim6.TextOverride = " ";
            distance = linearDim6.Distance;
            string labelText6 = gaugetext + ":" + distance.ToString("0.##");
            BuildGauge gauge6 = new BuildGauge();
            gauge6.Name = gaugetext;
            gauge6.GaugeLabel = new LeaderAndText(point3D6, labelText6, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge6.BaseEntity = linearDim6;
            gauge6.ViewType = FrontGaugeViewType;
            this.Gauges.Add(gauge6);

            // A YZ plane, with both endpoints at the X halfway between the two front ridge points,
            // so the dimension reads the Y offset of the front ridge points from the closing
            // line's end.
            gaugetext = "D3";
            Plane plane6 = Plane.YZ;
            frontLeft = this.frontLeftRidgePoint.BasePoint3D;
            frontRight = this.frontRightRidgePoint.BasePoint3D;
            closingEnd = this.closingSideLine.EndBasePoint.BasePoint3D;
            Point3D point3D7 = new Point3D((frontLeft.X + frontRight.X) / 2.0, (closingEnd.Y + frontLeft.Y) / 2.0, frontLeft.Z + 300.0);
            LinearDim linearDim7 = new LinearDim(plane6, new Point3D(point3D7.X, frontLeft.Y, frontLeft.Z), new Point3D(point3D7.X, closingEnd.Y, closingEnd.Z), new Point3D(point3D7.X, point3D7.Y, point3D7.Z), 300.0);
            linearDim7.LineWeight = 5f;
            linearDim7.TextOverride = " ";
            distance = linearDim7.Distance;
            string labelText7 = gaugetext + ":" + distance.ToString("0.##");
            BuildGauge gauge7 = new BuildGauge();
            gauge7.Name = gaugetext;
            gauge7.GaugeLabel = new LeaderAndText(point3D7, labelText7, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge7.BaseEntity = linearDim7;
            gauge7.ViewType = SideGaugeViewType;
            this.Gauges.Add(gauge7);

            // Measures toward the back, from the back-left ridge point's Y to the closing line's
            // start, with the label halfway between the back ridge points in X.
            gaugetext = "D4";
            Plane plane7 = Plane.YZ;
            backLeft = this.backLeftRidgePoint.BasePoint3D;
            backRight = this.backRightRidgePoint.BasePoint3D;
            Point3D closingStart = this.closingSideLine.StartBasePoint.BasePoint3D;
            Point3D point3D8 = new Point3D((backLeft.X + backRight.X) / 2.0, (closingStart.Y + backLeft.Y) / 2.0, backLeft.Z + 300.0);
            // The first endpoint takes its Z from the front-left ridge point, while the second
            // keeps the Z of the closing line's start.
            LinearDim linearDim8 = new LinearDim(plane7, new Point3D(point3D8.X, backLeft.Y, this.frontLeftRidgePoint.BasePoint3D.Z), new Point3D(point3D8.X, closingStart.Y, closingStart.Z), new Point3D(point3D8.X, point3D8.Y, point3D8.Z), 300.0);
            linearDim8.LineWeight = 5f;
            linearDim8.TextOverride = " ";
            distance = linearDim8.Distance;
            string labelText8 = gaugetext + ":" + distance.ToString("0.##");
            BuildGauge gauge8 = new BuildGauge();
            gauge8.Name = gaugetext;
            gauge8.GaugeLabel = new LeaderAndText(point3D8, labelText8, new Font("Tahoma", 20f), Color.Red, new Vector2D(0.0, 0.0));
            gauge8.BaseEntity = linearDim8;
            gauge8.ViewType = SideGaugeViewType;
            this.Gauges.Add(gauge8);
        }

        /// <summary>
        /// Surfaces whose names contain "面01" to "面04" get a tilted view vector; every other
        /// surface keeps what the base class returns. A null Name throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Vector3D GetViewVector(BuildSurface face)
        {
            Vector3D result = base.GetViewVector(face);

            if (face.Name.Contains("面01") || face.Name.Contains("面02") || face.Name.Contains("面03") || face.Name.Contains("面04"))
            {
                result = new Vector3D(0.0, -1.0, 1.0);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Serialize(FRWriter writer)
        {
            // Base state is written first, then the eight parameters under the same names the
            // formulas use.
            base.Serialize(writer);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("L", this.L);
            writer.WriteFloat("H1", this.H1);
            writer.WriteFloat("D1", this.D1);
            writer.WriteFloat("D2", this.D2);
            writer.WriteFloat("D3", this.D3);
            writer.WriteFloat("D4", this.D4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Deserialize(FRReader reader)
        {
            // Base state is read first, then each parameter by its key through the property
            // setters, mirroring Serialize.
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.W = reader.ReadFloat("W");
            this.L = reader.ReadFloat("L");
            this.H1 = reader.ReadFloat("H1");
            this.D1 = reader.ReadFloat("D1");
            this.D2 = reader.ReadFloat("D2");
            this.D3 = reader.ReadFloat("D3");
            this.D4 = reader.ReadFloat("D4");
        }
    }
}
