/*
 * Plays the game's side of goal events. It allocates two bare 8-byte units, wraps them, and builds
 * script-side events over the wrappers. It then reads each native event back through GetEvent and
 * compares the stored unit pointers with the originals. An entry permission set through the
 * wrapper is read twice, once natively and once through the wrapper. Last, it wraps a native
 * apprehend event that it allocated itself.
 */
using System;
using TalviNex.SC5M;

/// <summary>
/// The game's part for goal events: a script makes events for the game's units, the game reads
/// what it received from the native events, and the game's own events are wrapped for scripts.
/// </summary>
internal static unsafe class Events
{
    internal static void Run()
    {
        // These units never get a container; the wrappers are built straight from the raw
        // pointers.
        IUnit* building = (IUnit*)Module1.@new(8u);
        IUnit* sim = (IUnit*)Module1.@new(8u);
        CS_UnitBuilding buildingWrapper = new CS_UnitBuilding((IUnitBuilding*)building);
        CS_UnitSim simWrapper = new CS_UnitSim((IUnitSim*)sim);

        using (TGoalEventBasic basic = new TGoalEventBasic(4))
        {
            Console.WriteLine("basic event: type {0}", ((TalviNex.Goals.TGoalEventBasic*)basic.GetEvent())->mType);
        }
        using (TGoalEventBounce bounce = new TGoalEventBounce(buildingWrapper))
        {
            TalviNex.Goals.TGoalEventBounce* received = (TalviNex.Goals.TGoalEventBounce*)bounce.GetEvent();
            Console.WriteLine("bounce event: for our building {0}", received->mBuilding == building);
        }
        using (TGoalEventBuildingEntryCheck check = new TGoalEventBuildingEntryCheck(simWrapper, buildingWrapper))
        {
            TalviNex.Goals.TGoalEventBuildingEntryCheck* received = (TalviNex.Goals.TGoalEventBuildingEntryCheck*)check.GetEvent();
            Console.WriteLine("entry check: our sim {0}, our building {1}, allowed {2}", received->mSim == sim, received->mBuilding == building, received->GetEntryPermission());
            check.SetEntryPermission(false);
            Console.WriteLine("entry check answered: allowed {0}, read back {1}", received->GetEntryPermission(), check.GetEntryPermission());
        }

        // Allocated here rather than by EventGenerator, so it is deleted here, once the wrapper's
        // using block has ended.
        TalviNex.Goals.TGoalEventApprehendTarget* apprehend = (TalviNex.Goals.TGoalEventApprehendTarget*)Module1.@new(8u);
        apprehend->mBringHere = true;
        using (TGoalEventApprehendTarget wrapped = new TGoalEventApprehendTarget(apprehend))
        {
            Console.WriteLine("apprehend target: bring here {0}", wrapped.GetBringHere());
        }
        Module1.delete(apprehend);
        Module1.delete(building);
        Module1.delete(sim);
    }
}
