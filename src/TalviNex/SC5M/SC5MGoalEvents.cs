/*
 * Managed wrappers for native goal events. Each type has two constructors: one builds a new native
 * event through EventGenerator from the units' native pointers and then calls SetEvent on it, and
 * the other wraps an existing native event pointer. Accessors cast the base event pointer back to
 * the specific native type and forward the call to it.
 */
using TalviNex.SC5;
using TalviNex.Goals;

namespace TalviNex.SC5M
{
    public class TGoalEventBounce:TGoalEvent
    {
        internal CS_UnitBuilding mBounceBuilding;

        public unsafe TGoalEventBounce(CS_UnitBuilding inBounceBuilding)
            : base(EventGenerator.newTGoalEventBounce(inBounceBuilding.mBuilding))
        {
            // Registers the freshly generated event again through SetEvent with false; the
            // pointer-wrapping constructor skips this step.
            SetEvent(GetEvent(),false);
        }

        public unsafe TGoalEventBounce(TalviNex.Goals.TGoalEventBounce* inEvent)
            : base((TalviNex.Goals.TGoalEvent*)inEvent)
        {
        }
    }


    public class TGoalEventApprehendTarget : TGoalEvent
    {
        public unsafe TGoalEventApprehendTarget(TalviNex.Goals.TGoalEventApprehendTarget* inEvent):base((TalviNex.Goals.TGoalEvent*)inEvent)
        {
        }
        /// <summary>
        /// Reads the flag from the native event each time, so the result reflects the current
        /// native state.
        /// </summary>
        public unsafe bool GetBringHere()
        {
            return ((TalviNex.Goals.TGoalEventApprehendTarget*)GetEvent())->GetBringHere();
        }
    }

    public class TGoalEventBuildingEntryCheck : TGoalEvent
    {
        internal CS_UnitSim mArrivingUnit;
        internal CS_UnitBuilding mBuilding;
        internal bool mAllowedInside;

        public unsafe TGoalEventBuildingEntryCheck(CS_UnitSim inArrivingUnit, CS_UnitBuilding inBuilding)
            : base(EventGenerator.newTGoalEventBuildingEntryCheck(inArrivingUnit.mSim, inBuilding.mBuilding))
        {
            // Same follow-up as the bounce event: the generated event is passed to SetEvent with
            // false.
            SetEvent(GetEvent(), false);
        }

        public unsafe TGoalEventBuildingEntryCheck(TalviNex.Goals.TGoalEventBuildingEntryCheck* inEvent)
            : base((TalviNex.Goals.TGoalEvent*)inEvent)
        {
        }

        /// <summary>
        /// Writes the permission straight into the native event; GetEntryPermission reads the same
        /// native state, not the mAllowedInside field.
        /// </summary>
        public unsafe void SetEntryPermission(bool inAllowEntry)
        {
            ((TalviNex.Goals.TGoalEventBuildingEntryCheck*)GetEvent())->SetEntryPermission(inAllowEntry);
        }
        public unsafe bool GetEntryPermission()
        {
            return ((TalviNex.Goals.TGoalEventBuildingEntryCheck*)GetEvent())->GetEntryPermission();
        }

    }
}
