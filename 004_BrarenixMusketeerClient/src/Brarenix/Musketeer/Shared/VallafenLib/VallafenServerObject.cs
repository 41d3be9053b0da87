// The client's link to a Vallafen video server (a device: the vendor's viewer SDK is not here).
// Connect opens a TCP connection to the server's address; the cameras are the ones the server's
// records list. Live video has no source here (see LiveViewControl).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Shared.VallafenLib
{
    /// <summary>One camera of a connected video server.</summary>
    public class VallafenCameraObject
    {
        public VallafenCameraObject(CameraVallaFenInfo info)
        {
            Info = info;
        }

        public CameraVallaFenInfo Info { get; set; }
    }

    public class VallafenServerObject : IDisposable
    {
        /// <summary>The port the video server listens on.</summary>
        public const int ServerPort = 4242;

        private readonly Dictionary<int, CameraVallaFenInfo> cameras = new Dictionary<int, CameraVallaFenInfo>();
        private TcpClient connection;

        private VallafenServerObject(VallaFenServerInfo info, IEnumerable<CameraVallaFenInfo> serverCameras)
        {
            Info = info;
            foreach (var camera in serverCameras)
                cameras[camera.ID] = camera;
        }

        public VallaFenServerInfo Info { get; set; }

        public bool Connected
        {
            get { return connection != null && connection.Connected; }
        }

        /// <summary>The server's link object, or null when no server is given.</summary>
        public static VallafenServerObject CreateVallafenServer(VallaFenServerInfo info, CameraVallaFenInfo[] serverCameras)
        {
            return info == null ? null : new VallafenServerObject(info, serverCameras ?? new CameraVallaFenInfo[0]);
        }

        /// <summary>The camera named ident on this server, or null.</summary>
        public VallafenCameraObject this[string ident]
        {
            get
            {
                lock (cameras)
                {
                    var info = cameras.Values.FirstOrDefault(c => c.tCameraIdent == ident);
                    return info == null ? null : new VallafenCameraObject(info);
                }
            }
        }

        /// <summary>Starts connecting to the server's address; Connected tells when it is done.</summary>
        public void Connect()
        {
            Disconnect();
            var client = new TcpClient();
            connection = client;
            string address = Info.tDesc;
            Task.Run(() =>
            {
                try
                {
                    client.Connect(address, ServerPort);
                }
                catch (Exception ex)
                {
                    RILCommonDebug.ErrorLog(ex);
                }
            });
        }

        public void Disconnect()
        {
            var client = connection;
            connection = null;
            if (client != null)
                client.Close();
        }

        public void InsertCameraInfo(CameraVallaFenInfo info)
        {
            lock (cameras)
                cameras[info.ID] = info;
        }

        public void UpdateCameraInfo(CameraVallaFenInfo info)
        {
            lock (cameras)
                cameras[info.ID] = info;
        }

        public void DeleteCameraInfo(int id)
        {
            lock (cameras)
                cameras.Remove(id);
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
