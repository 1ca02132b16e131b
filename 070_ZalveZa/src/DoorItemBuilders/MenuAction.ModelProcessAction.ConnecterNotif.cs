/*
 * Builds one 3D solid for a door connector and registers it with the DXF helper. The constructor
 * stores the connector, frame name, DXF helper and model process in object-typed fields.
 * BuildDoorItem casts them back, reads a profile thickness from the DXF info of the frame's first
 * segment material, and extrudes a rectangle along the connector's length. It then moves the solid
 * from the origin onto the connector's plan rectangle and wraps it in a TDDoorItem. The small
 * static helpers each cast an object argument and read or set a single member, or forward to
 * ModelHelper.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.DoorDesign;
using ZalveZa.TD.DxfCommon;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot.Entities;
using ZalveZa.TDRef;

namespace DoorItemBuilders
{
    internal partial class DoorItemBuilder
    {
        /// <summary>
        /// Holds a DoorConnecter. The getters below also cast it to DoorItem, so the connector must
        /// be a DoorItem as well.
        /// </summary>
        object MyDoorConnecter;

        /// <summary>
        /// Holds the connectFrame string as an object. It is passed unchanged to the extrusion call
        /// as its frame/material argument.
        /// </summary>
        object ConnecterFrame;

        object MyDxfHelper;
        object m_ModelProcess;
        /// <summary>
        /// Startup and cph run before any field is set, so neither may depend on these fields.
        /// </summary>
        public DoorItemBuilder(ZalveZa.TD.ModelProcess modelProcess, ZalveZa.TD.DxfCommon.DxfHelper dxfHelper, ZalveZa.DoorDesign.DoorConnecter connecter, string connectFrame)
        {
            Startup();
            cph(this);
            MyDoorConnecter = connecter;
            ConnecterFrame = connectFrame;
            MyDxfHelper = dxfHelper;
            m_ModelProcess = modelProcess;
        }

        /// <summary>
        /// height is not used for geometry here. It is only forwarded to the extrusion helper. Each
        /// call adds another item to the helper's ModelItems, so calling it twice registers two
        /// connectors.
        /// </summary>
        public ZalveZa.TD.TDDoorItem BuildDoorItem(int height)
        {
            // Only the first segment of the connector's frame decides the material, and that
            // material's DXF Height becomes the profile's second dimension.
            double dxfHeight = GetDxfHeight(FindDxfInfo(MyDxfHelper, GetMaterialId(((ZalveZa.DoorDesign.DoorFrame)GetConnectFrame(MyDoorConnecter)).Segments[0])));
            double extrudeLength;
            double profileWidth;
            ZalveZa.DoorDesign.enDirectionType direction = GetDirection(MyDoorConnecter);
            // The longer span becomes the extrusion length. A horizontal connector with Width 800
            // and Height 40 gives profileWidth 40 and extrudeLength 800, so a 40 × dxfHeight
            // rectangle is extruded 800 along local Z. A vertical one swaps the roles: Width
            // becomes the profile and Height the run.
            if (direction == ZalveZa.DoorDesign.enDirectionType.Horizontal)
            {
                profileWidth = GetItemHeight(MyDoorConnecter);
                extrudeLength = GetItemWidth(MyDoorConnecter);
            }
            else
            {
                profileWidth = GetItemWidth(MyDoorConnecter);
                extrudeLength = GetItemHeight(MyDoorConnecter);
            }

            List<CompositeCurve> curves = new List<devDept.Eyeshot.Entities.CompositeCurve>();
            curves.Add((CompositeCurve)CreateCurve(profileWidth, dxfHeight));
            // The extrusion goes along local Z from the origin, which is what the reference points
            // of the Align3D calls below assume.
            List<Solid> solids = ZalveZa.TD.ModelHelper.ExtrudeWithMaterialSimple(m_ModelProcess, curves, extrudeLength, ConnecterFrame, height, false);
            // Normalises the solids to the origin with zero offsets, so the alignment below can
            // treat local (0,0,0) as the profile's start corner.
            ZalveZa.TD.ModelHelper.PlaceSolidsAtOrigin(m_ModelProcess, solids, 0d, 0d);

            double left = GetItemLeft(MyDoorConnecter);
            double right = GetItemRight(MyDoorConnecter);
            double top = GetItemTop(MyDoorConnecter);
            double bottom = GetItemBottom(MyDoorConnecter);
            Transformation transformation;
            // Each branch pairs three local points with three plan points converted to 3D. The
            // spacing of 100 only fixes an axis direction and does not scale the part.
            if (direction == ZalveZa.DoorDesign.enDirectionType.Horizontal)
            {
                Point3D origin = (devDept.Geometry.Point3D)ConvertPoint2DTo3D(m_ModelProcess, left, top);
                Point3D xPoint = (devDept.Geometry.Point3D)ConvertPoint2DTo3D(m_ModelProcess, left, top + 100d);
                Point3D zPoint = (devDept.Geometry.Point3D)ConvertPoint2DTo3D(m_ModelProcess, right, top);
                // Sends local origin to the top-left corner, local Z (the extrusion) toward the
                // right edge at the top, and local X toward top + 100. The 800-long run from the
                // example therefore spans left to right.
                transformation = new devDept.Geometry.Align3D(new devDept.Geometry.Point3D(0d, 0d, 0d), origin, new devDept.Geometry.Point3D(0d, 0d, 100d), zPoint, new devDept.Geometry.Point3D(100d, 0d, 0d), xPoint);
            }
            else
            {
                Point3D origin = (devDept.Geometry.Point3D)ConvertPoint2DTo3D(m_ModelProcess, left, top);
                Point3D xPoint = (devDept.Geometry.Point3D)ConvertPoint2DTo3D(m_ModelProcess, left + 100d, top);
                Point3D bottomPoint = (devDept.Geometry.Point3D)ConvertPoint2DTo3D(m_ModelProcess, left, bottom);
                // Here the extrusion end (z = extrudeLength) goes to the top-left and the
                // extrusion start (z = 0) to the bottom-left. The run therefore spans bottom to
                // top, and local X follows left + 100.
                transformation = new devDept.Geometry.Align3D(new devDept.Geometry.Point3D(0d, 0d, extrudeLength), origin, new devDept.Geometry.Point3D(100d, 0d, extrudeLength), xPoint, new devDept.Geometry.Point3D(0d, 0d, 0d), bottomPoint);
            }
            // Moves the solids in place. The same list is then handed to the door item, so later
            // changes to these Solid objects show up in the item.
            ZalveZa.TD.ModelHelper.TransformSolid(solids, transformation);

            ZalveZa.TD.TDDoorItem doorItem = new ZalveZa.TD.TDDoorItem();
            SetItemName(doorItem, "Connecter");
            doorItem.ItemEntitys.AddRange(solids);
            // Links the generated item back to the source connector, after which it is added to
            // the helper's shared ModelItems list.
            SetFromItem(doorItem, MyDoorConnecter);
            ((ZalveZa.TD.DxfCommon.DxfHelper)MyDxfHelper).ModelItems.Add(doorItem);
            return doorItem;
        }


        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Startup()
        {
            Support.StartupHelper.maj();
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConnectFrame(object Float)
        {
            // Throws InvalidCastException if the argument is not a DoorConnecter. The same applies
            // to every casting helper below.
            return ((ZalveZa.DoorDesign.DoorConnecter)Float).ConnectFrame;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetMaterialId(object Float)
        {
            return ((ZalveZa.DoorDesign.FrameSegment)Float).MaterialID;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FindDxfInfo(object Float, long MaterialID)
        {
            // Looks up DXF info by material id. The result is cast to DxfInfo in GetDxfHeight, so
            // any other result type fails there.
            return ((ZalveZa.TD.DxfCommon.DxfHelper)Float).GetDxfInfo(MaterialID);
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetDxfHeight(object Float)
        {
            return ((ZalveZa.TD.DxfInfo)Float).Height;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ZalveZa.DoorDesign.enDirectionType GetDirection(object Float)
        {
            return ((ZalveZa.DoorDesign.DoorConnecter)Float).Direction;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetItemHeight(object Float)
        {
            // These DoorItem getters return float, and BuildDoorItem widens the value to double
            // before using it in geometry.
            return ((ZalveZa.DoorDesign.DoorItem)Float).Height;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetItemWidth(object Float)
        {
            return ((ZalveZa.DoorDesign.DoorItem)Float).Width;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateCurve(double Float, double Value)
        {
            // Returns the closed rectangle that BuildDoorItem casts to CompositeCurve. Its first
            // argument is profileWidth and its second the DXF height.
            return ZalveZa.TD.ModelHelper.CreateRectangleCurve(Float, Value);
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetItemLeft(object Float)
        {
            return ((ZalveZa.DoorDesign.DoorItem)Float).Left;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetItemRight(object Float)
        {
            return ((ZalveZa.DoorDesign.DoorItem)Float).Right;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetItemTop(object Float)
        {
            return ((ZalveZa.DoorDesign.DoorItem)Float).Top;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static float GetItemBottom(object Float)
        {
            return ((ZalveZa.DoorDesign.DoorItem)Float).Bottom;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConvertPoint2DTo3D(object Float, double x, double y)
        {
            // Maps a plan (x, y) point into the 3D space of the given model process, and
            // BuildDoorItem casts the result to Point3D.
            return ZalveZa.TD.ModelHelper.Point2Dto3D((ZalveZa.TD.ModelProcess)Float, x, y);
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetItemName(object Float, object Value)
        {
            ((ZalveZa.TD.TDDoorItem)Float).Name = (string)Value;
        }
        #endregion
        #region Modifier:InternalStatic
        [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFromItem(object Float, object Value)
        {
            ((ZalveZa.TD.TDDoorItem)Float).FromItem = (ZalveZa.DoorDesign.DoorItem)Value;
        }
        #endregion
    }
}
