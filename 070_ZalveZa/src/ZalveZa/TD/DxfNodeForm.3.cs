/*
 * Handles the node editor's viewport work: it finds marker points on the point layer, shows,
 * hides, removes and collects entities by layer, and mirrors or moves whole layer groups on a
 * click. Layers fall into two fixed groups. One is firstLayer, secondLayer and dimensionSize; the
 * other is glassLayer, glassTopLayer, pointLayer and defaultLayer. A mirror or move acts on the
 * whole group holding the clicked layer and then measures that group's bounds again.
 * HandleMouseDown runs the one-shot mode in SnapState and then clears it. SaveNodeFile reads the
 * marker points and writes them as one compressed line to a .nod file.
 */
namespace ZalveZa.TD
{
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class DxfNodeForm : Form
    {
        /// <summary>
        /// Takes two markers from pointLayer and orders them by Y, so lowPoint has the smaller Y.
        /// The first matching point goes to point, and each later match overwrites point2, so with
        /// three markers the last one is used. Equal Y values go to the else branch, which makes
        /// point2 the low point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetEndPoints(out Point3D lowPoint, out Point3D highPoint)
        {
            Point3D point = null;
            Point3D point2 = null;
            foreach (Entity current in this.viewport.Entities)
            {
                if (current.LayerIndex != this.pointLayer || !(current is devDept.Eyeshot.Entities.Point))
                {
                    continue;
                }
                if (point == null)
                {
                    point = (Point3D) GetPointPosition((devDept.Eyeshot.Entities.Point) current);
                }
                else
                {
                    point2 = (Point3D) GetPointPosition((devDept.Eyeshot.Entities.Point) current);
                }
            }
            // For example, with markers at Y=5 and Y=12, the marker at Y=5 becomes lowPoint and
            // the one at Y=12 becomes highPoint.
            if (point.Y < point2.Y)
            {
                lowPoint = point;
                highPoint = point2;
            }
            else
            {
                lowPoint = point2;
                highPoint = point;
            }
        }

        /// <summary>
        /// Scans every entity and overwrites point on each match, so the result is the last Point
        /// entity on pointLayer in collection order. If there is no match, it throws instead of
        /// returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetFirstPoint(out Point3D point)
        {
            point = null;
            foreach (Entity current in this.viewport.Entities)
            {
                if (current.LayerIndex == this.pointLayer && current is devDept.Eyeshot.Entities.Point)
                {
                    point = (Point3D) GetPointPosition((devDept.Eyeshot.Entities.Point) current);
                }
            }
            if (point == null)
            {
                throw new Exception("节点信息有误，请重新设置。");
            }
        }

        /// <summary>
        /// Walks the list from the end so that RemoveAt does not shift entries that have not been
        /// checked yet. A forward loop would skip the element that follows each removed one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveLayerEntities(int layer)
        {
            for (int num = this.viewport.Entities.Count - 1; num >= 0; num--)
            {
                if (this.viewport.Entities[num].LayerIndex == layer)
                {
                    this.viewport.Entities.RemoveAt(num);
                }
            }
        }

        /// <summary>
        /// Highlights a layer through the selection flag rather than the entity's visibility.
        /// HideAllEntities reverses this for every entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowLayerEntities(int layer)
        {
            foreach (Entity current in this.viewport.Entities)
            {
                if (current.LayerIndex == layer)
                {
                    SetEntitySelected(current, true);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideAllEntities()
        {
            foreach (Entity current in this.viewport.Entities)
            {
                SetEntitySelected(current, false);
            }
        }

        /// <summary>
        /// Returns a new list holding the layer's entities in viewport order. The list can be
        /// changed without touching viewport.Entities.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Entity> GetLayerEntities(int layer)
        {
            List<Entity> list = new List<Entity>();
            foreach (Entity entity in this.viewport.Entities)
            {
                if (entity.LayerIndex == layer)
                {
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// Applies the transformation to every entity in the layer's group, not only to the given
        /// layer. It then regenerates the entities and measures bounds again from the group's
        /// reference layer. For firstLayer that is MeasureBounds; for glassLayer it is
        /// MeasureOuterBounds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TransformLayerEntities(Transformation transformation, int layer)
        {
            List<int> list = new List<int>();
            list.Add(this.firstLayer);
            list.Add(this.secondLayer);
            list.Add(this.dimensionSize);
            List<int> list2 = new List<int>();
            list2.Add(this.glassLayer);
            list2.Add(this.glassTopLayer);
            list2.Add(this.pointLayer);
            list2.Add(this.defaultLayer);
            List<int> list3 = null;
            int num = 0;
            if (list.Contains(layer))
            {
                list3 = list;
                num = this.firstLayer;
            }
            else if (list2.Contains(layer))
            {
                list3 = list2;
                num = this.glassLayer;
            }
            // Membership is checked against the group list, so an entity on any layer of the group
            // is transformed along with the clicked one.
            foreach (Entity current in this.viewport.Entities)
            {
                if (list3.Contains(current.LayerIndex))
                {
                    TransformEntity(current, transformation);
                }
            }
            RegenEntityList(this.viewport.Entities);
            List<Entity> entities = this.GetLayerEntities(num);
            if (num == this.firstLayer)
            {
                this.MeasureBounds(entities);
            }
            else
            {
                this.MeasureOuterBounds(entities);
            }
        }

        /// <summary>
        /// Uses the same grouping and re-measurement as TransformLayerEntities, but translates by
        /// offset instead of applying a general transformation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MoveLayerEntities(int layer, Vector3D offset)
        {
            List<int> list = new List<int>();
            list.Add(this.firstLayer);
            list.Add(this.secondLayer);
            list.Add(this.dimensionSize);
            List<int> list2 = new List<int>();
            list2.Add(this.glassLayer);
            list2.Add(this.glassTopLayer);
            list2.Add(this.pointLayer);
            list2.Add(this.defaultLayer);
            List<int> list3 = null;
            int num = 0;
            if (list.Contains(layer))
            {
                list3 = list;
                num = this.firstLayer;
            }
            else if (list2.Contains(layer))
            {
                list3 = list2;
                num = this.glassLayer;
            }
            foreach (Entity current in this.viewport.Entities)
            {
                if (list3.Contains(current.LayerIndex))
                {
                    TranslateEntity(current, offset);
                }
            }
            RegenEntityList(this.viewport.Entities);
            List<Entity> entities = this.GetLayerEntities(num);
            if (num == this.firstLayer)
            {
                this.MeasureBounds(entities);
            }
            else
            {
                this.MeasureOuterBounds(entities);
            }
        }

        /// <summary>
        /// Writes the current node as a .nod file. If outputPath is set, the file goes there
        /// without a prompt and the form closes with OK. Otherwise the user picks a file, starting
        /// from a suggested name. Any exception along the way is passed to ApplyModelUpdate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveNodeFile(object sender, EventArgs e)
        {
            try
            {
                string str2 = "";
                string str = "";
                Point3D innerPoint;
                Point3D glassPoint;
                this.FindEndpoints(out innerPoint, out glassPoint);
                if (this.outputPath != "")
                {
                    str2 = this.outputPath;
                }
                else
                {
                    // The suffix depends on which endpoint lies further right: one word when
                    // innerPoint.X is greater than glassPoint.X, the other word otherwise.
                    if (innerPoint.X > glassPoint.X)
                    {
                        str = "墙";
                    }
                    else
                    {
                        str = "玻璃";
                    }
                    // The suggested name is dimensionText, a mode word, the label, then the
                    // suffix. For example, dimensionText "A" with label "L" in pin mode becomes
                    // "A_拼_L_<suffix>.nod".
                    str2 = string.Concat(new string[] { this.dimensionText, "_", (this.FileState == DisplayMode.pin) ? "拼_" : "搭_", this.label, "_", str, ".nod" });
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.InitialDirectory = this.initialDirectory;
                        dialog.Filter = "Dxf files(.nod)|*.nod";
                        dialog.FileName = str2;
                        // Cancelling the dialog returns before any marker lookup or file write, so
                        // nothing is created.
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        str2 = dialog.FileName;
                    }
                }
                Point3D innerPointB = null;
                Point3D glassPointB = null;
                Point3D periPoint = null;
                // Pin mode needs one marker, read as periPoint. Any other mode needs two markers,
                // ordered by Y.
                if (this.FileState == DisplayMode.pin)
                {
                    this.GetFirstPoint(out periPoint);
                }
                else
                {
                    this.GetEndPoints(out innerPointB, out glassPointB);
                }
                using (StreamWriter writer = new StreamWriter(str2))
                {
                    StringBuilder sb = new StringBuilder();
                    // The records are joined with no separator and each holds an X,Y pair. In pin
                    // mode the text reads like "IPA=1,2GPA=3,4LPB=5,6".
                    sb.Append("IPA=" + innerPoint.X.ToString() + "," + innerPoint.Y.ToString());
                    sb.Append("GPA=" + glassPoint.X.ToString() + "," + glassPoint.Y.ToString());
                    if (this.FileState != DisplayMode.pin)
                    {
                        sb.Append("IPB=" + innerPointB.X.ToString() + "," + innerPointB.Y.ToString());
                        sb.Append("GPB=" + glassPointB.X.ToString() + "," + glassPointB.Y.ToString());
                    }
                    else
                    {
                        sb.Append("LPB=" + periPoint.X.ToString() + "," + periPoint.Y.ToString());
                    }
                    // The whole record string goes through ZipText, and its result is written as a
                    // single line.
                    string text = (string) ZipText(sb.ToString());
                    writer.WriteLine(text);
                    writer.Close();
                }
                if (this.outputPath != "")
                {
                    base.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception exception)
            {
                ApplyModelUpdate(exception);
            }
        }

        /// <summary>
        /// A left click on an entity selects that entity's layer for highlighting and records
        /// anchorPoint on workPlane. It then runs the pending SnapState action once, either a
        /// mirror or a numeric move, on that layer's group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            // Other buttons, an active viewport action, or a click on the toolbar clear all
            // highlights and leave SnapState unchanged.
            if (e.Button != MouseButtons.Left || GetActionMode(this.viewport) != actionType.None || BarContainsPoint(GetToolBar(this.viewport), e.Location))
            {
                this.HideAllEntities();
                return;
            }
            this.selectedIndex = GetEntityUnderCursor(this.viewport, e.Location, true);
            if (this.selectedIndex < 0)
            {
                this.HideAllEntities();
                return;
            }
            this.viewport.ScreenToPlane(e.Location, this.workPlane, out this.anchorPoint);
            Entity item = this.viewport.Entities[this.selectedIndex];
            this.selectedIndex2 = item.LayerIndex;
            this.ShowLayerEntities(this.selectedIndex2);
            // The mirror plane passes through three points that share the same X, so it is the
            // plane x = num. Mirroring flips X about that line. For example, with boundsMinX 10
            // and boundsMaxX 50, num is 30 and a point at x=20 moves to x=40.
            if (this.SnapState == DragState.Mirror)
            {
                double num = 0.0;
                List<int> de = new List<int>();
                de.Add(this.firstLayer);
                de.Add(this.secondLayer);
                de.Add(this.dimensionSize);
                List<int> list = new List<int>();
                list.Add(this.glassLayer);
                list.Add(this.glassTopLayer);
                list.Add(this.pointLayer);
                list.Add(this.defaultLayer);
                int num3 = 0;
                if (de.Contains(this.selectedIndex2))
                {
                    // For the first group, the axis is the middle of the stored X bounds, and
                    // secondLayer is the label layer to rebuild.
                    num = this.boundsMinX + ((this.boundsMaxX - this.boundsMinX) / 2.0);
                    num3 = this.secondLayer;
                }
                else if (list.Contains(this.selectedIndex2))
                {
                    // For the second group, the axis value is the middle of minY and maxY, and it
                    // is used as the plane's X. glassTopLayer is the text layer to rebuild.
                    num = this.minY + ((this.maxY - this.minY) / 2.0);
                    num3 = this.glassTopLayer;
                }
                Point3D point = new Point3D(num, 0.0, 100.0);
                Point3D point2 = new Point3D(num, 100.0, 0.0);
                Point3D point3 = new Point3D(num, 0.0, 0.0);
                Plane plane = new Plane(point, point2, point3);
                Transformation value = new Transformation();
                MirrorTransformation(value, plane);
                this.TransformLayerEntities(value, this.selectedIndex2);
                // After the mirror, the group's text layer is deleted and drawn again by AddLabel
                // or AddTitleText, so the text is not left mirrored.
                this.RemoveLayerEntities(num3);
                if (num3 == this.secondLayer)
                {
                    this.AddLabel();
                }
                else
                {
                    this.AddTitleText();
                }
                ZoomFitAll(this.viewport);
                this.viewport.Invalidate();
            }
            else if (this.SnapState == DragState.TransValue)
            {
                // MoveForm fills the dictionary with direction keys and distances. If it is left
                // empty, nothing moves.
                Dictionary<int, double> dictionary = new Dictionary<int, double>();
                using (MoveForm form = new MoveForm(dictionary))
                {
                    form.ShowDialog();
                }
                if (dictionary.Count > 0)
                {
                    foreach (int key in dictionary.Keys)
                    {
                        double num = dictionary[key];
                        Vector3D vector;
                        // Key 1 moves up by +Y and key 2 moves down by -Y. Key 3 moves by -X, and
                        // any other key moves by +X. For example, {3: 5} shifts the group 5 units
                        // left.
                        switch (key)
                        {
                            case 1:
                                vector = new Vector3D(0.0, num);
                                break;
                            case 2:
                                vector = new Vector3D(0.0, -num);
                                break;
                            case 3:
                                vector = new Vector3D(-num, 0.0);
                                break;
                            default:
                                vector = new Vector3D(num, 0.0);
                                break;
                        }
                        this.MoveLayerEntities(this.selectedIndex2, vector);
                    }
                    // After a numeric move, the entity selection index is reset and all highlights
                    // are cleared.
                    this.selectedIndex = -1;
                    this.HideAllEntities();
                }
            }
            // Resetting SnapState here makes the mirror or move a one-shot action that the next
            // click will not repeat.
            this.SnapState = DragState.None;
        }
    }
}
