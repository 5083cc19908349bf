/*
 * Writes one construction record: the object type line, the name line, then each non-null entry of
 * layers, the first labelled as the outside layer and later ones by their one-based position.
 */
using System.IO;
namespace EnergyPlusLibrary
{
	public class EPConstruction
	{
		public string objecttype = "Construction";
		public string name;
		
		public string[] layers;
		
		public EPConstruction()
		{
			layers = new string[10];
		}
		
		public void writeout(StreamWriter sw)
		{
			sw.WriteLine("  {0},",objecttype);
			sw.Write("     {0},",name);
			sw.WriteLine("          !- Name");
			for (int layercount = 0; layercount < 10; layercount++)
			{
				// A layer whose next slot is also set ends with a comma; the Length check keeps
				// index 9 from reading one past the array.
				if ((layers[layercount] != null) && (layercount + 1 < layers.Length) && (layers[layercount+1] != null))
				{
					sw.Write("     {0},",layers[layercount]);
					if (layercount == 0)
					{
						sw.WriteLine("          !- Outside Layer");
					}
					else
					{
						sw.WriteLine("          !- Layer {0}", (layercount+1));
					}
				}
				
				// Closes the record with a semicolon when no set layer follows; with only A and B
				// set, A is written with a comma above and B here with a semicolon as Layer 2.
				if ((layers[layercount] != null) && ((layercount + 1 >= layers.Length) || (layers[layercount+1] == null)))
				{
					sw.Write("     {0};",layers[layercount]);
					if (layercount == 0)
					{
						sw.WriteLine("          !- Outside Layer");
					}
					else
					{
						sw.WriteLine("          !- Layer {0}", (layercount+1));
					}
				}
			}
		}
	}
}
