/*
 * Maps each requested type to a factory and builds objects by reflection. Register stores a
 * factory that constructs the implementation, resolving every constructor parameter from the same
 * map; RegisterSingleton stores one that returns the given object each time. A later registration
 * for a type replaces the earlier one. An unregistered type throws XASystemException, and so does
 * any parameter type met while constructing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Thorlabs.MotionControl.XA.Private
{
    internal class IoCContainer : IIoCContainer
    {
        readonly Dictionary<Type, Func<object>> _registrations = new Dictionary<Type, Func<object>>();

        public void Register<TIn, TOut>() where TOut : TIn
        {
            _registrations[typeof(TIn)] = () => Create(typeof(TOut));
        }

        public void RegisterSingleton<TIn, TOut>(TOut obj) where TOut : TIn
        {
            _registrations[typeof(TIn)] = () => obj;
        }

        public T GetInstance<T>()
        {
            return (T)Resolve(typeof(T));
        }

        object Resolve(Type type)
        {
            if (!_registrations.TryGetValue(type, out Func<object> factory))
            {
                throw new XASystemException($"No registration for {type.Name}.");
            }
            return factory();
        }

        object Create(Type type)
        {
            // Takes the constructor, public or not, with the most parameters.
            ConstructorInfo constructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}
