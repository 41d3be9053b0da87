namespace Brarenix.Musketeer.Shared.Utilities
{
    /// <summary>
    /// Column names of the panel membership rows of outputs and output groups (tblOutputPanel).
    /// </summary>
    public static class MSConst
    {
        public const string ROW_ID = "ID";
        public const string ROW_ID_NETWORK = "IdNetwork";
        public const string ROW_ID_OUTPUT = "IdOutput";
        public const string ROW_ID_OUTPUT_GROUP = "IdOutputGroup";
        public const string ROW_ID_PANEL = "IdPanel";
    }
}
