// The house designer's document writer (ZalveZa.TD.BuildDesigner.Utils), written from part 070's callers: each
// IFRSerializable item becomes an element named by its ItemName, its values attributes, and the items it writes
// in turn (writer.Write(child)) nested elements. Numbers are kept in the invariant culture; a reference is kept
// as the referred item's Name. Save writes the tree through XmlTreeWriter.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using XmlOutput;

namespace ZalveZa.TD.BuildDesigner.Utils
{
    public interface IFRSerializable
    {
        void Serialize(FRWriter writer);
        void Deserialize(FRReader reader);
    }

    public class FRWriter : IDisposable
    {
        private readonly XmlItem root = new XmlItem();
        private XmlItem curItem;

        public FRWriter() { curItem = root; }

        /// <summary>Element name of the item being written.</summary>
        public string ItemName { get => curItem.Name; set => curItem.Name = value; }
        public XmlItem Root => root;

        public void Write(IFRSerializable obj)
        {
            if (obj == null) return;
            XmlItem saved = curItem;
            // the first item written is the document root itself
            curItem = root.Name == "" && root.Count == 0 && saved == root ? root : saved.Add();
            try { obj.Serialize(this); }
            finally { curItem = saved; }
        }

        public void WriteStr(string name, string value) => curItem.SetProp(name, value);
        public void WriteInt(string name, int value) => curItem.SetProp(name, value.ToString(CultureInfo.InvariantCulture));
        public void WriteLong(string name, long value) => curItem.SetProp(name, value.ToString(CultureInfo.InvariantCulture));
        public void WriteBool(string name, bool value) => curItem.SetProp(name, value ? "true" : "false");
        public void WriteFloat(string name, float value) => curItem.SetProp(name, value.ToString("R", CultureInfo.InvariantCulture));
        public void WriteDouble(string name, double value) => curItem.SetProp(name, value.ToString("R", CultureInfo.InvariantCulture));
        public void WriteRef(string name, BuildBase value) => curItem.SetProp(name, value == null ? "" : value.Name);
        public void WriteRefList<T>(string name, IEnumerable<T> values) where T : BuildBase
            => curItem.SetProp(name, values == null ? "" : string.Join(",", values.Where(v => v != null).Select(v => v.Name)));

        public void Save(Stream stream) => new XmlTreeWriter(stream).Write2(root);

        public void Dispose() { }
    }
}
