using System.Runtime.Serialization;

namespace Brarenix.Musketeer.Shared.ACEntities
{
    /// <summary>
    /// Login credentials for a VallaFen server, both starting as empty strings.
    /// </summary>
    [DataContract, System.Serializable]
    public sealed class VallaFenServerInfo : BaseEntityInfo
    {
        public VallaFenServerInfo() : base()
        {
            tVallaFenPassword = "";
            tVallaFenUserName = "";
        }

        [DataMember]
        public string tVallaFenPassword { get; set; }

        [DataMember]
        public string tVallaFenUserName { get; set; }
    }
}
