using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;
using QUANOTO.UnitControls.Stratus.Configuration;
using QUANOTO.Extensions;
using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Stratus.Board
{
    /// <summary>
    /// Class to hold all of the board data for the StratusBoard
    /// </summary>
    [XmlType("StratusBoard")]
    [Serializable]
    public class StratusBoard : ControlsBoard, IEquatable<StratusBoard>, IComparable<StratusBoard>
    {
        /// <summary>
        /// Two boards are equal when their BoardCode strings match; a null argument is never equal.
        /// </summary>
        public bool Equals(StratusBoard other)
        {
            if(other == null)
            {
                return false;
            }

            if(BoardCode == other.BoardCode) { return true; }

            return false;
        }
        /// <summary>
        /// Ordering is by RelayPriority alone, so boards that compare equal in sorting can still
        /// differ by BoardCode.
        /// </summary>
        public int CompareTo(StratusBoard other)
        {
            // A null board sorts before any board, so this one reports as greater.
            if(other == null)
            {
                return 1;
            }

            return RelayPriority.CompareTo(other.RelayPriority);
        }
    }

    /// <summary>
    /// Strongly-typed list for housing the StratusBoard class so we can parse the file.
    /// </summary>
    [XmlType("StratusBoards")]
    [Serializable]
    public class StratusBoards : List<StratusBoard>
    {
    }
}
