/*
 * Chooses a control service for a unit from the feature string's unit options, testing VCCX first,
 * then terminal block, then Stratus. One shared factory comes from GetInstance. GetControlService
 * returns null when the feature string is null or no option matches, and logs a warning in the
 * second case if a logger has been set.
 */
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls.Interfaces;
using QUANOTO.UnitControls.Stratus;
using QUANOTO.UnitControls.TerminalBlock;
using QUANOTO.UnitControls.Vccx;
using Microsoft.Extensions.Logging;

namespace QUANOTO.UnitControls {
    public class ControlServiceFactory {
        private static ControlServiceFactory _instance;
        public ILogger Logger { get; private set; }
        private ControlServiceFactory() { }

        public IControlService GetControlService(FeatureString fs, IAAONEcatRepository repo, IServiceProvider? serviceProvider = null) {
            IControlService controlService = null;
            if(serviceProvider != null) {
                ILoggerFactory loggerFactory = (ILoggerFactory)serviceProvider.GetService(typeof(ILoggerFactory));
                // Logger is replaced on every call that passes a provider, so a later call without
                // a provider keeps the logger from the earlier call.
                Logger = loggerFactory.CreateLogger("ControService");
              
            }
            if (fs is not null) {

                // The order of these tests decides the outcome: a unit with both VCCX and terminal
                // block flags gets the VCCX service.
                if (fs.UnitOptions.Has_VCCXControls) {
                    controlService = new VccxControlService(fs, repo, serviceProvider);
                }
                else if (fs.UnitOptions.Has_TerminalBlockControls) {
                    controlService = new TerminalBlockControlService(fs, repo, serviceProvider);
                }
                else if (fs.UnitOptions.Has_StratusController) {
                    controlService = new StratusControlService(fs, repo, serviceProvider);
                }

                if (controlService == null) {
                    Logger?.LogWarning("[ControlServiceFatory] no matching control service");
                }
            }
            return controlService;
        }

        /// <summary>
        /// The instance is created on the first call, and that same object is returned on every
        /// later call.
        /// </summary>
        public static ControlServiceFactory GetInstance() {
            if (_instance == null) {
                return _instance = new ControlServiceFactory();
            }

            return _instance;
        }
    }
}
