/*
 * Tests script compilation end to end. C# source is written to a temporary .cs file and its path
 * is passed as a wide-string array to a native ScriptCompiler. A named class is then instantiated
 * into a native Script or GoalScript whose handle resolves to the managed object. Hello implements
 * both script interfaces and sets AppDomain data when run, so execution is observable without a
 * game. Failure paths must return false and leave the out pointers null.
 */
using System;
using System.IO;
using TalviNex.SC5;
using Xunit;

namespace Tests
{
    public unsafe class ScriptCompilerTests
    {
        private const string Hello = "public class Hello : TalviNex.SC5M.IScript, TalviNex.SC5M.IGoalScript { public void Run() { System.AppDomain.CurrentDomain.SetData(\"ran\", \"yes\"); } }";

        /// <summary>
        /// Appends .cs to a fresh temp name and writes the source there, giving the compiler a path
        /// with a source extension.
        /// </summary>
        private static string Mod(string inSource)
        {
            string path = Path.GetTempFileName() + ".cs";
            File.WriteAllText(path, inSource);
            return path;
        }

        [Fact]
        public void CompiledScriptIsCreatedAndRuns()
        {
            ScriptCompiler* compiler = Module1.ConstructScriptCompiler((ScriptCompiler*)Module1.@new(4u));
            char** files = stackalloc char*[1];
            Script* script;
            // fixed pins the strings so the raw char pointers stay valid during the native calls;
            // files[0] must not be read after the block ends.
            fixed (char* file = Mod(Hello))
            fixed (char* name = "Hello")
            {
                files[0] = file;
                Assert.True(Module1.Compile(compiler, files, 1));
                Assert.True(Module1.HasObject(compiler, name));
                Assert.True(Module1.CreateScript(compiler, name, &script));
            }
            // The Script's first word is its object handle; resolving it gives the managed Hello
            // instance, whose Run sets the "ran" data checked next.
            Module1.GetScriptHandleTarget(*(ScriptObjectHandle**)script).Run();
            Assert.Equal("yes", AppDomain.CurrentDomain.GetData("ran"));
            // Teardown runs inward to outward: the script's implementation, then the script block,
            // then the compiler's contents, then the compiler's allocation.
            Module1.DeleteScriptImpl(*(Script.Impl**)script, 1u);
            Module1.delete(script);
            Module1.DestroyScriptCompiler(compiler);
            Module1.delete(compiler);
        }

        [Fact]
        public void GoalDataReadsAndWritesTheCreatedGoalScript()
        {
            char** files = stackalloc char*[1];
            GoalScript* goal;
            fixed (char* file = Mod(Hello))
            fixed (char* name = "Hello")
            {
                files[0] = file;
                // Uses the shared compiler instance, which ReleaseScriptCompiler below clears back
                // to null.
                Assert.True(Module1.Compile(Module1.GetScriptCompiler(), files, 1));
                Assert.True(Module1.CreateScript(Module1.GetScriptCompiler(), name, &goal));
            }
            TalviNex.SC5M.GoalData data = new TalviNex.SC5M.GoalData(goal);
            Assert.False(data.PreSubgoalUpdate || data.PostSubgoalUpdate);
            data.PreSubgoalUpdate = true;
            data.PreAndPostCallDelay = 250u;
            // GoalData setters write straight into the native GoalScript fields, and the next
            // assert shows its getters read them back live.
            Assert.True(goal->preSubgoal && !goal->postSubgoal && goal->mPrePostCallDelay == 250u);
            goal->postSubgoal = true;
            Assert.True(data.PostSubgoalUpdate);
            Module1.DeleteGoalScript(goal, 1u);
            Assert.NotNull(Module1.GetCompiler());
            Module1.ReleaseScriptCompiler();
            Assert.True(Module1.ScriptCompilerInstance == null);
        }

        [Fact]
        public void CompileErrorsUnknownClassesAndWrongKindsGiveFalse()
        {
            ScriptCompiler* compiler = Module1.ConstructScriptCompiler((ScriptCompiler*)Module1.@new(4u));
            char** files = stackalloc char*[1];
            Script* script;
            AbilityScript* ability;
            fixed (char* good = Mod(Hello))
            fixed (char* bad = Mod("public class Broken {"))
            fixed (char* hello = "Hello")
            fixed (char* missing = "Missing")
            {
                files[0] = good;
                Assert.True(Module1.Compile(compiler, files, 1));
                Assert.False(Module1.CreateScript(compiler, missing, &script));
                // The overload that also takes the file list fails the same way for an unknown
                // class.
                Assert.False(Module1.CreateScript(compiler, files, 1, missing, &script));
                // The class exists but is not of the requested ability kind, so creation fails.
                Assert.False(Module1.CreateScript(compiler, hello, &ability));
                Assert.True(ability == null && script == null);
                files[0] = bad;
                Assert.False(Module1.Compile(compiler, files, 1));
                // After a failed Compile, Hello from the earlier successful compile can no longer
                // be created.
                Assert.False(Module1.CreateScript(compiler, hello, &script));
                Assert.False(Module1.CreateScript(compiler, files, 1, hello, &script));
            }
            Module1.DestroyScriptCompiler(compiler);
            Module1.delete(compiler);
        }
    }
}
