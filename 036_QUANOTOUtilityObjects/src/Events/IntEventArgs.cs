using System;

namespace QUANOTO.Utility.Objects.Events {
  /// <summary>
  /// Adds an Integer Argument
  /// </summary>
  public class IntEventArgs : EventArgs {

    /// <summary>
    /// gets or sets the Integer Event Argument
    /// </summary>
    public int IntArg { get; set; }
    /// <summary>
    /// Custom Integer
    /// </summary>
    /// <param name="intArg"></param>

    public IntEventArgs(int intArg) {
      // The value is fixed at construction but stays settable afterwards.
      IntArg = intArg;
    }
  }
}
