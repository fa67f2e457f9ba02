/*
 * Wraps a native IUnitVehicle pointer as a mobile unit. The base receives an IUnit* cast, and the
 * typed pointer is kept for GetIntf.
 */
using System;
using System.Runtime.CompilerServices;
using Debug = System.Diagnostics.Debug;
using SC5 = TalviNex.SC5M;
using STD = std;

namespace TalviNex.SC5M {
[Serializable]
public class CS_UnitVehicle : CS_UnitMobile
{
	unsafe internal IUnitVehicle* mVehicle;

	unsafe internal IUnitVehicle* GetIntf()
	{
		return mVehicle;
	}

	unsafe internal CS_UnitVehicle(IUnitVehicle* inUnit)
		: base((IUnit*)inUnit)
	{
		mVehicle = inUnit;
	}
}
}
