/*
 * Builds and aligns two groups of drawing entities in viewport2 for the DXF merge form. The first
 * group's extent is kept in minX, minY, maxX and maxY, filled by ComputeBounds and labelled by
 * AddNoteText. The second group's extent is kept in BoundsMin, BoundsMax, gridMinY and gridMaxY,
 * filled by ComputeGridBounds or set by BuildEntities, and labelled by AddCaptionText.
 * BuildEntities reads a size for a named file and draws a frame with an arrow to the right of the
 * first group, so the first group's bounds must already be computed. MergeJoints reads joint data
 * for a file, mirrors either group about its vertical centre line when the data calls for it,
 * shifts each group by a computed offset and refits the view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Point = devDept.Eyeshot.Entities.Point;

namespace ZalveZa.TD
{
    /// <summary>
    /// The DXF Merge form
    /// </summary>
    public partial class DxfMergeForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildEntities(string fileName)
        {
            double valueA, valueB, valueC, size, valueD, valueE, valueF;
            Point3D pointA, pointB;

            // The caption is the bare file name; AddCaptionText draws it later at the centre of
            // the frame.
            captionText = Path.GetFileNameWithoutExtension(fileName);
            // Of the returned dimensions only size shapes the geometry below; a false return
            // throws before any entity is added.
            if (!ModelHelper.GetDoorDimensions(Path.Combine(Path.GetDirectoryName(fileName), captionText + ""), out valueA, out valueB, out valueC, out size, out pointA, out pointB, out valueD, out valueE, out valueF))
            {
                throw new Exception(captionText + "");
            }

            // The frame starts 20 units right of the first group and is twice as wide as it is
            // tall; for example maxX 100, minY 0 and size 30 give x 120..180 and y 0..30. The
            // second group's bounds are set to this frame here so that AddCaptionText, called at
            // the end, centres the caption in it.
            double left = maxX + 20d;
            double right = left + size * 2d;
            double bottom = minY;
            double top = minY + size;
            BoundsMin = left;
            gridMinY = bottom;
            BoundsMax = right;
            gridMaxY = top;

            // Bottom edge of the frame
            Line line = new Line(new Point3D(left, minY, 0d), new Point3D(right, minY, 0d));
            line.LayerIndex = PointLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Top edge of the frame
            line = new Line(new Point3D(left, top, 0d), new Point3D(right, top, 0d));
            line.LayerIndex = PointLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Left edge of the frame
            line = new Line(new Point3D(left, minY, 0d), new Point3D(left, top, 0d));
            line.LayerIndex = PointLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Right edge of the frame
            line = new Line(new Point3D(right, minY, 0d), new Point3D(right, top, 0d));
            line.LayerIndex = PointLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // The arrow is laid out in thirds of size from the left edge and tenths of size around
            // the frame's mid height. With size 30 this gives tick 3, step 10 and middle 15: the
            // tip is at (130,15), the back of the head is at x 140 spanning y 6..24, and the shaft
            // runs at y 12 and 18 to x 150. The arrow therefore fills only the left half of the
            // frame width.
            double tick = size / 10d;
            double step = size / 3d;
            double middle = bottom + size / 2d;

            // Arrow head, upper side
            line = new Line(new Point3D(left + step, middle), new Point3D(left + step * 2d, middle + tick * 3d));
            line.LayerIndex = DimensionLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Arrow head, lower side
            line = new Line(new Point3D(left + step, middle), new Point3D(left + step * 2d, middle - tick * 3d));
            line.LayerIndex = DimensionLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Arrow head back, upper part
            line = new Line(new Point3D(left + step * 2d, middle + tick * 3d), new Point3D(left + step * 2d, middle + tick));
            line.LayerIndex = DimensionLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Arrow head back, lower part
            line = new Line(new Point3D(left + step * 2d, middle - tick * 3d), new Point3D(left + step * 2d, middle - tick));
            line.LayerIndex = DimensionLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Arrow shaft, upper side
            line = new Line(new Point3D(left + step * 2d, middle + tick), new Point3D(left + step * 3d, middle + tick));
            line.LayerIndex = DimensionLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Arrow shaft, lower side
            line = new Line(new Point3D(left + step * 2d, middle - tick), new Point3D(left + step * 3d, middle - tick));
            line.LayerIndex = DimensionLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Arrow shaft end
            line = new Line(new Point3D(left + step * 3d, middle + tick), new Point3D(left + step * 3d, middle - tick));
            line.LayerIndex = DimensionLayerId;
            line.Color = Color.Black;
            line.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(line);

            // Marker point on the left edge
            Point marker = new Point(left, minY + size / 2d);
            marker.Color = Color.Red;
            marker.ColorMethod = colorMethodType.byLayer;
            marker.LayerIndex = BlockLayerId;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(marker);

            // The caption is added before the fit, so the zoom takes it into account.
            AddCaptionText();
            ZoomViewportFitAll(viewport2);
            InvalidateViewport(viewport2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MergeJoints(string fileName)
        {
            bool mirrorFirst = false;
            bool mirrorSecond = false;
            Point3D lowerPoint, upperPoint;
            Vector3D firstOffset, secondOffset;

            // lowerPoint comes from the points on TextLayerId and is taken before any mirroring,
            // so the offsets below are measured from pre-mirror positions.
            FindExtremePoints(out lowerPoint, out upperPoint);
            // Split joints decide mirroring for both groups; lap joints leave mirrorSecond false,
            // so only the first group can be mirrored.
            if (importMode == DxfImportMode.SplitJoint)
            {
                DxfSplitJointInfo splitJoint = (DxfSplitJointInfo)ReadModelValue(fileName);
                // A group is mirrored when its inner midpoint lies to the right of its glass
                // midpoint in the joint data.
                mirrorFirst = GetPoint2DX(GetSplitInnerMidPointA(splitJoint)) > GetPoint2DX(GetSplitGlassMidPointA(splitJoint));
                mirrorSecond = GetPoint2DX(GetSplitInnerMidPointB(splitJoint)) > GetPoint2DX(GetSplitGlassMidPointB(splitJoint));
                Point3D extentMin, extentMax;
                GetPointExtents(out extentMin, out extentMax);
                // Each offset is the joint's target point minus the group's current reference
                // point, so moving by it puts the reference on the target; for example target
                // (50,20) and lowerPoint (10,5) give (40,15).
                firstOffset = new Vector3D(GetPoint2DX(GetSplitInnerMidPointA(splitJoint)) - lowerPoint.X, GetPoint2DY(GetSplitInnerMidPointA(splitJoint)) - lowerPoint.Y);
                // The second group's reference is the minimum corner returned by GetPointExtents.
                secondOffset = new Vector3D(GetPoint2DX(GetSplitInnerMidPointB(splitJoint)) - extentMin.X, GetPoint2DY(GetSplitInnerMidPointB(splitJoint)) - extentMin.Y);
            }
            else
            {
                DxfLapJointInfo lapJoint = (DxfLapJointInfo)ReadModelValue2(fileName);
                mirrorFirst = GetPoint2DX(GetLapInnerMidPointA(lapJoint)) > GetPoint2DX(GetLapGlassMidPointA(lapJoint));
                Point3D firstPoint;
                FindFirstPoint(out firstPoint);
                firstOffset = new Vector3D(GetPoint2DX(GetLapInnerMidPointA(lapJoint)) - lowerPoint.X, GetPoint2DY(GetLapInnerMidPointA(lapJoint)) - lowerPoint.Y);
                // In lap mode the second reference is the point from FindFirstPoint, and the
                // target is the left midpoint of B.
                secondOffset = new Vector3D(GetPoint2DX(GetLapLeftMidPointB(lapJoint)) - firstPoint.X, GetPoint2DY(GetLapLeftMidPointB(lapJoint)) - firstPoint.Y);
            }

            if (mirrorFirst)
            {
                // All three plane points have x equal to mirrorX, so the plane is the vertical
                // plane at the group's horizontal centre and mirroring keeps the group's X range
                // in place.
                double mirrorX = minX + (maxX - minX) / 2d;
                Plane mirrorPlane = new Plane(new Point3D(mirrorX, 0d, 100d), new Point3D(mirrorX, 100d, 0d), new Point3D(mirrorX, 0d, 0d));
                Transformation mirror = new Transformation();
                MirrorByPlane(mirror, mirrorPlane);
                MergeLayerEntities(mirror, LineLayerId);
                // The note on ArcLayerId is removed and recreated, so exactly one new, unmirrored
                // note sits at the centre of minX..maxX and minY..maxY.
                RemoveLayerEntities(ArcLayerId);
                AddNoteText();
            }

            if (mirrorSecond)
            {
                // This is the same mirror around the centre of the second group's bounds, and the
                // caption on SolidLayerId is recreated instead of the note.
                double mirrorX = BoundsMin + (BoundsMax - BoundsMin) / 2d;
                Plane mirrorPlane = new Plane(new Point3D(mirrorX, 0d, 100d), new Point3D(mirrorX, 100d, 0d), new Point3D(mirrorX, 0d, 0d));
                Transformation mirror = new Transformation();
                MirrorByPlane(mirror, mirrorPlane);
                MergeLayerEntities(mirror, PointLayerId);
                RemoveLayerEntities(SolidLayerId);
                AddCaptionText();
            }

            // A move happens only when both components are nonzero; an offset such as (40,0)
            // leaves the group where it is.
            if (firstOffset.X != 0d && firstOffset.Y != 0d)
            {
                MoveLayerEntities(LineLayerId, firstOffset);
            }

            if (secondOffset.X != 0d && secondOffset.Y != 0d)
            {
                MoveLayerEntities(PointLayerId, secondOffset);
            }

            // Setting SelectedIndex to -1 and clearing the selection leaves nothing selected once
            // the layers have changed.
            SelectedIndex = -1;
            ClearSelection();
            ZoomViewportFitAll(viewport2);
            InvalidateViewport(viewport2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddNoteText()
        {
            // The note is centred on the first group's bounds, with text height 3, blue on
            // ArcLayerId; MergeJoints clears this layer before calling this method, so the note is
            // not duplicated.
            Text note = new Text(new Point3D(minX + (maxX - minX) / 2d, minY + (maxY - minY) / 2d, 0d), noteText, 3d);
            note.LayerIndex = ArcLayerId;
            note.Color = Color.Blue;
            note.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(note);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddCaptionText()
        {
            // The caption is centred on the second group's bounds, so those fields must be set
            // first, as BuildEntities and ComputeGridBounds do; MergeJoints clears SolidLayerId
            // before re-adding it.
            Text caption = new Text(new Point3D(BoundsMin + (BoundsMax - BoundsMin) / 2d, gridMinY + (gridMaxY - gridMinY) / 2d, 0d), captionText, 3d);
            caption.LayerIndex = SolidLayerId;
            caption.Color = Color.Black;
            caption.ColorMethod = colorMethodType.byLayer;
            ((EyeshotCollection<Entity>)GetEntities(viewport2)).Add(caption);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeBounds(System.Collections.Generic.List<Entity> entities)
        {
            // Seeding with the extreme doubles lets the first entity replace all four values. An
            // empty list leaves minX at double.MaxValue and maxX at double.MinValue, so min
            // exceeds max.
            minX = double.MaxValue;
            minY = double.MaxValue;
            maxX = double.MinValue;
            maxY = double.MinValue;
            foreach (var loopVariable in entities)
            {
                var o = loopVariable;
                // The result is the union of each entity's BoxMin and BoxMax in X and Y; Z is
                // ignored.
                minX = Math.Min(o.BoxMin.X, minX);
                minY = Math.Min(o.BoxMin.Y, minY);
                maxX = Math.Max(o.BoxMax.X, maxX);
                maxY = Math.Max(o.BoxMax.Y, maxY);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputeGridBounds(System.Collections.Generic.List<Entity> entities)
        {
            // This takes the same union of boxes as ComputeBounds, but writes it to the second
            // group's fields, which AddCaptionText and the second mirror in MergeJoints read.
            BoundsMin = double.MaxValue;
            gridMinY = double.MaxValue;
            BoundsMax = double.MinValue;
            gridMaxY = double.MinValue;
            foreach (var loopVariable in entities)
            {
                var o = loopVariable;
                BoundsMin = Math.Min(o.BoxMin.X, BoundsMin);
                gridMinY = Math.Min(o.BoxMin.Y, gridMinY);
                BoundsMax = Math.Max(o.BoxMax.X, BoundsMax);
                gridMaxY = Math.Max(o.BoxMax.Y, gridMaxY);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindExtremePoints(out Point3D lowerPoint, out Point3D upperPoint)
        {
            Point3D firstPoint = null;
            Point3D lastPoint = null;
            foreach (Entity item in (EyeshotCollection<Entity>)GetEntities(viewport2))
            {
                // Only Point entities on TextLayerId count.
                if (item.LayerIndex != TextLayerId)
                {
                    continue;
                }

                if (!(item is Point))
                {
                    continue;
                }

                // The first matching point is kept and every later one overwrites lastPoint, so
                // with three or more points only the first and the last are compared.
                if (firstPoint == null)
                {
                    firstPoint = (Point3D)GetPointPosition((Point)item);
                }
                else
                {
                    lastPoint = (Point3D)GetPointPosition((Point)item);
                }
            }

            // At least two matching points are needed: with fewer, firstPoint or lastPoint stays
            // null and reading Y throws a NullReferenceException. Equal Y values fall to the else
            // branch, which makes lastPoint the lower point.
            if (firstPoint.Y < lastPoint.Y)
            {
                lowerPoint = firstPoint;
                upperPoint = lastPoint;
            }
            else
            {
                lowerPoint = lastPoint;
                upperPoint = firstPoint;
            }
        }
    }
}
