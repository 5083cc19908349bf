/*
 * Keeps the two Sizing:Parameters values, defaulting to a sizing factor of 1.2 and one timestep,
 * and writes them as value-label pairs through basicwriteout.
 */
using System.IO;

namespace EnergyPlusLibrary
{
  /// <summary>
  /// Summary description for EPSizingParameters.
  /// </summary>
  
  public class sizingparameters
  {
    public double sizingfactor;
    public double timesteps;
    
    private string[] outputdata = new string[2];
    private string[] outputdescription = new string[2];
    
    public sizingparameters()
    {
      // defaults
      sizingfactor=1.2;
      timesteps = 1;
    }

    private void setoutput()
    {
      doubledecision dd=new doubledecision();
      outputdata[0]=dd.stringoutput(sizingfactor);
      outputdata[1]=dd.stringoutput(timesteps);
      outputdescription[0]="Sizing Factor";
      outputdescription[1]="Timesteps in Averaging Window";
    }
    /// <summary>
    /// setoutput runs first so the current values are written; 1 equals the highest index of the
    /// two entries.
    /// </summary>
    public void writeout(StreamWriter sw)
    {
      setoutput();
      basicwriteout bwo=new basicwriteout();
      bwo.write(sw,"Sizing:Parameters",1,outputdata,outputdescription);
    }
  }
}
