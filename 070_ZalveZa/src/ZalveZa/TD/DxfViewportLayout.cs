/*
 * An Eyeshot viewport layout that lets the user pick two points on the XY plane, optionally
 * snapped to end or mid points of the entity under the cursor, and draws a cursor cross, snap
 * markers and a rubber-band line as overlays. On each mouse move, the snap candidates for the
 * entity under the cursor are recomputed. Each redraw, DrawOverlay picks the candidate nearest the
 * cursor, draws its marker and stores it in snapPoint. Each left mouse-up appends snapPoint or the
 * plain plane point to drawingLines. On the second point, it either raises the body-dim event or
 * adds a red line and raises the measure event. A right click or CancelOperation resets all of
 * this state.
 */
using System;
using System.IO.Compression;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Translators;
using devDept.Eyeshot.Entities;

using devDept.Geometry;
using devDept.Graphics;
using Point = System.Drawing.Point;

namespace ZalveZa.TD
{
  public class DxfViewportLayout : ViewportLayout
  {
    /// <summary>
    /// Layer index given to AddEntity for the red line that a finished measurement adds.
    /// </summary>
    public int ActiveLayerIndex;

    /// <summary>
    /// Defines the body dim event.
    /// </summary>
    private event LayoutRefreshHandler DefineBodyDimEvent;

    /// <summary>
    /// Subscribers attached here receive the two-point line when a drawingLine operation gets its
    /// second point.
    /// </summary>
    internal void AddDefineBodyDimHandler(LayoutRefreshHandler value)
    {
      DefineBodyDimEvent += value;
    }

    internal void RemoveDefineBodyDimHandler(LayoutRefreshHandler value)
    {
      DefineBodyDimEvent -= value;
    }

    /// <summary>
    /// Represents the event arguments for the <see cref="LayoutRefreshHandler"/> event.
    /// </summary>
    public class DefineBodyDimEventArgs : EventArgs
    {
      /// <summary>
      /// The line built from the two picked points; it is not added to Entities by this class.
      /// </summary>
      private Line bodyLine;

      internal DefineBodyDimEventArgs(Line bodyLine)
      {
        this.bodyLine = bodyLine;
      }

      /// <summary>
      /// Gets the line of the body to be used later to perform body dim
      /// </summary>
      internal Line GetBodyLine()
      {
        return bodyLine;
      }

      /// <summary>
      /// Returns the same line as GetBodyLine.
      /// </summary>
      internal Line Value => bodyLine;
    }

    #region [ Measure ]

    /// <summary>
    /// Measure event.
    /// </summary>
    private event LayoutSetupHandler MeasureEvent;

    /// <summary>
    /// Subscribers attached here receive the red line after a measurement is added to the scene.
    /// </summary>
    internal void AddMeasureHandler(LayoutSetupHandler value)
    {
      MeasureEvent += value;
    }

    internal void RemoveMeasureHandler(LayoutSetupHandler value)
    {
      MeasureEvent -= value;
    }

    /// <summary>
    /// Represents the event arguments for the <see cref="LayoutSetupHandler"/> event.
    /// </summary>
    public class MeasureEventArgs : EventArgs
    {
      private Line measureLine;

      internal MeasureEventArgs(Line measureLine)
      {
        this.measureLine = measureLine;
      }

      internal Line GetMeasureLine()
      {
        return measureLine;
      }

      internal Line line => measureLine;
    }
    #endregion

    #region [ Object Snap Methods ]

