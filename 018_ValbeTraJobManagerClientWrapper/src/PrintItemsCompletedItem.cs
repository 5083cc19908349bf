/*
 * Holds the raw buffer from the native print-completed event and, on each request, passes a fresh
 * copy to PrintoutsReader to build the completed-printout list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.JavaScript;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
	public record PrintItemsCompletedItem(byte[] completedPrintouts) : IPrintItemsCompletedItem
	{
		public IList<byte> CompletedPrintouts { get; set; } = completedPrintouts;

		public IList<ICompletedPrintout> GetCompletedPrintouts()
		{
			return PrintoutsReader.GetCompletedPrintouts(CompletedPrintouts.ToArray());
		}
	}
}
