/*
 * Converts one ZoneInfiltration:DesignFlowRate object between its twelve text fields and typed
 * members. readin takes the fields from basicreadin, and setinput parses them, mapping the method
 * name to a code from 0 to 4 and the numbers through doubledecision. writeout rebuilds the fields
 * with setoutputdata and passes them to basicwriteout.
 */
using System.IO;

namespace EnergyPlusLibrary
{
public class EPInfiltration
{
	/*
	 * This class defines the EPlus infiltration format for
	 * ZoneInfiltration:DesignFlowRate
	 */

	public string name;
	public string zonename;
	public string schedulename;
	public int flowcalcmethod;
	public double designflowrate;
	public double flowperarea;
	public double flowperexteriorsurface;
	public double airchangesperhour;
	public string objecttype = "ZoneInfiltration:DesignFlowRate";
	public double[] coeffs = new double[4];
	public EPInfiltration()
	{
		name = "";
		zonename = "";
		schedulename = "Infiltration";
		// Code 4 is written as AirChanges/Hour, so a default object asks for 0.3 air changes per
		// hour with a constant coefficient of 1.
		flowcalcmethod = 4;
		designflowrate = 0;
		flowperarea = -999;
		flowperexteriorsurface = -999;
		airchangesperhour = 0.3;
		coeffs[0] = 1.0;
		coeffs[1] = 0.0;
		coeffs[2] = 0.0;
		coeffs[3] = 0.0;
	}

	public string[] outputdata = new string[12];
	public string[] outputdescription = new string[12];
	public void setoutputdata()
	{
		outputdata[0] = name;
		outputdata[1] = zonename;
		doubledecision dd = new doubledecision();
		outputdata[2] = schedulename;
		// A code outside 0 to 4 leaves field 3 as it was before, which is null on a fresh object.
		if (flowcalcmethod == 0) { outputdata[3] = "Flow/Zone"; }
		else if (flowcalcmethod == 1) { outputdata[3] = "Flow/Area"; }
		else if (flowcalcmethod == 2) { outputdata[3] = "Flow/ExteriorArea"; }
		else if (flowcalcmethod == 3) { outputdata[3] = "Flow/ExteriorWallArea"; }
		else if (flowcalcmethod == 4) { outputdata[3] = "AirChanges/Hour"; }
		outputdata[4] = dd.stringoutput(designflowrate);
		outputdata[5] = dd.stringoutput(flowperarea);
		outputdata[6] = dd.stringoutput(flowperexteriorsurface);
		outputdata[7] = dd.stringoutput(airchangesperhour);
		outputdata[8] = dd.stringoutput(coeffs[0]);
		outputdata[9] = dd.stringoutput(coeffs[1]);
		outputdata[10] = dd.stringoutput(coeffs[2]);
		outputdata[11] = dd.stringoutput(coeffs[3]);

		outputdescription[0] = "Name";
		outputdescription[1] = "Zone Name";
		outputdescription[2] = "Schedule Name";
		outputdescription[3] = "Design Flow Rate Calculation Method";
		outputdescription[4] = "Design Flow Rate {m3/s}";
		outputdescription[5] = "Flow per Zone Floor Area {m3/s-m2}";
		outputdescription[6] = "Flow per Exterior Surface {Area m3/s-m2}";
		outputdescription[7] = "Air Changes per Hour";
		outputdescription[8] = "Constant Term Coefficient";
		outputdescription[9] = "Temperature Term Coefficient";
		outputdescription[10] = "Velocity Term Coefficient";
		outputdescription[11] = "Velocity Squared Term Coefficient";
	}

	public string[] inputdata = new string[12];
	public void readin(StreamReader sr)
	{
		basicreadin b = new basicreadin();
		// setinput indexes up to 11, so the returned array must hold at least twelve entries.
		inputdata = b.read(sr, 12);
		setinput();
	}

	private void setinput()
	{
		name = inputdata[0];
		zonename = inputdata[1];
		schedulename = inputdata[2];
		// An unrecognised method string leaves flowcalcmethod unchanged, keeping the default 4 or
		// a previously read code; the match is exact and case-sensitive.
		if (inputdata[3] == "Flow/Zone") { flowcalcmethod = 0; }
		else if (inputdata[3] == "Flow/Area") { flowcalcmethod = 1; }
		else if (inputdata[3] == "Flow/ExteriorArea") { flowcalcmethod = 2; }
		else if (inputdata[3] == "Flow/ExteriorWallArea") { flowcalcmethod = 3; }
		else if (inputdata[3] == "AirChanges/Hour") { flowcalcmethod = 4; }
		doubledecision dd = new doubledecision();
		designflowrate = dd.doubleoutput(inputdata[4]);
		flowperarea = dd.doubleoutput(inputdata[5]);
		flowperexteriorsurface = dd.doubleoutput(inputdata[6]);
		airchangesperhour = dd.doubleoutput(inputdata[7]);
		coeffs[0] = dd.doubleoutput(inputdata[8]);
		coeffs[1] = dd.doubleoutput(inputdata[9]);
		coeffs[2] = dd.doubleoutput(inputdata[10]);
		coeffs[3] = dd.doubleoutput(inputdata[11]);
	}


	public void writeout(StreamWriter sw)
	{
		setoutputdata();
		basicwriteout bo = new basicwriteout();
		// The object type is passed as a literal rather than taken from objecttype, so changing
		// that field does not change the output.
		bo.write(sw, "ZoneInfiltration:DesignFlowRate", 11, outputdata, outputdescription);
	}
}
}
