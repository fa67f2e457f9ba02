using System;
using System.Linq;
using System.Runtime.InteropServices;
using TalviNex.SC5;
using TalviNex.SC5M;

internal static unsafe class Abilities
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate TAbilityScriptData* FindAbility(TalviNex.Common.DataID* inID, char* inParams);

    private static TAbilityScriptData* sKnown;

    // The game's function in its manager's slot: ability 1 is the building's first entry, and it
    // knows no other.
    private static FindAbility sFind = (inID, inParams) =>
    {
        Console.WriteLine("game: GetAbilityData(" + *(int*)inID + ", \"" + new string(inParams) + "\")");
        return *(int*)inID == 1 ? sKnown : null;
    };

    internal static void Run(string[] inFiles)
    {
        IBuildingAbilityManager* manager = (IBuildingAbilityManager*)Module1.@new(4u);
        manager->mGetAbilityData = (void*)Marshal.GetFunctionPointerForDelegate(sFind);
        Module1.RegisterBuildingAbilityManager(manager);

        ScriptCompiler* compiler = Module1.GetScriptCompiler();
        char** files = stackalloc char*[inFiles.Length];
        for (int i = 0; i < inFiles.Length; i++)
        {
            files[i] = (char*)Marshal.StringToHGlobalUni(inFiles[i]);
        }
        Module1.Compile(compiler, files, inFiles.Length);
        AbilityScript* first;
        AbilityScript* second;
        BuildingAbilityScript* building;
        bool created;
        fixed (char* name = "ModAbility")
        {
            created = Module1.CreateScript(compiler, name, &first) & Module1.CreateScript(compiler, name, &second);
        }
        fixed (char* name = "ModBuildingAbilities")
        {
            created &= Module1.CreateScript(compiler, name, &building);
        }
        if (!created)
        {
            Console.WriteLine("abilities: no ModAbility and ModBuildingAbilities scripts in the mod");
            return;
        }

        // One building's ability list: a 16-byte vector header over two 28-byte entries.
        byte* list = (byte*)Module1.@new(16u);
        byte* entries = (byte*)Module1.@new(56u);
        *(byte**)(list + 4) = entries;
        *(byte**)(list + 8) = entries + 56;
        Entry(entries, first, 1001u, true, 10, "radius=40", 11, "bonus=2");
        Entry(entries + 28, second, 1001u, false, 20, "hours=8", 21, "cost=5");
        sKnown = (TAbilityScriptData*)entries;

        Module1.GetBuildingAbilityScriptTarget(*(BuildingAbilityScriptGcHandleRef**)building).SetupStatic(Module1.SetupAbilityArray((std.AbilityList*)list));
        Print(CS_BuildingAbilityManager.GetAbilityData(new IdHelpers.IDataID_helper(1), "level=2", 2002u));
        Print(CS_BuildingAbilityManager.GetAbilityData(new IdHelpers.IDataID_helper(99), "level=2", 2002u));
    }

    // An entry: the source unit at 4, the params std::map at 8 (its head at 12, its size at 16),
    // always-on at 20, the script at 24. The map's tree is the first param with the second as its
    // right child (inID1 < inID2); the head stands for every leaf.
    private static void Entry(byte* inEntry, AbilityScript* inScript, uint inSource, bool inAlwaysOn, int inID1, string inParam1, int inID2, string inParam2)
    {
        int** head = Node(0, "", 1);
        int** root = Node(inID1, inParam1, 0);
        int** right = Node(inID2, inParam2, 0);
        head[0] = (int*)root;
        head[1] = (int*)root;
        head[2] = (int*)right;
        root[0] = (int*)head;
        root[1] = (int*)head;
        root[2] = (int*)right;
        right[0] = (int*)head;
        right[1] = (int*)root;
        right[2] = (int*)head;
        *(uint*)(inEntry + 4) = inSource;
        *(int***)(inEntry + 12) = head;
        *(int*)(inEntry + 16) = 2;
        *(inEntry + 20) = (byte)(inAlwaysOn ? 1 : 0);
        *(AbilityScript**)(inEntry + 24) = inScript;
    }

    // A tree node: links at 0, 4 and 8, the DataID's int at 12, the engine string at 16 (it points
    // at the characters, after a 16-byte header with the length at 4), the nil flag at 21.
    private static int** Node(int inID, string inValue, byte inNil)
    {
        int** node = (int**)Module1.@new(24u);
        byte* text = (byte*)Module1.@new((uint)(16 + 2 * inValue.Length));
        *(int*)(text + 4) = inValue.Length;
        Marshal.Copy(inValue.ToCharArray(), 0, (IntPtr)(text + 16), inValue.Length);
        *(int*)(node + 3) = inID;
        node[4] = (int*)(text + 16);
        *((byte*)node + 21) = inNil;
        return node;
    }

    private static void Print(AbilityDataBase inData)
    {
        AbilityScriptData data = inData as AbilityScriptData;
        Console.WriteLine(data == null ? "  null" : "  " + data.mAbilityScript.GetType().Name + ", always on " + data.mAlwaysOn + ", source " + data.mSourceUnit + ", params " + string.Join(", ", data.mParamsDict.Select(p => ((IdHelpers.IDataID_helper)p.Key).mID + ": " + p.Value)));
    }
}
