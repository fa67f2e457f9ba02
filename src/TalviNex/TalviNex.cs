// Native types of the module. Only the fields the code reads by name are declared; a type used
// only through pointers stays empty.

using System.Runtime.InteropServices;

namespace TalviNex
{
    public struct TSimStateFlagID
    {
    }
}

namespace TalviNex.Common
{
    public struct Color
    {
    }

    /// <summary>
    /// The tests' ability callback reads a DataID's first int as the ability number, so that int
    /// must sit at byte 0.
    /// </summary>
    public struct DataID
    {
    }

    public struct Exception
    {
    }

    public struct IReferenceCount
    {
    }

    /// <summary>
    /// Two floats at bytes 0 and 4, eight bytes in all; the explicit offsets fix the layout
    /// whatever the runtime's default layout would be.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct FloatPair
    {
        [FieldOffset(0)]
        public float _0;

        [FieldOffset(4)]
        public float _1;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct IntPair
    {
        [FieldOffset(0)]
        public int _0;

        [FieldOffset(4)]
        public int _1;
    }

    /// <summary>
    /// Four ints at 0, 4, 8 and 12, sixteen bytes, in the order mX, mY, mWidth, mHeight.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct IntRect
    {
        [FieldOffset(0)]
        public int mX;

        [FieldOffset(4)]
        public int mY;

        [FieldOffset(8)]
        public int mWidth;

        [FieldOffset(12)]
        public int mHeight;
    }

    /// <summary>
    /// Same offsets and field types as IntRect, so memory holding one reads as the other field for
    /// field.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct Rect
    {
        [FieldOffset(0)]
        public int mX;

        [FieldOffset(4)]
        public int mY;

        [FieldOffset(8)]
        public int mWidth;

        [FieldOffset(12)]
        public int mHeight;
    }

    /// <summary>
    /// Two ints, mWidth then mHeight, eight bytes; SizeF is the float form at the same offsets.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct Size
    {
        [FieldOffset(0)]
        public int mWidth;

        [FieldOffset(4)]
        public int mHeight;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct SizeF
    {
        [FieldOffset(0)]
        public float mWidth;

        [FieldOffset(4)]
        public float mHeight;
    }

    public struct StringImpl
    {
        public struct Data
        {
        }

        public struct StringManager
        {
        }
    }

    /// <summary>
    /// mText points at 16-bit C# chars, so the native text is read as UTF-16 code units.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe struct StringRef
    {
        [FieldOffset(0)]
        public char* mText;
    }

    public struct StringW
    {
    }

    public struct Vector2
    {
    }

    public struct Vector3
    {
    }
}

namespace TalviNex.Common.IO
{
    public struct IStream
    {
    }

    public struct OStream
    {
    }
}

namespace TalviNex.Goals
{
    public struct IGoalBase
    {
    }

    public struct IGoalEventAppendGoal
    {
    }

    public struct IGoalEventBasic
    {
    }

    public struct IGoalEventEnhancementDelivery
    {
    }

    public struct IGoalEventInFireRadius
    {
    }

    public struct IGoalEventQueryGuardRadius
    {
    }

    public struct IGoalSystem
    {
    }

    /// <summary>
    /// The managed TGoalEvent wrapper holds a pointer to this and passes it to
    /// Module1.DestroyGoalEvent when it owns it.
    /// </summary>
    public struct TGoalEvent
    {
    }

    public struct TGoalEventAboutToArrive
    {
    }

    public struct TGoalEventAppendGoal
    {
    }

    /// <summary>
    /// Bytes 0 to 3 have no declared field, so mBringHere at byte 4 is the only part read by name.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct TGoalEventApprehendTarget
    {
        [FieldOffset(4)]
        public bool mBringHere;

        public bool GetBringHere()
        {
            return mBringHere;
        }
    }

    /// <summary>
    /// mType is the int at byte 4; the first four bytes are left undeclared, as in the other event
    /// structs here.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct TGoalEventBasic
    {
        [FieldOffset(4)]
        public int mType;
    }

    [StructLayout(LayoutKind.Explicit)]
    public unsafe struct TGoalEventBounce
    {
        [FieldOffset(4)]
        public IUnitBuilding* mBuilding;
    }

    /// <summary>
    /// Two unit pointers at 4 and 8 and the entry flag at 12; the flag is one byte, so bytes 13
    /// onward are undeclared.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe struct TGoalEventBuildingEntryCheck
    {
        [FieldOffset(4)]
        public IUnitSim* mSim;

        [FieldOffset(8)]
        public IUnitBuilding* mBuilding;

        [FieldOffset(12)]
        public bool mAllowedInside;

        /// <summary>
        /// Writes into the struct itself, so it changes the game's event only when called through a
        /// pointer to it; on a copied struct the new value stays in the copy.
        /// </summary>
        public void SetEntryPermission(bool inAllowEntry)
        {
            mAllowedInside = inAllowEntry;
        }

        public bool GetEntryPermission()
        {
            return mAllowedInside;
        }
    }

    public struct TGoalEventFailPathing
    {
    }

    public struct TGoalEventInGuardRadius
    {
    }

    public struct TGoalEventSetSimConditionHelp
    {
    }

    public struct TGoalEventSetTarget
    {
    }

    public struct TGoalEventSimAlert
    {
    }

    public struct TGoalEventSimFlagChanged
    {
    }

    public struct TGoalEventVehicleSet
    {
    }

    public struct TGoalScripted
    {
    }
}

namespace TalviNex.SC5
{
    /// <summary>
    /// The tests build one as a 4-byte block whose only word points to an Impl made by
    /// Module1.CreateImplHandle, which holds a handle to the managed script.
    /// </summary>
    public struct AbilityScript
    {
        public struct Impl
        {
        }
    }

    public struct BuildingAbilityScript
    {
        public struct Impl
        {
        }
    }

    public struct DisasterScript
    {
    }

    public struct DisasterWeightScript
    {
    }

    public struct GameplayGoalScript
    {
    }

    /// <summary>
    /// The two flags are single bytes at 8 and 9; bytes 10 and 11 are undeclared, and the delay is
    /// a 4-byte unsigned value at 12.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct GoalScript
    {
        [FieldOffset(8)]
        public bool preSubgoal;

        [FieldOffset(9)]
        public bool postSubgoal;

        [FieldOffset(12)]
        public uint mPrePostCallDelay;

        public struct Impl
        {
        }
    }

    public struct IAdvancedBuildingSystem
    {
    }

    public struct IBirthSystem
    {
    }

    /// <summary>
    /// The tests allocate only 4 bytes for it and fill just mGetAbilityData before registering it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public unsafe struct IBuildingAbilityManager
    {
        /// <summary>
        /// Filled by the game with a cdecl function, called as delegate* unmanaged[Cdecl]&lt;DataID*,
        /// char*, TAbilityScriptData*&gt;: the ability's DataID and the params' characters to that
        /// ability's entry, or null for one the game doesn't know. A plain pointer because Mono 6.8
        /// overflows its stack laying out a struct with a function-pointer field.
        /// </summary>
        [FieldOffset(0)]
        public void* mGetAbilityData;
    }

    public struct ICameraControl
    {
    }

    public struct IDisasterManager
    {
    }

    public struct IDisplayTime
    {
    }

    public struct IFireSystem
    {
    }

    public struct IFlightPathSystem
    {
    }

    public struct IGameEventManager
    {
    }

    public struct IGameplayMetricTracker
    {
    }

    public struct IGameplayModeManager
    {
    }

    public struct IGlobalModifierManager
    {
    }

    public struct IMessaging
    {
    }

    public struct INewsTicker
    {
    }

    public struct IPlacementIndicator
    {
    }

    public struct IPlayer
    {
    }

    public struct IPolicyManager
    {
    }

    public struct IPollutionManager
    {
    }

    public struct IResourcePoolManager
    {
    }

    public struct IRoadManager
    {
    }

    public struct ISimStateFlagNameTable
    {
    }

    public struct ITransitTerminalManager
    {
    }

    public struct ITreasury
    {
    }

    public struct IUIManager
    {
    }

    public struct IUserData
    {
    }

    public struct IUserDataManager
    {
    }

    public struct Script
    {
        public struct Impl
        {
        }
    }

    public struct ScriptCompiler
    {
        public struct Impl
        {
        }
    }

    /// <summary>
    /// The tests hand back a raw 28-byte ability entry cast to this type, so its bytes are the
    /// entry layout they build.
    /// </summary>
    public struct TAbilityScriptData
    {
    }

    public struct TActiveAbilityData
    {
    }

    public struct TCompositeAbilityData
    {
    }

    public struct TDisabledStates
    {
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct UIEventHandlerScript
    {
        [FieldOffset(4)]
        public int _0;

        [FieldOffset(8)]
        public int _1;
    }
}

namespace TalviNex.SC5M
{
    public struct IMeteorManager
    {
    }

    /// <summary>
    /// Unit.Get reads the first int of this as a GCHandle to the unit's wrapper, so that int must
    /// stay at byte 0.
    /// </summary>
    public struct IUnitContainerImpl
    {
    }
}
