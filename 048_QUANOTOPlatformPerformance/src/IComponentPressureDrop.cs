/*
 * Describes a component sized by type, quantity and inch dimensions, with a velocity limit and a
 * pressure-drop coefficient list.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    internal interface IComponentPressureDrop
    {
        string Type { get; set; }
        int Quantity { get; set; }
        double Height_in { get; set; }
        double Length_in { get; set; }
        double Depth_in { get; set; }
        double MaxVelocityAllowed_ftMIN { get; set; }
        List<double> CoefficientsPressureDrop { get; set; }
    }
}
