// Stand-in for imos.MVVMHelper.ServiceLocator: the process-wide registry of services, one instance per type.
using System;
using System.Collections.Generic;

namespace imos.MVVMHelper
{
    public static class ServiceLocator
    {
        private static readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public static void Add<T>(T service)
        {
            lock (_services)
                _services[typeof(T)] = service;
        }

        /// <summary>Registers a service for the whole process; this stand-in has one registry, so it is Add.</summary>
        public static void AddGlobal<T>(T service)
        {
            Add(service);
        }

        public static bool Has<T>()
        {
            lock (_services)
                return _services.ContainsKey(typeof(T));
        }

        public static void Remove<T>()
        {
            lock (_services)
                _services.Remove(typeof(T));
        }

        public static T Resolve<T>()
        {
            if (TryResolve(out T service))
                return service;
            throw new InvalidOperationException("No service registered for " + typeof(T).FullName);
        }

        public static bool TryResolve<T>(out T service)
        {
            lock (_services)
            {
                if (_services.TryGetValue(typeof(T), out object found) && found is T typed)
                {
                    service = typed;
                    return true;
                }
            }
            service = default(T);
            return false;
        }
    }
}
