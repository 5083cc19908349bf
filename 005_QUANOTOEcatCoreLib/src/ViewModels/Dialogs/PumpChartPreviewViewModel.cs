/*
 * Supplies a title and the pump assembly for a dialog that previews a pump curve. SetData accepts
 * an IPumpAssemblyForSelection and builds the title from the pump's name and operating point; the
 * only command is Cancel.
 */
using Serilog;
using CommunityToolkit.Mvvm.Input;
using System.Text;
using QUANOTO.Platform.Domain.Interface;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
public class PumpChartPreviewViewModel: DialogViewModelBase
{
    private string _title;

    public IPumpAssemblyForSelection Assembly { get; private set; }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    ~PumpChartPreviewViewModel()
    {
        Log.Debug("[PumpChartPreviewViewModel destructor]");
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing)
        {
            base.IsActive = false;
            Messenger.UnregisterAll(this);
        }

        base.Dispose(disposing);
    }

    public PumpChartPreviewViewModel()
    {
        CancelCmd = new RelayCommand(Cancel);
    }

    public override void SetData(object data)
    {
        base.SetData(data);

        // Any other data leaves Assembly and Title unchanged.
        if (data is IPumpAssemblyForSelection pumpAssembly)
        {
            Assembly = pumpAssembly;

            // Example: a pump named P at 1750 RPM, 100 GPM and 50 ft gives "Pump Curve - P @ 1750
            // RPM 100 GPM @50 ft".
            var sb = new StringBuilder();
            sb.Append("Pump Curve - ");
            sb.Append($"{Assembly.Pump.Name} @ ");
            sb.Append($"{Assembly.Pump.OperatingPoint.RPM} RPM ");
            sb.Append($"{Assembly.Pump.OperatingPoint.FlowRate_gpm} GPM @");
            sb.Append($"{Assembly.Pump.OperatingPoint.HeadPressure_ft} ft");

            Title = sb.ToString();
        }
    }
}
