using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.SystemPerformance;

namespace QUANOTO.Ecat.Domain.Interfaces;

/// <summary>
/// Fan selection from the fan database: the feasible fans of a type for a selection's duty point
/// and width band, or the fans of a configured unit.
/// </summary>
public interface IFanRepository
{
    List<Fan> Get(FanType fanType, int minWidth, int maxWidth, bool isConstant, SystemProperties sp, int vfd);
    List<Fan> Get(FanType fanType, int width, bool isConstant, SystemProperties systemProperties, int vfd);
    List<Fan> Get(FanType fanType, Unit unit);
    bool IsBeltDriven(string gen, string box, string fanType, SystemProperties sp);
}
