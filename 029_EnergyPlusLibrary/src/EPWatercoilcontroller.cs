namespace EnergyPlusLibrary 
{
/// <summary>
/// EPWatercoilController builds an EnergyPlus Watercoil Controller object
/// </summary>
public class EPWatercoilcontroller
{

   /// <summary>
   /// Fields only; no writer.
   /// </summary>
   public string name;
   public string controlvariable;
   public string action;
   public string actuatorvariable;
   public string sensornode;
   public string actuatornode;
   public double convergence;
   public double maxflow;
   public double minflow;
}
}
