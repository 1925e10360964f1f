// Stand-in for Zenject.DiContainer (Zenject), for running the game headless.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Zenject's [Inject] carries Optional and Id. Here the only optional members are constructor
    /// or method parameters with a default value, and bindings carry no ids.
    /// </summary>
    public class DiContainer
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private readonly DiContainer _parent;
        private readonly List<Binding> _bindings = new List<Binding>();

        public DiContainer() : this(null)
        {
        }

        public DiContainer(DiContainer parent)
        {
            _parent = parent;
            BindInstance(this);
        }

        public ConcreteBinder<T> Bind<T>()
        {
            return NewBinder<T>(new[] { typeof(T) });
        }

        public ConcreteBinder<T> BindInstance<T>(T instance)
        {
            return Bind<T>().FromInstance(instance);
        }

        private ConcreteBinder<T> NewBinder<T>(IEnumerable<Type> contracts)
        {
            var binding = new Binding { concrete = typeof(T) };
            binding.contracts.AddRange(contracts);
            _bindings.Add(binding);
            return new ConcreteBinder<T>(binding);
        }

        public T Resolve<T>()
        {
            return (T)Resolve(typeof(T), "a Resolve call");
        }

        public void Inject(object target)
        {
            if (target == null)
            {
                throw new ZenjectException("Inject given null");
            }
            var chain = new List<Type>();
            for (var t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            var called = new HashSet<MethodInfo>();
            foreach (var type in chain)
            {
                foreach (var field in type.GetFields(Members))
                {
                    if (field.GetCustomAttribute<InjectAttribute>() != null)
                    {
                        field.SetValue(target, Resolve(field.FieldType, $"field {field.Name} of {target.GetType().Name}"));
                    }
                }
                foreach (var prop in type.GetProperties(Members))
                {
                    if (prop.GetCustomAttribute<InjectAttribute>() != null)
                    {
                        prop.SetValue(target, Resolve(prop.PropertyType, $"property {prop.Name} of {target.GetType().Name}"));
                    }
                }
            }
            // Base classes first; an override of an [Inject] method is called once, through its base definition.
            foreach (var type in chain)
            {
                foreach (var method in type.GetMethods(Members))
                {
                    if (method.GetCustomAttribute<InjectAttribute>(true) != null && called.Add(method.GetBaseDefinition()))
                    {
                        var args = ResolveArgs(method.GetParameters(), $"method {method.Name} of {target.GetType().Name}");
                        InvokeUnwrapped(() => method.Invoke(target, args));
                    }
                }
            }
        }

        // Contexts and installers are left out.
        internal void InjectHierarchy(GameObject gameObject)
        {
            foreach (var behaviour in gameObject.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (!(behaviour is Context || behaviour is MonoInstaller))
                {
                    Inject(behaviour);
                }
            }
        }

        public object Instantiate(Type type)
        {
            if (type.IsAbstract || type.IsInterface || typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                throw new ZenjectException($"Cannot create '{type}' with a constructor; bind it with FromInstance");
            }
            var ctors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var ctor = ctors.FirstOrDefault(c => c.GetCustomAttribute<InjectAttribute>() != null)
                ?? ctors.OrderByDescending(c => c.IsPublic).ThenByDescending(c => c.GetParameters().Length).FirstOrDefault();
            object instance;
            if (ctor == null)
            {
                instance = Activator.CreateInstance(type);
            }
            else
            {
                var args = ResolveArgs(ctor.GetParameters(), $"constructor of {type.Name}");
                instance = InvokeUnwrapped(() => ctor.Invoke(args));
            }
            Inject(instance);
            return instance;
        }

        private object Resolve(Type type, string requester)
        {
            if (!TryResolve(type, out var value))
            {
                throw new ZenjectException($"Unable to resolve '{type}' while resolving {requester}: nothing is bound to it in this container or its parents");
            }
            return value;
        }

        /// <summary>
        /// Zenject fills a List&lt;T&gt; dependency from every binding of T. Here List&lt;T&gt; is
        /// looked up as a contract of its own, so it needs its own binding.
        /// </summary>
        private bool TryResolve(Type type, out object value)
        {
            for (var container = this; container != null; container = container._parent)
            {
                var matches = container._bindings.Where(b => b.contracts.Contains(type)).ToList();
                if (matches.Count > 1)
                {
                    throw new ZenjectException($"Found {matches.Count} bindings for '{type}' where one was expected");
                }
                if (matches.Count == 1)
                {
                    value = matches[0].GetInstance(container);
                    return true;
                }
            }
            value = null;
            return false;
        }

        private object ResolveMember(Type type, bool optional, object fallback, string requester)
        {
            if (optional)
            {
                return TryResolve(type, out var value) ? value : fallback ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
            }
            return Resolve(type, requester);
        }

        private object[] ResolveArgs(ParameterInfo[] parameters, string requester)
        {
            return parameters
                .Select(p => ResolveMember(p.ParameterType, p.HasDefaultValue, p.HasDefaultValue ? p.DefaultValue : null, $"parameter {p.Name} of {requester}"))
                .ToArray();
        }

        private static object InvokeUnwrapped(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
