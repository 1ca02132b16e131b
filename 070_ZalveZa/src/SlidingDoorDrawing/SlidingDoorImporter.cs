/*
 * Turns a sliding door model into a tree of 3D parts. BuildSlidingItem creates a fresh root item,
 * then adds one fan item per visible sliding fan, followed by the top groove and the outer and
 * inner bottom tracks. Each part follows the same steps: load the profile drawing for its
 * material, extrude it to the part's length, cut mitres where needed, and align it onto its
 * rectangle at a depth taken from the track joint data. The root item is shared state, so the
 * import methods only work after BuildSlidingItem has created it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.DoorDesign;
using ZalveZa.TD;
using ZalveZa.TD.DxfCommon;

namespace SlidingDoorDrawing
{
	internal partial class SlidingDoorImporter
	{
		/// <summary>
		/// Refresh and dhh run before any field is assigned, so neither can rely on the stored
		/// door, helper or model process.
		/// </summary>
		public SlidingDoorImporter(ModelProcess modelProcess, DxfHelper dxfHelper, DoorSliding slidingDoor, string partName)
		{
			Refresh();
			this.valueCache = new Dictionary<int, double>();
			dhh(this);
			this.slidingDoor = slidingDoor;
			this.partName = partName;
			this.dxfHelper = dxfHelper;
			this.modelProcess = modelProcess;
		}

		/// <summary>
		/// A new root replaces the previous one on each call, so repeated calls return separate
		/// trees. The index is passed unchanged to every extrusion.
		/// </summary>
		public TDDoorItem BuildSlidingItem(int index)
		{
			this.rootItem = new TDDoorItem();
			this.ImportSlidingParts((DoorItemCollection)GetChildItems(this.slidingDoor), index);
			return (TDDoorItem)this.rootItem;
		}

		/// <summary>
		/// Fans are added to the root first, then groove and tracks, so the root's children appear
		/// in that order.
		/// </summary>
		private void ImportSlidingParts(DoorItemCollection items, int index)
		{
			foreach (DoorItem doorItem in items)
			{
				// Only DoorFanSliding children whose Visible flag is set produce geometry; other
				// child types are skipped.
				if (doorItem is DoorFanSliding)
				{
					DoorFanSliding doorFanSliding = (DoorFanSliding)doorItem;
					if (IsFanVisible(doorFanSliding))
					{
						this.ImportFan(doorFanSliding, index);
					}
				}
			}
			GetDxfInfo5(this.dxfHelper, 1L);
			// The groove uses material 20 with the outer-top groove joint and is placed at the top
			// edge.
			DxfInfo grooveInfo = (DxfInfo)GetDxfInfo5(this.dxfHelper, 20L);
			DxfSplitJointInfo grooveJoint = (DxfSplitJointInfo)GetSplitJoinInfo(this.dxfHelper, 20, enDxfSplitType.SlidingGlass_OuterTop_Groove);
			this.ImportTrackPart(index, grooveInfo, grooveJoint, enItemLocation.Top, "SlidingGroove");
			// Both tracks share the material 21 profile and the bottom edge, and both are named
			// "SlidingTrack". Only their joint data differs, and that joint data sets each track's
			// depth and inset.
			DxfInfo trackInfo = (DxfInfo)GetDxfInfo5(this.dxfHelper, 21L);
			DxfSplitJointInfo outerTrackJoint = (DxfSplitJointInfo)GetSplitJoinInfo(this.dxfHelper, 21, enDxfSplitType.SlidingGlass_Outer_Track);
			this.ImportTrackPart(index, trackInfo, outerTrackJoint, enItemLocation.Bottom, "SlidingTrack");
			DxfSplitJointInfo innerTrackJoint = (DxfSplitJointInfo)GetSplitJoinInfo(this.dxfHelper, 21, enDxfSplitType.SlidingGlass_Inner_Track);
			this.ImportTrackPart(index, trackInfo, innerTrackJoint, enItemLocation.Bottom, "SlidingTrack");
		}

		/// <summary>
		/// Each side of the fan gets its own material id, so the four sides may use different
		/// profiles.
		/// </summary>
		private void ImportFan(DoorFanSliding fan, int index)
		{
			DxfInfo leftInfo = (DxfInfo)GetDxfInfo5(this.dxfHelper, GetLeftFanMaterialId(fan));
			DxfInfo rightInfo = (DxfInfo)GetDxfInfo5(this.dxfHelper, GetRightFanMaterialId(fan));
			DxfInfo topInfo = (DxfInfo)GetDxfInfo5(this.dxfHelper, GetTopFanMaterialId(fan));
			DxfInfo bottomInfo = (DxfInfo)GetDxfInfo5(this.dxfHelper, GetBottomFanMaterialId(fan));
			DoorFrame frame = (DoorFrame)FindDoorFrame(fan);
			TDDoorFan fan3d = new TDDoorFan();
			// The left side must be built before the lock offset below, which reads the length of
			// the left item's base line.
			SetLeftItem(fan3d, this.BuildFanPart(fan, leftInfo, index, enItemLocation.Left));
			SetItemName(GetLeftItem(fan3d), "SlidingFanLeft");
			SetRightItem(fan3d, this.BuildFanPart(fan, rightInfo, index, enItemLocation.Right));
			SetItemName(GetRightItem(fan3d), "SlidingFanRight");
			SetTopItem(fan3d, this.BuildFanPart(fan, topInfo, index, enItemLocation.Top));
			SetItemName(GetTopItem(fan3d), "SlidingFanTop");
			SetBottomItem(fan3d, this.BuildFanPart(fan, bottomInfo, index, enItemLocation.Bottom));
			SetItemName(GetBottomItem(fan3d), "SlidingFanBottom");
			SetFromItem(fan3d, fan);
			// Sides are attached to the fan in the order left, right, top, bottom, and then the
			// fan is attached to the root.
			AddChildItem(GetItemChildren(fan3d), GetLeftItem(fan3d));
			AddChildItem(GetItemChildren(fan3d), GetRightItem(fan3d));
			AddChildItem(GetItemChildren(fan3d), GetTopItem(fan3d));
			AddChildItem(GetItemChildren(fan3d), GetBottomItem(fan3d));
			AddChildItem(GetItemChildren(this.rootItem), fan3d);
			Vector3D lockOffset = new Vector3D((double)(GetItemLeft(frame) - 500f), 0.0, GetLineLength(GetBaseLine(GetLeftItem(fan3d))) - (double)(GetItemBottom(frame) - 500f));
			Vector3D extraOffset = new Vector3D(0.0, 0.0, 0.0);
			Point3D topLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(GetItemLeft(frame), GetItemTop(frame)));
			Point3D bottomLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(GetItemLeft(frame), GetItemBottom(frame)));
			Point3D bottomRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(GetItemRight(frame), GetItemBottom(frame)));
			// Ties the local origin, the +Z direction and the +X direction to the frame's
			// bottom-left, top-left and bottom-right corners, so local Z runs up the frame and
			// local X runs across it.
			Align3D frameAlignment = new Align3D(new Point3D(0.0, 0.0, 0.0), bottomLeft, new Point3D(0.0, 0.0, 100.0), topLeft, new Point3D(100.0, 0.0, 0.0), bottomRight);
			// The lock is only imported while DoorHelper.MC_Sun is false; otherwise the fan has
			// just its four sides.
			if (!DoorHelper.MC_Sun)
			{
				ImportFanLock(((ModelProcess)this.modelProcess).M_ViewportLayout, frame, this.dxfHelper, fan3d, lockOffset, extraOffset, frameAlignment);
			}
		}

		/// <summary>
		/// Builds one side of a fan. The profile is extruded along local Z to the side's length,
		/// mitred at 45° where required, pushed to its track depth, then aligned onto the fan's
		/// actual bounds. Width and height are recorded in the door's 2D terms.
		/// </summary>
		private TDDoorItem BuildFanPart(DoorFanSliding fan, DxfInfo info, int index, enItemLocation location)
		{
			TDDoorItem item = new TDDoorItem();
			RectangleF bounds = GetFanBounds(fan);
			float left = bounds.Left;
			float right = bounds.Right;
			float top = bounds.Top;
			float bottom = bounds.Bottom;
			// The profile body width is used in two ways: as the amount sides are shortened or
			// inset, and as the run of each 45° mitre plane.
			double bodyWidth = GetBodyWidth(info);
			float height = bottom - top;
			float width = right - left;
			double leftLength = height;
			double rightLength = height;
			double topLength = width;
			double bottomLength = width;
			// By default all four sides run the full fan width or height and are mitred at both
			// ends.
			float profileWidth = (float)bodyWidth;
			bool miterEnd = true;
			bool miterStart = true;
			enFanConnectType connectType = GetCellFanConnectType(this.slidingDoor);
			// Short-long connection: top and bottom fit between the uprights. For example, with
			// width 1000 and profile 50, both are 900 long with square ends, and their rectangle
			// is inset 50 on each side. The uprights stay 1000 tall but also lose their mitres.
			if (connectType == enFanConnectType.Type_SlidingShortLong)
			{
				topLength = topLength - profileWidth - profileWidth;
				bottomLength = bottomLength - profileWidth - profileWidth;
				miterEnd = false;
				miterStart = false;
				if (location == enItemLocation.Top || location == enItemLocation.Bottom)
				{
					left += profileWidth;
					right -= profileWidth;
				}
			}
			else if (connectType == enFanConnectType.Type_SlidingShortVery)
			{
				bottomLength = bottomLength - profileWidth - profileWidth;
				switch (location)
				{
				case enItemLocation.Bottom:
					miterEnd = false;
					miterStart = false;
					left += profileWidth;
					right -= profileWidth;
					break;
				case enItemLocation.Right:
					miterEnd = false;
					break;
				case enItemLocation.Left:
					miterStart = false;
					break;
				}
			}
			// Any location other than the four sides leaves length 0.
			double length = 0.0;
			switch (location)
			{
			case enItemLocation.Top:
				length = topLength;
				break;
			case enItemLocation.Bottom:
				length = bottomLength;
				break;
			case enItemLocation.Left:
				length = leftLength;
				break;
			case enItemLocation.Right:
				length = rightLength;
				break;
			}
			string dxfFile = (string)GetDxfFile(info);
			List<CompositeCurve> profiles = ModelHelper.ImportDwg(((ModelProcess)this.modelProcess).M_ViewportLayout, dxfFile);
			List<Solid> solids = ModelHelper.ExtrudeWithMaterialSimple(this.modelProcess, profiles, length, this.partName, index, false);
			ModelHelper.PlaceSolidsAtOrigin(this.modelProcess, solids, GetOriginX(info), GetOriginY(info));
			List<Plane> cutPlanes = new List<Plane>();
			// The end plane passes through the far end face and drops bodyWidth in Z over
			// bodyWidth in X, giving a 45° cut across the profile width. It stays parallel to Y,
			// the profile's other direction.
			if (miterEnd)
			{
				cutPlanes.Add(new Plane(new Point3D(0.0, 0.0, length), new Point3D(bodyWidth, 0.0, length - bodyWidth), new Point3D(0.0, 100.0, length)));
			}
			if (miterStart)
			{
				// The start plane is the mirror of the end plane at Z = 0, rising bodyWidth in Z
				// over bodyWidth in X.
				cutPlanes.Add(new Plane(new Point3D(0.0, 0.0, 0.0), new Point3D(0.0, 100.0, 0.0), new Point3D(bodyWidth, 0.0, bodyWidth)));
			}
			bool isFrontView = ((ModelProcess)this.modelProcess).isFrontView;
			int trackNum = GetSlidingTrackNum(fan);
			int trackCount = GetSlidingTrackCount(FindSliding2(fan));
			// In front view track numbering is reversed. For example, with 3 tracks, track 1
			// becomes 3 and track 2 stays 2.
			if (isFrontView)
			{
				trackNum = trackCount - trackNum + 1;
			}
			double depth = 0.0;
			// Only 2- or 3-track doors with a track number in range get a depth. Any other count
			// or number leaves the side at depth 0.
			if (trackCount == 2)
			{
				if (trackNum == 1)
				{
					depth = this.GetTrackDepth(info, enDxfSplitType.Split_SlidingOuterFanBottomSpace);
				}
				else if (trackNum == 2)
				{
					depth = this.GetTrackDepth(info, enDxfSplitType.Split_SlidingInnerFanBottomSpace);
				}
			}
			else if (trackCount == 3)
			{
				if (trackNum == 1)
				{
					depth = this.GetTrackDepth(info, enDxfSplitType.Split_SlidingOuterFanBottomSpace);
				}
				else if (trackNum == 2)
				{
					depth = this.GetTrackDepth(info, enDxfSplitType.Split_SlidingMiddleFanBottomSpace);
				}
				else if (trackNum == 3)
				{
					depth = this.GetTrackDepth(info, enDxfSplitType.Split_SlidingInnerFanBottomSpace);
				}
			}
			// Front view mirrors the depth direction, so the sign is flipped after the track
			// lookup.
			if (isFrontView)
			{
				depth = -depth;
			}
			SetTransY(item, depth);
			Transformation alignment;
			// Every case maps the local origin to a corner, local +Z along the side to the next
			// corner, and local +X toward the fan's interior. The corners' Y is replaced by the
			// depth rather than added to it.
			switch (location)
			{
			case enItemLocation.Top:
			{
				Point3D topLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, top));
				Point3D topRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, top));
				Point3D bottomLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, bottom));
				SetPointY(topLeft, depth);
				SetPointY(topRight, depth);
				SetPointY(bottomLeft, depth);
				alignment = new Align3D(new Point3D(0.0, 0.0, 0.0), topLeft, new Point3D(0.0, 0.0, 100.0), topRight, new Point3D(100.0, 0.0, 0.0), bottomLeft);
				// The base line runs along the side in the extrusion direction and is made from
				// cloned corner points.
				SetBaseLine(item, new Line((Point3D)ClonePoint(topLeft), (Point3D)ClonePoint(topRight)));
				break;
			}
			case enItemLocation.Left:
			{
				Point3D topLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, top));
				Point3D bottomLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, bottom));
				Point3D bottomRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, bottom));
				SetPointY(topLeft, depth);
				SetPointY(bottomLeft, depth);
				SetPointY(bottomRight, depth);
				alignment = new Align3D(new Point3D(0.0, 0.0, 0.0), bottomLeft, new Point3D(0.0, 0.0, 100.0), topLeft, new Point3D(100.0, 0.0, 0.0), bottomRight);
				SetBaseLine(item, new Line((Point3D)ClonePoint(bottomLeft), (Point3D)ClonePoint(topLeft)));
				break;
			}
			case enItemLocation.Right:
			{
				Point3D topRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, top));
				Point3D bottomRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, bottom));
				Point3D topLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, top));
				SetPointY(topRight, depth);
				SetPointY(bottomRight, depth);
				SetPointY(topLeft, depth);
				alignment = new Align3D(new Point3D(0.0, 0.0, 0.0), topRight, new Point3D(0.0, 0.0, 100.0), bottomRight, new Point3D(100.0, 0.0, 0.0), topLeft);
				SetBaseLine(item, new Line((Point3D)ClonePoint(bottomRight), (Point3D)ClonePoint(topRight)));
				break;
			}
			default:
			{
				Point3D topRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, top));
				Point3D bottomRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, bottom));
				Point3D bottomLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, bottom));
				SetPointY(topRight, depth);
				SetPointY(bottomRight, depth);
				SetPointY(bottomLeft, depth);
				// The default branch handles the bottom side. Its origin is at the bottom-right
				// corner and it extrudes toward the bottom-left, while its base line still runs
				// left to right.
				alignment = new Align3D(new Point3D(0.0, 0.0, 0.0), bottomRight, new Point3D(0.0, 0.0, 100.0), bottomLeft, new Point3D(100.0, 0.0, 0.0), topRight);
				SetBaseLine(item, new Line((Point3D)ClonePoint(bottomLeft), (Point3D)ClonePoint(bottomRight)));
				break;
			}
			}
			// Cutting must come before the transform, because the mitre planes are defined in the
			// profile's local extrusion coordinates.
			ModelHelper.CutSolidsByPlanes(solids, cutPlanes);
			ModelHelper.TransformSolid(solids, alignment);
			item.ItemEntitys.AddRange(solids);
			// Horizontal sides take the possibly inset span as width and the profile's DXF width
			// as height; vertical sides take the reverse.
			if (location == enItemLocation.Top || location == enItemLocation.Bottom)
			{
				SetWidth(item, (double)(right - left));
				SetHeight(item, GetDxfWidth(info));
			}
			else
			{
				SetWidth(item, GetDxfWidth(info));
				SetHeight(item, (double)(bottom - top));
			}
			return item;
		}

		/// <summary>
		/// Works out how far a fan sits from the reference line, using the joint for this profile's
		/// material and the given split type. It simplifies to GlassMidPointB.Y − InnerMidPointA.Y
		/// − BodyHeight/2. For example, with InnerA.Y 0, InnerB.Y 10, GlassB.Y 30 and BodyHeight
		/// 20, glassOffset is 10 and the result is 20.
		/// </summary>
		private double GetTrackDepth(DxfInfo info, enDxfSplitType splitType)
		{
			DxfSplitJointInfo joint = (DxfSplitJointInfo)GetSplitJoinInfo(this.dxfHelper, GetMaterialId(info), splitType);
			double glassOffset = GetPointY(GetGlassMidPointB(joint)) - GetPointY(GetInnerMidPointB(joint)) - GetBodyHeight(info) / 2.0;
			return GetPointY(GetInnerMidPointB(joint)) - GetPointY(GetInnerMidPointA(joint)) + glassOffset;
		}

		/// <summary>
		/// Builds one groove or track. Missing profile data or joint data adds nothing, so one
		/// absent part does not stop the others.
		/// </summary>
		private void ImportTrackPart(int index, DxfInfo info, DxfSplitJointInfo joint, enItemLocation location, string name)
		{
			if (info == null || joint == null)
			{
				return;
			}
			TDDoorItem item = new TDDoorItem();
			SetItemName(item, name);
			// The item joins the root before its geometry is made, so it is already attached while
			// the solids are built.
			AddChildItem(GetItemChildren(this.rootItem), item);
			double bodyWidth = GetBodyWidth(info);
			// The inset is the gap between the glass midpoints minus the body width, rounded to 4
			// decimals. For example, 60 − 40 gives 20, so a door spanning 0 to 3000 yields a part
			// from 20 to 2980, 2960 long.
			double glassOffset = RoundValue(GetPointX(GetGlassMidPointB(joint)) - GetPointX(GetGlassMidPointA(joint)) - bodyWidth, 4);
			// Unlike fan sides, track depth here is the plain inner-midpoint difference, and it is
			// added to each corner's existing Y rather than replacing it.
			double depth = GetPointY(GetInnerMidPointB(joint)) - GetPointY(GetInnerMidPointA(joint));
			if (((ModelProcess)this.modelProcess).isFrontView)
			{
				depth = -depth;
			}
			float left = GetItemLeft(this.slidingDoor);
			float right = GetItemRight(this.slidingDoor);
			float top = GetItemTop(this.slidingDoor);
			float bottom = GetItemBottom(this.slidingDoor);
			// The door rectangle shrinks by the inset on all four sides, so both the length and
			// the placement corners reflect it.
			left += (float)glassOffset;
			right -= (float)glassOffset;
			top += (float)glassOffset;
			bottom -= (float)glassOffset;
			float width = right - left;
			float height = bottom - top;
			double length = 0.0;
			switch (location)
			{
			case enItemLocation.Top:
				length = width;
				break;
			case enItemLocation.Bottom:
				length = width;
				break;
			case enItemLocation.Right:
				length = height;
				break;
			case enItemLocation.Left:
				length = height;
				break;
			}
			string dxfFile = (string)GetDxfFile(info);
			List<CompositeCurve> profiles = ModelHelper.ImportDwg(((ModelProcess)this.modelProcess).M_ViewportLayout, dxfFile);
			List<Solid> solids = ModelHelper.ExtrudeWithMaterialSimple(this.modelProcess, profiles, length, this.partName, index, false);
			ModelHelper.PlaceSolidsAtOrigin(this.modelProcess, solids, GetOriginX(info), GetOriginY(info));
			List<Plane> cutPlanes = new List<Plane>();
			Transformation alignment;
			// Corner mapping matches BuildFanPart: origin at one corner, local +Z along the part
			// and local +X inward.
			switch (location)
			{
			case enItemLocation.Top:
			{
				Point3D topLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, top));
				Point3D topRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, top));
				Point3D bottomLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, bottom));
				SetPointY(topLeft, GetPointY(topLeft) + depth);
				SetPointY(topRight, GetPointY(topRight) + depth);
				SetPointY(bottomLeft, GetPointY(bottomLeft) + depth);
				alignment = new Align3D(new Point3D(0.0, 0.0, 0.0), topLeft, new Point3D(0.0, 0.0, 100.0), topRight, new Point3D(100.0, 0.0, 0.0), bottomLeft);
				break;
			}
			case enItemLocation.Left:
			{
				Point3D topLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, top));
				Point3D bottomLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, bottom));
				Point3D bottomRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, bottom));
				SetPointY(topLeft, GetPointY(topLeft) + depth);
				SetPointY(bottomLeft, GetPointY(bottomLeft) + depth);
				SetPointY(bottomRight, GetPointY(bottomRight) + depth);
				alignment = new Align3D(new Point3D(0.0, 0.0, 0.0), bottomLeft, new Point3D(0.0, 0.0, 100.0), topLeft, new Point3D(100.0, 0.0, 0.0), bottomRight);
				break;
			}
			case enItemLocation.Right:
			{
				Point3D topRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, top));
				Point3D bottomRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, bottom));
				Point3D topLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, top));
				SetPointY(topRight, GetPointY(topRight) + depth);
				SetPointY(bottomRight, GetPointY(bottomRight) + depth);
				SetPointY(topLeft, GetPointY(topLeft) + depth);
				alignment = new Align3D(new Point3D(0.0, 0.0, 0.0), topRight, new Point3D(0.0, 0.0, 100.0), bottomRight, new Point3D(100.0, 0.0, 0.0), topLeft);
				break;
			}
			default:
			{
				Point3D topRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, top));
				Point3D bottomRight = (Point3D)ToPoint3D(this.modelProcess, new PointF(right, bottom));
				Point3D bottomLeft = (Point3D)ToPoint3D(this.modelProcess, new PointF(left, bottom));
				SetPointY(topRight, GetPointY(topRight) + depth);
				SetPointY(bottomRight, GetPointY(bottomRight) + depth);
				SetPointY(bottomLeft, GetPointY(bottomLeft) + depth);
				alignment = new Align3D(new Point3D(0.0, 0.0, 0.0), bottomRight, new Point3D(0.0, 0.0, 100.0), bottomLeft, new Point3D(100.0, 0.0, 0.0), topRight);
				break;
			}
			}
			ModelHelper.CutSolidsByPlanes(solids, cutPlanes);
			ModelHelper.TransformSolid(solids, alignment);
			// Horizontal parts record the extruded length as width and the profile's DXF width as
			// height; vertical parts swap the two.
			if (location == enItemLocation.Top || location == enItemLocation.Bottom)
			{
				SetWidth(item, length);
				SetHeight(item, GetDxfWidth(info));
			}
			else
			{
				SetWidth(item, GetDxfWidth(info));
				SetHeight(item, length);
			}
			item.ItemEntitys.AddRange(solids);
		}

		internal static void Refresh()
		{
			Support.StartupHelper.maj();
		}

		/// <summary>
		/// Each static helper below casts its object arguments to the concrete door, DXF or Eyeshot
		/// type and reads or writes one member. A mismatched argument throws InvalidCastException.
		/// </summary>
		internal static object GetChildItems(object item)
		{
			return ((DoorItem)item).ChildItems;
		}

		internal static bool IsFanVisible(object fan)
		{
			return ((DoorFan)fan).Visible;
		}

		internal static object GetDxfInfo5(object helper, long materialId)
		{
			return ((DxfHelper)helper).GetDxfInfo(materialId);
		}

		internal static object GetSplitJoinInfo(object helper, int subMaterialId, enDxfSplitType splitType)
		{
			return ((DxfHelper)helper).GetDxfSplitJoinInfo(subMaterialId, splitType);
		}

		internal static long GetLeftFanMaterialId(object fan)
		{
			return ((DoorFan)fan).LeftFanMaterialID;
		}

		internal static long GetRightFanMaterialId(object fan)
		{
			return ((DoorFan)fan).RightFanMaterialID;
		}

		internal static long GetTopFanMaterialId(object fan)
		{
			return ((DoorFan)fan).TopFanMaterialID;
		}

		internal static long GetBottomFanMaterialId(object fan)
		{
			return ((DoorFan)fan).BottomFanMaterialID;
		}

		internal static object FindDoorFrame(object item)
		{
			return ((DoorItem)item).FindFrame();
		}

		internal static void SetLeftItem(object fan, object item)
		{
			((TDDoorFan)fan).LeftItem = (TDDoorItem)item;
		}

		internal static object GetLeftItem(object fan)
		{
			return ((TDDoorFan)fan).LeftItem;
		}

		internal static void SetItemName(object item, object name)
		{
			((TDDoorItem)item).Name = (string)name;
		}

		internal static void SetRightItem(object fan, object item)
		{
			((TDDoorFan)fan).RightItem = (TDDoorItem)item;
		}

		internal static object GetRightItem(object fan)
		{
			return ((TDDoorFan)fan).RightItem;
		}

		internal static void SetTopItem(object fan, object item)
		{
			((TDDoorFan)fan).TopItem = (TDDoorItem)item;
		}

		internal static object GetTopItem(object fan)
		{
			return ((TDDoorFan)fan).TopItem;
		}

		internal static void SetBottomItem(object fan, object item)
		{
			((TDDoorFan)fan).BottomItem = (TDDoorItem)item;
		}

		internal static object GetBottomItem(object fan)
		{
			return ((TDDoorFan)fan).BottomItem;
		}

		internal static void SetFromItem(object item, object fromItem)
		{
			((TDDoorItem)item).FromItem = (DoorItem)fromItem;
		}

		internal static object GetItemChildren(object item)
		{
			return ((TDDoorItem)item).ChildItems;
		}

		internal static void AddChildItem(object collection, object item)
		{
			((TDDoorItemCollection)collection).Add((TDDoorItem)item);
		}

		internal static float GetItemLeft(object item)
		{
			return ((DoorItem)item).Left;
		}

		internal static object GetBaseLine(object item)
		{
			return ((TDDoorItem)item).BaseLine;
		}

		internal static double GetLineLength(object line)
		{
			return ((Line)line).Length();
		}

		internal static float GetItemBottom(object item)
		{
			return ((DoorItem)item).Bottom;
		}

		internal static float GetItemTop(object item)
		{
			return ((DoorItem)item).Top;
		}

		internal static object ToPoint3D(object process, PointF point2D)
		{
			return ModelHelper.Point2Dto3D((ModelProcess)process, point2D);
		}

		internal static float GetItemRight(object item)
		{
			return ((DoorItem)item).Right;
		}

		internal static void ImportFanLock(object viewportLayout, object frame, object helper, object fan, object offset, object extraOffset, object alignment)
		{
			ModelHelper.ImportFanLockObj((devDept.Eyeshot.ViewportLayout)viewportLayout, (DoorFrame)frame, (DxfHelper)helper, (TDDoorFan)fan, (Vector3D)offset, (Vector3D)extraOffset, (Align3D)alignment);
		}

		internal static RectangleF GetFanBounds(object fan)
		{
			return ((DoorFan)fan).ActuallyBounds;
		}

		internal static double GetBodyWidth(object info)
		{
			return ((DxfInfo)info).BodyWidth;
		}

		/// <summary>
		/// The sliding door itself is cast to DoorLeafActive to read the connection type that
		/// decides the fan side lengths and mitres.
		/// </summary>
		internal static enFanConnectType GetCellFanConnectType(object leaf)
		{
			return ((DoorLeafActive)leaf).CellFanConnectType;
		}

		internal static object GetDxfFile(object info)
		{
			return ((DxfInfo)info).DxfFile;
		}

		internal static double GetOriginX(object info)
		{
			return ((DxfInfo)info).OrginX;
		}

		internal static double GetOriginY(object info)
		{
			return ((DxfInfo)info).OrginY;
		}

		internal static int GetSlidingTrackNum(object fan)
		{
			return ((DoorFanSliding)fan).SlidingTrackNum;
		}

		internal static object FindSliding2(object item)
		{
			return ((DoorItem)item).FindSliding();
		}

		internal static int GetSlidingTrackCount(object sliding)
		{
			return ((DoorSliding)sliding).SlidingTrackCount;
		}

		internal static int GetMaterialId(object info)
		{
			return ((DxfInfo)info).MaterialID;
		}

		internal static object GetGlassMidPointB(object joint)
		{
			return ((DxfSplitJointInfo)joint).GlassMidPointB;
		}

		/// <summary>
		/// Point helpers cast to Point2D, which also accepts Eyeshot Point3D values since Point3D
		/// derives from Point2D, and they change the point in place.
		/// </summary>
		internal static double GetPointY(object point)
		{
			return ((Point2D)point).Y;
		}

		internal static object GetInnerMidPointB(object joint)
		{
			return ((DxfSplitJointInfo)joint).InnerMidPointB;
		}

		internal static double GetBodyHeight(object info)
		{
			return ((DxfInfo)info).BodyHeight;
		}

		internal static object GetInnerMidPointA(object joint)
		{
			return ((DxfSplitJointInfo)joint).InnerMidPointA;
		}

		internal static void SetTransY(object item, double value)
		{
			((TDDoorItem)item).TransY = value;
		}

		internal static void SetPointY(object point, double value)
		{
			((Point2D)point).Y = value;
		}

		internal static object ClonePoint(object point)
		{
			return ((Point2D)point).Clone();
		}

		internal static void SetBaseLine(object item, object line)
		{
			((TDDoorItem)item).BaseLine = (Line)line;
		}

		internal static void SetWidth(object item, double value)
		{
			((TDDoorItem)item).Width = value;
		}

		internal static double GetDxfWidth(object info)
		{
			return ((DxfInfo)info).Width;
		}

		internal static void SetHeight(object item, double value)
		{
			((TDDoorItem)item).Height = value;
		}

		internal static double GetPointX(object point)
		{
			return ((Point2D)point).X;
		}

		internal static object GetGlassMidPointA(object joint)
		{
			return ((DxfSplitJointInfo)joint).GlassMidPointA;
		}

		/// <summary>
		/// Math.Round with digits uses midpoint-to-even rounding, so 0.00005 rounds to 0.0000 at 4
		/// digits.
		/// </summary>
		internal static double RoundValue(double value, int digits)
		{
			return Math.Round(value, digits);
		}

		/// <summary>
		/// The door being imported. Its ChildItems supply the fans, its bounds give the track
		/// rectangle, and it carries the connection type.
		/// </summary>
		private object slidingDoor;

		/// <summary>
		/// Created by BuildSlidingItem and filled by ImportFan and ImportTrackPart; it is null
		/// until the first build.
		/// </summary>
		private object rootItem;

		/// <summary>
		/// Passed with the index to every extrusion call.
		/// </summary>
		private object partName;

		private Dictionary<int, double> valueCache;

		private object dxfHelper;

		/// <summary>
		/// Also supplies the viewport layout for drawing import and the isFrontView flag that
		/// reverses track order and depth sign.
		/// </summary>
		private object modelProcess;
	}
}
