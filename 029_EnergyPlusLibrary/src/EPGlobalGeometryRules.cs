/*
 * Writes a fixed GlobalGeometryRules object whose three values are set at construction and cannot
 * be changed from outside the class.
 */
using System.IO;

namespace EnergyPlusLibrary 
{
/// <summary>
/// EPGlobalGeometryRules builds an EnergyPlus GlobalGeometryRules object and
/// gathers all of the required parameters.
///
/// </summary>
public class EPGlobalGeometryRules
{
   private string vertexstart = "UpperLeftCorner";
   private string vertexdirection = "Counterclockwise";
   private string CoordinateSystem = "Relative";

   public EPGlobalGeometryRules()
   {
      vertexstart = "UpperLeftCorner"; 
      vertexdirection = "Counterclockwise";
      CoordinateSystem = "Relative";
   }

   public void writeout(StreamWriter sw)
   {
      // Each value line ends with a comma except the last, whose semicolon closes the object; the
      // trailing blank line separates it from the next object in the file.
      sw.WriteLine("  GlobalGeometryRules,");
      sw.Write("     {0},", vertexstart);
      sw.WriteLine("          !- Starting Vertex Position");
      sw.Write("     {0},", vertexdirection);
      sw.WriteLine("          !- Vertex Entry Direction");
      sw.Write("     {0};", CoordinateSystem);
      sw.WriteLine("          !- Coordinate System");
      sw.WriteLine();
   }
}
}
