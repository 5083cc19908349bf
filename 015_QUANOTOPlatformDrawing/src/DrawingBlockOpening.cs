/*
 * Holds one air opening of a block, with its parsed centre location, size, plane and airflow type,
 * as added by DrawingBlock.ParseOpenings when both centre text and type are present.
 */
using System;

using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Drawing {
    internal class DrawingBlockOpening {
        #region Fields
        internal Location.OpeningCenterPoint CenterLocation;

        internal Double Width;
        internal Double Height;

        internal Planes3D Plane;
        internal OpeningType Type;
        #endregion

        #region Properties
        /// <summary>
        /// True for supply, return and outside air; exhaust, return bypass and the unset sentinel
        /// give false.
        /// </summary>
        internal Boolean IsSoundOpening => Type == OpeningType.SupplyAir || Type == OpeningType.ReturnAir || Type == OpeningType.OutsideAir;
        #endregion

        #region Constructors
        internal DrawingBlockOpening(Location.OpeningCenterPoint location, Double width, Double height, Planes3D plane, OpeningType type) {
            CenterLocation = location;
            Width = width;
            Height = height;
            Plane = plane;
            Type = type;
        }
        #endregion

        #region Overrides
        public override String ToString() {
            return $"Type: {Type}, Width: {Width}, Height: {Height}, Plane: {Plane}";
        }
        #endregion
    }
}
