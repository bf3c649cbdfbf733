using System;
using System.Xml;

namespace GarreTra.Net.Sockets
{
    /// <summary>
    /// A command of an XmlClient: its id (unique per connection) and method name.
    /// </summary>
    public interface IXmlClientCommand
    {
        XmlClient Client { get; }
        long ID { get; }
        string Method { get; }
    }

    /// <summary>
    /// Outcome of an outgoing command: the response payload, or the exception (remote or connection).
    /// </summary>
    public interface IXmlClientCommandResult : IXmlClientCommand
    {
        XmlDocument Response { get; }
        Exception Exception { get; }
    }

    /// <summary>
    /// A request from the other end: its payload and the writer of the response payload.
    /// </summary>
    public interface IXmlClientIncomingCommand : IXmlClientCommand
    {
        XmlDocument Request { get; }
        XmlWriter Response { get; }
    }
}
