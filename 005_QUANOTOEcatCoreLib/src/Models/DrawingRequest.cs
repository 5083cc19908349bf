using System.Runtime.Serialization;

namespace QUANOTO.Ecat.CoreLib.Models
{
	/// <summary>
	/// Members carry the DataMember attribute, so with the data-contract serializer all of them are
	/// serialized.
	/// </summary>
	[DataContract]
	public class DrawingRequest
	{
		[DataMember]
		public System.Guid OrderGuid { get; set; }
		[DataMember]
		public int JobId { get; set; }
		[DataMember]
		public int[] DrawingParams { get; set; }
		[DataMember]
		public bool IsCombined { get; set; }
		[DataMember]
		public long[] UnitIds { get; set; }
		[DataMember]
		public string DbFilePath { get; set; }
	}
}
