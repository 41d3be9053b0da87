using System.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// The detail rows of time-attendance previews (tblTADetail, keyed to their preview by
    /// IdPreview).
    /// </summary>
    public sealed class TADetailDB : BaseDB<TADetailDB>
    {
        /// <summary>Deletes the details of one preview; true when any row went.</summary>
        public bool DeleteDetailByPreview(int idPreview)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("DELETE FROM tblTADetail WHERE IdPreview = @id", con))
            {
                cmd.Parameters.Add(CreateParameter("@id", idPreview));
                return cmd.ExecuteNonQuery() > 0;
            }
        }
    }
}
