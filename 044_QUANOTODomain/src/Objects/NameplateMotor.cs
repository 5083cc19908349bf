/*
 * Holds a motor's nameplate values and is built only through factory methods, since the
 * constructor is protected. CreateFromNameplateMotorString reads the values by position from a
 * '!'-separated string and leaves any missing or unparsable value at zero.
 */
using System;

namespace QUANOTO.Domain.Objects
{
    public class NameplateMotor
    {
        protected NameplateMotor() { }
        public double Fla { get; set; }
        public double Rla { get; set; }
        public double Hp { get; set; }
        public int Qty { get; set; }
        public int Voltage { get; set; }

        public static NameplateMotor Create(double fla, double rla, double hp, int qty, int voltage)
        {
            var motor = new NameplateMotor
            {
                Fla = fla,
                Rla = rla,
                Hp = hp,
                Qty = qty,
                Voltage = voltage
            };

            return motor;
        }

        public static NameplateMotor CreateEmpty()
        {
            return Create(0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Needs string in the form of (qty)![hp]!(voltage)!!![fla]![rla]
        /// </summary>
        /// <param name="motorInfo"></param>
        /// <returns></returns>
        public static NameplateMotor CreateFromNameplateMotorString(string motorInfo)
        {
            // Split always returns at least one element, so index 0 exists; a null motorInfo
            // throws.
            string[] motorInfoSplit = motorInfo.Split('!');

            // Positions are 0 qty, 1 hp, 2 voltage, 5 fla and 6 rla, and nothing reads 3 or 4.
            // Example: "2!1.5!460!!!3.2!4.1" gives qty 2, hp 1.5, voltage 460, fla 3.2 and rla
            // 4.1. Numbers parse in the current culture.
            int qty = motorInfoSplit.Length == 0 || !int.TryParse(motorInfoSplit[0], out int quantity) ? 0 : quantity;
            int voltage = motorInfoSplit.Length > 2 && int.TryParse(motorInfoSplit[2], out int v) ? v : 0;
            double hp = motorInfoSplit.Length > 1 && double.TryParse(motorInfoSplit[1], out double h) ? h : 0d;
            double fla = motorInfoSplit.Length > 5 && double.TryParse(motorInfoSplit[5], out double flaIsDouble) ? flaIsDouble : 0d;
            double rla = motorInfoSplit.Length > 6 && double.TryParse(motorInfoSplit[6], out double rlaIsDouble) ? rlaIsDouble : 0d;

            return Create(fla, rla, hp, qty, voltage);
        }

    }
}
