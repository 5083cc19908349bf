/*
 * Settable electrical data for one component, tagged with an ElectricalComponentType. Ratings are
 * floats, while Phase and RPM are whole numbers and Drive is free text.
 */
using QUANOTO.Domain.Enums;

namespace QUANOTO.Domain.Interfaces
{
    public interface IElectricalComponent
    {
        ElectricalComponentType ComponentType { get; set; }
        float Horsepower { get; set; }
        float kW { get; set; }
        float Voltage { get; set; }
        int Phase { get; set; }
        float Frequency { get; set; }
        int RPM { get; set; }
        float FLA { get; set; }
        float RLA { get; set; }
        float LRA { get; set; }
        string Drive { get; set; }
    }
}
