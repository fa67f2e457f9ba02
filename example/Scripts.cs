/*
 * Plays the host's side of the script compiler: it builds a compiler in memory from Module1.@new,
 * hands it the mod file paths and class name as unmanaged UTF-16 strings, and prints each compile
 * and creation result. The one class name is asked for as every script kind, and each later step
 * runs only when that kind's pointer is not null. All memory taken here is released at the end.
 */
using System;
using System.Runtime.InteropServices;
using TalviNex.SC5;

internal static unsafe class Scripts
{
    // The game's part for the script compiler and goal script data: compile the mod files, ask for
    // the class, create it as each script kind, run it, set a goal script's flags, and destroy all.
    internal static void Run(string[] inFiles, string inClassName)
    {
        ScriptCompiler* compiler = Module1.ConstructScriptCompiler((ScriptCompiler*)Module1.@new(4u));
        // Each slot is a 4-byte pointer, so three files take 12 bytes; this assumes a 32-bit
        // process.
        char** files = (char**)Module1.@new((uint)inFiles.Length * 4u);
        for (int i = 0; i < inFiles.Length; i++)
        {
            // These strings come from the HGlobal heap, so they are freed with Marshal.FreeHGlobal
            // below, not Module1.delete.
            files[i] = (char*)Marshal.StringToHGlobalUni(inFiles[i]);
        }
        char* name = (char*)Marshal.StringToHGlobalUni(inClassName);

        bool compiled = Module1.Compile(compiler, files, inFiles.Length);
        Console.WriteLine("Compile: " + compiled);
        // HasObject reads the compiled assembly unchecked, so it is asked only after a compile
        // that succeeded.
        if (compiled)
        {
            Console.WriteLine("HasObject " + inClassName + ": " + Module1.HasObject(compiler, name));
        }

        Script* script, compiledScript;
        GoalScript* goal;
        AbilityScript* ability;
        BuildingAbilityScript* building;
        DisasterScript* disaster;
        DisasterWeightScript* weight;
        UIEventHandlerScript* handler;
        GameplayGoalScript* gameplay;
        Console.WriteLine("CreateScript Script: " + Module1.CreateScript(compiler, name, &script));
        Console.WriteLine("CreateScript GoalScript: " + Module1.CreateScript(compiler, name, &goal));
        Console.WriteLine("CreateScript AbilityScript: " + Module1.CreateScript(compiler, name, &ability));
        Console.WriteLine("CreateScript BuildingAbilityScript: " + Module1.CreateScript(compiler, name, &building));
        Console.WriteLine("CreateScript DisasterScript: " + Module1.CreateScript(compiler, name, &disaster));
        Console.WriteLine("CreateScript DisasterWeightScript: " + Module1.CreateScript(compiler, name, &weight));
        Console.WriteLine("CreateScript UIEventHandlerScript: " + Module1.CreateScript(compiler, name, &handler));
        Console.WriteLine("CreateScript GameplayGoalScript: " + Module1.CreateScript(compiler, name, &gameplay));
        // This overload gets the file list again along with the class name; its script is then run
        // and torn down like the first one.
        Console.WriteLine("CreateScript from the files: " + Module1.CreateScript(compiler, files, inFiles.Length, name, &compiledScript));

        // The game runs a Script through the handle in its Impl.
        if (script != null)
        {
            Module1.ScriptFromHandle(*(ScriptObjectHandle**)script).Run();
            // The Impl is deleted before the Script because its address is read from the Script's
            // first word; deleting the Script first would make that read touch freed memory.
            Module1.DeleteScriptImpl(*(Script.Impl**)script, 1u);
            Module1.delete(script);
        }
        if (compiledScript != null)
        {
            Module1.ScriptFromHandle(*(ScriptObjectHandle**)compiledScript).Run();
            Module1.DeleteScriptImpl(*(Script.Impl**)compiledScript, 1u);
            Module1.delete(compiledScript);
        }
        if (goal != null)
        {
            TalviNex.SC5M.GoalData data = new TalviNex.SC5M.GoalData(goal);
            data.PreSubgoalUpdate = true;
            data.PostSubgoalUpdate = false;
            data.PreAndPostCallDelay = 250u;
            Console.WriteLine("GoalData: pre " + data.PreSubgoalUpdate + ", post " + data.PostSubgoalUpdate + ", delay " + data.PreAndPostCallDelay);
            // The same three values are read straight from the native struct, so this line can be
            // compared with the GoalData line above.
            Console.WriteLine("GoalScript: pre " + goal->preSubgoal + ", post " + goal->postSubgoal + ", delay " + goal->mPrePostCallDelay);
            Module1.DeleteGoalScript(goal, 1u);
        }
        if (ability != null)
        {
            Module1.DestroyAbilityScript(ability, 1u);
        }
        if (building != null)
        {
            Module1.DestroyBuildingAbilityScript(building, 1u);
        }
        if (handler != null)
        {
            Module1.DeleteEventHandlerScript(handler, 1u);
        }
        // The module has no destructor for these three kinds: free the handle in the Impl, the
        // Impl and the object.
        foreach (void* other in new void*[] { disaster, weight, gameplay })
        {
            if (other != null)
            {
                // The handle is the first word of the Impl, which is the object's first word. It
                // is freed before the Impl is deleted, because reading it needs the Impl.
                GCHandle.FromIntPtr(new IntPtr(**(void***)other)).Free();
                Module1.delete(*(void**)other);
                Module1.delete(other);
            }
        }

        Module1.DestroyScriptCompiler(compiler);
        // The compiler's storage came from Module1.@new(4u), so it is freed with delete after its
        // destructor runs.
        Module1.delete(compiler);
        for (int i = 0; i < inFiles.Length; i++)
        {
            Marshal.FreeHGlobal((IntPtr)files[i]);
        }
        // The array is freed only after the loop has read every path pointer from it.
        Module1.delete(files);
        Marshal.FreeHGlobal((IntPtr)name);
    }
}
