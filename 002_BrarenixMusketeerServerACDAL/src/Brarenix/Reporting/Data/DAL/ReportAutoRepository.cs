/*
 * Reads rows of tblReportAuto into ReportAutoInfo objects, using a command made by the injected
 * reporting context. GetSchedules builds the SELECT text and, when given a cutoff, adds a
 * parameterised filter on dtNextProduse. Every path then appends ORDER BY dtNextProduse and maps
 * each row through AsReportAutoInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Reporting.Data.Extentions;

namespace Brarenix.Reporting.Data.DAL
{
    /// <summary>
    /// The report schedules (tblReportAuto), read through a report context's connection.
    /// </summary>
    public class ReportAutoRepository
    {
        private readonly IReportingDBContext context;

        public ReportAutoRepository(IReportingDBContext context)
        {
            // Null is refused here, so CreateCommand never runs on a missing context. The
            // repository never disposes the context, so the caller keeps ownership of it.
            this.context = context ?? throw new ArgumentNullException(nameof(context));
        }

        private static ReportAutoInfo AsReportAutoInfo(IDataReader dr)
        {
            // ToDataItem turns NULL columns into default values. For example, a NULL dtLastProduce
            // becomes DateTime.MinValue and a NULL wInterval becomes 0, so neither throws.
            return new ReportAutoInfo(dr.ToDataItem<Guid>("IdReport"), dr.ToDataItem<byte>("wInterval"),
                dr.ToDataItem<byte>("wIntervalType"), dr.ToDataItem<DateTime>("dtLastProduce"), dr.ToDataItem<DateTime>("dtTimeProduse"))
            {
                dtNextProduse = dr.ToDataItem<DateTime>("dtNextProduse")
            };
        }

        /// <summary>
        /// All schedules by next run time, or with dueAt only those whose next run time is not
        /// after it.
        /// </summary>
        public List<ReportAutoInfo> GetSchedules(DateTime? dueAt)
        {
            using (var cmd = context.CreateCommand())
            {
                string sql = "SELECT IdReport, wInterval, wIntervalType, dtLastProduce, dtTimeProduse, dtNextProduse FROM tblReportAuto";
                if (dueAt.HasValue)
                {
                    // The WHERE is appended before ORDER BY is added, which keeps the clause order
                    // valid. The bound is inclusive, so a schedule due exactly at dueAt is
                    // returned.
                    sql += " WHERE dtNextProduse <= @dueAt";
                    cmd.AddParameter("@dueAt", dueAt.Value);
                }
                cmd.WithCommandText(sql + " ORDER BY dtNextProduse", CommandType.Text);
                using (var dr = cmd.ExecuteReader())
                {
                    // All rows are read into a list before the using blocks dispose the reader and
                    // the command.
                    return dr.ToItemsCollection(AsReportAutoInfo).ToList();
                }
            }
        }
    }
}
