using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Galmenix
{
	/// <summary>
	/// Represents a fluid that has been initialized using a string.
	/// </summary>
	public class Fluid : IDisposable
	{
		#region Native Methods

		/// <summary>
		/// Each entry point has a 32-bit and a 64-bit import that differ only in the DLL name.
		/// Which one is used is decided once, in the static delegate fields below.
		/// </summary>
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidCreate")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe IntPtr pkFluidCreate_32(
			[In] byte* str);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidCreate")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe IntPtr pkFluidCreate_64(
			[In] byte* str);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidCreateSecondary")]
		[SuppressUnmanagedCodeSecurity]
		static extern IntPtr pkFluidCreateSecondary_32(
			SecondaryFluidType type,
			Double ca);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidCreateSecondary")]
		[SuppressUnmanagedCodeSecurity]
		static extern IntPtr pkFluidCreateSecondary_64(
			SecondaryFluidType type,
			Double ca);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidFree")]
		[SuppressUnmanagedCodeSecurity]
		static extern Int32 pkFluidFree_32(
			IntPtr fluid);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidFree")]
		[SuppressUnmanagedCodeSecurity]
		static extern Int32 pkFluidFree_64(
			IntPtr fluid);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidName")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe UIntPtr pkFluidName_32(
			IntPtr fluid,
			SByte* str,
			UIntPtr max);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidName")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe UIntPtr pkFluidName_64(
			IntPtr fluid,
			SByte* str,
			UIntPtr max);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidModelName")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe UIntPtr pkFluidModelName_32(
			IntPtr fluid,
			SByte* str,
			UIntPtr max);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidModelName")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe UIntPtr pkFluidModelName_64(
			IntPtr fluid,
			SByte* str,
			UIntPtr max);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidConfig")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe UIntPtr pkFluidConfig_32(IntPtr fluid, SByte* str, UIntPtr max);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidConfig")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe UIntPtr pkFluidConfig_64(IntPtr fluid, SByte* str, UIntPtr max);

		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidMolarMass")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidMolarMass_32(
			IntPtr fluid,
			Double* mm);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidMolarMass")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidMolarMass_64(
			IntPtr fluid,
			Double* mm);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidLimitsT")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLimitsT_32(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidLimitsT")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLimitsT_64(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidLimitsP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLimitsP_32(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidLimitsP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLimitsP_64(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidLimitsD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLimitsD_32(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidLimitsD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLimitsD_64(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidCritical")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidCritical_32(
			IntPtr fluid,
			[Out] Double* t,
			[Out] Double* p,
			[Out] Double* rho);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidCritical")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidCritical_64(
			IntPtr fluid,
			[Out] Double* t,
			[Out] Double* p,
			[Out] Double* rho);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTriple")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTriple_32(
			IntPtr fluid,
			Double* t,
			Double* pl,
			Double* pv,
			Double* rhol,
			Double* rhov);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTriple")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTriple_64(
			IntPtr fluid,
			Double* t,
			Double* pl,
			Double* pv,
			Double* rhol,
			Double* rhov);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidThermalTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidThermalTD_32(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidThermalTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidThermalTD_64(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidThermalTP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidThermalTP_32(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidThermalTP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidThermalTP_64(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidLiquidTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLiquidTD_32(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidLiquidTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLiquidTD_64(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);

		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidVaporTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidVaporTD_32(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidVaporTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidVaporTD_64(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidLiquidTP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLiquidTP_32(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidLiquidTP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidLiquidTP_64(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidVaporTP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidVaporTP_32(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidVaporTP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidVaporTP_64(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		/// <summary>
		/// Only the transport import captures the native last-error value.
		/// </summary>
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTransportTD", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTransportTD_32(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* u,
			Double* k);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTransportTD", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTransportTD_64(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* u,
			Double* k);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidSatT")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidSatT_32(
			IntPtr fluid,
			Double t,
			Double* pl,
			Double* pv,
			Double* rhol,
			Double* rhov);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidSatT")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidSatT_64(
			IntPtr fluid,
			Double t,
			Double* pl,
			Double* pv,
			Double* rhol,
			Double* rhov);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidSatP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidSatP_32(
			IntPtr fluid,
			Double p,
			Double* tl,
			Double* tv,
			Double* rhol,
			Double* rhov);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidSatP")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidSatP_64(
			IntPtr fluid,
			Double p,
			Double* tl,
			Double* tv,
			Double* rhol,
			Double* rhov);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidFreezing")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFreezing_32(
			IntPtr fluid,
			Double p,
			Double* t);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidFreezing")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFreezing_64(
			IntPtr fluid,
			Double p,
			Double* t);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidFlashTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFlashTD_32(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidFlashTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFlashTD_64(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidFlashPH")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFlashPH_32(
			IntPtr fluid,
			Double p,
			Double h,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidFlashPH")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFlashPH_64(
			IntPtr fluid,
			Double p,
			Double h,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidFlashPE")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFlashPE_32(
			IntPtr fluid,
			Double p,
			Double e,
			Double* t,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidFlashPE")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFlashPE_64(
			IntPtr fluid,
			Double p,
			Double e,
			Double* t,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);

		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidFlashPS")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFlashPS_32(
			IntPtr fluid,
			Double p,
			Double s,
			Double* t,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidFlashPS")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidFlashPS_64(
			IntPtr fluid,
			Double p,
			Double s,
			Double* t,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);

		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhaseTX")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTX_32(
			IntPtr fluid,
			Double t,
			Double x,
			Double* p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhaseTX")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTX_64(
			IntPtr fluid,
			Double t,
			Double x,
			Double* p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhasePX")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhasePX_32(
			IntPtr fluid,
			Double p,
			Double x,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* h);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhasePX")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhasePX_64(
			IntPtr fluid,
			Double p,
			Double x,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* h);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhaseTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTD_32(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhaseTD")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTD_64(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhaseTE")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTE_32(
			IntPtr fluid,
			Double t,
			Double e,
			Double* p,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhaseTE")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTE_64(
			IntPtr fluid,
			Double t,
			Double e,
			Double* p,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhaseTS")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTS_32(
			IntPtr fluid,
			Double t,
			Double s,
			Double* p,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhaseTS")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTS_64(
			IntPtr fluid,
			Double t,
			Double s,
			Double* p,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhaseTH")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTH_32(
			IntPtr fluid,
			Double t,
			Double h,
			Double* p,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhaseTH")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhaseTH_64(
			IntPtr fluid,
			Double t,
			Double h,
			Double* p,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhasePH")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhasePH_32(
			IntPtr fluid,
			Double p,
			Double h,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhasePH")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhasePH_64(
			IntPtr fluid,
			Double p,
			Double h,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhasePE")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhasePE_32(
			IntPtr fluid,
			Double p,
			Double e,
			Double* t,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhasePE")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhasePE_64(
			IntPtr fluid,
			Double p,
			Double e,
			Double* t,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix32.dll", EntryPoint = "pkFluidTwoPhasePS")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhasePS_32(
			IntPtr fluid,
			Double p,
			Double s,
			Double* t,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);
		
		[DllImport("Galmenix64.dll", EntryPoint = "pkFluidTwoPhasePS")]
		[SuppressUnmanagedCodeSecurity]
		static extern unsafe Int32 pkFluidTwoPhasePS_64(
			IntPtr fluid,
			Double p,
			Double s,
			Double* t,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);
		
		#endregion

		/// <summary>
		/// The native managed fluid handle.
		/// </summary>
		IntPtr fluid;

		/// <summary>
		/// Each static field binds once, when the type is initialized, to the export from the DLL
		/// that matches the process bitness. Members then call the field and never choose between
		/// the _32 and _64 methods themselves. A DllImport library is loaded only on its first
		/// call, so a process loads only one of the two DLLs.
		/// </summary>
		static unsafe PkFluidCreate pkFluidCreate = Environment.Is64BitProcess ? (PkFluidCreate) pkFluidCreate_64 : pkFluidCreate_32;
		/// <summary>
		/// This binding uses the same bitness rule as pkFluidCreate.
		/// </summary>
		static PkFluidCreateSecondary pkFluidCreateSecondary = Environment.Is64BitProcess ? (PkFluidCreateSecondary) pkFluidCreateSecondary_64 : pkFluidCreateSecondary_32;
		/// <summary>
		/// Dispose and the finalizer release the handle through this delegate, so it must match the
		/// DLL that created the handle.
		/// </summary>
		static PkFluidFree pkFluidFree = Environment.Is64BitProcess ? (PkFluidFree) pkFluidFree_64 : pkFluidFree_32;
		static unsafe PkFluidName pkFluidName = Environment.Is64BitProcess ? (PkFluidName) pkFluidName_64 : pkFluidName_32;
		static unsafe PkFluidModelName pkFluidModelName = Environment.Is64BitProcess ? (PkFluidModelName) pkFluidModelName_64 : pkFluidModelName_32;
		static unsafe PkFluidConfig pkFluidConfig = Environment.Is64BitProcess ? (PkFluidConfig) pkFluidConfig_64 : pkFluidConfig_32;
		static unsafe PkFluidMolarMass pkFluidMolarMass = Environment.Is64BitProcess ? (PkFluidMolarMass) pkFluidMolarMass_64 : pkFluidMolarMass_32;
		static unsafe PkFluidLimitsT pkFluidLimitsT = Environment.Is64BitProcess ? (PkFluidLimitsT) pkFluidLimitsT_64 : pkFluidLimitsT_32;
		static unsafe PkFluidLimitsP pkFluidLimitsP = Environment.Is64BitProcess ? (PkFluidLimitsP) pkFluidLimitsP_64 : pkFluidLimitsP_32;
		static unsafe PkFluidLimitsD pkFluidLimitsD = Environment.Is64BitProcess ? (PkFluidLimitsD) pkFluidLimitsD_64 : pkFluidLimitsD_32;
		static unsafe PkFluidCritical pkFluidCritical = Environment.Is64BitProcess ? (PkFluidCritical) pkFluidCritical_64 : pkFluidCritical_32;
		static unsafe PkFluidTriple pkFluidTriple = Environment.Is64BitProcess ? (PkFluidTriple) pkFluidTriple_64 : pkFluidTriple_32;
		static unsafe PkFluidThermalTD pkFluidThermalTD = Environment.Is64BitProcess ? (PkFluidThermalTD) pkFluidThermalTD_64 : pkFluidThermalTD_32;
		static unsafe PkFluidThermalTP pkFluidThermalTP = Environment.Is64BitProcess ? (PkFluidThermalTP) pkFluidThermalTP_64 : pkFluidThermalTP_32;
		static unsafe PkFluidLiquidTD pkFluidLiquidTD = Environment.Is64BitProcess ? (PkFluidLiquidTD) pkFluidLiquidTD_64 : pkFluidLiquidTD_32;
		static unsafe PkFluidVaporTD pkFluidVaporTD = Environment.Is64BitProcess ? (PkFluidVaporTD) pkFluidVaporTD_64 : pkFluidVaporTD_32;
		static unsafe PkFluidLiquidTP pkFluidLiquidTP = Environment.Is64BitProcess ? (PkFluidLiquidTP) pkFluidLiquidTP_64 : pkFluidLiquidTP_32;
		static unsafe PkFluidVaporTP pkFluidVaporTP = Environment.Is64BitProcess ? (PkFluidVaporTP) pkFluidVaporTP_64 : pkFluidVaporTP_32;
		static unsafe PkFluidTransportTD pkFluidTransportTD = Environment.Is64BitProcess ? (PkFluidTransportTD) pkFluidTransportTD_64 : pkFluidTransportTD_32;
		static unsafe PkFluidSatT pkFluidSatT = Environment.Is64BitProcess ? (PkFluidSatT) pkFluidSatT_64 : pkFluidSatT_32;
		static unsafe PkFluidSatP pkFluidSatP = Environment.Is64BitProcess ? (PkFluidSatP) pkFluidSatP_64 : pkFluidSatP_32;
		static unsafe PkFluidFreezing pkFluidFreezing = Environment.Is64BitProcess ? (PkFluidFreezing) pkFluidFreezing_64 : pkFluidFreezing_32;
		static unsafe PkFluidFlashTD pkFluidFlashTD = Environment.Is64BitProcess ? (PkFluidFlashTD) pkFluidFlashTD_64 : pkFluidFlashTD_32;
		static unsafe PkFluidFlashPH pkFluidFlashPH = Environment.Is64BitProcess ? (PkFluidFlashPH) pkFluidFlashPH_64 : pkFluidFlashPH_32;
		static unsafe PkFluidFlashPE pkFluidFlashPE = Environment.Is64BitProcess ? (PkFluidFlashPE) pkFluidFlashPE_64 : pkFluidFlashPE_32;
		static unsafe PkFluidFlashPS pkFluidFlashPS = Environment.Is64BitProcess ? (PkFluidFlashPS) pkFluidFlashPS_64 : pkFluidFlashPS_32;
		static unsafe PkFluidTwoPhaseTX pkFluidTwoPhaseTX = Environment.Is64BitProcess ? (PkFluidTwoPhaseTX) pkFluidTwoPhaseTX_64 : pkFluidTwoPhaseTX_32;
		static unsafe PkFluidTwoPhasePX pkFluidTwoPhasePX = Environment.Is64BitProcess ? (PkFluidTwoPhasePX) pkFluidTwoPhasePX_64 : pkFluidTwoPhasePX_32;
		static unsafe PkFluidTwoPhaseTD pkFluidTwoPhaseTD = Environment.Is64BitProcess ? (PkFluidTwoPhaseTD) pkFluidTwoPhaseTD_64 : pkFluidTwoPhaseTD_32;
		static unsafe PkFluidTwoPhaseTE pkFluidTwoPhaseTE = Environment.Is64BitProcess ? (PkFluidTwoPhaseTE) pkFluidTwoPhaseTE_64 : pkFluidTwoPhaseTE_32;
		static unsafe PkFluidTwoPhaseTS pkFluidTwoPhaseTS = Environment.Is64BitProcess ? (PkFluidTwoPhaseTS) pkFluidTwoPhaseTS_64 : pkFluidTwoPhaseTS_32;
		static unsafe PkFluidTwoPhaseTH pkFluidTwoPhaseTH = Environment.Is64BitProcess ? (PkFluidTwoPhaseTH) pkFluidTwoPhaseTH_64 : pkFluidTwoPhaseTH_32;
		static unsafe PkFluidTwoPhasePH pkFluidTwoPhasePH = Environment.Is64BitProcess ? (PkFluidTwoPhasePH) pkFluidTwoPhasePH_64 : pkFluidTwoPhasePH_32;
		static unsafe PkFluidTwoPhasePE pkFluidTwoPhasePE = Environment.Is64BitProcess ? (PkFluidTwoPhasePE) pkFluidTwoPhasePE_64 : pkFluidTwoPhasePE_32;
		static unsafe PkFluidTwoPhasePS pkFluidTwoPhasePS = Environment.Is64BitProcess ? (PkFluidTwoPhasePS) pkFluidTwoPhasePS_64 : pkFluidTwoPhasePS_32;

		#region Delegates

		/// <summary>
		/// Each delegate signature must match its extern pair parameter for parameter. The
		/// conditional expression converts the chosen method group to this type, and a mismatch
		/// stops compilation.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate UIntPtr PkFluidConfig(IntPtr fluid, SByte* str, UIntPtr max);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate IntPtr PkFluidCreate(
			[In] byte* str);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		delegate IntPtr PkFluidCreateSecondary(
			SecondaryFluidType type,
			Double ca);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidCritical(
			IntPtr fluid,
			[Out] Double* t,
			[Out] Double* p,
			[Out] Double* rho);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidFlashPE(
			IntPtr fluid,
			Double p,
			Double e,
			Double* t,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidFlashPH(
			IntPtr fluid,
			Double p,
			Double h,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidFlashPS(
			IntPtr fluid,
			Double p,
			Double s,
			Double* t,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidFlashTD(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* x);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		delegate Int32 PkFluidFree(
			IntPtr fluid);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidFreezing(
			IntPtr fluid,
			Double p,
			Double* t);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidLimitsD(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidLimitsP(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidLimitsT(
			IntPtr fluid,
			[Out] Double* tmin,
			[Out] Double* tmax);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidLiquidTD(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidLiquidTP(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidVaporTD(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidVaporTP(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate UIntPtr PkFluidModelName(IntPtr fluid, SByte* str, UIntPtr max);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidMolarMass(
			IntPtr fluid,
			Double* mm);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate UIntPtr PkFluidName(IntPtr fluid, SByte* str, UIntPtr max);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidSatP(
			IntPtr fluid,
			Double p,
			Double* tl,
			Double* tv,
			Double* rhol,
			Double* rhov);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidSatT(
			IntPtr fluid,
			Double t,
			Double* pl,
			Double* pv,
			Double* rhol,
			Double* rhov);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidThermalTD(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidThermalTP(
			IntPtr fluid,
			Double t,
			Double p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h,
			Double* cv,
			Double* cp,
			Double* w);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTransportTD(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* u,
			Double* k);
		
		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTriple(
			IntPtr fluid,
			Double* t,
			Double* pl,
			Double* pv,
			Double* rhol,
			Double* rhov);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhasePE(
			IntPtr fluid,
			Double p,
			Double e,
			Double* t,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhasePH(
			IntPtr fluid,
			Double p,
			Double h,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhasePS(
			IntPtr fluid,
			Double p,
			Double s,
			Double* t,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhasePX(
			IntPtr fluid,
			Double p,
			Double x,
			Double* t,
			Double* rho,
			Double* e,
			Double* s,
			Double* h);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhaseTD(
			IntPtr fluid,
			Double t,
			Double rho,
			Double* p,
			Double* e,
			Double* s,
			Double* h,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhaseTE(
			IntPtr fluid,
			Double t,
			Double e,
			Double* p,
			Double* rho,
			Double* s,
			Double* h,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhaseTH(
			IntPtr fluid,
			Double t,
			Double h,
			Double* p,
			Double* rho,
			Double* e,
			Double* s,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhaseTS(
			IntPtr fluid,
			Double t,
			Double s,
			Double* p,
			Double* rho,
			Double* e,
			Double* h,
			Double* x);

		[SuppressUnmanagedCodeSecurity]
		[UnmanagedFunctionPointer(CallingConvention.Winapi)]
		unsafe delegate Int32 PkFluidTwoPhaseTX(
			IntPtr fluid,
			Double t,
			Double x,
			Double* p,
			Double* rho,
			Double* e,
			Double* s,
			Double* h);
		#endregion

		/// <summary>
		/// This is the raw native handle, for use inside the assembly. It is zero once the fluid
		/// has been disposed, and it must not be used after Dispose frees it.
		/// </summary>
		internal IntPtr Handle
		{
			get
			{
				return fluid;
			}
		}

		/// <summary>
		/// Gets the loaded fluid name.
		/// </summary>
		/// <value>The name.</value>
		public unsafe String Name
		{
			get
			{
				// A disposed fluid has a zero handle, and this check throws before that handle can
				// reach native code.
				CheckDisposed();

				// This first call passes a null buffer and a zero length to ask for the buffer
				// size. A result of zero is treated as failure.
				var size = (int) pkFluidName(fluid, null, UIntPtr.Zero);
				if (size == 0)
					LibGalmenix.CheckExceptions();

				// Fixed pins the new array, so the native code can write into it without the GC
				// moving it.
				fixed (SByte* str = new SByte[size])
				{
					// This second call fills the buffer. It returns the byte count that goes into
					// the string, and zero again means failure.
					size = (int) pkFluidName(fluid, str, (UIntPtr) size);
					if (size == 0)
						LibGalmenix.CheckExceptions();

					// The string is decoded as UTF-8 from every byte the second call reports.
					return new String(str, 0, size, Encoding.UTF8);
				}
			}
		}

		/// <summary>
		/// Gets the underlying fluid model name.
		/// </summary>
		/// <value>The model name.</value>
		public unsafe String ModelName
		{
			get
			{
				CheckDisposed();

				// This uses the same two-call pattern as Name: it first asks for the size, then
				// fills a buffer of exactly that size.
				var size = (int) pkFluidModelName(fluid, null, UIntPtr.Zero);
				if (size == 0)
					LibGalmenix.CheckExceptions();
				
				fixed (SByte* str = new SByte[size])
				{
					size = (int) pkFluidModelName(fluid, str, (UIntPtr) size);
					if (size == 0)
						LibGalmenix.CheckExceptions();
					
					// The string is decoded as UTF-8 from every byte the second call reports, as
					// in Name.
					return new String(str, 0, size, Encoding.UTF8);
				}
			}
		}

		/// <summary>
		/// Gets the configuration.
		/// </summary>
		/// <value>The configuration.</value>
		public unsafe String Config
		{
			get
			{
				CheckDisposed();

				// This uses the same two-call pattern as Name: it first asks for the size, then
				// fills the buffer.
				var size = (int) pkFluidConfig(fluid, null, UIntPtr.Zero);
				if (size == 0)
					LibGalmenix.CheckExceptions();
				
				fixed (SByte* str = new SByte[size])
				{
					size = (int) pkFluidConfig(fluid, str, (UIntPtr) size);
					if (size == 0)
						LibGalmenix.CheckExceptions();
					
					// Unlike Name and ModelName, this leaves out the last reported byte. For
					// example, a reported size of 6 decodes 5 bytes.
					return new String(str, 0, size - 1, Encoding.UTF8);
				}
			}
		}
		
		/// <summary>
		/// Gets the molar mass.
		/// </summary>
		/// <value>The molar mass.</value>
		public unsafe Double MolarMass
		{
			get
			{
				CheckDisposed();
				
				Double mm;

				// A non-zero status means failure. mm is read only when no exception was raised.
				if (pkFluidMolarMass(fluid, &mm) != 0)
					LibGalmenix.CheckExceptions();
				return mm;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Fluid"/> class.
		/// </summary>
		/// <param name="fluid">The fluid handle.</param>
		private Fluid(IntPtr fluid)
		{
			this.fluid = fluid;
		}

		/// <summary>
		/// Create a new fluid from the specified configuration.
		/// </summary>
		/// <param name="config">The configuration to load a fluid from.</param>
		/// <returns>The new fluid instance</returns>
		/// <remarks>
		/// <para>
		/// Examples:
		/// <list type="table">
		/// <item>
		/// <description>Liquid water: LiquidWater</description>
		/// </item>
		/// <item>
		/// <description>IAPWS-95 (Steam): IAPWS95</description>
		/// </item>
		/// <item>
		/// <description>R-134A using HELM: HELM-R134A</description>
		/// </item>
		/// <item>
		/// <description>R-134A using ASHRAE: R134A</description>
		/// </item>
		/// <item>
		/// <description>Air using Pure-Fuild (GERG): PF-GERG-AIR</description>
		/// </item>
		/// <item>
		/// <description>A particular dry air mixture using Pure-Fuild (GERG): PF-GERG-[0.777811][0.209339][0.009340][0.000456][0.000004][0.000114][0.001216][0.000314][0.000079]</description>
		/// </item>
		/// <item>
		/// <description>A particular wet air mixture using Pure-Fuild (GERG): PF-GERG-[0.777811][0.209339][0.008980][0.000456][0.000004][0.000114][0.001216][0.000314][0.000079][0.000700]</description>
		/// </item>
		/// </list>
		/// </para>
		/// <para>
		/// More details can be found here: <a href="../model/fluid_model.html">Fluid Models</a>.
		/// </para>
		/// </remarks>
		public static unsafe Fluid Create(String config)
		{
			// The native side reads a NUL-terminated byte string, so a "\0" is appended before
			// encoding to UTF-8. For example, "R134A" becomes 6 bytes. Fixed pins the array for
			// the length of the native call.
			fixed (byte* str = Encoding.UTF8.GetBytes(config + "\0"))
			{
				var fluid = pkFluidCreate(str);
				// A zero handle means creation failed, and the native error is raised as an
				// exception here. A Fluid built on a zero handle would count as disposed.
				if (fluid == IntPtr.Zero)
					LibGalmenix.CheckExceptions();

				// The new instance owns the handle and frees it in Dispose or in the finalizer.
				return new Fluid(fluid);
			}
		}

		/// <summary>
		/// Create a new fluid from the specified configuration.
		/// </summary>
		/// <param name="config">A string containing the fluid configuration. See remarks of Fluid.Create() for more information.</param>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateFromConfig(String config)
		{
			return Create(config);
		}

		/// <summary>
		/// Create a new Fluid from Liquid Water.
		/// </summary>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateLiquidWater()
		{
			return Create("LiquidWater");
		}

		/// <summary>
		/// Create a new Fluid from IAPWS95 (Steam).
		/// </summary>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateIAPWS95()
		{
			return Create("IAPWS95");
		}

		/// <summary>
		/// Create a new Fluid from R-410A using HFC.
		/// </summary>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateR410A()
		{
			return Create("PPF-R410A");
		}

		/// <summary>
		/// Create a new Fluid from R-404A using HFC.
		/// </summary>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateR404A()
		{
			return Create("PPF-R404A");
		}

		/// <summary>
		/// Create a new Fluid from R-407C using HFC.
		/// </summary>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateR407C()
		{
			return Create("PPF-R407C");
		}

		/// <summary>
		/// Create a new Fluid from R-507A using HFC.
		/// </summary>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateR507A()
		{
			return Create("PPF-R507A");
		}
		
		/// <summary>
		/// Create a new Fluid from R-134A.
		/// </summary>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateR134A()
		{
			return Create("HELM-R134A");
		}

		/// <summary>
		/// Create a new Fluid from the specified configuration.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="concentration">The concentration.</param>
		/// <returns>The new fluid instance</returns>
		[Obsolete("use Create() instead")]
		public static Fluid CreateSecondary(SecondaryFluidType type, Double concentration)
		{
			// A zero handle means failure, as in Create.
			IntPtr fluid = pkFluidCreateSecondary(type, concentration);
			if (fluid == IntPtr.Zero)
				LibGalmenix.CheckExceptions();
			
			return new Fluid(fluid);
		}

		/// <summary>
		/// Gets the enthalpy-temperature limits.
		/// </summary>
		/// <param name="tmin">The minimum temperature [K].</param>
		/// <param name="tmax">The maximum temperature [K].</param>
		public unsafe void LimitsT(Double* tmin, Double* tmax)
		{
			// In the pointer overloads, the caller provides the output storage, and the pointers
			// are passed straight to native code.
			CheckDisposed();

			// A non-zero status means failure.
			if (pkFluidLimitsT(fluid, tmin, tmax) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the enthalpy-temperature limits.
		/// </summary>
		/// <param name="tmin">The minimum temperature [K].</param>
		/// <param name="tmax">The maximum temperature [K].</param>
		public unsafe void LimitsT(out Double tmin, out Double tmax)
		{
			CheckDisposed();
			
			// These stack locals have fixed addresses for the native call. The out parameters are
			// assigned only after the status check passes.
			Double tmin2, tmax2;
			
			if (pkFluidLimitsT(fluid, &tmin2, &tmax2) != 0)
				LibGalmenix.CheckExceptions();
			
			tmin = tmin2;
			tmax = tmax2;
		}

		/// <summary>
		/// Gets the enthalpy-pressure limits.
		/// </summary>
		/// <param name="pmin">The minimum pressure [Pa].</param>
		/// <param name="pmax">The maximum pressure [Pa].</param>
		public unsafe void LimitsP(Double* pmin, Double* pmax)
		{
			CheckDisposed();

			if (pkFluidLimitsP(fluid, pmin, pmax) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the enthalpy-pressure limits.
		/// </summary>
		/// <param name="pmin">The minimum pressure [Pa].</param>
		/// <param name="pmax">The maximum pressure [Pa].</param>
		public unsafe void LimitsP(out Double pmin, out Double pmax)
		{
			CheckDisposed();
			
			// This follows the same local-then-copy pattern as LimitsT.
			Double pmin2, pmax2;
			
			if (pkFluidLimitsP(fluid, &pmin2, &pmax2) != 0)
				LibGalmenix.CheckExceptions();
			
			pmin = pmin2;
			pmax = pmax2;
		}

		/// <summary>
		/// Gets the enthalpy-density limits.
		/// </summary>
		/// <param name="dmin">The minimum density [kg/m^3].</param>
		/// <param name="dmax">The maximum density [kg/m^3].</param>
		public unsafe void LimitsD(Double* dmin, Double* dmax)
		{
			CheckDisposed();

			if (pkFluidLimitsD(fluid, dmin, dmax) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the enthalpy-density limits.
		/// </summary>
		/// <param name="dmin">The minimum density [kg/m^3].</param>
		/// <param name="dmax">The maximum density [kg/m^3].</param>
		public unsafe void LimitsD(out Double dmin, out Double dmax)
		{
			CheckDisposed();
			
			// This follows the same local-then-copy pattern as LimitsT.
			Double dmin2, dmax2;
			
			if (pkFluidLimitsD(fluid, &dmin2, &dmax2) != 0)
				LibGalmenix.CheckExceptions();
			
			dmin = dmin2;
			dmax = dmax2;
		}
		
		/// <summary>
		/// Gets the critical point.
		/// </summary>
		/// <param name="t">The critical point temperature [K].</param>
		/// <param name="p">The critical point pressure [Pa].</param>
		/// <param name="rho">The critical point density [kg/m^3].</param>
		public unsafe void Critical(Double* t, Double* p, Double* rho)
		{
			CheckDisposed();
			
			if (pkFluidCritical(fluid, t, p, rho) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the critical point.
		/// </summary>
		/// <param name="t">The critical point temperature [K].</param>
		/// <param name="p">The critical point pressure [Pa].</param>
		/// <param name="rho">The critical point density [kg/m^3].</param>
		public unsafe void Critical(out Double t, out Double p, out Double rho)
		{
			CheckDisposed();
			
			// The values go into stack locals first and are copied out only after a zero status.
			Double t2, p2, rho2;
			
			if (pkFluidCritical(fluid, &t2, &p2, &rho2) != 0)
				LibGalmenix.CheckExceptions();
			
			t = t2;
			p = p2;
			rho = rho2;
		}
		
		/// <summary>
		/// Gets the triple point.
		/// </summary>
		/// <param name="t">The triple point temperature [K].</param>
		/// <param name="pl">The triple point liquid saturation pressure [Pa].</param>
		/// <param name="pv">The triple point vapor saturation pressure [Pa]</param>
		/// <param name="rhol">The triple point liquid saturation density [kg/m^3].</param>
		/// <param name="rhov">the triple point vapor saturation density [kg/m^3].</param>
		public unsafe void Triple(Double* t, Double* pl, Double* pv, Double* rhol, Double* rhov)
		{
			CheckDisposed();
			
			if (pkFluidTriple(fluid, t, pl, pv, rhol, rhov) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the triple point.
		/// </summary>
		/// <param name="t">The triple point temperature [K].</param>
		/// <param name="pl">The triple point liquid saturation pressure [Pa].</param>
		/// <param name="pv">The triple point vapor saturation pressure [Pa].</param>
		/// <param name="rhol">The triple point liquid saturation density [kg/m^3].</param>
		/// <param name="rhov">The triple point vapor saturation density [kg/m^3].</param>
		public unsafe void Triple(out Double t, out Double pl, out Double pv, out Double rhol, out Double rhov)
		{
			CheckDisposed();
			
			// The values go into stack locals first and are copied out only after a zero status.
			Double t2, pl2, pv2, rhol2, rhov2;
			
			if (pkFluidTriple(fluid, &t2, &pl2, &pv2, &rhol2, &rhov2) != 0)
				LibGalmenix.CheckExceptions();
			
			t = t2;
			pl = pl2;
			pv = pv2;
			rhol = rhol2;
			rhov = rhov2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified the specified thermodynamic
		/// temperature and density, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="rho">The density.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void ThermalTD(
			Double t, Double rho,
			Double* p, Double* e, Double* s, Double* h, Double* cv, Double* cp, Double* w)
		{
			CheckDisposed();
			
			// A non-zero status from native code is turned into an exception. Every output pointer
			// is passed through unchanged.
			if (pkFluidThermalTD(fluid, t, rho, p, e, s, h, cv, cp, w) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified the specified thermodynamic
		/// temperature and density, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="rho">The density.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void ThermalTD(
			Double t, Double rho,
			out Double p, out Double e, out Double s, out Double h, out Double cv, out Double cp, out Double w)
		{
			CheckDisposed();
			
			// The values go into stack locals so their addresses stay fixed during the native
			// call. The out parameters are assigned only after success.
			Double p2, e2, s2, h2, cv2, cp2, w2;
			
			if (pkFluidThermalTD(fluid, t, rho, &p2, &e2, &s2, &h2, &cv2, &cp2, &w2) != 0)
				LibGalmenix.CheckExceptions();

			p = p2;
			e = e2;
			s = s2;
			h = h2;
			cv = cv2;
			cp = cp2;
			w = w2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified the specified thermodynamic
		/// temperature and pressure, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density.</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void ThermalTP(
			Double t, Double p,
			Double* rho, Double* e, Double* s, Double* h, Double* cv, Double* cp, Double* w)
		{
			CheckDisposed();
			
			if (pkFluidThermalTP(fluid, t, p, rho, e, s, h, cv, cp, w) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified the specified thermodynamic
		/// temperature and pressure, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density.</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void ThermalTP(
			Double t, Double p,
			out Double rho, out Double e, out Double s, out Double h, out Double cv, out Double cp, out Double w)
		{
			CheckDisposed();
			
			// This follows the same local-then-copy pattern as the TD overload.
			Double rho2, e2, s2, h2, cv2, cp2, w2;		
			
			if (pkFluidThermalTP(fluid, t, p, &rho2, &e2, &s2, &h2, &cv2, &cp2, &w2) != 0)
				LibGalmenix.CheckExceptions();

			rho = rho2;
			e = e2;
			s = s2;
			h = h2;
			cv = cv2;
			cp = cp2;
			w = w2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified the specified thermodynamic
		/// temperature and density, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="rho">The density.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		[Obsolete("use ThermalTD() instead")]
		public unsafe void Thermal(
			Double t, Double rho,
			Double* p, Double* e, Double* s, Double* h, Double* cv, Double* cp, Double* w)
		{
			// This overload only forwards to ThermalTD, which does the disposed check.
			ThermalTD(t, rho, p, e, s, h, cv, cp, w);
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and density, 
		/// presuming that the fluid can be in any phase or the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		[Obsolete("use ThermalTD() instead")]
		public unsafe void Thermal(
			Double t, Double rho,
			out Double p, out Double e, out Double s, out Double h, out Double cv, out Double cp, out Double w)
		{
			ThermalTD(t, rho, out p, out e, out s, out h, out cv, out cp, out w);
		}
		
		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and density, 
		/// presuming that the fluid can only be in the liquid phase (even in the two-phase region).
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void LiquidTD(
			Double t, Double rho,
			Double* p, Double* e, Double* s, Double* h, Double* cv, Double* cp, Double* w)
		{
			CheckDisposed();
			
			if (pkFluidLiquidTD(fluid, t, rho, p, e, s, h, cv, cp, w) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and density, 
		/// presuming that the fluid can only be in the liquid phase (even in the two-phase region).
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void LiquidTD(
			Double t, Double rho,
			out Double p, out Double e, out Double s, out Double h, out Double cv, out Double cp, out Double w)
		{
			CheckDisposed();
			
			Double p2, e2, s2, h2, cv2, cp2, w2;
			
			// This follows the same local-then-copy pattern as ThermalTD.
			if (pkFluidLiquidTD(fluid, t, rho, &p2, &e2, &s2, &h2, &cv2, &cp2, &w2) != 0)
				LibGalmenix.CheckExceptions();
			
			p = p2;
			e = e2;
			s = s2;
			h = h2;
			cv = cv2;
			cp = cp2;
			w = w2;
		}
		
		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and density, 
		/// presuming that the fluid can only be in the vapor phase (even in the two-phase region).
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void VaporTD(
			Double t, Double rho,
			Double* p, Double* e, Double* s, Double* h, Double* cv, Double* cp, Double* w)
		{
			CheckDisposed();
			
			if (pkFluidVaporTD(fluid, t, rho, p, e, s, h, cv, cp, w) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and density, 
		/// presuming that the fluid can only be in the vapor phase (even in the two-phase region).
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void VaporTD(
			Double t, Double rho,
			out Double p, out Double e, out Double s, out Double h, out Double cv, out Double cp, out Double w)
		{
			CheckDisposed();
			
			Double p2, e2, s2, h2, cv2, cp2, w2;
			
			// This follows the same local-then-copy pattern as ThermalTD.
			if (pkFluidVaporTD(fluid, t, rho, &p2, &e2, &s2, &h2, &cv2, &cp2, &w2) != 0)
				LibGalmenix.CheckExceptions();
			
			p = p2;
			e = e2;
			s = s2;
			h = h2;
			cv = cv2;
			cp = cp2;
			w = w2;
		}
		
		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and pressure, 
		/// presuming that the fluid can only be in the liquid phase (even in the two-phase region).
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void LiquidTP(
			Double t, Double p,
			Double* rho, Double* e, Double* s, Double* h, Double* cv, Double* cp, Double* w)
		{
			CheckDisposed();
			
			if (pkFluidLiquidTP(fluid, t, p, rho, e, s, h, cv, cp, w) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and pressure, 
		/// presuming that the fluid can only be in the liquid phase (even in the two-phase region).
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void LiquidTP(
			Double t, Double p,
			out Double rho, out Double e, out Double s, out Double h, out Double cv, out Double cp, out Double w)
		{
			CheckDisposed();
			
			Double rho2, e2, s2, h2, cv2, cp2, w2;
			
			// This follows the same local-then-copy pattern as ThermalTP.
			if (pkFluidLiquidTP(fluid, t, p, &rho2, &e2, &s2, &h2, &cv2, &cp2, &w2) != 0)
				LibGalmenix.CheckExceptions();
			
			rho = rho2;
			e = e2;
			s = s2;
			h = h2;
			cv = cv2;
			cp = cp2;
			w = w2;
		}
		
		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and pressure, 
		/// presuming that the fluid can only be in the vapor phase (even in the two-phase region).
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void VaporTP(
			Double t, Double p,
			Double* rho, Double* e, Double* s, Double* h, Double* cv, Double* cp, Double* w)
		{
			CheckDisposed();
			
			if (pkFluidVaporTP(fluid, t, p, rho, e, s, h, cv, cp, w) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic temperature and pressure, 
		/// presuming that the fluid can only be in the vapor phase (even in the two-phase region).
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="cv">The specific heat capacity at constant volume [J/kg.K].</param>
		/// <param name="cp">The specific heat capacity at constant pressure [J/kg.K].</param>
		/// <param name="w">The speed of sound [m/s].</param>
		public unsafe void VaporTP(
			Double t, Double p,
			out Double rho, out Double e, out Double s, out Double h, out Double cv, out Double cp, out Double w)
		{
			CheckDisposed();
			
			Double rho2, e2, s2, h2, cv2, cp2, w2;
			
			// This follows the same local-then-copy pattern as ThermalTP.
			if (pkFluidVaporTP(fluid, t, p, &rho2, &e2, &s2, &h2, &cv2, &cp2, &w2) != 0)
				LibGalmenix.CheckExceptions();
			
			rho = rho2;
			e = e2;
			s = s2;
			h = h2;
			cv = cv2;
			cp = cp2;
			w = w2;
		}

		/// <summary>
		/// Gets the transport properties of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="u">The dynamic viscosity [Pa.s].</param>
		/// <param name="k">The thermal conductivity [W/m.K].</param>
		public unsafe void TransportTD(Double t, Double rho, Double* u, Double* k)
		{
			CheckDisposed();
			
			// A non-zero status means failure.
			if (pkFluidTransportTD(fluid, t, rho, u, k) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the transport properties of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="u">The dynamic viscosity [Pa.s].</param>
		/// <param name="k">The thermal conductivity [W/m.K].</param>
		public unsafe void TransportTD(Double t, Double rho, out Double u, out Double k)
		{
			CheckDisposed();
			
			Double u2, k2;
			
			// This follows the same local-then-copy pattern as the other out overloads.
			if (pkFluidTransportTD(fluid, t, rho, &u2, &k2) != 0)
				LibGalmenix.CheckExceptions();
			
			u = u2;
			k = k2;
		}
		
		/// <summary>
		/// Gets the transport properties of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="u">The dynamic viscosity [Pa.s].</param>
		/// <param name="k">The thermal conductivity [W/m.K].</param>
		[Obsolete("use TransportTD() instead")]
		public unsafe void Transport(Double t, Double rho, Double* u, Double* k)
		{
			TransportTD(t, rho, u, k);
		}
	
		/// <summary>
		/// Gets the transport properties of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="u">The dynamic viscosity [Pa.s].</param>
		/// <param name="k">The thermal conductivity [W/m.K].</param>
		[Obsolete("use TransportTD() instead")]
		public unsafe void Transport(Double t, Double rho, out Double u, out Double k)
		{
			TransportTD(t, rho, out u, out k);
		}

		/// <summary>
		/// Gets the vapor-liquid equilibrium state for two-phase region closest to the fluid liquid-vapor continuum line
		/// for the specified thermodynamic temperature.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="pl">The liquid pressure [Pa].</param>
		/// <param name="pv">The vapor pressure [Pa].</param>
		/// <param name="rhol">The liquid density [kg/m^3].</param>
		/// <param name="rhov">The vapor density [kg/m^3].</param>
		public unsafe void SatT(Double t, Double* pl, Double* pv, Double* rhol, Double* rhov)
		{
			CheckDisposed();
			
			// A non-zero status means failure.
			if (pkFluidSatT(fluid, t, pl, pv, rhol, rhov) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the vapor-liquid equilibrium state for two-phase region closest to the fluid liquid-vapor continuum line
		/// for the specified thermodynamic temperature.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="pl">The liquid pressure [Pa].</param>
		/// <param name="pv">The vapor pressure [Pa].</param>
		/// <param name="rhol">The liquid density [kg/m^3].</param>
		/// <param name="rhov">The vapor density [kg/m^3].</param>
		public unsafe void SatT(Double t, out Double pl, out Double pv, out Double rhol, out Double rhov)
		{
			CheckDisposed();
			
			Double pl2, pv2, rhol2, rhov2;
			
			if (pkFluidSatT(fluid, t, &pl2, &pv2, &rhol2, &rhov2) != 0)
				LibGalmenix.CheckExceptions();
			
			pl = pl2;
			pv = pv2;
			rhol = rhol2;
			rhov = rhov2;
		}

		/// <summary>
		/// Gets the vapor-liquid equilibrium state for two-phase region closest to the fluid liquid-vapor continuum line
		/// for the specified pressure.
		/// </summary>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="tl">The temperature at liquid saturation [K].</param>
		/// <param name="tv">The temperature at vapor saturation [K].</param>
		/// <param name="rhol">The liquid density [kg/m^3].</param>
		/// <param name="rhov">The vapor density [kg/m^3].</param>
		public unsafe void SatP(Double p, Double* tl, Double* tv, Double* rhol, Double* rhov)
		{
			CheckDisposed();
			
			if (pkFluidSatP(fluid, p, tl, tv, rhol, rhov) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the vapor-liquid equilibrium state for two-phase region closest to the fluid liquid-vapor continuum line
		/// for the specified pressure.
		/// </summary>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="tl">The temperature at liquid saturation [K].</param>
		/// <param name="tv">The temperature at vapor saturation [K].</param>
		/// <param name="rhol">The liquid density [kg/m^3].</param>
		/// <param name="rhov">The vapor density [kg/m^3].</param>
		public unsafe void SatP(Double p, out Double tl, out Double tv, out Double rhol, out Double rhov)
		{
			CheckDisposed();
			
			Double tl2, tv2, rhol2, rhov2;
			
			if (pkFluidSatP(fluid, p, &tl2, &tv2, &rhol2, &rhov2) != 0)
				LibGalmenix.CheckExceptions();
			
			tl = tl2;
			tv = tv2;
			rhol = rhol2;
			rhov = rhov2;
		}

		/// <summary>
		/// Gets the thermodynamic pressure of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double PressureTD(Double t, Double rho)
		{
			Double p;
			// Only the pressure slot gets storage, and the other six outputs are passed as null.
			// The disposed check happens inside ThermalTD.
			ThermalTD(t, rho, &p, null, null, null, null, null, null);
			return p;
		}
		
		/// <summary>
		/// Gets the thermodynamic pressure of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use PressureTD() instead")]
		public Double Pressure(Double t, Double rho)
		{
			return PressureTD(t, rho);
		}
		
		/// <summary>
		/// Gets the thermodynamic density of the fluid at the specified thermodynamic temperature and pressure.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		public unsafe Double DensityTP(Double t, Double p)
		{
			Double rho;
			// Only the density slot gets storage, and the others are null.
			ThermalTP(t, p, &rho, null, null, null, null, null, null);
			return rho;
		}

		/// <summary>
		/// Gets the thermodynamic energy of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double EnergyTD(Double t, Double rho)
		{
			Double e;
			// This requests only the energy output, and the other slots are null.
			ThermalTD(t, rho, null, &e, null, null, null, null, null);
			return e;
		}
		
		/// <summary>
		/// Gets the thermodynamic energy of the fluid at the specified thermodynamic temperature and pressure.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		public unsafe Double EnergyTP(Double t, Double p)
		{
			Double e;
			// This requests only the energy output from the TP call.
			ThermalTP(t, p, null, &e, null, null, null, null, null);
			return e;
		}

		/// <summary>
		/// Gets the thermodynamic energy of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use EnergyTD() instead")]
		public Double Energy(Double t, Double rho)
		{
			return EnergyTD(t, rho);
		}

		/// <summary>
		/// Gets the thermodynamic entropy of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double EntropyTD(Double t, Double rho)
		{
			Double s;
			// Only the entropy slot gets storage.
			ThermalTD(t, rho, null, null, &s, null, null, null, null);
			return s;
		}
		
		/// <summary>
		/// Gets the thermodynamic entropy of the fluid at the specified thermodynamic temperature and pressure.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		public unsafe Double EntropyTP(Double t, Double p)
		{
			Double s;
			// Only the entropy slot gets storage in the TP call.
			ThermalTP(t, p, null, null, &s, null, null, null, null);
			return s;
		}

		/// <summary>
		/// Gets the thermodynamic entropy of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use EntropyTD() instead")]
		public Double Entropy(Double t, Double rho)
		{
			return EntropyTD(t, rho);
		}

		/// <summary>
		/// Gets the thermodynamic enthalpy of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double EnthalpyTD(Double t, Double rho)
		{
			Double h;
			// Only the enthalpy slot gets storage.
			ThermalTD(t, rho, null, null, null, &h, null, null, null);
			return h;
		}
		
		/// <summary>
		/// Gets the thermodynamic enthalpy of the fluid at the specified thermodynamic temperature and pressure.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		public unsafe Double EnthalpyTP(Double t, Double p)
		{
			Double h;
			// Only the enthalpy slot gets storage in the TP call.
			ThermalTP(t, p, null, null, null, &h, null, null, null);
			return h;
		}

		/// <summary>
		/// Gets the thermodynamic enthalpy of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use EnthalpyTD() instead")]
		public Double Enthalpy(Double t, Double rho)
		{
			return EnthalpyTD(t, rho);
		}

		/// <summary>
		/// Gets the thermodynamic specific heat capacity at constant volume of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double CvTD(Double t, Double rho)
		{
			Double cv;
			// Only the cv slot gets storage.
			ThermalTD(t, rho, null, null, null, null, &cv, null, null);
			return cv;
		}
		
		/// <summary>
		/// Gets the thermodynamic specific heat capacity at constant volume of the fluid at the specified thermodynamic temperature and pressure.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		public unsafe Double CvTP(Double t, Double p)
		{
			Double cv;
			// Only the cv slot gets storage in the TP call.
			ThermalTP(t, p, null, null, null, null, &cv, null, null);
			return cv;
		}

		/// <summary>
		/// Gets the thermodynamic specific heat capacity at constant volume of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use CvTD() instead")]
		public Double Cv(Double t, Double rho)
		{
			return CvTD(t, rho);
		}

		/// <summary>
		/// Gets the thermodynamic specific heat capacity at constant pressure of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double CpTD(Double t, Double rho)
		{
			Double cp;
			// Only the cp slot gets storage.
			ThermalTD(t, rho, null, null, null, null, null, &cp, null);
			return cp;
		}
		
		/// <summary>
		/// Gets the thermodynamic specific heat capacity at constant pressure of the fluid at the specified thermodynamic temperature and pressure.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		public unsafe Double CpTP(Double t, Double p)
		{
			Double cp;
			// Only the cp slot gets storage in the TP call.
			ThermalTP(t, p, null, null, null, null, null, &cp, null);
			return cp;
		}

		/// <summary>
		/// Gets the thermodynamic specific heat capacity at constant pressure of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use CpTD() instead")]
		public Double Cp(Double t, Double rho)
		{
			return CpTD(t, rho);
		}

		/// <summary>
		/// Gets the thermodynamic sound speed of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double SoundSpeedTD(Double t, Double rho)
		{
			Double w;
			// Only the sound-speed slot gets storage.
			ThermalTD(t, rho, null, null, null, null, null, null, &w);
			return w;
		}
		
		/// <summary>
		/// Gets the thermodynamic sound speed of the fluid at the specified thermodynamic temperature and pressure.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="p">The pressure [Pa].</param>
		public unsafe Double SoundSpeedTP(Double t, Double p)
		{
			Double w;
			// Only the sound-speed slot gets storage in the TP call.
			ThermalTP(t, p, null, null, null, null, null, null, &w);
			return w;
		}

		/// <summary>
		/// Gets the thermodynamic sound speed of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use SoundSpeedTD() instead")]
		public Double SoundSpeed(Double t, Double rho)
		{
			return SoundSpeedTD(t, rho);
		}

		/// <summary>
		/// Gets the transport viscosity of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double ViscosityTD(Double t, Double rho)
		{
			Double u;
			// This requests viscosity only, and conductivity is passed as null.
			TransportTD(t, rho, &u, null);
			return u;
		}

		/// <summary>
		/// Gets the transport viscosity of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use ViscosityTD() instead")]
		public Double Viscosity(Double t, Double rho)
		{
			return ViscosityTD(t, rho);
		}
		
		/// <summary>
		/// Gets the transport conductivity of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		public unsafe Double ConductivityTD(Double t, Double rho)
		{
			Double k;
			// This requests conductivity only, and viscosity is passed as null.
			TransportTD(t, rho, null, &k);
			return k;
		}
		
		/// <summary>
		/// Gets the transport conductivity of the fluid at the specified thermodynamic temperature and density.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		[Obsolete("use ConductivityTD() instead")]
		public Double Conductivity(Double t, Double rho)
		{
			return ConductivityTD(t, rho);
		}

		/// <summary>
		/// Gets the freezing temperature of the fluid at the specified thermodynamic pressure.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		public unsafe Double Freezing(Double p)
		{
			CheckDisposed();

			Double t;

			// A non-zero status means failure, and t is returned only after the check passes.
			if (pkFluidFreezing(fluid, p, &t) != 0)
				LibGalmenix.CheckExceptions();
			return t;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and density, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void FlashTD(Double t, Double rho, Double* p, Double* e, Double* s, Double* h, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidFlashTD(fluid, t, rho, p, e, s, h, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and density, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void FlashTD(Double t, Double rho, out Double p, out Double e, out Double s, out Double h, out Double x)
		{
			CheckDisposed();
			
			Double p2, e2, s2, h2, x2;
			
			// This follows the same local-then-copy pattern as the other out overloads.
			if (pkFluidFlashTD(fluid, t, rho, &p2, &e2, &s2, &h2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			p = p2;
			e = e2;
			s = s2;
			h = h2;
			x = x2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and enthalpy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void FlashPH(Double p, Double h, Double* t, Double* rho, Double* e, Double* s, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidFlashPH(fluid, p, h, t, rho, e, s, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and enthalpy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void FlashPH(Double p, Double h, out Double t, out Double rho, out Double e, out Double s, out Double x)
		{
			CheckDisposed();
			
			Double t2, rho2, e2, s2, x2;
			
			// This follows the same local-then-copy pattern as the other out overloads.
			if (pkFluidFlashPH(fluid, p, h, &t2, &rho2, &e2, &s2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			t = t2;
			rho = rho2;
			e = e2;
			s = s2;
			x = x2;
		}
		
		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and energy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void FlashPE(Double p, Double e, Double* t, Double* rho, Double* s, Double* h, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidFlashPE(fluid, p, e, t, rho, s, h, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and energy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void FlashPE(Double p, Double e, out Double t, out Double rho, out Double s, out Double h, out Double x)
		{
			CheckDisposed();
			
			Double t2, rho2, s2, h2, x2;
			
			if (pkFluidFlashPE(fluid, p, e, &t2, &rho2, &s2, &h2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			t = t2;
			rho = rho2;
			s = s2;
			h = h2;
			x = x2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and entropy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void FlashPS(Double p, Double s, Double* t, Double* rho, Double* e, Double* h, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidFlashPS(fluid, p, s, t, rho, e, h, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and entropy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void FlashPS(Double p, Double s, out Double t, out Double rho, out Double e, out Double h, out Double x)
		{
			CheckDisposed();
			
			Double t2, rho2, e2, h2, x2;
			
			if (pkFluidFlashPS(fluid, p, s, &t2, &rho2, &e2, &h2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			t = t2;
			rho = rho2;
			e = e2;
			h = h2;
			x = x2;
		}
		
		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and quality, presuming that the fluid is in a two-phase mixture.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="x">The vapor quality.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		public unsafe void TwoPhaseTX(Double t, Double x, Double* p, Double* rho, Double* e, Double* s, Double* h)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhaseTX(fluid, t, x, p, rho, e, s, h) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and quality, presuming that the fluid is in a two-phase mixture.
		/// </summary>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="x">The vapor quality.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		public unsafe void TwoPhaseTX(Double t, Double x, out Double p, out Double rho, out Double e, out Double s, out Double h)
		{
			CheckDisposed();
			
			Double p2, rho2, e2, s2, h2;
			
			// This follows the same local-then-copy pattern as the other out overloads.
			if (pkFluidTwoPhaseTX(fluid, t, x, &p2, &rho2, &e2, &s2, &h2) != 0)
				LibGalmenix.CheckExceptions();
			
			p = p2;
			rho = rho2;
			e = e2;
			s = s2;
			h = h2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and quality, presuming that the fluid is in a two-phase mixture.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		/// <param name="x">The vapor quality.</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		public unsafe void TwoPhasePX(Double p, Double x, Double* t, Double* rho, Double* e, Double* s, Double* h)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhasePX(fluid, p, x, t, rho, e, s, h) != 0)
				LibGalmenix.CheckExceptions();
		}
		
		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and quality, presuming that the fluid is in a two-phase mixture.
		/// </summary>
		/// <param name="p">The thermodynamic pressure [Pa].</param>
		/// <param name="x">The vapor quality.</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		public unsafe void TwoPhasePX(Double p, Double x, out Double t, out Double rho, out Double e, out Double s, out Double h)
		{
			CheckDisposed();
			
			Double t2, rho2, e2, s2, h2;
			
			if (pkFluidTwoPhasePX(fluid, p, x, &t2, &rho2, &e2, &s2, &h2) != 0)
				LibGalmenix.CheckExceptions();

			t = t2;
			rho = rho2;
			e = e2;
			s = s2;
			h = h2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and density, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="rho">The density.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhaseTD(Double t, Double rho, Double* p, Double* e, Double* s, Double* h, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhaseTD(fluid, t, rho, p, e, s, h, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and density, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="rho">The density.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhaseTD(
			Double t, Double rho, out Double p, out Double e, out Double s, out Double h, out Double x)
		{
			CheckDisposed();
			
			Double p2, e2, s2, h2, x2;
			
			if (pkFluidTwoPhaseTD(fluid, t, rho, &p2, &e2, &s2, &h2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			p = p2;
			e = e2;
			s = s2;
			h = h2;
			x = x2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and energy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="e">The internal energy.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhaseTE(Double t, Double e, Double* p, Double* rho, Double* s, Double* h, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhaseTE(fluid, t, e, p, rho, s, h, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and energy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="e">The internal energy.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhaseTE(
			Double t, Double e, out Double p, out Double rho, out Double s, out Double h, out Double x)
		{
			CheckDisposed();
			
			Double p2, rho2, s2, h2, x2;
			
			if (pkFluidTwoPhaseTE(fluid, t, e, &p2, &rho2, &s2, &h2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			p = p2;
			rho = rho2;
			s = s2;
			h = h2;
			x = x2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and entropy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="s">The entropy.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhaseTS(Double t, Double s, Double* p, Double* rho, Double* e, Double* h, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhaseTS(fluid, t, s, p, rho, e, h, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and entropy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="s">The entropy.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhaseTS(
			Double t, Double s, out Double p, out Double rho, out Double e, out Double h, out Double x)
		{
			CheckDisposed();
			
			Double p2, rho2, e2, h2, x2;
			
			if (pkFluidTwoPhaseTS(fluid, t, s, &p2, &rho2, &e2, &h2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			p = p2;
			rho = rho2;
			e = e2;
			h = h2;
			x = x2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and enthalpy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="h">The enthalpy.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhaseTH(Double t, Double h, Double* p, Double* rho, Double* e, Double* s, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhaseTH(fluid, t, h, p, rho, e, s, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// temperature and enthalpy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="t">The thermodynamic temperature.</param>
		/// <param name="h">The enthalpy.</param>
		/// <param name="p">The pressure [Pa].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhaseTH(
			Double t, Double h, out Double p, out Double rho, out Double e, out Double s, out Double x)
		{
			CheckDisposed();
			
			Double p2, rho2, e2, s2, x2;
			
			if (pkFluidTwoPhaseTH(fluid, t, h, &p2, &rho2, &e2, &s2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			p = p2;
			rho = rho2;
			e = e2;
			s = s2;
			x = x2;
		}
		
		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and enthalpy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure.</param>
		/// <param name="h">The enthalpy.</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhasePH(Double p, Double h, Double* t, Double* rho, Double* e, Double* s, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhasePH(fluid, p, h, t, rho, e, s, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and enthalpy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure.</param>
		/// <param name="h">The enthalpy.</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhasePH(
			Double p, Double h, out Double t, out Double rho, out Double e, out Double s, out Double x)
		{
			CheckDisposed();
			
			Double t2, rho2, e2, s2, x2;
			
			if (pkFluidTwoPhasePH(fluid, p, h, &t2, &rho2, &e2, &s2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			t = t2;
			rho = rho2;
			e = e2;
			s = s2;
			x = x2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and energy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure.</param>
		/// <param name="e">The internal energy.</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhasePE(Double p, Double e, Double* t, Double* rho, Double* s, Double* h, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhasePE(fluid, p, e, t, rho, s, h, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and energy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure.</param>
		/// <param name="e">The internal energy.</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="s">The entropy [J/kg.K].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhasePE(
			Double p, Double e, out Double t, out Double rho, out Double s, out Double h, out Double x)
		{
			CheckDisposed();
			
			Double t2, rho2, s2, h2, x2;
			
			if (pkFluidTwoPhasePE(fluid, p, e, &t2, &rho2, &s2, &h2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			t = t2;
			rho = rho2;
			s = s2;
			h = h2;
			x = x2;
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and entropy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure.</param>
		/// <param name="s">The entropy.</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhasePS(Double p, Double s, Double* t, Double* rho, Double* e, Double* h, Double* x)
		{
			CheckDisposed();
			
			if (pkFluidTwoPhasePS(fluid, p, s, t, rho, e, h, x) != 0)
				LibGalmenix.CheckExceptions();
		}

		/// <summary>
		/// Gets the thermodynamic properties of the fluid at the specified thermodynamic
		/// pressure and entropy, presuming that the fluid can be in any phase or 
		/// the two-phase mixture, whichever is valid at the thermodynamic state.
		/// </summary>
		/// <param name="p">The thermodynamic pressure.</param>
		/// <param name="s">The entropy.</param>
		/// <param name="t">The thermodynamic temperature [K].</param>
		/// <param name="rho">The density [kg/m^3].</param>
		/// <param name="e">The internal energy [J/kg].</param>
		/// <param name="h">The enthalpy [J/kg].</param>
		/// <param name="x">The vapor quality [kg/kg].</param>
		public unsafe void TwoPhasePS(
			Double p, Double s, out Double t, out Double rho, out Double e, out Double h, out Double x)
		{
			CheckDisposed();
			
			Double t2, rho2, e2, h2, x2;
			
			if (pkFluidTwoPhasePS(fluid, p, s, &t2, &rho2, &e2, &h2, &x2) != 0)
				LibGalmenix.CheckExceptions();
			
			t = t2;
			rho = rho2;
			e = e2;
			h = h2;
			x = x2;
		}

		/// <summary>
		/// A zero handle marks the fluid as disposed. Every native-calling member runs this check
		/// first.
		/// </summary>
		internal void CheckDisposed()
		{
			if (fluid == IntPtr.Zero)
				throw new ObjectDisposedException(GetType().FullName);
		}
		
		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public void Dispose()
		{
			// The zero check makes Dispose safe to call more than once. It also covers the
			// finalizer running after an explicit Dispose.
			if (fluid != IntPtr.Zero)
			{
				// A non-zero status from the free call is turned into an exception. If that
				// happens, the handle is left unchanged.
				if (pkFluidFree(fluid) != 0)
					LibGalmenix.CheckExceptions();

				// Clearing the handle after a successful free stops a second free, and any later
				// use throws ObjectDisposedException.
				fluid = IntPtr.Zero;
			}

			// Once Dispose has run, the finalizer is not needed.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Frees unmanaged resources and performs other cleanup operations before the instance
		/// is reclaimed by garbage collection.
		/// </summary>
		~Fluid()
		{
			// The finalizer reuses Dispose to free a handle the caller never disposed. Any
			// exception from the free would be raised on the finalizer thread.
			Dispose();
		}
	}
}
