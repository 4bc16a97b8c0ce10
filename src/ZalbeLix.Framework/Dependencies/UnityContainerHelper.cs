using Unity;
using Unity.Injection;
using System;
using System.Collections.Generic;

namespace ContextualDependencyInjection
{
    public static class UnityContainerHelper
    {
        private static IDictionary<Type, IUnityContainer> Container { get; set; }

        public static IUnityContainer RegisterType<TFrom, TTo, TFor>(
            this IUnityContainer container,
            params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            if (Container == null)
            {
                Container = new Dictionary<Type, IUnityContainer>();
            }

            var forType = typeof(TFor);

            if (!Container.ContainsKey(forType))
            {
                Container[forType] = container.CreateChildContainer();
            }

            return Container[forType].RegisterType<TFrom, TTo>(injectionMembers ?? new InjectionMember[0]);
        }

        public static T ResolveType<T>(this IUnityContainer container)
        {
            var type = typeof(T);

            if (Container != null && Container.ContainsKey(type))
            {
                return Container[type].Resolve<T>();
            }
            else
            {
                return container.Resolve<T>();
            }
        }
    }
}
