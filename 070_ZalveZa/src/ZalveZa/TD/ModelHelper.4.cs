/*
 * Turns stored joint data and door outlines into Eyeshot geometry for a 3D model. Three readers
 * check that a file exists, pass its text through ReadFileText and UnzipFile, and scan
 * CRLF-terminated lines for keyed "x,y" points (IPA, GPA, IPB, GPB, LPB). The two typed readers
 * store those points through the small setter methods at the end of the file. The builders map 2D
 * values to model coordinates with Point2Dto3D on the ModelProcess passed in as object. They then
 * produce extruded or planar solids and apply named materials from that process's viewport layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD
{
    public partial class ModelHelper
    {
        /// <summary>
        /// Reads the joint points into five outputs: e from IPA, o from GPA, p from IPB, s from GPB
        /// and v from LPB. Each coordinate is passed through RoundDouble with 4 digits. It returns
        /// false if the file is missing, if any recognised line fails to parse, or if the required
        /// keys are absent.
        /// </summary>
        internal static bool TryReadJointPoints(object b, out devDept.Geometry.Point3D e, out devDept.Geometry.Point3D o, out devDept.Geometry.Point3D p, out devDept.Geometry.Point3D s, out devDept.Geometry.Point3D v)
        {
            // The outputs start null. On a false return, points parsed before the failure stay
            // set, so callers must test the result rather than the outputs.
            e = null;
            o = null;
            p = null;
            s = null;
            v = null;
            if (!FileExists(b))
            {
                return false;
            }
            bool hasInnerA = false;
            bool hasGlassA = false;
            bool hasInnerB = false;
            bool hasGlassB = false;
            bool hasLapB = false;
            string text = (string)UnzipFile(ReadFileText(b));
            // Only text followed by CRLF is read. Each pass cuts the text up to the first CRLF and
            // keeps what lies after its two characters, so a final line without CRLF is never
            // parsed. For example, "IPA=1,2\r\nGPA=3,4" yields only IPA.
            while (StringContains(text, "\r\n"))
            {
                string line = (string)ExtractSubstring(text, 0, FindSubstringIndex(text, "\r\n"));
                text = (string)ExtractSubstringFrom(text, FindSubstringIndex(text, "\r\n") + 2);
                if (IsBlankString(line))
                {
                    continue;
                }
                // The try wraps only the parsing of one line. An exception from reading or
                // unzipping the file therefore reaches the caller, while a failing parse ends the
                // method with false.
                try
                {
                    if (StringStartsWith(line, "IPA="))
                    {
                        // The four-character key is dropped before splitting on commas. Values
                        // after the second are ignored, so "IPA=1.5,2,9" uses 1.5 and 2. A line
                        // with fewer than two values fails at the index and lands in the catch.
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        // A repeated key overwrites the point from its earlier line; the last
                        // occurrence wins.
                        e = new devDept.Geometry.Point3D(valueX, valueY);
                        hasInnerA = true;
                    }
                    else if (StringStartsWith(line, "GPA="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        o = new devDept.Geometry.Point3D(valueX, valueY);
                        hasGlassA = true;
                    }
                    else if (StringStartsWith(line, "IPB="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        p = new devDept.Geometry.Point3D(valueX, valueY);
                        hasInnerB = true;
                    }
                    else if (StringStartsWith(line, "GPB="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        s = new devDept.Geometry.Point3D(valueX, valueY);
                        hasGlassB = true;
                    }
                    else if (StringStartsWith(line, "LPB="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        v = new devDept.Geometry.Point3D(valueX, valueY);
                        hasLapB = true;
                    }
                }
                catch
                {
                    return false;
                }
            }
            // IPA and GPA are required in every case.
            if (!(hasInnerA & hasGlassA))
            {
                return false;
            }
            // & binds tighter than |, so this reads (IPB and GPB) or LPB. IPA+GPA+LPB succeeds,
            // and so does IPA+GPA+IPB+GPB. IPA+GPA+IPB without GPB or LPB fails.
            return hasInnerB & hasGlassB | hasLapB;
        }

        /// <summary>
        /// Builds a DxfSplitJointInfo from the IPA, GPA, IPB and GPB lines. It returns null when
        /// the file is missing, when anything throws, or when any of the four is absent, so a
        /// partial object is never returned.
        /// </summary>
        internal static DxfSplitJointInfo ReadSplitJointInfo(object b)
        {
            if (!FileExists(b))
            {
                return null;
            }
            DxfSplitJointInfo info = new DxfSplitJointInfo();
            bool hasInnerA = false;
            bool hasGlassA = false;
            bool hasInnerB = false;
            bool hasGlassB = false;
            // Unlike TryReadJointPoints, this try also covers reading and unzipping. Any failure
            // there returns null instead of propagating.
            try
            {
                string text = (string)UnzipFile(ReadFileText(b));
                while (StringContains(text, "\r\n"))
                {
                    string line = (string)ExtractSubstring(text, 0, FindSubstringIndex(text, "\r\n"));
                    text = (string)ExtractSubstringFrom(text, FindSubstringIndex(text, "\r\n") + 2);
                    if (IsBlankString(line))
                    {
                        continue;
                    }
                    // LPB is not a recognised key here, so it is skipped like any other unknown
                    // line. Later duplicates overwrite earlier points through the setters.
                    if (StringStartsWith(line, "IPA="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        SetSplitJointInnerMidPointA(info, new devDept.Geometry.Point3D(valueX, valueY));
                        hasInnerA = true;
                    }
                    else if (StringStartsWith(line, "GPA="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        SetSplitJointGlassMidPointA(info, new devDept.Geometry.Point3D(valueX, valueY));
                        hasGlassA = true;
                    }
                    else if (StringStartsWith(line, "IPB="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        SetSplitJointInnerMidPointB(info, new devDept.Geometry.Point3D(valueX, valueY));
                        hasInnerB = true;
                    }
                    else if (StringStartsWith(line, "GPB="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        SetSplitJointGlassMidPointB(info, new devDept.Geometry.Point3D(valueX, valueY));
                        hasGlassB = true;
                    }
                }
            }
            catch
            {
                return null;
            }
            // All four flags must be set.
            if (!(hasInnerA & hasGlassA & hasInnerB & hasGlassB))
            {
                return null;
            }
            return info;
        }

        /// <summary>
        /// Builds a DxfLapJointInfo from the IPA, GPA and LPB lines, with the same CRLF line rule
        /// and null-on-failure behaviour as the split reader. IPB and GPB lines are ignored here.
        /// </summary>
        internal static DxfLapJointInfo ReadLapJointInfo(object b)
        {
            if (!FileExists(b))
            {
                return null;
            }
            DxfLapJointInfo info = new DxfLapJointInfo();
            bool hasInnerA = false;
            bool hasGlassA = false;
            bool hasLeftB = false;
            try
            {
                string text = (string)UnzipFile(ReadFileText(b));
                while (StringContains(text, "\r\n"))
                {
                    string line = (string)ExtractSubstring(text, 0, FindSubstringIndex(text, "\r\n"));
                    text = (string)ExtractSubstringFrom(text, FindSubstringIndex(text, "\r\n") + 2);
                    if (IsBlankString(line))
                    {
                        continue;
                    }
                    if (StringStartsWith(line, "IPA="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        SetLapJointInnerMidPointA(info, new devDept.Geometry.Point3D(valueX, valueY));
                        hasInnerA = true;
                    }
                    else if (StringStartsWith(line, "GPA="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        SetLapJointGlassMidPointA(info, new devDept.Geometry.Point3D(valueX, valueY));
                        hasGlassA = true;
                    }
                    else if (StringStartsWith(line, "LPB="))
                    {
                        object[] values = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double valueX = RoundDouble(ParseDouble(values[0]), 4);
                        double valueY = RoundDouble(ParseDouble(values[1]), 4);
                        SetLapJointLeftMidPointB(info, new devDept.Geometry.Point3D(valueX, valueY));
                        hasLeftB = true;
                    }
                }
            }
            catch
            {
                return null;
            }
            // The lap form needs IPA, GPA and LPB together; missing any of them gives null.
            if (!(hasInnerA & hasGlassA & hasLeftB))
            {
                return null;
            }
            return info;
        }

        /// <summary>
        /// Turns the door sides into one extruded entity. Each side contributes a line or an arc
        /// between its inner start and end points. Null or empty input returns null.
        /// </summary>
        private static devDept.Eyeshot.Entities.Entity CreateDoorSideEntity(object b, List<ZalveZa.DoorDesign.DoorSide> e)
        {
            if (e == null || e.Count == 0)
            {
                return null;
            }
            List<devDept.Eyeshot.Entities.ICurve> list = new List<devDept.Eyeshot.Entities.ICurve>();
            foreach (ZalveZa.DoorDesign.DoorSide item in e)
            {
                // Only the inner points of each side are used, each mapped through Point2Dto3D on
                // the ModelProcess.
                devDept.Geometry.Point3D e2 = Point2Dto3D((ModelProcess)b, item.StartPointInner);
                devDept.Geometry.Point3D point3D = Point2Dto3D((ModelProcess)b, item.EndPointInner);
                if (item.AbnormalType == ZalveZa.DoorDesign.enAbnormalType.Arc)
                {
                    devDept.Geometry.Point3D middle = Point2Dto3D((ModelProcess)b, item.MiddlePointInner);
                    // For arc sides, the Arc is built through three points, running from start via
                    // MiddlePointInner to end.
                    devDept.Eyeshot.Entities.Arc item2 = new devDept.Eyeshot.Entities.Arc(e2, middle, point3D, false);
                    list.Add(item2);
                }
                else
                {
                    devDept.Eyeshot.Entities.Line item3 = new devDept.Eyeshot.Entities.Line(e2, point3D);
                    list.Add(item3);
                }
            }
            // The curves join in list order, so the sides must be supplied in sequence around the
            // outline. The composite is extruded by the vector (0, 2, 0), giving the door a depth
            // of 2 along Y.
            return new devDept.Eyeshot.Entities.CompositeCurve(list).Extrude(new devDept.Geometry.Vector3D(0.0, 2.0, 0.0), 0.01, 0.01, true);
        }

        /// <summary>
        /// Returns two solids built from one rectangle: a planar solid and a transformed clone of
        /// it.
        /// </summary>
        private static List<devDept.Eyeshot.Entities.Solid> CreateRectangleSolids(object b, RectangleF e)
        {
            List<devDept.Eyeshot.Entities.Solid> list = new List<devDept.Eyeshot.Entities.Solid>();
            // In RectangleF, Top is the smaller Y and Bottom is Top plus Height. For (0, 0, 100,
            // 50), the corners before mapping are (0,0), (100,0), (100,50) and (0,50).
            double left = e.Left;
            double right = e.Right;
            double top = e.Top;
            double bottom = e.Bottom;
            devDept.Geometry.Point3D p = Point2Dto3D((ModelProcess)b, left, top);
            devDept.Geometry.Point3D point3D = Point2Dto3D((ModelProcess)b, right, top);
            devDept.Geometry.Point3D s = Point2Dto3D((ModelProcess)b, right, bottom);
            devDept.Geometry.Point3D p2 = Point2Dto3D((ModelProcess)b, left, bottom);
            // The outline runs top-left, top-right, bottom-right, bottom-left and back to
            // top-left, closing the loop.
            devDept.Eyeshot.Entities.Solid solid = devDept.Eyeshot.Entities.Solid.CreatePlanar(new devDept.Eyeshot.Entities.CompositeCurve(new List<devDept.Eyeshot.Entities.ICurve>
            {
                new devDept.Eyeshot.Entities.Line(p, point3D),
                new devDept.Eyeshot.Entities.Line(point3D, s),
                new devDept.Eyeshot.Entities.Line(s, p2),
                new devDept.Eyeshot.Entities.Line(p2, p)
            }), 0.1);
            // The clone is moved by an Align3D transformation built from the corners p, point3D
            // and s, while the original keeps its place.
            devDept.Eyeshot.Entities.Solid sol = (devDept.Eyeshot.Entities.Solid)solid.Clone();
            devDept.Geometry.Transformation transformation = new devDept.Geometry.Align3D(p, point3D, point3D, p, s, s);
            sol.TransformBy(transformation);
            // The list order is fixed: the original solid first, then the transformed copy.
            list.Add(solid);
            list.Add(sol);
            return list;
        }

        /// <summary>
        /// Wraps the door-side solid in a list and applies material s when the viewport layout
        /// already holds it.
        /// </summary>
        internal static List<devDept.Eyeshot.Entities.Entity> CreateDoorEntities(object b, object e, object o, List<ZalveZa.DoorDesign.DoorSide> p, enTDMaterial s)
        {
            List<devDept.Eyeshot.Entities.Entity> list = new List<devDept.Eyeshot.Entities.Entity>();
            // Missing sides or a null o yield an empty list, never null.
            if (p == null || p.Count == 0 || o == null)
            {
                return list;
            }
            devDept.Eyeshot.Entities.Entity entity = CreateDoorSideEntity(b, p);
            // The material is looked up by the enum's ToString name. The cast to Solid relies on
            // CreateDoorSideEntity returning a solid, which it does only when p is non-empty, as
            // checked above.
            if (TDMaterialIndex.ExistsMaterial(((ModelProcess)b).M_ViewportLayout, s))
            {
                ((devDept.Eyeshot.Entities.Solid)entity).ApplyMaterial(s.ToString(), devDept.Eyeshot.textureMappingType.Cubic, ((ModelProcess)b).defaultDepth, ((ModelProcess)b).defaultWidth);
            }
            list.Add(entity);
            return list;
        }

        /// <summary>
        /// Builds a translucent light-blue glass solid from a closed polygon. The polygon is
        /// extruded by (0, 2, 0) and then moved 10 units along its normal, turned toward -Z.
        /// </summary>
        public static devDept.Eyeshot.Entities.Entity MakeGlass(List<devDept.Geometry.Point3D> points, enTDMaterial eTDMaterial)
        {
            devDept.Eyeshot.Entities.Solid solid = null;
            // Two or fewer points return null. A null list throws at Count.
            if (points.Count > 2)
            {
                List<devDept.Geometry.Point3D> list = new List<devDept.Geometry.Point3D>();
                for (int i = 0; i < points.Count; i++)
                {
                    devDept.Geometry.Point3D p = points[i];
                    devDept.Geometry.Point3D point3D = null;
                    devDept.Geometry.Point3D point3D2 = null;
                    // Neighbours wrap around, so the last point's next is points[0] and the first
                    // point's previous is the last point.
                    point3D = ((i != points.Count - 1) ? points[i + 1] : points[0]);
                    point3D2 = ((i != 0) ? points[i - 1] : points[points.Count - 1]);
                    // The sum of the vectors to both neighbours lies along the corner's bisector.
                    // At (0,0) with neighbours (10,0) and (0,10) it is (10,10), which is rescaled
                    // to length 10 (about 7.07, 7.07).
                    devDept.Geometry.Vector3D vector3D = new devDept.Geometry.Vector3D(p, point3D) + new devDept.Geometry.Vector3D(p, point3D2);
                    vector3D.Length = 10.0;
                    // The point is cloned through its Point2D Clone and cast back. The bisector
                    // offset is applied to a Point entity made from the clone, and the clone is
                    // what goes into the outline.
                    devDept.Geometry.Point3D p2 = (devDept.Geometry.Point3D)((devDept.Geometry.Point2D)p).Clone();
                    devDept.Eyeshot.Entities.Point point = new devDept.Eyeshot.Entities.Point(p2);
                    ((devDept.Eyeshot.Entities.Entity)point).Translate(vector3D);
                    list.Add(p2);
                }
                // Repeating the first point closes the LinearPath.
                list.Add(list[0]);
                devDept.Eyeshot.Entities.CompositeCurve compositeCurve = new devDept.Eyeshot.Entities.CompositeCurve(new devDept.Eyeshot.Entities.LinearPath(list.ToArray()));
                devDept.Geometry.Vector3D vector3D2 = new devDept.Geometry.Vector3D(list[0], list[1]);
                devDept.Geometry.Vector3D vector3D3 = new devDept.Geometry.Vector3D(list[1], list[2]);
                // The normal is the cross product of the first two edges, so it depends on the
                // winding of the first three points.
                devDept.Geometry.Vector3D vector3D4 = devDept.Geometry.Vector3D.Cross(vector3D2, vector3D3);
                // The normal is flipped when it lies more than 90 degrees from -Z. For (0,0),
                // (10,0), (10,10), the edges (10,0,0) and (0,10,0) give (0,0,100). That is 180
                // degrees from -Z, so it becomes (0,0,-100) and is later scaled to (0,0,-10).
                if (devDept.Geometry.Vector3D.AngleBetween(vector3D4, new devDept.Geometry.Vector3D(0.0, 0.0, -1.0)) / Math.PI * 180.0 > 90.0)
                {
                    vector3D4 *= -1.0;
                }
                // This length of 5 is replaced by 10 before the vector is used.
                vector3D4.Length = 5.0;
                solid = compositeCurve.Extrude(new devDept.Geometry.Vector3D(0.0, 2.0, 0.0), 0.01, 0.01, true);
                ((devDept.Eyeshot.Entities.Entity)solid).ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                ((devDept.Eyeshot.Entities.Entity)solid).Color = Color.FromArgb(100, Color.LightBlue);
                // The finished solid is shifted 10 units along the normal.
                vector3D4.Length = 10.0;
                ((devDept.Eyeshot.Entities.Entity)solid).Translate(vector3D4);
            }
            return solid;
        }

        /// <summary>
        /// Builds two panel solids from rectangle p, using the same rectangle-and-clone steps as
        /// CreateRectangleSolids. It moves the clone along Y by the DxfInfo height and textures the
        /// first solid with image v under material name s. A null o returns an empty list.
        /// </summary>
        internal static List<devDept.Eyeshot.Entities.Solid> CreateTexturedPanelSolids(object b, object e, object o, RectangleF p, object s, object v)
        {
            List<devDept.Eyeshot.Entities.Solid> list = new List<devDept.Eyeshot.Entities.Solid>();
            if (o == null)
            {
                return list;
            }
            double left = p.Left;
            double right = p.Right;
            double top = p.Top;
            double bottom = p.Bottom;
            devDept.Geometry.Point3D p2 = Point2Dto3D((ModelProcess)b, left, top);
            devDept.Geometry.Point3D point3D = Point2Dto3D((ModelProcess)b, right, top);
            devDept.Geometry.Point3D s2 = Point2Dto3D((ModelProcess)b, right, bottom);
            devDept.Geometry.Point3D p3 = Point2Dto3D((ModelProcess)b, left, bottom);
            devDept.Eyeshot.Entities.Solid solid = devDept.Eyeshot.Entities.Solid.CreatePlanar(new devDept.Eyeshot.Entities.CompositeCurve(new List<devDept.Eyeshot.Entities.ICurve>
            {
                new devDept.Eyeshot.Entities.Line(p2, point3D),
                new devDept.Eyeshot.Entities.Line(point3D, s2),
                new devDept.Eyeshot.Entities.Line(s2, p3),
                new devDept.Eyeshot.Entities.Line(p3, p2)
            }), 0.1);
            devDept.Eyeshot.Entities.Solid sol = (devDept.Eyeshot.Entities.Solid)solid.Clone();
            devDept.Geometry.Transformation transformation = new devDept.Geometry.Align3D(p2, point3D, point3D, p2, s2, s2);
            sol.TransformBy(transformation);
            // The clone is offset by the DxfInfo height, negated in front view. A height of 30
            // moves it +30 normally and -30 in front view.
            double num = ((DxfInfo)o).Height;
            if (((ModelProcess)b).isFrontView)
            {
                num *= -1.0;
            }
            ((devDept.Eyeshot.Entities.Entity)sol).Translate(0.0, num, 0.0);
            if (((ModelProcess)b).M_ViewportLayout != null)
            {
                // The material is built from fixed colours and the image v, and v is cast to
                // Image.
                devDept.Graphics.Material value = new devDept.Graphics.Material(Color.FromArgb(100, 100, 100), Color.White, 1f, 0f, (Image)v);
                // Any existing material named s is removed first, so the new one replaces it
                // instead of being added beside it.
                if (((ModelProcess)b).M_ViewportLayout.Materials.ContainsKey((string)s))
                {
                    ((ModelProcess)b).M_ViewportLayout.Materials.Remove((string)s);
                }
                ((ModelProcess)b).M_ViewportLayout.Materials.Add((string)s, value);
            }
            // Only the first solid gets the material, using the negated defaultDepth. This call
            // runs even when the viewport layout is null, in which case no material named s was
            // registered here.
            solid.ApplyMaterial((string)s, devDept.Eyeshot.textureMappingType.Cubic, 0.0 - ((ModelProcess)b).defaultDepth, ((ModelProcess)b).defaultWidth);
            list.Add(solid);
            list.Add(sol);
            return list;
        }

        /// <summary>
        /// These setters cast info to the concrete joint type and assign a single point. Passing an
        /// object of another type throws InvalidCastException.
        /// </summary>
        internal static void SetSplitJointInnerMidPointA(object info, devDept.Geometry.Point3D p) { ((DxfSplitJointInfo)info).InnerMidPointA = p; }
        internal static void SetSplitJointGlassMidPointA(object info, devDept.Geometry.Point3D p) { ((DxfSplitJointInfo)info).GlassMidPointA = p; }
        internal static void SetSplitJointInnerMidPointB(object info, devDept.Geometry.Point3D p) { ((DxfSplitJointInfo)info).InnerMidPointB = p; }
        internal static void SetSplitJointGlassMidPointB(object info, devDept.Geometry.Point3D p) { ((DxfSplitJointInfo)info).GlassMidPointB = p; }
        internal static void SetLapJointInnerMidPointA(object info, devDept.Geometry.Point3D p) { ((DxfLapJointInfo)info).InnerMidPointA = p; }
        internal static void SetLapJointGlassMidPointA(object info, devDept.Geometry.Point3D p) { ((DxfLapJointInfo)info).GlassMidPointA = p; }
        internal static void SetLapJointLeftMidPointB(object info, devDept.Geometry.Point3D p) { ((DxfLapJointInfo)info).LeftMidPointB = p; }
    }
}
