// The house designer's document reader (ZalveZa.TD.BuildDesigner.Utils), written from part 070's callers: loads
// what FRWriter saved and rebuilds the item tree. Each nested element is created from its element name
// (TypeLocator), read through its Deserialize, and added to its parent's ChildItems collection (through that
// collection's own Add, which sets the parent); references come back as names for BuildPage to resolve. Values that are absent read as empty, zero or false (ReadInt2: null).
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using TypeResolution;

namespace ZalveZa.TD.BuildDesigner.Utils
{
    public class FRReader : IDisposable
    {
        private readonly object owner;
        private XmlItem root;
        private XmlItem curItem;

        public FRReader(object owner) { this.owner = owner; }

        public void Load(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            root = ToItem(doc.DocumentElement);
            curItem = root;
        }

        private static XmlItem ToItem(XmlElement e, XmlItem item = null)
        {
            item = item ?? new XmlItem();
            item.Name = e.Name;
            foreach (XmlAttribute a in e.Attributes) item.SetProp(a.Name, a.Value);
            foreach (XmlNode n in e.ChildNodes)
            {
                if (n is XmlElement c) ToItem(c, item.Add());
                else if (n is XmlText t) item.Value = t.Value;
            }
            return item;
        }

        /// <summary>Reads the document root into the page, then its children.</summary>
        public void ReadRoot(BuildBase page) => Read(page, root);

        private void Read(BuildBase obj, XmlItem item)
        {
            XmlItem saved = curItem;
            curItem = item;
            try
            {
                obj.Deserialize(this);
                object children = obj.GetType().GetProperty("ChildItems")?.GetValue(obj, null);
                MethodInfo add = children?.GetType().GetMethod("Add", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                for (int i = 0; i < item.Count; i++)
                {
                    Type type = TypeLocator.ResolveType(item[i].Name);
                    if (type == null || add == null) continue;
                    var child = (BuildBase)Activator.CreateInstance(type);
                    Read(child, item[i]);
                    add.Invoke(children, new object[] { child });
                }
            }
            finally { curItem = saved; }
        }

        public string ReadStr(string name) => curItem.GetProp(name);
        public int ReadInt(string name) => int.TryParse(ReadStr(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
        public int? ReadInt2(string name) => int.TryParse(ReadStr(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : (int?)null;
        public long ReadLong(string name) => long.TryParse(ReadStr(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : 0;
        public bool ReadBool(string name) => string.Equals(ReadStr(name), "true", StringComparison.OrdinalIgnoreCase);
        public float ReadFloat(string name) => float.TryParse(ReadStr(name), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f;
        public double ReadDouble(string name) => double.TryParse(ReadStr(name), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : 0d;

        public void Dispose() { }
    }
}
