/*
 * Wraps a native decoration unit pointer, hands it to the building base as a building pointer, and
 * keeps the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitDecoration : CS_UnitBuilding
    {

        internal unsafe IUnitDecoration* mDecoration;

        internal unsafe IUnitDecoration* GetIntf()
        {
            return mDecoration;
        }

        internal unsafe CS_UnitDecoration(IUnitDecoration* inUnit)
            : base((IUnitBuilding*)inUnit)
        {
            mDecoration = inUnit;
        }
    }
}
