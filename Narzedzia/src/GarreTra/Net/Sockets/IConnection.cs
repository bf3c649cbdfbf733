namespace GarreTra.Net.Sockets
{
    /// <summary>
    /// A connection a message came in on; Send frames a whole message with the connection's protocol.
    /// </summary>
    public interface IConnection
    {
        void Send(byte[] message);
    }
}
