/*
 * Wraps an Eyeshot point entity as a designer item and keeps a point mode plus one formula string
 * per axis. It finds the build lines that start or end at this point by scanning every line on the
 * owning page, and it exposes the point's coordinates. Serialize writes the coordinates, mode and
 * formulas after the base class's data. Deserialize reads them back, builds a fresh point entity
 * and links that entity to this item through EntityData.
 */
using System.Collections.Generic;

using System.Drawing;

using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;


using Microsoft.Win32;
using ZalveZa.TD.BuildDesigner.Utils;


namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildPoint : BuildItem
    {
        public BuildPoint()
        {
        }

        public BuildPoint(devDept.Eyeshot.Entities.Point basePoint)
        {
            this.BaseEntity = basePoint;
        }


        /// <summary>
        /// New points start in direct mode; Deserialize overwrites this with the stored integer.
        /// </summary>
        private enPointMode _PointMode = enPointMode.MOD_POINT_DIRECT;
        public enPointMode PointMode
        {
            get { return _PointMode; }
            set { _PointMode = value; }
        }

        /// <summary>
        /// 重写DisplayClassName属性。
        /// </summary>
        public override string DisplayClassName
        {
            get { return "点"; }
        }


        #region 与点连接的点

        /// <summary>
        /// 与自己相连的直线，这条线的终点基点应是自己。
        /// </summary>
        public BuildLine DirectLine
        {
            // Recomputed on every read: it collects all build lines of the page and returns the
            // first one whose end point is this item. It returns null when there is no point
            // entity or no line matches. If several lines end here, the page's collection order
            // decides which one is returned.
            get
            {
                BuildLine line = null;
                if (this.BaseEntity != null)
                {
                    if (this.BaseEntity is devDept.Eyeshot.Entities.Point)
                    {
                        BuildPage page = (BuildPage)this.FindPage();
                        List<BuildLine> Lines = new List<BuildLine>();
                        page.CollectionAllBuildLine(page, ref Lines);
                        foreach (BuildLine l in Lines)
                        {
                            if (l.EndBasePoint == this)
                            {
                                line = l;
                                break;
                            }
                        }
                    }
                }

                return line;
            }
        }

        /// <summary>
        /// 与自己起点相连并以自己为始点的直线。
        /// </summary>
        public BuildLine OriginLine
        {
            // Mirrors DirectLine but matches on the line's start point instead of its end point,
            // and is likewise null when nothing matches.
            get
            {
                BuildLine line = null;
                if (this.BaseEntity != null)
                {
                    if (this.BaseEntity is devDept.Eyeshot.Entities.Point)
                    {
                        BuildPage page = (BuildPage)this.FindPage();
                        List<BuildLine> Lines = new List<BuildLine>();
                        page.CollectionAllBuildLine(page, ref Lines);
                        foreach (BuildLine l in Lines)
                        {
                            if (l.StartBasePoint == this)
                            {
                                line = l;
                                break;
                            }
                        }
                    }
                }

                return line;
            }
        }
        #endregion


        /// <summary>
        /// 获取点的3D位置
        /// </summary>
        public Point3D BasePoint3D
        {
            get
            {
                if (this.BaseEntity != null && this.BaseEntity is devDept.Eyeshot.Entities.Point)
                {
                    return ((devDept.Eyeshot.Entities.Point)this.BaseEntity).StartPoint;
                }
                else
                {
                    // With no point entity this falls back to the origin, so a caller cannot tell
                    // a missing point from one that really sits at (0, 0, 0).
                    return new Point3D(0, 0, 0);
                }
            }
        }

        #region X Y Z轴上的公式
        /// <summary>
        /// Each axis keeps its own formula text, which is null until set; it is stored and
        /// serialized exactly as given, and nothing in this class evaluates it.
        /// </summary>
        private string pointxlocationformula;
        public string PointXLocationFormula { get { return pointxlocationformula; } set { pointxlocationformula = value; } }
        private string pointylocationformula;
        public string PointYLocationFormula { get { return pointylocationformula; } set { pointylocationformula = value; } }
        private string pointzlocationformula;
        public string PointZLocationFormula { get { return pointzlocationformula; } set { pointzlocationformula = value; } }
        #endregion

        #region 序列化与反序列化

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="writer"></param>
        public override void Serialize(ZalveZa.TD.BuildDesigner.Utils.FRWriter writer)
        {
            //父类的序列化
            base.Serialize(writer);

            // These casts assume BaseEntity is a point entity; a null entity or any other entity
            // type throws before any coordinate is written.
            writer.WriteDouble("BaseX", ((devDept.Eyeshot.Entities.Point)this.BaseEntity).StartPoint.X);
            writer.WriteDouble("BaseY", ((devDept.Eyeshot.Entities.Point)this.BaseEntity).StartPoint.Y);
            writer.WriteDouble("BaseZ", ((devDept.Eyeshot.Entities.Point)this.BaseEntity).StartPoint.Z);
            // The enum is stored as its integer value and cast back to the enum in Deserialize.
            writer.WriteInt("PointMode", (int)this.PointMode);

            writer.WriteStr("PointXLocationFormula", this.PointXLocationFormula);
            writer.WriteStr("PointYLocationFormula", this.PointYLocationFormula);
            writer.WriteStr("PointZLocationFormula", this.PointZLocationFormula);

        }


        /// <summary>
        /// reader反序列化
        /// </summary>
        /// <param name="reader"></param>
        public override void Deserialize(ZalveZa.TD.BuildDesigner.Utils.FRReader reader)
        {
            //父类的反序列化。
            base.Deserialize(reader);

            this.PointMode = (enPointMode)reader.ReadInt("PointMode");
            double X = reader.ReadDouble("BaseX");
            double Y = reader.ReadDouble("BaseY");
            double Z = reader.ReadDouble("BaseZ");
            // A new point entity replaces whatever BaseEntity held, built from the three stored
            // coordinates.
            this.BaseEntity = new devDept.Eyeshot.Entities.Point(new Point3D(X, Y, Z));
            // The back-reference lets code that only holds the Eyeshot entity reach this item.
            this.BaseEntity.EntityData = this;

            this.PointXLocationFormula = (string)reader.ReadStr("PointXLocationFormula");
            this.PointYLocationFormula = (string)reader.ReadStr("PointYLocationFormula");
            this.PointZLocationFormula = (string)reader.ReadStr("PointZLocationFormula");
        }

        public override void DeserializeReference(string name, object refObject)
        {
            // Only delegates to the base class; a point resolves no references of its own.
            base.DeserializeReference(name, refObject);

        }
        #endregion
    }
}
