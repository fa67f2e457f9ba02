/*
 * Defines fixed numeric constants for script code: goal event codes, UI trigger identifiers, goal
 * and interrupt result codes, and info card categories. There are no methods or state. Code that
 * passes these as raw numbers depends on the exact values written here, not on member order or
 * names.
 */
namespace TalviNex.SC5M
{
	#region SCSLib
		#region Urban Sim Enums

		/// <summary>
		/// Goal event types
		/// </summary>
		public enum eGoalEventType : int
		{
			/// <summary>
			/// kGoalEventRemoveUnit comes before kGoalEventNone, but every value is explicit, so
			/// source order doesn't matter. The 65 members cover 0x0 through 0x40 with no gaps or
			/// duplicates.
			/// </summary>
			kGoalEventRemoveUnit				=0x1,
			kGoalEventNone						=0x0,

			kGoalEventCloserClient				=0x2,
			kGoalEventFoundTarget				=0x3,
			kGoalEventInventoryChanged			=0x4,
			kGoalEventTargetMothballed			=0x5,
			kGoalEventInteriorLocationChange	=0x6,
			kGoalEventPathStatusQuery			=0x7,
			kGoalEventRemoveTarget				=0x8,
			kGoalEventMissileRemoved			=0x9,
			kGoalEventClientsWorkingQuery		=0xa,
			kGoalEventFindFarthestCollector		=0xb,
			kGoalEventOriginChanged				=0xc,
			kGoalEventDeathNotice				=0xd,
			kGoalEventNewDay					=0xe,
			kGoalEventDoneTurning				=0xf,
			kGoalEventDonePlayingAnimation		=0x10,
			kGoalEventEnhancementDelivery		=0x11,
			kGoalEventAppendGoal				=0x12,
			kGoalEventFoundHouse				=0x13,
			kGoalEventDoneWaiting				=0x14,
			kGoalEventDoneWanderingNotice		=0x15,
			kGoalEventSimFlagChanged			=0x16,
			kGoalEventPushableQuery				=0x17,
			kGoalEventInGuardRadius				=0x18,
			kGoalEventGoalCancelled				=0x19,
			kGoalEventBeingArrested				=0x1a,
			kGoalEventBeingPushed				=0x1b,
			kGoalEventSimAlert					=0x1c,
			kGoalEventLeavingHome				=0x1d,
			kGoalEventOnFire					=0x1e,
			kGoalEventStartFadeIn				=0x1f,
			kGoalEventEndFadeIn					=0x20,
			kGoalEventStartFadeOut				=0x21,
			kGoalEventEndFadeOut				=0x22,
			kGoalEventVehicleReachedDestination	=0x23,
			kGoalEventAvoidGuards				=0x24,
			kGoalEventQueryGuardRadius			=0x25,
			kGoalEventStartedGuarding			=0x26,
			kGoalEventStoppedGuarding			=0x27,
			kGoalEventInFireRadius				=0x28,
			kGoalEventRoadChange				=0x29,
			kGoalEventNextRoadNull				=0x2a,
			kGoalEventNonconnectedRoadSystems	=0x2b,
			kGoalEventBuildingDestroyed			=0x2c,
			/// <summary>
			/// kDisasterEventMeteorCollision has a different prefix but still takes its slot, 0x2d,
			/// in the same unbroken sequence.
			/// </summary>
			kDisasterEventMeteorCollision		=0x2d,
			kGoalEventSetTarget					=0x2e,
			kGoalEventSetSimConditionHelp		=0x2f,
			kGoalEventVehicleSet				=0x30,
			kGoalEventBrainwashEnd				=0x31,
			kGoalEventDisasterStart				=0x32,
			kGoalEventFailPathing				=0x33,
			kGoalEventAboutToArrive				=0x34,
			kGoalEventBounce					=0x35,
			kGoalEventConfrontingZombie			=0x36,
			kGoalEventBeingKilledByZombie		=0x37,
			kGoalEventBeingTurnedIntoZombie		=0x38,
			kGoalEventKillingZombie				=0x39,
			kGoalEventApprehendTarget			=0x3a,
			kGoalEventBuildingEntryCheck		=0x3b,
			kGoalEventTrafficTieUp				=0x3c,
			kGoalEventDayOver					=0x3d,
			kGoalEventGreetUnit					=0x3e,
			kGoalEventEvacuateHome				=0x3f,
			kGoalEventBecomeRoadEnraged			=0x40

		}


		/// <summary>
		/// The uint backing is needed because values such as 0x9218A61D exceed int.MaxValue
		/// (0x7FFFFFFF), and those literals would not compile with an int backing. The values are
		/// scattered, so compare them by exact match rather than by range.
		/// </summary>
		public enum eUITriggerType : uint
		{
			kuittMouseOff = 0x11CD7369,
			kuittMouseOn = 0x9218A61D,
			kuittButtonUp = 0x86845228,
			kuittButtonDown = 0xA362A89F,
			kuittOpenComboBox = 0x63441786,
			kuittChangeSelection = 0xFB49A603,
			kuittUncheck = 0xF30B6678,
			kuittCheck = 0xF0D92E2B,
		}

		/// <summary>
		/// Goal result constant definitions
		/// </summary>
		public enum eGoalResult : int
		{
			/// <summary>
			/// kSuccess is 0, so an unassigned eGoalResult field reads as success.
			/// </summary>
			kSuccess		= 0,
			kFail			= 1,
			kInProgress		= 2,
			kAbort			= 3
		}

		public enum eInterruptResult : int
		{
			/// <summary>
			/// kDeleteMe is 0, so default(eInterruptResult) is kDeleteMe rather than kUnhandled.
			/// </summary>
			kDeleteMe				= 0,
			kInterruptAccepted		= 1, 
			kUnhandled				= 2,
			kInterruptIgnored		= 3,
			kAppend					= 4
		}
		#endregion



/******************************************************************************************
 * This script class defines an Enumberable type called InfoCard which defines different
 * categories from the game's info teller or info panel.
 *****************************************************************************************/
public enum eInfoCard : int
{
	/// <summary>
	/// The values run from 0 to 3 with no gaps, and kCityInfo is the default.
	/// </summary>
	kCityInfo			= 0,
	kArchetypeGoals		= 1,
	kMessageHistory		= 2,
	kHelp				= 3
}


	#endregion

} // namespace TalviNex.SC5M
