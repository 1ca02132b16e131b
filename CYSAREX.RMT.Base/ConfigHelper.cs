using System;
using System.IO;
using System.Xml;

namespace CYSAREX.RMT.Base
{
    /// <summary>
    /// Remoting settings, read by ReadXMLConfig from Remoting.Config in the application folder (the file
    /// the updater writes with WriteXMLConfig and copies into each client version folder): one element
    /// per setting under the root, e.g. &lt;ServerName&gt;127.0.0.1&lt;/ServerName&gt;.
    /// Settings the file does not name keep their defaults.
    /// </summary>
    public static class ConfigHelper
    {
        public const string ConfigFileName = "Remoting.Config";

        public static string ChannelType = "tcp";
        public static string Formatter = "binary";
        public static string ServerName = "127.0.0.1";
        public static int Port = 8085;
        public static string IIsWebVirtualDir = "RemotingObject";
        public static int RemotingTimeOut = 60;
        /// <summary>The updater's channel choice (argument -F: "1" or "2"), kept for the client.</summary>
        public static string RMTChannel = "1";
        /// <summary>The server is on the local network (argument -N).</summary>
        public static bool Intranet = false;
        /// <summary>The Windows service the ERP server runs as (Register.exe restarts it after a registration).</summary>
        public static string ServiceName = "";

        /// <summary>The address the client reaches the server object at.</summary>
        public static string ServerURL
        {
            get { return String.Format("{0}://{1}:{2}/{3}", ChannelType, ServerName, Port, IIsWebVirtualDir); }
        }

        public static void ReadXMLConfig()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName);
            if (!File.Exists(path))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            ChannelType = Read(doc, "ChannelType", ChannelType);
            Formatter = Read(doc, "Formatter", Formatter);
            ServerName = Read(doc, "ServerName", ServerName);
            Port = int.Parse(Read(doc, "Port", Port.ToString()));
            IIsWebVirtualDir = Read(doc, "IIsWebVirtualDir", IIsWebVirtualDir);
            RemotingTimeOut = int.Parse(Read(doc, "RemotingTimeOut", RemotingTimeOut.ToString()));
            RMTChannel = Read(doc, "RMTChannel", RMTChannel);
            Intranet = bool.Parse(Read(doc, "Intranet", Intranet.ToString()));
            ServiceName = Read(doc, "ServiceName", ServiceName);
        }

        /// <summary>Writes the current settings to Remoting.Config, in the form ReadXMLConfig reads.</summary>
        public static void WriteXMLConfig()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("RemotingConfig");
            doc.AppendChild(root);
            string[][] values = {
                new[] { "ChannelType", ChannelType }, new[] { "Formatter", Formatter }, new[] { "ServerName", ServerName },
                new[] { "Port", Port.ToString() }, new[] { "IIsWebVirtualDir", IIsWebVirtualDir },
                new[] { "RemotingTimeOut", RemotingTimeOut.ToString() }, new[] { "RMTChannel", RMTChannel },
                new[] { "Intranet", Intranet.ToString() }, new[] { "ServiceName", ServiceName } };
            foreach (string[] v in values)
                root.AppendChild(doc.CreateElement(v[0])).InnerText = v[1];
            doc.Save(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName));
        }

        private static string Read(XmlDocument doc, string name, string fallback)
        {
            XmlNode node = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(name);
            return node == null ? fallback : node.InnerText.Trim();
        }
    }
}
