using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// What every ability hands to its scripts: the unit the ability came from.
    /// </summary>
    public class AbilityDataBase
    {
        public uint mSourceUnit;
    }
}
