namespace ZalveZa.TD {
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class DxfColorForm : Form {
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        void WireMenuItemClick(object sender, EventArgs e) {
            try {
                if (TextEndsWith(this.fileMenuItem03.Text, "Off")) {
                    TurnLayerOn(GetLayers(this.viewport), this.CenterLayer);
                    this.fileMenuItem03.Text = "WH : On";
                } else {
                    TurnLayerOff(GetLayers(this.viewport), this.CenterLayer);
                    this.fileMenuItem03.Text = "WH : Off";
                }
                UpdateEntityBounds(GetEntities(this.viewport));
                RedrawViewport(this.viewport);
            } catch (Exception ex) {
                ApplyModelDefaults(ex);
            }
        }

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

        void AddCompositeCurves(object sender, EventArgs e) {
            try {
                ClearEntities(GetEntities(this.viewport));
                List<CompositeCurve> list = new List<CompositeCurve>();
                CompositeCurve item = (CompositeCurve)CreateModelValue(90.0, 90.0);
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
    }
}
