/*
 * Holds one set of refrigerant property values as plain settable doubles plus an error message.
 * The constructor starts every numeric property at NaN so a value that was never assigned can be
 * told apart from a real zero. The properties do no calculation or checking of their own.
 */
using Microsoft.VisualBasic;
using System.Diagnostics;

namespace QUANOTO.RefrigerantProperties
{
    public class Refrigerant
    {
		// Default Constructor

        public Refrigerant()
        {
            // ErrorMsg starts as an empty string rather than null, so it can be read without a
            // null check.
            ErrorMsg = string.Empty;
            // NaN compares unequal to every value, itself included, so test for an unset property
            // with double.IsNaN, not with ==.
            Enthalpy = double.NaN; 
            Temperature = double.NaN;
            // Pressure_a and Pressure_g are stored independently; setting one never updates the
            // other.
            Pressure_a = double.NaN;
            Pressure_g = double.NaN;
            Density = double.NaN;
            Entropy = double.NaN;
            Cp = double.NaN;
            Cv = double.NaN;
            Viscosity = double.NaN;
            SurfaceTension = double.NaN;
            ThermalConductivity = double.NaN;
            SpecificGravity = double.NaN;
            Quality = double.NaN;
            FreezingPoint = double.NaN;
        }

		// define common variables

        public string ErrorMsg;

		/// <summary>
		/// Hiding each backing field in the debugger leaves only the matching property visible, so
		/// every value appears once when inspected.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Enthalpy;
		/// <summary>
		/// Like the other value properties, this one accepts any double (negative, infinite or NaN)
		/// without validation.
		/// </summary>
		public double Enthalpy
		{
			get {return _Enthalpy;}
			set {_Enthalpy = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Temperature;
		public double Temperature
		{
			get {return _Temperature;}
			set {_Temperature = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Pressure_a;
		public double Pressure_a
		{
			get {return _Pressure_a;}
			set {_Pressure_a = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Pressure_g;
		public double Pressure_g
		{
			get {return _Pressure_g;}
			set {_Pressure_g = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Density;
		public double Density
		{
			get {return _Density;}
			set {_Density = value;}
		}
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Entropy;
		public double Entropy
		{
			get {return _Entropy;}
			set {_Entropy = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Cp;
		public double Cp
		{
			get {return _Cp;}
			set {_Cp = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Cv;
		public double Cv
		{
			get {return _Cv;}
			set {_Cv = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Viscosity;
		public double Viscosity
		{
			get {return _Viscosity;}
			set {_Viscosity = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _SurfaceTension;
		public double SurfaceTension
		{
			get {return _SurfaceTension;}
			set {_SurfaceTension = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _ThermalConductivity;
		public double ThermalConductivity
		{
			get {return _ThermalConductivity;}
			set {_ThermalConductivity = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _SpecificGravity;
		public double SpecificGravity
		{
			get {return _SpecificGravity;}
			set {_SpecificGravity = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _Quality;
		/// <summary>
		/// Quality has no range check, so values outside any expected range are kept as given.
		/// </summary>
		public double Quality
		{
			get {return _Quality;}
			set {_Quality = value;}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private double _FreezingPoint;
		/// <summary>
		/// FreezingPoint is stored separately and is not derived from Temperature or Pressure_a.
		/// </summary>
		public double FreezingPoint
		{
			get {return _FreezingPoint;}
			set {_FreezingPoint = value;}
		}

        public string ToXMLString
        {
            get
            {
                return "";
            }
        }

    }

}
