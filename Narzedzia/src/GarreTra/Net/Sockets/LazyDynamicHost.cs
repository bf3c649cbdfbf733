/*
 * Defers creating the real IDynamicHost until its endpoint is first needed, then forwards every
 * call to that instance.
 */
using System.Net;
using System.Net.Sockets;

namespace GarreTra.Net.Sockets
{
  public class LazyDynamicHost : IDynamicHost
  {
    public delegate IDynamicHost HostSource ();

    HostSource source;

    IDynamicHost wrappedHost;

    public LazyDynamicHost (HostSource source)
    {
      this.source = source;
    }

    public IDynamicHost WrappedHost
    {
      get
      {
        // The source is called once and its result kept. If it returns null, it is called again on
        // the next access.
        return wrappedHost != null ? wrappedHost : (wrappedHost = source ());
      }
    }

    #region IDynamicHost Members

    public EndPoint Host
    {
      get
      {
        return WrappedHost.Host;
      }
    }

    public void Invalidate ()
    {
      // Invalidate before first use does nothing and never calls the source delegate.
      if (wrappedHost != null)
        wrappedHost.Invalidate ();
    }

    #endregion
  }
}
