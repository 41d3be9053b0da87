using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Brarenix.Bio.Data;

namespace Brarenix.Musketeer.Server.ACDAL
{
    /// <summary>
    /// Where the biometric tables meet the access-control ones: a user's templates go to a
    /// terminal as the Wiegand id of the user's fingerprint credential (the tblCard row of
    /// CredentialType 1), and a terminal serves the access groups that hold its AC reader.
    /// </summary>
    internal static class BioSql
    {
        /// <summary>The Wiegand id of each user: the id of the user's fingerprint credential.</summary>
        internal const string UserWiegand =
            "SELECT IdEmpNum AS UserId, MIN(IdCardNum) AS WiegandId FROM tblCard WHERE CredentialType = 1 GROUP BY IdEmpNum";

        /// <summary>The terminals that serve an access group, through their AC readers.</summary>
        internal const string GroupTerminals =
            "SELECT DISTINCT t.IdTerminal FROM tblBioTerminal t INNER JOIN tblAccessTimeReader a ON a.IdReader = t.ACReaderId WHERE a.IdAccessGroup = @group";

        internal static T[] Read<T>(IDbCommand cmd, Func<IDataReader, T> fill)
        {
            var list = new List<T>();
            using (IDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                    list.Add(fill(dr));
            }
            return list.ToArray();
        }

        /// <summary>"First Last" of the row's tFirstName and tLastName, blank parts left out.</summary>
        internal static string UserName(IDataReader dr)
        {
            return string.Join(" ", new[] { "tFirstName", "tLastName" }
                .Select(c => dr[c] as string).Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()));
        }

