/*
 * Carries a fan selection as three strings (fan code, motor size and motor type), which the
 * constructor sets and which stay settable afterwards.
 */
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class FanSelectionDto
    {
        public FanSelectionDto(string fanCode, string motorSize, string motorType)
        {
            this.FanCode = fanCode;
            this.MotorSize = motorSize;
            this.MotorType = motorType;
        }

        public string FanCode { get; set; }
        public string MotorSize { get; set; }
        public string MotorType { get; set; }
    }
  
}
