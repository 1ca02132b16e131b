/*
 * Sets up a .NET Remoting client: ClientStart reads configuration, builds a formatter pair and a
 * channel, registers the channel and gets a proxy to the remote IRemotingObject at a URL built
 * from the configuration. The proxy, the channel and the running flag live in static fields shared
 * by every caller in the process. RequestRemoteServer forwards each data request through that
 * proxy, so ClientStart must have succeeded first. ClientStop stops listening on the channel and
 * unregisters it.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;

using CYSAREX.Data.Contants;
using CYSAREX.RMT.Base;

namespace ZalveZa.Client
{
	public class ClientHelper
	{	
		#region 变量集
		/// <summary>
		/// Proxy returned by Activator.GetObject; it stays null until ClientStart reaches that
		/// step.
		/// </summary>
		private static IRemotingObject remoteObject;  //远程对象
		private static IChannel channel;            //管道对象    
		private static bool isRunning = false;
		#endregion

        #region 开启、关闭远程服务
		
        /// <summary>
        /// 开启远程服务
        /// </summary>
		public static void ClientStart()
		{
            //定义标志性变量
            bool started = false;
			try
			{                    
              // 读配置文件信息
                   CYSAREX.RMT.Base.ConfigHelper.ReadXMLConfig();    
                
                //建立服务连接的属性集
                IDictionary properties = new Hashtable();
                // Port 0 lets the channel pick any free local port.
                properties["port"] = 0;
                // A timestamp to the millisecond plus the hash code of this table gives each
                // channel a unique name, because ChannelServices refuses two registered channels
                // with the same name.
                properties["name"] = "tcp" + System.DateTime.Now.ToString( "yyyyMMddHHmmssfff" ) + ( properties.GetHashCode() ).ToString();
                // The configured value is in seconds and the channel expects milliseconds, so 30
                // becomes 30000.
                properties["timeout"] = ConfigHelper.RemotingTimeOut * 1000;
        
                //建立通道客户端event sink
                IClientChannelSinkProvider clientSink = null;    
                //建立通道服务端event sink
                IServerChannelSinkProvider serverSink = null;
                string formatter = ( string )ConfigHelper.Formatter;
                if( formatter != null )
                {
                    if( formatter == "binary" )
                    {
                        clientSink = new BinaryClientFormatterSinkProvider();
                        BinaryServerFormatterSinkProvider binarySS = new BinaryServerFormatterSinkProvider();
                        // TypeFilterLevel.Low limits which types the server sink will deserialize
                        // from incoming messages.
                        binarySS.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                        serverSink = binarySS;
                    }
                    else if( formatter == "soap" )
                    {
                        clientSink = new SoapClientFormatterSinkProvider();
                        SoapServerFormatterSinkProvider soapSS = new SoapServerFormatterSinkProvider();
                        soapSS.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                        serverSink = soapSS;
                    }
                }
                // A formatter value other than binary or soap, or no value at all, leaves a sink
                // null, and the SOAP pair is used instead.
                if( ( clientSink == null ) || ( serverSink == null ) )
                {
                    clientSink = new SoapClientFormatterSinkProvider();
                    SoapServerFormatterSinkProvider soapSS = new SoapServerFormatterSinkProvider();
                    soapSS.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                    serverSink = soapSS;
                }         
        
                //建立符合我们开启的远程服务类型的通道
                channel = null;
                string channelType = ( string )ConfigHelper.ChannelType;
                if( channelType != null )
                {
                    if( channelType == "ipc" )
                    {
                        channel = new IpcChannel( properties, clientSink, serverSink );
                    }
                    else if( channelType == "tcp" )
                    {
                        channel = new TcpChannel( properties, clientSink, serverSink );
                    }
                    else if( channelType == "http" )
                    {
                        channel = new HttpChannel( properties, clientSink, serverSink );
                    }
                }
                // A missing or unknown channel type falls back to HTTP.
                if( channel == null )
                    channel = new HttpChannel( properties, clientSink, serverSink );

                ChannelServices.RegisterChannel( channel, false );
                // This is set only after registration succeeds, so the catch block unregisters
                // only a channel that was actually registered.
                started = true;

                string url = String.Format( "{0}://{1}:{2}/{3}", channelType, ConfigHelper.ServerName, ConfigHelper.Port,ConfigHelper.IIsWebVirtualDir );

                // GetObject only builds a proxy for the URL; the server is first contacted on the
                // first call through it.
                remoteObject = ( CYSAREX.RMT.Base.IRemotingObject )Activator.GetObject( typeof( CYSAREX.RMT.Base.IRemotingObject), url );  
                isRunning = true;
                }
			catch( Exception e )
			{
				if( started )
				{
                    ClientStop();
				}
				throw e;
			}
		}
           
		/// <summary>
		/// 关闭远程服务
		/// </summary>
        public static void ClientStop()
		{
			// The channel is at most one of these three types, so only its matching StopListening
			// runs.
			TcpChannel tcp = channel as TcpChannel;
			if(tcp != null)	
				tcp.StopListening(null);
			HttpChannel http = channel as HttpChannel;
			if(http != null)	
				http.StopListening(null);
			IpcChannel ipc = channel as IpcChannel;
			if(ipc != null)	
				ipc.StopListening(null);

			// Unregistering fails when, for instance, no channel was registered; that exception is
			// swallowed so it does not reach the caller.
			try 
			{
				ChannelServices.UnregisterChannel(channel);
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// 远程服务是否开启
        /// </summary>
        public static bool ClientRunning
        {
            get
            {
                return isRunning;
            }

        }
        #endregion
        
        /// <summary>
        /// 处理用户发送的客户端请求
        /// </summary>
        public static byte[] RequestRemoteServer( string DBID,long SessionID ,string TableName,string ConnectionStr,int WSType,byte[] CommandBytes,out enDataProxyError ErrorDataProxy ,out int ErrorDataBase ,out string ErrorDescription,out int ErrorRowIndex)
        {
            int intErrorDataProxy=0 ;
            // Uses the proxy set by ClientStart; the remote side reports the data-proxy error as
            // an int, which is cast to enDataProxyError for the caller, while the other out values
            // pass straight through.
            byte[] temp=remoteObject.RequestDirect( DBID,SessionID ,TableName,ConnectionStr,WSType,CommandBytes,out intErrorDataProxy ,out ErrorDataBase ,out ErrorDescription,out ErrorRowIndex);
            ErrorDataProxy=(enDataProxyError)intErrorDataProxy;
            return temp;
        }
        
	}

}
