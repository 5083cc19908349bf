using System;
using System.Collections.Generic;

namespace QUANOTO.Utility.Objects.Events {

  public class ObjectListEventArgs : EventArgs {
    /// <summary>
    /// gets or sets the object Event Argument
    /// </summary>
    public List<object> ObjectListArg { get; set; }
    /// <summary>
    /// Custom Object List
    /// </summary>
    /// <param name="objListArg"></param>
    public ObjectListEventArgs(List<object> objListArg) {
      // The list is stored by reference, so handler edits reach the raiser.
      ObjectListArg = objListArg;
    }
  }
}
