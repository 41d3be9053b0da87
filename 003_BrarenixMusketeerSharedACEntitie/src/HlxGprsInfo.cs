/*
 * Holds the GPRS connection settings: access point, credentials, server address and ports, with
 * defaults from the constructor. The server address is stored as a list of bytes in wIp, and
 * IPAddress reads and writes the dotted form of its first four entries. With
 * DataContractSerializer, Order puts wIp first and IPAddress after it, so the string is written
 * into the list that was already read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    [Serializable]
    [DataContract]
    public sealed class HlxGprsInfo : BaseEntityInfo
    {
        #region Properties

        [DataMember]
        public String tAPN { get; set; }

        [DataMember]
        public String tUserName { get; set; }

        [DataMember]
        public String tPassword { get; set; }

        [DataMember(Order = 0)]
        public List<byte> wIp { get; set; }

        [DataMember]
        public int iServerPort { get; set; }

        [DataMember]
        public int iListenPort { get; set; }

        [DataMember(Order = 1)]
        public String IPAddress
        {
            get { return wIp[0].ToString() + "." + wIp[1].ToString() + "." + wIp[2].ToString() + "." + wIp[3].ToString(); }

            set {
                var ip = value.Split('.');
                if (ip.Length == 4)
                {
                    for (var i = 0; i < ip.Length; i++)
                    {
                        wIp[i] = Byte.Parse(ip[i]);
                    }
                }
            }
        }
        #endregion Properties

        #region Constructors

        public HlxGprsInfo()
        {
            tAPN = "uinternet";
            tUserName = "";
            tPassword = "";
            wIp = new List<byte>(new byte[] { 192, 168, 10, 10 });
            iServerPort = 1545;
            iListenPort = 200;
        }

        #endregion Constructors

        #region public methods

        public override string FieldDescription(string field, int ind)
        {
            switch (field)
            {
                case "tAPN": return Strings.strAPN;
                case "tUserName" : return Strings.strUser_name;
                case "tPassword": return Strings.strPassword;
                case "wIp" :
                case "IPAddress": return Strings.strServerIPAddress;
                case "iServerPort": return Strings.strServer_port;
                case "iListenPort": return Strings.strListen_port;
            }
            return base.FieldDescription(field, ind);
        }

        public override object Clone()
        {
            var ret = (HlxGprsInfo)base.Clone();
            // Gives the clone its own byte list, so writing IPAddress on one object leaves the
            // other object's address unchanged.
            ret.wIp = wIp == null ? null : new List<byte>(wIp);
            return ret;
        }
        #endregion
    }
}
