using System;
using System.Runtime.InteropServices;

/// <summary>
/// kernel32 calls: keep the system and display awake during a run, and the free disk space for a
/// backup. Under Mono a dllmap in the program's .config sends them to the stand-in library.
/// </summary>
internal static class NativeMethods
{
    [Flags]
    internal enum ExecutionState : uint
    {
        SystemRequired = 0x1,
        DisplayRequired = 0x2,
        Continuous = 0x80000000
    }

    [DllImport("kernel32.dll")]
    internal static extern ExecutionState SetThreadExecutionState(ExecutionState flags);

    // Auto: the wide function on Windows, a UTF-8 path for the stand-in elsewhere.
    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool GetDiskFreeSpaceEx(string directory, out ulong freeBytesAvailable, out ulong totalBytes, out ulong totalFreeBytes);
}
