/*
 * Split category code maps. Each SplitCatCodeMap names a gen, an FS type, a map type, and a
 * category code with on and off values and AHU and CU conditions. Each one owns SplitCatCodeMapVal
 * rows that link back through MapId.
 */
using QUANOTO.DataAccess.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace QUANOTO.Models.UnitData
{
  public class SplitCatCodeMap : DomainObject
  {
    public string Gen { get; set; }
    public string FSType { get; set; }
    public long MapTypeId { get; set; }
    public string CatCode { get; set; }
    public string OnVal { get; set; }
    public string OffVal { get; set; }
    public string AHU_Condition { get; set; }
    public string CU_Condition { get; set; }

    public virtual ICollection<SplitCatCodeMapVal> MapVals { get; set; }
    public virtual SplitMapType MapType { get; set; }

    /// <summary>
    /// Starts MapVals empty, so values can be added before any load.
    /// </summary>
    public SplitCatCodeMap()
    {
      MapVals = new List<SplitCatCodeMapVal>();
    }
  }

  public class SplitCatCodeMapVal : DomainObject
	{
		public string CatCode { get; set; }
		public string OnVal { get; set; }
		public string OffVal { get; set; }
		public long MapId { get; set; }

		[ForeignKey("MapId")]
		public SplitCatCodeMap CatCodeMap { get; set; }
    }
}
