// Contracts of the job-manager client, written from their implementations (this project and
// QUANOTO.Ecat.Types) and their callers (QUANOTO.Ecat.CoreLib).
using System.Threading.Tasks;

namespace ValbeTra.Interface
{
	/// <summary>
	/// Drives the selection program; each call returns once the request is handed over, and the
	/// answers arrive through <see cref="IJobManagerClientCallback"/>.
	/// </summary>
	public interface IJobManagerClient
	{
		string Initialise(string strActivationCode);
		Task CreateItem(ICreateItem item);
		Task EditItem(IEditItem item);
		Task PrintItem(IPrintItem item);
		Task PrintItems(IPrintItems item);
		Task SaveUnitsToFile(ISaveUnitsToFile item);
		Task GetAvailablePrintouts();
		Task Quit();
	}

	/// <summary>
	/// Receives the events of the selection program.
	/// </summary>
	public interface IJobManagerClientCallback
	{
		void ItemSaved(ISaveItem item);
		void ItemClosed();
		void ItemSavedAndClosed(ISaveItem item);
		void ItemAutoSaved(ISaveItem item);
		void WintadsClosed();
		void WintadsOpened();
		void PrintItemsCompleted(IPrintItemsCompletedItem item);
		void AvailablePrintouts(IAvailablePrintoutsItem item);
		void PrintoutStarted(IPrintoutItem item);
		void PrintoutFinished(IPrintoutItem item);
	}
}
