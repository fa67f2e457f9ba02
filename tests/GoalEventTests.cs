/*
 * Tests the managed goal-event wrappers against native game events allocated through Module1. Each
 * wrapper must hand its constructor arguments into the native event it owns and read or write that
 * event's fields in native memory. Units are bare 8-byte blocks, so their pointers can be compared
 * by identity. The second test pins down ownership: Dispose frees only an event the wrapper
 * allocated, clears it and can be repeated. An event passed in from the game outlives the wrapper
 * and must be destroyed by the caller.
 */
using TalviNex.SC5M;
using Xunit;

namespace Tests
{
    public unsafe class GoalEventTests
    {
        /// <summary>
        /// Allocates an 8-byte unit with a zero first word and a null container. That is enough for
        /// wrappers that only store the pointer.
        /// </summary>
        static IUnit* NewUnit()
        {
            IUnit* unit = (IUnit*)Module1.@new(8u);
            *(int*)unit = 0;
            unit->mContainer = null;
            return unit;
        }

        [Fact]
        public void EventsCarryWhatTheyWereGivenToTheGame()
        {
            IUnit* building = NewUnit(), sim = NewUnit();
            CS_UnitBuilding buildingWrapper = new CS_UnitBuilding((IUnitBuilding*)building);
            CS_UnitSim simWrapper = new CS_UnitSim((IUnitSim*)sim);

            using (TGoalEventBasic basic = new TGoalEventBasic(7))
                Assert.Equal(7, ((TalviNex.Goals.TGoalEventBasic*)basic.GetEvent())->mType);
            using (TGoalEventBounce bounce = new TGoalEventBounce(buildingWrapper))
                Assert.True(((TalviNex.Goals.TGoalEventBounce*)bounce.GetEvent())->mBuilding == building);
            using (TGoalEventBuildingEntryCheck check = new TGoalEventBuildingEntryCheck(simWrapper, buildingWrapper))
            {
                TalviNex.Goals.TGoalEventBuildingEntryCheck* native = (TalviNex.Goals.TGoalEventBuildingEntryCheck*)check.GetEvent();
                Assert.True(native->mSim == sim && native->mBuilding == building);
                Assert.True(check.GetEntryPermission());
                check.SetEntryPermission(false);
                // The permission write lands in the native event itself, as the byte at offset 12
                // reads 0 afterwards.
                Assert.Equal(0, ((byte*)native)[12]);
                Assert.False(check.GetEntryPermission());
                check.SetEntryPermission(true);
                Assert.True(check.GetEntryPermission());
            }

            // Wraps an event the test built by hand; setting byte 4 to 1 must read back as true
            // through GetBringHere.
            TalviNex.Goals.TGoalEventApprehendTarget* apprehend = (TalviNex.Goals.TGoalEventApprehendTarget*)Module1.@new(8u);
            ((byte*)apprehend)[4] = 1;
            Assert.True(new TGoalEventApprehendTarget(apprehend).GetBringHere());
            Module1.delete(apprehend);
        }

        [Fact]
        public void DisposeFreesOnlyTheEventsTheWrapperMadeAndOnlyOnce()
        {
            TGoalEventBasic made = new TGoalEventBasic(3);
            made.Dispose();
            Assert.True(made.GetEvent() == null);
            made.Dispose();

            TalviNex.Goals.TGoalEventBasic* gameEvent = (TalviNex.Goals.TGoalEventBasic*)Module1.@new(8u);
            Module1.ConstructGoalEventBasic(gameEvent, 5);
            TGoalEventBasic wrapped = new TGoalEventBasic(gameEvent);
            wrapped.Dispose();
            wrapped.Dispose();
            Assert.Equal(5, gameEvent->mType);
            Module1.DestroyGoalEvent((TalviNex.Goals.TGoalEvent*)gameEvent, 1u);
        }
    }
}
