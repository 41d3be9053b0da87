namespace Brarenix.Musketeer.Server
{
    /// <summary>
    /// Controller models by their catalogue names, as the firmware file check names them: legacy
    /// one-, two- and four-door controllers, the B series and the 825 and 805 families.
    /// </summary>
    public enum eACType
    {
        ACLegacySC100,
        ACLegacyDX100,
        ACLegacySC200,
        ACLegacyDX200,
        ACLegacyArc200,
        ACLegacyAVA200,
        ACLegacyMx210,
        ACLegacyIO410,
        ACLegacySC400,
        ACLegacyDX400,
        ACLegacyArc400,
        ACLegacyMx420,
        ACLegacyIO840,
        ACLegacyAVA400,
        AC215bDX100,
        AC215bSC100,
        ACM825,
        AC825,
        AC825SIO,
        AC825IO,
        AC825IONE,
        AC805,
        AC805SIO,
        AC805IO,
        AC805ARCTIC,
    }
}
