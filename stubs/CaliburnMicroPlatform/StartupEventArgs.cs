// Stand-in for WPF's System.Windows.StartupEventArgs (WPF is not on this machine): the argument that
// the stand-in BootstrapperBase hands to OnStartup.
using System;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs
    {
    }
}
