/*
 * Wraps a pointer to a TalviNex.Goals.TGoalEvent, and routes disposal so that Dispose(true) goes
 * through DisposeEvent while Dispose(false) goes through DoDispose.
 */
using System;

namespace TalviNex.SC5M
{
	public unsafe partial class TGoalEvent : IDisposable
	{
		unsafe private TalviNex.Goals.TGoalEvent* mEvent      ;
		         private bool                  mEventIsCopy;

		internal unsafe TalviNex.Goals.TGoalEvent* GetEvent()
		{
			return mEvent;
		}

		public unsafe TGoalEvent()
		{
			mEvent       = null;
			mEventIsCopy = false;
		}

		public unsafe TGoalEvent(TalviNex.Goals.TGoalEvent* inEvent)
		{
			mEvent       = inEvent   ;
			// Marks the pointer as supplied by the caller, unlike the parameterless constructor,
			// which leaves it null and the flag false.
			mEventIsCopy = true      ;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing == true)
			{
				DisposeEvent();
			}
			else
			{
				DoDispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
