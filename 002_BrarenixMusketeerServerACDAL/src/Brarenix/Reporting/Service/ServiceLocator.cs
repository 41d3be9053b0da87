using System;
using System.Collections.Concurrent;

namespace Brarenix.Reporting.Service
{
    public interface IServiceLocator
    {
        /// <summary>Each Resolve of TInterface makes a new TImplementation.</summary>
        void Register<TInterface, TImplementation>() where TImplementation : TInterface, new();

        /// <summary>Each Resolve of TInterface calls the factory.</summary>
        void Register<TInterface>(Func<TInterface> factory);

        TInterface Resolve<TInterface>();
    }

    /// <summary>
    /// The process-wide container of the reporting services. Registering a type again replaces
    /// the earlier registration.
    /// </summary>
    public sealed class ServiceLocator : IServiceLocator
    {
        public static IServiceLocator Instance { get; } = new ServiceLocator();

        private readonly ConcurrentDictionary<Type, Func<object>> factories = new ConcurrentDictionary<Type, Func<object>>();

        public void Register<TInterface, TImplementation>() where TImplementation : TInterface, new()
        {
            factories[typeof(TInterface)] = () => new TImplementation();
        }

        public void Register<TInterface>(Func<TInterface> factory)
        {
            if (factory == null)
                throw new ArgumentNullException(nameof(factory));
            factories[typeof(TInterface)] = () => factory();
        }

        public TInterface Resolve<TInterface>()
        {
            Func<object> factory;
            if (!factories.TryGetValue(typeof(TInterface), out factory))
                throw new InvalidOperationException("No service registered for " + typeof(TInterface).FullName);
            return (TInterface)factory();
        }
    }
}
