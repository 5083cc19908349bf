/*
 * Numbers coarser role types from 1 to 10. Here the add, edit and report rights split only into
 * all products or chillers only.
 */
using System.ComponentModel;

namespace QUANOTO.Ecat.Domain.Enums;

public enum ERoleType
{
    [Description("Allow to add all new products")]
    CanAddAllProducts = 1,
    [Description("Allow to add only chiller product")]
    CanAddOnlyChillers = 2,
    [Description("Allow to edit all new products")]
    CanEditAllProducts = 3,
    [Description("Allow to edit only chiller product")]
    CanEditOnlyChillers = 4,
    [Description("Allow to view all product reports")]
    CanViewReportsAllProducts = 5,
    [Description("Allow to view only chiller reports")]
    CanViewReportsOnlyChillers = 6,
    [Description("Allow to access ecat4 sysbal ini flag")]
    SysbalIni = 7,
    [Description("Allow to view developer features, advanced settings")]
    ViewAvanced = 8,
    /// <summary>
    /// ViewPricing is 9 here but 1 in ERole, so casting between the two enums by number mismatches
    /// permissions.
    /// </summary>
    [Description("Allow to turn on/off pricing flag on setting")]
    ViewPricing = 9,
    [Description("Can access booking stock unit feature")]
    CanAccessStockUnit = 10
}
