using QUANOTO.Platform.Performance.Refrigeration;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Shared members for components involved in the performance related to refrigeration and refrigeration components.
    /// </summary>
    internal interface IComponentRefrigeration
    {
        #region Attributes
        /// <summary>
        /// Both ends can be set so the component can be linked into a refrigeration circuit from
        /// either side.
        /// </summary>
        RefrigerationConnection Entering { get; set; }
        RefrigerationConnection Leaving { get; set; }
        #endregion
    }
}
