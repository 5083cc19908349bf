/*
 * Event data that carries a feature string along with its full text and its type.
 */
using System;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Utility.Objects.Events {

  public class FSEventArgs : EventArgs {

    public string FSStringArg { get; set; }

    public FeatureString FSArg { get; set; }
    public FeatureStringType FSTypeArg { get; set; }

    public FSEventArgs() { }
    /// <summary>
    /// Reads fs straight away, so a null fs throws here.
    /// </summary>
    public FSEventArgs(FeatureString fs) {
      FSArg = fs;
      FSStringArg = fs.FullFeatureString;
      FSTypeArg = fs.FsType;
    }
  }
}
