using System;

internal static unsafe class Scripts
{
    internal static void Run(string[] inFiles, string inClassName)
    {
    }
}
