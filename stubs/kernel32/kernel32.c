/* Stand-in for kernel32.dll's library loader under Mono on Linux, which has no LoadLibrary:
 * LoadLibrary, GetProcAddress and FreeLibrary, the kernel32 functions that FFMpeg.Helper.NVidiaEnc calls,
 * over dlopen/dlsym/dlclose. Built by 004_FFMpeg/FFMpeg.csproj with gcc and mapped by FFMpeg.dll.config. */
#include <dlfcn.h>

void *LoadLibrary(const char *lpFileName) { return dlopen(lpFileName, RTLD_NOW); }

void *GetProcAddress(void *hModule, const char *procName) { return dlsym(hModule, procName); }

int FreeLibrary(void *hModule) { return dlclose(hModule) == 0; }
