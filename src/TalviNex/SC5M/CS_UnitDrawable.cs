/*
 * Adds nothing to CS_Unit: it passes the native unit straight to the base.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitDrawable : CS_Unit
    {
        internal unsafe CS_UnitDrawable(IUnit* inUnit)
            : base(inUnit)
        {
        }
    }
}
