/*
 * Stand-in for Windows COM activation (ole32.dll CoCreateInstance) for the PRMaster automation server.
 * Mono's Activator.CreateInstance(Type.GetTypeFromCLSID(...)) calls ole32's CoCreateInstance; on Linux
 * there is no COM server registry, so this library asks the managed host PRMasterHost.dll
 * (PRMaster.SerwerPRMaster.Utworz(Guid)) for the server object of that CLSID and hands back its
 * COM-callable IUnknown. Built by PRMasterHost.csproj as libole32.so next to the exe; Mono finds it
 * through LD_LIBRARY_PATH (the import is mscorlib's, which probes no application folder).
 */
typedef struct _MonoDomain MonoDomain;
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

int CoCreateInstance(const void *rclsid, void *pUnkOuter, unsigned int dwClsContext, const void *riid, void **ppv)
{
    int status = 0;
    MonoObject *exc = 0;
    MonoAssembly *assembly = mono_assembly_load(mono_assembly_name_new("PRMasterHost"), 0, &status);
    if (!assembly)
        return REGDB_E_CLASSNOTREG;
    MonoClass *klass = mono_class_from_name(mono_assembly_get_image(assembly), "PRMaster", "SerwerPRMaster");
    MonoMethod *method = klass ? mono_class_get_method_from_name(klass, "Utworz", 1) : 0;
    if (!method)
        return REGDB_E_CLASSNOTREG;
    void *args[1] = { (void *)rclsid };
    MonoObject *result = mono_runtime_invoke(method, 0, args, &exc);
    if (exc || !result)
        return REGDB_E_CLASSNOTREG;
    *ppv = *(void **)mono_object_unbox(result);
    return *ppv ? 0 : REGDB_E_CLASSNOTREG;
}
