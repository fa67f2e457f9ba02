/*
 * Defines the two goal-event outcomes: handled as 0 and unhandled as 1.
 */
namespace TalviNex.SC5M
{
  public enum eGoalEventResult : int
  {
    kEventHandled = 0,
    kEventUnhandled
  }
}
