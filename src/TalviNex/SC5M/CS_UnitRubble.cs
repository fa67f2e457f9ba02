/*
 * Wraps a native rubble unit pointer, hands it to the drawable base as a unit pointer, and keeps
 * the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitRubble : CS_UnitDrawable
    {

        internal unsafe IUnitRubble* mRubble;

        internal unsafe IUnitRubble* GetIntf()
        {
            return mRubble;
        }

        internal unsafe CS_UnitRubble(IUnitRubble* inUnit)
            : base((IUnit*)inUnit)
        {
            mRubble = inUnit;
        }
    }
}
