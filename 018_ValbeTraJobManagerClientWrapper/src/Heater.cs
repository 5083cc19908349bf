using ValbeTra.Interface;
using Google.Protobuf.Collections;

namespace ValbeTra.JobManagerClientWrapper
{
    /// <summary>
    /// Heater.
    /// </summary>
    public record Heater : HeaterCooler, IHeater
    {
        
    }
}
