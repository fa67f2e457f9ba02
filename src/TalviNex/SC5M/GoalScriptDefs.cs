/*
 * Declares enums for treasury transaction kinds, building disabled states, disaster progress and
 * failure reasons, and each enum starts at 0.
 */
using System.Runtime.CompilerServices;
using Debug = System.Diagnostics.Debug;
using SC5 = TalviNex.SC5M;

namespace TalviNex.SC5M {
	public enum TTreasuryType
	{
		kTreasuryTypeNone = 0,
		kTreasuryTypeConstruction,
		kTreasuryTypeConstructionUndo,
		kTreasuryTypeConstructionRefund,
		kTreasuryTypeWorkplaceProduction,
		kTreasuryTypeEvents,
		kTreasuryTypeActionsSpent,
		kTreasuryTypeAbilitiesIncome,
		kTreasuryTypeReward,
		kTreasuryTypeMaintenance,
		kTreasuryTypePolicy,
		/// <summary>
		/// Follows the last real kind, so its value is 11, the number of members before it
		/// including kTreasuryTypeNone.
		/// </summary>
		kTreasuryTypeNum,
	};

	public enum TDisabledStates
	{
		kNotDisabled = 0,
		kDisabled,
		kFireDisabled,
		kProtestDisabled
	};

	public enum eDisasterStates
	{
		kDisasterStateDone = 0,
		kDisasterStateOngoing,
		kDisasterStateOngoingNoAlert
	};

	public enum eFailReasons
	{
		/// <summary>
		/// The values are explicit, so reordering these members keeps their numbers.
		/// </summary>
		kNoVenues = 0,
		kVenuesClosed = 1,
		kVenuesFull = 2,
		kEcstatic= 3,
		kVisitedAll = 4
	};
}
