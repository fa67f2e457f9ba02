/*
 * Wraps a native building: the drawable base keeps it as IUnit, and mBuilding keeps it typed.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitBuilding : CS_UnitDrawable
    {
        internal unsafe IUnitBuilding* mBuilding;

        internal unsafe CS_UnitBuilding(IUnitBuilding* inUnit)
            : base((IUnit*)inUnit)
        {
            mBuilding = inUnit;
        }
    }
}
