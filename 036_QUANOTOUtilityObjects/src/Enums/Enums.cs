using System;

namespace QUANOTO.Utility.Objects.Enums {
    /// <summary>
    /// Stored as one byte; the numeric values may be persisted, so do not renumber them.
    /// </summary>
    public enum KeyType : byte {
        PublicKey = 0,
        PrivateKey = 1
    }

    /// <summary>
    /// This Enum should only ever append new types to the end of it's list.
    /// </summary>
    public enum ErrorType {
        /// <summary>
        /// Values may be persisted as numbers, so append new members only and never renumber.
        /// </summary>
        NotSet = 0, // All higher level Error types must be greater than or equal to ErrorType.NotSet
        ClassicEcatIntegrationError = 1,
        DoubleClickNewUnitError = 2
    }
}
