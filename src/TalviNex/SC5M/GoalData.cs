/*
 * Exposes fields of a native goal script as properties that read and write the struct through the
 * stored pointer, so a change takes effect at once with no separate commit.
 */
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    public class GoalData
    {
        internal unsafe TalviNex.SC5.GoalScript* mGoalScript;
        private CS_UnitFigure mOwner;
        private CS_Unit mBaseOwner;

        /// <summary>
        /// The pointer is kept as given and dereferenced by every property, so it must stay valid
        /// and non-null for this object's lifetime.
        /// </summary>
        public unsafe GoalData(TalviNex.SC5.GoalScript* inGoalScript)
        {
            mGoalScript = inGoalScript;
        }

        //flow control
        public unsafe bool PreSubgoalUpdate
        {
            get { return (*mGoalScript).preSubgoal; }
            set { (*mGoalScript).preSubgoal = value; }
        }

        public unsafe bool PostSubgoalUpdate
        {
            get { return (*mGoalScript).postSubgoal; }
            set { (*mGoalScript).postSubgoal = value; }
        }

        public unsafe uint PreAndPostCallDelay
        {
            get { return (*mGoalScript).mPrePostCallDelay; }
            set { (*mGoalScript).mPrePostCallDelay = value; }
        }
    }
}
