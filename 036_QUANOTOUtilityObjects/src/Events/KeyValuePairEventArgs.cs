using System;
using System.Collections.Generic;

namespace QUANOTO.Utility.Objects.Events {

  public class KeyValuePairEventArgs : EventArgs {
    /// <summary>
    /// gets or sets the object Event Argument
    /// </summary>
    public KeyValuePair<object, object> KVP { get; set; }
    /// <summary>
    /// Custom Key Value Pair
    /// </summary>
    /// <param name="kvp"></param>

    public KeyValuePairEventArgs(KeyValuePair<object, object> kvp) {
      // Key and value are object-typed, so handlers must cast them to the expected types.
      KVP = kvp;
    }
  }
}
