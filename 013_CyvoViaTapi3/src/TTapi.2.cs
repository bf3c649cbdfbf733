using CyvoVia.Tapi3.Native;

namespace CyvoVia.Tapi3
{
public sealed partial class TTapi
{
    /// <summary>
    /// Releases every wrapper, then shuts TAPI down and releases the ITTAPI object; later calls do nothing.
    /// </summary>
    private unsafe void Shutdown()
    {
        if (_shutdown)
            return;
        _shutdown = true;
        ReleaseAllInterfaces();
        if (_p != null)
        {
            ITTAPI.Shutdown(_p);
            ITTAPI.Release(_p);
            _p = null;
        }
    }

    /// <summary>
    /// Hands the requested event groups (_activeEvents, TAPI_EVENT bits) to TAPI's event filter.
    /// </summary>
    private unsafe void AdjustRequestedEvents()
    {
        if (_p != null)
            ITTAPI.put_EventFilter(_p, _activeEvents);
    }
}
}
