/*
 * Defines the data carried for ability scripts and the interfaces that gameplay scripts implement.
 * AbilityScriptData binds one IAbilityScript to its parameters, an always-on flag and a source
 * unit, and CompositeAbilityData groups several of them. IBuildingAbilityScript manages these per
 * building and takes both kinds through the shared AbilityDataBase type in Add and Remove. The
 * remaining interfaces give hooks for disasters, disaster weighting, game and UI events, goals,
 * and plain runnable scripts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Debug = System.Diagnostics.Debug;
using SC5 = TalviNex.SC5M;

namespace TalviNex.SC5M {
	public class AbilityScriptData : AbilityDataBase {
		public IAbilityScript mAbilityScript;
		public bool mAlwaysOn;
		public System.Collections.Generic.Dictionary<IDataID, string> mParamsDict;

		/// <summary>
		/// inSourceUnit is the unit the ability came from.
		/// </summary>
		public AbilityScriptData( IAbilityScript inAbilityScript, Dictionary<IDataID, string> inParams, bool inAlwaysOn, UInt32 inSourceUnit ) {
			mAbilityScript = inAbilityScript;
			// Keeps the caller's dictionary instance, so any later change the caller makes is
			// visible through mParamsDict.
			mParamsDict = inParams;
			mAlwaysOn = inAlwaysOn;
			// mSourceUnit is declared in AbilityDataBase, not in this class.
			mSourceUnit = inSourceUnit;
		}
	}

	public class CompositeAbilityData : AbilityDataBase {
		/// <summary>
		/// This field is not initialised here, so it is null until a caller assigns a list.
		/// </summary>
		public System.Collections.Generic.List<AbilityScriptData> mComponentAbilities;
	}

	public interface IAbilityScript {
		void Init(CS_UnitBuilding inBuilding, AbilityScriptData inScriptData);
		void Cleanup();
		void OnVisit(CS_UnitSim inFigure);
		void AtHour();
		void Activate();
		void Deactivate();
		void OnSpreadAbilities(CS_UnitBuilding inTargetBuilding);
		void OnClearSpreadAbilities(CS_UnitBuilding inTargetBuilding);
		void OnBuildingAction();
		void OnActiveLoad();
		/// <summary>
		/// The three overloads target an IDataID source with a building, a building alone, or a
		/// sim. The first takes its cooldown as UInt32 and the other two take it as int.
		/// </summary>
		bool OnBuildingTargetAction(IDataID inSource, CS_UnitBuilding inTargetBuilding, UInt32 inCooldown);
		bool OnBuildingTargetAction(CS_UnitBuilding inTargetUnit, int inCooldown);
		bool OnBuildingTargetAction(CS_UnitSim inTargetUnit, int inCooldown);
		void OnActionFinished();
		bool IsTargetedAction();
		bool IsActive();
	}

	public interface IBuildingAbilityScript {
		void Init( CS_UnitBuilding inBuilding );
		void RegisterAtHour( int inHour, AbilityScriptData inScriptData );
		/// <summary>
		/// Takes the same hour and script-data pair as RegisterAtHour.
		/// </summary>
		void UnregisterAtHour( int inHour, AbilityScriptData inScriptData );
		void SetupStatic( AbilityScriptData[] inAbilityScripts );
		void AddComposite(CompositeAbilityData inCompositeAbility);
		/// <summary>
		/// RemoveComposite takes a source unit as well as the ID, while RemoveCompositesOfType
		/// takes the ID alone.
		/// </summary>
		void RemoveComposite( IDataID inCompositeID, UInt32 inSourceUnit );
		void RemoveCompositesOfType( IDataID inCompositeID );
		void AddStatic( AbilityScriptData inScript );
		void RemoveStatic( AbilityScriptData inScript );
		void RemoveAll();
		void Add( AbilityDataBase inAbility );
		void Remove( AbilityDataBase inAbility );
		bool HasAbility( IDataID inAbilityID, bool inCheckNonComposites );
		void OnVisit( CS_UnitSim inFigure );
		bool AtHour( int inHour );
		void OnActivate();
		void OnDeactivate( bool inForceDeactivate );
		void OnSpreadAbilities( CS_UnitBuilding inBuilding );
		void OnClearSpreadAbilities( CS_UnitBuilding inBuilding );
		/// <summary>
		/// Results come back through ref list parameters here and in GetBuildingsAffected, which
		/// also returns a float.
		/// </summary>
		void GetActiveAbilities(ref List<CompositeAbilityData> outAbilityData);
		bool CanAddComposite(IDataID inAbilityID);
		void SetAddsFlag(ISimStateFlagID inFlag, bool inEnable);
		bool GetAddsFlag(ISimStateFlagID inFlag);
		void SetClearsFlag(ISimStateFlagID inFlag, bool inEnable);
		bool GetClearsFlag(ISimStateFlagID inFlag);
		float GetBuildingsAffected(bool inGetRadius, ref List<CS_UnitBuilding> outAffectedBuildingList);
		void SetNativeAttractiveness( float inAttractivenessVal, bool inAdd );
		float GetNativeAttractiveness();
	}

	public interface IDisasterScript {
		Int32 Update();
		String GetSoundFilename();
		float GetVolume();
		vector3 GetAlertLocation();
		CS_Unit GetGotoUnit();
		void OnEvent( TGoalEvent inEvent );
		void OnPostLoad();
		void ChangeBuilding( CS_UnitBuilding inBuilding, bool inAdd );
		CS_TickerStringTokenData GetAftermathTickerData();
	}

	public interface IDisasterWeightScript {
		/// <summary>
		/// Takes a base weight and returns the weight to use in its place.
		/// </summary>
		float GetModifiedWeight(float inXMLWeight);
	}

	public interface IGameEventHandlerScript {
		bool ProcessEvent( String inParams );
	}

	public interface IGameplayGoalScript {
		void Init();
		void OnTick();
		void OnHourlyUpdate();
		void OnDailyUpdate();
		void Kill();
		bool IsFinished();
	}

	public interface IScript
	{
		void Run();
	}

	public interface IUIEventHandlerScript
	{
		bool ProcessEvent( IDataID inProgrammerCode, eUITriggerType inEventID );
	}
}
