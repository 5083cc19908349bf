/*
 * Fills in an order detail's UnitDetails from the feature string. UpdateUnitDetails builds a unit
 * through the repositories, then sets the warranty code, each category's option details and the
 * controls details. Control parts are then summarised in one of two ways. Units with
 * terminal-block controls get a split of unit-terminal and VFD-terminal parts. Other units get a
 * flat listing of boards and their inputs and outputs. Each summary also carries the summed list
 * price.
 */
using QUANOTO.Ecat.Domain;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.UnitControls;
using QUANOTO.UnitControls.Interfaces;
using System.Collections.Immutable;

// Aliases to unit services
using UnitBase = QUANOTO.Unit.Services.Models.UnitBase;

namespace QUANOTO.Ecat.Reporting;

internal class UnitDetailsService
{
    internal UnitDetailsService(OrderDetailModel od, ReportingServiceRepos repos)
    {
        Fs = od.FeatureString;
        Od = od;
        Details = Od.UnitDetails;
        Repos = repos;
    }

    private readonly FeatureString Fs;
    private readonly OrderDetailModel Od;
    private readonly UnitDetails Details;
    private readonly ReportingServiceRepos Repos;

    internal void UpdateUnitDetails()
    {
        // A null national account id is passed as 0.
        UnitBase unit = Repos.Unit.CreateUnit(Od.OrderDetail, Od.Parent.NationalAccountId.GetValueOrDefault());

        Details.WarrantyCode = Repos.QuanotoEcat.GetWarrantyCode(unit.FsType.ToString(), unit.FeatureString.Gen);

        // ToDictionary throws if two categories share a code.
        var catIdToName = unit.FsInfo.Categories
            .ToDictionary(c => c.Code, c => c.Description);

        foreach (var (category, option) in unit.FsValues.CategoryValues)
        {
            // Categories found in BaseOptions are updated and marked as base. Every other category
            // must already have an entry in FeatureOptions, and each category must appear in
            // catIdToName, or the lookup throws.
            if (Details.BaseOptions.TryGetValue(category, out UnitFeatureOptionDetail? detail))
            {
                detail.UpdateFromFeatureOption(option, catIdToName[category], Details.PriceCode);
                detail.IsBase = true;
            }
            else
            {
                Details.FeatureOptions[category].UpdateFromFeatureOption(
                    option, catIdToName[category], Details.PriceCode);
            }
        }

        Details.Controls = GetUnitControlDetails();
    }

    private UnitControlsDetails GetUnitControlDetails()
    {
        // Only numbers of spas flagged IsControls are passed on to the control lookup.
        List<string> spaNumbers = Details.Spas
            .Where(s => s.IsControls)
            .Select(s => s.Number)
            .ToList();

        ControlServiceFactory factory = ControlServiceFactory.GetInstance();


        IControlService controlService = factory.GetControlService(
            Fs, Repos.QuanotoEcat, null);

        Controls controls = controlService.GetControls(spaNumbers, "");

        ControlTerminalDetails? vfdAndUnitControlTerminalDetails = null;
        ControllerComponentDetails? controllerComponentDetails = null;
        // Exactly one of the two summaries is built and the other stays null, depending on whether
        // the unit has terminal-block controls.
        if (Fs.UnitOptions.Has_TerminalBlockControls)
        {
            vfdAndUnitControlTerminalDetails = GetTerminalBlockControlDetails(controls);
        }
        else
        {
            controllerComponentDetails = GetControllerDetails(controls);
        }

        return new UnitControlsDetails(controls, vfdAndUnitControlTerminalDetails, controllerComponentDetails);
    }

    internal static ControlTerminalDetails GetTerminalBlockControlDetails(Controls controls)
    {
        // Tri-state switch. It starts null, becomes true at the first part with a blank channel,
        // and becomes false once a later part has a channel. From then on, every part goes to the
        // VFD list.
        bool? foundVfd = null;
        decimal listPrice = 0;
        List<ControlTerminalDetail> unitControlDetails = new(controls.Parts.Count);
        List<ControlTerminalDetail> vfdDetails = new(controls.Parts.Count);

        List<ControlTerminalDetail> controlsList = unitControlDetails;
        ControlTerminalType controlTermType = ControlTerminalType.Unit;

        foreach (ControlsPart part in controls.Parts)
        {
            if (foundVfd == null && string.IsNullOrWhiteSpace(part.AssignedChannel))
            {
                foundVfd = true;
                controlTermType = ControlTerminalType.Unit;
                controlsList = unitControlDetails;
            }
            // Trace for channels "A", "", "B", "": "A" goes to unit, since foundVfd is still null.
            // "" goes to unit and sets true. "B" switches to VFD. The last "" stays VFD, because
            // foundVfd is no longer null.
            if (!string.IsNullOrWhiteSpace(part.AssignedChannel) && foundVfd is bool)
            {
                foundVfd = false;
                controlTermType = ControlTerminalType.Vfd;
                controlsList = vfdDetails;
            }
            // Parts with neither a part number nor a description are not listed, but their price
            // is still added to the total below.
            if (!string.IsNullOrWhiteSpace(part.PartNumber) ||
                !string.IsNullOrWhiteSpace(part.PartDescription))
            {
                controlsList.Add(new ControlTerminalDetail(part, controlTermType));
            }
            listPrice += part.Price;
        }

        ControlTerminalDetails result = new()
        {
            UnitControlDetails = unitControlDetails,
            VfdControlDetails = vfdDetails,
            TotalListPrice = listPrice
        };
        return result;
    }

    internal static ControllerComponentDetails GetControllerDetails(Controls controls)
    {
        decimal listPrice = 0;
        List<ControllerComponentDetail> details = new(controls.Parts.Count * 8);
        // Only ControlsBoard parts are read, so any other part adds neither a row nor a price.
        List<ControlsBoard> boards = controls.Parts.OfType<ControlsBoard>().ToList();

        // Rows come out grouped per board in this order: the board, then analog inputs, analog
        // outputs, binary inputs, binary outputs and digital inputs. Each row's price is added to
        // the total.
        foreach (ControlsBoard board in boards)
        {
            details.Add(new ControllerComponentDetail(board, ControllerComponentType.Board));
            listPrice += board.Price;
            foreach (ControlsPart part in board.AnalogInputs)
            {
                details.Add(new ControllerComponentDetail(part, ControllerComponentType.AnalogInput));
                listPrice += part.Price;
            }
            foreach (ControlsPart part in board.AnalogOutputs)
            {
                details.Add(new ControllerComponentDetail(part, ControllerComponentType.AnalogOutput));
                listPrice += part.Price;
            }
            foreach (ControlsPart part in board.BinaryInputs)
            {
                details.Add(new ControllerComponentDetail(part, ControllerComponentType.BinaryInput));
                listPrice += part.Price;
            }
            foreach (ControlsPart part in board.BinaryOutputs)
            {
                details.Add(new ControllerComponentDetail(part, ControllerComponentType.BinaryOutput));
                listPrice += part.Price;
            }
            foreach (ControlsPart part in board.DigitalInputs)
            {
                details.Add(new ControllerComponentDetail(part, ControllerComponentType.DigitalInput));
                listPrice += part.Price;
            }
        }

        ControllerComponentDetails result = new()
        {
            Details = details,
            TotalListPrice = listPrice
        };
        return result;
    }
}
