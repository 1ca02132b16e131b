// Reads and writes property lists in their XML form (the form BackupConstructService saves and iTunes backups'
// Info.plist use); written from the callers in 006, the project's file that held it is missing.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using CYSAREX.Common.PList.Nodes;

namespace CYSAREX.Common.PList
{
    public enum PListFormat
    {
        Xml,
    }

    public static class PList
    {
        /// <summary>Writes the node as an XML plist; the stream stays open.</summary>
        public static void Save(PNode node, Stream stream, PListFormat format)
        {
            var doc = new XDocument(new XDocumentType("plist", "-//Apple//DTD PLIST 1.0//EN", "http://www.apple.com/DTDs/PropertyList-1.0.dtd", null),
                new XElement("plist", new XAttribute("version", "1.0"), ToXml(node)));
            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false };
            using (var w = XmlWriter.Create(stream, settings)) doc.Save(w);
        }

        /// <summary>Reads an XML plist; the root value comes back (a DictionaryNode for Info.plist).</summary>
        public static PNode Load(Stream stream)
        {
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, CloseInput = false };
            using (var r = XmlReader.Create(stream, settings))
            {
                var root = XDocument.Load(r).Root;
                return FromXml(root.Name == "plist" ? root.Elements().First() : root);
            }
        }

        private static XElement ToXml(PNode node)
        {
            switch (node)
            {
                case DictionaryNode d:
                    return new XElement("dict", d.Items.SelectMany(p => new[] { new XElement("key", p.Key), ToXml(p.Value) }));
                case ArrayNode a:
                    return new XElement("array", a.Items.Select(ToXml));
                case BooleanNode b:
                    return new XElement(b.XmlTag);
                case DateNode dt:
                    return new XElement("date", dt.Value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture));
                case IntegerNode i:
                    return new XElement("integer", i.Value.ToString(CultureInfo.InvariantCulture));
                case RealNode re:
                    return new XElement("real", re.Value.ToString("R", CultureInfo.InvariantCulture));
                case DataNode da:
                    return new XElement("data", Convert.ToBase64String(da.Value ?? new byte[0]));
                case StringNode s:
                    return new XElement("string", s.Value ?? "");
                default:
                    throw new InvalidDataException("plist: unknown node " + node?.GetType().Name);
            }
        }

        private static PNode FromXml(XElement e)
        {
            switch (e.Name.LocalName)
            {
                case "dict":
                    var d = new DictionaryNode();
                    var children = e.Elements().ToList();
                    for (int k = 0; k + 1 < children.Count; k += 2) d.Add(children[k].Value, FromXml(children[k + 1]));
                    return d;
                case "array":
                    var a = new ArrayNode();
                    a.Items.AddRange(e.Elements().Select(FromXml));
                    return a;
                case "true": return new BooleanNode { Value = true };
                case "false": return new BooleanNode { Value = false };
                case "date": return new DateNode { Value = DateTime.Parse(e.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal) };
                case "integer": return new IntegerNode { Value = long.Parse(e.Value, CultureInfo.InvariantCulture) };
                case "real": return new RealNode { Value = double.Parse(e.Value, CultureInfo.InvariantCulture) };
                case "data": return new DataNode { Value = Convert.FromBase64String(string.Concat(e.Value.Where(c => !char.IsWhiteSpace(c)))) };
                case "string": return new StringNode { Value = e.Value };
                default: throw new InvalidDataException("plist: unknown element <" + e.Name.LocalName + ">");
            }
        }
    }
}
