/*
 * Stand-in for Windows COM activation (ole32.dll CoCreateInstance) of the TAPI object (CLSID_TAPI, tapi3.dll).
 * CyvoVia.Tapi3's TTapi.Initialize calls CoCreateInstance; this library, found through LD_LIBRARY_PATH as Windows finds
 * a registered server, loads Tapi3Stub.dll from its own folder and asks Tapi3.ObiektTapi.Utworz(clsid, iid, out object)
 * for the object and the HRESULT. Built by Tapi3.csproj as libole32.so into that project's output folder only.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <string.h>

typedef struct _MonoAssembly MonoAssembly;
typedef struct _MonoAssemblyName MonoAssemblyName;
typedef struct _MonoImage MonoImage;
typedef struct _MonoClass MonoClass;
typedef struct _MonoMethod MonoMethod;
typedef struct _MonoObject MonoObject;

extern MonoAssemblyName *mono_assembly_name_new(const char *name);
extern MonoAssembly *mono_assembly_load(MonoAssemblyName *aname, const char *basedir, int *status);
extern MonoImage *mono_assembly_get_image(MonoAssembly *assembly);
extern MonoClass *mono_class_from_name(MonoImage *image, const char *name_space, const char *name);
extern MonoMethod *mono_class_get_method_from_name(MonoClass *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

#define REGDB_E_CLASSNOTREG 0x80040154
#define CLASS_E_NOAGGREGATION 0x80040110

int CoCreateInstance(const void *rclsid, void *pUnkOuter, unsigned int dwClsContext, const void *riid, void **ppv)
{
    Dl_info info;
    char folder[4096];
    int status = 0;
    MonoObject *exc = 0;
    *ppv = 0;
    if (pUnkOuter)
        return CLASS_E_NOAGGREGATION;
    if (!dladdr((void *)CoCreateInstance, &info) || strlen(info.dli_fname) >= sizeof folder)
        return REGDB_E_CLASSNOTREG;
    strcpy(folder, info.dli_fname);
    MonoAssembly *assembly = mono_assembly_load(mono_assembly_name_new("Tapi3Stub"), dirname(folder), &status);
    MonoClass *klass = assembly ? mono_class_from_name(mono_assembly_get_image(assembly), "Tapi3", "ObiektTapi") : 0;
    MonoMethod *method = klass ? mono_class_get_method_from_name(klass, "Utworz", 3) : 0;
    if (!method)
        return REGDB_E_CLASSNOTREG;
    void *args[3] = { (void *)rclsid, (void *)riid, ppv };
    MonoObject *result = mono_runtime_invoke(method, 0, args, &exc);
    if (exc || !result)
        return REGDB_E_CLASSNOTREG;
    return *(int *)mono_object_unbox(result);
}
