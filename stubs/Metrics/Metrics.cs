// Stand-in for Metrics.NET (Metric, MetricsContext, Counter, Meter, Unit, HealthChecks): a small
// in-process replacement with the members the server's data layer calls. Counters and meters
// really count, per set item and in total; health checks are kept by name and can be run.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Metrics
{
    /// <summary>Unit a metric is measured in.</summary>
    public sealed class Unit
    {
        public static readonly Unit Items = new Unit("Items");
        public static readonly Unit Requests = new Unit("Requests");

        public string Name { get; }

        public Unit(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Entry point: named metric contexts.</summary>
    public static class Metric
    {
        private static readonly ConcurrentDictionary<string, MetricsContext> contexts = new ConcurrentDictionary<string, MetricsContext>();

        public static MetricsContext Context(string name)
        {
            return contexts.GetOrAdd(name, n => new MetricsContext(n));
        }
    }

    /// <summary>A named group of counters and meters; asking twice for one name gives the same metric.</summary>
    public sealed class MetricsContext
    {
        private readonly ConcurrentDictionary<string, Counter> counters = new ConcurrentDictionary<string, Counter>();
        private readonly ConcurrentDictionary<string, Meter> meters = new ConcurrentDictionary<string, Meter>();

        public string Name { get; }

        internal MetricsContext(string name)
        {
            Name = name;
        }

        public Counter Counter(string name, Unit unit)
        {
            return counters.GetOrAdd(name, n => new Counter(n, unit));
        }

        public Meter Meter(string name, Unit unit)
        {
            return meters.GetOrAdd(name, n => new Meter(n, unit));
        }
    }

    /// <summary>A value that goes up and down, in total and per set item.</summary>
    public sealed class Counter
    {
        private long count;
        private readonly ConcurrentDictionary<string, long> items = new ConcurrentDictionary<string, long>();

        public string Name { get; }
        public Unit Unit { get; }

        internal Counter(string name, Unit unit)
        {
            Name = name;
            Unit = unit;
        }

        public long Count => Interlocked.Read(ref count);

        public IDictionary<string, long> Items => new Dictionary<string, long>(items);

        public void Increment(string item)
        {
            Interlocked.Increment(ref count);
            items.AddOrUpdate(item ?? string.Empty, 1, (k, v) => v + 1);
        }

        public void Decrement(string item)
        {
            Interlocked.Decrement(ref count);
            items.AddOrUpdate(item ?? string.Empty, -1, (k, v) => v - 1);
        }
    }

    /// <summary>Counts events, in total and per set item.</summary>
    public sealed class Meter
    {
        private long count;
        private readonly ConcurrentDictionary<string, long> items = new ConcurrentDictionary<string, long>();

        public string Name { get; }
        public Unit Unit { get; }

        internal Meter(string name, Unit unit)
        {
            Name = name;
            Unit = unit;
        }

        public long Count => Interlocked.Read(ref count);

        public IDictionary<string, long> Items => new Dictionary<string, long>(items);

        public void Mark(string item)
        {
            Interlocked.Increment(ref count);
            items.AddOrUpdate(item ?? string.Empty, 1, (k, v) => v + 1);
        }
    }

    /// <summary>Named health checks; each gives a message when run, and one that throws is unhealthy.</summary>
    public static class HealthChecks
    {
        private static readonly ConcurrentDictionary<string, Func<string>> checks = new ConcurrentDictionary<string, Func<string>>();

        public static void RegisterHealthCheck(string name, Func<string> check)
        {
            checks[name] = check;
        }

        /// <summary>Runs every registered check: name and message (or "Unhealthy: " and the error).</summary>
        public static IDictionary<string, string> GetStatus()
        {
            return checks.OrderBy(c => c.Key).ToDictionary(c => c.Key, c =>
            {
                try { return c.Value(); }
                catch (Exception ex) { return "Unhealthy: " + ex.Message; }
            });
        }
    }
}
