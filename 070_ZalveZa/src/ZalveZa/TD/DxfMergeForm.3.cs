/*
 * Lets the user reposition a DXF drawing held in viewport2 by whole groups of layers rather than
 * by single entities. Layers fall into two groups: line, arc and text, or point, solid, block and
 * dimension. Clicking an entity selects its layer and, depending on interactionState, mirrors its
 * group, moves it by distances entered in a MoveForm, or leaves it selected for dragging. Mouse
 * down records PickedPoint and SelectedIndex, mouse move translates the group by the distance
 * since the last anchor, and mouse up ends the drag. After every mirror or move, the group's
 * bounds are recomputed from its line layer or its point layer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.UIControl;
using Point = devDept.Eyeshot.Entities.Point;
using devDept.Eyeshot;

namespace ZalveZa.TD
{
    public partial class DxfMergeForm
    {
        /// <summary>
        /// Gets the first and the last point of the block layer, ordered by Y
        /// </summary>
        void GetPointExtents(out Point3D p1, out Point3D p2)
        {
            // first keeps the first Point found on the block layer and last is overwritten by
            // every later one, so the pair spans the first and last points in collection order,
            // not the extremes in Y.
            Point3D first = null;
            Point3D last = null;
            foreach (var entity in viewport2.Entities)
            {
                if (entity.LayerIndex != BlockLayerId)
                    continue;
                var point = entity as Point;
                if (point == null)
                    continue;
                if (first == null)
                    first = point.Position;
                else
                    last = point.Position;
            }
            // With no Point on the block layer there is nothing to measure, so the method throws
            // instead of returning nulls.
            if (first == null)
                throw new Exception("节点信息有误，请重新设置。");
            // A single point yields p1 and p2 at the same position.
            if (last == null)
                last = first;
            // Orders the pair so p1 has the smaller Y; e.g. first at Y=80 and last at Y=20 gives
            // p1=last and p2=first. On equal Y, p1 is last.
            if (first.Y < last.Y)
            {
                p1 = first;
                p2 = last;
            }
            else
            {
                p1 = last;
                p2 = first;
            }
        }

        /// <summary>
        /// p1 is overwritten on each matching Point, so it ends as the last Point on the block
        /// layer in collection order; with none it throws, as GetPointExtents does.
        /// </summary>
        void FindFirstPoint(out Point3D p1)
        {
            p1 = null;
            foreach (var entity in viewport2.Entities)
            {
                if (entity.LayerIndex != BlockLayerId)
                    continue;
                var point = entity as Point;
                if (point == null)
                    continue;
                p1 = point.Position;
            }
            if (p1 == null)
                throw new Exception("节点信息有误，请重新设置。");
        }


        /// <summary>
        /// Deletes the entities of a layer
        /// </summary>
        /// <param name="index">layer index</param>
        void RemoveLayerEntities(int index)
        {
            // Walks backwards so RemoveAt only shifts entries already visited; a forward loop
            // would skip the entity after each removal.
            for (var i = viewport2.Entities.Count - 1; i >= 0; i--)
            {
                if (viewport2.Entities[i].LayerIndex == index)
                    viewport2.Entities.RemoveAt(i);
            }
        }

        /// <summary>
        /// 全部选中
        /// </summary>
        /// <param name="index">实体图层</param>
        void HideLayerEntities(int index)
        {
            // Marks every entity on the layer as selected, which is how a click highlights a whole
            // layer; only Selected is set and visibility is untouched.
            foreach (var entity in viewport2.Entities)
            {
                if (entity.LayerIndex == index)
                    entity.Selected = true;
            }
        }

        /// <summary>
        /// 全部不选中
        /// </summary>
        void ClearSelection()
        {
            // Called whenever a click misses or a move ends, so no layer stays highlighted.
            foreach (var entity in viewport2.Entities)
            {
                entity.Selected = false;
            }
        }

        /// <summary>
        /// Gets the list of entities for a given layer index
        /// </summary>
        /// <param name="index">layer index</param>
        /// <returns>List</returns>
        List<Entity> GetEntitiesOnLayer(int index)
        {
            // The result is a new list in viewport order, so later removals from the viewport do
            // not change it.
            var list = new List<Entity>();
            foreach (var entity in viewport2.Entities)
            {
                if (entity.LayerIndex == index)
                    list.Add(entity);
            }

            return list;
        }

        /// <summary>
        /// 移动某个层
        /// </summary>
        /// <param name="transformation">矩阵</param>
        /// <param name="index">移动的图层</param>
        void MergeLayerEntities(Transformation transformation, int index)
        {
            // An index from either group transforms the whole group, so its layers stay aligned;
            // e.g. TextLayerId transforms the line, arc and text entities together.
            var hardware = new List<int> { LineLayerId, ArcLayerId, TextLayerId };
            var others = new List<int> { PointLayerId, SolidLayerId, BlockLayerId, DimensionLayerId };
            List<int> doors = null;
            var layer = 0;
            if (hardware.Contains(index))
            {
                doors = hardware;
                layer = LineLayerId;
            }
            else if (others.Contains(index))
            {
                doors = others;
                layer = PointLayerId;
            }

            foreach (var entity in viewport2.Entities)
            {
                // Entities whose layer lies outside the chosen group are left in place.
                if (!doors.Contains(entity.LayerIndex))
                    continue;
                entity.TransformBy(transformation);
            }

            // Regen rebuilds the entities after the transform, before bounds are taken from the
            // group's line layer (ComputeBounds) or point layer (ComputeGridBounds).
            viewport2.Entities.Regen();
            var list = GetEntitiesOnLayer(layer);
            if (layer == LineLayerId)
                ComputeBounds(list);
            else
                ComputeGridBounds(list);
        }

        /// <summary>
        /// 移动某个层
        /// </summary>
        /// <param name="index">移动的图层</param>
        /// <param name="vector">移动的距离</param>
        void MoveLayerEntities(int index, Vector3D vector)
        {
            // Uses the same grouping as MergeLayerEntities, but with a translation instead of a
            // general transformation.
            var hardware = new List<int> { LineLayerId, ArcLayerId, TextLayerId };
            var others = new List<int> { PointLayerId, SolidLayerId, BlockLayerId, DimensionLayerId };
            List<int> doors = null;
            var layer = 0;
            if (hardware.Contains(index))
            {
                doors = hardware;
                layer = LineLayerId;
            }
            else if (others.Contains(index))
            {
                doors = others;
                layer = PointLayerId;
            }

            foreach (var entity in viewport2.Entities)
            {
                if (!doors.Contains(entity.LayerIndex))
                    continue;
                // A failing Translate is swallowed, so the remaining entities of the group still
                // move.
                try
                {
                    entity.Translate(vector);
                }
                catch
                {
                    // ignored
                }
            }
            viewport2.Entities.Regen();
            var list = GetEntitiesOnLayer(layer);
            if (layer == LineLayerId)
                ComputeBounds(list);
            else
                ComputeGridBounds(list);
        }

        void HandleMouseDown(object sender, MouseEventArgs e)
        {
            // Any press other than a left click, or one made while the viewport has an action mode
            // other than None, clears the selection and does nothing else.
            if (e.Button != MouseButtons.Left || viewport2.ActionMode != actionType.None)
            {
                ClearSelection();
                return;
            }
            // Clicks on the toolbar area select nothing.
            if (viewport2.ToolBar.Contains(e.Location))
            {
                ClearSelection();
                return;
            }

            // 选中层
            SelectedIndex = viewport2.GetEntityUnderMouseCursor(e.Location, true);
            // A negative index means no entity lies under the cursor.
            if (SelectedIndex < 0)
            {
                ClearSelection();
                return;
            }
            // PickedPoint is the cursor on DrawingPlane at the press; HandleMouseMove measures
            // drag steps from it.
            viewport2.ScreenToPlane(e.Location, DrawingPlane, out PickedPoint);
            var entity = viewport2.Entities[SelectedIndex];
            // SelectedId holds the layer, not the entity; all later steps act on that layer and
            // its group.
            SelectedId = entity.LayerIndex;
            HideLayerEntities(SelectedId);

            // Each press runs at most one Edit or Menu action, after which the state falls back to
            // Add.
            switch (interactionState)
            {
                case DxfTargetKind.Edit:
                    {
                        double length = 0;
                        var hardware = new List<int> { LineLayerId, ArcLayerId, TextLayerId };
                        var others = new List<int> { PointLayerId, SolidLayerId, BlockLayerId, DimensionLayerId };
                        var layer = 0;
                        if (hardware.Contains(SelectedId))
                        {
                            // The mirror line is the middle of the group's current extent; e.g.
                            // minX=10 and maxX=50 give 30, so an entity at x=40 ends up at x=20.
                            length = minX + (maxX - minX) / 2;
                            layer = ArcLayerId;
                        }
                        else if (others.Contains(SelectedId))
                        {
                            length = BoundsMin + (BoundsMax - BoundsMin) / 2;
                            layer = SolidLayerId;
                        }

                        // All three points have X equal to length, so the plane is the vertical
                        // plane x = length and mirroring flips X only.
                        var plane = new Plane(new Point3D(length, 0, 100), new Point3D(length, 100, 0),
                            new Point3D(length, 0, 0));
                        var transformation = new Transformation();
                        MirrorByPlane(transformation, plane);
                        MergeLayerEntities(transformation, SelectedId);
                        // The arc layer (line group) or the solid layer (point group) is cleared
                        // after the mirror, before AddNoteText or AddCaptionText runs.
                        RemoveLayerEntities(layer);
                        if (layer == ArcLayerId)
                            AddNoteText();
                        else
                            AddCaptionText();
                        viewport2.ZoomFit();
                        viewport2.Invalidate();
                        break;
                    }
                case DxfTargetKind.Menu:
                    {
                        var offsets = new Dictionary<int, double>();
                        // MoveForm receives the empty dictionary, and the entries it holds after
                        // the dialog closes are read here; each key picks a direction and its
                        // value a distance.
                        using (var form = new MoveForm(offsets))
                        {
                            form.ShowDialog();
                        }
                        // An empty dictionary moves nothing.
                        if (offsets.Count <= 0)
                            break;
                        foreach (var key in offsets.Keys)
                        {
                            var distance = offsets[key];
                            Vector3D vector;
                            // Key 1 moves up (+Y), 2 down, 3 left, and any other key right;
                            // entries apply one after another, so {1: 5, 3: 2} moves the group by
                            // (-2, 5) in total.
                            switch (key)
                            {
                                case 1:
                                    vector = new Vector3D(0, distance);
                                    break;
                                case 2:
                                    vector = new Vector3D(0, -distance);
                                    break;
                                case 3:
                                    vector = new Vector3D(-distance, 0);
                                    break;
                                default:
                                    vector = new Vector3D(distance, 0);
                                    break;
                            }
                            MoveLayerEntities(SelectedId, vector);
                        }
                        // Resetting SelectedIndex stops the next mouse move from dragging the
                        // group that was just moved.
                        SelectedIndex = -1;
                        ClearSelection();
                        break;
                    }
            }

            // Reached only when an entity was hit; the early returns leave interactionState
            // unchanged.
            interactionState = DxfTargetKind.Add;
        }

        void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            if (viewport2.ActionMode != actionType.None)
                return;
            if (viewport2.ToolBar.Contains(e.Location))
                return;
            // Dragging needs an anchor from HandleMouseDown and a hit entity; SelectedIndex is -1
            // after a mouse up or a Menu move.
            if (PickedPoint == null || SelectedIndex == -1)
                return;

            var entity = viewport2.Entities[SelectedIndex];
            Point3D p;
            viewport2.ScreenToPlane(e.Location, DrawingPlane, out p);
            // The step is measured from the last anchor, not from the press; e.g. anchor (10,10)
            // and cursor (13,8) move the group by (3,-2).
            Vector3D dwgVector = (Vector3D)(p - PickedPoint);
            MoveLayerEntities(entity.LayerIndex, dwgVector);
            viewport2.Invalidate();
            // Advancing the anchor keeps each step incremental, so the group does not receive the
            // whole drag distance again on every event.
            PickedPoint = p;
        }

        void HandleMouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag by clearing the hit index; PickedPoint stays, but HandleMouseMove
            // ignores it while SelectedIndex is -1.
            SelectedIndex = -1;
            ClearSelection();
        }


        /// <summary>
        /// Opens .dxf file
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event</param> 
        void HandleOpenFileClick(object sender, EventArgs e)
        {
            try
            {
                // The viewport is emptied before the dialog opens, so it stays empty if no file is
                // chosen.
                viewport2.Entities.Clear();
                using (var dialog = new OpenFileDialog { InitialDirectory = LastFilePath })
                {
                    dialog.Filter = @"Dxf files(.dxf)|*.dxf";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        ImportSectionGeometry(dialog.FileName);
                        // importPath is set only after ImportSectionGeometry returns without
                        // throwing.
                        importPath = dialog.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from clearing, the dialog or the import is passed to
                // ApplyModelHelper instead of escaping the click handler.
                ApplyModelHelper(ex);
            }
        }
    }
}
