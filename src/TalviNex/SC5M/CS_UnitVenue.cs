/*
 * Wraps a native venue unit pointer, hands it to the building base as a building pointer, and
 * keeps the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitVenue : CS_UnitBuilding
    {

        internal unsafe IUnitVenue* mVenue;

        internal unsafe IUnitVenue* GetIntf()
        {
            return mVenue;
        }

        internal unsafe CS_UnitVenue(IUnitVenue* inUnit)
            : base((IUnitBuilding*)inUnit)
        {
            mVenue = inUnit;
        }
    }
}
