/*
 * Adds per-target registrations to Unity by giving each target type its own child container, held
 * in a static dictionary. RegisterType creates that child the first time a target type is
 * registered. ResolveType routes through the child when one exists, so the child's mappings
 * override the parent's while the parent's other registrations are still inherited.
 */
using Unity;
using Unity.Injection;
using System;
using System.Collections.Generic;

namespace ContextualDependencyInjection
{
    public static class UnityContainerHelper
    {
        /// <summary>
        /// Keyed only by target type, so a child made from one container is also used when
        /// ResolveType is called on a different container.
        /// </summary>
        private static IDictionary<Type, IUnityContainer> ChildContainers { get; set; }

        public static IUnityContainer RegisterType<TFrom, TTo, TFor>(
            this IUnityContainer container,
            params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            // Created lazily on first registration, which is why ResolveType checks for null.
            if (ChildContainers == null)
            {
                ChildContainers = new Dictionary<Type, IUnityContainer>();
            }

            var forType = typeof(TFor);

            if (!ChildContainers.ContainsKey(forType))
            {
                ChildContainers[forType] = container.CreateChildContainer();
            }

            // Returns the child container, not the one passed in, so chained registrations land in
            // the child. A null params array becomes an empty one.
            return ChildContainers[forType].RegisterType<TFrom, TTo>(injectionMembers ?? new InjectionMember[0]);
        }

        public static T ResolveType<T>(this IUnityContainer container)
        {
            var type = typeof(T);

            // The container argument is used only when T has no child container.
            if (ChildContainers != null && ChildContainers.ContainsKey(type))
            {
                return ChildContainers[type].Resolve<T>();
            }
            else
            {
                return container.Resolve<T>();
            }
        }
    }
}
