/*
 * Event handlers for this form that draw a composite curve in the viewport or switch to the merge
 * dialog, plus disposal. Both drawing handlers share one sequence: clear the viewport, build one
 * CompositeCurve on layer `can`, add it, pass it to AddBoundingOutline, call AddLabel, set the
 * view, zoom and redraw. Any exception along the way goes to ProcessModel.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveZa.TD
{
    public partial class DxfForm : Form
    {
        #region Methods

        void ExportCompositeCurves(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means each click shows only the newly built shape.
                viewport.Entities.Clear();

                List<CompositeCurve> curves = new List<CompositeCurve>();

                // If CreateModelPoint returns anything other than a CompositeCurve, this cast
                // throws InvalidCastException, which the catch hands to ProcessModel.
                var compCurve = (CompositeCurve)CreateModelPoint(90, 90);

                compCurve.LayerIndex = can;
                compCurve.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                compCurve.Color = System.Drawing.Color.Blue;
                curves.Add(compCurve);

                viewport.Entities.AddRange(curves);

                AddBoundingOutline(curves);
                AddLabel();

                viewport.SetView(devDept.Eyeshot.viewType.Left);

                // Zooming runs after all entities are added so the fit covers the outline and
                // label as well.
                ZoomFitToLevel(viewport, 100);
                // Invalidate forces a repaint so the new entities and view appear at once.
                viewport.Invalidate();
            }
            catch (Exception ex)
            {
                ProcessModel(ex);
            }
        }
        void AddSampleOutline(object sender, EventArgs e)
        {
            try
            {
                viewport.Entities.Clear();

                List<CompositeCurve> curves = new List<CompositeCurve>();

                var pontCurves = new List<ICurve>();

                // Ten corners in the Z=0 plane spanning 0 to 90 on both X and Y.
                var a = new devDept.Geometry.Point3D(0, 0, 0);
                var b = new devDept.Geometry.Point3D(0, 90, 0);
                var c = new devDept.Geometry.Point3D(10, 90, 0);
                var d = new devDept.Geometry.Point3D(10, 10, 0);
                var e1 = new devDept.Geometry.Point3D(70, 10, 0);
                var f = new devDept.Geometry.Point3D(70, 90, 0);
                var g = new devDept.Geometry.Point3D(90, 90, 0);
                var h = new devDept.Geometry.Point3D(90, 80, 0);
                var i = new devDept.Geometry.Point3D(80, 80, 0);
                var j = new devDept.Geometry.Point3D(80, 0, 0);

                // Each line starts where the previous one ends, and the last runs j(80,0) back to
                // a(0,0), so the composite curve is one closed, unbroken loop.
                pontCurves.Add(new Line(a, b));
                pontCurves.Add(new Line(b, c));
                pontCurves.Add(new Line(c, d));
                pontCurves.Add(new Line(d, e1));
                pontCurves.Add(new Line(e1, f));
                pontCurves.Add(new Line(f, g));
                pontCurves.Add(new Line(g, h));
                pontCurves.Add(new Line(h, i));
                pontCurves.Add(new Line(i, j));
                pontCurves.Add(new Line(j, a));

                var compCurve = new CompositeCurve(pontCurves);

                compCurve.LayerIndex = can;
                compCurve.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                compCurve.Color = System.Drawing.Color.Blue;
                curves.Add(compCurve);

                viewport.Entities.AddRange(curves);

                AddBoundingOutline(curves);
                AddLabel();

                // The shape lies flat in XY, so the Top view shows it face on.
                viewport.SetView(devDept.Eyeshot.viewType.Top);

                ZoomFitToLevel(viewport, 100);
                viewport.Invalidate();
            }
            catch (Exception ex)
            {
                ProcessModel(ex);
            }
        }
        void OpenMergeDialog(object sender, EventArgs e)
        {
            // ShowDialog blocks until the merge dialog closes, so this form stays hidden during
            // that time and is then closed.
            this.Hide();

            var dxfMergeForm = new DxfMergeForm(new ModelProcess());
            dxfMergeForm.Icon = this.Icon;
            dxfMergeForm.Text = this.Text;
            dxfMergeForm.ShowDialog();

            this.Close();
        }

        #region Overrides
        /// <summary>
        /// Disposes the designer components only when called from Dispose(), and always lets the
        /// base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion
    }
}
