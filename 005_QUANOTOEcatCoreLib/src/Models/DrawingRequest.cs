using System.Runtime.Serialization;

namespace QUANOTO.Ecat.CoreLib.Models
{
	/// <summary>
	/// Members carry no DataMember attribute, so with the data-contract serializer none of them are
	/// serialized.
	/// </summary>
	[DataContract]
	public class DrawingRequest
	{
		public System.Guid OrderGuid { get; set; }
		public int JobId { get; set; }
		public int[] DrawingParams { get; set; }
		public bool IsCombined { get; set; }
		public long[] UnitIds { get; set; }
		public string DbFilePath { get; set; }
	}
}
