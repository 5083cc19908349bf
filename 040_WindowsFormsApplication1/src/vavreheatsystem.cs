/*
 * Gives each vavreheatsystem its own instance of eight EnergyPlusLibrary loop objects:
 * terminal-reheat air and zone loops, chilled-water and heating-water demand sides, heating-water
 * and cooling-water supply loops, and condenser demand and supply loops.
 */
using System.Windows.Forms;
using EnergyPlusLibrary;

namespace WindowsFormsApplication1
{
    class vavreheatsystem
    {
        /// <summary>
        /// Each field is built in its initializer, so every vavreheatsystem instance gets new
        /// objects before any constructor body runs, and no two instances share them.
        /// </summary>
        EnergyPlusLibrary.EPterminalreheatairloop terminalreheatairloop =
            new EnergyPlusLibrary.EPterminalreheatairloop();
        EnergyPlusLibrary.EPterminalreheatzoneloop terminalreheatzoneloop =
            new EnergyPlusLibrary.EPterminalreheatzoneloop();
        EnergyPlusLibrary.EPchilledwaterdemandside chilledwaterdemandloop =
            new EnergyPlusLibrary.EPchilledwaterdemandside();
        EnergyPlusLibrary.EPheatingwaterdemandside heatingwaterdemandloop =
            new EnergyPlusLibrary.EPheatingwaterdemandside();
        EnergyPlusLibrary.EPheatingwatersupplyloop heatingwatersupplyloop =
            new EnergyPlusLibrary.EPheatingwatersupplyloop();
        EnergyPlusLibrary.EPcoolingwatersupplyloop coolingwatersupplyloop =
            new EnergyPlusLibrary.EPcoolingwatersupplyloop();
        EnergyPlusLibrary.EPcondenserdemandloop condenserdemandloop =
            new EnergyPlusLibrary.EPcondenserdemandloop();
        EnergyPlusLibrary.EPcondensersupplyloop condensersupplyloop =
            new EnergyPlusLibrary.EPcondensersupplyloop();
    }
}
