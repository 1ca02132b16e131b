/*
 * Builds and aligns a two-part joint drawing in the Eyeshot viewport, with the layout kept in form
 * fields. MeasureBounds stores the extents of one entity set in
 * boundsMinX/boundsMinY/boundsMaxX/boundsMaxY. MeasureOuterBounds, or DrawJointGeometry for its
 * own box, stores the second part's extents in minY, outerMinY, maxY and heightMaximum.
 * DrawJointGeometry places a framed arrow symbol to the right of the first bounds, so those bounds
 * must be measured first. ProcessJoint reads joint data for the current DisplayMode, mirrors
 * layers about the vertical centre line of either part, shifts firstLayer and glassLayer by the
 * computed offsets and then refits the view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZalveZa.DoorDesign;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Color = System.Drawing.Color;

namespace ZalveZa.TD
{
    public partial class DxfNodeForm : Form
    {
        private void DrawJointGeometry(string path)
        {
            // The extracted name is reused as the dimension file name next to path and as the
            // title text AddTitleText draws.
            dimensionText = (string)GetFileNameOnly(path);

            double value1, value2, value3, size, value4, value5, value6;
            Point3D point1, point2;
            // Of all the dimensions read, only size is used below; a failed read throws with the
            // file name as the message and leaves the viewport unchanged.
            if (!ModelHelper.GetDoorDimensions(Path.Combine(Path.GetDirectoryName(path), dimensionText + ""),
                out value1, out value2, out value3, out size, out point1, out point2,
                out value4, out value5, out value6))
            {
                throw new Exception(dimensionText + "");
            }

            // The box starts 20 units right of the existing geometry, shares its bottom edge and
            // is size high and twice size wide.
            double left = boundsMaxX + 20d;
            double right = left + size * 2d;
            double bottom = boundsMinY;
            double top = boundsMinY + size;

            // Despite their names, minY and maxY receive X extents here, as in MeasureOuterBounds.
            // AddTitleText and the second mirror in ProcessJoint centre on these values.
            minY = left;
            outerMinY = bottom;
            maxY = right;
            heightMaximum = top;

            AddBlackLine(new Line(new Point3D(left, boundsMinY, 0d), new Point3D(right, boundsMinY, 0d)), glassLayer);
            AddBlackLine(new Line(new Point3D(left, top, 0d), new Point3D(right, top, 0d)), glassLayer);
            AddBlackLine(new Line(new Point3D(left, boundsMinY, 0d), new Point3D(left, top, 0d)), glassLayer);
            AddBlackLine(new Line(new Point3D(right, boundsMinY, 0d), new Point3D(right, top, 0d)), glassLayer);

            // Arrow traced for size 30: step 10, arm 3, tip at (left+10, bottom+15), head edges to
            // x = left+20 at ±9, shaft ±3 out to x = left+30, closed by a vertical line. The arrow
            // fills only the left half of the 60-wide box.
            double arm = size / 10d;
            double step = size / 3d;
            double centerY = bottom + size / 2d;

            AddBlackLine(new Line(new Point3D(left + step, centerY), new Point3D(left + step * 2d, centerY + arm * 3d)), defaultLayer);
            AddBlackLine(new Line(new Point3D(left + step, centerY), new Point3D(left + step * 2d, centerY - arm * 3d)), defaultLayer);
            AddBlackLine(new Line(new Point3D(left + step * 2d, centerY + arm * 3d), new Point3D(left + step * 2d, centerY + arm)), defaultLayer);
            AddBlackLine(new Line(new Point3D(left + step * 2d, centerY - arm * 3d), new Point3D(left + step * 2d, centerY - arm)), defaultLayer);
            AddBlackLine(new Line(new Point3D(left + step * 2d, centerY + arm), new Point3D(left + step * 3d, centerY + arm)), defaultLayer);
            AddBlackLine(new Line(new Point3D(left + step * 2d, centerY - arm), new Point3D(left + step * 3d, centerY - arm)), defaultLayer);
            AddBlackLine(new Line(new Point3D(left + step * 3d, centerY + arm), new Point3D(left + step * 3d, centerY - arm)), defaultLayer);

            // The red point marks the middle of the box's left edge.
            Point marker = new Point(left, boundsMinY + size / 2d);
            marker.Color = Color.Red;
            marker.ColorMethod = colorMethodType.byLayer;
            marker.LayerIndex = pointLayer;
            viewport.Entities.Add(marker);

            AddTitleText();
            ZoomFitAll(viewport);
            viewport.Invalidate();
        }

        /// <summary>
        /// Puts the line on the given layer with black colour and layer colour method, then adds it
        /// to the viewport.
        /// </summary>
        private void AddBlackLine(Line line, int layerIndex)
        {
            line.LayerIndex = layerIndex;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            viewport.Entities.Add(line);
        }

        /// <summary>
        /// Aligns the drawn parts using joint data for path. The lower dimensionSize point serves
        /// as the first reference, and a null joint record returns before anything is changed.
        /// </summary>
        private void ProcessJoint(string path)
        {
            bool mirrorFirst = false;
            bool mirrorSecond = false;

            Point3D start, end;
            FindEndpoints(out start, out end);

            Vector3D firstOffset;
            Vector3D secondOffset;
            if (FileState == DisplayMode.Split)
            {
                DxfSplitJointInfo splitInfo = (DxfSplitJointInfo)GetModelValueFirst(path);
                if (splitInfo == null)
                {
                    return;
                }
                // A part is mirrored when its inner midpoint lies right of its glass midpoint.
                mirrorFirst = GetPoint2DX(GetSplitInnerMidPointA(splitInfo)) > GetPoint2DX(GetSplitGlassMidPointA(splitInfo));
                mirrorSecond = GetPoint2DX(GetSplitInnerMidPointB(splitInfo)) > GetPoint2DX(GetSplitGlassMidPointB(splitInfo));

                Point3D glassStart, glassEnd;
                GetEndPoints(out glassStart, out glassEnd);

                // Each offset runs from a reference point now in the drawing to the matching
                // midpoint from the joint data.
                firstOffset = new Vector3D(GetPoint2DX(GetSplitInnerMidPointA(splitInfo)) - start.X,
                    GetPoint2DY(GetSplitInnerMidPointA(splitInfo)) - start.Y);
                secondOffset = new Vector3D(GetPoint2DX(GetSplitInnerMidPointB(splitInfo)) - glassStart.X,
                    GetPoint2DY(GetSplitInnerMidPointB(splitInfo)) - glassStart.Y);
            }
            else
            {
                // In the other mode only the first part can be mirrored, and the second offset
                // uses the left midpoint B measured from GetFirstPoint.
                DxfLapJointInfo lapInfo = (DxfLapJointInfo)GetModelValueSecond(path);
                if (lapInfo == null)
                {
                    return;
                }
                mirrorFirst = GetPoint2DX(GetLapInnerMidPointA(lapInfo)) > GetPoint2DX(GetLapGlassMidPointA(lapInfo));

                Point3D firstPoint;
                GetFirstPoint(out firstPoint);

                firstOffset = new Vector3D(GetPoint2DX(GetLapInnerMidPointA(lapInfo)) - start.X,
                    GetPoint2DY(GetLapInnerMidPointA(lapInfo)) - start.Y);
                secondOffset = new Vector3D(GetPoint2DX(GetLapLeftMidPointB(lapInfo)) - firstPoint.X,
                    GetPoint2DY(GetLapLeftMidPointB(lapInfo)) - firstPoint.Y);
            }

            // Mirroring happens before the moves because the mirror planes come from the stored
            // bounds, which describe the parts' current positions.
            if (mirrorFirst)
            {
                double middleX = boundsMinX + (boundsMaxX - boundsMinX) / 2d;
                // The three points all have X = middleX, so the plane is the vertical plane x =
                // middleX and the mirror swaps left and right.
                Plane plane = new Plane(new Point3D(middleX, 0d, 100d), new Point3D(middleX, 100d, 0d), new Point3D(middleX, 0d, 0d));
                Transformation transformation = new Transformation();
                MirrorTransformation(transformation, plane);
                TransformLayerEntities(transformation, firstLayer);
                // The secondLayer entities are removed and a label is drawn again at the bounds
                // centre, so it is not left mirrored.
                RemoveLayerEntities(secondLayer);
                AddLabel();
            }

            if (mirrorSecond)
            {
                // The centre comes from the second part's X extents kept in minY and maxY.
                double middleX = minY + (maxY - minY) / 2d;
                Plane plane = new Plane(new Point3D(middleX, 0d, 100d), new Point3D(middleX, 100d, 0d), new Point3D(middleX, 0d, 0d));
                Transformation transformation = new Transformation();
                MirrorTransformation(transformation, plane);
                TransformLayerEntities(transformation, glassLayer);
                RemoveLayerEntities(glassTopLayer);
                AddTitleText();
            }

            // Layers are moved only when an offset is nonzero; the test compares exact values.
            if (firstOffset.X != 0d || firstOffset.Y != 0d)
            {
                MoveLayerEntities(firstLayer, firstOffset);
            }

            if (secondOffset.X != 0d || secondOffset.Y != 0d)
            {
                MoveLayerEntities(glassLayer, secondOffset);
            }

            // Setting selectedIndex to -1 drops any selection before the entities are hidden and
            // the view is refitted.
            selectedIndex = -1;
            HideAllEntities();
            ZoomFitAll(viewport);
            viewport.Invalidate();
        }

        private void AddLabel()
        {
            // The label text, 3 units high, is centred in the first bounds box.
            Text labelText = new Text(new Point3D(boundsMinX + (boundsMaxX - boundsMinX) / 2d, boundsMinY + (boundsMaxY - boundsMinY) / 2d, 0d), label, 3d);
            labelText.LayerIndex = secondLayer;
            labelText.Color = Color.Blue;
            labelText.ColorMethod = colorMethodType.byLayer;
            viewport.Entities.Add(labelText);
        }

        private void AddTitleText()
        {
            // The title is centred in the box described by minY, maxY, outerMinY and
            // heightMaximum.
            Text titleText = new Text(new Point3D(minY + (maxY - minY) / 2d, outerMinY + (heightMaximum - outerMinY) / 2d, 0d), dimensionText, 3d);
            titleText.LayerIndex = glassTopLayer;
            titleText.Color = Color.Black;
            titleText.ColorMethod = colorMethodType.byLayer;
            viewport.Entities.Add(titleText);
        }

        /// <summary>
        /// Starts from the extreme double values so the first entity's box replaces them. An empty
        /// list leaves these starting values in the fields.
        /// </summary>
        private void MeasureBounds(List<Entity> entities)
        {
            boundsMinX = double.MaxValue;
            boundsMinY = double.MaxValue;
            boundsMaxX = double.MinValue;
            boundsMaxY = double.MinValue;
            foreach (Entity entity in entities)
            {
                boundsMinX = Math.Min(entity.BoxMin.X, boundsMinX);
                boundsMinY = Math.Min(entity.BoxMin.Y, boundsMinY);
                boundsMaxX = Math.Max(entity.BoxMax.X, boundsMaxX);
                boundsMaxY = Math.Max(entity.BoxMax.Y, boundsMaxY);
            }
        }

        /// <summary>
        /// Same scan as MeasureBounds but into the second part's fields, with minY and maxY holding
        /// X values.
        /// </summary>
        private void MeasureOuterBounds(List<Entity> entities)
        {
            minY = double.MaxValue;
            outerMinY = double.MaxValue;
            maxY = double.MinValue;
            heightMaximum = double.MinValue;
            foreach (Entity entity in entities)
            {
                minY = Math.Min(entity.BoxMin.X, minY);
                outerMinY = Math.Min(entity.BoxMin.Y, outerMinY);
                maxY = Math.Max(entity.BoxMax.X, maxY);
                heightMaximum = Math.Max(entity.BoxMax.Y, heightMaximum);
            }
        }

        /// <summary>
        /// Only Point entities on the dimensionSize layer count. The first one found is kept and
        /// each later one overwrites last, so last is the final match. At least two such points are
        /// needed, otherwise the Y comparison reads from null.
        /// </summary>
        private void FindEndpoints(out Point3D start, out Point3D end)
        {
            Point3D first = null;
            Point3D last = null;
            foreach (Entity entity in viewport.Entities)
            {
                if (entity.LayerIndex != dimensionSize || !(entity is Point))
                {
                    continue;
                }
                if (first == null)
                {
                    first = ((Point)entity).Position;
                }
                else
                {
                    last = ((Point)entity).Position;
                }
            }

            // The point with the smaller Y becomes start; on equal Y the later point does.
            if (first.Y < last.Y)
            {
                start = first;
                end = last;
            }
            else
            {
                start = last;
                end = first;
            }
        }
    }
}
