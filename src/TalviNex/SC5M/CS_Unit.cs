using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// The managed wrapper the game attaches to one of its native units. Every wrapper keeps the
    /// unit it was built from, and the subclasses keep it again under their own interface.
    /// </summary>
    [Serializable]
    public class CS_Unit
    {
        internal unsafe IUnit* mUnit;

        internal unsafe CS_Unit(IUnit* inUnit)
        {
            mUnit = inUnit;
        }
    }
}
