/*
 * Tests a three-type-argument RegisterType on a Unity container: Sword is the general IWeapon,
 * while Shuriken is tied to SuperNinja, checked through captured console text and resolved weapon
 * types.
 */
using System;
using System.IO;
using Unity;
using Xunit;

namespace ContextualDependencyInjection
{
    public class UnityContainerHelperTests
    {
        [Fact]
        public void ProgramScenarioGivesEachNinjaItsOwnWeapon()
        {
            var container = new UnityContainer()
                .RegisterType<IWeapon, Sword>();
            container
                .RegisterType<IWeapon, Shuriken, SuperNinja>();
            var output = new StringWriter();
            var console = Console.Out;
            // Redirecting Console output lets the Use calls be compared as text; the finally block
            // restores the saved writer even when an assertion fails.
            Console.SetOut(output);

            try
            {
                container.ResolveType<Ninja>().Weapon.Use();
                var superNinja = container.ResolveType<SuperNinja>();
                superNinja.SuperWeapon.Use();

                // Two SuperNinja resolutions must yield distinct weapon instances.
                Assert.NotSame(superNinja.SuperWeapon, container.ResolveType<SuperNinja>().SuperWeapon);
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal("Sword was used." + Environment.NewLine + "Shuriken was used." + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void NullInjectionMembersRegisterTheMappingForTheType()
        {
            // A null injection-members argument must still register the Shuriken mapping.
            var container = new UnityContainer()
                .RegisterType<IWeapon, Shuriken, SuperNinja>(null);

            Assert.IsType<Shuriken>(container.ResolveType<SuperNinja>().SuperWeapon);
        }
    }
}
