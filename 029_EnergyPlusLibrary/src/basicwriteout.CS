using System.IO;
namespace EnergyPlusLibrary
{
	//Summary of writeout1
	//The majority of the objects are very similar in structure
	//This basic object creates an extra level of abstraction for
	//these objects. This means that the objects that are similar in structure
	//can be written out using the same object.
	//This includes a main object and variable sub-objects
	//Since many objects request the write out be done in different formats
	//there are two different procedures.  One includes the exclamation
	//point for note and the other combines the ";" and "," into one statement.
	public class basicwriteout
	{
		public void write(StreamWriter Direct, string title, int finalcount, string[] inputdata, string[] inputdescription)
		{
			//This is trying to make a large valued array into a smaller valued array since those are
			//the two that are used in all of the writeouts
			for (int step=0; step<(finalcount+1);step++)
			{
				outputdata[step]=inputdata[step];
				outputdescription[step]=inputdescription[step];
			}
			Direct.WriteLine("  {0},",title);
			for (int step = 0; step<(finalcount) ; step++)
			{
				writestatement1(Direct,step);
			}
			writestatement2(Direct,finalcount);
		}
		public void write2(StreamWriter Direct, string title, int finalcount, string[] inputdata, string[] inputdescription)
		{
			//This is trying to make a large valued array into a smaller valued array since those are
			//the two that are used in all of the writeouts
			for (int step=0; step<(finalcount+1);step++)
			{
				outputdata[step]=inputdata[step];
				outputdescription[step]=inputdescription[step];
			}
			Direct.WriteLine("!  {0},",title);
			for (int step = 0; step<(finalcount) ; step++)
			{
				writestatement3(Direct,step);
			}
			writestatement4(Direct,finalcount);
		}
		string[] outputdata = new string [2000];
		string[] outputdescription = new string [2000];
		void writestatement1(StreamWriter Direct, int input)
		{
			Direct.Write("     {0},",outputdata[input]);
			Direct.WriteLine("          !- {0}",outputdescription[input]);
		}
		void writestatement2(StreamWriter Direct, int input)
		{
			Direct.Write("     {0};",outputdata[input]);
			Direct.WriteLine("          !- {0}",outputdescription[input]);
		}
		void writestatement3(StreamWriter Direct, int input)
		{
			Direct.Write("!,     {0},",outputdata[input]);
			Direct.WriteLine("          - {0}",outputdescription[input]);
		}
		void writestatement4(StreamWriter Direct, int input)
		{
			Direct.Write("!,     {0};",outputdata[input]);
			Direct.WriteLine("          - {0}",outputdescription[input]);
		}
	}
}
