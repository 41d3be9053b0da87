/*
 * Reads and writes named user-settings rows in tblUserSettings. Each public method passes a fixed,
 * parameterized SQL statement to one of two private helpers. One helper runs a reader and maps
 * each row to a UserSettingsInfo. The other runs a non-query and reports success when exactly one
 * row was affected. Both helpers open and dispose their own connection on every call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public sealed class UserSettingsDB : BaseDB<UserSettingsDB>, IUserSettingsService, IACComm
    {
        /// <summary>
        /// Returns true only when exactly one row was affected; for example, deleting an ID that
        /// does not exist returns false.
        /// </summary>
        private bool ExecuteNonQuery(string sqlCommand, params IDataParameter[] parameters)
        {
            using (IDbConnection conn = CreateConnection(nameof(ExecuteNonQuery)))
            using (IDbCommand command = CreateCommand(sqlCommand, conn))
            {
                // Add parameters
                if (parameters.Any())
                {
                    foreach (IDataParameter param in parameters)
                    {
                        command.Parameters.Add(param);
                    }
                }

                // Perform Command
                return command.ExecuteNonQuery() == 1;
            }
        }

        /// <summary>
        /// Always returns an array, which is empty when nothing matches, rather than null.
        /// </summary>
        private UserSettingsInfo[] GetUserSettingsInfoByQuery(string sqlCommand, params IDataParameter[] parameters)
        {
            var results = new List<UserSettingsInfo>();

            using (IDbConnection conn = CreateConnection(nameof(GetUserSettingsInfoByQuery)))
            using (IDbCommand command = CreateCommand(sqlCommand, conn))
            {
                // Add parameters
                if (parameters.Any())
                {
                    foreach (IDataParameter param in parameters)
                    {
                        command.Parameters.Add(param);
                    }
                }

                using (IDataReader dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        results.Add(FillUserSettingsInfoWithDataReader(dr));
                    }
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// The values 1, 0 and empty strings are passed as fallbacks for the SettingsType,
        /// IdUserSetting, Name and Settings columns.
        /// </summary>
        private UserSettingsInfo FillUserSettingsInfoWithDataReader(IDataReader dr)
        {
            var userSettingsInfo = new UserSettingsInfo
            {
                SettingsType = (UserSettingsType)GetDataReaderItem(dr, "SettingsType", 1),
                Id = (int)GetDataReaderItem(dr, "IdUserSetting", 0),
                Name = (string)GetDataReaderItem(dr, "Name", string.Empty),
                Settings = (string)GetDataReaderItem(dr, "Settings", string.Empty)
            };

            return userSettingsInfo;
        }

        public UserSettingsInfo GetUserSettingsByName(string name)
        {
            const string sql = @"SELECT * from tblUserSettings WHERE Name = @name";

            var res = GetUserSettingsInfoByQuery(sql, CreateParameter("@name", name));

            // Returns the first row with that name, or null when none matches.
            return res?.FirstOrDefault();
        }

        public UserSettingsInfo GetUserSetting(int id)
        {
            const string sql = @"SELECT * from tblUserSettings WHERE IdUserSetting = @id";

            var res = GetUserSettingsInfoByQuery(sql, CreateParameter("@id", id));

            // Returns null when no row has that ID.
            return res?.FirstOrDefault();
        }

        public UserSettingsInfo[] GetUserSettingsByType(UserSettingsType type)
        {
            const string sql = @"SELECT * FROM tblUserSettings Where SettingsType = @settingsType";

            var res = GetUserSettingsInfoByQuery(sql, CreateParameter("@settingsType", (int)type));

            return res?.ToArray();
        }

        public UserSettingsInfo[] GetUserSettings()
        {
            const string sql = @"SELECT * from tblUserSettings";

            var res = GetUserSettingsInfoByQuery(sql);

            return res?.ToArray();
        }

        public bool DeleteUserSetting(int id)
        {
            const string sql = @"DELETE FROM tblUserSettings WHERE IdUserSetting = @id";

            return ExecuteNonQuery(sql, CreateParameter("@id", id));
        }

        /// <summary>
        /// Works as an upsert keyed on Name: it inserts a new row when the name is unused, and
        /// otherwise changes only Settings. An existing row therefore keeps its SettingsType, and
        /// info.Id is never read. If several rows share the name, the UPDATE affects more than one
        /// row and the method returns false.
        /// </summary>
        public bool SetUserSetting(UserSettingsInfo info)
        {
            const string sql = @"IF NOT EXISTS (SELECT * FROM tblUserSettings WHERE Name = @name)
                   INSERT INTO tblUserSettings(SettingsType, Name, Settings)
                   VALUES(@settingsType, @name, @settings)
                   ELSE
                   UPDATE tblUserSettings
                   SET Settings = @settings
                   WHERE Name = @name";
            return ExecuteNonQuery(sql, CreateParameter("@settingsType", (int)info.SettingsType),
                                        CreateParameter("@name", info.Name),
                                        CreateParameter("@settings", info.Settings));
        }
    }
}
