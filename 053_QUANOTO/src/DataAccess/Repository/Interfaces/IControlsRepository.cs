/*
 * Declares read access to controls data (boards, configurations, parts, series, terminal blocks
 * and VCCX spas), mostly as DataTable results. Boards and configurations can be filtered by a
 * numeric series id or by an fsType and gen pair. GetQUANOTOControlsSeriesID returns an int for a
 * series name, and the Mk2 methods take no filter.
 */
using QUANOTO.DataAccess.Models.Controls;
using System.Data;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    public interface IControlsRepository : IRepository
    {
        DataTable GetQUANOTOControlsBoards(int seriesId);

        /// <summary>
        /// Argument order is fsType then gen here, but gen then fsType in GetTerminalBlockConfig
        /// and the VCCX methods, so callers must match each signature.
        /// </summary>
        DataTable GetQUANOTOControlsBoards(string fsType, string gen);

        DataTable GetQUANOTOControlsConfigurations(int seriesId);

        DataTable GetQUANOTOControlsConfigurations(string fsType, string gen);

        DataTable GetQUANOTOControlsParts();

        DataTable GetQUANOTOControlsParts(int seriesId);

        DataTable GetQUANOTOControlsSeries(int id);

        /// <summary>
        /// name defaults to null, so callers may omit it; the implementation decides what a null
        /// name selects.
        /// </summary>
        DataTable GetQUANOTOControlsSeries(string name = null);

        int GetQUANOTOControlsSeriesID(string name);

        DataTable GetTerminalBlockConfig(string gen, string fsType);
        /// <summary>
        /// Returns one VccxSpas picked by spa within a gen and fsType pair, while GetVccxSpas
        /// returns the whole list.
        /// </summary>
        VccxSpas GetVccxSpa(string gen, string fsType, string spa);
        public List<VccxSpas> GetVccxSpas(string gen, string fsType);

        /// <summary>
        /// Retrieve a list of control boards and their information.
        /// </summary>
        /// <returns>Boards data table.</returns>
        DataTable GetQUANOTOControlsBoardsMk2();

        DataTable GetQUANOTOControlsChannelsMk2();

        DataTable GetQUANOTOControlsConfigurationsMk2();

    }
}
