/*
 * Wraps a native figure as a mobile unit, keeping the same pointer typed again in mFigure.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitFigure : CS_UnitMobile
    {
        internal unsafe IUnitFigure* mFigure;

        internal unsafe CS_UnitFigure(IUnitFigure* inUnit)
            : base((IUnit*)inUnit)
        {
            mFigure = inUnit;
        }
    }
}
