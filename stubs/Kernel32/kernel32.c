/*
 * Stand-in for the Windows kernel32.dll loader calls (LoadLibrary, GetProcAddress, FreeLibrary) on Linux.
 * LoadLibrary("X.dll") opens the library Mono itself would use for DllImport("X.dll") from the same
 * folder: libX.so beside this library (the exe's folder, where Windows looks first); a name with a
 * slash is opened as given.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

void *LoadLibrary(const char *name)
{
    char path[4096];
    Dl_info self;
    if (name == NULL)
        return NULL;
    if (strchr(name, '/') != NULL)
        return dlopen(name, RTLD_NOW);
    if (dladdr((void *)LoadLibrary, &self) == 0 || self.dli_fname == NULL)
        return NULL;
    const char *slash = strrchr(self.dli_fname, '/');
    int dir = slash ? (int)(slash - self.dli_fname) : 1;
    int len = (int)strlen(name);
    if (len > 4 && strcasecmp(name + len - 4, ".dll") == 0)
        len -= 4;
    snprintf(path, sizeof path, "%.*s/lib%.*s.so", dir, slash ? self.dli_fname : ".", len, name);
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *procName)
{
    return module ? dlsym(module, procName) : NULL;
}

int FreeLibrary(void *module)
{
    return module && dlclose(module) == 0;
}
