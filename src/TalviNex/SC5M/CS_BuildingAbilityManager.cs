using System;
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

        public static AbilityDataBase GetAbilityData(IDataID inAbilityID, string inParams)
        {
            throw new NotImplementedException();
        }
    }
}
