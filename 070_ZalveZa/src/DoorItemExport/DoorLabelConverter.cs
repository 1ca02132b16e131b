/*
 * Turns a door label into a textured 3D wall item. BuildDoorItem picks a 2D outline by the label's
 * kind (wall, door wall or bottom wall), extrudes it into a slab and, for auto-cavern labels,
 * carves each item region out of it. It then puts the wall material on every remaining piece and
 * wraps the pieces in a TDDoorItem. The constructor stores the model process and the export
 * helper, which BuildDoorItem later uses to build curves, size the slab and register the item.
 * Labels of other kinds, or bottom walls with no height, yield null.
 */
namespace DoorItemExport
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using ZalveZa.DoorDesign;
    using ZalveZa.TD;
    using ZalveZa.TSEntityBase;
using ZalveZa.TD.BuildDesigner.Utils;

    internal partial class DoorLabelConverter
    {
        private object label;
        private object tag;
        private string itemName;
        private List<string> nameList;
        private ZalveZa.TD.DxfCommon.DxfHelper dxfHelper;
        private ZalveZa.TD.ModelProcess modelProcess;
        private double offset;
        private double extraDepth;

        /// <summary>
        /// The label is kept as object, so BuildDoorItem's type tests alone decide which outline is
        /// built. RegisterInstance runs before any field except nameList is assigned.
        /// </summary>
        public DoorLabelConverter(ZalveZa.TD.ModelProcess modelProcess, ZalveZa.TD.DxfCommon.DxfHelper dxfHelper, ZalveZa.DoorDesign.DoorLabel label, string itemName)
        {
            this.nameList = new List<string>();
            RegisterInstance(this);
            this.label = label;
            this.itemName = itemName;
            this.dxfHelper = dxfHelper;
            this.modelProcess = modelProcess;
        }

        public TDDoorItem BuildDoorItem(int groupIndex)
        {
            // Slab thickness along Y is the helper's frame thickness plus 10, so 18 gives 28. It
            // falls back to 100 when there is no helper or the thickness is not positive.
            double depth = 100.0;
            if (this.dxfHelper != null && this.dxfHelper.FrameThickness > 0.0)
            {
                depth = this.dxfHelper.FrameThickness + 10.0;
            }

            List<PointF> outline = null;
            bool autoCavern = false;
            List<List<RegionPoint>> regions = null;

            // The first matching kind wins. LabelWall supplies its own polygon, and its regions
            // are only collected when IsAutoCavern is set.
            if (this.label is LabelWall)
            {
                LabelWall labelWall = this.label as LabelWall;
                outline = labelWall.GetPoints();
                autoCavern = labelWall.IsAutoCavern;
                if (autoCavern)
                {
                    regions = labelWall.GetAllItemRegionPointList();
                }
            }
            else if (this.label is DoorWall)
            {
                DoorItem doorItem = (DoorItem)this.label;
                // The rectangle is built from the item's bounds, starting top-left.
                outline = new List<PointF>();
                outline.Add(new PointF(doorItem.Left, doorItem.Top));
                outline.Add(new PointF(doorItem.Right, doorItem.Top));
                outline.Add(new PointF(doorItem.Right, doorItem.Bottom));
                outline.Add(new PointF(doorItem.Left, doorItem.Bottom));
                DoorWall doorWall = this.label as DoorWall;
                autoCavern = doorWall.IsAutoCavern;
                if (autoCavern)
                {
                    regions = doorWall.GetAllItemRegionPointList();
                }
            }
            else if (this.label is LabelBottomWall)
            {
                LabelBottomWall bottomWall = this.label as LabelBottomWall;
                // A bottom wall measures down from Top by ActualHeight instead of using Bottom.
                // For example, Top 2000 and ActualHeight 50 gives a strip from 2000 to 2050. A
                // height of zero or less leaves outline null.
                if (bottomWall.ActualHeight > 0f)
                {
                    DoorItem bottomItem = (DoorItem)(object)bottomWall;
                    outline = new List<PointF>();
                    outline.Add(new PointF(bottomItem.Left, bottomItem.Top));
                    outline.Add(new PointF(bottomItem.Right, bottomItem.Top));
                    outline.Add(new PointF(bottomItem.Right, bottomItem.Top + bottomWall.ActualHeight));
                    outline.Add(new PointF(bottomItem.Left, bottomItem.Top + bottomWall.ActualHeight));
                }
            }

            if (outline == null)
            {
                return null;
            }

            Solid body = (Solid)((CompositeCurve)ModelHelper.CreatePolylineCurve(this.modelProcess, outline)).Extrude(0.0, depth, 0.0, 0.01, 0.01, true);
            List<Solid> solids = new List<Solid>();
            solids.Add(body);

            if (autoCavern && regions != null && regions.Count > 0)
            {
                // An empty item region means no item is built, even though a slab was already
                // extruded.
                if (DoorHelper.RegionIsEmpty((System.Drawing.Region)((DoorItem)this.label).ItemRegion))
                {
                    return null;
                }

                foreach (List<RegionPoint> region in regions)
                {
                    CompositeCurve curve = ModelHelper.CreateRegionCurve(this.modelProcess, region);
                    // The cutter is shifted back 10 and extruded depth + 20, so it spans -10 to
                    // depth + 10. It overshoots both faces so each difference cuts fully through
                    // the slab.
                    curve.Translate(0.0, -10.0, 0.0);
                    Solid cutter = (Solid)curve.Extrude(0.0, depth + 20.0, 0.0, 0.01, 0.01, true);
                    List<Solid> remaining = new List<Solid>();
                    // Each region is subtracted from every piece left so far, so one cut can split
                    // a solid into parts that later regions also cut.
                    foreach (Solid solid in solids)
                    {
                        Solid[] parts = Solid.Difference(solid, cutter);
                        // A null or empty difference result keeps the piece as it was.
                        if (parts == null || parts.Length == 0)
                        {
                            remaining.Add(solid);
                        }
                        else
                        {
                            remaining.AddRange(parts);
                        }
                    }
                    solids.Clear();
                    solids.AddRange(remaining);
                }
            }

            List<Solid> exported = new List<Solid>();
            foreach (Solid solid in solids)
            {
                TSSolid wallSolid = new TSSolid(solid);
                double uScale = 1.0;
                double vScale = 1.0;
                string material = enTDMaterial.MyWall.ToString();
                if (TDMaterialIndex.MaterialImgSize.ContainsKey(material))
                {
                    SizeF imageSize = TDMaterialIndex.MaterialImgSize[material];
                    DoorItem sizeItem = (DoorItem)this.label;
                    // The texture scale compares the material image size with the item size and
                    // multiplies by 4. For example, a 512x256 image on a 1024x1024 item gives
                    // min(0.5, 0.25) * 4 = 1. The same value is used for u and v.
                    uScale = vScale = Math.Min(imageSize.Width / sizeItem.Width, imageSize.Height / sizeItem.Height) * 4f;
                }
                wallSolid.ApplyMaterial(material, textureMappingType.Cubic, uScale, vScale);
                wallSolid.GroupIndex = groupIndex;
                wallSolid.Color = Color.White;
                wallSolid.ColorMethod = colorMethodType.byLayer;
                exported.Add(wallSolid);
            }

            // Placement runs on the textured pieces after all cuts, with both offsets zero.
            ModelHelper.PlaceSolidsAtOrigin(this.modelProcess, exported, 0.0, 0.0);
            TDDoorItem item = new TDDoorItem();
            item.Name = "Wall";
            item.ItemEntitys.AddRange(exported);
            // FromItem links the built item back to its source label.
            item.FromItem = (DoorItem)this.label;
            // When there is an export helper, the item is registered with it before it is returned,
            // so callers must not add it a second time.
            if (this.dxfHelper != null)
            {
                this.dxfHelper.ModelItems.Add(item);
            }
            return item;
        }
    }
}
