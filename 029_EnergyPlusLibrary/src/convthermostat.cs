namespace EnergyPlusLibrary
{
public class convthermostat
{

    /*
     * Use this to set convergence limits on input parameters
     */
    public int nlimits;
    /// <summary>
    /// Each array holds up to 3 entries. nlimits is meant to say how many of them are used.
    /// </summary>
    public int[] limits = new int[3];
    public double[] vals = new double[3];
}
}
