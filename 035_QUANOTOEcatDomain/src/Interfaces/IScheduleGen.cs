/*
 * Declares schedule-generator operations: a DataTable source, integer items looked up by key, a
 * bool-returning write of selected ids under a key, and an Excel export for a job.
 */
using System.Collections.Generic;
using System.Data;

namespace QUANOTO.Ecat.Domain.Interfaces;

public interface IScheduleGen
{
    DataTable GetScheduleGenerator();
    IEnumerable<int> GetSavedItems(string key);
    bool CrudScheduleGenerator(string selectedIds, string key);
    bool ExportToExcel(int jobId, IEnumerable<string> selectedItems);
}
