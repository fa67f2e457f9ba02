using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Reflection;
using Microsoft.CSharp;

namespace TalviNex.Script
{
    /// <summary>
    /// Compiles the mods' C# source files in memory, against this framework's assembly so that the
    /// mods can implement its script interfaces.
    /// </summary>
    public class Compiler
    {
        /// <summary>
        /// Returns the compiled assembly, or null when the sources do not compile; each error goes
        /// to Trace.
        /// </summary>
        public Assembly Compile(string[] inFiles)
        {
            CompilerParameters parameters = new CompilerParameters();
            parameters.GenerateInMemory = true;
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Core.dll");
            parameters.ReferencedAssemblies.Add(typeof(Compiler).Assembly.Location);
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromFile(parameters, inFiles);
                if (results.Errors.HasErrors)
                {
                    foreach (CompilerError error in results.Errors)
                    {
                        Trace.WriteLine(error.ToString());
                    }
                    return null;
                }
                return results.CompiledAssembly;
            }
        }
    }
}
