/*
 * Contract for a source of a remote endpoint that callers can ask to re-resolve through
 * Invalidate.
 */
using System.Net;
using System.Net.Sockets;

namespace GarreTra.Net.Sockets
{
  public interface IDynamicHost
  {
    EndPoint Host
    {
      get;
    }

    void Invalidate ();
  }
}
