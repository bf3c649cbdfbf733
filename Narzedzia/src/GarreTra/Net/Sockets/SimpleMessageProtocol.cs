/*
 * Frames each message with a length prefix followed by the raw bytes. The prefix is a
 * little-endian base-128 number: each byte carries seven bits, and the high bit means more bytes
 * follow. The receiver parses the prefix, then fills a buffer across as many calls as needed and
 * returns the message once it is complete. Parsing state lives in the fields, so each stream needs
 * its own instance from Duplicate. No byte values are reserved.
 */
using System;

namespace GarreTra.Net.Sockets
{
  public class SimpleMessageProtocol : IMessageProtocol
  {
    static byte [] _reserved = new byte [0];

    private byte [] msg_buf;
    private int msg_cur, msg_len, msg_lenoff;    

    #region IMessageProtocol Members

    public void Reset ()
    {
      msg_buf = null;
      msg_cur = 0;
      msg_len = 0;
      msg_lenoff = 0;
    }

    public IMessageProtocol Duplicate ()
    {
      return new SimpleMessageProtocol ();
    }

    public void Send (IOutputChannel ch, byte [] message, int offset, int length)
    {
      int lt = length;
      // A zero length sends a single 0 byte with no payload.
      if (lt == 0)
      {
        ch.Send ((byte) 0);
        return;
      }
      else
        while (lt != 0)
        {
          // For example, 300 is sent as 0xAC 0x02: its low seven bits, 44, go first with the
          // continue bit set, then the remaining 2.
          byte b = (byte) (lt & 0x7f);
          lt >>= 7;
          if (lt != 0)
            b |= 0x80;
          ch.Send (b);
        }

      ch.Send (message, offset, length);
    }

    public byte [] ProcessReceivedData (byte [] data, ref int pos, int max)
    {
      if (msg_buf == null)
      {
        while (pos < max)
        {
          byte a = data [pos++];
          // Four bytes fill 28 bits. A fifth byte may add only bits 0 to 2, which become bits 28
          // to 30, so any longer or larger prefix is rejected.
          if (msg_lenoff > 28 || (msg_lenoff == 28 && (a & 0x78) != 0))
            throw new FormatException ("Message length exceeds the range of Int32.");
          msg_len |= (a & 0x7f) << msg_lenoff;
          msg_lenoff += 7;
          if ((a & 0x80) == 0)
          {
            // A zero-length message is skipped rather than returned, and the loop reads the next
            // prefix.
            if (msg_len == 0)
            {
              Reset ();
            }
            else
            {
              // The first buffer is sized to the bytes already available, capped at the message
              // length, and grows later as more data arrives.
              msg_buf = new byte [Math.Min (msg_len, max - pos)];
              break;
            }
          }
        }

        if (msg_buf == null)
          return null;
      }

      int lt = Math.Min (max - pos, msg_len - msg_cur);
      if (msg_cur + lt > msg_buf.Length)
      {
        // Growth at least doubles the buffer but never exceeds msg_len, so the completed array is
        // exactly msg_len long and is returned as it is.
        byte [] nb = new byte [Math.Min (msg_len, Math.Max (msg_cur + lt, msg_buf.Length * 2))];
        Buffer.BlockCopy (msg_buf, 0, nb, 0, msg_cur);
        msg_buf = nb;
      }
      Buffer.BlockCopy (data, pos, msg_buf, msg_cur, lt);
      msg_cur += lt;
      pos += lt;

      if (msg_cur == msg_len)
      {
        byte [] res = msg_buf;
        Reset ();
        return res;
      }
      return null;
    }

    public byte [] ReservedBytes
    {
      get
      {
        return _reserved;
      }
    }

    #endregion
  }
}
