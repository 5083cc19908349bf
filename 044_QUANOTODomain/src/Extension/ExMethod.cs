/*
 * Chooses the caller's synchronization-context scheduler when one exists, else the current
 * scheduler, for starting or scheduling tasks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace QUANOTO.Domain.Extension;

public static class ExMethod
{
    /// <summary>
    /// Destination Thread (웹폼 메인스레드)에 생성되는 Task  
    /// </summary>
    public static Task<T> StartNewFromUi<T>( this TaskFactory fac, Func<T> func )
    {
        // The null check avoids FromCurrentSynchronizationContext throwing without a context;
        // AttachedToParent makes an enclosing task wait for this one.
        return fac.StartNew( func, CancellationToken.None, TaskCreationOptions.AttachedToParent, SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Current );
    }

    public static TaskScheduler FromCurrentWorkingThread( this TaskFactory taskFactory )
    {
        return SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Current;
    }
}
