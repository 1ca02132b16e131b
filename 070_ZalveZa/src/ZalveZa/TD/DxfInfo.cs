/*
 * Holds plain data objects for DXF-based profile geometry and for joints between two materials,
 * plus event arguments that carry a door item with a change kind. DxfInfo stores a profile's
 * extents, sizes, reference points and a list of composite curves, and derives four distances from
 * BasePoint1 against its extents. Copy builds a new DxfInfo and clones its points and curves so
 * the copy's geometry can be edited separately. DxfLapJointInfo and DxfSplitJointInfo keep
 * reference points on each side of a joint together with main and sub material IDs that start at
 * -1.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;

namespace ZalveZa.TD
{


    /// <summary>
    /// Pairs a door item with the kind of change made to a child item list; both values are fixed
    /// at construction and exposed read-only.
    /// </summary>
    public class ChildTDItemsChangedEventArgs
    {
        /// <summary>
        /// The change type is stored on every call; a null item leaves Item at null, the field's
        /// default.
        /// </summary>
        public ChildTDItemsChangedEventArgs(TDDoorItem item, enChildTDItemsChangedType changedType)
        {
            _ChangedType = changedType;
            if (item != null)
            {
                _Item = item;
            }
        }
        private TDDoorItem _Item;
        public TDDoorItem Item { get { return _Item; } }

        private enChildTDItemsChangedType _ChangedType;
        public enChildTDItemsChangedType ChangedType { get { return _ChangedType; } }
    }

    /// <summary>
    /// Describes one profile as extents (StartX..EndX, StartY..EndY), sizes, reference points and
    /// composite curves.
    /// </summary>
    public class DxfInfo
    {
        /// <summary>
        /// Strings start empty and the curve list starts empty rather than null, so callers can
        /// read or add to them at once; the Point3D properties start null.
        /// </summary>
        public DxfInfo()
        {
            _DxfFile = "";
            _StructType = "";
            _LstCurves = new List<CompositeCurve>();
            _CurveCount = -1;
        }

        private int _MaterialID;
        public int MaterialID
        {
            get { return _MaterialID; }
            set { _MaterialID = value; }
        }

        private int _LineMode;
        public int LineMode
        {
            get { return _LineMode; }
            set { _LineMode = value; }
        }

        private int _MaterialType;
        public int MaterialType
        {
            get { return _MaterialType; }
            set { _MaterialType = value; }
        }

        private string _StructType;
        public string StructType
        {
            get { return _StructType; }
            set { _StructType = value; }
        }

        private string _DxfFile;
        public string DxfFile
        {
            get { return _DxfFile; }
            set { _DxfFile = value; }
        }

        private double _StartX;
        public double StartX
        {
            get { return _StartX; }
            set { _StartX = value; }
        }

        private double _EndX;
        public double EndX
        {
            get { return _EndX; }
            set { _EndX = value; }
        }

        private double _StartY;
        public double StartY
        {
            get { return _StartY; }
            set { _StartY = value; }
        }

        private double _EndY;
        public double EndY
        {
            get { return _EndY; }
            set { _EndY = value; }
        }

        private double _Width;
        public double Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        private double _Height;
        public double Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        private Point3D _InnerMidPoint;
        public Point3D InnerMidPoint
        {
            get { return _InnerMidPoint; }
            set { _InnerMidPoint = value; }
        }

        private Point3D _GlassMidPoint;
        public Point3D GlassMidPoint
        {
            get { return _GlassMidPoint; }
            set { _GlassMidPoint = value; }
        }

        private double _WallWidth;
        public double WallWidth
        {
            get { return _WallWidth; }
            set { _WallWidth = value; }
        }

        private double _BodyWidth;
        public double BodyWidth
        {
            get { return _BodyWidth; }
            set { _BodyWidth = value; }
        }

        private double _GlassWidth;
        public double GlassWidth
        {
            get { return _GlassWidth; }
            set { _GlassWidth = value; }
        }

        private double _BodyHeight;
        public double BodyHeight
        {
            get { return _BodyHeight; }
            set { _BodyHeight = value; }
        }

        private double _OrginX;
        public double OrginX
        {
            get { return _OrginX; }
            set { _OrginX = value; }
        }

        private double _OrginY;
        public double OrginY
        {
            get { return _OrginY; }
            set { _OrginY = value; }
        }

        private Point3D _BasePoint1;
        public Point3D BasePoint1
        {
            get { return _BasePoint1; }
            set { _BasePoint1 = value; }
        }

        private Point3D _BasePoint2;
        public Point3D BasePoint2
        {
            get { return _BasePoint2; }
            set { _BasePoint2 = value; }
        }

        /// <summary>
        /// Distance from the left extent to BasePoint1; for example StartX 0 and BasePoint1.X 40
        /// give 40. Reading this, or the three properties below, throws while BasePoint1 is null.
        /// </summary>
        public double OutWidth
        {
            get { return _BasePoint1.X - StartX; }
        }

        /// <summary>
        /// Distance from BasePoint1 to the right extent; with BasePoint1.X 40 and EndX 100 this
        /// gives 60, so OutWidth plus InWidth equals EndX minus StartX.
        /// </summary>
        public double InWidth
        {
            get { return EndX - _BasePoint1.X; }
        }

        /// <summary>
        /// Distance from BasePoint1 up to EndY; for example EndY 120 and BasePoint1.Y 20 give 100.
        /// </summary>
        public double TopHeight
        {
            get { return EndY - _BasePoint1.Y; }
        }

        /// <summary>
        /// Distance from StartY up to BasePoint1; with StartY 0 and BasePoint1.Y 20 this gives 20,
        /// so TopHeight plus BottomHeight equals EndY minus StartY.
        /// </summary>
        public double BottomHeight
        {
            get { return _BasePoint1.Y - StartY; }
        }

        /// <summary>
        /// The getter hands out the stored list itself, so anything a caller adds or removes
        /// changes this object; there is no setter, so the list instance is never replaced.
        /// </summary>
        private List<CompositeCurve> _LstCurves;
        public List<CompositeCurve> LstCurves
        {
            get { return _LstCurves; }
        }

        /// <summary>
        /// Returns whatever ModelHelper.CloneCompositeCurves builds from the stored list, rather
        /// than the stored list that LstCurves exposes.
        /// </summary>
        public List<CompositeCurve> LstCurvesClone
        {
            get { return ModelHelper.CloneCompositeCurves(_LstCurves); }
        }

        /// <summary>
        /// Starts at -1 and keeps that value until a caller sets it.
        /// </summary>
        private int _CurveCount;
        public int CurveCount
        {
            get { return _CurveCount; }
            set { _CurveCount = value; }

        }

        /// <summary>
        /// InnerMidPoint, GlassMidPoint, BasePoint1 and BasePoint2 must all be set before calling,
        /// because Clone is called on each and they start null.
        /// </summary>
        public DxfInfo Copy()
        {
            // The new object's constructor has already created an empty curve list, which the loop
            // below fills.
            var copy = new DxfInfo();


            copy.StartX = StartX;
            copy.EndX = EndX;
            copy.StartY = StartY;
            copy.EndY = EndY;
            copy.Width = Width;
            copy.Height = Height;
            copy.InnerMidPoint = (Point3D)InnerMidPoint.Clone();
            copy.GlassMidPoint = (Point3D)GlassMidPoint.Clone();
            copy.WallWidth = WallWidth;
            copy.BodyWidth = BodyWidth;
            copy.GlassWidth = GlassWidth;
            copy.BodyHeight = BodyHeight;
            copy.OrginX = OrginX;
            copy.OrginY = OrginY;
            copy.BasePoint1 = (Point3D)BasePoint1.Clone();
            copy.BasePoint2 = (Point3D)BasePoint2.Clone();
            copy.MaterialID = MaterialID;
            copy.MaterialType = MaterialType;
            copy.DxfFile = DxfFile;
            copy.StructType = StructType;
            // Each curve is cloned one by one into the copy's list, so later edits to a copied
            // curve do not reach this object's curves.
            foreach (CompositeCurve curve in LstCurves)
            {
                copy.LstCurves.Add((CompositeCurve)curve.Clone());
            }

            return copy;
        }
    }

    /// <summary>
    /// Stores reference points for a lap joint between side A and side B, with the IDs of the two
    /// materials joined.
    /// </summary>
    public class DxfLapJointInfo
    {
        /// <summary>
        /// -1 marks a material ID that has not been assigned; the points stay null until set.
        /// </summary>
        public DxfLapJointInfo()
        {
            _MainMaterialID = -1;
            _SubMaterialID = -1;
        }

        private Point3D _InnerMidPointA;
        public Point3D InnerMidPointA
        {
            get { return _InnerMidPointA; }
            set { _InnerMidPointA = value; }
        }

        private Point3D _GlassMidPointA;
        public Point3D GlassMidPointA
        {
            get { return _GlassMidPointA; }
            set { _GlassMidPointA = value; }
        }

        private Point3D _LeftMidPointB;
        public Point3D LeftMidPointB
        {
            get { return _LeftMidPointB; }
            set { _LeftMidPointB = value; }
        }

        private int _MainMaterialID;
        public int MainMaterialID
        {
            get { return _MainMaterialID; }
            set { _MainMaterialID = value; }
        }

        private int _SubMaterialID;
        public int SubMaterialID
        {
            get { return _SubMaterialID; }
            set { _SubMaterialID = value; }
        }
    }

    /// <summary>
    /// Stores inner and glass mid points for both sides of a split joint, the IDs of the two
    /// materials and the split type.
    /// </summary>
    public class DxfSplitJointInfo
    {
        /// <summary>
        /// Both material IDs start at -1, as in DxfLapJointInfo; DxfSplitType stays at its enum
        /// default until set.
        /// </summary>
        public DxfSplitJointInfo()
        {
            _MainMaterialID = -1;
            _SubMaterialID = -1;
        }

        private Point3D _InnerMidPointA;
        public Point3D InnerMidPointA
        {
            get { return _InnerMidPointA; }
            set { _InnerMidPointA = value; }
        }

        private Point3D _GlassMidPointA;
        public Point3D GlassMidPointA
        {
            get { return _GlassMidPointA; }
            set { _GlassMidPointA = value; }
        }

        private Point3D _InnerMidPointB;
        public Point3D InnerMidPointB
        {
            get { return _InnerMidPointB; }
            set { _InnerMidPointB = value; }
        }

        private Point3D _GlassMidPointB;
        public Point3D GlassMidPointB
        {
            get { return _GlassMidPointB; }
            set { _GlassMidPointB = value; }
        }

        private int _MainMaterialID;
        public int MainMaterialID
        {
            get { return _MainMaterialID; }
            set { _MainMaterialID = value; }
        }

        private int _SubMaterialID;
        public int SubMaterialID
        {
            get { return _SubMaterialID; }
            set { _SubMaterialID = value; }
        }

        private DxfCommon.enDxfSplitType _DxfSplitType;
        public DxfCommon.enDxfSplitType DxfSplitType
        {
            get { return _DxfSplitType; }
            set { _DxfSplitType = value; }
        }
    }

}
