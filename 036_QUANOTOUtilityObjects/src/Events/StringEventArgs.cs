using System;

namespace QUANOTO.Utility.Objects.Events {
  /// <summary>
  /// Supports a Custom String Event Argument
  /// </summary>
  public class StringEventArgs : EventArgs {
    /// <summary>
    /// Gets or sets the string arg
    /// </summary>
    public string StringArg { get; set; }
    /// <summary>
    /// Default Constructor
    /// </summary>

    public StringEventArgs() {
    }
    /// <summary>
    /// Constructor for a Custom String Argument
    /// </summary>
    /// <param name="stringArg">String Argument</param>
    public StringEventArgs(string stringArg) {
      // A null argument is allowed; StringArg is then null, as with the default constructor.
      StringArg = stringArg;
    }
  }  // StringEventArgs
}
