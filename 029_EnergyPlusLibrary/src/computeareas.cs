namespace EnergyPlusLibrary
{
    /// <summary>
    /// Computes per-region floor and wall areas and basement figures for a T-shaped plan from the
    /// dimensions in tshapefloorparms. The results are plain products, so the dimensions must be
    /// consistent for the areas to come out non-negative.
    /// </summary>
    public class computeareas
    {
        // Compute the floor surface areas of the different conditioned zones and different floor-ceiling interfaces for T-shape floor
        public double[] computetshapeareas (tshapefloorparms fp)
        {
            // Slots 0-7 are perimeter strips one ext deep; slot 8 is the main floor core and slot
            // 9 the core of the floor above.
            double[] fareas = new double[10];
            fareas[0] = (fp.end1 - fp.ext) * fp.ext; // region a area
            fareas[1] = (fp.width - fp.end2) * fp.ext; // region b area
            fareas[2] = (fp.length - fp.offset - fp.end1) * fp.ext; // region c area
            fareas[3] = (fp.end2 - fp.ext) * fp.ext; // region d area
            fareas[4] = (fp.length - fp.ext) * fp.ext; // region e area
            fareas[5] = (fp.end2 - fp.ext) * fp.ext; // region f area
            fareas[6] = fp.offset * fp.ext; // region g area
            fareas[7] = (fp.width - fp.end2) * fp.ext; // region h area
            // The core loses an ext strip on both sides, e.g. end1 10, ext 2, width 30, end2 8
            // gives (10 - 4) * 22 = 132.
            fareas[8] = (fp.end1 - 2 * fp.ext) * (fp.width - fp.end2); // main floor area
            fareas[9] = (fp.end2 - 2 * fp.ext) * (fp.length - 2 * fp.ext); // second floor above area

            return fareas;
        }

        // Compute the exterior wall and roof areas for T-shape floor
        public double[] computeextsurfaceareas (tshapefloorparms fp)
        {
            // Only slots 0-7 are filled; slots 8 and 9 stay 0.
            double[] esareas = new double[10];
            esareas[0] = fp.end1 * fp.height; // region a area
            esareas[1] = (fp.width - fp.end2) * fp.height; // region b area
            esareas[2] = (fp.length - fp.end1 - fp.offset) * fp.height; // region c area
            esareas[3] = fp.end2 * fp.height; // region d area
            esareas[4] = fp.length * fp.height; // region e area
            // The f wall has the same size as the d wall.
            esareas[5] = esareas[3]; // region f area
            esareas[6] = fp.offset * fp.height; // region g area
            esareas[7] = (fp.width - fp.end2) * fp.height; // region h area

            return esareas;
        }

        // Compute the floor areas for both the above ground stories of the building and the basement from these stories
        public double[] bsmtareas (tshapefloorparms fp)
        {
            // Slot 0 is the full footprint and slot 1 the wall area to height pheight.
            double[] barea = new double[2];
            // For example, length 20, end2 8, end1 10, width 30 gives 160 + 220 = 380.
            barea[0] = fp.length * fp.end2 + fp.end1 * (fp.width - fp.end2);
            // This uses the perimeter 2 * (length + width), so 100 for the dimensions above.
            barea[1] = 2.0 * (fp.length + fp.width) * fp.pheight;

            return barea;
        }
    }
}
