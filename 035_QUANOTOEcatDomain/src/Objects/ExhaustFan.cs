/*
 * Records how an exhaust fan is sized, as an ExhaustFanSizingType, together with its Conditions.
 */
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class ExhaustFan : UnitCondition
    {
        public ExhaustFanSizingType Sizing { get; set; }

        public ExhaustFan() { }

        public static ExhaustFan Create(ExhaustFanSizingType fanSizingType, Conditions conditions)
        {
            var exhaustFan = new ExhaustFan { Sizing = fanSizingType, conditions = conditions };
            return exhaustFan;
        }

        /// <summary>
        /// Both shortcut factories route through Create, fixing the sizing to RACFM here and to
        /// EXCFM below.
        /// </summary>
        public static ExhaustFan CreateRaExhaustFan(Conditions conditions)
        {
            return Create(ExhaustFanSizingType.RACFM, conditions);
        }

        public static ExhaustFan CreateExExhaustFan(Conditions conditions)
        {
            return Create(ExhaustFanSizingType.EXCFM, conditions);
        }
    }
}
