/*
 * Shows contextual injection with Unity: IWeapon maps to Sword in the root container, and to
 * Shuriken only when SuperNinja is resolved. Ninja and SuperNinja receive their weapon through
 * [Dependency] property injection.
 */
using Unity;
using System;

namespace ContextualDependencyInjection
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            var container = new UnityContainer()
                .RegisterType<IWeapon, Sword>();

            // This mapping goes into a child container kept for SuperNinja, so the root's Sword
            // mapping still serves every other type.
            container
                .RegisterType<IWeapon, Shuriken, SuperNinja>();

            // Ninja has no child container, so it resolves from the root and gets a Sword.
            var ninja = container.ResolveType<Ninja>();
            ninja.Weapon.Use();
            // SuperNinja resolves through its child container, where Shuriken overrides the
            // inherited Sword mapping.
            var superNinja = container.ResolveType<SuperNinja>();
            superNinja.SuperWeapon.Use();

            var secondSuperNinja = container.ResolveType<SuperNinja>();
            // Prints whether two SuperNinja resolves share one Shuriken, which shows the lifetime
            // of the child registration.
            Console.WriteLine(ReferenceEquals(superNinja.SuperWeapon, secondSuperNinja.SuperWeapon));

            Console.ReadKey();
        }
    }

    internal class SuperNinja
    {
        [Dependency]
        public IWeapon SuperWeapon { get; set; }
    }

    internal class Ninja
    {
        [Dependency]
        public IWeapon Weapon { get; set; }
    }

    internal interface IWeapon
    {
        void Use();
    }

    internal class Sword : IWeapon
    {
        public void Use()
        {
            Console.WriteLine("Sword was used.");
        }
    }

    internal class Shuriken : IWeapon
    {
        public void Use()
        {
            Console.WriteLine("Shuriken was used.");
        }
    }
}
