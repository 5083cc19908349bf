/*
 * Holds a performance curve's coefficients and limits and writes it as either a Curve:Cubic or a
 * Curve:Quadratic object, chosen by type. Both layouts share the same value and label arrays.
 * setoutput1 fills nine slots with four coefficients, and setoutput2 fills eight slots with three.
 * writeout picks how many slots to pass based on whether the output limits format to empty text.
 */
using System.IO;
namespace EnergyPlusLibrary
{
	//summary of cubiccurve
	//coefficient type curve (4 PARAMETERS)
	//This performance curve is a cubic equation of the form
	//z=C1+C2*x+C3*x^2+C4*x^3
	//where C1-C4 are numberic input coefficients,
	//x is the independent numeric variable, and z is the dependent numeric variable.

	//--------------------
	//Cubic Curves
	//--------------------

	public class cubiccurve
	{
		public string name;
		/// <summary>
		/// 0 writes Curve:Cubic and 1 writes Curve:Quadratic; any other value makes writeout write
		/// nothing.
		/// </summary>
		public int type;
		public double[] coeffs = new double[4];
		public double[] xlimits = new double[2]; //min, max
		public double[] flimits = new double[2]; //min,max
		string[] outputdata = new string [9];
		string[] outputdescription = new string [9];
		/// <summary>
		/// Both output limits start at -999 rather than the default 0.
		/// </summary>
		public cubiccurve()
		{
			flimits[0]=-999;
			flimits[1]=-999;
		}
		void setoutput1()
		{
			outputdescription[0]="Name";
			outputdescription[1]="Coefficient1 Constant";
			outputdescription[2]="Coefficient2 x";
			outputdescription[3]="Coefficient3 x**2";
			outputdescription[4]="Coefficient4 x**3";
			outputdescription[5]="Minimum Value of x";
			outputdescription[6]="Maximum Value of x";
			outputdescription[7]="Minimum Curve Output";
			outputdescription[8]="Maximum Curve Output";
			doubledecision doubleout = new doubledecision();

			outputdata[0]=name;
			outputdata[1]=doubleout.stringoutput(coeffs[0]);
			outputdata[2]=doubleout.stringoutput(coeffs[1]);
			outputdata[3]=doubleout.stringoutput(coeffs[2]);
			outputdata[4]=doubleout.stringoutput(coeffs[3]);
			outputdata[5]=doubleout.stringoutput(xlimits[0]);
			outputdata[6]=doubleout.stringoutput(xlimits[1]);
			outputdata[7]=doubleout.stringoutput(flimits[0]);
			outputdata[8]=doubleout.stringoutput(flimits[1]);
		}
		/// <summary>
		/// Uses only coeffs[0] to coeffs[2], and slot 8 stays as any earlier call left it.
		/// </summary>
		void setoutput2()
		{
			outputdescription[0]="Name";
			outputdescription[1]="Coefficient1 Constant";
			outputdescription[2]="Coefficient2 x";
			outputdescription[3]="Coefficient3 x**2";
			outputdescription[4]="Minimum Value of x";
			outputdescription[5]="Maximum Value of x";
			outputdescription[6]="Minimum Curve Output";
			outputdescription[7]="Maximum Curve Output";
			doubledecision doubleout = new doubledecision();

			outputdata[0]=name;
			outputdata[1]=doubleout.stringoutput(coeffs[0]);
			outputdata[2]=doubleout.stringoutput(coeffs[1]);
			outputdata[3]=doubleout.stringoutput(coeffs[2]);
			outputdata[4]=doubleout.stringoutput(xlimits[0]);
			outputdata[5]=doubleout.stringoutput(xlimits[1]);
			outputdata[6]=doubleout.stringoutput(flimits[0]);
			outputdata[7]=doubleout.stringoutput(flimits[1]);
		}
		public void writeout(StreamWriter Direct)
		{
			if (type==0)
			{
				setoutput1();
				basicwriteout writeobj = new basicwriteout();
				// If both output limits format to empty text, 6 stops at the maximum x slot and
				// leaves out the limit fields; otherwise 8 includes both limits.
				if (outputdata[7]=="" && outputdata[8]=="")
				{
					writeobj.write(Direct,"Curve:Cubic",6,outputdata,outputdescription);
				}
				else
				{
					writeobj.write(Direct,"Curve:Cubic",8,outputdata,outputdescription);
				}
			}
			else if (type==1)
			{
				setoutput2();
				basicwriteout writeobj = new basicwriteout();
				// The same choice applies to the quadratic layout, whose limits sit one slot
				// earlier: 5 ends at maximum x and 7 at maximum output.
				if (outputdata[6]=="" && outputdata[7]=="")
				{
					writeobj.write(Direct,"Curve:Quadratic",5,outputdata,outputdescription);
				}
				else
				{
					writeobj.write(Direct,"Curve:Quadratic",7,outputdata,outputdescription);
				}
			}
		}
	}
}
