/*
 * Wraps a native IUnitFastTravel pointer as a building unit. The constructor passes the base the
 * pointer cast to IUnitBuilding* and keeps the typed pointer for GetIntf.
 */
using System;
using System.Runtime.CompilerServices;
using Debug = System.Diagnostics.Debug;
using SC5 = TalviNex.SC5M;
using STD = std;

namespace TalviNex.SC5M {
[Serializable]
public class CS_UnitFastTravel : CS_UnitBuilding
{
  unsafe internal IUnitFastTravel* mFastTravel;

  unsafe internal IUnitFastTravel* GetIntf()
  {
    return mFastTravel;
  }

  unsafe internal CS_UnitFastTravel(IUnitFastTravel* inUnit)
    : base((IUnitBuilding*)inUnit)
  {
    mFastTravel = inUnit;
  }
}
}
