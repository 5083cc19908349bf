// Stand-in for WPF's dispatcher (System.Windows.Threading): there is no UI thread here, so work
// handed to it runs on the calling thread.
using System;

namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        public bool CheckAccess() => true;

        public void Invoke(Action callback) => callback();

        public TResult Invoke<TResult>(Func<TResult> callback) => callback();
    }

    public abstract class DispatcherObject
    {
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}
