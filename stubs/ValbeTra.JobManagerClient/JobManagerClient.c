/*
 * Stand-in for ValbeTra.JobManagerClient.dll, the native client through which
 * ValbeTra.JobManagerClientWrapper drives the outside air-handler selection program.
 * Plain stand-in: no selection program runs. Every call is answered at once through the
 * registered callbacks: a created or edited item is saved with a small three-section unit
 * (access, supply fan, chilled-water coil) whose performance payload is computed from the
 * item's product type and altitude; printouts are listed from a fixed set, and each printout
 * asked for is written as a small text document. Payloads use the PerformanceData.proto wire
 * format; paths given with backslashes are read with '/'.
 */
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))
#define S(x) ((x) ? (x) : "")

typedef void (*SaveItemEvent)(const char *unitTag, int32_t unitQuantity, double unitListPrice, const char *version,
                              const uint8_t *data, int32_t dataSize, int32_t unitSelected, const uint8_t *perf,
                              int32_t perfSize, int32_t electricalSelected, int32_t hasFan);
typedef void (*VoidEvent)(void);
typedef void (*BlobEvent)(const uint8_t *data, int32_t size);
typedef void (*PrintoutEvent)(const char *id, const char *printout);

static SaveItemEvent itemSaved, itemSavedAndClosed, itemAutoSaved;
static VoidEvent itemClosed, programClosed, programOpened;
static BlobEvent printItemsCompleted, availablePrintouts;
static PrintoutEvent printoutStarted, printoutFinished;

static const char *PROGRAM_VERSION = "1.1.53.0";

/* ---- protobuf wire format: a growing buffer and a field reader ---- */
typedef struct { uint8_t *p; size_t n, cap; } buf;

static void put(buf *b, const void *d, size_t n)
{
    if (b->n + n > b->cap) { b->cap = (b->n + n) * 2 + 64; b->p = realloc(b->p, b->cap); }
    memcpy(b->p + b->n, d, n);
    b->n += n;
}
static void put_varint(buf *b, uint64_t v)
{
    do { uint8_t c = (v & 0x7f) | (v > 0x7f ? 0x80 : 0); put(b, &c, 1); v >>= 7; } while (v);
}
static void put_enum(buf *b, int f, uint64_t v) { put_varint(b, (uint64_t)f << 3); put_varint(b, v); }
static void put_double(buf *b, int f, double v) { put_varint(b, ((uint64_t)f << 3) | 1); put(b, &v, 8); }
static void put_bytes(buf *b, int f, const void *d, size_t n) { put_varint(b, ((uint64_t)f << 3) | 2); put_varint(b, n); put(b, d, n); }
static void put_str(buf *b, int f, const char *s) { put_bytes(b, f, s, strlen(s)); }
static void put_msg(buf *b, int f, buf *m) { put_bytes(b, f, m->p, m->n); free(m->p); memset(m, 0, sizeof *m); }

typedef struct { const uint8_t *p; size_t n, i; } rd;

/* Reads the next field; varints land in *v, length-delimited fields in *d / *len. */
static int next_field(rd *r, int *f, const uint8_t **d, size_t *len, uint64_t *v)
{
    uint64_t key = 0, x;
    for (int s = 0; r->i < r->n; s += 7) { uint8_t c = r->p[r->i++]; key |= (uint64_t)(c & 0x7f) << s; if (!(c & 0x80)) goto have_key; }
    return 0;
have_key:
    *f = (int)(key >> 3);
    switch (key & 7) {
    case 0: x = 0; for (int s = 0; r->i < r->n; s += 7) { uint8_t c = r->p[r->i++]; x |= (uint64_t)(c & 0x7f) << s; if (!(c & 0x80)) break; } *v = x; return 1;
    case 1: r->i += 8; return r->i <= r->n;
    case 5: r->i += 4; return r->i <= r->n;
    case 2: x = 0; for (int s = 0; r->i < r->n; s += 7) { uint8_t c = r->p[r->i++]; x |= (uint64_t)(c & 0x7f) << s; if (!(c & 0x80)) break; }
        if (r->i + x > r->n) return 0;
        *d = r->p + r->i; *len = (size_t)x; r->i += x; return 1;
    default: return 0;
    }
}

