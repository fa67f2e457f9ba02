using System;
using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    /// <summary>
    /// The script behind one goal. Its flags and call delay are reached through GoalData.
    /// </summary>
    public interface IGoalScript
    {
    }
}
