using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.SystemPerformance;

namespace QUANOTO.Ecat.Domain.Interfaces;

/// <summary>
/// Motor selection from the fan database: the motors that can drive a selected fan.
/// </summary>
public interface IMotorRepository
{
    List<Motor> Get(Fan fan, int rpm, bool isOdpCasing, bool isStandardEfficiency, string effType, bool hasBypass, SystemProperties sp);
}
