/*
 * Declares UIManager with no fields and only an empty constructor.
 */
using System.Runtime.CompilerServices;
using Debug = System.Diagnostics.Debug;
using SC5 = TalviNex.SC5M;

namespace TalviNex.SC5M {
  public class UIManager
  {
    public UIManager()
    {
    }
  }
}
