/*
 * Declares the handler signature for report click events that carry RaportClickEventArgs.
 */
namespace Bazowe
{
    public delegate void RaportClickEventHandler(object sender, RaportClickEventArgs rcea);
}
