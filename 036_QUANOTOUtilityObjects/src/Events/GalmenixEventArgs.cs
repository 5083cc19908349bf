using System;

namespace QUANOTO.Utility.Objects.Events {
  /// <summary>
  /// Contains data for an error that occurred for a unit.
  /// </summary>
  public class GalmenixEventArgs : EventArgs {
    /// <summary>
    /// The GEN number of the unit.
    /// </summary>
    public string GenArg { get; set; }
    /// <summary>
    /// The error message being returned.
    /// </summary>
    public string PackErrMsg { get; set; }

    /// <summary>
    /// Both values are stored as given with no checks, so either may be null.
    /// </summary>
    public GalmenixEventArgs(string genarg, string packerrmsg) {
      GenArg = genarg;
      PackErrMsg = packerrmsg;
    }
  }
}
