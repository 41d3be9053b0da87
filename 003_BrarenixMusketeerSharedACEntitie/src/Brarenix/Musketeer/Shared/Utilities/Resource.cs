namespace Brarenix.Musketeer.Shared.Utilities
{
    /// <summary>
    /// Names of shared resources the client looks up.
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// Enumerator names in the shared XmlEnumerator.xml, for XmlEnumerator(name).
        /// </summary>
        public static class XML
        {
            public const string xmleInOutStatus = "xmleInOutStatus";
            public const string xmleInputArmed = "xmleInputArmed";
            public const string xmleManualStatus = "xmleManualStatus";
            public const string xmleNetworkStatus = "xmleNetworkStatus";
            public const string xmleOperationMode = "xmleOperationMode";
        }
    }
}
