/*
 * An IDynamicHost that always returns the endpoint it was built with; Invalidate has nothing to
 * clear.
 */
using System.Net;
using System.Net.Sockets;

namespace GarreTra.Net.Sockets
{
  public class StaticHost : IDynamicHost
  {
    EndPoint ep;

    public StaticHost (EndPoint ep)
    {
      this.ep = ep;
    }

    public EndPoint Host
    {
      get
      {
        return ep;
      }
    }

    public void Invalidate ()
    {
    }
  }
}
