/*
 * Gathers what a fan operating chart needs: identity, quantity, speed, the operating point, curve
 * points at actual and standard air density, stall-line points, and assorted limits and flags. It
 * holds no logic; every member is a read-write property, most of them backed by private fields.
 */
using QUANOTO.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class FanOperatingGraphData
    {

        private string fanName;
        private string fanDescription;
        private int fanQTY;
        private double fanRPM;
        private double minVAVSP;
        private double freeDeliveryCFM;
        /// <summary>
        /// Starts as an all-zero point rather than null, so readers can access its members before a
        /// real point is assigned.
        /// </summary>
        private FanDataPoint operatingPoint = new FanDataPoint();
        /// <summary>
        /// The three point lists start empty so callers can add to them directly; assigning null
        /// through the setters removes that guarantee.
        /// </summary>
        private FanDataPointList fanChartPoints = new FanDataPointList();
        private FanDataPointList fanChartPointsAtStandardAirDensity = new FanDataPointList();
        private FanDataPointList fanChartStallLinePoints = new FanDataPointList();
        private int widthpercent;


        public string FanType { get; set; }
        /// <summary>
        /// These are plain field-backed wrappers with no validation; values are stored exactly as
        /// given.
        /// </summary>
        public string FanName
        {
            get { return fanName; }
            set { fanName = value; }
        }

        public string FanDescription
        {
            get { return fanDescription; }
            set { fanDescription = value; }
        }

        public int FanQTY
        {
            get { return fanQTY; }
            set { fanQTY = value; }
        }

        public double FanRPM
        {
            get { return fanRPM; }
            set { fanRPM = value; }
        }

        public double MinVAVSP
        {
            get { return minVAVSP; }
            set { minVAVSP = value; }
        }

        public double FreeDeliveryCFM
        {
            get { return freeDeliveryCFM; }
            set { freeDeliveryCFM = value; }
        }

        public FanDataPoint OperatingPoint
        {
            get { return operatingPoint; }
            set { operatingPoint = value; }
        }

        public FanDataPointList FanChartPoints
        {
            get { return fanChartPoints; }
            set { fanChartPoints = value; }
        }

        public FanDataPointList FanChartPointsAtStandardAirDensity
        {
            get { return fanChartPointsAtStandardAirDensity; }
            set { fanChartPointsAtStandardAirDensity = value; }
        }

        public FanDataPointList FanChartStallLinePoints
        {
            get { return fanChartStallLinePoints; }
            set { fanChartStallLinePoints = value; }
        }

        public int WidthPercent
        {
            get { return widthpercent; }
            set { widthpercent = value; }
        }

        /// <summary>
        /// The remaining auto-properties start at language defaults: zero, false, null for
        /// RooftopFS, and the zero value of FanSpeed for SpeedType.
        /// </summary>
        public double CFM_Per { get; set; }
        public double BHP_Per { get; set; }
        public double CFM_Max { get; set; }
        public double RPM_Test { get; set; }
        public double RPM_Max { get; set; }
        public double SP_Max { get; set; }
        public double CFM_Min { get; set; }
        public string RooftopFS { get; set; }
        /// <summary>
        /// These are four independent flags; nothing here keeps them consistent with each other.
        /// </summary>
        public bool IsSupplyFan { get; set; }
        public bool IsSelectedFan { get; set; }
        public bool IsSelectedFanPartialLoad { get; set; }
        public bool IsValid { get; set; }
        public FanSpeed SpeedType { get; set; }
        public double MinCFMPoint_CFM { get; set; }
        public double MinCFMPoint_SP { get; set; }
        public int SiteElevation { get; set; }

    }


}
