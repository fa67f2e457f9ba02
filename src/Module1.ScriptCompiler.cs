/*
 * Connects native script objects to a managed script compiler by keeping GCHandles inside raw
 * memory blocks. GetScriptCompiler makes one shared ScriptCompiler whose 8-byte Impl holds an
 * Assembly handle at offset 0 and a Compiler handle at offset 4. Compile stores the compiled
 * assembly in that first slot, and HasObject and the name-only CreateScript overloads look types
 * up in it. Each created object is cast to its kind's interface and wrapped in a native object
 * whose word 0 points to an Impl holding a handle to it. Failures are traced and returned as
 * false; TRACE is defined so those Trace.WriteLine calls are kept.
 */
#define TRACE

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Diagnostics;
using System.Reflection;

#pragma warning disable 109

internal partial class Module1
{
    // The user data manager registered through SetUserDataManager; null until then.
    internal static unsafe TalviNex.SC5.IUserDataManager* IUserDataManagerRef;

    // The module's one ScriptCompiler, made on first use by GetScriptCompiler and freed by
    // ReleaseScriptCompiler.
    internal static unsafe TalviNex.SC5.ScriptCompiler* ScriptCompilerInstance;

    /// <summary>
    /// Writes the pointer stored in *_Val into _Count consecutive slots starting at _First. Only
    /// the pointer is copied, not the IUnitSim it points to, so every slot ends up pointing at the
    /// same object. With _Count 0 the guard skips the do-while and nothing is written; with 3,
    /// _First[0], _First[1] and _First[2] are set. _Al is not read.
    /// </summary>
    internal static unsafe 
    void UninitializedFillN(
      IUnitSim** _First, 
      uint _Count, 
      IUnitSim** _Val, 
      std.UnitSimAllocator* _Al
    )
    {
        IUnitSim** _Next = _First;
        uint _Remaining = _Count;
        if (0u < _Count)
        {
            do
            {
                *_Next = *_Val;
                _Remaining = _Remaining - 1u;
                _Next++;
            } while (_Remaining > 0u);
        }
    }
    
    internal static unsafe 
    std.random_access_iterator_tag* IteratorCategory(
      std.random_access_iterator_tag* a, 
      IUnitSim*** b, 
      IUnitSim*** g
    )
    {
        return a;
    }
    
    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Dest as one memmove_s of _Count * 4 bytes, with
    /// each element taken as 4 bytes, and returns the slot just past the last one written.
    /// memmove_s copes with overlapping ranges, so _Dest may lie inside the source. For 5 elements,
    /// 20 bytes are copied and the result is _Dest + 5; an empty range copies nothing and returns
    /// _Dest. The tag arguments only select this overload and are not read.
    /// </summary>
    internal static unsafe 
    IUnitSim** CopyScalar(
      IUnitSim** _First, 
      IUnitSim** _Last, 
      IUnitSim** _Dest, 
      std.random_access_iterator_tag __unnamed003, 
      std._Scalar_ptr_iterator_tag __unnamed004, 
      std._Range_checked_iterator_tag __unnamed005
    )
    {
        int _Count = (int)(_Last - _First);
        int _Size = _Count * 4;
        IUnitSim** _End = (IUnitSim**)((byte*)_Dest + _Size);
        if (_Count > 0)
        {
            memmove_s((void*)_Dest, (uint)_Size, (void*)_First, (uint)_Size);
        }
        return _End;
    }
    
    /// <summary>
    /// Does the same byte copy as CopyScalar, with the count taken as uint. The target slots are
    /// overwritten without being read, and _Al is not used.
    /// </summary>
    internal static unsafe 
    IUnitSim** UninitializedCopy(
      IUnitSim** _First, 
      IUnitSim** _Last, 
      IUnitSim** _Dest, 
      std.UnitSimAllocator* _Al
    )
    {
        uint _Count = (uint)(_Last - _First);
        int _Size = (int)_Count * 4;
        IUnitSim** _End = (IUnitSim**)((byte*)_Dest + _Size);
        if (_Count > 0u)
        {
            memmove_s((void*)_Dest, (uint)_Size, (void*)_First, (uint)_Size);
        }
        return _End;
    }
    
    /// <summary>
    /// Fills by end pointer instead of by count: every slot from _First up to, but not including,
    /// _Last gets *_Val. Equal pointers write nothing. _Last must be reachable from _First in whole
    /// 4-byte steps for the loop to stop.
    /// </summary>
    internal static unsafe 
    void FillRange(
      IUnitSim** _First, 
      IUnitSim** _Last, 
      IUnitSim** _Val
    )
    {
        if (_First != _Last)
        {
            do
            {
                *_First = *_Val;
                _First++;
            } while (_First != _Last);
        }
    }
    
    internal static unsafe 
    std._Undefined_move_tag MoveCategory(
      IUnitSim*** a
    )
    {
        return default(std._Undefined_move_tag);
    }
    
    /// <summary>
    /// Here _Dest marks the end of the target, not its start. The _Count * 4 bytes are placed so
    /// they end at _Dest, and the start of the copied block is returned. For 3 elements and _Dest
    /// at byte address 100, the bytes go to 88 through 99 and 88 is returned. Because memmove_s
    /// allows overlap, elements can be shifted toward the end of the same array.
    /// </summary>
    internal static unsafe 
    IUnitSim** MoveBackwardScalar(
      IUnitSim** _First, 
      IUnitSim** _Last, 
      IUnitSim** _Dest, 
      std.random_access_iterator_tag _First_dest_cat, 
      std._Undefined_move_tag __unnamed004, 
      std._Range_checked_iterator_tag __unnamed005
    )
    {
        int _Count = (int)(_Last - _First);
        int _Size = _Count * 4;
        IUnitSim** _Begin = (IUnitSim**)((byte*)_Dest - _Size);
        if (_Count > 0)
        {
            memmove_s((void*)_Begin, (uint)_Size, (void*)_First, (uint)_Size);
        }
        return _Begin;
    }
    
    /// <summary>
    /// Uses the same loop as UninitializedFillN; the allocator and tag arguments only pick the
    /// overload and are not read.
    /// </summary>
    internal static unsafe 
    void UninitializedFillNScalar(
      IUnitSim** _First, 
      uint _Count, 
      IUnitSim** _Val, 
      std.UnitSimAllocator* __unnamed003, 
      std._Scalar_ptr_iterator_tag __unnamed004, 
      std._Range_checked_iterator_tag __unnamed005
    )
    {
        IUnitSim** _Next = _First;
        uint _Remaining = _Count;
        if (0u < _Count)
        {
            do
            {
                *_Next = *_Val;
                _Remaining = _Remaining - 1u;
                _Next++;
            } while (_Remaining > 0u);
        }
    }
    
