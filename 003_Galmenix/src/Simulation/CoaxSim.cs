using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Galmenix
{
    /// <summary>
    /// A coaxial (tube-in-tube) coil model from a data file, simulated with a refrigerant and a
    /// secondary fluid through the native library.
    /// </summary>
    public class CoaxSim : IDisposable
    {
        IntPtr sim;

        CoaxSim(IntPtr sim)
        {
            this.sim = sim;
        }

        public static unsafe CoaxSim Create(DataFile dfile, string model, Fluid refrigerant, Fluid secondary, FlowConfig flow)
        {
            dfile.CheckDisposed();
            fixed (byte* pmodel = Encoding.UTF8.GetBytes(model + "\0"))
            {
                IntPtr sim = pkCoaxSimCreate(dfile.Handle, pmodel, refrigerant.Handle, secondary.Handle, flow);
                if (sim == IntPtr.Zero)
                    LibGalmenix.CheckExceptions();
                return new CoaxSim(sim);
            }
        }

        /// <summary>Simulates the coil as a condenser from the refrigerant's entering pressure and enthalpy.</summary>
        public void SimCondPH(CoaxSimResult result, double refMassFlow, double refPressure, double refEnthalpy, double secMassFlow, double secTemperature)
        {
            if (pkCoaxSimCondPH(sim, result, refMassFlow, refPressure, refEnthalpy, secMassFlow, secTemperature) != LibGalmenix.PK_SUCCESS)
                LibGalmenix.CheckExceptions();
        }

        /// <summary>Simulates the coil as an evaporator from the refrigerant's entering pressure and enthalpy.</summary>
        public void SimEvapPH(CoaxSimResult result, double refMassFlow, double refPressure, double refEnthalpy, double secMassFlow, double secTemperature)
        {
            if (pkCoaxSimEvapPH(sim, result, refMassFlow, refPressure, refEnthalpy, secMassFlow, secTemperature) != LibGalmenix.PK_SUCCESS)
                LibGalmenix.CheckExceptions();
        }

        public void Dispose()
        {
            if (sim != IntPtr.Zero)
            {
                pkCoaxSimFree(sim);
                sim = IntPtr.Zero;
                GC.SuppressFinalize(this);
            }
        }

        ~CoaxSim()
        {
            Dispose();
        }

        [DllImport(LibGalmenix.GALMENIX_64, EntryPoint = "pkCoaxSimCreate", CallingConvention = LibGalmenix.PK_CALL), SuppressUnmanagedCodeSecurity]
        static extern unsafe IntPtr pkCoaxSimCreate(IntPtr dfile, byte* model, IntPtr refrigerant, IntPtr secondary, FlowConfig flow);
        [DllImport(LibGalmenix.GALMENIX_64, EntryPoint = "pkCoaxSimFree", CallingConvention = LibGalmenix.PK_CALL), SuppressUnmanagedCodeSecurity]
        static extern Int32 pkCoaxSimFree(IntPtr sim);
        [DllImport(LibGalmenix.GALMENIX_64, EntryPoint = "pkCoaxSimCondPH", CallingConvention = LibGalmenix.PK_CALL), SuppressUnmanagedCodeSecurity]
        static extern Int32 pkCoaxSimCondPH(IntPtr sim, [In, Out] CoaxSimResult result, double mr, double pr, double hr, double ms, double ts);
        [DllImport(LibGalmenix.GALMENIX_64, EntryPoint = "pkCoaxSimEvapPH", CallingConvention = LibGalmenix.PK_CALL), SuppressUnmanagedCodeSecurity]
        static extern Int32 pkCoaxSimEvapPH(IntPtr sim, [In, Out] CoaxSimResult result, double mr, double pr, double hr, double ms, double ts);
    }

    /// <summary>
    /// Result of a coaxial coil simulation: heat rate Q (kW), outlet refrigerant pressure ORP
    /// (kPa) and water-side pressure drop WPD (kPa).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class CoaxSimResult
    {
        public double Q;
        public double ORP;
        public double WPD;
    }

    /// <summary>One coaxial coil model listed in a data file.</summary>
    public class CoaxInfo
    {
        public string Model { get; private set; }

        internal CoaxInfo(ref PkCoaxInfo info)
        {
            Model = info.Model;
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct PkCoaxInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Model;
    }
}
