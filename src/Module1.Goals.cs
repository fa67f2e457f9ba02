internal partial class Module1 {
	// The services registered through the Register functions below; null until then.
	unsafe internal static TalviNex.SC5.IAdvancedBuildingSystem* IAdvancedBuildingSystemRef;
	/// <summary>
	/// Set by RegisterBirthSystem and read through GetBirthSystem, which throws
	/// NullReferenceException instead of returning it while it is still null.
	/// </summary>
	unsafe internal static TalviNex.SC5.IBirthSystem* IBirthSystemRef;
	/// <summary>
	/// Set by RegisterBuildingAbilityManager. GetBuildingAbilityManager throws while this is null,
	/// with a message that names the manager instead of the shared message.
	/// </summary>
	unsafe internal static TalviNex.SC5.IBuildingAbilityManager* IBuildingAbilityManagerRef;
	/// <summary>
	/// Writes postSubgoal alone; preSubgoal and every other field of the script keep their values.
	/// </summary>
	unsafe internal static void SetGoalScriptFlag(TalviNex.SC5.GoalScript* self, bool inVal) {
		self->postSubgoal = inVal;
	}
	/// <summary>
	/// Any uint is stored as given into mPrePostCallDelay; no range is checked here.
	/// </summary>
	unsafe internal static void SetGoalScriptValue(TalviNex.SC5.GoalScript* self, uint inVal) {
		self->mPrePostCallDelay = inVal;
	}
	/// <summary>
	/// Copies field by field and leaves the word at offset 0 of self as it was. The word at +16 is
	/// the goal pointer that SetGoalScriptGoal writes, so after the copy both scripts refer to the
	/// same goal, not to separate copies of it.
	/// </summary>
	unsafe internal static TalviNex.SC5.GoalScript* AssignGoalScript(TalviNex.SC5.GoalScript* self, TalviNex.SC5.GoalScript* other) {
		*(int*)((int)self + 4) = *(int*)((int)other + 4);
		self->preSubgoal = other->preSubgoal;
		self->postSubgoal = other->postSubgoal;
		self->mPrePostCallDelay = other->mPrePostCallDelay;
		*(int*)((int)self + 16) = *(int*)((int)other + 16);
		*(int*)((int)self + 20) = *(int*)((int)other + 20);
		return self;
	}
	/// <summary>
	/// Bit 0 of flags decides whether the storage is released after ReleaseGoalScript runs; with
	/// the bit clear, only ReleaseGoalScript runs. When bit 0 is set, the returned pointer refers
	/// to freed memory. Every Delete method here follows this rule.
	/// </summary>
	unsafe internal static void* DeleteGoalScript(TalviNex.SC5.GoalScript* self, uint flags) {
		// ReleaseGoalScript runs before the optional delete because it still reads self's memory;
		// reversing the two would hand freed memory to the release.
		ReleaseGoalScript(self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// Copies nothing and returns self, so assigning through this leaves the target unchanged while
	/// still allowing chained use.
	/// </summary>
	unsafe internal static TalviNex.Goals.IGoalBase* AssignGoalBase(TalviNex.Goals.IGoalBase* self, TalviNex.Goals.IGoalBase* other) {
		return self;
	}
	/// <summary>
	/// Teardown is just the base destructor, which does nothing, so the word at +4 that
	/// AssignSimAlertEvent copies is left as it stands.
	/// </summary>
	unsafe internal static void DestroySimAlertEvent(TalviNex.Goals.TGoalEventSimAlert* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	/// <summary>
	/// Copies only the word at +4. The word at offset 0 of self keeps its own value, as in every
	/// Assign method in this file that copies by offset.
	/// </summary>
	unsafe internal static TalviNex.Goals.TGoalEventSimAlert* AssignSimAlertEvent(TalviNex.Goals.TGoalEventSimAlert* self, TalviNex.Goals.TGoalEventSimAlert* other) {
		*(int*)((int)self + 4) = *(int*)((int)other + 4);
		return self;
	}
	/// <summary>
	/// The base destructor runs first, and self is freed afterwards only when bit 0 of flags is
	/// set. With flags 0 the memory stays allocated and the caller still holds it.
	/// </summary>
	unsafe internal static void* DeleteSimAlertEvent(TalviNex.Goals.TGoalEventSimAlert* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// Like DestroySimAlertEvent, this only calls the empty base destructor.
	/// </summary>
	unsafe internal static void DestroyEnhancementDeliveryEvent(TalviNex.Goals.IGoalEventEnhancementDelivery* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	/// <summary>
	/// Nothing is copied; self comes back unchanged.
	/// </summary>
	unsafe internal static TalviNex.Goals.IGoalEventEnhancementDelivery* AssignEnhancementDeliveryEvent(TalviNex.Goals.IGoalEventEnhancementDelivery* self, TalviNex.Goals.IGoalEventEnhancementDelivery* other) {
		return self;
	}
	unsafe internal static void* DeleteEnhancementDeliveryEvent(TalviNex.Goals.IGoalEventEnhancementDelivery* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// Copies the word at +4 only. Teardown for this type goes through DestroyAppendGoalEvent
	/// rather than the base destructor.
	/// </summary>
	unsafe internal static TalviNex.Goals.TGoalEventAppendGoal* AssignAppendGoalEvent(TalviNex.Goals.TGoalEventAppendGoal* self, TalviNex.Goals.TGoalEventAppendGoal* other) {
		*(int*)((int)self + 4) = *(int*)((int)other + 4);
		return self;
	}
	/// <summary>
	/// Uses DestroyAppendGoalEvent, the type's own destructor, instead of DestroyGoalEventBase, and
	/// only then applies the flags rule.
	/// </summary>
	unsafe internal static void* DeleteAppendGoalEvent(TalviNex.Goals.TGoalEventAppendGoal* self, uint flags) {
		DestroyAppendGoalEvent(self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static TalviNex.Goals.TGoalEventSimFlagChanged* AssignSimFlagChangedEvent(TalviNex.Goals.TGoalEventSimFlagChanged* self, TalviNex.Goals.TGoalEventSimFlagChanged* other) {
		*(int*)((int)self + 4) = *(int*)((int)other + 4);
		// The string at +8 is assigned through CopyString rather than copied as a raw word.
		CopyString((TalviNex.Common.StringRef*)(((int)self + 8)), (TalviNex.Common.StringW*)(((int)other + 8)));
		return self;
	}
	/// <summary>
	/// Runs DestroySimFlagChangedEvent, the destructor that goes with the string at +8, before self
	/// may be freed. The base destructor alone is empty and would leave that string untouched.
	/// </summary>
	unsafe internal static void* DeleteSimFlagChangedEvent(TalviNex.Goals.TGoalEventSimFlagChanged* self, uint flags) {
		DestroySimFlagChangedEvent(self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// The floats at +4, +8 and +12 are read as X, Y and Z, in the same order InitVector3 lays out
	/// a Vector3's components; each getter returns the stored value as is.
	/// </summary>
	unsafe internal static float GetInGuardRadiusX(TalviNex.Goals.TGoalEventInGuardRadius* self) {
		return *(float*)((int)self + 4);
	}
	unsafe internal static float GetInGuardRadiusY(TalviNex.Goals.TGoalEventInGuardRadius* self) {
		return *(float*)((int)self + 8);
	}
	unsafe internal static float GetInGuardRadiusZ(TalviNex.Goals.TGoalEventInGuardRadius* self) {
		return *(float*)((int)self + 12);
	}
	/// <summary>
	/// The word at +16 is returned as a unit pointer without any check, so a zero word comes back
	/// as null.
	/// </summary>
	unsafe internal static IUnitSim* GetInGuardRadiusUnit(TalviNex.Goals.TGoalEventInGuardRadius* self) {
		return (IUnitSim*)(*(int*)((int)self + 16));
	}
	unsafe internal static void DestroyInGuardRadiusEvent(TalviNex.Goals.TGoalEventInGuardRadius* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	/// <summary>
	/// All four words are copied raw, so the unit pointer at +16 ends up shared by both events
	/// rather than duplicated.
	/// </summary>
	unsafe internal static TalviNex.Goals.TGoalEventInGuardRadius* AssignInGuardRadiusEvent(TalviNex.Goals.TGoalEventInGuardRadius* self, TalviNex.Goals.TGoalEventInGuardRadius* other) {
		*(float*)((int)self + 4) = *(float*)((int)other + 4);
		*(float*)((int)self + 8) = *(float*)((int)other + 8);
		*(float*)((int)self + 12) = *(float*)((int)other + 12);
		*(int*)((int)self + 16) = *(int*)((int)other + 16);
		return self;
	}
	unsafe internal static void* DeleteInGuardRadiusEvent(TalviNex.Goals.TGoalEventInGuardRadius* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroyQueryGuardRadiusEvent(TalviNex.Goals.IGoalEventQueryGuardRadius* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	/// <summary>
	/// Nothing is copied; self is returned unchanged.
	/// </summary>
	unsafe internal static TalviNex.Goals.IGoalEventQueryGuardRadius* AssignQueryGuardRadiusEvent(TalviNex.Goals.IGoalEventQueryGuardRadius* self, TalviNex.Goals.IGoalEventQueryGuardRadius* other) {
		return self;
	}
	unsafe internal static void* DeleteQueryGuardRadiusEvent(TalviNex.Goals.IGoalEventQueryGuardRadius* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroyInFireRadiusEvent(TalviNex.Goals.IGoalEventInFireRadius* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	unsafe internal static TalviNex.Goals.IGoalEventInFireRadius* AssignInFireRadiusEvent(TalviNex.Goals.IGoalEventInFireRadius* self, TalviNex.Goals.IGoalEventInFireRadius* other) {
		return self;
	}
	unsafe internal static void* DeleteInFireRadiusEvent(TalviNex.Goals.IGoalEventInFireRadius* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroySetTargetEvent(TalviNex.Goals.TGoalEventSetTarget* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	/// <summary>
	/// Copies the word at +4 only; offset 0 of self is left alone.
	/// </summary>
	unsafe internal static TalviNex.Goals.TGoalEventSetTarget* AssignSetTargetEvent(TalviNex.Goals.TGoalEventSetTarget* self, TalviNex.Goals.TGoalEventSetTarget* other) {
		*(int*)((int)self + 4) = *(int*)((int)other + 4);
		return self;
	}
	unsafe internal static void* DeleteSetTargetEvent(TalviNex.Goals.TGoalEventSetTarget* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// The string at +4 is assigned through CopyString. The byte at +8 is copied as a single byte,
	/// so bytes +9 to +11 of self keep their values. The word at +12 is then copied raw.
	/// </summary>
	unsafe internal static TalviNex.Goals.TGoalEventSetSimConditionHelp* AssignSetSimConditionHelpEvent(TalviNex.Goals.TGoalEventSetSimConditionHelp* self, TalviNex.Goals.TGoalEventSetSimConditionHelp* other) {
		CopyString((TalviNex.Common.StringRef*)(((int)self + 4)), (TalviNex.Common.StringW*)(((int)other + 4)));
		*(byte*)((int)self + 8) = *(byte*)((int)other + 8);
		*(int*)((int)self + 12) = *(int*)((int)other + 12);
		return self;
	}
	/// <summary>
	/// Uses DestroySetSimConditionHelpEvent, which goes with the string at +4, rather than the
	/// empty base destructor.
	/// </summary>
	unsafe internal static void* DeleteSetSimConditionHelpEvent(TalviNex.Goals.TGoalEventSetSimConditionHelp* self, uint flags) {
		DestroySetSimConditionHelpEvent(self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroyVehicleSetEvent(TalviNex.Goals.TGoalEventVehicleSet* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	unsafe internal static TalviNex.Goals.TGoalEventVehicleSet* AssignVehicleSetEvent(TalviNex.Goals.TGoalEventVehicleSet* self, TalviNex.Goals.TGoalEventVehicleSet* other) {
		*(int*)((int)self + 4) = *(int*)((int)other + 4);
		return self;
	}
	unsafe internal static void* DeleteVehicleSetEvent(TalviNex.Goals.TGoalEventVehicleSet* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroyFailPathingEvent(TalviNex.Goals.TGoalEventFailPathing* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	unsafe internal static TalviNex.Goals.TGoalEventFailPathing* AssignFailPathingEvent(TalviNex.Goals.TGoalEventFailPathing* self, TalviNex.Goals.TGoalEventFailPathing* other) {
		*(int*)((int)self + 4) = *(int*)((int)other + 4);
		return self;
	}
	unsafe internal static void* DeleteFailPathingEvent(TalviNex.Goals.TGoalEventFailPathing* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroyAboutToArriveEvent(TalviNex.Goals.TGoalEventAboutToArrive* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	unsafe internal static TalviNex.Goals.TGoalEventAboutToArrive* AssignAboutToArriveEvent(TalviNex.Goals.TGoalEventAboutToArrive* self, TalviNex.Goals.TGoalEventAboutToArrive* other) {
		*(int*)((int)self + 4) = *(int*)((int)other + 4);
		return self;
	}
	unsafe internal static void* DeleteAboutToArriveEvent(TalviNex.Goals.TGoalEventAboutToArrive* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroyBounceEvent(TalviNex.Goals.TGoalEventBounce* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	unsafe internal static TalviNex.Goals.TGoalEventBounce* AssignBounceEvent(TalviNex.Goals.TGoalEventBounce* self, TalviNex.Goals.TGoalEventBounce* other) {
		// Only mBuilding is copied; no other field of other is read.
		self->mBuilding = other->mBuilding;
		return self;
	}
	unsafe internal static void* DeleteBounceEvent(TalviNex.Goals.TGoalEventBounce* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static TalviNex.Goals.TGoalEventApprehendTarget* AssignApprehendTargetEvent(TalviNex.Goals.TGoalEventApprehendTarget* self, TalviNex.Goals.TGoalEventApprehendTarget* other) {
		// mBringHere is copied as a plain field before the vector is assigned.
		self->mBringHere = other->mBringHere;
		// The vector at +8 is copied through AssignStringVector, not word by word.
		AssignStringVector((std.VectorLayout*)(((int)self + 8)), (std.VectorLayout*)(((int)other + 8)));
		return self;
	}
	unsafe internal static void* DeleteApprehendTargetEvent(TalviNex.Goals.TGoalEventApprehendTarget* self, uint flags) {
		// DestroyApprehendTargetEvent is used here because of the vector at +8, which the empty
		// base destructor would leave alone.
		DestroyApprehendTargetEvent(self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroyBuildingEntryCheckEvent(TalviNex.Goals.TGoalEventBuildingEntryCheck* self) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
	}
	unsafe internal static TalviNex.Goals.TGoalEventBuildingEntryCheck* AssignBuildingEntryCheckEvent(TalviNex.Goals.TGoalEventBuildingEntryCheck* self, TalviNex.Goals.TGoalEventBuildingEntryCheck* other) {
		// The three fields are copied one by one; nothing else of other is read.
		self->mSim = other->mSim;
		self->mBuilding = other->mBuilding;
		self->mAllowedInside = other->mAllowedInside;
		return self;
	}
	unsafe internal static void* DeleteBuildingEntryCheckEvent(TalviNex.Goals.TGoalEventBuildingEntryCheck* self, uint flags) {
		DestroyGoalEventBase((TalviNex.Goals.TGoalEvent*)self);
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// Copies nothing and returns self.
	/// </summary>
	unsafe internal static TalviNex.Goals.IGoalSystem* AssignGoalSystem(TalviNex.Goals.IGoalSystem* self, TalviNex.Goals.IGoalSystem* other) {
		return self;
	}
	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its IntPtr in the first word as a
	/// 32-bit int. The handle stays allocated until DeleteGoalScriptImpl or DestroyGoalScriptImpl
	/// frees it. Until then it keeps any target set on it alive.
	/// </summary>
	unsafe internal static TalviNex.SC5.GoalScript.Impl* InitGoalScriptImpl(TalviNex.SC5.GoalScript.Impl* self) {
		*(int*)self = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null)).ToPointer();
		return self;
	}
	unsafe internal static void* DeleteGoalScriptImpl(TalviNex.SC5.GoalScript.Impl* self, uint flags) {
		{
			// The handle is freed and its word zeroed before the optional delete. A repeat call
			// then finds a zero word, and GCHandle.FromIntPtr throws InvalidOperationException for
			// a zero IntPtr, so no second free of the handle is attempted.
			System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)self)).Free();
			*(int*)self = 0;
		}
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void DestroyGoalScriptImpl(TalviNex.SC5.GoalScript.Impl* self) {
		{
			// Same release as DeleteGoalScriptImpl, but the Impl's own storage is never freed
			// here.
			System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)self)).Free();
			*(int*)self = 0;
		}
	}
	/// <summary>
	/// Stores the goal pointer at +16, the word AssignGoalScript copies raw; the goal itself is not
	/// copied.
	/// </summary>
	unsafe internal static void SetGoalScriptGoal(TalviNex.SC5.GoalScript* self, TalviNex.Goals.TGoalScripted* inGoal) {
		*(int*)((int)self + 16) = (int)inGoal;
	}
	/// <summary>
	/// LoadGoalScript takes the output slot first and the stream second, the reverse of this
	/// method's parameter order. Returning iStream lets reads be chained.
	/// </summary>
	unsafe internal static TalviNex.Common.IO.IStream* ReadGoalScript(TalviNex.Common.IO.IStream* iStream, TalviNex.SC5.GoalScript** outGoalScript) {
		LoadGoalScript(outGoalScript, iStream);
		return iStream;
	}
	/// <summary>
	/// SaveGoalScript takes the script first and the stream second; returning oStream lets writes
	/// be chained.
	/// </summary>
	unsafe internal static TalviNex.Common.IO.OStream* WriteGoalScript(TalviNex.Common.IO.OStream* oStream, TalviNex.SC5.GoalScript* inGoalScript) {
		SaveGoalScript(inGoalScript, oStream);
		return oStream;
	}
	/// <summary>
	/// DestroyStringRange tears down only the used range, first to last; slots between last and end
	/// of storage hold no live strings. Afterwards all three words are zero, so a second call skips
	/// the release.
	/// </summary>
	unsafe internal static void DestroyStringVector(std.VectorLayout* vector) {
		{
			uint first = (uint)(*(int*)((int)vector + 4));
			if (first != 0) {
				DestroyStringRange((TalviNex.Common.StringW*)first, (TalviNex.Common.StringW*)(*(int*)((int)vector + 8)), (std.VectorHelper*)(vector), new std._Nonscalar_ptr_iterator_tag());
				// The whole storage block at +4 is freed only after DestroyStringRange, because
				// the strings live inside that block.
				Module1.delete((void*)(*(int*)((int)vector + 4)));
			}
		}
		*(int*)((int)vector + 4) = 0;
		*(int*)((int)vector + 8) = 0;
		*(int*)((int)vector + 12) = 0;
	}
	/// <summary>
	/// Reads the first word of the handle as the goal system pointer. No other word of the handle
	/// is read or changed, and a zero word comes back as null.
	/// </summary>
	unsafe internal static TalviNex.Goals.IGoalSystem* GetGoalSystem(boost.SharedHandle* handle) {
		return (TalviNex.Goals.IGoalSystem*)(*(int*)handle);
	}
	/// <summary>
	/// Same allocation as InitGoalScriptImpl. DebuggerStepThrough makes the debugger step over this
	/// helper rather than into it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	unsafe internal static GcHandleRef* InitGcHandleRef(GcHandleRef* self) {
		*(int*)self = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null)).ToPointer();
		return self;
	}
	[System.Diagnostics.DebuggerStepThrough()]
	unsafe internal static void DestroyGcHandleRef(GcHandleRef* self) {
		{
			System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)self)).Free();
			*(int*)self = 0;
		}
	}
	[System.Diagnostics.DebuggerStepThrough()]
	unsafe internal static GcHandleRef* AssignGcHandleRef(GcHandleRef* self, TalviNex.SC5M.IGoalScript t) {
		{
			// Reuses the handle made by InitGcHandleRef; no new handle is allocated. gcHandle is a
			// local copy of the struct, but setting Target writes to the handle's slot, so
			// GetGcHandleTarget sees the new object. The handle must not yet have been freed by
			// DestroyGcHandleRef, or FromIntPtr throws on the zero word.
			System.Runtime.InteropServices.GCHandle gcHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)self));
			gcHandle.Target = t;
		}
		return self;
	}
	unsafe internal static TalviNex.SC5M.IGoalScript GetGcHandleTarget(GcHandleRef* self) {
		{
			// A null target returns null. A target of another type makes the cast throw
			// InvalidCastException.
			return ((TalviNex.SC5M.IGoalScript)(System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)self)).Target));
		}
	}
	/// <summary>
	/// Same body and same cast rules as GetGcHandleTarget.
	/// </summary>
	unsafe internal static TalviNex.SC5M.IGoalScript ToGoalScript(GcHandleRef* self) {
		{
			return ((TalviNex.SC5M.IGoalScript)(System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)self)).Target));
		}
	}
	/// <summary>
	/// Capacity counts 4-byte slots from the start word at +4 to the end-of-storage word at +12.
	/// Example: start 0x1000 and end 0x1010 give 0x10 &gt;&gt; 2 = 4. An unallocated vector, whose
	/// start is zero, reports 0 without reading +12.
	/// </summary>
	unsafe internal static uint GetStringVectorCapacity(std.VectorLayout* vector) {
		uint first_data_ptr = (uint)(*(int*)((int)vector + 4));
		int count;
		{
			if (first_data_ptr == 0) {
				count = 0;
			} else {
				count = ((*(int*)((int)vector + 12) - (int)first_data_ptr) >> 2);
			}
		}
		return (uint)count;
	}
	unsafe internal static std.PointerIterator* StringVectorBegin(std.VectorLayout* vector, std.PointerIterator* result) {
		*(int*)result = *(int*)((int)vector + 4);
		return result;
	}
	unsafe internal static std.PointerIterator* StringVectorEnd(std.VectorLayout* vector, std.PointerIterator* result) {
		*(int*)result = *(int*)((int)vector + 8);
		return result;
	}
	/// <summary>
	/// Size counts slots from +4 to the last-used word at +8. Example: start 0x1000 and last 0x100C
	/// give 12 &gt;&gt; 2 = 3 strings.
	/// </summary>
	unsafe internal static uint GetStringVectorSize(std.VectorLayout* vector) {
		uint first_data_ptr = (uint)(*(int*)((int)vector + 4));
		int count;
		{
			if (first_data_ptr == 0) {
				count = 0;
			} else {
				count = ((*(int*)((int)vector + 8) - (int)first_data_ptr) >> 2);
			}
		}
		return (uint)count;
	}
	/// <summary>
	/// All three words are cleared first, so a zero capacity returns false and leaves an empty
	/// vector. Capacities above 1073741823, the largest count whose byte size count * 4 fits in 32
	/// bits, go to ThrowStringVectorTooLong. Example: capacity 3 with storage at 0x2000 sets start
	/// and last to 0x2000 and the end of storage to 0x200C, giving size 0 and capacity 3.
	/// </summary>
	unsafe internal static bool BuyStringVector(std.VectorLayout* vector, uint _Capacity) {
		*(int*)((int)vector + 4) = 0;
		*(int*)((int)vector + 8) = 0;
		*(int*)((int)vector + 12) = 0;
		if (_Capacity == 0) {
			return false;
		}
		if (1073741823 < _Capacity) {
			ThrowStringVectorTooLong();
		}
		TalviNex.Common.StringW* storage = AllocateStrings((std.VectorHelper*)(vector), _Capacity);
		*(int*)((int)vector + 4) = (int)storage;
		*(int*)((int)vector + 8) = (int)storage;
		*(int*)((int)vector + 12) = ((int)_Capacity * 4 + (int)storage);
		return true;
	}
	/// <summary>
	/// Tears down the strings from _First to _Last without freeing storage. The vector's words at
	/// +4, +8 and +12 are left unchanged.
	/// </summary>
	unsafe internal static void DestroyStringVectorRange(std.VectorLayout* vector, TalviNex.Common.StringW* _First, TalviNex.Common.StringW* _Last) {
		DestroyStringRange(_First, _Last, (std.VectorHelper*)(vector), new std._Nonscalar_ptr_iterator_tag());
	}
	/// <summary>
	/// Same steps as DestroyStringVector: the strings go first, then the block, then all three
	/// words are zeroed. A repeat call finds the start zero and skips the release.
	/// </summary>
	unsafe internal static void TidyStringVector(std.VectorLayout* vector) {
		{
			uint first = (uint)(*(int*)((int)vector + 4));
			if (first != 0) {
				DestroyStringRange((TalviNex.Common.StringW*)first, (TalviNex.Common.StringW*)(*(int*)((int)vector + 8)), (std.VectorHelper*)(vector), new std._Nonscalar_ptr_iterator_tag());
				Module1.delete((void*)(*(int*)((int)vector + 4)));
			}
		}
		*(int*)((int)vector + 4) = 0;
		*(int*)((int)vector + 8) = 0;
		*(int*)((int)vector + 12) = 0;
	}
	/// <summary>
	/// The allocator argument is ignored and self is returned as is.
	/// </summary>
	unsafe internal static std.AllocatorHandle* InitAllocatorHandle(std.AllocatorHandle* self, std.VectorHelper* _Al) {
		return self;
	}
	[System.Runtime.CompilerServices.SpecialName()]
	unsafe internal static std.VectorHelper* AssignVectorHelper(std.VectorHelper* self, std.VectorHelper* other) {
		return self;
	}
	/// <summary>
	/// count and the allocator are ignored, and the whole block goes to a single delete. _Ptr must
	/// therefore be the block's start, not a slot inside it.
	/// </summary>
	unsafe internal static void DeallocateStrings(std.VectorHelper* allocator, TalviNex.Common.StringW* _Ptr, uint count) {
		Module1.delete(_Ptr);
	}
	/// <summary>
	/// The const begin and end read the same words, +4 and +8, as the non-const pair.
	/// </summary>
	unsafe internal static std.PointerConstIterator* StringVectorBegin(std.VectorLayout* vector, std.PointerConstIterator* result) {
		*(int*)result = *(int*)((int)vector + 4);
		return result;
	}
	unsafe internal static std.PointerConstIterator* StringVectorEnd(std.VectorLayout* vector, std.PointerConstIterator* result) {
		*(int*)result = *(int*)((int)vector + 8);
		return result;
	}
	/// <summary>
	/// This is the same limit BuyStringVector checks before allocating.
	/// </summary>
	unsafe internal static uint GetStringVectorMaxSize(std.VectorLayout* vector) {
		return 1073741823u;
	}
	/// <summary>
	/// An iterator is one word that holds a slot address, so wrapping a pointer just stores that
	/// address.
	/// </summary>
	unsafe internal static std.PointerIterator* InitPointerIterator(std.PointerIterator* iterator, TalviNex.Common.StringW* _Ptr) {
		*(int*)iterator = (int)_Ptr;
		return iterator;
	}
	/// <summary>
	/// Returns the same limit as GetStringVectorMaxSize, whatever the allocator.
	/// </summary>
	unsafe internal static uint GetAllocatorMaxSize(std.VectorHelper* allocator) {
		return 1073741823u;
	}
	/// <summary>
	/// Compares the stored addresses, so two iterators are equal only when they point at the same
	/// slot.
	/// </summary>
	unsafe internal static bool PointerIteratorNotEqual(std.PointerIterator* iterator, std.PointerIterator* _Right) {
		return *(int*)iterator != *(int*)_Right;
	}
	unsafe internal static std.PointerConstIterator* InitPointerConstIterator(std.PointerConstIterator* iterator, TalviNex.Common.StringW* _Ptr) {
		*(int*)iterator = (int)_Ptr;
		return iterator;
	}
	unsafe internal static bool PointerIteratorEqual(std.PointerIterator* iterator, std.PointerIterator* _Right) {
		return *(int*)iterator == *(int*)_Right;
	}
	unsafe internal static TalviNex.Common.StringW* CopyStrings(TalviNex.Common.StringW* _First, TalviNex.Common.StringW* _Last, TalviNex.Common.StringW* _Dest) {
		TalviNex.Common.StringW* result = _Dest;
		{
			if (_First != _Last) {
				// The loop runs only for a non-empty range and stops when _First equals _Last
				// exactly. _Last must therefore lie a whole number of 4-byte steps past _First.
				// Each step goes through CopyString, as AssignString does.
				for (; ;) {
					CopyString((TalviNex.Common.StringRef*)(result), _First);
					result = ((TalviNex.Common.StringW*)((int)result + 4));
					_First = ((TalviNex.Common.StringW*)((int)_First + 4));
					if (_First == _Last) {
						break;
					}
				}
			}
		}
		// Points one slot past the last string written. For three source strings it is _Dest + 12;
		// for an empty range it is _Dest unchanged.
		return result;
	}
	unsafe internal static void DestroyStrings(TalviNex.Common.StringW* _First, TalviNex.Common.StringW* _Last, std.VectorHelper* _Al) {
		DestroyStringRange(_First, _Last, _Al, new std._Nonscalar_ptr_iterator_tag());
	}
	unsafe internal static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* self, TalviNex.Common.StringW** first, TalviNex.Common.StringW** second) {
		return self;
	}
	/// <summary>
	/// Both pointer arguments are ignored; the returned tag alone marks string pointers as
	/// non-scalar.
	/// </summary>
	unsafe internal static std._Nonscalar_ptr_iterator_tag PointerCategory(TalviNex.Common.StringW** first, TalviNex.Common.StringW** second) {
		return new std._Nonscalar_ptr_iterator_tag();
	}
	/// <summary>
	/// The three tag parameters are never read and only select this overload. The loop and its
	/// exact-stop rule match CopyStrings.
	/// </summary>
	unsafe internal static TalviNex.Common.StringW* CopyStringsChecked(TalviNex.Common.StringW* _First, TalviNex.Common.StringW* _Last, TalviNex.Common.StringW* _Dest, std.random_access_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag) {
		{
			if (_First != _Last) {
				for (; ;) {
					CopyString((TalviNex.Common.StringRef*)(_Dest), _First);
					_Dest = ((TalviNex.Common.StringW*)((int)_Dest + 4));
					_First = ((TalviNex.Common.StringW*)((int)_First + 4));
					if (_First == _Last) {
						break;
					}
				}
			}
		}
		return _Dest;
	}
	unsafe internal static std._Nonscalar_ptr_iterator_tag IteratorPointerCategory(std.PointerIterator* iterator, TalviNex.Common.StringW** pointer) {
		return new std._Nonscalar_ptr_iterator_tag();
	}
	unsafe internal static void AllocatorConstructString(std.VectorHelper* allocator, TalviNex.Common.StringW* _Ptr, TalviNex.Common.StringW* _Val) {
		{
			void* reserved_ptr = _Ptr;
			TalviNex.Common.StringW* original_ptr = _Ptr;
			bool constructed = false;
			try {
				// A null destination returns at once, with constructed set so that the finally
				// block skips the delete.
				if (_Ptr == null) {
					constructed = true;
					return;
				}
				// The destination shares _Val's data block through CloneStringData instead of
				// copying characters. The stored pointer is 16 bytes past the header, where the
				// characters start.
				*(int*)_Ptr = ((int)CloneStringData((TalviNex.Common.StringImpl.Data*)(*(int*)_Val - 16)) + 0x10);
				constructed = true;
			} finally {
				// Reached only when CloneStringData throws. The destination is then handed to the
				// two-argument delete.
				if (!constructed) {
					Module1.delete(original_ptr, reserved_ptr);
				}
			}
		}
	}
	/// <summary>
	/// Returns the stored slot address as a string pointer, unchecked.
	/// </summary>
	unsafe internal static TalviNex.Common.StringW* DereferenceIterator(std.PointerIterator* iterator) {
		return (TalviNex.Common.StringW*)(*(int*)iterator);
	}
	/// <summary>
	/// Advances by 4 bytes, one string slot, which matches the &gt;&gt; 2 used to turn byte
	/// distances into counts.
	/// </summary>
	unsafe internal static std.PointerIterator* IncrementIterator(std.PointerIterator* iterator) {
		*(int*)iterator = *(int*)iterator + 4;
		return iterator;
	}
	/// <summary>
	/// Same body as AllocatorConstructString, minus the allocator argument.
	/// </summary>
	unsafe internal static void ConstructString(TalviNex.Common.StringW* _Ptr, TalviNex.Common.StringW* _Val) {
		{
			void* reserved_ptr = _Ptr;
			TalviNex.Common.StringW* original_ptr = _Ptr;
			bool constructed = false;
			try {
				// Same rule as AllocatorConstructString: a null destination is a no-op, and a
				// throw from CloneStringData sends the destination to the two-argument delete.
				if (_Ptr == null) {
					constructed = true;
					return;
				}
				*(int*)_Ptr = ((int)CloneStringData((TalviNex.Common.StringImpl.Data*)(*(int*)_Val - 16)) + 0x10);
				constructed = true;
			} finally {
				if (!constructed) {
					Module1.delete(original_ptr, reserved_ptr);
				}
			}
		}
	}
	unsafe internal static TalviNex.Common.StringW* AssignString(TalviNex.Common.StringW* self, TalviNex.Common.StringW* inSrc) {
		// The StringW pointer is reinterpreted as the StringRef that CopyString takes, so
		// assignment follows CopyString's rules.
		CopyString((TalviNex.Common.StringRef*)(self), inSrc);
		return self;
	}
	unsafe internal static char* GetStringBuffer(TalviNex.Common.StringRef* text, int nMinBufferLength) {
		TalviNex.Common.StringImpl.Data* data_ptr = ((TalviNex.Common.StringImpl.Data*)(*(int*)text - 16));
		// The header 16 bytes before the characters holds the word GrowString reads as the length
		// at +4, the size at +8 and the owner count at +12. The test ORs (1 - owners) with (size -
		// requested), and the result is negative when either part is. Example: one owner, size 10,
		// request 20 give 0 | -10, so GrowString runs. Two owners, size 50, request 20 give -1 |
		// 30, also negative, so a shared buffer is forked before any write.
		if (((1 - *(int*)((int)data_ptr + 12)) | (*(int*)((int)data_ptr + 8) - nMinBufferLength)) < 0) {
			GrowString(text, nMinBufferLength);
		}
		return text->mText;
	}
	unsafe internal static char* PrepareStringWrite(TalviNex.Common.StringRef* text, int inLength) {
		TalviNex.Common.StringImpl.Data* data_ptr = ((TalviNex.Common.StringImpl.Data*)(*(int*)text - 16));
		if (((1 - *(int*)((int)data_ptr + 12)) | (*(int*)((int)data_ptr + 8) - inLength)) < 0) {
			GrowString(text, inLength);
		}
		// Same test as GetStringBuffer. mText is read only after GrowString, so the returned
		// pointer reflects any new buffer.
		return text->mText;
	}
	unsafe internal static void GrowString(TalviNex.Common.StringRef* text, int inLength) {
		int nNewMax;
		TalviNex.Common.StringImpl.Data* data_ptr = ((TalviNex.Common.StringImpl.Data*)(*(int*)text - 16));
		int length = *(int*)((int)data_ptr + 4);
		// A request below the current length is raised to that length, so growing never cuts
		// existing characters.
		if (length > inLength) {
			inLength = length;
		}
		// A shared buffer always goes to ForkString, even if its capacity already suffices. Only an
		// unshared buffer goes to ReallocateString.
		if (*(int*)((int)data_ptr + 12) > 1) {
			ForkString(text, inLength);
		} else {
			int currentMax = *(int*)((int)data_ptr + 8);
			// An unshared buffer that is already large enough is left alone.
			if (currentMax < inLength) {
				nNewMax = currentMax;
				// Above 1024 the size grows by 1024, otherwise it doubles, and either result is
				// then raised to at least the request. Examples: size 100 with request 150 gives
				// 200; size 2000 with request 2100 gives 3024; size 10 with request 50 doubles to
				// 20, which is raised to 50.
				if (nNewMax > 1024) {
					nNewMax = nNewMax + 1024;
				} else {
					nNewMax = nNewMax << 1;
				}
				if (nNewMax < inLength) {
					nNewMax = inLength;
				}
				ReallocateString(text, nNewMax);
			}
		}
	}
	unsafe internal static bool IsStringShared(TalviNex.Common.StringImpl.Data* data) {
		// Uses the same test GrowString applies at +12 to choose ForkString over ReallocateString.
		return *(int*)((int)data + 12) > 1;
	}
	unsafe internal static void CopyChars(char* pDest, char* pSrc, int nChars) {
		// nChars << 1 turns characters into bytes at 2 bytes per char, so 5 chars move 10 bytes.
		// memmove handles overlapping ranges.
		Module1.memmove(pDest, pSrc, ((uint)((nChars << 1))));
	}
	unsafe internal static TalviNex.Common.StringW* ToStringW(TalviNex.Common.StringRef* text) {
		// The same address is reinterpreted; nothing is copied.
		return ((TalviNex.Common.StringW*)(text));
	}
	/// <summary>
	/// X, Y and Z go to offsets 0, 4 and 8, and the vector is returned for chaining.
	/// </summary>
	unsafe internal static TalviNex.Common.Vector3* InitVector3(TalviNex.Common.Vector3* vector, float X, float Y, float Z) {
		*(float*)vector = X;
		*(float*)((int)vector + 4) = Y;
		*(float*)((int)vector + 8) = Z;
		return vector;
	}
	unsafe internal static void RegisterAdvancedBuildingSystem(TalviNex.SC5.IAdvancedBuildingSystem* inNew) {
		// Overwrites any earlier registration without a check. Registering null makes
		// GetAdvancedBuildingSystem throw again.
		Module1.IAdvancedBuildingSystemRef = inNew;
	}
	unsafe internal static TalviNex.SC5.IAdvancedBuildingSystem* GetAdvancedBuildingSystem() {
		if (Module1.IAdvancedBuildingSystemRef == null) {
			throw new System.NullReferenceException("Object has not been registered");
		}
		return Module1.IAdvancedBuildingSystemRef;
	}
	unsafe internal static void RegisterBirthSystem(TalviNex.SC5.IBirthSystem* inNew) {
		// Same overwrite rule as the other Register methods; a null here makes GetBirthSystem
		// throw.
		Module1.IBirthSystemRef = inNew;
	}
	unsafe internal static TalviNex.SC5.IBirthSystem* GetBirthSystem() {
		if (Module1.IBirthSystemRef == null) {
			throw new System.NullReferenceException("Object has not been registered");
		}
		return Module1.IBirthSystemRef;
	}
	unsafe internal static TalviNex.SC5.IBuildingAbilityManager* AssignBuildingAbilityManager(TalviNex.SC5.IBuildingAbilityManager* self, TalviNex.SC5.IBuildingAbilityManager* other) {
		// Copies nothing and returns self.
		return self;
	}
	unsafe internal static void RegisterBuildingAbilityManager(TalviNex.SC5.IBuildingAbilityManager* inNew) {
		// Overwrites any earlier manager; registering null makes GetBuildingAbilityManager throw.
		Module1.IBuildingAbilityManagerRef = inNew;
	}
	unsafe internal static TalviNex.SC5.IBuildingAbilityManager* GetBuildingAbilityManager() {
		if (Module1.IBuildingAbilityManagerRef == null) {
			throw new System.NullReferenceException("Building Ability Manager has not been registered");
		}
		return Module1.IBuildingAbilityManagerRef;
	}
	unsafe internal static TalviNex.SC5.TCompositeAbilityData* InitCompositeAbilityData(TalviNex.SC5.TCompositeAbilityData* self) {
		*(int*)self = *(int*)GetDefaultDataId();
		std.AbilityList* abilities = (std.AbilityList*)((int)self + 12);
		*(int*)((int)abilities + 4) = 0;
		*(int*)((int)abilities + 8) = 0;
		*(int*)((int)abilities + 12) = 0;
		return self;
	}
	unsafe internal static void DestroyCompositeAbilityData(TalviNex.SC5.TCompositeAbilityData* self) {
		// Releases the list at +12 through TidyAbilityList; nothing else in the data is touched.
		TidyAbilityList((std.AbilityList*)((int)self + 12));
	}
	/// <summary>
	/// Zeroes the start, last and end words at +4, +8 and +12 and leaves the word at offset 0
	/// untouched.
	/// </summary>
	unsafe internal static std.AbilityList* InitAbilityList(std.AbilityList* list) {
		*(int*)((int)list + 4) = 0;
		*(int*)((int)list + 8) = 0;
		*(int*)((int)list + 12) = 0;
		return list;
	}
	unsafe internal static void DestroyAbilityList(std.AbilityList* list) {
		TidyAbilityList(list);
	}
	unsafe internal static std.IdBuffer* InitIdBuffer(std.IdBuffer* buffer) {
		*(int*)((int)buffer + 4) = 0;
		*(int*)((int)buffer + 8) = 0;
		*(int*)((int)buffer + 12) = 0;
		return buffer;
	}
	/// <summary>
	/// Frees the block with no per-element teardown, unlike DestroyStringVector, which runs
	/// DestroyStringRange first, and then zeroes all three words.
	/// </summary>
	unsafe internal static void DestroyIdBuffer(std.IdBuffer* buffer) {
		{
			uint first = (uint)(*(int*)((int)buffer + 4));
			if (first != 0) {
				Module1.delete((void*)first);
			}
		}
		*(int*)((int)buffer + 4) = 0;
		*(int*)((int)buffer + 8) = 0;
		*(int*)((int)buffer + 12) = 0;
	}
	/// <summary>
	/// Same release as DestroyIdBuffer, followed by the usual flags rule. The storage pointer is
	/// read and freed before self, because it is stored inside self.
	/// </summary>
	unsafe internal static void* DeleteUnitVector(std.UnitVectorHandle* self, uint flags) {
		{
			uint first = (uint)(*(int*)((int)self + 4));
			if (first != 0) {
				Module1.delete((void*)first);
			}
		}
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		*(int*)((int)self + 12) = 0;
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// Same steps as DeleteUnitVector, applied to a different handle type.
	/// </summary>
	unsafe internal static void* DeleteUnitBuildingVector(std.UnitBuildingVectorHandle* self, uint flags) {
		{
			uint first = (uint)(*(int*)((int)self + 4));
			if (first != 0) {
				Module1.delete((void*)first);
			}
		}
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		*(int*)((int)self + 12) = 0;
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void* DeleteUnitMobileVector(std.UnitMobileVectorHandle* self, uint flags) {
		{
			uint first = (uint)(*(int*)((int)self + 4));
			if (first != 0) {
				Module1.delete((void*)first);
			}
		}
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		*(int*)((int)self + 12) = 0;
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// Same steps as DeleteUnitVector: free the block at +4, zero the three words, then free self
	/// if bit 0 of flags is set.
	/// </summary>
	unsafe internal static void* DeleteUnitFigureBuffer(std.UnitFigureBuffer* self, uint flags) {
		{
			uint first = (uint)(*(int*)((int)self + 4));
			if (first != 0) {
				Module1.delete((void*)first);
			}
		}
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		*(int*)((int)self + 12) = 0;
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void* DeleteUnitWorkplaceBuffer(std.UnitWorkplaceBuffer* self, uint flags) {
		{
			uint first = (uint)(*(int*)((int)self + 4));
			if (first != 0) {
				Module1.delete((void*)first);
			}
		}
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		*(int*)((int)self + 12) = 0;
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	unsafe internal static void* DeleteUnitVenueBuffer(std.UnitVenueBuffer* self, uint flags) {
		{
			uint first = (uint)(*(int*)((int)self + 4));
			if (first != 0) {
				Module1.delete((void*)first);
			}
		}
		*(int*)((int)self + 4) = 0;
		*(int*)((int)self + 8) = 0;
		*(int*)((int)self + 12) = 0;
		{
			if ((flags & 1) != 0) {
				Module1.delete(self);
			}
		}
		return self;
	}
	/// <summary>
	/// TGoalEventBasic's constructor: the 8-byte event keeps its type at +4.
	/// </summary>
	unsafe internal static TalviNex.Goals.TGoalEventBasic* ConstructGoalEventBasic(TalviNex.Goals.TGoalEventBasic* self, int inType) {
		*(int*)self = 0;
		// Any int is accepted as the type; no range is checked.
		self->mType = inType;
		return self;
	}
	/// <summary>
	/// The base event's destructor. A goal event holds nothing of its own to release, so only the
	/// delete that follows frees anything.
	/// </summary>
	unsafe internal static void DestroyGoalEventBase(TalviNex.Goals.TGoalEvent* self) {
	}
}
