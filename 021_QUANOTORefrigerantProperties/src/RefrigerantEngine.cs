/*
 * Computes thermodynamic and transport properties of refrigerants and a few other fluids by
 * calling a native property library through P/Invoke. It converts between caller units (SI with °C
 * and kPa, or English with °F and psi) and the library's K, kPa and molar units. The public entry
 * points forward to CalcRefProp_Core, which sends R410A to a separate engine and every other pure
 * or mixture fluid to UseRefProp. UseRefProp calls SetUpRefProp to unpack fluid and mixture files
 * from embedded resources into an application-data folder, runs library setup only when the fluid
 * list differs from the last successful setup, then picks a flash or saturation routine from
 * whichever pair of inputs is not NaN. The last set-up fluid list is static state shared by all
 * calls, and the computation methods all carry MethodImplOptions.Synchronized, which for static
 * methods locks on the type so calls do not interleave.
 */
using System;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using QUANOTO.Calculations.Domain.Objects;

namespace QUANOTO.RefrigerantProperties
{
    /// <summary>
    /// Holds no instance state: every member is static and the instance constructor does nothing,
    /// so callers use the type directly.
    /// </summary>
    public class RefrigerantEngine
    {
        #region refprop.dll Interop

        /// <summary>
        /// Loads the fluid files named in hfld (one path, or several joined by '|'), the
        /// mixing-rule file hfmix and the reference-state code hrf for nc components; a nonzero
        /// ierr signals failure, and the ln arguments pass the matching string lengths to the
        /// native side. In this file UseRefProp calls it, and skips it when the fluid list has not
        /// changed.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "SETUPdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int Setupdll(ref int nc, string hfld, string hfmix, string hrf, ref int ierr, [Out] char[] herr, ref int ln1, ref int ln2, ref int ln3, ref int ln4);
        [DllImport("refprop.dll", EntryPoint = "SETMODdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetModdll(ref int nc, string htype, string hmix, string hcomp, ref int ierr, [Out] char[] herr, ref int ln1, ref int ln2, ref int ln3, ref int ln4);
        [DllImport("refprop.dll", EntryPoint = "SETREFdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetRefdll(ref string hrf, ref int ixflag, ref double x0, ref double h0, ref double s0, ref double t0, ref double p0, ref int ierr, [Out] char[] herr, ref int ln1, ref int ln2);
        [DllImport("refprop.dll", EntryPoint = "SETKTVdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetKTVdll(ref int i, ref int j, string hmodij, double[] fij, string hmix, ref int ierr, [Out] char[] herr, ref int ln1, ref int ln2, ref int ln3);
        [DllImport("refprop.dll", EntryPoint = "GETKTVdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetKTVdll(ref int icomp, ref int jcomp, [Out] string hmodij, [Out] double[] fij, [Out] string hmix, [Out] string[] hfij, [Out] string hbinp, [Out] string hmxrul, ref int ln1, ref int ln2, ref int ln3, ref int ln4, ref int ln5);
        [DllImport("refprop.dll", EntryPoint = "INFOdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int INFOdll(ref int icomp, out double wmm, out double ttp, out double tnbpt, out double tc, out double pc, out double dc, out double Zc, out double acf, out double dip, out double Rgas);
        /// <summary>
        /// Saturation at temperature t; as this file uses it, kph 1 returns bubble-point values and
        /// kph 2 dew-point values, with p in kPa and the liquid and vapor molar densities. Callers
        /// pass ref z[1], so the native side receives a pointer to the first mole fraction with any
        /// further fractions following it in the same array.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "SATTdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SATTdll(ref double t, ref double x, ref int KPH, out double p, out double RHOL, out double RHOV, out double xliq, out double xvap, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "SATPdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SATPdll(ref double p, ref double[] x, ref int KPH, out double TK, out double RHOF, out double RHOG, out double[] xliq, out double[] xvap, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "SATDdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SATDdll(ref double rho, ref double[] x, ref int KPH, out double kr, out double t, out double p, out double RHOL, out double RHOV, out double[] xliq, out double[] xvap, ref int ierr, [Out] char[] herr, ref int ln);

        [DllImport("refprop.dll", EntryPoint = "SATHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SATHdll(ref double h, ref double[] x, ref int KPH, out double nroot, out double k1, out double t1, out double p1, out double d1, out double k2, out double t2, out double p2, out double d2, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "SATSdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SATSdll(ref double s, ref double[] x, ref int KPH, out double nroot, out double k1, out double t1, out double p1, out double d1, out double k2, out double t2, out double p2, out double d2, out double k3, out double t3, out double p3, out double d3, ref int ierr, [Out] char[] herr, ref int ln);
        /// <summary>
        /// Temperature–pressure flash: t in K and p in kPa in, bulk and phase densities, quality q,
        /// and molar energy, enthalpy, entropy, heat capacities and sound speed out. Callers pass
        /// single-element references (z[1], x[1], y[1]) in place of arrays.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "TPFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int TPFLSHdll(ref double t, ref double p, ref double z, out double D, out double D1, out double Dv, out double x, out double y, out double q, out double e, out double h, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);

        [DllImport("refprop.dll", EntryPoint = "TDFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int TDFLSHdll(ref double t, ref double d, ref double[] z, out double p, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double e, out double h, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "PDFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int PDFLSHdll(ref double p, ref double D, ref double[] z, out double t, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double e, out double h, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "PHFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int PHFLSHdll(ref double p, ref double h, ref double z, out double t, out double D, out double D1, out double Dv, out double x, out double y, out double q, out double e, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "PSFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int PSFLSHdll(ref double p, ref double s, ref double[] z, out double t, out double D, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double e, out double h, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "PEFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int PEFLSHdll(ref double p, ref double e, ref double[] z, out double t, out double D, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double h, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        /// <summary>
        /// Temperature–enthalpy flash; kr selects which root is returned, and UseRefProp calls it
        /// with kr 2 and kr 1 to compare the two resulting pressures before settling on one.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "THFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int THFLSHdll(ref double t, ref double h, ref double z, ref int kr, out double p, out double D, out double D1, out double Dv, out double x, out double y, out double q, out double e, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "TSFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int TSFLSHdll(ref double t, ref double s, ref double[] z, ref int kr, out double p, out double D, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double e, out double h, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "TEFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int TEFLSHdll(ref double t, ref double e, ref double[] z, ref int kr, out double p, out double D, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double h, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "DHFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int DHFLSHdll(ref double D, ref double h, ref double[] z, out double t, out double p, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double e, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "DSFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int DSFLSHdll(ref double D, ref double s, ref double[] z, out double t, out double p, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double e, out double h, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        [DllImport("refprop.dll", EntryPoint = "DEFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int DEFLSHdll(ref double D, ref double e, ref double[] z, out double t, out double p, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double h, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);

        [DllImport("refprop.dll", EntryPoint = "HSFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int HSFLSHdll(ref double h, ref double s, ref double[] z, ref double t, out double p, out double D, out double D1, out double Dv, out double[] x, out double[] y, out double q, out double e, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        /// <summary>
        /// Temperature–quality flash; UseRefProp passes kq 2 and only a quality strictly between 0
        /// and 1, handling 0 and 1 with SATTdll and THERMdll instead.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "TQFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int TQFLSHdll(ref double t, ref double q, ref double z, ref int kq, out double p, out double D, out double D1, out double Dv, out double x, out double y, out double e, out double h, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);
        /// <summary>
        /// Pressure–quality flash; UseRefProp uses it with kq 2 for any quality from 0 through 1.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "PQFLSHdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int PQFLSHdll(ref double p, ref double q, ref double z, ref int kq, out double t, out double D, out double D1, out double Dv, out double x, out double y, out double e, out double h, out double s, out double Cv, out double Cp, out double w, ref int ierr, [Out] char[] herr, ref int ln);

        [DllImport("refprop.dll", EntryPoint = "TPRHOdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int TPRHOdll(ref double t, ref double p, ref double[] z, ref int kph, ref int kguess, out double rho, ref int ierr, [Out] char[] herr, ref int ln);
        /// <summary>
        /// Properties at a given temperature and molar density, with no error code; UseRefProp
        /// calls it after SATTdll to evaluate the saturated liquid or vapor at the density SATTdll
        /// returned.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "THERMdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int THERMdll(ref double t, ref double d, ref double x, out double p, out double e, out double h, out double s, out double cv, out double cp, out double w, out double hjt);
        /// <summary>
        /// Molar mass of the current composition; UseRefProp uses it to move between molar and
        /// mass-based quantities, treating it as g/mol so that J/mol divided by it gives kJ/kg.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "WMOLdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int WMOLdll(ref double x, out double wm);
        /// <summary>
        /// Critical temperature, pressure and density of the current composition; the error text is
        /// declared as a string, and callers pass herr itself.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "CRITPdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int CRITPdll(ref double x, out double tc, out double pc, out double dc, ref int ierr, [Out] string herr, ref int ln);
        /// <summary>
        /// Surface tension from temperature, the two phase densities and the two phase
        /// compositions; UseRefProp calls it once for every result.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "SURTENdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int SURTENdll(ref double t, ref double rhol, ref double rhov, ref double xl, ref double xv, out double sigma, ref int ierr, [Out] string herr, ref int ln);
        /// <summary>
        /// Viscosity and thermal conductivity at a temperature and molar density; UseRefProp scales
        /// eta by 1e-6 when storing it.
        /// </summary>
        [DllImport("refprop.dll", EntryPoint = "TRNPRPdll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern int TRNPRPdll(ref double t, ref double d, ref double x, out double eta, out double tcx, ref int ierr, [Out] string herr, ref int ln);

        #endregion

        /// <summary>
        /// Hidden from debugger variable windows; read and written only through the PreviousFluids
        /// property.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static string _PreviousFluids;
        /// <summary>
        /// Count of times ErrMsgTemplate is repeated, not a character count: 25 repetitions of the
        /// ten-character template give a 250-character buffer.
        /// </summary>
        private const int ErrMsgLength = 25;
        /// <summary>
        /// Ten spaces; Set_herr concatenates it ErrMsgLength times.
        /// </summary>
        private const string ErrMsgTemplate = "          ";

        /// <summary>
        /// Starts with no fluid list recorded, so the first UseRefProp call runs library setup,
        /// since hfld always contains the folder path.
        /// </summary>
        static RefrigerantEngine()
        {
            PreviousFluids = string.Empty;
        }

        /// <summary>
        /// Process-wide record of the hfld string from the last setup that returned ierr 0; because
        /// it is static, switching fluids between calls triggers a new setup while repeating the
        /// same fluid does not.
        /// </summary>
        private static string PreviousFluids
        {
            get { return _PreviousFluids; }
            set { _PreviousFluids = value; }
        }

        /// <summary>
        /// Nothing to initialize; all work is done by static methods.
        /// </summary>
        public RefrigerantEngine()
        {
            // No constructor logic
        }

        /// <summary>
        /// Public wrapper with the same parameters as CalcRefProp_Core. Inputs left as NaN count as
        /// absent, and UseRefProp uses the first non-NaN pair in this order: temperature with
        /// saturation temperature, pressure, quality or enthalpy; then saturation temperature with
        /// pressure, quality or enthalpy; then pressure with quality or enthalpy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        public static Refrigerant CalcRefProp1(Fluids Refrigerant, double RefTemp = double.NaN, double Pressure = double.NaN, double RefSatTemp = double.NaN, double RefQuality = double.NaN, double RefEnthalpy = double.NaN, bool bSIUnits = default(bool))
        {
            return CalcRefProp_Core(Refrigerant, RefTemp, Pressure, RefSatTemp, RefQuality, RefEnthalpy, bSIUnits);
        }

        /// <summary>
        /// IsLiquid true maps to quality 0 (bubble point) and false to quality 1 (dew point). Given
        /// RefTemp this reaches the temperature–quality path, given only Pressure the
        /// pressure–quality path; if both are given, the temperature–pressure path is checked first
        /// and the quality is not used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        public static Refrigerant CalcRefProp_Saturated(Fluids Refrigerant, double RefTemp = double.NaN, double Pressure = double.NaN, bool IsLiquid = true, bool bSIUnits = default(bool))
        {
            return CalcRefProp_Core(Refrigerant, RefTemp, Pressure, double.NaN, IsLiquid == true ? 0 : 1, double.NaN, bSIUnits);
        }

        /// <summary>
        /// Latent heat as vapor minus liquid enthalpy along one pressure: the bubble point at
        /// RefSatTemp first, then the dew point at the pressure that call returned. For a mixture
        /// with glide the vapor state lies at the dew temperature for that pressure, not at
        /// RefSatTemp; the result is in the enthalpy units CalcRefProp_Core returns for bSIUnits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        public static double CalcLatentHeatOfVaporization(Fluids Refrigerant, double RefSatTemp, bool bSIUnits = default(bool))
        {
            var liquidProperties = CalcRefProp_Saturated(Refrigerant, RefSatTemp, double.NaN, true, bSIUnits);
            // RefTemp is NaN and quality is 1 here, so UseRefProp takes its pressure–quality route
            // with the liquid result's Pressure_a as input.
            var vaporProperties = CalcRefProp_Saturated(Refrigerant, double.NaN, liquidProperties.Pressure_a, false, bSIUnits);
            return vaporProperties.Enthalpy - liquidProperties.Enthalpy;
        }

        /// <summary>
        /// Parses the name case-insensitively into Fluids before delegating; an unknown name fails
        /// in StringToRefrigerant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        public static double CalcLatentHeatOfVaporization(string Refrigerant, double RefSatTemp, bool bSIUnits = default(bool))
        {
            return CalcLatentHeatOfVaporization(StringToRefrigerant(Refrigerant), RefSatTemp, bSIUnits);
        }

        /// <summary>
        /// Properties at a temperature and pressure. Pure and mixture fluids go through a
        /// saturation lookup and CalcRefProp; propylene glycol and water use their own engines with
        /// the concentration; other fluids throw. FluidConcPercent and Pressure default to 10 and
        /// 14.7 when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        public static Refrigerant CalcFluidProp(Fluids Fluid, double FluidTemperature, float FluidConcPercent = 10f, double Pressure = 14.7d, bool bSIUnits = default(bool))
        {
            Refrigerant CalcFluidPropRet = new Refrigerant();
            // The non-short-circuit | evaluates both membership checks; either one sends the fluid
            // to the property library path.
            if (FluidConst.IsPureFluid(Fluid) | FluidConst.IsMixtureFluid(Fluid))
            {
                // Dew temperature at the given pressure: quality 1 with only Pressure set sends
                // UseRefProp down its pressure–quality path, and Temperature comes back in caller
                // units, comparable with FluidTemperature.
                double SatTemp = CalcRefProp_Core(Fluid, double.NaN, Pressure, double.NaN, 1L, double.NaN, bSIUnits).Temperature;
                // 1 when FluidTemperature is at or above the saturation temperature, else 0. It is
                // passed on as RefQuality, but because RefTemp and RefSatTemp are both set,
                // UseRefProp takes its temperature/saturation-temperature path, which picks the
                // phase from their order and does not read the quality.
                long isLiquidTemp = (SatTemp <= FluidTemperature) ? 1L : 0L;
                // Pressure is not passed on; the saturation pressure at SatTemp is recomputed
                // downstream. For fluids that reach UseRefProp, a FluidTemperature within 0.01 K
                // of SatTemp makes that path throw "Not Enough Information".
                CalcFluidPropRet = CalcRefProp(Fluid, FluidTemperature, SatTemp, isLiquidTemp, bSIUnits);
            }
            else if (FluidConst.IsOtherFluid(Fluid))
            {
                // Only PropyleneGlycol and Water have engines here; any other member of the
                // other-fluid set throws with the enum's numeric value in the message.
                switch (Fluid)
                {
                    case Fluids.PropyleneGlycol:
                   {
                            // Concentration and pressure reach only these engines; the refrigerant
                            // branch above ignores FluidConcPercent.
                            CalcFluidPropRet = FluidEngine.PropyleneGlycol.CalcProperties(Fluid, FluidTemperature, FluidConcPercent, Pressure, bSIUnits);
                   break;
                }

                    case Fluids.Water:
                   {
                            CalcFluidPropRet = FluidEngine.Water.CalcProperties(Fluid, FluidTemperature, FluidConcPercent, Pressure, bSIUnits);
                   break;
                }

                    default:
                   {
                            throw new Exception("Other fluid calculations not available - " + (int)Fluid);
                }
                }
            }
            else
            {
                // Reached by fluids that are in none of the pure, mixture or other sets.
                throw new Exception("This fluid is not supported.");
            }
            return CalcFluidPropRet;
        }

        /// <summary>
        /// Validates the fluid kind and routes R410A to its own engine with inputs untouched. Other
        /// pure or mixture fluids get temperatures converted to K and pressure to kPa, go through
        /// UseRefProp, and for English units have the SI results converted back. Quality passes
        /// through unchanged and enthalpy is left for UseRefProp to convert; fluids outside those
        /// sets throw ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        public static Refrigerant CalcRefProp_Core(Fluids Refrigerant, double RefTemp = double.NaN, double Pressure = double.NaN, double RefSatTemp = double.NaN, double RefQuality = double.NaN, double RefEnthalpy = double.NaN, bool bSIUnits = default(bool))
        {
            Refrigerant CalcRefPropRet = new Refrigerant();
            // Working copies start as NaN so any input the caller left as NaN stays absent for
            // UseRefProp's choice of input pair.
            double TEMP = double.NaN;
            double PRESS = double.NaN;
            double TSATK = double.NaN;
            double QUAL = double.NaN;
            if (FluidConst.IsPureFluid(Refrigerant) | FluidConst.IsMixtureFluid(Refrigerant))
            {
                switch (Refrigerant)
                {

                    // R410A bypasses the native library and every conversion below; its engine
                    // receives bSIUnits directly.
                    case Fluids.R410A:
                   {
                            CalcRefPropRet = FluidEngine.R410A.CalcProperties(RefTemp, Pressure, RefSatTemp, RefQuality, RefEnthalpy, bSIUnits);
                            break;
                        }

                    default:
                   {
                            // NOTE: The RefProp engine works in SI (K, kPa), so we must convert the inputs first
                            //       and then convert the outputs.
                            if (bSIUnits == true)
                            {
                                // SI temperatures are in °C; for example 5 °C becomes 278.15 K.
                                if (!Double.IsNaN(RefTemp))
                                    TEMP = UnitConversions.ConvertUnits(RefTemp, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_C, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_K);
                                if (!Double.IsNaN(RefSatTemp))
                                    TSATK = UnitConversions.ConvertUnits(RefSatTemp, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_C, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_K);
                                if (!Double.IsNaN(Pressure))
                                    PRESS = UnitConversions.ConvertUnits(Pressure, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.pres_kPa, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.pres_kPa);
                            }
                            else
                            {
                                // English temperatures are in °F; for example 41 °F becomes 278.15
                                // K, and psi pressures go to kPa, so 14.7 psi is about 101.35 kPa.
                                if (!Double.IsNaN(RefTemp))
                                    TEMP = UnitConversions.ConvertUnits(RefTemp, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_F, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_K);
                                if (!Double.IsNaN(RefSatTemp))
                                    TSATK = UnitConversions.ConvertUnits(RefSatTemp, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_F, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_K);
                                if (!Double.IsNaN(Pressure))
                                    PRESS = UnitConversions.ConvertUnits(Pressure, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.pres_psi, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.pres_kPa);
                            }
                            // Quality is copied as given; its 0–1 range check happens in
                            // UseRefProp.
                            if (!Double.IsNaN(RefQuality))
                                QUAL = RefQuality;

                            // RefEnthalpy goes through in the caller's units; UseRefProp converts
                            // it with the molar mass.
                            CalcRefPropRet = UseRefProp(Refrigerant, TEMP, PRESS, TSATK, QUAL, RefEnthalpy, bSIUnits);

                    // UseRefProp returns SI values (°C, kPa, kJ/kg, kg/m³, Pa·s, W/m·K) per its
                    // own comments; this block rescales each field for English units, Temperature
                    // through the conversion library and the rest with fixed divisors.
                    if (bSIUnits == false)
                    {
                        // From kJ/kg.K to BTU/lbm.F
                        CalcRefPropRet.Cp = CalcRefPropRet.Cp / 4.184d;

                        // From kJ/kg.K to BTU/lbm.F
                        CalcRefPropRet.Cv = CalcRefPropRet.Cv / 4.184d;

                        // From kg/m^3 to lb/cu.ft.
                        CalcRefPropRet.Density = CalcRefPropRet.Density / ((0.453592370 / UnitConversions.FT3toM3));

                        // From kJ/kg to BTU/lbm
                        CalcRefPropRet.Enthalpy = CalcRefPropRet.Enthalpy / 2.324444444444445;

                        // From kJ/kg.K to BTU/lbm.F
                        CalcRefPropRet.Entropy = CalcRefPropRet.Entropy / 4.1840;

                        // From kPa to psia
                        CalcRefPropRet.Pressure_a = (((CalcRefPropRet.Pressure_a / 0.006894757293168362d)) / 1000);

                        // From kPa to psig
                        CalcRefPropRet.Pressure_g =(((CalcRefPropRet.Pressure_g/0.006894757293168362d))/1000);

                                // From C to F
                                CalcRefPropRet.Temperature = UnitConversions.ConvertUnits(CalcRefPropRet.Temperature, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_C, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_F);

                                // From N/m to lbf/ft
                                CalcRefPropRet.SurfaceTension = CalcRefPropRet.SurfaceTension /14.593902937206366;

                                // From Pa.s to lbm/ft.hr
                                CalcRefPropRet.Viscosity = CalcRefPropRet.Viscosity / 0.0004133788732137651d;

                                // From W/m.K to BTU/hr.ft.F
                                CalcRefPropRet.ThermalConductivity = CalcRefPropRet.ThermalConductivity / 1.729577205526393d;
                    }
                    break;
                }

                }
            }
            else
            {
                // Thrown before the native library is touched, for fluids outside the pure and
                // mixture sets.
                throw new System.ArgumentException("The specified fluid cannot be calculated with these inputs - " + Refrigerant.ToString());
            }

            return CalcRefPropRet;
        }

        /// <summary>
        /// Does the native work in K, kPa and molar units: sets up the fluid, chooses a routine
        /// from the input pair, then adds surface tension and transport properties and returns
        /// mass-based SI values. Temperatures and pressure arrive already in K and kPa; enthalpy is
        /// still in caller units until converted below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        private static Refrigerant UseRefProp(Fluids Refrigerant, double RefTemp = double.NaN, double Pressure = double.NaN, double RefSatTemp = double.NaN, double RefQuality = double.NaN, double RefEnthalpy = double.NaN, bool bSIUnits = default(bool))
        {
            string hmix = string.Empty;string hfld = string.Empty;string herr = string.Empty;string hrf = string.Empty;
            int ierr = 0;string FluidName = string.Empty;
            // One-element placeholders; SetUpRefProp replaces z with a 1-based composition array
            // and x, y are resized to match, leaving index 0 unused.
            double[] x = new double[1];double[] y = new double[1];double[] z = new double[1];
            int NumComps = 0;
            double Density = double.NaN, DensityLiquid = double.NaN, DensityVapor = double.NaN;
            double TempK = double.NaN, PresKPa = double.NaN;
            double Quality = double.NaN, Enthalpy = double.NaN, InternalEnergy = double.NaN, SoundSpeed = double.NaN;
            double Entropy = double.NaN, Cv = double.NaN, Cp = double.NaN, JouleThomson = double.NaN;
            double SurfaceTension = double.NaN, Viscosity = double.NaN, ThermalConductivity = double.NaN;
            double MolarMass = double.NaN;
            // KTP starts at int.MinValue and is assigned only in the
            // temperature/saturation-temperature branch.
            int KTP = int.MinValue;
            int Kph;

            // A 250-space error buffer whose Length becomes ln1.
            herr = Set_herr();
            Refrigerant CalcRefPropRet = new Refrigerant();
            // Fills hmix with the mixing-rule file path, hfld with a fluid file path or '|'-joined
            // list, NumComps and the composition z, writing the needed files to disk first.
            SetUpRefProp(Refrigerant, ref hmix, ref hfld, ref NumComps, ref z);
            x = new double[NumComps + 1];
            y = new double[NumComps + 1];
            // Reference-state code handed to setup together with the fluid list.
            hrf = "ASH";

            // ln1 is also the error-buffer length given to every later native call.
            int ln1 = herr.Length;
                    // Setup runs only when the fluid list differs from the last successful one, so
                    // for repeated calls on the same fluid ierr stays 0 here.
                    if (PreviousFluids != hfld)
                    {
                        // PreviousFluids is cleared first and set only when setup succeeds, so after
                        // an exception or an error code setup is tried again on the next call.
                        PreviousFluids = string.Empty;
                        int lnFld = hfld.Length;
                        int lnMix = hmix.Length;
                        int lnRf = hrf.Length;
                        // Each length argument tells the native side how long the matching string
                        // is.
                        Setupdll(ref NumComps, hfld, hmix, hrf, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref lnFld, ref lnMix, ref lnRf, ref ln1);
                        if (ierr == 0) PreviousFluids = hfld;
                    }
            // A failed setup stops the call before any property routine runs.
            if(ierr != 0) throw new ArithmeticException(herr);
            // Converts enthalpy to J/mol for the native flashes: kJ/kg times g/mol gives J/mol,
            // for example 250 kJ/kg × 100 g/mol = 25 000 J/mol; English values are first
            // multiplied by 2.324444…, the same factor CalcRefProp_Core divides by to go from
            // kJ/kg to BTU/lbm.
            if (!double.IsNaN(RefEnthalpy))
            {
                WMOLdll(ref z[1], out MolarMass);
                if (bSIUnits == true) RefEnthalpy = MolarMass * RefEnthalpy; else RefEnthalpy = 2.324444444444445 * MolarMass * RefEnthalpy;
            }

            // Temperature with saturation temperature: the saturation temperature fixes the
            // pressure and the temperature's side of it fixes the phase. The two must differ by at
            // least 0.01 K, otherwise the state is undetermined and the method throws.
            if (!double.IsNaN(RefTemp) & !double.IsNaN(RefSatTemp))
            {
                double loc_RefTemp;
                loc_RefTemp = 0.01;
                        if (Math.Abs(RefTemp - RefSatTemp) < loc_RefTemp)

                            throw new Exception("Not Enough Information") ;
                        else
                        {
                            // determine if Temperature condition
                            if (RefTemp < RefSatTemp)
                                KTP = 1;
                            else
                                KTP = 2;

                                 // The saturation pressure at RefSatTemp on the chosen side
                                 // becomes the flash pressure.
                                 SATTdll(ref RefSatTemp, ref z[1], ref KTP, out PresKPa, out DensityLiquid,out DensityVapor, out x[1], out y[1],ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);

                                 // Flashing at the actual temperature and that pressure gives the
                                 // subcooled or superheated state.
                                 TPFLSHdll(ref RefTemp, ref PresKPa, ref z[1],out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed,ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                 TempK = RefTemp;

                        }
            }
            else if (!double.IsNaN(RefTemp) & !double.IsNaN(Pressure))
            {
                // Check saturated pressure
                                double SatPres;
                                // Temperature with pressure: the state is flashed unless the
                                // pressure lies within 0.1 kPa of the bubble pressure at RefTemp.
                                // There a pure fluid throws because the phase split is unknown,
                                // and a mixture is flashed only if its bubble and dew pressures
                                // differ by more than 0.1 kPa. For example a pure fluid with
                                // bubble pressure 1000 kPa and input 1000.05 kPa throws.
                                double TOL = 0.1;
                                Kph = 1;
                                SATTdll(ref RefTemp, ref z[1], ref Kph,out SatPres, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                // More than TOL away from the saturation pressure, the point is
                                // single-phase and one flash determines it.
                                if (Math.Abs(Pressure - SatPres) > TOL)
                                {
                                    TPFLSHdll(ref RefTemp, ref Pressure, ref z[1],out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                    TempK = RefTemp;
                                    PresKPa = Pressure;
                                }
                                else
                                {
                                    // Only mixtures can have distinct bubble and dew pressures at
                                    // one temperature, so only they are checked further.
                                    if (NumComps > 1)
                                    {
                                        // Check bubble pressure
                                        double BubblePres, DewPres;
                                        Kph = 1;
                                        SATTdll(ref RefTemp, ref z[1],ref Kph, out BubblePres, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        // Check dewpoint pressure
                                        Kph = 2;
                                        SATTdll(ref RefTemp, ref z[1], ref Kph, out DewPres, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        // Determine if given properties fall within saturation curve
                                        if (Math.Abs(BubblePres - DewPres) > TOL)
                                        {
                                            TPFLSHdll(ref RefTemp, ref Pressure, ref z[1], out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                            TempK = RefTemp;
                                            PresKPa = Pressure;
                                        }
                                        else
                                        {

                                            // Out of range: not enough info
                                            throw new Exception("Not Enough Information");
                                        }
                                    }
                                    else
                                    {
                                        // Out of range: not enough info
                                        throw new Exception("Not Enough Information");
                                    }
                                }
                            }
            else if (!double.IsNaN(RefTemp) & !double.IsNaN(RefQuality))
            {
                // Quality outside 0..1 throws. Exactly 0 and 1 are solved as bubble and dew points
                // with SATTdll followed by THERMdll at the saturated density; any other value goes
                // to TQFLSHdll.
                if (RefQuality < 0 | RefQuality > 1)
                    throw new Exception("Qality out of bounds");
                else if (RefQuality == 1)
                {
                    // Temperature and quality only occur at T_DewPoint
                                    Kph = 2;
                                    SATTdll(ref RefTemp, ref z[1],ref Kph, out PresKPa, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                    // THERMdll's pressure output replaces the SATTdll pressure in
                                    // PresKPa with the pressure at that temperature and saturated
                                    // density.
                                    THERMdll(ref RefTemp, ref DensityVapor, ref z[1], out PresKPa, out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed,out JouleThomson);
                                    Density = DensityVapor;
                }
                else if (RefQuality == 0)
                {
                    // Temperature and quality only occur at T_BubblePoint
                                    Kph = 1;
                                    SATTdll(ref RefTemp, ref z[1],ref Kph, out PresKPa, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                    THERMdll(ref RefTemp, ref DensityLiquid, ref z[1], out PresKPa, out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, out JouleThomson);
                                    Density = DensityLiquid;
                }
                else
                {
                                    Kph = 2;
                                    // Interior qualities come from a single temperature–quality
                                    // flash, which also supplies the pressure and phase densities.
                                    TQFLSHdll(ref RefTemp, ref RefQuality, ref z[1], ref Kph,out PresKPa, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                }
                // Temperature and quality are echoed from the inputs rather than read back from
                // the native outputs.
                TempK = RefTemp;
                Quality = RefQuality;
            }
            else if (!double.IsNaN(RefTemp) & !double.IsNaN(RefEnthalpy))
            {
                                // Temperature with enthalpy can have two solutions. Both roots are
                                // probed (kr 2 and kr 1), their pressures kept, and each compared
                                // with the bubble pressure at RefTemp.
                                double VaporRootPres, LiquidRootPres, BubblePres, TCrit, PCrit, DCrit;
                                Kph = 2;
                                THFLSHdll(ref RefTemp, ref RefEnthalpy, ref z[1], ref Kph,out VaporRootPres,out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed,ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);

                                Kph = 1;
                                THFLSHdll(ref RefTemp, ref RefEnthalpy, ref z[1], ref Kph, out LiquidRootPres, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed,ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);

                                Kph = 1;
                                SATTdll(ref RefTemp, ref z[1],ref Kph, out BubblePres, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);

                                double VaporRootDiff = Math.Abs(VaporRootPres - BubblePres);
                                double LiquidRootDiff = Math.Abs(LiquidRootPres - BubblePres);
                                // The critical pressure bounds which root is acceptable.
                                CRITPdll(ref z[1], out TCrit,out PCrit, out DCrit, ref ierr, herr, ref ln1);

                                // Picks the root nearer the bubble pressure provided it lies below
                                // the critical pressure; if neither qualifies, or they tie, the
                                // vapor root is used. For example bubble 800 kPa, vapor root 790,
                                // liquid root 5000 and critical 4000 selects the vapor root.
                                if (VaporRootDiff < LiquidRootDiff & VaporRootPres < PCrit)
                                {
                                    Kph = 2;
                                    // Re-runs with the chosen kr so every output, overwritten by
                                    // the probing calls, comes from the selected root.
                                    THFLSHdll(ref RefTemp, ref RefEnthalpy, ref z[1], ref Kph, out PresKPa, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed,ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                }
                                else if (LiquidRootDiff < VaporRootDiff & LiquidRootPres < PCrit)
                                {
                                    Kph = 1;
                                    THFLSHdll(ref RefTemp, ref RefEnthalpy, ref z[1],ref Kph, out PresKPa, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                }
                                else
                                {
                                    Kph = 2;
                                    THFLSHdll(ref RefTemp, ref RefEnthalpy, ref z[1], ref Kph,out PresKPa, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed,ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                }
                                 TempK = RefTemp;
                Enthalpy = RefEnthalpy;
            }
            else if (!double.IsNaN(RefSatTemp) & !double.IsNaN(Pressure))
            {
                // Saturation temperature with pressure is accepted only when bubble and dew
                // pressures at RefSatTemp differ by at least 0.01 kPa and the pressure lies
                // strictly between them, inside the two-phase band; otherwise the method throws.
                // For example with dew 900 and bubble 950 kPa, 920 is flashed and 960 throws.
                double TOL = 0.01d;
                double DewPres, BubblePres, HighSatPres, LowSatPres;
                                Kph = 2;
                                SATTdll(ref RefSatTemp, ref z[1], ref Kph, out DewPres, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                Kph = 1;
                                SATTdll(ref RefSatTemp, ref z[1], ref Kph, out BubblePres, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);

                                if (Math.Abs(BubblePres - DewPres) < TOL)
                                {
                                    throw new Exception("Not Enough Information");
                                }
                                else
                                {

                                    // Orders the pair so the range check works whichever of dew
                                    // and bubble pressure is higher.
                                    if (DewPres > BubblePres)
                                    {
                                        HighSatPres = DewPres;
                                        LowSatPres = BubblePres;
                                    }
                                    else
                                    {
                                        HighSatPres = BubblePres;
                                        LowSatPres = DewPres;
                                    }

                                    // determine if Pressure condition
                                    if (Pressure > LowSatPres & Pressure < HighSatPres)
                                    {
                                        // Flashing at the saturation temperature and the given
                                        // pressure yields a two-phase state, with quality taken
                                        // from the native routine.
                                        TPFLSHdll(ref RefSatTemp, ref Pressure, ref z[1], out Density,out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        TempK = RefSatTemp;
                                        PresKPa = Pressure;
                                    }
                                    else
                                    {
                                        throw new Exception("Not Enough Information");
                                    }
                                }
            }
            else if (!double.IsNaN(RefSatTemp) & !double.IsNaN(RefQuality))
            {
                // Same handling as temperature with quality, at RefSatTemp; in the end-point cases
                // Density is set before THERMdll because it is passed by reference.
                if (RefQuality < 0 | RefQuality > 1)
                    throw new Exception("Qality out of bounds");
                else if (RefQuality == 1)
                {
                    // Temperature and quality only occur at T_DewPoint
                                    Kph = 2;
                                    SATTdll(ref RefSatTemp, ref z[1], ref Kph, out PresKPa, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                    Density = DensityVapor;
                                    THERMdll(ref RefSatTemp, ref Density, ref z[1], out PresKPa, out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, out JouleThomson);
                }
                else if (RefQuality == 0)
                {
                    // Temperature and quality only occur at T_BubblePoint
                                    Kph = 1;
                                    SATTdll(ref RefSatTemp, ref z[1],ref Kph, out PresKPa, out DensityLiquid, out DensityVapor, out x[1], out y[1],ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                    Density = DensityLiquid;
                                    THERMdll(ref RefSatTemp, ref Density, ref z[1], out PresKPa, out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, out JouleThomson);
                            }
                            else
                            {
                                    Kph = 2;
                                    TQFLSHdll(ref RefSatTemp, ref RefQuality, ref z[1], ref Kph, out PresKPa, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                }
                 TempK = RefSatTemp;
                Quality = RefQuality;
            }
            else if (!double.IsNaN(RefSatTemp) & !double.IsNaN(RefEnthalpy))
            {
                // Saturation temperature with enthalpy: liquid enthalpy at the bubble point and
                // vapor enthalpy at the dew point bracket the two-phase range. Above the vapor
                // enthalpy the state is flashed at dew pressure, below the liquid enthalpy at
                // bubble pressure, and in between by temperature–enthalpy root selection.
                double BubblePres, DewPres, LiquidEnthalpy, VaporEnthalpy;
                                Kph = 1;
                                SATTdll(ref RefSatTemp, ref z[1], ref Kph, out BubblePres, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                THERMdll(ref RefSatTemp, ref DensityLiquid, ref z[1], out PresKPa, out InternalEnergy, out LiquidEnthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, out JouleThomson);
                                Kph = 2;
                                SATTdll(ref RefSatTemp, ref z[1], ref Kph, out DewPres, out DensityLiquid, out DensityVapor, out x[1], out y[1], ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                THERMdll(ref RefSatTemp, ref DensityVapor, ref z[1], out PresKPa, out InternalEnergy, out VaporEnthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, out JouleThomson);
                    // For example, with liquid 10 000 J/mol, vapor 25 000 J/mol and RefEnthalpy 30
                    // 000 J/mol, the state is superheated and flashed at the dew pressure.
                    if (RefEnthalpy > VaporEnthalpy)
                    {
                                        PHFLSHdll(ref DewPres, ref RefEnthalpy, ref z[1],out TempK, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        Enthalpy = RefEnthalpy;
                                        PresKPa = DewPres;
                    }
                    else if (RefEnthalpy < LiquidEnthalpy)
                    {
                                        PHFLSHdll(ref BubblePres, ref RefEnthalpy, ref z[1],out TempK, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        Enthalpy = RefEnthalpy;
                                        PresKPa = BubblePres;
                    }
                    else
                    {
                                        double VaporRootPres, LiquidRootPres, TCrit, PCrit, DCrit;
                                        Kph = 2;
                                        THFLSHdll(ref RefSatTemp, ref RefEnthalpy, ref z[1], ref Kph,out VaporRootPres, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed,ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        Kph = 1;
                                        THFLSHdll(ref RefSatTemp, ref RefEnthalpy, ref z[1], ref Kph, out LiquidRootPres, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        // In the two-phase case roots are compared with the
                                        // midpoint of bubble and dew pressures; for example 1000
                                        // and 960 kPa give 980 kPa.
                                        double SatMidPres = (BubblePres + DewPres) / 2;
                                        double VaporRootToMid = Math.Abs(VaporRootPres - SatMidPres);
                                        double LiquidRootToMid = Math.Abs(LiquidRootPres - SatMidPres);

                                        CRITPdll(ref z[1], out TCrit,out PCrit, out DCrit, ref ierr, herr, ref ln1);

                                        // Same choice rule as the temperature–enthalpy branch:
                                        // nearer root below the critical pressure, vapor root
                                        // otherwise.
                                        if (VaporRootToMid < LiquidRootToMid & VaporRootPres < PCrit)
                                        {
                                            Kph = 2;
                                            THFLSHdll(ref RefSatTemp, ref RefEnthalpy, ref z[1],ref Kph, out PresKPa, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        }
                                        else if (LiquidRootToMid < VaporRootToMid & LiquidRootPres < PCrit)
                                        {
                                            Kph = 1;
                                            THFLSHdll(ref RefSatTemp, ref RefEnthalpy, ref z[1],ref Kph, out PresKPa, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        }
                                        else
                                        {
                                            Kph = 2;
                                            THFLSHdll(ref RefSatTemp, ref RefEnthalpy, ref z[1], ref Kph,out PresKPa, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed,ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                        }
                                        // Temperature is taken from the input saturation
                                        // temperature; pressure and quality come from the final
                                        // flash.
                                        TempK = RefSatTemp;
                        Enthalpy = RefEnthalpy;
                    }
            }
            else if (!double.IsNaN(Pressure) & !double.IsNaN(RefQuality))
            {
                // Pressure with quality: range check, then one pressure–quality flash for any
                // value including 0 and 1, with temperature returned by the native routine.
                if (RefQuality < 0 | RefQuality > 1)
                    throw new Exception("Qality out of bounds");
                            else
                            {
                                    Kph = 2;
                                    PQFLSHdll(ref Pressure, ref RefQuality, ref z[1], ref Kph, out TempK, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out InternalEnergy, out Enthalpy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                            }
                            Quality = RefQuality;
                PresKPa = Pressure;
            }
            else if (!double.IsNaN(Pressure) & !double.IsNaN(RefEnthalpy))
            {
                                // Pressure with enthalpy: one flash gives temperature, densities
                                // and phase split.
                                PHFLSHdll(ref Pressure, ref RefEnthalpy, ref z[1], out TempK, out Density, out DensityLiquid, out DensityVapor, out x[1], out y[1], out Quality, out InternalEnergy, out Entropy, out Cv, out Cp, out SoundSpeed, ref ierr, Microsoft.VisualBasic.CompilerServices.Conversions.ToCharArrayRankOne(herr), ref ln1);
                                Enthalpy = RefEnthalpy;
                PresKPa = Pressure;
                        }
                else if (!double.IsNaN(RefQuality))
                {
                    // Quality given without any usable partner input is rejected.
                    throw new Exception(" Not enough Information");
                }
                            // Surface tension uses the final temperature with the phase densities
                            // and compositions; transport properties use the final temperature and
                            // bulk molar density.
                            SURTENdll(ref TempK, ref DensityLiquid, ref DensityVapor, ref x[1], ref y[1], out SurfaceTension, ref ierr, herr, ref ln1);
                            TRNPRPdll(ref TempK, ref Density, ref z[1], out Viscosity, out ThermalConductivity, ref ierr, herr, ref ln1);
                            // Molar mass for the mass-based conversions that follow.
                            WMOLdll(ref z[1], out MolarMass);
                            CalcRefPropRet.ErrorMsg = FluidName;
                            // For example 25 000 J/mol ÷ 100 g/mol = 250 kJ/kg.
                            CalcRefPropRet.Enthalpy = Enthalpy / MolarMass; // From J/mol to kJ/kg
                            CalcRefPropRet.Temperature= UnitConversions.ConvertUnits(TempK, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_K, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.temp_C); // From K to °C
                            CalcRefPropRet.Quality= Quality;  // Quality
                            // For example 12 mol/L × 100 g/mol = 1200 kg/m³.
                            CalcRefPropRet.Density=Density *MolarMass;  // From mol/L to kg/cu.m
                            CalcRefPropRet.Pressure_a=PresKPa;  // Pressure_a [kPa]
                            // Gauge pressure subtracts one standard atmosphere (14.695948775513
                            // psi, about 101.325 kPa); for example 500 kPa absolute gives about
                            // 398.675 kPa gauge.
                            CalcRefPropRet.Pressure_g= PresKPa - UnitConversions.ConvertUnits(14.695948775513, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.pres_psi, QUANOTO.Ecat.Performance.Utilities.EngineeringConstants.Units.pres_kPa);  // Pressure_g [kPa]
                            CalcRefPropRet.Entropy=Entropy/MolarMass;   // From J/mol.K to kJ/kg.K
                            CalcRefPropRet.Cv=Cv/MolarMass;  // From J/mol.K to kJ/kg.K
                            CalcRefPropRet.Cp=Cp/MolarMass;  // From J/mol.K to kJ/kg.K
                            CalcRefPropRet.SurfaceTension=SurfaceTension;  // N/m
                            CalcRefPropRet.Viscosity= Viscosity * 1e-6;  // From uPa.s to Pa.s
                            CalcRefPropRet.ThermalConductivity= ThermalConductivity; // W/m.K

                        return CalcRefPropRet;
        }

        /// <summary>
        /// Prepares the setup inputs: ensures an application-data RefProp folder exists, copies the
        /// needed fluid and mixing files there from embedded resources, and returns the file list,
        /// the mixing file path, the component count and a 1-based composition array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        private static void SetUpRefProp(Fluids Refrigerant, ref string hfmix, ref string hfld, ref int nc, ref double[] x)
        {
            // The path ends with a separator so file names can be appended by plain concatenation;
            // SpecialFolderOption.Create creates the application-data folder if it is absent.
            string MPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "RefProp") + System.IO.Path.DirectorySeparatorChar;
            if (System.IO.Directory.Exists(MPath) == false)
                System.IO.Directory.CreateDirectory(MPath);
            int i = 0;string TestI = string.Empty;string Hfile = string.Empty;
            Assembly Asm = Assembly.GetAssembly(typeof(RefrigerantEngine));

            // The enum member's name is the base name of the fluid or mixture file, uppercased for
            // the resource lookup.
            string FluidName = System.Enum.GetName(typeof(Fluids), Refrigerant);

            // These four fluid files are written on every call, whatever fluid is requested,
            // unless already on disk.
            WriteRefFile("PROPANE.FLD", MPath);
            WriteRefFile("NITROGEN.FLD", MPath);
            WriteRefFile("R134A.FLD", MPath);
            WriteRefFile("C12.FLD", MPath);

            // Pure fluid: one component with mole fraction 1 stored at index 1.
            if (FluidConst.IsPureFluid(Refrigerant))
            {
                nc = 1;
                WriteRefFile(FluidName.ToUpper() + ".FLD", MPath);
                Hfile = MPath + FluidName + ".FLD";
                x = new double[nc + 1];
                x[nc] = 1d;
                hfld = Hfile;
            }
            else if (FluidConst.IsMixtureFluid(Refrigerant))
            {
                // The mixture definition is an embedded NAME.MIX text: three header lines, the
                // third holding the component count, then nc fluid file names, then nc mole
                // fractions, one per line.
                var S = new System.IO.StreamReader(Asm.GetManifestResourceStream(typeof(RefrigerantEngine), FluidName.ToUpper() + ".MIX"));

                i = 1;
                // Reads three lines as i goes from 1 to 4, leaving the third line in TestI.
                do
                {
                    TestI = S.ReadLine();
                    i = i + 1;
                }
                while (i <= 3);

                // Val reads the leading number on the line, which is rounded and converted to an
                // int.
                nc = System.Convert.ToInt32(Math.Round(Microsoft.VisualBasic.Conversion.Val(TestI)));
                for (i = 1; i <= nc; i++)
                {
                    TestI = S.ReadLine();
                    WriteRefFile(TestI, MPath);
                    // Builds "path|path|…|" with a separator after every name, including the last.
                    Hfile = Hfile + MPath + TestI + "|";
                }
                hfld = Hfile;
                x = new double[nc + 1];
                for (i = 1; i <= nc; i++)
                {
                    TestI = S.ReadLine();
                    // Fractions fill x[1..nc]; index 0 stays 0.
                    x[i] = Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(TestI);
                }
                S.Close();
                S.Dispose();
            }
            else
            {
                throw new System.ArgumentException("Refrigerant not found.");
            }

            // The mixing-rule file is copied once and its path returned even for pure fluids.
            if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(MPath + "HMX.BNC") == false)
                WriteRefFile("HMX.BNC", MPath);
            hfmix = MPath + "HMX.BNC";
        }

        /// <summary>
        /// Builds the blank error buffer from ErrMsgLength copies of ErrMsgTemplate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        private static string Set_herr()
        {
            // 25 x 10 = 250 spaces
            var builder = new StringBuilder();
            // The loop appends for i = 1 through 25; the do–while form appends at least once.
            short i = 1;
            do
            {
                builder.Append(ErrMsgTemplate);
                i = Convert.ToInt16(i + 1);
            }
            while (i <= ErrMsgLength);
            return builder.ToString();
        }

        /// <summary>
        /// Copies the embedded resource sFileName into DirPath only when no file of that name
        /// exists there, so an existing file is kept unchanged. GetManifestResourceStream(Type,
        /// name) looks the name up under the type's namespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        private static void WriteRefFile(string sFileName, string DirPath)
        {
            try
            {
                Assembly Asm = Assembly.GetAssembly(typeof(RefrigerantEngine));
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(DirPath + sFileName) == false)
                {
                    var S = new System.IO.StreamReader(Asm.GetManifestResourceStream(typeof(RefrigerantEngine), sFileName));
                    // Read from .FLD resource name
                    var W = new System.IO.StreamWriter(DirPath + sFileName);  // Write to proper .FLD file
                    W.Write(S.ReadToEnd());
                    W.Close();
                    W.Dispose();
                    S.Close();
                    S.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Failures, including a missing resource where the stream is null and the
                // StreamReader constructor throws, are reported in a message box and swallowed, so
                // the caller carries on.
                Microsoft.VisualBasic.Interaction.MsgBox("Error in QUANOTO Psychrometrics.RefProps.WriteRefFile - " + ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
        }

        /// <summary>
        /// Case-insensitive parse of a Fluids member name; Enum.Parse throws for a name it does not
        /// recognize, and the boxed result goes through int back to Fluids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        private static Fluids StringToRefrigerant(string Name)
        {
            return (Fluids)Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Enum.Parse(typeof(Fluids), Name, true));
        }

        /// <summary>
        /// This is a helper function to be called only by the CalcRefProps(Fluids Refrigerant, ByVal RefTemp As Double,
        /// ByVal RefSatTemp As Double, ByVal RefQuality As Double) function to prevent circular calls to the interface.
        /// </summary>
        /// <param name="Refrigerant"></param>
        /// <param name="RefTemp"></param>
        /// <param name="RefSatTemp"></param>
        /// <param name="RefQuality"></param>
        /// <param name="bSIUnits"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        private static Refrigerant CalcRefProp(Fluids Refrigerant, double RefTemp, double RefSatTemp, double RefQuality, bool bSIUnits = default(bool))
        {
            // Pressure and enthalpy are forced to NaN, so only temperature, saturation temperature
            // and quality reach CalcRefProp_Core.
            return CalcRefProp_Core(Refrigerant, RefTemp, double.NaN, RefSatTemp, RefQuality, double.NaN, bSIUnits);
        }

        /// <summary>
        /// Public string-named variant: parses the name, then uses the private overload, which
        /// passes no pressure or enthalpy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [STAThread]
        public static Refrigerant CalcRefProp(string Refrigerant, double RefTemp, double RefSatTemp, double RefQuality, bool bSIUnits = default(bool))
        {
            return CalcRefProp(StringToRefrigerant(Refrigerant), RefTemp, RefSatTemp, RefQuality, bSIUnits);
        }
    }
}
