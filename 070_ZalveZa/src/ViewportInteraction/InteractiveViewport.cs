/*
 * Adds interactive picking and snapping on top of an Eyeshot viewport. As the mouse moves, the
 * entity under the cursor is hit-tested, and the snap candidates for its curve type are collected:
 * end and mid points, filtered by layer. The draw helpers project these world points to screen
 * space and mark them with small squares or triangles. They also draw the picked path, a
 * rubber-band segment and a cross-hair. The mouse handlers, the mode flags (line, measure, snap,
 * redraw pending) and ResetInteraction share state held in private fields. Results leave through
 * the SnapPicked and LineMeasured events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using Line = devDept.Eyeshot.Entities.Line;
using Point = System.Drawing.Point;

namespace ViewportInteraction
{
    internal class InteractiveViewport : devDept.Eyeshot.ViewportLayout
    {
        /// <summary>
        /// Passed to OpenGL.gl.Enable and Disable by SetXorDrawing to switch colour logic
        /// operations on and off.
        /// </summary>
        private const int GlColorLogicOp = 3058;
        /// <summary>
        /// Passed to OpenGL.gl.LogicOp by SetXorDrawing to pick the XOR operation.
        /// </summary>
        private const int GlXor = 5382;

        public int MaxSnapCount;
        private Plane plane = Plane.XY;
        private Point3D currentPoint;
        /// <summary>
        /// World points picked so far, in order; DrawPickedPath draws a strip through them and
        /// ResetInteraction empties the list.
        /// </summary>
        private List<SnapPoint> pickedPoints = new List<SnapPoint>();
        /// <summary>
        /// -1 means no layer is excluded; GetSnapPoints tests it only when it is zero or more.
        /// </summary>
        private int excludedLayerIndex = -1;
        /// <summary>
        /// GetSnapPoints offers snaps only for entities on this layer or on secondLayerIndex.
        /// </summary>
        public int firstLayerIndex = -1;
        public int secondLayerIndex = -1;
        private Point mouseLocation;
        private int entityIndex;
        private Entity selectedEntity;
        /// <summary>
        /// Empty unless OnMouseMove saw line or measure mode; OnMouseDown marks the hit entity as
        /// selected only when this is non-empty.
        /// </summary>
        private string label = "";
        public static Color BaseColor = Color.Black;
        private bool pickInProgress;
        private SnapPoint[] snapPoints;
        private bool mouseLeft;
        private object lastPicked;
        public bool lineModeEnabled;
        public bool refreshNeeded;
        /// <summary>
        /// Set by DisplaySnapPoint to the last marker drawn and cleared on each mouse move while
        /// snapping is on, so it only holds a snap shown since the latest move.
        /// </summary>
        private SnapPoint currentSnapPoint;
        private bool snapEnabled;
        private bool redrawPending;

        internal event SnapEventHandler SnapPicked;
        internal event LineEventHandler LineMeasured;

        /// <summary>
        /// Hit-tests on every press; the hit is used only while a redraw is pending. The first
        /// entity hit is kept until ResetInteraction clears selectedEntity.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            entityIndex = GetEntityUnderMouseCursor(e.Location, true);
            if (GetRedrawPending())
            {
                if (entityIndex != -1)
                {
                    if (selectedEntity == null)
                    {
                        selectedEntity = Entities[entityIndex];
                        if (label != "")
                            selectedEntity.Selected = true;
                    }
                    // Pressing on an Arc clears the pending flag, so later presses stop capturing
                    // entities until SetRedrawPending(true) is called again.
                    if (Entities[entityIndex] is Arc)
                        SetRedrawPending(false);
                }
            }
            // Cursor.Show runs on every press, whatever the hit result.
            Cursor.Show();
            base.OnMouseDown(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mouseLeft = true;
            base.OnMouseLeave(e);
            // Repaints so the control redraws after the mouse leaves.
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mouseLeft = false;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouseLocation = e.Location;
            // Snap candidates are recomputed on every move while snapping is on; currentSnapPoint
            // is cleared first so a stale marker is not kept from the previous position.
            if (GetSnapEnabled())
            {
                currentSnapPoint = null;
                snapPoints = GetSnapPoints(mouseLocation);
            }

            // With no current point, with an Eyeshot action running, or with the cursor over the
            // toolbar, only the base handling runs, so no repaint happens and the label keeps its
            // previous value.
            if (currentPoint == null || ActionMode != actionType.None || ToolBar.Contains(e.Location))
            {
                base.OnMouseMove(e);
                return;
            }

            // The back buffer is repainted and swapped before the label changes, so the frame
            // drawn here still uses the previous label.
            PaintBackBuffer();
            SwapBuffers();

            // Line mode takes priority over measure mode when both flags are set.
            if (lineModeEnabled)
                label = "Line: ";
            else if (refreshNeeded)
                label = "Measure: ";
            else
                label = "";

            base.OnMouseMove(e);
        }

        /// <summary>
        /// On OpenGL, drawing in white with XOR inverts pixels, so drawing the same shape twice
        /// restores them. Other renderers only get BaseColor and have no erase-by-redraw effect.
        /// </summary>
        private void SetXorDrawing(bool enable)
        {
            if (Renderer == rendererType.OpenGL)
            {
                renderContext.SetColorWireframe(Color.White, false);
                if (enable)
                {
                    OpenGL.gl.Enable(GlColorLogicOp);
                    OpenGL.gl.LogicOp(GlXor);
                }
                else
                {
                    OpenGL.gl.Disable(GlColorLogicOp);
                }
            }
            else
            {
                renderContext.SetColorWireframe(BaseColor, false);
            }
        }

        /// <summary>
        /// Returns every interaction field to its idle value, clears the entity selection and
        /// cancels any object manipulation in progress.
        /// </summary>
        internal void ResetInteraction()
        {
            pickedPoints.Clear();
            selectedEntity = null;
            entityIndex = -1;
            currentSnapPoint = null;
            lineModeEnabled = false;
            excludedLayerIndex = -1;
            refreshNeeded = false;
            label = "";
            ActionMode = actionType.None;
            Entities.ClearSelection();
            ObjectManipulator.Cancel();
        }

        /// <summary>
        /// Raises SnapPicked only when a handler is attached.
        /// </summary>
        protected void OnSnapPicked(SnapEventArgs e)
        {
            if (SnapPicked != null)
                SnapPicked(this, e);
        }

        protected void OnLineMeasured(LineEventArgs e)
        {
            if (LineMeasured != null)
                LineMeasured(this, e);
        }

        /// <summary>
        /// Draws a line strip through the picked points, then a cyan rubber-band segment from the
        /// last picked point to currentPoint. The segment is skipped while an action mode is active
        /// or the mouse is over the toolbar. With no picked points nothing is drawn.
        /// </summary>
        private void DrawPickedPath()
        {
            if (pickedPoints.Count == 0)
                return;

            Point2D[] screenPoints = ToScreenPoints(pickedPoints);
            renderContext.DrawLineStrip(screenPoints);

            if (ActionMode != actionType.None || ToolBar.Contains(mouseLocation))
                return;

            if (pickedPoints.Count > 0)
            {
                renderContext.SetColorMaterial(Color.FromArgb(0, 255, 255), false);
                renderContext.DrawLine(screenPoints[screenPoints.Length - 1], WorldToScreen(currentPoint));
            }
        }

        /// <summary>
        /// Keeps input order, so index i of the result is the screen position of points[i].
        /// </summary>
        private Point2D[] ToScreenPoints(IList<SnapPoint> points)
        {
            Point2D[] screenPoints = new Point2D[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                screenPoints[i] = base.WorldToScreen(points[i]);
            }
            return screenPoints;
        }

        /// <summary>
        /// Gets each arm's screen direction by projecting the point and a neighbour one world unit
        /// back along X or Y, then normalising the difference. Each arm then spans size pixels on
        /// both sides of the centre: 40 pixels long with the default 20.
        /// </summary>
        private void DrawCrossHair(Point3D point, double size = 20d)
        {
            Point3D center = WorldToScreen(point);

            Point2D xPoint = WorldToScreen(point.X - 1d, point.Y, point.Z);
            Vector2D xDirection = Vector2D.Subtract(xPoint, center);
            xDirection.Normalize();
            Point2D xStart = center + xDirection * size;
            Point2D xEnd = center - xDirection * size;
            renderContext.DrawLine(xStart, xEnd);

            Point2D yPoint = WorldToScreen(point.X, point.Y - 1d, point.Z);
            Vector2D yDirection = Vector2D.Subtract(yPoint, center);
            yDirection.Normalize();
            Point2D yStart = center + yDirection * size;
            Point2D yEnd = center - yDirection * size;
            renderContext.DrawLine(yStart, yEnd);

            // Resets the line width to 1 after drawing; callers set any wider width before the
            // call.
            renderContext.SetLineSize(1f, false);
        }

        public bool GetSnapEnabled()
        {
            return snapEnabled;
        }

        public void SetSnapEnabled(bool value)
        {
            snapEnabled = value;
        }

        public bool GetRedrawPending()
        {
            return redrawPending;
        }

        public void SetRedrawPending(bool value)
        {
            redrawPending = value;
        }

        /// <summary>
        /// Returns the candidate whose screen projection is nearest the mouse and draws its marker.
        /// Expects at least one candidate, because it indexes candidates[closestIndex] without a
        /// count check. Ties keep the earlier candidate, since only strictly smaller distances
        /// replace the best.
        /// </summary>
        private SnapPoint FindClosestSnapPoint(SnapPoint[] candidates)
        {
            double minDistance = double.MaxValue;
            int index = 0;
            int closestIndex = 0;

            foreach (SnapPoint candidate in candidates)
            {
                Point2D onScreen = WorldToScreen(candidate);
                // Mouse Y is flipped so it is measured from the bottom, the same as the projected
                // points: with Height 600 and a mouse Y of 100 this compares against 500.
                Point2D mouse = new Point2D(mouseLocation.X, Height - mouseLocation.Y);
                double distance = Point2D.Distance(onScreen, mouse);
                if (distance < minDistance)
                {
                    closestIndex = index;
                    minDistance = distance;
                }
                index++;
            }

            SnapPoint closest = candidates[closestIndex];
            DisplaySnapPoint(closest);
            return closest;
        }

        /// <summary>
        /// Draws the marker in blue at width 2 with depth testing off, so it shows over geometry.
        /// It also records the point as currentSnapPoint, even for kind None, which gets no marker.
        /// </summary>
        private void DisplaySnapPoint(SnapPoint snapPoint)
        {
            renderContext.SetLineSize(2f, false);
            renderContext.SetColorWireframe(Color.FromArgb(0, 0, 255), false);
            renderContext.SetState(depthStencilStateType.DepthTestOff);

            Point2D onScreen = WorldToScreen(snapPoint);
            currentSnapPoint = snapPoint;

            switch (snapPoint.Kind)
            {
                case PointKind.End:
                    DrawPickBox(new Point((int)onScreen.X, (int)onScreen.Y));
                    break;
                case PointKind.Mid:
                    DrawTriangle(new Point((int)onScreen.X, (int)onScreen.Y));
                    break;
            }

            renderContext.SetLineSize(1f, false);
        }

        /// <summary>
        /// Point entities get line weight 3 so they are visible. Dimensions and leaders get their
        /// layer and weight method set before the one-argument Add; all other entities go through
        /// Add(entity, layerIndex). Regen and Invalidate then rebuild the geometry and repaint.
        /// </summary>
        private void AddAndRefresh(Entity entity, int layerIndex)
        {
            if (entity is devDept.Eyeshot.Entities.Point)
            {
                entity.LineWeightMethod = colorMethodType.byEntity;
                entity.LineWeight = 3f;
            }

            if (entity is Dimension || entity is Leader)
            {
                entity.LayerIndex = layerIndex;
                entity.LineWeightMethod = colorMethodType.byEntity;
                Entities.Add(entity);
            }
            else
            {
                Entities.Add(entity, layerIndex);
            }

            Entities.Regen();
            Invalidate();
        }

        /// <summary>
        /// Hit-tests with a 10-pixel pick box, then restores the caller's PickBoxSize. Returns an
        /// empty array when nothing is hit, when the entity is on the excluded layer, when it is on
        /// neither chosen layer, or when its type has no case below.
        /// </summary>
        public SnapPoint[] GetSnapPoints(Point location)
        {
            int pickBoxSize = PickBoxSize;
            PickBoxSize = 10;
            int index = GetEntityUnderMouseCursor(location, true);
            PickBoxSize = pickBoxSize;

            SnapPoint[] result = new SnapPoint[0];
            if (index == -1)
                return result;

            Entity entity = Entities[index];

            if (excludedLayerIndex >= 0 && entity.LayerIndex == excludedLayerIndex)
                return result;

            if (entity.LayerIndex != firstLayerIndex && entity.LayerIndex != secondLayerIndex)
                return result;

            if (entity is Line)
            {
                Line line = (Line)entity;
                result = new SnapPoint[]
                {
                    new SnapPoint(line.StartPoint, PointKind.End, entity),
                    new SnapPoint(line.EndPoint, PointKind.End, entity),
                    new SnapPoint(line.MidPoint, PointKind.Mid, entity)
                };
            }
            else if (entity is LinearPath)
            {
                LinearPath path = (LinearPath)entity;
                List<SnapPoint> vertices = new List<SnapPoint>();
                Point3D[] pathVertices = path.Vertices;
                for (int i = 0; i < pathVertices.Length; i++)
                {
                    vertices.Add(new SnapPoint(pathVertices[i], PointKind.End, entity));
                }
                result = vertices.ToArray();
            }
            else if (entity is CompositeCurve)
            {
                CompositeCurve composite = (CompositeCurve)entity;
                List<SnapPoint> curvePoints = new List<SnapPoint>();
                // Adds each sub-curve's end point plus a mid point for lines, arcs and elliptical
                // arcs. The first curve's start point is appended after the loop, so an empty
                // CurveList would fail at index 0.
                foreach (ICurve curve in composite.CurveList)
                {
                    curvePoints.Add(new SnapPoint(curve.EndPoint, PointKind.End, entity));

                    if (curve is Line)
                    {
                        curvePoints.Add(new SnapPoint(((Line)curve).MidPoint, PointKind.Mid, entity));
                    }
                    else if (curve is Arc)
                    {
                        curvePoints.Add(new SnapPoint(((Arc)curve).MidPoint, PointKind.Mid, entity));
                    }
                    else if (curve is EllipticalArc)
                    {
                        EllipticalArc ellipticalArc = (EllipticalArc)curve;
                        double x;
                        // The elliptical mid point uses the bounding-box X side farther from the
                        // centre. With Center.X 5, BoxMin.X 0 and BoxMax.X 8, the distances are 5
                        // and 3, so x becomes 0. Y is the vertical middle of the box.
                        if (Math.Abs(ellipticalArc.Center.X - ellipticalArc.BoxMin.X) < Math.Abs(ellipticalArc.Center.X - ellipticalArc.BoxMax.X))
                            x = ellipticalArc.BoxMax.X;
                        else
                            x = ellipticalArc.BoxMin.X;
                        curvePoints.Add(new SnapPoint(new Point3D(x, ellipticalArc.BoxMin.Y + ellipticalArc.BoxSize.Y / 2d), PointKind.Mid, entity));
                    }
                }
                curvePoints.Add(new SnapPoint(composite.CurveList[0].StartPoint, PointKind.End, entity));
                result = curvePoints.ToArray();
            }
            else if (entity is Arc)
            {
                Arc arc = (Arc)entity;
                result = new SnapPoint[]
                {
                    new SnapPoint(arc.StartPoint, PointKind.End, entity),
                    new SnapPoint(arc.EndPoint, PointKind.End, entity),
                    new SnapPoint(arc.MidPoint, PointKind.Mid, entity)
                };
            }
            else if (entity is Circle)
            {
                Circle circle = (Circle)entity;
                result = new SnapPoint[]
                {
                    new SnapPoint(circle.EndPoint, PointKind.End, entity),
                    new SnapPoint(circle.PointAt(circle.Domain.Mid), PointKind.Mid, entity)
                };
            }
            else if (entity is EllipticalArc)
            {
                EllipticalArc ellipticalArc = (EllipticalArc)entity;
                result = new SnapPoint[]
                {
                    new SnapPoint(ellipticalArc.StartPoint, PointKind.End, entity),
                    new SnapPoint(ellipticalArc.EndPoint, PointKind.End, entity)
                };
            }
            else if (entity is Ellipse)
            {
                Ellipse ellipse = (Ellipse)entity;
                result = new SnapPoint[]
                {
                    new SnapPoint(ellipse.EndPoint, PointKind.End, entity),
                    new SnapPoint(ellipse.PointAt(ellipse.Domain.Mid), PointKind.Mid, entity)
                };
            }

            return result;
        }

        /// <summary>
        /// Draws a 12-pixel square centred on the screen point, with Y pointing up. A centre of
        /// (100, 50) gives corners from (94, 44) to (106, 56).
        /// </summary>
        public void DrawPickBox(Point center)
        {
            double left = center.X - 6;
            double right = center.X + 6;
            double top = center.Y + 6;
            double bottom = center.Y - 6;

            Point3D topLeft = new Point3D(left, top);
            Point3D topRight = new Point3D(right, top);
            Point3D bottomRight = new Point3D(right, bottom);
            Point3D bottomLeft = new Point3D(left, bottom);

            renderContext.DrawLineLoop(new Point3D[] { bottomLeft, bottomRight, topRight, topLeft });
        }

        /// <summary>
        /// Draws a triangle inside the same 12-pixel box as DrawPickBox, with its apex at the top
        /// centre; DisplaySnapPoint uses it for mid points.
        /// </summary>
        private void DrawTriangle(Point center)
        {
            double left = center.X - 6;
            double right = center.X + 6;
            double top = center.Y + 6;
            double bottom = center.Y - 6;

            Point3D apex = new Point3D(center.X, top);
            Point3D bottomRight = new Point3D(right, bottom);
            Point3D bottomLeft = new Point3D(left, bottom);

            renderContext.DrawLineLoop(new Point3D[] { bottomLeft, bottomRight, apex });
        }

        /// <summary>
        /// Carries the two snap points of a pick to SnapPicked handlers.
        /// </summary>
        internal class SnapEventArgs : EventArgs
        {
            private SnapPoint startPoint;
            private SnapPoint endPoint;

            internal SnapEventArgs(SnapPoint startPoint, SnapPoint endPoint)
            {
                this.startPoint = startPoint;
                this.endPoint = endPoint;
            }

            internal SnapPoint StartPoint
            {
                get { return startPoint; }
            }

            internal SnapPoint EndPoint
            {
                get { return endPoint; }
            }
        }

        /// <summary>
        /// Carries one line to LineMeasured handlers.
        /// </summary>
        internal class LineEventArgs : EventArgs
        {
            private Line line;

            internal LineEventArgs(Line line)
            {
                this.line = line;
            }

            internal Line Line
            {
                get { return line; }
            }
        }

        public enum PointKind
        {
            None,
            End,
            Mid
        }

        /// <summary>
        /// Point3D that also records which kind of snap it is and which entity produced it, so the
        /// coordinates can be used wherever a Point3D is expected.
        /// </summary>
        public class SnapPoint : Point3D
        {
            public PointKind Kind;
            public object Owner;

            /// <summary>
            /// The parameterless form has kind None and no owner, so DisplaySnapPoint draws no
            /// marker for it.
            /// </summary>
            public SnapPoint()
            {
                Kind = PointKind.None;
            }

            public SnapPoint(Point3D point, PointKind kind, Entity owner)
                : base(point.X, point.Y, point.Z)
            {
                Kind = kind;
                Owner = owner;
            }

            /// <summary>
            /// Appends the kind after the coordinates, separated by " | ", for example ending in "
            /// | Mid".
            /// </summary>
            public override string ToString()
            {
                return base.ToString() + " | " + Kind;
            }
        }

        internal delegate void SnapEventHandler(object sender, SnapEventArgs args);
        internal delegate void LineEventHandler(object sender, LineEventArgs args);
    }
}