static char *dup_n(const uint8_t *d, size_t n) { char *s = malloc(n + 1); memcpy(s, d, n); s[n] = 0; return s; }

/* ---- the unit: a text record of the item and its performance payload ---- */
static char *unit_text(const char *tag, const char *product, double altitude, int quantity)
{
    char *s = malloc(strlen(tag) + strlen(product) + 128);
    sprintf(s, "tag=%s\nproduct=%s\naltitude=%g\nquantity=%d\n", tag, product, altitude, quantity);
    return s;
}

/* Value of "key=" in a unit text record, or NULL. */
static char *unit_value(const uint8_t *data, size_t n, const char *key)
{
    size_t k = strlen(key);
    for (size_t i = 0; i < n; ) {
        size_t e = i; while (e < n && data[e] != '\n') e++;
        if (e - i > k && memcmp(data + i, key, k) == 0 && data[i + k] == '=') return dup_n(data + i + k + 1, e - i - k - 1);
        i = e + 1;
    }
    return NULL;
}

static void spectrum(buf *b, int f, double lwa)
{
    static const double aweight[8] = { -26.2, -16.1, -8.6, -3.2, 0, 1.2, 1.0, -1.1 };
    buf s = {0};
    for (int i = 0; i < 8; i++) put_double(&s, i + 1, lwa - aweight[i] - 6.0 - 1.5 * i);
    put_double(&s, 9, lwa);
    put_msg(b, f, &s);
}

static void component(buf *b, int f, double volume, double pressureDrop, double weight, double lwa, const char *description)
{
    buf c = {0};
    put_double(&c, 1, volume);
    put_double(&c, 3, pressureDrop);
    put_double(&c, 5, weight);
    spectrum(&c, 6, lwa);
    put_str(&c, 7, description);
    put_msg(b, f, &c);
}

static void air(buf *b, int f, double db, double wb, double rh)
{
    buf a = {0};
    put_double(&a, 1, db); put_double(&a, 2, wb); put_double(&a, 3, rh);
    put_msg(b, f, &a);
}

/* Builds the PerformanceData payload and the unit's weight for a product at an altitude (ft). */
static buf performance(const char *product, double altitude, double *weightOut)
{
    const double volume = 2.5;                                      /* m3/s design airflow */
    double rho = 1.2041 * pow(1 - 2.25577e-5 * altitude * 0.3048, 5.25588);
    double ratio = rho / 1.2041;
    double staticP = 650 * ratio, dynamicP = 100 * ratio, totalP = staticP + dynamicP, eff = 0.68;
    double absorbed = volume * totalP / eff / 1000;                 /* kW */
    static const double motors[] = { 1.5, 2.2, 3, 4, 5.5, 7.5, 11, 15, 18.5, 22, 30 };
    double motor = motors[10];
    for (int i = 0; i < 11; i++) if (motors[i] >= absorbed * 1.15) { motor = motors[i]; break; }
    double lwa = 40 + 10 * log10(volume) + 20 * log10(totalP);
    double duty = rho * volume * 1.006 * (26.7 - 12.8);            /* kW sensible */
    double wPlenum = 120, wFan = 380 + 20 * motor, wCoil = 250 + 2 * duty;
    char text[256];

    buf ahu = {0}, d = {0}, s = {0}, t = {0}, u = {0};
    /* access (plenum) section */
    component(&s, 1, volume, 15 * ratio, wPlenum, lwa - 10, "Access section");
    put_msg(&d, 1, &s); put_msg(&ahu, 1, &d);
    /* supply fan */
    snprintf(text, sizeof text, "%s supply fan", product);
    component(&s, 1, volume, 0, wFan, lwa, text);
    put_enum(&s, 2, 1);                                             /* FANTYPE_PLENUM_H */
    put_str(&s, 3, "Plenum fan");
    put_enum(&s, 4, 29);                                            /* FANSUPPLIER_GREENHECK */
    put_double(&s, 5, eff * 100); put_double(&s, 6, absorbed);
    put_double(&s, 7, 1600); put_double(&s, 8, 2200);
    put_double(&s, 10, staticP); put_double(&s, 11, dynamicP); put_double(&s, 12, totalP);
    spectrum(&s, 13, lwa + 3); spectrum(&s, 14, lwa + 5);
    put_enum(&s, 15, 1);                                            /* MOTORPOLE_FOURPOLE */
    put_double(&s, 16, 1450); put_double(&s, 17, motor);
    put_double(&s, 18, motor * 1000 / (sqrt(3) * 400 * 0.85 * 0.9)); put_double(&s, 19, 90);
    put_enum(&s, 20, 100);
    put_str(&s, 23, "4 pole"); put_str(&s, 24, "Fan supplier");
    put_msg(&d, 11, &s); put_msg(&ahu, 1, &d);
    /* chilled-water coil */
    component(&t, 1, volume, 120 * ratio, wCoil, lwa - 15, "Cooling coil");
    put_double(&t, 2, volume / 1.0);                               /* face velocity over 1 m2 */
    put_msg(&s, 1, &t);
    air(&u, 1, 26.7, 19.4, 51); air(&u, 2, 12.8, 12.2, 93);
    put_double(&u, 3, duty); put_enum(&u, 4, 2);                    /* DENSITYTYPE_ENTERING */
    put_double(&u, 5, rho); put_double(&u, 6, 1.006); put_double(&u, 7, volume);
    put_msg(&t, 1, &u); put_double(&t, 2, 95 * ratio);
    put_msg(&s, 2, &t);
    put_double(&t, 1, duty / (4.19 * 5)); put_double(&t, 2, 7); put_double(&t, 3, 12);
    put_double(&t, 4, 60); put_double(&t, 5, 1.2); put_double(&t, 6, 35);
    put_msg(&s, 3, &t);
    put_msg(&d, 21, &s); put_msg(&ahu, 1, &d);

    *weightOut = wPlenum + wFan + wCoil;
    put_double(&ahu, 2, *weightOut);
    buf perf = {0};
    put_msg(&perf, 2, &ahu);
    return perf;
}

