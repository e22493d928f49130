/*
 * Stand-in for kernel32.dll's GetNativeSystemInfo, which the patch utility reads for the
 * processor architecture of a manifest's <Platform> check. It fills the Windows SYSTEM_INFO layout
 * from this machine: the architecture from uname, page size and processors from sysconf, and the
 * processor family, model and stepping from /proc/cpuinfo.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>
#include <sys/utsname.h>

#define PROCESSOR_ARCHITECTURE_INTEL 0
#define PROCESSOR_ARCHITECTURE_ARM 5
#define PROCESSOR_ARCHITECTURE_AMD64 9
#define PROCESSOR_ARCHITECTURE_ARM64 12
#define PROCESSOR_ARCHITECTURE_UNKNOWN 0xFFFF

typedef struct {
    uint16_t wProcessorArchitecture;
    uint16_t wReserved;
    uint32_t dwPageSize;
    void *lpMinimumApplicationAddress;
    void *lpMaximumApplicationAddress;
    uintptr_t dwActiveProcessorMask;
    uint32_t dwNumberOfProcessors;
    uint32_t dwProcessorType;
    uint32_t dwAllocationGranularity;
    uint16_t wProcessorLevel;
    uint16_t wProcessorRevision;
} SYSTEM_INFO;

/* Value of "name : value" in /proc/cpuinfo for the first processor, or -1. */
static long cpuinfo_value(const char *name)
{
    char line[256];
    long value = -1;
    size_t len = strlen(name);
    FILE *f = fopen("/proc/cpuinfo", "r");

    if (f == NULL)
        return -1;
    while (fgets(line, sizeof(line), f)) {
        if (strncmp(line, name, len) == 0 && (line[len] == ' ' || line[len] == '\t' || line[len] == ':')) {
            char *colon = strchr(line, ':');
            if (colon && sscanf(colon + 1, "%ld", &value) == 1)
                break;
        }
    }
    fclose(f);
    return value;
}

void GetNativeSystemInfo(SYSTEM_INFO *info)
{
    struct utsname u;
    long cpus = sysconf(_SC_NPROCESSORS_ONLN);
    long family = cpuinfo_value("cpu family");
    long model = cpuinfo_value("model");
    long stepping = cpuinfo_value("stepping");
    long i;

    memset(info, 0, sizeof(*info));
    info->wProcessorArchitecture = PROCESSOR_ARCHITECTURE_UNKNOWN;
    if (uname(&u) == 0) {
        if (strcmp(u.machine, "x86_64") == 0)
            info->wProcessorArchitecture = PROCESSOR_ARCHITECTURE_AMD64;
        else if (u.machine[0] == 'i' && strcmp(u.machine + 2, "86") == 0)
            info->wProcessorArchitecture = PROCESSOR_ARCHITECTURE_INTEL;
        else if (strcmp(u.machine, "aarch64") == 0)
            info->wProcessorArchitecture = PROCESSOR_ARCHITECTURE_ARM64;
        else if (strncmp(u.machine, "arm", 3) == 0)
            info->wProcessorArchitecture = PROCESSOR_ARCHITECTURE_ARM;
    }
    info->dwPageSize = (uint32_t)sysconf(_SC_PAGESIZE);
    /* Windows reserves the lowest and highest 64 KB of the user address space. */
    info->lpMinimumApplicationAddress = (void *)(uintptr_t)0x10000;
    info->lpMaximumApplicationAddress = (void *)(sizeof(void *) == 8 ? (uintptr_t)0x7FFFFFFEFFFF : (uintptr_t)0x7FFEFFFF);
    info->dwNumberOfProcessors = cpus > 0 ? (uint32_t)cpus : 1;
    for (i = 0; i < (long)info->dwNumberOfProcessors && i < (long)(8 * sizeof(uintptr_t)); i++)
        info->dwActiveProcessorMask |= (uintptr_t)1 << i;
    info->dwProcessorType = info->wProcessorArchitecture == PROCESSOR_ARCHITECTURE_AMD64 ? 8664 : 586;
    info->dwAllocationGranularity = 0x10000;
    info->wProcessorLevel = family > 0 ? (uint16_t)family : 0;
    info->wProcessorRevision = (uint16_t)(((model > 0 ? model : 0) << 8) | (stepping > 0 ? stepping : 0));
}
