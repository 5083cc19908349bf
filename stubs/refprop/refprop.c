/*
 * Stand-in for refprop.dll, the native fluid-property engine behind 021's RefrigerantEngine
 * (the fluids that have no curve fit: ammonia, CO2, nitrogen, oxygen, propane, R12, R134a,
 * R22 and the mixtures). Plain stand-in: it holds no equation of state and reads no fluid
 * file, so every entry point that RefrigerantEngine calls answers that no property engine is
 * loaded: error code 1 with that text in herr (up to the length it is given), and NaN in every
 * output. SETUPdll's error is the one the caller checks.
 * FLUID.txt beside this file is the stand-in for its fluid files (embedded by 021).
 */
#include <math.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

static const char message[] = "refprop stand-in: no fluid property engine is loaded";

static void refuse(int *ierr, char *herr, const int *ln)
{
    size_t n = herr && ln && *ln > 0 ? (size_t)*ln : 0;
    if (ierr) *ierr = 1;
    if (n > sizeof message - 1) n = sizeof message - 1;
    if (n) memcpy(herr, message, n);
}

static void nans(double **out, int count)
{
    for (int i = 0; i < count; i++) *out[i] = NAN;
}

EXPORT int SETUPdll(int *nc, const char *hfld, const char *hfmix, const char *hrf, int *ierr, char *herr,
                    int *ln1, int *ln2, int *ln3, int *ln4)
{
    refuse(ierr, herr, ln4);
    return 0;
}

EXPORT int SATTdll(double *t, double *x, int *kph, double *p, double *rhol, double *rhov, double *xliq, double *xvap,
                   int *ierr, char *herr, int *ln)
{
    nans((double *[]){p, rhol, rhov, xliq, xvap}, 5);
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int TPFLSHdll(double *t, double *p, double *z, double *d, double *dl, double *dv, double *x, double *y,
                     double *q, double *e, double *h, double *s, double *cv, double *cp, double *w,
                     int *ierr, char *herr, int *ln)
{
    nans((double *[]){d, dl, dv, x, y, q, e, h, s, cv, cp, w}, 12);
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int THFLSHdll(double *t, double *h, double *z, int *kr, double *p, double *d, double *dl, double *dv,
                     double *x, double *y, double *q, double *e, double *s, double *cv, double *cp, double *w,
                     int *ierr, char *herr, int *ln)
{
    nans((double *[]){p, d, dl, dv, x, y, q, e, s, cv, cp, w}, 12);
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int TQFLSHdll(double *t, double *q, double *z, int *kq, double *p, double *d, double *dl, double *dv,
                     double *x, double *y, double *e, double *h, double *s, double *cv, double *cp, double *w,
                     int *ierr, char *herr, int *ln)
{
    nans((double *[]){p, d, dl, dv, x, y, e, h, s, cv, cp, w}, 12);
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int PQFLSHdll(double *p, double *q, double *z, int *kq, double *t, double *d, double *dl, double *dv,
                     double *x, double *y, double *e, double *h, double *s, double *cv, double *cp, double *w,
                     int *ierr, char *herr, int *ln)
{
    nans((double *[]){t, d, dl, dv, x, y, e, h, s, cv, cp, w}, 12);
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int PHFLSHdll(double *p, double *h, double *z, double *t, double *d, double *dl, double *dv, double *x,
                     double *y, double *q, double *e, double *s, double *cv, double *cp, double *w,
                     int *ierr, char *herr, int *ln)
{
    nans((double *[]){t, d, dl, dv, x, y, q, e, s, cv, cp, w}, 12);
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int CRITPdll(double *x, double *tc, double *pc, double *dc, int *ierr, char *herr, int *ln)
{
    nans((double *[]){tc, pc, dc}, 3);
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int SURTENdll(double *t, double *rhol, double *rhov, double *xl, double *xv, double *sigma,
                     int *ierr, char *herr, int *ln)
{
    *sigma = NAN;
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int TRNPRPdll(double *t, double *d, double *x, double *eta, double *tcx, int *ierr, char *herr, int *ln)
{
    nans((double *[]){eta, tcx}, 2);
    refuse(ierr, herr, ln);
    return 0;
}

EXPORT int WMOLdll(double *x, double *wm)
{
    *wm = NAN;
    return 0;
}

EXPORT int THERMdll(double *t, double *d, double *x, double *p, double *e, double *h, double *s, double *cv,
                    double *cp, double *w, double *hjt)
{
    nans((double *[]){p, e, h, s, cv, cp, w, hjt}, 8);
    return 0;
}