    /// <summary>
    /// A move here is a plain byte copy. The source pointers are left as they were, so afterwards
    /// both ranges point at the same objects. The result is _Dest advanced by the element count.
    /// </summary>
    internal static unsafe 
    IUnitSim** UninitializedMoveScalar(
      IUnitSim** _First, 
      IUnitSim** _Last, 
      IUnitSim** _Dest, 
      std.UnitSimAllocator* _Al, 
      std._Undefined_move_tag __unnamed004, 
      std._Range_checked_iterator_tag __unnamed005
    )
    {
        uint _Count = (uint)(_Last - _First);
        int _Size = (int)_Count * 4;
        IUnitSim** _End = (IUnitSim**)((byte*)_Dest + _Size);
        if (_Count > 0u)
        {
            memmove_s((void*)_Dest, (uint)_Size, (void*)_First, (uint)_Size);
        }
        return _End;
    }
    
    /// <summary>
    /// Places the copy the same way as MoveBackwardScalar: it ends at _Dest and the start of the
    /// copied block is returned.
    /// </summary>
    internal static unsafe 
    IUnitSim** CopyBackwardScalar(
      IUnitSim** _First, 
      IUnitSim** _Last, 
      IUnitSim** _Dest, 
      std.random_access_iterator_tag __unnamed003, 
      std._Scalar_ptr_iterator_tag __unnamed004, 
      std._Range_checked_iterator_tag __unnamed005
    )
    {
        int _Count = (int)(_Last - _First);
        int _Size = _Count * 4;
        IUnitSim** _Begin = (IUnitSim**)((byte*)_Dest - _Size);
        if (_Count > 0)
        {
            memmove_s((void*)_Begin, (uint)_Size, (void*)_First, (uint)_Size);
        }
        return _Begin;
    }
    
    /// <summary>
    /// Runs the same loop as UninitializedFillN, with no allocator argument.
    /// </summary>
    internal static unsafe 
    void FillN(
      IUnitSim** _First, 
      uint _Count, 
      IUnitSim** _Val
    )
    {
        IUnitSim** _Next = _First;
        uint _Remaining = _Count;
        if (0u < _Count)
        {
            do
            {
                *_Next = *_Val;
                _Remaining = _Remaining - 1u;
                _Next++;
            } while (_Remaining > 0u);
        }
    }
    
    /// <summary>
    /// Does the same byte copy as UninitializedCopy; the source is not cleared afterwards.
    /// </summary>
    internal static unsafe 
    IUnitSim** UninitializedMove(
      IUnitSim** _First, 
      IUnitSim** _Last, 
      IUnitSim** _Dest, 
      std.UnitSimAllocator* _Al
    )
    {
        uint _Count = (uint)(_Last - _First);
        int _Size = (int)_Count * 4;
        IUnitSim** _End = (IUnitSim**)((byte*)_Dest + _Size);
        if (_Count > 0u)
        {
            memmove_s((void*)_Dest, (uint)_Size, (void*)_First, (uint)_Size);
        }
        return _End;
    }
    
    internal static unsafe 
    std.random_access_iterator_tag* IteratorCategory(
      std.random_access_iterator_tag* a, 
      IUnitSim*** b
    )
    {
        return a;
    }
    
    /// <summary>
    /// Runs the same loop as FillN; the iterator and range tags are not read.
    /// </summary>
    internal static unsafe 
    void FillNRandomAccess(
      IUnitSim** _First, 
      uint _Count, 
      IUnitSim** _Val, 
      std.random_access_iterator_tag __unnamed003, 
      std._Range_checked_iterator_tag __unnamed004
    )
    {
        IUnitSim** _Next = _First;
        uint _Remaining = _Count;
        if (0u < _Count)
        {
            do
            {
                *_Next = *_Val;
                _Remaining = _Remaining - 1u;
                _Next++;
            } while (_Remaining > 0u);
        }
    }
    
    /// <summary>
    /// Performs the same copy as UninitializedCopy, reached through the tagged overload.
    /// </summary>
    internal static unsafe 
    IUnitSim** UninitializedCopyScalar(
      IUnitSim** _First, 
      IUnitSim** _Last, 
      IUnitSim** _Dest, 
      std.UnitSimAllocator* __unnamed003, 
      std._Scalar_ptr_iterator_tag __unnamed004, 
      std._Range_checked_iterator_tag __unnamed005
    )
    {
        uint _Count = (uint)(_Last - _First);
        int _Size = (int)_Count * 4;
        IUnitSim** _End = (IUnitSim**)((byte*)_Dest + _Size);
        if (_Count > 0u)
        {
            memmove_s((void*)_Dest, (uint)_Size, (void*)_First, (uint)_Size);
        }
        return _End;
    }
    
    /// <summary>
    /// Unlike FillN, this steps _First and _Count themselves instead of local copies; the slots
    /// written are the same.
    /// </summary>
    internal static unsafe 
    void FillNChecked(
      IUnitSim** _First, 
      uint _Count, 
      IUnitSim** _Val, 
      std._Range_checked_iterator_tag __unnamed003
    )
    {
        if (0u < _Count)
        {
            do
            {
                *_First = *_Val;
                _Count = _Count - 1u;
                _First++;
            } while (_Count > 0u);
        }
    }
    
    internal static 
    void NoOpFirst()
    {
    }
    
    internal static 
    void NoOpSecond()
    {
    }
    