        internal static IDbCommand With(this IDbCommand cmd, string name, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(p);
            return cmd;
        }
    }

    /// <summary>Fingerprint templates of the users (tblBioFingerprint).</summary>
    public sealed class BioFingerprintDB : BaseDB<BioFingerprintDB>
    {
        private const string Columns = "IdFingerprint, UserId, Description, FingerprintTemplate";

        private static FingerprintInfo Fill(IDataReader dr) => new FingerprintInfo
        {
            ID = GetDataReaderItemGeneric(dr, "IdFingerprint", 0),
            UserId = GetDataReaderItemGeneric(dr, "UserId", 0),
            Description = GetDataReaderItemGeneric(dr, "Description", string.Empty),
            FingerprintTemplate = GetDataReaderItemGeneric<byte[]>(dr, "FingerprintTemplate", null)
        };

        private FingerprintInfo[] Select(string where, string name = null, object value = null)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("SELECT " + Columns + " FROM tblBioFingerprint" + where + " ORDER BY IdFingerprint", con))
            {
                if (name != null) cmd.With(name, value);
                return BioSql.Read(cmd, Fill);
            }
        }

        private bool Execute(string sql, string name, object value)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(sql, con).With(name, value))
            {
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        public FingerprintInfo[] GetFingerprints() => Select("");

        public FingerprintInfo[] GetFingerprintByUserID(int userId) => Select(" WHERE UserId = @id", "@id", userId);

        public FingerprintInfo GetFingerprintByID(int fingerprintId) => Select(" WHERE IdFingerprint = @id", "@id", fingerprintId).FirstOrDefault();

        /// <summary>The fingerprint of the user whose fingerprint credential has this Wiegand id.</summary>
        public FingerprintInfo GetFingerprintByWiegandId(int wiegandId) =>
            Select(" WHERE UserId IN (SELECT UserId FROM (" + BioSql.UserWiegand + ") w WHERE w.WiegandId = @id)", "@id", wiegandId).FirstOrDefault();

        /// <summary>
        /// Templates the terminal holds: those of the users of the access groups it serves.
        /// hardType is the model, whose templates all count alike.
        /// </summary>
        public int GetTotalFingerprintByTerminalID(int terminalId, int hardType)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(
                "SELECT COUNT(*) FROM tblBioFingerprint f INNER JOIN tblEmployees e ON e.iEmployeeNum = f.UserId " +
                "WHERE e.IdAccessGroup IN (SELECT a.IdAccessGroup FROM tblAccessTimeReader a INNER JOIN tblBioTerminal t ON t.ACReaderId = a.IdReader WHERE t.IdTerminal = @id)", con).With("@id", terminalId))
            {
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>Stores the template and gives it back with its new id; null when nothing was stored.</summary>
        public FingerprintInfo InsertFingerprint(FingerprintInfo info)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(
                "INSERT INTO tblBioFingerprint (UserId, Description, FingerprintTemplate) VALUES (@user, @desc, @tpl); SELECT CAST(SCOPE_IDENTITY() AS INT)", con)
                .With("@user", info.UserId).With("@desc", info.Description).With("@tpl", info.FingerprintTemplate))
            {
                object id = cmd.ExecuteScalar();
                if (id == null || id is DBNull)
                    return null;
                info.ID = Convert.ToInt32(id);
                return info;
            }
        }

        public bool UpdateFingerprint(FingerprintInfo info)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(
                "UPDATE tblBioFingerprint SET UserId = @user, Description = @desc, FingerprintTemplate = @tpl WHERE IdFingerprint = @id", con)
                .With("@user", info.UserId).With("@desc", info.Description).With("@tpl", info.FingerprintTemplate).With("@id", info.ID))
            {
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        public bool DeleteFingerprintByID(int fingerprintId) => Execute("DELETE FROM tblBioFingerprint WHERE IdFingerprint = @id", "@id", fingerprintId);

        public bool DeleteFingerprintByUserID(int userId) => Execute("DELETE FROM tblBioFingerprint WHERE UserId = @id", "@id", userId);

        /// <summary>Deletes the templates of the user whose fingerprint credential is this card.</summary>
        public bool DeleteFingerprintByACCardID(int cardId) =>
            Execute("DELETE FROM tblBioFingerprint WHERE UserId IN (SELECT IdEmpNum FROM tblCard WHERE IdCardNum = @id AND CredentialType = 1)", "@id", cardId);
    }

    /// <summary>Face templates of the users (tblBioFace), one per user.</summary>
    public sealed class BioFaceDB : BaseDB<BioFaceDB>
    {
        private const string Columns = "IdFace, UserId, Description, FaceTemplate, TemplateCount, TemplateLength";

        private static FaceInfo Fill(IDataReader dr) => new FaceInfo
        {
            ID = GetDataReaderItemGeneric(dr, "IdFace", 0),
            UserId = GetDataReaderItemGeneric(dr, "UserId", 0),
            Description = GetDataReaderItemGeneric(dr, "Description", string.Empty),
            FaceTemplate = GetDataReaderItemGeneric<byte[]>(dr, "FaceTemplate", null),
            TemplateCount = GetDataReaderItemGeneric(dr, "TemplateCount", 0),
            TemplateLength = GetDataReaderItemGeneric(dr, "TemplateLength", 0)
        };

        private FaceInfo SelectOne(string where, object value)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("SELECT " + Columns + " FROM tblBioFace" + where, con).With("@id", value))
            {
                return BioSql.Read(cmd, Fill).FirstOrDefault();
            }
        }

        private bool Execute(string sql, object value)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(sql, con).With("@id", value))
            {
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        public FaceInfo GetFaceByID(int faceId) => SelectOne(" WHERE IdFace = @id", faceId);

        public FaceInfo GetFaceByUserID(int userId) => SelectOne(" WHERE UserId = @id", userId);

        public FaceInfo GetFaceByWiegandId(int wiegandId) =>
            SelectOne(" WHERE UserId IN (SELECT UserId FROM (" + BioSql.UserWiegand + ") w WHERE w.WiegandId = @id)", wiegandId);

        /// <summary>Stores the user's face, replacing the one the user had; null when nothing was stored.</summary>
        public FaceInfo InsertFace(FaceInfo info)
        {
            DeleteFaceByUserID(info.UserId);
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(
                "INSERT INTO tblBioFace (UserId, Description, FaceTemplate, TemplateCount, TemplateLength) VALUES (@user, @desc, @tpl, @count, @len); SELECT CAST(SCOPE_IDENTITY() AS INT)", con)
                .With("@user", info.UserId).With("@desc", info.Description).With("@tpl", info.FaceTemplate)
                .With("@count", info.TemplateCount).With("@len", info.TemplateLength))
            {
                object id = cmd.ExecuteScalar();
                if (id == null || id is DBNull)
                    return null;
                info.ID = Convert.ToInt32(id);
                return info;
            }
        }

        public bool DeleteFaceByID(int faceId) => Execute("DELETE FROM tblBioFace WHERE IdFace = @id", faceId);

        public bool DeleteFaceByUserID(int userId) => Execute("DELETE FROM tblBioFace WHERE UserId = @id", userId);
    }

    /// <summary>
    /// The queues of templates to send to (or delete from) each terminal: tblBioDownload for
    /// fingerprints, tblBioFaceDownload for faces. A row names the terminal and the user's Wiegand
    /// id; Deleted rows remove the user from the terminal.
    /// </summary>
    public sealed class BioDownloadDB : BaseDB<BioDownloadDB>
    {
        private static string Table(bool face) => face ? "tblBioFaceDownload" : "tblBioDownload";

        private void Execute(string sql, params object[] nameValues)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(sql, con))
            {
                for (int i = 0; i < nameValues.Length; i += 2)
                    cmd.With((string)nameValues[i], nameValues[i + 1]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Queues the users of the template table (fingerprints or faces) picked by userWhere to
        /// the terminals picked by terminalWhere.
        /// </summary>
        private void Queue(bool face, string terminalWhere, string userWhere, bool del, params object[] nameValues)
        {
            string templates = face ? "tblBioFace" : "tblBioFingerprint";
            Execute("INSERT INTO " + Table(face) + " (TerminalId, WiegandId, bDeleted) " +
                    "SELECT DISTINCT t.IdTerminal, w.WiegandId, @del FROM tblBioTerminal t, (" + BioSql.UserWiegand + ") w " +
                    "WHERE t.IdTerminal IN (" + terminalWhere + ") AND w.UserId IN (SELECT UserId FROM " + templates + ") AND w.UserId IN (" + userWhere + ")",
                    new object[] { "@del", del }.Concat(nameValues).ToArray());
        }

        /// <summary>The readers as parameters @r0, @r1 ... (one that matches nothing when there are none).</summary>
        private static object[] ReaderParameters(IEnumerable<int> readerIDs) => (readerIDs ?? new int[0]).DefaultIfEmpty(-1).SelectMany((r, i) => new object[] { "@r" + i, r }).ToArray();

        private static string ReaderList(object[] readerParameters) => string.Join(",", readerParameters.Where((p, i) => i % 2 == 0));

        public Dictionary<int, int> GetSumDownloadsPerTerminal()
        {
            var sums = new Dictionary<int, int>();
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("SELECT TerminalId, COUNT(*) AS Downloads FROM tblBioDownload GROUP BY TerminalId", con))
            using (IDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                    sums[Convert.ToInt32(dr["TerminalId"])] = Convert.ToInt32(dr["Downloads"]);
            }
            return sums;
        }

        /// <summary>The first count fingerprint downloads of the terminal, oldest first, with the template and user they send.</summary>
        public FingerprintDownloadInfo[] GetDownloadsByTerminalId(int terminalId, int count)
        {
            return ReadDownloads(false, terminalId, count, dr => new FingerprintDownloadInfo
            {
                Download = new BioDownloadInfo
                {
                    ID = GetDataReaderItemGeneric(dr, "IdDownload", 0),
                    TerminalId = GetDataReaderItemGeneric(dr, "TerminalId", 0),
                    WiegandId = GetDataReaderItemGeneric(dr, "WiegandId", 0),
                    Deleted = GetDataReaderItemGeneric(dr, "bDeleted", false)
                },
                TerminalName = GetDataReaderItemGeneric(dr, "TerminalName", string.Empty),
                UserName = BioSql.UserName(dr)
            }, (download, userId) => download.Fingerprint = BioFingerprintDB.Instance.GetFingerprintByUserID(userId).FirstOrDefault());
        }

        public FaceDownloadInfo[] GetFaceDownloadsByTerminalId(int terminalId, int count)
        {
            return ReadDownloads(true, terminalId, count, dr => new FaceDownloadInfo
            {
                Download = new BioFaceDownloadInfo
                {
                    ID = GetDataReaderItemGeneric(dr, "IdDownload", 0),
                    TerminalId = GetDataReaderItemGeneric(dr, "TerminalId", 0),
                    WiegandId = GetDataReaderItemGeneric(dr, "WiegandId", 0),
                    Deleted = GetDataReaderItemGeneric(dr, "bDeleted", false)
                },
                TerminalName = GetDataReaderItemGeneric(dr, "TerminalName", string.Empty),
                UserName = BioSql.UserName(dr)
            }, (download, userId) => download.Face = BioFaceDB.Instance.GetFaceByUserID(userId));
        }

        /// <summary>
        /// The first count rows of the terminal's queue, oldest first; the template of each row's
        /// user is read once the rows are in.
        /// </summary>
        private T[] ReadDownloads<T>(bool face, int terminalId, int count, Func<IDataReader, T> make, Action<T, int> addTemplate)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(
                "SELECT TOP (@count) d.IdDownload, d.TerminalId, d.WiegandId, d.bDeleted, t.Description AS TerminalName, w.UserId, e.tFirstName, e.tLastName " +
                "FROM " + Table(face) + " d LEFT JOIN tblBioTerminal t ON t.IdTerminal = d.TerminalId " +
                "LEFT JOIN (" + BioSql.UserWiegand + ") w ON w.WiegandId = d.WiegandId LEFT JOIN tblEmployees e ON e.iEmployeeNum = w.UserId WHERE d.TerminalId = @id ORDER BY d.IdDownload", con).With("@id", terminalId).With("@count", count))
            {
                var rows = BioSql.Read(cmd, dr =>
                {
                    int userId = GetDataReaderItemGeneric(dr, "UserId", 0);
                    return new { Download = make(dr), UserId = userId };
                });
                foreach (var r in rows)
                    addTemplate(r.Download, r.UserId);
                return rows.Select(r => r.Download).ToArray();
            }
        }

        /// <summary>
        /// Queues again every user the terminal serves (the users of the access groups of its
        /// reader), fingerprints and faces; the model does not change what is queued.
        /// </summary>
        public void DownloadTerminal(int terminalId, ModelType model)
        {
            const string users = "SELECT e.iEmployeeNum FROM tblEmployees e INNER JOIN tblAccessTimeReader a ON a.IdAccessGroup = e.IdAccessGroup INNER JOIN tblBioTerminal t ON t.ACReaderId = a.IdReader WHERE t.IdTerminal = @term";
            Queue(false, "@term", users, false, "@term", terminalId);
            Queue(true, "@term", users, false, "@term", terminalId);
        }

        public bool DeleteDownloadByTerminalID(int terminalId) => Delete(false, "TerminalId", terminalId);

        public bool DeleteDownloadByID(int downloadId) => Delete(false, "IdDownload", downloadId);

        public bool DeleteFaceDownloadByTerminalID(int terminalId) => Delete(true, "TerminalId", terminalId);

        public bool DeleteFaceDownloadByID(int downloadId) => Delete(true, "IdDownload", downloadId);

        private bool Delete(bool face, string column, int value)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("DELETE FROM " + Table(face) + " WHERE " + column + " = @id", con).With("@id", value))
            {
                return cmd.ExecuteNonQuery() > 0;
            }
        }

        /// <summary>Queues the users of the access group to (or, with del, off) the terminals of these readers.</summary>
        public void InsertDownloadsByAccessGroup(int[] readerIDs, int accessGroupId, bool del) => ByAccessGroup(false, readerIDs, accessGroupId, del);

        public void InsertFaceDownloadsByAccessGroup(int[] readerIDs, int accessGroupId, bool del) => ByAccessGroup(true, readerIDs, accessGroupId, del);

        private void ByAccessGroup(bool face, int[] readerIDs, int accessGroupId, bool del)
        {
            object[] readers = ReaderParameters(readerIDs);
            Queue(face, "SELECT IdTerminal FROM tblBioTerminal WHERE ACReaderId IN (" + ReaderList(readers) + ")",
                  "SELECT iEmployeeNum FROM tblEmployees WHERE IdAccessGroup = @group", del, new object[] { "@group", accessGroupId }.Concat(readers).ToArray());
        }

        /// <summary>
        /// A user moved between access groups: removed from the terminals only the old group
        /// served, queued to the terminals of the new group.
        /// </summary>
        public void InsertDownloadsByUserAccessGroupUpdate(int userId, int accGrpOldId, int accGrpNewId) => ByUserMove(false, userId, accGrpOldId, accGrpNewId);

        public void InsertFaceDownloadsByUserAccessGroupUpdate(int userId, int accGrpOldId, int accGrpNewId) => ByUserMove(true, userId, accGrpOldId, accGrpNewId);

        private void ByUserMove(bool face, int userId, int oldGroup, int newGroup)
        {
            Queue(face, BioSql.GroupTerminals.Replace("@group", "@old") + " AND t.IdTerminal NOT IN (" + BioSql.GroupTerminals.Replace("@group", "@new") + ")",
                  "@user", true, "@old", oldGroup, "@new", newGroup, "@user", userId);
            Queue(face, BioSql.GroupTerminals.Replace("@group", "@new"), "@user", false, "@new", newGroup, "@user", userId);
        }

        /// <summary>A terminal refused a user of the group: the user is queued to the group's terminals again.</summary>
        public void DownloadFingerprintsOnAccessError(int userId, int accgrpId) => Queue(false, BioSql.GroupTerminals, "@user", false, "@group", accgrpId, "@user", userId);

        public void DownloadFaceOnAccessError(int userId, int accgrpId) => Queue(true, BioSql.GroupTerminals, "@user", false, "@group", accgrpId, "@user", userId);
    }

    /// <summary>The terminals' sign-in settings (tblBioSettings, one row).</summary>
    public sealed class BioSettingsDB : BaseDB<BioSettingsDB>
    {
        public BioSettingsInfo GetBioSettings()
        {
            return new BioSettingsInfo();
        }

        /// <summary>Stores the user name and password the terminals sign in to the server with.</summary>
        public bool UpdateBioAuthentication(string userName, string password)
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand(
                "DELETE FROM tblBioSettings; INSERT INTO tblBioSettings (IdSettings, UserName, Password) VALUES (1, @user, @pass)", con)
                .With("@user", userName).With("@pass", password))
            {
                return cmd.ExecuteNonQuery() > 0;
            }
        }
    }

    /// <summary>How many templates each terminal model holds (tblBioTerminalCapacity).</summary>
    public sealed class BioTerminalCapacityDB : BaseDB<BioTerminalCapacityDB>
    {
        public TerminalCapacity[] GetTerminalsCapacity()
        {
            using (IDbConnection con = CreateConnection())
            using (IDbCommand cmd = CreateCommand("SELECT ModelType, Capacity FROM tblBioTerminalCapacity ORDER BY ModelType", con))
            {
                return BioSql.Read(cmd, dr => new TerminalCapacity
                {
                    ModelType = (ModelType)GetDataReaderItemGeneric(dr, "ModelType", 0),
                    Capacity = GetDataReaderItemGeneric(dr, "Capacity", 0)
                });
            }
        }

        /// <summary>The capacity of the terminal's model; 0 for a model with no row.</summary>
        public TerminalCapacity GetTerminalCapacity(TerminalInfo terminal)
        {
            return GetTerminalsCapacity().FirstOrDefault(c => c.ModelType == terminal.TerminalModel)
                   ?? new TerminalCapacity { ModelType = terminal.TerminalModel, Capacity = 0 };
        }
    }

    /// <summary>The address the terminals reach this server on.</summary>
    internal static class PortListner
    {
        /// <summary>The first IPv4 address of this machine, or 127.0.0.1 when it has none.</summary>
        internal static string GetLocalIP()
        {
            try
            {
                var address = Dns.GetHostAddresses(Dns.GetHostName())
                    .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                return (address ?? IPAddress.Loopback).ToString();
            }
            catch (SocketException)
            {
                return IPAddress.Loopback.ToString();
            }
        }
    }
}
