/*
 * Implements the client commands by forwarding them to native entry points. Initialise runs on the
 * caller's thread; every other command runs its native call inside Task.Run, so callers can await
 * it without blocking. Lists of byte buffers are flattened into one length-prefixed array before
 * they cross into native code. CreateItem, PrintItem, PrintItems, GetAvailablePrintouts and Quit
 * discard exceptions, while EditItem and SaveUnitsToFile let them surface through the returned
 * task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
	internal class JobManagerClientWrapper : IJobManagerClient
	{
		/// <summary>
		/// Any exception is turned into an empty string, so callers see a failure only as an empty
		/// result.
		/// </summary>
		public string Initialise(string strActivationCode)
		{
			try
			{
				return NativeMethods.Initialise(strActivationCode);
			}
			catch (System.Exception e)
			{
				return "";
			}
		}

		public async Task CreateItem(ICreateItem item)
		{
			await Task.Run(() =>
			{
				try
				{
					NativeMethods.CreateItem(item.ProductType, item.Altitude);
				}
				catch (System.Exception e)
				{
				}
			});
		}

		public async Task EditItem(IEditItem item)
		{
			await Task.Run(() =>
			{
				try
				{
					// The length argument comes from a second copy of the same list, so it always
					// matches the size of the buffer passed.
					NativeMethods.EditItem(item.ProductType, item.Altitude, item.WintadsData.ToArray(), item.WintadsData.ToArray().Length);
				}
				catch (System.Exception e)
				{
					throw;
				}
			});
		}

		public async Task PrintItem(IPrintItem item)
		{
			await Task.Run(() =>
			{
				try
				{
					// The data length goes after SubmittalStatus, and the printout count goes
					// after the printout array; the argument order has to match the native
					// signature.
					NativeMethods.PrintItem(item.WintadsData.ToArray(), item.FolderPath, item.JobName, item.JobNumber, item.SalesContact, item.RepContact, item.RepOrganisation, item.SubmittalStatus, item.WintadsData.ToArray().Length, item.Id, item.RequiredPrintouts.ToArray(), item.RequiredPrintouts.ToArray().Length);
				}
				catch (System.Exception e)
				{
				}
			});
		}

		/// <summary>
		/// Writes each buffer as a 4-byte little-endian length followed by its bytes. For example,
		/// buffers of 3 and 2 bytes give 4+3+4+2 = 13 bytes, and an empty list gives an empty
		/// array.
		/// </summary>
		private byte[] CreateByteArray(IList<IList<byte>> data)
		{
			using var memoryStream = new MemoryStream();				
			using var binaryWriter = new BinaryWriter(memoryStream);

			foreach (var datum in data)
			{
				binaryWriter.Write(datum.ToArray().Length);
				binaryWriter.Write(datum.ToArray());
			}
			
			return memoryStream.ToArray();
		}

		/// <summary>
		/// Uses the same framing for strings, but the prefix counts UTF-8 bytes rather than
		/// characters, so "é" is written as a length of 2 followed by two bytes.
		/// </summary>
		private byte[] CreateByteArray(IList<string> strings)
		{
			using var memoryStream = new MemoryStream();				
			using var binaryWriter = new BinaryWriter(memoryStream);

			foreach (var s in strings)
			{
				byte[] sArray = Encoding.UTF8.GetBytes(s);
				binaryWriter.Write(sArray.Length);
				binaryWriter.Write(sArray);
			}
			
			return memoryStream.ToArray();
		}

		public async Task PrintItems(IPrintItems item)
		{
			await Task.Run(() =>
			{
				try
				{
					byte[] wintadsData = CreateByteArray(item.WintadsDataList);
					// wintadsData.Length is the total framed size, including the length prefixes,
					// not the number of units.
					NativeMethods.PrintItems(wintadsData, item.FolderPath, item.JobName, item.JobNumber, item.SalesContact, item.RepContact, item.RepOrganisation, item.SubmittalStatus, wintadsData.Length, item.RequiredPrintouts.ToArray(), item.RequiredPrintouts.ToArray().Length);
				}
				catch (System.Exception e)
				{
				}
			});
		}

		public async Task SaveUnitsToFile(ISaveUnitsToFile item)
		{
			await Task.Run(() =>
			{
				try
				{
					byte[] wintadsData = CreateByteArray(item.WintadsDataList);
					NativeMethods.SaveUnitsToFile(wintadsData, item.FolderPath, item.JobName, item.JobNumber, item.SalesContact, item.RepContact, item.RepOrganisation, item.SubmittalStatus, wintadsData.Length);
				}
				catch (System.Exception e)
				{
					throw;
				}
			});
		}

		public async Task GetAvailablePrintouts()
		{
			await Task.Run(() =>
			{
				try
				{
					NativeMethods.GetAvailablePrintouts();
				}
				catch (System.Exception e)
				{
				}
			});
		}

		public async Task Quit()
		{
			await Task.Run(() =>
			{
				try
				{
					NativeMethods.Quit();
				}
				catch (System.Exception e)
				{
				}
			});
		}
	}
}
