// Mod source, compiled at run time by the example through Module1 (not part of the example's own
// build): one ability script and one building ability script.
using System;
using System.Collections.Generic;
using TalviNex.SC5M;

/// <summary>
/// An ability that does nothing: every handler is empty and every query returns false.
/// Abilities.Run creates it twice by name and puts both instances in one building's ability list,
/// so only its type name shows in the output.
/// </summary>
public class ModAbility : IAbilityScript
{
    public void Init(CS_UnitBuilding inBuilding, AbilityScriptData inScriptData) { }
    public void Cleanup() { }
    public void OnVisit(CS_UnitSim inFigure) { }
    public void AtHour() { }
    public void Activate() { }
    public void Deactivate() { }
    public void OnSpreadAbilities(CS_UnitBuilding inTargetBuilding) { }
    public void OnClearSpreadAbilities(CS_UnitBuilding inTargetBuilding) { }
    public void OnBuildingAction() { }
    public void OnActiveLoad() { }
    /// <summary>
    /// Three OnBuildingTargetAction overloads exist: one takes an IDataID source with a uint
    /// cooldown, the others take a target building or sim with an int cooldown. Each declines by
    /// returning false.
    /// </summary>
    public bool OnBuildingTargetAction(IDataID inSource, CS_UnitBuilding inTargetBuilding, uint inCooldown) { return false; }
    public bool OnBuildingTargetAction(CS_UnitBuilding inTargetUnit, int inCooldown) { return false; }
    public bool OnBuildingTargetAction(CS_UnitSim inTargetUnit, int inCooldown) { return false; }
    public void OnActionFinished() { }
    public bool IsTargetedAction() { return false; }
    public bool IsActive() { return false; }
}

/// <summary>
/// The building ability script that receives the example's list. Only SetupStatic does any work;
/// every other member is empty or returns false, 0 or nothing.
/// </summary>
public class ModBuildingAbilities : IBuildingAbilityScript
{
    /// <summary>
    /// Receives the array that Module1.SetupAbilityArray builds from the native list. In the
    /// example that array has two entries from source 1001: one always-on with radius=40 and
    /// bonus=2, and one not always-on with hours=8 and cost=5.
    /// </summary>
    public void SetupStatic(AbilityScriptData[] inAbilityScripts)
    {
        Console.WriteLine("SetupStatic: " + inAbilityScripts.Length + " abilities");
        foreach (AbilityScriptData data in inAbilityScripts)
        {
            // Prints only the param values. Abilities.Print, by contrast, prints each key's DataID
            // int next to its value.
            Console.WriteLine("  " + data.mAbilityScript.GetType().Name + ", always on " + data.mAlwaysOn + ", source " + data.mSourceUnit + ", params " + string.Join(", ", data.mParamsDict.Values));
        }
    }

    public void Init(CS_UnitBuilding inBuilding) { }
    public void RegisterAtHour(int inHour, AbilityScriptData inScriptData) { }
    public void UnregisterAtHour(int inHour, AbilityScriptData inScriptData) { }
    public void AddComposite(CompositeAbilityData inCompositeAbility) { }
    public void RemoveComposite(IDataID inCompositeID, uint inSourceUnit) { }
    public void RemoveCompositesOfType(IDataID inCompositeID) { }
    public void AddStatic(AbilityScriptData inScript) { }
    public void RemoveStatic(AbilityScriptData inScript) { }
    public void RemoveAll() { }
    public void Add(AbilityDataBase inAbility) { }
    public void Remove(AbilityDataBase inAbility) { }
    public bool HasAbility(IDataID inAbilityID, bool inCheckNonComposites) { return false; }
    public void OnVisit(CS_UnitSim inFigure) { }
    public bool AtHour(int inHour) { return false; }
    public void OnActivate() { }
    public void OnDeactivate(bool inForceDeactivate) { }
    public void OnSpreadAbilities(CS_UnitBuilding inBuilding) { }
    public void OnClearSpreadAbilities(CS_UnitBuilding inBuilding) { }
    /// <summary>
    /// Leaves the caller's list as it was passed.
    /// </summary>
    public void GetActiveAbilities(ref List<CompositeAbilityData> outAbilityData) { }
    public bool CanAddComposite(IDataID inAbilityID) { return false; }
    public void SetAddsFlag(ISimStateFlagID inFlag, bool inEnable) { }
    public bool GetAddsFlag(ISimStateFlagID inFlag) { return false; }
    public void SetClearsFlag(ISimStateFlagID inFlag, bool inEnable) { }
    public bool GetClearsFlag(ISimStateFlagID inFlag) { return false; }
    /// <summary>
    /// Returns 0 and leaves the list untouched, whatever inGetRadius asks for.
    /// </summary>
    public float GetBuildingsAffected(bool inGetRadius, ref List<CS_UnitBuilding> outAffectedBuildingList) { return 0f; }
    public void SetNativeAttractiveness(float inAttractivenessVal, bool inAdd) { }
    public float GetNativeAttractiveness() { return 0f; }
}
