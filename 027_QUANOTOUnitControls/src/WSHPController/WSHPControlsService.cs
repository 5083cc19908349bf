/*
 * WSHP control service that hands its inputs to ControlsServiceBase and takes a logger from the
 * provider. The null-conditional calls leave _logger null when there is no provider or no logger
 * factory.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.UnitControls.Interfaces;
using QUANOTO.UnitControls.WSHPController.Board;
using QUANOTO.UnitControls.WSHPController.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace QUANOTO.UnitControls.WSHPController {
    public class WSHPControlsService : ControlsServiceBase {

        public WSHPControlsService(FeatureStrings.FeatureString fs, IAAONEcatRepository repo, IServiceProvider serviceProvider) : base(fs, repo, serviceProvider) {
            _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<WSHPControlsService>();
        }
    }
}
