/*
 * Defines one parametric building unit: an eight-sided floor loop, eight pillars rising to a
 * matching top outline, and a roof of slope lines meeting four ridge points. Ten float parameters
 * (L, L1, L2, W, W1, H, H1, D1, D2, D3) drive the formula strings attached to the lines and ridge
 * points. InitHourse inserts all points, lines and faces through the owning BuildPage and caches
 * the few lines and points that gauges need. CreateGauge and SelectedHouseGauge first re-resolve
 * those cached items through BuildHelper by index, then build red linear dimensions from their
 * endpoints. ReadBuildHouseParmValue exposes the parameters under the names the formulas use,
 * Serialize and Deserialize persist them, and GetViewVector picks a camera direction per face.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using System.Drawing;
using devDept.Graphics;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// Each instance keeps its ten size parameters in plain backing fields with no checks, so zero,
    /// negative or inconsistent values (for example L1 + L2 larger than L) are stored exactly as
    /// given.
    /// </summary>
    public class Hourse1303 : BuildHourse
    {
        /// <summary>
        /// Leaves every parameter at 0 and relies on the base class's parameterless constructor;
        /// Deserialize can fill the parameters afterwards.
        /// </summary>
        public Hourse1303()
        {
        }

        /// <summary>
        /// Passes the owning page to the base constructor; InitHourse and the gauge methods obtain
        /// their page through FindPage rather than keeping this argument themselves.
        /// </summary>
        public Hourse1303(BuildPage page)
            : base(page)
        {
        }

        /// <summary>
        /// Four view types made by casting integers to viewType. CreateGauge gives each gauge one
        /// of them: Rear for L, Left for W1, Right for W and D3, and Front for L1, L2, H, H1, D1
        /// and D2.
        /// </summary>
        private const viewType GaugeViewFront = (viewType)11;
        private const viewType GaugeViewRight = (viewType)15;
        private const viewType GaugeViewRear = (viewType)19;
        private const viewType GaugeViewLeft = (viewType)23;

        private BuildLine _lineBottom01;
        private BuildLine _lineBottom05;
        private BuildLine _lineBottom07;
        private BuildLine _lineBottom08;
        private BuildLine _linePillar01;
        private BuildLine _lineTop03;
        private BuildLine _lineTop06;
        private BuildLine _lineTop08;
        /// <summary>
        /// Ridge points 1 to 3 hold the BuildPointRidge data of the first three ridge points. Ridge
        /// point 1 serves both the H and D1 gauges, and ridge points 2 and 3 serve D2 and D3.
        /// </summary>
        private BuildPoint _ridgePoint1;
        private BuildPoint _ridgePoint2;
        private BuildPoint _ridgePoint3;
        /// <summary>
        /// Floor points 4 and 7 are the two ends of the W dimension; they are wrapped as BuildPoint
        /// in InitHourse.
        /// </summary>
        private BuildPoint _floorPoint4;
        private BuildPoint _floorPoint7;

        /// <summary>
        /// Backing field for L. Browsable(true) shows the property in a property grid under its
        /// DisplayName, and the numeric prefix 01 to 10 in each DisplayName orders the ten
        /// parameters.
        /// </summary>
        private float _L;
        /// <summary>
        /// L is the formula of lineBottom07. The three front segments L1, L-L1-L2 and L2 also add
        /// up to L, so the two long sides of the floor loop agree.
        /// </summary>
        [DisplayName("01:总宽度L"), Browsable(true)]
        public float L
        {
            get
            {
                return _L;
            }

            set
            {
                _L = value;
            }
        }

        /// <summary>
        /// L1 is the length formula of lineBottom01 and is subtracted in lineBottom03's formula
        /// L-L1-L2.
        /// </summary>
        private float _L1;
        [Browsable(true), DisplayName("02:凸出位长度L1")]
        public float L1
        {
            get
            {
                return _L1;
            }

            set
            {
                _L1 = value;
            }
        }

        /// <summary>
        /// L2 is the length formula of lineBottom05. For example, L=300, L1=80 and L2=80 give the
        /// middle segment lineBottom03 a length of 300-80-80 = 140.
        /// </summary>
        private float _L2;
        [Browsable(true), DisplayName("03:凸出位长度L2")]
        public float L2
        {
            get
            {
                return _L2;
            }

            set
            {
                _L2 = value;
            }
        }

        /// <summary>
        /// In the formulas set here, W appears only in differences: W-W1 for lineBottom02 and
        /// lineBottom04, and -(W-W1-D3) for the third ridge point's Y.
        /// </summary>
        private float _W;
        [Browsable(true), DisplayName("04:深度W")]
        public float W
        {
            get
            {
                return _W;
            }

            set
            {
                _W = value;
            }
        }

        /// <summary>
        /// W1 is lineBottom06's length and places ridge points 1, 2 and 4 at Y = W1/2. With W=200
        /// and W1=80, lineBottom02 and lineBottom04 get 120, and the ridge Y formula gives 40.
        /// </summary>
        private float _W1;
        [Browsable(true), DisplayName("05:侧面深度W1")]
        public float W1
        {
            get
            {
                return _W1;
            }

            set
            {
                _W1 = value;
            }
        }

        /// <summary>
        /// H appears only in the ridge Z formula H-H1. For example, H=300 and H1=200 give 100, the
        /// rise of the ridge above the pillar tops.
        /// </summary>
        private float _H;
        [Browsable(true), DisplayName("06:总高H")]
        public float H
        {
            get
            {
                return _H;
            }

            set
            {
                _H = value;
            }
        }

        /// <summary>
        /// H1 is the length formula of all eight pillar lines, so every pillar has the same height.
        /// </summary>
        private float _H1;
        [Browsable(true), DisplayName("07:房体高度H1")]
        public float H1
        {
            get
            {
                return _H1;
            }

            set
            {
                _H1 = value;
            }
        }

        /// <summary>
        /// The D1 gauge measures from the midpoint of lineTop08 to ridge point 1, across the
        /// triangular roof face built on lineTop08.
        /// </summary>
        private float _D1;
        [Browsable(true), DisplayName("08:左侧三角面D1")]
        public float D1
        {
            get
            {
                return _D1;
            }

            set
            {
                _D1 = value;
            }
        }

        /// <summary>
        /// The D2 gauge measures from the midpoint of lineTop06 to ridge point 2, across the
        /// triangular roof face built on lineTop06.
        /// </summary>
        private float _D2;
        [Browsable(true), DisplayName("09:右侧三角面D2")]
        public float D2
        {
            get
            {
                return _D2;
            }

            set
            {
                _D2 = value;
            }
        }

        /// <summary>
        /// D3 moves the third ridge point: its Y formula -(W-W1-D3) gives -(200-80-30) = -90 for
        /// W=200, W1=80 and D3=30. The D3 gauge measures from lineTop03's midpoint to that point.
        /// </summary>
        private float _D3;
        [Browsable(true), DisplayName("10:正面三角面D3")]
        public float D3
        {
            get
            {
                return _D3;
            }

            set
            {
                _D3 = value;
            }
        }



        /// <summary>
        /// Fixed unit identifier, the same for every instance of this class.
        /// </summary>
        public override int HourseUnitID
        {
            get
            {
                return 1303;
            }
        }

        /// <summary>
        /// Builds the model in a fixed order: floor points and lines, top points, pillars, top
        /// lines, ridge points and ridge lines, slope lines, then faces. Every line must exist
        /// before a face uses its BaseLine. The cached fields are first filled here, and the gauge
        /// methods read them later.
        /// </summary>
        public override void InitHourse()
        {
            // The page comes from FindPage and is cast to BuildPage; every insert below goes
            // through it with this unit passed as owner.
            BuildPage page = (BuildPage)this.FindPage();

            // Starting coordinates for the eight floor points. Points 6, 7 and 8 share one
            // position; the length and angle formulas set below belong to the lines between them.
            Point3D pointBottom01 = new Point3D(0d, 0d, 0d);
            Point3D pointBottom02 = new Point3D(300, 0, 0);
            Point3D pointBottom03 = new Point3D(300, 200, 0);
            Point3D pointBottom04 = new Point3D(220, 200, 0);
            Point3D pointBottom05 = new Point3D(220, 80, 0);
            Point3D pointBottom06 = new Point3D(0, 80, 0);
            Point3D pointBottom07 = new Point3D(0, 80, 0);
            Point3D pointBottom08 = new Point3D(0, 80, 0);


            // The order of the InsertPoint calls matters. The gauge code later asks BuildHelper
            // for points 4, 7, 17, 18 and 19, and those numbers match the 1-based order of
            // InsertPoint calls in this method: floor 1 to 8, top 9 to 16, ridge 17 to 20.
            devDept.Eyeshot.Entities.Point point1 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBottom01, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBottom02, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBottom03, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBottom04, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBottom05, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBottom06, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point7 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBottom07, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point point8 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBottom08, enPointMode.FloorPoint);

            // A BuildPoint is created around each floor point, but only the wrappers for points 4
            // and 7 are kept, as the ends of the W dimension.
            new BuildPoint(point1);
            new BuildPoint(point2);
            new BuildPoint(point3);
            BuildPoint buildPoint4 = new BuildPoint(point4);
            new BuildPoint(point5);
            new BuildPoint(point6);
            BuildPoint buildPoint7 = new BuildPoint(point7);
            new BuildPoint(point8);


            // Floor loop: each line runs from one floor point to the next and gets a length
            // formula in parameter names. Lines are counted in insertion order across the method
            // (floor 1 to 8, pillars 9 to 16, top 17 to 24), and the gauge indices 1, 5, 7, 8, 9,
            // 19, 22 and 24 follow that count.
            BuildLine lineBottom01 = page.InsertLine(this, point1, point2, enLineMode.FloorBase).EntityData as BuildLine;
            lineBottom01.InputLengthFormula = "L1";
            BuildLine lineBottom02 = page.InsertLine(this, point2, point3, enLineMode.FloorBase).EntityData as BuildLine;
            // W-W1 here and on lineBottom04 plus W1 on lineBottom06 add up to W; with W=200 and
            // W1=80 the pieces are 120 and 80.
            lineBottom02.InputLengthFormula = "W-W1";
            BuildLine lineBottom03 = page.InsertLine(this, point3, point4, enLineMode.FloorBase).EntityData as BuildLine;
            lineBottom03.InputLengthFormula = "L-L1-L2";
            BuildLine lineBottom04 = page.InsertLine(this, point4, point5, enLineMode.FloorBase).EntityData as BuildLine;
            lineBottom04.InputLengthFormula = "W-W1";
            BuildLine lineBottom05 = page.InsertLine(this, point5, point6, enLineMode.FloorBase).EntityData as BuildLine;
            lineBottom05.InputLengthFormula = "L2";
            BuildLine lineBottom06 = page.InsertLine(this, point6, point7, enLineMode.FloorBase).EntityData as BuildLine;
            lineBottom06.InputLengthFormula = "W1";
            BuildLine lineBottom07 = page.InsertLine(this, point7, point8, enLineMode.FloorBase).EntityData as BuildLine;
            // lineBottom07 spans the full length L, the same total as lineBottom01, lineBottom03
            // and lineBottom05 combined.
            lineBottom07.InputLengthFormula = "L";
            BuildLine lineBottom08 = page.InsertLine(this, point8, point1, enLineMode.FloorBase).EntityData as BuildLine;
            // The closing line gets no length formula; it is marked CloseLine instead, and the W1
            // gauge takes its endpoints.
            lineBottom08.BuildLineType = enBuildLineType.CloseLine;

            lineBottom01.InputStartAngleFormula = "90";
            lineBottom02.InputStartAngleFormula = "270";
            lineBottom03.InputStartAngleFormula = "90";
            lineBottom04.InputStartAngleFormula = "90";
            lineBottom05.InputStartAngleFormula = "270";
            lineBottom06.InputStartAngleFormula = "90";
            lineBottom07.InputStartAngleFormula = "90";
            lineBottom08.InputStartAngleFormula = "90";

            // One call applies the same face sides and four zero values to all eight floor lines.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0f, 0f, 0f, 0f, new BuildLine[] { lineBottom01, lineBottom02, lineBottom03, lineBottom04, lineBottom05, lineBottom06, lineBottom07, lineBottom08 });

            // Cache the floor lines and points that the gauge methods read.
            _lineBottom07 = lineBottom07;
            _lineBottom01 = lineBottom01;
            _lineBottom05 = lineBottom05;
            _floorPoint7 = buildPoint7;
            _floorPoint4 = buildPoint4;
            _lineBottom08 = lineBottom08;

            // Eight points at Z 200 for the top outline, inserted as MainSidePoint. In insertion
            // order they pair with the floor points through the pillars below.
            Point3D pointBasePosition1 = new Point3D(0, 0, 200);
            Point3D pointBasePosition2 = new Point3D(300, 0, 200);
            Point3D pointBasePosition3 = new Point3D(300, 200, 200);
            Point3D pointBasePosition4 = new Point3D(220, 200, 200);
            Point3D pointBasePosition5 = new Point3D(220, 80, 200);
            Point3D pointBasePosition6 = new Point3D(0, 80, 200);
            Point3D pointBasePosition7 = new Point3D(220, 80, 200);
            Point3D pointBasePosition8 = new Point3D(0, 80, 200);

            devDept.Eyeshot.Entities.Point point11 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBasePosition1, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point12 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBasePosition2, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point13 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBasePosition3, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point14 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBasePosition4, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point15 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBasePosition5, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point16 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBasePosition6, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point17 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBasePosition7, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point point18 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointBasePosition8, enPointMode.MainSidePoint);

            // Each pillar joins floor point i to top point i and uses H1 as its length, giving
            // line indices 9 to 16.
            BuildLine linePillar01 = page.InsertLine(this, point1, point11, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar01.InputLengthFormula = "H1";
            BuildLine linePillar02 = page.InsertLine(this, point2, point12, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar02.InputLengthFormula = "H1";
            BuildLine linePillar03 = page.InsertLine(this, point3, point13, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar03.InputLengthFormula = "H1";
            BuildLine linePillar04 = page.InsertLine(this, point4, point14, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar04.InputLengthFormula = "H1";
            BuildLine linePillar05 = page.InsertLine(this, point5, point15, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar05.InputLengthFormula = "H1";
            BuildLine linePillar06 = page.InsertLine(this, point6, point16, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar06.InputLengthFormula = "H1";
            BuildLine linePillar07 = page.InsertLine(this, point7, point17, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar07.InputLengthFormula = "H1";
            BuildLine linePillar08 = page.InsertLine(this, point8, point18, enLineMode.PillarLine).EntityData as BuildLine;
            linePillar08.InputLengthFormula = "H1";

            // Pillars get the face sides in the opposite order to the floor and top groups, with
            // 125 as the first and last value.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125f, 0f, 0f, 125f, new BuildLine[] { linePillar01, linePillar02, linePillar03, linePillar04, linePillar05, linePillar06, linePillar07, linePillar08 });

            // Only the first pillar is cached; the H1 gauge asks for it as line index 9.
            _linePillar01 = linePillar01;

            // Top outline lines follow the same order as the floor loop and have no length
            // formulas; they are line indices 17 to 24.
            BuildLine lineTop01 = page.InsertLine(this, point11, point12, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine lineTop02 = page.InsertLine(this, point12, point13, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine lineTop03 = page.InsertLine(this, point13, point14, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine lineTop04 = page.InsertLine(this, point14, point15, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine lineTop05 = page.InsertLine(this, point15, point16, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine lineTop06 = page.InsertLine(this, point16, point17, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine lineTop07 = page.InsertLine(this, point17, point18, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine lineTop08 = page.InsertLine(this, point18, point11, enLineMode.MainSideLine).EntityData as BuildLine;
            // lineTop08 closes the top loop back to point11, in the same way lineBottom08 closes
            // the floor.
            lineTop08.BuildLineType = enBuildLineType.CloseLine;

            // The top lines share one property set, with 80 as the first and last value.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80f, 0f, 0f, 80f, new BuildLine[] { lineTop01, lineTop02, lineTop03, lineTop04, lineTop05, lineTop06, lineTop07, lineTop08 });

            _lineTop08 = lineTop08;
            _lineTop06 = lineTop06;
            _lineTop03 = lineTop03;

            // Starting positions for the four ridge points; the third and fourth start at the same
            // coordinates.
            Point3D pointRidgePosition1 = new Point3D(50, 50, 200);
            Point3D pointRidgePosition2 = new Point3D(250, 50, 200);
            Point3D pointRidgePosition3 = new Point3D(250, 150, 200);
            Point3D pointRidgePosition4 = new Point3D(250, 150, 200);

            // Inserted as RidgePoint, so each returned Point carries BuildPointRidge data in
            // EntityData. They are the 17th to 20th points inserted.
            devDept.Eyeshot.Entities.Point point21 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointRidgePosition1, enPointMode.RidgePoint);
            devDept.Eyeshot.Entities.Point point22 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointRidgePosition2, enPointMode.RidgePoint);
            devDept.Eyeshot.Entities.Point point23 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointRidgePosition3, enPointMode.RidgePoint);
            devDept.Eyeshot.Entities.Point point24 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, pointRidgePosition4, enPointMode.RidgePoint);

            // Each ridge point's location is set through X, Y and Z formula strings on its
            // BuildPointRidge.
            BuildPointRidge buildPointRidge1 = point21.EntityData as BuildPointRidge;
            buildPointRidge1.PointXLocationFormula = "";
            buildPointRidge1.PointYLocationFormula = "W1/2";
            // H-H1 is the rise above the pillar tops; with H=300 and H1=200 it is 100. The same Z
            // formula is used on all four ridge points.
            buildPointRidge1.PointZLocationFormula = "H-H1";
            BuildPointRidge buildPointRidge2 = point22.EntityData as BuildPointRidge;
            buildPointRidge2.PointXLocationFormula = "";
            buildPointRidge2.PointYLocationFormula = "W1/2";
            buildPointRidge2.PointZLocationFormula = "H-H1";
            BuildPointRidge buildPointRidge3 = point23.EntityData as BuildPointRidge;
            buildPointRidge3.PointXLocationFormula = "";
            // Only ridge point 3 uses a negative Y formula. With W=200, W1=80 and D3=30 it
            // evaluates to -(200-80-30) = -90.
            buildPointRidge3.PointYLocationFormula = "-(W-W1-D3)";
            buildPointRidge3.PointZLocationFormula = "H-H1";
            BuildPointRidge buildPointRidge4 = point24.EntityData as BuildPointRidge;
            buildPointRidge4.PointXLocationFormula = "";
            buildPointRidge4.PointYLocationFormula = "W1/2";
            buildPointRidge4.PointZLocationFormula = "H-H1";

            // Ridge lines: 21 to 22 along the main ridge, 23 to 24, and two lines from each end of
            // the main ridge to point 24.
            BuildLine lineRidge01 = page.InsertLine(this, point21, point22, enLineMode.RidgeLine).EntityData as BuildLine;
            BuildLine lineRidge02 = page.InsertLine(this, point23, point24, enLineMode.RidgeLine).EntityData as BuildLine;
            BuildLine lineRidge03 = page.InsertLine(this, point21, point24, enLineMode.RidgeLine).EntityData as BuildLine;
            BuildLine lineRidge04 = page.InsertLine(this, point22, point24, enLineMode.RidgeLine).EntityData as BuildLine;

            // All four ridge lines receive 40, 40, 0 and 80 with the same face sides as the top
            // lines.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40f, 40f, 0f, 80f, new BuildLine[] { lineRidge01, lineRidge02, lineRidge03, lineRidge04 });

            // Cache the first three ridge points, which are used by the H, D1, D2 and D3 gauges.
            _ridgePoint1 = buildPointRidge1;
            _ridgePoint2 = buildPointRidge2;
            _ridgePoint3 = buildPointRidge3;

            // Slope lines from top corners to ridge points: corners 11 and 18 meet point 21,
            // corners 17 and 16 meet point 22, corners 13 and 14 meet point 23, and corners 12 and
            // 15 meet point 24.
            BuildLine lineTip01 = page.InsertLine(this, point11, point21, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine lineTip02 = page.InsertLine(this, point18, point21, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine lineTip03 = page.InsertLine(this, point17, point22, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine lineTip04 = page.InsertLine(this, point16, point22, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine lineTip05 = page.InsertLine(this, point13, point23, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine lineTip06 = page.InsertLine(this, point14, point23, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine lineTip07 = page.InsertLine(this, point12, point24, enLineMode.TipSideLine).EntityData as BuildLine;
            BuildLine lineTip08 = page.InsertLine(this, point15, point24, enLineMode.TipSideLine).EntityData as BuildLine;

            // All eight slope lines share one property set, with 30, 30, 0 and 60 as the values.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 30f, 30f, 0f, 60f, new BuildLine[] { lineTip01, lineTip02, lineTip03, lineTip04, lineTip05, lineTip06, lineTip07, lineTip08 });


            // Eight wall faces, each bounded by floor line i, pillar i, top line i and pillar i+1.
            // The last face wraps back to linePillar01, so the walls close around the loop.
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineBottom01.BaseLine, linePillar01.BaseLine, lineTop01.BaseLine, linePillar02.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineBottom02.BaseLine, linePillar02.BaseLine, lineTop02.BaseLine, linePillar03.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineBottom03.BaseLine, linePillar03.BaseLine, lineTop03.BaseLine, linePillar04.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineBottom04.BaseLine, linePillar04.BaseLine, lineTop04.BaseLine, linePillar05.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineBottom05.BaseLine, linePillar05.BaseLine, lineTop05.BaseLine, linePillar06.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineBottom06.BaseLine, linePillar06.BaseLine, lineTop06.BaseLine, linePillar07.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineBottom07.BaseLine, linePillar07.BaseLine, lineTop07.BaseLine, linePillar08.BaseLine });
            page.InsertSurface(this, enSurfaceMode.SideFace, new Line[] { lineBottom08.BaseLine, linePillar08.BaseLine, lineTop08.BaseLine, linePillar01.BaseLine });

            // Five four-sided roof faces, each built from a top line or ridge line together with
            // the slope lines beside it.
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { lineTop07.BaseLine, lineTip02.BaseLine, lineRidge01.BaseLine, lineTip03.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { lineRidge03.BaseLine, lineTip07.BaseLine, lineTop01.BaseLine, lineTip01.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { lineRidge02.BaseLine, lineTip07.BaseLine, lineTop02.BaseLine, lineTip05.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { lineRidge02.BaseLine, lineTip08.BaseLine, lineTop04.BaseLine, lineTip06.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { lineRidge04.BaseLine, lineTip08.BaseLine, lineTop05.BaseLine, lineTip04.BaseLine });
            // Three triangular roof faces, each made from one top line and the two slope lines
            // meeting at a single ridge point: lineTop08 at point 21, lineTop03 at point 23 and
            // lineTop06 at point 22.
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { lineTop08.BaseLine, lineTip01.BaseLine, lineTip02.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { lineTop03.BaseLine, lineTip05.BaseLine, lineTip06.BaseLine });
            page.InsertSurface(this, enSurfaceMode.TopFace, new Line[] { lineTop06.BaseLine, lineTip03.BaseLine, lineTip04.BaseLine });
        }

        /// <summary>
        /// Highlights one parameter: clears earlier gauge labels, draws a red dimension and a text
        /// label for the matching code, and turns the view toward it. Codes are compared with
        /// case-sensitive Equals. An unknown code draws nothing and leaves the view vector at
        /// (0,0,1). A null code throws NullReferenceException at the first Equals.
        /// </summary>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs before the old gauge layer and the labels are cleared.
            base.SelectedHouseGauge(strGaugeCode);
            Vector3D dir = new Vector3D(0, 0, 1);
            BuildPage bpage = (BuildPage)this.FindPage();
            // Removing the gauge layer and clearing the labels keeps only one highlight on screen
            // at a time. Labels.Clear empties the whole label collection of the view layout, not
            // only gauge labels.
            TDLayerIndex.RemoveWithLayerIndex(bpage.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            bpage.ViewLayout.Labels.Clear();

            if (strGaugeCode.Equals("L"))
            {
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref _lineBottom07);
                Plane dimPlane = Plane.XY;
                // Rotating the XY plane by pi about Z turns the dimension plane around, so this
                // dimension on the far edge faces the other way.
                dimPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D startPoint = _lineBottom07.StartBasePoint.BasePoint3D;
                Point3D endPoint = _lineBottom07.EndBasePoint.BasePoint3D;
                // The edge midpoint anchors the label. The dimension line is placed 500 units from
                // it in +Y.
                Point3D dimPoint = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                // LinearDim arguments: the plane, the two measured points, a point that sets where
                // the dimension line lies, and 300 as the text height.
                LinearDim dim = new LinearDim(dimPlane, startPoint, endPoint, new Point3D(dimPoint.X, dimPoint.Y + 500, dimPoint.Z), 300);
                dim.LineWeight = 5;
                // The label text is just the code. It goes into Labels, while the dimension goes
                // into Entities on layer 15 in red.
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(0, 1, 1);
            }
            else if (strGaugeCode.Equals("L1"))
            {
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref _lineBottom01);
                Point3D startPoint = _lineBottom01.StartBasePoint.BasePoint3D;
                Point3D endPoint = _lineBottom01.EndBasePoint.BasePoint3D;
                Point3D dimPoint = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                LinearDim dim = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(dimPoint.X, dimPoint.Y - 500, dimPoint.Z), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(0, -0.5, 1);
            }
            else if (strGaugeCode.Equals("L2"))
            {
                // L2 follows the same pattern as L1 on line index 5, so both dimensions sit on the
                // -Y side.
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref _lineBottom05);
                Point3D startPoint = _lineBottom05.StartBasePoint.BasePoint3D;
                Point3D endPoint = _lineBottom05.EndBasePoint.BasePoint3D;
                Point3D dimPoint = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                LinearDim dim = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(dimPoint.X, dimPoint.Y - 500, dimPoint.Z), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(0, -0.5, 1);
            }
            else if (strGaugeCode.Equals("W"))
            {
                // W is measured between floor points 7 and 4, refreshed by point indices 7 and 4.
                // The plane is turned a quarter turn about Z, so the dimension reads along Y.
                BuildHelper.GetFormulaBuildPointRidge(this, 7, strGaugeCode, ref _floorPoint7);
                BuildHelper.GetFormulaBuildPointRidge(this, 4, strGaugeCode, ref _floorPoint4);
                Plane dimPlane = Plane.XY;
                dimPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D point7 = _floorPoint7.BasePoint3D;
                Point3D point4 = _floorPoint4.BasePoint3D;
                // The anchor keeps floor point 7's X and takes the midpoint in Y and Z. The
                // dimension line is pushed 500 in +X.
                Point3D dimPoint = new Point3D(point7.X, (point4.Y + point7.Y) / 2, (point4.Z + point7.Z) / 2);
                LinearDim dim = new LinearDim(dimPlane, point7, point4, new Point3D(dimPoint.X + 500, dimPoint.Y, dimPoint.Z), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(1, 0, 1);
            }
            else if (strGaugeCode.Equals("W1"))
            {
                // W1 uses the closing floor line (index 8). The plane is turned by -pi/2, and the
                // dimension line lies 500 toward -X, opposite the W dimension.
                BuildHelper.GetFormulaBuildLine(this, 8, "", ref _lineBottom08);
                Plane dimPlane = Plane.XY;
                dimPlane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                Point3D startPoint = _lineBottom08.StartBasePoint.BasePoint3D;
                Point3D endPoint = _lineBottom08.EndBasePoint.BasePoint3D;
                Point3D dimPoint = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                LinearDim dim = new LinearDim(dimPlane, startPoint, endPoint, new Point3D(dimPoint.X - 500, dimPoint.Y, dimPoint.Z), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(-1, 0, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // H uses ridge point 1 (point index 17) and measures to the point (ridge X, 0, 0).
                // The label sits 1000 before the ridge X at half its Z, and the view vector is -Y.
                BuildHelper.GetFormulaBuildPointRidge(this, 17, strGaugeCode, ref _ridgePoint1);
                Plane dimPlane = Plane.ZX;
                Point3D ridgePoint = _ridgePoint1.BasePoint3D;
                Point3D dimPoint = new Point3D(ridgePoint.X - 1000, ridgePoint.Y, ridgePoint.Z / 2);
                LinearDim dim = new LinearDim(dimPlane, ridgePoint, new Point3D(ridgePoint.X, 0, 0), new Point3D(dimPoint.X, dimPoint.Y, dimPoint.Z), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("H1"))
            {
                // H1 uses the first pillar (line index 9) on a ZX plane turned by pi about Z. The
                // dimension line is offset 200 toward -X.
                BuildHelper.GetFormulaBuildLine(this, 9, strGaugeCode, ref _linePillar01);
                Plane dimPlane = Plane.ZX;
                dimPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D startPoint = _linePillar01.StartBasePoint.BasePoint3D;
                Point3D endPoint = _linePillar01.EndBasePoint.BasePoint3D;
                Point3D dimPoint = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
                LinearDim dim = new LinearDim(dimPlane, startPoint, endPoint, new Point3D(dimPoint.X - 200, dimPoint.Y, dimPoint.Z), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(0, -1, 0);
            }
            else if (strGaugeCode.Equals("D1"))
            {
                // D1 measures from the midpoint of lineTop08 (line index 24) to ridge point 1. The
                // ZX plane is turned -pi/2 about Y and then pi about Z, and the dimension line is
                // raised 200.
                BuildHelper.GetFormulaBuildPointRidge(this, 17, strGaugeCode, ref _ridgePoint1);
                BuildHelper.GetFormulaBuildLine(this, 24, "", ref _lineTop08);
                Plane dimPlane = Plane.ZX;
                dimPlane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                dimPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D ridgePoint = _ridgePoint1.BasePoint3D;
                Point3D startPoint = _lineTop08.StartBasePoint.BasePoint3D;
                Point3D endPoint = _lineTop08.EndBasePoint.BasePoint3D;
                // The anchor X is halfway between the ridge point and the start of lineTop08, at
                // the ridge point's Y and Z.
                Point3D dimPoint = new Point3D((ridgePoint.X + startPoint.X) / 2, ridgePoint.Y, ridgePoint.Z);
                LinearDim dim = new LinearDim(dimPlane, new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2), ridgePoint, new Point3D(dimPoint.X, dimPoint.Y, dimPoint.Z + 200), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("D2"))
            {
                // D2 repeats the D1 construction with ridge point 2 (index 18) and lineTop06
                // (index 22), but takes the anchor midway in Y instead of X.
                BuildHelper.GetFormulaBuildPointRidge(this, 18, "", ref _ridgePoint2);
                BuildHelper.GetFormulaBuildLine(this, 22, "", ref _lineTop06);
                Plane dimPlane = Plane.ZX;
                dimPlane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
                dimPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D ridgePoint = _ridgePoint2.BasePoint3D;
                Point3D startPoint = _lineTop06.StartBasePoint.BasePoint3D;
                Point3D endPoint = _lineTop06.EndBasePoint.BasePoint3D;
                Point3D dimPoint = new Point3D(ridgePoint.X, (ridgePoint.Y + startPoint.Y) / 2, ridgePoint.Z);
                LinearDim dim = new LinearDim(dimPlane, new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2), ridgePoint, new Point3D(dimPoint.X, dimPoint.Y, dimPoint.Z + 200), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("D3"))
            {
                // D3 uses ridge point 3 (index 19) and lineTop03 (line index 19) on a YZ plane
                // turned by pi about Z, and the view vector leans toward -X.
                BuildHelper.GetFormulaBuildPointRidge(this, 19, "", ref _ridgePoint3);
                BuildHelper.GetFormulaBuildLine(this, 19, "", ref _lineTop03);
                Plane dimPlane = Plane.YZ;
                dimPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D ridgePoint = _ridgePoint3.BasePoint3D;
                Point3D startPoint = _lineTop03.StartBasePoint.BasePoint3D;
                Point3D endPoint = _lineTop03.EndBasePoint.BasePoint3D;
                Point3D dimPoint = new Point3D(ridgePoint.X, (ridgePoint.Y + startPoint.Y) / 2, ridgePoint.Z);
                LinearDim dim = new LinearDim(dimPlane, new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2), ridgePoint, new Point3D(dimPoint.X, dimPoint.Y, dimPoint.Z + 200), 300);
                dim.LineWeight = 5;
                bpage.ViewLayout.Labels.Add(new LeaderAndText(dimPoint, strGaugeCode, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0)));
                bpage.ViewLayout.Entities.Add(dim, 15, Color.Red);
                dir = new Vector3D(-1, 0, 1);
            }

            // Runs for every code, including unknown ones. SetView receives the chosen direction
            // together with true, 10 and false.
            bpage.ViewLayout.SetView(dir, true, 10, false);
        }

        /// <summary>
        /// Rebuilds the Gauges list from scratch with ten entries in the order L, L1, L2, W, W1, H,
        /// H1, D1, D2, D3. Each entry pairs a LinearDim whose own text is blanked with a label
        /// showing the code, a colon and the measured distance, plus a view type. Unlike
        /// SelectedHouseGauge, it adds nothing to the view layout. It offsets by 300 instead of 500
        /// and places each label at the offset point, not at the midpoint.
        /// </summary>
        public override void CreateGauge()
        {
            string gaugeText;
            Point3D startPoint;
            Point3D endPoint;
            Point3D ridgePoint;

            // Clearing first means repeated calls replace the gauges instead of adding duplicates.
            Gauges.Clear();

            gaugeText = "L";
            // Refreshes line index 7 before reading its endpoints, as SelectedHouseGauge does.
            BuildHelper.GetFormulaBuildLine(this, 7, gaugeText, ref _lineBottom07);
            Plane LPlane = Plane.XY;
            LPlane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            startPoint = _lineBottom07.StartBasePoint.BasePoint3D;
            endPoint = _lineBottom07.EndBasePoint.BasePoint3D;
            // The label point is the edge midpoint pushed 300 in +Y, and the same point also sets
            // where the dimension line lies.
            Point3D LPoint = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2 + 300, (startPoint.Z + endPoint.Z) / 2);
            LinearDim LLinearDim = new LinearDim(LPlane, startPoint, endPoint, new Point3D(LPoint.X, LPoint.Y, LPoint.Z), 300);
            LLinearDim.LineWeight = 5;
            // A single space as TextOverride hides the dimension's own number, so the value
            // appears only in the gauge label.
            LLinearDim.TextOverride = " ";
            // Format 0.## keeps at most two decimals and drops trailing zeros. A distance of
            // 1234.567 gives "L:1234.57", and 1200 gives "L:1200".
            string LText = gaugeText + ":" + LLinearDim.Distance.ToString("0.##");
            BuildGauge LGauge = new BuildGauge();
            LGauge.Name = gaugeText;
            LGauge.GaugeLabel = new LeaderAndText(LPoint, LText, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            // The gauge holds the dimension as BaseEntity and the label separately; the view type
            // constant decides its ViewType.
            LGauge.BaseEntity = LLinearDim;
            LGauge.ViewType = GaugeViewRear;
            Gauges.Add(LGauge);

            gaugeText = "L1";
            BuildHelper.GetFormulaBuildLine(this, 1, gaugeText, ref _lineBottom01);
            startPoint = _lineBottom01.StartBasePoint.BasePoint3D;
            endPoint = _lineBottom01.EndBasePoint.BasePoint3D;
            Point3D L1Point = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2 - 300, (startPoint.Z + endPoint.Z) / 2);
            LinearDim L1LinearDim = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(L1Point.X, L1Point.Y, L1Point.Z), 300);
            L1LinearDim.LineWeight = 5;
            L1LinearDim.TextOverride = " ";
            string L1Text = gaugeText + ":" + L1LinearDim.Distance.ToString("0.##");
            BuildGauge L1Gauge = new BuildGauge();
            L1Gauge.Name = gaugeText;
            L1Gauge.GaugeLabel = new LeaderAndText(L1Point, L1Text, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            L1Gauge.BaseEntity = L1LinearDim;
            L1Gauge.ViewType = GaugeViewFront;
            Gauges.Add(L1Gauge);

            gaugeText = "L2";
            // L2 repeats L1's placement on line index 5.
            BuildHelper.GetFormulaBuildLine(this, 5, gaugeText, ref _lineBottom05);
            startPoint = _lineBottom05.StartBasePoint.BasePoint3D;
            endPoint = _lineBottom05.EndBasePoint.BasePoint3D;
            Point3D L2Point = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2 - 300, (startPoint.Z + endPoint.Z) / 2);
            LinearDim L2LinearDim = new LinearDim(Plane.XY, startPoint, endPoint, new Point3D(L2Point.X, L2Point.Y, L2Point.Z), 300);
            L2LinearDim.LineWeight = 5;
            L2LinearDim.TextOverride = " ";
            string L2Text = gaugeText + ":" + L2LinearDim.Distance.ToString("0.##");
            BuildGauge L2Gauge = new BuildGauge();
            L2Gauge.Name = gaugeText;
            L2Gauge.GaugeLabel = new LeaderAndText(L2Point, L2Text, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            L2Gauge.BaseEntity = L2LinearDim;
            L2Gauge.ViewType = GaugeViewFront;
            Gauges.Add(L2Gauge);

            gaugeText = "W";
            // W takes floor points 7 and 4, with the label pushed 300 in +X from point 7 and
            // midway in Y and Z.
            BuildHelper.GetFormulaBuildPointRidge(this, 7, gaugeText, ref _floorPoint7);
            BuildHelper.GetFormulaBuildPointRidge(this, 4, gaugeText, ref _floorPoint4);
            Plane WPlane = Plane.XY;
            WPlane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            startPoint = _floorPoint7.BasePoint3D;
            endPoint = _floorPoint4.BasePoint3D;
            Point3D WPoint = new Point3D(startPoint.X + 300, (endPoint.Y + startPoint.Y) / 2, (endPoint.Z + startPoint.Z) / 2);
            LinearDim WLinearDim = new LinearDim(WPlane, startPoint, endPoint, new Point3D(WPoint.X, WPoint.Y, WPoint.Z), 300);
            WLinearDim.LineWeight = 5;
            WLinearDim.TextOverride = " ";
            string WText = gaugeText + ":" + WLinearDim.Distance.ToString("0.##");
            BuildGauge WGauge = new BuildGauge();
            WGauge.Name = gaugeText;
            WGauge.GaugeLabel = new LeaderAndText(WPoint, WText, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            WGauge.BaseEntity = WLinearDim;
            WGauge.ViewType = GaugeViewRight;
            Gauges.Add(WGauge);

            gaugeText = "W1";
            // W1 measures the closing floor line (index 8), with the label 300 toward -X, on the
            // side opposite W.
            BuildHelper.GetFormulaBuildLine(this, 8, "", ref _lineBottom08);
            Plane W1Plane = Plane.XY;
            W1Plane.Rotate(-Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            startPoint = _lineBottom08.StartBasePoint.BasePoint3D;
            endPoint = _lineBottom08.EndBasePoint.BasePoint3D;
            Point3D W1Point = new Point3D((startPoint.X + endPoint.X) / 2 - 300, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            LinearDim W1LinearDim = new LinearDim(W1Plane, startPoint, endPoint, new Point3D(W1Point.X, W1Point.Y, W1Point.Z), 300);
            W1LinearDim.LineWeight = 5;
            W1LinearDim.TextOverride = " ";
            string W1Text = gaugeText + ":" + W1LinearDim.Distance.ToString("0.##");
            BuildGauge W1Gauge = new BuildGauge();
            W1Gauge.Name = gaugeText;
            W1Gauge.GaugeLabel = new LeaderAndText(W1Point, W1Text, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            W1Gauge.BaseEntity = W1LinearDim;
            W1Gauge.ViewType = GaugeViewLeft;
            Gauges.Add(W1Gauge);

            gaugeText = "H";
            // H measures from ridge point 1 to the point with the same X and Y at Z 0, so the two
            // ends differ only in Z. The label sits at X -300 and half the ridge Z.
            BuildHelper.GetFormulaBuildPointRidge(this, 17, gaugeText, ref _ridgePoint1);
            Plane HPlane = Plane.ZX;
            ridgePoint = _ridgePoint1.BasePoint3D;
            Point3D HPoint = new Point3D(-300, ridgePoint.Y, ridgePoint.Z / 2);
            LinearDim HLinearDim = new LinearDim(HPlane, ridgePoint, new Point3D(ridgePoint.X, ridgePoint.Y, 0), new Point3D(HPoint.X, HPoint.Y, HPoint.Z), 300);
            HLinearDim.LineWeight = 5;
            HLinearDim.TextOverride = " ";
            string HText = gaugeText + ":" + HLinearDim.Distance.ToString("0.##");
            BuildGauge HGauge = new BuildGauge();
            HGauge.Name = gaugeText;
            HGauge.GaugeLabel = new LeaderAndText(HPoint, HText, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            HGauge.BaseEntity = HLinearDim;
            HGauge.ViewType = GaugeViewFront;
            Gauges.Add(HGauge);

            gaugeText = "H1";
            BuildHelper.GetFormulaBuildLine(this, 9, gaugeText, ref _linePillar01);
            Plane H1Plane = Plane.ZX;
            H1Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            startPoint = _linePillar01.StartBasePoint.BasePoint3D;
            endPoint = _linePillar01.EndBasePoint.BasePoint3D;
            Point3D H1Point = new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2);
            LinearDim H1LinearDim = new LinearDim(H1Plane, startPoint, endPoint, new Point3D(H1Point.X - 200, H1Point.Y, H1Point.Z), 300);
            H1LinearDim.LineWeight = 5;
            H1LinearDim.TextOverride = " ";
            string H1Text = gaugeText + ":" + H1LinearDim.Distance.ToString("0.##");
            BuildGauge H1Gauge = new BuildGauge();
            H1Gauge.Name = gaugeText;
            H1Gauge.GaugeLabel = new LeaderAndText(H1Point, H1Text, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            H1Gauge.BaseEntity = H1LinearDim;
            H1Gauge.ViewType = GaugeViewFront;
            Gauges.Add(H1Gauge);

            gaugeText = "D1";
            // D1 measures from the midpoint of lineTop08 to ridge point 1. The label lies halfway
            // in X between the ridge point and the line start, raised 300 above the ridge.
            BuildHelper.GetFormulaBuildPointRidge(this, 17, gaugeText, ref _ridgePoint1);
            BuildHelper.GetFormulaBuildLine(this, 24, "", ref _lineTop08);
            Plane D1Plane = Plane.ZX;
            D1Plane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            D1Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            ridgePoint = _ridgePoint1.BasePoint3D;
            startPoint = _lineTop08.StartBasePoint.BasePoint3D;
            endPoint = _lineTop08.EndBasePoint.BasePoint3D;
            Point3D D1Point = new Point3D((ridgePoint.X + startPoint.X) / 2, ridgePoint.Y, ridgePoint.Z + 300);
            LinearDim D1LinearDim = new LinearDim(D1Plane, new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2), ridgePoint, new Point3D(D1Point.X, D1Point.Y, D1Point.Z), 300);
            D1LinearDim.LineWeight = 5;
            D1LinearDim.TextOverride = " ";
            string D1Text = gaugeText + ":" + D1LinearDim.Distance.ToString("0.##");
            BuildGauge D1Gauge = new BuildGauge();
            D1Gauge.Name = gaugeText;
            D1Gauge.GaugeLabel = new LeaderAndText(D1Point, D1Text, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            D1Gauge.BaseEntity = D1LinearDim;
            D1Gauge.ViewType = GaugeViewFront;
            Gauges.Add(D1Gauge);

            gaugeText = "D2";
            // D2 repeats the D1 construction with ridge point 2 and lineTop06 and keeps the Front
            // view type.
            BuildHelper.GetFormulaBuildPointRidge(this, 18, "", ref _ridgePoint2);
            BuildHelper.GetFormulaBuildLine(this, 22, "", ref _lineTop06);
            Plane D2Plane = Plane.ZX;
            D2Plane.Rotate(-Math.PI / 2, Vector3D.AxisY, Point3D.Origin);
            D2Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            ridgePoint = _ridgePoint2.BasePoint3D;
            startPoint = _lineTop06.StartBasePoint.BasePoint3D;
            endPoint = _lineTop06.EndBasePoint.BasePoint3D;
            Point3D D2Point = new Point3D((ridgePoint.X + startPoint.X) / 2, ridgePoint.Y, ridgePoint.Z + 300);
            LinearDim D2LinearDim = new LinearDim(D2Plane, new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2), ridgePoint, new Point3D(D2Point.X, D2Point.Y, D2Point.Z), 300);
            D2LinearDim.LineWeight = 5;
            D2LinearDim.TextOverride = " ";
            string D2Text = gaugeText + ":" + D2LinearDim.Distance.ToString("0.##");
            BuildGauge D2Gauge = new BuildGauge();
            D2Gauge.Name = gaugeText;
            D2Gauge.GaugeLabel = new LeaderAndText(D2Point, D2Text, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            D2Gauge.BaseEntity = D2LinearDim;
            D2Gauge.ViewType = GaugeViewFront;
            Gauges.Add(D2Gauge);

            gaugeText = "D3";
            // D3 uses ridge point 3 and lineTop03 on a rotated YZ plane, with the label midway in
            // Y and 300 above the ridge, and the Right view type.
            BuildHelper.GetFormulaBuildPointRidge(this, 19, "", ref _ridgePoint3);
            BuildHelper.GetFormulaBuildLine(this, 19, "", ref _lineTop03);
            Plane D3Plane = Plane.YZ;
            D3Plane.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            ridgePoint = _ridgePoint3.BasePoint3D;
            startPoint = _lineTop03.StartBasePoint.BasePoint3D;
            endPoint = _lineTop03.EndBasePoint.BasePoint3D;
            Point3D D3Point = new Point3D(ridgePoint.X, (ridgePoint.Y + startPoint.Y) / 2, ridgePoint.Z + 300);
            LinearDim D3LinearDim = new LinearDim(D3Plane, new Point3D((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2, (startPoint.Z + endPoint.Z) / 2), ridgePoint, new Point3D(D3Point.X, D3Point.Y, D3Point.Z), 300);
            D3LinearDim.LineWeight = 5;
            D3LinearDim.TextOverride = " ";
            string D3Text = gaugeText + ":" + D3LinearDim.Distance.ToString("0.##");
            BuildGauge D3Gauge = new BuildGauge();
            D3Gauge.Name = gaugeText;
            D3Gauge.GaugeLabel = new LeaderAndText(D3Point, D3Text, new System.Drawing.Font("Tahoma", 20f), Color.Red, new Vector2D(0, 0));
            D3Gauge.BaseEntity = D3LinearDim;
            D3Gauge.ViewType = GaugeViewRight;
            Gauges.Add(D3Gauge);
        }

        /// <summary>
        /// Returns every parameter under the same name the formula strings in InitHourse use, and
        /// each name appearing there (L, L1, L2, W, W1, H, H1, D3) has a key. float.ToString()
        /// formats with the current culture, so the decimal separator follows it.
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            Dictionary<string, string> parmsDict = new Dictionary<string, string>
            {
                { "H", this.H.ToString() },
                { "H1", this.H1.ToString() },
                { "L", this.L.ToString() },
                { "L1", this.L1.ToString() },
                { "L2", this.L2.ToString() },
                { "W", this.W.ToString() },
                { "W1", this.W1.ToString() },
                { "D1", this.D1.ToString() },
                { "D2", this.D2.ToString() },
                { "D3", this.D3.ToString() }
            };
            return parmsDict;
        }

        /// <summary>
        /// Starts from the base vector and replaces it when the face name contains one of the
        /// markers 面01 to 面08. The checks run in order, so the first marker found wins; names
        /// without a marker keep the base result.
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
                // The 面02 face gets a vector with a -X component and the 面04 face one with +X;
                // every other marker gets (0,-1,1).
                view = new Vector3D(-1, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                view = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面04"))
            {
                view = new Vector3D(1, -1, 1);
            }
            else if (face.Name.Contains("面05"))
            {
                view = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                view = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面07"))
            {
                view = new Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面08"))
            {
                view = new Vector3D(0, -1, 1);
            }

            return view;
        }

        /// <summary>
        /// Writes the base state first, then the ten parameters as named floats. Deserialize reads
        /// the same names in the same order, so a new parameter has to be added to both methods.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            writer.WriteFloat("H", this.H);
            writer.WriteFloat("H1", this.H1);
            writer.WriteFloat("W", this.W);
            writer.WriteFloat("W1", this.W1);
            writer.WriteFloat("L", this.L);
            writer.WriteFloat("L1", this.L1);
            writer.WriteFloat("L2", this.L2);
            writer.WriteFloat("D1", this.D1);
            writer.WriteFloat("D2", this.D2);
            writer.WriteFloat("D3", this.D3);
        }
        /// <summary>
        /// Restores the base state first, then reads each parameter back under the key Serialize
        /// wrote, assigning it through the plain property setters.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            this.H = reader.ReadFloat("H");
            this.H1 = reader.ReadFloat("H1");
            this.W = reader.ReadFloat("W");
            this.W1 = reader.ReadFloat("W1");
            this.L = reader.ReadFloat("L");
            this.L1 = reader.ReadFloat("L1");
            this.L2 = reader.ReadFloat("L2");
            this.D1 = reader.ReadFloat("D1");
            this.D2 = reader.ReadFloat("D2");
            this.D3 = reader.ReadFloat("D3");
        }
    }
}
