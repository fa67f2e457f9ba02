using System;

namespace TalviNex.SC5M
{
	public unsafe partial class TGoalEvent
	{
		/// <summary>
		/// A copy stays the game's; an event set with inIsCopy false belongs to this wrapper, which
		/// frees it on Dispose.
		/// </summary>
		internal unsafe void SetEvent(TalviNex.Goals.TGoalEvent* inEvent, bool inIsCopy)
		{
			mEvent       = inEvent ;
			mEventIsCopy = inIsCopy;
		}

		private void DisposeEvent()
		{
			DoDispose();
		}

		/// <summary>
		/// Frees an event this wrapper owns through the event destructor and delete, once, and
		/// leaves the wrapper empty.
		/// </summary>
		private unsafe void DoDispose()
		{
			if (mEvent != null && !mEventIsCopy)
			{
				Module1.DestroyGoalEvent(mEvent, 1u);
			}
			mEvent       = null ;
			mEventIsCopy = false;
		}
	}
}
