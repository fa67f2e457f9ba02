/*
 * Keeps pointers to the native game services in static fields. Set methods fill those fields, and
 * Get methods read them back; most Get methods throw NullReferenceException while their field is
 * still null. Beside the registry sit low-level helpers over raw native memory: a vector of 4-byte
 * flag ids stored as first, last and end addresses, offsets and one-word iterators over the nodes
 * of a data-id set, shared-pointer swaps, small value assignments, and deleting forms that tear an
 * object down and free it when bit 0 of flags is set. Unit containers link native memory to
 * managed wrappers: a Create method allocates a one-word impl holding a GCHandle, and Release,
 * Detach or Free must later free that handle. Most addresses are kept in 32-bit ints, and the
 * offset arithmetic assumes 4-byte pointers.
 */
using System;
using System.Runtime.InteropServices;

unsafe partial class Module1
{
    // The game's services, as registered through the Set functions below; null until then.
    internal unsafe static TalviNex.SC5M.IMeteorManager* IMeteorManagerRef;
    internal unsafe static TalviNex.SC5.ICameraControl* ICameraControlRef;
    internal unsafe static TalviNex.SC5.IDisasterManager* IDisasterManagerRef;
    internal unsafe static TalviNex.SC5.IDisplayTime* IDisplayTimeRef;
    internal unsafe static TalviNex.SC5.IFireSystem* IFireSystemRef;
    internal unsafe static TalviNex.SC5.IFlightPathSystem* IFlightPathSystemRef;
    internal unsafe static TalviNex.SC5.IGameEventManager* IGameEventManagerRef;
    internal unsafe static TalviNex.SC5.IGameplayMetricTracker* IGameplayMetricTrackerRef;
    internal unsafe static TalviNex.SC5.IGameplayModeManager* IGameplayModeManagerRef;
    internal unsafe static TalviNex.SC5.IGlobalModifierManager* IGlobalModifierManagerRef;
    internal unsafe static TalviNex.SC5.INewsTicker* INewsTickerRef;
    internal unsafe static TalviNex.SC5.IPlacementIndicator* IPlacementIndicatorRef;
    internal unsafe static TalviNex.SC5.IPlayer* IPlayerRef;
    internal unsafe static TalviNex.SC5.IPolicyManager* IPolicyManagerRef;
    internal unsafe static TalviNex.SC5.IPollutionManager* IPollutionManagerRef;
    internal unsafe static TalviNex.SC5.IResourcePoolManager* IResourcePoolManagerRef;
    internal unsafe static TalviNex.SC5.IRoadManager* IRoadManagerRef;
    internal unsafe static TalviNex.SC5.ISimStateFlagNameTable* ISimStateFlagNameTableRef;
    internal unsafe static TalviNex.SC5.ITransitTerminalManager* ITransitTerminalManagerRef;
    internal unsafe static TalviNex.SC5.IUIManager* IUIManagerRef;

    /// <summary>
    /// Puts the vector into the all-zero empty state by clearing its first, last and end words,
    /// then returns the same pointer. Any buffer it held before is not freed, so use it only on
    /// fresh storage.
    /// </summary>
    internal unsafe static std.NativeUnitPaintableVector* ZeroInitPaintableVector(std.NativeUnitPaintableVector* pthis)
    {
        pthis->_Myfirst = 0;
        pthis->_Mylast = 0;
        pthis->_Myend = 0;
        return pthis;
    }

    /// <summary>
    /// Same three-word reset for the ambient list, leaving it empty with no buffer.
    /// </summary>
    internal unsafe static std.NativeAmbientList* ZeroInitAmbientList(std.NativeAmbientList* pthis)
    {
        pthis->_Myfirst = 0;
        pthis->_Mylast = 0;
        pthis->_Myend = 0;
        return pthis;
    }

    /// <summary>
    /// Same three-word reset for the aircraft list.
    /// </summary>
    internal unsafe static std.NativeAircraftList* ZeroInitAircraftList(std.NativeAircraftList* pthis)
    {
        pthis->_Myfirst = 0;
        pthis->_Mylast = 0;
        pthis->_Myend = 0;
        return pthis;
    }

    /// <summary>
    /// Empties a flag-id vector without freeing anything. Afterwards VectorSize and VectorCapacity
    /// both read 0 because _Myfirst is 0. A vector that already owns a buffer should go through
    /// ReleaseVector or FreeVector instead.
    /// </summary>
    internal unsafe static std.SimStateFlagIdVector* ZeroInitVector(std.SimStateFlagIdVector* pthis)
    {
        pthis->_Myfirst = 0;
        pthis->_Mylast = 0;
        pthis->_Myend = 0;
        return pthis;
    }

    /// <summary>
    /// Frees the vector's buffer, if any, and leaves the vector in the zero state, ready for
    /// AllocateVector.
    /// </summary>
    internal unsafe static void ReleaseVector(std.SimStateFlagIdVector* pthis)
    {
        // _Myfirst is the first element, _Mylast is one past the last used element and _Myend is
        // one past the storage, all kept as 32-bit ints. An all-zero triple is the empty state every helper
        // accepts.
        uint _First = (uint)pthis->_Myfirst;
        if (_First != 0)
        {
            delete((void*)_First);
        }
        // The fields are reset after freeing, so a second release sees _Myfirst == 0 and does not
        // delete the same buffer again.
        pthis->_Myfirst = 0;
        pthis->_Mylast = 0;
        pthis->_Myend = 0;
    }

    /// <summary>
    /// This and each identity helper below returns pthis unchanged and writes no memory, so the
    /// call yields only the pointer it was given.
    /// </summary>
    internal unsafe static std.NativeTypeThree* IdentityNativeTypeThree(std.NativeTypeThree* pthis) { return pthis; }

    internal unsafe static std.NativeTypeFour* IdentityNativeTypeFour(std.NativeTypeFour* pthis) { return pthis; }

    internal unsafe static std.NativeTypeFive* IdentityNativeTypeFive(std.NativeTypeFive* pthis) { return pthis; }

    internal unsafe static std.NativeTypeSix* IdentityNativeTypeSix(std.NativeTypeSix* pthis) { return pthis; }

    internal unsafe static std.NativeTypeSeven* IdentityNativeTypeSeven(std.NativeTypeSeven* pthis) { return pthis; }

    /// <summary>
    /// Returns pthis unchanged; no allocator field is written.
    /// </summary>
    internal unsafe static std.UnitSimAllocator* InitUnitSimAllocator(std.UnitSimAllocator* pthis) { return pthis; }

    internal unsafe static std.NativeTypeNine* IdentityNativeTypeNine(std.NativeTypeNine* pthis) { return pthis; }

    internal unsafe static std.NativeTypeTen* IdentityNativeTypeTen(std.NativeTypeTen* pthis) { return pthis; }

    internal unsafe static std.NativeTypeEleven* IdentityNativeTypeEleven(std.NativeTypeEleven* pthis) { return pthis; }

    internal unsafe static std.NativeTypeTwelve* IdentityNativeTypeTwelve(std.NativeTypeTwelve* pthis) { return pthis; }

    internal unsafe static std.NativeTypeThirteen* IdentityNativeTypeThirteen(std.NativeTypeThirteen* pthis) { return pthis; }

