/*
 * Loads terminal block configuration rows for the feature string's generation and type, keeps
 * those whose condition string the feature string meets, and turns each into a priced part on a
 * TerminalBlockControls. GetControlsForType chains GetConfigurations, FilterConfigurations and
 * FillTerminalBlock in that order. Its spa numbers and second argument are not used.
 */
#region Imports

using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls.TerminalBlock.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

#endregion

namespace QUANOTO.UnitControls.TerminalBlock;

/// <summary>
///     Service class for retrieving and assigning parts to the appropriate data structures.
/// </summary>
class TerminalBlockControlService : ControlsServiceBase
{
    public TerminalBlockControlService(FeatureString fs, IAAONEcatRepository repo, IServiceProvider serviceProvider)
        : base(fs, repo, serviceProvider)
    {
        // The logger is null when there is no service provider or no logger factory.
        _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<TerminalBlockControlService>();
    }

    /// <summary>
    /// Rows are mapped without filtering; condition checks happen later in FilterConfigurations
    /// against the stored ConditionString.
    /// </summary>
    private static TerminalBlockConfiguration FillConfiguration(DataRow dr)
    {
        var terminalConfig = new TerminalBlockConfiguration
        {
            Index = dr["TerminalBlockConfigurationsID"].ToInt32(),
            Heading = dr["Heading"].ToString()!,
            Terminal = dr["Terminal"].ToString()!,
            Description = dr["Description"].ToString()!,
            Price = dr["Price"].ToDecimal(),
            Notes = dr["Notes"].ToString()!,
            ConditionString = dr["ConditionString"].ToString()!
        };
        return terminalConfig;
    }

    /// <summary>
    /// Maps Terminal to PartNumber, Heading to AssignedChannel and Notes to Channels, and keeps a
    /// running BasePackagePrice with TotalPrice set equal to it; e.g. parts at 5.00 and 7.50 give
    /// 12.50 for both. The relay count is set to zero.
    /// </summary>
    private static TerminalBlockControls FillTerminalBlock(TerminalBlockConfigurations configurations)
    {
        var terminalBlock = new TerminalBlockControls
        {
            ControlsType = "Terminal Block"
        };

        foreach (var config in configurations)
        {
            var part = new ControlsPart
            {
                PartNumber = config.Terminal,
                PartDescription = config.Description,
                AssignedChannel = config.Heading,
                Channels = config.Notes,
                MaxChannels = string.Empty,
                Price = config.Price
            };

            terminalBlock.Parts.Add(part);
            terminalBlock.BasePackagePrice += part.Price;
            terminalBlock.TotalPrice = terminalBlock.BasePackagePrice;
        }
        terminalBlock.RelayCount = 0;

        return terminalBlock;
    }

    /// <summary>
    /// Builds a new list, in the original order, of configurations whose ConditionString the
    /// feature string meets; the input list is left unchanged.
    /// </summary>
    private static TerminalBlockConfigurations FilterConfigurations(TerminalBlockConfigurations configurations,
        FeatureString fs)
    {
        var newConfigurations = new TerminalBlockConfigurations();

        foreach (var config in configurations)
        {
            if (fs.MeetsCondition(config.ConditionString))
            {
                newConfigurations.Add(config);
            }
        }

        return newConfigurations;
    }

    private DataTable GetConfigurationData()
    {
        return CtrlsRepo.GetTerminalBlockConfig(_fs.Gen, _fs.FsType.ToString());
    }
    private TerminalBlockConfigurations GetConfigurations()
    {
        var configurations = new TerminalBlockConfigurations();
        foreach (DataRow dr in GetConfigurationData().Rows)
        {
            configurations.Add(FillConfiguration(dr));
        }
        return configurations;
    }

    protected override Controls GetControlsForType(List<string>? spaNumbers = null, string pr = "")
    {
        var terminalBlock = FillTerminalBlock(FilterConfigurations(GetConfigurations(), _fs));
        return terminalBlock;
    }
}
