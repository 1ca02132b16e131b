// A stand-in for the remaining devDept.Eyeshot.Entities types (part of the Eyeshot CAD library): dimensions,
// meshes, solids, regions and blocks that parts 070 and 074 build. They keep their vertices and transform
// them for real; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    using devDept.Eyeshot;
    /// <summary>An arrow line with its vertices.</summary>
    public class Leader : Entity
    {
        public Plane Plane { get; set; }
        public Point3D[] Vertices { get; set; } = new Point3D[0];
        protected internal override IEnumerable<Point3D> Corners() => Vertices;
        public override void TransformBy(Transformation t) { for (int i = 0; i < Vertices.Length; i++) Vertices[i] = t * Vertices[i]; Plane?.TransformBy(t); }
        public override object Clone() { var l = (Leader)MemberwiseClone(); l.Vertices = (Point3D[])Vertices.Clone(); return l; }
    }

    public class Dimension : Entity
    {
        public Dimension() { }
        public enum elementPositionType { Inside, Outside, DimensionLineAboveOnTheLeft, DimensionLineAboveOnTheRight, DimensionLineCenter, Above, Below }
        public Plane Plane { get; set; }
        public Point3D InsertionPoint { get; set; }
        public double TextHeight { get; set; }
        public string TextPrefix { get; set; }
        public string TextSuffix { get; set; }
        public string TextOverride { get; set; }
        public elementPositionType ArrowsLocation { get; set; }
        public elementPositionType TextLocation { get; set; }
        public double TextGap { get; set; }
        protected internal override IEnumerable<Point3D> Corners() => new[] { InsertionPoint };
        public override void TransformBy(Transformation t) { InsertionPoint = t * InsertionPoint; Plane.TransformBy(t); }
        public override object Clone() { var d = (Dimension)MemberwiseClone(); return d; }
    }

    /// <summary>A linear dimension between two points, measured along the X axis of its plane.</summary>
    public class LinearDim : Dimension
    {
        public Point3D ExtLine1 { get; set; }
        public Point3D ExtLine2 { get; set; }
        public LinearDim(Plane plane, Point3D extLine1, Point3D extLine2, Point3D dimLinePos, double textHeight)
        {
            Plane = plane; ExtLine1 = extLine1; ExtLine2 = extLine2; InsertionPoint = dimLinePos; TextHeight = textHeight;
        }
        public Point3D DimLinePosition { get => InsertionPoint; set => InsertionPoint = value; }
        public double Height { get => TextHeight; set => TextHeight = value; }
        public double Distance => Math.Abs(Vector3D.Dot(ExtLine2 - ExtLine1, Plane.AxisX));
        protected internal override IEnumerable<Point3D> Corners() => new[] { ExtLine1, ExtLine2, InsertionPoint };
        public override void TransformBy(Transformation t) { base.TransformBy(t); ExtLine1 = t * ExtLine1; ExtLine2 = t * ExtLine2; }
    }

    public class IndexTriangle : ICloneable
    {
        public int V1 { get; set; }
        public int V2 { get; set; }
        public int V3 { get; set; }
        public IndexTriangle() { }
        public IndexTriangle(int v1, int v2, int v3) { V1 = v1; V2 = v2; V3 = v3; }
        public virtual object Clone() => MemberwiseClone();
    }
    public class SmoothTriangle : IndexTriangle
    {
        public int N1 { get; set; }
        public int N2 { get; set; }
        public int N3 { get; set; }
        public SmoothTriangle() { }
        public SmoothTriangle(int v1, int v2, int v3, int n1, int n2, int n3) : base(v1, v2, v3) { N1 = n1; N2 = n2; N3 = n3; }
    }
    public class ColorTriangle : IndexTriangle
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public ColorTriangle() { }
    }
    public class ColorSmoothTriangle : SmoothTriangle
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public ColorSmoothTriangle() { }
    }
    public class RichTriangle : IndexTriangle
    {
        public int T1 { get; set; }
        public int T2 { get; set; }
        public int T3 { get; set; }
        public RichTriangle() { }
    }
    public class RichSmoothTriangle : SmoothTriangle
    {
        public int T1 { get; set; }
        public int T2 { get; set; }
        public int T3 { get; set; }
        public RichSmoothTriangle() { }
    }

    /// <summary>A triangle mesh: vertices and the triangles that index them.</summary>
    public class Mesh : Entity
    {
        public enum natureType { Plain, PlainMesh, Smooth, Color, ColorPlain, ColorSmooth, ColorWithSmooth, SmoothWithColor, ColorWithSmoothAndTexture, Rich, RichPlain, RichSmooth, RichWithSmooth, MulticolorPlain, MulticolorSmooth }
        public enum edgeStyleType { None, Sharp, Free, Boundaries }
        public Point3D[] Vertices { get; set; } = new Point3D[0];
        public IndexTriangle[] Triangles { get; set; } = new IndexTriangle[0];
        public PointF[] TextureCoords { get; set; }
        public natureType MeshNature { get; set; }
        public edgeStyleType EdgeStyle { get; set; }
        public Mesh() { }
        public Mesh(natureType type, edgeStyleType edgeStyle) { MeshNature = type; EdgeStyle = edgeStyle; }
        protected internal override IEnumerable<Point3D> Corners() => Vertices;
        public override void TransformBy(Transformation t) { for (int i = 0; i < Vertices.Length; i++) Vertices[i] = t * Vertices[i]; }
        public override object Clone()
        {
            var m = new Mesh(MeshNature, EdgeStyle) { Vertices = Vertices.Select(P).ToArray(), Triangles = Triangles.Select(x => (IndexTriangle)x.Clone()).ToArray(), TextureCoords = TextureCoords };
            CopyTo(m); return m;
        }
        public void ApplyMaterial(string materialName, devDept.Eyeshot.textureMappingType mapping, double uScale, double vScale) => MaterialName = materialName;
        /// <summary>Area of all triangles.</summary>
        public double Area => Triangles.Sum(t => Vector3D.Cross(Vertices[t.V2] - Vertices[t.V1], Vertices[t.V3] - Vertices[t.V1]).Length / 2);
        /// <summary>The prism swept by a closed outline along a vector: side quads as two triangles each, and both caps fanned.</summary>
        public static Mesh Extrude(IList<Point3D> outline, Vector3D vector, bool caps, natureType type)
        {
            var pts = Solid.Ring(outline);
            int n = pts.Count; var v = new List<Point3D>(pts.Select(P)); v.AddRange(pts.Select(p => p + vector));
            var tris = new List<IndexTriangle>();
            for (int i = 0; i < n; i++) { int j = (i + 1) % n; tris.Add(new IndexTriangle(i, j, n + j)); tris.Add(new IndexTriangle(i, n + j, n + i)); }
            if (caps) for (int i = 1; i < n - 1; i++) { tris.Add(new IndexTriangle(0, i + 1, i)); tris.Add(new IndexTriangle(n, n + i, n + i + 1)); }
            return new Mesh(type, edgeStyleType.Sharp) { Vertices = v.ToArray(), Triangles = tris.ToArray() };
        }
    }

    /// <summary>How a texture is laid on an entity.</summary>
    public class TextureMappingData
    {
        public devDept.Eyeshot.textureMappingType MappingMode { get; set; }
        public double ScaleX { get; set; }
        public double ScaleY { get; set; }
        public Point3D Min { get; set; }
        public Point3D Max { get; set; }
        public TextureMappingData(devDept.Eyeshot.textureMappingType mode, double scaleX, double scaleY, Point3D min, Point3D max)
        { MappingMode = mode; ScaleX = scaleX; ScaleY = scaleY; Min = min; Max = max; }
    }

    /// <summary>
    /// A solid held as boundary polygons (in the form of a winged-edge table): each portion has its vertices, its
    /// edges (begin and end vertex, the previous and next edge of the same face loop, the face on either side),
    /// its faces (each naming the first cycle of its boundary) and its cycles (each naming its first edge).
    /// </summary>
    public class Solid : Entity
    {
        public enum brepType { Plain, Smooth, Flat }
        public struct EdgeData
        {
            public int Type, BeginVertex, EndVertex, PreviousEdge, NextEdge, PreviousFace, NextFace;
            public float Angle;
        }
        public struct Face { public int FaceLabel, FirstContour; }
        public struct Cycle { public int FirstEdge, NextContour; }
        public class Portion
        {
            public EdgeData[] EdgeDatas;
            public Face[] Faces;
            public Cycle[] Cycles;
            public Point3D[] Vertices;
            public int Id;
            public Portion(EdgeData[] edgeDatas, Face[] faces, Cycle[] cycles, Point3D[] vertices, int id)
            { EdgeDatas = edgeDatas; Faces = faces; Cycles = cycles; Vertices = vertices; Id = id; }

            /// <summary>The vertex loop of each face (its first cycle, edge after edge).</summary>
            public IEnumerable<List<Point3D>> FaceLoops()
            {
                foreach (var f in Faces)
                {
                    var loop = new List<Point3D>();
                    if (f.FirstContour < 0 || f.FirstContour >= Cycles.Length) { yield return loop; continue; }
                    int first = Cycles[f.FirstContour].FirstEdge, e = first;
                    do { loop.Add(Vertices[EdgeDatas[e].BeginVertex]); e = EdgeDatas[e].NextEdge; }
                    while (e != first && e >= 0 && loop.Count <= EdgeDatas.Length);
                    yield return loop;
                }
            }
        }
        public brepType BRepMode { get; set; }
        public TextureMappingData TextureMapping { get; set; }
        public List<Portion> Portions { get; set; } = new List<Portion>();
        public Solid() { }
        public Solid(brepType type, TextureMappingData mapping, IList<Portion> portions) { BRepMode = type; TextureMapping = mapping; Portions = portions.ToList(); }
        public Solid(Solid other)
        {
            BRepMode = other.BRepMode; TextureMapping = other.TextureMapping; other.CopyTo(this);
            Portions = other.Portions.Select(p => new Portion((EdgeData[])p.EdgeDatas.Clone(), (Face[])p.Faces.Clone(), (Cycle[])p.Cycles.Clone(), p.Vertices.Select(P).ToArray(), p.Id)).ToList();
        }
        protected internal override IEnumerable<Point3D> Corners() => Portions.SelectMany(p => p.Vertices);
        public override void TransformBy(Transformation t) { foreach (var p in Portions) for (int i = 0; i < p.Vertices.Length; i++) p.Vertices[i] = t * p.Vertices[i]; }
        public override object Clone() => new Solid(this);
        public void ApplyMaterial(string materialName, devDept.Eyeshot.textureMappingType mapping, double uScale, double vScale)
        {
            MaterialName = materialName;
            TextureMapping = new TextureMappingData(mapping, uScale, vScale, BoxMin, BoxMax);
        }
        internal static List<Point3D> Ring(IEnumerable<Point3D> outline)
        {
            var pts = outline.ToList();
            if (pts.Count > 1 && Point3D.Distance(pts[0], pts[pts.Count - 1]) < 1e-9) pts.RemoveAt(pts.Count - 1);
            return pts;
        }
        /// <summary>A solid from polygon faces given as vertex index loops.</summary>
        internal static Solid FromPolygons(IList<Point3D> vertices, IList<int[]> faces)
        {
            var edges = new List<EdgeData>(); var fs = new List<Face>(); var cycles = new List<Cycle>();
            for (int f = 0; f < faces.Count; f++)
            {
                int n = faces[f].Length, e0 = edges.Count;
                for (int i = 0; i < n; i++)
                    edges.Add(new EdgeData { BeginVertex = faces[f][i], EndVertex = faces[f][(i + 1) % n], PreviousEdge = e0 + (i + n - 1) % n, NextEdge = e0 + (i + 1) % n, PreviousFace = f, NextFace = -1 });
                cycles.Add(new Cycle { FirstEdge = e0, NextContour = -1 });
                fs.Add(new Face { FaceLabel = f, FirstContour = cycles.Count - 1 });
            }
            return new Solid(brepType.Flat, null, new[] { new Portion(edges.ToArray(), fs.ToArray(), cycles.ToArray(), vertices.Select(P).ToArray(), 0) });
        }
        private static double LoopArea(List<Point3D> loop)
        {
            var s = new Vector3D();
            for (int i = 1; i + 1 < loop.Count; i++) s = s + Vector3D.Cross(loop[i] - loop[0], loop[i + 1] - loop[0]);
            return s.Length / 2;
        }
        /// <summary>Total area of the boundary faces.</summary>
        public double Area => Portions.SelectMany(p => p.FaceLoops()).Sum(LoopArea);
        /// <summary>Enclosed volume (divergence theorem over the outward-wound boundary faces).</summary>
        public double Volume => Math.Abs(Portions.SelectMany(p => p.FaceLoops())
            .Sum(l => Enumerable.Range(1, Math.Max(0, l.Count - 2)).Sum(i => Vector3D.Dot(l[0].AsVector, Vector3D.Cross(l[i].AsVector, l[i + 1].AsVector)) / 6)));
        /// <summary>The prism of a closed outline swept along a vector.</summary>
        public static Solid Extrude(IList<Point3D> outline, Vector3D vector)
        {
            var pts = Ring(outline); int n = pts.Count;
            var v = new List<Point3D>(pts); v.AddRange(pts.Select(p => p + vector));
            var faces = new List<int[]> { Enumerable.Range(0, n).Reverse().ToArray(), Enumerable.Range(n, n).ToArray() };
            for (int i = 0; i < n; i++) faces.Add(new[] { i, (i + 1) % n, n + (i + 1) % n, n + i });
            return FromPolygons(v, faces);
        }
        public static Solid Extrude(ICurve outline, Vector3D vector) => Extrude(((Curve)outline).Polyline(), vector);
        public static Solid Extrude(ICurve outline, double tolerance, Vector3D vector, bool cap) => Extrude(outline, vector);
        public static Solid CreateBox(double width, double depth, double height)
            => Extrude(new[] { new Point3D(0, 0), new Point3D(width, 0), new Point3D(width, depth), new Point3D(0, depth) }, new Vector3D(0, 0, height));
        /// <summary>A flat face bounded by the given closed outline.</summary>
        public static Solid CreatePlanar(ICurve outline, double chordalErr = 0) => CreatePlanar(((Curve)outline).Polyline());
        public static Solid CreatePlanar(IList<Point3D> outline)
        {
            var pts = Ring(outline);
            return FromPolygons(pts, new[] { Enumerable.Range(0, pts.Count).ToArray() });
        }
        public static Solid CreatePlanar(Point3D[] outline) => CreatePlanar((IList<Point3D>)outline);
        /// <summary>The stand-in does no boolean operations: the difference of two solids keeps the first one unchanged.</summary>
        public static Solid[] Difference(Solid a, Solid b) => new[] { (Solid)a.Clone() };
        /// <summary>The stand-in does no cutting: the solid stays whole.</summary>
        public void CutBy(Plane plane) { }
    }

    /// <summary>A solid bounded by analytic surfaces (vertices, curve edges, faces with loops of oriented edges); held only.</summary>
    public class Solid3D : Entity
    {
        public class Edge { public ICurve Curve; public int StartPointIndex, EndPointIndex; public Edge(ICurve curve, int start, int end) { Curve = curve; StartPointIndex = start; EndPointIndex = end; } }
        public class OrientedEdge { public int CurveIndex; public bool Sense; public OrientedEdge(int curveIndex, bool sense) { CurveIndex = curveIndex; Sense = sense; } }
        public class Loop { public OrientedEdge[] Segments; public bool Sense; public Loop(OrientedEdge[] segments, bool sense) { Segments = segments; Sense = sense; } }
        public class Face { public AnalyticSurf Surface; public Loop[] Loops; public bool Sense; public Face(AnalyticSurf surface, Loop[] loops, bool sense) { Surface = surface; Loops = loops; Sense = sense; } }
        public Point3D[] Vertices { get; set; } = new Point3D[0];
        public Edge[] Edges { get; set; }
        public Face[] Faces { get; set; }
        public Solid3D(Point3D[] vertices, Edge[] edges, Face[] faces, Face[][] shells) { Vertices = vertices; Edges = edges; Faces = faces; }
        protected internal override IEnumerable<Point3D> Corners() => Vertices;
        public override void TransformBy(Transformation t) { for (int i = 0; i < Vertices.Length; i++) Vertices[i] = t * Vertices[i]; }
        public override object Clone() { var s = new Solid3D(Vertices.Select(P).ToArray(), Edges, Faces, null); CopyTo(s); return s; }
    }

    public abstract class AnalyticSurf { }
    public class PlanarSurf : AnalyticSurf
    {
        public Plane Plane { get; }
        public PlanarSurf(Point3D origin, Vector3D normal, Vector3D xAxis, double ignored) { Plane = new Plane(origin, xAxis, Vector3D.Cross(normal, xAxis)); }
    }
    public class CylindricalSurf : AnalyticSurf
    {
        public Plane Plane { get; }
        public double Radius { get; }
        public CylindricalSurf(Point3D origin, Vector3D axis, Vector3D xAxis, double radius, double ignored) { Plane = new Plane(origin, xAxis, Vector3D.Cross(axis, xAxis)); Radius = radius; }
    }
    public class TabulatedSurf : AnalyticSurf
    {
        public ICurve Directrix { get; }
        public Vector3D Generatrix { get; }
        public TabulatedSurf(ICurve directrix, Vector3D generatrix, double ignored) { Directrix = directrix; Generatrix = generatrix; }
    }

    /// <summary>A planar region bounded by closed curves (the first is the outer boundary).</summary>
    public class Region : Entity
    {
        public List<ICurve> ContourList { get; set; }
        public Region(params ICurve[] contours) { ContourList = contours.ToList(); }
        protected internal override IEnumerable<Point3D> Corners() => ContourList.Cast<Curve>().SelectMany(c => c.Polyline());
        public override void TransformBy(Transformation t) { foreach (Entity c in ContourList) c.TransformBy(t); }
        public override object Clone() { var r = new Region(ContourList.Select(c => (ICurve)((Entity)c).Clone()).ToArray()); CopyTo(r); return r; }
        /// <summary>Area of the outer contour less the inner ones (shoelace formula in the contour's own plane).</summary>
        public double Area
        {
            get
            {
                double a = 0; bool first = true;
                foreach (Curve c in ContourList)
                {
                    var p = c.Polyline(); if (p.Length < 3) continue;
                    var pl = new Plane(p[0], p[1], p[p.Length / 2]);
                    double s = 0;
                    for (int i = 0; i < p.Length; i++) { var u = pl.Project(p[i]); var w = pl.Project(p[(i + 1) % p.Length]); s += u.X * w.Y - w.X * u.Y; }
                    a += (first ? 1 : -1) * Math.Abs(s) / 2; first = false;
                }
                return a;
            }
        }
        public Solid ExtrudeAsSolid(Vector3D vector, double chordalErr) => Solid.Extrude(ContourList[0], vector);
        /// <summary>Whether the point lies inside the outer contour (and outside the inner ones), in the contour's plane.</summary>
        public bool IsPointInside(Point3D point)
        {
            bool inside = false, first = true;
            foreach (Curve c in ContourList)
            {
                var p = c.Polyline(); if (p.Length < 3) continue;
                var pl = new Plane(p[0], p[1], p[p.Length / 2]); var q = pl.Project(point); bool inThis = false;
                for (int i = 0, j = p.Length - 1; i < p.Length; j = i++)
                {
                    var a = pl.Project(p[i]); var b = pl.Project(p[j]);
                    if ((a.Y > q.Y) != (b.Y > q.Y) && q.X < (b.X - a.X) * (q.Y - a.Y) / (b.Y - a.Y) + a.X) inThis = !inThis;
                }
                if (first) inside = inThis; else if (inThis) inside = false;
                first = false;
            }
            return inside;
        }
    }

    public class Surface : Entity
    {
        /// <summary>The stand-in keeps no surface geometry: the solid it gives has no faces.</summary>
        public Solid ConvertToSolid(double tolerance) { var s = new Solid(); CopyTo(s); return s; }
        protected internal override IEnumerable<Point3D> Corners() => new Point3D[0];
        public override void TransformBy(Transformation t) { }
        public override object Clone() => MemberwiseClone();
    }

    public class BlockReference : Entity
    {
        public string BlockName { get; set; }
        public Transformation Transformation { get; set; } = new Transformation();
        public BlockReference(string blockName) { BlockName = blockName; }
        public BlockReference(Transformation t, string blockName) { Transformation = t; BlockName = blockName; }
        protected internal override IEnumerable<Point3D> Corners() => new Point3D[0];
        public override void TransformBy(Transformation t) => Transformation = t * Transformation;
        public override object Clone() { var b = new BlockReference((Transformation)Transformation.Clone(), BlockName); CopyTo(b); return b; }
        /// <summary>The block's entities, transformed by this reference.</summary>
        public Entity[] Explode(Dictionary<string, Block> blocks)
        {
            if (!blocks.TryGetValue(BlockName, out Block block)) return new Entity[0];
            return block.Entities.Select(e => { var c = (Entity)e.Clone(); c.TransformBy(Transformation); return c; }).ToArray();
        }
    }
}