    /// <summary>
    /// Gets the snap points of the entity under the mouse cursor.
    /// </summary>
    public SnapPoint[] GetSnapPoints(Point mouseLocation)
    {
      // Sets the pick box to 10 only for this pick and then restores the caller's size, so
      // snapping uses a fixed tolerance without changing the layout setting.
      int pickBoxSize = PickBoxSize;
      PickBoxSize = 10;
      int entityIndex = GetEntityUnderMouseCursor(mouseLocation, true);
      PickBoxSize = pickBoxSize;

      // Stays empty when nothing is under the cursor or the entity is of a type not handled below;
      // DrawOverlay skips snapping for an empty array.
      SnapPoint[] ret = new SnapPoint[0];

      if (entityIndex == -1)
        return ret;

      Entity entityTmp = Entities[entityIndex];

      if (entityTmp is Line)
      {
        Line line = (Line)entityTmp;

        ret = new SnapPoint[] {
          new SnapPoint(line.StartPoint, objectSnapType.End),
          new SnapPoint(line.EndPoint,   objectSnapType.End),
          new SnapPoint(line.MidPoint,   objectSnapType.Mid)
        };
      }
      else if (entityTmp is LinearPath)
      {
        var linearPath = (LinearPath)entityTmp;
        List<SnapPoint> temp = new List<SnapPoint>();
        // Every polyline vertex becomes an End candidate; segment midpoints are not offered.
        var vertices = (Point3D[])linearPath.Vertices;

        for (int j = 0; j < vertices.Length; j++)
          temp.Add(new SnapPoint(vertices[j], objectSnapType.End));

        ret = temp.ToArray();
      }
      else if (entityTmp is CompositeCurve)
      {
        var ccrv = (CompositeCurve)entityTmp;
        List<SnapPoint> temp = new List<SnapPoint>();

        // Each sub-curve contributes its end point and, for lines, arcs and elliptical arcs, a
        // midpoint. For lines A→B and B→C this gives B, mid AB, C, mid BC, and then A from the
        // step below.
        foreach (var curve in ccrv.CurveList)
        {
          temp.Add(new SnapPoint(curve.EndPoint, objectSnapType.End));

          if (curve is Line)
            temp.Add(new SnapPoint(((Line)curve).MidPoint, objectSnapType.Mid));
          else if (curve is Arc)
            temp.Add(new SnapPoint(((Arc)curve).MidPoint, objectSnapType.Mid));
          else if (curve is EllipticalArc)
          {
            var earc = (EllipticalArc)curve;
            // The mid marker of an elliptical arc is the point at the middle of its domain.
            temp.Add(new SnapPoint(earc.PointAt(earc.Domain.Mid), objectSnapType.Mid));
          }
        }

        // The first curve's start point is added last, because the loop above adds only end
        // points.
        temp.Add(new SnapPoint(ccrv.CurveList[0].StartPoint, objectSnapType.End));
        ret = temp.ToArray();
      }
      else if (entityTmp is Arc)
      {
        Arc arc = (Arc)entityTmp;

        ret = new SnapPoint[] {
          new SnapPoint(arc.StartPoint, objectSnapType.End),
          new SnapPoint(arc.EndPoint,   objectSnapType.End),
          new SnapPoint(arc.MidPoint,   objectSnapType.Mid)
        };
      }
      else if (entityTmp is Circle)
      {
        Circle circle = (Circle)entityTmp;

        // A circle offers its end point and the point at the middle of its parameter domain, which
        // on a full circle lies opposite the start.
        ret = new SnapPoint[] {
          new SnapPoint(circle.EndPoint, objectSnapType.End),
          new SnapPoint(circle.PointAt(circle.Domain.Mid), objectSnapType.Mid)
        };
      }
      else if (entityTmp is EllipticalArc)
      {
        EllipticalArc eArc = (EllipticalArc)entityTmp;

        // A standalone elliptical arc gets only its two end points, with no Mid candidate, unlike
        // one inside a composite curve.
        ret = new SnapPoint[] {
          new SnapPoint(eArc.StartPoint, objectSnapType.End),
          new SnapPoint(eArc.EndPoint,   objectSnapType.End),
        };
      }
      else if (entityTmp is Ellipse)
      {
        Ellipse ellipse = (Ellipse)entityTmp;

        ret = new SnapPoint[] {
          new SnapPoint(ellipse.EndPoint, objectSnapType.End),
          new SnapPoint(ellipse.PointAt(ellipse.Domain.Mid), objectSnapType.Mid)
        };
      }

      return ret;
    }

    /// <summary>
    /// Draws the marker of the specified snap point.
    /// </summary>
    /// <param name="p">Point where the marker is drawn</param>
    private void DrawChamfer(SnapPoint p)
    {
      Point2D screenPoint;

      // Draws the marker 2 pixels wide in blue with depth testing off, so geometry in front cannot
      // hide it.
      renderContext.SetLineSize(2, false);
      renderContext.SetColorWireframe(Color.FromArgb(0, 0, 255), false);
      renderContext.SetState(depthStencilStateType.DepthTestOff);

      screenPoint = WorldToScreen(p);
      // Remembers the marked point; OnMouseUp uses snapPoint as the picked point instead of the
      // raw plane point.
      snapPoint = p;

      switch (p.Type)
      {
        case objectSnapType.End:
          this.DrawQuad(new System.Drawing.Point((int)screenPoint.X, (int)screenPoint.Y));
          break;

        case objectSnapType.Mid:
          this.DrawTriangle(new System.Drawing.Point((int)screenPoint.X, (int)screenPoint.Y));
          break;
      }

      // Restores the line width that DrawOverlay set before the remaining overlay drawing.
      renderContext.SetLineSize(1, false);
    }

