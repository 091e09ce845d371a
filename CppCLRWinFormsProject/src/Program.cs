/*
 * Runs Module1.main and returns its result as the exit code.
 */
using System;

internal static class Program
{
    [STAThread]
    private static int Main()
    {
        return Module1.main();
    }
}
