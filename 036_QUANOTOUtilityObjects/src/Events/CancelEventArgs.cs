using System;

namespace QUANOTO.Utility.Objects.Events {

  /// <summary>
  /// Carries no data; the nested delegate gives handlers the signature for selection-cancel events.
  /// </summary>
  public  class CancelEventArgs : EventArgs {
    /// <summary>
    /// Represents a method that handles events when a selection is canceled
    /// </summary>
    public delegate void SelectionCanceledDelegate(object sender, CancelEventArgs e);
  }

}
