/*
 * Toolbar and menu handlers for a form that shows DXF geometry in an Eyeshot viewport: they load
 * drawings, mirror or rotate them through TransformEntities, switch the viewport into line-drawing
 * or measuring modes, and show or hide layers. Measuring is split in two: OnMeasure stores the
 * event arguments and starts measureTimer, and ShowMeasureResult stops the timer, reads the stored
 * line, reports its lengths and removes it. SaveIniFile turns the body extents
 * (BodyMinX/MaxX/MinY/MaxY), the overall bounds (BoundsMin/Max) and the optional picked points
 * into key=value lines and writes them through ZipText. Every handler sends any exception to
 * ProcessModel rather than letting it escape.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.Collections.Generic;

namespace ZalveZa.TD
{
    public partial class DxfForm : Form
    {
        #region Save as Ini File
        /// <summary>
        /// Writes the settings to a file named after the DXF path with ".ini" appended (for example
        /// "door.dxf.ini"). The writer is opened before the try, so if it cannot be created nothing
        /// is written and the exception goes to the caller. The finally block closes the writer
        /// when a later step throws.
        /// </summary>
        private void SaveIniFile(string _dxfFile)
        {
            // The StreamWriter creates or truncates the file on open, so a failure later in the
            // method leaves that file empty.
            StreamWriter SW = new StreamWriter(_dxfFile + (".ini"));
            try
            {
                string strTxt = "";
                StringBuilder sb = new StringBuilder();

                // "0.##" prints at most two decimals and drops trailing zeros, so 12.5 becomes
                // "12.5" and 3.456 becomes "3.46". The decimal separator follows the current
                // culture.
                sb.Append("Start=" + BodyMinX.ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                sb.Append("End=" + BodyMaxX.ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                sb.Append("StartY=" + BodyMinY.ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                sb.Append("EndY=" + BodyMaxY.ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                // IP is the middle of the body's bottom edge. For example, with BodyMinX=10,
                // BodyMaxX=50 and BodyMinY=0 it gives "IP=30,0".
                sb.Append("IP=" + ((BodyMinX + BodyMaxX) / 2).ToString("0.##") + "," + BodyMinY.ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                // GP is the middle of the body's right edge. With BodyMaxX=50, BodyMinY=0 and
                // BodyMaxY=80 it gives "GP=50,40".
                sb.Append("GP=" + BodyMaxX.ToString("0.##") + "," + ((BodyMinY + BodyMaxY) / 2).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                // W and H measure the full bounds, whereas BW and BH below measure only the body.
                sb.Append("W=" + (BoundsMaxX - BoundsMinX).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                sb.Append("H=" + (BoundsMaxY - BoundsMinY).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                // WW, BW and GW split the full width into three spans: left margin, body and right
                // margin. Their sum is W. With BoundsMinX=0, BodyMinX=10, BodyMaxX=50 and
                // BoundsMaxX=60 they are 10, 40 and 10.
                sb.Append("WW=" + (BodyMinX - BoundsMinX).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                sb.Append("BW=" + (BodyMaxX - BodyMinX).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                sb.Append("GW=" + (BoundsMaxX - BodyMaxX).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                sb.Append("BH=" + (BodyMaxY - BodyMinY).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                // OX and OY are the shift that moves the body's lower-left corner to the origin. A
                // BodyMinX of 10 gives OX=-10.
                sb.Append("OX=" + (-BodyMinX).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                sb.Append("OY=" + (-BodyMinY).ToString("0.##"));
                sb.Append(System.Environment.NewLine);

                if (BasePoint != null)
                {
                    sb.Append("BP1=" + (BodyMinX + Convert.ToDouble(BaseXBox.Text)).ToString("0.##") + "," + (BodyMinY + Convert.ToDouble(BaseYBox.Text)).ToString("0.##"));
                    sb.Append(System.Environment.NewLine);
                }

                if (SecondPoint != null)
                {
                    sb.Append("BP2=" + (BodyMinX + Convert.ToDouble(SecondXBox.Text)).ToString("0.##") + "," + (BodyMinY + Convert.ToDouble(SecondYBox.Text)).ToString("0.##"));
                    sb.Append(System.Environment.NewLine);
                }

                // The CurveCount line is written only when curveCount is positive, so zero is
                // represented by the key being absent.
                if (curveCount > 0)
                {
                    sb.Append("CurveCount=" + curveCount);
                    sb.Append(System.Environment.NewLine);
                }

                // The whole text passes through ZipText and is written as a single line, rather
                // than being written key by key.
                strTxt = ZipText(sb.ToString());
                SW.WriteLine(strTxt);
                SW.Close();
            }
            finally
            {
                if (SW != null)
                    SW.Close();
            }
        }
        #endregion

        #region ToolBar

        #region Open and Add Dxf File

        /// <summary>
        /// Loads a DXF and shows its composite curves as they are. The viewport is cleared before
        /// the dialog opens, so cancelling still leaves it empty. SelectDxfFile behaves
        /// differently: it clears only after OK and then hands the path to LoadDxf.
        /// </summary>
        private void ImportDxf(object sender, EventArgs e)
        {
            try
            {
                viewport.Entities.Clear();

                using (OpenFileDialog dxfDial = new OpenFileDialog())
                {
                    dxfDial.InitialDirectory = DefaultFileName;
                    dxfDial.Filter = "Dxf files(.dxf)|*.dxf";

                    // 导入Dxf文件，并显示到界面
                    if (dxfDial.ShowDialog() == DialogResult.OK)
                    {
                        // The imported curves are added directly to viewport.Entities without
                        // passing through LoadDxf.
                        List<CompositeCurve> dxfEntities = ModelHelper.ImportDwgFromPath(viewport, dxfDial.FileName, 0);
                        // 将读入的dxf图形直接显示出来
                        viewport.Entities.AddRange(dxfEntities);
                        // The view is switched to Top and zoomed to fit before Invalidate, so the
                        // repaint shows the whole new drawing.
                        viewport.SetView(viewType.Top);
                        viewport.ZoomFit();
                        viewport.Invalidate();
                    }
                }
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void SelectDxfFile(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dxfDial = new OpenFileDialog())
                {
                    dxfDial.InitialDirectory = DefaultFileName;
                    dxfDial.Filter = "Dxf files(.dxf)|*.dxf";

                    if (dxfDial.ShowDialog() == DialogResult.OK)
                    {
                        // Clearing happens only after OK, so a cancelled dialog keeps the current
                        // drawing.
                        viewport.Entities.Clear();
                        LoadDxf(dxfDial.FileName);
                    }
                }
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        #endregion

        #region Mirror

        /// <summary>
        /// All three points have X=0, so the plane is the YZ plane whatever order Plane takes them
        /// in. Mirroring in it negates X: a point at (5,2,0) moves to (-5,2,0).
        /// </summary>
        private void AlignViewYZ(object sender, EventArgs e)
        {
            try
            {
                Point3D xPoints = new Point3D(0, 0, 100);
                Point3D yPoints = new Point3D(0, 100, 0);
                Point3D oPoints = new Point3D(0, 0, 0);
                Plane plane = new Plane(xPoints, yPoints, oPoints);

                Transformation transformation = new Transformation();
                transformation.Mirror(plane);
                TransformEntities(transformation);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }


        /// <summary>
        /// All three points have Y=0, so this mirrors in the XZ plane and negates Y: a point at
        /// (5,2,0) moves to (5,-2,0).
        /// </summary>
        private void AlignViewXZ(object sender, EventArgs e)
        {
            try
            {
                Point3D xPoints = new Point3D(0, 0, 100);
                Point3D yPoints = new Point3D(100, 0, 0);
                Point3D oPoints = new Point3D(0, 0, 0);
                Plane plane = new Plane(xPoints, yPoints, oPoints);

                Transformation transformation = new Transformation();
                transformation.Mirror(plane);
                TransformEntities(transformation);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        #endregion

        #region Define Body - Length, Height, Position

        /// <summary>
        /// DefineBodyWidth, DefineBodyHeight and DefineBasePoint differ only in the value they
        /// store in currentDefineType. Each then selects the top view, resets the viewport state,
        /// turns on line drawing and enables object snap.
        /// </summary>
        private void DefineBodyWidth(object sender, EventArgs e)
        {
            try
            {
                // 设置新的状态 - 门框宽度BodyWidth
                currentDefineType = enDefineType.BodyWidth;

                // The mode is stored before drawing is enabled, so it is already set when the user
                // begins the line.
                viewport.SetView(viewType.Top, false, true);
                ResetViewportState(viewport);
                viewport.drawingLine = true;
                SetObjectSnapEnabled(viewport, true);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void DefineBodyHeight(object sender, EventArgs e)
        {
            try
            {
                // 门框高度BodyHeight
                currentDefineType = enDefineType.BodyHeight;

                viewport.SetView(viewType.Top, false, true);
                ResetViewportState(viewport);
                viewport.drawingLine = true;
                SetObjectSnapEnabled(viewport, true);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void DefineBasePoint(object sender, EventArgs e)
        {
            try
            {
                currentDefineType = enDefineType.BasePoint;

                viewport.SetView(viewType.Top, false, true);
                ResetViewportState(viewport);
                viewport.drawingLine = true;
                SetObjectSnapEnabled(viewport, true);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        #endregion

        #region Dxf Rotaion


        // 左旋90度
        private void RotateZ90(object sender, EventArgs e)
        {
            try
            {
                // Each rotation in this region turns the entities about the Z axis through the
                // origin. A positive angle turns counterclockwise as seen from the top view, so
                // with π/2 the point (1,0) goes to (0,1).
                Transformation transformation = new Transformation();
                double angle = Math.PI / 2;
                transformation.Rotation(angle, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                TransformEntities(transformation);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        /// <summary>
        /// A half turn maps (x,y) to (-x,-y). RotateZMinus180 gives the same result.
        /// </summary>
        private void RotateZ180(object sender, EventArgs e)
        {
            try
            {
                Transformation transformation = new Transformation();
                double angle = Math.PI;
                transformation.Rotation(angle, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                TransformEntities(transformation);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        // 右旋90度
        private void RotateZ270(object sender, EventArgs e)
        {
            try
            {
                Transformation transformation = new Transformation();
                // 3π/2 counterclockwise ends where a 90° clockwise turn ends, so this handler
                // matches RotateZMinus90.
                double angle = Math.PI * 3 / 2;
                transformation.Rotation(angle, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                TransformEntities(transformation);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void RotateZMinus90(object sender, EventArgs e)
        {
            try
            {
                Transformation transformation = new Transformation();
                // A negative angle turns clockwise, so (1,0) goes to (0,-1).
                double angle = -Math.PI / 2;
                transformation.Rotation(angle, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                TransformEntities(transformation);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void RotateZMinus180(object sender, EventArgs e)
        {
            try
            {
                Transformation transformation = new Transformation();
                // Turning by -π lands in the same place as turning by π.
                double angle = -Math.PI;
                transformation.Rotation(angle, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                TransformEntities(transformation);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void RotateZMinus270(object sender, EventArgs e)
        {
            try
            {
                Transformation transformation = new Transformation();
                // -3π/2 ends where +π/2 ends, so this handler matches RotateZ90.
                double angle = -Math.PI * 3 / 2;
                transformation.Rotation(angle, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                TransformEntities(transformation);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }
        #endregion

        #region Measureing
        /// <summary>
        /// Starts the measuring mode: the top view, a reset viewport state, the measuring flag and
        /// object snap. The measured line comes back through OnMeasure.
        /// </summary>
        private void MeasureDistance(object sender, EventArgs e)
        {
            try
            {
                viewport.SetView(viewType.Top, false, true);
                ResetViewportState(viewport);
                viewport.measuringDistance = true;
                SetObjectSnapEnabled(viewport, true);
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        /// <summary>
        /// Stores the measurement and starts measureTimer instead of showing the result here. The
        /// message box then comes from ShowMeasureResult, which stops the timer again.
        /// </summary>
        private void OnMeasure(object sender, DxfViewportLayout.MeasureEventArgs e)
        {
            try
            {
                measureTimer.Start();

                measureArgs = e;
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        // 测量数值，输出结果
        private void ShowMeasureResult(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped before the message box so that it does not fire again while
                // the box is open.
                measureTimer.Stop();
                if (measureArgs != null)
                {
                    // Reports three figures to one decimal: the true length, the horizontal
                    // distance |Δx| and the vertical distance |Δy|. A line from (0,0) to (3,4)
                    // shows 5.0, 3.0 and 4.0.
                    MessageBox.Show("直线距离=" + measureArgs.line.Length().ToString("0.0") + "    水平距离="
                    + Math.Abs(measureArgs.line.StartPoint.X - measureArgs.line.EndPoint.X).ToString("0.0") + "    垂直距离=" + Math.Abs(measureArgs.line.StartPoint.Y - measureArgs.line.EndPoint.Y).ToString("0.0"),
                    "测量结果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // The measuring line is taken out of the model once reported, and the
                    // regeneration and repaint below make it disappear from the screen.
                    viewport.Entities.Remove(measureArgs.line);
                }
                else
                {
                    // With no stored measurement, the method returns without regenerating or
                    // repainting.
                    return;
                }

                viewport.Entities.Regen();
                viewport.Invalidate();
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }
        #endregion

        #region Confirm
        // 调整尺寸标签的位置，使其居中于视图
        private void PositionLabels(object sender, EventArgs e)
        {
            try
            {
                // Integer arithmetic centres each label on the viewport. heightLabel and
                // labelBottom are centred horizontally, labelLeft and labelRight vertically. With
                // Left=10, Width=400 and a label width of 60, the label's Left becomes
                // 10+200-30=180.
                heightLabel.Left = viewport.Left + viewport.Width / 2 - heightLabel.Width / 2;
                labelBottom.Left = viewport.Left + viewport.Width / 2 - labelBottom.Width / 2;
                labelLeft.Top = viewport.Top + viewport.Height / 2 - labelLeft.Height / 2;
                labelRight.Top = viewport.Top + viewport.Height / 2 - labelRight.Height / 2;
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        #endregion

        #region Others

        private void ToggleDxf(object sender, EventArgs e)
        {
            try
            {
                // The menu item's text is the only record of the layer's state. Text ending in
                // "Off" means the layer is hidden, so a click shows it, and the text is then
                // rewritten to match. The same pattern applies to all five toggles.
                if (lineMenuItem.Text.EndsWith("Off"))
                {
                    viewport.Layers.TurnOn(can);
                    lineMenuItem.Text = "Dxf : On";
                }
                else
                {
                    viewport.Layers.TurnOff(can);
                    lineMenuItem.Text = "Dxf : Off";
                }

                // The bounding box is recomputed after the visibility change, and Invalidate then
                // repaints the viewport.
                viewport.Entities.UpdateBoundingBox();
                viewport.Invalidate();
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void ToggleWireHatch(object sender, EventArgs e)
        {
            try
            {
                if (arcMenuItem.Text.EndsWith("Off"))
                {
                    viewport.Layers.TurnOn(OutlineLayer);
                    arcMenuItem.Text = "WH : On";
                }
                else
                {
                    viewport.Layers.TurnOff(OutlineLayer);
                    arcMenuItem.Text = "WH : Off";
                }

                viewport.Entities.UpdateBoundingBox();
                viewport.Invalidate();
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void ToggleBody(object sender, EventArgs e)
        {
            try
            {
                if (menuBody.Text.EndsWith("Off"))
                {
                    // The Body item controls two layers at once, DimensionLayer and HeightLayer,
                    // and switches both the same way.
                    viewport.Layers.TurnOn(DimensionLayer);
                    viewport.Layers.TurnOn(HeightLayer);
                    menuBody.Text = "Body : On";
                }
                else
                {
                    viewport.Layers.TurnOff(DimensionLayer);
                    viewport.Layers.TurnOff(HeightLayer);
                    menuBody.Text = "Body : Off";
                }

                viewport.Entities.UpdateBoundingBox();
                viewport.Invalidate();
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void ToggleName(object sender, EventArgs e)
        {
            try
            {
                if (circleMenuItem.Text.EndsWith("Off"))
                {
                    viewport.Layers.TurnOn(cap);
                    circleMenuItem.Text = "Name : On";
                }
                else
                {
                    viewport.Layers.TurnOff(cap);
                    circleMenuItem.Text = "Name : Off";
                }

                viewport.Entities.UpdateBoundingBox();
                viewport.Invalidate();
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        private void TogglePoint(object sender, EventArgs e)
        {
            try
            {
                if (dimensionMenuItem.Text.EndsWith("Off"))
                {
                    viewport.Layers.TurnOn(TempLayer);
                    dimensionMenuItem.Text = "Point : On";
                }
                else
                {
                    viewport.Layers.TurnOff(TempLayer);
                    dimensionMenuItem.Text = "Point : Off";
                }

                viewport.Entities.UpdateBoundingBox();
                viewport.Invalidate();
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        // 切换类型时清空尺寸标签
        private void ClearLabels(object sender, EventArgs e)
        {
            try
            {
                // Empties all four dimension labels. It leaves their positions unchanged;
                // PositionLabels sets those.
                heightLabel.Text = "";
                labelBottom.Text = "";
                labelLeft.Text = "";
                labelRight.Text = "";
            }
            catch (Exception xe)
            {
                ProcessModel(xe);
            }
        }

        #endregion

        #endregion
    }
}
