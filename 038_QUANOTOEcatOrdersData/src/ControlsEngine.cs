using System;
using System.Data;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.Setting.Properties;
using QUANOTO.UnitControls;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// The control package of a feature string for the unit services' pricing: the control service
    /// that ControlServiceFactory picks for the unit's controls option (VCCX, terminal block,
    /// Stratus), over the catalogue database (setting Ecat32DBPath) that holds the control boards,
    /// parts and configurations; the Access catalogue passed in holds no control tables. A feature
    /// string without a controls option gets an empty package, priced 0.
    /// </summary>
    public static class ControlsEngine
    {
        public static Controls GetControls(FeatureString fs, IDbConnection ecatDb)
        {
            var repo = DataRepositoryFactory.GetQUANOTOEcatRepository(new CatalogueContext { URI = Settings.Default.Ecat32DBPath });
            return ControlServiceFactory.GetInstance().GetControlService(fs, repo)?.GetControls() ?? new Controls();
        }

        private sealed class CatalogueContext : IDataContext
        {
            public DataContextTypes DataContextType { get; set; } = DataContextTypes.File;
            public string URI { get; set; }
            public string UserID { get; set; }
            public string Password { get; set; }
            public Type DataType { get; set; }
            public object Data { get; set; }
        }
    }
}
