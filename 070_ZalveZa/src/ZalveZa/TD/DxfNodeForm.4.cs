/*
 * Event handlers for a Windows Forms window around an Eyeshot viewport: they import two DXF
 * profile sections (A and B), drag whole layers with the mouse, switch orientation and snap modes,
 * and shift the glass layer from a snap pick. They also measure a picked line, open a .nod file
 * that names its two section DXFs, and toggle layer visibility from menu items. The handlers share
 * form state: selectedIndex and anchorPoint for dragging, dxfAFilePath, dxfBFilePath and FileState
 * for the loaded sections, PickStep for alignment, and measureLine with measureTimer for
 * measuring. Most handlers send any exception to ApplyModelUpdate.
 */
using System;
using System.IO;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ViewportInteraction;

namespace ZalveZa.TD
{
    public partial class DxfNodeForm : Form
    {
        /// <summary>
        /// 拖动选中图元所在的图层
        /// </summary>
        private void PickEntity(object sender, MouseEventArgs e)
        {
            // Only a left-button move while the viewport has no action mode running can drag;
            // other buttons or an active mode leave the drag state unchanged.
            if (e.Button != MouseButtons.Left || viewport.ActionMode != actionType.None)
            {
                return;
            }
            // The drag also stops over the toolbar, when no anchor point has been set, or when
            // selectedIndex is -1, which means nothing is selected.
            if (BarContainsPoint(GetToolBar(viewport), e.Location) || anchorPoint == null || selectedIndex == -1)
            {
                return;
            }
            //选中实体
            Entity entity = viewport.Entities[selectedIndex];
            Point3D point;
            // The cursor is projected onto workPlane, and the delta runs from the previous anchor,
            // e.g. anchor (10,5,0) and cursor (12,8,0) give a delta of (2,3,0).
            viewport.ScreenToPlane(e.Location, workPlane, out point);
            Vector3D deltaPos = new Vector3D(anchorPoint, point);
            // Every entity on the selected entity's layer moves, not just the selected one.
            MoveLayerEntities(entity.LayerIndex, deltaPos);//平移图元
            viewport.Invalidate();
            // The anchor moves to the current point so the next move event applies only the new
            // step; keeping the old anchor would re-add earlier movement and overshoot.
            anchorPoint = point;
        }

        private void ClearSelection(object sender, MouseEventArgs e)
        {
            // With selectedIndex at -1, PickEntity returns early until something is selected
            // again.
            selectedIndex = -1;
            HideAllEntities();
        }

