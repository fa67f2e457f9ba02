// The game's stand-in. The real host is a 32-bit native game that loads this framework and calls
// Module1 from its own code; this program plays that part and no more: it compiles the mod
// sources it is given and creates their scripts, lays out native units and reads them through the
// list classes, sends goal events and hands abilities to the scripts, printing what comes back.
using System;

internal static class Program
{
    private static int Main(string[] inArgs)
    {
        if (inArgs.Length < 2)
        {
            Console.Error.WriteLine("usage: Example.exe <mod source files...> <class name>");
            return 1;
        }
        string[] files = new string[inArgs.Length - 1];
        Array.Copy(inArgs, files, files.Length);
        string className = inArgs[inArgs.Length - 1];

        Scripts.Run(files, className);
        Units.Run();
        Events.Run();
        Abilities.Run(files);
        return 0;
    }
}