    private SnapPoint objectSnapCheck(SnapPoint[] vertexes)
    {

      int vertexCount;
      int vertexIndex = 0;

      //Check the polilin vertixes
      double minDistance = double.MaxValue;
      for (vertexCount = 0; vertexCount < vertexes.Length; vertexCount++)
      {
        SnapPoint tempSnapPoint = vertexes[vertexCount];
        var screenPoint = (Point2D)WorldToScreen(tempSnapPoint);
        // The mouse Y is turned into Height - Y to put it in the same frame as the WorldToScreen
        // result. With Height 600, a mouse at Y 100 is compared at Y 500.
        var rg = Point2D.Distance(screenPoint, new Point2D(mouseLocation.X, Height - mouseLocation.Y));
        // The strict comparison keeps the first candidate among equal distances.
        if (rg < minDistance)
        {
          minDistance = rg;
          vertexIndex = vertexCount;
        }
      }

      // The caller must pass a non-empty array; DrawOverlay checks the length before calling.
      SnapPoint nearest = vertexes[vertexIndex];
      DrawChamfer(nearest);
      return nearest;
    }

    #region Draw
    /// <summary>
    /// Draws a square to highlight the entity under the cursor.
    /// </summary>
    /// <param name="onScreen">The middle point of the square in screen coordinates.</param>
    public void DrawQuad(System.Drawing.Point onScreen)
    {
      // Despite the names, these give a 12-pixel square centred on onScreen. A centre of (100,50)
      // gives corners (94,56), (106,56), (106,44) and (94,44).
      double minX = onScreen.X + 6;
      double minY = onScreen.Y + 6;
      double maxX = onScreen.X - 6;
      double maxY = onScreen.Y - 6;

      Point3D[] pts = { new Point3D(maxX, minY), new Point3D(minX, minY), new Point3D(minX, maxY), new Point3D(maxX, maxY) };

      renderContext.DrawLineLoop(pts);
    }

    /// <summary>
    /// Draws a triangle to highlight the entity under the cursor.
    /// </summary>
    /// <param name="onScreen">The middle point of the triangle in screen coordinates.</param>
    private void DrawTriangle(System.Drawing.Point onScreen)
    {
      double minX = onScreen.X - 6;
      double maxX = onScreen.X + 6;
      double minY = onScreen.Y - 6;
      double maxY = onScreen.Y + 6;

      // A centre of (100,50) gives a base from (94,44) to (106,44) and an apex at (100,56).
      Point3D[] pts = { new Point3D(minX, minY), new Point3D(maxX, minY), new Point3D(onScreen.X, maxY) };

      renderContext.DrawLineLoop(pts);
    }

    /// <summary>
    /// Draws a cross at the specified point.
    /// </summary>
    /// <param name="point">The middle point of the cross in world coordinates.</param>
    /// <param name="size">Half the length of the cross arms in pixels.</param>
    private void DrawCross(Point3D point, double size = 20)
    {
      Point2D center = WorldToScreen(point);

      // Projects a point one world unit along -X to get the on-screen direction of the world X
      // axis. Normalising it makes each arm size pixels long at any zoom, so the default 20 gives
      // a 40-pixel line.
      Point2D onX = WorldToScreen(point.X - 1, point.Y, 0);
      Vector2D dirX = Vector2D.Subtract(onX, center);
      dirX.Normalize();
      Point2D startX = center + dirX * size;
      Point2D endX = center - dirX * size;
      renderContext.DrawLine(startX, endX);

      // Does the same for the world Y axis, so the cross follows a rotated view.
      Point2D onY = WorldToScreen(point.X, point.Y - 1, 0);
      Vector2D dirY = Vector2D.Subtract(onY, center);
      dirY.Normalize();
      Point2D startY = center + dirY * size;
      Point2D endY = center - dirY * size;
      renderContext.DrawLine(startY, endY);

      // Leaves the line width at 1 for whatever DrawOverlay draws next.
      renderContext.SetLineSize(1, false);
    }

