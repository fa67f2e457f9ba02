/*
 * Wraps a native power unit pointer, hands it to the building base as a building pointer, and
 * keeps the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitPower : CS_UnitBuilding
    {

        internal unsafe IUnitPower* mPowerBuilding;

        internal unsafe IUnitPower* GetIntf()
        {
            return mPowerBuilding;
        }

        internal unsafe CS_UnitPower(IUnitPower* inUnit)
            : base((IUnitBuilding*)inUnit)
        {
            mPowerBuilding = inUnit;
        }
    }
}
