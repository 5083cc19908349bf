namespace QUANOTO.Ecat.Reporting;

/// <summary>
/// A list of supported QUANOTO Report file types.
/// </summary>
public enum ReportFileType
{
    Pdf
}

/// <summary>
/// The values are used in report type lists, so the position of each value matters wherever they
/// are stored or compared as numbers.
/// </summary>
public enum ReportType
{
    NotSet,
    OrderForm,
    OrderSummary,
    CustomerQuote,
    BlowerRating,
    UnitRating,
    UnitSubmittal,
    UnitWorksheet,
    Drawings,
    All,
    Controls,
    EnergyRecoveryRating,
    HeatPumpTable,
    SplitSystemLineSizing,
    A2LRequirements,
    WindRating,
    LiveLoadRating,
    Pump,
    // The same reports under the names the print dialogs use.
    Summary = OrderSummary,
    JobSummary = OrderSummary,
    Quote = CustomerQuote,
    Rating = UnitRating,
    Submittal = UnitSubmittal,
    Worksheet = UnitWorksheet,
    WRC = WindRating,
    LRC = LiveLoadRating
}

public enum ReportingUserRole
{
    SalesRep,
    Engineer,
    Internal,
    Developer,
    // The same roles under the names the print dialogs use.
    QuanotoUser = Internal,
    Rep = SalesRep,
    Pricing = SalesRep,
    Customer = SalesRep,
    Broker = SalesRep
}

public enum UnitFeaturePriceDetailSection
{
    Feature,
    Fan,
    Controls,
    ControlParts,
    Spa,
    Warranty
}

internal enum ReportFeatureMapping
{
    SupplyFan,
    SupplyFanMotor,
    ReturnFan,
    ReturnFanMotor,
    ExhaustFan,
    ExhaustFanMotor,
    Controls,
    Spa,
    Warranty
}

/// <summary>
/// Marks which list a terminal detail went into: before or after the switch to VFD parts.
/// </summary>
public enum ControlTerminalType
{
    Unit,
    Vfd
}

/// <summary>
/// The order matches the order in which GetControllerDetails adds a board and its points.
/// </summary>
public enum ControllerComponentType
{
    Board,
    AnalogInput,
    AnalogOutput,
    BinaryInput,
    BinaryOutput,
    DigitalInput
}
