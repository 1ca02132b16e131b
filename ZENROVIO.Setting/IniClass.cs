using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZENROVIO.Setting
{
    /// <summary>An ini file: [section] key=value lines, read and written in place.</summary>
    public class IniClass
    {
        public string iniPath;

        public IniClass(string iniPath)
        {
            this.iniPath = iniPath;
        }

        public bool ExistIniFile()
        {
            return File.Exists(this.iniPath);
        }

        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(this.iniPath)) return "";
            string current = null;
            foreach (string raw in File.ReadAllLines(this.iniPath, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) { current = line.Substring(1, line.Length - 2).Trim(); continue; }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, Section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return "";
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(this.iniPath) ? new List<string>(File.ReadAllLines(this.iniPath, Encoding.Default)) : new List<string>();
            string current = null;
            int insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) { current = line.Substring(1, line.Length - 2).Trim(); if (string.Equals(current, Section, StringComparison.OrdinalIgnoreCase)) insertAt = i + 1; continue; }
                if (!string.Equals(current, Section, StringComparison.OrdinalIgnoreCase)) continue;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = Key + "=" + Value;
                    File.WriteAllLines(this.iniPath, lines.ToArray());
                    return;
                }
                if (line.Length > 0) insertAt = i + 1;
            }
            if (insertAt < 0) { lines.Add("[" + Section + "]"); insertAt = lines.Count; }
            lines.Insert(insertAt, Key + "=" + Value);
            File.WriteAllLines(this.iniPath, lines.ToArray());
        }
    }
}
