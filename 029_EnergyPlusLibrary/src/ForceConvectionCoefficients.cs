/*
 * Writes one SurfaceProperty:ConvectionCoefficients object that fixes a surface's inside and
 * outside convection coefficients at the two numbers in values. setoutput fills nine fields and
 * their descriptions, and writeout calls it again before handing the fields to basicwriteout, so
 * changes to SurfaceName or values made after construction still reach the output.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
public class ForceConvectionCoefficients
{
	/*
	 * This class defines forced convection coefficients for 
	 * room surfaces which dictate the inside and outside convection
	 * coefficients for the surfaces.
	 */

	public double[] values = new double[2];
	public string SurfaceName;
	private string objecttype = "SurfaceProperty:ConvectionCoefficients";
	private string[] outputdata = new string[9];
	private string[] outputdescription = new string[9];
	private doubledecision dd = new doubledecision();

	public void setoutput()
	{
		outputdata[0] = SurfaceName;
		outputdata[1] = "Inside";
		outputdata[2] = "Value";
		outputdata[3] = dd.stringoutput(values[0]);
		// The inside coefficient's schedule and user curve fields stay blank because its type is
		// written as a fixed Value.
		outputdata[4] = "";
		outputdata[5] = "";
		outputdata[6] = "Outside";
		outputdata[7] = "Value";
		outputdata[8] = dd.stringoutput(values[1]);

		outputdescription[0] = "SurfaceName";
		outputdescription[1] = "Convection Coefficient 1 Location";
		outputdescription[2] = "Convection Coefficient 1 Type";
		outputdescription[3] = "Convection Coefficient 1 W/m2-K";
		outputdescription[4] = "Convection Coefficient 1 Schedule Name";
		outputdescription[5] = "Convection coefficient 1 User Curve Name";
		outputdescription[6] = "Convection Coefficient 2 Location";
		outputdescription[7] = "Convecction Coefficient 2 Type";
		outputdescription[8] = "Convection Coefficient 2 W/m2-K)";
	}

	public void writeout(StreamWriter sw)
	{
		setoutput();
		basicwriteout bo = new basicwriteout();
		bo.write(sw, objecttype, 8, outputdata, outputdescription);
	}

}
}
