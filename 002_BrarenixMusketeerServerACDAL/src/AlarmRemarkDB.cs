/*
 * Stores and reads the free-text remarks attached to alarm events in tblAlarmRemarks. Each public
 * method opens its own connection from the BaseDB helpers, runs one parameterised statement, and
 * disposes the connection, command and reader before it returns. The read and the insert both turn
 * rows into objects through FillAlarmRemarkInfo, so a column rename must change that method and
 * the SQL text together.
 */
using System;
using System.Data;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Server.ACDAL
{
	public sealed class AlarmRemarkDB : BaseDB<AlarmRemarkDB>, IAlarmRemark, IACComm
	{
        #region Private Methods

        /// <summary>
        /// Reads columns by name, so the same method serves the rows from SELECT * and from OUTPUT
        /// INSERTED.*. The third argument of each GetDataReaderItem call is the fallback value
        /// passed to that helper.
        /// </summary>
        private AlarmRemarkInfo FillAlarmRemarkInfo(IDataReader dr)
        {
            var alarmRemark = new AlarmRemarkInfo();
            alarmRemark.ID = (int)GetDataReaderItem(dr, "IdRemark", 0);
            // IdEvent is a bigint and must be unboxed as long before narrowing. A value above
            // int.MaxValue wraps silently.
            alarmRemark.EventID = (int)(long)GetDataReaderItem(dr, "IdEvent", 0L);
            alarmRemark.tDesc = (string)GetDataReaderItem(dr, "tDesc", string.Empty);
            alarmRemark.CreatedAt = (DateTime)GetDataReaderItem(dr, "dtCreated", new DateTime());

            return alarmRemark;
        }

        #endregion
        
		#region IAlarmRemarkServices methods

		public AlarmRemarkInfo GetAlarmRemark(int idEvent)
		{
            AlarmRemarkInfo alarmRemarkInfo = null;
            using (IDbConnection cnn = CreateConnection("GetAlarmRemark"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM tblAlarmRemarks WHERE IdEvent = @IdEvent";
                cmd.Parameters.Add(CreateParameter("@IdEvent", idEvent));

                using (IDataReader dr = cmd.ExecuteReader())
                {
                    // Only the first matching row is read. If an event has several remarks, which
                    // one is returned depends on the row order the server gives. If the event has
                    // no remark, the method returns null.
                    if (dr.Read())
                    {
                        alarmRemarkInfo = FillAlarmRemarkInfo(dr);
                    }
                }
            }

		    return alarmRemarkInfo;
		}

        public AlarmRemarkInfo InsertAlarmRemark(int idEvent, string message)
        {
            AlarmRemarkInfo alarmRemarkInfo = null;

            using (IDbConnection cnn = CreateConnection("InsertAlarmRemark"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                // OUTPUT INSERTED.* returns the stored row in the same round trip, so the caller
                // gets the generated IdRemark and the dtCreated value the table assigned without a
                // second query.
                cmd.CommandText = "INSERT INTO tblAlarmRemarks (IdEvent, tDesc) OUTPUT INSERTED.* VALUES (@IdEvent, @tDesc)";
                cmd.Parameters.Add(CreateParameter("@IdEvent", idEvent));
                cmd.Parameters.Add(CreateParameter("@tDesc", message));

                using (IDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        alarmRemarkInfo = FillAlarmRemarkInfo(dr);
                    }
                }
            }

            return alarmRemarkInfo;
        }

        public void UpdateAlarmRemark(int IdRemark, string message)
        {
            using (IDbConnection cnn = CreateConnection("UpdateAlarmRemark"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                // An edit also resets dtCreated to the server clock, so after an update CreatedAt
                // holds the time of the last edit, not the time of creation.
                cmd.CommandText = "UPDATE tblAlarmRemarks SET tDesc = @tDesc, dtCreated = GETDATE() WHERE IdRemark = @IdRemark";
                cmd.Parameters.Add(CreateParameter("@IdRemark", IdRemark));
                cmd.Parameters.Add(CreateParameter("@tDesc", message));

                // The affected-row count is discarded, so updating an IdRemark that does not exist
                // completes silently.
                cmd.ExecuteNonQuery();
            }
        }

        public void DeleteAlarmRemark(int IdRemark)
        {
            using (IDbConnection cnn = CreateConnection("DeleteAlarmRemark"))
            using (IDbCommand cmd = cnn.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM tblAlarmRemarks WHERE IdRemark = @IdRemark";
                cmd.Parameters.Add(CreateParameter("@IdRemark", IdRemark));

                // As with the update, deleting an unknown IdRemark raises no error and reports
                // nothing.
                cmd.ExecuteNonQuery();
            }
        }

		#endregion
	}
}
