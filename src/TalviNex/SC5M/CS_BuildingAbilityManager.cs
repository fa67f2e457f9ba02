using TalviNex.SC5M;
using TalviNex.SC5;

namespace TalviNex.SC5M
{
    public class CS_BuildingAbilityManager
    {
        /// <summary>
        /// When the two-argument overload returns null, null comes back and no source building is
        /// recorded.
        /// </summary>
        public static AbilityDataBase GetAbilityData(IDataID inAbilityID, string inParams, uint inSourceBuilding)
        {
            AbilityDataBase abdat = GetAbilityData(inAbilityID, inParams);
            if (abdat != null)
            {
                abdat.mSourceUnit = inSourceBuilding;
            }
            return abdat;
        }

        /// <summary>
        /// Asks the game through its registered manager, handing it the native DataID's int, and
        /// converts the entry as SetupAbilityArray does; an ability the game doesn't know gives null.
        /// </summary>
        public static unsafe AbilityDataBase GetAbilityData(IDataID inAbilityID, string inParams)
        {
            int abilityID = ((IdHelpers.IDataID_helper)inAbilityID).mID;
            TAbilityScriptData* data;
            fixed (char* chars = inParams)
            {
                data = ((delegate* unmanaged[Cdecl]<TalviNex.Common.DataID*, char*, TAbilityScriptData*>)Module1.GetBuildingAbilityManager()->mGetAbilityData)((TalviNex.Common.DataID*)&abilityID, chars);
            }
            return data == null ? null : Module1.CreateAbilityScriptData(data);
        }
    }
}
