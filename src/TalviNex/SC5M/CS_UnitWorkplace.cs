/*
 * Wraps a native workplace unit pointer, hands it to the building base as a building pointer, and
 * keeps the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitWorkplace : CS_UnitBuilding
    {

        internal unsafe IUnitWorkplace* mWorkplace;

        internal unsafe IUnitWorkplace* GetIntf()
        {
            return mWorkplace;
        }

        internal unsafe CS_UnitWorkplace(IUnitWorkplace* inUnit)
            : base((IUnitBuilding*)inUnit)
        {
            mWorkplace = inUnit;
        }
    }
}
