/*
 * Keeps the settings of one Sizing:Plant object, turns the integer looptype into its keyword, and
 * writes the four resulting value-label pairs through basicwriteout.
 */
using System;
using System.IO;

namespace EnergyPlusLibrary
{
  /// <summary>
  /// Summary description for EPSizingPlant.
  /// </summary>
  
  internal class epsizingplant
  {
    public string plantloopname;
    /// <summary>
    /// 0 writes an empty field, 1 Heating, 2 Cooling, 3 Condenser, 4 Steam; any other value leaves
    /// outputdata[1] as it was, null on the first call.
    /// </summary>
    public int looptype;
    public double designloopexittemp;
    public double loopdeltat;

    private string[] outputdata=new string[4];
    private string[] outputdescription=new string[4];
    private doubledecision dd=new doubledecision();

    private void setoutput()
    {
      outputdata[0]=plantloopname;
      if (looptype==0)
      {
        outputdata[1]="";
      }
      else if (looptype==1)
      {
        outputdata[1]="Heating";
      }
      else if (looptype==2)
      {
        outputdata[1]="Cooling";
      }
      else if (looptype==3)
      {
        outputdata[1]="Condenser";
      }
      else if (looptype==4)
      {
        outputdata[1]="Steam";
      }
      outputdata[2]=dd.stringoutput(designloopexittemp);
      outputdata[3]=dd.stringoutput(loopdeltat);

      outputdescription[0]="Plant or Condenser Loop Name";
      outputdescription[1]="Loop Type";
      outputdescription[2]="Design Loop Exit Temperature";
      outputdescription[3]="Loop Design Temperature Difference";

    }

    /// <summary>
    /// setoutput runs first so the arrays match the current fields; 3 equals the highest index of
    /// the four entries.
    /// </summary>
    public void writeout(StreamWriter sw)
    {
      setoutput();
      basicwriteout bwo=new basicwriteout();
      bwo.write(sw,"Sizing:Plant",3,outputdata,outputdescription);
    }
    /// <summary>
    /// Has an empty body, so calling it reads nothing and changes no field.
    /// </summary>
    public void readin()
    {

    }
  }
}
