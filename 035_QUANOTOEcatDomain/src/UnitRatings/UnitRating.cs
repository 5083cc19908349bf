using System;
using System.Collections.Generic;
using System.Data;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.RefrigerantProperties;
using QUANOTO.Utility.Objects.Events;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// A unit's rating in the older rating model: its components, the performance, nameplate,
    /// weights and dimensions rated at a set of operating conditions, and for chillers the NPLV.
    /// The older rating engine's performance calculation is not in the tree: what CalcUnitRating
    /// can take from the feature string, the conditions and the components it sets, and the
    /// nameplate amps of a unit the performance database holds; the rest (capacities, powers,
    /// efficiencies, leaving temperatures, other units' nameplate amps, weights and dimensions) is
    /// left unset.
    /// </summary>
    public partial class UnitRating
    {
        public UnitComponents UnitComponents { get; set; } = new UnitComponents();
        public IPLVChillerData NPLV { get; set; }
        public Nameplate Nameplate { get; set; } = new Nameplate();
        public ListingDataInfo ListingDataInfo { get; set; }
        public UnitPerformance UnitPerformanceNumbers { get; set; } = new UnitPerformance();
        public UnitWeight UnitWeight { get; set; } = new UnitWeight();
        public UnitDrawings UnitDrawings { get; set; } = new UnitDrawings();
        public List<FanDTO> FanList { get; set; } = new List<FanDTO>();
        public RatingOptions RatingOptions { get; set; } = new RatingOptions();

        /// <summary>
        /// Reports each step of a rating.
        /// </summary>
        public event Action<ProgressEventArgs> Progress;

        private void OnProgress(string text)
        {
            Progress?.Invoke(new ProgressEventArgs(text));
        }

        /// <summary>
        /// Loads what the rating rates: the nameplate's supply from the feature string's voltage
        /// code and, for a chiller, its piping package; for a unit whose nameplate rows the
        /// performance database holds, the amps 050's nameplate calculation gives its first power
        /// point. The components already set on UnitComponents (the selected pumps) stay.
        /// </summary>
        public void LoadUnitRating(FeatureString fs, OperatingConditions operatingConditions, IDbConnection connection)
        {
            OnProgress("Loading unit components");
            Nameplate = new Nameplate();
            if (fs is ChillerUnitFeatureString)
            {
                Nameplate.UnitVoltage = double.Parse(fs.UnitDetails.UnitVoltage);
                Nameplate.Phase = int.Parse(fs.UnitDetails.UnitPhase);
                Nameplate.Frequency = fs.UnitDetails.UnitFrequency;
                UnitComponents.PipingPackageChiller = new PipingPackage(fs, connection);
            }

            var dao = new QUANOTO.Platform.DataAccess.PerformanceDAO();
            var data = new QUANOTO.Platform.Services.PerformanceDataService(fs, dao).GetNameplateData();
            if (!data.HasException)
            {
                data.UnitInformation = QUANOTO.Platform.Services.NameplateService.GetDefaultUnitInformation(fs, dao);
                var plate = QUANOTO.Platform.Services.NameplateService.GetNameplates(fs, data)[0].Nameplate;
                Nameplate.CalculationValues = new NameplateCalculationValues { FLA = plate.FullLoadAmperage, MCA = plate.MinimumCircuitAmpacity, MOP = plate.MaximumOvercurrentProtection };
            }
        }

        /// <summary>
        /// Rates the unit at the operating conditions, loading its components first unless
        /// RatingOptions.UseCurrentComponents keeps the ones it holds. The leaving water is the
        /// entering fluid at the entered flow; its temperature comes from the chiller's capacity,
        /// which the older rating engine computed and is not in the tree, so it stays unset (NaN).
        /// </summary>
        public void CalcUnitRating(FeatureString fs, OperatingConditions operatingConditions, IDbConnection connection)
        {
            if (!RatingOptions.UseCurrentComponents)
            {
                LoadUnitRating(fs, operatingConditions, connection);
            }

            OnProgress("Calculating unit performance");
            var summer = operatingConditions.Summer;
            UnitPerformanceNumbers = new UnitPerformance();
            UnitPerformanceNumbers.CoolingMode.UnitLeavingWater = new WaterStreamPoint(summer.ChillerFluid, summer.ChillerGlycolPercent, summer.ChillerGPM, double.NaN);
        }

        /// <summary>
        /// The list price of qty chillers: the chiller's own options from the catalogue's chiller
        /// price list, the pumps, the piping package, the controls and the special price. The price
        /// list (DisplayMaster_UnifiedChiller) holds each option (CatID, SelectionCode) of the
        /// generations in Gen, switched on by OnOff, with its price in the model's column, named
        /// generation + size + series (LF015C); a blank cell means no price for that model.
        /// </summary>
        public static decimal GetChillerPricing(ref ChillerUnitFeatureString fs, ref int qty, Pump chilledWaterPump, Pump condenserWaterPump, decimal pipingPrice, decimal controlPrice, decimal spaPrice, IDbConnection connection)
        {
            var model = fs.Gen + fs.Size + fs.Series;
            var priceList = new DataTable();
            if (connection.State != ConnectionState.Open) connection.Open();
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM DisplayMaster_UnifiedChiller WHERE [OnOff] = True AND [Gen] LIKE @gen";
                var gen = cmd.CreateParameter();
                gen.ParameterName = "@gen";
                gen.Value = "%" + fs.Gen + "%";
                cmd.Parameters.Add(gen);
                using (var reader = cmd.ExecuteReader()) priceList.Load(reader);
            }

            var optionPrice = 0M;
            foreach (DataRow row in priceList.Rows)
            {
                if (row[model] != DBNull.Value && fs.FeatureByName(row["CatID"].ToString()) == row["SelectionCode"].ToString())
                    optionPrice += Convert.ToDecimal(row[model]);
            }

            var pumpPrice = chilledWaterPump.PriceSinglePump * chilledWaterPump.Quantity
                            + condenserWaterPump.PriceSinglePump * condenserWaterPump.Quantity;
            return (optionPrice + pumpPrice + pipingPrice + controlPrice + spaPrice) * qty;
        }
    }
}
