/*
 * Stores compressor settings and writes them as five comment lines in the order name, type, two
 * curve names, minimum ratio. readinspecial reads five values in that same order, and
 * setinputspecial parses them back. The type is kept as a code from 0 to 2, turned into a keyword
 * on write and back into the code on read.
 */
using System.IO;

namespace EnergyPlusLibrary
{
	public class templatesystemcompressorcharacteristics
	{
		public int compressortype;
		public string plfcurve1;
		public string plfcurve2;
		public double minplr;
		public string name;
		private string[] inputspecial=new string[5];

		public void writespecial(StreamWriter sw)
		{
			doubledecision a=new doubledecision();
			// A compressortype outside 0 to 2 is written as an empty value.
			string compressor="";
			if(compressortype==0) 
			{
				compressor="OnOffCompressor";
			}
			else if(compressortype==1) 
			{
				compressor="HotGasBypass";
			}
			else if(compressortype==2) 
			{
				compressor="VariableCapacity";
			}

			sw.WriteLine("!- CompressorCharacteristics");
			sw.WriteLine("!- EquipmentName, {0}",name);
			sw.WriteLine("!- CompressorType, {0}",compressor);
			sw.WriteLine("!- PLFFPLRCurve1, {0}",plfcurve1);
			sw.WriteLine("!- PLFFPLRCurve2, {0}",plfcurve2);
			sw.WriteLine("!- MinPLR, {0}",a.stringoutput(minplr));
		}

		public void readinspecial(StreamReader sr)
		{
			basicreadin baseread=new basicreadin();
			inputspecial=baseread.read2(sr,5);
			setinputspecial();
		}

		private void setinputspecial()
		{
			// Text that matches none of the three keywords leaves compressortype at its prior
			// value.
			if(inputspecial[1]=="OnOffCompressor") 
			{
				compressortype=0;
			}
			else if(inputspecial[1]=="HotGasBypass") 
			{
				compressortype=1;
			}
			else if(inputspecial[1]=="VariableCapacity") 
			{
				compressortype=2;
			}
			doubledecision a=new doubledecision();
			name=inputspecial[0];
			plfcurve1=inputspecial[2];
			plfcurve2=inputspecial[3];
			minplr=a.doubleoutput(inputspecial[4]);
		}

	}
}
