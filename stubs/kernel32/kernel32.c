/* Stand-in for the two kernel32 functions the program calls (NativeMethods.cs), for Mono on
   Linux. The program's .config maps kernel32.dll to this library. */
#include <stdint.h>
#include <sys/statvfs.h>

static uint32_t executionState;

/* Remembers the flags and returns the previous ones, as Windows does. */
uint32_t SetThreadExecutionState(uint32_t flags)
{
    uint32_t previous = executionState;
    executionState = flags;
    return previous;
}

/* Free and total bytes of the file system holding dir; 0 and all outs 0 when it fails. */
int GetDiskFreeSpaceEx(const char *dir, uint64_t *freeToCaller, uint64_t *total, uint64_t *totalFree)
{
    struct statvfs s;
    *freeToCaller = *total = *totalFree = 0;
    if (statvfs(dir, &s) != 0)
        return 0;
    *freeToCaller = (uint64_t)s.f_bavail * s.f_frsize;
    *total = (uint64_t)s.f_blocks * s.f_frsize;
    *totalFree = (uint64_t)s.f_bfree * s.f_frsize;
    return 1;
}
