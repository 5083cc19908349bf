/*
 * Holds one pump selection tied to an order detail: GPM, pressure drop and altitude; pump and
 * motor figures such as diameter, RPM, HP and efficiency; quantities of pumps, motors and VFDs;
 * and three prices. Every setter writes straight to its private field with no checks, so any value
 * is accepted, including zero, negative numbers and null strings. The record is linked to its
 * parent twice, by the numeric OrderDetailId and by OrderDetailGUID. The OrderDetail navigation is
 * excluded from mapping, so persistence sees only those key values. The GUID constructor gives a
 * new row its identity, while the parameterless one leaves every field at its default.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.DataAccess.Models.Domain
{
    public class UnitPumpDetail
    {
        /// <summary>
        /// Numeric key; it stays 0 until something assigns it, because neither constructor sets it.
        /// </summary>
        private long _id;
        /// <summary>
        /// String form of a Guid; only the GUID constructor fills it.
        /// </summary>
        private string _unitPumpDetailGUID;
        /// <summary>
        /// Numeric link to the parent order detail, kept beside _orderDetailGUID; nothing here
        /// keeps the two in agreement.
        /// </summary>
        private long _orderDetailId;
        private string _orderDetailGUID;
        private double _gpm;
        private double _pressureDrop;
        private int _altitude;
        private int _pumpQty;
        private string _name;
        private int _motorQty;
        private string _pumpScope;
        private string _pumpConfiguration;
        private double _diameter;
        /// <summary>
        /// _diameterPct is stored apart from _diameter; no code here derives one from the other.
        /// </summary>
        private double _diameterPct;
        private double _bhp;
        private double _eta;
        private int _pumpRPM;
        private int _motorRPM;
        private string _voltage;
        private string _motorPremium;
        private int _vfdQty;
        private int _hp;
        private double _motorEffPct;
        private double _fla;
        /// <summary>
        /// Prices are doubles stored apart from the quantities; nothing here multiplies them by
        /// PumpQty, MotorQty or VFDQty.
        /// </summary>
        private double _pumpPrice;
        private double _motorPrice;
        private double _vfdPrice;
        private OrderDetail _orderDetail;

        public long Id
        {
            get => _id;
            set => _id = value;
        }

        public string UnitPumpDetailGUID
        {
            get => _unitPumpDetailGUID;
            set => _unitPumpDetailGUID = value;
        }

        public long OrderDetailId
        {
            get => _orderDetailId;
            set => _orderDetailId = value;
        }

        public string OrderDetailGUID
        {
            get => _orderDetailGUID;
            set => _orderDetailGUID = value;
        }

        public double GPM
        {
            get => _gpm;
            set => _gpm = value;
        }

        public double PressureDrop
        {
            get => _pressureDrop;
            set => _pressureDrop = value;
        }

        public int Altitude
        {
            get => _altitude;
            set => _altitude = value;
        }

        public int PumpQty
        {
            get => _pumpQty;
            set => _pumpQty = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public int MotorQty
        {
            get => _motorQty;
            set => _motorQty = value;
        }

        public string PumpScope
        {
            get => _pumpScope;
            set => _pumpScope = value;
        }

        public string PumpConfiguration
        {
            get => _pumpConfiguration;
            set => _pumpConfiguration = value;
        }

        public double Diameter
        {
            get => _diameter;
            set => _diameter = value;
        }

        public double DiameterPct
        {
            get => _diameterPct;
            set => _diameterPct = value;
        }

        public double BHP
        {
            get => _bhp;
            set => _bhp = value;
        }

        public double ETA
        {
            get => _eta;
            set => _eta = value;
        }

        public int PumpRPM
        {
            get => _pumpRPM;
            set => _pumpRPM = value;
        }

        public int MotorRPM
        {
            get => _motorRPM;
            set => _motorRPM = value;
        }

        public string Voltage
        {
            get => _voltage;
            set => _voltage = value;
        }

        public string MotorPremium
        {
            get => _motorPremium;
            set => _motorPremium = value;
        }

        public int VFDQty
        {
            get => _vfdQty;
            set => _vfdQty = value;
        }

        public int HP
        {
            get => _hp;
            set => _hp = value;
        }

        public double MotorEffPct
        {
            get => _motorEffPct;
            set => _motorEffPct = value;
        }

        public double FLA
        {
            get => _fla;
            set => _fla = value;
        }

        public double PumpPrice
        {
            get => _pumpPrice;
            set => _pumpPrice = value;
        }

        public double MotorPrice
        {
            get => _motorPrice;
            set => _motorPrice = value;
        }

        public double VFDPrice
        {
            get => _vfdPrice;
            set => _vfdPrice = value;
        }

        /// <summary>
        /// NotMapped keeps this reference out of the column mapping, so code must attach the parent
        /// object itself; only OrderDetailId and OrderDetailGUID are stored.
        /// </summary>
        [NotMapped]
        public OrderDetail OrderDetail
        {
            get => _orderDetail;
            set => _orderDetail = value;
        }

        public UnitPumpDetail()
        {
        }

        /// <summary>
        /// Each call makes a fresh identity, a 36-character hyphenated string from Guid.ToString().
        /// OrderDetailId is left at 0, so only the GUID link to the parent is set.
        /// </summary>
        public UnitPumpDetail(string ordDtlGuid)
        {
            UnitPumpDetailGUID = System.Guid.NewGuid().ToString();
            OrderDetailGUID = ordDtlGuid;
        }
    }
}
