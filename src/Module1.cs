/*
 * Binds managed code to native code and to the layouts of native structures. Many members are
 * extern declarations whose bodies live in native code or in kernel32 and msvcrt exports. The rest
 * are small helpers that read and write fields at fixed byte offsets and hold addresses as 32-bit
 * words. The ability-parameter tree helpers walk the tree in key order, and the tree's head node
 * is the end position reached after the last node, while the ability-script data helpers step
 * through 28-byte records. Native structures reach managed IAbilityScript objects through GCHandle
 * slots: CreateHandle or CreateImplHandle fills a slot, SetHandleTarget points it at an object,
 * and FreeHandle, ReleaseImplHandle or DestroyImpl frees it once. The Destroy helpers that take a
 * flags argument run their cleanup first and free the memory only when bit 0 is set.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using d;
using std;
using TalviNex;
using TalviNex.Common;
using TalviNex.Goals;
using TalviNex.SC5;
using TalviNex.SC5M;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for its whole lifetime, so
    /// native code can hold a pointer to the field even while the garbage collector moves other
    /// objects.
    /// </summary>
    [FixedAddressValueType]
    internal static int ProgressIndex;

    [FixedAddressValueType]
    internal static Progress.State CurrentProgress;

    [FixedAddressValueType]
    internal static bool IsProgressActive;

    [FixedAddressValueType]
    internal static Progress.State PendingProgress;

    [FixedAddressValueType]
    internal static int ProgressCount;

    [FixedAddressValueType]
    internal static Progress.State LastProgress;

    [FixedAddressValueType]
    internal static Progress.State SavedProgress;

    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static rc ReferenceControl;

    /// <summary>
    /// Together with __onexitend_app_domain this forms a begin and end pair of pointers into slots,
    /// and each slot holds a parameterless function pointer.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Declarations marked MethodImplOptions.Unmanaged without DllImport are implemented in native
    /// code rather than in IL. PreserveSig keeps the signature as written, so results come back raw
    /// with no HRESULT translation.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static StdString* ConstructStdString(StdString* p0, sbyte* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static ac* dsa(ac* p0, ac* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void dsb(ac* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static cz* dsc(cz* p0, cz* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static exception* ConstructStdException(exception* p0, sbyte** p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static cl* dse(cl* p0, cl* p1);

    /// <summary>
    /// InterlockedDecrement and InterlockedIncrement change the 32-bit value atomically and return
    /// the new value, which IncrementRefCount passes straight back to its caller.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "InterlockedDecrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int InterlockedDecrement(int* p0);

    [DllImport("kernel32.dll", EntryPoint = "InterlockedIncrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int InterlockedIncrement(int* p0);

    [DllImport("msvcrt.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("msvcrt.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static int __CxxQueryExceptionSize();

    [DllImport("msvcrt.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int __CxxDetectRethrow(void* p0);

    [DllImport("msvcrt.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("msvcrt.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("msvcrt.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* @new(uint p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static exception* ConstructStdException(exception* p0, exception* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static sbyte* GetStdStringCStr(StdString* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static StdString* ConstructStdString(StdString* p0, StdString* p1);

    [DllImport("msvcrt.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void DestroyStdString(StdString* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void DestroyStdException(exception* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static exception* ConstructStdException(exception* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void dsi(void* p0);

    [DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void delete(void* p0);

    /// <summary>
    /// For callers that hold the address as a 32-bit word.
    /// </summary>
    internal unsafe static void delete(uint p0)
    {
        // The uint is turned straight into an address with no check. A value of 0 passes a null
        // pointer to free, which then does nothing.
        delete((void*)p0);
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static DataID* GetDefaultDataId();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static DataID* AssignDataId(DataID* p0, DataID* p1);

    /// <summary>
    /// No C library under Mono exports memmove_s, so it moves through memmove. Every caller passes
    /// the same count as both sizes.
    /// </summary>
    public unsafe static int memmove_s(void* p0, uint p1, void* p2, uint p3)
    {
        // Unlike memcpy, memmove copies correctly when source and destination overlap, so elements
        // can be shifted inside one buffer. The result is always 0, the success code of the _s
        // functions, whatever count is passed.
        memmove(p0, p2, p3);
        return 0;
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void* dsl(uint p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static StringImpl.StringManager* GetDefaultStringManager();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static TalviNex.Common.Exception* ConstructException(TalviNex.Common.Exception* p0, StringW* p1, StringW* p2, int p3, StringW* p4);

    [DllImport("msvcrt.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* memmove(void* p0, void* p1, uint p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static DataID* azd(DataID* p0, char* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public extern static float dsp();

    [DllImport("msvcrt.dll", EntryPoint = "__RTDynamicCast", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    [DllImport("msvcrt.dll", EntryPoint = "_wcsdup", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static char* _wcsdup(char* p0);

    [DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void free(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void* _getFiberPtrId();

    [DllImport("msvcrt.dll", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static void _amsg_exit(int p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void __security_init_cookie();

    [DllImport("kernel32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static void Sleep(uint p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public extern static void ThrowModuleLoadException(string p0, System.Exception p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public extern static void ThrowModuleLoadException(string p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public extern static void DoDllLanguageSupportValidation();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public extern static void ThrowNestedModuleLoadException(System.Exception p0, System.Exception p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public extern static void RegisterModuleUninitializer(System.EventHandler p0);

    [DllImport("msvcrt.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static void _cexit();

    [DllImport("msvcrt.dll", EntryPoint = "?terminate@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public extern static void terminate();

    [DllImport("msvcrt.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("msvcrt.dll", EntryPoint = "_encode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* _encode_pointer(void* p0);

    [DllImport("msvcrt.dll", EntryPoint = "_decode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* _decode_pointer(void* p0);

    [DllImport("msvcrt.dll", EntryPoint = "_encoded_null", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    public unsafe extern static void* _encoded_null();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void DestroyMapNode(AbilityParamsTreeNodeBase._Node* p0);

    /// <summary>
    /// Steps to the next node in key order: the leftmost node of the right subtree, or else up to
    /// the first ancestor reached from its left; past the last node that is the head, the end.
    /// </summary>
    public unsafe static void StepToNextNode(AbilityParamsTree.const_iterator* p0)
    {
        // The iterator's first word is the current node's address. The method rewrites that word
        // in place, so the iterator itself is the only output.
        AbilityParamsTreeNodeBase._Node* node = *(AbilityParamsTreeNodeBase._Node**)p0;
        AbilityParamsTreeNodeBase._Node* next = *GetNodeRightLink(node);
        // A nonzero flag marks the shared head node used as the empty link. A zero flag on the
        // right link therefore means a real right subtree exists.
        if (*GetNodeFlagAddress(next) == 0)
        {
            // Go down the left links until the next one reaches a flagged node. The node reached
            // holds the smallest key in that subtree.
            while (*GetNodeFlagAddress(*GetNodeLeftLink(next)) == 0)
            {
                next = *GetNodeLeftLink(next);
            }
        }
        else
        {
            // Otherwise climb while the parent is a real node and the current node is its right
            // child, stopping at the first parent entered from the left. Example: root 10 with a
            // left child 5 and no right children. From 5, the parent 10 was entered from its left,
            // so next is 10. From 10, the parent is the head, so next is the head, which is the
            // end iterator.
            while (*GetNodeFlagAddress(next = *GetNodeParentLink(node)) == 0 && node == *GetNodeRightLink(next))
            {
                node = next;
            }
        }
        *(AbilityParamsTreeNodeBase._Node**)p0 = next;
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void AssignMap(AbilityParamsTree* p0, AbilityParamsTree* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static StringImpl.Data* CloneStringData(StringImpl.Data* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void StepToNextSetNode(UnitBuildingSet.const_iterator* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void ThrowUnitBuildingVectorTooLong();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static IUnitBuilding** AllocateUnitBuildings(UnitBuildingAllocator* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void CopyString(StringRef* p0, StringW* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void DestroyStringRange(StringW* p0, StringW* p1, std.VectorHelper* p2, std._Nonscalar_ptr_iterator_tag p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void TidyAbilityList(std.AbilityList* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void SetUnitContainerImplValid(int p0, bool p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void StepToNextDataIdNode(std.DataIdSet.const_iterator* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void DestroyAppendGoalEvent(TalviNex.Goals.TGoalEventAppendGoal* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void DestroySetSimConditionHelpEvent(TalviNex.Goals.TGoalEventSetSimConditionHelp* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static int _atexit_m(delegate*<void> p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void ExitHandlerFirst();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void ExitHandlerSecond();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static TalviNex.Common.DataID* AllocateDataIds(std.DataIdAllocator* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void ThrowDataIdVectorTooLong();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static TalviNex.TSimStateFlagID* AllocateSimStateFlagIds(std.SimStateFlagIdAllocator* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void ThrowSimStateFlagVectorTooLong();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void ReallocateString(StringRef* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void ForkString(StringRef* p0, int p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static StringW* AllocateStrings(std.VectorHelper* p0, uint p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void ThrowStringVectorTooLong();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void AssignStringVector(std.VectorLayout* p0, std.VectorLayout* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void LoadGoalScript(TalviNex.SC5.GoalScript** p0, TalviNex.Common.IO.IStream* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void SaveGoalScript(TalviNex.SC5.GoalScript* p0, TalviNex.Common.IO.OStream* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void DestroyApprehendTargetEvent(TalviNex.Goals.TGoalEventApprehendTarget* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe extern static void DestroySimFlagChangedEvent(TalviNex.Goals.TGoalEventSimFlagChanged* p0);

    /// <summary>
    /// Only the 32-bit word at offset 4 is copied, the same word IncrementRefCount increments. The
    /// word at offset 0 of a keeps its own value, and a is returned so calls can chain like an
    /// assignment.
    /// </summary>
    internal unsafe static ReferenceCounted* AssignCounted(ReferenceCounted* a, ReferenceCounted* b)
    {
        *(int*)((nint)a + 4) = *(int*)((nint)b + 4);
        return a;
    }

    /// <summary>
    /// Copies the words at offsets 4 and 8 and leaves offset 0 of a as it was.
    /// </summary>
    internal unsafe static AbilityScript* AssignAbilityScript(AbilityScript* a, AbilityScript* b)
    {
        *(int*)((nint)a + 4) = *(int*)((nint)b + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)b + 8);
        return a;
    }

    /// <summary>
    /// Runs ReleaseAbilityScript on the object, then deletes the memory only when bit 0 of flags is
    /// set. With flags equal to 0 it only cleans up, for objects the caller stores elsewhere. It
    /// returns the same pointer either way, even after the memory is deleted.
    /// </summary>
    internal unsafe static void* DestroyAbilityScript(AbilityScript* a, uint flags)
    {
        // The cleanup runs before delete because the object's fields can no longer be read once
        // its memory is freed.
        ReleaseAbilityScript(a);
        if ((flags & 1u) != 0)
        {
            delete(a);
        }
        return a;
    }

    /// <summary>
    /// Nothing is copied; a comes back with its contents unchanged.
    /// </summary>
    internal unsafe static IReferenceCount* AssignReferenceCount(IReferenceCount* a, IReferenceCount* b)
    {
        return a;
    }

    /// <summary>
    /// Passes the exception to DestroyStdException through its std exception base, which assumes
    /// that base starts at offset 0.
    /// </summary>
    internal unsafe static void DestroyBadWeakPtr(boost.bad_weak_ptr* a)
    {
        DestroyStdException((exception*)a);
    }

    /// <summary>
    /// As in AssignReferenceCount, no field is copied and a is returned unchanged.
    /// </summary>
    internal unsafe static TalviNex.Goals.TGoalEvent* AssignGoalEvent(TalviNex.Goals.TGoalEvent* a, TalviNex.Goals.TGoalEvent* b)
    {
        return a;
    }

    /// <summary>
    /// Same flag rule as DestroyAbilityScript, with DestroyGoalEventBase doing the cleanup: bit 0
    /// of flags decides whether the memory is freed too.
    /// </summary>
    internal unsafe static void* DestroyGoalEvent(TalviNex.Goals.TGoalEvent* a, uint flags)
    {
        DestroyGoalEventBase(a);
        if ((flags & 1u) != 0)
        {
            delete(a);
        }
        return a;
    }

    /// <summary>
    /// Writes the implementation pointer as a 32-bit word over the first word of a. The pointer
    /// that was there before is overwritten and not released.
    /// </summary>
    internal unsafe static IUnitContainer* SetUnitContainerImpl(IUnitContainer* a, IUnitContainerImpl* inNewImpl)
    {
        *(int*)a = (int)inNewImpl;
        return a;
    }

    /// <summary>
    /// All of the Release helpers below pass the container through ReleaseUnitContainer, viewed as
    /// its IUnitContainer base.
    /// </summary>
    internal unsafe static void ReleaseUnit(TUnit_UnitContainer* a)
    {
        // A C# pointer cast never shifts the address. Each container type must therefore have its
        // IUnitContainer part at offset 0, or ReleaseUnitContainer would read the wrong fields.
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseMobileUnit(TUnitMobile_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseBuildingUnit(TUnitBuilding_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseFigureUnit(TUnitFigure_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseWorkplaceUnit(TUnitWorkplace_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseVenueUnit(TUnitVenue_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseSimUnit(TUnitSim_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseHouseUnit(TUnitHouse_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseDecorationUnit(TUnitDecoration_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleasePowerUnit(TUnitPower_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseRubbleUnit(TUnitRubble_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseFastTravelUnit(TUnitFastTravel_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseAmbientUnit(TUnitAmbient_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleasePaintableUnit(TUnitPaintable_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseVehicleUnit(TUnitVehicle_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    internal unsafe static void ReleaseAircraftUnit(TUnitAircraft_UnitContainer* a)
    {
        ReleaseUnitContainer((IUnitContainer*)a);
    }

    [SpecialName]
    internal unsafe static TSimStateFlagID* AssignSimStateFlagId(TSimStateFlagID* a, TSimStateFlagID* inID)
    {
        *(int*)a = *(int*)inID;
        return a;
    }

    internal unsafe static AbilityScript* GetAbilityScript(TAbilityScriptData* a)
    {
        // The word at offset 24 of the data record is read as a 32-bit address and returned as a
        // pointer with no null check, so a zero word yields null.
        return (AbilityScript*)(*(int*)((nint)a + 24));
    }

    /// <summary>
    /// Copies the element container through AssignMap, since AbilityParamsMap shares its layout
    /// with AbilityParamsTree.
    /// </summary>
    [SpecialName]
    internal unsafe static AbilityParamsMap* AssignAbilityParamsMap(AbilityParamsMap* a, AbilityParamsMap* b)
    {
        AssignMap((AbilityParamsTree*)a, (AbilityParamsTree*)b);
        return a;
    }

    /// <summary>
    /// Same two-word copy as AssignAbilityScript, at offsets 4 and 8, with offset 0 of a left
    /// alone.
    /// </summary>
    internal unsafe static BuildingAbilityScript* AssignBuildingAbilityScript(BuildingAbilityScript* a, BuildingAbilityScript* b)
    {
        *(int*)((nint)a + 4) = *(int*)((nint)b + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)b + 8);
        return a;
    }

    /// <summary>
    /// Same flag rule, with ReleaseBuildingAbilityScript doing the cleanup before the optional
    /// delete.
    /// </summary>
    internal unsafe static void* DestroyBuildingAbilityScript(BuildingAbilityScript* a, uint flags)
    {
        ReleaseBuildingAbilityScript(a);
        if ((flags & 1u) != 0)
        {
            delete(a);
        }
        return a;
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its handle value as a 32-bit word in
    /// the first word of a. The target is set later, and the handle must be freed exactly once
    /// through DestroyImpl or ReleaseImplHandle.
    /// </summary>
    internal unsafe static AbilityScript.Impl* CreateImplHandle(AbilityScript.Impl* a)
    {
        *(int*)a = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
        return a;
    }

    /// <summary>
    /// Frees the GCHandle held in the slot and zeroes the slot. It then deletes the memory only
    /// when bit 0 of flags is set, following the rule in DestroyAbilityScript, and returns a even
    /// after the delete.
    /// </summary>
    internal unsafe static void* DestroyImpl(AbilityScript.Impl* a, uint flags)
    {
        ((GCHandle)new IntPtr(*(int*)a)).Free();
        *(int*)a = 0;
        if ((flags & 1u) != 0)
        {
            delete(a);
        }
        return a;
    }

    /// <summary>
    /// Frees the handle but never deletes a itself. Zeroing the slot keeps the old handle value
    /// from reaching a second free or a later lookup.
    /// </summary>
    internal unsafe static void ReleaseImplHandle(AbilityScript.Impl* a)
    {
        ((GCHandle)new IntPtr(*(int*)a)).Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Atomically increments the count word at offset 4 and returns the incremented value. For
    /// example, a count of 1 becomes 2, and 2 is returned.
    /// </summary>
    internal unsafe static int IncrementRefCount(ReferenceCounted* a)
    {
        return InterlockedIncrement((int*)((nint)a + 4));
    }

    /// <summary>
    /// The tree's word at offset 4 is its head node, and the end iterator holds that head. Because
    /// StepToNextNode lands on the head after the last node, a loop that compares against this
    /// value with NotEqualConstIterator stops there.
    /// </summary>
    internal unsafe static AbilityParamsTree.const_iterator* GetEndConstIterator(AbilityParamsTree* a, AbilityParamsTree.const_iterator* result)
    {
        *(int*)result = *(int*)((nint)a + 4);
        return result;
    }

    /// <summary>
    /// Begin is the vector's word at offset 4 and end is its word at offset 8. With
    /// AdvanceIterator's 28-byte stride, the element count is (end - begin) / 28.
    /// </summary>
    internal unsafe static AbilityScriptDataIterator* GetBeginIterator(AbilityScriptDataVector* a, AbilityScriptDataIterator* result)
    {
        *(int*)result = *(int*)((nint)a + 4);
        return result;
    }

    /// <summary>
    /// Example: a vector of three records has end = begin + 84. Three AdvanceIterator calls reach
    /// it, and NotEqualIterator then returns false.
    /// </summary>
    internal unsafe static AbilityScriptDataIterator* GetEndIterator(AbilityScriptDataVector* a, AbilityScriptDataIterator* result)
    {
        *(int*)result = *(int*)((nint)a + 8);
        return result;
    }

    /// <summary>
    /// Same pattern as CreateImplHandle for an AbilityScriptGcHandleRef slot: one GCHandle per
    /// slot, created empty, and it must be matched by exactly one FreeHandle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static AbilityScriptGcHandleRef* CreateHandle(AbilityScriptGcHandleRef* a)
    {
        *(int*)a = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
        return a;
    }

    /// <summary>
    /// Must run once for each CreateHandle. Afterwards the slot holds 0, and SetHandleTarget or
    /// GetHandleTarget must not use it until CreateHandle runs again.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeHandle(AbilityScriptGcHandleRef* a)
    {
        ((GCHandle)new IntPtr(*(int*)a)).Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Retargets the handle already in the slot without allocating, so CreateHandle has to run
    /// first. A GCHandle value copies only the handle and not the object, so setting Target through
    /// this copy changes what the slot refers to.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static AbilityScriptGcHandleRef* SetHandleTarget(AbilityScriptGcHandleRef* a, IAbilityScript t)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)a);
        gCHandle.Target = t;
        return a;
    }

    /// <summary>
    /// The target is cast to IAbilityScript. A handle whose target was never set returns null.
    /// </summary>
    internal unsafe static IAbilityScript GetHandleTarget(AbilityScriptGcHandleRef* a)
    {
        return (IAbilityScript)((GCHandle)new IntPtr(*(int*)a)).Target;
    }

    /// <summary>
    /// Performs the same read as GetHandleTarget and returns null for an empty handle in the same
    /// way.
    /// </summary>
    internal unsafe static IAbilityScript PeekHandleTarget(AbilityScriptGcHandleRef* a)
    {
        return (IAbilityScript)((GCHandle)new IntPtr(*(int*)a)).Target;
    }

    /// <summary>
    /// Sets the node word to 0, a null node. StepToNextNode reads links through this word, so the
    /// iterator must hold a real node before it is incremented.
    /// </summary>
    internal unsafe static AbilityParamsTree.const_iterator* ResetConstIterator(AbilityParamsTree.const_iterator* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal unsafe static AbilityParam* GetIteratorValue(AbilityParamsTree.const_iterator* a)
    {
        // Each element sits 12 bytes into its node, so the result is the node address plus 12.
        return (AbilityParam*)(*(int*)a + 12);
    }

    internal unsafe static AbilityParamsTree.const_iterator* IncrementConstIterator(AbilityParamsTree.const_iterator* a)
    {
        // Advances in key order through StepToNextNode and returns the same iterator so calls can
        // chain.
        StepToNextNode(a);
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool NotEqualConstIterator(AbilityParamsTree.const_iterator* a, AbilityParamsTree.const_iterator* _Right)
    {
        // Two iterators compare equal only when they hold the same node address.
        return *(int*)a != *(int*)_Right;
    }

    /// <summary>
    /// Sets the record address to 0, giving a null iterator that GetScriptData returns as a null
    /// pointer.
    /// </summary>
    internal unsafe static AbilityScriptDataIterator* ClearIterator(AbilityScriptDataIterator* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal unsafe static TAbilityScriptData* GetScriptData(AbilityScriptDataIterator* a)
    {
        // The iterator word is the current record's address, returned unchanged.
        return (TAbilityScriptData*)(*(int*)a);
    }

    /// <summary>
    /// Each TAbilityScriptData record is 28 bytes, so one step adds 28 to the address. This matches
    /// GetAbilityScript, which reads offset 24, the last 32-bit word of a record.
    /// </summary>
    internal unsafe static AbilityScriptDataIterator* AdvanceIterator(AbilityScriptDataIterator* a)
    {
        *(int*)a = *(int*)a + 28;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool NotEqualIterator(AbilityScriptDataIterator* a, AbilityScriptDataIterator* _Right)
    {
        // Iterators are compared only by their record addresses.
        return *(int*)a != *(int*)_Right;
    }

    /// <summary>
    /// Returns b unchanged and never reads the tree a.
    /// </summary>
    internal unsafe static AbilityParamAllocator* GetAbilityParamsAllocator(AbilityParamsTree* a, AbilityParamAllocator* b)
    {
        return b;
    }

    /// <summary>
    /// Like GetAbilityParamsAllocator, returns b and ignores a.
    /// </summary>
    internal unsafe static DataIdLess* GetAbilityParamsKeyCompare(AbilityParamsTree* a, DataIdLess* b)
    {
        return b;
    }

    /// <summary>
    /// Reads the head node address at offset 4, the same word GetEndConstIterator uses, and returns
    /// it as the address of the head's first link field.
    /// </summary>
    internal unsafe static AbilityParamsTreeNodeBase._Node** GetContainerHeadLeft(AbilityParamsTree* a)
    {
        return (AbilityParamsTreeNodeBase._Node**)(*(int*)((nint)a + 4));
    }
}
