// One element of the house designer's saved document (ZalveZa.TD.BuildDesigner.Utils), written from part 070's
// callers (FRWriter/FRReader, XmlTreeWriter, TempFileStore): a name, its attributes held as raw attribute text
// (` Name="value"` pairs, written out as they are by XmlTreeWriter), an inner value and child elements.
using System.Collections.Generic;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace ZalveZa.TD.BuildDesigner.Utils
{
    public class XmlItem
    {
        private readonly List<XmlItem> items = new List<XmlItem>();
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string Value { get; set; } = "";
        public XmlItem Parent { get; private set; }
        public int Count => items.Count;
        public XmlItem this[int index] => items[index];

        public XmlItem Add()
        {
            var item = new XmlItem { Parent = this };
            items.Add(item);
            return item;
        }

        private static Regex PropRx(string name) => new Regex("(^|\\s)" + Regex.Escape(name) + "=\"([^\"]*)\"");

        /// <summary>Sets one attribute; value is stored escaped for XML.</summary>
        public void SetProp(string name, string value)
        {
            string pair = name + "=\"" + SecurityElement.Escape(value ?? "") + "\"";
            var m = PropRx(name).Match(Text);
            Text = m.Success ? Text.Substring(0, m.Index) + m.Groups[1].Value + pair + Text.Substring(m.Index + m.Length)
                             : (Text.Length == 0 ? pair : Text + " " + pair);
        }

        /// <summary>The attribute's value ("" when absent), unescaped unless fromXml is false.</summary>
        public string GetProp(string name, bool fromXml = true)
        {
            var m = PropRx(name).Match(Text);
            if (!m.Success) return "";
            return fromXml ? Unescape(m.Groups[2].Value) : m.Groups[2].Value;
        }

        internal static string Unescape(string s)
            => s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
    }

    /// <summary>Values in the form the saved document keeps them.</summary>
    public static class Converter
    {
        public static string ToXml(byte[] value) => value == null ? "" : System.Convert.ToBase64String(value);
    }
}
