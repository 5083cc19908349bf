using ValbeTra.Interface;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    //Emits an event when the print job is started
    internal delegate void NotifyPrintoutStartedDelegate(IPrintoutItem item);

    //Emits an event when the print job is completed
    internal delegate void NotifyPrintoutCompletedDelegate(IPrintoutItem item);

    //Emits an event when any print job is completed
    internal delegate void NotifyPrintItemsCompletedDelegate(IPrintItemsCompletedItem item);

    //Emits_an_action_when_the_window_opens
    internal delegate void NotifyWintadsOpenDelgate();

    //Emits_an_action_when_the_window_closes
    internal delegate void NotifyWintadsClosedDelgate();
}
