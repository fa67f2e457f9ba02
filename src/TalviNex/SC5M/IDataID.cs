using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// The ID of an entry in the game's data, as scripts see it.
    /// </summary>
    public interface IDataID
    {
    }
}
