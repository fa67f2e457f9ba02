/*
 * Declares GlobalModifierManager with no fields and only an empty constructor.
 */
using Debug = System.Diagnostics.Debug;

namespace TalviNex.SC5M
{
  public class GlobalModifierManager
  {

    public GlobalModifierManager()
    {
    }
  }
}
