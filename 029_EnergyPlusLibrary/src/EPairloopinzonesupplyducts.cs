/*
 * Builds the supply side of a multi-zone air loop. setupsupplypath names one inlet node plus one
 * terminal inlet node per zone and registers a splitter as a component of the supply path. It then
 * wires the splitter's inlet and per-zone outlets to those names.
 */
namespace EnergyPlusLibrary
{
    public class inzonesupplymultizone
    {
        public EPairloopsupplypath supplypath = new EPairloopsupplypath();
        public EPairloophvaczonesplitter splitter = new EPairloophvaczonesplitter();
        private string[] nodenames = new string[100];//hard wired 100 for now
        public void setupsupplypath(string[] zonenames, int nzones, string[] terminalinletnodes)
        {
            supplypath.name = "Supply Path";
            splitter.name = "Supply Path Splitter";
            nodenames[0] = "Supply Path Inlet Node";
            // Zone i takes slot i, so zone "Z1" at index 0 becomes "Z1 Supply Path ADU Inlet Node"
            // in slot 1. More than 99 zones overruns the 100-slot array.
            for (int i = 1; i < (nzones + 1); i++)
            {
                nodenames[i] = zonenames[i - 1] + " " + "Supply Path ADU Inlet Node";
            }
            supplypath.inletnodename = nodenames[0];
            // Each call increments nobjects and appends the splitter again, so repeated calls on
            // one instance list it more than once.
            supplypath.nobjects++;
            supplypath.objecttype[supplypath.nobjects - 1] = splitter.objecttype;
            supplypath.objectname[supplypath.nobjects - 1] = splitter.name;
            splitter.inletnode = nodenames[0];
            splitter.noutletnodes = nzones;
            for (int i = 0; i < nzones; i++)
            {
                splitter.outletnodes[i] = nodenames[i + 1];
            }
        }
        public string getsupplypathinletnode()
        {
            // Returns null until setupsupplypath has run.
            return nodenames[0];
        }
    }
    public class inzonesupplysinglezone
    {
    }
}