    /// <summary>
    /// Projects every picked world point to screen coordinates for DrawLineStrip.
    /// </summary>
    private Point2D[] ToScreen(IList<Point3D> points)
    {
      Point2D[] screenPoints = new Point2D[points.Count];
      for (int i = 0; i < points.Count; i++)
      {
        screenPoints[i] = WorldToScreen(points[i]);
      }
      return screenPoints;
    }

    #endregion

    #endregion

    /// <summary>
    /// OpenGL enum values passed to glEnable and glLogicOp to turn on XOR drawing in
    /// DrawOverlayButFirst.
    /// </summary>
    private const int GL_COLOR_LOGIC_OP = 0x0BF2;
    private const int GL_XOR = 0x1506;

    /// <summary>
    /// The plane onto which ScreenToPlane projects the cursor and clicked locations.
    /// </summary>
    private Plane drawingPlane = Plane.XY;
    /// <summary>
    /// The cursor position on the drawing plane, replaced by the snapped point when snapping; it
    /// stays null until the first projection, and OnMouseMove does no repaint while it is null.
    /// </summary>
    private Point3D previousPoint3D;
    /// <summary>
    /// A prefix naming the active operation; a non-empty value makes OnMouseDown mark the picked
    /// entity as selected.
    /// </summary>
    private string showDrawingLineMsg = "";

    /// <summary>
    /// Points picked in the current operation; reaching two finishes it, and the list is cleared
    /// whenever no operation is active.
    /// </summary>
    private List<Point3D> drawingLines;
    private Point mouseLocation;
    private int indexMouseOver;
    private Entity entityMouseOver = null;
    public static Color DrawingColor = Color.Black;
    private bool chamferAvailable = false;

    /// <summary>
    /// Snap candidates of the entity under the cursor, refreshed on each mouse move while snapping
    /// is enabled.
    /// </summary>
    private SnapPoint[] chamferPointArray;
    private bool mouseLeave;
    private SnapPoint chamferMouseDown;
    public bool drawingLine = false;
    public bool measuringDistance = false;
    /// <summary>
    /// The last snap marker drawn; cleared on every move with snapping on, so a stale snap is not
    /// used after the cursor leaves an entity.
    /// </summary>
    private Point3D snapPoint;
    private bool objectSnapEnabled_value;
    private bool waitingForSelection_value;

    /// <summary>
    /// Handles a mouse button press.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      indexMouseOver = GetEntityUnderMouseCursor(e.Location, true);

      // While waiting for a selection, only the first entity clicked is kept; clicking an Arc ends
      // the wait.
      if (waitingForSelection && indexMouseOver != -1)
      {
        if (entityMouseOver == null)
        {
          entityMouseOver = Entities[indexMouseOver];

          if (showDrawingLineMsg != "")
            entityMouseOver.Selected = true;
        }

        if (Entities[indexMouseOver] is Arc)
          waitingForSelection = false;
      }

      Cursor.Show();
      base.OnMouseDown(e);
    }

