/*
 * Stand-in for the native Galmenix32/64.dll, the refrigerant, fluid and coil library behind
 * 003's managed wrapper (plain stand-in: it holds no fluid models and no coil data). Its licence
 * check always refuses, and every entry point that needs a licensed library (fluids, data files,
 * coil simulations) answers PK_ERROR_INVALID_LICENSE with a message, through the wrapper's
 * last-error protocol (pkLastError / pkLastMessage / pkClearError, per thread).
 */
#include <stdio.h>
#include <stddef.h>
#include <string.h>
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))
#define PK_SUCCESS 0
#define PK_ERROR_INVALID_LICENSE 104
#define PK_ERROR_FILE_IO 902

static __thread int last_error = PK_SUCCESS;
static __thread char last_message[256] = "";

static void set_error(int code, const char *message)
{
    last_error = code;
    snprintf(last_message, sizeof last_message, "%s", message);
}

static int refuse(void)
{
    set_error(PK_ERROR_INVALID_LICENSE, "Galmenix stand-in: no valid licence has been verified");
    return PK_ERROR_INVALID_LICENSE;
}

/* Size-then-fill protocol: returns the bytes needed including the NUL, and copies when max allows. */
static size_t copy_out(const char *text, char *str, size_t max)
{
    size_t need = strlen(text) + 1;
    if (str && max >= need) memcpy(str, text, need);
    return need;
}

EXPORT size_t pkLastMessage(char *str, size_t max) { return copy_out(last_message, str, max); }
EXPORT int pkLastError(void) { return last_error; }
EXPORT int pkClearError(void) { int e = last_error; last_error = PK_SUCCESS; last_message[0] = 0; return e; }
EXPORT size_t pkCopyright(char *str, size_t max) { return copy_out("Galmenix stand-in (no fluid or coil models)", str, max); }
EXPORT size_t pkVersionString(char *str, size_t max) { return copy_out("1.0.0.0", str, max); }
EXPORT void pkVersion(int *major, int *minor, int *build, int *rev) { *major = 1; *minor = 0; *build = 0; *rev = 0; }
EXPORT int pkRunDiagnosticTests(const char *log) { (void)log; return PK_SUCCESS; }

/* The licence check always refuses. */
EXPORT int pkLicVerify(const char *lpath)
{
    (void)lpath;
    set_error(PK_ERROR_INVALID_LICENSE, "Galmenix stand-in: the licence was refused");
    return PK_ERROR_INVALID_LICENSE;
}

EXPORT void *pkFluidCreate(const char *config) { (void)config; refuse(); return NULL; }
EXPORT void *pkFluidCreateSecondary(int type, double ca) { (void)type; (void)ca; refuse(); return NULL; }
EXPORT int pkFluidFree(void *fluid) { (void)fluid; return PK_SUCCESS; }

EXPORT void *pkDataFileLoad(const char *path, const char *key)
{
    (void)key;
    FILE *f = fopen(path, "rb");
    if (!f) { set_error(PK_ERROR_FILE_IO, "Galmenix stand-in: the data file cannot be opened"); return NULL; }
    fclose(f);
    refuse();
    return NULL;
}
EXPORT int pkDataFileFree(void *dfile) { (void)dfile; return PK_SUCCESS; }
EXPORT intptr_t pkDataFileQueryCoax(void *dfile, void *coax, intptr_t start, intptr_t count)
{
    (void)dfile; (void)coax; (void)start; (void)count; refuse(); return 0;
}

EXPORT void *pkCoaxSimCreate(void *dfile, const char *model, void *ref, void *sec, int flow)
{
    (void)dfile; (void)model; (void)ref; (void)sec; (void)flow; refuse(); return NULL;
}
EXPORT int pkCoaxSimFree(void *sim) { (void)sim; return PK_SUCCESS; }
EXPORT int pkCoaxSimCondPH(void *sim, double *res, double mr, double pr, double hr, double ms, double ts)
{
    (void)sim; (void)res; (void)mr; (void)pr; (void)hr; (void)ms; (void)ts; return refuse();
}
EXPORT int pkCoaxSimEvapPH(void *sim, double *res, double mr, double pr, double hr, double ms, double ts)
{
    (void)sim; (void)res; (void)mr; (void)pr; (void)hr; (void)ms; (void)ts; return refuse();
}
