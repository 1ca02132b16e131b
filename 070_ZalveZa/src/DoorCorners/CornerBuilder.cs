/*
 * Builds the 3D solids for one door corner piece from a DoorCorner record and registers them as a
 * TDDoorCorner. BuildCorner draws a 2D cross-section, which is either a rectangle for a straight
 * corner or a two-legged bent outline with sharp or arced bends. It extrudes that section by the
 * corner's width or height and places the solids with an Align3D derived from the corner's 2D
 * bounds. For bent corners it also stores a second alignment on the result. AlignToFrame and
 * SetCornerTransformation both build alignments from two profile points plus a point 100 units
 * along Z. The shared DxfHelper supplies material sizes and the ModelItems list that every built
 * corner is appended to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.DoorDesign;
using ZalveZa.TD;
using ZalveZa.TD.DxfCommon;
using ZalveZa.TD.BuildDesigner.Utils;

namespace DoorCorners
{
    internal class CornerBuilder
    {
        /// <summary>
        /// Source record supplying dimensions, angle, shape type, direction, 2D bounds and the
        /// frame the corner connects to.
        /// </summary>
        private DoorCorner corner;
        private string cornerName;
        /// <summary>
        /// Gives the material section size used as profile thickness and holds the ModelItems list
        /// each built corner joins.
        /// </summary>
        private DxfHelper dxfHelper;
        /// <summary>
        /// Passed to every ModelHelper call for 2D-to-3D conversion, extrusion and placement.
        /// </summary>
        private ModelProcess modelProcess;

        public CornerBuilder(ModelProcess modelProcess, DxfHelper dxfHelper, DoorCorner corner, string cornerName)
        {
            this.corner = corner;
            this.cornerName = cornerName;
            this.dxfHelper = dxfHelper;
            this.modelProcess = modelProcess;
        }

        /// <summary>
        /// itemIndex is only forwarded to the extrusion. Each call appends a new TDDoorCorner to
        /// dxfHelper.ModelItems, so building the same corner twice registers it twice.
        /// </summary>
        public TDDoorCorner BuildCorner(int itemIndex)
        {
            TDDoorCorner doorCorner = new TDDoorCorner();
            doorCorner.Name = "Corner";

            // Profile thickness wth is the Height of the first segment's material on the connected
            // frame. The cast and the index need a DoorFrame with at least one segment.
            double wth = ((DxfInfo)dxfHelper.GetDxfInfo(((DoorFrame)corner.ConnectFrame).Segments[0].MaterialID)).Height;

            double depth;
            double length;
            // A horizontal corner takes its profile length from Height and extrudes by Width; a
            // vertical corner swaps the two.
            if (corner.Direction == enDirectionType.Horizontal)
            {
                length = corner.Height;
                depth = corner.Width;
            }
            else
            {
                length = corner.Width;
                depth = corner.Height;
            }

            double angle = corner.MaterialAngle;
            bool upRight = true;
            // Reflex angles are mirrored: 270 becomes 90 with upRight false, so the profile is
            // built for 90 but bent to the opposite side.
            if (angle > 180)
            {
                angle = 360 - angle;
                upRight = !upRight;
            }

            List<CompositeCurve> profiles = new List<CompositeCurve>();
            Point3D point0;
            Point3D point1;
            Point3D point2;
            Point3D point3 = Point3D.MinValue;

            // Both 0 and 180 give a plain length-by-wth rectangle. The test is exact equality, so
            // 179.9 takes the bent path.
            if (angle == 180 || angle == 0)
            {
                List<ICurve> straightProfile = new List<ICurve>();
                point0 = new Point3D(0, 0, 0);
                point1 = new Point3D(length, 0, 0);
                point2 = new Point3D(length, wth, 0);
                point3 = new Point3D(0, wth, 0);
                straightProfile.Add(new Line(point0, point1));
                straightProfile.Add(new Line(point1, point2));
                straightProfile.Add(new Line(point2, point3));
                straightProfile.Add(new Line(point3, point0));
                profiles.Add(new CompositeCurve(straightProfile));
            }
            else
            {
                double firstLength = corner.ActualValue;
                double secondLength = corner.ActualValueSnd;
                // offset is the extra length the second edge needs so that both edges meet on the
                // bend's bisector: wth / tan(angle/2). With wth 20 and angle 90 it is 20; with
                // angle 120 it is about 11.55.
                double offset = wth / Math.Tan(angle * Math.PI / 180 / 2);
                double innerFirst = firstLength + offset;
                double innerSecond = secondLength + offset;
                // The second leg leaves the bend at 180 - angle from +X. With angle 90,
                // firstLength 100, secondLength 50, wth 20 and upRight true: point1 = (100, -50),
                // innerBendPoint = (120, 20), point3 = (120, 20 - 70) = (120, -50), so both leg
                // ends share y = -50.
                double outerDx = secondLength * Math.Cos((180 - angle) * Math.PI / 180);
                double outerDy = secondLength * Math.Sin((180 - angle) * Math.PI / 180);
                double innerDx = innerSecond * Math.Cos((180 - angle) * Math.PI / 180);
                double innerDy = innerSecond * Math.Sin((180 - angle) * Math.PI / 180);

                Point3D bendPoint;
                Point3D innerBendPoint;
                // With upRight the point0 edge lies on y = 0 and the leg runs toward -Y. Otherwise
                // the profile is mirrored about y = wth/2, with that edge on y = wth and the leg
                // toward +Y.
                if (upRight)
                {
                    bendPoint = new Point3D(firstLength, 0);
                    point0 = new Point3D(0, 0);
                    point1 = new Point3D(firstLength + outerDx, -outerDy);
                    innerBendPoint = new Point3D(innerFirst, wth);
                    point2 = new Point3D(0, wth);
                    point3 = new Point3D(innerFirst + innerDx, wth - innerDy);
                }
                else
                {
                    bendPoint = new Point3D(firstLength, wth);
                    point0 = new Point3D(0, wth);
                    point1 = new Point3D(firstLength + outerDx, wth + outerDy);
                    innerBendPoint = new Point3D(innerFirst, 0);
                    point2 = new Point3D(0, 0);
                    point3 = new Point3D(innerFirst + innerDx, innerDy);
                }

                List<ICurve> curves = new List<ICurve>();
                // Round and Arc share one geometry: both bends become concentric arcs whose center
                // is where the start edge (point2 to point0) and end edge (point3 to point1),
                // extended as lines, intersect.
                if (corner.CornerShapeType == enCornerShapeType.Round || corner.CornerShapeType == enCornerShapeType.Arc)
                {
                    PointF start = ModelHelper.ToFlippedPointF(point0);
                    PointF end = ModelHelper.ToFlippedPointF(point1);
                    PointF innerStart = ModelHelper.ToFlippedPointF(point2);
                    PointF innerEnd = ModelHelper.ToFlippedPointF(point3);
                    PointF center = DoorHelper.GetIntersection(innerStart, start, innerEnd, end);
                    float outerRadius = DoorHelper.GetTwoPointsLength(start, center);
                    float innerRadius = DoorHelper.GetTwoPointsLength(innerStart, center);
                    RectangleF outerBounds = new RectangleF(center.X - outerRadius, center.Y - outerRadius, outerRadius * 2, outerRadius * 2);
                    RectangleF innerBounds = new RectangleF(center.X - innerRadius, center.Y - innerRadius, innerRadius * 2, innerRadius * 2);
                    // Each arc's middle point is taken on its bounding square at the X midway
                    // between the arc's ends, with !upRight choosing the half. The Y is negated
                    // below to map back from the flipped PointF space.
                    PointF outerMid = DoorHelper.GetArcPointByX((start.X + end.X) / 2, outerBounds, !upRight);
                    PointF innerMid = DoorHelper.GetArcPointByX((innerStart.X + innerEnd.X) / 2, innerBounds, !upRight);
                    Point3D outerMidPoint = new Point3D(outerMid.X, -outerMid.Y);
                    Point3D innerMidPoint = new Point3D(innerMid.X, -innerMid.Y);

                    curves.Clear();
                    // The four curves are chained end to end (point2, point3, point1, point0, back
                    // to point2) so the composite curve is one closed outline for the extrusion.
                    curves.Add(new Arc(point2, innerMidPoint, point3, false));
                    curves.Add(new Line(point3, point1));
                    curves.Add(new Arc(point1, outerMidPoint, point0, false));
                    curves.Add(new Line(point0, point2));
                }
                else
                {
                    // Sharp bends: six lines run along the point2 edge through innerBendPoint,
                    // across the leg end, back through bendPoint, and close across the start edge.
                    curves.Add(new Line(point2, innerBendPoint));
                    curves.Add(new Line(innerBendPoint, point3));
                    curves.Add(new Line(point3, point1));
                    curves.Add(new Line(point1, bendPoint));
                    curves.Add(new Line(bendPoint, point0));
                    curves.Add(new Line(point0, point2));
                }
                profiles.Add(new CompositeCurve(curves));
            }

            // Wall connecters are flagged to the extrusion, and every resulting solid is given the
            // MyWall material with cubic texture mapping.
            bool isWallConnecter = false;
            if (corner is DoorWallConnecter)
            {
                isWallConnecter = true;
            }

            List<Solid> parts = ModelHelper.ExtrudeWithMaterialSimple(modelProcess, profiles, depth, cornerName, itemIndex, isWallConnecter);
            if (corner is DoorWallConnecter)
            {
                foreach (Solid part in parts)
                {
                    enTDMaterial material = enTDMaterial.MyWall;
                    part.ApplyMaterial(material.ToString(), textureMappingType.Cubic, 1, 1);
                }
            }
            ModelHelper.PlaceSolidsAtOrigin(modelProcess, parts, 0, 0);

            double left = corner.Left;
            double right = corner.Right;
            double top = corner.Top;
            double bottom = corner.Bottom;

            Transformation transformation;
            // Straight corners, and bent corners not connected at Left (horizontal) or Right
            // (vertical), are aligned from their bounds alone. The others pin a leg end of the
            // profile to the frame.
            if (corner.Direction == enDirectionType.Horizontal)
            {
                if (corner.ConnectFrameLocation != enItemLocation.Left || corner.MaterialAngle == 180)
                {
                    Point3D topLeft = ModelHelper.Point2Dto3D(modelProcess, left, top);
                    Point3D topLeftUp = ModelHelper.Point2Dto3D(modelProcess, left, top + 100);
                    Point3D topRight = ModelHelper.Point2Dto3D(modelProcess, right, top);
                    // Arguments alternate part point and target. The part origin goes to top-left,
                    // part +Z (the extrusion) toward top-right, and part +X toward the point 100
                    // past top, so the extrusion spans the corner's width from left to right.
                    transformation = new Align3D(new Point3D(0, 0, 0), topLeft, new Point3D(0, 0, 100), topRight, new Point3D(100, 0, 0), topLeftUp);
                }
                else
                {
                    Point3D target = ModelHelper.Point2Dto3D(modelProcess, left, bottom);
                    Point3D targetSecond = new Point3D(target.X, target.Y + 100, target.Z);
                    Point3D targetThird = new Point3D(target.X + 100, target.Y, target.Z);
                    // The leg end points point1 and point3 are pinned at left-bottom. upRight
                    // decides which of them lands on the target itself, and the part's Z axis is
                    // sent toward +X.
                    transformation = upRight
                        ? AlignToFrame(target, targetSecond, targetThird, point1, point3)
                        : AlignToFrame(target, targetSecond, targetThird, point3, point1);
                }
            }
            else
            {
                if (corner.ConnectFrameLocation != enItemLocation.Right || corner.MaterialAngle == 180)
                {
                    Point3D topLeft = ModelHelper.Point2Dto3D(modelProcess, left, top);
                    Point3D bottomLeft = ModelHelper.Point2Dto3D(modelProcess, left, bottom);
                    Point3D topLeftRight = ModelHelper.Point2Dto3D(modelProcess, left + 100, top);
                    // The extrusion end z = depth goes to top-left and z = 0 to bottom-left, so
                    // the depth (the corner's Height) spans bottom to top.
                    transformation = new Align3D(new Point3D(0, 0, depth), topLeft, new Point3D(100, 0, depth), topLeftRight, new Point3D(0, 0, 0), bottomLeft);
                }
                else
                {
                    Point3D target = ModelHelper.Point2Dto3D(modelProcess, right, bottom);
                    Point3D targetSecond = new Point3D(target.X, target.Y + 100, target.Z);
                    // Unlike the horizontal case, the part's Z axis is sent toward model +Z here.
                    Point3D targetThird = new Point3D(target.X, target.Y, target.Z + 100);
                    transformation = upRight
                        ? AlignToFrame(target, targetSecond, targetThird, point1, point3)
                        : AlignToFrame(target, targetSecond, targetThird, point3, point1);
                }
            }

            // This test uses the raw MaterialAngle, so straight profiles from 0 or 360 still get a
            // corner transformation. Only exactly 180 leaves CornerTransformation unset.
            if (corner.MaterialAngle != 180)
            {
                enDirectionType direction = corner.Direction;
                if (direction == enDirectionType.Horizontal)
                {
                    // The stored transformation uses the profile end opposite to the AlignToFrame
                    // branch above. For a Left horizontal corner, the parts were pinned by
                    // point1/point3 at left-bottom, so point0/point2 at left-top are used here.
                    // Otherwise point1/point3 at left-bottom are used. Vertical corners follow the
                    // same pattern keyed on Right.
                    if (corner.ConnectFrameLocation == enItemLocation.Left)
                    {
                        Point3D anchor = ModelHelper.Point2Dto3D(modelProcess, left, top);
                        Point3D anchorSecond = new Point3D(anchor.X, anchor.Y + 100, anchor.Z);
                        Point3D anchorThird = new Point3D(anchor.X + 100, anchor.Y, anchor.Z);
                        if (upRight)
                        {
                            SetCornerTransformation(doorCorner, transformation, anchor, anchorSecond, anchorThird, point0, point2);
                        }
                        else
                        {
                            SetCornerTransformation(doorCorner, transformation, anchor, anchorSecond, anchorThird, point2, point0);
                        }
                    }
                    else
                    {
                        Point3D anchor = ModelHelper.Point2Dto3D(modelProcess, left, bottom);
                        Point3D anchorSecond = new Point3D(anchor.X, anchor.Y + 100, anchor.Z);
                        Point3D anchorThird = new Point3D(anchor.X + 100, anchor.Y, anchor.Z);
                        if (upRight)
                        {
                            SetCornerTransformation(doorCorner, transformation, anchor, anchorSecond, anchorThird, point1, point3);
                        }
                        else
                        {
                            SetCornerTransformation(doorCorner, transformation, anchor, anchorSecond, anchorThird, point3, point1);
                        }
                    }
                }
                else if (direction == enDirectionType.Vertical)
                {
                    if (corner.ConnectFrameLocation == enItemLocation.Right)
                    {
                        Point3D anchor = ModelHelper.Point2Dto3D(modelProcess, left, bottom);
                        Point3D anchorSecond = new Point3D(anchor.X, anchor.Y + 100, anchor.Z);
                        Point3D anchorThird = new Point3D(anchor.X, anchor.Y, anchor.Z + 100);
                        if (upRight)
                        {
                            SetCornerTransformation(doorCorner, transformation, anchor, anchorSecond, anchorThird, point0, point2);
                        }
                        else
                        {
                            SetCornerTransformation(doorCorner, transformation, anchor, anchorSecond, anchorThird, point2, point0);
                        }
                    }
                    else
                    {
                        Point3D anchor = ModelHelper.Point2Dto3D(modelProcess, right, bottom);
                        Point3D anchorSecond = new Point3D(anchor.X, anchor.Y + 100, anchor.Z);
                        Point3D anchorThird = new Point3D(anchor.X, anchor.Y, anchor.Z + 100);
                        if (upRight)
                        {
                            SetCornerTransformation(doorCorner, transformation, anchor, anchorSecond, anchorThird, point1, point3);
                        }
                        else
                        {
                            SetCornerTransformation(doorCorner, transformation, anchor, anchorSecond, anchorThird, point3, point1);
                        }
                    }
                }
            }

            // The part transformation is applied only after SetCornerTransformation has used it on
            // its own guide lines. The parts are then attached to the corner and registered.
            ModelHelper.TransformSolid(parts, transformation);
            doorCorner.ItemEntitys.AddRange(parts);
            doorCorner.FromItem = corner;
            dxfHelper.ModelItems.Add(doorCorner);
            return doorCorner;
        }

        /// <summary>
        /// Returns an Align3D that maps firstSource to target and secondSource to targetSecond. It
        /// also maps a point 100 above firstSource in Z to targetThird, which fixes where the
        /// profile's extrusion axis goes.
        /// </summary>
        private Transformation AlignToFrame(Point3D target, Point3D targetSecond, Point3D targetThird, Point3D firstSource, Point3D secondSource)
        {
            Point3D first = new Point3D(firstSource.X, firstSource.Y, firstSource.Z);
            Point3D second = new Point3D(secondSource.X, secondSource.Y, secondSource.Z);
            // Both profile points lie in the z = 0 section plane, so this off-plane point gives
            // the alignment its third, non-collinear pair.
            Point3D third = new Point3D(firstSource.X, firstSource.Y, firstSource.Z + 100);

            List<Entity> guides = new List<Entity>();
            guides.Add(new Line(first, target));
            guides.Add(new Line(second, targetSecond));
            guides.Add(new Line(third, targetThird));
            // The three pairing lines are handed to PlaceEntitiesAtOrigin with zero offsets.
            ModelHelper.PlaceEntitiesAtOrigin(modelProcess, guides, 0, 0);

            return new Align3D(first, target, second, targetSecond, third, targetThird);
        }

        /// <summary>
        /// Builds an alignment from three frame anchors to two profile points and the point 100
        /// above the first in Z, and stores it on doorCorner. The pairing here runs anchor to
        /// profile, the reverse of AlignToFrame. The parts themselves are not changed.
        /// </summary>
        private void SetCornerTransformation(TDDoorCorner doorCorner, Transformation transformation, Point3D anchor, Point3D anchorSecond, Point3D anchorThird, Point3D firstSource, Point3D secondSource)
        {
            Point3D first = new Point3D(firstSource.X, firstSource.Y, firstSource.Z);
            Point3D second = new Point3D(secondSource.X, secondSource.Y, secondSource.Z);
            Point3D third = new Point3D(first.X, first.Y, first.Z + 100);

            List<Entity> guides = new List<Entity>();
            guides.Add(new Line(anchor, anchorSecond));
            guides.Add(new Line(first, second));
            guides.Add(new Line(anchorThird, third));
            ModelHelper.PlaceEntitiesAtOrigin(modelProcess, guides, 0, 0);

            // A second set, made of the profile edge and a 100-unit vertical line, is passed
            // through the part transformation and then through the connected frame's entity
            // transform.
            guides.Clear();
            guides.Add(new Line(first, second));
            guides.Add(new Line(third, new Point3D(third.X, third.Y, third.Z + 100)));
            ModelHelper.TransformEntity(guides, transformation);
            ModelHelper.TransformEntity(guides, ModelHelper.GetEntityTransform(modelProcess, corner.ConnectFrame));

            // Each anchor comes first in its pair and is matched with first, second and third in
            // turn.
            doorCorner.CornerTransformation = new Align3D(anchor, first, anchorSecond, second, anchorThird, third);
        }
    }
}
