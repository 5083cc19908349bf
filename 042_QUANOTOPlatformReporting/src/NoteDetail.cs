/*
 * One report note as two texts, a bullet and a reason.
 */
namespace QUANOTO.Platform.Reporting
{
	public class NoteDetail
	{
		public string Bullet { get; set; }
		public string Reason { get; set; }
	}
}
