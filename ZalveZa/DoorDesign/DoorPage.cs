// The door drawing (ZalveZa.DoorDesign.DoorPage), written from its callers in parts 059, 068 and 070: it is
// loaded from the window's saved form (WindowSerialize), holds the frames, and computes the bar materials
// (ComputeMeterial: each bar's material and cut length, and how the bars meet).
//
// Saved form: an XML document whose elements are the items, named by their class (DoorFrame, FrameSegment,
// DoorCasement, DoorFanCasement, DoorGlass, DoorStile ...), nested as they are held; each attribute sets the
// item's property of that name (numbers invariant, points as "x,y"). The root element's Version is each
// item's XMLVersion.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ZalveZa.DoorDesign
{
    public class DoorPage : DoorItem
    {
        public enDrawViewType DrawViewType { get; set; }
        /// <summary>Set by the callers that compute with the drawing's actual sizes.</summary>
        public bool IsUseActualValue { get; set; }
        public GaugeHelper GaugeHelper { get; } = new GaugeHelper();


        /// <summary>Raised for each frame while loading: a handler that sets Handled gives the frame its bar materials
        /// (DoorParms.AddFrameStickData), which its bars then take.</summary>
        public event RequestDoorParmsEventHandler RequestDoorParms;

        public void Load(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            XmlElement root = doc.DocumentElement;
            int version;
            int.TryParse(root.GetAttribute("Version"), out version);
            ChildItems.Clear();
            ReadItem(this, root, version);
            var frames = new List<DoorFrame>();
            CollectAllFrames(this, ref frames);
            foreach (DoorFrame frame in frames)
            {
                var e = new RequestDoorParmsEventArgs(frame);
                RequestDoorParms?.Invoke(this, e);
                if (e.Handled) frame.ApplyStickData();
            }
        }

        private static void ReadItem(DoorItem item, XmlElement e, int version)
        {
            item.XMLVersion = version;
            foreach (XmlAttribute a in e.Attributes)
            {
                PropertyInfo p = item.GetType().GetProperty(a.Name, BindingFlags.Public | BindingFlags.Instance);
                if (p == null || p.GetSetMethod() == null) continue;
                p.SetValue(item, ParseValue(p.PropertyType, a.Value), null);
            }
            foreach (XmlNode n in e.ChildNodes)
            {
                var c = n as XmlElement;
                if (c == null) continue;
                Type t = typeof(DoorItem).Assembly.GetType(typeof(DoorItem).Namespace + "." + c.Name);
                if (t == null || !typeof(DoorItem).IsAssignableFrom(t) || t.IsAbstract) continue;
                var child = (DoorItem)Activator.CreateInstance(t);
                if (child is FrameSegment && item is DoorFrame) ((DoorFrame)item).AddSegment((FrameSegment)child);
                else item.ChildItems.Add(child);
                ReadItem(child, c, version);
            }
            if (item is DoorFrame) ((DoorFrame)item).LayoutSegments();
        }

        private static object ParseValue(Type type, string text)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(PointF))
            {
                string[] xy = text.Split(',');
                return new PointF(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
            }
            if (type.IsEnum) return Enum.Parse(type, text, true);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }

        /// <summary>The frames among the item's children, at any depth.</summary>
        public void CollectAllFrames(DoorItem item, ref List<DoorFrame> frames)
        {
            foreach (DoorItem child in item.ChildItems)
            {
                if (child is DoorFrame) frames.Add((DoorFrame)child);
                CollectAllFrames(child, ref frames);
            }
        }

        /// <summary>Gives the frame's bars their default materials from its parameters again, and lays the frame out anew.</summary>
        public void ReapplyFrameParms(DoorFrame frame)
        {
            frame.ApplyStickData();
        }

        /// <summary>
        /// The bar materials of the drawing. FrameUnitData: a row a bar (frame segments, then stiles) with its
        /// frame, material, structure kind, place and cut length; a fictitious segment has no material and no row.
        /// A segment is cut to its outer length; at a corner where it laps onto its neighbour (Lap) it is
        /// shortened by the neighbour's face width. A stile runs between the inner edges of the bars it ends on.
        /// LapData: a row a frame corner with the two materials and how they meet.
        /// </summary>
        public object ComputeMeterial()
        {
            var frameUnit = new DataTable("FrameUnitData");
            frameUnit.Columns.Add("WPDoorName", typeof(string));
            frameUnit.Columns.Add("MaterialID", typeof(long));
            frameUnit.Columns.Add("SeriesMaterialName", typeof(string));
            frameUnit.Columns.Add("StructType", typeof(int));
            frameUnit.Columns.Add("Location", typeof(string));
            frameUnit.Columns.Add("Length", typeof(double));
            frameUnit.Columns.Add("Qty", typeof(int));
            var lap = new DataTable("LapData");
            lap.Columns.Add("WPDoorName", typeof(string));
            lap.Columns.Add("MaterialID", typeof(long));
            lap.Columns.Add("LinkMaterialID", typeof(long));
            lap.Columns.Add("LinkType", typeof(string));

            var frames = new List<DoorFrame>();
            CollectAllFrames(this, ref frames);
            foreach (DoorFrame frame in frames)
            {
                string name = frame.FrameComboName;
                foreach (FrameSegment s in frame.Segments)
                {
                    if (s.IsFictitious || s.SegmentSide == null) continue;
                    double length = s.SegmentSide.Length;
                    length -= LapShortening(s, s.StartNode) + LapShortening(s, s.EndNode);
                    frameUnit.Rows.Add(name, s.MaterialID, s.SeriesMaterialName, (int)s.StructType, s.SegmentLocation.ToString(), DoorHelper.Round2(length), 1);
                }
                var corners = new List<FrameNodeInfo>();
                foreach (FrameSegment s in frame.Segments)
                {
                    foreach (FrameNodeInfo node in new[] { s.StartNode, s.EndNode })
                    {
                        if (node == null || node.SegmentB == null || corners.Contains(node)) continue;
                        corners.Add(node);
                        lap.Rows.Add(name, node.SegmentA.MaterialID, node.SegmentB.MaterialID, node.LinkType.ToString());
                    }
                }
                var stiles = new List<DoorItem>();
                frame.CollectAllChildItems(ref stiles);
                foreach (DoorItem item in stiles)
                {
                    var stile = item as DoorStile;
                    if (stile == null) continue;
                    double length = DoorHelper.GetTwoPointsLength(stile.BaseLinePStart, stile.BaseLinePEnd)
                        - EndInset(stile.StartNode) - EndInset(stile.EndNode);
                    frameUnit.Rows.Add(name, stile.MaterialID, stile.SeriesMaterialName, (int)stile.StructType, stile.Direction.ToString(), DoorHelper.Round2(length), 1);
                }
            }
            return new DoorStructData(lap, frameUnit);
        }

        /// <summary>How much a segment is shortened at a corner: the neighbour's face width where it laps onto it.</summary>
        private static double LapShortening(FrameSegment segment, FrameNodeInfo node)
        {
            if (node == null || node.SegmentB == null) return 0;
            FrameSegment nodeSegment, linkSegment;
            enFrameSegmentLinkType linkType;
            enItemLocation a, b;
            node.ConvertNodeInfo(segment, out nodeSegment, out linkSegment, out linkType, out a, out b);
            return linkType == enFrameSegmentLinkType.Lap && !linkSegment.IsFictitious ? linkSegment.FaceWidth : 0;
        }

        /// <summary>How far a stile's end stands off its base point: the face width of the bar it ends on.</summary>
        private static double EndInset(NodeInfo node)
        {
            if (node is FrameNodeInfo) return ((FrameNodeInfo)node).LinkSegment?.FaceWidth ?? 0;
            if (node is StileNodeInfo) return ((((StileNodeInfo)node).LinkItem as DoorBar)?.FaceWidth ?? 0) / 2;
            return 0;
        }
    }

    public delegate void RequestDoorParmsEventHandler(object sender, RequestDoorParmsEventArgs e);

    public class RequestDoorParmsEventArgs : EventArgs
    {
        public RequestDoorParmsEventArgs(DoorFrame frame) { Frame = frame; }
        public DoorFrame Frame { get; }
        public bool Handled { get; set; }
    }

    /// <summary>The bar materials computed from a drawing (DoorPage.ComputeMeterial).</summary>
    public class DoorStructData
    {
        public DoorStructData(DataTable lapData, DataTable frameUnitData)
        {
            LapData = lapData;
            FrameUnitData = frameUnitData;
        }

        public DataTable LapData { get; }
        public DataTable FrameUnitData { get; }
    }

    /// <summary>A dimension of the drawing: its name (W... widths, H... heights), the span it measures and where it is drawn.</summary>
    public class DoorGauge
    {
        public string GaugeName { get; set; }
        public float StartValue { get; set; }
        public float EndValue { get; set; }
        public float Top { get; set; }
    }

    /// <summary>The dimensions of the drawing's items.</summary>
    public class GaugeHelper
    {
        /// <summary>The item's overall width (W, from its left to its right edge, drawn at its top) and height (H, from top to bottom, drawn at its left).</summary>
        public void CollectChildGauges(DoorItem item, List<DoorGauge> gauges)
        {
            gauges.Add(new DoorGauge { GaugeName = "W", StartValue = item.Left, EndValue = item.Right, Top = item.Top });
            gauges.Add(new DoorGauge { GaugeName = "H", StartValue = item.Top, EndValue = item.Bottom, Top = item.Left });
        }
    }
}
