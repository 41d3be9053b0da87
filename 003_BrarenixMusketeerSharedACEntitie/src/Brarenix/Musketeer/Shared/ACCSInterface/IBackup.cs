/*
 * Declares the upkeep of the server's database, reached through IACCSService. It covers backup to
 * a path, import, clearing, shrinking and copying. It also answers queries about the version, the
 * directory, the machine name, the SQL rights and the size.
 */
using System;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Shared.ACCSInterface
{
    /// <summary>
    /// Backup, import, clearing and upkeep of the server's database.
    /// </summary>
    public interface IBackup
    {
        void BackupNow(string path, string filepref);
        void ClearNow();
        void ClearEventsNow(DateTime until, string path);
        BackupInfo[] GetBackups();
        int GetDataBaseVersion();
        bool GetConnectionCreated();
        string GetServerDirectory();
        string GetServerPCName();
        SqlRightsInfo GetSqlRights();
        /// <summary>
        /// The path comes with two bool flags, configonly and nomessage.
        /// </summary>
        void ImportNow(string path, bool configonly, bool nomessage);
        void ImportEarlierDBAS525(string path, string photofolder);
        void ImportEarlierDBAxTraxNG(string path, string photofolder);
        void UpdateBackup(BackupInfo info);
        void CopyDBNow(string newName);
        /// <summary>
        /// Returns the size as a string, not a number.
        /// </summary>
        string GetDBSize();
        void ShrinkNow();
    }
}
