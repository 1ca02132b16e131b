/*
 * Extends an Eyeshot Solid with a name, a length, an optional base plane, a free Tag and a list of
 * outline curves, and keeps those extras in step with the solid. Clone copies the extras,
 * deep-cloning the curves and the plane but sharing the Tag. TransformBy, Translate and Rotate
 * first move the solid through the base class, then apply the same motion to each curve and to the
 * plane. Only curves that are also Entity objects are cloned or moved. Other curves are dropped
 * when cloning and left in place by the transforms.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;


namespace ZalveZa.TSEntityBase
{
    /// <summary>
    /// 用户自定义的实体对象类型。
    /// </summary>
    public class TSSolid : Solid
    {
        /// <summary>
        /// Passes only the solid geometry to the base. TSLength starts at 0 and BasePlane and Tag
        /// at null, so Clone must copy them itself.
        /// </summary>
        public TSSolid(Solid solid)
            : base(solid)
        {
            TSName = "";
            AroundCurves = new List<ICurve>();
        }
        /// <summary>
        /// 材料名称
        /// </summary>
        public string TSName { get; set; }

        /// <summary>
        /// Clone copies Tag by reference, so clones share the same object.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 材料长度
        /// </summary>        
        public double TSLength { get; set; }

        /// <summary>
        /// 基准面
        /// </summary>
        public Plane BasePlane
        {
            get;
            set;
        }

        /// <summary>
        /// 轮廓曲线
        /// </summary>
        public List<ICurve> AroundCurves { get; set; }

        /// <summary>
        /// Each Entity curve is cloned, so later changes to the caller's curves do not reach this
        /// solid. Non-Entity curves are discarded, and a null list throws in the foreach.
        /// </summary>
        public TSSolid(Solid solid, List<ICurve> aroundCurves)
            : base(solid)
        {
            TSName = "";
            AroundCurves = new List<ICurve>();
            //克隆真的curves
            foreach (ICurve aroundcurve in aroundCurves)
            {
                if (aroundcurve is Entity)
                    AroundCurves.Add((ICurve)((Entity)aroundcurve).Clone());
            }
        }

        public override object Clone()
        {
            // Wraps the base clone through the one-argument constructor. The extra members are
            // then at their defaults and are copied one by one below.
            TSSolid myTSSolid = new TSSolid((Solid)base.Clone());

            myTSSolid.TSName = this.TSName;

            myTSSolid.TSLength = this.TSLength;

            // The plane is cloned rather than shared, so moving the copy does not move the
            // original's plane.
            if (this.BasePlane != null)
                myTSSolid.BasePlane = this.BasePlane.Clone() as Plane;

            //克隆真的curves           
            foreach (ICurve aroundcurve in this.AroundCurves)
            {
                if (aroundcurve is Entity)
                    myTSSolid.AroundCurves.Add((ICurve)((Entity)aroundcurve).Clone());
            }

            if (this.Tag != null)
                myTSSolid.Tag = this.Tag;

            return myTSSolid;
        }


        /// <summary>
        /// 根据一种转型矩阵，变换对象的交换
        /// </summary>
        /// <param name="transform">转型矩阵</param>
        public override void TransformBy(Transformation transform)
        {
            //真的实体对象变换
            base.TransformBy(transform);

            // Guards against AroundCurves being set to null through its public setter.
            if (this.AroundCurves != null)
            {
                foreach (ICurve aroundcurve in this.AroundCurves)
                {
                    if (aroundcurve is Entity)
                        ((Entity)aroundcurve).TransformBy(transform);
                }
            }

            // BasePlane stays null until assigned; the solid still moves without it.
            if (this.BasePlane != null)
                this.BasePlane.TransformBy(transform);

        }

        /// <summary>
        /// 实体形体移动
        /// </summary >
        /// <param name="dx">沿X轴移动的距离</param>
        /// <param name="dy">沿Y轴移动的距离</param>
        /// <param name="dz">沿Z轴移动的距离</param>
        public override void Translate(double dx, double dy, double dz)
        {
            //真的实体对象移动
            base.Translate(dx, dy, dz);

            // For example, Translate(10, 0, 0) shifts the solid, every Entity curve and the plane
            // 10 units along X, so the outline stays on the solid.
            if (this.AroundCurves != null)
            {
                foreach (ICurve aroundcurve in this.AroundCurves)
                {
                    if (aroundcurve is Entity)
                        ((Entity)aroundcurve).Translate(dx, dy, dz);
                }
            }

            if (this.BasePlane != null)
                this.BasePlane.Translate(dx, dy, dz);
        }

        /// <summary>
        /// 实体形体旋转
        /// </summary>
        /// <param name="angleInRadians">旋转的角度（弧度为单位）</param>
        /// <param name="axis">要旋转的轴</param>
        /// <param name="center">旋转的中心</param>
        public override void Rotate(double angleInRadians, Vector3D axis, Point3D center)
        {
            //真的实体对象旋转
            base.Rotate(angleInRadians, axis, center);

            // Curves and plane rotate about the same axis and center as the solid, keeping their
            // position relative to it.
            if (this.AroundCurves != null)
            {
                foreach (ICurve aroundcurve in this.AroundCurves)
                {
                    if (aroundcurve is Entity)
                        ((Entity)aroundcurve).Rotate(angleInRadians, axis, center);
                }
            }


            if (this.BasePlane != null)
                this.BasePlane.Rotate(angleInRadians, axis, center);

        }
    }
}
