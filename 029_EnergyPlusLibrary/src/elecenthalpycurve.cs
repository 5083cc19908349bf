/*
 * Keeps a named curve selection and fills six coefficient and limit fields from fixed tables for
 * curve types 0 to 4. Only the name and type are written or read; readinspecial parses them and
 * then calls setcurve, so the coefficients are rebuilt from the type rather than stored.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
	/// <summary>
	/// Electronic Enthalpy Curve
	/// </summary>
	
	public class elecenthalpycurve
	{
		public int curvetype;
		public double coeff1;
		public double coeff2;
		public double coeff3;
		public double coeff4;
		public double minx;
		public double maxx;
		public string name;
		private string[] inputspecial=new string[2];

		public void setcurve()
		{
			// A curvetype outside 0 to 4 matches no branch and leaves the coefficients and limits
			// unchanged.
			if(curvetype==0) 
			{
				coeff1=0.01342704;
				coeff2=-0.00047892;
				coeff3=0.000053352;
				coeff4=-0.0000018103;
				minx=16.6;
				maxx=29.13;
			}
			else if(curvetype==1) 
			{
				coeff1=-0.0098;
				coeff2=0.003;
				coeff3=-0.0001;
				coeff4=0;
				minx=20;
				maxx=25.55;
			}
			else if(curvetype==2) 
			{
				coeff1=-0.0033;
				coeff2=0.0022;			
				coeff3=-0.00009;
				coeff4=0;
				minx=17.22;
				maxx=22.77;
			}
			else if(curvetype==3) 
			{
				coeff1=0.0212;
				coeff2=-0.0006;
				coeff3=-0.00001;
				coeff4=0;
				minx=15;
				maxx=20;
			}
			else if(curvetype==4) 
			{
				coeff1=-0.0096;
				coeff2=0.0030;
				coeff3=-0.00010;
				coeff4=0;
				minx=11.66;
				maxx=16.66;
			}
		}

		public void writespecial(StreamWriter sw)
		{
			sw.WriteLine("!-  ElectronicEnthalpyCurve");
			sw.WriteLine("!- EquipmentName, {0}",name);
			sw.WriteLine("!- Curve Type, {0}",curvetype.ToString());
		}

		public void readinspecial(StreamReader sr)
		{
			basicreadin baseread=new basicreadin();
			inputspecial=baseread.read2(sr,2);
			setinputspecial();
		}

		private void setinputspecial()
		{
			name=inputspecial[0];
			// Convert.ToInt32 throws on non-numeric text, and setcurve runs only after the type is
			// parsed.
			curvetype=Convert.ToInt32(inputspecial[1]);
			setcurve();
		}
	}
}
