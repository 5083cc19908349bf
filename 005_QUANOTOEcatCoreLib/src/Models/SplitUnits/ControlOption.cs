/*
 * Holds a control option's id, description and display order. The object overload accepts loosely
 * typed values, and Convert.ToInt32 takes any numeric type or numeric string.
 */
using System;

namespace QUANOTO.Ecat.CoreLib.Models.SplitUnits;

public class ControlOption
{
    public int ValtalixId { get; set; }
    public string Description { get; set; }
    public int DisplayOrder { get; set; }

    public ControlOption()
    {
    }

    public ControlOption(int valtalixId, string description, int displayOrder)
    {
        ValtalixId = valtalixId;
        Description = description;
        DisplayOrder = displayOrder;
    }

    public ControlOption(object valtalixId, object description, object displayOrder)
    {
        ValtalixId = Convert.ToInt32(valtalixId);
        // The direct cast accepts only a string or null; any other type throws
        // InvalidCastException.
        Description = (string)description;
        DisplayOrder = Convert.ToInt32(displayOrder);
    }
}
