/*
 * Coil section pairing an ICooler with an IFluidInfo, both created in the constructor so neither
 * starts null.
 */
using ValbeTra.Interface;
using Google.Protobuf.Collections;

namespace ValbeTra.JobManagerClientWrapper
{
    /// <summary>
    /// Cold water coil section.
    /// </summary>
    public record ColdWaterCoilSection : CoilSection, IColdWaterCoilSection
    {
        private ICooler _cooler;

        private IFluidInfo _fluidInfo;

        public ColdWaterCoilSection()
        {
            // Each instance gets its own objects, but a with-expression copy shares them because
            // record copying is shallow.
            _cooler = new Cooler();
            _fluidInfo = new FluidInfo();
        }

        public ICooler Cooler { get => _cooler; set => _cooler = value; }

        public IFluidInfo FluidInfo { get => _fluidInfo; set => _fluidInfo = value; }
    }
}