    /// <summary>
    /// Handles a mouse button release.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnMouseUp(MouseEventArgs e)
    {
      // Clicks on the toolbar go only to the base handler and never add points.
      if (this.ToolBar.Contains(e.Location))
      {
        base.OnMouseUp(e);
        return;
      }

      if (ActionMode == actionType.None && e.Button == MouseButtons.Left)
      {
        // The plane point is computed first, but a current snap point takes its place when
        // snapping is on.
        ScreenToPlane(e.Location, drawingPlane, out previousPoint3D);

        if (objectSnapEnabled && snapPoint != null)
          drawingLines.Add(snapPoint);
        else
          drawingLines.Add(previousPoint3D);

        // The second point completes the operation. The flags and snapping are switched off, so
        // the clear below runs.
        if (drawingLine && drawingLines.Count == 2)
        {
          Line line = new Line(drawingLines[0], drawingLines[1]);

          // The body line reaches subscribers only; it is not added to the scene.
          OnDefineBodyDimEvent(new DefineBodyDimEventArgs(line));

          drawingLine = false;
          objectSnapEnabled = false;
        }
        else if (measuringDistance && drawingLines.Count == 2)
        {
          Line line = new Line(drawingLines[0], drawingLines[1]);
          // The colour is set by entity, so the red shows whatever the layer colour is.
          line.Color = Color.Red;
          line.ColorMethod = colorMethodType.byEntity;

          AddEntity(line, ActiveLayerIndex);
          OnMeasureEvent(new MeasureEventArgs(line));

          measuringDistance = false;
          objectSnapEnabled = false;
        }

        // Keeps the first point during an operation but discards clicks made while idle, so they
        // never accumulate.
        if (!drawingLine && !measuringDistance)
          drawingLines.Clear();
      }
      else if (e.Button == MouseButtons.Right)
      {
        // A right click cancels in any action mode, also resetting ActionMode to None.
        ScreenToPlane(e.Location, drawingPlane, out previousPoint3D);
        CancelOperation();
      }

      base.OnMouseUp(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      // Hides the cursor cross; the invalidate redraws the view without it.
      mouseLeave = true;
      base.OnMouseLeave(e);
      Invalidate();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      mouseLeave = false;
      base.OnMouseEnter(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      mouseLocation = e.Location;

      if (objectSnapEnabled)
      {
        // Clears the old snap before recomputing candidates, so snapPoint is only set again by the
        // next marker drawn.
        snapPoint = null;
        chamferPointArray = GetSnapPoints(mouseLocation);
      }

      // Skips the immediate repaint until a plane point exists, while a zoom, pan or other action
      // is active, or when over the toolbar.
      if (previousPoint3D == null || ActionMode != actionType.None || ToolBar.Contains(e.Location))
      {
        base.OnMouseMove(e);
        return;
      }

      // Repaints and swaps at once so the cross, marker and rubber band follow the cursor without
      // waiting for an invalidate.
      PaintBackBuffer();
      SwapBuffers();

      if (drawingLine)
        showDrawingLineMsg = "Line: ";
      else if (measuringDistance)
        showDrawingLineMsg = "Measure: ";
      else
        showDrawingLineMsg = "";

      base.OnMouseMove(e);
    }

    #region [ Event Helper ]
    internal delegate void LayoutRefreshHandler(object sender, DefineBodyDimEventArgs args);
    protected void OnDefineBodyDimEvent(DefineBodyDimEventArgs args)
    {
      // Raises nothing when there are no subscribers.
      if (DefineBodyDimEvent != null)
        DefineBodyDimEvent(this, args);
    }

    internal delegate void LayoutSetupHandler(object sender, MeasureEventArgs args);

    protected void OnMeasureEvent(MeasureEventArgs args)
    {
      if (MeasureEvent != null)
        MeasureEvent(this, args);
    }

    #endregion

    /// <summary>
    /// Switches the XOR drawing mode on or off.
    /// </summary>
    private void DrawOverlayButFirst(bool marked)
    {
      // With OpenGL, overlays draw in white with XOR so they invert the pixels beneath; other
      // renderers use DrawingColor. The call with true and the call with false must be paired, or
      // the XOR mode stays on for the base overlay.
      if (Renderer == rendererType.OpenGL)
      {
        renderContext.SetColorWireframe(Color.White, false);

        if (marked)
        {
          OpenGL.gl.Enable(GL_COLOR_LOGIC_OP);
          OpenGL.gl.LogicOp(GL_XOR);
        }
        else
        {
          OpenGL.gl.Disable(GL_COLOR_LOGIC_OP);
        }
      }
      else
      {
        renderContext.SetColorWireframe(DrawingColor, false);
      }
    }

    /// <summary>
    /// Draws the overlays each time the viewport layout is redrawn.
    /// </summary>
    protected override void DrawOverlay(DrawSceneParams myParams)
    {
      // Recomputes the cursor's plane point on each redraw; a snap replaces it just below.
      ScreenToPlane(mouseLocation, drawingPlane, out previousPoint3D);
      chamferAvailable = false;

      //Snap the cursor to the nearest point of the entity under the mouse
      if (objectSnapEnabled && chamferPointArray != null && chamferPointArray.Length != 0)
      {
        chamferMouseDown = objectSnapCheck(chamferPointArray);
        previousPoint3D = chamferMouseDown;
        chamferAvailable = true;
      }

      renderContext.SetLineSize(1, false);
      DrawOverlayButFirst(true);
      renderContext.SetState(depthStencilStateType.DepthTestOff);

      // The cross is drawn only when no snap marker is shown, no selection or action is pending,
      // the manipulator is hidden and the mouse is inside the control.
      if (!chamferAvailable && !waitingForSelection && ActionMode == actionType.None
        && !ObjectManipulator.Visible && !mouseLeave)
      {
        DrawCross(previousPoint3D, 20);
      }

      if (drawingLine || measuringDistance)
        DrawDrawingLines();

      DrawOverlayButFirst(false);
      base.DrawOverlay(myParams);
    }

    /// <summary>
    /// Draws the points picked so far and the segment to the mouse location.
    /// </summary>
    private void DrawDrawingLines()
    {
      if (drawingLines.Count == 0)
        return;

      Point2D[] pts = ToScreen(drawingLines);
      // Draws the segments between points already picked; a single point draws nothing visible
      // here.
      renderContext.DrawLineStrip(pts);

      // Adds a cyan rubber-band segment from the last picked point to the cursor or snapped point.
      if (ActionMode == actionType.None && !ToolBar.Contains(mouseLocation) && drawingLines.Count > 0)
      {
        renderContext.SetColorMaterial(Color.FromArgb(0, 255, 255), false);
        renderContext.DrawLine(pts[pts.Length - 1], WorldToScreen(previousPoint3D));
      }
    }

    /// <summary>
    /// Cancels the current line drawing or measuring.
    /// </summary>
    internal void CancelOperation()
    {
      // Resets every piece of operation state, including any selection made in OnMouseDown, and
      // cancels the object manipulator.
      drawingLines.Clear();
      entityMouseOver = null;
      indexMouseOver = -1;
      snapPoint = null;
      drawingLine = false;
      measuringDistance = false;
      showDrawingLineMsg = "";
      ActionMode = actionType.None;
      Entities.ClearSelection();
      ObjectManipulator.Cancel();
    }

    private void AddEntity(Entity entity, int layerIndex)
    {
      // Points get a line weight of 3 by entity so they stay visible.
      if (entity is devDept.Eyeshot.Entities.Point)
      {
        entity.LineWeightMethod = colorMethodType.byEntity;
        entity.LineWeight = 3.0f;
      }

      // Dimensions and leaders get their layer assigned directly before a plain Add; other
      // entities use the Add overload that takes a layer index.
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

      // Regenerates and invalidates so the new entity shows at once.
      Entities.Regen();
      Invalidate();
    }

    /// <summary>
    /// Cleared after each finished operation, so snapping has to be enabled again for the next one.
    /// </summary>
    public bool objectSnapEnabled
    {
      get { return objectSnapEnabled_value; }
      set { objectSnapEnabled_value = value; }
    }
    public bool waitingForSelection
    {
      get { return waitingForSelection_value; }
      set { waitingForSelection_value = value; }
    }

    /// <summary>
    /// Represents a snap point.
    /// </summary>
    public class SnapPoint : Point3D
    {
      /// <summary>
      /// Chooses the marker shape DrawChamfer draws: a square for End, a triangle for Mid.
      /// </summary>
      public objectSnapType Type;
      public SnapPoint()
      {
        this.Type = objectSnapType.None;
      }

      /// <summary>
      /// Copies the coordinates, so later changes to point3D do not move the snap point.
      /// </summary>
      public SnapPoint(Point3D point3D, objectSnapType objectSnapType)
      {
        this.X = point3D.X;
        this.Y = point3D.Y;
        this.Z = point3D.Z;

        this.Type = objectSnapType;
      }

      /// <summary>
      /// Appends the snap type after the coordinates.
      /// </summary>
      public override string ToString()
      {
        return base.ToString() + " | " + Type;
      }
    }

    /// <summary>
    /// None comes only from the parameterless SnapPoint constructor, and DrawChamfer draws no
    /// marker for it.
    /// </summary>
    public enum objectSnapType : int
    {
      /// <summary>
      /// No SnapPoint
      /// </summary>
      None = 0,
      /// <summary>
      /// By the start or end point of the Entity
      /// </summary>
      End = 1,
      /// <summary>
      /// By the middle point between the start point and the end point of the Entity
      /// </summary>
      Mid = 2,
    }

    /// <summary>
    /// drawingLines must be created here because OnMouseUp and DrawDrawingLines use it without a
    /// null check.
    /// </summary>
    public DxfViewportLayout()
      : base()
    {
      showDrawingLineMsg = "";
      drawingLines = new List<Point3D>();
    }

  }

}
