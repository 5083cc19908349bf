/*
 * Describes one pipe size by name, diameters and an elbow's equivalent length, deriving foot and
 * area values once in the constructor; every field is readonly, so an instance never changes after
 * construction.
 */
namespace QUANOTO.Platform.Domain
{
  internal sealed class RefrigerationPipeSize
  {
    internal readonly string Name;
    internal readonly double NominalOuterDiameter_in;
    internal readonly double NominalOuterDiameter_ft;
    internal readonly double InnerDiameter_in;
    internal readonly double InnerDiameter_ft;
    internal readonly double InnerCrossSectionArea_in2;
    internal readonly double InnerCrossSectionArea_ft2;
    internal readonly double ElbowEquivalentLength_ft;

    internal RefrigerationPipeSize(string name, double od_in, double id_in,
      double lengthEquivalentElbow_ft)
    {
      Name = name;
      NominalOuterDiameter_in = od_in;
      NominalOuterDiameter_ft = od_in * (1.0 / 12.0);
      InnerDiameter_in = id_in;
      InnerDiameter_ft = id_in * (1.0 / 12.0);
      // Halving the inner diameter gives the radius, so id_in 1.5 passes 0.75, and
      // InnerDiameter_ft above comes to 0.125.
      InnerCrossSectionArea_in2 = PlaneGeometry.CalculateAreaCircle(id_in / 2.0); // ID/2 = radius
      InnerCrossSectionArea_ft2 = InnerCrossSectionArea_in2 * (1.0 / 144.0); // 1 in = 1/12 ft
      ElbowEquivalentLength_ft = lengthEquivalentElbow_ft;
    }

    /// <summary>
    /// Copies every stored field instead of recomputing, so the copy matches the source exactly.
    /// </summary>
    internal RefrigerationPipeSize(RefrigerationPipeSize other)
    {
      Name = other.Name;
      NominalOuterDiameter_in = other.NominalOuterDiameter_in;
      NominalOuterDiameter_ft = other.NominalOuterDiameter_ft;
      InnerDiameter_in = other.InnerDiameter_in;
      InnerDiameter_ft = other.InnerDiameter_ft;
      InnerCrossSectionArea_in2 = other.InnerCrossSectionArea_in2;
      InnerCrossSectionArea_ft2 = other.InnerCrossSectionArea_ft2;
      ElbowEquivalentLength_ft = other.ElbowEquivalentLength_ft;
    }

    public override string ToString()
    {
      return Name;
    }
  }
}
