/*
 * Groups a set of fan pressure figures (static and supply pressure, cooling coil, clean filter,
 * total water gauge, heating and dirt allowance) with the fan and motor lists that go with them.
 */
using System.Collections.Generic;

namespace QUANOTO.Domain.Dtos
{
    public class M2FanDto
    {
        public int StaticPressure { get; set; }
        public decimal SupplySP { get; set; }
        public decimal CoolingCoil { get; set; }
        public decimal FilterClean { get; set; }
        public decimal TotalWaterGauge { get; set; }
        public decimal HeatingTotal { get; set; }
        public decimal DirtAllowance { get; set; }
        public List<FanDto> Fans { get; set; }
        public List<MotorDto> Motors { get; set; }
    }
}
