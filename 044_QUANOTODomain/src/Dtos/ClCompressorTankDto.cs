/*
 * Carries one compressor tank's data: id, model size, acceptance volume, cost, weight, tank volume
 * and code, with no behavior of its own.
 */
using System;

namespace QUANOTO.Domain.Dtos
{
    public class ClCompressorTankDto
    {
        public int Id { get; set; }
        public string ModelSize { get; set; }
        public Double AcceptanceVol { get; set; }
        public decimal Cost { get; set; }
        public decimal Weight { get; set; }
        public decimal TankVolume { get; set; }
        public string Code { get; set; }
    }
}
