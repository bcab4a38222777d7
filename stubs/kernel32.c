/* Stand-in for the two functions of Windows' kernel32 that the library imports
 * (002_ThorlabsMotionControlXA/src/Private/NativeFunctions.cs): LoadLibrary and FreeLibrary,
 * over the dynamic loader. Put next to the assemblies as Kernel32.dll and libkernel32.so, the
 * names .NET probes for "Kernel32.dll" and "kernel32". Build: see stubs/build.sh. */
#include <dlfcn.h>

__attribute__((visibility("default"))) void *LoadLibrary(const char *path)
{
    /* RTLD_GLOBAL and the driver stand-in's soname let later imports by bare name find this copy. */
    return dlopen(path, RTLD_NOW | RTLD_GLOBAL);
}

__attribute__((visibility("default"))) int FreeLibrary(void *module)
{
    return module && dlclose(module) == 0; /* Win32 BOOL */
}
