/*
 * Static helpers that move, cut, subtract and sweep Eyeshot geometry for the door model. They also
 * convert between 2D drawing points and 3D model points, and show message boxes. Most transform
 * helpers change the passed entities in place; CopySolidsTransformed, CutSolidCopiesByPlanes and
 * CloneCompositeCurves instead return new lists of clones and leave the inputs alone. Placement
 * uses Align3D transformations built from three point pairs, and 2D points become 3D through the
 * ModelProcess leftPosition and bottomPosition fields, so those must be set before conversion.
 * TransformDoorItems walks a door item tree by recursing through DelegateDoorOperation, and many
 * loops catch and discard exceptions, so a failed geometry operation never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.JScript;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot;
using ZalveZa.DoorDesign;
using ZalveZa.TSEntityBase;

namespace ZalveZa.TD
{
    /// <summary>
    /// 该类用处下生成模型后对模型的旋转平移定域高度修改长度修改以及设置不可修改的功能
    /// </summary>
    public partial class ModelHelper
    {
        #region  模型变换方法

        /// <summary>
        /// 在给定的实体列表上旋转
        /// </summary>
        /// <param name="lstSolids">实体列表</param>
        /// <param name="trans">已经计算好的旋转变换矩阵</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TransformSolid(List<Solid> lstSolids, Transformation trans)
        {
            // A null matrix makes the call a no-op. The list itself is not checked, so a null list
            // throws inside the try and the exception is swallowed.
            if (null == trans) return;
            // The try encloses the whole loop, so the first solid that throws ends the pass:
            // solids before it stay transformed and those after it keep their old placement.
            try
            {
                foreach (Solid stemp in lstSolids)
                {
                    stemp.TransformBy(trans);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 在给定的模型列表上应用变换
        /// </summary>
        /// <param name="lstEntities">要变换的模型列表</param>
        /// <param name="trans">已经计算好的变换矩阵</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void TransformEntity(List<Entity> lstEntities, Transformation trans)
        {
            if (null == trans) return;
            // As in TransformSolid, one try covers the whole loop, so an exception stops the
            // remaining entities from being transformed without telling the caller.
            try
            {
                foreach (Entity etemp in lstEntities)
                {
                    etemp.TransformBy(trans);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Solid深copy后根据变换矩阵重新定位
        /// </summary>
        /// <param name="lstSolids"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Solid> CopySolidsTransformed(List<Solid> lstSolids, object trans)
        {
            // With no matrix the input list itself is returned, not a copy, so a caller that later
            // mutates the result also mutates the originals in that case.
            if (null == trans) return lstSolids;
            List<Solid> result = new List<Solid>();
            foreach (Solid stemp in lstSolids)
            {
                // Cloning first keeps the source solids where they were; only the copies are moved
                // and returned.
                Solid tempSolid = (Solid)stemp.Clone();
                // trans is typed object, and the as cast yields null when it is not a
                // Transformation.
                tempSolid.TransformBy(trans as Transformation);
                result.Add(tempSolid);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TransformSolidsSequentially(List<Solid> lstSolids, List<Transformation> lsttrans)
        {
            // A null or empty list on either side makes this a no-op.
            if (lstSolids == null || lsttrans == null || lstSolids.Count == 0 || lsttrans.Count == 0)
            {
                return;
            }
            foreach (Solid tempSolid in lstSolids)
            {
                if (null == tempSolid) continue;
                // Each solid receives the matrices in list order, so the list order defines the
                // composition; a rotation then a translation differs from the translation then the
                // rotation.
                foreach (Transformation temptrans in lsttrans)
                {
                    if (null == temptrans) continue;
                    // Each single transform is guarded on its own, so a failing matrix is skipped
                    // and the rest of the sequence still applies to that solid.
                    try
                    {
                        tempSolid.TransformBy(temptrans);
                    }
                    catch (Exception)
                    {
                    }

                }
            }
        }

        /// <summary>
        /// 多个变换矩阵连续变换目标entity
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="lstTransformations"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TransformEntity(Entity entity, List<Transformation> lstTransformations)
        {
            // Only the list is checked. A null entity is not guarded, and no exception is caught
            // here, so failures propagate to the caller.
            if (lstTransformations == null)
            {
                return;
            }
            // Matrices are applied one after another in list order to the same entity, so the
            // final pose is their composition.
            foreach (Transformation tempTransformation in lstTransformations)
            {
                entity.TransformBy(tempTransformation);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TransformEntityList(List<Entity> lstEntitys, object trans)
        {
            // Only the matrix is checked; unlike TransformEntity with a single matrix, exceptions
            // are not caught and propagate to the caller.
            if (null == trans) return;
            foreach (Entity tempEntity in lstEntitys)
            {
                tempEntity.TransformBy(trans as Transformation);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TransformEntitys(List<Entity> lstEntitys, List<Transformation> lstTrans)
        {
            // The outer loop is over matrices and the inner loop over entities, so every entity
            // gets the first matrix before any gets the second. Each entity still ends up with the
            // matrices applied in list order.
            foreach (Transformation temptrans in lstTrans)
            {
                if (null == temptrans) continue;
                foreach (Entity tempEntity in lstEntitys)
                {
                    tempEntity.TransformBy(temptrans);
                }
            }
        }

        /// <summary>
        /// CompositeCurve根据变换矩阵重新定位
        /// </summary>
        /// <param name="lstSolids"></param>
        /// <param name="trans"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TransformCurves(List<CompositeCurve> lstSolids, object trans)
        {
            // Each curve is moved in place by the same matrix; a null matrix leaves them all as
            // they are.
            if (null == trans) return;
            foreach (CompositeCurve curve in lstSolids)
            {
                curve.TransformBy(trans as Transformation);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TransformDoorItems(object info, object trans)
        {
            if (null == trans) return;

            // The item's own entities move first. Each child is then handed to
            // DelegateDoorOperation, which calls back into this method, so the whole subtree below
            // info gets the same matrix.
            TransformEntityList((info as TDDoorItem).ItemEntitys, trans);

            // The cast requires ChildItems to be a List<TDDoorItem>; a leaf with an empty list
            // ends that branch of the recursion.
            List<TDDoorItem> lstCabinets = (List<TDDoorItem>)GetDoorItemChildren(info);
            foreach (TDDoorItem item in lstCabinets)
            {
                DelegateDoorOperation(item, trans);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TranslateEntities(List<Entity> lstEntitys, object trans)
        {
            if (null == (Point3D)trans) return;
            // Every entity is shifted by the same vector taken from trans.
            foreach (Entity entity in lstEntitys)
            {
                entity.Translate((Vector3D)trans);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TranslateEntityByVectors(object ent, List<Vector3D> lsttrans)
        {
            if (null == lsttrans) return;
            // Vectors are applied one at a time, so the net shift is their sum: (10,0,0) then
            // (0,5,0) moves the entity by (10,5,0).
            foreach (Vector3D temp in lsttrans)
            {
                (ent as Entity).Translate(temp);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TranslateSolidsByVectors(List<Solid> lstSolids, List<Vector3D> lsttrans)
        {
            // Null lists or an empty vector list return at once; an empty solid list just skips
            // the loop.
            if (lstSolids == null || lsttrans == null || lsttrans.Count == 0)
            {
                return;
            }
            foreach (Solid tempSolid in lstSolids)
            {
                if (null == tempSolid) continue;
                // Each solid is moved by every vector in turn, so all solids end up shifted by the
                // same summed offset.
                foreach (Vector3D temp in lsttrans)
                {
                    if (null == temp) continue;
                    tempSolid.Translate(temp);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TranslateSolids(List<Solid> lstSolids, object trans)
        {
            if (lstSolids == null || trans == null || (Point3D)trans == null)
            {
                return;
            }
            // All solids share one offset vector, so their relative positions are preserved.
            foreach (Solid tempSolid in lstSolids)
            {
                tempSolid.Translate((Vector3D)trans);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CutEntityByPlanes(object ent, List<Plane> lstplant)
        {
            if (null == lstplant) return;
            // Each plane cuts the same solid in turn, so the result is what remains after all
            // cuts. A cut that throws is ignored and the next plane still applies.
            foreach (Plane temp in lstplant)
            {
                try
                {
                    (ent as Solid).CutBy(temp);
                }
                catch (Exception)
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CutSolidsByPlanes(List<Solid> lstSolids, List<Plane> lstplant)
        {
            // A null solid list, or a null or empty plane list, leaves the solids untouched.
            if (lstSolids == null || lstplant == null || lstplant.Count == 0)
            {
                return;
            }
            foreach (Solid tempSolid in lstSolids)
            {
                if (null == tempSolid) continue;
                // The outer try is a second guard around the plane loop. Per-plane failures are
                // already absorbed by the inner try, so one bad plane does not stop later planes
                // for that solid.
                try
                {
                    foreach (Plane temp in lstplant)
                    {
                        if (null == temp) continue;
                        try
                        {
                            tempSolid.CutBy(temp);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Solid> CutSolidCopiesByPlanes(List<Solid> lstSolids, List<Plane> lstplant)
        {
            // With no plane list the original list is returned, neither copied nor cut.
            if (null == lstplant) return lstSolids;
            List<Solid> result = new List<Solid>();
            foreach (Solid stemp in lstSolids)
            {
                // Each clone is added before it is cut, so a clone whose cuts all fail still
                // appears in the result, uncut.
                Solid tempSolid = (Solid)stemp.Clone();
                result.Add(tempSolid);
                if (null != lstplant)
                {
                    foreach (Plane temp in lstplant)
                    {
                        try
                        {
                            tempSolid.CutBy(temp);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Entity> CutEntitiesByPlanes(object this1, List<Entity> lstEntitys, List<Plane> LstPlane, object GfxMaterialName, int curGrpIdx)
        {
            // A null plane list returns the input list itself. Otherwise only Solid and Surface
            // entities reach the result, and any other entity type is dropped.
            if (null == LstPlane) return lstEntitys;
            List<Entity> result = new List<Entity>();
            foreach (Entity etemp in lstEntitys)
            {
                if (etemp is Solid)
                {
                    // Solids are cloned and cut but keep their existing group index and material.
                    Solid tempSolid = (Solid)etemp.Clone();
                    result.Add(tempSolid);
                    if (null != LstPlane)
                    {
                        foreach (Plane temp in LstPlane)
                        {
                            try
                            {
                                tempSolid.CutBy(temp);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else if (etemp is Surface)
                {
                    // A surface is converted to a TSSolid at DefaultScale tolerance before
                    // cutting, so the result holds a solid in place of the surface.
                    TSSolid tempSolid = new TSSolid((etemp as Surface).ConvertToSolid(DefaultScale));
                    result.Add(tempSolid);
                    if (null != LstPlane)
                    {
                        foreach (Plane temp in LstPlane)
                        {
                            try
                            {
                                // Group index and material are set inside the plane loop, so they
                                // are applied only when at least one plane is listed. The material
                                // uses box texture mapping with the ModelProcess gauge and height
                                // spacing, and it is skipped for any plane whose cut throws first.
                                tempSolid.GroupIndex = curGrpIdx;
                                tempSolid.CutBy(temp);
                                tempSolid.ApplyMaterial(GfxMaterialName as string, textureMappingType.Box, (this1 as ModelProcess).gaugeSpacing, (this1 as ModelProcess).heightSpacing);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SubtractSolid(List<Solid> lstSolids, object cutBox)
        {
            if (lstSolids == null || cutBox == null)
            {
                return;
            }
            // Results are gathered in a separate list and written back at the end, so the loop
            // never iterates a list it is changing.
            List<Solid> temp = new List<Solid>();
            foreach (Solid tempSolid in lstSolids)
            {
                if (null == tempSolid) continue;
                try
                {
                    // Difference may return several pieces for one solid, so the count of
                    // lstSolids can grow.
                    Solid[] tt = Solid.Difference(tempSolid, cutBox as Solid);
                    // A null result or an exception drops that solid from the list, because only
                    // pieces added to temp survive the Clear below.
                    if (null == tt) continue;
                    foreach (Solid temp1 in tt)
                    {
                        temp.Add(temp1);
                    }

                }
                catch (Exception)
                {
                }
            }
            // The caller's list object is kept and refilled, so anyone holding a reference to it
            // sees the subtracted pieces.
            lstSolids.Clear();
            lstSolids.AddRange(temp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SubtractSolids(List<Solid> lstSolids, List<Solid> cutBoxes)
        {
            if (lstSolids == null || cutBoxes == null || cutBoxes.Count == 0)
            {
                return;
            }
            // Each cutter works on the output of the previous one, so the list is carved by all
            // boxes in turn, and a solid lost at one step is gone for the later ones.
            foreach (Solid tempCutBox in cutBoxes)
            {
                SubtractSolid(lstSolids, tempCutBox);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<CompositeCurve> CloneCompositeCurves(List<CompositeCurve> Lstcurve)
        {
            // A new list is always returned, empty for null input. It holds clones, so later
            // transforms on it do not touch the source curves.
            List<CompositeCurve> lst = new List<CompositeCurve>();
            if (null != Lstcurve)
            {
                foreach (CompositeCurve cc in Lstcurve)
                {
                    lst.Add((CompositeCurve)(cc.Clone()));
                }
            }
            return lst;
        }

        /// <summary>
        /// 领台全部纵向转换到原点坐标
        /// </summary>
        /// <param name="lstEntitys"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TransformToOrginNew(List<Entity> lstEntitys, double orginX, double orginY)
        {
            // Align3D maps the origin, a +Z point and a +X point onto the same points shifted by
            // (orginX, orginY, 0). The axes keep their direction, so the net effect is a pure
            // translation: orginX=500, orginY=200 moves each entity by (500,200,0).
            Transformation trans = new Align3D(new Point3D(0, 0, 0), new Point3D(orginX, orginY, 0),
                new Point3D(0, 0, 100), new Point3D(orginX, orginY, 100), new Point3D(100, 0, 0),
                new Point3D(orginX + 100, orginY, 0));
            TransformEntityList(lstEntitys, trans);
        }

        /// <summary>
        /// 须注意这个方法是给通过复制生成的台面上的默认的板件用的，对于某些非默认的板件应使用新的方法
        /// </summary>
        /// <param name="this1"></param>
        /// <param name="lstEntitys"></param>
        /// <param name="orginX"></param>
        /// <param name="orginY"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PlaceEntitiesAtOrigin(object this1, List<Entity> lstEntitys, double orginX, double orginY)
        {
            Transformation tempTrans = new Transformation();
            // In front view the entities are first mirrored in the plane through (0,0,100),
            // (100,0,0) and the origin. That plane is the XZ plane, so every Y coordinate changes
            // sign.
            if ((this1 as ModelProcess).isFrontView)
            {
                Point3D p1 = new Point3D(0, 0, 100);
                Point3D p2 = new Point3D(100, 0, 0);
                Point3D p3 = new Point3D(0, 0, 0);
                Plane tempPlane = new Plane(p1, p2, p3);
                tempTrans.Mirror(tempPlane);
                TransformEntityList(lstEntitys, tempTrans);
                // orginY is negated to match the mirrored frame: orginY=300 becomes -300, so the
                // translation below moves the mirrored entities by (orginX, -300, 0).
                orginY = -orginY;
            }
            // This is the same pure translation as TransformToOrginNew, applied after the optional
            // mirror.
            Transformation trans = new Align3D(new Point3D(0, 0, 0), new Point3D(orginX, orginY, 0),
                new Point3D(0, 0, 100), new Point3D(orginX, orginY, 100), new Point3D(100, 0, 0),
                new Point3D(orginX + 100, orginY, 0));
            TransformEntityList(lstEntitys, trans);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PlaceSolidsAtOrigin(object this1, List<Solid> lstSolids, double orginX, double orginY)
        {
            // The new List<Entity> holds the same solid objects, so the in-place placement reaches
            // the caller's solids.
            List<Entity> le = new List<Entity>(lstSolids);
            PlaceEntitiesAtOrigin(this1, le, orginX, orginY);
        }

        /// <summary>
        /// 根据一个ModelProcess实例一个DoorSide实例以及CompositeCurve列表返回一个新的CompositeCurve对象
        /// </summary>
        /// <param name="this1"></param>
        /// <param name="doorSide"></param>
        /// <param name="lstYbs"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static CompositeCurve BuildDoorSideCurve(object this1, object doorSide, List<CompositeCurve> lstYbs)
        {
            List<ICurve> curveList = new List<ICurve>();
            // An ExArc side becomes a single arc through its start, middle and end points, and any
            // other side becomes one straight line, so the returned composite always has exactly
            // one segment.
            if ((doorSide as DoorSide).AbnormalType == enAbnormalType.ExArc)
            {
                //画圆弧;
                Point3D circleCenter = ModelHelper.Point2Dto3D(this1 as ModelProcess, (doorSide as DoorSide).ArcCircleCenter);
                Point3D startPoint = ModelHelper.Point2Dto3D(this1 as ModelProcess, (doorSide as DoorSide).ArcStartPoint);
                Point3D endPoint = ModelHelper.Point2Dto3D(this1 as ModelProcess, (doorSide as DoorSide).ArcEndPoint);
                Point3D middlePoint = ModelHelper.Point2Dto3D(this1 as ModelProcess, (doorSide as DoorSide).MiddlePoint);

                // The three-point Arc passes through middlePoint, so that point decides which way
                // the arc bulges.
                Arc arc = new Arc(startPoint, middlePoint, endPoint, false);

                curveList.Add(arc);

                Point3D cS = (Point3D)startPoint.Clone();
                Point3D cS1 = new Point3D(cS.X, cS.Y + 100, cS.Z);
                Point3D cE = (Point3D)circleCenter.Clone();

                // The local origin goes to the arc start, local +Y stays parallel to model +Y 100
                // units above the start, and local +X points from the start toward the arc centre.
                Transformation transform = new Align3D(new Point3D(0, 0, 0), cS, new Point3D(0, 100, 0), cS1, new Point3D(100, 0, 0), cE);

                // The new List<Entity> holds the same curve objects, so this moves the caller's
                // lstYbs in place. Those profiles are not part of the returned curve.
                ModelHelper.TransformEntityList(new List<Entity>(lstYbs), transform);

            }
            else
            {
                //画直线;
                Point3D startPoint = ModelHelper.Point2Dto3D(this1 as ModelProcess, (doorSide as DoorSide).StartPoint);
                Point3D endPoint = ModelHelper.Point2Dto3D(this1 as ModelProcess, (doorSide as DoorSide).EndPoint);

                // Straight sides leave lstYbs untouched.
                Line line = new Line(startPoint, endPoint);
                curveList.Add(line);
            }

            CompositeCurve polyLine = new CompositeCurve(curveList);

            return polyLine;

        }

        /// <summary>
        /// 根据composite列表拉伸视图
        /// </summary>
        /// <param name="this1"></param>
        /// <param name="lstCurve"></param>
        /// <param name="curve"></param>
        /// <param name="GfxMaterialName"></param>
        /// <param name="curGrpIdx"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Solid> SweepCurvesToSolids(object this1, List<CompositeCurve> lstCurve, object curve, object GfxMaterialName, int curGrpIdx)
        {
            // Reads gauge and height spacing from the ModelProcess instance and passes them on to
            // SweepCompositeCurves.
            return SweepCompositeCurves(lstCurve, curve, GfxMaterialName, curGrpIdx, (this1 as ModelProcess).gaugeSpacing, (this1 as ModelProcess).heightSpacing);
        }

        /// <summary>
        /// 根据composite列表拉伸视图
        /// </summary>
        /// <param name="lstCurves"></param>
        /// <param name="curve"></param>
        /// <param name="GfxMaterialName"></param>
        /// <param name="curGrpIdx"></param>
        /// <param name="gaugeSpacing"></param>
        /// <param name="heightSpacing"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Solid> SweepCompositeCurves(List<CompositeCurve> lstCurves, object curve, object GfxMaterialName, int curGrpIdx, double gaugeSpacing, double heightSpacing)
        {
            List<Solid> lstBuryObj = new List<Solid>();

            foreach (CompositeCurve cc in lstCurves)
            {
                // Each profile is swept along the rail curve, and every resulting surface becomes
                // its own solid, so one profile can yield several solids.
                foreach (Surface surface in cc.Sweep(curve as ICurve, DefaultScale))
                {
                    try
                    {
                        TSSolid buryObj = new TSSolid(surface.ConvertToSolid(DefaultScale));

                        // TSLength stores the rail length. If the rail is not a CompositeCurve the
                        // cast gives null, the call throws, and the catch drops the solid for that
                        // surface.
                        buryObj.TSLength = (curve as CompositeCurve).Length();

                        if (null == buryObj) continue;
                        // Material is applied only for a non-empty name, using box texture mapping
                        // scaled by the two spacing values.
                        if (!string.IsNullOrEmpty(GfxMaterialName as string)) buryObj.ApplyMaterial(GfxMaterialName as string, textureMappingType.Box, gaugeSpacing, heightSpacing);
                        buryObj.GroupIndex = curGrpIdx;
                        // Only solids whose conversion and setup finished without an exception are
                        // added; a failing surface is skipped and the loop moves on.
                        lstBuryObj.Add(buryObj);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return lstBuryObj;
        }


        /// <summary>
        /// 根据composite列表拉伸视图
        /// </summary>
        /// <param name="lstCurve"></param>
        /// <param name="curve"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Solid> SweepCurvesToSolidList(List<CompositeCurve> lstCurve, object curve)
        {
            List<Solid> lstBuryObj = new List<Solid>();

            foreach (CompositeCurve cc in lstCurve)
            {
                // This is the same sweep as SweepCompositeCurves but with no material, group index
                // or exception handling, so any failure propagates to the caller.
                foreach (Surface me in cc.Sweep(curve as ICurve, DefaultScale))
                {
                    TSSolid buryObj = new TSSolid(me.ConvertToSolid(DefaultScale));
                    buryObj.TSLength = (curve as CompositeCurve).Length();
                    lstBuryObj.Add(buryObj);
                }
            }
            return lstBuryObj;
        }

        /// <summary>
        /// 领底部倍拉伸column
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="curve"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Solid CreateSolidFromSurfaces(object profile, object curve)
        {
            TSSolid buryObj = null;
            // Only the first swept surface is used: the loop breaks after one pass, and an empty
            // sweep result returns null.
            Surface[] lstMeSurface = (Surface[])SweepCurve(profile, curve, DefaultScale);
            for (int i = 0; i < lstMeSurface.Length; i++)
            {
                buryObj = new TSSolid((Solid)ConvertSurfaceToSolid(lstMeSurface[i], DefaultScale));
                // The solid's TSLength is set to the rail curve's length.
                SetSolidLength(buryObj, CurveLength(curve));
                break;
            }
            return buryObj;
        }

        #endregion

        #region 点操作方法集合

        /// <summary>
        /// 用原点的坐标来重新定义一个坐标集合
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="point2D"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D Point2Dto3D(ModelProcess modelProcess, System.Drawing.PointF point2D)
        {
            // Drawing coordinates map to the XZ plane: X is offset by leftPosition, and Y is
            // flipped against bottomPosition into Z. For example, leftPosition=100 and
            // bottomPosition=800 map (350, 200) to (250, 0, 600).
            return new Point3D(point2D.X - modelProcess.leftPosition, 0, modelProcess.bottomPosition - point2D.Y);
        }

        /// <summary>
        /// 用原点的坐标来重新定义一个坐标集合
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D Point2Dto3D(ModelProcess modelProcess, double x, double y)
        {
            // This is the same mapping as the PointF overload, taking the coordinates as two
            // doubles.
            return new Point3D(x - modelProcess.leftPosition, 0, modelProcess.bottomPosition - y);
        }

        /// <summary>
        /// 将2d坐标转换成3d坐标
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point3D ToPoint3D(System.Drawing.PointF b)
        {
            // Keeps X and Y, puts the point on Z = 0, and applies no origin offset.
            return new Point3D(b.X, b.Y, 0);
        }

        /// <summary>
        /// 将3d坐标转换成Y轴翻转的2d坐标
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.PointF ToFlippedPointF(object b)
        {
            // Only Y is negated. The argument is cast to Point2D by the coordinate readers, so
            // other types throw.
            return new System.Drawing.PointF((float)GetPointX2D(b), -(float)GetPointY2D(b));
        }

        /// <summary>
        /// 返回PointF实例
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.PointF ToPointF(object b)
        {
            return new System.Drawing.PointF((float)GetPointX2D(b), (float)GetPointY2D(b));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.PointF ToScreenPoint(object origin, System.Drawing.PointF point2D, double modelHeight)
        {
            // X is shifted by the origin X, and Y becomes point Y plus modelHeight minus origin Y;
            // both are then rounded to four decimals. For example, origin (10, 50), point (5, 20)
            // and modelHeight 300 give (15, 270).
            return new System.Drawing.PointF(RoundToFourDecimals(point2D.X + GetPointX2D(origin)), RoundToFourDecimals(point2D.Y + modelHeight - GetPointY2D(origin)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.PointF ToScreenPointY(object origin, double modelWidth)
        {
            // Returns the origin with Y measured down from modelWidth: origin (10, 50) with
            // modelWidth 400 gives (10, 350).
            return new System.Drawing.PointF((float)GetPointX2D(origin), (float)(modelWidth - GetPointY2D(origin)));
        }
        #endregion

        #region 用于产生消息退出的一些选择方法在有模型生成后在操作时的框体提示

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowInfoMessage(object exception)
        {
            // The message, a newline and the stack trace are joined by ConcatThree and shown in an
            // information box with a single OK button.
            ShowMessageBox(ConcatThree(GetExceptionMessage(exception), GetNewLine(), GetExceptionStackTrace(exception)), "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowConfirmMessage(object message)
        {
            // Returns DialogResult.Yes or DialogResult.No; a message that is not a string is
            // passed on as null text.
            return MessageBox.Show(message as string, "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        #endregion

        /// <summary>
        /// 计算封板和贴脸的长度 宽度并取得原点坐标和是否是左侧操作者
        /// </summary>
        /// <param name="doorSide"></param>
        /// <param name="origin"></param>
        /// <param name="sidePointA"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetDoorDimensions(object doorSide, out double fsPlankWidth, out double tPLankWidth, out double tbPlankWidth, out double tFLankWidth, out Point3D origin, out Point3D sidePointA, out double alipWidth, out double styleX, out double cutEdgeDiff)
        {
            // Every out value is reset to zero or null first. TryParseGeometry then supplies the
            // values and its bool result is returned.
            fsPlankWidth = 0;
            tPLankWidth = 0;
            //标准贴脸宽度
            tbPlankWidth = 0;
            tFLankWidth = 0;
            origin = null;
            sidePointA = null;
            alipWidth = 0;
            styleX = 0;
            cutEdgeDiff = 0;

            // TryParseGeometry yields two further values that this method discards.
            double extraValue1, extraValue2;
            return TryParseGeometry(doorSide, out fsPlankWidth, out tPLankWidth, out tbPlankWidth, out tFLankWidth, out origin, out sidePointA, out alipWidth, out styleX, out cutEdgeDiff, out extraValue1, out extraValue2);
        }
    
        #region wrappers the model helpers call (lost pieces, written from their calls)
        internal static void MoveCurve(List<CompositeCurve> curves, Transformation transformation)
        {
            // Moves each curve in place by the same matrix, with no null checks.
            foreach (CompositeCurve curve in curves)
                curve.TransformBy(transformation);
        }
        /// <summary>
        /// Returns the item's ChildItems as object; TransformDoorItems casts it back to
        /// List&lt;TDDoorItem&gt;.
        /// </summary>
        internal static object GetDoorItemChildren(object item) => ((TDDoorItem)item).ChildItems;
        /// <summary>
        /// Recurses into TransformDoorItems for a child, so the tree walk ends only at items with
        /// no children.
        /// </summary>
        internal static void DelegateDoorOperation(object item, object trans) => TransformDoorItems(item, trans);
        /// <summary>
        /// Sweeps the profile along the rail at the given tolerance and returns the resulting
        /// surface array as object, which CreateSolidFromSurfaces casts back to Surface[].
        /// </summary>
        internal static object SweepCurve(object profile, object rail, double tolerance) => ((devDept.Eyeshot.Entities.CompositeCurve)profile).Sweep((devDept.Eyeshot.Entities.ICurve)rail, tolerance);
        internal static object ConvertSurfaceToSolid(object surface, double tolerance) => ((devDept.Eyeshot.Entities.Surface)surface).ConvertToSolid(tolerance);
        internal static double CurveLength(object curve) => ((devDept.Eyeshot.Entities.ICurve)curve).Length();
        internal static void SetSolidLength(object solid, double length) => ((ZalveZa.TSEntityBase.TSSolid)solid).TSLength = length;
        /// <summary>
        /// Both coordinate readers cast to Point2D, so every point helper that uses them requires
        /// that type.
        /// </summary>
        internal static double GetPointX2D(object point) => ((devDept.Geometry.Point2D)point).X;
        internal static double GetPointY2D(object point) => ((devDept.Geometry.Point2D)point).Y;
        /// <summary>
        /// Rounds to four decimals before narrowing to float: 12.345678 becomes 12.3457.
        /// </summary>
        internal static float RoundToFourDecimals(double value) => (float)Math.Round(value, 4);
        internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;
        internal static object GetNewLine() => Environment.NewLine;
        internal static object GetExceptionStackTrace(object exception) => ((Exception)exception).StackTrace;
        /// <summary>
        /// The text is hard-cast to string, so a non-string argument throws here rather than
        /// showing an empty box.
        /// </summary>
        internal static DialogResult ShowMessageBox(object text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show((string)text, caption, buttons, icon);
        #endregion
    }
}
