/*
 * Connects the reporting subsystem to this data layer and forwards queries and commands to it. The
 * constructor registers helper implementations and a database-context factory with the shared
 * ServiceLocator and then runs the reporting bootstrapper. Only after that does it resolve the
 * handler service, so the registrations have to come first. ExecuteQuery and ExecuteCommand pass
 * straight through, while GetScheduledReports runs one fixed query and serializes its result.
 */
using System;

using Brarenix.Musketeer.Server.ACDAL.Reporting;
using Brarenix.Musketeer.Shared.ACCSInterface;
using Brarenix.Musketeer.Shared.ACEntities.Extentions;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Reporting.Data;
using Brarenix.Reporting.Data.DAL;
using Brarenix.Reporting.Data.Extentions;
using Brarenix.Reporting.DataContracts;
using Brarenix.Reporting.Handlers;
using Brarenix.Reporting.Service;

namespace Brarenix.Musketeer.Server.ACDAL
{
    public class ReportingDB : BaseDB<ReportingDB>
    {
        private IReportingHandlerService Service { get; set; }

        public ReportingDB()
        {
            IServiceLocator container = ServiceLocator.Instance;

            container.Register<IReportingEventsHelper, ReportingEventsHelper>();
            container.Register<IReportingLocalizationHelper, ReportingLocalizationHelper>();
            container.Register<IReportingPanelLinksHelper, ReportingPanelLinksHelper>();
            container.Register<ILegacyBlackBoxHelper, LegacyBlackBoxHelper>();

            // Each context the container builds receives a new connection from this class, along
            // with FreeConnection as the callback that releases it.
            container.Register<IReportingDBContext>(() => new ReportingDBContext(CreateConnection(), FreeConnection));

            ReportingHandlersBootstrapper.Bootstrap(container);

            Service = container.Resolve<IReportingHandlerService>();
        }

        public QueryResult ExecuteQuery(Query query)
        {
            return Service.ExecuteQuery(query);
        }

        public void ExecuteCommand(Command command)
        {
            Service.ExecuteCommand(command);
        }

        public String GetScheduledReports()
        {
            string reports = string.Empty;

            ReportDetailsQueryResult result = Service.ExecuteQuery(new ReportDetailsQuery()
            {
                NextScheduledReports = true
            }) as ReportDetailsQueryResult;

            // The empty string is kept when the result is not a ReportDetailsQueryResult, when the
            // query failed, or when no reports are scheduled; otherwise the report list is
            // returned as JSON.
            if (result != null && result.IsSuccess && result.Reports.Count > 0)
            {
                reports = result.Reports.ToJson();
            }

            return reports;
        }
    }
}
