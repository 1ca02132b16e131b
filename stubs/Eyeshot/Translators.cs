// A stand-in for devDept.Eyeshot.Translators (part of the Eyeshot CAD library): the OBJ reader and writer parts
// 070 and 074 call, and the DXF reader (lines only) TD imports profile drawings with. The mesh exchange of a CAD system is not rebuilt: the reader reads no entities and the
// writer writes the layout's meshes (triangles) and solids (face polygons) as plain OBJ.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot.Translators
{
    /// <summary>A file reader run as a work unit (DoWork); its entities once read.</summary>
    public abstract class ReadFileAsynch
    {
        public Entity[] Entities { get; protected set; } = new Entity[0];
        public virtual void DoWork() { }
    }

    public class ReadOBJ : ReadFileAsynch
    {
        public ReadOBJ(string fileName, Mesh.edgeStyleType edgeStyle) { FileName = fileName; }
        public ReadOBJ(string fileName, string mtlFile, Mesh.edgeStyleType edgeStyle) { FileName = fileName; }
        public string FileName { get; }
        public Dictionary<string, devDept.Graphics.Material> Materials { get; } = new Dictionary<string, devDept.Graphics.Material>();
        public void DoWork(ViewportLayout v) { }
        public void AddToScene(ViewportLayout v) => v.Entities.AddRange(Entities);
    }

    public class WriteOBJ
    {
        private readonly ViewportLayout layout; private readonly string fileName;
        public WriteOBJ(ViewportLayout viewport, string fileName, bool ignored) { layout = viewport; this.fileName = fileName; }
        public void DoWork()
        {
            var lines = new List<string>(); int offset = 1;
            foreach (var e in layout.Entities)
            {
                if (e is Mesh m)
                {
                    lines.AddRange(m.Vertices.Select(p => FormattableString.Invariant($"v {p.X} {p.Y} {p.Z}")));
                    lines.AddRange(m.Triangles.Select(t => $"f {t.V1 + offset} {t.V2 + offset} {t.V3 + offset}"));
                    offset += m.Vertices.Length;
                }
                else if (e is Solid s)
                    foreach (var loop in s.Portions.SelectMany(p => p.FaceLoops()))
                    {
                        lines.AddRange(loop.Select(p => FormattableString.Invariant($"v {p.X} {p.Y} {p.Z}")));
                        lines.Add("f " + string.Join(" ", Enumerable.Range(offset, loop.Count)));
                        offset += loop.Count;
                    }
            }
            File.WriteAllLines(fileName, lines);
        }
    }
    /// <summary>
    /// The DWG/DXF reader of the platform control assembly (which TD loads by file and finds by name): reads the
    /// LINE entities of an ASCII DXF (start 10/20/30, end 11/21/31); other entities and DWG files are not read.
    /// </summary>
    public class ReadAutodesk : ReadFileAsynch
    {
        private readonly string fileName;
        public ReadAutodesk(string fileName, string password, bool fixErrors, bool skipProxies) { this.fileName = fileName; }

        public void DoWork(ViewportLayout viewport)
        {
            string[] lines = File.ReadAllLines(fileName);
            var entities = new List<Entity>();
            var codes = new List<string> { "10", "20", "30", "11", "21", "31" };
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                if (lines[i].Trim() != "0" || lines[i + 1].Trim() != "LINE") continue;
                var v = new double[6];
                for (i += 2; i + 1 < lines.Length && lines[i].Trim() != "0"; i += 2)
                {
                    int k = codes.IndexOf(lines[i].Trim());
                    if (k >= 0) v[k] = double.Parse(lines[i + 1].Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
                entities.Add(new Line(v[0], v[1], v[2], v[3], v[4], v[5]));
                i -= 2;
            }
            Entities = entities.ToArray();
        }
    }
}
