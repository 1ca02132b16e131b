/*
 * Handles the DXF color form's toolbar and menu actions on the Eyeshot viewport: entering
 * body-height, base-point and distance-measuring modes, rotating the entities about Z, centering
 * labels and switching the target layer. The main path, on the generate-color-file click, keeps
 * the curves in compositeCurves whose endpoints lie in the upper half of the drawing's Y range. It
 * then walks from the leftmost of them along touching endpoints to build the top outline, and
 * splits that outline left to right into Up, Down and Flat runs. Those runs are drawn as colored
 * bars above MaxY and passed to genColorFileHandler subscribers together with the material, file
 * name, output folder and import file. Measuring takes two steps: each update stores its args in
 * lastMeasureArgs and starts measureTimer, and the finish handler stops the timer, reports the
 * stored line and removes it. The UI handlers pass any exception to ApplyModelDefaults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.TDRef;
using devDept.Eyeshot.Translators;
namespace ZalveZa.TD
{
    public partial class DxfColorForm : Form
    {
        /// <summary>
        /// Prepares body-height picking: switches to the top view, resets the layout, and turns on
        /// line drawing with object snap while defineMode is BodyHeight.
        /// </summary>
        private void OnBodyHeightClick(object o, EventArgs p)
        {
            try
            {
                defineMode = enDefineType.BodyHeight;
                ApplyViewTypeWithOptions(viewport, viewType.Top, false, true);
                RunLayoutReset(viewport);
                viewport.drawingLine = true;
                SetObjectSnapEnabled(viewport, true);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }
        /// <summary>
        /// Same setup as OnBodyHeightClick; only the defineMode value it sets differs, which is
        /// what tells the two requests apart.
        /// </summary>
        private void OnBasePointClick(object o, EventArgs p)
        {
            try
            {
                defineMode = enDefineType.BasePoint;
                ApplyViewTypeWithOptions(viewport, viewType.Top, false, true);
                RunLayoutReset(viewport);
                viewport.drawingLine = true;
                SetObjectSnapEnabled(viewport, true);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Raises genColorFileHandler with this form as sender; the null check makes it a no-op
        /// when nothing has subscribed.
        /// </summary>
        private void OnGenColorFileCompleted(GenColorFileEvnetArgs gcfea)
        {
            if (genColorFileHandler != null)
            {
                genColorFileHandler(this, gcfea);
            }
        }

        /// <summary>
        /// Turns the loaded outline into wave data in five steps: filter the upper curves, find the
        /// end curves, chain the outline, classify it into waves, then draw and publish the result.
        /// </summary>
        private void OnGenerateColorFileClick(object o, EventArgs p)
        {
            try
            {
                //开始自动寻找外边线
                double centerY = this.MaxY - (this.MaxY - this.MinY) / 2;

                // centerY is the middle of the Y range; for example, MinY 0 and MaxY 100 give 50.
                // A curve is kept only when the lower of its endpoint Ys is at least centerY.
                // Composites with sub-curves are tested piece by piece, and the others are tested
                // as a whole.
                List<ICurve> outerCurveList = new List<ICurve>();
                foreach (CompositeCurve curve in this.compositeCurves)
                {
                    if (this.GetCurveCount(curve.CurveList) > 0)
                    {
                        foreach (ICurve c in curve.CurveList)
                        {
                            if (this.MinOfTwo(this.GetPoint2DY(this.GetCurveStart(c)), this.GetPoint2DY(this.GetCurveEnd(c))) < centerY)
                                continue;

                            outerCurveList.Add(c);
                        }
                    }
                    else
                    {
                        if (this.MinOfTwo(this.GetPoint2DY(this.GetCompositeStart(curve)), this.GetPoint2DY(this.GetCompositeEnd(curve))) < centerY)
                            continue;

                        outerCurveList.Add(curve);
                    }
                }

                // 查找最左边的线
                double minX = double.MaxValue;
                // Leftmost search: each curve offers its left endpoint, or the higher endpoint
                // when both share X within 0.01. The smallest X wins, and X ties within 0.01 go to
                // the higher Y, so a vertical edge at the far left is entered at its top.
                double leftY = double.MinValue;
                ICurve firstCurve = null;
                foreach (ICurve c in outerCurveList)
                {
                    double lx, ly;
                    if (this.GetPoint2DX(this.GetCurveStart(c)) < this.GetPoint2DX(this.GetCurveEnd(c)))
                    {
                        lx = this.GetPoint2DX(this.GetCurveStart(c));
                        ly = this.GetPoint2DY(this.GetCurveStart(c));
                    }
                    else if (this.CompareWithTolerance(0.01, this.GetPoint2DX(this.GetCurveStart(c)), this.GetPoint2DX(this.GetCurveEnd(c))) != 0)
                    {
                        lx = this.GetPoint2DX(this.GetCurveEnd(c));
                        ly = this.GetPoint2DY(this.GetCurveEnd(c));
                    }
                    else if (this.GetPoint2DY(this.GetCurveStart(c)) < this.GetPoint2DY(this.GetCurveEnd(c)))
                    {
                        lx = this.GetPoint2DX(this.GetCurveEnd(c));
                        ly = this.GetPoint2DY(this.GetCurveEnd(c));
                    }
                    else
                    {
                        lx = this.GetPoint2DX(this.GetCurveStart(c));
                        ly = this.GetPoint2DY(this.GetCurveStart(c));
                    }

                    if (lx < minX || (this.CompareWithTolerance(0.01, lx, minX) == 0 && ly > leftY))
                    {
                        firstCurve = c;
                        minX = lx;
                        leftY = ly;
                    }
                }

                // 查找最右边的线
                double maxX = double.MinValue;
                // Rightmost search mirrors the left one on the right endpoint, except that curves
                // whose endpoints share X within 0.01 are skipped and Y decides only exact X ties.
                // The resulting lastCurve is where the outline walk stops.
                double rightY = double.MinValue;
                ICurve lastCurve = null;
                foreach (ICurve c in outerCurveList)
                {
                    double rx, ry;
                    if (this.GetPoint2DX(this.GetCurveStart(c)) > this.GetPoint2DX(this.GetCurveEnd(c)))
                    {
                        rx = this.GetPoint2DX(this.GetCurveStart(c));
                        ry = this.GetPoint2DY(this.GetCurveStart(c));
                    }
                    else if (this.CompareWithTolerance(0.01, this.GetPoint2DX(this.GetCurveStart(c)), this.GetPoint2DX(this.GetCurveEnd(c))) == 0)
                    {
                        continue;
                    }
                    else
                    {
                        rx = this.GetPoint2DX(this.GetCurveEnd(c));
                        ry = this.GetPoint2DY(this.GetCurveEnd(c));
                    }

                    if (rx > maxX || (rx == maxX && ry > rightY))
                    {
                        lastCurve = c;
                        maxX = rx;
                        rightY = ry;
                    }
                }

                List<ICurve> tmpOuterCurveList = new List<ICurve>();
                tmpOuterCurveList.Add(firstCurve);

                // The walk starts from firstCurve's higher endpoint, or from its right one when
                // both Ys are equal, so the chain leaves the left edge along the top.
                Point3D endPoint;
                if (this.GetPoint2DY(this.GetCurveStart(firstCurve)) > this.GetPoint2DY(this.GetCurveEnd(firstCurve)))
                    endPoint = (Point3D)this.GetCurveStart(firstCurve);
                else if (this.GetPoint2DY(this.GetCurveStart(firstCurve)) < this.GetPoint2DY(this.GetCurveEnd(firstCurve)))
                    endPoint = (Point3D)this.GetCurveEnd(firstCurve);
                else if (this.GetPoint2DX(this.GetCurveStart(firstCurve)) < this.GetPoint2DX(this.GetCurveEnd(firstCurve)))
                    endPoint = (Point3D)this.GetCurveEnd(firstCurve);
                else
                    endPoint = (Point3D)this.GetCurveStart(firstCurve);

                // Each pass looks for one unused curve whose start or end meets endPoint within
                // 0.01 on both axes, appends it, and moves endPoint to that curve's far end.
                // Passes are capped at the outer curve count plus one. When either error message
                // fires, the chain built so far is still used below.
                bool find = false;
                int i = 0;
                while (false == find)
                {
                    int tmpListCount = this.GetCurveCount(tmpOuterCurveList);
                    bool skipped = false;

                    foreach (ICurve c1 in outerCurveList)
                    {
                        // firstCurve and curves already in the chain are never taken again, which
                        // stops the walk from doubling back over itself.
                        if (c1 == firstCurve || tmpOuterCurveList.Contains(c1))
                        {
                            skipped = true;
                            continue;
                        }

                        if (this.CompareWithTolerance(0.01, this.GetPoint2DX(endPoint), this.GetPoint2DX(this.GetCurveStart(c1))) == 0 &&
                            this.CompareWithTolerance(0.01, this.GetPoint2DY(endPoint), this.GetPoint2DY(this.GetCurveStart(c1))) == 0)
                        {
                            // Leaving by its end would move c1 toward smaller X, meaning the
                            // outline has turned back to the left. The walk stops without c1, and
                            // a trailing vertical piece is dropped.
                            if (this.GetPoint2DX(this.GetCurveStart(c1)) > this.GetPoint2DX(this.GetCurveEnd(c1)))
                            {
                                find = true;
                                this.RemoveZeroWidthTail(tmpOuterCurveList);
                                break;
                            }

                            // Reaching lastCurve ends the walk once it is appended.
                            if (c1 == lastCurve)
                                find = true;
                            tmpOuterCurveList.Add(c1);
                            endPoint = (Point3D)this.GetCurveEnd(c1);
                            break;
                        }

                        if (this.CompareWithTolerance(0.01, this.GetPoint2DX(endPoint), this.GetPoint2DX(this.GetCurveEnd(c1))) == 0 &&
                            this.CompareWithTolerance(0.01, this.GetPoint2DY(endPoint), this.GetPoint2DY(this.GetCurveEnd(c1))) == 0)
                        {
                            // Mirror of the start-match case: c1 is entered at its end and walked
                            // toward its start, so start.X below end.X means a leftward turn.
                            if (this.GetPoint2DX(this.GetCurveStart(c1)) < this.GetPoint2DX(this.GetCurveEnd(c1)))
                            {
                                find = true;
                                this.RemoveZeroWidthTail(tmpOuterCurveList);
                                break;
                            }

                            if (c1 == lastCurve)
                                find = true;
                            tmpOuterCurveList.Add(c1);
                            endPoint = (Point3D)this.GetCurveStart(c1);
                            break;
                        }
                    }

                    if (find) break;
                    // If no curve was skipped and the chain did not grow, nothing could extend it,
                    // which is reported as error 01; the pass cap reports error 02.
                    if (false == skipped && this.GetCurveCount(tmpOuterCurveList) == tmpListCount)
                    {
                        this.ShowMessage("自动搜索外边线有误01");
                        break;
                    }
                    i++;
                    if (i > this.GetCurveCount(outerCurveList))
                    {
                        this.ShowMessage("自动搜索外边线有误02");
                        break;
                    }
                }

                // Each chained curve is read left to right, and a neighbor with the same direction
                // extends the last wave's end X through SetWaveValue instead of adding a wave.
                // type starts as None, so the first curve always opens a new wave, which also sets
                // last2Point2d before any merge uses it.
                List<WaveInfo> waveInfoList = new List<WaveInfo>();
                WaveInfo.enWaveType type = WaveInfo.enWaveType.None;
                WaveInfo last2Point2d = null;
                for (int i2 = 0, j = this.GetCurveCount(tmpOuterCurveList); i2 < j; i2++)
                {
                    ICurve curve = tmpOuterCurveList[i2];
                    Point3D start, end;
                    // Endpoints are ordered by X; when the Xs are equal, the curve's end becomes
                    // start.
                    if (this.GetPoint2DX(this.GetCurveStart(curve)) < this.GetPoint2DX(this.GetCurveEnd(curve)))
                    {
                        start = (Point3D)this.GetCurveStart(curve);
                        end = (Point3D)this.GetCurveEnd(curve);
                    }
                    else
                    {
                        start = (Point3D)this.GetCurveEnd(curve);
                        end = (Point3D)this.GetCurveStart(curve);
                    }

                    WaveInfo.enWaveType subType;
                    if (curve is Arc)
                    {
                        Arc arc = (Arc)curve;
                        Point3D centerPoint3d = (Point3D)this.GetCircleCenter(arc);
                        // An arc whose center X lies strictly inside its span has its extreme
                        // point within the span, so it is split there into two opposite waves. For
                        // example, an arc from X 0 to X 10, centered at X 5 with its midpoint
                        // above the center, gives Up over 0–5 and Down over 5–10.
                        if (this.GetPoint2DX(start) < this.GetPoint2DX(centerPoint3d) && this.GetPoint2DX(centerPoint3d) < this.GetPoint2DX(end))
                        {
                            bool up = false;
                            Point3D waveTopPoint;
                            if (this.GetPoint2DY(this.GetArcMidPoint(arc)) > this.GetPoint2DY(this.GetCircleCenter(arc)))
                            {
                                waveTopPoint = new Point3D(this.GetPoint2DX(centerPoint3d), this.GetPoint2DY(centerPoint3d) + this.GetCircleRadius(arc));

                                up = true;
                            }
                            else
                            {
                                waveTopPoint = new Point3D(this.GetPoint2DX(centerPoint3d), this.GetPoint2DY(centerPoint3d) - this.GetCircleRadius(arc));

                                up = false;
                            }
                            WaveInfo.enWaveType firstType, secondType;
                            if (up)
                            {
                                firstType = WaveInfo.enWaveType.Up;
                                secondType = WaveInfo.enWaveType.Down;
                            }
                            else
                            {
                                firstType = WaveInfo.enWaveType.Down;
                                secondType = WaveInfo.enWaveType.Up;
                            }

                            WaveInfo w;
                            // If the running wave already has firstType, the first half just
                            // extends it to the apex X. The second half always opens a new wave
                            // because its type differs from firstType.
                            if (type == firstType)
                            {
                                this.SetWaveValue(last2Point2d, this.GetPoint2DX(waveTopPoint));
                            }
                            else
                            {
                                w = new WaveInfo(this.GetPoint2DX(start), this.GetPoint2DX(waveTopPoint), firstType);
                                waveInfoList.Add(w);
                                last2Point2d = w;
                                type = firstType;
                            }

                            w = new WaveInfo(this.GetPoint2DX(waveTopPoint), this.GetPoint2DX(end), secondType);
                            waveInfoList.Add(w);
                            last2Point2d = w;
                            type = secondType;

                            continue;
                        }
                    }

                    // Other curves are classified by the Ys at their left and right endpoints;
                    // Flat needs exactly equal Ys, with no tolerance.
                    if (this.GetPoint2DY(start) > this.GetPoint2DY(end))
                        subType = WaveInfo.enWaveType.Down;
                    else if (this.GetPoint2DY(start) == this.GetPoint2DY(end))
                        subType = WaveInfo.enWaveType.Flat;
                    else
                        subType = WaveInfo.enWaveType.Up;

                    if (type == subType)
                    {
                        this.SetWaveValue(last2Point2d, this.GetPoint2DX(end));
                    }
                    else
                    {
                        WaveInfo w = new WaveInfo(this.GetPoint2DX(start), this.GetPoint2DX(end), subType);
                        waveInfoList.Add(w);
                        last2Point2d = w;
                        type = subType;
                    }
                }

                // Each wave is drawn as a horizontal line one unit above MaxY across its X range,
                // so it sits over the outline it describes: blue for Up, red for Down, green for
                // Flat and any other type.
                foreach (WaveInfo wave in waveInfoList)
                {
                    Line line = new Line(new Point3D(this.GetWaveStartX(wave), this.MaxY + 1), new Point3D(this.GetWaveEndX(wave), this.MaxY + 1));
                    this.GetEntities(this.viewport).Add(line);
                    switch (this.GetWaveType(wave))
                    {
                        case WaveInfo.enWaveType.Up:
                            this.SetEntityColor(line, this.BlueColor());
                            break;
                        case WaveInfo.enWaveType.Down:
                            this.SetEntityColor(line, this.RedColor());
                            break;
                        case WaveInfo.enWaveType.Flat:
                        default:
                            this.SetEntityColor(line, this.GreenColor());
                            break;
                    }
                    this.SetEntityColorMethod(line, colorMethodType.byLayer);
                }

                this.RedrawViewport(this.viewport);
                // The event fires with the wave list even when the outline walk reported an error.
                GenColorFileEvnetArgs gcfea = new GenColorFileEvnetArgs(this.materialKind, this.colorFileName, this.outputFolder, this.importFile, waveInfoList);
                this.OnGenColorFileCompleted(gcfea);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Drops the chain's last curve when its endpoints share X within 0.01, so a vertical end
        /// piece adds no zero-width wave. At its call sites the chain still holds at least
        /// firstCurve; on an empty list, indexing the last element would throw.
        /// </summary>
        private void RemoveZeroWidthTail(List<ICurve> c)
        {
            ICurve last = c[c.Count - 1];
            if (Utility.Compare(0.01, ((Point2D)last.StartPoint).X, ((Point2D)last.EndPoint).X) == 0)
            {
                c.Remove(last);
            }
        }


        /// <summary>
        /// Rotates by a quarter turn counterclockwise, seen from the top, about the Z axis through
        /// the world origin rather than the drawing's own center.
        /// </summary>
        private void OnRotate90Click(object o, EventArgs p)
        {
            try
            {
                Transformation vt = new Transformation();
                this.RotateTransform(vt, Math.PI / 2, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                this.TransformEntities(vt);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Half turn about Z through the origin; OnRotateMinus180Click gives the same placement.
        /// </summary>
        private void OnRotate180Click(object o, EventArgs p)
        {
            try
            {
                Transformation vt = new Transformation();
                this.RotateTransform(vt, Math.PI, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                this.TransformEntities(vt);

            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Three quarter turns counterclockwise, which ends where OnRotateMinus90Click does.
        /// </summary>
        private void OnRotate270Click(object o, EventArgs p)
        {
            try
            {
                Transformation vt = new Transformation();
                this.RotateTransform(vt, Math.PI * 3 / 2, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                this.TransformEntities(vt);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Quarter turn clockwise, seen from the top.
        /// </summary>
        private void OnRotateMinus90Click(object o, EventArgs p)
        {
            try
            {
                Transformation vt = new Transformation();
                this.RotateTransform(vt, -Math.PI / 2, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                this.TransformEntities(vt);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Half turn in the negative direction, equal in effect to OnRotate180Click.
        /// </summary>
        private void OnRotateMinus180Click(object o, EventArgs p)
        {
            try
            {
                Transformation vt = new Transformation();
                this.RotateTransform(vt, -Math.PI, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                this.TransformEntities(vt);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Rotating by minus three quarter turns ends where OnRotate90Click does.
        /// </summary>
        private void OnRotateMinus270Click(object o, EventArgs p)
        {
            try
            {
                Transformation vt = new Transformation();
                this.RotateTransform(vt, -Math.PI * 3 / 2, new Vector3D(0, 0, 1), new Point3D(0, 0, 0));
                this.TransformEntities(vt);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Same top-view and snap setup as the define handlers, but it sets measuringDistance
        /// instead of drawingLine and leaves defineMode as it was.
        /// </summary>
        private void OnMeasureDistanceClick(object o, EventArgs p)
        {
            try
            {
                this.ApplyViewTypeWithOptions(this.viewport, viewType.Top, false, true);
                this.RunLayoutReset(this.viewport);
                this.viewport.measuringDistance = true;
                this.SetObjectSnapEnabled(this.viewport, true);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Stores only the latest measurement and starts measureTimer; OnMeasureFinished, which
        /// stops that timer, reports whatever was stored last.
        /// </summary>
        private void OnMeasureUpdated(object sender, DxfViewportLayout.MeasureEventArgs e)
        {
            try
            {
                this.measureTimer.Start();

                this.lastMeasureArgs = e;
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        private void OnMeasureFinished(object o, EventArgs p)
        {

            try
            {
                this.measureTimer.Stop();
                // With nothing measured yet, there is nothing to report or remove.
                if (null == this.lastMeasureArgs) return;

                // Shows the line's length and the absolute X and Y differences of its endpoints,
                // each to one decimal; a line from (0,0) to (3,4) gives 5.0, 3.0 and 4.0. The
                // labels read straight distance, horizontal distance and vertical distance, under
                // the title measurement result.
                this.ShowMessage(
                    this.ConcatStringArray(new string[]
                    {
                        "直线距离=", this.GetLineLength(this.GetMeasureValue(this.lastMeasureArgs)).ToString("0.0"),
                        "    水平距离=", this.AbsoluteValue(this.GetPoint2DX(this.GetLineStart(this.GetMeasureValue(this.lastMeasureArgs))) - this.GetPoint2DX(this.GetLineEnd(this.GetMeasureValue(this.lastMeasureArgs)))).ToString("0.0"),
                        "    垂直距离=", this.AbsoluteValue(this.GetPoint2DY(this.GetLineStart(this.GetMeasureValue(this.lastMeasureArgs))) - this.GetPoint2DY(this.GetLineEnd(this.GetMeasureValue(this.lastMeasureArgs)))).ToString("0.0")
                    }), "测量结果", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The measured line is taken out of the viewport, then the entities are
                // regenerated and redrawn, so it does not stay in the drawing.
                this.GetEntities(this.viewport).Remove((Entity)this.GetMeasureValue(this.lastMeasureArgs));
                this.RegenerateEntities(this.GetEntities(this.viewport));
                this.RedrawViewport(this.viewport);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        /// <summary>
        /// Centers bodyLabel and bottomLabel horizontally and leftLabel and nameLabel vertically
        /// against the viewport. For example, a viewport at left 10 and width 400 with a 60-wide
        /// label gives 10 + 200 − 30 = 180.
        /// </summary>
        private void PositionLabels(object o, EventArgs p)
        {
            try
            {
                this.SetControlLeft(this.bodyLabel, this.GetControlLeft(this.viewport) + this.GetControlWidth(this.viewport) / 2 - this.GetControlWidth(this.bodyLabel) / 2);

                this.SetControlLeft(this.bottomLabel, this.GetControlLeft(this.viewport) + this.GetControlWidth(this.viewport) / 2 - this.GetControlWidth(this.bottomLabel) / 2);

                this.SetControlTop(this.leftLabel, this.GetControlTop(this.viewport) + this.GetControlHeight(this.viewport) / 2 - this.GetControlHeight(this.leftLabel) / 2);

                this.SetControlTop(this.nameLabel, this.GetControlTop(this.viewport) + this.GetControlHeight(this.viewport) / 2 - this.GetControlHeight(this.nameLabel) / 2);
            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }

        private void OnDisplayModeMenuClick(object o, EventArgs p)
        {
            try
            {
                // Item text ending in Off turns TargetLayer on and relabels the item All; any
                // other text turns the layer off and clears the item text.
                if (this.TextEndsWith(this.GetItemText(this.displayModeMenuItem), "Off"))
                {
                    this.TurnLayerOn(this.GetLayers(this.viewport), this.TargetLayer);

                    this.SetItemText(this.displayModeMenuItem, "All");
                }
                else
                {
                    this.TurnLayerOff(this.GetLayers(this.viewport), this.TargetLayer);

                    this.SetItemText(this.displayModeMenuItem, "");
                }

                // Entity bounds are updated after the layer visibility change and before the
                // redraw.
                this.UpdateEntityBounds(this.GetEntities(this.viewport));
                this.RedrawViewport(this.viewport);

            }
            catch (Exception ex)
            {
                ApplyModelDefaults(ex);
            }
        }
    }
}
