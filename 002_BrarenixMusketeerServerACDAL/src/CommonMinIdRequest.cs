/*
 * Carries a table name and a field name together as a pair of strings.
 */
namespace Brarenix.Musketeer.Server.ACDAL
{
    internal sealed class CommonMinIdRequest
    {
        public string Table { get; set; }
        public string Field { get; set; }
    }
}
