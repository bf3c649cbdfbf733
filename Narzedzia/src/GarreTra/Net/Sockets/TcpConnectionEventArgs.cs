/*
 * Event data types. The base type carries a connection; the derived type carries a received
 * Message, takes its connection from that message, and exposes the message's text and bytes.
 */
using System;
using System.Net.Sockets;

namespace GarreTra.Net.Sockets
{
  public class TcpConnectionEventArgs : EventArgs
  {
    IConnection connection;

    public TcpConnectionEventArgs (IConnection connection)
    {
      this.connection = connection;
    }

    public IConnection Connection
    {
      get
      {
        return connection;
      }
    }
  }

  public class TcpAsyncEventArgs : TcpConnectionEventArgs
  {
    Message message;

    /// <summary>
    /// A null message passes a null connection to the base constructor instead of throwing.
    /// </summary>
    public TcpAsyncEventArgs (Message message)
      : base (message == null ? null : message.Connection)
    {
      this.message = message;
    }

    /// <summary>
    /// Each read goes through Message.Text, which decodes only once and then returns the cached
    /// string.
    /// </summary>
    public string Message
    {
      get
      {
        return message.Text;
      }
    }

    public byte [] Binary
    {
      get
      {
        return message.Binary;
      }
    }

    public Message InnerMessage
    {
      get
      {
        return message;
      }
    }
  }
}
