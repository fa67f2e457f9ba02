// Native types of the module. Only the fields the code reads by name are declared; a type used
// only through pointers stays empty.

using System.Runtime.InteropServices;

public struct StdString
{
}

public struct ac
{
}

public struct AbilityParamsTree
{
    public struct const_iterator
    {
    }

    public struct iterator
    {
    }
}

public struct DataIdLess
{
}

public struct ReferenceCounted
{
}

public struct AssemblyHandle
{
}

public struct AbilityParamsMap
{
}

public struct AbilityScriptDataVector
{
}

public struct AbilityScriptDataIterator
{
}

public struct AbilityScriptGcHandleRef
{
}

public struct AbilityParam
{
}

public struct cl
{
}

public struct AbilityParamAllocator
{
}

public struct CompilerHandle
{
}

public struct AbilityParamsTreeNodeBase
{
    public struct _Node
    {
    }
}

public struct cx
{
}

public struct cz
{
}

public struct dc
{
}

public struct AbilityParamsNodeAllocator
{
}

public struct AbilityParamsNodePtrAllocator
{
}

public struct AbilityParamsTraits
{
}

public struct ActiveAbilityIterator
{
}

public struct ActiveAbilityVector
{
}

public struct BuildingAbilityScriptGcHandleRef
{
}

public struct UnitBuildingSet
{
    public struct const_iterator
    {
    }

    public struct iterator
    {
    }
}

public struct UnitBuildingSetNodeBase
{
    public struct _Node
    {
    }
}

public struct UnitBuildingPtrLess
{
}

public struct ActiveAbilityConstIterator
{
}

public struct UnitBuildingAllocator
{
}

public struct UnitBuildingSetNodeAllocator
{
}

public struct ActiveAbilityAllocator
{
}

public struct UnitBuildingIterator
{
}

public struct GcHandleRef
{
}

[StructLayout(LayoutKind.Explicit)]
public unsafe struct IUnit
{
    /// <summary>
    /// The unit's container: its one word is the impl whose GCHandle holds the unit's wrapper.
    /// </summary>
    [FieldOffset(4)]
    public TalviNex.SC5M.IUnitContainerImpl* mContainer;
}

public struct IUnitAircraft
{
}

public struct IUnitAmbient
{
}

public struct IUnitBuilding
{
}

public struct IUnitContainer
{
}

public struct IUnitDecoration
{
}

public struct IUnitFastTravel
{
}

public struct IUnitFigure
{
}

public struct IUnitMobile
{
}

public struct IUnitHouse
{
}

public struct IUnitPaintable
{
}

public struct IUnitPower
{
}

public struct IUnitRubble
{
}

public struct IUnitSim
{
}

public struct IUnitVehicle
{
}

public struct IUnitVenue
{
}

public struct IUnitWorkplace
{
}

public struct ObjectHandle
{
}

public struct Progress
{
    public struct State
    {
    }
}

public struct ScriptObjectHandle
{
}

public struct type_info
{
}

public struct TUnit_UnitContainer
{
}

public struct TUnitAircraft_UnitContainer
{
}

public struct TUnitAmbient_UnitContainer
{
}

public struct TUnitBuilding_UnitContainer
{
}

public struct TUnitDecoration_UnitContainer
{
}

public struct TUnitFastTravel_UnitContainer
{
}

public struct TUnitFigure_UnitContainer
{
}

public struct TUnitHouse_UnitContainer
{
}

public struct TUnitMobile_UnitContainer
{
}

public struct TUnitPaintable_UnitContainer
{
}

public struct TUnitPower_UnitContainer
{
}

public struct TUnitRubble_UnitContainer
{
}

public struct TUnitSim_UnitContainer
{
}

public struct TUnitVehicle_UnitContainer
{
}

public struct TUnitVenue_UnitContainer
{
}

public struct TUnitWorkplace_UnitContainer
{
}

public struct _EXCEPTION_POINTERS
{
}

public struct _s__ThrowInfo
{
}

namespace d
{
    public struct rc
    {
    }
}

namespace IdHelpers
{
    public struct TSimStateFlagID_helper
    {
    }

    /// <summary>
    /// A sim state flag as scripts see it: the native flag's int.
    /// </summary>
    public class ISimStateFlagID_helper : TalviNex.SC5M.ISimStateFlagID
    {
        internal int mID;

        public ISimStateFlagID_helper(int inID)
        {
            mID = inID;
        }
    }

    /// <summary>
    /// A data ID as scripts see it: the native DataID's int. Equal by that int, so a script finds a
    /// param by an ID it made itself.
    /// </summary>
    public class IDataID_helper : TalviNex.SC5M.IDataID
    {
        internal int mID;

        public IDataID_helper(int inID)
        {
            mID = inID;
        }

        public override bool Equals(object inOther)
        {
            return inOther is IDataID_helper other && other.mID == mID;
        }

        public override int GetHashCode()
        {
            return mID;
        }
    }
}

namespace FlagIdHelpers
{
    public struct TSimStateFlagID_helper
    {
    }
}
