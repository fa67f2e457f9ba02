using System;

internal static unsafe class Events
{
    internal static void Run()
    {
    }
}
