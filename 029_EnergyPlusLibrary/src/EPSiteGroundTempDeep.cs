/*
 * Stores twelve monthly deep ground temperatures, each starting at 16.0, and writes them as a
 * Site:GroundTemperature:Deep object through basicwriteout.
 */
namespace EnergyPlusLibrary
{
  /// <summary>
  /// Summary description for EPSiteGroundTempDeep.
  /// </summary>
  public class EPSitegroundtempdeep
  {
    /// <summary>
    /// Index 0 is January and 11 is December, matching the labels built in setoutput.
    /// </summary>
    public  double[] monthlydeepgroundtemps=new double[12];
    
    private string[] outputdata=new string[12];
    private string[] outputdescription=new string[12];

    public EPSitegroundtempdeep()
    {
      for (int i=0;i<12;i++)
      {
        monthlydeepgroundtemps[i]=16.0;
      }
    }


    private void setoutput()
    {
        doubledecision dd=new doubledecision();
        for (int i=0;i<12;i++)
        {
            outputdata[i]=dd.stringoutput(monthlydeepgroundtemps[i]);
        }
        string basestring="Deep Ground Temperature";
        outputdescription[0]="January "+basestring;
        outputdescription[1]="February "+basestring;
        outputdescription[2]="March "+basestring;
        outputdescription[3]="April "+basestring;
        outputdescription[4]="May "+basestring;
        outputdescription[5]="June "+basestring;
        outputdescription[6]="July "+basestring;
        outputdescription[7]="August "+basestring;
        outputdescription[8]="September "+basestring;
        outputdescription[9]="October "+basestring;
        outputdescription[10]="November "+basestring;
        outputdescription[11]="December "+basestring;

    }

    #region doit
    /// <summary>
    /// Rebuilds both arrays from the current field values before each write, so changes made after
    /// construction are included; 11 equals the highest index of the twelve entries.
    /// </summary>
    public void writeout(System.IO.StreamWriter sw)
    {
      setoutput();
      basicwriteout bwo=new basicwriteout();
      bwo.write(sw,"Site:GroundTemperature:Deep",11,outputdata,outputdescription);
    }
    #endregion
  }
}
