/*
 * Wraps a native house unit pointer, hands it to the building base as a building pointer, and
 * keeps the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitHouse : CS_UnitBuilding
    {

        internal unsafe IUnitHouse* mHouse;

        internal unsafe IUnitHouse* GetIntf()
        {
            return mHouse;
        }

        internal unsafe CS_UnitHouse(IUnitHouse* inUnit)
            : base((IUnitBuilding*)inUnit)
        {
            mHouse = inUnit;
        }
    }
}
