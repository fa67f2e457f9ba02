using System;

internal static unsafe class Units
{
    internal static void Run()
    {
    }
}