static void save_unit(SaveItemEvent cb, const char *tag, int quantity, const char *product, double altitude)
{
    double weight;
    buf perf = performance(product, altitude, &weight);
    char *data = unit_text(tag, product, altitude, quantity);
    if (cb) cb(tag, quantity, 12000 + 15 * weight, PROGRAM_VERSION, (const uint8_t *)data, (int32_t)strlen(data), 1,
               perf.p, (int32_t)perf.n, 0, 1);
    free(data);
    free(perf.p);
}

/* ---- files ---- */
static char *unix_path(const char *p)
{
    char *s = strdup(p ? p : "");
    for (char *c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static void make_dirs(const char *dir)
{
    char *s = strdup(dir);
    for (char *c = s + 1; *c; c++) if (*c == '/') { *c = 0; mkdir(s, 0777); *c = '/'; }
    mkdir(s, 0777);
    free(s);
}

/* ---- exports ---- */
EXPORT void Factory_Init(void)
{
    itemSaved = itemSavedAndClosed = itemAutoSaved = NULL;
    itemClosed = programClosed = programOpened = NULL;
    printItemsCompleted = availablePrintouts = NULL;
    printoutStarted = printoutFinished = NULL;
}

EXPORT int32_t SetItemSavedCallback(SaveItemEvent cb) { itemSaved = cb; return 1; }
EXPORT int32_t SetItemClosedCallback(VoidEvent cb) { itemClosed = cb; return 1; }
EXPORT int32_t SetItemSavedAndClosedCallback(SaveItemEvent cb) { itemSavedAndClosed = cb; return 1; }
EXPORT int32_t SetItemAutoSavedCallback(SaveItemEvent cb) { itemAutoSaved = cb; return 1; }
EXPORT int32_t SetWintadsClosedCallback(VoidEvent cb) { programClosed = cb; return 1; }
EXPORT int32_t SetWintadsOpenedCallback(VoidEvent cb) { programOpened = cb; return 1; }
EXPORT int32_t SetPrintItemsCompletedCallback(BlobEvent cb) { printItemsCompleted = cb; return 1; }
EXPORT int32_t SetAvailablePrintoutsCallback(BlobEvent cb) { availablePrintouts = cb; return 1; }
EXPORT int32_t SetPrintoutStartedCallback(PrintoutEvent cb) { printoutStarted = cb; return 1; }
EXPORT int32_t SetPrintoutFinishedCallback(PrintoutEvent cb) { printoutFinished = cb; return 1; }

/* The returned text is freed by the caller's marshaller (free). */
EXPORT char *Initialise(const char *activationCode)
{
    if (programOpened) programOpened();
    return strdup("");
}

/* A new unit: saved under a tag made from the product type, then the program window closes. */
EXPORT void CreateItem(const char *productType, double altitude)
{
    productType = S(productType);
    char *tag = malloc(strlen(productType) + 3);
    sprintf(tag, "%s-1", productType);
    save_unit(itemSaved, tag, 1, productType, altitude);
    if (itemClosed) itemClosed();
    free(tag);
}

/* An existing unit: keeps the tag and quantity of its data, recomputed for the given product and altitude. */
EXPORT void EditItem(const char *productType, double altitude, const uint8_t *bytes, int32_t size)
{
    productType = S(productType);
    char *tag = unit_value(bytes, size > 0 ? size : 0, "tag");
    char *qty = unit_value(bytes, size > 0 ? size : 0, "quantity");
    save_unit(itemSavedAndClosed, tag ? tag : productType, qty ? atoi(qty) : 1, productType, altitude);
    free(tag);
    free(qty);
}

static const char *PRINTOUTS[][3] = {
    { "Submittal report", "Pdf", "Docx" }, { "Fan curve", "Pdf", NULL }, { "Sketch", "Pdf", NULL },
    { "2-D dwg", "Show ends", NULL }, { "3-D dwg", NULL, NULL },
};

EXPORT void GetAvailablePrintouts(void)
{
    buf all = {0}, one = {0};
    for (size_t i = 0; i < sizeof PRINTOUTS / sizeof PRINTOUTS[0]; i++) {
        put_str(&one, 1, PRINTOUTS[i][0]);
        for (int o = 1; o < 3; o++) if (PRINTOUTS[i][o]) put_str(&one, 2, PRINTOUTS[i][o]);
        put_msg(&all, 1, &one);
    }
    if (availablePrintouts) availablePrintouts(all.p ? all.p : (const uint8_t *)"", (int32_t)all.n);
    free(all.p);
}

typedef struct { const char *jobName, *jobNumber, *salesContact, *repContact, *repOrganisation, *submittalStatus; } job;

/* Writes one document per required printout of one unit; adds a CompletedPrintout to *done. */
static void print_unit(const job *j, const char *id, const char *folder, const uint8_t *unit, size_t unitSize,
                       const uint8_t *required, size_t requiredSize, buf *done)
{
    buf c = {0};
    char *dir = unix_path(folder);
    make_dirs(dir);
    put_str(&c, 1, id);
    rd r = { required, requiredSize, 0 };
    int f; const uint8_t *d; size_t n; uint64_t v;
    while (next_field(&r, &f, &d, &n, &v)) {
        if (f != 1) continue;                                       /* RequiredPrintout.requiredPrintouts */
        char *name = NULL, options[256] = "";
        rd p = { d, n, 0 }; const uint8_t *pd; size_t pn; int pf;
        while (next_field(&p, &pf, &pd, &pn, &v)) {
            if (pf == 1) { free(name); name = dup_n(pd, pn); }
            else if (pf == 2 && strlen(options) + pn + 3 < sizeof options) { strcat(options, options[0] ? ", " : ""); strncat(options, (const char *)pd, pn); }
        }
        if (!name) continue;
        if (printoutStarted) printoutStarted(id, name);
        char *path = malloc(strlen(dir) + strlen(name) + 8);
        sprintf(path, "%s/%s.txt", dir, name);
        FILE *out = fopen(path, "wb");
        if (out) {
            fprintf(out, "%s\nJob: %s %s\nSales contact: %s\nRepresentative: %s, %s\nStatus: %s\nOptions: %s\n\n",
                    name, j->jobNumber, j->jobName, j->salesContact, j->repContact, j->repOrganisation, j->submittalStatus, options);
            fwrite(unit, 1, unitSize, out);
            fclose(out);
            put_str(&c, 2, path);
        } else {
            char err[512];
            snprintf(err, sizeof err, "%s: cannot write %s", name, path);
            put_str(&c, 3, err);
        }
        if (printoutFinished) printoutFinished(id, name);
        free(path);
        free(name);
    }
    put_msg(done, 1, &c);
    free(dir);
}

static void completed(buf *done)
{
    if (printItemsCompleted) printItemsCompleted(done->p ? done->p : (const uint8_t *)"", (int32_t)done->n);
    free(done->p);
}

/* Each RequiredPrintout entry: 1 printouts, 2 id, 3 folderPath, 4 open after, 5 unit data. */
static void print_entries(const job *j, const char *folder, const char *id, const uint8_t *printouts, int32_t printoutsSize,
                          const uint8_t *units, int32_t unitsSize, int framed)
{
    buf done = {0};
    rd r = { printouts, printoutsSize > 0 ? (size_t)printoutsSize : 0, 0 };
    size_t at = 0;
    int f; const uint8_t *d; size_t n; uint64_t v;
    while (next_field(&r, &f, &d, &n, &v)) {
        if (f != 1) continue;
        const uint8_t *unit = units; size_t unitSize = unitsSize > 0 ? (size_t)unitsSize : 0;
        if (framed) {                                               /* next [int32 length][bytes] unit */
            int32_t len = 0;
            if (at + 4 <= unitSize) { memcpy(&len, units + at, 4); }
            unit = units + at + 4; unitSize = (at + 4 + (size_t)len <= unitSize && len > 0) ? (size_t)len : 0;
            at += 4 + unitSize;
        }
        char *eid = NULL, *efolder = NULL;
        rd e = { d, n, 0 }; const uint8_t *ed; size_t en; int ef;
        while (next_field(&e, &ef, &ed, &en, &v)) {
            if (ef == 2 && en) { free(eid); eid = dup_n(ed, en); }
            else if (ef == 3 && en) { free(efolder); efolder = dup_n(ed, en); }
            else if (ef == 5 && en) { unit = ed; unitSize = en; }
        }
        print_unit(j, eid ? eid : id, efolder ? efolder : folder, unit, unitSize, d, n, &done);
        free(eid);
        free(efolder);
    }
    completed(&done);
}

EXPORT void PrintItem(const uint8_t *bytes, const char *folderPath, const char *jobName, const char *jobNumber,
                      const char *salesContact, const char *repContact, const char *repOrganisation,
                      const char *submittalStatus, int32_t size, const char *id, const uint8_t *printouts, int32_t printoutsSize)
{
    job j = { S(jobName), S(jobNumber), S(salesContact), S(repContact), S(repOrganisation), S(submittalStatus) };
    print_entries(&j, folderPath, S(id), printouts, printoutsSize, bytes, size, 0);
}

EXPORT void PrintItems(const uint8_t *data, const char *folderPath, const char *jobName, const char *jobNumber,
                       const char *salesContact, const char *repContact, const char *repOrganisation,
                       const char *submittalStatus, int32_t size, const uint8_t *printouts, int32_t printoutsSize)
{
    job j = { S(jobName), S(jobNumber), S(salesContact), S(repContact), S(repOrganisation), S(submittalStatus) };
    print_entries(&j, folderPath, "", printouts, printoutsSize, data, size, 1);
}

/* Writes the job's units, one after another, to "<folder>/<job number> <job name>.units". */
EXPORT void SaveUnitsToFile(const uint8_t *data, const char *folderPath, const char *jobName, const char *jobNumber,
                            const char *salesContact, const char *repContact, const char *repOrganisation,
                            const char *submittalStatus, int32_t size)
{
    char *dir = unix_path(folderPath);
    make_dirs(dir);
    char *path = malloc(strlen(dir) + strlen(S(jobNumber)) + strlen(S(jobName)) + 16);
    sprintf(path, "%s/%s %s.units", dir, S(jobNumber), S(jobName));
    FILE *out = fopen(path, "wb");
    if (out) {
        fprintf(out, "Job: %s %s\nSales contact: %s\nStatus: %s\n", S(jobNumber), S(jobName), S(salesContact), S(submittalStatus));
        for (size_t at = 0; at + 4 <= (size_t)(size > 0 ? size : 0); ) {
            int32_t len; memcpy(&len, data + at, 4); at += 4;
            if (len < 0 || at + (size_t)len > (size_t)size) break;
            fputs("---\n", out); fwrite(data + at, 1, (size_t)len, out); at += (size_t)len;
        }
        fclose(out);
    }
    free(path);
    free(dir);
}

EXPORT void Quit(void)
{
    if (programClosed) programClosed();
}
