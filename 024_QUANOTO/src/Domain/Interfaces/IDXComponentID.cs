/*
 * Settable identifiers for a component and its circuit, all strings except one Guid-typed key.
 */
using System;

namespace QUANOTO.Domain.Interfaces
{
    public interface IDXComponentID
    {
        string ID_Component { get; set; }
        Guid ID_ComponentAndCircuit { get; set; }
        string ID_Circuit { get; set; }
        string ID_TotalCircuits { get; set; }
        string ID_Description { get; set; }
    }
}
