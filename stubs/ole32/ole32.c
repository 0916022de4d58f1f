/*
 * Stand-in for ole32's CoCreateInstance, so that the virtual-server interop runs under Mono on
 * Linux, where there is no COM. Mono finds this library as libole32.so through LD_LIBRARY_PATH.
 * It loads the managed stand-in server named by VIRTUAL_SERVER_STANDIN into the running mono,
 * through the embedding API that /usr/bin/mono exports, and lets its VirtualServerStandIn.Host
 * create the object for the class ID. It is not a COM runtime: nothing else of ole32 is here.
 */
#include <stdint.h>
#include <stdlib.h>
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/class.h>
#include <mono/metadata/object.h>

#define REGDB_E_CLASSNOTREG ((int32_t)0x80040154)
#define E_FAIL ((int32_t)0x80004005)

int32_t CoCreateInstance(const void *clsid, void *outer, uint32_t context, const void *iid, void **object)
{
    const char *path = getenv("VIRTUAL_SERVER_STANDIN");
    MonoAssembly *assembly;
    MonoClass *host;
    MonoMethod *create;
    MonoObject *result, *exception = NULL;
    void *args[3];

    (void)outer;
    (void)context;
    *object = NULL;
    if (path == NULL || (assembly = mono_domain_assembly_open(mono_domain_get(), path)) == NULL)
        return REGDB_E_CLASSNOTREG;
    host = mono_class_from_name(mono_assembly_get_image(assembly), "VirtualServerStandIn", "Host");
    create = host == NULL ? NULL : mono_class_get_method_from_name(host, "Create", 3);
    if (create == NULL)
        return REGDB_E_CLASSNOTREG;
    args[0] = &clsid;
    args[1] = &iid;
    args[2] = &object;
    result = mono_runtime_invoke(create, NULL, args, &exception);
    if (exception != NULL || result == NULL)
        return E_FAIL;
    return *(int32_t *)mono_object_unbox(result);
}
