/*
 * Reads and writes four settings (COM, DBName, ChangeBy, ChangeTime) that are stored as key/value
 * add elements in TSDeviceSN.config in the user's Personal folder. GetSBUpdateInfo creates the
 * file with empty values when it is missing and returns each value through an out parameter.
 * UpdateSBConfigInfo overwrites the values in place and saves the file. Only the reader creates
 * the file, so it must run before the first update.
 */
using System;
using TS.RMT.Base.util;
using System.IO;
using System.Xml;
namespace ZENROVIO.BLLSBBase.UpdateConfig
{
    class OperSBServerConfig
    {
        internal static void GetSBUpdateInfo(out string com, out string ds, out string changeBy, out string changeTime)
        {
            // Each output starts empty, so a key that is missing from the file comes back as an
            // empty string.
            com = "";
            ds = "";
            changeBy = "";
            changeTime = "";

            // The same path is built again in UpdateSBConfigInfo, so the two must stay in step.
            string configFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\TSDeviceSN.config";
            XmlDocument ConfigDoc = new XmlDocument();

            if (!File.Exists(configFilePath))
            {
                using (FileStream streamWriter = new FileStream(configFilePath, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(streamWriter))
                    {
                        // The template holds all four keys, so a later update finds an element for
                        // each of them.
                        string str = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
    <add key=""COM"" value=""""/>
    <add key=""DBName"" value=""""/>
    <add key=""ChangeBy"" value=""""/>
    <add key=""ChangeTime"" value=""""/>
</configuration>
";
                        sw.WriteLine(str);
                    }
                }
            }
            ConfigDoc.Load(configFilePath);

            XmlNodeList list = ConfigDoc.GetElementsByTagName("add");
            // Keys are compared case-sensitively; if a key appears more than once, the last
            // matching element wins.
            foreach (XmlNode node in list)
            {
                XmlAttribute att = node.Attributes["key"];
                if (att.Value == "COM")
                {
                    com = node.Attributes["value"].Value.ToString();
                }

                if (att.Value == "DBName")
                {
                    ds = node.Attributes["value"].Value.ToString();
                }

                if (att.Value == "ChangeBy")
                {
                    changeBy = node.Attributes["value"].Value.ToString();
                }

                if (att.Value == "ChangeTime")
                {
                    changeTime = node.Attributes["value"].Value.ToString();
                }
            }


        }


        internal static void UpdateSBConfigInfo(object com, object ds, object changeBy, object changeTime)
        {
            string configFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\TSDeviceSN.config";
            XmlDocument ConfigDoc = new XmlDocument();

            // Load throws if the file does not exist; this method never creates it.
            ConfigDoc.Load(configFilePath);

            XmlNodeList list = ConfigDoc.GetElementsByTagName("add");
            foreach (XmlNode node in list)
            {
                XmlAttribute att = node.Attributes["key"];
                // Only existing add elements are changed, and a key that is missing from the file
                // is not added, so its new value is lost. Each argument is cast to string, so a
                // non-string object throws InvalidCastException.
                if (att.Value == "COM")
                {
                    node.Attributes["value"].Value = (string)com;
                }

                if (att.Value == "DBName")
                {
                    node.Attributes["value"].Value = (string)ds;
                }

                if (att.Value == "ChangeBy")
                {
                    node.Attributes["value"].Value = (string)changeBy;
                }

                if (att.Value == "ChangeTime")
                {
                    node.Attributes["value"].Value = (string)changeTime;
                }
            }
            // Save rewrites the whole file from the loaded document, so all other content is kept.
            ConfigDoc.Save(configFilePath);
        }
    }
}
