/*
 * Runs a queue of update processes on a BackgroundWorker and mirrors their progress in bindable
 * properties. Callers enqueue ProcessDefinition items with AddProcessDefinition, then call
 * ProcessUpdates. The worker dequeues the items in order and calls each update method with its
 * parameters and with ApplyProgressUpdates as the progress callback. When the queue is drained the
 * dialog closes, or it shows the error message if a process threw.
 */
using System.ComponentModel;
using QUANOTO.Domain.Delegates;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using CommunityToolkit.Mvvm.Input;
using ProgressUpdateInfo = QUANOTO.Domain.Delegates.ProgressUpdateInfo;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
public class ProcessUpdatesViewModel : DialogViewModelBase
{
    private BackgroundWorker _worker;
    /// <summary>
    /// First in, first out: processes run in the order they were added.
    /// </summary>
    private readonly Queue<ProcessDefinition> _processDefinitions = new();
    private int _count;
    private string _currentUpdate;
    private int _pctComplete;
    private string _title;
    private int _total;

    public int Count
    {
        get => _count;
        set => SetProperty(ref _count, value);
    }

    public string CurrentUpdate
    {
        get => _currentUpdate;
        set => SetProperty(ref _currentUpdate, value);
    }

    public int PctComplete
    {
        get => _pctComplete;
        set => SetProperty(ref _pctComplete, value);
    }

    public string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public int Total
    {
        get => _total;
        set => SetProperty(ref _total, value);
    }

    public int ProcessDefinitionCount => _processDefinitions.Count;

    public ProcessUpdatesViewModel()
    {
        User ??= (IQuanotoUser)AppService.GetInstance()!.GetServiceProvider().GetService(typeof(IQuanotoUser));

        CancelCmd = new RelayCommand(Cancel);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            base.IsActive = false;
            Messenger.UnregisterAll(this);
            _worker = null;
            CancelCmd = null;
        }

        base.Dispose(disposing);
    }

    public void AddProcessDefinition(ProcessDefinition definition)
    {
        // Null definitions are ignored.
        if (definition != null) _processDefinitions.Enqueue(definition);
    }

    public void ProcessUpdates()
    {
        // Progress goes through the callback rather than ReportProgress, so WorkerReportsProgress
        // stays off.
        _worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        _worker.DoWork += ApplyUpdates;
        _worker.WorkerReportsProgress = false;
        _worker.RunWorkerCompleted += WorkCompleted;
        _worker.RunWorkerAsync();
    }

    public void ApplyUpdates(object sender, DoWorkEventArgs e)
    {
        // The count is checked on each pass, so the loop ends once the queue is empty; a
        // definition without an update method is dequeued and skipped.
        while (_processDefinitions.Count > 0)
        {
            var processDefinition = _processDefinitions.Dequeue();

            processDefinition.ProcessUpdateMethod?.Invoke(processDefinition.Params, ApplyProgressUpdates);
        }
    }

    public void ApplyProgressUpdates(ProgressUpdateInfo updateInfo)
    {
        // Copies one progress report into the bound properties; it runs on whatever thread the
        // update method calls it from.
        Title = updateInfo.Title;
        CurrentUpdate = updateInfo.Process;
        PctComplete = updateInfo.PctComplete;
        Total = updateInfo.Total;
        Count = updateInfo.Count;
    }

    private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Closes when all processes finish; if a process threw, stays open showing the error.
        if (e.Error != null)
        {
            CurrentUpdate = e.Error.Message;
            return;
        }

        Close();
    }
}
