/*
 * A pass-through layer between drawable and figure wrappers that stores nothing of its own.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    [Serializable]
    public class CS_UnitMobile : CS_UnitDrawable
    {
        internal unsafe CS_UnitMobile(IUnit* inUnit)
            : base(inUnit)
        {
        }
    }
}
