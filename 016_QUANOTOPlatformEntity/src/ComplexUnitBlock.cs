/*
 * Wraps a UnitBlock and exposes its location, detail and two opening definitions through chained
 * getters, with no copies. Every getter reads through the wrapped block, so a null UnitBlockDetail
 * makes Opening1 and Opening2 throw.
 */
namespace QUANOTO.Platform.Entity
{
    public class ComplexUnitBlock
    {
        /// <summary>
        /// A public mutable field, so it can be swapped after construction, and every getter then
        /// follows the new block.
        /// </summary>
        public UnitBlock UnitBlock;

        public UnitBlockLocation UnitBlockLocation { get { return UnitBlock.UnitBlockLocation; }  }

        public UnitBlockDetail UnitBlockDetail { get { return UnitBlock.UnitBlockDetail; } }

        public OpeningDefinition Opening1 { get { return UnitBlockDetail.Opening1Definition; } }

        public OpeningDefinition Opening2 { get { return UnitBlockDetail.Opening2Definition; } }

        /// <summary>
        /// Writes the location onto the passed block itself, so the caller's UnitBlock object is
        /// changed as well.
        /// </summary>
        internal ComplexUnitBlock(UnitBlock block, UnitBlockLocation location)
        {
            this.UnitBlock = block;
            this.UnitBlock.UnitBlockLocation = location;
        }

        /// <summary>
        /// Dereferences UnitBlockLocation, so this throws if the location was null.
        /// </summary>
        public override string ToString()
        {
            return $"Location: {UnitBlockLocation.Location}, {UnitBlock}";
        }
    }
}
