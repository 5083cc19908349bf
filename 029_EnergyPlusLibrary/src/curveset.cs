namespace EnergyPlusLibrary
{
	//--------------------
	//Curve Sets
	//--------------------

	//Summary of curveset
	//Curve Sets containing 5 curve types
	//With a maximum of 20 performance curve of each type
	//For a total of 5 different bi-quadratic and cubic performance
	//curves that can be used by the HVAC equipment
	public class curveset
	{
		/// <summary>
		/// The slot order matters: curve1 and curve3 are biquadratic, while curve2, curve4 and
		/// curve5 are cubic. Each holds up to 20 entries, so index 0-19.
		/// </summary>
		public biquadraticcurve[] curve1 = new biquadraticcurve[20];
		public cubiccurve[] curve2 = new cubiccurve[20];
		public biquadraticcurve[] curve3 = new biquadraticcurve[20];
		public cubiccurve[] curve4 = new cubiccurve[20];
		public cubiccurve[] curve5 = new cubiccurve[20];
		public curveset()
		{

		}
	}
	//Summary of curve goup
	//A curve group is made up of 1 type of each of the five curves defined
	//for the curve set
	public class curvegroup
	{
		/// <summary>
		/// Holds one curve per slot of curveset, picked for a single piece of equipment. The slot
		/// types match the arrays of the same name.
		/// </summary>
		public string name;
		public biquadraticcurve curve1;
		public cubiccurve curve2;
		public biquadraticcurve curve3;
		public cubiccurve curve4;
		public cubiccurve curve5;
		public curvegroup()
		{

		}
	}
	//Curve Sets containing 7 curve types
	//With a maximum of 20 performance curve of each type
	//For a total of 7 different bi-quadratic and cubic performance
	//curves that can be used by the HVAC equipment
	public class curveset7
	{
		/// <summary>
		/// The same layout as curveset, plus two more biquadratic slots, curve6 and curve7.
		/// </summary>
		public biquadraticcurve[] curve1 = new biquadraticcurve[20];
		public cubiccurve[] curve2 = new cubiccurve[20];
		public biquadraticcurve[] curve3 = new biquadraticcurve[20];
		public cubiccurve[] curve4 = new cubiccurve[20];
		public cubiccurve[] curve5 = new cubiccurve[20];
		public biquadraticcurve[] curve6 = new biquadraticcurve[20];
		public biquadraticcurve[] curve7 = new biquadraticcurve[20];
		public curveset7()
		{

		}
	}
	//Summary of curve goup
	//A curve group is made up of 1 type of each of the seven curves defined
	//for the curve set
	public class curvegroup7
	{
		public string name;
		public biquadraticcurve curve1;
		public cubiccurve curve2;
		public biquadraticcurve curve3;
		public cubiccurve curve4;
		public cubiccurve curve5;
		public biquadraticcurve curve6;
		public biquadraticcurve curve7;
		public curvegroup7()
		{

		}
	}
}
