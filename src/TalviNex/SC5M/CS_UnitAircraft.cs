/*
 * Wraps a native aircraft unit pointer, hands it to the mobile-unit base as a plain unit pointer,
 * and keeps the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitAircraft : CS_UnitMobile
    {

        internal unsafe IUnitAircraft* mAircraft;

        internal unsafe IUnitAircraft* GetIntf()
        {
            return mAircraft;
        }

        internal unsafe CS_UnitAircraft(IUnitAircraft* inUnit)
            : base((IUnit*)inUnit)
        {
            mAircraft = inUnit;
        }
    }
}
