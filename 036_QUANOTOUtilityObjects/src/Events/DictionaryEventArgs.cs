using System;
using System.Collections.Generic;

namespace QUANOTO.Utility.Objects.Events {

  public class DictionaryEventArgs : EventArgs {
    /// <summary>
    /// gets or sets the object Event Argument
    /// </summary>
    public Dictionary<string, bool> DictionaryArg { get; set; }
    /// <summary>
    /// Custom Dictionary
    /// </summary>
    /// <param name="dictionaryArg"></param>
    public DictionaryEventArgs(Dictionary<string, bool> dictionaryArg) {
      // The dictionary is stored by reference; handlers that change it also change the caller's
      // copy.
      DictionaryArg = dictionaryArg;
    }
  }
}
