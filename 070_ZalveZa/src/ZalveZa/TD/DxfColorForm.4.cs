/*
 * Handles menu, combo-box and build actions for a form around an Eyeshot viewport, and supplies
 * one-call helpers that cast an object argument to the Eyeshot or WinForms type they need. Four
 * menu toggles read the On/Off suffix of their own item text to choose between switching layers on
 * or off. Each toggle then rewrites that text, recomputes entity bounds and repaints. Two build
 * handlers clear the entity list, add one closed composite curve on TargetLayer, call the
 * annotation helpers, set a top view and zoom to fit. Every handler catches any exception and
 * passes it to ApplyModelDefaults, so it does not leave the event.
 */
namespace ZalveZa.TD {
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class DxfColorForm : Form {
        /// <summary>
        /// Releases the designer's components only when called with disposing true. base.Dispose
        /// runs in both cases so the Form's own cleanup always happens.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The menu text is the only record of the layer state. A text ending in "Off" means the
        /// layer is hidden. For example, "WH : Off" turns CenterLayer on and becomes "WH : On". If
        /// the text and the real layer state start out different, each click keeps them different.
        /// </summary>
        void WireMenuItemClick(object sender, EventArgs e) {
            try {
                if (TextEndsWith(this.fileMenuItem03.Text, "Off")) {
                    TurnLayerOn(GetLayers(this.viewport), this.CenterLayer);
                    this.fileMenuItem03.Text = "WH : On";
                } else {
                    TurnLayerOff(GetLayers(this.viewport), this.CenterLayer);
                    this.fileMenuItem03.Text = "WH : Off";
                }
                // Bounds are recomputed after the layer change and before the repaint, so the
                // redraw uses them.
                UpdateEntityBounds(GetEntities(this.viewport));
                RedrawViewport(this.viewport);
            } catch (Exception ex) {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Same toggle pattern as the WH item, driving TextLayer through fileMenuItem04's "Name :
        /// On/Off" text.
        /// </summary>
        void NameMenuItemClick(object sender, EventArgs e) {
            try {
                if (TextEndsWith(this.fileMenuItem04.Text, "Off")) {
                    TurnLayerOn(GetLayers(this.viewport), this.TextLayer);
                    this.fileMenuItem04.Text = "Name : On";
                } else {
                    TurnLayerOff(GetLayers(this.viewport), this.TextLayer);
                    this.fileMenuItem04.Text = "Name : Off";
                }
                UpdateEntityBounds(GetEntities(this.viewport));
                RedrawViewport(this.viewport);
            } catch (Exception ex) {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// One item switches DimensionLayer and LeaderLayer together, so both follow the single
        /// "Body : On/Off" text.
        /// </summary>
        void BodyMenuItemClick(object sender, EventArgs e) {
            try {
                if (TextEndsWith(this.bodyMenuItem.Text, "Off")) {
                    TurnLayerOn(GetLayers(this.viewport), this.DimensionLayer);
                    TurnLayerOn(GetLayers(this.viewport), this.LeaderLayer);
                    this.bodyMenuItem.Text = "Body : On";
                } else {
                    TurnLayerOff(GetLayers(this.viewport), this.DimensionLayer);
                    TurnLayerOff(GetLayers(this.viewport), this.LeaderLayer);
                    this.bodyMenuItem.Text = "Body : Off";
                }
                UpdateEntityBounds(GetEntities(this.viewport));
                RedrawViewport(this.viewport);
            } catch (Exception ex) {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Same toggle pattern, driving WidthDimLayer through fileMenuItem06's "Point : On/Off"
        /// text.
        /// </summary>
        void PointMenuItemClick(object sender, EventArgs e) {
            try {
                if (TextEndsWith(this.fileMenuItem06.Text, "Off")) {
                    TurnLayerOn(GetLayers(this.viewport), this.WidthDimLayer);
                    this.fileMenuItem06.Text = "Point : On";
                } else {
                    TurnLayerOff(GetLayers(this.viewport), this.WidthDimLayer);
                    this.fileMenuItem06.Text = "Point : Off";
                }
                UpdateEntityBounds(GetEntities(this.viewport));
                RedrawViewport(this.viewport);
            } catch (Exception ex) {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Every branch, including default, empties the same four labels. The default branch also
        /// covers index -1, when nothing is selected.
        /// </summary>
        void ColorComboSelectionChanged(object sender, EventArgs e) {
            try {
                switch (this.colorComboBox.SelectedIndex) {
                case 1:
                    this.bodyLabel.Text = string.Empty;
                    this.bottomLabel.Text = string.Empty;
                    this.leftLabel.Text = string.Empty;
                    this.nameLabel.Text = string.Empty;
                    break;
                case 2:
                    this.bodyLabel.Text = string.Empty;
                    this.bottomLabel.Text = string.Empty;
                    this.leftLabel.Text = string.Empty;
                    this.nameLabel.Text = string.Empty;
                    break;
                case 3:
                    this.bodyLabel.Text = string.Empty;
                    this.bottomLabel.Text = string.Empty;
                    this.leftLabel.Text = string.Empty;
                    this.nameLabel.Text = string.Empty;
                    break;
                case 4:
                    this.bodyLabel.Text = string.Empty;
                    this.bottomLabel.Text = string.Empty;
                    this.leftLabel.Text = string.Empty;
                    this.nameLabel.Text = string.Empty;
                    break;
                default:
                    this.bodyLabel.Text = string.Empty;
                    this.bottomLabel.Text = string.Empty;
                    this.leftLabel.Text = string.Empty;
                    this.nameLabel.Text = string.Empty;
                    break;
                }
            } catch (Exception ex) {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Clearing first means the viewport ends up holding only the new curve and whatever the
        /// annotation calls add.
        /// </summary>
        void AddCompositeCurves(object sender, EventArgs e) {
            try {
                ClearEntities(GetEntities(this.viewport));
                List<CompositeCurve> list = new List<CompositeCurve>();
                // CreateModelValue(90, 90) builds four lines, (0,0)→(90,0)→(90,90)→(0,90)→(0,0),
                // so the curve is a closed 90 x 90 square.
                CompositeCurve item = (CompositeCurve)CreateModelValue(90.0, 90.0);
                SetEntityLayerIndex(item, this.TargetLayer);
                SetEntityColorMethod(item, colorMethodType.byLayer);
                SetEntityColor(item, BlueColor());
                // The curve's layer, colour method and colour are all set before it joins the
                // viewport's entity list. The list is cast to EyeshotCollection<Entity> in the
                // next step so AddRange can take the whole batch.
                list.Add(item);
                ((EyeshotCollection<Entity>)GetEntities(this.viewport)).AddRange(list);
                DrawBoundingBox(list);
                AddLabelText();
                // The view is set to Top before ZoomFit(100), so the fit works from that view.
                // Invalidate then repaints.
                ApplyViewType(this.viewport, viewType.Top);
                ZoomFitByPadding(this.viewport, 100);
                RedrawViewport(this.viewport);
            } catch (Exception ex) {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Ten points, joined in order and back to the first, trace one closed outline. The path
        /// runs up the left side to y 90, right to x 10, down to y 10, and right to x 70. It then
        /// goes up to y 90, right to x 90, down to y 80, left to x 80, down to y 0, and back to the
        /// origin.
        /// </summary>
        void AddOutlineCompositeCurve(object sender, EventArgs e) {
            try {
                ClearEntities(GetEntities(this.viewport));
                List<CompositeCurve> list = new List<CompositeCurve>();
                List<ICurve> list2 = new List<ICurve>();
                Point3D point1 = new Point3D(0.0, 0.0, 0.0);
                Point3D point2 = new Point3D(0.0, 90.0, 0.0);
                Point3D point3 = new Point3D(10.0, 90.0, 0.0);
                Point3D point4 = new Point3D(10.0, 10.0, 0.0);
                Point3D point5 = new Point3D(70.0, 10.0, 0.0);
                Point3D point6 = new Point3D(70.0, 90.0, 0.0);
                Point3D point7 = new Point3D(90.0, 90.0, 0.0);
                Point3D point8 = new Point3D(90.0, 80.0, 0.0);
                Point3D point9 = new Point3D(80.0, 80.0, 0.0);
                Point3D point10 = new Point3D(80.0, 0.0, 0.0);
                // Each line starts where the previous one ends, so the CompositeCurve's segments
                // are contiguous. Reordering these adds would break that chain.
                list2.Add(new Line(point1, point2));
                list2.Add(new Line(point2, point3));
                list2.Add(new Line(point3, point4));
                list2.Add(new Line(point4, point5));
                list2.Add(new Line(point5, point6));
                list2.Add(new Line(point6, point7));
                list2.Add(new Line(point7, point8));
                list2.Add(new Line(point8, point9));
                list2.Add(new Line(point9, point10));
                list2.Add(new Line(point10, point1));
                // The outline spans x 0–90 and y 0–90, the same extent as the square in
                // AddCompositeCurves, so both fit the same zoom.
                CompositeCurve item = new CompositeCurve(list2);
                SetEntityLayerIndex(item, this.TargetLayer);
                SetEntityColorMethod(item, colorMethodType.byLayer);
                SetEntityColor(item, BlueColor());
                list.Add(item);
                ((EyeshotCollection<Entity>)GetEntities(this.viewport)).AddRange(list);
                DrawBoundingBox(list);
                AddLabelText();
                ApplyViewType(this.viewport, viewType.Top);
                ZoomFitByPadding(this.viewport, 100);
                RedrawViewport(this.viewport);
            } catch (Exception ex) {
                ApplyModelDefaults(ex);
            }
        }

        // Accessors the form's handlers call (lost with the rest of this piece), each a cast and one call.
        double GetPoint2DX(object point) => ((Point2D)point).X;
        /// <summary>
        /// Each accessor casts its object argument, so passing a value of another type throws
        /// InvalidCastException. The handlers' catch blocks turn that into an ApplyModelDefaults
        /// call.
        /// </summary>
        double GetPoint2DY(object point) => ((Point2D)point).Y;
        object GetLineStart(object line) => ((ICurve)line).StartPoint;
        object GetLineEnd(object line) => ((ICurve)line).EndPoint;
        double GetLineLength(object line) => ((ICurve)line).Length();
        object ReadBodyDimArgs(DxfViewportLayout.DefineBodyDimEventArgs e) => e.GetBodyLine();
        object GetMeasureValue(DxfViewportLayout.MeasureEventArgs e) => e.GetMeasureLine();
        void ZoomToFitAll(object viewport) { ((ViewportLayout)viewport).ZoomFit(); }
        /// <summary>
        /// The margin goes straight to ZoomFit(int); the build handlers pass 100.
        /// </summary>
        void ZoomFitByPadding(object viewport, int margin) { ((ViewportLayout)viewport).ZoomFit(margin); }
        void RedrawViewport(object viewport) { ((ViewportLayout)viewport).Invalidate(); }
        /// <summary>
        /// Passes the exception to ModelHelper.ShowInfoMessage; the catch blocks rely on this to
        /// report errors.
        /// </summary>
        void ApplyModelDefaults(Exception ex) { ModelHelper.ShowInfoMessage(ex); }
        void ShowMessage(string text) { MessageBox.Show(text); }
        /// <summary>
        /// text is cast to string, so a null passes through but any other non-string object throws.
        /// </summary>
        void ShowMessage(object text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { MessageBox.Show((string)text, caption, buttons, icon); }
        void RotatePlane(Plane plane, double angle, Vector3D axis, Point3D center) { plane.Rotate(angle, axis, center); }
        object ZipText(string text) => ZalveZa.UIControl.CommonFuntion.Zip(text);
        void MirrorTransform(Transformation trans, Plane plane) { trans.Mirror(plane); }
        /// <summary>Back to plain viewing: no view action, nothing selected.</summary>
        void RunLayoutReset(object viewport) { ((ViewportLayout)viewport).ActionMode = actionType.None; ((ViewportLayout)viewport).Entities.ClearSelection(); }
        /// <summary>
        /// Needs a DxfViewportLayout, not just a ViewportLayout, because objectSnapEnabled is a
        /// field of that subclass.
        /// </summary>
        void SetObjectSnapEnabled(object viewport, bool enabled) { ((DxfViewportLayout)viewport).objectSnapEnabled = enabled; }
        void ApplyViewTypeWithOptions(object viewport, viewType view, bool zoomFit, bool animate) { ((ViewportLayout)viewport).SetView(view, zoomFit, animate); }
        void ApplyViewType(object viewport, viewType view) { ((ViewportLayout)viewport).SetView(view); }
        int GetCurveCount(List<ICurve> curves) => curves.Count;
        object GetCurveStart(object curve) => ((ICurve)curve).StartPoint;
        object GetCurveEnd(object curve) => ((ICurve)curve).EndPoint;
        object GetCompositeStart(object curve) => ((CompositeCurve)curve).StartPoint;
        object GetCompositeEnd(object curve) => ((CompositeCurve)curve).EndPoint;
        /// <summary>
        /// Math.Min returns NaN if either argument is NaN.
        /// </summary>
        double MinOfTwo(double a, double b) => Math.Min(a, b);
        double AbsoluteValue(double value) => Math.Abs(value);
        /// <summary>-1, 0 or 1 as a is below, within the tolerance of, or above b.</summary>
        int CompareWithTolerance(double tolerance, double a, double b) => Math.Abs(a - b) <= tolerance ? 0 : (a < b ? -1 : 1);
        object GetCircleCenter(object arc) => ((Arc)arc).Center;
        object GetArcMidPoint(object arc) => ((Arc)arc).MidPoint;
        double GetCircleRadius(object arc) => ((Arc)arc).Radius;
        /// <summary>
        /// endX reaches the wave only through SetEndX, not by assigning EndX.
        /// </summary>
        void SetWaveValue(WaveInfo wave, double endX) { wave.SetEndX(endX); }
        double GetWaveStartX(WaveInfo wave) => wave.StartX;
        double GetWaveEndX(WaveInfo wave) => wave.EndX;
        WaveInfo.enWaveType GetWaveType(WaveInfo wave) => wave.WaveType;
        /// <summary>
        /// Most viewport helpers go through this list; ClearEntities, UpdateEntityBounds and
        /// RegenerateEntities cast it back to EntityList.
        /// </summary>
        EntityList GetEntities(object viewport) => ((ViewportLayout)viewport).Entities;
        System.Drawing.Color BlueColor() => System.Drawing.Color.Blue;
        System.Drawing.Color RedColor() => System.Drawing.Color.Red;
        System.Drawing.Color GreenColor() => System.Drawing.Color.Green;
        void SetEntityColor(object entity, System.Drawing.Color color) { ((Entity)entity).Color = color; }
        void SetEntityColorMethod(object entity, colorMethodType method) { ((Entity)entity).ColorMethod = method; }
        void SetEntityLayerIndex(object entity, int index) { ((Entity)entity).LayerIndex = index; }
        void RotateTransform(Transformation trans, double angle, Vector3D axis, Point3D center) { trans.Rotation(angle, axis, center); }
        /// <summary>
        /// An array element that is null adds nothing; a null array throws ArgumentNullException.
        /// </summary>
        object ConcatStringArray(string[] values) => string.Concat(values);
        void RegenerateEntities(object entities) { ((EntityList)entities).Regen(); }
        void UpdateEntityBounds(object entities) { ((EntityList)entities).UpdateBoundingBox(); }
        void ClearEntities(object entities) { ((EntityList)entities).Clear(); }
        int GetControlLeft(object control) => ((Control)control).Left;
        int GetControlTop(object control) => ((Control)control).Top;
        int GetControlWidth(object control) => ((Control)control).Width;
        int GetControlHeight(object control) => ((Control)control).Height;
        void SetControlLeft(object control, int left) { ((Control)control).Left = left; }
        void SetControlTop(object control, int top) { ((Control)control).Top = top; }
        string GetItemText(object item) => ((ToolStripItem)item).Text;
        void SetItemText(object item, string text) { ((ToolStripItem)item).Text = text; }
        /// <summary>
        /// Ordinal-insensitive, culture-aware EndsWith. A null menu text would throw
        /// NullReferenceException here, inside the toggle's try.
        /// </summary>
        bool TextEndsWith(string text, string value) => text.EndsWith(value);
        object GetLayers(object viewport) => ((ViewportLayout)viewport).Layers;
        /// <summary>
        /// index is a position in the viewport's LayerList. The toggles pass the form's layer-index
        /// fields here.
        /// </summary>
        void TurnLayerOn(object layers, int index) { ((LayerList)layers).TurnOn(index); }
        void TurnLayerOff(object layers, int index) { ((LayerList)layers).TurnOff(index); }
        /// <summary>A closed width x height rectangle from the origin.</summary>
        object CreateModelValue(double width, double height) => new CompositeCurve(
            new Line(0, 0, width, 0), new Line(width, 0, width, height), new Line(width, height, 0, height), new Line(0, height, 0, 0));
    }
}
