using System;

namespace QUANOTO.Utility.Objects.Events {

  /// <summary>
  /// EventArguments Class for Progress Bars
  /// </summary>
  public class ProgressEventArgs : EventArgs {
    /// <summary>
    /// Default 
    /// </summary>
    public ProgressEventArgs() { }
    /// <summary>
    /// Constructor for customized increase amount for
    /// Progress Bar
    /// </summary>
    /// <param name="AddProgress"></param>
    public ProgressEventArgs(bool AddProgress) {
      // When this is true, listeners step the bar by one instead of reading ProgressPercent.
      AddOneProgress = AddProgress;
    }
    /// <summary>
    /// Constructor for customized Display Text for Progress Bar
    /// </summary>
    /// <param name="myText"></param>
    public ProgressEventArgs(string myText) {
      // AddOneProgress stays false here, so this only changes the text.
      ProgressText = myText;
    }
    /// <summary>
    /// Constructor for customized Display Text and progress bar amount
    /// </summary>
    /// <param name="myText"></param>
    /// <param name="AddProgress"></param>
    public ProgressEventArgs(string myText, bool AddProgress) {
      AddOneProgress = AddProgress;
      ProgressText = myText;
    }
    // Constructor for progress bar
    public ProgressEventArgs(int ProgressPercent) {
      // Setting an explicit percent means AddOneProgress is cleared, so listeners use the value as
      // given.
      this.ProgressPercent = ProgressPercent;
      // Redundant with the bool default, but it makes clear that a percent update never adds one.
      AddOneProgress = false;
    }
    /// <summary>
    /// gets or sets the progress percent of the current progress bar
    /// </summary>
    public int ProgressPercent { get; set; }
    /// <summary>
    /// Gets or sets the text that appears on the progress bar
    /// </summary>
    public string ProgressText { get; set; }
    /// <summary>
    /// gets or sets whether to add one to the progress bar or does the
    /// ProgressPercent need to be updated to increase.
    /// </summary>
    public bool AddOneProgress { get; set; }
  }
}