    /// <summary>
    /// Compares only the first 4 bytes of each DataID, read as an int, with those of
    /// GetDefaultDataId(). Any bytes after them play no part in the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool MatchesDefaultId(
      TalviNex.Common.DataID* a
    )
    {
        TalviNex.Common.DataID* _Default = GetDefaultDataId();
        return *(int*)a == *(int*)_Default;
    }
    
    internal static 
    void NoOpThird()
    {
    }
    
    internal static 
    void NoOpFourth()
    {
    }
    
    internal static unsafe 
    TalviNex.SC5.IUserData* AssignUserData(
      TalviNex.SC5.IUserData* a, 
      TalviNex.SC5.IUserData* b
    )
    {
        return a;
    }
    
    internal static unsafe 
    TalviNex.SC5.IUserDataManager* AssignUserDataManager(
      TalviNex.SC5.IUserDataManager* a, 
      TalviNex.SC5.IUserDataManager* b
    )
    {
        return a;
    }
    
    /// <summary>
    /// Stores the pointer as given, replacing any earlier one without releasing it. Passing null
    /// makes GetUserDataManager throw again.
    /// </summary>
    internal static unsafe 
    void SetUserDataManager(
      TalviNex.SC5.IUserDataManager* inNew
    )
    {
        IUserDataManagerRef = inNew;
    }
    
    /// <summary>
    /// Throws NullReferenceException with its own message instead of returning null, so a caller
    /// never gets a null manager back. SetUserDataManager must run first.
    /// </summary>
    internal static unsafe 
    TalviNex.SC5.IUserDataManager* GetUserDataManager()
    {
        if (IUserDataManagerRef == null)
        {
            throw new System.NullReferenceException("Object has not been registered");
        }
        return IUserDataManagerRef;
    }
    
    /// <summary>
    /// The vector keeps three pointers in words 1, 2 and 3: the start of its storage, the end of
    /// its elements and the end of its storage. Word 0 is not touched here. All three start null,
    /// which gives an empty vector with no storage.
    /// </summary>
    internal static unsafe 
    std.VectorProxy* ConstructVector(
      std.VectorProxy* a
    )
    {
        ((TalviNex.Common.DataID**)a)[1] = null;
        ((TalviNex.Common.DataID**)a)[2] = null;
        ((TalviNex.Common.DataID**)a)[3] = null;
        return a;
    }
    
    /// <summary>
    /// Frees the storage block at word 1, if there is one, and nulls all three pointers, so a
    /// second call finds null and frees nothing. No element teardown runs first. TidyVector takes
    /// the same steps.
    /// </summary>
    internal static unsafe 
    void DestroyVector(
      std.VectorProxy* a
    )
    {
        void* _Ptr = ((void**)a)[1];
        if (_Ptr != null)
        {
            delete(_Ptr);
        }
        ((TalviNex.Common.DataID**)a)[1] = null;
        ((TalviNex.Common.DataID**)a)[2] = null;
        ((TalviNex.Common.DataID**)a)[3] = null;
    }
    
    /// <summary>
    /// Writes word 1, the start of the elements, into b and returns b. VectorEnd does the same with
    /// word 2, so the two results span exactly the stored elements.
    /// </summary>
    internal static unsafe 
    std.PointerProxy* VectorBegin(
      std.VectorProxy* a, 
      std.PointerProxy* b
    )
    {
        ((TalviNex.Common.DataID**)b)[0] = ((TalviNex.Common.DataID**)a)[1];
        return b;
    }
    
    internal static unsafe 
    std.PointerProxy* VectorEnd(
      std.VectorProxy* a, 
      std.PointerProxy* b
    )
    {
        ((TalviNex.Common.DataID**)b)[0] = ((TalviNex.Common.DataID**)a)[2];
        return b;
    }
    
    /// <summary>
    /// A new iterator holds a null pointer, which compares equal to any other null iterator through
    /// IteratorEqual.
    /// </summary>
    internal static unsafe 
    std.IteratorProxy* ConstructIterator(
      std.IteratorProxy* a
    )
    {
        ((TalviNex.Common.DataID**)a)[0] = null;
        return a;
    }

    internal static unsafe 
    TalviNex.Common.DataID* DereferenceIterator(
      std.IteratorProxy* a
    )
    {
        return ((TalviNex.Common.DataID**)a)[0];
    }
    
    /// <summary>
    /// Advances by 4 bytes, which is one DataID, matching the 4-byte element size BuyVector uses.
    /// From address 200 the iterator moves to 204.
    /// </summary>
    internal static unsafe 
    std.IteratorProxy* IncrementIterator(
      std.IteratorProxy* a
    )
    {
        ((TalviNex.Common.DataID**)a)[0] = (TalviNex.Common.DataID*)((byte*)((TalviNex.Common.DataID**)a)[0] + 4);
        return a;
    }
    
    /// <summary>
    /// Compares only the stored addresses, so two iterators are unequal unless they hold the same
    /// pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool IteratorNotEqual(
      std.IteratorProxy* a, 
      std.IteratorProxy* _Right
    )
    {
        return *(void**)a != *(void**)_Right;
    }
    
    /// <summary>
    /// Resets the vector, then gets room for _Capacity DataIDs. Words 1 and 2 both point at the new
    /// block, so it holds no elements yet, and word 3 marks the end of the block. For a capacity of
    /// 10, word 3 is the block start plus 40 bytes. A zero request allocates nothing and returns
    /// false with all three pointers null. The vector itself is passed as the allocator argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool BuyVector(
      std.VectorProxy* a, 
      uint _Capacity
    )
    {
        ((TalviNex.Common.DataID**)a)[1] = null;
        ((TalviNex.Common.DataID**)a)[2] = null;
        ((TalviNex.Common.DataID**)a)[3] = null;
        if (_Capacity == 0u)
        {
            return false;
        }
        // 1073741823 is the largest count whose byte size fits in a uint: 1073741823 * 4 =
        // 4294967292, just under 2^32. For a larger request ThrowDataIdVectorTooLong is called
        // before anything is allocated.
        if (1073741823u < _Capacity)
        {
            ThrowDataIdVectorTooLong();
        }
        TalviNex.Common.DataID* _Ptr = AllocateDataIds((std.DataIdAllocator*)a, _Capacity);
        ((TalviNex.Common.DataID**)a)[1] = _Ptr;
        ((TalviNex.Common.DataID**)a)[2] = _Ptr;
        ((TalviNex.Common.DataID**)a)[3] = (TalviNex.Common.DataID*)((byte*)_Ptr + (int)_Capacity * 4);
        return true;
    }
    
    /// <summary>
    /// Takes the same steps as DestroyVector: it frees word 1 if set and nulls all three pointers.
    /// </summary>
    internal static unsafe 
    void TidyVector(
      std.VectorProxy* a
    )
    {
        void* _Ptr = ((void**)a)[1];
        if (_Ptr != null)
        {
            delete(_Ptr);
        }
        ((TalviNex.Common.DataID**)a)[1] = null;
        ((TalviNex.Common.DataID**)a)[2] = null;
        ((TalviNex.Common.DataID**)a)[3] = null;
    }
    
    internal static unsafe 
    std.AllocatorRef* ConstructAllocatorRef(
      std.AllocatorRef* a, 
      std.DataIdAllocator* _Al
    )
    {
        return a;
    }
    
    internal static unsafe 
    std.DataIdAllocator* CopyAllocator(
      std.DataIdAllocator* a
    )
    {
        return a;
    }
    
    [SpecialName]
    internal static unsafe 
    std.DataIdAllocator* CopyAllocator(
      std.DataIdAllocator* a, 
      std.DataIdAllocator* b
    )
    {
        return a;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool IteratorEqual(
      std.IteratorProxy* a, 
      std.IteratorProxy* _Right
    )
    {
        return *(void**)a == *(void**)_Right;
    }
    
    internal static unsafe 
    std.PointerProxy* ConstructPointer(
      std.PointerProxy* a, 
      TalviNex.Common.DataID* _Ptr
    )
    {
        *(TalviNex.Common.DataID**)a = _Ptr;
        return a;
    }
    
    /// <summary>
    /// Returns the same 1073741823 limit that BuyVector checks and AllocatorMaxSize returns.
    /// </summary>
    internal static unsafe 
    uint VectorMaxSize(
      std.VectorProxy* a
    )
    {
        return 1073741823u;
    }
    
    /// <summary>
    /// Does nothing. DataID elements get no per-element teardown here; their memory goes only when
    /// the whole block is freed by TidyVector, DestroyVector or Deallocate.
    /// </summary>
    internal static unsafe 
    void DestroyRange(
      std.VectorProxy* a, 
      TalviNex.Common.DataID* _First, 
      TalviNex.Common.DataID* _Last
    )
    {
    }
    
    /// <summary>
    /// Frees the whole block at _Ptr; the count argument is not read.
    /// </summary>
    internal static unsafe 
    void Deallocate(
      std.DataIdAllocator* a, 
      TalviNex.Common.DataID* _Ptr, 
      uint __unnamed001
    )
    {
        delete((void*)_Ptr);
    }
    
    internal static unsafe 
    std.IteratorProxy* ConstructIterator(
      std.IteratorProxy* a, 
      TalviNex.Common.DataID* _Ptr
    )
    {
        *(TalviNex.Common.DataID**)a = _Ptr;
        return a;
    }
    
    internal static unsafe 
    uint AllocatorMaxSize(
      std.DataIdAllocator* a
    )
    {
        return 1073741823u;
    }
    
    /// <summary>
    /// Does nothing, like DestroyRange; the overload taking a tag from PointerCategory is empty as
    /// well.
    /// </summary>
    internal static unsafe 
    void DestroyElements(
      TalviNex.Common.DataID* _First, 
      TalviNex.Common.DataID* _Last, 
      std.DataIdAllocator* _Al
    )
    {
    }
    
    internal static unsafe 
    std._Nonscalar_ptr_iterator_tag PointerCategory(
      TalviNex.Common.DataID** _Val_1, 
      TalviNex.Common.DataID** _Val_2
    )
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }
    
    internal static unsafe 
    void DestroyElements(
      TalviNex.Common.DataID* _First, 
      TalviNex.Common.DataID* _Last, 
      std.DataIdAllocator* _Al, 
      std._Nonscalar_ptr_iterator_tag __unnamed003
    )
    {
    }
    
    internal static unsafe 
    void DestroyElement(
      std.DataIdAllocator* a, 
      TalviNex.Common.DataID* _Ptr
    )
    {
    }
    
    internal static unsafe 
    void DestroyValue(
      TalviNex.Common.DataID* _Ptr
    )
    {
    }
    
    /// <summary>
    /// Bit 0 of b decides whether the memory is freed. No teardown runs first, which matches the
    /// empty DestroyValue. The pointer is returned in both cases, whether freed or not.
    /// </summary>
    internal static unsafe 
    void* DeleteDataId(
      TalviNex.Common.DataID* a, 
      uint b
    )
    {
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }
    
    /// <summary>
    /// Copies words 1 and 2 from b to a and leaves word 0, the Impl pointer, alone. After
    /// assignment each Script still owns its own Impl and handles, and freeing one does not touch
    /// the other's.
    /// </summary>
    internal static unsafe 
    TalviNex.SC5.Script* AssignScript(
      TalviNex.SC5.Script* a, 
      TalviNex.SC5.Script* b
    )
    {
        ((void**)a)[1] = ((void**)b)[1];
        ((void**)a)[2] = ((void**)b)[2];
        return a;
    }
    
    internal static unsafe 
    void* DeleteScriptImpl(
      TalviNex.SC5.Script.Impl* a, 
      uint b
    )
    {
        // DestroyScriptImpl always runs. Only the free depends on bit 0 of b.
        DestroyScriptImpl(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }
    
    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its IntPtr as the slot's one word;
    /// SetObjectHandleTarget fills in the target later. Each handle made here must be freed exactly
    /// once through FreeObjectHandle.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    ObjectHandle* ConstructObjectHandle(
      ObjectHandle* a
    )
    {
        *(void**)a = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
        return a;
    }
    
    /// <summary>
    /// Frees the handle and nulls the slot. A second call would pass a zero IntPtr to
    /// GCHandle.FromIntPtr, which throws, so each slot is freed once.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    void FreeObjectHandle(
      ObjectHandle* a
    )
    {
        GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Free();
        *(void**)a = null;
    }
    
    /// <summary>
    /// GCHandle is a struct, so _V is a copy. Setting Target, however, changes the handle entry
    /// that every copy refers to, so the IntPtr kept in the slot sees the new target. Passing null
    /// clears the target.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    ObjectHandle* SetObjectHandleTarget(
      ObjectHandle* a, 
      string[] t
    )
    {
        GCHandle _V = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        _V.Target = t;
        return a;
    }
    
    /// <summary>
    /// Casts the target to string[]. A null target stays null; a target of any other type throws
    /// InvalidCastException.
    /// </summary>
    internal static unsafe 
    string[] GetObjectHandleTarget(
      ObjectHandle* a
    )
    {
        return (string[])GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Target;
    }
    
    /// <summary>
    /// Uses the same scheme as ConstructObjectHandle, for the script slot at offset 0 of a Script
    /// Impl.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    ScriptObjectHandle* ConstructScriptHandle(
      ScriptObjectHandle* a
    )
    {
        *(void**)a = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
        return a;
    }
    
    /// <summary>
    /// Frees and nulls the script slot, in the same way FreeObjectHandle does for the file-name
    /// slot.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    void FreeScriptHandle(
      ScriptObjectHandle* a
    )
    {
        GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Free();
        *(void**)a = null;
    }
    
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    ScriptObjectHandle* SetScriptHandleTarget(
      ScriptObjectHandle* a, 
      TalviNex.SC5M.IScript t
    )
    {
        GCHandle _V = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        _V.Target = t;
        return a;
    }
    
    internal static unsafe 
    TalviNex.SC5M.IScript GetScriptHandleTarget(
      ScriptObjectHandle* a
    )
    {
        return (TalviNex.SC5M.IScript)GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Target;
    }
    
    /// <summary>
    /// Performs the same lookup and cast as GetScriptHandleTarget.
    /// </summary>
    internal static unsafe 
    TalviNex.SC5M.IScript ScriptFromHandle(
      ScriptObjectHandle* a
    )
    {
        return (TalviNex.SC5M.IScript)GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Target;
    }
    
    /// <summary>
    /// Converts each of the count UTF-16 strings in sourceFiles and keeps them in outFiles for the
    /// caller. It then compiles them with the Compiler held in the Impl's second word and creates
    /// an instance of the type named objectName. The assembly is not stored in the Impl's first
    /// slot, so HasObject and the name-only overloads do not see it. outFiles is assigned before
    /// compiling, so the names reach the caller even if compiling throws. Assembly.CreateInstance
    /// returns null for an unknown type name.
    /// </summary>
    internal static unsafe 
    object CreateScriptObject(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char** sourceFiles, 
      int count, 
      char* objectName, 
      ref string[] outFiles
    )
    {
        outFiles = new string[count];
        int _X = 0;
        if (0 < count)
        {
            do
            {
                outFiles[_X] = Marshal.PtrToStringUni(new IntPtr(sourceFiles[_X]));
                _X = _X + 1;
            } while (_X < count);
        }
        GCHandle _Compiler = GCHandle.FromIntPtr(new IntPtr(((void**)a)[1]));
        Assembly _Assembly = ((TalviNex.Script.Compiler)_Compiler.Target).Compile(outFiles);
        string _Name = Marshal.PtrToStringUni((IntPtr)objectName);
        return _Assembly.CreateInstance(_Name);
    }
    
    /// <summary>
    /// Looks the name up in the assembly held in the Impl's first word; it is the same lookup as
    /// HasObject but takes the Impl directly. With no assembly stored the cast yields null and the
    /// call throws, and nothing here catches that.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool HasType(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName
    )
    {
        string _Name = Marshal.PtrToStringUni((IntPtr)objectName);
        return ((Assembly)GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Target).GetType(_Name) != null;
    }
    
    /// <summary>
    /// Creates the named type from the assembly stored by Compile; an unknown name gives null.
    /// Before any Compile the stored target is null and this throws, which CreateImplScript and the
    /// other create helpers catch and trace.
    /// </summary>
    internal static unsafe 
    object CreateScriptObject(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName
    )
    {
        string _Name = Marshal.PtrToStringUni((IntPtr)objectName);
        return ((Assembly)GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Target).CreateInstance(_Name);
    }
    
    internal static unsafe 
    TalviNex.SC5.ScriptCompiler* ConstructScriptCompiler(
      TalviNex.SC5.ScriptCompiler* a
    )
    {
        TalviNex.SC5.ScriptCompiler.Impl* _Memory = (TalviNex.SC5.ScriptCompiler.Impl*)@new(8u);
        TalviNex.SC5.ScriptCompiler.Impl* _Impl = null;
        bool _Constructed = false;
        try
        {
            if (_Memory != null)
            {
                _Impl = ConstructCompilerImpl(_Memory);
            }
            _Constructed = true;
        }
        finally
        {
            // This is reached without _Constructed only when ConstructCompilerImpl throws. The raw
            // block is freed, the exception goes on, and a is never written.
            if (!_Constructed)
            {
                delete((void*)_Memory);
            }
        }
        *(TalviNex.SC5.ScriptCompiler.Impl**)a = _Impl;
        return a;
    }
    
    /// <summary>
    /// Tears down and frees the Impl but not the ScriptCompiler block itself. DeleteScriptCompiler
    /// with bit 0 set frees that block as well.
    /// </summary>
    internal static unsafe 
    void DestroyScriptCompiler(
      TalviNex.SC5.ScriptCompiler* a
    )
    {
        TalviNex.SC5.ScriptCompiler.Impl* _Impl = *(TalviNex.SC5.ScriptCompiler.Impl**)a;
        if (_Impl != null)
        {
            // DestroyCompilerImpl runs on the Impl before its memory is freed. The reverse order
            // would hand freed memory to DestroyCompilerImpl.
            DestroyCompilerImpl(_Impl);
            delete((void*)_Impl);
        }
    }
    
    /// <summary>
    /// DestroyCompilerImpl always runs; bit 0 of b decides whether the Impl's memory is freed too,
    /// just as in DeleteScriptImpl.
    /// </summary>
    internal static unsafe 
    void* DeleteCompilerImpl(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      uint b
    )
    {
        DestroyCompilerImpl(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }
    
    /// <summary>
    /// After this call, the next GetScriptCompiler builds a new compiler whose assembly slot is
    /// empty, so Compile must run again before HasObject or the name-only CreateScript overloads
    /// are used.
    /// </summary>
    internal static unsafe 
    void ReleaseScriptCompiler()
    {
        TalviNex.SC5.ScriptCompiler* _Compiler = ScriptCompilerInstance;
        // The Impl is released first, then the ScriptCompiler holding it. ScriptCompilerInstance is
        // cleared, so a second call does nothing.
        if (ScriptCompilerInstance != null)
        {
            TalviNex.SC5.ScriptCompiler.Impl* _Impl = *(TalviNex.SC5.ScriptCompiler.Impl**)ScriptCompilerInstance;
            if (_Impl != null)
            {
                DestroyCompilerImpl(_Impl);
                delete((void*)_Impl);
            }
            delete((void*)_Compiler);
        }
        ScriptCompilerInstance = null;
    }
    
    /// <summary>
    /// Combines DestroyScriptCompiler with an optional free of the ScriptCompiler block, chosen by
    /// bit 0 of b.
    /// </summary>
    internal static unsafe 
    void* DeleteScriptCompiler(
      TalviNex.SC5.ScriptCompiler* a, 
      uint b
    )
    {
        TalviNex.SC5.ScriptCompiler.Impl* _Impl = *(TalviNex.SC5.ScriptCompiler.Impl**)a;
        if (_Impl != null)
        {
            DestroyCompilerImpl(_Impl);
            delete((void*)_Impl);
        }
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }
    
    /// <summary>
    /// Calling this creates the shared ScriptCompiler if none exists yet.
    /// </summary>
    internal static unsafe 
    TalviNex.Script.Compiler GetCompiler()
    {
        // The object from GetScriptCompiler() begins with its Impl pointer, and the compiler handle
        // sits 4 bytes into that Impl, the same offset Compile uses.
        CompilerHandle* _Handle = (CompilerHandle*)((byte*)*(void**)GetScriptCompiler() + 4);
        return (TalviNex.Script.Compiler)GCHandle.FromIntPtr(new IntPtr(*(void**)_Handle)).Target;
    }

    /// <summary>
    /// Any exception is traced and gives false, including one from a negative count, which fails
    /// when the array is made, and one from the compiler. A throwing compile skips
    /// SetAssemblyHandleTarget, so the assembly from the last compile that returned stays stored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool Compile(
      TalviNex.SC5.ScriptCompiler* a, 
      char** sourceFiles, 
      int count
    )
    {
        try
        {
            string[] files = new string[count];
            int _X = 0;
            while (_X < count)
            {
                files[_X] = Marshal.PtrToStringUni(new IntPtr(sourceFiles[_X]));
                _X = _X + 1;
            }
            TalviNex.SC5.ScriptCompiler.Impl* _Impl = *(TalviNex.SC5.ScriptCompiler.Impl**)a;
            TalviNex.Script.Compiler _Compiler = CompilerFromHandle((CompilerHandle*)((byte*)_Impl + 4));
            // The assembly goes to the Impl's first slot, where HasObject and CreateScript(name)
            // read it; a failed compile leaves null there. Success is judged by a non-null one.
            Assembly _Assembly = _Compiler.Compile(files);
            SetAssemblyHandleTarget((AssemblyHandle*)_Impl, _Assembly);
            return _Assembly != null;
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return false;
    }
    
    /// <summary>
    /// Before any Compile the stored target is null and this throws rather than returning false,
    /// because nothing here catches it. Assembly.GetType returns null for an unknown name, and that
    /// gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool HasObject(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName
    )
    {
        TalviNex.SC5.ScriptCompiler.Impl* _Impl = *(TalviNex.SC5.ScriptCompiler.Impl**)a;
        string _Name = Marshal.PtrToStringUni((IntPtr)objectName);
        return ((Assembly)GCHandle.FromIntPtr(new IntPtr(*(void**)_Impl)).Target).GetType(_Name) != null;
    }
    
    /// <summary>
    /// Compiles and creates in one step through the Impl; CreateImplScript decides what counts as
    /// success.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char** sourceFiles, 
      int count, 
      char* objectName, 
      TalviNex.SC5.Script** script
    )
    {
        return CreateImplScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, sourceFiles, count, objectName, script);
    }
    
    /// <summary>
    /// This overload and the kind-specific ones below differ only in the kind of native object
    /// asked for. Each reads the Impl pointer from the ScriptCompiler's first word and passes
    /// everything on to the matching helper.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName, 
      TalviNex.SC5.Script** script
    )
    {
        return CreateImplScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, objectName, script);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName, 
      TalviNex.SC5.GoalScript** script
    )
    {
        return CreateImplScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, objectName, script);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName, 
      TalviNex.SC5.AbilityScript** script
    )
    {
        return CreateImplScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, objectName, script);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName, 
      TalviNex.SC5.BuildingAbilityScript** script
    )
    {
        return CreateImplScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, objectName, script);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName, 
      TalviNex.SC5.DisasterScript** script
    )
    {
        return CreateImplScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, objectName, script);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName, 
      TalviNex.SC5.DisasterWeightScript** script
    )
    {
        // Disaster-weight, UI-handler and gameplay-goal scripts go through
        // CreateDisasterWeightScript, CreateUIEventHandlerScript and CreateGameplayGoalScript
        // instead of CreateImplScript.
        return CreateDisasterWeightScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, objectName, script);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName, 
      TalviNex.SC5.UIEventHandlerScript** script
    )
    {
        return CreateUIEventHandlerScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, objectName, script);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateScript(
      TalviNex.SC5.ScriptCompiler* a, 
      char* objectName, 
      TalviNex.SC5.GameplayGoalScript** script
    )
    {
        return CreateGameplayGoalScript(*(TalviNex.SC5.ScriptCompiler.Impl**)a, objectName, script);
    }
    
    /// <summary>
    /// The handle starts with no target, so the stored assembly is null until Compile sets it.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    AssemblyHandle* ConstructAssemblyHandle(
      AssemblyHandle* a
    )
    {
        *(void**)a = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
        return a;
    }
    
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    void FreeAssemblyHandle(
      AssemblyHandle* a
    )
    {
        GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Free();
        *(void**)a = null;
    }
    
    /// <summary>
    /// Replaces the stored assembly. Compile calls this after each compile that returns, including
    /// one that returns null.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    AssemblyHandle* SetAssemblyHandleTarget(
      AssemblyHandle* a, 
      Assembly t
    )
    {
        GCHandle _V = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        _V.Target = t;
        return a;
    }
    
    internal static unsafe 
    Assembly GetAssemblyHandleTarget(
      AssemblyHandle* a
    )
    {
        return (Assembly)GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Target;
    }
    
    /// <summary>
    /// Uses the same scheme as ConstructAssemblyHandle, for the compiler slot at offset 4 of a
    /// ScriptCompiler Impl.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    CompilerHandle* ConstructCompilerHandle(
      CompilerHandle* a
    )
    {
        *(void**)a = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
        return a;
    }
    
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    void FreeCompilerHandle(
      CompilerHandle* a
    )
    {
        GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Free();
        *(void**)a = null;
    }
    
    [DebuggerStepThroughAttribute()]
    internal static unsafe 
    CompilerHandle* SetCompilerHandleTarget(
      CompilerHandle* a, 
      TalviNex.Script.Compiler t
    )
    {
        GCHandle _V = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        _V.Target = t;
        return a;
    }
    
    internal static unsafe 
    TalviNex.Script.Compiler GetCompilerHandleTarget(
      CompilerHandle* a
    )
    {
        return (TalviNex.Script.Compiler)GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Target;
    }
    
    /// <summary>
    /// Performs the same lookup as GetCompilerHandleTarget; this is the one Compile uses.
    /// </summary>
    internal static unsafe 
    TalviNex.Script.Compiler CompilerFromHandle(
      CompilerHandle* a
    )
    {
        return (TalviNex.Script.Compiler)GCHandle.FromIntPtr(new IntPtr(*(void**)a)).Target;
    }
    
    /// <summary>
    /// Returns the address of element _Pos, counted from the start pointer in word 1 at 4 bytes per
    /// element; element 3 sits 12 bytes in. There is no range check, so _Pos must be below the
    /// element count.
    /// </summary>
    internal static unsafe 
    TalviNex.Common.StringW* ElementAt(
      std.VectorLayout* a, 
      uint _Pos
    )
    {
        return (TalviNex.Common.StringW*)((byte*)((void**)a)[1] + _Pos * 4u);
    }
    
    /// <summary>
    /// Clears *script first, so every failure path, whether a throw, an unknown name or an object
    /// of the wrong kind, leaves null behind. The as cast turns an object that is not an IScript,
    /// or the null from an unknown type name, into null, and then no native script is made.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateImplScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char** sourceFiles, 
      int count, 
      char* objectName, 
      TalviNex.SC5.Script** script
    )
    {
        string[] outFiles = null;
        *script = null;
        try
        {
            TalviNex.SC5M.IScript scriptObject = CreateScriptObject(a, sourceFiles, count, objectName, ref outFiles) as TalviNex.SC5M.IScript;
            if (scriptObject != null)
            {
                MakeNativeScript(outFiles, scriptObject, script);
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        // Success means MakeNativeScript wrote a non-null script, not merely that an object was
        // created.
        return *script != null;
    }
    
    /// <summary>
    /// Follows the same pattern without compiling: the object comes from the assembly that Compile
    /// stored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateImplScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName, 
      TalviNex.SC5.Script** script
    )
    {
        *script = null;
        try
        {
            TalviNex.SC5M.IScript scriptObject = CreateScriptObject(a, objectName) as TalviNex.SC5M.IScript;
            if (scriptObject != null)
            {
                MakeNativeScript(scriptObject, script);
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return *script != null;
    }
    
    /// <summary>
    /// Each kind-specific overload from here on follows the same steps, with the as cast naming
    /// that kind's interface, so an object of another kind is rejected and yields false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateImplScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName, 
      TalviNex.SC5.GoalScript** script
    )
    {
        *script = null;
        try
        {
            TalviNex.SC5M.IGoalScript scriptObject = CreateScriptObject(a, objectName) as TalviNex.SC5M.IGoalScript;
            if (scriptObject != null)
            {
                MakeNativeScript(scriptObject, script);
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return *script != null;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateImplScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName, 
      TalviNex.SC5.AbilityScript** script
    )
    {
        *script = null;
        try
        {
            TalviNex.SC5M.IAbilityScript scriptObject = CreateScriptObject(a, objectName) as TalviNex.SC5M.IAbilityScript;
            if (scriptObject != null)
            {
                MakeNativeScript(scriptObject, script);
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return *script != null;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateImplScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName, 
      TalviNex.SC5.BuildingAbilityScript** script
    )
    {
        *script = null;
        try
        {
            TalviNex.SC5M.IBuildingAbilityScript scriptObject = CreateScriptObject(a, objectName) as TalviNex.SC5M.IBuildingAbilityScript;
            if (scriptObject != null)
            {
                MakeNativeScript(scriptObject, script);
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return *script != null;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateImplScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName, 
      TalviNex.SC5.DisasterScript** script
    )
    {
        *script = null;
        try
        {
            TalviNex.SC5M.IDisasterScript scriptObject = CreateScriptObject(a, objectName) as TalviNex.SC5M.IDisasterScript;
            if (scriptObject != null)
            {
                MakeNativeScript(scriptObject, script);
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return *script != null;
    }

    /// <summary>
    /// Makes a native script object of inSize bytes: inImpl in word 0, which the Assign helpers
    /// leave alone, and the words after it cleared, so a new GoalScript starts with both flags
    /// off and no call delay.
    /// </summary>
    internal static unsafe 
    void* NewScriptObject(
      uint inSize, 
      void* inImpl
    )
    {
        void** _Object = (void**)@new(inSize);
        *_Object = inImpl;
        // Starts at word 1 because word 0 already holds inImpl. For inSize 12, words 1 and 2 are
        // cleared; for 4 the loop does not run. Any bytes past the last whole word stay as @new
        // left them.
        uint _X = 1u;
        while (_X < inSize / 4u)
        {
            _Object[_X] = null;
            _X = _X + 1u;
        }
        return (void*)_Object;
    }

    /// <summary>
    /// The Impl of the kinds that have no handle helpers: one word, a GCHandle to the script.
    /// </summary>
    internal static unsafe 
    void* NewHandleImpl(
      object inScript
    )
    {
        // GCHandle.Alloc makes a normal handle, which keeps inScript alive until the handle is
        // freed, as ReleaseEventHandlerScript does for its kind.
        void* _Impl = @new(4u);
        *(void**)_Impl = GCHandle.ToIntPtr(GCHandle.Alloc(inScript)).ToPointer();
        return _Impl;
    }

    /// <summary>
    /// The Script's Impl holds the script in its first slot and, for the compile-and-create
    /// overload, the file names in its second. DestroyScriptImpl frees both handles.
    /// </summary>
    internal static unsafe 
    void MakeNativeScript(
      string[] inFiles, 
      TalviNex.SC5M.IScript inScript, 
      TalviNex.SC5.Script** outScript
    )
    {
        // The Impl is 8 bytes: the script handle at offset 0 and the file-name handle at offset 4,
        // which DestroyScriptImpl frees in reverse order. Each handle is built in its slot before
        // its target is set.
        TalviNex.SC5.Script.Impl* _Impl = (TalviNex.SC5.Script.Impl*)@new(8u);
        SetScriptHandleTarget(ConstructScriptHandle((ScriptObjectHandle*)_Impl), inScript);
        SetObjectHandleTarget(ConstructObjectHandle((ObjectHandle*)((byte*)_Impl + 4)), inFiles);
        // 12 bytes: the Impl pointer and the two words AssignScript copies.
        *outScript = (TalviNex.SC5.Script*)NewScriptObject(12u, _Impl);
    }

    internal static unsafe 
    void MakeNativeScript(
      TalviNex.SC5M.IScript inScript, 
      TalviNex.SC5.Script** outScript
    )
    {
        // A script made from the assembly already compiled has no file names to keep.
        MakeNativeScript(null, inScript, outScript);
    }

    internal static unsafe 
    void MakeNativeScript(
      TalviNex.SC5M.IGoalScript inScript, 
      TalviNex.SC5.GoalScript** outScript
    )
    {
        TalviNex.SC5.GoalScript.Impl* _Impl = InitGoalScriptImpl((TalviNex.SC5.GoalScript.Impl*)@new(4u));
        AssignGcHandleRef((GcHandleRef*)_Impl, inScript);
        // 24 bytes cover the fields AssignGoalScript copies, +4 to +20.
        *outScript = (TalviNex.SC5.GoalScript*)NewScriptObject(24u, _Impl);
    }

    internal static unsafe 
    void MakeNativeScript(
      TalviNex.SC5M.IAbilityScript inScript, 
      TalviNex.SC5.AbilityScript** outScript
    )
    {
        TalviNex.SC5.AbilityScript.Impl* _Impl = CreateImplHandle((TalviNex.SC5.AbilityScript.Impl*)@new(4u));
        SetHandleTarget((AbilityScriptGcHandleRef*)_Impl, inScript);
        *outScript = (TalviNex.SC5.AbilityScript*)NewScriptObject(12u, _Impl);
    }

    internal static unsafe 
    void MakeNativeScript(
      TalviNex.SC5M.IBuildingAbilityScript inScript, 
      TalviNex.SC5.BuildingAbilityScript** outScript
    )
    {
        TalviNex.SC5.BuildingAbilityScript.Impl* _Impl = AllocateBuildingAbilityHandle((TalviNex.SC5.BuildingAbilityScript.Impl*)@new(4u));
        SetGcHandleTarget((BuildingAbilityScriptGcHandleRef*)_Impl, inScript);
        *outScript = (TalviNex.SC5.BuildingAbilityScript*)NewScriptObject(12u, _Impl);
    }

    internal static unsafe 
    void MakeNativeScript(
      TalviNex.SC5M.IDisasterScript inScript, 
      TalviNex.SC5.DisasterScript** outScript
    )
    {
        // This kind and the three below have no handle helpers, so the Impl's one word is a
        // GCHandle to the script made here.
        *outScript = (TalviNex.SC5.DisasterScript*)NewScriptObject(4u, NewHandleImpl(inScript));
    }

    /// <summary>
    /// CreateImplScript's rules, with the native object made here, as MakeNativeScript has no
    /// overload for this kind. So for CreateUIEventHandlerScript and CreateGameplayGoalScript.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateDisasterWeightScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName, 
      TalviNex.SC5.DisasterWeightScript** script
    )
    {
        *script = null;
        try
        {
            TalviNex.SC5M.IDisasterWeightScript scriptObject = CreateScriptObject(a, objectName) as TalviNex.SC5M.IDisasterWeightScript;
            if (scriptObject != null)
            {
                *script = (TalviNex.SC5.DisasterWeightScript*)NewScriptObject(4u, NewHandleImpl(scriptObject));
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return *script != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateUIEventHandlerScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName, 
      TalviNex.SC5.UIEventHandlerScript** script
    )
    {
        *script = null;
        try
        {
            TalviNex.SC5M.IUIEventHandlerScript scriptObject = CreateScriptObject(a, objectName) as TalviNex.SC5M.IUIEventHandlerScript;
            if (scriptObject != null)
            {
                // 12 bytes: the Impl pointer, _0 and _1.
                *script = (TalviNex.SC5.UIEventHandlerScript*)NewScriptObject(12u, NewHandleImpl(scriptObject));
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return *script != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe 
    bool CreateGameplayGoalScript(
      TalviNex.SC5.ScriptCompiler.Impl* a, 
      char* objectName, 
      TalviNex.SC5.GameplayGoalScript** script
    )
    {
        *script = null;
        try
        {
            TalviNex.SC5M.IGameplayGoalScript scriptObject = CreateScriptObject(a, objectName) as TalviNex.SC5M.IGameplayGoalScript;
            if (scriptObject != null)
            {
                *script = (TalviNex.SC5.GameplayGoalScript*)NewScriptObject(4u, NewHandleImpl(scriptObject));
            }
        }
        catch (System.Exception x)
        {
            Trace.WriteLine(x.Message);
        }
        return *script != null;
    }

    /// <summary>
    /// The assembly slot starts empty until Compile fills it. The compiler slot holds the one
    /// Compiler that Compile and the compile-and-create overload use.
    /// </summary>
    internal static unsafe 
    TalviNex.SC5.ScriptCompiler.Impl* ConstructCompilerImpl(
      TalviNex.SC5.ScriptCompiler.Impl* a
    )
    {
        // A new Compiler is made every time an Impl is built, so ReleaseScriptCompiler followed by
        // GetScriptCompiler yields a fresh one.
        ConstructAssemblyHandle((AssemblyHandle*)a);
        SetCompilerHandleTarget(ConstructCompilerHandle((CompilerHandle*)((byte*)a + 4)), new TalviNex.Script.Compiler());
        return a;
    }

    /// <summary>
    /// Frees the two handles in the reverse of the order in which ConstructCompilerImpl made them
    /// and nulls both slots. The Impl's own memory is left to the caller.
    /// </summary>
    internal static unsafe 
    void DestroyCompilerImpl(
      TalviNex.SC5.ScriptCompiler.Impl* a
    )
    {
        FreeCompilerHandle((CompilerHandle*)((byte*)a + 4));
        FreeAssemblyHandle((AssemblyHandle*)a);
    }

    /// <summary>
    /// Builds the compiler on the first call and returns the same pointer until
    /// ReleaseScriptCompiler clears it. The 4-byte block holds only the Impl pointer.
    /// </summary>
    internal static unsafe 
    TalviNex.SC5.ScriptCompiler* GetScriptCompiler()
    {
        if (ScriptCompilerInstance == null)
        {
            ScriptCompilerInstance = ConstructScriptCompiler((TalviNex.SC5.ScriptCompiler*)@new(4u));
        }
        return ScriptCompilerInstance;
    }

    /// <summary>
    /// Frees the file-name handle at offset 4, then the script handle at offset 0. The Impl block
    /// itself is left to DeleteScriptImpl.
    /// </summary>
    internal static unsafe 
    void DestroyScriptImpl(
      TalviNex.SC5.Script.Impl* a
    )
    {
        FreeObjectHandle((ObjectHandle*)((byte*)a + 4));
        FreeScriptHandle((ScriptObjectHandle*)a);
    }

    /// <summary>
    /// ReleaseGoalScript, ReleaseAbilityScript, ReleaseBuildingAbilityScript and
    /// ReleaseEventHandlerScript free the Impl in word 0, its handle first. The object's own memory
    /// is left to the Delete or Destroy helper that calls them.
    /// </summary>
    internal static unsafe 
    void ReleaseGoalScript(
      TalviNex.SC5.GoalScript* a
    )
    {
        DeleteGoalScriptImpl(*(TalviNex.SC5.GoalScript.Impl**)a, 1u);
    }

    internal static unsafe 
    void ReleaseAbilityScript(
      TalviNex.SC5.AbilityScript* a
    )
    {
        DestroyImpl(*(TalviNex.SC5.AbilityScript.Impl**)a, 1u);
    }

    internal static unsafe 
    void ReleaseBuildingAbilityScript(
      TalviNex.SC5.BuildingAbilityScript* a
    )
    {
        FreeBuildingAbilityHandle(*(TalviNex.SC5.BuildingAbilityScript.Impl**)a, 1u);
    }

    internal static unsafe 
    void ReleaseEventHandlerScript(
      TalviNex.SC5.UIEventHandlerScript* a
    )
    {
        // The handle value lives inside the Impl block, so it is read and freed before delete
        // releases that block.
        void* _Impl = *(void**)a;
        GCHandle.FromIntPtr(new IntPtr(*(void**)_Impl)).Free();
        delete(_Impl);
    }
}
