using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitAircraft : CS_UnitMobile
    {

        /// <summary>
        /// This stays null until some other code assigns it, and GetIntf returns it as is.
        /// </summary>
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
