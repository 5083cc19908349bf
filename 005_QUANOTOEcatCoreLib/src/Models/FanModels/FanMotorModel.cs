namespace QUANOTO.Ecat.CoreLib.Models.FanModels;

/// <summary>
/// Model for basic fan motor data
/// </summary>
public class FanMotorModel
{
    public double HP { get; set; }
    public double AvgHP { get; set; }
    public double EFF { get; set; }
    public string FRM { get; set; }
    public int WR2 { get; set; }
    public double FLA { get; set; }
    public decimal Price { get; set; }
    
    /// <summary>
    /// The Motor's guid
    /// </summary>
    public Guid MotorGuid { get; set; }
    
    /// <summary>
    /// The Motor FeatureValue found in data source
    /// </summary>
    public string? MotorSizeFeatureValue { get; set; }
}
