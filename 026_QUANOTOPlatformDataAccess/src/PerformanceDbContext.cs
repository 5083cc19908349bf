/*
 * Gives the suite a read-only Entity Framework Core view of the performance SQLite database.
 * CreateContext maps a PerformanceDbType to a concrete context. PerformanceSqliteContext fixes the
 * provider options: a read-only SQLite connection string and no-tracking queries, so each query
 * returns fresh, detached rows that SaveChanges never sees. When EF Core first builds the model,
 * OnModelCreating adds two lookup entities, puts text converters on nullable non-key numbers, and
 * marks every single-valued navigation to load automatically. Every later context of the same type
 * reuses that model.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using QUANOTO.Platform.DataAccess.Internal;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.DataAccess;

/// <summary>
/// The performance database (QUANOTO.PerformanceData.sqlite): one set per table that the DAO reads,
/// mapped by 016's [Table] classes. Navigation properties are loaded with their rows, since the DAO
/// reads them without Include. Optional numbers (double?, int?) other than keys are held as text,
/// where a blank cell reads as null.
/// </summary>
public class PerformanceDbContext(DbContextOptions options) : DbContext(options)
{
    /// <summary>
    /// Where an entity class has no [Table] attribute, EF Core names its table after the set's
    /// property, not the class, so sets whose names differ from their types (AirMixer, VFD,
    /// WhiteListPair) would read a different table if renamed.
    /// </summary>
    public DbSet<A2LSafetyRequirements> A2LSafetyRequirements { get; set; }
    public DbSet<AccessoryDrawing> AccessoryDrawing { get; set; }
    public DbSet<AirMixerDefinition> AirMixer { get; set; }
    public DbSet<AirflowStation> AirflowStation { get; set; }
    public DbSet<CabinetTemperatureLoss> CabinetTemperatureLoss { get; set; }
    public DbSet<CertificateDefinition> Certificate { get; set; }
    public DbSet<CompressorDefinition> Compressor { get; set; }
    public DbSet<CompressorInjection> CompressorInjection { get; set; }
    public DbSet<CompressorInjectionCoefficients> CompressorInjectionCoefficients { get; set; }
    public DbSet<CompressorInjectionModels> CompressorInjectionModel { get; set; }
    public DbSet<CompressorTandem> CompressorTandem { get; set; }
    public DbSet<CondensateDrainConnection> CondensateDrainConnection { get; set; }
    public DbSet<CondenserBankFanDefinition> CondenserBankFan { get; set; }
    public DbSet<CondenserBankPressureDropDefinition> CondenserBankPressureDrop { get; set; }
    public DbSet<ConnectionSizeRefrigerantPiping> ConnectionSizeRefrigerantPiping { get; set; }
    public DbSet<Constant> Constant { get; set; }
    public DbSet<DrawingMaster> DrawingMaster { get; set; }
    public DbSet<DrawingMethodMatrix> DrawingMethodMatrix { get; set; }
    public DbSet<DrawingViewMaster> DrawingViewMaster { get; set; }
    public DbSet<DualPointPowerPoints> DualPointPowerPoints { get; set; }
    public DbSet<ElectricalAccessory> ElectricalAccessory { get; set; }
    public DbSet<ElectricalDisconnectMatrix> ElectricalDisconnectMatrix { get; set; }
    public DbSet<EnergyRecoveryDefinition> EnergyRecovery { get; set; }
    public DbSet<EnergyRecoveryBypassOption> EnergyRecoveryBypassOption { get; set; }
    public DbSet<FanDataDefinition> FanData { get; set; }
    public DbSet<FanEnergyIndexDefinition> FanEnergyIndex { get; set; }
    public DbSet<FanMotorFeatureMatrix> FanMotorFeatureMatrix { get; set; }
    public DbSet<FanQuantity> FanQuantity { get; set; }
    public DbSet<FanQuantityCombinedFeature> FanQuantityCombinedFeature { get; set; }
    public DbSet<FanSizeFeatureMatrix> FanSizeFeatureMatrix { get; set; }
    public DbSet<FanSoundDefinition> FanSound { get; set; }
    public DbSet<FeatureStringConversion> FeatureStringConversion { get; set; }
    public DbSet<FilterDefinition> Filter { get; set; }
    public DbSet<HeatExchangerBrazedPlateDefinition> HeatExchangerBrazedPlate { get; set; }
    public DbSet<HeatExchangerBrazedPlateE4CurveFit> HeatExchangerBrazedPlateE4CurveFit { get; set; }
    public DbSet<HeatExchangerChillerBarrel> HeatExchangerChillerBarrel { get; set; }
    public DbSet<HeatExchangerCoaxial> HeatExchangerCoaxial { get; set; }
    public DbSet<HeatExchangerFinTubeCoil> HeatExchangerFinTubeCoil { get; set; }
    public DbSet<HeatExchangerFloodedBarrel> HeatExchangerFloodedBarrel { get; set; }
    public DbSet<HeatExchangerMicrochannelDefinition> HeatExchangerMicrochannel { get; set; }
    public DbSet<HeatExchangerResistance> HeatExchangerResistance { get; set; }
    public DbSet<HeatExchangerResistanceCorrection> HeatExchangerResistanceCorrection { get; set; }
    public DbSet<HeaterDefinition> Heater { get; set; }
    public DbSet<HeaterAltitudeOptions> HeaterAltitudeOption { get; set; }
    public DbSet<HeaterDirectFireDefinition> HeaterDirectFire { get; set; }
    public DbSet<HeaterDirectFireRecirculatingLimits> HeaterDirectFireRecirculatingLimit { get; set; }
    public DbSet<HeaterSelectionMaster> HeaterSelectionMaster { get; set; }
    public DbSet<HeatingCoilSelectionMaster> HeatingCoilSelectionMaster { get; set; }
    public DbSet<ListingData> ListingData { get; set; }
    public DbSet<ModelChilledWater> ModelChilledWater { get; set; }
    public DbSet<ModelDx> ModelDX { get; set; }
    public DbSet<ModelDxAirHandler> ModelDXAirHandler { get; set; }
    public DbSet<ModelDxCondensingUnit> ModelDXCondensingUnit { get; set; }
    public DbSet<ModelDefaultInput> ModelDefaultInput { get; set; }
    public DbSet<ModelInputLimit> ModelInputLimit { get; set; }
    public DbSet<ModelReheat> ModelReheat { get; set; }
    public DbSet<ModelWatersideEconomizer> ModelWatersideEconomizer { get; set; }
    public DbSet<MotorDefinition> Motor { get; set; }
    public DbSet<NameplateConstant> NameplateConstant { get; set; }
    public DbSet<NameplateGasHeat> NameplateGasHeat { get; set; }
    public DbSet<NameplateHeaterLimit> NameplateHeaterLimit { get; set; }
    public DbSet<NameplateSccr> NameplateSCCR { get; set; }
    public DbSet<NameplateUvLamp> NameplateUVLamp { get; set; }
    public DbSet<OpeningDamperMatrix> OpeningDamperMatrix { get; set; }
    public DbSet<PerformanceFeature> PerformanceFeature { get; set; }
    public DbSet<PipingComponentDefinition> PipingComponent { get; set; }
    public DbSet<PipingPackageDefinition> PipingPackage { get; set; }
    public DbSet<RefrigerationChargeCircuits> RefrigerationChargeCircuits { get; set; }
    public DbSet<SoundAttenuatorDefinition> SoundAttenuator { get; set; }
    public DbSet<SplitPipingSchematic> SplitPipingSchematic { get; set; }
    public DbSet<UnitBlockDefinition> UnitBlock { get; set; }
    public DbSet<UnitBlockLayerMatrix> UnitBlockLayerMatrix { get; set; }
    public DbSet<UnitBlockLocation> UnitBlockLocation { get; set; }
    public DbSet<UnitCatalogDrawing> UnitCatalogDrawing { get; set; }
    public DbSet<UnitClearance> UnitClearance { get; set; }
    public DbSet<UnitDimension> UnitDimension { get; set; }
    public DbSet<UnitDrawingCoil> UnitDrawingCoil { get; set; }
    public DbSet<UnitDrawingCoilConnection> UnitDrawingCoilConnection { get; set; }
    public DbSet<VfdDefinition> VFD { get; set; }
    public DbSet<ValidationDefinition> Validation { get; set; }
    public DbSet<ValidationCompressorEnvelope> ValidationCompressorEnvelope { get; set; }
    public DbSet<VersionDefinition> Version { get; set; }
    public DbSet<WeightDefinition> Weight { get; set; }
    public DbSet<SplitReheatValidationBypass> WhiteListPair { get; set; }
    public DbSet<Pump> Pump { get; set; }
    public DbSet<PumpData> PumpData { get; set; }
    public DbSet<PumpMotorFeatureMatrix> PumpMotorFeatureMatrix { get; set; }
    public DbSet<PumpMotorGroup> PumpMotorGroup { get; set; }
    public DbSet<PumpQuantity> PumpQuantity { get; set; }
    public DbSet<PumpSizeFeatureMatrix> PumpSizeFeatureMatrix { get; set; }

    /// <summary>
    /// Production and Sqlite open the SQLite file at Static.PerformanceDbFileLocation; no SQL Server
    /// provider is part of the suite.
    /// </summary>
    public static PerformanceDbContext CreateContext(PerformanceDbType type) => type switch
    {
        PerformanceDbType.Production or PerformanceDbType.Sqlite => new PerformanceSqliteContext(Static.PerformanceDbFileLocation),
        _ => throw new NotSupportedException($"Received unsupported {nameof(PerformanceDbType)} ({type})."),
    };

    /// <summary>
    /// Runs only when EF Core first builds the model for this context type, and the cached model is
    /// shared by every later instance, so nothing here may depend on per-instance state such as the
    /// file path.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Rows are read through the setters, which some entities use to fill derived members
        // (CompressorDefinition.CompressorType, parsed point lists).
        modelBuilder.UsePropertyAccessMode(PropertyAccessMode.PreferProperty);
        // Lookup tables that no set reads but the catalogue holds.
        modelBuilder.Entity<CompressorTypeDefinition>();
        modelBuilder.Entity<MotorTypeDefinition>();
        // The two registrations above come before this loop, so GetEntityTypes already holds the
        // lookup entities and they get the same converters and auto-includes; an entity registered
        // after the loop would get neither.
        foreach (var entity in modelBuilder.Model.GetEntityTypes())
        {
            // Keys join as numbers, so they keep their own type.
            foreach (var property in entity.GetProperties().Where(p => !p.IsKey() && !p.IsForeignKey()))
            {
                // Matches the exact CLR type, so plain double and int, and other nullable types
                // such as decimal? or long?, keep the provider's default mapping. An int? key or
                // foreign key is excluded by the filter above and stays numeric.
                if (property.ClrType == typeof(double?))
                    property.SetValueConverter(new NullableDoubleConverter());
                else if (property.ClrType == typeof(int?))
                    property.SetValueConverter(new NullableIntConverter());
            }
            // Only reference navigations are auto-included; collection navigations stay unloaded.
            // Since every entity gets this, loading one row also loads each row it references and,
            // in turn, their references. A query can turn this off with IgnoreAutoIncludes.
            foreach (var navigation in entity.GetNavigations().Where(n => !n.IsCollection))
                modelBuilder.Entity(entity.ClrType).Navigation(navigation.Name).AutoInclude();
        }
    }
}

/// <summary>
/// The performance database in a SQLite file, read-only.
/// </summary>
public sealed class PerformanceSqliteContext(string path) : PerformanceDbContext(
    new DbContextOptionsBuilder<PerformanceSqliteContext>()
        .UseSqlite(CreateSqliteConnection(path).ConnectionString)
        .UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking)
        .Options)
{
    /// <summary>
    /// Returns an unopened connection; the base constructor call above keeps only its
    /// ConnectionString, so EF Core opens its own connections with Mode=ReadOnly. In that mode
    /// SQLite does not create a missing file, so a bad PerformanceDbFileLocation fails when the
    /// first query opens the connection, and any write fails there too.
    /// </summary>
    public static SqliteConnection CreateSqliteConnection(string path) =>
        new(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly }.ToString());
}
