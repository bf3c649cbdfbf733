using System;
using System.Threading;

namespace GarreTra.Net.Sockets
{
    // This class makes sure Monitor.Enter is matched with Monitor.Exit
    public class TcpLock : IDisposable
    {
        private object o;
        internal TcpLock(object o)
        {
            this.o = o;
            // The lock is taken in the constructor and released only by Dispose, so an instance
            // must be used in a using block on the thread that created it.
            Monitor.Enter(o);
        }

        public virtual void Dispose()
        {
            Monitor.Exit(o);
        }
    }
}
