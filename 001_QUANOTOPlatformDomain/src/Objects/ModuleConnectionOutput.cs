using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>  
    /// Base class representing a connection to a module  
    /// </summary>  
    public class ModuleConnectionOutput
    {
        #region Properties  

        /// <summary>
        /// Air properties at this connection
        /// </summary>
        public AirStreamOutput AirStreamPoint { get; set; }

        /// <summary>  
        /// Connection to another module
        /// </summary>  
        public Guid ConnectedTo { get; set; }

        /// <summary>
        /// Determines if the stream is entering or leaving the module
        /// </summary>
        public ConnectionCharacteristicEnum ConnectionCharacteristics { get; set; }

        /// <summary>
        /// Air stream location
        /// </summary>
        public AirStreamLocation ConnectionLocation { get; set; }

        /// <summary>  
        /// Identifier for the connection  
        /// </summary>  
        public Guid ModuleConnectionID { get; set; }

        #endregion
    }
}
