// Stand-in for WPF's dispatcher (System.Windows.Threading): there is no UI thread here, so work
// handed to it runs on the calling thread.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        public bool CheckAccess() => true;

        public void Invoke(Action callback) => callback();

        public TResult Invoke<TResult>(Func<TResult> callback) => callback();

        public DispatcherOperation BeginInvoke(Delegate method, params object[] args)
        {
            method.DynamicInvoke(args);
            return new DispatcherOperation();
        }
    }

    /// <summary>Work handed to BeginInvoke, already done when it is returned.</summary>
    public class DispatcherOperation
    {
        public TaskAwaiter GetAwaiter() => Task.CompletedTask.GetAwaiter();
    }

    public abstract class DispatcherObject
    {
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}
