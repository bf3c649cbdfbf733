/*
 * Event data that wraps one exception, exposed read-only; only code in the same assembly can
 * construct it.
 */
using System;
using System.Net.Sockets;

namespace GarreTra.Net.Sockets
{
  public class ConnectionFailureEventArgs : EventArgs
  {
    Exception e;

    internal ConnectionFailureEventArgs (Exception e)
    {
      this.e = e;
    }

    public Exception Exception
    {
      get
      {
        return e;
      }
    }
  }
}
