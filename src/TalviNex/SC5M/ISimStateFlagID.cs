/*
 * Marker interface for sim state flags, implemented by ISimStateFlagID_helper.
 */
using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    public interface ISimStateFlagID
    {
    }
}
