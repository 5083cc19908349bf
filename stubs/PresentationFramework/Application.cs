// Stand-in for WPF's System.Windows.Application: the view-model tests run without one, so Current
// stays null unless a test creates one.
using System.Windows.Threading;

namespace System.Windows
{
    public class Application : DispatcherObject
    {
        public Application()
        {
            Current ??= this;
        }

        public static Application Current { get; private set; }
    }
}
