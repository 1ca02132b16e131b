/*
 * Represents one edge of a building layout as a BuildItem whose BaseEntity is an Eyeshot Line
 * running between two BuildPoints, and stores that edge's widths, heights, face sides, formulas,
 * arc flag and neighbouring link lines. Serialize writes each value under a name, and Deserialize
 * reads the values back by those names. The two end points are stored as references: Deserialize
 * records them with AddRefInfo, and DeserializeReference later receives the resolved objects,
 * assigns them and rebuilds the Line entity once both ends are known. Arc geometry is not computed
 * here; ApplyBaseArc hands the line to the owning house.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;

using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    /// <summary>
    /// 平台线
    /// </summary>
    public class BuildLine : BuildItem
    {
        /// <summary>
        /// The face side that lies to the left of the line's direction (the side its face is drawn on).
        /// </summary>
        public enFaceSide InSide
        {
            get { return this.leftFaceSide; }
        }

        /// <summary>
        /// Returns the same value as InSide, the left face side, so setting LeftFaceSide changes
        /// both; rightFaceSide plays no part in either.
        /// </summary>
        public enFaceSide FaceDraw
        {
            get { return this.leftFaceSide; }
        }

        /// <summary>
        /// Delegates to the FindPage lookup inherited from BuildItem, so the result depends on
        /// where this item sits in the item tree.
        /// </summary>
        public BuildPage GetBuildPage()
        {
            return this.FindPage();
        }

        /// <summary>
        /// The end point of this line that is not the given one.
        /// </summary>
        public BuildPoint OtherPoint(BuildPoint point)
        {
            // Compares with ==, so any point that is neither end yields the start point. For
            // example, passing the end point returns the start point, and passing an unrelated
            // point also returns the start point.
            return point == this.startBasePoint ? this.endBasePoint : this.startBasePoint;
        }

        /// <summary>
        /// Leaves both end points null, so GetLineLength returns 0 until the points are assigned
        /// through the properties or DeserializeReference.
        /// </summary>
        public BuildLine()
        {
        }

        /// <summary>
        /// The end points are the BuildPoints that the two point entities carry in EntityData.
        /// </summary>
        public BuildLine(Point pStart, Point pEnd, Line baseLine)
        {
            // The "as" casts give null instead of throwing when EntityData holds something other
            // than a BuildPoint, and baseLine is not checked against the two points.
            this.startBasePoint = pStart.EntityData as BuildPoint;
            this.endBasePoint = pEnd.EntityData as BuildPoint;
            this.BaseEntity = baseLine;
        }


        /// <summary>
        /// Backing fields for the properties below; most are plain storage with no validation.
        /// </summary>
        private double actuallyOutWidth;
        private double actuallyInWidth;
        private double actuallyTopHeight;
        private double actuallyBottomHeight;
        private double dxfBodyWidth;
        private double dxfBodyHeight;
        private enFaceSide leftFaceSide;
        private enFaceSide rightFaceSide;
        private long materialID;
        private BuildPoint startBasePoint;
        private BuildPoint endBasePoint;
        private double interStartAngle;
        private enBuildLineType buildLineType;
        private enLineMode lineMode;
        private double inputLengthValue;
        private string inputLengthFormula;
        private string inputStartAngleFormula;
        private double actuallyLength;
        private Line line;
        private List<BuildPoint> points;
        private bool isWaterChannel;
        private bool isArc;
        /// <summary>
        /// Has no setter; within this class it is assigned only when DeserializeReference resolves
        /// a reference named PMiddle.
        /// </summary>
        private BuildPoint middleBasePoint;
        private Arc baseArc;
        private BuildLine startLinkLine;
        private BuildLine endLinkLine;
        /// <summary>
        /// The four start corner points are stored only, and Serialize does not write them, so they
        /// are not restored by Deserialize.
        /// </summary>
        private Point3D startTopLeft;
        private Point3D startTopRight;
        private Point3D startBottomLeft;
        private Point3D startBottomRight;

        /// <summary>
        /// 物料ID
        /// </summary>
        public long MaterialID
        {
            get
            {
                return this.materialID;
            }
            set
            {
                this.materialID = value;
            }
        }

        /// <summary>
        /// 开始左侧上顶点
        /// </summary>
        /// <remarks>开始左侧上顶点</remarks>
        public Point3D StartTopLeft
        {
            get
            {
                return this.startTopLeft;
            }
            set
            {
                this.startTopLeft = value;
            }
        }

        /// <summary>
        /// 开始右侧上顶点
        /// </summary>
        /// <remarks>开始右侧上顶点</remarks>
        public Point3D StartTopRight
        {
            get
            {
                return this.startTopRight;
            }
            set
            {
                this.startTopRight = value;
            }
        }

        /// <summary>
        /// 开始左侧下顶点
        /// </summary>
        /// <remarks>开始左侧下顶点</remarks>
        public Point3D StartBottomLeft
        {
            get
            {
                return this.startBottomLeft;
            }
            set
            {
                this.startBottomLeft = value;
            }
        }

        /// <summary>
        /// 开始右侧下顶点
        /// </summary>
        /// <remarks>开始右侧下顶点</remarks>
        public Point3D StartBottomRight
        {
            get
            {
                return this.startBottomRight;
            }
            set
            {
                this.startBottomRight = value;
            }
        }

        /// <summary>
        /// 左侧剖立朝向
        /// </summary>
        /// <remarks>左侧剖立朝向</remarks>
        public enFaceSide LeftFaceSide
        {
            get
            {
                return this.leftFaceSide;
            }
            set
            {
                this.leftFaceSide = value;
            }
        }

        /// <summary>
        /// 右侧剖立朝向
        /// </summary>
        /// <remarks>右侧剖立朝向</remarks>
        public enFaceSide RightFaceSide
        {
            get
            {
                return this.rightFaceSide;
            }
            set
            {
                this.rightFaceSide = value;
            }
        }

        /// <summary>
        /// 线构型方式
        /// </summary>
        /// <remarks>线构型方式</remarks>
        public enLineMode LineMode
        {
            get
            {
                return this.lineMode;
            }
            set
            {
                this.lineMode = value;
            }
        }

        /// <summary>
        /// 开始点
        /// </summary>
        /// <remarks>开始点</remarks>
        public BuildPoint StartBasePoint
        {
            get
            {
                return this.startBasePoint;
            }
            set
            {
                this.startBasePoint = value;
            }
        }

        /// <summary>
        /// 结束点
        /// </summary>
        /// <remarks>结束点</remarks>
        public BuildPoint EndBasePoint
        {
            get
            {
                return this.endBasePoint;
            }
            set
            {
                this.endBasePoint = value;
            }
        }

        /// <summary>
        /// 外侧宽度
        /// </summary>
        /// <remarks>外侧宽度</remarks>
        public double ActuallyOutWidth
        {
            get
            {
                return this.actuallyOutWidth;
            }
            set
            {
                this.actuallyOutWidth = value;
            }
        }

        /// <summary>
        /// 内侧宽度
        /// </summary>
        /// <remarks>内侧宽度</remarks>
        public double ActuallyInWidth
        {
            get
            {
                return this.actuallyInWidth;
            }
            set
            {
                this.actuallyInWidth = value;
            }
        }

        /// <summary>
        /// 上层高度
        /// </summary>
        /// <remarks>上层高度</remarks>
        public double ActuallyTopHeight
        {
            get
            {
                return this.actuallyTopHeight;
            }
            set
            {
                this.actuallyTopHeight = value;
            }
        }

        /// <summary>
        /// 下层高度
        /// </summary>
        /// <remarks>下层高度</remarks>
        public double ActuallyBottomHeight
        {
            get
            {
                return this.actuallyBottomHeight;
            }
            set
            {
                this.actuallyBottomHeight = value;
            }
        }

        /// <summary>
        /// 体的高度
        /// </summary>
        /// <remarks>体的高度</remarks>
        public virtual double DxfBodyHeight
        {
            get
            {
                return this.dxfBodyHeight;
            }
            set
            {
                this.dxfBodyHeight = value;
            }
        }

        /// <summary>
        /// 体的宽度
        /// </summary>
        /// <remarks>体的宽度</remarks>
        public virtual double DxfBodyWidth
        {
            get
            {
                return this.dxfBodyWidth;
            }
            set
            {
                this.dxfBodyWidth = value;
            }
        }

        /// <summary>
        /// 输入长度计算式
        /// </summary>
        /// <remarks>输入长度计算式</remarks>
        public string InputLengthFormula
        {
            get
            {
                return this.inputLengthFormula;
            }
            set
            {
                this.inputLengthFormula = value;
            }
        }

        /// <summary>
        /// 输入开始角度计算式
        /// </summary>
        /// <remarks>输入开始角度计算式</remarks>
        public string InputStartAngleFormula
        {
            get
            {
                return this.inputStartAngleFormula;
            }
            set
            {
                this.inputStartAngleFormula = value;
            }
        }

        /// <summary>
        /// 中间开始角度
        /// </summary>
        /// <remarks>中间开始角度</remarks>
        public double InterStartAngle
        {
            get
            {
                return this.interStartAngle;
            }
            set
            {
                this.interStartAngle = value;
            }
        }

        /// <summary>
        /// 输入长度值
        /// </summary>
        /// <remarks>输入长度值</remarks>
        public double InputLengthValue
        {
            get
            {
                return this.inputLengthValue;
            }
            set
            {
                this.inputLengthValue = value;
            }
        }

        /// <summary>
        /// 实际长度
        /// </summary>
        /// <remarks>实际长度</remarks>
        public double ActuallyLength
        {
            get
            {
                return this.actuallyLength;
            }
            set
            {
                this.actuallyLength = value;
            }
        }

        /// <summary>
        /// 建筑线型
        /// </summary>
        /// <remarks>建筑线型</remarks>
        public enBuildLineType BuildLineType
        {
            get
            {
                return this.buildLineType;
            }
            set
            {
                this.buildLineType = value;
            }
        }

        /// <summary>
        /// 水地沟
        /// </summary>
        /// <remarks>边线是地沟线</remarks>
        public bool IsWaterChannel
        {
            get
            {
                // An arc line never reports itself as a water channel, even when the flag is set.
                // Serialize writes the raw field, so a true flag on an arc survives a save and
                // load and shows again if IsArc is later cleared.
                if (this.IsArc)
                {
                    return false;
                }
                else
                {
                    return this.isWaterChannel;
                }
            }
            set
            {
                this.isWaterChannel = value;
            }
        }

        /// <summary>
        /// 是否斜立面
        /// </summary>
        /// <remarks>边线是斜立面</remarks>
        public bool IsOblique
        {
            get
            {
                // True for an arc, when no Line is attached, or when the ends differ in Z. For
                // example, (0,0,0)-(5,0,0) is not oblique, but (0,0,0)-(5,0,2) is. The comparison
                // is exact, so a tiny floating-point difference in Z already counts as oblique.
                return (this.IsArc || (BaseLine == null ? true : BaseLine.StartPoint.Z != BaseLine.EndPoint.Z));
            }
        }

        /// <summary>
        /// 是否弧线
        /// </summary>
        /// <remarks>边线是弧线</remarks>
        public bool IsArc
        {
            get
            {
                return this.isArc;
            }
            set
            {
                this.isArc = value;
            }
        }

        /// <summary>
        /// 中间点信息计算
        /// </summary>
        /// <remarks>中间点信息计算</remarks>
        public BuildPoint MiddleBasePoint
        {
            get
            {
                return this.middleBasePoint;
            }
        }

        /// <summary>
        /// 显示的类名称
        /// </summary>
        /// <remarks>显示的类名称</remarks>
        public override string DisplayClassName
        {
            get
            {
                return "线";
            }
        }

        /// <summary>
        /// 实际线体
        /// </summary>
        /// <remarks>实际线体</remarks>
        public Line BaseLine
        {
            get
            {
                // A direct cast, so a BaseEntity of another entity type throws
                // InvalidCastException, while a null BaseEntity yields null.
                return (Line)this.BaseEntity;
            }
        }

        /// <summary>
        /// 弧线实体
        /// </summary>
        /// <remarks>弧线实体</remarks>
        public Arc BaseArc
        {
            get
            {
                return this.baseArc;
            }
            set
            {
                this.baseArc = value;
            }
        }

        /// <summary>
        /// 开始连接边线信息
        /// </summary>
        /// <remarks>开始连接边线信息</remarks>
        public BuildLine StartLinkLine
        {
            get
            {
                return this.startLinkLine;
            }
            set
            {
                this.startLinkLine = value;
            }
        }

        /// <summary>
        /// 结束连接边线信息
        /// </summary>
        /// <remarks>结束连接边线信息</remarks>
        public BuildLine EndLinkLine
        {
            get
            {
                return this.endLinkLine;
            }
            set
            {
                this.endLinkLine = value;
            }
        }

        /// <summary>
        /// 更新弧线边线的值
        /// </summary>
        /// <remarks>更新弧线边线的值</remarks>
        public void ApplyBaseArc()
        {
            // A direct cast, so a non-null house of another type throws; a null result skips the
            // update silently.
            BuildHourse vHourse = (BuildHourse)FindHouse();

            if (vHourse != null)
            {
                vHourse.ApplyBuildLineArc(this);
            }
        }

        /// <summary>
        /// 取得线长度
        /// </summary>
        public double GetLineLength()
        {
            double vLength = 0;
            if (this.StartBasePoint != null && this.EndBasePoint != null)
            {
                // A straight 3D distance between the two base points, with no arc handling, and
                // neither ActuallyLength nor InputLengthValue is used. For example, points at
                // (0,0,0) and (3,4,0) give 5.
                vLength = this.StartBasePoint.BasePoint3D.DistanceTo(this.EndBasePoint.BasePoint3D);
            }
            else
            {
                vLength = 0;
            }

            return vLength;
        }

        /// <summary>
        /// 序列化写
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            // The base data is written first, then each value under its own name, which lets
            // Deserialize read them back in a different order. The end points are written as
            // references, not as values.
            base.Serialize(writer);

            writer.WriteLong("MaterialID", MaterialID);
            writer.WriteRef("PStart", this.StartBasePoint);
            writer.WriteRef("PEnd", this.EndBasePoint);
            writer.WriteDouble("InputLengthValue", this.inputLengthValue);
            writer.WriteInt("BuildLineType", (int)this.buildLineType);
            writer.WriteInt("LineMode", (int)LineMode);
            writer.WriteDouble("InterStartAngle", this.InterStartAngle);
            writer.WriteStr("InputLengthFormula", this.InputLengthFormula);
            writer.WriteStr("InputStartAngleFormula", this.InputStartAngleFormula);
            writer.WriteInt("LeftFaceSide", (int)LeftFaceSide);
            writer.WriteInt("RightFaceSide", (int)RightFaceSide);
            writer.WriteDouble("ActuallyOutWidth", this.ActuallyOutWidth);
            writer.WriteDouble("ActuallyInWidth", this.ActuallyInWidth);
            writer.WriteDouble("ActuallyTopHeight", this.ActuallyTopHeight);
            writer.WriteDouble("ActuallyBottomHeight", this.ActuallyBottomHeight);
            // Writes the field rather than the property, so the arc rule in the IsWaterChannel
            // getter does not overwrite the stored flag.
            writer.WriteBool("IsWaterChannel", this.isWaterChannel);
            writer.WriteBool("IsArc", this.IsArc);
            writer.WriteDouble("DxfBodyHeight", this.DxfBodyHeight);
            writer.WriteDouble("DxfBodyWidth", this.DxfBodyWidth);
        }

        /// <summary>
        /// 序列化读
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            // Reads are by name, so their order here need not match Serialize. The names must
            // match exactly, and each key written there has a matching read here.
            base.Deserialize(reader);

            materialID = reader.ReadLong("MaterialID");
            this.InputLengthFormula = (string)reader.ReadStr("InputLengthFormula");
            this.InputLengthValue = reader.ReadDouble("InputLengthValue");
            // Only a reference key is recorded here; the BuildPoint object itself arrives later
            // through DeserializeReference under the same name, PEnd or PStart.
            base.AddRefInfo("PEnd", (string)reader.ReadStr("PEnd"));
            this.LineMode = (enLineMode)reader.ReadInt("LineMode");
            this.InputStartAngleFormula = (string)reader.ReadStr("InputStartAngleFormula");
            base.AddRefInfo("PStart", (string)reader.ReadStr("PStart"));
            this.InterStartAngle = reader.ReadDouble("InterStartAngle");
            ActuallyBottomHeight = reader.ReadDouble("ActuallyBottomHeight");
            this.DxfBodyWidth = reader.ReadDouble("DxfBodyWidth");
            // Stored through the property, whose setter has no extra logic, so this behaves the
            // same as writing the field.
            this.IsArc = reader.ReadBool("IsArc");
            ActuallyTopHeight = reader.ReadDouble("ActuallyTopHeight");
            LeftFaceSide = (enFaceSide)reader.ReadInt("LeftFaceSide");
            ActuallyInWidth = reader.ReadDouble("ActuallyInWidth");
            ActuallyOutWidth = reader.ReadDouble("ActuallyOutWidth");
            RightFaceSide = (enFaceSide)reader.ReadInt("RightFaceSide");
            this.DxfBodyHeight = reader.ReadDouble("DxfBodyHeight");
            this.buildLineType = (enBuildLineType)reader.ReadInt("BuildLineType");
            // Read into the field, matching how Serialize wrote the raw value.
            this.isWaterChannel = reader.ReadBool("IsWaterChannel");
        }

        /// <summary>
        /// 序列化引用
        /// </summary>
        public override void DeserializeReference(string name, object refObject)
        {
            // The base handles its own references first. A null reference then leaves the current
            // points untouched and skips the rebuild below.
            base.DeserializeReference(name, refObject);

            if (refObject == null)
            {
                return;
            }

            // Names other than PStart, PEnd and PMiddle assign nothing here but still fall through
            // to the rebuild check.
            if (name == "PStart")
            {
                this.StartBasePoint = (BuildPoint)refObject;
            }
            else if (name == "PEnd")
            {
                this.EndBasePoint = (BuildPoint)refObject;
            }
            else if (name == "PMiddle")
            {
                this.middleBasePoint = (BuildPoint)refObject;
            }

            // This method runs once per reference, so the Line is built only after both ends are
            // known. The first call, with only one point set, skips the rebuild, and each later
            // call with both ends present replaces BaseEntity with a new Line. The points'
            // BaseEntity values are cast directly to Point, so another entity type throws. The
            // entity's EntityData is pointed back at this BuildLine, as the constructor expects of
            // point entities.
            if ((this.EndBasePoint != null && this.StartBasePoint != null))
            {
                BaseEntity = new Line(((Point)StartBasePoint.BaseEntity).StartPoint, ((Point)EndBasePoint.BaseEntity).StartPoint);
                BaseEntity.EntityData = this;
            }
        }
    }

}
