/*
 * Pairs one fan chart image path with the fan it belongs to.
 */
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Engine.Report;

public class FanChartInfo
{
    public string ImagePath { get; set; }

    public FanType FanType { get; set; }
}
