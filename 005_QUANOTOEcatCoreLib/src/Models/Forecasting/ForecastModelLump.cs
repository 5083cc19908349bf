/*
 * Plain data holders for a named group of definitions, each a string triple of FsType, Gen and
 * Condition, with Gen and Condition defaulting to empty strings.
 */
using System.Collections.Generic;

namespace QUANOTO.Ecat.CoreLib.Models.Forecasting;

public class ForecastModelLump
{
    public string? Name { get; set; }
    public List<ForecastModelLumpDefinition> Definitions { get; set; } = new List<ForecastModelLumpDefinition>();
}

public class ForecastModelLumpDefinition
{
    public string? FsType { get; set; }
    public string Gen { get; set; } = "";
    public string Condition { get; set; } = "";
}
