/*
 * Holds the raw buffer from the native available-printouts event and, on each request, passes a
 * fresh copy to PrintoutsReader to build the printout list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.JavaScript;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
	internal record AvailablePrintoutsItem(byte[] availablePrintouts) : IAvailablePrintoutsItem
	{
		public IList<byte> AvailablePrintouts { get; set; } = availablePrintouts;

		public IList<IAvailablePrintout> GetAvailablePrintouts()
		{
			return PrintoutsReader.GetAvailablePrintouts(AvailablePrintouts.ToArray());
		}
	}
}
