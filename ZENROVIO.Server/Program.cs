using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace ZENROVIO.Server
{
    /// <summary>
    /// The server host: creates every BLL part's AssemblyStart (the ZENROVIO.BLL*.dll beside the exe), then
    /// publishes the IRemotingObject on the channel of its App.config. "-P&lt;port&gt;" overrides the port.
    /// </summary>
    public static class Program
    {
        /// <summary>The started parts, kept alive with their registry handlers.</summary>
        private static readonly List<object> s_Parts = new List<object>();

        public static int Main(string[] args)
        {
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "8085");
            foreach (string a in args)
                if (a.StartsWith("-P")) port = int.Parse(a.Substring(2));
            string channelType = ConfigurationManager.AppSettings["ChannelType"] ?? "tcp";
            string objectUri = ConfigurationManager.AppSettings["IIsWebVirtualDir"] ?? "RemotingObject";

            foreach (string part in StartParts())
                Console.WriteLine("BLL part: " + part);

            IDictionary properties = new Hashtable();
            properties["port"] = port;
            properties["bindTo"] = "127.0.0.1";
            properties["name"] = "ZENROVIO.Server";
            BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Low };
            BinaryClientFormatterSinkProvider client = new BinaryClientFormatterSinkProvider();
            IChannel channel = channelType == "http" ? (IChannel)new HttpChannel(properties, client, server) : new TcpChannel(properties, client, server);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(new RemotingObject(), objectUri, typeof(CYSAREX.RMT.Base.IRemotingObject));
            Console.WriteLine("ZENROVIO.Server listening at {0}://127.0.0.1:{1}/{2}", channelType, port, objectUri);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Creates the AssemblyStart of each BLL part that is built; returns what started or failed.</summary>
        private static List<string> StartParts()
        {
            List<string> started = new List<string>();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(dir, "ZENROVIO.BLL*.dll"))
            {
                if (Path.GetFileName(file) == "ZENROVIO.BLLCommon.dll") continue;
                try
                {
                    Type[] types;
                    try { types = Assembly.LoadFrom(file).GetTypes(); }
                    catch (ReflectionTypeLoadException ex) { types = ex.Types; }
                    foreach (Type t in types)
                    {
                        if (t == null || t.Name != "AssemblyStart" || t.GetConstructor(Type.EmptyTypes) == null) continue;
                        s_Parts.Add(Activator.CreateInstance(t));
                        started.Add(t.FullName);
                    }
                }
                catch (Exception ex)
                {
                    started.Add(Path.GetFileName(file) + " NOT started: " + ex.Message);
                }
            }
            return started;
        }
    }
}
