using QUANOTO.Ecat.Domain.Objects;

namespace QUANOTO.Ecat.CoreLib.Models.FanModels;

/// <summary>
/// Model for Sound Outlet Information
/// </summary>
public class SoundOutletInformationModel
{
    public int One { get; set; }
    public int Two { get; set; }
    public int Three { get; set; }
    public int Four { get; set; }
    public int Five { get; set; }
    public int Six { get; set; }
    public int Seven { get; set; }
    public int Eight { get; set; }
    public int A { get; set; }
    
    /// <summary>
    /// Default Ctor for Serialization
    /// </summary>
    public SoundOutletInformationModel()
    {
    }
    
    /// <summary>
    /// Maps a Fan object to the SoundOutletInformationModel
    /// </summary>
    /// <param name="fan"></param>
    public SoundOutletInformationModel(Fan fan)
    {
        // Indices 0 to 7 fill One to Eight in order and index 8 fills A.
        One = fan.SoundOutletInformation[0];
        Two = fan.SoundOutletInformation[1];
        Three = fan.SoundOutletInformation[2];
        Four = fan.SoundOutletInformation[3];
        Five =  fan.SoundOutletInformation[4];
        Six = fan.SoundOutletInformation[5];
        Seven = fan.SoundOutletInformation[6];
        Eight = fan.SoundOutletInformation[7];
        A = fan.SoundOutletInformation[8];
    }
}
