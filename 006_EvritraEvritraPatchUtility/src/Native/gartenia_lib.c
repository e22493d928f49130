/*
 * gartenia_lib: the patch utility's own native helper, imported by Program.cs as
 * [DllImport("gartenia_lib.dll")] bool AmIAdministrator().
 *
 * This is the POSIX build, loaded by Mono as libgartenia_lib.so from the install folder. Only an
 * administrator may install updates; on this system that is a process whose effective user id is
 * 0. The result is returned as a Win32 BOOL (non-zero for true), which is how the runtime
 * marshals a bool return value.
 */
#include <unistd.h>

int AmIAdministrator(void)
{
    return geteuid() == 0;
}
