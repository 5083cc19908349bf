/*
 * Reads and writes the version object of an EnergyPlus input file. The identifier starts at 3.1,
 * and readin replaces it with the single field that basicreadin returns, which writeout then
 * prints.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
public class EPVersion
{
	/*
	 * This class describes the version format for the EPlus input *.idf
	 */
	public string versionidentifier;
	public string versionstring;
	public EPVersion()
	{
		versionstring = "VERSION";
		versionidentifier = "3.1";
	}
	public void writeout(StreamWriter sw)
	{
		sw.WriteLine("  {0},", versionstring);
		sw.Write("     {0};", versionidentifier);
		sw.WriteLine("          !- Version Identifier");
		sw.WriteLine();
	}

	public void writeout(StreamWriter sw, double version)
	{
		// Only 7.0 changes the identifier, and the change stays on the field for later writes.
		if (version == 7.0)
		{
			versionidentifier = "7.0";
		}
		sw.WriteLine("  {0},", versionstring);
		sw.Write("     {0};", versionidentifier);
		sw.WriteLine("          !- Version Identifier");
		sw.WriteLine();
	}

	private string inputdata;

	private void setinput()
	{
		versionidentifier = inputdata;
	}

	public void readin(StreamReader sr)
	{
		string[] input = new string[1];
		basicreadin br = new basicreadin();
		input = br.read(sr, 1);
		inputdata = input[0];
		setinput();
	}
}
}
