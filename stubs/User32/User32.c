/*
 * Stand-in for the part of user32.dll that the alarm receiver (031 SyteTix) calls through
 * DllImport("User32"): GetGuiResources, whose counts SyteTix logs after each received alarm. A
 * process under Mono on Linux holds no Windows GDI or USER objects, so every count (current or
 * peak, GDI or USER) is 0; Windows also answers 0 when the call fails (no process handle).
 */
#include <stdint.h>

/* DWORD GetGuiResources(HANDLE hProcess, DWORD uiFlags) */
uint32_t GetGuiResources(void *process, uint32_t flags)
{
    (void)process;
    (void)flags;
    return 0;
}
