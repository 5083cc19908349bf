using QUANOTO.Domain.Types;

namespace QUANOTO.Domain.Delegates
{
    /// <summary>contains print info.</summary>
    public class PrintUpdateInfo
    {
        public bool HasError { get; set; }
        public string Id { get; set; }
        public bool IsComplete { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
    }

    /// <summary>contains progress update info.</summary>
    public class ProgressUpdateInfo
    {
        public string Title { get; set; }
        public string Process { get; set; }
        /// <summary>
        /// PctComplete is stored apart from Count and Total, so the sender must keep the two in
        /// line.
        /// </summary>
        public int PctComplete { get; set; }
        public int Total { get; set; }
        public int Count { get; set; }
    }

    /// <summary>Process definition class</summary>
    public class ProcessDefinition
    {
        /// <summary>Progress update delegate</summary>
        public UpdateDataDelegate ProcessUpdateMethod;

        /// <summary>Parameters for progress update delegete</summary>
        public object Params;

        public ProcessDefinition()
        {
        }

        /// <summary>
        /// param is kept as given and passed later as the data argument of UpdateDataDelegate.
        /// </summary>
        public ProcessDefinition(UpdateDataDelegate processUpdateDelegate, object param)
        {
            ProcessUpdateMethod = processUpdateDelegate;
            Params = param;
        }
    }

    /// <summary>Defines the Print Notifiaction delegate</summary>
    public delegate void PrintNotificationDelegate(PrintUpdateInfo printInfo);

    /// <summary>Defines the process notification delegate</summary>
    public delegate void ProcessNotificationDelegate(ProgressUpdateInfo progresUpdateInfo);

    /// <summary>Defines the Update Data delegate</summary>
    /// <param name="data">Data to pass to the protected method</param>
    /// <param name="progUpdate">Method to call back to update the progress form</param>
    public delegate Result UpdateDataDelegate(object data, ProcessNotificationDelegate progUpdate);
}
