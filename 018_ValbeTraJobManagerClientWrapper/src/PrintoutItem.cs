/*
 * Carries the id and printout strings that come with the printout started and finished events.
 */
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
	internal record PrintoutItem(string id, string printout) : IPrintoutItem
	{
		public string Id { get; set; } = id;
		public string Printout { get; set; } = printout;
	}
}
