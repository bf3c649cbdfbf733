/*
 * Resolves a host string to an endpoint on first request and caches it until Invalidate clears it.
 * The host text comes from a delegate, so a callback can supply a different name for the next
 * resolution.
 */
using System.Net;
using System.Net.Sockets;

namespace GarreTra.Net.Sockets
{
  public class DnsDynamicHost : IDynamicHost
  {
    public delegate string HostSource ();

    HostSource host;
    int port;

    EndPoint ep;        

    public DnsDynamicHost (string host, int port)
    {
      // The lambda captures the constructor argument, so this host always yields the same string.
      this.host = () => host;
      this.port = port;
    }

    public DnsDynamicHost (HostSource host, int port)
    {
      this.host = host;
      this.port = port;
    }

    #region IDynamicHost Members

    public EndPoint Host
    {
      get
      {
        if (ep != null)
          return ep;

        string h = host ();

        IPAddress addr;
        // A literal IP address skips DNS. Otherwise the first IPv4 address is preferred, with the
        // first address of any family as the fallback. An empty list leaves ep null, so the next
        // read resolves again.
        if (IPAddress.TryParse (h, out addr))
          return ep = new IPEndPoint (addr, port);

        IPHostEntry e = Dns.GetHostEntry (h);
        foreach (IPAddress addr2 in e.AddressList)
          if (addr2.AddressFamily == AddressFamily.InterNetwork)
            return ep = new IPEndPoint (addr2, port);

        if (e.AddressList.Length > 0)
          ep = new IPEndPoint (e.AddressList [0], port);
        return ep;
      }
    }

    public void Invalidate ()
    {
      ep = null;
    }

    #endregion
  }
}
