using System;
using System.Collections.Generic;

namespace Brarenix.Bio.Service
{
    /// <summary>
    /// Process-wide registry of the biometric services, one instance per contract. The host
    /// registers them at start; Resolve gives null for a contract nothing registered.
    /// </summary>
    public sealed class BioServiceLocator
    {
        public static BioServiceLocator Instance { get; } = new BioServiceLocator();

        private readonly Dictionary<Type, Object> services = new Dictionary<Type, Object>();

        private BioServiceLocator() { }

        public void Register<T>(T service) where T : class
        {
            lock (services)
            {
                services[typeof(T)] = service;
            }
        }

        public Boolean IsRegistered<T>() where T : class
        {
            lock (services)
            {
                return services.ContainsKey(typeof(T));
            }
        }

        public T Resolve<T>() where T : class
        {
            lock (services)
            {
                return services.TryGetValue(typeof(T), out var service) ? (T)service : null;
            }
        }
    }
}
