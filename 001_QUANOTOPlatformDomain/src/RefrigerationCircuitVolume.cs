/*
 * Tracks an internal volume per refrigeration system, kept in a dictionary keyed by system id.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain
{
  internal class RefrigerationCircuitVolume : IComparable<RefrigerationCircuitVolume>
  {
    internal RefrigerationSystemId SystemId;
    internal double Volume_in3;

    internal RefrigerationCircuitVolume(RefrigerationSystemId id, double volume_in3 = 0) 
    {
      SystemId = id;
      Volume_in3 = volume_in3;
    }

    /// <summary>
    /// Orders by system id alone; volume plays no part.
    /// </summary>
    public int CompareTo(RefrigerationCircuitVolume other)
    {
      return SystemId.CompareTo(other.SystemId);
    }
  }

  internal class RefrigerationCircuitVolumes : Dictionary<RefrigerationSystemId, RefrigerationCircuitVolume>
  {
    internal RefrigerationCircuitVolumes(int capacity = 8) : base(capacity) { }

    /// <summary>
    /// Adds one zero-volume entry per id in Resources.RefrigerationSystemIds; a repeated id would
    /// make Dictionary.Add throw.
    /// </summary>
    internal static RefrigerationCircuitVolumes Create()
    {
      var volumes = new RefrigerationCircuitVolumes();

      foreach (var id in Resources.RefrigerationSystemIds)
        volumes.Add(id, new RefrigerationCircuitVolume(id));

      return volumes;
    }
  }
}
