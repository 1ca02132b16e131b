using System;
using System.IO;
using System.Xml;

namespace CYSAREX.RMT.Base
{
    /// <summary>
    /// Remoting settings, read by ReadXMLConfig from RemotingConfig.xml in the application folder:
    /// one element per setting under the root, e.g. &lt;ServerName&gt;127.0.0.1&lt;/ServerName&gt;.
    /// Settings the file does not name keep their defaults.
    /// </summary>
    public static class ConfigHelper
    {
        public const string ConfigFileName = "RemotingConfig.xml";

        public static string ChannelType = "tcp";
        public static string Formatter = "binary";
        public static string ServerName = "127.0.0.1";
        public static int Port = 8085;
        public static string IIsWebVirtualDir = "RemotingObject";
        public static int RemotingTimeOut = 60;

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
        }

        private static string Read(XmlDocument doc, string name, string fallback)
        {
            XmlNode node = doc.DocumentElement == null ? null : doc.DocumentElement.SelectSingleNode(name);
            return node == null ? fallback : node.InnerText.Trim();
        }
    }
}
