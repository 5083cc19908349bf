/*
 * Declares a callback type that receives a list of completed printouts and returns nothing.
 */
using ValbeTra.Interface;
using System.Collections.Generic;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public delegate void NotifyAllPrintJobsCompletedDelegate(IList<ICompletedPrintout> printouts);
}
