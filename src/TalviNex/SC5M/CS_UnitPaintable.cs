/*
 * Wraps a native paintable unit pointer, hands it to the drawable base as a plain unit pointer,
 * and keeps the typed pointer for GetIntf.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitPaintable : CS_UnitDrawable
    {

        internal unsafe IUnitPaintable* mPaintable;

        internal unsafe IUnitPaintable* GetIntf()
        {
            return mPaintable;
        }

        internal unsafe CS_UnitPaintable(IUnitPaintable* inUnit)
            : base((IUnit*)inUnit)
        {
            mPaintable = inUnit;
        }
    }
}
