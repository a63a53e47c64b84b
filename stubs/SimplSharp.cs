// Stands in for the control processor's SIMPL+ runtime: the Crestron.SimplSharp types that the
// module's wrapper classes call, and the namespaces it names without taking a type from them.
namespace Crestron.SimplSharp
{
    using System.Threading;

    public class CEvent
    {
        readonly AutoResetEvent handle = new AutoResetEvent( false );

        public bool Set() { return handle.Set(); }
        public bool Reset() { return handle.Reset(); }
        public bool Wait( int timeOutInMs ) { return handle.WaitOne( timeOutInMs ); }
        public void Close() { handle.Close(); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();

        public bool WaitForMutex() { return mutex.WaitOne(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public void Close() { mutex.Close(); }
    }

    /// <summary>
    /// CCriticalSection has no members in this stub, unlike the Crestron class, which offers Enter,
    /// TryEnter and Leave for locking.
    /// </summary>
    public class CCriticalSection
    {
    }
}

namespace Crestron.SimplSharpPro { }
namespace Crestron.SimplSharpPro.CrestronThread { }
namespace Crestron.SimplSharpPro.Diagnostics { }
namespace Crestron.SimplSharpPro.DeviceSupport { }
namespace Crestron.SimplSharpPro.GeneralIO { }
namespace Crestron.SimplSharpPro.Lighting { }
namespace Crestron.SimplSharpPro.Fusion { }
namespace Crestron.SimplSharpPro.Keypads { }
namespace Crestron.SimplSharpPro.LineDevices { }
namespace Crestron.SimplSharpPro.PC { }
namespace Crestron.SimplSharpPro.SoundProcessor { }
namespace Crestron.SimplSharpPro.Thermostat { }
namespace Crestron.SimplSharpPro.UI { }
namespace Crestron.SimplSharpPro.CrestronConnected.Rfids { }
