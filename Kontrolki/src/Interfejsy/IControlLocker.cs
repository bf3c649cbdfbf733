/*
 * Contract for types that lock their controls through one parameterless call.
 */
namespace Kontrolki.Interfejsy
{
    public interface IControlLocker
    { void LockControls(); }
}