    internal unsafe static std.NativeTypeFourteen* IdentityNativeTypeFourteen(std.NativeTypeFourteen* pthis) { return pthis; }

    internal unsafe static std.NativeTypeFifteen* IdentityNativeTypeFifteen(std.NativeTypeFifteen* pthis) { return pthis; }

    /// <summary>
    /// The result is in elements. The int difference is cast to uint, so it is only meaningful
    /// while _Myend is at or above _Myfirst.
    /// </summary>
    internal unsafe static uint VectorCapacity(std.SimStateFlagIdVector* pthis)
    {
        uint _First = (uint)pthis->_Myfirst;
        int count;
        if (_First == 0)
        {
            count = 0;
        }
        else
        {
            // Capacity in elements, not bytes. Subtraction binds tighter than >>, so this is
            // (_Myend - _Myfirst) >> 2 over 4-byte slots. With _Myfirst = 0x1000 and _Myend =
            // 0x1010 that is 16 bytes, so 4 elements.
            count = pthis->_Myend - (int)_First >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Writes the end position into the caller's result storage and returns result; nothing is
    /// allocated.
    /// </summary>
    internal unsafe static std.SimStateFlagIdIterator* GetLastIterator(std.SimStateFlagIdVector* pthis, std.SimStateFlagIdIterator* result)
    {
        // Holds _Mylast, one past the last used element, so it equals GetFirstIterator's result
        // when the vector is empty.
        result->_Ptr = pthis->_Mylast;
        return result;
    }

    /// <summary>
    /// Reports the number of used elements, from 0 up to VectorCapacity while _Mylast lies between
    /// _Myfirst and _Myend.
    /// </summary>
    internal unsafe static uint VectorSize(std.SimStateFlagIdVector* pthis)
    {
        uint _First = (uint)pthis->_Myfirst;
        int count;
        if (_First == 0)
        {
            count = 0;
        }
        else
        {
            // Same arithmetic as VectorCapacity but against _Mylast, the end of the used part. A
            // null _Myfirst gives 0 whatever _Mylast and _Myend hold.
            count = pthis->_Mylast - (int)_First >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Gives the vector a fresh buffer of _Capacity elements with size 0 and returns true. With
    /// _Capacity 0 it returns false and leaves the vector empty with no buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AllocateVector(std.SimStateFlagIdVector* pthis, uint _Capacity)
    {
        // The triple is zeroed before anything else. An earlier buffer in pthis is therefore
        // dropped without being freed, so release it first. It also means the vector is empty
        // rather than stale on the zero-capacity return.
        pthis->_Myfirst = 0;
        pthis->_Mylast = 0;
        pthis->_Myend = 0;
        if (_Capacity == 0)
        {
            return false;
        }
        // 0x3FFFFFFF is the largest count whose byte size (count * 4 = 0xFFFFFFFC) still fits in 32
        // bits. Larger requests go to ThrowSimStateFlagVectorTooLong before AllocateSimStateFlagIds
        // is asked for memory.
        if (1073741823 < _Capacity)
        {
            ThrowSimStateFlagVectorTooLong();
        }
        // The vector pointer is passed as the allocator pointer, so the allocator is addressed at
        // the vector's own start.
        TalviNex.TSimStateFlagID* _Vec = AllocateSimStateFlagIds((std.SimStateFlagIdAllocator*)pthis, _Capacity);
        pthis->_Myfirst = (int)_Vec;
        pthis->_Mylast = (int)_Vec;
        // The end of storage is _Vec + _Capacity elements, while _Mylast stays at _Vec, so the
        // vector starts with size 0 and the requested capacity. With capacity 3 at 0x2000, _Myend
        // is 0x200C.
        pthis->_Myend = (int)(_Vec + _Capacity);
        return true;
    }

    /// <summary>
    /// Same steps as ReleaseVector: it frees a non-null buffer, then zeroes all three words, so a
    /// repeated call deletes nothing.
    /// </summary>
    internal unsafe static void FreeVector(std.SimStateFlagIdVector* pthis)
    {
        uint _First = (uint)pthis->_Myfirst;
        if (_First != 0)
        {
            delete((void*)_First);
        }
        pthis->_Myfirst = 0;
        pthis->_Mylast = 0;
        pthis->_Myend = 0;
    }

    /// <summary>
    /// Returns pthis; _Al is not read, so nothing from the allocator is copied into the base.
    /// </summary>
    internal unsafe static std.SimStateFlagIdVectorBase* InitSimStateFlagIdVectorBase(std.SimStateFlagIdVectorBase* pthis, std.SimStateFlagIdAllocator* _Al) { return pthis; }

    internal unsafe static std.SimStateFlagIdAllocator* GetAllocator(std.SimStateFlagIdAllocator* pthis) { return pthis; }

    /// <summary>
    /// Returns pthis without reading other, so copying an allocator changes nothing.
    /// </summary>
    internal unsafe static std.SimStateFlagIdAllocator* CopyAllocator(std.SimStateFlagIdAllocator* pthis, std.SimStateFlagIdAllocator* other) { return pthis; }

    /// <summary>
    /// The starting position is _Myfirst. For an empty, zeroed vector this and GetLastIterator both
    /// give 0, so a loop between them runs no times.
    /// </summary>
    internal unsafe static std.SimStateFlagIdIterator* GetFirstIterator(std.SimStateFlagIdVector* pthis, std.SimStateFlagIdIterator* result)
    {
        result->_Ptr = pthis->_Myfirst;
        return result;
    }

    /// <summary>
    /// Fixed limit that matches the check in AllocateVector and the value of MaxAllocatorSize; it
    /// does not depend on the vector's contents.
    /// </summary>
    internal unsafe static uint MaxVectorSize(std.SimStateFlagIdVector* pthis) { return 0x3FFFFFFF; }

    internal unsafe static void ClearRange(std.SimStateFlagIdVector* pthis, TalviNex.TSimStateFlagID* _First, TalviNex.TSimStateFlagID* _Last)
    {
    }

    /// <summary>
    /// Frees the whole block at _Ptr. The count is not read; only the start address goes to delete.
    /// </summary>
    internal unsafe static void DeallocateBlock(std.SimStateFlagIdAllocator* pthis, TalviNex.TSimStateFlagID* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Turns a raw element address into an iterator by storing it as a 32-bit int.
    /// </summary>
    internal unsafe static std.SimStateFlagIdIterator* MakeIterator(std.SimStateFlagIdIterator* result, TalviNex.TSimStateFlagID* _Ptr)
    {
        result->_Ptr = (int)_Ptr;
        return result;
    }

    /// <summary>
    /// Distance in elements from _Right to pthis: the byte difference is shifted right by 2 for
    /// 4-byte ids. For example, 0x2010 against 0x2000 is 16 bytes, so 4 elements. The reverse pair
    /// gives -4, because the shift keeps the sign and the difference is a multiple of 4.
    /// </summary>
    internal unsafe static int IteratorDifference(std.SimStateFlagIdIterator* pthis, std.SimStateFlagIdConstIterator* _Right)
    {
        return pthis->_Ptr - _Right->_Ptr >> 2;
    }

    internal unsafe static uint MaxAllocatorSize(std.SimStateFlagIdAllocator* pthis) { return 1073741823; }

    /// <summary>
    /// Moves the iterator by _Off elements in place, four bytes each. _Off = 3 from 0x2000 lands on
    /// 0x200C, and a negative _Off moves backwards. The new position is not checked against the
    /// vector's bounds.
    /// </summary>
    internal unsafe static std.SimStateFlagIdIterator* AdvanceIterator(std.SimStateFlagIdIterator* result, int _Off)
    {
        result->_Ptr = result->_Ptr + _Off * 4;
        return result;
    }

    /// <summary>
    /// Const counterpart of MakeIterator, with the same 32-bit storage of the address.
    /// </summary>
    internal unsafe static std.SimStateFlagIdConstIterator* MakeConstIterator(std.SimStateFlagIdConstIterator* result, TalviNex.TSimStateFlagID* _Ptr)
    {
        result->_Ptr = (int)_Ptr;
        return result;
    }

    /// <summary>
    /// Same element distance as IteratorDifference, taken between two const iterators.
    /// </summary>
    internal unsafe static int ConstIteratorDifference(std.SimStateFlagIdConstIterator* pthis, std.SimStateFlagIdConstIterator* _Right)
    {
        return pthis->_Ptr - _Right->_Ptr >> 2;
    }

    /// <summary>
    /// Const counterpart of AdvanceIterator, also stepping four bytes per element.
    /// </summary>
    internal unsafe static std.SimStateFlagIdConstIterator* AdvanceConstIterator(std.SimStateFlagIdConstIterator* result, int _Off)
    {
        result->_Ptr = result->_Ptr + _Off * 4;
        return result;
    }

    internal unsafe static void DestroyRange(TalviNex.TSimStateFlagID* _First, TalviNex.TSimStateFlagID* _Last, std.SimStateFlagIdAllocator* _Al) { }

    /// <summary>
    /// Writes *_Val into each slot from _First up to, but not including, _Last. When _First equals
    /// _Last nothing is written. _Last must be reachable from _First by stepping forward.
    /// </summary>
    internal unsafe static void FillRangeFromValue(TalviNex.TSimStateFlagID* _First, TalviNex.TSimStateFlagID* _Last, TalviNex.TSimStateFlagID* _Val)
    {
        for (; _First != _Last; ++_First)
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// Copies the elements of [_First, _Last) into the slots ending just before _Dest, last element
    /// first, and returns the address of the first written slot. Walking backwards lets the
    /// destination overlap the source on its right. For _First = 0x100, _Last = 0x108 and _Dest =
    /// 0x10C, the element at 0x104 goes to 0x108, the one at 0x100 goes to 0x104, and 0x104 is
    /// returned.
    /// </summary>
    internal unsafe static TalviNex.TSimStateFlagID* CopyBackward(TalviNex.TSimStateFlagID* _First, TalviNex.TSimStateFlagID* _Last, TalviNex.TSimStateFlagID* _Dest)
    {
        TalviNex.TSimStateFlagID* _UFirst;
        TalviNex.TSimStateFlagID* _UNext = _Dest;
        for (_UFirst = _Last; _First != _UFirst; )
        {
            *--_UNext = *--_UFirst;
        }
        return _UNext;
    }

    /// <summary>
    /// Returns a fresh tag value; first and last are not read.
    /// </summary>
    internal unsafe static std._Nonscalar_ptr_iterator_tag MakeNonscalarTag(TalviNex.TSimStateFlagID** first, TalviNex.TSimStateFlagID** last)
    {
        return new std._Nonscalar_ptr_iterator_tag();
    }

    internal unsafe static void DestroyRangeTagged(TalviNex.TSimStateFlagID* _First, TalviNex.TSimStateFlagID* _Last, std.SimStateFlagIdAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag) { }

    /// <summary>
    /// Same loop as FillRangeFromValue: one copy of *_Val per slot in [_First, _Last).
    /// </summary>
    internal unsafe static void FillRange(TalviNex.TSimStateFlagID* _First, TalviNex.TSimStateFlagID* _Last, TalviNex.TSimStateFlagID* _Val)
    {
        for (; _First != _Last; ++_First)
        {
            *_First = *_Val;
        }
    }

    /// <summary>
    /// Returns pthis; first and last are not read.
    /// </summary>
    internal unsafe static std.random_access_iterator_tag* IdentityRandomAccessTag(std.random_access_iterator_tag* pthis, TalviNex.TSimStateFlagID** first, TalviNex.TSimStateFlagID** last) {
        return pthis;
    }

    internal unsafe static std._Undefined_move_tag MakeUndefinedMoveTag(TalviNex.TSimStateFlagID** ptr) { return new std._Undefined_move_tag(); }

    /// <summary>
    /// Same backward copy as CopyBackward with the same return value; the three tag arguments are
    /// not read.
    /// </summary>
    internal unsafe static TalviNex.TSimStateFlagID* CopyBackwardChecked(TalviNex.TSimStateFlagID* _First, TalviNex.TSimStateFlagID* _Last, TalviNex.TSimStateFlagID* _Dest, std.random_access_iterator_tag _First_dest_cat, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag checkedTag)
    {
        TalviNex.TSimStateFlagID* _UFirst;
        TalviNex.TSimStateFlagID* _UNext = _Dest;
        for (_UFirst = _Last; _First != _UFirst; )
        {
            *--_UNext = *--_UFirst;
        }
        return _UNext;
    }

    /// <summary>
    /// Copies *_Val into the slot at _Ptr when _Ptr is non-null; a null _Ptr is skipped without
    /// error and pthis is not read. _Success is set only after the copy. If the copy throws, the
    /// finally block hands the slot to the two-argument delete and the exception keeps propagating.
    /// </summary>
    internal unsafe static void ConstructAt(std.SimStateFlagIdAllocator* pthis, TalviNex.TSimStateFlagID* _Ptr, TalviNex.TSimStateFlagID* _Val)
    {
        TalviNex.TSimStateFlagID* _UPtr;
        void* tmp_Ptr = _Ptr;
        _UPtr = (_Ptr);
        bool _Success = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
            _Success = true;
        }
        finally
        {
            if (!_Success)
            {
                delete(_UPtr, tmp_Ptr);
            }
        }
    }

    internal unsafe static void DestroyAt(std.SimStateFlagIdAllocator* pthis, TalviNex.TSimStateFlagID* _Ptr) { }

    /// <summary>
    /// Backward copy like CopyBackward, but it steps the parameters _Last and _Dest themselves
    /// instead of local copies. The result is the same: the returned _Dest is the first written
    /// slot.
    /// </summary>
    internal unsafe static TalviNex.TSimStateFlagID* CopyBackwardTagged(TalviNex.TSimStateFlagID* _First, TalviNex.TSimStateFlagID* _Last, TalviNex.TSimStateFlagID* _Dest, std.random_access_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag ptrTag, std._Range_checked_iterator_tag checkedTag)
    {
        for (; _First != _Last; )
        {
            *--_Dest = *--_Last;
        }
        return _Dest;
    }

    /// <summary>
    /// Same guarded copy and failure path as ConstructAt, without the allocator argument.
    /// </summary>
    internal unsafe static void ConstructIndirect(TalviNex.TSimStateFlagID* _Ptr, TalviNex.TSimStateFlagID* _Val)
    {
        TalviNex.TSimStateFlagID* _UPtr;
        void* tmp_Ptr = _Ptr;
        _UPtr = (_Ptr);
        bool _Success = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *_Val;
            }
            _Success = true;
        }
        finally
        {
            if (!_Success)
            {
                delete(_UPtr, tmp_Ptr);
            }
        }
    }

    internal unsafe static void DestroyNoOp(TalviNex.TSimStateFlagID* _Ptr) { }

    /// <summary>
    /// Returns pthis and ignores other, so assigning one service interface to another copies
    /// nothing. The other Identity helpers for services behave the same way.
    /// </summary>
    internal unsafe static TalviNex.SC5.ICameraControl* IdentityCameraControl(TalviNex.SC5.ICameraControl* pthis, TalviNex.SC5.ICameraControl* other) { return pthis; }

    /// <summary>
    /// Stores the pointer as given and replaces any earlier one. Passing null returns the service
    /// to the unregistered state, after which GetCameraControl throws again.
    /// </summary>
    internal unsafe static void SetCameraControl(TalviNex.SC5.ICameraControl* inNew)
    {
        ICameraControlRef = inNew;
    }

    /// <summary>
    /// Throws NullReferenceException until SetCameraControl has stored a non-null pointer. Callers
    /// get a message naming the missing service instead of failing later on a null dereference.
    /// </summary>
    internal unsafe static TalviNex.SC5.ICameraControl* GetCameraControl()
    {
        if (ICameraControlRef == null)
        {
            throw new NullReferenceException("Camera Control has not been registered");
        }
        return ICameraControlRef;
    }

    /// <summary>
    /// This Set/Get pair and the ones below follow the same scheme: Set overwrites the static
    /// field, and Get throws NullReferenceException with a message while the field is null.
    /// </summary>
    internal unsafe static void SetDisasterManager(TalviNex.SC5.IDisasterManager* inNew)
    {
        IDisasterManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IDisasterManager* GetDisasterManager()
    {
        if (IDisasterManagerRef == null)
        {
            throw new NullReferenceException("Disaster Manager has not been registered");
        }
        return IDisasterManagerRef;
    }

    internal unsafe static void SetDisplayTime(TalviNex.SC5.IDisplayTime* inNew)
    {
        IDisplayTimeRef = inNew;
    }

    /// <summary>
    /// Throws with the generic "Object has not been registered" text, which does not name this
    /// service. GetGameplayMetricTracker, GetRoadManager and GetNameTable use the same text.
    /// </summary>
    internal unsafe static TalviNex.SC5.IDisplayTime* GetDisplayTime()
    {
        if (IDisplayTimeRef == null)
        {
            throw new NullReferenceException("Object has not been registered");
        }
        return IDisplayTimeRef;
    }

    internal unsafe static TalviNex.SC5.IFireSystem* IdentityFireSystem(TalviNex.SC5.IFireSystem* pthis, TalviNex.SC5.IFireSystem* other) { return pthis; }

    internal unsafe static void SetFireSystem(TalviNex.SC5.IFireSystem* inNew)
    {
        IFireSystemRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IFireSystem* GetFireSystem()
    {
        if (IFireSystemRef == null)
        {
            throw new NullReferenceException("Fire System has not been registered");
        }
        return IFireSystemRef;
    }

    internal unsafe static TalviNex.SC5.IFlightPathSystem* IdentityFlightPath(TalviNex.SC5.IFlightPathSystem* pthis, TalviNex.SC5.IFlightPathSystem* other) { return pthis; }

    internal unsafe static void SetFlightPath(TalviNex.SC5.IFlightPathSystem* inNew)
    {
        IFlightPathSystemRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IFlightPathSystem* GetFlightPath()
    {
        if (IFlightPathSystemRef == null)
        {
            throw new NullReferenceException("Flight Path System has not been registered");
        }
        return IFlightPathSystemRef;
    }

    internal unsafe static TalviNex.SC5.IGameEventManager* IdentityGameEventManager(TalviNex.SC5.IGameEventManager* pthis, TalviNex.SC5.IGameEventManager* other) { return pthis; }

    internal unsafe static void SetGameEventManager(TalviNex.SC5.IGameEventManager* inNew)
    {
        IGameEventManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IGameEventManager* GetGameEventManager()
    {
        if (IGameEventManagerRef == null)
        {
            throw new NullReferenceException("Game Event Manager has not been registered");
        }
        return IGameEventManagerRef;
    }

    internal unsafe static void SetGameplayMetricTracker(TalviNex.SC5.IGameplayMetricTracker* inNew)
    {
        IGameplayMetricTrackerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IGameplayMetricTracker* GetGameplayMetricTracker()
    {
        if (IGameplayMetricTrackerRef == null)
        {
            throw new NullReferenceException("Object has not been registered");
        }
        return IGameplayMetricTrackerRef;
    }

    internal unsafe static void SetGameplayModeManager(TalviNex.SC5.IGameplayModeManager* inNew)
    {
        IGameplayModeManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IGameplayModeManager* GetGameplayModeManager()
    {
        if (IGameplayModeManagerRef == null)
        {
            throw new NullReferenceException("Gameplay Manager has not been registered");
        }
        return IGameplayModeManagerRef;
    }

    internal unsafe static TalviNex.SC5.IGlobalModifierManager* IdentityGlobalModifierManager(TalviNex.SC5.IGlobalModifierManager* pthis, TalviNex.SC5.IGlobalModifierManager* other) { return pthis; }

    internal unsafe static void SetGlobalModifierManager(TalviNex.SC5.IGlobalModifierManager* inNew)
    {
        IGlobalModifierManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IGlobalModifierManager* GetGlobalModifierManager()
    {
        if (IGlobalModifierManagerRef == null)
        {
            throw new NullReferenceException("Global Modifier Manager has not been registered");
        }
        return IGlobalModifierManagerRef;
    }

    /// <summary>
    /// Runs only the shared goal-event teardown, with pthis cast to the TGoalEvent base. No memory
    /// is freed here, unlike DeleteGoalEventAppendGoal with bit 0 set.
    /// </summary>
    internal unsafe static void ReleaseGoalEventAppendGoal(TalviNex.Goals.IGoalEventAppendGoal* pthis)
    {
        Module1.DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)pthis);
    }

    internal unsafe static TalviNex.Goals.IGoalEventAppendGoal* IdentityGoalEventAppendGoal(TalviNex.Goals.IGoalEventAppendGoal* pthis, TalviNex.Goals.IGoalEventAppendGoal* other) { return pthis; }

    internal unsafe static void* DeleteGoalEventAppendGoal(TalviNex.Goals.IGoalEventAppendGoal* pthis, uint flags)
    {
        Module1.DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)pthis);
        // Bit 0 of flags selects whether the storage is freed after DestroyGoalEventBase tears the
        // event down. Without it only DestroyGoalEventBase runs. The pointer is returned in both
        // cases, even when it no longer refers to live memory.
        if ((flags & 1) != 0)
        {
            delete(pthis);
        }
        return pthis;
    }

    /// <summary>
    /// Same base teardown for the basic goal event, without freeing.
    /// </summary>
    internal unsafe static void ReleaseGoalEventBasic(TalviNex.Goals.IGoalEventBasic* pthis)
    {
        Module1.DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)pthis);
    }

    internal unsafe static TalviNex.Goals.IGoalEventBasic* IdentityGoalEventBasic(TalviNex.Goals.IGoalEventBasic* pthis, TalviNex.Goals.IGoalEventBasic* other) { return pthis; }

    /// <summary>
    /// Same flag scheme as DeleteGoalEventAppendGoal: the teardown always runs, the storage is
    /// freed only when bit 0 of flags is set, and pthis is returned either way.
    /// </summary>
    internal unsafe static void* DeleteGoalEventBasic(TalviNex.Goals.IGoalEventBasic* pthis, uint flags)
    {
        Module1.DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)pthis);
        if ((flags & 1) != 0)
        {
            delete(pthis);
        }
        return pthis;
    }

    internal static unsafe void RegisterExitHandlerFirst()
    {
        // Registers ExitHandlerFirst with the managed atexit list, so it runs during shutdown.
        // Calling this twice registers it twice.
        _atexit_m(&ExitHandlerFirst);
    }

    /// <summary>
    /// Empty shared handle: the object and count words are both 0, so no count block is attached to
    /// it.
    /// </summary>
    internal unsafe static boost.SharedHandle* ZeroInitSharedHandle(boost.SharedHandle* pthis)
    {
        pthis->px = 0;
        pthis->pn = 0;
        return pthis;
    }

    internal unsafe static TalviNex.SC5.IMessaging* IdentityMessaging(TalviNex.SC5.IMessaging* pthis, TalviNex.SC5.IMessaging* other) { return pthis; }

    internal unsafe static void RegisterExitHandlerSecond()
    {
        // Same as RegisterExitHandlerFirst, for ExitHandlerSecond.
        _atexit_m(&ExitHandlerSecond);
    }

    /// <summary>
    /// Same empty state for the messaging shared pointer, using typed null pointers.
    /// </summary>
    internal unsafe static boost.MessagingSharedPtr* ZeroInitMessagingSharedPtr(boost.MessagingSharedPtr* pthis)
    {
        pthis->px = null;
        pthis->pn = null;
        return pthis;
    }

    /// <summary>
    /// Returns the raw object pointer without touching the count pointer or any count.
    /// </summary>
    internal unsafe static TalviNex.SC5.IMessaging* GetMessagingPointer(boost.MessagingSharedPtr* pthis) { return pthis->px; }

    internal unsafe static void NoOpMessagingSharedPtrs(boost.MessagingSharedPtr*** pointers)
    {

    }

    /// <summary>
    /// Exchanges both the object pointer and the count pointer between the two shared pointers.
    /// Only the fields move, so no count is raised or lowered and each count block stays paired
    /// with its object. Swapping a pointer with itself leaves it unchanged.
    /// </summary>
    internal unsafe static void SwapBoostPointers(boost.MessagingSharedPtr* pthis, boost.MessagingSharedPtr* other)
    {
        TalviNex.SC5.IMessaging* tmpObject = pthis->px;
        pthis->px = other->px;
        other->px = tmpObject;
        boost.detail.sp_counted_base* tmpCount = other->pn;
        other->pn = pthis->pn;
        pthis->pn = tmpCount;
    }

    /// <summary>
    /// Plain exchange of two raw interface pointers through a temporary; no reference counting is
    /// involved.
    /// </summary>
    internal unsafe static void SwapMessagingPointers(TalviNex.SC5.IMessaging** _Left, TalviNex.SC5.IMessaging** _Right)
    {
        TalviNex.SC5.IMessaging* _Tmp;
        _Tmp = *_Left;
		*_Left = *_Right;
		*_Right = _Tmp;
    }

    /// <summary>
    /// Always returns null, whatever info names; neither pthis nor info is read.
    /// </summary>
    internal unsafe static void* NullTypeInfo(boost.detail.sp_counted_impl_p* pthis, type_info* info)
    {
        return null;
    }

    internal unsafe static TalviNex.SC5M.IMeteorManager* IdentityMeteorManager(TalviNex.SC5M.IMeteorManager* pthis, TalviNex.SC5M.IMeteorManager* other) { return pthis; }

    internal unsafe static void SetMeteorManager(TalviNex.SC5M.IMeteorManager* inNew)
    {
        IMeteorManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5M.IMeteorManager* GetMeteorManager()
    {
        if (IMeteorManagerRef == null)
        {
            throw new NullReferenceException("Meteor Manager has not been registered");
        }
        return IMeteorManagerRef;
    }

    internal unsafe static void SetNewsTicker(TalviNex.SC5.INewsTicker* inNew)
    {
        INewsTickerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.INewsTicker* GetNewsTicker()
    {
        if (INewsTickerRef == null)
        {
            throw new NullReferenceException("INewsTicker has not been registered");
        }
        return INewsTickerRef;
    }

    internal unsafe static TalviNex.SC5.IPlacementIndicator* IdentityPlacementIndicator(TalviNex.SC5.IPlacementIndicator* pthis, TalviNex.SC5.IPlacementIndicator* other) { return pthis; }

    internal unsafe static void SetPlacementIndicator(TalviNex.SC5.IPlacementIndicator* inNew)
    {
        IPlacementIndicatorRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IPlacementIndicator* GetPlacementIndicator()
    {
        if (IPlacementIndicatorRef == null)
        {
            throw new NullReferenceException("Placement Indicator has not been registered");
        }
        return IPlacementIndicatorRef;
    }

    /// <summary>
    /// Member-wise copy of width, then height. pthis is returned so assignments can chain, and when
    /// pthis equals rhs the value stays as it was.
    /// </summary>
    internal unsafe static TalviNex.Common.SizeF* AssignSizeF(TalviNex.Common.SizeF* pthis, TalviNex.Common.SizeF* rhs)
    {
        pthis->mWidth = rhs->mWidth;
        pthis->mHeight = rhs->mHeight;
        return pthis;
    }

    internal unsafe static TalviNex.Common.Size* AssignSize(TalviNex.Common.Size* pthis, TalviNex.Common.Size* rhs)
    {
        pthis->mWidth = rhs->mWidth;
        pthis->mHeight = rhs->mHeight;
        return pthis;
    }

    /// <summary>
    /// Fills all four fields directly; negative widths or heights are stored as given.
    /// </summary>
    internal unsafe static TalviNex.Common.Rect* MakeRect(TalviNex.Common.Rect* pthis, int inX, int inY, int inWidth, int inHeight)
    {
        pthis->mX = inX;
        pthis->mY = inY;
        pthis->mWidth = inWidth;
        pthis->mHeight = inHeight;
        return pthis;
    }

    /// <summary>
    /// Copies both halves of the float pair, _0 then _1.
    /// </summary>
    internal unsafe static TalviNex.Common.FloatPair* AssignFloatPair(TalviNex.Common.FloatPair* pthis, TalviNex.Common.FloatPair* rhs)
    {
        pthis->_0 = rhs->_0;
        pthis->_1 = rhs->_1;
        return pthis;
    }

    internal unsafe static void NoOpFloatPair(TalviNex.Common.FloatPair* pthis)
    {
    }

    internal unsafe static TalviNex.Common.IntPair* AssignIntPair(TalviNex.Common.IntPair* pthis, TalviNex.Common.IntPair* rhs)
    {
        pthis->_0 = rhs->_0;
        pthis->_1 = rhs->_1;
        return pthis;
    }

    internal unsafe static void NoOpIntPair(TalviNex.Common.IntPair* pthis)
    {
    }

    /// <summary>
    /// Same field-by-field fill as MakeRect, for the integer rectangle.
    /// </summary>
    internal unsafe static TalviNex.Common.IntRect* MakeIntRect(TalviNex.Common.IntRect* pthis, int inX, int inY, int inWidth, int inHeight)
    {
        pthis->mX = inX;
        pthis->mY = inY;
        pthis->mWidth = inWidth;
        pthis->mHeight = inHeight;
        return pthis;
    }

    internal unsafe static TalviNex.SC5.IPlayer* IdentityPlayer(TalviNex.SC5.IPlayer* pthis, TalviNex.SC5.IPlayer* other)
    {
        return pthis;
    }

    /// <summary>
    /// Stores the player pointer; null clears it.
    /// </summary>
    internal unsafe static void SetPlayer(TalviNex.SC5.IPlayer* inNew)
    {
        IPlayerRef = inNew;
    }

    /// <summary>
    /// Unlike the other getters, this returns the field without a null check. It yields null before
    /// SetPlayer has run, so callers must test the result.
    /// </summary>
    internal unsafe static TalviNex.SC5.IPlayer* GetPlayer()
    {
        return IPlayerRef;
    }

    internal unsafe static TalviNex.SC5.ITreasury* IdentityTreasury(TalviNex.SC5.ITreasury* pthis, TalviNex.SC5.ITreasury* other) { return pthis; }

    internal unsafe static TalviNex.SC5.IPolicyManager* IdentityPolicyManager(TalviNex.SC5.IPolicyManager* pthis, TalviNex.SC5.IPolicyManager* other) { return pthis; }
    internal unsafe static void SetPolicyManager(TalviNex.SC5.IPolicyManager* inNew)
    {
        IPolicyManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IPolicyManager* GetPolicyManager()
    {
        if (IPolicyManagerRef == null)
        {
            throw new NullReferenceException("Policy Manager has not been registered");
        }
        return IPolicyManagerRef;
    }

    internal unsafe static TalviNex.SC5.IPollutionManager* IdentityPollutionManager(TalviNex.SC5.IPollutionManager* pthis, TalviNex.SC5.IPollutionManager* other) { return pthis; }

    internal unsafe static void SetPollutionManager(TalviNex.SC5.IPollutionManager* inNew)
    {
        IPollutionManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IPollutionManager* GetPollutionManager()
    {
        if (IPollutionManagerRef == null)
        {
            throw new NullReferenceException("Pollution Manager has not been registered");
        }
        return IPollutionManagerRef;
    }

    internal unsafe static TalviNex.SC5.IResourcePoolManager* IdentityResourcePoolManager(TalviNex.SC5.IResourcePoolManager* pthis, TalviNex.SC5.IResourcePoolManager* other) { return pthis; }

    internal unsafe static void SetResourcePoolManager(TalviNex.SC5.IResourcePoolManager* inNew)
    {
        IResourcePoolManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IResourcePoolManager* GetResourcePoolManager()
    {
        if (IResourcePoolManagerRef == null)
        {
            throw new NullReferenceException("Resource Pool Manager has not been registered");
        }
        return IResourcePoolManagerRef;
    }

    internal unsafe static TalviNex.SC5.IRoadManager* IdentityRoadManager(TalviNex.SC5.IRoadManager* pthis, TalviNex.SC5.IRoadManager* other) { return pthis; }


    internal unsafe static void SetRoadManager(TalviNex.SC5.IRoadManager* inNew)
    {
        IRoadManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IRoadManager* GetRoadManager()
    {
        if (IRoadManagerRef == null)
        {
            throw new NullReferenceException("Object has not been registered");
        }
        return IRoadManagerRef;
    }

    internal unsafe static TalviNex.SC5.ISimStateFlagNameTable* IdentityNameTable(TalviNex.SC5.ISimStateFlagNameTable* pthis, TalviNex.SC5.ISimStateFlagNameTable* other) { return pthis; }

    /// <summary>
    /// Writes inIndex into the id's first 4 bytes and returns pthis. MakeFlagIdHelper and
    /// MakeDisabledStates use the same one-int layout.
    /// </summary>
    internal unsafe static TalviNex.TSimStateFlagID* MakeFlagId(TalviNex.TSimStateFlagID* pthis, int inIndex)
    {
        *(int*)pthis = inIndex;
        return pthis;
    }

    internal unsafe static FlagIdHelpers.TSimStateFlagID_helper* MakeFlagIdHelper(FlagIdHelpers.TSimStateFlagID_helper* pthis, int inVal)
    {
        *(int*)pthis = inVal;
        return pthis;
    }

    /// <summary>
    /// Returns the stored text pointer itself; no characters are copied.
    /// </summary>
    internal unsafe static char* GetTextPointer(TalviNex.Common.StringRef *pthis)
    {
        return pthis->mText;
    }

    /// <summary>
    /// Stores the flag name table; its getter throws while the field is null.
    /// </summary>
    internal unsafe static void SetNameTable(TalviNex.SC5.ISimStateFlagNameTable* inTable)
    {
        ISimStateFlagNameTableRef = inTable;
    }

    internal unsafe static TalviNex.SC5.ISimStateFlagNameTable* GetNameTable()
    {
        if (ISimStateFlagNameTableRef == null)
        {
            throw new NullReferenceException("Object has not been registered");
        }
        return ISimStateFlagNameTableRef;
    }

    internal unsafe static TalviNex.SC5.ITransitTerminalManager* IdentityTransitTerminalManager(TalviNex.SC5.ITransitTerminalManager* pthis, TalviNex.SC5.ITransitTerminalManager* other) { return pthis; }


    internal unsafe static void SetTransitTerminalManager(TalviNex.SC5.ITransitTerminalManager* inNew)
    {
        ITransitTerminalManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.ITransitTerminalManager* GetTransitTerminalManager()
    {
        if (ITransitTerminalManagerRef == null)
        {
            throw new NullReferenceException("Transit Terminal Manager has not been registered");
        }
        return ITransitTerminalManagerRef;
    }

    internal unsafe static TalviNex.SC5.IUIManager* IdentityUIManager(TalviNex.SC5.IUIManager* pthis, TalviNex.SC5.IUIManager* other) { return pthis; }

    internal unsafe static void SetUIManager(TalviNex.SC5.IUIManager* inNew)
    {
        IUIManagerRef = inNew;
    }

    internal unsafe static TalviNex.SC5.IUIManager* GetUIManager()
    {
        if (IUIManagerRef == null)
        {
            throw new NullReferenceException("UI Manager has not been registered");
        }
        return IUIManagerRef;
    }

    /// <summary>
    /// Copies the two words of the handler script, _0 then _1; nothing is released or retained in
    /// either object.
    /// </summary>
    internal unsafe static TalviNex.SC5.UIEventHandlerScript* AssignEventHandlerScript(TalviNex.SC5.UIEventHandlerScript* pthis, TalviNex.SC5.UIEventHandlerScript* other)
    {
        pthis->_0 = other->_0;
        pthis->_1 = other->_1;
        return pthis;
    }

    internal unsafe static void* DeleteEventHandlerScript(TalviNex.SC5.UIEventHandlerScript* pthis, uint flags)
    {
        Module1.ReleaseEventHandlerScript(pthis);
        // ReleaseEventHandlerScript always runs; bit 0 of flags additionally frees the handler's
        // storage.
        if ((flags & 1) != 0)
        {
            delete(pthis);
        }
        return pthis;
    }

    internal static void NoOpReservedOne()
    {
    }

    internal static void NoOpReservedTwo()
    {
    }

    internal unsafe static TalviNex.SC5.TDisabledStates* MakeDisabledStates(TalviNex.SC5.TDisabledStates* pthis, int value)
    {
        *(int*)pthis = value;
        return pthis;
    }

    internal static void NoOpReservedThree()
    {
    }

    /// <summary>
    /// Sets result from the node pointer stored at byte offset 4 of the set, the same word
    /// GetHeadPointer reads. The iterator is a single word holding a node address.
    /// </summary>
    internal unsafe static std.DataIdSet.const_iterator* BeginIterator(std.DataIdSet* pthis, std.DataIdSet.const_iterator* result)
    {
        *(int*)result = *(int*)((byte*)pthis + 4);
        return result;
    }

    /// <summary>
    /// A cleared iterator holds node address 0, so it compares equal to any other iterator holding
    /// 0.
    /// </summary>
    internal unsafe static std.DataIdSet.const_iterator* ClearIterator(std.DataIdSet.const_iterator* pthis)
    {
        *(int*)pthis = 0;
        return pthis;
    }

    /// <summary>
    /// Adds 12 to the node address the iterator holds, which gives that node's DataID after its
    /// three link words. A node at 0x3000 yields 0x300C, the same address NodeDataId returns for
    /// that node.
    /// </summary>
    internal unsafe static TalviNex.Common.DataID* IteratorDataId(std.DataIdSet.const_iterator* pthis)
    {
        return (TalviNex.Common.DataID*)(*(int*)pthis + 12);
    }

    internal unsafe static std.DataIdSet.const_iterator* IncrementIterator(std.DataIdSet.const_iterator* pthis)
    {
        // Advancing is delegated to StepToNextDataIdNode, which updates the iterator in place. The
        // same pointer is returned for chaining.
        Module1.StepToNextDataIdNode(pthis);
        return pthis;
    }

    /// <summary>
    /// True when the two iterators hold different node addresses; only the first word of each is
    /// compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorNotEquals(std.DataIdSet.const_iterator* pthis, std.DataIdSet.const_iterator* _Right)
    {
        return *(int*)pthis != *(int*)_Right;
    }

    /// <summary>
    /// The DataID sits 12 bytes into a node, after the left, right and parent links at offsets 0, 4
    /// and 8.
    /// </summary>
    internal unsafe static TalviNex.Common.DataID* NodeDataId(std.DataIdSetNodeBase._Node* _Pnode)
    {
        return (TalviNex.Common.DataID*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Returns the pointer stored at byte offset 4 of the set object; the node it points to is not
    /// read.
    /// </summary>
    internal unsafe static std.DataIdSetNodeBase._Node** GetHeadPointer(std.DataIdSet* pthis)
    {
        return *(std.DataIdSetNodeBase._Node***)((byte*)pthis + 4);
    }

    /// <summary>
    /// Points the iterator at _Pnode by writing the node's address into the iterator's only word.
    /// </summary>
    internal unsafe static std.DataIdSet.const_iterator* SetIteratorNode(std.DataIdSet.const_iterator* pthis, std.DataIdSetNodeBase._Node* _Pnode)
    {
        *(std.DataIdSetNodeBase._Node**)pthis = _Pnode;
        return pthis;
    }

    /// <summary>
    /// Equality counterpart of IteratorNotEquals; for the same pair the two always give opposite
    /// answers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorEqualsNode(std.DataIdSet.const_iterator* pthis, std.DataIdSet.const_iterator* _Right)
    {
        return *(int*)pthis == *(int*)_Right;
    }

    /// <summary>
    /// Address of the nil-marker byte at offset 17 of the node; for a node at 0x3000 that is
    /// 0x3011. The result is a pointer to the byte, not its value.
    /// </summary>
    internal unsafe static sbyte* NodeNilFlag(std.DataIdSetNodeBase._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 17);
    }

    /// <summary>
    /// The left link is the node's first word, so its slot address equals the node address.
    /// </summary>
    internal unsafe static std.DataIdSetNodeBase._Node** NodeLeftLinkSlot(std.DataIdSetNodeBase._Node* _Pnode)
    {
        return (std.DataIdSetNodeBase._Node**)_Pnode;
    }

    /// <summary>
    /// The right link is the node's second word, at offset 4.
    /// </summary>
    internal unsafe static std.DataIdSetNodeBase._Node** NodeRightLinkSlot(std.DataIdSetNodeBase._Node* _Pnode)
    {
        return (std.DataIdSetNodeBase._Node**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// The parent link is the node's third word, at offset 8.
    /// </summary>
    internal unsafe static std.DataIdSetNodeBase._Node** NodeParentLinkSlot(std.DataIdSetNodeBase._Node* _Pnode)
    {
        return (std.DataIdSetNodeBase._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Reads the impl address from the container's single word. When it is non-null, this frees the
    /// impl's GCHandle so the managed wrapper can be collected, zeroes the impl's word, then
    /// deletes the 4-byte impl. A null impl, as stored by a Create method whose allocation returned
    /// null, makes this a no-op.
    /// </summary>
    internal unsafe static void ReleaseUnitContainer(IUnitContainer *pthis)
    {
        TalviNex.SC5M.IUnitContainerImpl *impl;
        impl = (TalviNex.SC5M.IUnitContainerImpl*)(*(uint*)(pthis));
        if(impl != null)
        {
	        ((GCHandle)new IntPtr(*(int*)impl)).Free();

            *(uint*)(impl) = 0;
	        Module1.delete(impl);
        }
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the impl's word, then deletes the impl only when bit 0 of
    /// flags is set; pthis is returned either way. The impl must still hold a live handle, because
    /// converting a zero IntPtr to GCHandle throws InvalidOperationException, so a second call on
    /// the same impl throws.
    /// </summary>
    internal unsafe static void* DetachUnitContainer(TalviNex.SC5M.IUnitContainerImpl* pthis, uint flags)
    {
        ((GCHandle)new IntPtr(*(int*)pthis)).Free();

        *(uint*)(pthis) = 0;
        if ((flags & 1) != 0)
        {
            Module1.delete(pthis);
        }
        return pthis;
    }

    /// <summary>
    /// Frees the handle and zeroes the word like DetachUnitContainer, but never deletes the impl,
    /// leaving its 4 bytes to the caller.
    /// </summary>
    internal unsafe static void FreeUnitContainer(TalviNex.SC5M.IUnitContainerImpl *pthis)
    {
        ((GCHandle)new IntPtr(*(int*)pthis)).Free();

        *(uint*)(pthis) = 0;
    }

    /// <summary>
    /// Passes the container's word, the impl address as an int, unchanged to
    /// SetUnitContainerImplValid; the impl is not read here.
    /// </summary>
    internal unsafe static void SetUnitContainerValid(IUnitContainer *pthis, [MarshalAs(UnmanagedType.U1)] bool inIsValid)
    {
        Module1.SetUnitContainerImplValid(*(int*)pthis, inIsValid);
    }

    internal unsafe static TUnitBuilding_UnitContainer* CreateUnitBuildingContainer(TUnitBuilding_UnitContainer *pthis, IUnitBuilding *inUnit)
    {
        TalviNex.SC5M.IUnitContainerImpl *ptr;
        ptr = (TalviNex.SC5M.IUnitContainerImpl*)Module1.@new(4);
        TalviNex.SC5M.IUnitContainerImpl *tmp;
        // If the wrapper construction or ConstructUnitContainerImpl throws, the finally block
        // deletes the fresh allocation so it is not leaked. The exception still propagates and
        // pthis is left unwritten.
        bool _Success = false;
        try
        {
            if(ptr != null)
            {
                tmp = Module1.ConstructUnitContainerImpl(ptr, new TalviNex.SC5M.CS_UnitBuilding(inUnit));
            }
            else
            {
                tmp = null;
            }
            _Success = true;
        }
        finally
        {
            if(!_Success)
            {
                Module1.delete(ptr);
            }
        }
        *(uint*)(pthis) = (uint)tmp;
        return pthis;
    }

    /// <summary>
    /// Same allocate, wrap and store steps as CreateUnitBuildingContainer, with a CS_UnitFigure
    /// wrapper and the same cleanup if construction throws.
    /// </summary>
    internal unsafe static TUnitFigure_UnitContainer* CreateUnitFigureContainer(TUnitFigure_UnitContainer *pthis, IUnitFigure *inUnit)
    {
        TalviNex.SC5M.IUnitContainerImpl *ptr;
        ptr = (TalviNex.SC5M.IUnitContainerImpl*)Module1.@new(4);
        TalviNex.SC5M.IUnitContainerImpl *tmp;
        bool _Success = false;
        try
        {
            if(ptr != null)
            {
                tmp = Module1.ConstructUnitContainerImpl(ptr, new TalviNex.SC5M.CS_UnitFigure(inUnit));
            }
            else
            {
                tmp = null;
            }
            _Success = true;
        }
        finally
        {
            if(!_Success)
            {
                Module1.delete(ptr);
            }
        }
        *(uint*)(pthis) = (uint)tmp;
        return pthis;
    }

    /// <summary>
    /// Same steps again with a CS_UnitWorkplace wrapper; a null allocation again leaves the
    /// container holding 0.
    /// </summary>
    internal unsafe static TUnitWorkplace_UnitContainer* CreateUnitWorkplaceContainer(TUnitWorkplace_UnitContainer *pthis, IUnitWorkplace *inUnit)
    {
        TalviNex.SC5M.IUnitContainerImpl *ptr;
        ptr = (TalviNex.SC5M.IUnitContainerImpl*)Module1.@new(4);
        TalviNex.SC5M.IUnitContainerImpl *tmp;
        bool _Success = false;
        try
        {
            if(ptr != null)
            {
                tmp = Module1.ConstructUnitContainerImpl(ptr, new TalviNex.SC5M.CS_UnitWorkplace(inUnit));
            }
            else
            {
                tmp = null;
            }
            _Success = true;
        }
        finally
        {
            if(!_Success)
            {
                Module1.delete(ptr);
            }
        }
        *(uint*)(pthis) = (uint)tmp;
        return pthis;
    }

    /// <summary>
    /// pthis must point at least at 4 writable bytes. GCHandle.Alloc with one argument makes a
    /// normal handle, which keeps the wrapper reachable without fixing its address. The handle
    /// value is stored in that 32-bit word.
    /// </summary>
    internal unsafe static TalviNex.SC5M.IUnitContainerImpl* ConstructUnitContainerImpl(TalviNex.SC5M.IUnitContainerImpl* pthis, TalviNex.SC5M.CS_Unit inUnit)
    {
        // The impl's one word becomes a GCHandle to the wrapper, which keeps the wrapper alive
        // until ReleaseUnitContainer frees the handle.
        *(int*)pthis = (int)((IntPtr)GCHandle.Alloc(inUnit)).ToPointer();
        return pthis;
    }

    /// <summary>
    /// The vector copies behind the list classes: each fills pthis from other with an element
    /// buffer of its own, which the list frees on Dispose.
    /// </summary>
    internal unsafe static std.NativeUnitHouseVector* CopyHouseVector(std.NativeUnitHouseVector* pthis, std.NativeUnitHouseVector* other) { return (std.NativeUnitHouseVector*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    /// <summary>
    /// Each cast only retypes the address that NativeHeap.CopyVector returns; the copy work is done
    /// inside CopyVector.
    /// </summary>
    internal unsafe static std.UnitSimBuffer* CopySimVector(std.UnitSimBuffer* pthis, std.UnitSimBuffer* other) { return (std.UnitSimBuffer*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    internal unsafe static std.UnitVenueBuffer* CopyVenueVector(std.UnitVenueBuffer* pthis, std.UnitVenueBuffer* other) { return (std.UnitVenueBuffer*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    internal unsafe static std.UnitWorkplaceBuffer* CopyWorkplaceVector(std.UnitWorkplaceBuffer* pthis, std.UnitWorkplaceBuffer* other) { return (std.UnitWorkplaceBuffer*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    internal unsafe static std.UnitFigureBuffer* CopyFigureVector(std.UnitFigureBuffer* pthis, std.UnitFigureBuffer* other) { return (std.UnitFigureBuffer*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    internal unsafe static std.NativeAmbientList* CopyAmbientList(std.NativeAmbientList* pthis, std.NativeAmbientList* other) { return (std.NativeAmbientList*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    internal unsafe static std.NativeAircraftList* CopyAircraftList(std.NativeAircraftList* pthis, std.NativeAircraftList* other) { return (std.NativeAircraftList*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    internal unsafe static std.NativeUnitPaintableVector* CopyPaintableVector(std.NativeUnitPaintableVector* pthis, std.NativeUnitPaintableVector* other) { return (std.NativeUnitPaintableVector*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    internal unsafe static std.NativeUnitPowerVector* CopyPowerVector(std.NativeUnitPowerVector* pthis, std.NativeUnitPowerVector* other) { return (std.NativeUnitPowerVector*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    internal unsafe static std.NativeUnitRubbleVector* CopyRubbleVector(std.NativeUnitRubbleVector* pthis, std.NativeUnitRubbleVector* other) { return (std.NativeUnitRubbleVector*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
    /// <summary>
    /// Decoration vectors use the same delegated copy as the other unit vectors above.
    /// </summary>
    internal unsafe static std.NativeUnitDecorationVector* CopyDecorationVector(std.NativeUnitDecorationVector* pthis, std.NativeUnitDecorationVector* other) { return (std.NativeUnitDecorationVector*)TalviNex.SC5M.NativeHeap.CopyVector(pthis, other); }
}
