using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// Makes the native events that the script-side event wrappers send to the game. The wrapper
    /// that asked for an event owns it and frees it on Dispose.
    /// </summary>
    internal static class EventGenerator
    {
        /// <summary>
        /// The bounce event keeps its building at +4.
        /// </summary>
        internal unsafe static TalviNex.Goals.TGoalEvent* newTGoalEventBounce(IUnitBuilding* inBuilding)
        {
            TalviNex.Goals.TGoalEventBounce* ev = (TalviNex.Goals.TGoalEventBounce*)Module1.@new(8u);
            *(int*)ev = 0;
            ev->mBuilding = inBuilding;
            return (TalviNex.Goals.TGoalEvent*)ev;
        }

        /// <summary>
        /// The entry check keeps the sim at +4, the building at +8 and the permission byte at +12;
        /// a new check allows entry.
        /// </summary>
        internal unsafe static TalviNex.Goals.TGoalEvent* newTGoalEventBuildingEntryCheck(IUnitSim* inSim, IUnitBuilding* inBuilding)
        {
            TalviNex.Goals.TGoalEventBuildingEntryCheck* ev = (TalviNex.Goals.TGoalEventBuildingEntryCheck*)Module1.@new(16u);
            *(int*)ev = 0;
            ev->mSim = inSim;
            ev->mBuilding = inBuilding;
            ev->SetEntryPermission(true);
            return (TalviNex.Goals.TGoalEvent*)ev;
        }
    }
}
