using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Contract of the server implemented by AccGrpDB.
    /// </summary>
    public interface IAccessGrp
    {
        AccGrpInfo[] GetAccessGrp();
        AccGrpInfo GetAccessGrpById(int IdAccGrp);
        int InsertAccGrp(AccGrpInfo wAccGrp);
        void UpdateAccGrp(AccGrpInfo wAccGrp);
        void DeleteAccGrp(int wAccGrpID);
    }
}
