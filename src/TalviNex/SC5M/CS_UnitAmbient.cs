/*
 * Wraps a native ambient unit pointer, hands it to the drawable base as a plain unit pointer, and
 * keeps the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitAmbient : CS_UnitDrawable
    {

        internal unsafe IUnitAmbient* mAmbient;

        internal unsafe IUnitAmbient* GetIntf()
        {
            return mAmbient;
        }

        internal unsafe CS_UnitAmbient(IUnitAmbient* inUnit)
            : base((IUnit*)inUnit)
        {
            mAmbient = inUnit;
        }
    }
}
