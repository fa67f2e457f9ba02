/*
 * Wraps a sim as a figure, so one pointer is kept three times: in mUnit, mFigure and mSim.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitSim : CS_UnitFigure
    {
        internal unsafe IUnitSim* mSim;

        internal unsafe CS_UnitSim(IUnitSim* inUnit)
            : base((IUnitFigure*)inUnit)
        {
            mSim = inUnit;
        }
    }
}
