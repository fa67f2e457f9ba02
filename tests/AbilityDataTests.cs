/*
 * Builds ability entries in native memory by hand and checks that Module1.SetupAbilityArray and
 * CS_BuildingAbilityManager.GetAbilityData turn them into AbilityScriptData. List allocates the
 * array header, Entry fills one entry with its source, params tree, always-on flag and script
 * handle, and Register installs a cdecl callback as the building ability manager's lookup. Each
 * test builds its native data first, then calls the code under test and compares the scripts,
 * flags, sources and params it returns.
 */
using System;
using System.Runtime.InteropServices;
using TalviNex.SC5;
using TalviNex.SC5M;
using Xunit;

// Every test class registers into Module1's one building ability manager slot.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public unsafe class AbilityDataTests
    {
        private class Ability : IAbilityScript
        {
            public void Init(CS_UnitBuilding inBuilding, AbilityScriptData inScriptData) { }
            public void Cleanup() { }
            public void OnVisit(CS_UnitSim inFigure) { }
            public void AtHour() { }
            public void Activate() { }
            public void Deactivate() { }
            public void OnSpreadAbilities(CS_UnitBuilding inTargetBuilding) { }
            public void OnClearSpreadAbilities(CS_UnitBuilding inTargetBuilding) { }
            public void OnBuildingAction() { }
            public void OnActiveLoad() { }
            public bool OnBuildingTargetAction(IDataID inSource, CS_UnitBuilding inTargetBuilding, uint inCooldown) { return false; }
            public bool OnBuildingTargetAction(CS_UnitBuilding inTargetUnit, int inCooldown) { return false; }
            public bool OnBuildingTargetAction(CS_UnitSim inTargetUnit, int inCooldown) { return false; }
            public void OnActionFinished() { }
            public bool IsTargetedAction() { return false; }
            public bool IsActive() { return false; }
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate TAbilityScriptData* FindAbility(TalviNex.Common.DataID* inID, char* inParams);

        private static FindAbility sFind;
        private static string sParams;

        // A 28-byte entry as the game lays it out: source unit at 4, a params std::map at 8 (head
        // at 12, size at 16), always-on at 20, and an AbilityScript made as CreateScript makes it.
        private static void Entry(byte* inEntry, IAbilityScript inScript, uint inSource, bool inAlwaysOn, int[] inIDs, string[] inValues)
        {
            *(uint*)(inEntry + 4) = inSource;
            // The head is the tree's sentinel: words 0, 1 and 2 hold the leftmost node, the root
            // and the rightmost node, all pointing back at the head while the tree is empty; byte
            // 21 is 1 only on the head.
            int** head = (int**)Module1.@new(24u);
            head[0] = head[1] = head[2] = (int*)head;
            ((byte*)head)[21] = 1;
            *(int***)(inEntry + 12) = head;
            *(int*)(inEntry + 16) = inIDs.Length;
            for (int i = 0; i < inIDs.Length; i++)
            {
                // Unbalanced binary-tree insert; the walk reads only the links, never the colour.
                int** node = (int**)Module1.@new(24u);
                // A new node starts as a leaf: its left and right links point at the head, which
                // is what stops the walk below.
                node[0] = node[2] = (int*)head;
                ((byte*)node)[21] = 0;
                *(int*)(node + 3) = inIDs[i];
                // Text block of 16 bytes plus 2 per char: the length at byte 4, the UTF-16
                // characters from byte 16; "three" takes 26 bytes, and node[4] points at byte 16,
                // not the block start.
                byte* text = (byte*)Module1.@new((uint)(16 + 2 * inValues[i].Length));
                *(int*)(text + 4) = inValues[i].Length;
                Marshal.Copy(inValues[i].ToCharArray(), 0, (IntPtr)(text + 16), inValues[i].Length);
                node[4] = (int*)(text + 16);
                int** parent = head;
                // Goes to word 0 when the new ID is smaller, else word 2, so equal IDs go right;
                // with IDs 20, 10, 30, 20 becomes the root, 10 its left child and 30 its right.
                for (int** at = (int**)head[1]; at != head; at = (int**)at[inIDs[i] < *(int*)(at + 3) ? 0 : 2])
                {
                    parent = at;
                }
                node[1] = (int*)parent;
                // With no root yet the node becomes the root in head word 1; otherwise it hangs on
                // the side of its parent the walk last took.
                if (parent == head) head[1] = (int*)node;
                else parent[inIDs[i] < *(int*)(parent + 3) ? 0 : 2] = (int*)node;
                // Keeps the head's leftmost and rightmost links current; for IDs 20, 10, 30, 40,
                // 5, 15, 25 they end at 5 and 40.
                if (head[0] == head || inIDs[i] < *(int*)(head[0] + 3)) head[0] = (int*)node;
                if (head[2] == head || inIDs[i] > *(int*)(head[2] + 3)) head[2] = (int*)node;
            }
            *(inEntry + 20) = (byte)(inAlwaysOn ? 1 : 0);
            // SetHandleTarget ties the impl to the managed script, which is how the reader hands
            // back the very same Ability that the tests check with Assert.Same.
            AbilityScript.Impl* impl = Module1.CreateImplHandle((AbilityScript.Impl*)Module1.@new(4u));
            Module1.SetHandleTarget((AbilityScriptGcHandleRef*)impl, inScript);
            AbilityScript* script = (AbilityScript*)Module1.@new(4u);
            *(AbilityScript.Impl**)script = impl;
            *(AbilityScript**)(inEntry + 24) = script;
        }

        private static std.AbilityList* List(int inCount)
        {
            byte* list = (byte*)Module1.@new(16u);
            // With zero entries no array is allocated and start and end are both null, which
            // SetupAbilityArray reads as an empty list.
            byte* entries = inCount == 0 ? null : (byte*)Module1.@new((uint)(28 * inCount));
            *(byte**)(list + 4) = entries;
            *(byte**)(list + 8) = entries + 28 * inCount;
            return (std.AbilityList*)list;
        }

        // The game's side of the slot: ability 7 is the one entry it knows.
        private static void Register(byte* inKnown)
        {
            IBuildingAbilityManager* manager = (IBuildingAbilityManager*)Module1.@new(4u);
            // Stored in a static field because a function pointer from
            // GetFunctionPointerForDelegate does not keep its delegate alive; the field keeps it
            // reachable while the game side may call it.
            sFind = (inID, inParams) =>
            {
                sParams = new string(inParams);
                // Only ID 7 maps to inKnown; with Register(null) every ID gives null.
                return *(int*)inID == 7 ? (TAbilityScriptData*)inKnown : null;
            };
            manager->mGetAbilityData = (void*)Marshal.GetFunctionPointerForDelegate(sFind);
            Module1.RegisterBuildingAbilityManager(manager);
        }

        [Fact]
        public void SetupAbilityArrayGivesEachEntrysScriptParamsFlagAndSource()
        {
            Ability first = new Ability(), second = new Ability();
            std.AbilityList* list = List(2);
            byte* entries = *(byte**)((byte*)list + 4);
            Entry(entries, first, 101u, true, new[] { 1, 2 }, new[] { "one", "two" });
            Entry(entries + 28, second, 102u, false, new[] { 3, 4 }, new[] { "three", "four" });

            AbilityScriptData[] data = Module1.SetupAbilityArray(list);

            Assert.Equal(2, data.Length);
            Assert.Same(first, data[0].mAbilityScript);
            Assert.Same(second, data[1].mAbilityScript);
            Assert.Equal(new[] { true, false }, new[] { data[0].mAlwaysOn, data[1].mAlwaysOn });
            Assert.Equal(new[] { 101u, 102u }, new[] { data[0].mSourceUnit, data[1].mSourceUnit });
            Assert.Equal("two", data[0].mParamsDict[new IdHelpers.IDataID_helper(2)]);
            Assert.Equal("three", data[1].mParamsDict[new IdHelpers.IDataID_helper(3)]);
        }

        [Fact]
        public void GetAbilityDataAsksTheGameAndRecordsTheSource()
        {
            Ability ability = new Ability();
            byte* entry = (byte*)Module1.@new(28u);
            Entry(entry, ability, 101u, true, new[] { 1, 2 }, new[] { "one", "two" });
            Register(entry);

            // The entry records source 101, but the result carries 555, the source passed in here.
            AbilityScriptData data = (AbilityScriptData)CS_BuildingAbilityManager.GetAbilityData(new IdHelpers.IDataID_helper(7), "level=2", 555u);

            Assert.Equal("level=2", sParams);
            Assert.Same(ability, data.mAbilityScript);
            Assert.True(data.mAlwaysOn);
            Assert.Equal(555u, data.mSourceUnit);
            Assert.Equal("one", data.mParamsDict[new IdHelpers.IDataID_helper(1)]);
        }

        [Fact]
        public void EmptyListUnknownAbilityAndParamsOfAnyTreeShape()
        {
            // An empty list gives an empty array.
            Assert.Empty(Module1.SetupAbilityArray(List(0)));

            // An unknown ability gives null, so no source is recorded.
            Register(null);
            Assert.Null(CS_BuildingAbilityManager.GetAbilityData(new IdHelpers.IDataID_helper(8), "", 555u));

            // Params come back under their IDs, whatever the tree's shape.
            std.AbilityList* list = List(1);
            // Inserted in this order the tree is three levels deep: 20 at the root, 10 and 30
            // below it, then 5, 15, 25 and 40.
            Entry(*(byte**)((byte*)list + 4), new Ability(), 0u, false, new[] { 20, 10, 30, 40, 5, 15, 25 }, new[] { "b", "a", "c", "d", "", "ab", "bc" });
            AbilityScriptData data = Module1.SetupAbilityArray(list)[0];
            Assert.Equal(7, data.mParamsDict.Count);
            Assert.Equal("a", data.mParamsDict[new IdHelpers.IDataID_helper(10)]);
            Assert.Equal("ab", data.mParamsDict[new IdHelpers.IDataID_helper(15)]);
            Assert.Equal("", data.mParamsDict[new IdHelpers.IDataID_helper(5)]);
            Assert.Equal("bc", data.mParamsDict[new IdHelpers.IDataID_helper(25)]);
        }
    }
}