        /// <summary>
        /// 导入型材截面A
        /// </summary>
        private void LoadSectionA(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog open = new OpenFileDialog())
                {
                    open.InitialDirectory = initialDirectory;
                    open.Filter = "Dxf files(.dxf)|*.dxf";
                    if (open.ShowDialog() == DialogResult.OK)
                    {
                        // Section A starts from an empty viewport. Its path is stored only after
                        // ImportDxfA returns, so a failed import keeps the earlier dxfAFilePath.
                        viewport.Entities.Clear();
                        ImportDxfA(open.FileName);
                        dxfAFilePath = open.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        /// <summary>
        /// 导入型材截面B
        /// </summary>
        private void LoadSectionB(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog open = new OpenFileDialog())
                {
                    open.InitialDirectory = initialDirectory;
                    open.Filter = "Dxf files(.dxf)|*.dxf";
                    if (open.ShowDialog() == DialogResult.OK)
                    {
                        // Section B does not clear the viewport. This handler pairs
                        // DrawJointGeometry with Normal mode, and ChooseSectionB pairs ImportDxfB
                        // with Overlap mode.
                        DrawJointGeometry(open.FileName);
                        dxfBFilePath = open.FileName;
                        FileState = DisplayMode.Normal;
                    }
                }
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        /// <summary>
        /// 导入搭接式型材截面B
        /// </summary>
        private void ChooseSectionB(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog open = new OpenFileDialog())
                {
                    open.InitialDirectory = initialDirectory;
                    open.Filter = "Dxf files(.dxf)|*.dxf";
                    if (open.ShowDialog() == DialogResult.OK)
                    {
                        ImportDxfB(open.FileName);
                        dxfBFilePath = open.FileName;
                        // FileState records that B was loaded as an overlapping section.
                        FileState = DisplayMode.Overlap;
                    }
                }
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void SetSnapOn(object sender, EventArgs e)
        {
            try
            {
                SnapState = DragState.SnapOn;
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void SetFrontView(object sender, EventArgs e)
        {
            try
            {
                // The three orientation handlers differ only in PickStep and all call SetView with
                // viewType.Left. ApplyMeasureTransform reads PickStep later to choose which axes
                // move.
                PickStep = OrientationMode.Front;
                viewport.SetView(viewType.Left, false, true);
                ResetControllerState(viewport);
                // Line mode is turned on so the next pick can supply the alignment points.
                viewport.lineModeEnabled = true;
                SetControllerFlag(viewport, true);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void SetTopView(object sender, EventArgs e)
        {
            try
            {
                PickStep = OrientationMode.Top;
                viewport.SetView(viewType.Left, false, true);
                ResetControllerState(viewport);
                viewport.lineModeEnabled = true;
                SetControllerFlag(viewport, true);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void SetSideView(object sender, EventArgs e)
        {
            try
            {
                PickStep = OrientationMode.Side;
                viewport.SetView(viewType.Left, false, true);
                ResetControllerState(viewport);
                viewport.lineModeEnabled = true;
                SetControllerFlag(viewport, true);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void SetSnapOff(object sender, EventArgs e)
        {
            try
            {
                SnapState = DragState.SnapOff;
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void HandleNothing(object sender, EventArgs e)
        {
        }

        private void SetIsometricView(object sender, EventArgs e)
        {
            try
            {
                // Unlike the orientation handlers, this one leaves PickStep alone and sets
                // refreshNeeded instead of lineModeEnabled.
                viewport.SetView(viewType.Left, false, true);
                ResetControllerState(viewport);
                viewport.refreshNeeded = true;
                SetControllerFlag(viewport, true);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        /// <summary>
        /// 标签居中于视图
        /// </summary>
        private void LayoutLabels(object sender, EventArgs e)
        {
            try
            {
                // Integer centering: viewport Left 100, Width 800 and label Width 60 give 100 +
                // 400 - 30 = 470.
                labelTop.Left = viewport.Left + viewport.Width / 2 - labelTop.Width / 2;
                coordinateLabel.Left = viewport.Left + viewport.Width / 2 - coordinateLabel.Width / 2;
                // The same arithmetic on Top and Height centers these two labels vertically on the
                // viewport.
                labelRight.Top = viewport.Top + viewport.Height / 2 - labelRight.Height / 2;
                infoLabel.Top = viewport.Top + viewport.Height / 2 - infoLabel.Height / 2;
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        /// <summary>
        /// 按对齐方式平移玻璃层
        /// </summary>
        private void ApplyMeasureTransform(object sender, InteractiveViewport.SnapEventArgs e)
        {
            try
            {
                Transformation transformation = new Transformation();
                Point3D startPoint = (Point3D)GetAlValueA(e);
                Point3D endPoint = (Point3D)GetAlValueB(e);
                // The start coordinates are cast to float before TransformPointCoords receives
                // them.
                TransformPointCoords(transformation, (float)startPoint.X, (float)startPoint.Y, (float)startPoint.Z);
                OrientationMode mode = PickStep;
                // Top moves only along X, Side only along Y, and Front or None moves along both.
                // Start (0,0) and end (3,4) give (3,0,0), (0,4,0) and (3,4,0).
                if (mode == OrientationMode.Top)
                {
                    SetTranslation(transformation, endPoint.X - startPoint.X, 0d, 0d);
                }
                else if (mode == OrientationMode.Side)
                {
                    SetTranslation(transformation, 0d, endPoint.Y - startPoint.Y, 0d);
                }
                else
                {
                    SetTranslation(transformation, endPoint.X - startPoint.X, endPoint.Y - startPoint.Y, 0d);
                }
                // Only glassLayer entities move. Resetting PickStep to None makes a later pick
                // without a new orientation move along both axes.
                TransformLayerEntities(transformation, glassLayer);
                PickStep = OrientationMode.None;
                viewport.ZoomFit();
                viewport.Invalidate();
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void OnMeasureSelected(object sender, InteractiveViewport.LineEventArgs e)
        {
            try
            {
                // The line arguments are kept for ShowMeasureResult, which runs when measureTimer
                // fires instead of inside this event.
                measureTimer.Start();
                measureLine = e;
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        /// <summary>
        /// 显示测量结果
        /// </summary>
        private void ShowMeasureResult(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped first so one selection produces one message.
                measureTimer.Stop();
                if (measureLine == null)
                {
                    return;
                }
                Line line = (Line)GetAmValue(measureLine);
                // Three values are shown to one decimal: length, horizontal |dx| and vertical
                // |dy|. A line from (0,0) to (3,4) reports 5.0, 3.0 and 4.0.
                MessageBox.Show("直线距离=" + line.Length().ToString("0.0")
                    + "    水平距离=" + Math.Abs(line.StartPoint.X - line.EndPoint.X).ToString("0.0")
                    + "    垂直距离=" + Math.Abs(line.StartPoint.Y - line.EndPoint.Y).ToString("0.0"),
                    "测量结果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The measuring line is temporary, so it is removed and the entity list
                // regenerated before redrawing.
                viewport.Entities.Remove(line);
                RegenEntityList(viewport.Entities);
                viewport.Invalidate();
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        /// <summary>
        /// 打开节点文件，按名称查找对应的截面DXF
        /// </summary>
        private void LoadNodFile(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog open = new OpenFileDialog())
                {
                    open.InitialDirectory = initialDirectory;
                    open.Filter = "Nod files(.nod)|*.nod";
                    if (open.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    string fileName = open.FileName;
                    string directory = Path.GetDirectoryName(fileName);
                    // The name is split on underscores with empty tokens dropped. Exactly four
                    // tokens are required, otherwise the handler returns silently. SafeFileName
                    // keeps the extension, so the last token ends in ".nod". Example:
                    // "P1_搭_P2_x.nod" gives A = P2.dxf, B = P1.dxf.
                    string[] fileStyle = open.SafeFileName.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    if (fileStyle.Length != 4)
                    {
                        return;
                    }
                    string sectionA = Path.Combine(directory, fileStyle[2] + ".dxf");
                    string sectionB = Path.Combine(directory, fileStyle[0] + ".dxf");
                    DisplayMode mode = DisplayMode.Normal;
                    // A second token equal to "搭" selects Overlap; any other value keeps Normal.
                    if (fileStyle[1] == "搭")
                    {
                        mode = DisplayMode.Overlap;
                    }
                    // Both DXFs must exist before any form state changes. On this throw the
                    // earlier paths and FileState stay unchanged.
                    if (!File.Exists(sectionA) || !File.Exists(sectionB))
                    {
                        throw new Exception("dxf文件不存在");
                    }
                    dxfAFilePath = sectionA;
                    dxfBFilePath = sectionB;
                    FileState = mode;
                    // The paths and FileState are assigned before LoadDxfFiles and ProcessJoint
                    // run on the .nod file.
                    LoadDxfFiles();
                    ProcessJoint(fileName);
                    viewport.SetView(viewType.Left);
                    viewport.ZoomFit();
                    viewport.Invalidate();
                }
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        /// <summary>
        /// 切换图层显示
        /// </summary>
        private void ToggleMenuOption(ToolStripMenuItem sender, int value)
        {
            // Menu text takes the form "Name : On" or "Name : Off". The part before the first
            // colon is kept, and a colon at index 0 counts as no colon.
            string text = sender.Text.Trim();
            string tmp;
            if (text.IndexOf(":") > 0)
            {
                tmp = text.Substring(0, text.IndexOf(":")).TrimEnd();
            }
            else
            {
                tmp = text;
            }
            // Text ending in "Off" turns the layer on. Any other text, including text with no
            // suffix, turns it off, so the first click on a bare label hides the layer.
            if (text.EndsWith("Off"))
            {
                TurnLayerOn(viewport.Layers, value);
                sender.Text = tmp + " : On";
            }
            else
            {
                TurnLayerOff(viewport.Layers, value);
                sender.Text = tmp + " : Off";
            }
            // Bounds are recomputed after the visibility change, before the redraw.
            UpdateEntityListBounds(viewport.Entities);
            viewport.Invalidate();
        }

        private void OnShadeClick(object sender, EventArgs e)
        {
            try
            {
                // Each of the seven click handlers passes its own layer index field to
                // ToggleMenuOption. Go by the field, not the handler name.
                ToggleMenuOption((ToolStripMenuItem)sender, firstLayer);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void OnWireframeClick(object sender, EventArgs e)
        {
            try
            {
                ToggleMenuOption((ToolStripMenuItem)sender, secondLayer);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void OnHiddenLineClick(object sender, EventArgs e)
        {
            try
            {
                ToggleMenuOption((ToolStripMenuItem)sender, dimensionSize);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void OnShadedEdgesClick(object sender, EventArgs e)
        {
            try
            {
                ToggleMenuOption((ToolStripMenuItem)sender, glassLayer);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void OnRenderClick(object sender, EventArgs e)
        {
            try
            {
                ToggleMenuOption((ToolStripMenuItem)sender, glassTopLayer);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void OnZoomClick(object sender, EventArgs e)
        {
            try
            {
                ToggleMenuOption((ToolStripMenuItem)sender, pointLayer);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        private void OnPanClick(object sender, EventArgs e)
        {
            try
            {
                ToggleMenuOption((ToolStripMenuItem)sender, defaultLayer);
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        /// <summary>
        /// 校验截面文件并重新装载
        /// </summary>
        private void ValidateSections(object sender, EventArgs e)
        {
            try
            {
                // An empty or missing path raises a message that ApplyModelUpdate handles. B is
                // checked only after A passes.
                if (dxfAFilePath == "" || !File.Exists(dxfAFilePath))
                {
                    throw new Exception("找不到型材截面A。");
                }
                if (dxfBFilePath == "" || !File.Exists(dxfBFilePath))
                {
                    throw new Exception("找不到型材截面B。");
                }
                // Both sections reload only when the user confirms the reset with Yes.
                if (MessageBox.Show("是否重置当前设置？", "操作提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    LoadDxfFiles();
                }
            }
            catch (Exception ex)
            {
                ApplyModelUpdate(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components the designer created are disposed only on the explicit disposing path;
            // base disposal runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
