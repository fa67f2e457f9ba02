/*
 * Tests the global service slots: a pointer stored with SetFireSystem or
 * RegisterBuildingAbilityManager comes back unchanged from its getter, and a slot set to null
 * makes its getter throw NullReferenceException naming the service.
 */
using System;
using Xunit;

namespace Tests
{
    public unsafe class ServiceRegistryTests
    {
        [Fact]
        public void RegisteredServiceComesBackAndUnregisteredOneThrowsNamingIt()
        {
            TalviNex.SC5.IFireSystem* fire = (TalviNex.SC5.IFireSystem*)Module1.@new(4u);
            Module1.SetFireSystem(fire);
            Assert.True(Module1.GetFireSystem() == fire);
            TalviNex.SC5.IBuildingAbilityManager* abilities = (TalviNex.SC5.IBuildingAbilityManager*)Module1.@new(4u);
            Module1.RegisterBuildingAbilityManager(abilities);
            Assert.True(Module1.GetBuildingAbilityManager() == abilities);

            Module1.SetFireSystem(null);
            NullReferenceException e = Assert.Throws<NullReferenceException>(() => Module1.GetFireSystem());
            Assert.Equal("Fire System has not been registered", e.Message);
            // The slots are cleared before the blocks are freed so no dangling pointer stays
            // registered.
            Module1.RegisterBuildingAbilityManager(null);
            Module1.delete(abilities);
            Module1.delete(fire);
        }
    }
}
