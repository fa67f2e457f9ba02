/*
 * Wraps a native basic goal event for managed code. One constructor allocates and builds the
 * native event from a type code, then hands it to the base through SetEvent. The other constructor
 * wraps an existing native event through the base constructor.
 */
using System;

namespace TalviNex.SC5M
{
  public class TGoalEventBasic : TGoalEvent {
		unsafe public TGoalEventBasic( Int32 inGoalEventType )
		{
			// complete becomes true only after SetEvent returns. Any earlier throw makes the outer
			// finally call base.Dispose(true).
			bool complete = false;
			try
			{
				TalviNex.Goals.TGoalEventBasic* mem = (TalviNex.Goals.TGoalEventBasic*) Module1.@new( 8u );
				bool memCreated = false;
				TalviNex.Goals.TGoalEventBasic* t = null;
				try
				{
					if ( mem != null )
						t = Module1.ConstructGoalEventBasic( mem, inGoalEventType );
					memCreated = true;
				}
				finally
				{
					// Frees the raw block only if Module1.ConstructGoalEventBasic threw, before the
					// base takes the pointer.
					if ( !memCreated )
						Module1.delete( mem );
				}
				SetEvent( (TalviNex.Goals.TGoalEvent*) t, false );
				complete = true;
			}
			finally
			{
				if ( !complete )
					base.Dispose( true );
			}
		}

		unsafe public TGoalEventBasic( TalviNex.Goals.TGoalEventBasic* inEvent ) : base( (TalviNex.Goals.TGoalEvent*) inEvent )
		{
		}
	}
}
