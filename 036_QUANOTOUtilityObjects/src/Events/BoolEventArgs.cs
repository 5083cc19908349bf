using System;

namespace QUANOTO.Utility.Objects.Events {
  /// <summary>
  /// Adds Boolean EventArgs Class
  /// </summary>
  public class BoolEventArgs : EventArgs {

    /// <summary>
    /// gets or sets the Boolean Event Argument
    /// </summary>
    public bool BoolArg { get; set; }
    /// <summary>
    /// Custom Bool
    /// </summary>
    /// <param name="boolArg"></param>

    public BoolEventArgs(bool boolArg) {
      // The value is fixed at construction but stays settable afterwards.
      BoolArg = boolArg;
    }
  }
}
