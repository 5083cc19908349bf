/*
 * Extends RegionalManagerAccountIdV2 with a settable list of rep firm records, null until
 * assigned.
 */
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;

namespace QUANOTO.Ecat.CoreLib.Models.Forecasting;

public class RegionalManager : RegionalManagerAccountIdV2
{
    #region Properties

    public List<RepFirmRecord> RepFirmRecords { get; set; }

    #endregion Properties
}
