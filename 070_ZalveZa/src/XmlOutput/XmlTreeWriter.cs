/*
 * Serializes a tree of XmlItem nodes to a stream as UTF-8 XML text. Write2 emits a declaration,
 * then recurses from the root, then flushes. Each node's Text goes verbatim into its start tag and
 * its Value verbatim as content. The Indented flag is read at write time, so it can be set any
 * time before Write2. When set, it gives two-space nesting with CRLF line ends; when clear, all
 * output runs together on one line.
 */
using System;
using System.IO;
using System.Text;
using ZalveZa.TD.BuildDesigner.Utils;

namespace XmlOutput
{
    internal class XmlTreeWriter
    {
        private bool indented;
        private Stream stream;
        private TextWriter writer;

        public bool Indented
        {
            get
            {
                return indented;
            }
            set
            {
                indented = value;
            }
        }

        private void WriteLine(string line)
        {
            if (indented)
            {
                writer.Write(line + "\r\n");
            }
            else
            {
                writer.Write(line);
            }
        }

        private string Indent(int width)
        {
            return "".PadLeft(width);
        }

        private void WriteStartTag(XmlItem item, int indent)
        {
            string line;
            if (indented)
            {
                line = Indent(indent) + "<" + item.Name;
            }
            else
            {
                line = "<" + item.Name;
            }
            // Text follows the name and gets a separating space unless it already starts with one,
            // e.g. Text "id=\"1\"" on item "a" gives <a id="1".
            if (item.Text != "")
            {
                if (item.Text.StartsWith(" "))
                {
                    line = line + item.Text;
                }
                else
                {
                    line = line + " " + item.Text;
                }
            }
            // A node with children gets an open tag that WriteItem closes later. A childless node
            // with empty Value self-closes; otherwise its Value and end tag are inlined.
            if (item.Count != 0)
            {
                line = line + ">";
            }
            else if (item.Value == "")
            {
                line = line + "/>";
            }
            else
            {
                line = line + ">" + item.Value + "</" + item.Name + ">";
            }
            WriteLine(line);
        }

        private void WriteItem(XmlItem item, int indent)
        {
            if (!indented)
            {
                indent = 0;
            }
            WriteStartTag(item, indent);
            for (int i = 0; i < item.Count; i++)
            {
                // Each level adds two spaces: the root is at 0, its children at 2 and
                // grandchildren at 4.
                WriteItem(item[i], indent + 2);
            }
            if (item.Count > 0)
            {
                if (indented)
                {
                    WriteLine(Indent(indent) + "</" + item.Name + ">");
                }
                else
                {
                    WriteLine("</" + item.Name + ">");
                }
            }
        }

        private void WriteDeclaration()
        {
            WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
        }

        public void Write2(XmlItem item)
        {
            WriteDeclaration();
            WriteItem(item, 0);
            writer.Flush();
        }

        public XmlTreeWriter(Stream stream)
        {
            this.stream = stream;
            writer = new StreamWriter(this.stream, Encoding.UTF8);
        }
    }
}
