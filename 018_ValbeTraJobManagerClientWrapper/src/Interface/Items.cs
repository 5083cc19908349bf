// Request and event items of the job-manager client, written from their implementations (this
// project and QUANOTO.Ecat.Types) and their callers (QUANOTO.Ecat.CoreLib).
using System.Collections.Generic;

namespace ValbeTra.Interface
{
	/// <summary>
	/// Carries only product type and altitude; IEditItem carries the same two plus the unit's
	/// WintadsData bytes.
	/// </summary>
	public interface ICreateItem
	{
		string ProductType { get; set; }
		double Altitude { get; set; }
	}

	public interface IEditItem
	{
		string ProductType { get; set; }
		double Altitude { get; set; }
		IList<byte> WintadsData { get; set; }
	}

	/// <summary>
	/// Prints one unit and has an Id; IPrintItems carries the same job fields for a list of
	/// WintadsData byte lists and has no Id.
	/// </summary>
	public interface IPrintItem
	{
		IList<byte> WintadsData { get; set; }
		string FolderPath { get; set; }
		string JobName { get; set; }
		string JobNumber { get; set; }
		string SalesContact { get; set; }
		string RepContact { get; set; }
		string RepOrganisation { get; set; }
		string SubmittalStatus { get; set; }
		string Id { get; set; }
		/// <summary>A serialized RequiredPrintouts message.</summary>
		IList<byte> RequiredPrintouts { get; set; }
	}

	public interface IPrintItems
	{
		IList<IList<byte>> WintadsDataList { get; set; }
		string FolderPath { get; set; }
		string JobName { get; set; }
		string JobNumber { get; set; }
		string SalesContact { get; set; }
		string RepContact { get; set; }
		string RepOrganisation { get; set; }
		string SubmittalStatus { get; set; }
		/// <summary>A serialized RequiredPrintouts message.</summary>
		IList<byte> RequiredPrintouts { get; set; }
	}

	/// <summary>
	/// The job fields of IPrintItems without RequiredPrintouts.
	/// </summary>
	public interface ISaveUnitsToFile
	{
		IList<IList<byte>> WintadsDataList { get; set; }
		string FolderPath { get; set; }
		string JobName { get; set; }
		string JobNumber { get; set; }
		string SalesContact { get; set; }
		string RepContact { get; set; }
		string RepOrganisation { get; set; }
		string SubmittalStatus { get; set; }
	}

	/// <summary>
	/// Performance comes in two forms: as raw bytes in PerformanceData and as a typed
	/// IPerformanceData from GetPerformanceData.
	/// </summary>
	public interface ISaveItem
	{
		string UnitTag { get; set; }
		int UnitQuantity { get; set; }
		double UnitListPrice { get; set; }
		string WinTADSVersion { get; set; }
		IList<byte> WintadsData { get; set; }
		bool UnitSelected { get; set; }
		IList<byte> PerformanceData { get; set; }
		bool ElectricalSelected { get; set; }
		bool HasFan { get; set; }
		IPerformanceData GetPerformanceData();
	}

	public interface IAvailablePrintout
	{
		string Printout { get; set; }
		IList<string> Options { get; set; }
	}

	/// <summary>
	/// The same pairing: AvailablePrintouts holds bytes, and GetAvailablePrintouts returns typed
	/// entries of a printout name and its options.
	/// </summary>
	public interface IAvailablePrintoutsItem
	{
		IList<byte> AvailablePrintouts { get; set; }
		IList<IAvailablePrintout> GetAvailablePrintouts();
	}

	/// <summary>
	/// Printouts reuses IAvailablePrintout, so a requested printout is named by the same
	/// name-and-options pair that the available list offers.
	/// </summary>
	public interface IRequiredPrintouts
	{
		IList<byte> WintadsData { get; set; }
		string Id { get; set; }
		string FolderPath { get; set; }
		bool OpenDocumentsAfterGenerating { get; set; }
		IList<IAvailablePrintout> Printouts { get; set; }
	}

	/// <summary>
	/// Printouts and Errors are separate lists under one Id.
	/// </summary>
	public interface ICompletedPrintout
	{
		string Id { get; set; }
		IList<string> Printouts { get; set; }
		IList<string> Errors { get; set; }
	}

	/// <summary>
	/// GetCompletedPrintouts returns typed ICompletedPrintout entries beside the raw
	/// CompletedPrintouts bytes.
	/// </summary>
	public interface IPrintItemsCompletedItem
	{
		IList<byte> CompletedPrintouts { get; set; }
		IList<ICompletedPrintout> GetCompletedPrintouts();
	}

	/// <summary>
	/// Names one printout under an Id, with no options.
	/// </summary>
	public interface IPrintoutItem
	{
		string Id { get; set; }
		string Printout { get; set; }
	}
}
