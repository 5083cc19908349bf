using System;
using QUANOTO.Domain.Objects;

namespace QUANOTO.Utility.Objects.Events {

  #region Debug Info Event Args
  /// <summary>
  /// Event with String Argument and no return, for Debug Info Methods
  /// </summary>
  public class DebugEventArgs : EventArgs, ICloneable {
    /// <summary>
    /// Both strings start empty rather than null so handlers can use them directly.
    /// </summary>
    public DebugEventArgs() {
      FormatStyle = string.Empty;
      DebugText = string.Empty;
    }
    /// <summary>
    /// creates DebugEventArgs with matching Debug Text
    /// </summary>
    /// <param name="myDebugText"></param>
    public DebugEventArgs(string myDebugText) {
      DebugText = myDebugText;
      FormatStyle = string.Empty;
    }
    public DebugEventArgs(string myDebugText, string myFormat) {
      DebugText = myDebugText;
      // myFormat must not be null; calling ToString on it would throw.
      FormatStyle = myFormat.ToString();
    }
    /// <summary>
    /// gets or sets format of the debug text
    /// eg: bold, italic/underline or Normal
    /// </summary>
    public string FormatStyle { get; set; }
    /// <summary>
    /// Gets or Sets the Debug Message information
    /// </summary>
    public string DebugText { get; set; }

    /// <summary>
    /// A shallow copy is enough because both members are immutable strings.
    /// </summary>
    public object Clone() {
      return MemberwiseClone();
    }
  }

  // a list of Debug Events that can be deep cloned.
  public class DebugEventArgsList : System.Collections.Generic.List<DebugEventArgs>, ICloneable {
    public object Clone() {
      // The list is copied in full through Serialize, so later changes to the copy do not reach
      // the original.
      return Serialize.DeepClone(this);
    }
  }
  #endregion
}
