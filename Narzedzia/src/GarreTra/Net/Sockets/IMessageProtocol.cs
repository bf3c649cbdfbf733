/*
 * Contract for message framing: Send writes one framed message, ProcessReceivedData extracts
 * complete messages from incoming bytes, and Duplicate gives an instance with fresh state.
 */
namespace GarreTra.Net.Sockets
{
  public interface IMessageProtocol
  {
    void Reset ();
    IMessageProtocol Duplicate ();

    void Send (IOutputChannel ch, byte [] message, int offset, int length);

    byte [] ProcessReceivedData (byte [] data, ref int pos, int max);

    byte [] ReservedBytes
    {
      get;
    }
  }
}
