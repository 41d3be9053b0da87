using System;
using System.Collections;
using System.Configuration;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization.Formatters;
using IMessage = System.Runtime.Remoting.Messaging.IMessage;
using Brarenix.Musketeer.Shared.ACCSInterface;

namespace ServiceConsumptionObject
{
    /// <summary>
    /// The client side of the connection to the server: the one object the server publishes,
    /// reached over a .NET Remoting TCP channel at the address and port that the program's config
    /// file names (appSettings ServerAddress and ServerPort).
    /// </summary>
    public abstract class AbsServiceHandling : IDisposable
    {
        /// <summary>
        /// The name the server publishes its object under.
        /// </summary>
        public const string ServiceUri = "ACCSService";
        public const int DefaultPort = 8093;
        public const string AddressKey = "ServerAddress";
        public const string PortKey = "ServerPort";
        /// <summary>
        /// The call-context entry that carries ConsumerName with every call, so the server knows
        /// which consumer calls (for example whose operator logs on).
        /// </summary>
        public const string ConsumerKey = "ConsumerName";

        private static readonly object channelLock = new object();
        private static TcpChannel channel;
        // One name for the whole process, so the pooling and the callback side speak for the same
        // consumer.
        private static readonly string consumerName = Environment.MachineName + "_" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// The server's object; every contract of the server is reached through it.
        /// </summary>
        public IACCSService _service;

        /// <summary>
        /// Raised with false when the server stops answering and with true when it answers again.
        /// </summary>
        public event Action<bool> ConnectionStatus;

        /// <summary>
        /// The name this client is known by on the server (its logon, its subscription).
        /// </summary>
        public string ConsumerName
        {
            get { return consumerName; }
        }

        protected bool Disposed { get; private set; }

        protected AbsServiceHandling()
        {
            RegisterChannel(0);
            object server = Activator.GetObject(typeof(IACCSService), ServiceUrl);
            _service = (IACCSService)new ConsumerProxy(server).GetTransparentProxy();
        }

        /// <summary>
        /// tcp://address:port/ACCSService, from the config file.
        /// </summary>
        public static string ServiceUrl
        {
            get
            {
                string address = ConfigurationManager.AppSettings[AddressKey];
                if (String.IsNullOrEmpty(address))
                    address = "localhost";
                int port;
                if (!Int32.TryParse(ConfigurationManager.AppSettings[PortKey], out port))
                    port = DefaultPort;
                return String.Format("tcp://{0}:{1}/{2}", address, port, ServiceUri);
            }
        }

        /// <summary>
        /// Registers the process's one TCP channel: port 0 for a consumer (it listens only for the
        /// server's callbacks), the published port for the server. Objects passed by reference
        /// (the callback) need the full type filter on both sides.
        /// </summary>
        public static void RegisterChannel(int port)
        {
            lock (channelLock)
            {
                if (channel != null)
                    return;
                IDictionary props = new Hashtable();
                props["port"] = port;
                props["name"] = "ACCS";
                BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
                channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider);
                ChannelServices.RegisterChannel(channel, false);
            }
        }

        protected void OnConnectionStatus(bool connected)
        {
            Action<bool> handler = ConnectionStatus;
            if (handler != null)
                handler(connected);
        }

        public virtual void Dispose()
        {
            Disposed = true;
        }

        /// <summary>
        /// Hands each call on to the server's object with ConsumerName in the call context.
        /// </summary>
        private sealed class ConsumerProxy : RealProxy
        {
            private readonly object server;

            public ConsumerProxy(object server)
                : base(typeof(IACCSService))
            {
                this.server = server;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                CallContext.LogicalSetData(ConsumerKey, consumerName);
                try
                {
                    object result = call.MethodBase.Invoke(server, call.Args);
                    return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException ex)
                {
                    return new ReturnMessage(ex.InnerException, call);
                }
            }
        }
    }
}
