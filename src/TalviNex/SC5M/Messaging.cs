/*
 * Groups message display modes and message text sources as enums nested in Messaging.
 */
namespace TalviNex.SC5M
{
  public class Messaging
  {
    public Messaging() {}
    public enum Display
    {
       kMessageDisplayNone = 0,
       kMessageDisplayInformation = 1,
       kMessageDisplayGoalComplete = 2,
       /// <summary>
       /// Counts the valid displays 0 to 2, and -1 marks a value outside that range.
       /// </summary>
       kNumMessageDisplays = 3,
       kInvalidMessageDisplay = -1,
    }

    public enum Source
    {
       kGlobalStringTable = 0,
       kGlobalLayout = 1,
    }
  }
}
