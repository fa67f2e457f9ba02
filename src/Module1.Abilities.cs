/*
 * Reads and writes native ability, building and string structures through fixed byte offsets,
 * treating every address as a 32-bit int, and turns ability data into managed objects.
 * SetupAbilityArray walks a list of 28-byte entries and passes each to CreateAbilityScriptData.
 * That method resolves the script through a GC handle and uses CreateDictionary to turn the
 * entry's parameter tree into a Dictionary. Tree helpers address node links, values and flag bytes
 * for a parameter map and for a set of building pointers. Vector helpers work on 12-byte active
 * ability records and on 4-byte building pointers. A GC handle must be allocated before its target
 * is set or read, and freed afterwards.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using std;
using System.Runtime.InteropServices;
using System.Security;
using TalviNex.Common;
using TalviNex.SC5;
using TalviNex.SC5M;

internal partial class Module1
{
    /// <summary>
    /// Implemented outside managed code, with its native signature kept. It is the overload that
    /// takes a character pointer; the DataID-only CreateDataId further down copies the default id.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    unsafe public static extern DataID* CreateDataId(DataID* p0, char* p1);

    /// <summary>
    /// Writes nothing: the comparator and allocator arguments are ignored and the object's bytes
    /// stay as they were. The overloads for dc and AbilityParamsTreeNodeBase further down behave
    /// the same way.
    /// </summary>
    internal static unsafe cx* InitFromAllocatorArg(cx* self, DataIdLess* _Parg, AbilityParamAllocator* _Al)
    {
        return self;
    }

    /// <summary>
    /// Allocators carry no state to copy, so assignment only returns the left-hand allocator.
    /// </summary>
    [SpecialName]
    internal static unsafe AbilityParamAllocator* CopyAllocatorAssign(AbilityParamAllocator* self, AbilityParamAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// An iterator here is one word holding its node's address, so storing _Pnode into that word is
    /// all that setting it takes.
    /// </summary>
    internal static unsafe AbilityParamsTree.const_iterator* SetConstIteratorNode(AbilityParamsTree.const_iterator* self, AbilityParamsTreeNodeBase._Node* _Pnode)
    {
        *(AbilityParamsTreeNodeBase._Node**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// Reads the node address held by the iterator and adds 12, the same value offset
    /// GetNodeValueAddress uses. For example, a node at 5000 has its AbilityParam at 5012.
    /// </summary>
    internal static unsafe AbilityParam* GetConstIteratorValuePointer(AbilityParamsTree.const_iterator* self)
    {
        return (AbilityParam*)(*(int*)self + 12);
    }

    /// <summary>
    /// Two iterators are equal only when they hold the same node address; the values in the nodes
    /// are not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(AbilityParamsTree.const_iterator* self, AbilityParamsTree.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Like the tree iterators, this iterator is one word: the address of its 28-byte
    /// TAbilityScriptData entry.
    /// </summary>
    internal static unsafe AbilityScriptDataIterator* SetAbilityScriptPointer(AbilityScriptDataIterator* self, TAbilityScriptData* _Ptr)
    {
        *(TAbilityScriptData**)self = _Ptr;
        return self;
    }

    /// <summary>
    /// Equality here is identity of the entry addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AbilityScriptPointerEquals(AbilityScriptDataIterator* self, AbilityScriptDataIterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Byte 21 of a parameter-tree node is the flag that DestroyTree tests; the walk continues only
    /// while it is zero.
    /// </summary>
    internal static unsafe sbyte* GetNodeFlagAddress(AbilityParamsTreeNodeBase._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 21);
    }

    /// <summary>
    /// Parameter-tree node layout, shared by the getters that follow: left link at 0, parent link
    /// at 4, right link at 8, value at 12, color byte at 20 and flag byte at 21.
    /// </summary>
    internal static unsafe AbilityParamsTreeNodeBase._Node** GetNodeLeftLink(AbilityParamsTreeNodeBase._Node* _Pnode)
    {
        return (AbilityParamsTreeNodeBase._Node**)_Pnode;
    }

    /// <summary>
    /// The parent link is at byte 4; GetContainerRoot reads the same offset on the head node.
    /// </summary>
    internal static unsafe AbilityParamsTreeNodeBase._Node** GetNodeParentLink(AbilityParamsTreeNodeBase._Node* _Pnode)
    {
        return (AbilityParamsTreeNodeBase._Node**)((nint)_Pnode + 4);
    }

    /// <summary>
    /// The right link is at byte 8. DestroyTree recurses through it, and GetContainerHeadRight
    /// reads it on the head node.
    /// </summary>
    internal static unsafe AbilityParamsTreeNodeBase._Node** GetNodeRightLink(AbilityParamsTreeNodeBase._Node* _Pnode)
    {
        return (AbilityParamsTreeNodeBase._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// The value starts at byte 12. CreateDictionary reads the DataID int at its start and a
    /// character pointer at its byte 4.
    /// </summary>
    internal static unsafe AbilityParam* GetNodeValueAddress(AbilityParamsTreeNodeBase._Node* _Pnode)
    {
        return (AbilityParam*)((nint)_Pnode + 12);
    }

    /// <summary>
    /// The tree object holds its head node's address at byte 4 and its element count at byte 8. The
    /// end iterator is the head node itself.
    /// </summary>
    internal static unsafe AbilityParamsTree.iterator* GetContainerEndIterator(AbilityParamsTree* self, AbilityParamsTree.iterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// Returns the stored count at byte 8 without walking the nodes; the signed int is
    /// reinterpreted as unsigned.
    /// </summary>
    internal static unsafe uint GetContainerSize(AbilityParamsTree* self)
    {
        return (uint)(*(int*)((nint)self + 8));
    }

    /// <summary>
    /// Returns the address of the head's right link (head + 8), not the node that link points to.
    /// </summary>
    internal static unsafe AbilityParamsTreeNodeBase._Node** GetContainerHeadRight(AbilityParamsTree* self)
    {
        return (AbilityParamsTreeNodeBase._Node**)(*(int*)((nint)self + 4) + 8);
    }

    /// <summary>
    /// Returns the address of the head's parent link (head + 4).
    /// </summary>
    internal static unsafe AbilityParamsTreeNodeBase._Node** GetContainerRoot(AbilityParamsTree* self)
    {
        return (AbilityParamsTreeNodeBase._Node**)(*(int*)((nint)self + 4) + 4);
    }

    internal static unsafe dc* InitFromAllocatorArg(dc* self, DataIdLess* _Parg, AbilityParamAllocator* _Al)
    {
        return self;
    }

    /// <summary>
    /// The size argument is ignored and only the memory is released. DestroyTree runs
    /// DestroyMapNode on a node before it deletes it.
    /// </summary>
    internal static unsafe void DeallocateNode(AbilityParamsNodeAllocator* self, AbilityParamsTreeNodeBase._Node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Destroying a stored link takes no work, so this does nothing.
    /// </summary>
    internal static unsafe void NoOpDestroyLink(AbilityParamsNodePtrAllocator* self, AbilityParamsTreeNodeBase._Node** _Ptr)
    {
    }

    /// <summary>
    /// The color byte is byte 20, just below the flag byte at 21 that the walks test.
    /// </summary>
    internal static unsafe sbyte* GetNodeColorAddress(AbilityParamsTreeNodeBase._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }

    /// <summary>
    /// Frees the subtree under _Rootnode. Each pass recurses into the right subtree, steps to the
    /// left child, then destroys and frees the current node, so left chains are handled by the loop
    /// and not by recursion. A node whose byte 21 is nonzero ends the walk and is not freed, so
    /// passing such a node does nothing.
    /// </summary>
    internal static unsafe void DestroyTree(AbilityParamsTree* self, AbilityParamsTreeNodeBase._Node* _Rootnode)
    {
        AbilityParamsTreeNodeBase._Node* node = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            do
            {
                // Recursion depth follows chains of right links. On later passes node and
                // _Rootnode are the same node.
                DestroyTree(self, *(AbilityParamsTreeNodeBase._Node**)((nint)node + 8));
                // The left child is saved before the next two calls release _Rootnode's memory,
                // because the link cannot be read afterwards.
                node = *(AbilityParamsTreeNodeBase._Node**)node;
                // DestroyMapNode handles the value before delete frees the node.
                DestroyMapNode(_Rootnode);
                delete(_Rootnode);
                _Rootnode = node;
            } while (*(sbyte*)((nint)node + 21) == 0);
        }
    }

    internal static unsafe AbilityParamsTreeNodeBase* InitFromAllocatorArg(AbilityParamsTreeNodeBase* self, DataIdLess* _Parg, AbilityParamAllocator* _Al)
    {
        return self;
    }

    /// <summary>
    /// A null destination is skipped without error; otherwise the link is copied from *_Val.
    /// </summary>
    internal static unsafe void AssignNodeLink(AbilityParamsNodePtrAllocator* self, AbilityParamsTreeNodeBase._Node** _Ptr, AbilityParamsTreeNodeBase._Node** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Uses the same one-word layout as the const iterator, which lets IncrementIterator cast
    /// between the two.
    /// </summary>
    internal static unsafe AbilityParamsTree.iterator* SetIteratorNode(AbilityParamsTree.iterator* self, AbilityParamsTreeNodeBase._Node* _Pnode)
    {
        *(AbilityParamsTreeNodeBase._Node**)self = _Pnode;
        return self;
    }

    internal static unsafe AbilityParamsTraits* InitAbilityParamsTraits(AbilityParamsTraits* self, DataIdLess _Parg)
    {
        return self;
    }

    /// <summary>
    /// Destroys only the value and leaves the node's memory for DeallocateNode.
    /// </summary>
    internal static unsafe void DestroyNodeValue(AbilityParamsNodeAllocator* self, AbilityParamsTreeNodeBase._Node* _Ptr)
    {
        DestroyMapNode(_Ptr);
    }

    internal static unsafe AbilityParamsTreeNodeBase._Node* GetConstIteratorNode(AbilityParamsTree.const_iterator* self)
    {
        return *(AbilityParamsTreeNodeBase._Node**)self;
    }

    /// <summary>
    /// The cast works because iterator and const_iterator each hold one node address;
    /// StepToNextNode moves that address to the following node.
    /// </summary>
    internal static unsafe AbilityParamsTree.iterator* IncrementIterator(AbilityParamsTree.iterator* self)
    {
        StepToNextNode((AbilityParamsTree.const_iterator*)self);
        return self;
    }

    internal static unsafe AbilityParamsNodePtrAllocator* CopyAllocatorRef(AbilityParamsNodePtrAllocator* self, AbilityParamAllocator* other)
    {
        return self;
    }

    internal static unsafe void NoOpDestroyLinkPtr(AbilityParamsTreeNodeBase._Node** _Ptr)
    {
    }

    /// <summary>
    /// Exchanges one byte through a temporary.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    internal static unsafe AbilityParamsNodeAllocator* ReturnAllocatorRef(AbilityParamsNodeAllocator* self, AbilityParamAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Same as AssignNodeLink without the allocator argument: a null _Ptr is skipped.
    /// </summary>
    internal static unsafe void AssignLinkValue(AbilityParamsTreeNodeBase._Node** _Ptr, AbilityParamsTreeNodeBase._Node** _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    /// <summary>
    /// Same as DestroyNodeValue without the allocator argument.
    /// </summary>
    internal static unsafe void DestroyNodeOnly(AbilityParamsTreeNodeBase._Node* _Ptr)
    {
        DestroyMapNode(_Ptr);
    }

    /// <summary>
    /// Bit 0 of flags decides whether the memory is freed after DestroyMapNode. For example, flags
    /// 1 destroys and frees the node, while flags 0 only destroys it. The address is returned
    /// either way.
    /// </summary>
    internal static unsafe void* DestroyAndFreeNode(AbilityParamsTreeNodeBase._Node* node, uint flags)
    {
        DestroyMapNode(node);
        if ((flags & 1u) != 0u)
        {
            delete(node);
        }
        return node;
    }

    /// <summary>
    /// The message text is the string object at byte 12 of the error object, read through
    /// GetStdStringCStr.
    /// </summary>
    internal static unsafe sbyte* GetRuntimeErrorMessage(runtime_error* self)
    {
        return GetStdStringCStr((StdString*)((nint)self + 12));
    }

    internal static unsafe void NoOpDestroyDataId(DataID* self)
    {
    }

    /// <summary>
    /// Placement delete releases nothing, matching placement new below, which reserves nothing.
    /// </summary>
    internal static unsafe void delete(void* ptr, void* place)
    {
    }

    /// <summary>
    /// Placement new ignores the size and returns the given address, so construction happens in
    /// memory the caller already owns.
    /// </summary>
    internal static unsafe void* @new(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// A string object's first word is the address of its characters, not of its header.
    /// </summary>
    internal static unsafe char* GetStringWCharPointer(StringRef* self)
    {
        return *(char**)self;
    }

    /// <summary>
    /// A DataID is a single int; SetDataId writes the same word.
    /// </summary>
    internal static unsafe int GetDataIdValue(DataID* self)
    {
        return *(int*)self;
    }

    [SpecialName]
    internal static unsafe StringW* AssignStringW(StringW* self, StringW* inRhs)
    {
        // The stored pointer addresses the characters, and the string header starts 16 bytes
        // before them. The result points 16 bytes into the header that CloneStringData returns.
        *(int*)self = (int)((nint)CloneStringData((StringImpl.Data*)(*(int*)inRhs - 16)) + 16);
        return self;
    }

    /// <summary>
    /// Works as AssignStringW does: self ends up pointing at the clone's characters, not at
    /// inSrc's.
    /// </summary>
    [SpecialName]
    internal static unsafe StringRef* AssignStringWChars(StringRef* self, StringRef* inSrc)
    {
        *(int*)self = (int)((nint)CloneStringData((StringImpl.Data*)(*(int*)inSrc - 16)) + 16);
        return self;
    }

    /// <summary>
    /// This is the inverse of GetStringDataChars: characters at address A have their header at A -
    /// 16. For example, characters at 2016 have their header at 2000.
    /// </summary>
    internal static unsafe StringImpl.Data* GetStringImplData(StringRef* self)
    {
        return (StringImpl.Data*)(*(int*)self - 16);
    }

    /// <summary>
    /// The int at header byte 12 acts as the reference count, and a negative value marks the string
    /// as immutable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringImmutable(StringImpl.Data* self)
    {
        return *(int*)((nint)self + 12) < 0;
    }

    /// <summary>
    /// Adds one to the count at header byte 12, the same int that IsStringImmutable reads.
    /// </summary>
    internal static unsafe void IncrementStringRefCount(StringImpl.Data* self)
    {
        *(int*)((nint)self + 12) = *(int*)((nint)self + 12) + 1;
    }

    /// <summary>
    /// The characters start right after the 16-byte header; SetStringWFromData stores this same
    /// address into a string object.
    /// </summary>
    internal static unsafe void* GetStringDataChars(StringImpl.Data* self)
    {
        return (void*)((nint)self + 16);
    }

    /// <summary>
    /// Stores pData + 16 and leaves the reference count unchanged.
    /// </summary>
    internal static unsafe void SetStringWFromData(StringRef* self, StringImpl.Data* pData)
    {
        *(int*)self = (int)((nint)pData + 16);
    }

    /// <summary>
    /// Reads the message from the same byte-12 offset that GetRuntimeErrorMessage uses.
    /// </summary>
    internal static unsafe sbyte* GetLogicErrorMessage(logic_error* self)
    {
        return GetStdStringCStr((StdString*)((nint)self + 12));
    }

    /// <summary>
    /// Assignment copies nothing from other and returns self.
    /// </summary>
    internal static unsafe IAdvancedBuildingSystem* AssignAdvancedBuildingSystem(IAdvancedBuildingSystem* self, IAdvancedBuildingSystem* other)
    {
        return self;
    }

    /// <summary>
    /// Writes inID into the DataID's only word; GetDataIdValue reads it back.
    /// </summary>
    internal static unsafe DataID* SetDataId(DataID* self, int inID)
    {
        *(int*)self = inID;
        return self;
    }

    /// <summary>
    /// As with AssignAdvancedBuildingSystem, nothing is copied.
    /// </summary>
    internal static unsafe IBirthSystem* AssignBirthSystem(IBirthSystem* self, IBirthSystem* other)
    {
        return self;
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a handle with no target, and its value is stored in the Impl's
    /// first word. That word must later be released by FreeBuildingAbilityHandle or
    /// ReleaseBuildingAbilityHandle.
    /// </summary>
    internal static unsafe BuildingAbilityScript.Impl* AllocateBuildingAbilityHandle(BuildingAbilityScript.Impl* self)
    {
        *(void**)self = ((IntPtr)GCHandle.Alloc(null)).ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the stored word, then deletes the Impl only when bit 0 of flags
    /// is set. The address is returned either way.
    /// </summary>
    internal static unsafe void* FreeBuildingAbilityHandle(BuildingAbilityScript.Impl* self, uint flags)
    {
        ((GCHandle)new IntPtr(*(void**)self)).Free();
        *(void**)self = null;
        if ((flags & 1u) != 0u)
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Releases the handle as FreeBuildingAbilityHandle does but keeps the Impl. Because the stored
    /// word is zeroed, a second release converts a zero value to GCHandle, which throws
    /// InvalidOperationException.
    /// </summary>
    internal static unsafe void ReleaseBuildingAbilityHandle(BuildingAbilityScript.Impl* self)
    {
        ((GCHandle)new IntPtr(*(void**)self)).Free();
        *(void**)self = null;
    }

    /// <summary>
    /// Builds one managed AbilityScriptData for each 28-byte entry between the list's begin word
    /// (byte 4) and end word (byte 8); a zero begin gives an empty array. For example, begin 1000
    /// and end 1084 give (1084 - 1000) / 28 = 3 entries, read at 1000, 1028 and 1056.
    /// </summary>
    internal static unsafe AbilityScriptData[] SetupAbilityArray(AbilityList* inAbilityScripts)
    {
        uint begin = (uint)(*(int*)((nint)inAbilityScripts + 4));
        int count;
        if (begin == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)inAbilityScripts + 8) - (int)begin) / 28;
        }
        AbilityScriptData[] array = new AbilityScriptData[count];
        uint index = 0u;
        // The count is read again on each pass through GetAbilityScriptCount. It matches the array
        // length computed above as long as the list does not change during the conversion.
        if (0u < GetAbilityScriptCount(inAbilityScripts))
        {
            int offset = 0;
            do
            {
                // The offset is added to the begin word, which is reread on each pass, so entry i
                // is read at begin + 28 * i.
                array[(int)(index++)] = CreateAbilityScriptData((TAbilityScriptData*)(offset + *(int*)((nint)inAbilityScripts + 4)));
                offset += 28;
            } while (index < GetAbilityScriptCount(inAbilityScripts));
        }
        return array;
    }

    /// <summary>
    /// One entry, as SetupAbilityArray and CS_BuildingAbilityManager.GetAbilityData both convert it.
    /// </summary>
    internal static unsafe AbilityScriptData CreateAbilityScriptData(TAbilityScriptData* entry)
    {
        // Per 28-byte entry, the word at 24 goes to GetManagedAbilityScript, the block at 8
        // becomes a dictionary, the byte at 20 becomes the bool, and the word at 4 becomes the
        // unsigned field.
        return new AbilityScriptData(GetManagedAbilityScript(*(int*)((nint)entry + 24)), CreateDictionary((AbilityParamsMap*)((nint)entry + 8)), *(byte*)((nint)entry + 20) != 0, (uint)(*(int*)((nint)entry + 4)));
    }

    internal static unsafe TActiveAbilityData* CreateActiveAbilityData(TActiveAbilityData* self)
    {
        // Only the first int of the DataID returned by GetDefaultDataId is copied.
        *(int*)self = *(int*)GetDefaultDataId();
        return self;
    }

    internal static unsafe void NoOpDestroyActiveAbility(TActiveAbilityData* self)
    {
    }

    /// <summary>
    /// Copies the flag's single int into the helper; CreateSimStateFlagId wraps that same int in a
    /// managed ISimStateFlagID_helper.
    /// </summary>
    internal static unsafe IdHelpers.TSimStateFlagID_helper* SetSimStateFlagIdHelper(IdHelpers.TSimStateFlagID_helper* self, TalviNex.TSimStateFlagID* inFlag)
    {
        *(int*)self = *(int*)inFlag;
        return self;
    }

    internal static unsafe ISimStateFlagID CreateSimStateFlagId(IdHelpers.TSimStateFlagID_helper* self)
    {
        return new IdHelpers.ISimStateFlagID_helper(*(int*)self);
    }

    /// <summary>
    /// Counts elements from the begin and end words in 28-byte steps. A zero begin gives 0 without
    /// reading the end word.
    /// </summary>
    internal static unsafe uint GetAbilityScriptCount(AbilityList* self)
    {
        uint begin = (uint)(*(int*)((nint)self + 4));
        int count;
        if (begin == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)self + 8) - (int)begin) / 28;
        }
        return (uint)count;
    }

    /// <summary>
    /// There is no range check, so _Pos must be below GetAbilityScriptCount. For example, _Pos 2
    /// with begin 1000 gives 1056.
    /// </summary>
    internal static unsafe TAbilityScriptData* GetAbilityScriptAt(AbilityList* self, uint _Pos)
    {
        return (TAbilityScriptData*)((int)(_Pos * 28u) + *(int*)((nint)self + 4));
    }

    /// <summary>
    /// Follows the same pattern as AllocateBuildingAbilityHandle: an empty handle goes into the
    /// first word, SetGcHandleTarget fills it and FreeGcHandle releases it.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe BuildingAbilityScriptGcHandleRef* AllocateGcHandle(BuildingAbilityScriptGcHandleRef* self)
    {
        *(void**)self = ((IntPtr)GCHandle.Alloc(null)).ToPointer();
        return self;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(BuildingAbilityScriptGcHandleRef* self)
    {
        ((GCHandle)new IntPtr(*(void**)self)).Free();
        *(void**)self = null;
    }

    /// <summary>
    /// The GCHandle struct here is a copy, but setting Target changes the handle itself, so the
    /// stored word now resolves to script.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe BuildingAbilityScriptGcHandleRef* SetGcHandleTarget(BuildingAbilityScriptGcHandleRef* self, IBuildingAbilityScript script)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(void**)self);
        gCHandle.Target = script;
        return self;
    }

    /// <summary>
    /// The cast throws InvalidCastException if the target is not an IBuildingAbilityScript; a
    /// handle with no target gives null.
    /// </summary>
    internal static unsafe IBuildingAbilityScript GetBuildingAbilityScriptTarget(BuildingAbilityScriptGcHandleRef* self)
    {
        return (IBuildingAbilityScript)((GCHandle)new IntPtr(*(void**)self)).Target;
    }

    /// <summary>
    /// Identical to GetBuildingAbilityScriptTarget.
    /// </summary>
    internal static unsafe IBuildingAbilityScript GetGcHandleTarget(BuildingAbilityScriptGcHandleRef* self)
    {
        return (IBuildingAbilityScript)((GCHandle)new IntPtr(*(void**)self)).Target;
    }

    /// <summary>
    /// Building-set node layout, used by the getters that follow: left link at 0, parent at 4,
    /// right at 8, stored IUnitBuilding pointer at 12, color byte at 16 and flag byte at 17. The
    /// key and value getters return the same address because a set stores only keys.
    /// </summary>
    internal static unsafe sbyte* GetSetNodeNilFlag(UnitBuildingSetNodeBase._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 17);
    }

    internal static unsafe IUnitBuilding** GetSetNodeKey(UnitBuildingSetNodeBase._Node* _Pnode)
    {
        return (IUnitBuilding**)((nint)_Pnode + 12);
    }

    internal static unsafe UnitBuildingSetNodeBase._Node** GetSetNodeLeftLink(UnitBuildingSetNodeBase._Node* _Pnode)
    {
        return (UnitBuildingSetNodeBase._Node**)_Pnode;
    }

    internal static unsafe UnitBuildingSetNodeBase._Node** GetSetNodeRightLink(UnitBuildingSetNodeBase._Node* _Pnode)
    {
        return (UnitBuildingSetNodeBase._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe UnitBuildingSetNodeBase._Node** GetSetRoot(UnitBuildingSet* self)
    {
        return (UnitBuildingSetNodeBase._Node**)(*(int*)((nint)self + 4) + 4);
    }

    /// <summary>
    /// A set element is its own key, so the address is returned unchanged.
    /// </summary>
    internal static unsafe IUnitBuilding** GetSetKeyFromValue(IUnitBuilding** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Orders buildings by pointer address compared as unsigned 32-bit values. For example, 16
    /// sorts before 2147483648, which a signed comparison would put first because it reads as
    /// negative.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool UnitBuildingLess(UnitBuildingPtrLess* self, IUnitBuilding** _Left, IUnitBuilding** _Right)
    {
        return (uint)(*(int*)_Left) < (uint)(*(int*)_Right);
    }

    internal static unsafe UnitBuildingSet.iterator* SetSetIteratorNode(UnitBuildingSet.iterator* self, UnitBuildingSetNodeBase._Node* _Pnode)
    {
        *(UnitBuildingSetNodeBase._Node**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// Advances by casting to the const iterator, since both hold one node address.
    /// </summary>
    internal static unsafe UnitBuildingSet.iterator* IncrementSetIterator(UnitBuildingSet.iterator* self)
    {
        StepToNextSetNode((UnitBuildingSet.const_iterator*)self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetConstIteratorEquals(UnitBuildingSet.const_iterator* self, UnitBuildingSet.const_iterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe UnitBuildingSetNodeBase._Node* GetSetConstIteratorNode(UnitBuildingSet.const_iterator* self)
    {
        return *(UnitBuildingSetNodeBase._Node**)self;
    }

    /// <summary>
    /// Capacity uses the end-of-storage word at byte 12, while GetActiveAbilityVectorSize uses the
    /// last-element word at byte 8; both divide by the 12-byte record size. For example, begin
    /// 1000, last 1036 and end 1060 give size 3 and capacity 5.
    /// </summary>
    internal static unsafe uint GetActiveAbilityVectorCapacity(ActiveAbilityVector* self)
    {
        uint begin = (uint)(*(int*)((nint)self + 4));
        int count;
        if (begin == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)self + 12) - (int)begin) / 12;
        }
        return (uint)count;
    }

    /// <summary>
    /// Begin and end iterators copy the words at bytes 4 and 8.
    /// </summary>
    internal static unsafe ActiveAbilityIterator* GetActiveAbilityVectorBegin(ActiveAbilityVector* self, ActiveAbilityIterator* result)
    {
        *(int*)result = *(int*)((nint)self + 4);
        return result;
    }

    internal static unsafe ActiveAbilityIterator* GetActiveAbilityVectorEnd(ActiveAbilityVector* self, ActiveAbilityIterator* result)
    {
        *(int*)result = *(int*)((nint)self + 8);
        return result;
    }

    internal static unsafe uint GetActiveAbilityVectorSize(ActiveAbilityVector* self)
    {
        uint begin = (uint)(*(int*)((nint)self + 4));
        int count;
        if (begin == 0u)
        {
            count = 0;
        }
        else
        {
            count = (*(int*)((nint)self + 8) - (int)begin) / 12;
        }
        return (uint)count;
    }

    internal static unsafe sbyte* GetSetNodeColor(UnitBuildingSetNodeBase._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 16);
    }

    internal static unsafe UnitBuildingSetNodeBase._Node** GetSetNodeParentLink(UnitBuildingSetNodeBase._Node* _Pnode)
    {
        return (UnitBuildingSetNodeBase._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe IUnitBuilding** GetSetNodeValue(UnitBuildingSetNodeBase._Node* _Pnode)
    {
        return (IUnitBuilding**)((nint)_Pnode + 12);
    }

    /// <summary>
    /// Returns a fixed limit, the same value that GetUnitBuildingAllocatorMaxSize returns and that
    /// ReserveUnitBuildingVector checks.
    /// </summary>
    internal static unsafe uint GetSetMaxSize(UnitBuildingSet* self)
    {
        return 1073741823u;
    }

    internal static unsafe UnitBuildingSetNodeBase._Node** GetSetHeadLeft(UnitBuildingSet* self)
    {
        return (UnitBuildingSetNodeBase._Node**)(*(int*)((nint)self + 4));
    }

    internal static unsafe UnitBuildingSetNodeBase._Node** GetSetHeadRight(UnitBuildingSet* self)
    {
        return (UnitBuildingSetNodeBase._Node**)(*(int*)((nint)self + 4) + 8);
    }

    internal static unsafe UnitBuildingSet.const_iterator* SetSetConstIteratorNode(UnitBuildingSet.const_iterator* self, UnitBuildingSetNodeBase._Node* _Pnode)
    {
        *(UnitBuildingSetNodeBase._Node**)self = _Pnode;
        return self;
    }

    internal static unsafe UnitBuildingSet.const_iterator* IncrementSetConstIterator(UnitBuildingSet.const_iterator* self)
    {
        StepToNextSetNode(self);
        return self;
    }

    internal static unsafe void NoOpAssignRange(ActiveAbilityVector* self, TActiveAbilityData* _First, TActiveAbilityData* _Last)
    {
    }

    internal static unsafe ActiveAbilityIterator* SetActiveAbilityIterator(ActiveAbilityIterator* self, TActiveAbilityData* _Ptr)
    {
        *(TActiveAbilityData**)self = _Ptr;
        return self;
    }

    /// <summary>
    /// Divides the byte difference by 12. For example, addresses 1036 and 1000 give 3, and the
    /// result is negative when self lies before _Right.
    /// </summary>
    internal static unsafe int GetActiveAbilityIteratorDistance(ActiveAbilityIterator* self, ActiveAbilityConstIterator* _Right)
    {
        return (*(int*)self - *(int*)_Right) / 12;
    }

    /// <summary>
    /// Compares the stored addresses only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ActiveAbilityIteratorNotEquals(ActiveAbilityConstIterator* self, ActiveAbilityConstIterator* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    internal static unsafe uint GetUnitBuildingAllocatorMaxSize(UnitBuildingAllocator* self)
    {
        return 1073741823u;
    }

    internal static unsafe void DeallocateSetNode(UnitBuildingSetNodeAllocator* self, UnitBuildingSetNodeBase._Node* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Fixed limit, also returned by GetActiveAbilityAllocatorMaxSize.
    /// </summary>
    internal static unsafe uint GetActiveAbilityVectorMaxSize(ActiveAbilityVector* self)
    {
        return 357913941u;
    }

    /// <summary>
    /// The size argument is ignored.
    /// </summary>
    internal static unsafe void DeallocateActiveAbilityData(ActiveAbilityAllocator* self, TActiveAbilityData* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// _Off counts records, so each step moves 12 bytes. For example, 2 moves the iterator from
    /// 1000 to 1024, and a negative offset moves it back.
    /// </summary>
    internal static unsafe ActiveAbilityIterator* AdvanceActiveAbilityIterator(ActiveAbilityIterator* self, int _Off)
    {
        *(int*)self = *(int*)self + _Off * 12;
        return self;
    }

    internal static unsafe ActiveAbilityConstIterator* SetActiveAbilityConstIterator(ActiveAbilityConstIterator* self, TActiveAbilityData* _Ptr)
    {
        *(TActiveAbilityData**)self = _Ptr;
        return self;
    }

    internal static unsafe int GetActiveAbilityConstIteratorDistance(ActiveAbilityConstIterator* self, ActiveAbilityConstIterator* _Right)
    {
        return (*(int*)self - *(int*)_Right) / 12;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ActiveAbilityIteratorEquals(ActiveAbilityConstIterator* self, ActiveAbilityConstIterator* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// Fills every field of a building-set node. Byte 17 is cleared, _Carg becomes the color byte,
    /// and the pointer is copied from *_Val rather than taking _Val's own address.
    /// </summary>
    internal static unsafe UnitBuildingSetNodeBase._Node* InitSetNode(UnitBuildingSetNodeBase._Node* self, UnitBuildingSetNodeBase._Node* _Larg, UnitBuildingSetNodeBase._Node* _Parg, UnitBuildingSetNodeBase._Node* _Rarg, IUnitBuilding** _Val, sbyte _Carg)
    {
        *(UnitBuildingSetNodeBase._Node**)self = _Larg;
        *(UnitBuildingSetNodeBase._Node**)((nint)self + 4) = _Parg;
        *(UnitBuildingSetNodeBase._Node**)((nint)self + 8) = _Rarg;
        *(IUnitBuilding**)((nint)self + 12) = *_Val;
        *(sbyte*)((nint)self + 16) = _Carg;
        *(sbyte*)((nint)self + 17) = 0;
        return self;
    }

    internal static unsafe uint GetActiveAbilityAllocatorMaxSize(ActiveAbilityAllocator* self)
    {
        return 357913941u;
    }

    internal static unsafe ActiveAbilityConstIterator* AdvanceActiveAbilityConstIterator(ActiveAbilityConstIterator* self, int _Off)
    {
        *(int*)self = *(int*)self + _Off * 12;
        return self;
    }

    internal static unsafe TActiveAbilityData* CopyRangeForward(TActiveAbilityData* _First, TActiveAbilityData* _Last, TActiveAbilityData* _Dest)
    {
        TActiveAbilityData* dest = _Dest;
        TActiveAbilityData* source = _First;
        // An empty range copies nothing and returns _Dest. The byte distance from _First to _Last
        // must be a multiple of 12, because the loop ends only on exact equality.
        if (_First != _Last)
        {
            // gap is the fixed byte distance from destination to source, so dest + gap + 4 reads
            // the same int as source + 4. Copying runs front to back, so with overlapping ranges
            // the destination must not start after the source.
            int gap = (int)((nint)_First - (nint)_Dest);
            do
            {
                // Each 12-byte record holds a DataID at 0, an int at 4 and a byte at 8. The DataID
                // goes through AssignDataId, and the other two fields are copied directly.
                AssignDataId((DataID*)dest, (DataID*)source);
                *(int*)((nint)dest + 4) = *(int*)((nint)dest + gap + 4);
                *(byte*)((nint)dest + 8) = *(byte*)((nint)source + 8);
                dest = (TActiveAbilityData*)((nint)dest + 12);
                source = (TActiveAbilityData*)((nint)source + 12);
            } while (source != _Last);
        }
        // Returns one past the last record written. For example, two records copied to 2000 return
        // 2024.
        return dest;
    }

    /// <summary>
    /// The records need no destruction, so this method and DestroyRangeWithTag do nothing.
    /// </summary>
    internal static unsafe void DestroyRange(TActiveAbilityData* _First, TActiveAbilityData* _Last, ActiveAbilityAllocator* _Al)
    {
    }

    internal static unsafe void FillRangeWithValue(TActiveAbilityData* _First, TActiveAbilityData* _Last, TActiveAbilityData* _Val)
    {
        TActiveAbilityData* dest = _First;
        // An empty range writes nothing.
        if (_First != _Last)
        {
            // The addresses of the value's int and byte fields are computed once. Each element
            // takes the DataID through AssignDataId and the other two fields directly.
            TActiveAbilityData* intField = (TActiveAbilityData*)((nint)_Val + 4);
            TActiveAbilityData* byteField = (TActiveAbilityData*)((nint)_Val + 8);
            do
            {
                AssignDataId((DataID*)dest, (DataID*)_Val);
                *(int*)((nint)dest + 4) = *(int*)intField;
                *(byte*)((nint)dest + 8) = *(byte*)byteField;
                dest = (TActiveAbilityData*)((nint)dest + 12);
            } while (dest != _Last);
        }
    }

    /// <summary>
    /// The tag helpers carry no data: this one returns self, and GetPointerIteratorTag returns a
    /// default tag.
    /// </summary>
    internal static unsafe random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* self, TActiveAbilityData** first, TActiveAbilityData** last)
    {
        return self;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag GetPointerIteratorTag(TActiveAbilityData** first, TActiveAbilityData** last)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Copies front to back with the same per-record steps as CopyRangeForward, advancing _First
    /// directly, and returns the end of the written range. The tag arguments only choose this
    /// overload.
    /// </summary>
    internal static unsafe TActiveAbilityData* CopyRangeToDest(TActiveAbilityData* _First, TActiveAbilityData* _Last, TActiveAbilityData* _Dest, random_access_iterator_tag __unnamed003, _Nonscalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        if (_First != _Last)
        {
            do
            {
                AssignDataId((DataID*)_Dest, (DataID*)_First);
                *(int*)((nint)_Dest + 4) = *(int*)((nint)_First + 4);
                *(byte*)((nint)_Dest + 8) = *(byte*)((nint)_First + 8);
                _Dest = (TActiveAbilityData*)((nint)_Dest + 12);
                _First = (TActiveAbilityData*)((nint)_First + 12);
            } while (_First != _Last);
        }
        return _Dest;
    }

    internal static unsafe void DestroyRangeWithTag(TActiveAbilityData* _First, TActiveAbilityData* _Last, ActiveAbilityAllocator* _Al, _Nonscalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Gives the same result as FillRangeWithValue but advances _First itself instead of a copy of
    /// it.
    /// </summary>
    internal static unsafe void FillRangeInPlace(TActiveAbilityData* _First, TActiveAbilityData* _Last, TActiveAbilityData* _Val)
    {
        if (_First != _Last)
        {
            TActiveAbilityData* intField = (TActiveAbilityData*)((nint)_Val + 4);
            TActiveAbilityData* byteField = (TActiveAbilityData*)((nint)_Val + 8);
            do
            {
                AssignDataId((DataID*)_First, (DataID*)_Val);
                *(int*)((nint)_First + 4) = *(int*)intField;
                *(byte*)((nint)_First + 8) = *(byte*)byteField;
                _First = (TActiveAbilityData*)((nint)_First + 12);
            } while (_First != _Last);
        }
    }

    /// <summary>
    /// Returns a default tag value that only serves to choose an overload.
    /// </summary>
    internal static unsafe _Undefined_move_tag GetMoveCategory(TActiveAbilityData** first)
    {
        return default(_Undefined_move_tag);
    }

    internal static unsafe TActiveAbilityData* MoveRangeBackward(TActiveAbilityData* _First, TActiveAbilityData* _Last, TActiveAbilityData* _Dest, random_access_iterator_tag _First_dest_cat, _Undefined_move_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        TActiveAbilityData* dest = _Dest;
        TActiveAbilityData* source = _Last;
        // For an empty range nothing is written and _Dest is returned.
        if (_First != _Last)
        {
            // gap is the distance from destination end to source end; both cursors step back
            // together, so dest + gap + 4 stays on the current source element. Copying runs back
            // to front and returns the start of the written range.
            int gap = (int)((nint)_Last - (nint)_Dest);
            do
            {
                // Both cursors step back before copying, because _Last and _Dest point one past
                // their ranges.
                source = (TActiveAbilityData*)((nint)source - 12);
                dest = (TActiveAbilityData*)((nint)dest - 12);
                AssignDataId((DataID*)dest, (DataID*)source);
                *(int*)((nint)dest + 4) = *(int*)((nint)dest + gap + 4);
                *(byte*)((nint)dest + 8) = *(byte*)((nint)source + 8);
            } while (source != _First);
        }
        return dest;
    }

    /// <summary>
    /// Copies one record field by field, with AssignDataId handling the DataID part as in the range
    /// copies.
    /// </summary>
    internal static unsafe TActiveAbilityData* CopyActiveAbilityData(TActiveAbilityData* self, TActiveAbilityData* other)
    {
        AssignDataId((DataID*)self, (DataID*)other);
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(byte*)((nint)self + 8) = *(byte*)((nint)other + 8);
        return self;
    }

    internal static unsafe void DestroyActiveAbilityElement(ActiveAbilityAllocator* self, TActiveAbilityData* _Ptr)
    {
    }

    /// <summary>
    /// Copies back to front like MoveRangeBackward, but moves _Last and _Dest themselves. _Dest
    /// must point one past the place for the last record, and the start of the written range is
    /// returned. For example, copying 1000..1024 to end at 2024 writes 2012, then 2000, and returns
    /// 2000.
    /// </summary>
    internal static unsafe TActiveAbilityData* CopyRangeBackward(TActiveAbilityData* _First, TActiveAbilityData* _Last, TActiveAbilityData* _Dest, random_access_iterator_tag __unnamed003, _Nonscalar_ptr_iterator_tag __unnamed004, _Range_checked_iterator_tag __unnamed005)
    {
        if (_First != _Last)
        {
            do
            {
                _Last = (TActiveAbilityData*)((nint)_Last - 12);
                _Dest = (TActiveAbilityData*)((nint)_Dest - 12);
                AssignDataId((DataID*)_Dest, (DataID*)_Last);
                *(int*)((nint)_Dest + 4) = *(int*)((nint)_Last + 4);
                *(byte*)((nint)_Dest + 8) = *(byte*)((nint)_Last + 8);
            } while (_Last != _First);
        }
        return _Dest;
    }

    internal static unsafe void NoOpDestroyActiveData(TActiveAbilityData* _Ptr)
    {
    }

    /// <summary>
    /// The records need no destructor work, so bit 0 of flags alone decides whether the memory is
    /// freed.
    /// </summary>
    internal static unsafe void* DeallocateActiveData(TActiveAbilityData* self, uint flags)
    {
        if ((flags & 1u) != 0u)
        {
            delete(self);
        }
        return self;
    }

    /// <summary>
    /// Copies the first int of GetDefaultDataId's result, as CreateActiveAbilityData does for a
    /// record's DataID.
    /// </summary>
    internal static unsafe DataID* CreateDataId(DataID* self)
    {
        *(int*)self = *(int*)GetDefaultDataId();
        return self;
    }

    /// <summary>
    /// Copies nothing and returns self, like the other interface assignments.
    /// </summary>
    internal static unsafe IDisasterManager* AssignDisasterManager(IDisasterManager* self, IDisasterManager* other)
    {
        return self;
    }

    /// <summary>
    /// Copies the two float components.
    /// </summary>
    [SpecialName]
    internal static unsafe Vector2* CopyVector2(Vector2* self, Vector2* rhs)
    {
        *(float*)self = *(float*)rhs;
        *(float*)((nint)self + 4) = *(float*)((nint)rhs + 4);
        return self;
    }

    internal static unsafe void SetVector3(Vector3* self, float inX, float inY, float inZ)
    {
        *(float*)self = inX;
        *(float*)((nint)self + 4) = inY;
        *(float*)((nint)self + 8) = inZ;
    }

    /// <summary>
    /// With init false, the three floats keep whatever bytes they had.
    /// </summary>
    internal static unsafe Vector3* InitVector3(Vector3* self, [MarshalAs(UnmanagedType.U1)] bool init)
    {
        if (init)
        {
            *(float*)self = 0f;
            *(float*)((nint)self + 4) = 0f;
            *(float*)((nint)self + 8) = 0f;
        }
        return self;
    }

    internal static unsafe Color* ReturnColorPointer(Color* self)
    {
        return self;
    }

    /// <summary>
    /// Zeroes the begin, last and end words at bytes 4, 8 and 12, and leaves byte 0 unchanged.
    /// </summary>
    internal static unsafe UnitBuildingVectorHandle* InitUnitBuildingVectorEmpty(UnitBuildingVectorHandle* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        return self;
    }

    /// <summary>
    /// Frees the buffer when begin is nonzero, then zeroes the three words, so a repeated call
    /// finds begin 0 and frees nothing.
    /// </summary>
    internal static unsafe void ClearUnitBuildingVector(UnitBuildingVectorHandle* self)
    {
        uint begin = (uint)(*(int*)((nint)self + 4));
        if (begin != 0u)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// The words at 4, 8 and 12 are the begin, last and end of storage for 4-byte pointers, so the
    /// byte span shifted right by 2 is a count. For example, begin 3000 and end 3020 give capacity
    /// 5.
    /// </summary>
    internal static unsafe uint GetUnitBuildingVectorCapacity(UnitBuildingVectorHandle* self)
    {
        uint begin = (uint)(*(int*)((nint)self + 4));
        int count;
        if (begin == 0u)
        {
            count = 0;
        }
        else
        {
            count = (int)((uint)(*(int*)((nint)self + 12)) - begin) >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Copies the last-element word at byte 8, the end of the used elements that
    /// GetUnitBuildingVectorSize counts.
    /// </summary>
    internal static unsafe UnitBuildingIterator* GetUnitBuildingVectorEndPointer(UnitBuildingVectorHandle* self, UnitBuildingIterator* result)
    {
        *(int*)result = *(int*)((nint)self + 8);
        return result;
    }

    internal static unsafe uint GetUnitBuildingVectorSize(UnitBuildingVectorHandle* self)
    {
        uint begin = (uint)(*(int*)((nint)self + 4));
        int count;
        if (begin == 0u)
        {
            count = 0;
        }
        else
        {
            count = (int)((uint)(*(int*)((nint)self + 8)) - begin) >> 2;
        }
        return (uint)count;
    }

    /// <summary>
    /// Starts from an empty vector, so a zero request returns false with nothing allocated. For
    /// example, capacity 5 with a buffer at 3000 sets begin and last to 3000 and end to 3020, then
    /// returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveUnitBuildingVector(UnitBuildingVectorHandle* self, uint _Capacity)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        // Requests above 1073741823 pointers go to ThrowUnitBuildingVectorTooLong before any
        // allocation is tried.
        if (1073741823u < _Capacity)
        {
            ThrowUnitBuildingVectorTooLong();
        }
        // Begin and last both start at the buffer, so the new vector has size 0 and capacity
        // _Capacity.
        IUnitBuilding** buffer = AllocateUnitBuildings((UnitBuildingAllocator*)self, _Capacity);
        *(int*)((nint)self + 4) = (int)buffer;
        *(int*)((nint)self + 8) = (int)buffer;
        *(int*)((nint)self + 12) = (int)((int)_Capacity * 4 + (nint)buffer);
        return true;
    }

    /// <summary>
    /// Does the same as ClearUnitBuildingVector.
    /// </summary>
    internal static unsafe void ReleaseUnitBuildingVector(UnitBuildingVectorHandle* self)
    {
        uint begin = (uint)(*(int*)((nint)self + 4));
        if (begin != 0u)
        {
            delete((void*)begin);
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// The AbilityScript's first word is its Impl, whose first word is the handle to the script.
    /// </summary>
    internal static unsafe IAbilityScript GetManagedAbilityScript(int inScript)
    {
        return GetHandleTarget(*(AbilityScriptGcHandleRef**)inScript);
    }

    /// <summary>
    /// Walks the params map in key order, from the head's left link (the leftmost node) round to
    /// the head itself. Each value is the DataID's int, then the engine string's characters, whose
    /// length sits 12 bytes before them (at 4 in the 16-byte header).
    /// </summary>
    internal static unsafe System.Collections.Generic.Dictionary<IDataID, string> CreateDictionary(AbilityParamsMap* inParams)
    {
        System.Collections.Generic.Dictionary<IDataID, string> dictionary = new System.Collections.Generic.Dictionary<IDataID, string>();
        // The walk starts at the node that the head's left link points to.
        AbilityParamsTreeNodeBase._Node* node = *GetContainerHeadLeft((AbilityParamsTree*)inParams);
        AbilityParamsTreeNodeBase._Node* head;
        // The end position is written into head, a single word, through a const_iterator cast.
        GetEndConstIterator((AbilityParamsTree*)inParams, (AbilityParamsTree.const_iterator*)&head);
        while (NotEqualConstIterator((AbilityParamsTree.const_iterator*)&node, (AbilityParamsTree.const_iterator*)&head))
        {
            AbilityParam* value = GetNodeValueAddress(node);
            // The value's second word points at the string's characters, not at its header.
            char* chars = *(char**)((nint)value + 4);
            // For example, characters at 2016 put the header at 2000 and the length at 2004, which
            // is chars - 12. Add throws if a key compares equal to one already present.
            dictionary.Add(new IdHelpers.IDataID_helper(*(int*)value), new string(chars, 0, *(int*)((nint)chars - 12)));
            // Moves node in place through the same one-word iterator cast that is used for head.
            StepToNextNode((AbilityParamsTree.const_iterator*)&node);
        }
        return dictionary;
    }
}
