/*
 * Registers a factory for the reporting handler service, with two query handlers and an empty
 * command table. Each handler resolves its own database context from the container, disposes it
 * when done, and wraps the data in a typed result. Each handler casts the query to the type its
 * dictionary key names. The service dispatches on the exact runtime type, so that cast cannot
 * fail.
 */
using System;
using System.Collections.Generic;

using Brarenix.Reporting.Data;
using Brarenix.Reporting.Data.DAL;
using Brarenix.Reporting.Data.Queries;
using Brarenix.Reporting.DataContracts;
using Brarenix.Reporting.Service;

namespace Brarenix.Reporting.Handlers
{
    /// <summary>
    /// Registers the report handler service over the container's helpers and database contexts;
    /// the helpers and IReportingDBContext must be registered first.
    /// </summary>
    public static class ReportingHandlersBootstrapper
    {
        public static void Bootstrap(IServiceLocator container)
        {
            // The factory runs on every Resolve, so each caller gets a new service and new
            // dictionaries. The lambdas capture the container, so registrations made after
            // Bootstrap are still seen when a query runs.
            container.Register<IReportingHandlerService>(() => new ReportingHandlerService(
                new Dictionary<Type, Func<Query, QueryResult>>
                {
                    [typeof(ReportDetailsQuery)] = q => HandleReportDetails(container, (ReportDetailsQuery)q),
                    [typeof(AttendanceReportQuery)] = q => HandleAttendance(container, (AttendanceReportQuery)q),
                },
                new Dictionary<Type, Action<Command>>()));
        }

        private static QueryResult HandleReportDetails(IServiceLocator container, ReportDetailsQuery query)
        {
            using (var context = container.Resolve<IReportingDBContext>())
            {
                // When NextScheduledReports is set, the cutoff is the server's local time now, so
                // schedules whose dtNextProduse is at or before that moment come back. Otherwise
                // null is passed and every schedule is returned.
                var reports = new ReportAutoRepository(context).GetSchedules(query.NextScheduledReports ? DateTime.Now : null);
                return new ReportDetailsQueryResult { Reports = reports };
            }
        }

        private static QueryResult HandleAttendance(IServiceLocator container, AttendanceReportQuery query)
        {
            using (var context = container.Resolve<IReportingDBContext>())
            {
                var rows = container.Resolve<ILegacyBlackBoxHelper>().ProcessAttendance(query, context, query.Users);
                // A null from the helper becomes an empty list, so this handler never returns a
                // null Rows.
                return new AttendanceReportQueryResult { Rows = rows ?? new List<AttendanceReportDTO>() };
            }
        }
    }
}
