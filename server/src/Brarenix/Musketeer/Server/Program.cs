using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Threading.Tasks;
using Brarenix.Bio.Core;
using Brarenix.Bio.SDK8000.Network;
using Brarenix.Bio.Service;
using Brarenix.Bio.Terminal;
using Brarenix.Musketeer.Server.ACDAL;
using Brarenix.Musketeer.Server.ACDAL.Bio;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.RILShared;
using ServiceConsumptionObject;

namespace Brarenix.Musketeer.Server
{
    /// <summary>
    /// The server's start: the database from the config file, the object that implements the
    /// contracts published over a .NET Remoting TCP channel where the client and the watchdog
    /// look for it, the biometric terminals' services, and then it runs until stopped.
    ///
    ///   mono Brarenix.Musketeer.Server.exe [port] [connection string]
    ///   defaults: appSettings ServerPort (8093) and connectionStrings AxTraxNG of the config file
    /// </summary>
    public static class Program
    {
        public const string ConnectionStringName = "AxTraxNG";

        /// <summary>
        /// The key of the settings file by which the watchdog asks for a clear database at the
        /// next start, and the one where the server names its database.
        /// </summary>
        public const string RestoreClearDBKey = "RestoreClearDB";
        public const string DatabaseKey = "database";

        public static int Main(string[] args)
        {
            string address = ConfigurationManager.AppSettings[AbsServiceHandling.AddressKey];
            if (String.IsNullOrEmpty(address))
                address = "127.0.0.1";
            int port;
            if (args.Length > 0)
                port = Int32.Parse(args[0]);
            else if (!Int32.TryParse(ConfigurationManager.AppSettings[AbsServiceHandling.PortKey], out port))
                port = AbsServiceHandling.DefaultPort;
            string connection = args.Length > 1 ? args[1] : ConfigurationManager.ConnectionStrings[ConnectionStringName]?.ConnectionString;

            try
            {
                ServerDB server = Start(address, port, connection);
                Console.WriteLine("Server listening on " + address + ":" + port + ", database " + (BaseDB.ConnectionCreated ? "connected" : "not connected"));
                Console.Out.Flush();

                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
                RemotingServices.Disconnect(server);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                return 1;
            }
        }

        /// <summary>
        /// Opens the database, publishes the server's object at tcp://address:port/ACCSService and
        /// starts the terminals. A database that cannot be reached leaves the server running: the
        /// consumers learn it from Backup.GetConnectionCreated. Asked by the settings file, the
        /// database is first built again from the schema (Schema.sql beside the server).
        /// </summary>
        public static ServerDB Start(string address, int port, string connectionString)
        {
            BaseDB.MyConnectionString = connectionString;
            BaseDB.MasterConnectionString = new SqlConnectionStringBuilder(connectionString) { InitialCatalog = "master" }.ConnectionString;
            try
            {
                WriteSetting(DatabaseKey, BackupDB.Instance.GetDatabaseName());
                string clear = ReadSetting(RestoreClearDBKey);
                if (clear == "1" || "true".Equals(clear, StringComparison.OrdinalIgnoreCase))
                {
                    BackupDB.Instance.CreateClearDB(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
                    WriteSetting(RestoreClearDBKey, "0");
                    RILCommonDebug.DBG("Database built again from the schema", true);
                }
            }
            catch (Exception ex)
            {
                // The key stays: the next start tries again.
                RILCommonDebug.ErrorLog(ex, true);
            }
            try
            {
                // The first connection tells whether the database is there (BaseDB.ConnectionCreated).
                BaseDB.CurLanguage = RunDB.Instance.GetRun().iLanguage;
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            // The address the panels are given: the watchdog's StaticIP when set, else the one the
            // server listens on.
            string staticIP = ReadSetting("StaticIP");
            ServerDB server = new ServerDB(String.IsNullOrEmpty(staticIP) ? address : staticIP);
            ServerDBProvider.Current.SetDBContext(server);

            try
            {
                RegisterBioServices();
                StartTerminals();
            }
            catch (Exception ex)
            {
                // The terminals need the database; the server answers without them.
                RILCommonDebug.ErrorLog(ex, true);
            }

            IDictionary props = new Hashtable();
            props["port"] = port;
            props["name"] = "ACCS";
            props["bindTo"] = address;
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider), false);
            RemotingServices.Marshal(server, AbsServiceHandling.ServiceUri, typeof(IACCSService));

            BaseDB.Started = true;
            return server;
        }

        /// <summary>
        /// A value of the server's settings file that the watchdog edits ("key=value" lines;
        /// ServerSettingsFile, Server.ini beside the server unless a full path is given); null
        /// when the file or the key is missing.
        /// </summary>
        public static string ReadSetting(string key)
        {
            if (!File.Exists(SettingsFile))
                return null;
            foreach (string line in File.ReadAllLines(SettingsFile))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && line.Substring(0, eq).Trim() == key)
                    return line.Substring(eq + 1).Trim();
            }
            return null;
        }

        /// <summary>
        /// Writes one key of the settings file: its line replaced, or added at the end; the other
        /// lines stay as they are.
        /// </summary>
        public static void WriteSetting(string key, string value)
        {
            List<string> lines = File.Exists(SettingsFile) ? File.ReadAllLines(SettingsFile).ToList() : new List<string>();
            int at = lines.FindIndex(line => line.IndexOf('=') > 0 && line.Substring(0, line.IndexOf('=')).Trim() == key);
            if (at < 0)
                lines.Add(key + "=" + value);
            else
                lines[at] = key + "=" + value;
            File.WriteAllLines(SettingsFile, lines, new UTF8Encoding(false));
        }

        private static string SettingsFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ServerSettingsFile"] ?? "Server.ini"); }
        }

        /// <summary>
        /// The services the terminal controllers resolve, in the order they need each other: the
        /// loggers first, since the others take the logger when they are made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RegisterBioServices()
        {
            BioServiceLocator.Instance.Register<IBioDBMessageLogger>(new BioDBMessageLogger());
            BioServiceLocator.Instance.Register<IBioLogger>(new BioLogger());
            BioServiceLocator.Instance.Register<IBioDBService>(BioDBService.Instance);
            BioServiceLocator.Instance.Register<ITerminal8000Service>(new Terminal8000Service());
            BioServiceLocator.Instance.Register<ITerminal9000Service>(new Brarenix.Bio.SDK9000.Terminal9000Service());
            BioServiceLocator.Instance.Register<IBioDiscoveryService>(new Bio8000DiscoveryService());
            BioServiceLocator.Instance.Register<IBioEnrollmentService>(new Bio8000EnrollmentService());
        }

        /// <summary>
        /// Kept apart from RegisterBioServices: the manager takes the logger when it is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void StartTerminals()
        {
            BioServiceLocator.Instance.Register<ITerminalsManager>(TerminalsManager.Instance);
            Task.Run(() =>
            {
                try
                {
                    TerminalsManager.Instance.Start();
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            });
        }
    }
}
