using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.FanModels;

/// <summary>
/// Model for basic fan performance data
/// </summary>
public class FanInformationModel
{
    public string Model { get; set; }
    public int Qty { get; set; }
    public double Width { get; set; }

    public int WidthPercent { get; set; }
    public int Rpm { get; set; }
    public double Bhp { get; set; }
    public double EfficiencyPercent { get; set; }
    public decimal Price { get; set; }
    public Guid FanAssemblyID { get; set; }
    
    /// <summary>
    /// The FanAssembly FeatureValue found in data source
    /// </summary>
    public string? FanFeatureValue1 { get; set; }
    
    /// <summary>
    /// Default Ctor for Serialization
    /// </summary>
    public FanInformationModel()
    {
    }
    
    /// <summary>
    /// Maps a Fan object to the FanInformationModel
    /// </summary>
    /// <param name="fan"></param>
    public FanInformationModel(Fan fan)
    {
        // The fan's Id becomes FanAssemblyID; FanFeatureValue1 is not set here and stays null.
        FanAssemblyID = fan.Id;
        Model = fan.Model;
        Qty = fan.Qty;
        Width = Math.Round(fan.Width, 2);
        WidthPercent = fan.WidthPercent;
        Rpm = fan.Rpm;
        Bhp = Math.Round(fan.Bhp, 2);
        EfficiencyPercent = Math.Round(fan.Efficiency, 2);
        Price = fan.Price;
    }
}
