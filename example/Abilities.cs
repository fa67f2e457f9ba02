using System;

internal static unsafe class Abilities
{
    internal static void Run(string[] inFiles)
    {
    }
}
