// Stand-in for Zenject: one container that binds, resolves, constructs and injects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    public class InjectAttribute : Attribute { }
    /// <summary>
    /// Unused by this stub's container; in Zenject it makes a dependency resolve from the local
    /// container only.
    /// </summary>
    public class InjectLocalAttribute : Attribute { }

    public interface IInitializable
    {
        void Initialize();
    }

    public interface IInstantiator
    {
        T InstantiateComponent<T>(GameObject gameObject) where T : Component, new();
    }

    public class LazyInject<T>
    {
        private readonly Lazy<T> value;
        public LazyInject(DiContainer container) => this.value = new(container.Resolve<T>);
        public T Value => value.Value;
    }

    public class ConcreteBinder
    {
        internal Type type;
        internal bool single;
        internal object instance;
        public void AsSingle() => single = true;
    }

    public class DiContainer : IInstantiator
    {
        private readonly List<(Type contract, ConcreteBinder binder)> bindings = new();

        public ConcreteBinder BindInterfacesTo<T>() => Bind(typeof(T), typeof(T).GetInterfaces());

        public ConcreteBinder BindInterfacesAndSelfTo<T>() => Bind(typeof(T), typeof(T).GetInterfaces().Append(typeof(T)));

        public void BindInstance<T>(T instance) => Bind(null, new[] { typeof(T) }).instance = instance;

        public T Resolve<T>() => (T)Resolve(typeof(T));

        /// <summary>
        /// Fills only [Inject] fields; Zenject also injects [Inject] properties and methods.
        /// </summary>
        public void Inject(object target)
        {
            var flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = target.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(flags).Where(f => f.IsDefined(typeof(InjectAttribute))))
                    f.SetValue(target, Resolve(f.FieldType));
        }

        public T InstantiateComponent<T>(GameObject gameObject) where T : Component, new()
        {
            var component = gameObject.AddComponent<T>();
            Inject(component);
            return component;
        }

        private ConcreteBinder Bind(Type type, IEnumerable<Type> contracts)
        {
            var binder = new ConcreteBinder { type = type };
            bindings.AddRange(contracts.Select(c => (c, binder)));
            return binder;
        }

        private object Resolve(Type type)
        {
            if (type == typeof(DiContainer) || type == typeof(IInstantiator))
                return this;
            var generic = type.IsGenericType ? type.GetGenericTypeDefinition() : null;
            if (generic == typeof(LazyInject<>))
                return Activator.CreateInstance(type, this);
            if (generic == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                bindings.Where(b => b.contract == type.GenericTypeArguments[0]).ToList().ForEach(b => list.Add(Get(b.binder)));
                return list;
            }
            var found = bindings.Where(b => b.contract == type).ToList();
            if (found.Count != 1)
                throw new InvalidOperationException($"{found.Count} bindings for {type}");
            return Get(found[0].binder);
        }

        private object Get(ConcreteBinder binder)
        {
            if (binder.instance != null)
                return binder.instance;
            // Requires exactly one public constructor; Zenject can choose among several, such as
            // one marked [Inject].
            var ctor = binder.type.GetConstructors().Single();
            var made = ctor.Invoke(ctor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
            Inject(made);
            return binder.single ? binder.instance = made : made;
        }
    }

    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        [Inject]
        protected DiContainer Container;

        public abstract void InstallBindings();
    }
}
