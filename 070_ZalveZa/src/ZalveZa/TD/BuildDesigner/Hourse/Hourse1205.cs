/*
 * Defines room type 1205, which has five float dimensions (L, W, W1, H, H1) and an outline of six
 * floor points, six pillar lines, six top lines and one dividing top line. That outline is closed
 * by six side faces and two top faces. InitHourse builds this geometry on the page returned by
 * FindPage and keeps five of the lines in fields. CreateGauge and SelectedHouseGauge later pass
 * those fields through BuildHelper.GetFormulaBuildLine and measure between their end points.
 * CreateGauge rebuilds the whole Gauges list, while SelectedHouseGauge draws one red dimension for
 * the chosen code and turns the view toward it. ReadBuildHouseParmValue, Serialize and Deserialize
 * share the same five key strings, and the line length formulas are written in those same keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;     //用于设置属性在PropertyGrid中是否可见
using devDept.Geometry;  //用于几何点，代表几何走向（平行，垂直，重合...）
using devDept.Eyeshot.Entities; //用于几何点的连接
using devDept.Eyeshot.Labels;  //用于在图形中标记标签
using devDept.Eyeshot.Translators;
using devDept.Graphics;  //用于颜色定义
using System.Drawing;   //用于颜色定义
using devDept.Eyeshot;  //用于视图层中的结构
using ZalveZa.TD.BuildDesigner.Utils; //外部核心工具类，内含在房型类创建和绘制时直接引用的类。

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// 类描述：1205型房间数据
    /// 房型代码：1205
    /// </summary>
    public class Hourse1205 : BuildHourse
    {
        /// <summary>
        /// Creates a room with no page; every method below reaches the page only through FindPage,
        /// so that lookup has to yield a BuildPage before InitHourse or the gauge methods run.
        /// </summary>
        public Hourse1205()
        {
        }

        /// <summary>
        /// Passes the page to the BuildHourse base constructor; this class keeps no page field of
        /// its own.
        /// </summary>
        public Hourse1205(BuildPage page)
            : base(page)
        {
        }

        #region 私有属性.
        /// <summary>
        /// Backs TotalWidth, published and serialized as key "L"; the field names do not match the
        /// property names, so trace a key through the property, not the field.
        /// </summary>
        private float length;  //房间总宽度
        /// <summary>
        /// Backs Depth, key "W", which is the formula length of the closing floor line and part of
        /// "W-W1".
        /// </summary>
        private float width;  //房间深度
        /// <summary>
        /// Backs TotalHeight, key "H", the formula height of the pillars over baseP, baseP5 and
        /// baseP6.
        /// </summary>
        private float height;  //房间总高度
        /// <summary>
        /// Backs FrontHeight, key "H1", the formula height of the pillars over baseP2, baseP3 and
        /// baseP4.
        /// </summary>
        private float height2;  //房间正面高度
        /// <summary>
        /// Backs LeftWidth, key "W1", which appears in three floor length formulas.
        /// </summary>
        private float width2;  //房间左侧宽度
        /// <summary>
        /// The five line fields are first assigned in InitHourse. Before each use they are passed
        /// by ref to BuildHelper.GetFormulaBuildLine, which may replace them. This one starts as
        /// the floor line baseP5 to baseP6 (formula "L") and is measured by the "L" gauge.
        /// </summary>
        private BuildLine pillarLineWL2Filter;
        /// <summary>
        /// Starts as the closing floor line baseP6 to baseP (formula "W") and is measured by the
        /// "W" gauge.
        /// </summary>
        private BuildLine baseLineF;
        /// <summary>
        /// Starts as the first floor line baseP to baseP2 (formula "W1") and is measured by the
        /// "W1" gauge.
        /// </summary>
        private BuildLine topSideLineWL2Filter;
        /// <summary>
        /// Starts as the pillar over baseP (formula "H") and is measured by the "H" gauge.
        /// </summary>
        private BuildLine filterSideLine;
        /// <summary>
        /// Starts as the pillar over baseP2 (formula "H1") and is measured by the "H1" gauge.
        /// </summary>
        private BuildLine topL2Line;
        #endregion


        #region 外部定义属性
        /// <summary>
        /// The numeric prefixes in DisplayName keep the PropertyGrid listing in the order 1 to 5
        /// when it sorts by name.
        /// </summary>
        [DisplayName("1:总宽度L")]
        [Browsable(true)]
        public float TotalWidth
        {
            get { return length; }
            set { length = value; }
        }

        [Browsable(true)]
        [DisplayName("2:深度W")]
        public float Depth
        {
            get { return width; }
            set { width = value; }
        }

        [Browsable(true)]
        [DisplayName("3:左侧宽度W1")]
        public float LeftWidth
        {
            get { return width2; }
            set { width2 = value; }
        }

        [Browsable(true)]
        [DisplayName("4:正面高度H1")]
        public float FrontHeight
        {
            get { return height2; }
            set { height2 = value; }
        }


        [Browsable(true)]
        [DisplayName("5:总高度H")]
        public float TotalHeight
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Constant type code 1205, the same code named in the class description.
        /// </summary>
        public override int HourseUnitID
        {
            get { return 1205; }
        }
        #endregion


        #region 抽象接口实现
        /// <summary>
        /// 本函数由系统自动调用，初始化读取房间数据（继承BuildHouse后，重写该函数）
        /// </summary>
        public override void InitHourse()
        {
            // If FindPage returns something other than a BuildPage, the cast throws
            // InvalidCastException; a null page fails at the first InsertPoint.
            BuildPage page = (BuildPage)this.FindPage();

            //创建房间轮廓

            #region 创建房间地面基本点坐标
            Point3D point_3D = new Point3D(0, 0, 0);
            // All six floor points lie at Z = 0 and later serve as the lower ends of the six
            // pillar lines.
            Point3D point_3D2 = new Point3D(300, 0, 0);
            Point3D point_3D3 = new Point3D(300, 200, 0);
            Point3D point_3D4 = new Point3D(220, 200, 0);
            Point3D point_3D5 = new Point3D(300, 200, 0);
            Point3D point_3D6 = new Point3D(220, 200, 0);
            #endregion

            #region 创建房间地面基本点对象
            // Each point is inserted as a FloorPoint owned by this room, and the returned entity
            // is cast to an Eyeshot Point so the lines below can join them.
            devDept.Eyeshot.Entities.Point baseP = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point baseP2 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D2, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point baseP3 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D3, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point baseP4 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D4, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point baseP5 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D5, enPointMode.FloorPoint);
            devDept.Eyeshot.Entities.Point baseP6 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D6, enPointMode.FloorPoint);
            // Each BuildPoint is constructed around one floor point, and the new object is not
            // stored anywhere in this method.
            new BuildPoint(baseP);
            new BuildPoint(baseP2);
            new BuildPoint(baseP3);
            new BuildPoint(baseP4);
            new BuildPoint(baseP5);
            new BuildPoint(baseP6);
            #endregion

            #region 创建房间地面线对象并输入长度公式
            // The lines join consecutive floor points in the order baseP, baseP2 … baseP6 and back
            // to baseP, forming one closed loop. If EntityData is not a BuildLine, "as" yields
            // null and the next assignment throws.
            BuildLine line_3D = page.InsertLine(this, baseP, baseP2, enLineMode.FloorBase).EntityData as BuildLine;
            // Length formulas are strings written in the keys from ReadBuildHouseParmValue. Going
            // round the loop they read W1, W-W1, L-W1, W1, L, W. With L=3000, W=2000 and W1=800
            // the six expressions evaluate to 800, 1200, 2200, 800, 3000 and 2000. Renaming a key
            // means editing every formula that uses it.
            line_3D.InputLengthFormula = "W1";
            BuildLine line_3D2 = page.InsertLine(this, baseP2, baseP3, enLineMode.FloorBase).EntityData as BuildLine;
            line_3D2.InputLengthFormula = "W-W1";
            BuildLine line_3D3 = page.InsertLine(this, baseP3, baseP4, enLineMode.FloorBase).EntityData as BuildLine;
            line_3D3.InputLengthFormula = "L-W1";
            BuildLine line_3D4 = page.InsertLine(this, baseP4, baseP5, enLineMode.FloorBase).EntityData as BuildLine;
            line_3D4.InputLengthFormula = "W1";
            BuildLine line_3D5 = page.InsertLine(this, baseP5, baseP6, enLineMode.FloorBase).EntityData as BuildLine;
            line_3D5.InputLengthFormula = "L";
            BuildLine line_3D6 = page.InsertLine(this, baseP6, baseP, enLineMode.FloorBase).EntityData as BuildLine;
            line_3D6.InputLengthFormula = "W";
            // Marks the line that returns to baseP as the one closing the floor loop.
            line_3D6.BuildLineType = enBuildLineType.CloseLine;
            #endregion

            #region 修改地面线起始角公式
            // Start angles are constant formula strings; line_3D3, from baseP3 to baseP4, is the
            // only line set to 270, and all others are 90.
            line_3D.InputStartAngleFormula = "90";
            line_3D2.InputStartAngleFormula = "90";
            line_3D3.InputStartAngleFormula = "270";
            line_3D4.InputStartAngleFormula = "90";
            line_3D5.InputStartAngleFormula = "90";
            line_3D6.InputStartAngleFormula = "90";
            #endregion

            // One call applies the same face sides and four numeric settings to all six floor
            // lines, listed in loop order.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0.0f, 0.0f, 0.0f, 0.0f, line_3D, line_3D2, line_3D3, line_3D4, line_3D5, line_3D6);

            // Keeps the floor lines used later by the "L", "W" and "W1" gauges.
            pillarLineWL2Filter = line_3D5;
            baseLineF = line_3D6;
            topSideLineWL2Filter = line_3D;

            #region 创建房间主侧面基本点坐标
            // Every upper point is created at Z = 200; they become the top ends of the pillars.
            Point3D point_3D7 = new Point3D(0, 0, 200);
            Point3D point_3D8 = new Point3D(300, 0, 200);
            Point3D point_3D9 = new Point3D(0, 0, 200);
            Point3D point_3D10 = new Point3D(300, 0, 200);
            Point3D point_3D11 = new Point3D(0, 0, 200);
            Point3D point_3D12 = new Point3D(300, 0, 200);
            #endregion

            #region 创建房间主侧面基本点对象
            // Inserted as MainSidePoint rather than FloorPoint; baseP7 to baseP12 pair with baseP
            // to baseP6, in the same order, through the pillar lines.
            devDept.Eyeshot.Entities.Point baseP7 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D7, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point baseP8 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D8, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point baseP9 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D9, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point baseP10 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D10, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point baseP11 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D11, enPointMode.MainSidePoint);
            devDept.Eyeshot.Entities.Point baseP12 = (devDept.Eyeshot.Entities.Point)page.InsertPoint(this, point_3D12, enPointMode.MainSidePoint);
            #endregion

            #region 创建房间柱线对象并输入高度公式
            // Pillar n runs from floor point n to upper point n+6. The pillars at baseP, baseP5
            // and baseP6 take "H", and those at baseP2, baseP3 and baseP4 take "H1", so the top
            // edge has two heights.
            BuildLine pillarLine = page.InsertLine(this, baseP, baseP7, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine.InputLengthFormula = "H";
            BuildLine pillarLine2 = page.InsertLine(this, baseP2, baseP8, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine2.InputLengthFormula = "H1";
            BuildLine pillarLine3 = page.InsertLine(this, baseP3, baseP9, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine3.InputLengthFormula = "H1";
            BuildLine pillarLine4 = page.InsertLine(this, baseP4, baseP10, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine4.InputLengthFormula = "H1";
            BuildLine pillarLine5 = page.InsertLine(this, baseP5, baseP11, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine5.InputLengthFormula = "H";
            BuildLine pillarLine6 = page.InsertLine(this, baseP6, baseP12, enLineMode.PillarLine).EntityData as BuildLine;
            pillarLine6.InputLengthFormula = "H";
            #endregion

            // All six pillars get identical settings in one call, with face sides reversed
            // compared with the floor lines.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125.0f, 0.0f, 0.0f, 125.0f, pillarLine, pillarLine2, pillarLine3, pillarLine4, pillarLine5, pillarLine6);

            // Keeps the pillar over baseP for the "H" gauge and the pillar over baseP2 for the
            // "H1" gauge.
            filterSideLine = pillarLine;
            topL2Line = pillarLine2;

            #region 创建主侧面线对象
            // The top lines join the upper points in the same cyclic order as the floor loop, from
            // baseP7 round to baseP7, so top line n pairs with floor line n.
            BuildLine sideLine = page.InsertLine(this, baseP7, baseP8, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine sideLine2 = page.InsertLine(this, baseP8, baseP9, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine sideLine3 = page.InsertLine(this, baseP9, baseP10, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine sideLine4 = page.InsertLine(this, baseP10, baseP11, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine sideLine5 = page.InsertLine(this, baseP11, baseP12, enLineMode.MainSideLine).EntityData as BuildLine;
            BuildLine sideLine6 = page.InsertLine(this, baseP12, baseP7, enLineMode.MainSideLine).EntityData as BuildLine;
            #endregion

            // The six top lines share one set of settings.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80.0f, 0.0f, 0.0f, 80.0f, sideLine, sideLine2, sideLine3, sideLine4, sideLine5, sideLine6);

            #region 创建顶面分隔线对象
            // tipLine joins baseP9 to baseP12 across the top, dividing the top outline into the
            // two loops used by the top faces below.
            BuildLine tipLine = page.InsertLine(this, baseP9, baseP12, enLineMode.TipSideLine).EntityData as BuildLine;
            #endregion

            // tipLine gets its own settings, separate from the other top lines.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 40.0f, 40.0f, 0.0f, 80.0f, tipLine);

            #region 创建房间侧面
            // Side face n is bounded by floor line n, the pillar at that line's end, top line n
            // and the pillar at its start, so the four edges meet corner to corner. The last face
            // wraps round from pillarLine6 to pillarLine.
            page.InsertSurface(this, enSurfaceMode.SideFace, line_3D.BaseLine, pillarLine2.BaseLine, sideLine.BaseLine, pillarLine.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line_3D2.BaseLine, pillarLine3.BaseLine, sideLine2.BaseLine, pillarLine2.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line_3D3.BaseLine, pillarLine4.BaseLine, sideLine3.BaseLine, pillarLine3.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line_3D4.BaseLine, pillarLine5.BaseLine, sideLine4.BaseLine, pillarLine4.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line_3D5.BaseLine, pillarLine6.BaseLine, sideLine5.BaseLine, pillarLine5.BaseLine);
            page.InsertSurface(this, enSurfaceMode.SideFace, line_3D6.BaseLine, pillarLine.BaseLine, sideLine6.BaseLine, pillarLine6.BaseLine);
            #endregion

            #region 创建房间顶面
            // First top loop: sideLine6 (baseP12 to baseP7), sideLine (to baseP8), sideLine2 (to
            // baseP9), then tipLine back to baseP12. The second loop uses sideLine3, sideLine4 and
            // sideLine5 with tipLine, covering baseP9 to baseP12. Both faces share tipLine.
            page.InsertSurface(this, enSurfaceMode.TopFace, sideLine6.BaseLine, sideLine.BaseLine, sideLine2.BaseLine, tipLine.BaseLine);
            page.InsertSurface(this, enSurfaceMode.TopFace, sideLine5.BaseLine, sideLine4.BaseLine, sideLine3.BaseLine, tipLine.BaseLine);
            #endregion
        }

        /// <summary>
        /// 本函数由系统自动调用，返回当前属性数据至属性表（继承BuildHouse后，重写该函数）
        /// </summary>
        public override Dictionary<string, string> ReadBuildHouseParmValue()
        {
            // A new dictionary is built on each call. float.ToString() follows the current
            // culture, so a value of 2.5 can appear as "2,5" under a comma-decimal culture.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("H", this.TotalHeight.ToString()); //这个属性名不能修改
            dic.Add("L", this.TotalWidth.ToString());//这个属性名不能修改
            dic.Add("W", this.Depth.ToString()); //这个属性名不能修改
            dic.Add("W1", this.LeftWidth.ToString());//这个属性名不能修改
            dic.Add("H1", this.FrontHeight.ToString());//这个属性名不能修改
            return dic;
        }

        /// <summary>
        /// 本函数由系统自动调用，用于选中图元后进入尺寸的方法，一般不需要重写
        /// </summary>
        /// <param name="strGaugeCode">BuildGauge.GaugeCode (非必须)</param>
        public override void SelectedHouseGauge(string strGaugeCode)
        {
            // The base handling runs first. The house gauge label layer is then removed and all
            // view labels are cleared, so labels from an earlier selection do not stay on screen.
            base.SelectedHouseGauge(strGaugeCode);
            // The view looks straight down Z by default. It stays that way when strGaugeCode
            // matches none of the five codes, and then only the clearing and the view change take
            // effect.
            Vector3D viewVector = new Vector3D(0, 0, 1);
            BuildPage page = (BuildPage)this.FindPage();
            TDLayerIndex.RemoveWithLayerIndex(page.ViewLayout, enTDLayerIndex.HouseGaugeLabel);
            page.ViewLayout.Labels.Clear();

            // strGaugeCode must not be null, since Equals is called on it. The comparison is
            // case-sensitive, so "w" matches no branch.
            if (strGaugeCode.Equals("W"))
            {
                // The ref field may be replaced here; the midpoint and dimension below use
                // whatever line it holds afterwards.
                BuildHelper.GetFormulaBuildLine(this, 6, strGaugeCode, ref baseLineF);
                Plane plane = Plane.XY;
                // Turns the XY plane a quarter turn about Z at the origin, and the "W" dimension
                // is laid out in that turned plane.
                plane.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
                // The midpoint is the average of the end coordinates. A line from (220,200,0) to
                // (0,0,0) gives (110,100,0), and the dimension line point 500 units toward -X is
                // (-390,100,0).
                Point3D baseEndP = new Point3D((baseLineF.StartBasePoint.BasePoint3D.X + baseLineF.EndBasePoint.BasePoint3D.X) / 2, (baseLineF.StartBasePoint.BasePoint3D.Y + baseLineF.EndBasePoint.BasePoint3D.Y) / 2, (baseLineF.StartBasePoint.BasePoint3D.Z + baseLineF.EndBasePoint.BasePoint3D.Z) / 2);
                Point3D dimdata = new Point3D(baseEndP.X - 500, baseEndP.Y, baseEndP.Z);
                LinearDim leaderDim = new LinearDim(plane, baseLineF.StartBasePoint.BasePoint3D, baseLineF.EndBasePoint.BasePoint3D, dimdata, 300);
                leaderDim.LineWeight = 5;
                // The label shows only the code, at the line's midpoint, in red 20-point Tahoma.
                page.ViewLayout.Labels.Add(new LeaderAndText(baseEndP, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                // The dimension is added to the layout entities in red so it stands out from the
                // model.
                page.ViewLayout.Entities.Add(leaderDim, 15, Color.Red);
                // Tilts the view so the dimension on the rotated floor plane can be seen.
                viewVector = new Vector3D(-1, -1, 1);
            }
            else if (strGaugeCode.Equals("H"))
            {
                // The "H" height is dimensioned in the ZX plane, with its line point 500 units
                // toward -X from the pillar midpoint.
                BuildHelper.GetFormulaBuildLine(this, 7, strGaugeCode, ref filterSideLine);
                Plane heightPlane = Plane.ZX;
                Point3D baseEndP = new Point3D((filterSideLine.StartBasePoint.BasePoint3D.X + filterSideLine.EndBasePoint.BasePoint3D.X) / 2, (filterSideLine.StartBasePoint.BasePoint3D.Y + filterSideLine.EndBasePoint.BasePoint3D.Y) / 2, (filterSideLine.StartBasePoint.BasePoint3D.Z + filterSideLine.EndBasePoint.BasePoint3D.Z) / 2);
                Point3D dimdata = new Point3D(baseEndP.X - 500, baseEndP.Y, baseEndP.Z);
                LinearDim heightDim = new LinearDim(heightPlane, filterSideLine.StartBasePoint.BasePoint3D, filterSideLine.EndBasePoint.BasePoint3D, dimdata, 300);
                heightDim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(baseEndP, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(heightDim, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }
            else if (strGaugeCode.Equals("L"))
            {
                // The "L" dimension sits in the floor plane, 500 units toward +Y from the line
                // midpoint.
                BuildHelper.GetFormulaBuildLine(this, 5, strGaugeCode, ref pillarLineWL2Filter);
                Point3D baseLengthP = new Point3D((pillarLineWL2Filter.StartBasePoint.BasePoint3D.X + pillarLineWL2Filter.EndBasePoint.BasePoint3D.X) / 2, (pillarLineWL2Filter.StartBasePoint.BasePoint3D.Y + pillarLineWL2Filter.EndBasePoint.BasePoint3D.Y) / 2, (pillarLineWL2Filter.StartBasePoint.BasePoint3D.Z + pillarLineWL2Filter.EndBasePoint.BasePoint3D.Z) / 2);
                Point3D dimdata = new Point3D(baseLengthP.X, baseLengthP.Y + 500, baseLengthP.Z);
                LinearDim lengthDim = new LinearDim(Plane.XY, pillarLineWL2Filter.StartBasePoint.BasePoint3D, pillarLineWL2Filter.EndBasePoint.BasePoint3D, dimdata, 300);
                lengthDim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(baseLengthP, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(lengthDim, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }

            else if (strGaugeCode.Equals("W1"))
            {
                // The "W1" dimension sits in the floor plane, 500 units toward -Y, the opposite
                // side from "L".
                BuildHelper.GetFormulaBuildLine(this, 1, strGaugeCode, ref topSideLineWL2Filter);
                Point3D baseWP = new Point3D((topSideLineWL2Filter.StartBasePoint.BasePoint3D.X + topSideLineWL2Filter.EndBasePoint.BasePoint3D.X) / 2, (topSideLineWL2Filter.StartBasePoint.BasePoint3D.Y + topSideLineWL2Filter.EndBasePoint.BasePoint3D.Y) / 2, (topSideLineWL2Filter.StartBasePoint.BasePoint3D.Z + topSideLineWL2Filter.EndBasePoint.BasePoint3D.Z) / 2);
                Point3D dimdata = new Point3D(baseWP.X, baseWP.Y - 500, baseWP.Z);
                LinearDim baseDim = new LinearDim(Plane.XY, topSideLineWL2Filter.StartBasePoint.BasePoint3D, topSideLineWL2Filter.EndBasePoint.BasePoint3D, dimdata, 300);
                baseDim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(baseWP, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(baseDim, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }

            else if (strGaugeCode.Equals("H1"))
            {
                // The "H1" pillar is dimensioned in a ZX plane turned half a turn about Z, with
                // the line point 500 units toward +X.
                BuildHelper.GetFormulaBuildLine(this, 8, strGaugeCode, ref topL2Line);
                Plane heightPlan = Plane.ZX;
                heightPlan.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
                Point3D heightF = new Point3D((topL2Line.StartBasePoint.BasePoint3D.X + topL2Line.EndBasePoint.BasePoint3D.X) / 2, (topL2Line.StartBasePoint.BasePoint3D.Y + topL2Line.EndBasePoint.BasePoint3D.Y) / 2, (topL2Line.StartBasePoint.BasePoint3D.Z + topL2Line.EndBasePoint.BasePoint3D.Z) / 2);
                Point3D dimdata = new Point3D(heightF.X + 500, heightF.Y, heightF.Z);
                LinearDim heightFilterDim = new LinearDim(heightPlan, topL2Line.StartBasePoint.BasePoint3D, topL2Line.EndBasePoint.BasePoint3D, dimdata, 300);
                heightFilterDim.LineWeight = 5;
                page.ViewLayout.Labels.Add(new LeaderAndText(heightF, strGaugeCode, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0)));
                page.ViewLayout.Entities.Add(heightFilterDim, 15, Color.Red);
                viewVector = new Vector3D(0, -1, 1);
            }

            // The chosen direction is applied only after the dimension and label are in place.
            page.ViewLayout.SetView(viewVector, true, 10, false);
        }

        /// <summary>
        /// 本函数由系统自动调用，用于根据图元形式自动创建尺寸的方法，一般不需要重写
        /// </summary>
        public override void CreateGauge()
        {
            string gaugeCode;

            // Gauges is emptied first so repeated calls do not pile up entries. Each of the five
            // blocks below adds one gauge, in the order L, W, W1, H, H1.
            Gauges.Clear();

            // Every block follows the same pattern: refresh the line, offset its midpoint by 300,
            // build a LinearDim between the end points, and attach a label reading
            // "code:distance".
            gaugeCode = "L";
            BuildHelper.GetFormulaBuildLine(this, 5, gaugeCode, ref pillarLineWL2Filter);
            // For a line from (300,200,0) to (220,200,0), the midpoint is (260,200,0) and the
            // label point shifted 300 in Y is (260,500,0).
            Point3D baseCP = new Point3D((pillarLineWL2Filter.StartBasePoint.BasePoint3D.X + pillarLineWL2Filter.EndBasePoint.BasePoint3D.X) / 2, (pillarLineWL2Filter.StartBasePoint.BasePoint3D.Y + pillarLineWL2Filter.EndBasePoint.BasePoint3D.Y) / 2 + 300, (pillarLineWL2Filter.StartBasePoint.BasePoint3D.Z + pillarLineWL2Filter.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim lengthGauge = new LinearDim(Plane.XY, pillarLineWL2Filter.StartBasePoint.BasePoint3D, pillarLineWL2Filter.EndBasePoint.BasePoint3D, new Point3D(baseCP.X, baseCP.Y, baseCP.Z), 300);
            lengthGauge.LineWeight = 5;
            // A single space as TextOverride stops the dimension printing its own number, so the
            // value appears only in GaugeLabel.
            lengthGauge.TextOverride = " ";
            // Distance is formatted with "0.##": 3000 gives "L:3000" and 123.456 gives "L:123.46".
            string lengthText = gaugeCode + ":" + lengthGauge.Distance.ToString("0.##");
            BuildGauge lengthBuildGauge = new BuildGauge();
            lengthBuildGauge.Name = gaugeCode;
            lengthBuildGauge.GaugeLabel = new LeaderAndText(baseCP, lengthText, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            lengthBuildGauge.BaseEntity = lengthGauge;
            // Each gauge carries a viewType value cast from an integer; W1, H and H1 share the
            // same value, while L and W each have their own.
            lengthBuildGauge.ViewType = (viewType)19;
            Gauges.Add(lengthBuildGauge);

            // The "W" gauge uses the quarter-turned floor plane, with its label 300 units toward
            // -X.
            gaugeCode = "W";
            BuildHelper.GetFormulaBuildLine(this, 6, gaugeCode, ref baseLineF);
            Plane plan = Plane.XY;
            plan.Rotate(Math.PI / 2, Vector3D.AxisZ, Point3D.Origin);
            Point3D baseDP = new Point3D((baseLineF.StartBasePoint.BasePoint3D.X + baseLineF.EndBasePoint.BasePoint3D.X) / 2 - 300, (baseLineF.StartBasePoint.BasePoint3D.Y + baseLineF.EndBasePoint.BasePoint3D.Y) / 2, (baseLineF.StartBasePoint.BasePoint3D.Z + baseLineF.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim depthGauge = new LinearDim(plan, baseLineF.StartBasePoint.BasePoint3D, baseLineF.EndBasePoint.BasePoint3D, new Point3D(baseDP.X, baseDP.Y, baseDP.Z), 300);
            depthGauge.LineWeight = 5;
            depthGauge.TextOverride = " ";
            string depthText = gaugeCode + ":" + depthGauge.Distance.ToString("0.##");
            BuildGauge depthBuildGauge = new BuildGauge();
            depthBuildGauge.Name = gaugeCode;
            depthBuildGauge.GaugeLabel = new LeaderAndText(baseDP, depthText, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            depthBuildGauge.BaseEntity = depthGauge;
            depthBuildGauge.ViewType = (viewType)23;
            Gauges.Add(depthBuildGauge);

            // The "W1" gauge lies in the floor plane, with its label 300 units toward -Y.
            gaugeCode = "W1";
            BuildHelper.GetFormulaBuildLine(this, 1, gaugeCode, ref topSideLineWL2Filter);
            Point3D leftP = new Point3D((topSideLineWL2Filter.StartBasePoint.BasePoint3D.X + topSideLineWL2Filter.EndBasePoint.BasePoint3D.X) / 2, (topSideLineWL2Filter.StartBasePoint.BasePoint3D.Y + topSideLineWL2Filter.EndBasePoint.BasePoint3D.Y) / 2 - 300, (topSideLineWL2Filter.StartBasePoint.BasePoint3D.Z + topSideLineWL2Filter.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim leftWidthGauge = new LinearDim(Plane.XY, topSideLineWL2Filter.StartBasePoint.BasePoint3D, topSideLineWL2Filter.EndBasePoint.BasePoint3D, new Point3D(leftP.X, leftP.Y, leftP.Z), 300);
            leftWidthGauge.LineWeight = 5;
            leftWidthGauge.TextOverride = " ";
            string leftWidthText = gaugeCode + ":" + leftWidthGauge.Distance.ToString("0.##");
            BuildGauge leftWidthBuildGauge = new BuildGauge();
            leftWidthBuildGauge.Name = gaugeCode;
            leftWidthBuildGauge.GaugeLabel = new LeaderAndText(leftP, leftWidthText, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            leftWidthBuildGauge.BaseEntity = leftWidthGauge;
            leftWidthBuildGauge.ViewType = (viewType)11;
            Gauges.Add(leftWidthBuildGauge);

            // The "H" gauge lies in the ZX plane, with its label 300 units toward -X.
            gaugeCode = "H";
            BuildHelper.GetFormulaBuildLine(this, 7, gaugeCode, ref filterSideLine);
            Plane heightPlan = Plane.ZX;
            Point3D heightP = new Point3D((filterSideLine.StartBasePoint.BasePoint3D.X + filterSideLine.EndBasePoint.BasePoint3D.X) / 2 - 300, (filterSideLine.StartBasePoint.BasePoint3D.Y + filterSideLine.EndBasePoint.BasePoint3D.Y) / 2, (filterSideLine.StartBasePoint.BasePoint3D.Z + filterSideLine.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim heightGauge = new LinearDim(heightPlan, filterSideLine.StartBasePoint.BasePoint3D, filterSideLine.EndBasePoint.BasePoint3D, new Point3D(heightP.X, heightP.Y, heightP.Z), 300);
            heightGauge.LineWeight = 5;
            heightGauge.TextOverride = " ";
            string heightText = gaugeCode + ":" + heightGauge.Distance.ToString("0.##");
            BuildGauge heightBuildGauge = new BuildGauge();
            heightBuildGauge.Name = gaugeCode;
            heightBuildGauge.GaugeLabel = new LeaderAndText(heightP, heightText, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            heightBuildGauge.BaseEntity = heightGauge;
            heightBuildGauge.ViewType = (viewType)11;
            Gauges.Add(heightBuildGauge);

            // The "H1" gauge uses the ZX plane turned half a turn about Z, with its label 300
            // units toward +X. The offsets here are 300, against 500 in SelectedHouseGauge.
            gaugeCode = "H1";
            BuildHelper.GetFormulaBuildLine(this, 8, gaugeCode, ref topL2Line);
            Plane backFPlan = Plane.ZX;
            backFPlan.Rotate(Math.PI, Vector3D.AxisZ, Point3D.Origin);
            Point3D backPOne = new Point3D((topL2Line.StartBasePoint.BasePoint3D.X + topL2Line.EndBasePoint.BasePoint3D.X) / 2 + 300, (topL2Line.StartBasePoint.BasePoint3D.Y + topL2Line.EndBasePoint.BasePoint3D.Y) / 2, (topL2Line.StartBasePoint.BasePoint3D.Z + topL2Line.EndBasePoint.BasePoint3D.Z) / 2);
            LinearDim backHgauge = new LinearDim(backFPlan, topL2Line.StartBasePoint.BasePoint3D, topL2Line.EndBasePoint.BasePoint3D, new Point3D(backPOne.X, backPOne.Y, backPOne.Z), 300);
            backHgauge.LineWeight = 5;
            backHgauge.TextOverride = " ";
            string frontHeightText = gaugeCode + ":" + backHgauge.Distance.ToString("0.##");
            BuildGauge backGguge = new BuildGauge();
            backGguge.Name = gaugeCode;
            backGguge.GaugeLabel = new LeaderAndText(backPOne, frontHeightText, new Font("Tahoma", 20), Color.Red, new Vector2D(0, 0));
            backGguge.BaseEntity = backHgauge;
            backGguge.ViewType = (viewType)11;
            Gauges.Add(backGguge);
        }

        /// <summary>
        /// 本函数由系统自动调用，当需要获得NC时调用（决定哪一个面对应哪一个投影方向） 一般不需要重写
        /// </summary>
        /// <param name="face">零件面</param>
        public override Vector3D GetViewVector(BuildSurface face)
        {
            // The base result is kept when the face name matches none of the branches below.
            Vector3D vector = base.GetViewVector(face);

            // Branches are tested in order and the first match wins; "面04" and "面05" share one
            // branch. Only "面02" gets (1,-1,1); the other matches get (0,-1,1). A face with a null
            // Name throws here.
            if (face.Name.Contains("面01"))
            {
                vector = new devDept.Geometry.Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面02"))
            {
                vector = new devDept.Geometry.Vector3D(1, -1, 1);
            }
            else if (face.Name.Contains("面03"))
            {
                vector = new devDept.Geometry.Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面05") || face.Name.Contains("面04"))
            {
                vector = new devDept.Geometry.Vector3D(0, -1, 1);
            }
            else if (face.Name.Contains("面06"))
            {
                vector = new devDept.Geometry.Vector3D(0, -1, 1);
            }
            return vector;
        }
        #endregion

        #region 序列化
        public override void Serialize(ZalveZa.TD.BuildDesigner.Utils.FRWriter writer)
        {
            // Base data is written first, then the five floats by key. Deserialize reads the same
            // keys, so the strings here, in Deserialize and in ReadBuildHouseParmValue must stay
            // identical.
            base.Serialize(writer);
            writer.WriteFloat("H", this.TotalHeight);
            writer.WriteFloat("W", this.Depth);
            writer.WriteFloat("W1", this.LeftWidth);
            writer.WriteFloat("H1", this.FrontHeight);
            writer.WriteFloat("L", this.TotalWidth);
        }

        public override void Deserialize(ZalveZa.TD.BuildDesigner.Utils.FRReader reader)
        {
            // The values go through the property setters, which only assign fields; nothing here
            // rebuilds geometry.
            base.Deserialize(reader);
            TotalHeight = reader.ReadFloat("H");
            Depth = reader.ReadFloat("W");
            LeftWidth = reader.ReadFloat("W1");
            FrontHeight = reader.ReadFloat("H1");
            TotalWidth = reader.ReadFloat("L");
        }
        #endregion

    }
}
