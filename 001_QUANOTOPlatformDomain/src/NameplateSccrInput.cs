/*
 * Nameplate Sccr ratings stored as two integers, both 0 until set.
 */
namespace QUANOTO.Platform.Domain;

public class NameplateSccrInput
{
    public int Amperage_kA { get; set; }
    public int Voltage { get; set; }
}
