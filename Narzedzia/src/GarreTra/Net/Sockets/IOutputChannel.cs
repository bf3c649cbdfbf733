namespace GarreTra.Net.Sockets
{
    /// <summary>
    /// Byte sink a message protocol writes a framed message to.
    /// </summary>
    public interface IOutputChannel
    {
        void Send(byte b);
        void Send(byte[] data, int offset, int length);
    }
}
