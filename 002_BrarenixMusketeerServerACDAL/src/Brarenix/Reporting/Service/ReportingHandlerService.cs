/*
 * Dispatches queries and commands to delegates looked up by the exact runtime type of the
 * argument. The delegates are held in two dictionaries supplied at construction.
 */
using System;
using System.Collections.Generic;

using Brarenix.Reporting.DataContracts;

namespace Brarenix.Reporting.Service
{
    public interface IReportingHandlerService
    {
        QueryResult ExecuteQuery(Query query);

        void ExecuteCommand(Command command);
    }

    /// <summary>
    /// Runs each query or command through the handler registered for its type. A query with no
    /// handler, or whose handler throws, gives a failed result; a command with no handler throws.
    /// </summary>
    public class ReportingHandlerService : IReportingHandlerService
    {
        private readonly IDictionary<Type, Func<Query, QueryResult>> queryHandlers;
        private readonly IDictionary<Type, Action<Command>> commandHandlers;

        public ReportingHandlerService(IDictionary<Type, Func<Query, QueryResult>> queryHandlers, IDictionary<Type, Action<Command>> commandHandlers)
        {
            // Both dictionaries are stored by reference, so entries their owner adds later are
            // visible to dispatch.
            this.queryHandlers = queryHandlers;
            this.commandHandlers = commandHandlers;
        }

        public QueryResult ExecuteQuery(Query query)
        {
            if (query == null)
                throw new ArgumentNullException(nameof(query));
            Func<Query, QueryResult> handler;
            // Lookup uses the exact type. For example, a class derived from ReportDetailsQuery
            // finds no handler and gets the failure result unless its own type is registered.
            if (!queryHandlers.TryGetValue(query.GetType(), out handler))
                return QueryResult.Failure("No handler for " + query.GetType().Name);
            try
            {
                return handler(query);
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the result; its type and stack trace are
                // dropped.
                return QueryResult.Failure(ex.Message);
            }
        }

        public void ExecuteCommand(Command command)
        {
            if (command == null)
                throw new ArgumentNullException(nameof(command));
            Action<Command> handler;
            if (!commandHandlers.TryGetValue(command.GetType(), out handler))
                throw new NotSupportedException("No handler for " + command.GetType().Name);
            // Unlike ExecuteQuery, an exception from a command handler propagates to the caller.
            handler(command);
        }
    }
}
