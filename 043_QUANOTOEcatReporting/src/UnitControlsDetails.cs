/*
 * Bundles a unit's control terminal and controller rows with its SPA rows and with the base, SPA
 * and total prices read from the Controls object; no price is recomputed.
 */
using System.Collections.Generic;
using System.Linq;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.UnitControls;

namespace QUANOTO.Ecat.Reporting
{
    public class UnitControlsDetails
    {
        public readonly ControlTerminalDetails ControlTerminal;
        public readonly ControllerComponentDetails Controller;
        public readonly List<SpaDetail> Spas;
        public readonly decimal BasePrice;
        public readonly decimal SpaPrice;
        public readonly decimal TotalPrice;

        /// <summary>
        /// The parameterless constructor leaves both null, so IsValid is false there.
        /// </summary>
        public bool IsValid => ControlTerminal is not null || Controller is not null;
        /// <summary>
        /// A null Spas list gives false.
        /// </summary>
        public bool HasSpas => Spas?.Count > 0;

        public UnitControlsDetails() { }
        public UnitControlsDetails(Controls controls, ControlTerminalDetails terminal, ControllerComponentDetails controller)
        {
            ControlTerminal = terminal;
            Controller = controller;
            // Each SPA goes through a SpaDetail constructor.
            Spas = controls.Spas.Select(s => new SpaDetail(s)).ToList();
            BasePrice = controls.BasePackagePrice;
            SpaPrice = controls.SpaPrice;
            TotalPrice = controls.TotalPrice;
        }
    }
}
